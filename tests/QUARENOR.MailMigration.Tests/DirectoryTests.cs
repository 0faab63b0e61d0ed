using System;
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
        public static readonly string AdminPwd = Environment.GetEnvironmentVariable("LDAP_ADMIN_PW") ?? "secret";
        public const string Admin = "cn=admin,dc=quarenor,dc=local", OUPath = "ou=Users,dc=quarenor,dc=local";

        [Fact]
        public void CreatedUserIsFoundByItsAccountNameWithItsMailboxAttributes()
        {
            ExchangeInfoClass objExchInfo = new ExchangeInfoClass();
            objExchInfo.m_strUserName = Admin;
            objExchInfo.m_strPassword = AdminPwd;
            objExchInfo.m_strDomainName = Domain;
            objExchInfo.m_strUserOUPath = OUPath;
            objExchInfo.m_strHomeMDBPath = "CN=Mailbox Store (EXCH01),CN=First Storage Group,CN=InformationStore,CN=EXCH01";
            objExchInfo.m_strHomeMTAPath = "CN=Microsoft MTA,CN=EXCH01";
            objExchInfo.m_strExchHomeServerName = "/o=QUARENOR/ou=First Administrative Group/cn=Configuration/cn=Servers/cn=EXCH01";
            try
            {
                new BulkNSFManager().createUserInExchangeServer(objExchInfo, "jdoe");

                string strEntry = Ldap("ldapsearch", "-LLL -o ldif-wrap=no -b " + OUPath + " (&(objectClass=user)(sAMAccountName=jdoe))");
                Assert.Contains("dn: cn=jdoe," + OUPath + "\n", strEntry);
                Assert.Contains("\nlegacyExchangeDN: /o=QUARENOR/ou=First Administrative Group/cn=Recipients/cn=jdoe\n", strEntry);
                Assert.Contains("\nhomeMDB: " + objExchInfo.m_strHomeMDBPath + "\n", strEntry);
                Assert.Contains("\nhomeMTA: " + objExchInfo.m_strHomeMTAPath + "\n", strEntry);
                Assert.Contains("\nmsExchHomeServerName: " + objExchInfo.m_strExchHomeServerName + "\n", strEntry);
                Assert.Contains("\nuserPrincipalName: jdoe@quarenor.local\n", strEntry);
            }
            finally
            {
                Ldap("ldapdelete", "cn=jdoe," + OUPath);
            }
        }

        /// <summary>
        /// Runs an OpenLDAP client against the directory as its administrator; gives its output.
        /// </summary>
        private static string Ldap(string p_strTool, string p_strArgs)
        {
            System.Diagnostics.ProcessStartInfo objStart = new System.Diagnostics.ProcessStartInfo(p_strTool,
                "-x -H ldap://" + Domain + "/ -D " + Admin + " -w " + AdminPwd + " " + p_strArgs);
            objStart.UseShellExecute = false;
            objStart.RedirectStandardOutput = true;
            using (System.Diagnostics.Process objProcess = System.Diagnostics.Process.Start(objStart))
            {
                string strOutput = objProcess.StandardOutput.ReadToEnd();
                objProcess.WaitForExit();
                return strOutput;
            }
        }

        [Theory]
        [InlineData("wrong password", false)]
        [InlineData(null, true)]
        public void ExchangeDetailsOkBindsToTheDomainAndStaysOpenOnAWrongPassword(string p_strPwd, bool p_bSuccess)
        {
            ExchangeDtlsForm objForm = new ExchangeDtlsForm();
            objForm.Show();
            string[] arrValues = { "EXCH01", Domain, Admin, p_strPwd ?? AdminPwd, OUPath, "Mailbox Store (EXCH01)" };
            string[] arrBoxes = { "txtServerName", "txtDomainName", "txtUserName", "txtPwd", "txtOUPath", "txtMailStore" };
            for (int i = 0; i < arrBoxes.Length; i++)
                ((TextBox)typeof(ExchangeDtlsForm).GetField(arrBoxes[i], BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objForm)).Text = arrValues[i];
            objForm.m_strHomeMDBPath = "CN=Mailbox Store (EXCH01)";
            using (Alerts objAlerts = new Alerts(DialogResult.OK))
            {
                ((Button)typeof(ExchangeDtlsForm).GetField("btnOk", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objForm)).PerformClick();

                Assert.Equal(p_bSuccess, objForm.m_bIsSuccessfull);
                Assert.Equal(p_bSuccess, objForm.IsDisposed);
                Assert.Equal(p_bSuccess ? 0 : 1, objAlerts.Texts.Count);
                Assert.Equal(p_bSuccess ? Domain : null, objForm.m_strDomainName);
            }
            objForm.Dispose();
        }
    }
}
