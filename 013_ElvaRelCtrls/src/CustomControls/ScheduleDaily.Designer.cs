namespace ElvaRel.Ctrls.CustomControls {
    partial class ScheduleDaily {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.checkBoxSu = new System.Windows.Forms.CheckBox();
			this.checkBoxSa = new System.Windows.Forms.CheckBox();
			this.checkBoxFr = new System.Windows.Forms.CheckBox();
			this.checkBoxTh = new System.Windows.Forms.CheckBox();
			this.checkBoxWe = new System.Windows.Forms.CheckBox();
			this.checkBoxMo = new System.Windows.Forms.CheckBox();
			this.checkBoxTu = new System.Windows.Forms.CheckBox();
			this.timeComboBoxEndTime = new PoINT.Common.TimeComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.timeComboBoxStartTime = new PoINT.Common.TimeComboBox();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point( 24, 3 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 34, 21 );
			this.label1.TabIndex = 1;
			this.label1.Text = "Every";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point( 24, 97 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 34, 20 );
			this.label2.TabIndex = 2;
			this.label2.Text = "at";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
            | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 33.33333F ) );
			this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 33.33333F ) );
			this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 33.33333F ) );
			this.tableLayoutPanel1.Controls.Add( this.checkBoxSu, 0, 2 );
			this.tableLayoutPanel1.Controls.Add( this.checkBoxSa, 2, 1 );
			this.tableLayoutPanel1.Controls.Add( this.checkBoxFr, 1, 1 );
			this.tableLayoutPanel1.Controls.Add( this.checkBoxTh, 0, 1 );
			this.tableLayoutPanel1.Controls.Add( this.checkBoxWe, 2, 0 );
			this.tableLayoutPanel1.Controls.Add( this.checkBoxMo, 0, 0 );
			this.tableLayoutPanel1.Controls.Add( this.checkBoxTu, 1, 0 );
			this.tableLayoutPanel1.Location = new System.Drawing.Point( 65, 3 );
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 33.33333F ) );
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 33.33333F ) );
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 33.33333F ) );
			this.tableLayoutPanel1.Size = new System.Drawing.Size( 344, 77 );
			this.tableLayoutPanel1.TabIndex = 4;
			// 
			// checkBoxSu
			// 
			this.checkBoxSu.AutoSize = true;
			this.checkBoxSu.Checked = true;
			this.checkBoxSu.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxSu.Location = new System.Drawing.Point( 0, 50 );
			this.checkBoxSu.Margin = new System.Windows.Forms.Padding( 0 );
			this.checkBoxSu.Name = "checkBoxSu";
			this.checkBoxSu.Size = new System.Drawing.Size( 67, 19 );
			this.checkBoxSu.TabIndex = 6;
			this.checkBoxSu.Text = "Sunday";
			this.checkBoxSu.UseVisualStyleBackColor = true;
			// 
			// checkBoxSa
			// 
			this.checkBoxSa.AutoSize = true;
			this.checkBoxSa.Checked = true;
			this.checkBoxSa.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxSa.Location = new System.Drawing.Point( 228, 25 );
			this.checkBoxSa.Margin = new System.Windows.Forms.Padding( 0 );
			this.checkBoxSa.Name = "checkBoxSa";
			this.checkBoxSa.Size = new System.Drawing.Size( 74, 19 );
			this.checkBoxSa.TabIndex = 5;
			this.checkBoxSa.Text = "Saturday";
			this.checkBoxSa.UseVisualStyleBackColor = true;
			// 
			// checkBoxFr
			// 
			this.checkBoxFr.AutoSize = true;
			this.checkBoxFr.Checked = true;
			this.checkBoxFr.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxFr.Location = new System.Drawing.Point( 114, 25 );
			this.checkBoxFr.Margin = new System.Windows.Forms.Padding( 0 );
			this.checkBoxFr.Name = "checkBoxFr";
			this.checkBoxFr.Size = new System.Drawing.Size( 59, 19 );
			this.checkBoxFr.TabIndex = 4;
			this.checkBoxFr.Text = "Friday";
			this.checkBoxFr.UseVisualStyleBackColor = true;
			// 
			// checkBoxTh
			// 
			this.checkBoxTh.AutoSize = true;
			this.checkBoxTh.Checked = true;
			this.checkBoxTh.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxTh.Location = new System.Drawing.Point( 0, 25 );
			this.checkBoxTh.Margin = new System.Windows.Forms.Padding( 0 );
			this.checkBoxTh.Name = "checkBoxTh";
			this.checkBoxTh.Size = new System.Drawing.Size( 76, 19 );
			this.checkBoxTh.TabIndex = 3;
			this.checkBoxTh.Text = "Thursday";
			this.checkBoxTh.UseVisualStyleBackColor = true;
			// 
			// checkBoxWe
			// 
			this.checkBoxWe.AutoSize = true;
			this.checkBoxWe.Checked = true;
			this.checkBoxWe.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxWe.Location = new System.Drawing.Point( 228, 0 );
			this.checkBoxWe.Margin = new System.Windows.Forms.Padding( 0 );
			this.checkBoxWe.Name = "checkBoxWe";
			this.checkBoxWe.Size = new System.Drawing.Size( 90, 19 );
			this.checkBoxWe.TabIndex = 2;
			this.checkBoxWe.Text = "Wednesday";
			this.checkBoxWe.UseVisualStyleBackColor = true;
			// 
			// checkBoxMo
			// 
			this.checkBoxMo.AutoSize = true;
			this.checkBoxMo.Checked = true;
			this.checkBoxMo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxMo.Location = new System.Drawing.Point( 0, 0 );
			this.checkBoxMo.Margin = new System.Windows.Forms.Padding( 0 );
			this.checkBoxMo.Name = "checkBoxMo";
			this.checkBoxMo.Size = new System.Drawing.Size( 70, 19 );
			this.checkBoxMo.TabIndex = 1;
			this.checkBoxMo.Text = "Monday";
			this.checkBoxMo.UseVisualStyleBackColor = true;
			// 
			// checkBoxTu
			// 
			this.checkBoxTu.AutoSize = true;
			this.checkBoxTu.Checked = true;
			this.checkBoxTu.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxTu.Location = new System.Drawing.Point( 114, 0 );
			this.checkBoxTu.Margin = new System.Windows.Forms.Padding( 0 );
			this.checkBoxTu.Name = "checkBoxTu";
			this.checkBoxTu.Size = new System.Drawing.Size( 72, 19 );
			this.checkBoxTu.TabIndex = 0;
			this.checkBoxTu.Text = "Tuesday";
			this.checkBoxTu.UseVisualStyleBackColor = true;
			// 
			// timeComboBoxEndTime
			// 
			this.timeComboBoxEndTime.DefaultItemText = "<unlimited>";
			this.timeComboBoxEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.timeComboBoxEndTime.EnableDefaultItem = true;
			this.timeComboBoxEndTime.FormattingEnabled = true;
			this.timeComboBoxEndTime.IntervallInMinutes = 15D;
			this.timeComboBoxEndTime.Location = new System.Drawing.Point( 217, 97 );
			this.timeComboBoxEndTime.Name = "timeComboBoxEndTime";
			this.timeComboBoxEndTime.SelectedTime = new System.DateTime( ( (long)( 0 ) ) );
			this.timeComboBoxEndTime.Size = new System.Drawing.Size( 116, 21 );
			this.timeComboBoxEndTime.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point( 184, 100 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 32, 13 );
			this.label3.TabIndex = 6;
			this.label3.Text = "until";
			// 
			// timeComboBoxStartTime
			// 
			this.timeComboBoxStartTime.DefaultItemText = "<unlimited>";
			this.timeComboBoxStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.timeComboBoxStartTime.EnableDefaultItem = false;
			this.timeComboBoxStartTime.FormattingEnabled = true;
			this.timeComboBoxStartTime.IntervallInMinutes = 15D;
			this.timeComboBoxStartTime.Location = new System.Drawing.Point( 65, 97 );
			this.timeComboBoxStartTime.Name = "timeComboBoxStartTime";
			this.timeComboBoxStartTime.SelectedTime = new System.DateTime( ( (long)( 0 ) ) );
			this.timeComboBoxStartTime.Size = new System.Drawing.Size( 116, 21 );
			this.timeComboBoxStartTime.TabIndex = 7;
			// 
			// ScheduleDaily
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.timeComboBoxStartTime );
			this.Controls.Add( this.label3 );
			this.Controls.Add( this.timeComboBoxEndTime );
			this.Controls.Add( this.tableLayoutPanel1 );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.label1 );
			this.Name = "ScheduleDaily";
			this.Size = new System.Drawing.Size( 412, 127 );
			this.tableLayoutPanel1.ResumeLayout( false );
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        internal System.Windows.Forms.CheckBox checkBoxSu;
        internal System.Windows.Forms.CheckBox checkBoxSa;
        internal System.Windows.Forms.CheckBox checkBoxFr;
        internal System.Windows.Forms.CheckBox checkBoxTh;
        internal System.Windows.Forms.CheckBox checkBoxWe;
        internal System.Windows.Forms.CheckBox checkBoxMo;
        internal System.Windows.Forms.CheckBox checkBoxTu;
		internal PoINT.Common.TimeComboBox timeComboBoxEndTime;
		internal PoINT.Common.TimeComboBox timeComboBoxStartTime;
		internal System.Windows.Forms.Label label3;
    }
}
