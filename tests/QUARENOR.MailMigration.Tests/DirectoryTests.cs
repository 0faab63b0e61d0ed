/*
 * Exercises the program's directory work against an LDAP server reached through the LDAP_PORT and
 * LDAP_ADMIN_PW environment variables. It covers creating a mailbox user and looking it up again,
 * the whole NSF to Exchange wizard, and the bind made by the Exchange details window. Ldap runs
 * the OpenLDAP command-line clients bound as Admin, both to read back entries the program made and
 * to add or delete entries around a test. EnterExchangeDetails fills ExchangeDtlsForm's private
 * text boxes by reflection and clicks OK. DominoTests reuses both helpers and the shared Domain,
 * Admin, AdminPwd and OUPath, and the tests that add entries delete them in finally blocks.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace QUARENOR.MailMigration.Tests
{
    /// <summary>
    /// The directory (Active Directory) is the local slapd of stubs/ldap that test.sh starts, on
    /// LDAP_PORT with the administrator's password LDAP_ADMIN_PW.
    /// </summary>
    public class DirectoryTests
    {
        public static readonly string Domain = "localhost:" + (Environment.GetEnvironmentVariable("LDAP_PORT") ?? "3890");
        /// <summary>
        /// With LDAP_ADMIN_PW unset this fixed fallback is used, and it must then be the directory
        /// administrator's real password or every bind below fails.
        /// </summary>
        public static readonly string AdminPwd = Environment.GetEnvironmentVariable("LDAP_ADMIN_PW") ?? "secret";
        /// <summary>
        /// Admin is a full DN, used as the bind name both by Ldap's -D and by the program itself.
        /// Every user the tests create or delete sits directly under OUPath.
        /// </summary>
        public const string Admin = "cn=admin,dc=quarenor,dc=local", OUPath = "ou=Users,dc=quarenor,dc=local";

        /// <summary>
        /// Calls createUserInExchangeServer directly and reads the new entry back with ldapsearch.
        /// It then checks the lookup that the converter makes through its private
        /// searchUserDomainQuery.
        /// </summary>
        [Fact]
        public void CreatedUserIsFoundByItsAccountNameWithItsMailboxAttributes()
        {
            // Only the fields that user creation reads are set. The three mailbox paths must reach
            // the entry unchanged, as the exact homeMDB, homeMTA and msExchHomeServerName checks
            // below require.
            ExchangeInfoClass objExchInfo = new ExchangeInfoClass();
            objExchInfo.m_strUserName = Admin;
            objExchInfo.m_strPassword = AdminPwd;
            objExchInfo.m_strDomainName = Domain;
            objExchInfo.m_strUserOUPath = OUPath;
            objExchInfo.m_strHomeMDBPath = "CN=Mailbox Store (EXCH01),CN=First Storage Group,CN=InformationStore,CN=EXCH01";
            objExchInfo.m_strHomeMTAPath = "CN=Microsoft MTA,CN=EXCH01";
            // The expected legacyExchangeDN below keeps this path's part before /cn=Configuration
            // and appends /cn=Recipients/cn=jdoe.
            objExchInfo.m_strExchHomeServerName = "/o=QUARENOR/ou=First Administrative Group/cn=Configuration/cn=Servers/cn=EXCH01";
            try
            {
                // Creates cn=jdoe under OUPath; if this throws, the finally block still attempts
                // the delete.
                new BulkNSFManager().createUserInExchangeServer(objExchInfo, "jdoe");

                // -LLL drops comments and the version line, and -o ldif-wrap=no keeps each
                // attribute on one line, so whole values can be matched between newlines. The
                // filter holds no spaces, so it survives the space-split argument string as a
                // single argument.
                string strEntry = Ldap("ldapsearch", "-LLL -o ldif-wrap=no -b " + OUPath + " (&(objectClass=user)(sAMAccountName=jdoe))");
                // The surrounding newlines make each check match a complete attribute line rather
                // than the prefix of a longer value.
                Assert.Contains("dn: cn=jdoe," + OUPath + "\n", strEntry);
                Assert.Contains("\nlegacyExchangeDN: /o=QUARENOR/ou=First Administrative Group/cn=Recipients/cn=jdoe\n", strEntry);
                Assert.Contains("\nhomeMDB: " + objExchInfo.m_strHomeMDBPath + "\n", strEntry);
                Assert.Contains("\nhomeMTA: " + objExchInfo.m_strHomeMTAPath + "\n", strEntry);
                Assert.Contains("\nmsExchHomeServerName: " + objExchInfo.m_strExchHomeServerName + "\n", strEntry);
                // The expected UPN suffix matches the dc parts of OUPath (dc=quarenor,dc=local).
                Assert.Contains("\nuserPrincipalName: jdoe@quarenor.local\n", strEntry);

                // The converter's look-up, as logOnToExchMailBox makes it: found, and not found.
                NsfToPstConversion objConversion = new NsfToPstConversion(null);
                // Each entry is name=value. Split('=')[0] gives the field name, while Substring
                // after the first '=' keeps any later '=' in the value; for example
                // m_strExchUserName=cn=admin,dc=quarenor,dc=local yields the whole DN
                // cn=admin,dc=quarenor,dc=local.
                foreach (string strField in new[] { "m_strDomainName=" + Domain, "m_strExchUserName=" + Admin, "m_strExchPassword=" + AdminPwd })
                    typeof(NsfToPstConversion).GetField(strField.Split('=')[0], BindingFlags.NonPublic | BindingFlags.Instance).SetValue(objConversion, strField.Substring(strField.IndexOf('=') + 1));
                // The method is private, so it is reached by reflection. Its third parameter is
                // written back by Invoke into arrArgs[2], which is how the found DN is read.
                MethodInfo objSearch = typeof(NsfToPstConversion).GetMethod("searchUserDomainQuery", BindingFlags.NonPublic | BindingFlags.Instance);
                object[] arrArgs = { OUPath, "jdoe", null };
                // In the found case the call returns true and the third argument holds the entry's
                // legacyExchangeDN.
                Assert.True((bool)objSearch.Invoke(objConversion, arrArgs));
                Assert.Equal("/o=QUARENOR/ou=First Administrative Group/cn=Recipients/cn=jdoe", arrArgs[2]);
                // A fresh array is used because the previous call wrote its result into
                // arrArgs[2].
                arrArgs = new object[] { OUPath, "nobody", null };
                Assert.False((bool)objSearch.Invoke(objConversion, arrArgs));
                // When no entry is found, the third argument stays null.
                Assert.Null(arrArgs[2]);
            }
            finally
            {
                // Runs even after a failed assertion, so cn=jdoe is gone before the next run
                // creates it again.
                Ldap("ldapdelete", "cn=jdoe," + OUPath);
            }
        }

        /// <summary>
        /// Runs an OpenLDAP client against the directory as its administrator; gives its output.
        /// </summary>
        internal static string Ldap(string p_strTool, string p_strArgs)
        {
            // All arguments travel in one string that is split at spaces, so no single argument
            // may contain a space. -x selects a simple bind, -H gives the URL built from Domain,
            // and -D and -w give the admin's DN and password. ldapdelete accepts several DNs
            // separated by spaces, which the cleanups rely on.
            System.Diagnostics.ProcessStartInfo objStart = new System.Diagnostics.ProcessStartInfo(p_strTool,
                "-x -H ldap://" + Domain + "/ -D " + Admin + " -w " + AdminPwd + " " + p_strArgs);
            objStart.UseShellExecute = false;
            objStart.RedirectStandardOutput = true;
            // Only standard output is redirected and returned; standard error is left alone.
            using (System.Diagnostics.Process objProcess = System.Diagnostics.Process.Start(objStart))
            {
                // All output is read before WaitForExit, so the child cannot block on a full pipe
                // while the test waits for it to exit.
                string strOutput = objProcess.StandardOutput.ReadToEnd();
                objProcess.WaitForExit();
                return strOutput;
            }
        }

        /// <summary>
        /// Enters this machine's directory in the Exchange details, with the mailbox store's paths
        /// as MaiboxDtlsFrm gives them, and clicks OK.
        /// </summary>
        internal static void EnterExchangeDetails(Form p_objForm, string p_strPwd)
        {
            // The cast throws InvalidCastException if the method is handed any other form.
            ExchangeDtlsForm objForm = (ExchangeDtlsForm)p_objForm;
            // arrValues and arrBoxes are parallel arrays: the i-th value goes into the i-th text
            // box, so both must keep the same order and length.
            string[] arrValues = { "EXCH01", Domain, Admin, p_strPwd, OUPath, "Mailbox Store (EXCH01)" };
            string[] arrBoxes = { "txtServerName", "txtDomainName", "txtUserName", "txtPwd", "txtOUPath", "txtMailStore" };
            for (int i = 0; i < arrBoxes.Length; i++)
                ((TextBox)typeof(ExchangeDtlsForm).GetField(arrBoxes[i], BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objForm)).Text = arrValues[i];
            // The store paths are set straight on the form's public fields. They are the same
            // values as in the first test, so users created through the wizard get the same
            // mailbox attributes.
            objForm.m_strHomeMDBPath = "CN=Mailbox Store (EXCH01),CN=First Storage Group,CN=InformationStore,CN=EXCH01";
            objForm.m_strHomeMTAPath = "CN=Microsoft MTA,CN=EXCH01";
            objForm.m_strExchHomeServerName = "/o=QUARENOR/ou=First Administrative Group/cn=Configuration/cn=Servers/cn=EXCH01";
            ((Button)typeof(ExchangeDtlsForm).GetField("btnOk", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objForm)).PerformClick();
        }

        /// <summary>
        /// NSF to Exchange through the wizard: the Exchange details, a user per mailbox in the
        /// directory, each NSF's items in its mailbox, both Done; a file whose account exists without a
        /// mailbox is marked Error.
        /// </summary>
        [Fact]
        public void TwoNsfFilesGoIntoTwoNewExchangeMailboxes()
        {
            // A new folder under the temp directory is made for each run. EXCHANGE_MAILBOX_DIR
            // points at its mailboxes subfolder, where the final checks read anna.b.mbx and
            // bert.mbx.
            string strDir = Path.Combine(Path.GetTempPath(), "exch-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("EXCHANGE_MAILBOX_DIR", Path.Combine(strDir, "mailboxes"));
            // Each file's name becomes the proposed account name, which the wizard's grid lets the
            // user edit.
            WizardTests.WriteNsf(Path.Combine(strDir, "nsf", "anna.nsf"), "Offer", "Order");
            WizardTests.WriteNsf(Path.Combine(strDir, "nsf", "bert.nsf"), "Ticket");
            WizardTests.WriteNsf(Path.Combine(strDir, "nsf", "carl.nsf"), "Invoice");
            // carl's account exists beforehand with no mailbox attributes; this is the case the
            // run must mark Error.
            File.WriteAllText(Path.Combine(strDir, "carl.ldif"), "dn: cn=carl," + OUPath + "\nobjectClass: user\ncn: carl\nsn: carl\nsAMAccountName: carl\n");
            Ldap("ldapadd", "-f " + Path.Combine(strDir, "carl.ldif"));
            Ui.CleanStartupFolder();
            try
            {
                // Alerts is created with DialogResult.OK as its answer. Its Forms entry runs
                // EnterExchangeDetails with the admin password whenever an ExchangeDtlsForm
                // appears during the run.
                using (Alerts objAlerts = new Alerts(DialogResult.OK))
                {
                    objAlerts.Forms[typeof(ExchangeDtlsForm)] = objForm => EnterExchangeDetails(objForm, AdminPwd);
                    MainForm objMainForm = new MainForm();
                    objMainForm.Show();
                    WizardTests.ClickToolStrip(objMainForm, "Migration");
                    WizardTests.Find<RadioButton>(objMainForm.pnlMainBody, null, "NSF File(s) to Exchange Server Mailbox(s)").Checked = true;
                    WizardTests.FindButton(objMainForm.pnlMainBody, "Next  >").PerformClick();
                    // The queued path answers the folder dialog that Add Folder opens.
                    objAlerts.Folders.Enqueue(Path.Combine(strDir, "nsf"));
                    WizardTests.FindButton(objMainForm.pnlMainBody, "Add Folder").PerformClick();
                    // Renames anna's account to anna.b in the grid's second column, so the user
                    // and mailbox must be created under the edited name. Single fails if the
                    // folder produced no anna row or more than one.
                    WizardTests.Find<DataGridView>(objMainForm.pnlMainBody).Rows.Cast<DataGridViewRow>().Single(objRow => objRow.Cells[1].Value.Equals("anna")).Cells[1].Value = "anna.b";
                    WizardTests.FindButton(objMainForm.pnlMainBody, "Next  >").PerformClick();
                    FilterUsrCntrl objFilter = (FilterUsrCntrl)objMainForm.pnlMainBody.Controls[0];
                    objFilter.exportBtn.PerformClick();
                    // The export must not have left any dialog that Alerts reports as still open.
                    Assert.DoesNotContain(objAlerts.Texts, s => s.EndsWith(" stayed open"));
                    // The run continues in the background; the status report's label reading
                    // Complete. marks its end, with 180 as the WaitFor limit.
                    Assert.True(Ui.WaitFor(() => objFilter.m_objStatusReport != null && objFilter.m_objStatusReport.toolStripStatusLabel1.Text == "Complete.", 180));

                    // The last message lists failed files, because carl has an account but no
                    // mailbox.
                    Assert.Equal("Unable to export the below NSF File(s).", objAlerts.Texts.Last());
                    // Column 0 holds the account name, anna.b after the rename. The rows are
                    // sorted before comparing, so the order in which they were added does not
                    // matter.
                    Assert.Equal(new[] { "anna.b Done", "bert Done", "carl Error" }, objFilter.m_objStatusReport.m_objReportDataTable.Rows.Cast<DataRow>()
                        .Select(objRow => objRow[0] + " " + objRow["Status"]).OrderBy(s => s));
                    objMainForm.Dispose();
                }
                // anna.b's legacyExchangeDN follows the same derivation as in the first test,
                // showing the user was made under the edited name.
                Assert.Contains("\nlegacyExchangeDN: /o=QUARENOR/ou=First Administrative Group/cn=Recipients/cn=anna.b\n", Ldap("ldapsearch", "-LLL -o ldif-wrap=no -b " + OUPath + " (sAMAccountName=anna.b)"));
                // Both of anna's NSF items, Offer and Order, must end up in the one mailbox file.
                string strMailbox = File.ReadAllText(Path.Combine(strDir, "mailboxes", "anna.b.mbx"));
                Assert.Contains("Subject: Offer", strMailbox);
                Assert.Contains("Subject: Order", strMailbox);
                Assert.Contains("Subject: Ticket", File.ReadAllText(Path.Combine(strDir, "mailboxes", "bert.mbx")));
            }
            finally
            {
                // Cleared so that later tests in the same process do not write into the deleted
                // folder.
                Environment.SetEnvironmentVariable("EXCHANGE_MAILBOX_DIR", null);
                // The three DNs reach ldapdelete as separate arguments, because the argument
                // string is split at spaces.
                Ldap("ldapdelete", "cn=anna.b," + OUPath + " cn=bert," + OUPath + " cn=carl," + OUPath);
                Directory.Delete(strDir, true);
                Ui.CleanStartupFolder();
            }
        }

        /// <summary>
        /// Null stands for AdminPwd here, since InlineData accepts only constants and AdminPwd is a
        /// static readonly field.
        /// </summary>
        [Theory]
        [InlineData("wrong password", false)]
        [InlineData(null, true)]
        public void ExchangeDetailsOkBindsToTheDomainAndStaysOpenOnAWrongPassword(string p_strPwd, bool p_bSuccess)
        {
            ExchangeDtlsForm objForm = new ExchangeDtlsForm();
            objForm.Show();
            using (Alerts objAlerts = new Alerts(DialogResult.OK))
            {
                EnterExchangeDetails(objForm, p_strPwd ?? AdminPwd);

                // OK binds to Domain with the given credentials. On success it sets
                // m_bIsSuccessfull, disposes the window and shows no message. On a failed bind it
                // shows one message, leaves the window open and leaves m_strDomainName null.
                Assert.Equal(p_bSuccess, objForm.m_bIsSuccessfull);
                Assert.Equal(p_bSuccess, objForm.IsDisposed);
                Assert.Equal(p_bSuccess ? 0 : 1, objAlerts.Texts.Count);
                Assert.Equal(p_bSuccess ? Domain : null, objForm.m_strDomainName);
            }
            objForm.Dispose();
        }
    }
}
