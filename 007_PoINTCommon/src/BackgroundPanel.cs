/*
 * Draws a framed background: four corner bitmaps from resources sit at the corners, and a solid
 * gray of RGB (84, 84, 84) fills the strips between them and the centre. The Paint handler passes
 * the whole control area to the static PaintBackground, which can also draw onto any Graphics and
 * rectangle. The constructor's styles repaint the whole control on resize and buffer the drawing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PoINT.Common
{
    public partial class BackgroundPanel : UserControl
    {
        public BackgroundPanel()
        {
            InitializeComponent();

            // Without ResizeRedraw, a resize would repaint only the newly exposed area, and the
            // corners would stay at their old positions.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void BackgroundPanel_Paint(object sender, PaintEventArgs e)
        {
            Rectangle bounds = new Rectangle(0, 0, this.Width, this.Height);
            PaintBackground(e.Graphics, bounds);
        }

        public static void PaintBackground(Graphics g, Rectangle bounds)
        {
            Bitmap imageCornerLT = Properties.Resources.bgCornerLT;
            Bitmap imageCornerRT = Properties.Resources.bgCornerRT;
            Bitmap imageCornerLB = Properties.Resources.bgCornerLB;
            Bitmap imageCornerRB = Properties.Resources.bgCornerRB;

            using (SolidBrush brushFill = new SolidBrush(Color.FromArgb(84, 84, 84)))
            {
                g.DrawImage(imageCornerLT, bounds.Left, bounds.Top, imageCornerLT.Width, imageCornerLT.Height);
                // Rectangle.Right equals Left + Width, so subtracting the image width puts the
                // corner flush against the right edge.
                g.DrawImage(imageCornerRT, bounds.Right - imageCornerRT.Width, bounds.Top, imageCornerRT.Width, imageCornerRT.Height);
                g.DrawImage(imageCornerRB, bounds.Right - imageCornerRB.Width, bounds.Bottom - imageCornerRB.Height, imageCornerRB.Width, imageCornerRB.Height);
                g.DrawImage(imageCornerLB, bounds.Left, bounds.Bottom - imageCornerRB.Height, imageCornerLB.Width, imageCornerLB.Height);

                // The top strip runs between the two top corners. For example, a width of 150 with
                // 10-pixel corners gives a strip from x = 10 that is 130 wide.
                g.FillRectangle(brushFill, new Rectangle(bounds.Left + imageCornerLT.Width, bounds.Top, bounds.Width - imageCornerLT.Width - imageCornerRT.Width, imageCornerLT.Height)); //top
                g.FillRectangle(brushFill, new Rectangle(bounds.Left + imageCornerLB.Width, bounds.Bottom - imageCornerLB.Height, bounds.Width - imageCornerLB.Width - imageCornerRB.Width, imageCornerLB.Height));//bottom
                g.FillRectangle(brushFill, new Rectangle(bounds.Left, bounds.Top + imageCornerLT.Height, imageCornerLT.Width, bounds.Height - imageCornerLT.Height - imageCornerLB.Height));//left
                g.FillRectangle(brushFill, new Rectangle(bounds.Right - imageCornerRT.Width, bounds.Top + imageCornerRT.Height, imageCornerRT.Width, bounds.Height - imageCornerRT.Height - imageCornerRB.Height));//right
                // The centre covers everything inside the band formed by the corner sizes.
                // Together, the five fills and four corners tile the bounds without gaps.
                g.FillRectangle(brushFill, new Rectangle(bounds.Left + imageCornerLT.Width, bounds.Top + imageCornerLT.Height, bounds.Width - imageCornerLT.Width - imageCornerRT.Width, bounds.Height - imageCornerLT.Height - imageCornerLB.Height));//middle  
            }
        }
    }
}
