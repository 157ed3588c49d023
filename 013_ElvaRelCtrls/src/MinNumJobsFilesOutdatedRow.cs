/*
 * A list row with an On/Off check box and a numeric spinner for a count, exposed as DelayDays,
 * where 0 means off. The check box does not toggle on its own: a click flips it only while
 * ReadOnly is false. Each change relabels the box, enables or disables the spinner, updates the
 * stored value and raises CheckedChanged. The spinner's ValueChanged keeps the stored value in
 * step with it and raises 1 or 2 to 3.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// Summary description for MinNumJobsFilesOutdatedRow.
    /// </summary>
    internal class MinNumJobsFilesOutdatedRow : ListControlRow
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private NumericUpDown numericUpDown1;
        private CheckBox checkBox1;
	    /// <summary>
	    /// The value that DelayDays returns: 0 while the box is unchecked, otherwise the spinner
	    /// value.
	    /// </summary>
	    private decimal _prevValue = 0;
	private bool _IsReadOnly = false;
		private Label label2;

		public event EventHandler CheckedChanged;

		public MinNumJobsFilesOutdatedRow()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			this.EnabledChanged += new EventHandler(MinNumJobsFilesOutdatedRow_EnabledChanged);
		}

		/// <summary>
		/// Mirrors the row's Enabled state onto each child control; the spinner stays disabled
		/// while the box is unchecked.
		/// </summary>
		private void MinNumJobsFilesOutdatedRow_EnabledChanged(object sender, EventArgs e)
		{
			this.numericUpDown1.Enabled = this.Enabled && this.checkBox1.Checked;
			this.label1.Enabled = this.Enabled;
			this.checkBox1.Enabled = this.Enabled;
		}

		private void MinNumJobsFilesOutdatedRow_ValueChanged(object sender, EventArgs e)
		{
			if(0 < this.numericUpDown1.Value
				&& 3 > this.numericUpDown1.Value)
			{
				// Setting Value re-enters this handler, which then records 3; a value of 0 passes
				// through unchanged.
				this.numericUpDown1.Value = 3;
			}

			_prevValue = this.numericUpDown1.Value;
		}

		[Browsable(false)]
		public int DelayDays
		{
			get { return (int) _prevValue; }
			set 
			{
				System.Decimal nDays = (Decimal)value;
				// Clamps into the spinner's range, so for example 5000 becomes 1000 and a negative
				// number becomes the Minimum.
				if(nDays < this.numericUpDown1.Minimum)
				{
					nDays = this.numericUpDown1.Minimum;
				}
				else if(nDays > this.numericUpDown1.Maximum)
				{
					nDays = this.numericUpDown1.Maximum;
				}

				if(0 == nDays)
				{
					this.checkBox1.Checked = false;
					this.numericUpDown1.Enabled = false;
					// Unchecking has already set the stored value to 0, but this Value change runs
					// ValueChanged and stores 3, so the next line must put 0 back; the spinner
					// keeps 3 ready for when the box is checked.
					this.numericUpDown1.Value = 3;
					_prevValue = nDays;
				}
				else
				{
					this.checkBox1.Checked = true;
					this.numericUpDown1.Enabled = true;
					_prevValue = nDays;
					// Assigned after _prevValue so that ValueChanged has the last word: DelayDays
					// = 2 is raised to 3 and then reads back as 3.
					this.numericUpDown1.Value = nDays;
				}
			}
		}

    	public int Offset
		{
			get 
			{
				int nOffset = -1;
				// Returns the first column's width when it is absolute, otherwise -1.
				if(this.tableLayoutPanel1.ColumnCount >= 1 && this.tableLayoutPanel1.ColumnStyles[0].SizeType == SizeType.Absolute)
				{
					nOffset = (int)this.tableLayoutPanel1.ColumnStyles[0].Width;
				}
				return nOffset;
			}
			set 
			{
				// Only a two-column table is resized; with any other column count the setter does
				// nothing.
				if(this.tableLayoutPanel1.ColumnCount == 2)
				{
					this.tableLayoutPanel1.ColumnStyles[0].SizeType = SizeType.Absolute;
					this.tableLayoutPanel1.ColumnStyles[0].Width = (float)value;
					this.tableLayoutPanel1.ColumnStyles[1].SizeType = SizeType.Percent;
					this.tableLayoutPanel1.ColumnStyles[1].Width = 100.0f;
				}
			}
		}

		public bool ReadOnly
		{
		    get { return _IsReadOnly; }
		    set { _IsReadOnly = value; }
		}

		private void checkBox1_Click(object sender, EventArgs e)
		{
			// AutoCheck is off in InitializeComponent, so this handler is the only way a click
			// toggles the box.
			if (!ReadOnly)
				this.checkBox1.Checked = !this.checkBox1.Checked;
		}

		private void SetCheckboxLabel()
		{
			if(this.checkBox1.Checked)
			{
				checkBox1.Text = "On";
				checkBox1.Font = new Font(checkBox1.Font, FontStyle.Bold);
				this.numericUpDown1.Enabled = true;
				this.checkBox1.Enabled = true;

				// Checking the box again picks up whatever the spinner holds, which is 3 after
				// DelayDays was set to 0.
				_prevValue = this.numericUpDown1.Value;
			}
			else
			{
				this.checkBox1.Text = "Off";
				this.checkBox1.Font = new Font(this.checkBox1.Font, FontStyle.Regular);
				this.numericUpDown1.Enabled = false;

				this._prevValue = 0;
				
			}
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			SetCheckboxLabel();

			if (CheckedChanged != null)
			{
				CheckedChanged(this, EventArgs.Empty);
			}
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
		    this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.panelHeadContent.SuspendLayout();
            this.panelHead.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeadContent
            // 
            this.panelHeadContent.Controls.Add(this.tableLayoutPanel1);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Controls.Add(this.checkBox1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDown1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(262, 30);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoCheck = false;
            this.checkBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox1.Location = new System.Drawing.Point(203, 3);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(54, 24);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "Off";
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            this.checkBox1.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(194, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "Remove Deleted Files after";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Dock = System.Windows.Forms.DockStyle.Left;
            this.numericUpDown1.Enabled = false;
            this.numericUpDown1.Location = new System.Drawing.Point(263, 3);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(54, 20);
            this.numericUpDown1.TabIndex = 2;
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.MinNumJobsFilesOutdatedRow_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(323, 3);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "jobs";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MinNumJobsFilesOutdatedRow
            // 
            this.Name = "MinNumJobsFilesOutdatedRow";
            this.panelHeadContent.ResumeLayout(false);
            this.panelHead.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
