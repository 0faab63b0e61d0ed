/*
 * Builds the application's main window and chooses which view fills the central panel at startup.
 * If a Migration.xml state file sits in the startup folder, the user can resume in a filter view
 * or restart at the options view; otherwise a dashboard is shown. Load then fills the side panel
 * with the help sheet, sets the title and activation menu from the version check, registers a DLL
 * with regsvr32 and creates the shared configuration object. Toolbar buttons swap views in the
 * same panel, and FormClosing uses the completion and cancel flags to decide whether to prompt and
 * which state files to delete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Security.AccessControl;
using Microsoft.Win32;
using System.Security.Principal;
using System.Data.SqlClient;
using log4net;
using QUARENOR.MailMigration;
using System.Diagnostics;

namespace QUARENOR.MailMigration
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Delegates for UI Handling
        /// </summary>
        /// <param name="AddInitialRow"></param>
        public delegate void AddInitialRowDelegate(string AddInitialRow);
        public delegate void ClearDataGridView();
        public delegate int CheckDataGridStatus();
        public delegate void EnableForm();
        public delegate void EnableOkBtn();

        #region Private Declaration        
        /// <summary>
        /// Not read or written anywhere in this class.
        /// </summary>
        ArrayList arrMailBoxes = new ArrayList();
        /// <summary>
        /// Set once in the constructor, before any options view is built, because that view
        /// receives this value and Load reads it for the title and menu state.
        /// </summary>
        private bool m_bIsDemoVersion = false;       
        #endregion

        #region Public Declaration
        /// <summary>
        /// Public so that code outside this class, such as the views that are given this form, can
        /// set it; in this class only FormClosing reads it, and when true the three .lnf files are
        /// deleted without asking.
        /// </summary>
        public bool m_bIsCompleted = false;
        /// <summary>
        /// When true and m_bIsCompleted is false, FormClosing neither prompts nor deletes any
        /// files.
        /// </summary>
        public bool m_bIsCancel = false;
        /// <summary>
        /// Static, so every MainForm instance writes through the same log4net logger; each catch
        /// block in this class logs through it and then carries on.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("MainForm class");       
        /// <summary>
        /// Created at the end of MainForm_Load and handed to ConfigureForm, so if an earlier step
        /// in Load throws, this stays null when the Configure item is used.
        /// </summary>
        public ConfigureDetails m_objConfigureDtls;
        /// <summary>
        /// Created in Load and placed in the right-hand panel; its contents come from
        /// XML\OptionControl.xml under the startup folder.
        /// </summary>
        public SysTools.Gadgets.CheatSheetHelp cheatControl;
        #endregion

        /// <summary>
        /// WinForms reads this when it creates the window handle, so changing Opacity afterwards
        /// does not re-evaluate these bits by itself.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // 0x02000000 is WS_EX_COMPOSITED, which paints the window and its children
                // bottom-to-top with double buffering to cut flicker when the view panels are
                // swapped.
                cp.ExStyle |= 0x02000000;
                // WS_EX_LAYERED (0x00080000) only for a translucent form (Opacity below 1), which
                // is when WinForms sets the layered attributes; a layered window without them
                // stays undrawn. Both bits are OR-ed in, so whatever base.CreateParams already
                // set stays in place.
                if (Opacity < 1.0)
                    cp.ExStyle |= 0x00080000;
                return cp;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MainForm()
        {
            try
            {
                // Must run first: pnlMainBody and the other controls are null until the designer
                // code creates them.
                InitializeComponent();
                if (!SysTools.Gadgets.Util.IsFullVersion())
                    m_bIsDemoVersion = true;

                this.SizeChanged += new EventHandler(MainForm_SizeChanged);

                // The state file decides the start view; it is removed when the user confirms
                // closing before a migration completes, so the next start shows the dashboard.
                if (File.Exists(Path.Combine(Application.StartupPath, "Migration.xml")))
                {
                    if (SysTools.Gadgets.Util.ShowAlert("QUARENOR", MessageClass.strAppTitle, "Do you like to continue the interrupted migration process ?", SysTools.Gadgets.Choice.YesNo, SysTools.Gadgets.IconType.Question) == DialogResult.Yes)
                    {
                        // The second argument is true only on this resume path; the options view
                        // below gets the demo flag and the "NsfToPst" string instead.
                        FilterUsrCntrl objfltrCtrl = new FilterUsrCntrl(this, true);
                        objfltrCtrl.Dock = DockStyle.Fill;
                        pnlMainBody.Controls.Add(objfltrCtrl);
                    }
                    else
                    {
                        OptionUsrControls objOptionCtrl = new OptionUsrControls(this,  m_bIsDemoVersion, "NsfToPst");
                        objOptionCtrl.Dock = DockStyle.Fill;
                        pnlMainBody.Controls.Add(objOptionCtrl);
                    }
                }
                else
                {
                    DashboardCntrl objDashboardCtrl = new DashboardCntrl();
                    objDashboardCtrl.Dock = DockStyle.Fill;
                    pnlMainBody.Controls.Add(objDashboardCtrl);
                }
            }
            catch (Exception exp)
            {
                // Any exception here is logged and swallowed, so the form still opens, possibly
                // with an empty central panel.
                m_objLogFile.Error("MainForm Class -> MainForm()[Constructor] :: " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
        }

        /// <summary>
        /// For Window Resize
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            SetImage(picHeader);
        }

        private void SetImage(PictureBox pb)
        {
        }

        #region Event Handler
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Built here instead of in the constructor, and the panel is cleared first so
                // repeated loads never stack two help sheets.
                cheatControl = new SysTools.Gadgets.CheatSheetHelp();
                cheatControl.ContentsXMLPath = Application.StartupPath+"\\XML\\OptionControl.xml";
                cheatControl.Dock = DockStyle.Fill;
                cheatControl.Margin = new Padding(0);
                pnl_cheatControl.Controls.Clear();
                pnl_cheatControl.Controls.Add(cheatControl);

                // Example: when the version check fails the title becomes the app title plus " -
                // Demo Version" and Activate Product stays enabled; a full version disables that
                // item.
                if (m_bIsDemoVersion)
                {
                    this.Text = MessageClass.strAppTitle + " - Demo Version";
                    activateProductToolStripMenuItem.Enabled = true;
                }
                else
                {
                    this.Text = MessageClass.strAppTitle + " - Full Version";
                    activateProductToolStripMenuItem.Enabled = false;
                }

                // Runs regsvr32 synchronously on the UI thread during every load, so the window
                // waits for that process to exit before continuing.
                RegisterRedemption();
                m_objConfigureDtls = new ConfigureDetails();
            }
            catch (Exception exp)
            {
                m_objLogFile.Error("MainForm Class -> MainForm_Load() :: " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
        }

        private void aboutUsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new AboutUsForm().ShowDialog(this);
        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Three paths: completed deletes the .lnf files; not completed and not cancelled asks
        /// first; cancelled but not completed falls through with no prompt and no deletion.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (m_bIsCompleted)
                {
                    // This branch leaves Migration.xml in place, so a later start still finds it
                    // if it exists.
                    if (File.Exists(Path.Combine(Application.StartupPath, "MaintainBulkData.lnf")))
                        File.Delete(Path.Combine(Application.StartupPath, "MaintainBulkData.lnf"));
                    if (File.Exists(Path.Combine(Application.StartupPath, "MaintainDominoData.lnf")))
                        File.Delete(Path.Combine(Application.StartupPath, "MaintainDominoData.lnf"));
                    if (File.Exists(Path.Combine(Application.StartupPath, "FilterData.lnf")))
                        File.Delete(Path.Combine(Application.StartupPath, "FilterData.lnf"));
                }
                else if (!m_bIsCancel && !m_bIsCompleted)
                {
                    if (SysTools.Gadgets.Util.ShowAlert("QUARENOR", MessageClass.strAppTitle, "Are you sure, you like to close this application ?", SysTools.Gadgets.Choice.YesNo, SysTools.Gadgets.IconType.Question) == DialogResult.No)
                    {
                        // Setting Cancel keeps the form open; returning skips the cleanup so no
                        // state file is lost.
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        // Repeats the version check instead of using m_bIsDemoVersion, so it
                        // reflects the state at closing time.
                        if(!SysTools.Gadgets.Util.IsFullVersion())
                        SysTools.Gadgets.Util.RedirectToQuarenorHomepage("http://www.vendor.example");
                        if (File.Exists(Path.Combine(Application.StartupPath, "MaintainBulkData.lnf")))
                            File.Delete(Path.Combine(Application.StartupPath, "MaintainBulkData.lnf"));
                        if (File.Exists(Path.Combine(Application.StartupPath, "MaintainDominoData.lnf")))
                            File.Delete(Path.Combine(Application.StartupPath, "MaintainDominoData.lnf"));
                        if (File.Exists(Path.Combine(Application.StartupPath, "FilterData.lnf")))
                            File.Delete(Path.Combine(Application.StartupPath, "FilterData.lnf"));
                        // Deleting this file is what stops the next start from offering to resume.
                        if (File.Exists(Path.Combine(Application.StartupPath, "Migration.xml")))
                            File.Delete(Path.Combine(Application.StartupPath, "Migration.xml"));
                    }
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.Error("MainForm Class -> MainForm_FormClosing() :: " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
        }
        
        private void connectToDominoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void exportToPSTToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The relative file name is resolved against the process's current directory, not
            // necessarily the startup folder.
            Help.ShowHelp(this, "Help.chm", HelpNavigator.Index);
        }
        private void lotusNotesPasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes the shared configuration object, so changes made in the dialog stay in
                // m_objConfigureDtls for later use.
                ConfigureForm objConfigureFrm = new ConfigureForm(m_objConfigureDtls);
                objConfigureFrm.ShowDialog();
            }
            catch (Exception exp)
            {
                m_objLogFile.Error("MainForm Class -> lotusNotesPasswordToolStripMenuItem_Click() :: " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
        }
        private void importMSGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                MailImportForm objMailImpFrm = new MailImportForm();
                objMailImpFrm.ShowDialog();
            }           
            catch (Exception exp)
            {
                m_objLogFile.Error("MainForm Class -> importMSGToolStripMenuItem_Click() :: " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
        }
        private void activateProductToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SysTools.Gadgets.Util.ActivateProduct("QUARENOR", "QUARENOR Express Migrator For Exchange");
        }
        private void registerComponentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reruns the same registration that Load performs; the menu item is hidden in the
            // designer.
            RegisterRedemption();
        }
        private void RegisterRedemption()
        {
            try
            {
                string strRedImgFile = Path.Combine(Application.StartupPath, "Redemption.dll");

                // The path is wrapped in quotes so a startup folder containing spaces still
                // reaches regsvr32 as one argument, and /s suppresses its message boxes.
                string strCommand = "/s \"" + strRedImgFile + "\"";
                Process Process_Regsvr32 = new Process();
                Process_Regsvr32.StartInfo.FileName = "regsvr32.exe";
                Process_Regsvr32.StartInfo.Arguments = strCommand;
                // UseShellExecute must be false for the output redirection below to be allowed.
                Process_Regsvr32.StartInfo.UseShellExecute = false;
                Process_Regsvr32.StartInfo.CreateNoWindow = true;
                Process_Regsvr32.StartInfo.RedirectStandardOutput = true;
                Process_Regsvr32.Start();
                // Blocks until regsvr32 finishes; Close then releases the process handle.
                Process_Regsvr32.WaitForExit();
                Process_Regsvr32.Close();
            }
            catch (Exception exp)
            {
                m_objLogFile.Error("MainForm Class -> RegisterRedemption() :: " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
        }
        private void checkLogFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmLog objFrmLog = new FrmLog();
            objFrmLog.ShowDialog();
        }
        private void viewReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ViewReportFrm objReportFrm = new ViewReportFrm();
            objReportFrm.ShowDialog();
        }

        private void toolStrpDashboardBtn_Click_1(object sender, EventArgs e)
        {
            // Each click builds a fresh view, so whatever state the previous view held is dropped
            // from the panel.
            pnlMainBody.Controls.Clear();
            DashboardCntrl objDbCtrl = new DashboardCntrl();
            objDbCtrl.Dock = DockStyle.Fill;
            pnlMainBody.Controls.Add(objDbCtrl);
        }

        private void toolStrpMigrationBtn_Click_1(object sender, EventArgs e)
        {
            pnlMainBody.Controls.Clear();
            // Same construction as the constructor's non-resume path, so the options view always
            // gets the current demo flag.
            OptionUsrControls objOptionCtrl = new OptionUsrControls(this,  m_bIsDemoVersion, "NsfToPst");
            objOptionCtrl.Dock = DockStyle.Fill;
            pnlMainBody.Controls.Add(objOptionCtrl);
        }

        private void toolStrpSupportBtn_Click_1(object sender, EventArgs e)
        {
            try
            {
            // With the .NET Framework default of UseShellExecute being true, the shell opens the
            // address in the default browser.
            ProcessStartInfo pro = new  ProcessStartInfo();
            pro.FileName = "http://www.vendor.example/";
            Process.Start(pro);
            }
            catch (Exception exp)
            {
                // Only the message is logged here, unlike the other handlers, which also log the
                // stack trace.
                m_objLogFile.Error("MainForm Class -> toolStrpSupportBtn_Click_1() :: " + exp.Message);
            }
        }
        #endregion
    }
}
