/*
 * Provides a button that paints itself from bitmaps, and a helper that shows a wait cursor.
 * BitmapButton's mouse overrides update a pressed state and a hover flag, then call Invalidate, so
 * OnPaint runs again and picks a bitmap from the enabled, pressed and hover state. While
 * ActiveBitmap is set, the hiding FlatStyle property keeps the button at Standard and stores
 * requested styles until the bitmap is cleared. HourGlass sets the wait cursor when it is built
 * and resets the cursor when it is disposed, so it fits a using block.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PoINT.Common
{
    #region BitmapButton

    public class BitmapButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// Hover is tracked apart from this in m_bMouseOver, so a button can be pressed and hovered
        /// at once; OnPaint gives pressed priority.
        /// </summary>
        private enum ButtonState {Active, Pressed};

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private Bitmap m_activeBitmap;
        private Bitmap m_pressedBitmap;
        private Bitmap m_inactiveBitmap;
        private Bitmap m_hoverBitmap;

        private bool m_bMouseOver;

        private ButtonState m_buttonState = ButtonState.Active;
        /// <summary>
        /// Holds the style restored when ActiveBitmap is cleared; FlatStyle writes made while a
        /// bitmap is set land here instead of on the base.
        /// </summary>
        private FlatStyle m_originalFlatStyle = FlatStyle.Standard;

        public BitmapButton()
        {
            InitializeComponent();

            // Set Optimized Double Buffer to reduce flickering
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);

            // Non-opaque painting with a transparent BackColor lets the parent show wherever the
            // drawn bitmap is transparent.
            SetStyle(ControlStyles.Opaque, false);
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        public Bitmap ActiveBitmap
        {
            get => m_activeBitmap;
            set
            {
                m_activeBitmap = value;

                // Clearing the bitmap writes through the FlatStyle property, which now sees a null
                // bitmap and applies the saved style to the base.
                if(value != null)
                {
                    // The control takes the bitmap's size, so a 48x32 bitmap gives a 48x32 button;
                    // the other bitmaps are stretched to fill ClientRectangle.
                    Size = m_activeBitmap.Size;
                    if(FlatStyle != FlatStyle.Standard)
                    {
                        m_originalFlatStyle = FlatStyle;
                        // Writes to base directly, because the hiding setter would only store the
                        // value now that m_activeBitmap is set.
                        base.FlatStyle = FlatStyle.Standard;
                    }
                    Invalidate();
                }
                else
                    FlatStyle = m_originalFlatStyle;
            }
        }

        public Bitmap PressedBitmap
		{
			get => m_pressedBitmap;
            set => m_pressedBitmap = value;
        }

        public Bitmap InactiveBitmap
		{
			get => m_inactiveBitmap;
            set => m_inactiveBitmap = value;
        }

        public Bitmap HoverBitmap
		{
			get => m_hoverBitmap;
            set => m_hoverBitmap = value;
        }

        /// <summary>
        /// Hides rather than overrides the base property, so only calls made through a BitmapButton
        /// reference reach this setter.
        /// </summary>
        public new FlatStyle FlatStyle
        {
            get => base.FlatStyle;

            set
            {
                if(m_activeBitmap == null)
                    base.FlatStyle = value;
                else
                    m_originalFlatStyle = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if(m_activeBitmap == null)
            {
                base.OnPaint(e);
                return;
            }

            Graphics g = e.Graphics;
            // Priority is disabled, then pressed, then hover. When the chosen bitmap is null, the
            // active one is drawn; a disabled button with no InactiveBitmap shows ActiveBitmap
            // even while hovered.
            bool bDrawActive = true;
            
            if(!Enabled)
            {
                if(m_inactiveBitmap != null)
                {
                    bDrawActive = false;
                    g.DrawImage(m_inactiveBitmap, ClientRectangle);
                }
            }
            else if(m_buttonState == ButtonState.Pressed)
            {
                if(m_pressedBitmap != null)
                {
                    bDrawActive = false;
                    g.DrawImage(m_pressedBitmap, ClientRectangle);
                }
            }
            else if(m_bMouseOver && m_hoverBitmap != null)
            {
                bDrawActive = false;
                g.DrawImage(m_hoverBitmap, ClientRectangle);
            }

            if(bDrawActive)
                g.DrawImage(m_activeBitmap, ClientRectangle);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The pressed state lasts until OnMouseUp, even if the pointer leaves the button
            // first.
            m_buttonState = ButtonState.Pressed;
            base.OnMouseDown(e);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_buttonState = ButtonState.Active;
            base.OnMouseUp(e);
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            m_bMouseOver = true;
            base.OnMouseEnter(e);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_bMouseOver = false;
            base.OnMouseLeave(e);
            Invalidate();
        }
    }
    #endregion

    #region HourGlass

    public class HourGlass : IDisposable
    {
        private Control m_control;

        public HourGlass(Control control)
        {
            if(control == null)
                throw new ArgumentNullException("control");

            m_control = control;
            m_control.Cursor = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            // Sets Default rather than the cursor the control had before construction.
            m_control.Cursor = Cursors.Default;
        }
    }

    #endregion
}
