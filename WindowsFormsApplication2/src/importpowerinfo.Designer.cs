namespace WindowsFormsApplication2
{
    partial class importpowerinfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.devicelabel = new System.Windows.Forms.Label();
            this.devicecomboBox = new System.Windows.Forms.ComboBox();
            this.periodgroupBox = new System.Windows.Forms.GroupBox();
            this.dailyradioButton = new System.Windows.Forms.RadioButton();
            this.fromdateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.tolabel = new System.Windows.Forms.Label();
            this.todateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.monthlyradioButton = new System.Windows.Forms.RadioButton();
            this.monthdateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.exportbutton = new System.Windows.Forms.Button();
            this.closebutton = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.periodgroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // devicelabel
            // 
            this.devicelabel.AutoSize = true;
            this.devicelabel.Location = new System.Drawing.Point(12, 15);
            this.devicelabel.Name = "devicelabel";
            this.devicelabel.Size = new System.Drawing.Size(44, 13);
            this.devicelabel.TabIndex = 0;
            this.devicelabel.Text = "Device:";
            // 
            // devicecomboBox
            // 
            this.devicecomboBox.FormattingEnabled = true;
            this.devicecomboBox.Location = new System.Drawing.Point(80, 12);
            this.devicecomboBox.Name = "devicecomboBox";
            this.devicecomboBox.Size = new System.Drawing.Size(200, 21);
            this.devicecomboBox.TabIndex = 1;
            // 
            // periodgroupBox
            // 
            this.periodgroupBox.Controls.Add(this.dailyradioButton);
            this.periodgroupBox.Controls.Add(this.fromdateTimePicker);
            this.periodgroupBox.Controls.Add(this.tolabel);
            this.periodgroupBox.Controls.Add(this.todateTimePicker);
            this.periodgroupBox.Controls.Add(this.monthlyradioButton);
            this.periodgroupBox.Controls.Add(this.monthdateTimePicker);
            this.periodgroupBox.Location = new System.Drawing.Point(12, 45);
            this.periodgroupBox.Name = "periodgroupBox";
            this.periodgroupBox.Size = new System.Drawing.Size(356, 88);
            this.periodgroupBox.TabIndex = 2;
            this.periodgroupBox.TabStop = false;
            this.periodgroupBox.Text = "Period";
            // 
            // dailyradioButton
            // 
            this.dailyradioButton.AutoSize = true;
            this.dailyradioButton.Checked = true;
            this.dailyradioButton.Location = new System.Drawing.Point(12, 25);
            this.dailyradioButton.Name = "dailyradioButton";
            this.dailyradioButton.Size = new System.Drawing.Size(48, 17);
            this.dailyradioButton.TabIndex = 0;
            this.dailyradioButton.TabStop = true;
            this.dailyradioButton.Text = "Daily";
            this.dailyradioButton.UseVisualStyleBackColor = true;
            this.dailyradioButton.CheckedChanged += new System.EventHandler(this.dailyradioButton_CheckedChanged);
            // 
            // fromdateTimePicker
            // 
            this.fromdateTimePicker.CustomFormat = "yyyy/MM/dd";
            this.fromdateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.fromdateTimePicker.Location = new System.Drawing.Point(80, 22);
            this.fromdateTimePicker.Name = "fromdateTimePicker";
            this.fromdateTimePicker.Size = new System.Drawing.Size(110, 20);
            this.fromdateTimePicker.TabIndex = 1;
            // 
            // tolabel
            // 
            this.tolabel.AutoSize = true;
            this.tolabel.Location = new System.Drawing.Point(198, 26);
            this.tolabel.Name = "tolabel";
            this.tolabel.Size = new System.Drawing.Size(16, 13);
            this.tolabel.TabIndex = 2;
            this.tolabel.Text = "to";
            // 
            // todateTimePicker
            // 
            this.todateTimePicker.CustomFormat = "yyyy/MM/dd";
            this.todateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.todateTimePicker.Location = new System.Drawing.Point(222, 22);
            this.todateTimePicker.Name = "todateTimePicker";
            this.todateTimePicker.Size = new System.Drawing.Size(110, 20);
            this.todateTimePicker.TabIndex = 3;
            // 
            // monthlyradioButton
            // 
            this.monthlyradioButton.AutoSize = true;
            this.monthlyradioButton.Location = new System.Drawing.Point(12, 57);
            this.monthlyradioButton.Name = "monthlyradioButton";
            this.monthlyradioButton.Size = new System.Drawing.Size(62, 17);
            this.monthlyradioButton.TabIndex = 4;
            this.monthlyradioButton.Text = "Monthly";
            this.monthlyradioButton.UseVisualStyleBackColor = true;
            // 
            // monthdateTimePicker
            // 
            this.monthdateTimePicker.CustomFormat = "yyyy/MM";
            this.monthdateTimePicker.Enabled = false;
            this.monthdateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.monthdateTimePicker.Location = new System.Drawing.Point(80, 54);
            this.monthdateTimePicker.Name = "monthdateTimePicker";
            this.monthdateTimePicker.Size = new System.Drawing.Size(90, 20);
            this.monthdateTimePicker.TabIndex = 5;
            // 
            // exportbutton
            // 
            this.exportbutton.Location = new System.Drawing.Point(192, 143);
            this.exportbutton.Name = "exportbutton";
            this.exportbutton.Size = new System.Drawing.Size(85, 27);
            this.exportbutton.TabIndex = 3;
            this.exportbutton.Text = "Export";
            this.exportbutton.UseVisualStyleBackColor = true;
            this.exportbutton.Click += new System.EventHandler(this.exportbutton_Click);
            // 
            // closebutton
            // 
            this.closebutton.Location = new System.Drawing.Point(283, 143);
            this.closebutton.Name = "closebutton";
            this.closebutton.Size = new System.Drawing.Size(85, 27);
            this.closebutton.TabIndex = 4;
            this.closebutton.Text = "Close";
            this.closebutton.UseVisualStyleBackColor = true;
            this.closebutton.Click += new System.EventHandler(this.closebutton_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xlsx";
            this.saveFileDialog1.FileName = "powerinfo";
            this.saveFileDialog1.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
            this.saveFileDialog1.Title = "Export Device Power Info";
            // 
            // importpowerinfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.closebutton;
            this.ClientSize = new System.Drawing.Size(380, 182);
            this.Controls.Add(this.closebutton);
            this.Controls.Add(this.exportbutton);
            this.Controls.Add(this.periodgroupBox);
            this.Controls.Add(this.devicecomboBox);
            this.Controls.Add(this.devicelabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "importpowerinfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export Device Power Info";
            this.Load += new System.EventHandler(this.importpowerinfo_Load);
            this.periodgroupBox.ResumeLayout(false);
            this.periodgroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label devicelabel;
        private System.Windows.Forms.ComboBox devicecomboBox;
        private System.Windows.Forms.GroupBox periodgroupBox;
        private System.Windows.Forms.RadioButton dailyradioButton;
        private System.Windows.Forms.DateTimePicker fromdateTimePicker;
        private System.Windows.Forms.Label tolabel;
        private System.Windows.Forms.DateTimePicker todateTimePicker;
        private System.Windows.Forms.RadioButton monthlyradioButton;
        private System.Windows.Forms.DateTimePicker monthdateTimePicker;
        private System.Windows.Forms.Button exportbutton;
        private System.Windows.Forms.Button closebutton;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
