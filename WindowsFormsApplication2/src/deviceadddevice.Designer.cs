namespace WindowsFormsApplication2
{
    partial class deviceadddevice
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
            this.iplabel = new System.Windows.Forms.Label();
            this.iptextBox = new System.Windows.Forms.TextBox();
            this.grouplabel = new System.Windows.Forms.Label();
            this.groupcomboBox = new System.Windows.Forms.ComboBox();
            this.addbutton = new System.Windows.Forms.Button();
            this.cancelbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // iplabel
            // 
            this.iplabel.AutoSize = true;
            this.iplabel.Location = new System.Drawing.Point(20, 23);
            this.iplabel.Name = "iplabel";
            this.iplabel.Size = new System.Drawing.Size(59, 13);
            this.iplabel.TabIndex = 0;
            this.iplabel.Text = "Device IP:";
            // 
            // iptextBox
            // 
            this.iptextBox.Location = new System.Drawing.Point(110, 20);
            this.iptextBox.Name = "iptextBox";
            this.iptextBox.Size = new System.Drawing.Size(200, 20);
            this.iptextBox.TabIndex = 1;
            // 
            // grouplabel
            // 
            this.grouplabel.AutoSize = true;
            this.grouplabel.Location = new System.Drawing.Point(20, 55);
            this.grouplabel.Name = "grouplabel";
            this.grouplabel.Size = new System.Drawing.Size(39, 13);
            this.grouplabel.TabIndex = 2;
            this.grouplabel.Text = "Group:";
            // 
            // groupcomboBox
            // 
            this.groupcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.groupcomboBox.FormattingEnabled = true;
            this.groupcomboBox.Location = new System.Drawing.Point(110, 52);
            this.groupcomboBox.Name = "groupcomboBox";
            this.groupcomboBox.Size = new System.Drawing.Size(200, 21);
            this.groupcomboBox.TabIndex = 3;
            // 
            // addbutton
            // 
            this.addbutton.Location = new System.Drawing.Point(144, 95);
            this.addbutton.Name = "addbutton";
            this.addbutton.Size = new System.Drawing.Size(80, 27);
            this.addbutton.TabIndex = 4;
            this.addbutton.Text = "Add";
            this.addbutton.UseVisualStyleBackColor = true;
            this.addbutton.Click += new System.EventHandler(this.addbutton_Click);
            // 
            // cancelbutton
            // 
            this.cancelbutton.Location = new System.Drawing.Point(230, 95);
            this.cancelbutton.Name = "cancelbutton";
            this.cancelbutton.Size = new System.Drawing.Size(80, 27);
            this.cancelbutton.TabIndex = 5;
            this.cancelbutton.Text = "Cancel";
            this.cancelbutton.UseVisualStyleBackColor = true;
            this.cancelbutton.Click += new System.EventHandler(this.cancelbutton_Click);
            // 
            // deviceadddevice
            // 
            this.AcceptButton = this.addbutton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelbutton;
            this.ClientSize = new System.Drawing.Size(334, 142);
            this.Controls.Add(this.cancelbutton);
            this.Controls.Add(this.addbutton);
            this.Controls.Add(this.groupcomboBox);
            this.Controls.Add(this.grouplabel);
            this.Controls.Add(this.iptextBox);
            this.Controls.Add(this.iplabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "deviceadddevice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Device";
            this.Load += new System.EventHandler(this.deviceadddevice_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label iplabel;
        private System.Windows.Forms.TextBox iptextBox;
        private System.Windows.Forms.Label grouplabel;
        private System.Windows.Forms.ComboBox groupcomboBox;
        private System.Windows.Forms.Button addbutton;
        private System.Windows.Forms.Button cancelbutton;
    }
}
