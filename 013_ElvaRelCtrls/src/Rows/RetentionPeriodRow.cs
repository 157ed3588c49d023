/*
 * Settings row for the retention of archive volumes, with three radio buttons: none, a period in
 * days, or a fixed date. UpdateItems enables only the input that belongs to the checked radio
 * button, and it runs after every radio change and every Set method. The constructor bounds both
 * inputs relative to today and selects no retention. The Set methods clamp out-of-range values to
 * those bounds, and RetentionTimeSeconds converts between seconds and the spinner's days.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRel.Ctrls.Rows
{
	/// <summary>
	/// Summary description for RetentionPeriodRow.
	/// </summary>
	internal class RetentionPeriodRow : ElvaRel.Ctrls.ListControlRow
	{
        private const Int64 SECONDS_PER_DAY = 86400;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton radioNoRetention;
		private System.Windows.Forms.RadioButton radioUseRetentionTimeStamp;
		private System.Windows.Forms.RadioButton radioUseRetentionPeriod;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown retentionPeriodUpDown;
		private System.Windows.Forms.DateTimePicker retentionDatePicker;
        private Label label2;

        public RetentionPeriodRow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();


            IsProgressiveDisclosureVisible = false;
            this.Expanded = true;
            this.SetHeaderHeight( panel1.Height );
            // Starts with no retention selected, so both inputs are disabled.
            DisableRetention();

            // The date picker allows tomorrow up to today plus 500 years and defaults to one year
            // ahead.
            DateTime retentionDate = DateTime.Today.AddYears( 1 );
            retentionDatePicker.MinDate = DateTime.Today.AddDays( 1 );
            retentionDatePicker.MaxDate = DateTime.Today.AddYears( 500 );
            retentionDatePicker.Value = retentionDate;
            retentionPeriodUpDown.Minimum = 1;
            // Spinner range 1 to the number of days from today to the picker's MaxDate, about
            // 182,600. The default matches the one-year date, 365 or 366 days.
            retentionPeriodUpDown.Maximum = ( retentionDatePicker.MaxDate - DateTime.Today ).Days;
            retentionPeriodUpDown.Value = ( retentionDate - DateTime.Today ).Days;
		}

        public void DisableRetention()
        {
            radioNoRetention.Checked = true;
            radioUseRetentionPeriod.Checked = false;
            radioUseRetentionTimeStamp.Checked = false;
            UpdateItems();
        }

        /// <summary>
        /// Selects period mode. A day count outside the spinner's range makes the assignment throw
        /// ArgumentOutOfRangeException, and the value is clamped instead, e.g. 0 becomes 1.
        /// </summary>
        protected void SetRetentionPeriod( Int64 days )
        {
            radioNoRetention.Checked = false;
            radioUseRetentionPeriod.Checked = true;
            radioUseRetentionTimeStamp.Checked = false;
            try
            {
                retentionPeriodUpDown.Value = days;
            }
            catch ( ArgumentOutOfRangeException )
            {
                if ( days > retentionPeriodUpDown.Maximum )
                {
                    retentionPeriodUpDown.Value = retentionPeriodUpDown.Maximum;
                }
                else
                {
                    retentionPeriodUpDown.Value = retentionPeriodUpDown.Minimum;
                }
            }
            UpdateItems();
        }

		/// <summary>
		/// Selects date mode. A date outside MinDate to MaxDate throws ArgumentOutOfRangeException
		/// and is clamped to the nearer bound, e.g. today becomes tomorrow.
		/// </summary>
		public void SetRetentionTimeStamp( DateTime timeStamp )
		{
			radioNoRetention.Checked = false;
			radioUseRetentionPeriod.Checked = false;
			radioUseRetentionTimeStamp.Checked = true;
            try
            {
                retentionDatePicker.Value = timeStamp;
            }
            catch ( ArgumentOutOfRangeException )
            {
                if ( timeStamp > retentionDatePicker.MaxDate )
                {
                    retentionDatePicker.Value = retentionDatePicker.MaxDate;
                }
                else
                {
                    retentionDatePicker.Value = retentionDatePicker.MinDate;
                }
            }
            UpdateItems();
		}


        protected void UpdateItems()
        {
            retentionPeriodUpDown.Enabled = radioUseRetentionPeriod.Checked;
            retentionDatePicker.Enabled = radioUseRetentionTimeStamp.Checked;
        }

        [Browsable( false )]
		public DateTime RetentionTimeStamp
		{
			get
			{
				return retentionDatePicker.Value;
			}
			set
			{
				SetRetentionTimeStamp( value );
			}
		}

        [Browsable( false )]
        public Int64 RetentionTimeSeconds
        {
            get
            {
                // Spinner days times 86400, e.g. 30 → 2592000.
                return Decimal.ToInt64( SECONDS_PER_DAY * retentionPeriodUpDown.Value );
            }
            set
            {
                // Integer division truncates, e.g. 90000 seconds gives 1 day. Values under 86400
                // give 0, which SetRetentionPeriod raises to the minimum of 1.
                SetRetentionPeriod( value / SECONDS_PER_DAY );
            }
        }

        /// <summary>
        /// Read-only; the mode changes through RetentionTimeSeconds, RetentionTimeStamp or
        /// DisableRetention.
        /// </summary>
        [Browsable( false )]
        public bool RetentionTimePeriodEnabled
        {
            get
            {
                return radioUseRetentionPeriod.Checked;
            }
        }

        [Browsable( false )]
        public bool RetentionTimeStampEnabled
        {
            get
            {
                return radioUseRetentionTimeStamp.Checked;
            }
        }

		 #region Event Handler
		/// <summary>
		/// Each radio change re-runs UpdateItems, so both the newly checked and the unchecked
		/// button bring the inputs' Enabled states up to date.
		/// </summary>
		private void radioUseRetentionPeriod_CheckedChanged(object sender, System.EventArgs e)
		{
            UpdateItems();
		}

		private void radioUseRetentionTimeStamp_CheckedChanged(object sender, System.EventArgs e)
		{
            UpdateItems();
		}

        private void radioNoRetention_CheckedChanged( object sender, System.EventArgs e )
        {
            UpdateItems();
        }

		#endregion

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
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.retentionPeriodUpDown = new System.Windows.Forms.NumericUpDown();
			this.retentionDatePicker = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.radioUseRetentionTimeStamp = new System.Windows.Forms.RadioButton();
			this.radioUseRetentionPeriod = new System.Windows.Forms.RadioButton();
			this.radioNoRetention = new System.Windows.Forms.RadioButton();
			this.panelHeadContent.SuspendLayout();
			this.panelHead.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.retentionPeriodUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// panelContent
			// 
			this.panelContent.Size = new System.Drawing.Size(405, 170);
			// 
			// panelHeadContent
			// 
			this.panelHeadContent.Controls.Add(this.panel1);
			this.panelHeadContent.Size = new System.Drawing.Size(405, 200);
			// 
			// panelHead
			// 
			this.panelHead.Size = new System.Drawing.Size(405, 200);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.retentionPeriodUpDown);
			this.panel1.Controls.Add(this.retentionDatePicker);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.radioUseRetentionTimeStamp);
			this.panel1.Controls.Add(this.radioUseRetentionPeriod);
			this.panel1.Controls.Add(this.radioNoRetention);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(405, 200);
			this.panel1.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(224, 59);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "days";
			// 
			// retentionPeriodUpDown
			// 
			this.retentionPeriodUpDown.Location = new System.Drawing.Point(97, 59);
			this.retentionPeriodUpDown.Name = "retentionPeriodUpDown";
			this.retentionPeriodUpDown.Size = new System.Drawing.Size(120, 20);
			this.retentionPeriodUpDown.TabIndex = 5;
			// 
			// retentionDatePicker
			// 
			this.retentionDatePicker.Location = new System.Drawing.Point(97, 117);
			this.retentionDatePicker.Name = "retentionDatePicker";
			this.retentionDatePicker.Size = new System.Drawing.Size(200, 20);
			this.retentionDatePicker.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label1.Location = new System.Drawing.Point(0, 164);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(405, 36);
			this.label1.TabIndex = 3;
			this.label1.Text = "Retention times will be applied to archive volumes if supported by the archive de" +
    "vice.";
			// 
			// radioUseRetentionTimeStamp
			// 
			this.radioUseRetentionTimeStamp.AutoSize = true;
			this.radioUseRetentionTimeStamp.Location = new System.Drawing.Point(3, 94);
			this.radioUseRetentionTimeStamp.Name = "radioUseRetentionTimeStamp";
			this.radioUseRetentionTimeStamp.Size = new System.Drawing.Size(169, 17);
			this.radioUseRetentionTimeStamp.TabIndex = 2;
			this.radioUseRetentionTimeStamp.TabStop = true;
			this.radioUseRetentionTimeStamp.Text = "Use fixed retention time stamp:";
			this.radioUseRetentionTimeStamp.UseVisualStyleBackColor = true;
			this.radioUseRetentionTimeStamp.CheckedChanged += new System.EventHandler(this.radioUseRetentionTimeStamp_CheckedChanged);
			// 
			// radioUseRetentionPeriod
			// 
			this.radioUseRetentionPeriod.AutoSize = true;
			this.radioUseRetentionPeriod.Location = new System.Drawing.Point(3, 36);
			this.radioUseRetentionPeriod.Name = "radioUseRetentionPeriod";
			this.radioUseRetentionPeriod.Size = new System.Drawing.Size(215, 17);
			this.radioUseRetentionPeriod.TabIndex = 1;
			this.radioUseRetentionPeriod.TabStop = true;
			this.radioUseRetentionPeriod.Text = "Retention period relative to archive time:";
			this.radioUseRetentionPeriod.UseVisualStyleBackColor = true;
			this.radioUseRetentionPeriod.CheckedChanged += new System.EventHandler(this.radioUseRetentionPeriod_CheckedChanged);
			// 
			// radioNoRetention
			// 
			this.radioNoRetention.AutoSize = true;
			this.radioNoRetention.Location = new System.Drawing.Point(3, 3);
			this.radioNoRetention.Name = "radioNoRetention";
			this.radioNoRetention.Size = new System.Drawing.Size(124, 17);
			this.radioNoRetention.TabIndex = 0;
			this.radioNoRetention.TabStop = true;
			this.radioNoRetention.Text = "Do not set retention for archive volumes.";
			this.radioNoRetention.UseVisualStyleBackColor = true;
			this.radioNoRetention.CheckedChanged += new System.EventHandler(this.radioNoRetention_CheckedChanged);
			// 
			// RetentionPeriodRow
			// 
			this.Name = "RetentionPeriodRow";
			this.Size = new System.Drawing.Size(405, 200);
			this.panelHeadContent.ResumeLayout(false);
			this.panelHead.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.retentionPeriodUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
