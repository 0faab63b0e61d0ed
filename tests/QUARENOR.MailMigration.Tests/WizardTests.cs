/*
 * Drives the mail migration wizard end to end as a user would. Each test writes small NSF text
 * databases into its own temporary folder, walks the main form through the wizard by clicking its
 * buttons, and lets Alerts answer the message boxes and folder dialogs. Ui.WaitFor keeps the UI
 * thread pumping until the status window reads Complete. The static helpers OpenFilterStep and
 * Export carry the shared path from the Migration tool button to a finished run. Working files
 * beside the exe are removed before and after each test, so the checks on Migration.xml and the
 * report files see only what that test wrote.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace QUARENOR.MailMigration.Tests
{
    public class WizardTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance gives each test its own folder, because xUnit builds a fresh
        /// instance for every test; Dispose deletes the folder recursively.
        /// </summary>
        private readonly string m_strDir = Path.Combine(Path.GetTempPath(), "wizard-" + Guid.NewGuid().ToString("N"));

        public WizardTests()
        {
            // Cleaning here as well as in Dispose means a Migration.xml left by an earlier run
            // cannot make the program offer to resume.
            Ui.CleanStartupFolder();
        }

        public void Dispose()
        {
            Ui.CleanStartupFolder();
            Directory.Delete(m_strDir, true);
        }

        /// <summary>
        /// Writes a Notes database (stubs/Domino format) with one mail per subject in its Inbox.
        /// </summary>
        internal static string WriteNsf(string p_strPath, params string[] p_arrSubjects)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(p_strPath));
            StringBuilder strText = new StringBuilder();
            // Each subject becomes one Memo document with a hex NoteID stepping by 4 and a day of
            // (i % 9 + 1). For subjects "Offer" and "Order" that gives NoteIDs 900 and 904 dated
            // 2020-01-01 and 2020-01-02. The tenth subject wraps back to day 01, which keeps the
            // single digit after "0" a valid day.
            for (int i = 0; i < p_arrSubjects.Length; i++)
                strText.Append("[doc NoteID=" + (0x900 + i * 4).ToString("X") + " Created=2020-01-0" + (i % 9 + 1) + "T10:00:00]\nForm: text: Memo\nFrom: text: Jane Doe\nSendTo: text: john@acme.example\n"
                    + "Subject: text: " + p_arrSubjects[i] + "\nPostedDate: date: 2020-01-0" + (i % 9 + 1) + " 10:00:00\nDeliveredDate: date: 2020-01-0" + (i % 9 + 1) + " 10:00:00\nBody: richtext: Text of " + p_arrSubjects[i] + "\n");
            // The ($Inbox) view lists the same hex NoteIDs separated by spaces, "900 904" in the
            // example above, so every written document is in the Inbox.
            strText.Append("[view ($Inbox)]\n" + string.Join(" ", Enumerable.Range(0, p_arrSubjects.Length).Select(i => (0x900 + i * 4).ToString("X"))) + "\n");
            File.WriteAllText(p_strPath, strText.ToString());
            return p_strPath;
        }

        internal static Button FindButton(Control p_objRoot, string p_strText)
        {
            // Searches depth first and returns the first match in Controls order, or null if no
            // button matches. Trim lets a padded button text match; inner spaces such as those in
            // "Next  >" must still be given exactly.
            foreach (Control objControl in p_objRoot.Controls)
            {
                if (objControl is Button && objControl.Text.Trim() == p_strText)
                    return (Button)objControl;
                Button objFound = FindButton(objControl, p_strText);
                if (objFound != null)
                    return objFound;
            }
            return null;
        }

        internal static T Find<T>(Control p_objRoot, string p_strName = null, string p_strText = null) where T : Control
        {
            foreach (Control objControl in p_objRoot.Controls)
            {
                // Null filters match anything. A control that passes the name and text filters but
                // is not a T gives null from the cast, so the search goes on into its children.
                T objFound = ((p_strName == null || objControl.Name == p_strName) && (p_strText == null || objControl.Text == p_strText) ? objControl as T : null)
                    ?? Find<T>(objControl, p_strName, p_strText);
                if (objFound != null)
                    return objFound;
            }
            return null;
        }

        internal static void ClickToolStrip(MainForm p_objMainForm, string p_strText)
        {
            // Only the form's direct controls and their direct children are searched for tool
            // strips, and every item with the text is clicked, not just the first.
            foreach (ToolStrip objStrip in p_objMainForm.Controls.OfType<Control>().SelectMany(objControl => new[] { objControl }.Concat(objControl.Controls.OfType<Control>())).OfType<ToolStrip>())
                foreach (ToolStripItem objItem in objStrip.Items)
                    if (objItem.Text == p_strText)
                        objItem.PerformClick();
        }

        /// <summary>
        /// Goes through steps 1 and 2 of the NSF to PST wizard as a user does, adding each folder's
        /// NSF files (the last one's PST files go to a subfolder), and returns the filter step.
        /// </summary>
        internal static FilterUsrCntrl OpenFilterStep(MainForm p_objMainForm, Alerts p_objAlerts, params string[] p_arrFolders)
        {
            p_objMainForm.Show();
            ClickToolStrip(p_objMainForm, "Migration");
            // Each click replaces the body panel's content with the next step, so index 0 is read
            // again after every click.
            FindButton(p_objMainForm.pnlMainBody, "Next  >").PerformClick();
            BulkMigrationUsrCntrl objBulk = (BulkMigrationUsrCntrl)p_objMainForm.pnlMainBody.Controls[0];
            foreach (string strFolder in p_arrFolders)
            {
                // The path is queued before the click, so the Alerts timer gives it to the folder
                // dialog that Add Folder opens.
                p_objAlerts.Folders.Enqueue(strFolder);
                FindButton(objBulk, "Add Folder").PerformClick();
            }
            if (p_arrFolders.Length > 1)
                Find<DataGridView>(objBulk).Rows[p_arrFolders.Length - 1].Cells[2].Value = true;
            FindButton(objBulk, "Next  >").PerformClick();
            return (FilterUsrCntrl)p_objMainForm.pnlMainBody.Controls[0];
        }

        /// <summary>
        /// Clicks Export with the destination folder and waits until the run has ended: OK is
        /// enabled as soon as no file is left, the status reads "Complete." after the last message.
        /// </summary>
        internal static StatusReport Export(FilterUsrCntrl p_objFilter, Alerts p_objAlerts, string p_strDest)
        {
            // Queued before the click, so the destination dialog that Export opens receives this
            // path.
            p_objAlerts.Folders.Enqueue(p_strDest);
            p_objFilter.exportBtn.PerformClick();
            // m_objStatusReport stays null until the run opens its window. The label text is the
            // end signal, checked within WaitFor's default 60 seconds.
            Assert.True(Ui.WaitFor(() => p_objFilter.m_objStatusReport != null && p_objFilter.m_objStatusReport.toolStripStatusLabel1.Text == "Complete."));
            return p_objFilter.m_objStatusReport;
        }

        private static string[] CompletedRows(StatusReport p_objStatus)
        {
            // Each row becomes name:count from cells 0 and 1, for example "anna:2". Sorting makes
            // the result independent of the order in which the files finished.
            return p_objStatus.grdvwComplete.Rows.Cast<DataGridViewRow>().Select(objRow => objRow.Cells[0].Value + ":" + objRow.Cells[1].Value).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void TwoNsfFilesBecomeTwoPstFilesAndTheReportsAreKept()
        {
            string strDest = Path.Combine(m_strDir, "dest");
            Directory.CreateDirectory(strDest);
            WriteNsf(Path.Combine(m_strDir, "sales", "anna.nsf"), "Offer", "Order");
            // anna.nsf holds two mails and bert.nsf one, which yields the expected "anna:2" and
            // "bert:1".
            WriteNsf(Path.Combine(m_strDir, "support", "bert.nsf"), "Ticket");
            using (Alerts objAlerts = new Alerts(DialogResult.OK))
            {
                MainForm objMainForm = new MainForm();
                // support is the last folder, so its row gets the subfolder flag and bert.pst is
                // written to dest/support.
                FilterUsrCntrl objFilter = OpenFilterStep(objMainForm, objAlerts, Path.Combine(m_strDir, "sales"), Path.Combine(m_strDir, "support"));
                StatusReport objStatus = Export(objFilter, objAlerts, strDest);

                Assert.Equal("Exported NSF File(s) successfully!!", objAlerts.Texts.Last());
                Assert.True(File.Exists(Path.Combine(strDest, "anna.pst")));
                Assert.True(File.Exists(Path.Combine(strDest, "support", "bert.pst")));
                Assert.Equal(new[] { "anna:2", "bert:1" }, CompletedRows(objStatus));
                // Export: the Completed rows' counts in the CSV file the user names.
                string strCsv = Path.Combine(m_strDir, "report.csv");
                objAlerts.Folders.Enqueue(strCsv);
                // The report's Export button may not be selectable right after Complete, so the
                // test waits up to 10 seconds before clicking it.
                Assert.True(Ui.WaitFor(() => objStatus.btnExport.CanSelect, 10));
                objStatus.btnExport.PerformClick();
                // Mapping the header line to the empty string keeps it first, while the data lines
                // are ordered by their own text.
                Assert.Equal(new[] { "Mailbox Name,Mails,Contacts,Calender,Tasks,Journal", "anna,2,0,0,0,0", "bert,1,0,0,0,0" },
                    File.ReadAllLines(strCsv).OrderBy(s => s.StartsWith("Mailbox") ? "" : s));
                objStatus.btnOk.PerformClick();
                // OK is expected to close the main form as well; the test waits for its disposal
                // before reading the files.
                Assert.True(Ui.WaitFor(() => objMainForm.IsDisposed));
            }
            // A finished run leaves MigrationReport.xml with one Done row per file,
            // CurrMigrationReport.xml and RetainDates.xml, but no Migration.xml.
            DataSet objReport = new DataSet();
            objReport.ReadXml(Path.Combine(Application.StartupPath, "MigrationReport.xml"));
            Assert.Equal(new[] { "Done", "Done" }, objReport.Tables[0].Rows.Cast<DataRow>().Select(objRow => objRow["Status"]));
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "CurrMigrationReport.xml")));
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "RetainDates.xml")));
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "Migration.xml")));
        }

        /// <summary>
        /// Cancel in the status window during a run, and Yes: the status window and the main form
        /// close, and Migration.xml keeps the unfinished file Inprogress for the next start.
        /// </summary>
        [Fact]
        public void CancelDuringARunClosesTheProgramAndKeepsTheFileToResume()
        {
            // 30000 mails make the run take long enough for Cancel to come while big.nsf is still
            // being converted.
            WriteNsf(Path.Combine(m_strDir, "mail", "big.nsf"), Enumerable.Range(1, 30000).Select(i => "Mail " + i).ToArray());
            using (Alerts objAlerts = new Alerts(DialogResult.Yes))
            {
                MainForm objMainForm = new MainForm();
                FilterUsrCntrl objFilter = OpenFilterStep(objMainForm, objAlerts, Path.Combine(m_strDir, "mail"));
                objAlerts.Folders.Enqueue(m_strDir);
                objFilter.exportBtn.PerformClick();
                // A row in the current grid shows the run has started on big.nsf; then the Alerts
                // answer Yes to the confirmation that Cancel shows.
                Assert.True(Ui.WaitFor(() => objFilter.m_objStatusReport != null && objFilter.m_objStatusReport.grdvwCurrent.Rows.Count == 1));
                objFilter.m_objStatusReport.btnCancel.PerformClick();

                Assert.Equal("Are you sure, you like to stop Migartion process ?", objAlerts.Texts.Single());
                Assert.True(Ui.WaitFor(() => objMainForm.IsDisposed, 10));
                Assert.True(objFilter.m_objStatusReport.IsDisposed);
                // The process ends with the main form; here the worker ends its file first.
                Assert.True(((ManualResetEvent)typeof(FilterUsrCntrl).GetField("doneEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).WaitOne(120000));
            }
            XmlDocument objDoc = new XmlDocument();
            objDoc.Load(Path.Combine(Application.StartupPath, "Migration.xml"));
            // The XPath selects the Status attribute of the NSF element whose ExchangeMailbox is
            // the file name without extension.
            Assert.Equal("Inprogress", objDoc.SelectSingleNode("//NSF[@ExchangeMailbox='big']/@Status").Value);
        }

        /// <summary>
        /// Migration.xml keeps each file's status: Done by its path, Error by its mailbox name for a
        /// file that could not be converted; the error row reaches the report.
        /// </summary>
        [Fact]
        public void AFileThatCannotBeConvertedIsMarkedErrorBesideTheDoneOne()
        {
            WriteNsf(Path.Combine(m_strDir, "mail", "good.nsf"), "Hello");
            // A single doc header whose NoteID is not hex, with no fields and no view, is what
            // this test expects the conversion to reject.
            File.WriteAllText(Path.Combine(m_strDir, "mail", "bad.nsf"), "[doc NoteID=ZZ]\n");
            using (Alerts objAlerts = new Alerts(DialogResult.OK))
            {
                MainForm objMainForm = new MainForm();
                StatusReport objStatus = Export(OpenFilterStep(objMainForm, objAlerts, Path.Combine(m_strDir, "mail")), objAlerts, m_strDir);
                Assert.Equal("Unable to export the below NSF File(s).", objAlerts.Texts.Last());
                Assert.Equal(new[] { "bad:Error", "good:1" }, CompletedRows(objStatus));
                // The failed file still gets a row, so the report table holds both files.
                Assert.Equal(2, objStatus.m_objReportDataTable.Rows.Count);
                objMainForm.Dispose();
            }
            XmlDocument objDoc = new XmlDocument();
            // Single fails unless exactly one Migration_*.xml exists beside the exe, which the
            // cleanup at construction ensures.
            objDoc.Load(Directory.GetFiles(Application.StartupPath, "Migration_*.xml").Single());
            Assert.Equal("Error", objDoc.SelectSingleNode("//NSF[@ExchangeMailbox='bad']/@Status").Value);
            Assert.Equal("Done", objDoc.SelectSingleNode("//NSF[@ExchangeMailbox='good']/@Status").Value);
        }

        /// <summary>
        /// With Migration.xml and FilterData.lnf left by an interrupted run, Yes at the start
        /// resumes with the saved filters and destination, only the Pending and Inprogress files.
        /// </summary>
        [Fact]
        public void AnInterruptedMigrationResumesOnlyWhatWasLeft()
        {
            string[] arrNames = { "done", "pending", "inprogress" };
            XmlDocument objDoc = new XmlDocument();
            objDoc.LoadXml("<Migrator/>");
            foreach (string strName in arrNames)
            {
                XmlElement objNsf = objDoc.CreateElement("NSF");
                // One NSF entry per status (Done, Pending, Inprogress), each pointing at a real
                // one-mail database, with File as the destination type.
                objNsf.SetAttribute("Path", WriteNsf(Path.Combine(m_strDir, strName + ".nsf"), "Mail of " + strName));
                objNsf.SetAttribute("ExchangeMailbox", strName);
                objNsf.SetAttribute("Status", strName == "done" ? "Done" : strName == "pending" ? "Pending" : "Inprogress");
                objNsf.SetAttribute("DestFileType", "File");
                objDoc.DocumentElement.AppendChild(objNsf);
            }
            objDoc.Save(Path.Combine(Application.StartupPath, "Migration.xml"));
            // The saved filters select mails only for NSF to PST into m_strDir. Every date range
            // starts and ends now, and they are written with BinaryFormatter as FilterData.lnf.
            SerializeFilterObject objFilter = new SerializeFilterObject { b_isDemoVer = true, b_MailSelected = true, strMigrationOptionSel = "NsfToPst", strDestinationPath = m_strDir,
                dt_Email_ReceivedOn_From = DateTime.Now, dt_Email_ReceivedOn_To = DateTime.Now, dt_Calendar_CreatedOn_From = DateTime.Now, dt_Calendar_CreatedOn_To = DateTime.Now,
                dt_ToDo_CreatedOn_From = DateTime.Now, dt_ToDo_CreatedOn_To = DateTime.Now };
            using (FileStream objStream = File.Create(Path.Combine(Application.StartupPath, "FilterData.lnf")))
                new BinaryFormatter().Serialize(objStream, objFilter);

            // Yes answers the question about resuming the interrupted migration.
            using (Alerts objAlerts = new Alerts(DialogResult.Yes))
            {
                MainForm objMainForm = new MainForm();
                objMainForm.Show();
                // Right after Show the body already holds the filter step and the run starts by
                // itself, with no wizard clicks.
                FilterUsrCntrl objFilterCtrl = (FilterUsrCntrl)objMainForm.pnlMainBody.Controls[0];
                Assert.True(Ui.WaitFor(() => objFilterCtrl.m_objStatusReport != null && objFilterCtrl.m_objStatusReport.toolStripStatusLabel1.Text == "Complete."));
                // Texts[0] is the resume question, so the success message is expected as the
                // second text.
                Assert.Equal("Exported NSF File(s) successfully!!", objAlerts.Texts[1]);
                Assert.Equal(new[] { "inprogress:1", "pending:1" }, CompletedRows(objFilterCtrl.m_objStatusReport));
                objMainForm.Dispose();
            }
            // done.nsf was skipped, so only the Pending and Inprogress files produce PST files.
            Assert.Equal(new[] { "inprogress.pst", "pending.pst" }, Directory.GetFiles(m_strDir, "*.pst").Select(Path.GetFileName).OrderBy(s => s));
        }

        /// <summary>
        /// Remove Encryption: the encrypted mails of copies made beside the program, of two files
        /// of the same name (the second one's PST file in its folder's subfolder), are decrypted
        /// and converted with their bodies; both files are Done, the user's databases stay as they were.
        /// </summary>
        [Fact]
        public void RemoveEncryptionConvertsTheEncryptedMailsOfCopiesOfFilesOfTheSameName()
        {
            // One encrypted Memo with NoteID 8FE whose body is marked encrypted, listed in the
            // Inbox; the same text is written to both folders so the two files share the name
            // carl.nsf.
            string strText = "[doc NoteID=8FE Created=2020-01-02T10:00:00 Encrypted=1]\nForm: text: Memo\nSubject: text: Secret\n$Seal: text: x\nEncrypt: text: 1\nBody: richtext encrypted: The secret text.\n[view ($Inbox)]\n8FE\n";
            string strDest = Path.Combine(m_strDir, "dest");
            Directory.CreateDirectory(strDest);
            foreach (string strFolder in new[] { "mail", "other" })
            {
                Directory.CreateDirectory(Path.Combine(m_strDir, strFolder));
                File.WriteAllText(Path.Combine(m_strDir, strFolder, "carl.nsf"), strText);
            }
            using (Alerts objAlerts = new Alerts(DialogResult.OK))
            {
                MainForm objMainForm = new MainForm();
                FilterUsrCntrl objFilter = OpenFilterStep(objMainForm, objAlerts, Path.Combine(m_strDir, "mail"), Path.Combine(m_strDir, "other"));
                Find<CheckBox>(objFilter, "chkBoxRemoveEncryption").Checked = true;
                StatusReport objStatus = Export(objFilter, objAlerts, strDest);
                Assert.Equal("Exported NSF File(s) successfully!!", objAlerts.Texts.Last());
                // An empty pending grid shows that both copies were processed.
                Assert.Equal(0, objStatus.grdvwPending.Rows.Count);
                objMainForm.Dispose();
            }
            foreach (string strPstFolder in new[] { strDest, Path.Combine(strDest, "other") })
                Assert.Contains("The secret text.", File.ReadAllText(Directory.GetFiles(strPstFolder, "carl_*.pst").Single()));
            XmlDocument objDoc = new XmlDocument();
            objDoc.Load(Directory.GetFiles(Application.StartupPath, "Migration_*.xml").Single());
            Assert.Equal(new[] { "Done", "Done" }, objDoc.SelectNodes("//NSF/@Status").Cast<XmlNode>().Select(objNode => objNode.Value));
            // The user's database must be byte for byte the text written above, and the temporary
            // EncryptedNsf folder beside the exe must be gone.
            Assert.Equal(strText, File.ReadAllText(Path.Combine(m_strDir, "other", "carl.nsf")));
            Assert.False(Directory.Exists(Path.Combine(Application.StartupPath, "EncryptedNsf")));
        }

        /// <summary>
        /// Export says why it does not start: no category selected, or (Remove Encryption) a file
        /// that another program holds cannot be copied; the filter step stays usable.
        /// </summary>
        [Fact]
        public void ExportWithEveryCategoryClearedOrALockedFileToDecryptSaysSo()
        {
            string strNsf = WriteNsf(Path.Combine(m_strDir, "mail", "dora.nsf"), "Hello");
            using (Alerts objAlerts = new Alerts(DialogResult.OK))
            {
                MainForm objMainForm = new MainForm();
                FilterUsrCntrl objFilter = OpenFilterStep(objMainForm, objAlerts, Path.Combine(m_strDir, "mail"));
                foreach (string strName in new[] { "chkMails", "chkContacts", "chkCalenders", "chkTasks", "chkJournal" })
                    Find<CheckBox>(objFilter, strName).Checked = false;
                objFilter.exportBtn.PerformClick();
                Assert.True(Ui.WaitFor(() => objAlerts.Texts.Count == 1));
                Assert.Equal("Please Select atleast one option to proceed further !! ", objAlerts.Texts[0]);

                Find<CheckBox>(objFilter, "chkMails").Checked = true;
                Find<CheckBox>(objFilter, "chkBoxRemoveEncryption").Checked = true;
                // The second click does open the destination dialog, so a path is queued for it.
                objAlerts.Folders.Enqueue(m_strDir);
                // FileShare.None holds dora.nsf for as long as the click runs, so the program's
                // copy of it fails; the lock ends when the using block closes the stream.
                using (File.Open(strNsf, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    objFilter.exportBtn.PerformClick();
                Assert.True(Ui.WaitFor(() => objAlerts.Texts.Count == 2));
                Assert.Equal("Unable to copy the NSF File(s) to remove their encryption.", objAlerts.Texts[1]);
                // No status window was created and the filter step is still enabled, so the user
                // can try again.
                Assert.Null(objFilter.m_objStatusReport);
                Assert.True(objFilter.Enabled);
                objMainForm.Dispose();
            }
        }
    }
}
