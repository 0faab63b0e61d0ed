/*
 * Step 1 of the migration wizard: four radio buttons choose the migration mode, and four text
 * boxes take the job details. The radio buttons and m_arrModes share one index, so the constructor
 * checks the button of the mode passed in, and Next reads the mode back from the checked button.
 * Next packs the job details into an OptionsUsrCntrlDetails and puts the step for that mode into
 * MainForm's pnlMainBody: BulkMigrationUsrCntrl for the NSF modes, LogonUserControl for the Domino
 * modes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;

namespace QUARENOR.MailMigration
{
    /// <summary>
    /// Step 1 of the migration wizard: the migration option and the job details. Next opens the
    /// file step for the NSF options and the Domino logon for the server options.
    /// </summary>
    public class OptionUsrControls : UserControl
    {
        #region Private Declaration
        private MainForm m_objMainForm;
        private bool m_bIsDemoVersion;
        private RadioButton[] m_arrOptions;
        /// <summary>
        /// Must stay in the order of the radio button texts in InitializeComponent, since both are
        /// indexed alike.
        /// </summary>
        private string[] m_arrModes = { "NsfToPst", "NsfToExchange", "DominoToPst", "DominoToExchange" };
        private TextBox txtJobName, txtDescription, txtMigratedBy, txtEmailId;
        #endregion

        public static ILog m_objLogFile = LogManager.GetLogger("OptionUsrControls class");

        #region Constructor
        public OptionUsrControls(MainForm p_objMainForm, bool p_bIsDemo, string p_strMode)
        {
            m_objMainForm = p_objMainForm;
            m_bIsDemoVersion = p_bIsDemo;
            InitializeComponent();
            // An unknown mode gives IndexOf -1, which is raised to 0, so NsfToPst is checked; one
            // button is therefore checked when Next runs.
            m_arrOptions[Math.Max(0, Array.IndexOf(m_arrModes, p_strMode))].Checked = true;
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Takes the job details and opens step 2 of the chosen option, with its help text.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                string strMode = m_arrModes[Array.FindIndex(m_arrOptions, objOption => objOption.Checked)];
                OptionsUsrCntrlDetails objDetails = new OptionsUsrCntrlDetails();
                objDetails.m_strJobName = txtJobName.Text;
                objDetails.m_strDescription = txtDescription.Text;
                objDetails.m_strMigratedBy = txtMigratedBy.Text;
                objDetails.m_strEmailId = txtEmailId.Text;
                Control objStep;
                if (strMode == "NsfToPst" || strMode == "NsfToExchange")
                {
                    // NsfToPst loads the file and folder help, and NsfToExchange the mail nickname
                    // help; the Domino modes leave the help panel as it is.
                    m_objMainForm.cheatControl.UpdateHelpPanel(Application.StartupPath + (strMode == "NsfToPst" ? @"\XML\SelectFilesFolders.xml" : @"\XML\SelectMailNickName.xml"));
                    BulkMigrationUsrCntrl objBulkUsrCntrl = new BulkMigrationUsrCntrl(m_objMainForm, strMode);
                    objBulkUsrCntrl.m_objOptionUsrCntrlDtls = objDetails;
                    objStep = objBulkUsrCntrl;
                }
                else
                {
                    LogonUserControl objLogonCntrl = new LogonUserControl(m_objMainForm, strMode, m_bIsDemoVersion);
                    objLogonCntrl.m_objOptionUsrCntrlDtls = objDetails;
                    objStep = objLogonCntrl;
                }
                objStep.Dock = DockStyle.Fill;
                m_objMainForm.pnlMainBody.Controls.Clear();
                m_objMainForm.pnlMainBody.Controls.Add(objStep);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OptionUsrControls class -> btnNext_Click() : " + ex.Message);
                m_objLogFile.Error("Stack Strace : " + ex.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_objMainForm.Close();
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            Font objBold = new Font("Verdana", 8.25F, FontStyle.Bold);
            Size = new Size(807, 489);
            Panel pnlFirst = new Panel();
            Label lblStep = new Label();
            GroupBox gbxOptions = new GroupBox();
            GroupBox gbxJob = new GroupBox();
            Panel pnlThird = new Panel();
            Button btnNext = new Button();
            Button btnCancel = new Button();
            pnlFirst.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.sectionheader;
            pnlFirst.Dock = DockStyle.Top;
            pnlFirst.Height = 22;
            lblStep.AutoSize = true;
            lblStep.Font = objBold;
            lblStep.ForeColor = Color.White;
            lblStep.Location = new Point(5, 4);
            lblStep.Text = "Step 1: Select Migration Option";
            pnlFirst.Controls.Add(lblStep);
            gbxOptions.Font = objBold;
            gbxOptions.ForeColor = Color.MidnightBlue;
            gbxOptions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbxOptions.Location = new Point(3, 28);
            gbxOptions.Size = new Size(801, 135);
            gbxOptions.Text = "Migration Option";
            string[] arrTexts = { "NSF File(s) to MS Outlook PST File(s)", "NSF File(s) to Exchange Server Mailbox(s)",
                                  "Domino Server Mailbox(s) to MS Outlook PST File(s)", "Domino Server Mailbox(s) to Exchange Server Mailbox(s)" };
            m_arrOptions = new RadioButton[arrTexts.Length];
            for (int i = 0; i < arrTexts.Length; i++)
            {
                m_arrOptions[i] = new RadioButton();
                m_arrOptions[i].Font = new Font("Verdana", 8.25F);
                m_arrOptions[i].ForeColor = Color.Black;
                m_arrOptions[i].Location = new Point(20, 22 + i * 27);
                m_arrOptions[i].Size = new Size(500, 22);
                m_arrOptions[i].Text = arrTexts[i];
                gbxOptions.Controls.Add(m_arrOptions[i]);
            }
            gbxJob.Font = objBold;
            gbxJob.ForeColor = Color.MidnightBlue;
            gbxJob.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbxJob.Location = new Point(3, 170);
            gbxJob.Size = new Size(801, 150);
            gbxJob.Text = "Job Details";
            string[] arrLabels = { "Job Name", "Description", "Migrated By", "E-mail Id" };
            TextBox[] arrBoxes = new TextBox[arrLabels.Length];
            for (int i = 0; i < arrLabels.Length; i++)
            {
                Label lblField = new Label();
                lblField.Font = new Font("Verdana", 8.25F);
                lblField.ForeColor = Color.Black;
                lblField.Location = new Point(20, 27 + i * 29);
                lblField.Size = new Size(120, 18);
                lblField.Text = arrLabels[i];
                arrBoxes[i] = new TextBox();
                arrBoxes[i].Font = new Font("Verdana", 8.25F);
                arrBoxes[i].Location = new Point(150, 24 + i * 29);
                arrBoxes[i].Size = new Size(400, 21);
                gbxJob.Controls.Add(lblField);
                gbxJob.Controls.Add(arrBoxes[i]);
            }
            txtJobName = arrBoxes[0];
            txtDescription = arrBoxes[1];
            txtMigratedBy = arrBoxes[2];
            txtEmailId = arrBoxes[3];
            pnlThird.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.btnBack;
            pnlThird.BackgroundImageLayout = ImageLayout.Stretch;
            pnlThird.Dock = DockStyle.Bottom;
            pnlThird.Size = new Size(807, 49);
            foreach (Button objButton in new Button[] { btnNext, btnCancel })
            {
                objButton.Anchor = AnchorStyles.Right;
                objButton.BackColor = Color.White;
                objButton.Font = objBold;
                objButton.ForeColor = Color.MidnightBlue;
                objButton.Size = new Size(115, 29);
                pnlThird.Controls.Add(objButton);
            }
            btnNext.Location = new Point(558, 11);
            btnNext.Name = "btnNext";
            btnNext.Text = "Next  >";
            btnNext.Click += new EventHandler(btnNext_Click);
            btnCancel.Location = new Point(680, 11);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            BackColor = Color.White;
            Font = new Font("Verdana", 8.25F);
            Name = "OptionUsrControls";
            Controls.Add(gbxOptions);
            Controls.Add(gbxJob);
            Controls.Add(pnlThird);
            Controls.Add(pnlFirst);
        }
        #endregion
    }
}
