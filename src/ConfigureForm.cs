/*
 * Fills five edit controls from a ConfigureDetails object. Save copies the values back into that
 * object and into the appSettings of the exe.config; Cancel drops them. Each setting row is a
 * caption and a control placed by addRow, 34 pixels below the row before it, with the tab order
 * following the rows.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using log4net;

namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   ConfigureForm
    /// 
    /// Description	:   Edits the program's settings (ConfigureDetails); Save writes them to the
    ///                 appSettings of the exe.config, which the program reads.
    ///
    public class ConfigureForm : Form
    {
        #region User defined variables
        /// <summary>
        /// The object the form edits in place; when the caller passed one, Save's changes reach
        /// that same instance.
        /// </summary>
        private ConfigureDetails m_objConfigureDtls;
        public static ILog m_objLogFile = LogManager.GetLogger("ConfigureForm class");
        #endregion

        #region Contructor
        public ConfigureForm(ConfigureDetails p_objConfigureDtls)
        {
            // Must run first, since the following lines write into the controls it creates.
            InitializeComponent();
            try
            {
                // The main form passes null when its Load did not get as far as reading them.
                m_objConfigureDtls = p_objConfigureDtls == null ? new ConfigureDetails() : p_objConfigureDtls;
                txtNotesPwd.Text = m_objConfigureDtls.NotesPwd;
                txtEmailId.Text = m_objConfigureDtls.EmailId;
                chkUnicode.Checked = m_objConfigureDtls.IsUnicode;
                txtContactCNValue.Text = m_objConfigureDtls.ContactCNValue;
                // Set last because a value outside the control's range (minimum 1, default maximum
                // 100) throws here. By then the other fields are already filled, and the catch
                // only logs it.
                nudThreadCount.Value = m_objConfigureDtls.ThreadCount;
            }
            catch (Exception ex)
            {
                // The form still opens, showing whatever was filled before the failure.
                m_objLogFile.Error("ConfigureForm class : ConfigureForm() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        #endregion

        #region Event Hanlders
        /// <summary>
        /// Writes the settings to the exe.config appSettings (ThreadPoolLimit as a whole number,
        /// since it is read with Convert.ToInt32), so the next start reads the new values. The
        /// refresh lets this run read them too on .NET Framework; Mono keeps the values it read
        /// first until the program restarts.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The object is updated before the config file is written, so if the write fails
                // the object already holds the new values while the form stays open.
                m_objConfigureDtls.NotesPwd = txtNotesPwd.Text;
                m_objConfigureDtls.EmailId = txtEmailId.Text;
                m_objConfigureDtls.ThreadCount = nudThreadCount.Value;
                m_objConfigureDtls.IsUnicode = chkUnicode.Checked;
                m_objConfigureDtls.ContactCNValue = txtContactCNValue.Text;

                // ConfigurationUserLevel.None opens the program's own exe.config rather than a
                // per-user file.
                Configuration objConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // Each key must already exist in appSettings: the indexer returns null for a
                // missing key, and the assignment then throws, which the catch reports in an
                // alert.
                objConfig.AppSettings.Settings["NotesPassword"].Value = txtNotesPwd.Text;
                objConfig.AppSettings.Settings["EmailAddress"].Value = txtEmailId.Text;
                objConfig.AppSettings.Settings["ThreadPoolLimit"].Value = Decimal.ToInt32(nudThreadCount.Value).ToString();
                // Stored as bool.ToString gives it, "True" or "False".
                objConfig.AppSettings.Settings["IsUnicode"].Value = chkUnicode.Checked.ToString();
                objConfig.AppSettings.Settings["ContactCNValue"].Value = txtContactCNValue.Text;
                // Modified mode writes only the settings whose values changed.
                objConfig.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
                // Reached only when saving succeeds; after a failure the form stays open so the
                // user can try again.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageClass.ShowAlert("Unable to save the settings : " + ex.Message, MessageClass.eMsgType.Error);
                m_objLogFile.Error("ConfigureForm class : btnSave_Click() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without copying anything, so neither the object nor the config file changes.
            this.Close();
        }
        #endregion

        #region Controls Creation
        private System.Windows.Forms.Panel pnlAction;
        private System.Windows.Forms.TextBox txtNotesPwd;
        private System.Windows.Forms.TextBox txtEmailId;
        private System.Windows.Forms.NumericUpDown nudThreadCount;
        private System.Windows.Forms.CheckBox chkUnicode;
        private System.Windows.Forms.TextBox txtContactCNValue;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Adds the caption label and the edit control of one setting row.
        /// </summary>
        private void addRow(string p_strCaption, Control p_objControl, string p_strName, int p_iRow)
        {
            // Captions sit 3 pixels below their controls so the text lines up; for row 2, for
            // example, the label is at y 91 and the control at y 88.
            Label lblCaption = new Label();
            lblCaption.AutoSize = true;
            lblCaption.BackColor = System.Drawing.Color.Transparent;
            lblCaption.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCaption.Location = new System.Drawing.Point(30, 23 + p_iRow * 34);
            lblCaption.Text = p_strCaption;
            p_objControl.Location = new System.Drawing.Point(210, 20 + p_iRow * 34);
            p_objControl.Name = p_strName;
            p_objControl.Size = new System.Drawing.Size(220, 21);
            // The tab order follows the rows from top to bottom.
            p_objControl.TabIndex = p_iRow;
            this.Controls.Add(lblCaption);
            this.Controls.Add(p_objControl);
        }

        /// <summary>
        /// A white button with the bold dark-blue text of the other forms.
        /// </summary>
        private Button newButton(string p_strText, string p_strName, int p_iLeft, EventHandler p_objClick)
        {
            // Adds the button to pnlAction, so the panel must exist before this is called.
            Button btnNew = new Button();
            btnNew.BackColor = System.Drawing.Color.White;
            btnNew.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnNew.ForeColor = System.Drawing.Color.MidnightBlue;
            btnNew.Location = new System.Drawing.Point(p_iLeft, 14);
            btnNew.Name = p_strName;
            btnNew.Size = new System.Drawing.Size(116, 27);
            btnNew.Text = p_strText;
            btnNew.UseVisualStyleBackColor = false;
            btnNew.Click += p_objClick;
            this.pnlAction.Controls.Add(btnNew);
            return btnNew;
        }

        /// <summary>
        /// The edit controls and pnlAction are created before addRow and newButton use them. The
        /// five rows end above the action panel at y 190. AcceptButton and CancelButton let Enter
        /// run Save and Esc run Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtNotesPwd = new System.Windows.Forms.TextBox();
            this.txtEmailId = new System.Windows.Forms.TextBox();
            this.nudThreadCount = new System.Windows.Forms.NumericUpDown();
            this.chkUnicode = new System.Windows.Forms.CheckBox();
            this.txtContactCNValue = new System.Windows.Forms.TextBox();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            this.txtNotesPwd.PasswordChar = '*';
            this.nudThreadCount.Minimum = 1;
            this.chkUnicode.BackColor = System.Drawing.Color.Transparent;
            this.chkUnicode.Text = "Create Unicode PST files";
            addRow("Lotus Notes Password :", this.txtNotesPwd, "txtNotesPwd", 0);
            addRow("Notification E-mail :", this.txtEmailId, "txtEmailId", 1);
            addRow("Number of Threads :", this.nudThreadCount, "nudThreadCount", 2);
            addRow("PST Type :", this.chkUnicode, "chkUnicode", 3);
            addRow("Contact CN Value :", this.txtContactCNValue, "txtContactCNValue", 4);
            // 
            // pnlAction
            // 
            this.pnlAction.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.back3;
            this.pnlAction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlAction.Location = new System.Drawing.Point(0, 190);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(470, 53);
            this.btnSave = newButton("Save", "btnSave", 110, new EventHandler(this.btnSave_Click));
            this.btnCancel = newButton("Cancel", "btnCancel", 240, new EventHandler(this.btnCancel_Click));
            // 
            // ConfigureForm
            // 
            this.AcceptButton = this.btnSave;
            this.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.back;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(470, 243);
            this.Controls.Add(this.pnlAction);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configure";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
