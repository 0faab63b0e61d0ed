namespace QUARENOR.MailMigration
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.actionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lotusNotesPasswordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importMSGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutUsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activateProductToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerComponentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbl_Main = new System.Windows.Forms.TableLayoutPanel();
            this.tbl_Inner = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMainBody = new System.Windows.Forms.Panel();
            this.pnl_cheatControl = new System.Windows.Forms.Panel();
            this.ToolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStrpDashboardBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrpMigrationBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrpSupportBtn = new System.Windows.Forms.ToolStripButton();
            this.picHeader = new System.Windows.Forms.PictureBox();
            this.mainMenu.SuspendLayout();
            this.tbl_Main.SuspendLayout();
            this.tbl_Inner.SuspendLayout();
            this.ToolStripMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "FOLDER05.ICO");
            this.imageList.Images.SetKeyName(1, "Person.ico");
            // 
            // mainMenu
            // 
            this.mainMenu.BackColor = System.Drawing.SystemColors.Control;
            this.mainMenu.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.actionsToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.mainMenu.Size = new System.Drawing.Size(800, 24);
            this.mainMenu.TabIndex = 25;
            this.mainMenu.Text = "menuStrip1";
            // 
            // actionsToolStripMenuItem
            // 
            this.actionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
            this.actionsToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.actionsToolStripMenuItem.Text = "Actions";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = global::QUARENOR.MailMigration.Properties.Resources.EXIT;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lotusNotesPasswordToolStripMenuItem,
            this.importMSGToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.optionsToolStripMenuItem.Text = "Options";
            // 
            // lotusNotesPasswordToolStripMenuItem
            // 
            this.lotusNotesPasswordToolStripMenuItem.Image = global::QUARENOR.MailMigration.Properties.Resources.configure;
            this.lotusNotesPasswordToolStripMenuItem.Name = "lotusNotesPasswordToolStripMenuItem";
            this.lotusNotesPasswordToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.lotusNotesPasswordToolStripMenuItem.Text = "Configure";
            this.lotusNotesPasswordToolStripMenuItem.Click += new System.EventHandler(this.lotusNotesPasswordToolStripMenuItem_Click);
            // 
            // importMSGToolStripMenuItem
            // 
            this.importMSGToolStripMenuItem.Image = global::QUARENOR.MailMigration.Properties.Resources.mail_import;
            this.importMSGToolStripMenuItem.Name = "importMSGToolStripMenuItem";
            this.importMSGToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.importMSGToolStripMenuItem.Text = "Import Mails";
            this.importMSGToolStripMenuItem.Visible = false;
            this.importMSGToolStripMenuItem.Click += new System.EventHandler(this.importMSGToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutUsToolStripMenuItem,
            this.activateProductToolStripMenuItem,
            this.registerComponentToolStripMenuItem,
            this.checkLogFileToolStripMenuItem,
            this.viewReportToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutUsToolStripMenuItem
            // 
            this.aboutUsToolStripMenuItem.Image = global::QUARENOR.MailMigration.Properties.Resources.home;
            this.aboutUsToolStripMenuItem.Name = "aboutUsToolStripMenuItem";
            this.aboutUsToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.aboutUsToolStripMenuItem.Text = "About Us";
            this.aboutUsToolStripMenuItem.Click += new System.EventHandler(this.aboutUsToolStripMenuItem_Click);
            // 
            // activateProductToolStripMenuItem
            // 
            this.activateProductToolStripMenuItem.Image = global::QUARENOR.MailMigration.Properties.Resources.Keychain_48;
            this.activateProductToolStripMenuItem.Name = "activateProductToolStripMenuItem";
            this.activateProductToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.activateProductToolStripMenuItem.Text = "Activate Product";
            this.activateProductToolStripMenuItem.Click += new System.EventHandler(this.activateProductToolStripMenuItem_Click);
            // 
            // registerComponentToolStripMenuItem
            // 
            this.registerComponentToolStripMenuItem.Image = global::QUARENOR.MailMigration.Properties.Resources.register;
            this.registerComponentToolStripMenuItem.Name = "registerComponentToolStripMenuItem";
            this.registerComponentToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.registerComponentToolStripMenuItem.Text = "Register Component";
            this.registerComponentToolStripMenuItem.Visible = false;
            this.registerComponentToolStripMenuItem.Click += new System.EventHandler(this.registerComponentToolStripMenuItem_Click);
            // 
            // checkLogFileToolStripMenuItem
            // 
            this.checkLogFileToolStripMenuItem.Image = global::QUARENOR.MailMigration.Properties.Resources.view_logfile;
            this.checkLogFileToolStripMenuItem.Name = "checkLogFileToolStripMenuItem";
            this.checkLogFileToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.checkLogFileToolStripMenuItem.Text = "Check Log File";
            this.checkLogFileToolStripMenuItem.Click += new System.EventHandler(this.checkLogFileToolStripMenuItem_Click);
            // 
            // viewReportToolStripMenuItem
            // 
            this.viewReportToolStripMenuItem.Image = global::QUARENOR.MailMigration.Properties.Resources.graphic_report;
            this.viewReportToolStripMenuItem.Name = "viewReportToolStripMenuItem";
            this.viewReportToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.viewReportToolStripMenuItem.Text = "View Report";
            this.viewReportToolStripMenuItem.Click += new System.EventHandler(this.viewReportToolStripMenuItem_Click);
            // 
            // tbl_Main
            // 
            this.tbl_Main.ColumnCount = 1;
            this.tbl_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_Main.Controls.Add(this.tbl_Inner, 0, 1);
            this.tbl_Main.Controls.Add(this.ToolStripMain, 0, 0);
            this.tbl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_Main.Location = new System.Drawing.Point(0, 110);
            this.tbl_Main.Name = "tbl_Main";
            this.tbl_Main.RowCount = 2;
            this.tbl_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.198443F));
            this.tbl_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 92.80156F));
            this.tbl_Main.Size = new System.Drawing.Size(800, 514);
            this.tbl_Main.TabIndex = 27;
            // 
            // tbl_Inner
            // 
            this.tbl_Inner.ColumnCount = 2;
            this.tbl_Inner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 78.5F));
            this.tbl_Inner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.5F));
            this.tbl_Inner.Controls.Add(this.pnlMainBody, 0, 0);
            this.tbl_Inner.Controls.Add(this.pnl_cheatControl, 1, 0);
            this.tbl_Inner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_Inner.Location = new System.Drawing.Point(0, 36);
            this.tbl_Inner.Margin = new System.Windows.Forms.Padding(0);
            this.tbl_Inner.Name = "tbl_Inner";
            this.tbl_Inner.RowCount = 1;
            this.tbl_Inner.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_Inner.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 478F));
            this.tbl_Inner.Size = new System.Drawing.Size(800, 478);
            this.tbl_Inner.TabIndex = 31;
            // 
            // pnlMainBody
            // 
            this.pnlMainBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainBody.Location = new System.Drawing.Point(0, 0);
            this.pnlMainBody.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMainBody.Name = "pnlMainBody";
            this.pnlMainBody.Size = new System.Drawing.Size(628, 478);
            this.pnlMainBody.TabIndex = 28;
            // 
            // pnl_cheatControl
            // 
            this.pnl_cheatControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_cheatControl.Location = new System.Drawing.Point(628, 0);
            this.pnl_cheatControl.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_cheatControl.Name = "pnl_cheatControl";
            this.pnl_cheatControl.Size = new System.Drawing.Size(172, 478);
            this.pnl_cheatControl.TabIndex = 29;
            // 
            // ToolStripMain
            // 
            this.ToolStripMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStrpDashboardBtn,
            this.toolStripSeparator3,
            this.toolStrpMigrationBtn,
            this.toolStripSeparator4,
            this.toolStrpSupportBtn});
            this.ToolStripMain.Location = new System.Drawing.Point(0, 0);
            this.ToolStripMain.Name = "ToolStripMain";
            this.ToolStripMain.Size = new System.Drawing.Size(800, 36);
            this.ToolStripMain.TabIndex = 30;
            // 
            // toolStrpDashboardBtn
            // 
            this.toolStrpDashboardBtn.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrpDashboardBtn.Image = global::QUARENOR.MailMigration.Properties.Resources.chart_line_img;
            this.toolStrpDashboardBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrpDashboardBtn.Name = "toolStrpDashboardBtn";
            this.toolStrpDashboardBtn.Size = new System.Drawing.Size(98, 33);
            this.toolStrpDashboardBtn.Text = "Dashboard";
            this.toolStrpDashboardBtn.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStrpDashboardBtn.Click += new System.EventHandler(this.toolStrpDashboardBtn_Click_1);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 36);
            // 
            // toolStrpMigrationBtn
            // 
            this.toolStrpMigrationBtn.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrpMigrationBtn.Image = global::QUARENOR.MailMigration.Properties.Resources.Outbox;
            this.toolStrpMigrationBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrpMigrationBtn.Name = "toolStrpMigrationBtn";
            this.toolStrpMigrationBtn.Size = new System.Drawing.Size(89, 33);
            this.toolStrpMigrationBtn.Text = "Migration";
            this.toolStrpMigrationBtn.Click += new System.EventHandler(this.toolStrpMigrationBtn_Click_1);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 36);
            // 
            // toolStrpSupportBtn
            // 
            this.toolStrpSupportBtn.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrpSupportBtn.Image = global::QUARENOR.MailMigration.Properties.Resources.support;
            this.toolStrpSupportBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrpSupportBtn.Name = "toolStrpSupportBtn";
            this.toolStrpSupportBtn.Size = new System.Drawing.Size(85, 33);
            this.toolStrpSupportBtn.Text = "Support";
            this.toolStrpSupportBtn.Click += new System.EventHandler(this.toolStrpSupportBtn_Click_1);
            // 
            // picHeader
            // 
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Image = global::QUARENOR.MailMigration.Properties.Resources.HeaderForQuarenorExpressMigrator;
            this.picHeader.Location = new System.Drawing.Point(0, 24);
            this.picHeader.Margin = new System.Windows.Forms.Padding(0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Size = new System.Drawing.Size(800, 86);
            this.picHeader.TabIndex = 26;
            this.picHeader.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 624);
            this.Controls.Add(this.tbl_Main);
            this.Controls.Add(this.picHeader);
            this.Controls.Add(this.mainMenu);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QUARENOR Enterprise Mail Migration";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.tbl_Main.ResumeLayout(false);
            this.tbl_Main.PerformLayout();
            this.tbl_Inner.ResumeLayout(false);
            this.ToolStripMain.ResumeLayout(false);
            this.ToolStripMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ImageList imageList;
        public System.Windows.Forms.MenuStrip mainMenu;
        public System.Windows.Forms.ToolStripMenuItem actionsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem aboutUsToolStripMenuItem;
        public System.Windows.Forms.PictureBox picHeader;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lotusNotesPasswordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importMSGToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activateProductToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerComponentToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem checkLogFileToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem viewReportToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tbl_Main;
        private System.Windows.Forms.ToolStrip ToolStripMain;
        private System.Windows.Forms.ToolStripButton toolStrpDashboardBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStrpMigrationBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStrpSupportBtn;
        private System.Windows.Forms.TableLayoutPanel tbl_Inner;
        public System.Windows.Forms.Panel pnlMainBody;
        private System.Windows.Forms.Panel pnl_cheatControl;
    }
}
