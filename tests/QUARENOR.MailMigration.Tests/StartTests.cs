/*
 * Runs the program's real entry point through reflection and, once the message loop first goes
 * idle, reads the newest main form's title and body, sets its cancel flag and closes it; both
 * values are asserted after the Main call returns.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace QUARENOR.MailMigration.Tests
{
    public class StartTests
    {
        [Fact]
        public void ProgramMainShowsTheDashboardAndTheDemoTitle()
        {
            string strTitle = null;
            Control objBody = null;
            EventHandler objOnIdle = null;
            objOnIdle = delegate
            {
                // Unsubscribing first keeps the handler from running again on later idle events
                // while the form closes.
                Application.Idle -= objOnIdle;
                MainForm objMainForm = Application.OpenForms.OfType<MainForm>().Last();
                strTitle = objMainForm.Text;
                objBody = objMainForm.pnlMainBody.Controls[0];
                objMainForm.m_bIsCancel = true;
                objMainForm.Close();
            };
            Application.Idle += objOnIdle;
            typeof(MainForm).Assembly.GetType("QUARENOR.MailMigration.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

            Assert.EndsWith("- Demo Version", strTitle);
            Assert.IsType<DashboardCntrl>(objBody);
        }
    }
}
