/*
 * Runs the wizard's two Domino modes against a folder laid out as a Domino server under
 * DOMINO_DATA_DIR. Its one server, Mail01, holds a password file, a names.nsf listing two people
 * with their mail files, and those mail files. The constructor builds the folder and points
 * DOMINO_DATA_DIR and EXCHANGE_MAILBOX_DIR into it; Dispose clears both variables and deletes it.
 * LogOn drives the first two wizard steps, and Migrate goes on through Export and checks the
 * resume XML and the status report. The tests then check the output files, and the Exchange test
 * also removes the users it created through DirectoryTests.Ldap.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace QUARENOR.MailMigration.Tests
{
    /// <summary>
    /// The Domino modes against a stand-in Domino server (a folder under DOMINO_DATA_DIR) whose
    /// Domino Directory lists two people and their mail files.
    /// </summary>
    public class DominoTests : IDisposable
    {
        /// <summary>
        /// Unique per instance, and xUnit builds a new instance for each test, so tests never share
        /// a folder.
        /// </summary>
        private readonly string m_strDir = Path.Combine(Path.GetTempPath(), "domino-" + Guid.NewGuid().ToString("N"));

        public DominoTests()
        {
            string strServer = Path.Combine(m_strDir, "servers", "Mail01");
            Directory.CreateDirectory(strServer);
            // The server's password file: logging on with any other password fails, as the
            // wrong-password theory case checks.
            File.WriteAllText(Path.Combine(strServer, "password"), "notes");
            // Each [doc] is a Person with a FullName and a MailFile, and the [view ($People)]
            // section lists note IDs 10 and 14. Anna's MailFile uses a backslash and has no
            // extension, while Bert's uses a slash and .nsf; the mailbox list must show both as
            // mail/anna and mail/bert.
            File.WriteAllText(Path.Combine(strServer, "names.nsf"), "[doc NoteID=10]\nForm: text: Person\nFullName: text: Anna Berg\nMailFile: text: mail\\anna\n"
                + "[doc NoteID=14]\nForm: text: Person\nFullName: text: Bert Carl\nMailFile: text: mail/bert.nsf\n[view ($People)]\n10 14\n");
            WizardTests.WriteNsf(Path.Combine(strServer, "mail", "anna.nsf"), "Offer", "Order");
            WizardTests.WriteNsf(Path.Combine(strServer, "mail", "bert.nsf"), "Ticket");
            Environment.SetEnvironmentVariable("DOMINO_DATA_DIR", Path.Combine(m_strDir, "servers"));
            Environment.SetEnvironmentVariable("EXCHANGE_MAILBOX_DIR", Path.Combine(m_strDir, "mailboxes"));
            Ui.CleanStartupFolder();
        }

        /// <summary>
        /// Runs after every test, including failed ones, so neither environment variable stays set
        /// for tests run later in the process.
        /// </summary>
        public void Dispose()
        {
            Environment.SetEnvironmentVariable("DOMINO_DATA_DIR", null);
            Environment.SetEnvironmentVariable("EXCHANGE_MAILBOX_DIR", null);
            Directory.Delete(m_strDir, true);
            Ui.CleanStartupFolder();
        }

        /// <summary>
        /// Chooses the Domino option in step 1 and logs on in step 2; gives the logon step.
        /// </summary>
        private static LogonUserControl LogOn(MainForm p_objMainForm, string p_strOption, string p_strServer, string p_strPwd)
        {
            p_objMainForm.Show();
            WizardTests.ClickToolStrip(p_objMainForm, "Migration");
            WizardTests.Find<RadioButton>(p_objMainForm.pnlMainBody, null, p_strOption).Checked = true;
            WizardTests.FindButton(p_objMainForm.pnlMainBody, "Next  >").PerformClick();
            // After Next, the panel's first control must be the logon step; the cast fails if the
            // wizard did not advance.
            LogonUserControl objLogon = (LogonUserControl)p_objMainForm.pnlMainBody.Controls[0];
            ((TextBox)typeof(LogonUserControl).GetField("txtServerName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objLogon)).Text = p_strServer;
            ((TextBox)typeof(LogonUserControl).GetField("txtPassword", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objLogon)).Text = p_strPwd;
            // A failed logon is reported in a message box rather than by an exception, which is
            // why the logon theory waits for a message text.
            WizardTests.FindButton(objLogon, "Connect").PerformClick();
            return objLogon;
        }

        /// <summary>
        /// Logs on, takes both mailboxes and clicks Export (with the destination for PST files);
        /// gives the filter step once the run has ended.
        /// </summary>
        private FilterUsrCntrl Migrate(MainForm p_objMainForm, Alerts p_objAlerts, string p_strOption)
        {
            // The common name Mail01 matches the server folder made in the constructor. An unknown
            // name such as Mail99 fails, as the theory below shows.
            LogonUserControl objLogon = LogOn(p_objMainForm, p_strOption, "CN=Mail01/O=Acme", "notes");
            CheckedListBox objMailboxes = WizardTests.Find<CheckedListBox>(objLogon);
            // Each item shows the FullName followed by the MailFile with forward slashes and
            // without .nsf, in the order of names.nsf.
            Assert.Equal(new[] { "Anna Berg (mail/anna)", "Bert Carl (mail/bert)" }, objMailboxes.Items.Cast<string>());
            objMailboxes.SetItemChecked(0, true);
            objMailboxes.SetItemChecked(1, true);
            WizardTests.FindButton(objLogon, "Next  >").PerformClick();
            FilterUsrCntrl objFilter = (FilterUsrCntrl)p_objMainForm.pnlMainBody.Controls[0];
            // The queued folder answers the destination dialog that Export opens, so PST files
            // land in m_strDir.
            p_objAlerts.Folders.Enqueue(m_strDir);
            objFilter.exportBtn.PerformClick();
            Assert.DoesNotContain(p_objAlerts.Texts, s => s.EndsWith(" stayed open"));
            Assert.True(Ui.WaitFor(() => objFilter.m_objStatusReport != null && objFilter.m_objStatusReport.toolStripStatusLabel1.Text == "Complete.", 180));
            // Single requires exactly one Migration_*.xml in the startup folder; each Mailbox
            // element in it records a mail file with its final status.
            XmlDocument objDoc = new XmlDocument();
            objDoc.Load(Directory.GetFiles(Application.StartupPath, "Migration_*.xml").Single());
            Assert.Equal(new[] { "mail/anna:Done", "mail/bert:Done" }, objDoc.SelectNodes("//Mailbox").Cast<XmlNode>().Select(objNode => objNode.Attributes["Name"].Value + ":" + objNode.Attributes["Status"].Value));
            // The status report names each row by the mail file's last part, so the expected names
            // are anna and bert.
            Assert.Equal(new[] { "anna:Done", "bert:Done" }, objFilter.m_objStatusReport.m_objReportDataTable.Rows.Cast<System.Data.DataRow>().Select(objRow => objRow[0] + ":" + objRow["Status"]).OrderBy(s => s));
            return objFilter;
        }

        [Fact]
        public void DominoMailboxesBecomePstFiles()
        {
            using (Alerts objAlerts = new Alerts(DialogResult.OK))
            {
                MainForm objMainForm = new MainForm();
                Migrate(objMainForm, objAlerts, "Domino Server Mailbox(s) to MS Outlook PST File(s)");
                Assert.Equal("Domino mailbox(s) to MS Outlook PST file(s) Exported Successfully!!", objAlerts.Texts.Last());
                objMainForm.Dispose();
            }
            // Each PST file is named after its mail file, so anna.nsf gives anna.pst, in the
            // folder given to the destination dialog.
            Assert.Contains("Subject: Order", File.ReadAllText(Path.Combine(m_strDir, "anna.pst")));
            Assert.Contains("Subject: Ticket", File.ReadAllText(Path.Combine(m_strDir, "bert.pst")));
        }

        [Fact]
        public void DominoMailboxesGoIntoNewExchangeMailboxes()
        {
            try
            {
                using (Alerts objAlerts = new Alerts(DialogResult.OK))
                {
                    // The Exchange mode opens the Exchange details window during the run, and this
                    // handler fills it with the local directory's values.
                    objAlerts.Forms[typeof(ExchangeDtlsForm)] = objForm => DirectoryTests.EnterExchangeDetails(objForm, DirectoryTests.AdminPwd);
                    MainForm objMainForm = new MainForm();
                    Migrate(objMainForm, objAlerts, "Domino Server Mailbox(s) to Exchange Server Mailbox(s)");
                    Assert.Equal("Exported the Domino mailbox(s) to Exchange mailbox(s) successfully!! ", objAlerts.Texts.Last());
                    objMainForm.Dispose();
                }
                // The mailboxes, and so the directory users, are named anna and bert after the
                // mail files; this is why those two cn entries are deleted below.
                Assert.Contains("Subject: Order", File.ReadAllText(Path.Combine(m_strDir, "mailboxes", "anna.mbx")));
                Assert.Contains("Subject: Ticket", File.ReadAllText(Path.Combine(m_strDir, "mailboxes", "bert.mbx")));
            }
            finally
            {
                DirectoryTests.Ldap("ldapdelete", "cn=anna," + DirectoryTests.OUPath + " cn=bert," + DirectoryTests.OUPath);
            }
        }

        /// <summary>
        /// An interrupted Domino to PST run of 65 mailboxes resumes from the FilterData.lnf of an
        /// earlier version (password in clear); the file the program writes then keeps the password
        /// protected, and a later resume from it works as well.
        /// </summary>
        [Fact]
        public void AResumeTakesMoreThan64MailboxesAndTheSavedPasswordIsProtected()
        {
            // The filter settings file in the startup folder. Its presence when MainForm starts
            // leads to the resume that the Yes answer below accepts.
            string strFilterData = Path.Combine(Application.StartupPath, "FilterData.lnf");
            // Saved with BinaryFormatter with the password notes as plain text, so the later check
            // that notes is absent shows the program rewrote the file. All the date filters are
            // set to now.
            SerializeFilterObject objFilter = new SerializeFilterObject { b_isDemoVer = true, b_MailSelected = true, strMigrationOptionSel = "DominoToPst", strDestinationPath = m_strDir,
                strDominoServerName = "CN=Mail01/O=Acme", strDominoPassword = "notes", dt_Email_ReceivedOn_From = DateTime.Now, dt_Email_ReceivedOn_To = DateTime.Now,
                dt_Calendar_CreatedOn_From = DateTime.Now, dt_Calendar_CreatedOn_To = DateTime.Now, dt_ToDo_CreatedOn_From = DateTime.Now, dt_ToDo_CreatedOn_To = DateTime.Now };
            using (FileStream objStream = File.Create(strFilterData))
                new BinaryFormatter().Serialize(objStream, objFilter);
            // Two rounds, 65 pending mailboxes and then 1. The second round resumes from the
            // FilterData.lnf that the first round's run rewrote, not from the one written here.
            foreach (int iMailboxes in new[] { 65, 1 })
            {
                XmlDocument objDoc = new XmlDocument();
                objDoc.LoadXml("<Migrator/>");
                // The names carry the round's count, m65_0 to m65_64 and then m1_0, so the two
                // rounds' files never clash.
                for (int i = 0; i < iMailboxes; i++)
                {
                    WizardTests.WriteNsf(Path.Combine(m_strDir, "servers", "Mail01", "mail", "m" + iMailboxes + "_" + i + ".nsf"), "Mail " + i);
                    XmlElement objMailbox = objDoc.CreateElement("Mailbox");
                    objMailbox.SetAttribute("Name", "mail/m" + iMailboxes + "_" + i);
                    objMailbox.SetAttribute("Status", "Pending");
                    objDoc.DocumentElement.AppendChild(objMailbox);
                }
                // Every mailbox is listed as Pending, which gives the resume the list it works
                // through.
                objDoc.Save(Path.Combine(Application.StartupPath, "Migration.xml"));
                using (Alerts objAlerts = new Alerts(DialogResult.Yes))
                {
                    MainForm objMainForm = new MainForm();
                    objMainForm.Show();
                    // No wizard step is clicked: on the Yes answer the filter step appears at once
                    // and the run starts.
                    FilterUsrCntrl objFilterCtrl = (FilterUsrCntrl)objMainForm.pnlMainBody.Controls[0];
                    Assert.True(Ui.WaitFor(() => objFilterCtrl.m_objStatusReport != null && objFilterCtrl.m_objStatusReport.toolStripStatusLabel1.Text == "Complete.", 300));
                    Assert.Equal("Domino mailbox(s) to MS Outlook PST file(s) Exported Successfully!!", objAlerts.Texts.Last());
                    objMainForm.Dispose();
                }
                // Read as text, the rewritten binary file must not contain notes in readable form.
                Assert.DoesNotContain("notes", File.ReadAllText(strFilterData));
            }
            // 65 + 1 = 66 files; anna and bert were not in either resume list, and their names
            // would not match m*.pst anyway.
            Assert.Equal(66, Directory.GetFiles(m_strDir, "m*.pst").Length);
        }

        [Theory]
        [InlineData("CN=Mail01/O=Acme", "wrong", "the password is not the one in")]
        [InlineData("Mail99", "notes", "no folder for the server Mail99")]
        public void ALogonThatFailsShowsTheErrorAndStays(string p_strServer, string p_strPwd, string p_strError)
        {
            using (Alerts objAlerts = new Alerts(DialogResult.OK))
            {
                MainForm objMainForm = new MainForm();
                LogonUserControl objLogon = LogOn(objMainForm, "Domino Server Mailbox(s) to MS Outlook PST File(s)", p_strServer, p_strPwd);
                // The logon reports its error in one message box; WaitFor allows that message to
                // arrive after Connect returns.
                Assert.True(Ui.WaitFor(() => objAlerts.Texts.Count == 1));
                Assert.Contains(p_strError, objAlerts.Texts[0]);
                // After a failed logon no mailbox is listed, and the logon step stays in the
                // panel.
                Assert.Empty(WizardTests.Find<CheckedListBox>(objLogon).Items);
                Assert.Same(objLogon, objMainForm.pnlMainBody.Controls[0]);
                objMainForm.Dispose();
            }
        }
    }
}
