namespace WindowsFormsApplication2
{
    partial class servicecontrol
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
            this.servicelabel = new System.Windows.Forms.Label();
            this.statuslabel = new System.Windows.Forms.Label();
            this.startbutton = new System.Windows.Forms.Button();
            this.stopbutton = new System.Windows.Forms.Button();
            this.refreshbutton = new System.Windows.Forms.Button();
            this.closebutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // servicelabel
            // 
            this.servicelabel.AutoSize = true;
            this.servicelabel.Location = new System.Drawing.Point(20, 25);
            this.servicelabel.Name = "servicelabel";
            this.servicelabel.Size = new System.Drawing.Size(130, 13);
            this.servicelabel.TabIndex = 0;
            this.servicelabel.Text = "Service newPDUservice:";
            // 
            // statuslabel
            // 
            this.statuslabel.AutoSize = true;
            this.statuslabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.statuslabel.Location = new System.Drawing.Point(170, 25);
            this.statuslabel.Name = "statuslabel";
            this.statuslabel.Size = new System.Drawing.Size(60, 13);
            this.statuslabel.TabIndex = 1;
            this.statuslabel.Text = "Unknown";
            // 
            // startbutton
            // 
            this.startbutton.Location = new System.Drawing.Point(20, 60);
            this.startbutton.Name = "startbutton";
            this.startbutton.Size = new System.Drawing.Size(80, 27);
            this.startbutton.TabIndex = 2;
            this.startbutton.Text = "Start";
            this.startbutton.UseVisualStyleBackColor = true;
            this.startbutton.Click += new System.EventHandler(this.startbutton_Click);
            // 
            // stopbutton
            // 
            this.stopbutton.Location = new System.Drawing.Point(110, 60);
            this.stopbutton.Name = "stopbutton";
            this.stopbutton.Size = new System.Drawing.Size(80, 27);
            this.stopbutton.TabIndex = 3;
            this.stopbutton.Text = "Stop";
            this.stopbutton.UseVisualStyleBackColor = true;
            this.stopbutton.Click += new System.EventHandler(this.stopbutton_Click);
            // 
            // refreshbutton
            // 
            this.refreshbutton.Location = new System.Drawing.Point(200, 60);
            this.refreshbutton.Name = "refreshbutton";
            this.refreshbutton.Size = new System.Drawing.Size(80, 27);
            this.refreshbutton.TabIndex = 4;
            this.refreshbutton.Text = "Refresh";
            this.refreshbutton.UseVisualStyleBackColor = true;
            this.refreshbutton.Click += new System.EventHandler(this.refreshbutton_Click);
            // 
            // closebutton
            // 
            this.closebutton.Location = new System.Drawing.Point(200, 105);
            this.closebutton.Name = "closebutton";
            this.closebutton.Size = new System.Drawing.Size(80, 27);
            this.closebutton.TabIndex = 5;
            this.closebutton.Text = "Close";
            this.closebutton.UseVisualStyleBackColor = true;
            this.closebutton.Click += new System.EventHandler(this.closebutton_Click);
            // 
            // servicecontrol
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.closebutton;
            this.ClientSize = new System.Drawing.Size(304, 150);
            this.Controls.Add(this.closebutton);
            this.Controls.Add(this.refreshbutton);
            this.Controls.Add(this.stopbutton);
            this.Controls.Add(this.startbutton);
            this.Controls.Add(this.statuslabel);
            this.Controls.Add(this.servicelabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "servicecontrol";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Service Control";
            this.Load += new System.EventHandler(this.servicecontrol_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label servicelabel;
        private System.Windows.Forms.Label statuslabel;
        private System.Windows.Forms.Button startbutton;
        private System.Windows.Forms.Button stopbutton;
        private System.Windows.Forms.Button refreshbutton;
        private System.Windows.Forms.Button closebutton;
    }
}
