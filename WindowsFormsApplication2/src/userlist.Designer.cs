namespace WindowsFormsApplication2
{
    partial class userlist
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
            this.userslistView = new System.Windows.Forms.ListView();
            this.usercolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.permissioncolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.groupscolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.userlabel = new System.Windows.Forms.Label();
            this.usertextBox = new System.Windows.Forms.TextBox();
            this.passwordlabel = new System.Windows.Forms.Label();
            this.passwordtextBox = new System.Windows.Forms.TextBox();
            this.permissioncheckBox = new System.Windows.Forms.CheckBox();
            this.addbutton = new System.Windows.Forms.Button();
            this.deletebutton = new System.Windows.Forms.Button();
            this.passwordbutton = new System.Windows.Forms.Button();
            this.permissionbutton = new System.Windows.Forms.Button();
            this.grouplabel = new System.Windows.Forms.Label();
            this.groupcomboBox = new System.Windows.Forms.ComboBox();
            this.groupbutton = new System.Windows.Forms.Button();
            this.closebutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // userslistView
            // 
            this.userslistView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.usercolumnHeader,
            this.permissioncolumnHeader,
            this.groupscolumnHeader});
            this.userslistView.FullRowSelect = true;
            this.userslistView.HideSelection = false;
            this.userslistView.Location = new System.Drawing.Point(12, 12);
            this.userslistView.MultiSelect = false;
            this.userslistView.Name = "userslistView";
            this.userslistView.Size = new System.Drawing.Size(300, 336);
            this.userslistView.TabIndex = 0;
            this.userslistView.UseCompatibleStateImageBehavior = false;
            this.userslistView.View = System.Windows.Forms.View.Details;
            this.userslistView.SelectedIndexChanged += new System.EventHandler(this.userslistView_SelectedIndexChanged);
            // 
            // usercolumnHeader
            // 
            this.usercolumnHeader.Text = "User";
            this.usercolumnHeader.Width = 90;
            // 
            // permissioncolumnHeader
            // 
            this.permissioncolumnHeader.Text = "Permission";
            this.permissioncolumnHeader.Width = 80;
            // 
            // groupscolumnHeader
            // 
            this.groupscolumnHeader.Text = "Groups";
            this.groupscolumnHeader.Width = 125;
            // 
            // userlabel
            // 
            this.userlabel.AutoSize = true;
            this.userlabel.Location = new System.Drawing.Point(330, 15);
            this.userlabel.Name = "userlabel";
            this.userlabel.Size = new System.Drawing.Size(32, 13);
            this.userlabel.TabIndex = 1;
            this.userlabel.Text = "User:";
            // 
            // usertextBox
            // 
            this.usertextBox.Location = new System.Drawing.Point(330, 32);
            this.usertextBox.Name = "usertextBox";
            this.usertextBox.Size = new System.Drawing.Size(170, 20);
            this.usertextBox.TabIndex = 2;
            // 
            // passwordlabel
            // 
            this.passwordlabel.AutoSize = true;
            this.passwordlabel.Location = new System.Drawing.Point(330, 60);
            this.passwordlabel.Name = "passwordlabel";
            this.passwordlabel.Size = new System.Drawing.Size(56, 13);
            this.passwordlabel.TabIndex = 3;
            this.passwordlabel.Text = "Password:";
            // 
            // passwordtextBox
            // 
            this.passwordtextBox.Location = new System.Drawing.Point(330, 77);
            this.passwordtextBox.Name = "passwordtextBox";
            this.passwordtextBox.PasswordChar = '*';
            this.passwordtextBox.Size = new System.Drawing.Size(170, 20);
            this.passwordtextBox.TabIndex = 4;
            // 
            // permissioncheckBox
            // 
            this.permissioncheckBox.AutoSize = true;
            this.permissioncheckBox.Location = new System.Drawing.Point(330, 105);
            this.permissioncheckBox.Name = "permissioncheckBox";
            this.permissioncheckBox.Size = new System.Drawing.Size(110, 17);
            this.permissioncheckBox.TabIndex = 5;
            this.permissioncheckBox.Text = "Can edit devices";
            this.permissioncheckBox.UseVisualStyleBackColor = true;
            // 
            // addbutton
            // 
            this.addbutton.Location = new System.Drawing.Point(330, 132);
            this.addbutton.Name = "addbutton";
            this.addbutton.Size = new System.Drawing.Size(82, 27);
            this.addbutton.TabIndex = 6;
            this.addbutton.Text = "Add User";
            this.addbutton.UseVisualStyleBackColor = true;
            this.addbutton.Click += new System.EventHandler(this.addbutton_Click);
            // 
            // deletebutton
            // 
            this.deletebutton.Location = new System.Drawing.Point(418, 132);
            this.deletebutton.Name = "deletebutton";
            this.deletebutton.Size = new System.Drawing.Size(82, 27);
            this.deletebutton.TabIndex = 7;
            this.deletebutton.Text = "Delete User";
            this.deletebutton.UseVisualStyleBackColor = true;
            this.deletebutton.Click += new System.EventHandler(this.deletebutton_Click);
            // 
            // passwordbutton
            // 
            this.passwordbutton.Location = new System.Drawing.Point(330, 165);
            this.passwordbutton.Name = "passwordbutton";
            this.passwordbutton.Size = new System.Drawing.Size(170, 27);
            this.passwordbutton.TabIndex = 8;
            this.passwordbutton.Text = "Change Password";
            this.passwordbutton.UseVisualStyleBackColor = true;
            this.passwordbutton.Click += new System.EventHandler(this.passwordbutton_Click);
            // 
            // permissionbutton
            // 
            this.permissionbutton.Location = new System.Drawing.Point(330, 198);
            this.permissionbutton.Name = "permissionbutton";
            this.permissionbutton.Size = new System.Drawing.Size(170, 27);
            this.permissionbutton.TabIndex = 9;
            this.permissionbutton.Text = "Change Permission";
            this.permissionbutton.UseVisualStyleBackColor = true;
            this.permissionbutton.Click += new System.EventHandler(this.permissionbutton_Click);
            // 
            // grouplabel
            // 
            this.grouplabel.AutoSize = true;
            this.grouplabel.Location = new System.Drawing.Point(330, 240);
            this.grouplabel.Name = "grouplabel";
            this.grouplabel.Size = new System.Drawing.Size(39, 13);
            this.grouplabel.TabIndex = 10;
            this.grouplabel.Text = "Group:";
            // 
            // groupcomboBox
            // 
            this.groupcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.groupcomboBox.FormattingEnabled = true;
            this.groupcomboBox.Location = new System.Drawing.Point(330, 257);
            this.groupcomboBox.Name = "groupcomboBox";
            this.groupcomboBox.Size = new System.Drawing.Size(170, 21);
            this.groupcomboBox.TabIndex = 11;
            // 
            // groupbutton
            // 
            this.groupbutton.Location = new System.Drawing.Point(330, 285);
            this.groupbutton.Name = "groupbutton";
            this.groupbutton.Size = new System.Drawing.Size(170, 27);
            this.groupbutton.TabIndex = 12;
            this.groupbutton.Text = "Add User to Group";
            this.groupbutton.UseVisualStyleBackColor = true;
            this.groupbutton.Click += new System.EventHandler(this.groupbutton_Click);
            // 
            // closebutton
            // 
            this.closebutton.Location = new System.Drawing.Point(418, 321);
            this.closebutton.Name = "closebutton";
            this.closebutton.Size = new System.Drawing.Size(82, 27);
            this.closebutton.TabIndex = 13;
            this.closebutton.Text = "Close";
            this.closebutton.UseVisualStyleBackColor = true;
            this.closebutton.Click += new System.EventHandler(this.closebutton_Click);
            // 
            // userlist
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.closebutton;
            this.ClientSize = new System.Drawing.Size(514, 360);
            this.Controls.Add(this.closebutton);
            this.Controls.Add(this.groupbutton);
            this.Controls.Add(this.groupcomboBox);
            this.Controls.Add(this.grouplabel);
            this.Controls.Add(this.permissionbutton);
            this.Controls.Add(this.passwordbutton);
            this.Controls.Add(this.deletebutton);
            this.Controls.Add(this.addbutton);
            this.Controls.Add(this.permissioncheckBox);
            this.Controls.Add(this.passwordtextBox);
            this.Controls.Add(this.passwordlabel);
            this.Controls.Add(this.usertextBox);
            this.Controls.Add(this.userlabel);
            this.Controls.Add(this.userslistView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "userlist";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "User List";
            this.Load += new System.EventHandler(this.userlist_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView userslistView;
        private System.Windows.Forms.ColumnHeader usercolumnHeader;
        private System.Windows.Forms.ColumnHeader permissioncolumnHeader;
        private System.Windows.Forms.ColumnHeader groupscolumnHeader;
        private System.Windows.Forms.Label userlabel;
        private System.Windows.Forms.TextBox usertextBox;
        private System.Windows.Forms.Label passwordlabel;
        private System.Windows.Forms.TextBox passwordtextBox;
        private System.Windows.Forms.CheckBox permissioncheckBox;
        private System.Windows.Forms.Button addbutton;
        private System.Windows.Forms.Button deletebutton;
        private System.Windows.Forms.Button passwordbutton;
        private System.Windows.Forms.Button permissionbutton;
        private System.Windows.Forms.Label grouplabel;
        private System.Windows.Forms.ComboBox groupcomboBox;
        private System.Windows.Forms.Button groupbutton;
        private System.Windows.Forms.Button closebutton;
    }
}
