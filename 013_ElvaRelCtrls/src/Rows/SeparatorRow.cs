using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElvaRel.Ctrls.Rows
{
	/// <summary>
	/// Summary description for SeparatorRow.
	/// </summary>
	internal class SeparatorRow : ElvaRel.Ctrls.ListControlRow
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SeparatorRow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


        /// <summary>
        /// Draws a hatched fill over the whole client area on top of the base painting, so the row
        /// is seen as a separator rather than an editable entry.
        /// </summary>
        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );
            Graphics gfx = e.Graphics;
            Rectangle rec = this.ClientRectangle;

            // The brush is disposed after each paint. A transparent background lets the parent's
            // colour show between the light-grey diagonals.
            using ( HatchBrush gr = new HatchBrush( HatchStyle.BackwardDiagonal, Color.LightGray, Color.Transparent ) )
            {
                gfx.FillRectangle( gr, rec );
            }
        }


        #region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
                    components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // SeparatorRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.IsAddDeleteEnabled = false;
            this.IsDeleteButtonVisible = false;
            this.IsSortDownEnabled = false;
            this.IsSortUpEnabled = false;
            this.Name = "SeparatorRow";
            this.Size = new System.Drawing.Size(400, 10);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
