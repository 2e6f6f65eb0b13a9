namespace WindowsFormsApplication2
{
    partial class Form3
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form3));
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDeviceGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editPDUConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeDeviceGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeSelectDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.updateDeviceInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeDeviceNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeDataLogRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeEventRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeGroupCurrentSummaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removePerOutletDataLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serviceControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanSubnetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generalSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.中文ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rUSSIANToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.languagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.groupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDeviceGroupToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.editGroupToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.removeDeviceGroupToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.addDeviceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.updateDeviceInformationToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.changeDeviceNameToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeSelectDeviceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.updateDeviceIanformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeDeviceNameToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.pDUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.normal = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.warninglable = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.criticallable = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.unreachable = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.dateTimePicker3 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker4 = new System.Windows.Forms.DateTimePicker();
            this.dataGridView3 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.phase1 = new System.Windows.Forms.Label();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.TotalCurrent1image = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.totalCurrent1 = new System.Windows.Forms.Label();
            this.phase2 = new System.Windows.Forms.Label();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.TotalCurrent2image = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.totalCurrent2 = new System.Windows.Forms.Label();
            this.phase3 = new System.Windows.Forms.Label();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.TotalCurrent3image = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.totalCurrent3 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.temp1pic = new System.Windows.Forms.PictureBox();
            this.temp1 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.humiditi1pic = new System.Windows.Forms.PictureBox();
            this.Humidity1 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.temp2pic = new System.Windows.Forms.PictureBox();
            this.temp2 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.humiditi2pic = new System.Windows.Forms.PictureBox();
            this.Humidity2 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.powerinfoname = new System.Windows.Forms.Label();
            this.powerinfo = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.deviceinfo = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.pictureBox19 = new System.Windows.Forms.PictureBox();
            this.atsinfoname = new System.Windows.Forms.Label();
            this.atsinfo = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label32 = new System.Windows.Forms.Label();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.dateTimePicker5 = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.dateTimePicker6 = new System.Windows.Forms.DateTimePicker();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.dateTimePicker7 = new System.Windows.Forms.DateTimePicker();
            this.button12 = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.button9 = new System.Windows.Forms.Button();
            this.page = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.countoage = new System.Windows.Forms.Label();
            this.button8 = new System.Windows.Forms.Button();
            this.dataGridView4 = new System.Windows.Forms.DataGridView();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label38 = new System.Windows.Forms.Label();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.dateTimePicker8 = new System.Windows.Forms.DateTimePicker();
            this.label18 = new System.Windows.Forms.Label();
            this.dateTimePicker9 = new System.Windows.Forms.DateTimePicker();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.dateTimePicker10 = new System.Windows.Forms.DateTimePicker();
            this.button11 = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.button15 = new System.Windows.Forms.Button();
            this.page2 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.countoage2 = new System.Windows.Forms.Label();
            this.button14 = new System.Windows.Forms.Button();
            this.dataGridView5 = new System.Windows.Forms.DataGridView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip4 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.userstatu = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button6 = new System.Windows.Forms.Button();
            this.Device = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.contextMenuStrip4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalCurrent1image)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalCurrent2image)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalCurrent3image)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp1pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.humiditi1pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Humidity1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp2pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.humiditi2pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Humidity2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView5)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceToolStripMenuItem,
            this.recordsToolStripMenuItem,
            this.settingToolStripMenuItem,
            this.languageToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1264, 25);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // deviceToolStripMenuItem
            // 
            resources.ApplyResources(this.deviceToolStripMenuItem, "deviceToolStripMenuItem");
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDeviceGroupToolStripMenuItem,
            this.addDeviceToolStripMenuItem,
            this.editGroupToolStripMenuItem,
            this.editDeviceToolStripMenuItem,
            this.editPDUConfigToolStripMenuItem,
            this.removeDeviceGroupToolStripMenuItem,
            this.removeSelectDeviceToolStripMenuItem,
            this.toolStripSeparator1,
            this.updateDeviceInformationToolStripMenuItem,
            this.changeDeviceNameToolStripMenuItem});
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            this.deviceToolStripMenuItem.Size = new System.Drawing.Size(60, 22);
            // 
            // addDeviceGroupToolStripMenuItem
            // 
            resources.ApplyResources(this.addDeviceGroupToolStripMenuItem, "addDeviceGroupToolStripMenuItem");
            this.addDeviceGroupToolStripMenuItem.Name = "addDeviceGroupToolStripMenuItem";
            this.addDeviceGroupToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.addDeviceGroupToolStripMenuItem.Click += new System.EventHandler(this.addDeviceGroupToolStripMenuItem_Click);
            // 
            // addDeviceToolStripMenuItem
            // 
            resources.ApplyResources(this.addDeviceToolStripMenuItem, "addDeviceToolStripMenuItem");
            this.addDeviceToolStripMenuItem.Name = "addDeviceToolStripMenuItem";
            this.addDeviceToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.addDeviceToolStripMenuItem.Click += new System.EventHandler(this.addDeviceToolStripMenuItem_Click);
            // 
            // editGroupToolStripMenuItem
            // 
            resources.ApplyResources(this.editGroupToolStripMenuItem, "editGroupToolStripMenuItem");
            this.editGroupToolStripMenuItem.Name = "editGroupToolStripMenuItem";
            this.editGroupToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.editGroupToolStripMenuItem.Click += new System.EventHandler(this.editGroupToolStripMenuItem_Click);
            // 
            // editDeviceToolStripMenuItem
            // 
            resources.ApplyResources(this.editDeviceToolStripMenuItem, "editDeviceToolStripMenuItem");
            this.editDeviceToolStripMenuItem.Name = "editDeviceToolStripMenuItem";
            this.editDeviceToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.editDeviceToolStripMenuItem.Click += new System.EventHandler(this.editDeviceToolStripMenuItem_Click);
            // 
            // editPDUConfigToolStripMenuItem
            // 
            resources.ApplyResources(this.editPDUConfigToolStripMenuItem, "editPDUConfigToolStripMenuItem");
            this.editPDUConfigToolStripMenuItem.Name = "editPDUConfigToolStripMenuItem";
            this.editPDUConfigToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.editPDUConfigToolStripMenuItem.Click += new System.EventHandler(this.editPDUConfigToolStripMenuItem_Click);
            // 
            // removeDeviceGroupToolStripMenuItem
            // 
            resources.ApplyResources(this.removeDeviceGroupToolStripMenuItem, "removeDeviceGroupToolStripMenuItem");
            this.removeDeviceGroupToolStripMenuItem.Name = "removeDeviceGroupToolStripMenuItem";
            this.removeDeviceGroupToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.removeDeviceGroupToolStripMenuItem.Click += new System.EventHandler(this.removeDeviceGroupToolStripMenuItem_Click);
            // 
            // removeSelectDeviceToolStripMenuItem
            // 
            resources.ApplyResources(this.removeSelectDeviceToolStripMenuItem, "removeSelectDeviceToolStripMenuItem");
            this.removeSelectDeviceToolStripMenuItem.Name = "removeSelectDeviceToolStripMenuItem";
            this.removeSelectDeviceToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.removeSelectDeviceToolStripMenuItem.Click += new System.EventHandler(this.removeSelectDeviceToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(217, 6);
            // 
            // updateDeviceInformationToolStripMenuItem
            // 
            resources.ApplyResources(this.updateDeviceInformationToolStripMenuItem, "updateDeviceInformationToolStripMenuItem");
            this.updateDeviceInformationToolStripMenuItem.Name = "updateDeviceInformationToolStripMenuItem";
            this.updateDeviceInformationToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.updateDeviceInformationToolStripMenuItem.Click += new System.EventHandler(this.updateDeviceInformationToolStripMenuItem_Click);
            // 
            // changeDeviceNameToolStripMenuItem
            // 
            resources.ApplyResources(this.changeDeviceNameToolStripMenuItem, "changeDeviceNameToolStripMenuItem");
            this.changeDeviceNameToolStripMenuItem.Name = "changeDeviceNameToolStripMenuItem";
            this.changeDeviceNameToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.changeDeviceNameToolStripMenuItem.Click += new System.EventHandler(this.changeDeviceNameToolStripMenuItem_Click);
            // 
            // recordsToolStripMenuItem
            // 
            resources.ApplyResources(this.recordsToolStripMenuItem, "recordsToolStripMenuItem");
            this.recordsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeDataLogRecordsToolStripMenuItem,
            this.removeEventRecordsToolStripMenuItem,
            this.removeGroupCurrentSummaryToolStripMenuItem,
            this.removePerOutletDataLogToolStripMenuItem});
            this.recordsToolStripMenuItem.Name = "recordsToolStripMenuItem";
            this.recordsToolStripMenuItem.Size = new System.Drawing.Size(65, 22);
            // 
            // removeDataLogRecordsToolStripMenuItem
            // 
            resources.ApplyResources(this.removeDataLogRecordsToolStripMenuItem, "removeDataLogRecordsToolStripMenuItem");
            this.removeDataLogRecordsToolStripMenuItem.Name = "removeDataLogRecordsToolStripMenuItem";
            this.removeDataLogRecordsToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.removeDataLogRecordsToolStripMenuItem.Click += new System.EventHandler(this.removeDataLogRecordsToolStripMenuItem_Click);
            // 
            // removeEventRecordsToolStripMenuItem
            // 
            resources.ApplyResources(this.removeEventRecordsToolStripMenuItem, "removeEventRecordsToolStripMenuItem");
            this.removeEventRecordsToolStripMenuItem.Name = "removeEventRecordsToolStripMenuItem";
            this.removeEventRecordsToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.removeEventRecordsToolStripMenuItem.Click += new System.EventHandler(this.removeEventRecordsToolStripMenuItem_Click);
            // 
            // removeGroupCurrentSummaryToolStripMenuItem
            // 
            resources.ApplyResources(this.removeGroupCurrentSummaryToolStripMenuItem, "removeGroupCurrentSummaryToolStripMenuItem");
            this.removeGroupCurrentSummaryToolStripMenuItem.Name = "removeGroupCurrentSummaryToolStripMenuItem";
            this.removeGroupCurrentSummaryToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.removeGroupCurrentSummaryToolStripMenuItem.Click += new System.EventHandler(this.removeGroupCurrentSummaryToolStripMenuItem_Click);
            // 
            // removePerOutletDataLogToolStripMenuItem
            // 
            resources.ApplyResources(this.removePerOutletDataLogToolStripMenuItem, "removePerOutletDataLogToolStripMenuItem");
            this.removePerOutletDataLogToolStripMenuItem.Name = "removePerOutletDataLogToolStripMenuItem";
            this.removePerOutletDataLogToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.removePerOutletDataLogToolStripMenuItem.Click += new System.EventHandler(this.removePerOutletDataLogToolStripMenuItem_Click);
            // 
            // settingToolStripMenuItem
            // 
            resources.ApplyResources(this.settingToolStripMenuItem, "settingToolStripMenuItem");
            this.settingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userListToolStripMenuItem,
            this.serviceControlToolStripMenuItem,
            this.databaseSettingToolStripMenuItem,
            this.scanSubnetToolStripMenuItem,
            this.generalSettingToolStripMenuItem});
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            this.settingToolStripMenuItem.Size = new System.Drawing.Size(65, 22);
            // 
            // userListToolStripMenuItem
            // 
            resources.ApplyResources(this.userListToolStripMenuItem, "userListToolStripMenuItem");
            this.userListToolStripMenuItem.Name = "userListToolStripMenuItem";
            this.userListToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.userListToolStripMenuItem.Click += new System.EventHandler(this.userListToolStripMenuItem_Click);
            // 
            // serviceControlToolStripMenuItem
            // 
            resources.ApplyResources(this.serviceControlToolStripMenuItem, "serviceControlToolStripMenuItem");
            this.serviceControlToolStripMenuItem.Name = "serviceControlToolStripMenuItem";
            this.serviceControlToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.serviceControlToolStripMenuItem.Click += new System.EventHandler(this.serviceControlToolStripMenuItem_Click);
            // 
            // databaseSettingToolStripMenuItem
            // 
            resources.ApplyResources(this.databaseSettingToolStripMenuItem, "databaseSettingToolStripMenuItem");
            this.databaseSettingToolStripMenuItem.Name = "databaseSettingToolStripMenuItem";
            this.databaseSettingToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.databaseSettingToolStripMenuItem.Click += new System.EventHandler(this.databaseSettingToolStripMenuItem_Click);
            // 
            // scanSubnetToolStripMenuItem
            // 
            resources.ApplyResources(this.scanSubnetToolStripMenuItem, "scanSubnetToolStripMenuItem");
            this.scanSubnetToolStripMenuItem.Name = "scanSubnetToolStripMenuItem";
            this.scanSubnetToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.scanSubnetToolStripMenuItem.Click += new System.EventHandler(this.scanSubnetToolStripMenuItem_Click);
            // 
            // generalSettingToolStripMenuItem
            // 
            resources.ApplyResources(this.generalSettingToolStripMenuItem, "generalSettingToolStripMenuItem");
            this.generalSettingToolStripMenuItem.Name = "generalSettingToolStripMenuItem";
            this.generalSettingToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.generalSettingToolStripMenuItem.Click += new System.EventHandler(this.generalSettingToolStripMenuItem_Click);
            // 
            // languageToolStripMenuItem
            // 
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.中文ToolStripMenuItem,
            this.rUSSIANToolStripMenuItem,
            this.toolStripSeparator2,
            this.languagesToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Size = new System.Drawing.Size(75, 22);
            // 
            // englishToolStripMenuItem
            // 
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // 中文ToolStripMenuItem
            // 
            resources.ApplyResources(this.中文ToolStripMenuItem, "中文ToolStripMenuItem");
            this.中文ToolStripMenuItem.Name = "中文ToolStripMenuItem";
            this.中文ToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.中文ToolStripMenuItem.Click += new System.EventHandler(this.中文ToolStripMenuItem_Click);
            // 
            // rUSSIANToolStripMenuItem
            // 
            resources.ApplyResources(this.rUSSIANToolStripMenuItem, "rUSSIANToolStripMenuItem");
            this.rUSSIANToolStripMenuItem.Name = "rUSSIANToolStripMenuItem";
            this.rUSSIANToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.rUSSIANToolStripMenuItem.Click += new System.EventHandler(this.rUSSIANToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(147, 6);
            // 
            // languagesToolStripMenuItem
            // 
            resources.ApplyResources(this.languagesToolStripMenuItem, "languagesToolStripMenuItem");
            this.languagesToolStripMenuItem.Name = "languagesToolStripMenuItem";
            this.languagesToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.languagesToolStripMenuItem.Click += new System.EventHandler(this.languagesToolStripMenuItem_Click);
            // 
            // treeView1
            // 
            this.treeView1.ContextMenuStrip = this.contextMenuStrip2;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 25);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.Size = new System.Drawing.Size(220, 736);
            this.treeView1.TabIndex = 1;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.groupToolStripMenuItem,
            this.deviceToolStripMenuItem1,
            this.pDUToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(115, 70);
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
            // 
            // groupToolStripMenuItem
            // 
            resources.ApplyResources(this.groupToolStripMenuItem, "groupToolStripMenuItem");
            this.groupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDeviceGroupToolStripMenuItem1,
            this.editGroupToolStripMenuItem1,
            this.removeDeviceGroupToolStripMenuItem1,
            this.addDeviceToolStripMenuItem1,
            this.updateDeviceInformationToolStripMenuItem1,
            this.changeDeviceNameToolStripMenuItem1});
            this.groupToolStripMenuItem.Name = "groupToolStripMenuItem";
            this.groupToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            // 
            // addDeviceGroupToolStripMenuItem1
            // 
            resources.ApplyResources(this.addDeviceGroupToolStripMenuItem1, "addDeviceGroupToolStripMenuItem1");
            this.addDeviceGroupToolStripMenuItem1.Name = "addDeviceGroupToolStripMenuItem1";
            this.addDeviceGroupToolStripMenuItem1.Size = new System.Drawing.Size(220, 22);
            this.addDeviceGroupToolStripMenuItem1.Click += new System.EventHandler(this.addDeviceGroupToolStripMenuItem1_Click);
            // 
            // editGroupToolStripMenuItem1
            // 
            resources.ApplyResources(this.editGroupToolStripMenuItem1, "editGroupToolStripMenuItem1");
            this.editGroupToolStripMenuItem1.Name = "editGroupToolStripMenuItem1";
            this.editGroupToolStripMenuItem1.Size = new System.Drawing.Size(220, 22);
            this.editGroupToolStripMenuItem1.Click += new System.EventHandler(this.editGroupToolStripMenuItem1_Click);
            // 
            // removeDeviceGroupToolStripMenuItem1
            // 
            resources.ApplyResources(this.removeDeviceGroupToolStripMenuItem1, "removeDeviceGroupToolStripMenuItem1");
            this.removeDeviceGroupToolStripMenuItem1.Name = "removeDeviceGroupToolStripMenuItem1";
            this.removeDeviceGroupToolStripMenuItem1.Size = new System.Drawing.Size(220, 22);
            this.removeDeviceGroupToolStripMenuItem1.Click += new System.EventHandler(this.removeDeviceGroupToolStripMenuItem1_Click);
            // 
            // addDeviceToolStripMenuItem1
            // 
            resources.ApplyResources(this.addDeviceToolStripMenuItem1, "addDeviceToolStripMenuItem1");
            this.addDeviceToolStripMenuItem1.Name = "addDeviceToolStripMenuItem1";
            this.addDeviceToolStripMenuItem1.Size = new System.Drawing.Size(220, 22);
            this.addDeviceToolStripMenuItem1.Click += new System.EventHandler(this.addDeviceToolStripMenuItem1_Click);
            // 
            // updateDeviceInformationToolStripMenuItem1
            // 
            resources.ApplyResources(this.updateDeviceInformationToolStripMenuItem1, "updateDeviceInformationToolStripMenuItem1");
            this.updateDeviceInformationToolStripMenuItem1.Name = "updateDeviceInformationToolStripMenuItem1";
            this.updateDeviceInformationToolStripMenuItem1.Size = new System.Drawing.Size(220, 22);
            this.updateDeviceInformationToolStripMenuItem1.Click += new System.EventHandler(this.updateDeviceInformationToolStripMenuItem1_Click);
            // 
            // changeDeviceNameToolStripMenuItem1
            // 
            resources.ApplyResources(this.changeDeviceNameToolStripMenuItem1, "changeDeviceNameToolStripMenuItem1");
            this.changeDeviceNameToolStripMenuItem1.Name = "changeDeviceNameToolStripMenuItem1";
            this.changeDeviceNameToolStripMenuItem1.Size = new System.Drawing.Size(220, 22);
            this.changeDeviceNameToolStripMenuItem1.Click += new System.EventHandler(this.changeDeviceNameToolStripMenuItem1_Click);
            // 
            // deviceToolStripMenuItem1
            // 
            resources.ApplyResources(this.deviceToolStripMenuItem1, "deviceToolStripMenuItem1");
            this.deviceToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.editToolStripMenuItem,
            this.removeSelectDeviceToolStripMenuItem1,
            this.updateDeviceIanformationToolStripMenuItem,
            this.changeDeviceNameToolStripMenuItem2});
            this.deviceToolStripMenuItem1.Name = "deviceToolStripMenuItem1";
            this.deviceToolStripMenuItem1.Size = new System.Drawing.Size(114, 22);
            // 
            // addToolStripMenuItem
            // 
            resources.ApplyResources(this.addToolStripMenuItem, "addToolStripMenuItem");
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // removeSelectDeviceToolStripMenuItem1
            // 
            resources.ApplyResources(this.removeSelectDeviceToolStripMenuItem1, "removeSelectDeviceToolStripMenuItem1");
            this.removeSelectDeviceToolStripMenuItem1.Name = "removeSelectDeviceToolStripMenuItem1";
            this.removeSelectDeviceToolStripMenuItem1.Size = new System.Drawing.Size(220, 22);
            this.removeSelectDeviceToolStripMenuItem1.Click += new System.EventHandler(this.removeSelectDeviceToolStripMenuItem1_Click);
            // 
            // updateDeviceIanformationToolStripMenuItem
            // 
            resources.ApplyResources(this.updateDeviceIanformationToolStripMenuItem, "updateDeviceIanformationToolStripMenuItem");
            this.updateDeviceIanformationToolStripMenuItem.Name = "updateDeviceIanformationToolStripMenuItem";
            this.updateDeviceIanformationToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.updateDeviceIanformationToolStripMenuItem.Click += new System.EventHandler(this.updateDeviceIanformationToolStripMenuItem_Click);
            // 
            // changeDeviceNameToolStripMenuItem2
            // 
            resources.ApplyResources(this.changeDeviceNameToolStripMenuItem2, "changeDeviceNameToolStripMenuItem2");
            this.changeDeviceNameToolStripMenuItem2.Name = "changeDeviceNameToolStripMenuItem2";
            this.changeDeviceNameToolStripMenuItem2.Size = new System.Drawing.Size(220, 22);
            this.changeDeviceNameToolStripMenuItem2.Click += new System.EventHandler(this.changeDeviceNameToolStripMenuItem2_Click);
            // 
            // pDUToolStripMenuItem
            // 
            resources.ApplyResources(this.pDUToolStripMenuItem, "pDUToolStripMenuItem");
            this.pDUToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dToolStripMenuItem,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6});
            this.pDUToolStripMenuItem.Name = "pDUToolStripMenuItem";
            this.pDUToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            // 
            // dToolStripMenuItem
            // 
            resources.ApplyResources(this.dToolStripMenuItem, "dToolStripMenuItem");
            this.dToolStripMenuItem.Name = "dToolStripMenuItem";
            this.dToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.dToolStripMenuItem.Click += new System.EventHandler(this.dToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripMenuItem6
            // 
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.Add(global::WindowsFormsApplication2.Properties.Resources.normal);
            this.imageList1.Images.Add(global::WindowsFormsApplication2.Properties.Resources.unreachable);
            this.imageList1.Images.Add(global::WindowsFormsApplication2.Properties.Resources.warning);
            this.imageList1.Images.Add(global::WindowsFormsApplication2.Properties.Resources.verload);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(220, 25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1044, 736);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.normal);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.warninglable);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.criticallable);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.unreachable);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.label41);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Controls.Add(this.dataGridView3);
            this.tabPage1.Controls.Add(this.linkLabel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1036, 710);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 12);
            this.label1.TabIndex = 0;
            // 
            // normal
            // 
            this.normal.AutoSize = true;
            this.normal.ForeColor = System.Drawing.Color.Green;
            this.normal.Location = new System.Drawing.Point(60, 15);
            this.normal.Name = "normal";
            this.normal.Size = new System.Drawing.Size(11, 12);
            this.normal.TabIndex = 1;
            this.normal.Text = "0";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(130, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 12);
            this.label2.TabIndex = 2;
            // 
            // warninglable
            // 
            this.warninglable.AutoSize = true;
            this.warninglable.ForeColor = System.Drawing.Color.DarkOrange;
            this.warninglable.Location = new System.Drawing.Point(186, 15);
            this.warninglable.Name = "warninglable";
            this.warninglable.Size = new System.Drawing.Size(11, 12);
            this.warninglable.TabIndex = 3;
            this.warninglable.Text = "0";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(256, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 12);
            this.label3.TabIndex = 4;
            // 
            // criticallable
            // 
            this.criticallable.AutoSize = true;
            this.criticallable.ForeColor = System.Drawing.Color.Red;
            this.criticallable.Location = new System.Drawing.Point(318, 15);
            this.criticallable.Name = "criticallable";
            this.criticallable.Size = new System.Drawing.Size(11, 12);
            this.criticallable.TabIndex = 5;
            this.criticallable.Text = "0";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(388, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 12);
            this.label4.TabIndex = 6;
            // 
            // unreachable
            // 
            this.unreachable.AutoSize = true;
            this.unreachable.ForeColor = System.Drawing.Color.Gray;
            this.unreachable.Location = new System.Drawing.Point(468, 15);
            this.unreachable.Name = "unreachable";
            this.unreachable.Size = new System.Drawing.Size(11, 12);
            this.unreachable.TabIndex = 7;
            this.unreachable.Text = "0";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 45);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(145, 12);
            this.label8.TabIndex = 8;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(160, 45);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(11, 12);
            this.label19.TabIndex = 9;
            this.label19.Text = "0";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(230, 45);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(11, 12);
            this.label41.TabIndex = 10;
            this.label41.Text = "0";
            this.label41.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButton1);
            this.panel1.Controls.Add(this.dateTimePicker1);
            this.panel1.Controls.Add(this.radioButton2);
            this.panel1.Controls.Add(this.dateTimePicker2);
            this.panel1.Controls.Add(this.radioButton3);
            this.panel1.Controls.Add(this.dateTimePicker3);
            this.panel1.Controls.Add(this.dateTimePicker4);
            this.panel1.Location = new System.Drawing.Point(600, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(420, 60);
            this.panel1.TabIndex = 11;
            this.panel1.Visible = false;
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(3, 5);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(41, 16);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "yyyy/MM/dd";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(60, 3);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(95, 21);
            this.dateTimePicker1.TabIndex = 1;
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(170, 5);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(53, 16);
            this.radioButton2.TabIndex = 2;
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "yyyy/MM";
            this.dateTimePicker2.Enabled = false;
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new System.Drawing.Point(235, 3);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(80, 21);
            this.dateTimePicker2.TabIndex = 3;
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(3, 33);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(53, 16);
            this.radioButton3.TabIndex = 4;
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // dateTimePicker3
            // 
            this.dateTimePicker3.CustomFormat = "yyyy/MM/dd";
            this.dateTimePicker3.Enabled = false;
            this.dateTimePicker3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker3.Location = new System.Drawing.Point(60, 31);
            this.dateTimePicker3.Name = "dateTimePicker3";
            this.dateTimePicker3.Size = new System.Drawing.Size(95, 21);
            this.dateTimePicker3.TabIndex = 5;
            // 
            // dateTimePicker4
            // 
            this.dateTimePicker4.CustomFormat = "yyyy/MM/dd";
            this.dateTimePicker4.Enabled = false;
            this.dateTimePicker4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker4.Location = new System.Drawing.Point(170, 31);
            this.dateTimePicker4.Name = "dateTimePicker4";
            this.dateTimePicker4.Size = new System.Drawing.Size(95, 21);
            this.dateTimePicker4.TabIndex = 6;
            // 
            // dataGridView3
            // 
            this.dataGridView3.AllowUserToAddRows = false;
            this.dataGridView3.AllowUserToDeleteRows = false;
            this.dataGridView3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            this.dataGridView3.Location = new System.Drawing.Point(10, 75);
            this.dataGridView3.Name = "dataGridView3";
            this.dataGridView3.ReadOnly = true;
            this.dataGridView3.RowTemplate.Height = 23;
            this.dataGridView3.Size = new System.Drawing.Size(1016, 600);
            this.dataGridView3.TabIndex = 12;
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 60;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 380;
            // 
            // Column3
            // 
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 180;
            // 
            // Column4
            // 
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 150;
            // 
            // Column5
            // 
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 150;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(10, 685);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(95, 12);
            this.linkLabel1.TabIndex = 13;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "www.example.com";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.phase1);
            this.tabPage2.Controls.Add(this.pictureBox10);
            this.tabPage2.Controls.Add(this.TotalCurrent1image);
            this.tabPage2.Controls.Add(this.pictureBox1);
            this.tabPage2.Controls.Add(this.totalCurrent1);
            this.tabPage2.Controls.Add(this.phase2);
            this.tabPage2.Controls.Add(this.pictureBox11);
            this.tabPage2.Controls.Add(this.TotalCurrent2image);
            this.tabPage2.Controls.Add(this.pictureBox2);
            this.tabPage2.Controls.Add(this.totalCurrent2);
            this.tabPage2.Controls.Add(this.phase3);
            this.tabPage2.Controls.Add(this.pictureBox12);
            this.tabPage2.Controls.Add(this.TotalCurrent3image);
            this.tabPage2.Controls.Add(this.pictureBox3);
            this.tabPage2.Controls.Add(this.totalCurrent3);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.temp1pic);
            this.tabPage2.Controls.Add(this.temp1);
            this.tabPage2.Controls.Add(this.pictureBox4);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.humiditi1pic);
            this.tabPage2.Controls.Add(this.Humidity1);
            this.tabPage2.Controls.Add(this.pictureBox5);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.label15);
            this.tabPage2.Controls.Add(this.temp2pic);
            this.tabPage2.Controls.Add(this.temp2);
            this.tabPage2.Controls.Add(this.pictureBox6);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.humiditi2pic);
            this.tabPage2.Controls.Add(this.Humidity2);
            this.tabPage2.Controls.Add(this.pictureBox7);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.powerinfoname);
            this.tabPage2.Controls.Add(this.powerinfo);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.deviceinfo);
            this.tabPage2.Controls.Add(this.label43);
            this.tabPage2.Controls.Add(this.pictureBox19);
            this.tabPage2.Controls.Add(this.atsinfoname);
            this.tabPage2.Controls.Add(this.atsinfo);
            this.tabPage2.Controls.Add(this.dataGridView1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1036, 710);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // phase1
            // 
            this.phase1.Location = new System.Drawing.Point(10, 10);
            this.phase1.Name = "phase1";
            this.phase1.Size = new System.Drawing.Size(75, 30);
            this.phase1.TabIndex = 0;
            this.phase1.Text = "Phase 1";
            // 
            // pictureBox10
            // 
            this.pictureBox10.BackColor = System.Drawing.Color.Silver;
            this.pictureBox10.Location = new System.Drawing.Point(10, 45);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(16, 16);
            this.pictureBox10.TabIndex = 1;
            this.pictureBox10.TabStop = false;
            // 
            // TotalCurrent1image
            // 
            this.TotalCurrent1image.BackColor = System.Drawing.Color.White;
            this.TotalCurrent1image.Location = new System.Drawing.Point(35, 45);
            this.TotalCurrent1image.Name = "TotalCurrent1image";
            this.TotalCurrent1image.Size = new System.Drawing.Size(30, 85);
            this.TotalCurrent1image.TabIndex = 2;
            this.TotalCurrent1image.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.LimeGreen;
            this.pictureBox1.Location = new System.Drawing.Point(35, 45);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(30, 85);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // totalCurrent1
            // 
            this.totalCurrent1.Location = new System.Drawing.Point(10, 135);
            this.totalCurrent1.Name = "totalCurrent1";
            this.totalCurrent1.Size = new System.Drawing.Size(75, 15);
            this.totalCurrent1.TabIndex = 4;
            this.totalCurrent1.Text = "0 A";
            // 
            // phase2
            // 
            this.phase2.Location = new System.Drawing.Point(90, 10);
            this.phase2.Name = "phase2";
            this.phase2.Size = new System.Drawing.Size(75, 30);
            this.phase2.TabIndex = 5;
            this.phase2.Text = "Phase 2";
            // 
            // pictureBox11
            // 
            this.pictureBox11.BackColor = System.Drawing.Color.Silver;
            this.pictureBox11.Location = new System.Drawing.Point(90, 45);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(16, 16);
            this.pictureBox11.TabIndex = 6;
            this.pictureBox11.TabStop = false;
            // 
            // TotalCurrent2image
            // 
            this.TotalCurrent2image.BackColor = System.Drawing.Color.White;
            this.TotalCurrent2image.Location = new System.Drawing.Point(115, 45);
            this.TotalCurrent2image.Name = "TotalCurrent2image";
            this.TotalCurrent2image.Size = new System.Drawing.Size(30, 85);
            this.TotalCurrent2image.TabIndex = 7;
            this.TotalCurrent2image.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.LimeGreen;
            this.pictureBox2.Location = new System.Drawing.Point(115, 45);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(30, 85);
            this.pictureBox2.TabIndex = 8;
            this.pictureBox2.TabStop = false;
            // 
            // totalCurrent2
            // 
            this.totalCurrent2.Location = new System.Drawing.Point(90, 135);
            this.totalCurrent2.Name = "totalCurrent2";
            this.totalCurrent2.Size = new System.Drawing.Size(75, 15);
            this.totalCurrent2.TabIndex = 9;
            this.totalCurrent2.Text = "0 A";
            // 
            // phase3
            // 
            this.phase3.Location = new System.Drawing.Point(170, 10);
            this.phase3.Name = "phase3";
            this.phase3.Size = new System.Drawing.Size(75, 30);
            this.phase3.TabIndex = 10;
            this.phase3.Text = "Phase 3";
            // 
            // pictureBox12
            // 
            this.pictureBox12.BackColor = System.Drawing.Color.Silver;
            this.pictureBox12.Location = new System.Drawing.Point(170, 45);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new System.Drawing.Size(16, 16);
            this.pictureBox12.TabIndex = 11;
            this.pictureBox12.TabStop = false;
            // 
            // TotalCurrent3image
            // 
            this.TotalCurrent3image.BackColor = System.Drawing.Color.White;
            this.TotalCurrent3image.Location = new System.Drawing.Point(195, 45);
            this.TotalCurrent3image.Name = "TotalCurrent3image";
            this.TotalCurrent3image.Size = new System.Drawing.Size(30, 85);
            this.TotalCurrent3image.TabIndex = 12;
            this.TotalCurrent3image.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.LimeGreen;
            this.pictureBox3.Location = new System.Drawing.Point(195, 45);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(30, 85);
            this.pictureBox3.TabIndex = 13;
            this.pictureBox3.TabStop = false;
            // 
            // totalCurrent3
            // 
            this.totalCurrent3.Location = new System.Drawing.Point(170, 135);
            this.totalCurrent3.Name = "totalCurrent3";
            this.totalCurrent3.Size = new System.Drawing.Size(75, 15);
            this.totalCurrent3.TabIndex = 14;
            this.totalCurrent3.Text = "0 A";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(270, 10);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(90, 30);
            this.label11.TabIndex = 15;
            this.label11.Text = "Temp.1";
            // 
            // temp1pic
            // 
            this.temp1pic.BackColor = System.Drawing.Color.Silver;
            this.temp1pic.Location = new System.Drawing.Point(270, 45);
            this.temp1pic.Name = "temp1pic";
            this.temp1pic.Size = new System.Drawing.Size(16, 16);
            this.temp1pic.TabIndex = 16;
            this.temp1pic.TabStop = false;
            // 
            // temp1
            // 
            this.temp1.BackColor = System.Drawing.Color.White;
            this.temp1.Location = new System.Drawing.Point(295, 45);
            this.temp1.Name = "temp1";
            this.temp1.Size = new System.Drawing.Size(30, 90);
            this.temp1.TabIndex = 17;
            this.temp1.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.OrangeRed;
            this.pictureBox4.Location = new System.Drawing.Point(295, 45);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(30, 90);
            this.pictureBox4.TabIndex = 18;
            this.pictureBox4.TabStop = false;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(270, 140);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(90, 15);
            this.label13.TabIndex = 19;
            this.label13.Text = "N/A";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(365, 10);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(90, 30);
            this.label12.TabIndex = 20;
            this.label12.Text = "Humidity.1";
            // 
            // humiditi1pic
            // 
            this.humiditi1pic.BackColor = System.Drawing.Color.Silver;
            this.humiditi1pic.Location = new System.Drawing.Point(365, 45);
            this.humiditi1pic.Name = "humiditi1pic";
            this.humiditi1pic.Size = new System.Drawing.Size(16, 16);
            this.humiditi1pic.TabIndex = 21;
            this.humiditi1pic.TabStop = false;
            // 
            // Humidity1
            // 
            this.Humidity1.BackColor = System.Drawing.Color.White;
            this.Humidity1.Location = new System.Drawing.Point(390, 45);
            this.Humidity1.Name = "Humidity1";
            this.Humidity1.Size = new System.Drawing.Size(30, 90);
            this.Humidity1.TabIndex = 22;
            this.Humidity1.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.DodgerBlue;
            this.pictureBox5.Location = new System.Drawing.Point(390, 45);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(30, 90);
            this.pictureBox5.TabIndex = 23;
            this.pictureBox5.TabStop = false;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(365, 140);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(90, 15);
            this.label14.TabIndex = 24;
            this.label14.Text = "N/A";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(460, 10);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(90, 30);
            this.label15.TabIndex = 25;
            this.label15.Text = "Temp.2";
            // 
            // temp2pic
            // 
            this.temp2pic.BackColor = System.Drawing.Color.Silver;
            this.temp2pic.Location = new System.Drawing.Point(460, 45);
            this.temp2pic.Name = "temp2pic";
            this.temp2pic.Size = new System.Drawing.Size(16, 16);
            this.temp2pic.TabIndex = 26;
            this.temp2pic.TabStop = false;
            // 
            // temp2
            // 
            this.temp2.BackColor = System.Drawing.Color.White;
            this.temp2.Location = new System.Drawing.Point(485, 45);
            this.temp2.Name = "temp2";
            this.temp2.Size = new System.Drawing.Size(30, 85);
            this.temp2.TabIndex = 27;
            this.temp2.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackColor = System.Drawing.Color.OrangeRed;
            this.pictureBox6.Location = new System.Drawing.Point(485, 45);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(30, 85);
            this.pictureBox6.TabIndex = 28;
            this.pictureBox6.TabStop = false;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(460, 140);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 15);
            this.label6.TabIndex = 29;
            this.label6.Text = "N/A";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(555, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 30);
            this.label5.TabIndex = 30;
            this.label5.Text = "Humidity.2";
            // 
            // humiditi2pic
            // 
            this.humiditi2pic.BackColor = System.Drawing.Color.Silver;
            this.humiditi2pic.Location = new System.Drawing.Point(555, 45);
            this.humiditi2pic.Name = "humiditi2pic";
            this.humiditi2pic.Size = new System.Drawing.Size(16, 16);
            this.humiditi2pic.TabIndex = 31;
            this.humiditi2pic.TabStop = false;
            // 
            // Humidity2
            // 
            this.Humidity2.BackColor = System.Drawing.Color.White;
            this.Humidity2.Location = new System.Drawing.Point(580, 45);
            this.Humidity2.Name = "Humidity2";
            this.Humidity2.Size = new System.Drawing.Size(30, 85);
            this.Humidity2.TabIndex = 32;
            this.Humidity2.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackColor = System.Drawing.Color.DodgerBlue;
            this.pictureBox7.Location = new System.Drawing.Point(580, 45);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(30, 85);
            this.pictureBox7.TabIndex = 33;
            this.pictureBox7.TabStop = false;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(555, 140);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 15);
            this.label7.TabIndex = 34;
            this.label7.Text = "N/A";
            // 
            // powerinfoname
            // 
            resources.ApplyResources(this.powerinfoname, "powerinfoname");
            this.powerinfoname.Location = new System.Drawing.Point(660, 10);
            this.powerinfoname.Name = "powerinfoname";
            this.powerinfoname.Size = new System.Drawing.Size(110, 190);
            this.powerinfoname.TabIndex = 35;
            // 
            // powerinfo
            // 
            this.powerinfo.Location = new System.Drawing.Point(775, 10);
            this.powerinfo.Name = "powerinfo";
            this.powerinfo.Size = new System.Drawing.Size(115, 190);
            this.powerinfo.TabIndex = 36;
            this.powerinfo.Text = "";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(900, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(109, 12);
            this.label9.TabIndex = 37;
            // 
            // deviceinfo
            // 
            this.deviceinfo.Location = new System.Drawing.Point(900, 30);
            this.deviceinfo.Name = "deviceinfo";
            this.deviceinfo.Size = new System.Drawing.Size(130, 240);
            this.deviceinfo.TabIndex = 38;
            this.deviceinfo.Text = "";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(660, 210);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(19, 12);
            this.label43.TabIndex = 39;
            this.label43.Text = "ATS";
            this.label43.Visible = false;
            // 
            // pictureBox19
            // 
            this.pictureBox19.Location = new System.Drawing.Point(700, 205);
            this.pictureBox19.Name = "pictureBox19";
            this.pictureBox19.Size = new System.Drawing.Size(24, 24);
            this.pictureBox19.TabIndex = 40;
            this.pictureBox19.TabStop = false;
            this.pictureBox19.Visible = false;
            // 
            // atsinfoname
            // 
            resources.ApplyResources(this.atsinfoname, "atsinfoname");
            this.atsinfoname.AutoSize = true;
            this.atsinfoname.Location = new System.Drawing.Point(660, 240);
            this.atsinfoname.Name = "atsinfoname";
            this.atsinfoname.Size = new System.Drawing.Size(37, 12);
            this.atsinfoname.TabIndex = 41;
            this.atsinfoname.Visible = false;
            // 
            // atsinfo
            // 
            this.atsinfo.Location = new System.Drawing.Point(740, 235);
            this.atsinfo.Name = "atsinfo";
            this.atsinfo.Size = new System.Drawing.Size(150, 40);
            this.atsinfo.TabIndex = 42;
            this.atsinfo.Text = "";
            this.atsinfo.Visible = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column11,
            this.Column12,
            this.Column13,
            this.Column14});
            this.dataGridView1.Location = new System.Drawing.Point(10, 280);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(1016, 420);
            this.dataGridView1.TabIndex = 43;
            // 
            // Column6
            // 
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 50;
            // 
            // Column7
            // 
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 180;
            // 
            // Column8
            // 
            resources.ApplyResources(this.Column8, "Column8");
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Width = 100;
            // 
            // Column9
            // 
            resources.ApplyResources(this.Column9, "Column9");
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Width = 100;
            // 
            // Column10
            // 
            resources.ApplyResources(this.Column10, "Column10");
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Width = 100;
            // 
            // Column11
            // 
            resources.ApplyResources(this.Column11, "Column11");
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.Width = 100;
            // 
            // Column12
            // 
            resources.ApplyResources(this.Column12, "Column12");
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            this.Column12.Width = 120;
            // 
            // Column13
            // 
            resources.ApplyResources(this.Column13, "Column13");
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            this.Column13.Width = 100;
            // 
            // Column14
            // 
            resources.ApplyResources(this.Column14, "Column14");
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            this.Column14.Width = 100;
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.label32);
            this.tabPage3.Controls.Add(this.radioButton4);
            this.tabPage3.Controls.Add(this.dateTimePicker5);
            this.tabPage3.Controls.Add(this.label10);
            this.tabPage3.Controls.Add(this.dateTimePicker6);
            this.tabPage3.Controls.Add(this.radioButton5);
            this.tabPage3.Controls.Add(this.dateTimePicker7);
            this.tabPage3.Controls.Add(this.button12);
            this.tabPage3.Controls.Add(this.label16);
            this.tabPage3.Controls.Add(this.comboBox2);
            this.tabPage3.Controls.Add(this.button9);
            this.tabPage3.Controls.Add(this.page);
            this.tabPage3.Controls.Add(this.label17);
            this.tabPage3.Controls.Add(this.countoage);
            this.tabPage3.Controls.Add(this.button8);
            this.tabPage3.Controls.Add(this.comboBox1);
            this.tabPage3.Controls.Add(this.dataGridView4);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(1036, 710);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(10, 12);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(49, 12);
            this.label32.TabIndex = 0;
            this.label32.Text = "Hotname:";
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.AutoSize = true;
            this.radioButton4.Checked = true;
            this.radioButton4.Location = new System.Drawing.Point(10, 42);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(53, 16);
            this.radioButton4.TabIndex = 1;
            this.radioButton4.TabStop = true;
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // dateTimePicker5
            // 
            this.dateTimePicker5.CustomFormat = "yyyy/MM/dd";
            this.dateTimePicker5.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker5.Location = new System.Drawing.Point(70, 40);
            this.dateTimePicker5.Name = "dateTimePicker5";
            this.dateTimePicker5.Size = new System.Drawing.Size(95, 21);
            this.dateTimePicker5.TabIndex = 2;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(170, 44);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(11, 12);
            this.label10.TabIndex = 3;
            this.label10.Text = "-";
            // 
            // dateTimePicker6
            // 
            this.dateTimePicker6.CustomFormat = "yyyy/MM/dd";
            this.dateTimePicker6.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker6.Location = new System.Drawing.Point(185, 40);
            this.dateTimePicker6.Name = "dateTimePicker6";
            this.dateTimePicker6.Size = new System.Drawing.Size(95, 21);
            this.dateTimePicker6.TabIndex = 4;
            // 
            // radioButton5
            // 
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(295, 42);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(53, 16);
            this.radioButton5.TabIndex = 5;
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // dateTimePicker7
            // 
            this.dateTimePicker7.CustomFormat = "yyyy/MM";
            this.dateTimePicker7.Enabled = false;
            this.dateTimePicker7.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker7.Location = new System.Drawing.Point(355, 40);
            this.dateTimePicker7.Name = "dateTimePicker7";
            this.dateTimePicker7.Size = new System.Drawing.Size(80, 21);
            this.dateTimePicker7.TabIndex = 6;
            // 
            // button12
            // 
            resources.ApplyResources(this.button12, "button12");
            this.button12.Location = new System.Drawing.Point(450, 39);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(75, 23);
            this.button12.TabIndex = 7;
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(560, 44);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(61, 12);
            this.label16.TabIndex = 8;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "ALL",
            "10",
            "20",
            "50",
            "100"});
            this.comboBox2.Location = new System.Drawing.Point(625, 40);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(70, 20);
            this.comboBox2.TabIndex = 9;
            this.comboBox2.Text = "ALL";
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // button9
            // 
            resources.ApplyResources(this.button9, "button9");
            this.button9.Location = new System.Drawing.Point(710, 39);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(75, 23);
            this.button9.TabIndex = 10;
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // page
            // 
            this.page.AutoSize = true;
            this.page.Location = new System.Drawing.Point(795, 44);
            this.page.Name = "page";
            this.page.Size = new System.Drawing.Size(11, 12);
            this.page.TabIndex = 11;
            this.page.Text = "1";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(815, 44);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(11, 12);
            this.label17.TabIndex = 12;
            this.label17.Text = "/";
            // 
            // countoage
            // 
            this.countoage.AutoSize = true;
            this.countoage.Location = new System.Drawing.Point(830, 44);
            this.countoage.Name = "countoage";
            this.countoage.Size = new System.Drawing.Size(11, 12);
            this.countoage.TabIndex = 13;
            this.countoage.Text = "1";
            // 
            // button8
            // 
            resources.ApplyResources(this.button8, "button8");
            this.button8.Location = new System.Drawing.Point(860, 39);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(75, 23);
            this.button8.TabIndex = 14;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // dataGridView4
            // 
            this.dataGridView4.AllowUserToAddRows = false;
            this.dataGridView4.AllowUserToDeleteRows = false;
            this.dataGridView4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView4.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView4.Location = new System.Drawing.Point(10, 75);
            this.dataGridView4.Name = "dataGridView4";
            this.dataGridView4.ReadOnly = true;
            this.dataGridView4.RowTemplate.Height = 23;
            this.dataGridView4.Size = new System.Drawing.Size(1016, 625);
            this.dataGridView4.TabIndex = 16;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(950, 40);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(70, 20);
            this.comboBox1.TabIndex = 15;
            this.comboBox1.Visible = false;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // tabPage4
            // 
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Controls.Add(this.label38);
            this.tabPage4.Controls.Add(this.radioButton6);
            this.tabPage4.Controls.Add(this.dateTimePicker8);
            this.tabPage4.Controls.Add(this.label18);
            this.tabPage4.Controls.Add(this.dateTimePicker9);
            this.tabPage4.Controls.Add(this.radioButton7);
            this.tabPage4.Controls.Add(this.dateTimePicker10);
            this.tabPage4.Controls.Add(this.button11);
            this.tabPage4.Controls.Add(this.label20);
            this.tabPage4.Controls.Add(this.comboBox3);
            this.tabPage4.Controls.Add(this.button15);
            this.tabPage4.Controls.Add(this.page2);
            this.tabPage4.Controls.Add(this.label21);
            this.tabPage4.Controls.Add(this.countoage2);
            this.tabPage4.Controls.Add(this.button14);
            this.tabPage4.Controls.Add(this.dataGridView5);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(1036, 710);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(10, 12);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(49, 12);
            this.label38.TabIndex = 0;
            this.label38.Text = "Hotname:";
            // 
            // radioButton6
            // 
            resources.ApplyResources(this.radioButton6, "radioButton6");
            this.radioButton6.AutoSize = true;
            this.radioButton6.Checked = true;
            this.radioButton6.Location = new System.Drawing.Point(10, 42);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(53, 16);
            this.radioButton6.TabIndex = 1;
            this.radioButton6.TabStop = true;
            this.radioButton6.UseVisualStyleBackColor = true;
            this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton6_CheckedChanged);
            // 
            // dateTimePicker8
            // 
            this.dateTimePicker8.CustomFormat = "yyyy/MM/dd";
            this.dateTimePicker8.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker8.Location = new System.Drawing.Point(70, 40);
            this.dateTimePicker8.Name = "dateTimePicker8";
            this.dateTimePicker8.Size = new System.Drawing.Size(95, 21);
            this.dateTimePicker8.TabIndex = 2;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(170, 44);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(11, 12);
            this.label18.TabIndex = 3;
            this.label18.Text = "-";
            // 
            // dateTimePicker9
            // 
            this.dateTimePicker9.CustomFormat = "yyyy/MM/dd";
            this.dateTimePicker9.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker9.Location = new System.Drawing.Point(185, 40);
            this.dateTimePicker9.Name = "dateTimePicker9";
            this.dateTimePicker9.Size = new System.Drawing.Size(95, 21);
            this.dateTimePicker9.TabIndex = 4;
            // 
            // radioButton7
            // 
            resources.ApplyResources(this.radioButton7, "radioButton7");
            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new System.Drawing.Point(295, 42);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(53, 16);
            this.radioButton7.TabIndex = 5;
            this.radioButton7.UseVisualStyleBackColor = true;
            this.radioButton7.CheckedChanged += new System.EventHandler(this.radioButton7_CheckedChanged);
            // 
            // dateTimePicker10
            // 
            this.dateTimePicker10.CustomFormat = "yyyy/MM";
            this.dateTimePicker10.Enabled = false;
            this.dateTimePicker10.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker10.Location = new System.Drawing.Point(355, 40);
            this.dateTimePicker10.Name = "dateTimePicker10";
            this.dateTimePicker10.Size = new System.Drawing.Size(80, 21);
            this.dateTimePicker10.TabIndex = 6;
            // 
            // button11
            // 
            resources.ApplyResources(this.button11, "button11");
            this.button11.Location = new System.Drawing.Point(450, 39);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(75, 23);
            this.button11.TabIndex = 7;
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(560, 44);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(61, 12);
            this.label20.TabIndex = 8;
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Items.AddRange(new object[] {
            "ALL",
            "10",
            "20",
            "50",
            "100"});
            this.comboBox3.Location = new System.Drawing.Point(625, 40);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(70, 20);
            this.comboBox3.TabIndex = 9;
            this.comboBox3.Text = "ALL";
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // button15
            // 
            resources.ApplyResources(this.button15, "button15");
            this.button15.Location = new System.Drawing.Point(710, 39);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(75, 23);
            this.button15.TabIndex = 10;
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // page2
            // 
            this.page2.AutoSize = true;
            this.page2.Location = new System.Drawing.Point(795, 44);
            this.page2.Name = "page2";
            this.page2.Size = new System.Drawing.Size(11, 12);
            this.page2.TabIndex = 11;
            this.page2.Text = "1";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(815, 44);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(11, 12);
            this.label21.TabIndex = 12;
            this.label21.Text = "/";
            // 
            // countoage2
            // 
            this.countoage2.AutoSize = true;
            this.countoage2.Location = new System.Drawing.Point(830, 44);
            this.countoage2.Name = "countoage2";
            this.countoage2.Size = new System.Drawing.Size(11, 12);
            this.countoage2.TabIndex = 13;
            this.countoage2.Text = "1";
            // 
            // button14
            // 
            resources.ApplyResources(this.button14, "button14");
            this.button14.Location = new System.Drawing.Point(860, 39);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(75, 23);
            this.button14.TabIndex = 14;
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // dataGridView5
            // 
            this.dataGridView5.AllowUserToAddRows = false;
            this.dataGridView5.AllowUserToDeleteRows = false;
            this.dataGridView5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView5.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView5.Location = new System.Drawing.Point(10, 75);
            this.dataGridView5.Name = "dataGridView5";
            this.dataGridView5.ReadOnly = true;
            this.dataGridView5.RowTemplate.Height = 23;
            this.dataGridView5.Size = new System.Drawing.Size(1016, 625);
            this.dataGridView5.TabIndex = 15;
            // 
            // timer1
            // 
            this.timer1.Interval = 60000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 30000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip4;
            this.notifyIcon1.Icon = global::WindowsFormsApplication2.Properties.Resources.Obviren_icon;
            this.notifyIcon1.Text = "PDU Monitor";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // contextMenuStrip4
            // 
            this.contextMenuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem1});
            this.contextMenuStrip4.Name = "contextMenuStrip4";
            this.contextMenuStrip4.Size = new System.Drawing.Size(97, 26);
            this.contextMenuStrip4.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip4_Opening);
            // 
            // exitToolStripMenuItem1
            // 
            resources.ApplyResources(this.exitToolStripMenuItem1, "exitToolStripMenuItem1");
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.Size = new System.Drawing.Size(96, 22);
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem1_Click);
            // 
            // userstatu
            // 
            this.userstatu.Location = new System.Drawing.Point(1150, 0);
            this.userstatu.Name = "userstatu";
            this.userstatu.Size = new System.Drawing.Size(20, 21);
            this.userstatu.TabIndex = 3;
            this.userstatu.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(1175, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(20, 21);
            this.textBox1.TabIndex = 4;
            this.textBox1.Visible = false;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(1200, 0);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(20, 23);
            this.button6.TabIndex = 5;
            this.button6.Text = "0";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Visible = false;
            // 
            // Device
            // 
            this.Device.Location = new System.Drawing.Point(1225, 0);
            this.Device.Name = "Device";
            this.Device.Size = new System.Drawing.Size(20, 23);
            this.Device.TabIndex = 6;
            this.Device.Text = "Device";
            this.Device.UseVisualStyleBackColor = true;
            this.Device.Visible = false;
            // 
            // Form3
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1264, 761);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.userstatu);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.Device);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PDU Monitor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form3_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form3_FormClosed);
            this.Load += new System.EventHandler(this.Form3_Load);
            this.Resize += new System.EventHandler(this.Form3_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip4.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalCurrent1image)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalCurrent2image)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalCurrent3image)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp1pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.humiditi1pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Humidity1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp2pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.humiditi2pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Humidity2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addDeviceGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editPDUConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeDeviceGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeSelectDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem updateDeviceInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeDeviceNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeDataLogRecordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeEventRecordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeGroupCurrentSummaryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removePerOutletDataLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serviceControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scanSubnetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generalSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 中文ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rUSSIANToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem languagesToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem groupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addDeviceGroupToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem editGroupToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem removeDeviceGroupToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem addDeviceToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem updateDeviceInformationToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem changeDeviceNameToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeSelectDeviceToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem updateDeviceIanformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeDeviceNameToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem pDUToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label normal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label warninglable;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label criticallable;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label unreachable;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.DateTimePicker dateTimePicker3;
        private System.Windows.Forms.DateTimePicker dateTimePicker4;
        private System.Windows.Forms.DataGridView dataGridView3;
        private System.Windows.Forms.DataGridViewImageColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label phase1;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.PictureBox TotalCurrent1image;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label totalCurrent1;
        private System.Windows.Forms.Label phase2;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.PictureBox TotalCurrent2image;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label totalCurrent2;
        private System.Windows.Forms.Label phase3;
        private System.Windows.Forms.PictureBox pictureBox12;
        private System.Windows.Forms.PictureBox TotalCurrent3image;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label totalCurrent3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.PictureBox temp1pic;
        private System.Windows.Forms.PictureBox temp1;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.PictureBox humiditi1pic;
        private System.Windows.Forms.PictureBox Humidity1;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox temp2pic;
        private System.Windows.Forms.PictureBox temp2;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox humiditi2pic;
        private System.Windows.Forms.PictureBox Humidity2;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label powerinfoname;
        private System.Windows.Forms.Label powerinfo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label deviceinfo;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.PictureBox pictureBox19;
        private System.Windows.Forms.Label atsinfoname;
        private System.Windows.Forms.Label atsinfo;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.DateTimePicker dateTimePicker5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker dateTimePicker6;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.DateTimePicker dateTimePicker7;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Label page;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label countoage;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.DataGridView dataGridView4;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Label page2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label countoage2;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.DataGridView dataGridView5;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip4;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
        private System.Windows.Forms.TextBox userstatu;
        private System.Windows.Forms.TextBox textBox1;
    }
}
