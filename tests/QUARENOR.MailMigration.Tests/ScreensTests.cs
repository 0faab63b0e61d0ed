/*
 * Checks the screens outside a migration run. These are the start dashboard and the report viewer,
 * both reading MigrationReport.xml and RetainDates.xml, the configure window's saved settings,
 * Exit's removal of resume files, the Help menu, the mailbox store details window and the mail
 * import window. WriteReports writes the two report files in the layout these screens read.
 * Ui.CleanStartupFolder is called around the tests whose outcome depends on what lies in the
 * startup folder. Dialogs are answered through Alerts: Texts records the messages shown, and Forms
 * and Folders supply what a window or a picker needs.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QUARENOR.MailMigration.Tests
{
    public class ScreensTests
    {
        /// <summary>
        /// Writes MigrationReport.xml and RetainDates.xml as StatusReport writes them: tables with
        /// its columns, saved with DataTable.WriteXml.
        /// </summary>
        private static void WriteReports()
        {
            // Rows.Add fills columns by position, so the order in which the columns are added
            // decides where each value lands.
            DataTable objReport = new DataTable("MigrationReport");
            objReport.Columns.Add("NSF Path", typeof(string));
            foreach (string strColumn in new[] { "Mails", "Contacts", "Calendar", "Tasks", "Journal" })
                objReport.Columns.Add(strColumn, typeof(string));
            // Size and duration are typed float and long so that sums over them are numeric; the
            // carl row leaves both empty.
            objReport.Columns.Add("Size_in_MB", typeof(float));
            objReport.Columns.Add("Duration", typeof(long));
            foreach (string strColumn in new[] { "Status", "JobName", "Description", "MigratedBy", "EmailAddress" })
                objReport.Columns.Add(strColumn, typeof(string));
            objReport.Columns.Add("Date", typeof(DateTime));
            objReport.Rows.Add("/mail/anna.nsf", "10", "3", "2", "1", "0", 1.5f, 12L, "Done", "Job", "", "me", "me@example.org", DateTime.Now);
            objReport.Rows.Add("/mail/bert.nsf", "5", "1", "0", "4", "2", 2.5f, 7L, "Done", "Job", "", "me", "me@example.org", DateTime.Now);
            // With fewer values than columns, the remaining columns stay null, so the error row
            // has no size, duration, job or date.
            objReport.Rows.Add("/mail/carl.nsf", "Error", "Error", "Error", "Error", "Error", null, null, "Error");
            objReport.WriteXml(Path.Combine(Application.StartupPath, "MigrationReport.xml"));

            // Files per day for the dashboard's grid: one row for yesterday with 1 file and one
            // for today with 2.
            DataTable objRetain = new DataTable("RetainDates");
            objRetain.Columns.Add("Date", typeof(DateTime));
            objRetain.Columns.Add("FileCount", typeof(int));
            objRetain.Rows.Add(DateTime.Today.AddDays(-1), 1);
            objRetain.Rows.Add(DateTime.Today, 2);
            objRetain.WriteXml(Path.Combine(Application.StartupPath, "RetainDates.xml"));
        }

        [Fact]
        public void TheStartDashboardSumsTheReportAndShowsTheFilesPerDay()
        {
            Ui.CleanStartupFolder();
            WriteReports();
            using (MainForm objMainForm = new MainForm())
            {
                objMainForm.m_bIsCancel = true;
                objMainForm.Show();
                DashboardCntrl objDashboard = (DashboardCntrl)objMainForm.pnlMainBody.Controls[0];
                // The expected totals traced from the rows are 3 files, 2 Done and 1 Error. The
                // item sums are mails 10+5=15, contacts 3+1=4, calendar 2+0=2, tasks 1+4=5,
                // journal 0+2=2 and size 1.5+2.5=4. The Error strings in carl's row count toward
                // none of them.
                Assert.Equal(new[] { "3", "2", "1", "15", "4", "2", "5", "2", "4" }, new[] {
                    objDashboard.lblFileCount.Text, objDashboard.lblDoneCount.Text, objDashboard.lblErrorCount.Text,
                    objDashboard.lblMailCount.Text, objDashboard.lblContactCount.Text, objDashboard.lblCalendarCount.Text,
                    objDashboard.lblTaskCount.Text, objDashboard.lblJournalCount.Text, objDashboard.lblTotalSize.Text });
                // One grid row for each RetainDates row.
                Assert.Equal(2, objDashboard.grdvwFilesPerDay.Rows.Count);
            }
            Ui.CleanStartupFolder();
        }

        /// <summary>
        /// Runs inside the second application domain. It hands its results back as one |-joined
        /// string through SetData, because objects in that domain are not shared with the caller.
        /// </summary>
        private static void ReadConfigureDetails()
        {
            ConfigureDetails objDetails = new ConfigureDetails();
            AppDomain.CurrentDomain.SetData("settings", string.Join("|", objDetails.NotesPwd, objDetails.EmailId, objDetails.ThreadCount,
                objDetails.IsUnicode, objDetails.ContactCNValue, ConfigurationManager.AppSettings["ThreadPoolLimit"]));
        }

        [Fact]
        public void ConfigureSavesTheSettingsThatTheProgramReadsNext()
        {
            // The whole config file is saved here and written back in finally, so the settings
            // this test stores do not reach later tests.
            string strConfigPath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
            string strConfigText = File.ReadAllText(strConfigPath);
            try
            {
                using (ConfigureForm objForm = new ConfigureForm(null))
                {
                    objForm.Show();
                    // Text boxes are looked up by name among the form's direct controls, while
                    // btnSave is found with a recursive search.
                    objForm.Controls["txtNotesPwd"].Text = "secret";
                    objForm.Controls["txtEmailId"].Text = "admin@example.org";
                    ((NumericUpDown)objForm.Controls["nudThreadCount"]).Value = 7;
                    ((CheckBox)objForm.Controls["chkUnicode"]).Checked = false;
                    objForm.Controls["txtContactCNValue"].Text = "CN=Contacts";
                    ((Button)objForm.Controls.Find("btnSave", true)[0]).PerformClick();
                }
                // The next start reads them: a new application domain has no cached settings
                // (Mono keeps the first ones read for the whole process).
                AppDomain objNextStart = AppDomain.CreateDomain("next start", null, AppDomain.CurrentDomain.SetupInformation);
                // DoCallBack runs the static method inside the new domain, which reads the config
                // file afresh.
                objNextStart.DoCallBack(ReadConfigureDetails);
                // The 7 appears twice, because ConfigureDetails.ThreadCount and the
                // ThreadPoolLimit app setting both read back the saved thread count. The unchecked
                // Unicode box reads back as False.
                Assert.Equal("secret|admin@example.org|7|False|CN=Contacts|7", objNextStart.GetData("settings"));
                AppDomain.Unload(objNextStart);
            }
            finally
            {
                File.WriteAllText(strConfigPath, strConfigText);
                // Drops the cached appSettings so this domain rereads the restored file.
                ConfigurationManager.RefreshSection("appSettings");
            }
        }

        /// <summary>
        /// Exit asks first: No keeps the window and the resume files; Yes closes it and removes
        /// Migration.xml and the .lnf files.
        /// </summary>
        [Fact]
        public void ExitAsksAndOnYesRemovesTheResumeFiles()
        {
            Ui.CleanStartupFolder();
            // The resume files are Migration.xml and three .lnf files, all in the startup folder.
            string[] arrFiles = new[] { "Migration.xml", "MaintainBulkData.lnf", "MaintainDominoData.lnf", "FilterData.lnf" }.Select(s => Path.Combine(Application.StartupPath, s)).ToArray();
            MainForm objMainForm = new MainForm();
            objMainForm.Show();
            // Empty files are enough, since only their presence is checked.
            foreach (string strFile in arrFiles)
                File.WriteAllText(strFile, "");
            // No is tried first, because Yes disposes the form and after that the menu could not
            // be clicked again.
            foreach (DialogResult eAnswer in new[] { DialogResult.No, DialogResult.Yes })
                using (Alerts objAlerts = new Alerts(eAnswer))
                {
                    objMainForm.exitToolStripMenuItem.PerformClick();
                    Assert.Equal("Are you sure, you like to close this application ?", objAlerts.Texts.Single());
                    // Closing may finish after the click returns, hence the wait, with 10 as its
                    // limit.
                    Assert.True(Ui.WaitFor(() => objMainForm.IsDisposed == (eAnswer == DialogResult.Yes), 10));
                    // Together these two checks mean that on No every file is still present and on
                    // Yes none is.
                    Assert.Equal(eAnswer == DialogResult.No, arrFiles.All(File.Exists));
                    Assert.Equal(eAnswer == DialogResult.Yes, !arrFiles.Any(File.Exists));
                }
        }

        /// <summary>
        /// The Help menu: Check Log File shows the program's log, About Us opens its form.
        /// </summary>
        [Fact]
        public void CheckLogFileShowsTheLogAndAboutUsOpens()
        {
            string strLog = null;
            bool bAboutShown = false;
            using (Alerts objAlerts = new Alerts(DialogResult.OK))
            {
                // Logs an ERROR line through log4net so the log holds known text for the Check Log
                // File window to show.
                log4net.LogManager.GetLogger("ScreensTests").Error("A line for Check Log File");
                // The handlers copy the log text or note the About window, then close each window
                // so the menu clicks can return.
                objAlerts.Forms[typeof(FrmLog)] = objForm => { strLog = ((FrmLog)objForm).txtLog.Text; objForm.Close(); };
                objAlerts.Forms[typeof(AboutUsForm)] = objForm => { bAboutShown = true; objForm.Close(); };
                using (MainForm objMainForm = new MainForm())
                {
                    objMainForm.m_bIsCancel = true;
                    objMainForm.Show();
                    objMainForm.checkLogFileToolStripMenuItem.PerformClick();
                    objMainForm.aboutUsToolStripMenuItem.PerformClick();
                }
            }
            // The expected text gives the level, the logger name and the message in that order.
            Assert.Contains("ERROR ScreensTests - A line for Check Log File", strLog);
            Assert.True(bAboutShown);
        }

        [Fact]
        public void ViewReportShowsTheReportRowsOrSaysThereIsNoReport()
        {
            // With no report file present, the viewer shows the label and hides the grid.
            Ui.CleanStartupFolder();
            using (ViewReportFrm objForm = new ViewReportFrm())
            {
                objForm.Show();
                Assert.True(objForm.lblNoReport.Visible);
                Assert.False(objForm.grdvwReport.Visible);
            }
            WriteReports();
            using (ViewReportFrm objForm = new ViewReportFrm())
            {
                objForm.Show();
                Assert.False(objForm.lblNoReport.Visible);
                // The grid keeps the file's row order, including the Error row.
                Assert.Equal(new object[] { "/mail/anna.nsf", "/mail/bert.nsf", "/mail/carl.nsf" },
                    new[] { objForm.grdvwReport.Rows[0].Cells[0].Value, objForm.grdvwReport.Rows[1].Cells[0].Value, objForm.grdvwReport.Rows[2].Cells[0].Value });
            }
            Ui.CleanStartupFolder();
        }

        /// <summary>
        /// The mailbox store's Details... closed with the window's close button keeps the details
        /// given before.
        /// </summary>
        [Fact]
        public void ClosingTheStoreDetailsWindowKeepsTheStoreDetails()
        {
            using (Alerts objAlerts = new Alerts(DialogResult.OK))
            using (ExchangeDtlsForm objForm = new ExchangeDtlsForm())
            {
                // The store details window is closed without a store being chosen, as its close
                // button would do.
                objAlerts.Forms[typeof(MaiboxDtlsFrm)] = objDetails => objDetails.Close();
                objForm.Show();
                // Set after Show, so this is the value the details window would otherwise replace.
                objForm.m_strHomeMDBPath = "CN=Mailbox Store (EXCH01)";
                WizardTests.FindButton(objForm, "Details...").PerformClick();
                Assert.Equal("CN=Mailbox Store (EXCH01)", objForm.m_strHomeMDBPath);
            }
        }

        /// <summary>
        /// Import Mails: a PST file that cannot be opened is said so and another can be chosen; the
        /// .MSG file's recipients reach the PST file (readMSG cannot read them here).
        /// </summary>
        [Fact]
        public void ImportMailsSaysWhenThePstCannotBeOpenedAndKeepsTheRecipients()
        {
            string strDir = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            // A .MSG item in a text format with one recipient, Anna; the final check looks for its
            // To line in the PST file.
            File.WriteAllText(Path.Combine(strDir, "AAA_1.MSG"), "# Redemption replacement item, text format 1 (see README.md)\n[item IPM.Note]\nSubject: Hello\nTo: Anna\n"
                + "[recipient]\nName: Anna\nAddress: anna@example.org\nType (int): 1\n");
            // Contents that are not a store, so opening this file fails and the form must report
            // it.
            File.WriteAllText(Path.Combine(strDir, "damaged.pst"), "damaged");
            File.WriteAllText(Path.Combine(strDir, "new.pst"), "# Redemption replacement store, text format 1 (see README.md)\n[store]\nName: new\nKind: PST\n");
            using (Alerts objAlerts = new Alerts(DialogResult.OK))
            using (MailImportForm objForm = new MailImportForm())
            {
                objForm.Show();
                objAlerts.Folders.Enqueue(strDir);
                WizardTests.FindButton(objForm, "Browse").PerformClick();
                // damaged.pst is tried first and new.pst second, each chosen through a queued path
                // and then imported. The failure must leave the form usable for the second choice.
                foreach (string strPst in new[] { "damaged.pst", "new.pst" })
                {
                    objAlerts.Folders.Enqueue(Path.Combine(strDir, strPst));
                    WizardTests.FindButton(objForm, "Select").PerformClick();
                    WizardTests.FindButton(objForm, "Import >").PerformClick();
                }
                // Exactly two messages, in this order: the failure for damaged.pst, then the
                // success for new.pst.
                Assert.Equal(new[] { "Unable to open the selected MS Outlook (.pst) file.", "File(s) imported successfully." }, objAlerts.Texts);
            }
            // The recipient's To line must appear in the PST file's text.
            Assert.Contains("\nTo: Anna\n", File.ReadAllText(Path.Combine(strDir, "new.pst")));
            Directory.Delete(strDir, true);
        }
    }
}
