/*
 * Step 2 of the Domino server modes, shown in MainForm's pnlMainBody. Connect opens a Notes
 * session with the entered password and walks the ($People) view of the server's names.nsf. Next
 * passes the filter step the server name and password of the last complete listing, together with
 * the step 1 job details. Previous rebuilds step 1 with the same mode selected.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using log4net;
using SysTools.Gadgets;
using Domino;

namespace QUARENOR.MailMigration
{
    /// <summary>
    /// Step 2 of the Domino options: logs on to the Domino server, lists the mailboxes of its
    /// Domino Directory (names.nsf, the ($People) view's MailFile items) and writes the chosen
    /// ones into Migration.xml as Pending before the filter step.
    /// </summary>
    public class LogonUserControl : UserControl
    {
        #region Private Declaration
        private MainForm m_objMainForm;
        private string m_strOptionSelected;
        private bool m_bIsDemoVersion;
        private string m_strServerName;
        private string m_strPassword;
        private TextBox txtServerName, txtPassword;
        private CheckedListBox chkLstMailboxes;
        #endregion

        #region Public Declaration
        /// <summary>
        /// The job details of step 1, handed on to the filter step.
        /// </summary>
        public OptionsUsrCntrlDetails m_objOptionUsrCntrlDtls;
        public static ILog m_objLogFile = LogManager.GetLogger("LogonUserControl class");
        #endregion

        #region Constructor
        public LogonUserControl(MainForm p_objMainForm, string p_strMode, bool p_bIsDemo)
        {
            m_objMainForm = p_objMainForm;
            m_strOptionSelected = p_strMode;
            m_bIsDemoVersion = p_bIsDemo;
            InitializeComponent();
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Logs on with the server name and password and lists the server's mailboxes as
        /// "Full Name (mail file)"; the mail file is kept relative to the server's data folder,
        /// with "/" and without ".nsf".
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            ConnectingToDomino objConnect = new ConnectingToDomino();
            try
            {
                objConnect.Show();
                // Lets the connecting window paint before the Notes calls below block the UI
                // thread.
                Application.DoEvents();
                // Cleared first so that a second Connect doesn't append duplicates.
                chkLstMailboxes.Items.Clear();
                NotesSession objSession = new NotesSession();
                objSession.Initialize(txtPassword.Text);
                NotesDatabase objNames = objSession.GetDatabase(txtServerName.Text, "names.nsf", false);
                NotesView objPeople = objNames.GetView("($People)");
                // Walks the view in its own order until GetNextDocument returns null.
                for (NotesDocument objPerson = objPeople.GetFirstDocument(); objPerson != null; objPerson = objPeople.GetNextDocument(objPerson))
                {
                    string strMailFile = ((object[])objPerson.GetItemValue("MailFile"))[0].ToString().Replace('\\', '/');
                    // For a MailFile of mail\auser.nsf, the backslash has already become a slash,
                    // and the extension check, made in lower case, cuts the last four characters,
                    // leaving mail/auser.
                    if (strMailFile.ToLower().EndsWith(".nsf"))
                        strMailFile = strMailFile.Substring(0, strMailFile.Length - 4);
                    // People with an empty MailFile are left out; the rest are listed as "A User
                    // (mail/auser)", the form btnNext_Click parses back.
                    if (strMailFile != "")
                        chkLstMailboxes.Items.Add(((object[])objPerson.GetItemValue("FullName"))[0] + " (" + strMailFile + ")");
                }
                // Stored only after the whole listing succeeds, so a failed Connect keeps the
                // values from the previous one.
                m_strServerName = txtServerName.Text;
                m_strPassword = txtPassword.Text;
                objConnect.Close();
            }
            catch (Exception ex)
            {
                // Closing here as well keeps the connecting window from staying open over the
                // alert.
                objConnect.Close();
                m_objLogFile.Error("LogonUserControl class -> btnConnect_Click() : " + ex.Message);
                Util.ShowAlert("QUARENOR", MessageClass.strAppTitle, "Unable to connect to the Domino server : " + ex.Message, Choice.OK, IconType.Warning);
            }
        }

        /// <summary>
        /// Writes the chosen mailboxes into Migration.xml, each with Status Pending as its second
        /// attribute, and opens the filter step.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkLstMailboxes.CheckedItems.Count == 0)
                {
                    Util.ShowAlert("QUARENOR", MessageClass.strAppTitle, "Please select Mailbox for Conversion.", Choice.OK, IconType.Info);
                    return;
                }
                // A new document is built each time, so Migration.xml is overwritten with just
                // this selection.
                XmlDocument objDoc = new XmlDocument();
                XmlElement objRoot = objDoc.CreateElement("Migrator");
                objDoc.AppendChild(objRoot);
                foreach (string strItem in chkLstMailboxes.CheckedItems)
                {
                    XmlElement objMailbox = objDoc.CreateElement("Mailbox");
                    // Takes the text after the last " (" and drops the closing parenthesis. For
                    // example, "A User (mail/auser)" gives mail/auser, even when the full name
                    // itself contains parentheses.
                    objMailbox.SetAttribute("Name", strItem.Substring(strItem.LastIndexOf(" (") + 2).TrimEnd(')'));
                    objMailbox.SetAttribute("Status", "Pending");
                    objRoot.AppendChild(objMailbox);
                }
                objDoc.Save(Path.Combine(Application.StartupPath, "Migration.xml"));
                // The filter step gets the stored server name and password, not the current text
                // box contents.
                FilterUsrCntrl objFilterCtrl = new FilterUsrCntrl(m_strServerName, m_strPassword, m_bIsDemoVersion, m_strOptionSelected, m_objMainForm);
                objFilterCtrl.m_objOptionUsrCntrlDtls = m_objOptionUsrCntrlDtls;
                objFilterCtrl.Dock = DockStyle.Fill;
                m_objMainForm.pnlMainBody.Controls.Clear();
                m_objMainForm.pnlMainBody.Controls.Add(objFilterCtrl);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> btnNext_Click() : " + ex.Message);
                m_objLogFile.Error("Stack Strace : " + ex.StackTrace);
            }
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // Reloads step 1's help text and passes the mode, so its option is checked again.
            m_objMainForm.cheatControl.UpdateHelpPanel(Application.StartupPath + @"\XML\OptionControl.xml");
            OptionUsrControls objOptionCtrl = new OptionUsrControls(m_objMainForm, m_bIsDemoVersion, m_strOptionSelected);
            objOptionCtrl.Dock = DockStyle.Fill;
            m_objMainForm.pnlMainBody.Controls.Clear();
            m_objMainForm.pnlMainBody.Controls.Add(objOptionCtrl);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_objMainForm.Close();
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// The Connect button sits in the logon group box. Previous, Next and Cancel are
        /// right-anchored in the bottom panel 121 pixels apart, at x 437, 558 and 679.
        /// </summary>
        private void InitializeComponent()
        {
            Font objBold = new Font("Verdana", 8.25F, FontStyle.Bold);
            Size = new Size(807, 489);
            Panel pnlFirst = new Panel();
            Label lblStep = new Label();
            GroupBox gbxLogon = new GroupBox();
            Panel pnlThird = new Panel();
            txtServerName = new TextBox();
            txtPassword = new TextBox();
            chkLstMailboxes = new CheckedListBox();
            pnlFirst.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.sectionheader;
            pnlFirst.Dock = DockStyle.Top;
            pnlFirst.Height = 22;
            lblStep.AutoSize = true;
            lblStep.Font = objBold;
            lblStep.ForeColor = Color.White;
            lblStep.Location = new Point(5, 4);
            lblStep.Text = "Step 2: Log on to the Domino Server and select Mailbox(s)";
            pnlFirst.Controls.Add(lblStep);
            gbxLogon.Dock = DockStyle.Top;
            gbxLogon.Font = objBold;
            gbxLogon.ForeColor = Color.MidnightBlue;
            gbxLogon.Height = 95;
            gbxLogon.Text = "Domino Server";
            string[] arrLabels = { "Server Name", "Password" };
            TextBox[] arrBoxes = { txtServerName, txtPassword };
            for (int i = 0; i < arrLabels.Length; i++)
            {
                Label lblField = new Label();
                lblField.Font = new Font("Verdana", 8.25F);
                lblField.ForeColor = Color.Black;
                lblField.Location = new Point(20, 27 + i * 29);
                lblField.Size = new Size(120, 18);
                lblField.Text = arrLabels[i];
                arrBoxes[i].Font = new Font("Verdana", 8.25F);
                arrBoxes[i].Location = new Point(150, 24 + i * 29);
                arrBoxes[i].Size = new Size(300, 21);
                gbxLogon.Controls.Add(lblField);
                gbxLogon.Controls.Add(arrBoxes[i]);
            }
            txtPassword.PasswordChar = '*';
            chkLstMailboxes.CheckOnClick = true;
            chkLstMailboxes.Dock = DockStyle.Fill;
            chkLstMailboxes.Name = "chkLstMailboxes";
            pnlThird.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.btnBack;
            pnlThird.BackgroundImageLayout = ImageLayout.Stretch;
            pnlThird.Dock = DockStyle.Bottom;
            pnlThird.Size = new Size(807, 49);
            string[] arrTexts = { "Connect", " < Previous", "Next  >", "Cancel" };
            EventHandler[] arrHandlers = { btnConnect_Click, btnPrevious_Click, btnNext_Click, btnCancel_Click };
            for (int i = 0; i < arrTexts.Length; i++)
            {
                Button objButton = new Button();
                objButton.BackColor = Color.White;
                objButton.Font = objBold;
                objButton.ForeColor = Color.MidnightBlue;
                objButton.Size = new Size(115, 29);
                objButton.Text = arrTexts[i];
                objButton.Click += arrHandlers[i];
                if (i == 0)
                {
                    objButton.Location = new Point(470, 38);
                    gbxLogon.Controls.Add(objButton);
                }
                else
                {
                    objButton.Anchor = AnchorStyles.Right;
                    objButton.Location = new Point(437 + (i - 1) * 121, 11);
                    pnlThird.Controls.Add(objButton);
                }
            }
            BackColor = Color.White;
            Font = new Font("Verdana", 8.25F);
            Name = "LogonUserControl";
            Controls.Add(chkLstMailboxes);
            Controls.Add(gbxLogon);
            Controls.Add(pnlThird);
            Controls.Add(pnlFirst);
        }
        #endregion
    }
}
