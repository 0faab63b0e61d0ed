/*
 * Collects the Exchange server, domain, administrator logon, OU path and mailbox store for an
 * Exchange target, and hands them back through public fields. The Details button opens the mailbox
 * store dialog. OK then requires every text box and those store paths, and test-binds to the OU
 * with the given credentials. Only when that bind succeeds are the text box values copied into the
 * public fields and m_bIsSuccessfull set, so a caller should read the fields only when the flag is
 * true after the dialog returns.
 */
using System;
using System.Windows.Forms;
using System.DirectoryServices;
using log4net;

namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   ExchangeDtlsForm
    /// 
    /// Description	:   This form takes the Exchange server, the domain and its administrator, the OU
    ///                 in which the users are created and the mailbox store details.
    ///
    public class ExchangeDtlsForm : Form
    {
        #region User defined variables
        /// <summary>
        /// Read by the caller after the dialog closes; false unless OK passed validation.
        /// </summary>
        public bool m_bIsSuccessfull;
        /// <summary>
        /// Each field stays null until a step fills it: the three store paths come from the Details
        /// dialog, and the rest come from the text boxes after a successful OK.
        /// </summary>
        public string m_strServerName, m_strDomainName, m_strMailStoreName, m_strHomeMDBPath, m_strHomeMTAPath, m_strExchHomeServerName, m_strUserName, m_strPwd, m_strOUPath;
        public static ILog m_objLogFile = LogManager.GetLogger("ExchangeDtlsForm class");
        #endregion

        #region Contructor
        public ExchangeDtlsForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Hanlders
        /// <summary>
        /// Opens the system mailbox details of the mailbox store; its paths are kept only after its OK.
        /// </summary>
        private void btnStoreDtls_Click(object sender, EventArgs e)
        {
            MaiboxDtlsFrm objMailboxDtls = new MaiboxDtlsFrm();
            objMailboxDtls.ShowDialog();
            // The paths are copied only when m_bCancelForm is false, so cancelling keeps whatever
            // paths an earlier accepted dialog gave.
            if (!objMailboxDtls.m_bCancelForm)
            {
                m_strHomeMTAPath = objMailboxDtls.m_strHomeMTAPath;
                m_strHomeMDBPath = objMailboxDtls.m_strHomeMDBPath;
                m_strExchHomeServerName = objMailboxDtls.m_strMSExchHomeServerName;
            }
        }

        /// <summary>
        /// Binds to the OU of the domain (LDAP://domain/OU path) with the administrator's user name
        /// and password; the form stays open when any field is missing or the bind fails.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtServerName.Text == "" || txtDomainName.Text == "" || txtUserName.Text == "" || txtPwd.Text == "" || txtOUPath.Text == "" || txtMailStore.Text == "")
            {
                MessageClass.ShowAlert("Please enter all the textfields.", MessageClass.eMsgType.Warning);
                return;
            }
            // Only the Details handler sets m_strHomeMDBPath, so null here means the store details
            // were never accepted.
            if (m_strHomeMDBPath == null)
            {
                MessageClass.ShowAlert("Please enter the mailbox store details.", MessageClass.eMsgType.Warning);
                return;
            }
            try
            {
                DirectoryEntry objOUEntry = new DirectoryEntry("LDAP://" + txtDomainName.Text + "/" + txtOUPath.Text, txtUserName.Text, txtPwd.Text);
                // DirectoryEntry binds lazily, and reading Name forces the bind, so a wrong path
                // or bad credentials throw here and reach the catch below.
                string strOUName = objOUEntry.Name;
                // Mono's LDAP client can throw while it closes a connection that has just bound:
                // its reader thread ends at the same time. The bind has succeeded all the same.
                try { objOUEntry.Close(); } catch (NullReferenceException) { }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExchangeDtlsForm class -> btnOk_Click() : " + ex.Message);
                MessageClass.ShowAlert("Unable to connect to the domain : " + ex.Message, MessageClass.eMsgType.Warning);
                return;
            }
            // These lines run only after the bind, so the fields never hold details that failed to
            // connect.
            m_strServerName = txtServerName.Text;
            m_strDomainName = txtDomainName.Text;
            m_strUserName = txtUserName.Text;
            m_strPwd = txtPwd.Text;
            m_strOUPath = txtOUPath.Text;
            m_strMailStoreName = txtMailStore.Text;
            m_bIsSuccessfull = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_bIsSuccessfull = false;
            this.Close();
        }
        #endregion

        #region Controls Creation
        private System.Windows.Forms.Panel pnlAction;
        private System.Windows.Forms.Button btnOk, btnCancel, btnStoreDtls;
        /// <summary>
        /// The text boxes take tab indexes 0 to 5 in label order, then Details 6, OK 7 and Cancel
        /// 8. Mail Store is 320 wide instead of 406, so starting at x 166 it ends at 486, just left
        /// of the Details button at x 492.
        /// </summary>
        private System.Windows.Forms.TextBox txtServerName, txtDomainName, txtUserName, txtPwd, txtOUPath, txtMailStore;
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// One bold label and one text box for each detail, in the order of the labels below.
        /// </summary>
        private void InitializeComponent()
        {
            string[] arrLabels = { "Exchange Server :", "Domain :", "Admin User Name :", "Password :", "OU Path :", "Mail Store :" };
            System.Windows.Forms.TextBox[] arrTextBoxes = {
                this.txtServerName = new System.Windows.Forms.TextBox(), this.txtDomainName = new System.Windows.Forms.TextBox(),
                this.txtUserName = new System.Windows.Forms.TextBox(), this.txtPwd = new System.Windows.Forms.TextBox(),
                this.txtOUPath = new System.Windows.Forms.TextBox(), this.txtMailStore = new System.Windows.Forms.TextBox() };
            this.pnlAction = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnStoreDtls = new System.Windows.Forms.Button();
            this.SuspendLayout();
            for (int i = 0; i < arrLabels.Length; i++)
            {
                System.Windows.Forms.Label lblDetail = new System.Windows.Forms.Label();
                lblDetail.BackColor = System.Drawing.Color.Transparent;
                lblDetail.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                lblDetail.Location = new System.Drawing.Point(10, 20 + i * 34);
                lblDetail.Size = new System.Drawing.Size(150, 16);
                lblDetail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                lblDetail.Text = arrLabels[i];
                arrTextBoxes[i].Location = new System.Drawing.Point(166, 17 + i * 34);
                arrTextBoxes[i].Size = new System.Drawing.Size(i == 5 ? 320 : 406, 21);
                arrTextBoxes[i].TabIndex = i;
                this.Controls.Add(lblDetail);
                this.Controls.Add(arrTextBoxes[i]);
            }
            this.txtPwd.PasswordChar = '*';
            // 
            // btnStoreDtls
            // 
            this.btnStoreDtls.Location = new System.Drawing.Point(492, 186);
            this.btnStoreDtls.TabIndex = 6;
            this.btnStoreDtls.Text = "Details...";
            this.btnStoreDtls.Click += new System.EventHandler(this.btnStoreDtls_Click);
            // 
            // pnlAction
            // 
            this.pnlAction.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.back3;
            this.pnlAction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlAction.Controls.Add(this.btnCancel);
            this.pnlAction.Controls.Add(this.btnOk);
            this.pnlAction.Location = new System.Drawing.Point(0, 224);
            this.pnlAction.Size = new System.Drawing.Size(590, 53);
            this.pnlAction.TabIndex = 7;
            foreach (System.Windows.Forms.Button btnAction in new System.Windows.Forms.Button[] { this.btnOk, this.btnCancel, this.btnStoreDtls })
            {
                btnAction.BackColor = System.Drawing.Color.White;
                btnAction.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                btnAction.ForeColor = System.Drawing.Color.MidnightBlue;
                btnAction.Size = new System.Drawing.Size(116, 27);
                btnAction.UseVisualStyleBackColor = false;
            }
            this.btnStoreDtls.Size = new System.Drawing.Size(90, 23);
            this.btnOk.Location = new System.Drawing.Point(174, 14);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new System.Drawing.Point(296, 14);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ExchangeDtlsForm
            // 
            this.AcceptButton = this.btnOk;
            this.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.back;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(590, 277);
            this.Controls.Add(this.btnStoreDtls);
            this.Controls.Add(this.pnlAction);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExchangeDtlsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Exchange Server Details";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
