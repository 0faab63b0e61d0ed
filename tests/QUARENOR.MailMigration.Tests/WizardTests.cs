using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace QUARENOR.MailMigration.Tests
{
    public class WizardTests : IDisposable
    {
        private readonly string m_strDir = Path.Combine(Path.GetTempPath(), "wizard-" + Guid.NewGuid().ToString("N"));

        public WizardTests()
        {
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
            string strText = "";
            for (int i = 0; i < p_arrSubjects.Length; i++)
                strText += "[doc NoteID=" + (0x900 + i * 4).ToString("X") + " Created=2020-01-0" + (i + 1) + "T10:00:00]\nForm: text: Memo\nFrom: text: Jane Doe\nSendTo: text: john@acme.example\n"
                    + "Subject: text: " + p_arrSubjects[i] + "\nPostedDate: date: 2020-01-0" + (i + 1) + " 10:00:00\nDeliveredDate: date: 2020-01-0" + (i + 1) + " 10:00:00\nBody: richtext: Text of " + p_arrSubjects[i] + "\n";
            strText += "[view ($Inbox)]\n" + string.Join(" ", Enumerable.Range(0, p_arrSubjects.Length).Select(i => (0x900 + i * 4).ToString("X"))) + "\n";
            File.WriteAllText(p_strPath, strText);
            return p_strPath;
        }

        internal static Button FindButton(Control p_objRoot, string p_strText)
        {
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

        internal static T Find<T>(Control p_objRoot) where T : Control
        {
            foreach (Control objControl in p_objRoot.Controls)
            {
                T objFound = objControl as T ?? Find<T>(objControl);
                if (objFound != null)
                    return objFound;
            }
            return null;
        }

        internal static void ClickToolStrip(MainForm p_objMainForm, string p_strText)
        {
            foreach (ToolStrip objStrip in p_objMainForm.Controls.OfType<Control>().SelectMany(objControl => new[] { objControl }.Concat(objControl.Controls.OfType<Control>())).OfType<ToolStrip>())
                foreach (ToolStripItem objItem in objStrip.Items)
                    if (objItem.Text == p_strText)
                        objItem.PerformClick();
        }

        [Fact]
        public void TwoNsfFilesBecomeTwoPstFilesAndTheReportsAreKept()
        {
            string strDest = Path.Combine(m_strDir, "dest");
            Directory.CreateDirectory(strDest);
            WriteNsf(Path.Combine(m_strDir, "sales", "anna.nsf"), "Offer", "Order");
            WriteNsf(Path.Combine(m_strDir, "support", "bert.nsf"), "Ticket");
            using (Alerts objAlerts = new Alerts(DialogResult.OK))
            {
                MainForm objMainForm = new MainForm();
                objMainForm.Show();
                ClickToolStrip(objMainForm, "Migration");
                FindButton(objMainForm.pnlMainBody, "Next  >").PerformClick();
                BulkMigrationUsrCntrl objBulk = (BulkMigrationUsrCntrl)objMainForm.pnlMainBody.Controls[0];
                DataGridView objGrid = Find<DataGridView>(objBulk);
                objAlerts.Folders.Enqueue(Path.Combine(m_strDir, "sales"));
                FindButton(objBulk, "Add Folder").PerformClick();
                objAlerts.Folders.Enqueue(Path.Combine(m_strDir, "support"));
                FindButton(objBulk, "Add Folder").PerformClick();
                objGrid.Rows[1].Cells[2].Value = "Folder";
                FindButton(objBulk, "Next  >").PerformClick();

                FilterUsrCntrl objFilter = (FilterUsrCntrl)objMainForm.pnlMainBody.Controls[0];
                objAlerts.Folders.Enqueue(strDest);
                objFilter.exportBtn.PerformClick();
                StatusReport objStatus = objFilter.m_objStatusReport;
                Assert.True(Ui.WaitFor(() => objStatus.btnOk.Enabled && objAlerts.Texts.Count > 0));

                Assert.Equal("Exported NSF File(s) successfully!!", objAlerts.Texts.Last());
                Assert.True(File.Exists(Path.Combine(strDest, "anna.pst")));
                Assert.True(File.Exists(Path.Combine(strDest, "support", "bert.pst")));
                Assert.Equal(new[] { "anna:2", "bert:1" }, objStatus.grdvwComplete.Rows.Cast<DataGridViewRow>()
                    .Select(objRow => objRow.Cells[0].Value + ":" + objRow.Cells[1].Value).OrderBy(s => s));
                objStatus.btnOk.PerformClick();
                Assert.True(Ui.WaitFor(() => objMainForm.IsDisposed));
            }
            DataSet objReport = new DataSet();
            objReport.ReadXml(Path.Combine(Application.StartupPath, "MigrationReport.xml"));
            Assert.Equal(new[] { "Done", "Done" }, objReport.Tables[0].Rows.Cast<DataRow>().Select(objRow => objRow["Status"]));
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "CurrMigrationReport.xml")));
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "RetainDates.xml")));
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "Migration.xml")));
        }
    }
}
