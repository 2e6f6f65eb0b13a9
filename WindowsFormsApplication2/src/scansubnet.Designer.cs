namespace WindowsFormsApplication2
{
    partial class scansubnet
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
            this.fromlabel = new System.Windows.Forms.Label();
            this.fromtextBox = new System.Windows.Forms.TextBox();
            this.tolabel = new System.Windows.Forms.Label();
            this.totextBox = new System.Windows.Forms.TextBox();
            this.scanbutton = new System.Windows.Forms.Button();
            this.statuslabel = new System.Windows.Forms.Label();
            this.devicelistView = new System.Windows.Forms.ListView();
            this.ipcolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.namecolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.grouplabel = new System.Windows.Forms.Label();
            this.groupcomboBox = new System.Windows.Forms.ComboBox();
            this.addbutton = new System.Windows.Forms.Button();
            this.closebutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // fromlabel
            // 
            this.fromlabel.AutoSize = true;
            this.fromlabel.Location = new System.Drawing.Point(20, 21);
            this.fromlabel.Name = "fromlabel";
            this.fromlabel.Size = new System.Drawing.Size(47, 13);
            this.fromlabel.TabIndex = 0;
            this.fromlabel.Text = "From IP:";
            // 
            // fromtextBox
            // 
            this.fromtextBox.Location = new System.Drawing.Point(75, 18);
            this.fromtextBox.Name = "fromtextBox";
            this.fromtextBox.Size = new System.Drawing.Size(120, 20);
            this.fromtextBox.TabIndex = 1;
            // 
            // tolabel
            // 
            this.tolabel.AutoSize = true;
            this.tolabel.Location = new System.Drawing.Point(210, 21);
            this.tolabel.Name = "tolabel";
            this.tolabel.Size = new System.Drawing.Size(37, 13);
            this.tolabel.TabIndex = 2;
            this.tolabel.Text = "To IP:";
            // 
            // totextBox
            // 
            this.totextBox.Location = new System.Drawing.Point(250, 18);
            this.totextBox.Name = "totextBox";
            this.totextBox.Size = new System.Drawing.Size(120, 20);
            this.totextBox.TabIndex = 3;
            // 
            // scanbutton
            // 
            this.scanbutton.Location = new System.Drawing.Point(380, 15);
            this.scanbutton.Name = "scanbutton";
            this.scanbutton.Size = new System.Drawing.Size(70, 25);
            this.scanbutton.TabIndex = 4;
            this.scanbutton.Text = "Scan";
            this.scanbutton.UseVisualStyleBackColor = true;
            this.scanbutton.Click += new System.EventHandler(this.scanbutton_Click);
            // 
            // statuslabel
            // 
            this.statuslabel.AutoSize = true;
            this.statuslabel.Location = new System.Drawing.Point(20, 50);
            this.statuslabel.Name = "statuslabel";
            this.statuslabel.Size = new System.Drawing.Size(0, 13);
            this.statuslabel.TabIndex = 5;
            // 
            // devicelistView
            // 
            this.devicelistView.CheckBoxes = true;
            this.devicelistView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ipcolumnHeader,
            this.namecolumnHeader});
            this.devicelistView.FullRowSelect = true;
            this.devicelistView.HideSelection = false;
            this.devicelistView.Location = new System.Drawing.Point(20, 72);
            this.devicelistView.Name = "devicelistView";
            this.devicelistView.Size = new System.Drawing.Size(430, 200);
            this.devicelistView.TabIndex = 6;
            this.devicelistView.UseCompatibleStateImageBehavior = false;
            this.devicelistView.View = System.Windows.Forms.View.Details;
            // 
            // ipcolumnHeader
            // 
            this.ipcolumnHeader.Text = "IP";
            this.ipcolumnHeader.Width = 150;
            // 
            // namecolumnHeader
            // 
            this.namecolumnHeader.Text = "Name";
            this.namecolumnHeader.Width = 250;
            // 
            // grouplabel
            // 
            this.grouplabel.AutoSize = true;
            this.grouplabel.Location = new System.Drawing.Point(20, 293);
            this.grouplabel.Name = "grouplabel";
            this.grouplabel.Size = new System.Drawing.Size(39, 13);
            this.grouplabel.TabIndex = 7;
            this.grouplabel.Text = "Group:";
            // 
            // groupcomboBox
            // 
            this.groupcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.groupcomboBox.FormattingEnabled = true;
            this.groupcomboBox.Location = new System.Drawing.Point(75, 290);
            this.groupcomboBox.Name = "groupcomboBox";
            this.groupcomboBox.Size = new System.Drawing.Size(200, 21);
            this.groupcomboBox.TabIndex = 8;
            // 
            // addbutton
            // 
            this.addbutton.Location = new System.Drawing.Point(284, 286);
            this.addbutton.Name = "addbutton";
            this.addbutton.Size = new System.Drawing.Size(80, 27);
            this.addbutton.TabIndex = 9;
            this.addbutton.Text = "Add";
            this.addbutton.UseVisualStyleBackColor = true;
            this.addbutton.Click += new System.EventHandler(this.addbutton_Click);
            // 
            // closebutton
            // 
            this.closebutton.Location = new System.Drawing.Point(370, 286);
            this.closebutton.Name = "closebutton";
            this.closebutton.Size = new System.Drawing.Size(80, 27);
            this.closebutton.TabIndex = 10;
            this.closebutton.Text = "Close";
            this.closebutton.UseVisualStyleBackColor = true;
            this.closebutton.Click += new System.EventHandler(this.closebutton_Click);
            // 
            // scansubnet
            // 
            this.AcceptButton = this.scanbutton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.closebutton;
            this.ClientSize = new System.Drawing.Size(470, 330);
            this.Controls.Add(this.closebutton);
            this.Controls.Add(this.addbutton);
            this.Controls.Add(this.groupcomboBox);
            this.Controls.Add(this.grouplabel);
            this.Controls.Add(this.devicelistView);
            this.Controls.Add(this.statuslabel);
            this.Controls.Add(this.scanbutton);
            this.Controls.Add(this.totextBox);
            this.Controls.Add(this.tolabel);
            this.Controls.Add(this.fromtextBox);
            this.Controls.Add(this.fromlabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "scansubnet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Scan Subnet";
            this.Load += new System.EventHandler(this.scansubnet_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label fromlabel;
        private System.Windows.Forms.TextBox fromtextBox;
        private System.Windows.Forms.Label tolabel;
        private System.Windows.Forms.TextBox totextBox;
        private System.Windows.Forms.Button scanbutton;
        private System.Windows.Forms.Label statuslabel;
        private System.Windows.Forms.ListView devicelistView;
        private System.Windows.Forms.ColumnHeader ipcolumnHeader;
        private System.Windows.Forms.ColumnHeader namecolumnHeader;
        private System.Windows.Forms.Label grouplabel;
        private System.Windows.Forms.ComboBox groupcomboBox;
        private System.Windows.Forms.Button addbutton;
        private System.Windows.Forms.Button closebutton;
    }
}
