/*
 * Paints an optional header image and a title on a Windows Forms user control. The title is drawn
 * as an image, or as a text string in the control's font and fore colour when no title image is
 * set. Each item is placed by CalculateLocation from its size, a ContentAlignment and a Padding,
 * measured against the control's full width and height. Every public setter stores its value and
 * calls Invalidate, so the Paint handler wired in InitializeComponent redraws with the new state.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PoINT.Common
{
    public partial class TitlePanel : UserControl
    {

        private Bitmap headerImage;
        private Bitmap titleImage;
        private string titleText;
        private ContentAlignment headerAlignment;
        private ContentAlignment titleAlignment;
        private Padding headerMargin;
        private Padding titleMargin;

        public TitlePanel()
        {
            InitializeComponent();


            // Default layout puts the header in the top-right corner with no margin. The title is
            // left-aligned and vertically centred, with 10 px kept on its left and right.
            headerAlignment = ContentAlignment.TopRight;
            titleAlignment = ContentAlignment.MiddleLeft;
            headerMargin = new Padding(0, 0, 0, 0);
            titleMargin = new Padding(10, 0, 10, 0);

            // ResizeRedraw repaints the whole control on resize, which matters because most
            // positions depend on Width and Height. The other styles keep all painting in WM_PAINT
            // and double-buffer it to limit flicker.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

        }

        private void TitlePanel_Paint(object sender, PaintEventArgs e)
        {
            // The header is drawn before the title, so a title that overlaps it is painted on top.
            if (headerImage != null)
            {
                Point point = CalculateLocation(headerImage.Size, headerAlignment, headerMargin);

                e.Graphics.DrawImage(headerImage, point.X, point.Y, headerImage.Width, headerImage.Height);
            }

            // A title image takes precedence: titleText is not drawn while titleImage is non-null.
            if (titleImage != null)
            {
                Point point = CalculateLocation(titleImage.Size, titleAlignment, titleMargin);

                e.Graphics.DrawImage(titleImage, point.X, point.Y, titleImage.Width, titleImage.Height);
            }
            else
            {
                if (!string.IsNullOrEmpty(titleText))
                {
                    // MeasureString returns a float size, and ToSize truncates it, so 57.8 x 13.6
                    // becomes 57 x 13 for positioning.
                    SizeF size = e.Graphics.MeasureString(titleText, Font);

                    Point point = CalculateLocation(size.ToSize(), titleAlignment, titleMargin);


                    using (SolidBrush brush = new SolidBrush(ForeColor))
                    {
                            e.Graphics.DrawString(titleText, Font, brush, (float)point.X, (float)point.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the top-left corner for an item of the given size. Padding applies only on the
        /// edges the item is aligned to, and centred axes ignore it. For example, with a width of
        /// 328, a 100 px item and a right padding of 5, TopRight gives x = 328 - 100 - 5 = 223.
        /// Centring uses integer division, so (328 - 101) / 2 = 113. An item larger than the
        /// control gets negative coordinates.
        /// </summary>
        private Point CalculateLocation(Size size, ContentAlignment alignment, Padding padding)
        {
            Rectangle clientRect = new Rectangle(0, 0, this.Width, this.Height);

            Point point;

            switch (alignment)
            {
                case ContentAlignment.BottomCenter:
                    point = new Point((clientRect.Width - size.Width) / 2, clientRect.Height - size.Height - padding.Bottom);
                    break;
                case ContentAlignment.BottomLeft:
                    point = new Point(padding.Left, clientRect.Height - size.Height - padding.Bottom);
                    break;
                case ContentAlignment.BottomRight:
                    point = new Point(clientRect.Width - size.Width - padding.Right, clientRect.Height - size.Height - padding.Bottom);
                    break;
                case ContentAlignment.MiddleCenter:
                    point = new Point((clientRect.Width - size.Width) / 2, (clientRect.Height - size.Height) / 2);
                    break;
                case ContentAlignment.MiddleLeft:
                    point = new Point(padding.Left, (clientRect.Height - size.Height) / 2);
                    break;
                case ContentAlignment.MiddleRight:
                    point = new Point(clientRect.Width - size.Width - padding.Right, (clientRect.Height - size.Height) / 2);
                    break;
                case ContentAlignment.TopCenter:
                    point = new Point((clientRect.Width - size.Width) / 2, padding.Top);
                    break;
                case ContentAlignment.TopLeft:
                    point = new Point(padding.Left, padding.Top);
                    break;
                case ContentAlignment.TopRight:
                    point = new Point(clientRect.Width - size.Width - padding.Right, padding.Top);
                    break;
                // A value that is not one of the nine named alignments places the item at the
                // origin.
                default:
                    point = new Point();
                    break;
            }
            return point;
        }

        public string TitleText
        {
            get { return titleText; }
            // Assigning null or an empty string leaves the title unpainted, unless a title image
            // is set.
            set
            {
                titleText = value;
                Invalidate();
            }
        }

        public Bitmap HeaderImage
        {
            get { return headerImage; }
            set
            {
                // Setting null stops the header from being drawn.
                headerImage = value;
                Invalidate();
            }
        }

        public Bitmap TitleImage
        {
            get { return titleImage; }
            set
            {
                // A non-null title image hides TitleText until this is set back to null.
                titleImage = value;
                Invalidate();
            }
        }

        public ContentAlignment HeaderAlignment
        {
            get { return headerAlignment; }
            set
            {
                headerAlignment = value;
                this.Invalidate();
            }
        }

        public ContentAlignment TitleAlignment
        {
            get { return titleAlignment; }
            set
            {
                titleAlignment = value;
                this.Invalidate();
            }
        }

        public Padding HeaderMargin
        {
            get { return headerMargin; }
            set
            {
                headerMargin = value;
                this.Invalidate();
            }
        }

        public Padding TitleMargin
        {
            get { return titleMargin; }
            set
            {
                titleMargin = value;
                this.Invalidate();
            }
        }

    }
}
