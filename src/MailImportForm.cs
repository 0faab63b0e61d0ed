/*
 * Imports a folder of Outlook .MSG files into a PST store the user picks, sorting each message
 * into a folder named after its file name. The browse handler accepts only a folder that holds at
 * least one *.MSG file. The import handler checks both paths, opens the store through Redemption
 * in loadPstFile and then runs importMSGFiles, so the store must be open before any file is
 * written. For each file, getFolderInstance finds or reuses the destination folder, and readMSG
 * reads a few text streams straight from the compound file into member strings. Those strings fill
 * in an empty To or CC, or rebuild the message when saving the imported copy fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;

namespace QUARENOR.MailMigration
{
    #region "Structures"
    /// <summary>
    /// Plain holder of account, server and path strings for a mail server; it has no behaviour of
    /// its own.
    /// </summary>
    public class ExchangeInfoClass
    {
        public string m_strUserName;
        public string m_strPassword;
        public string m_strServerName;
        public string m_strDomainName;
        public string m_strMailStoreName;
        public string m_strHomeMDBPath;
        public string m_strHomeMTAPath;
        public string m_strExchHomeServerName;
        public string m_strUserOUPath;
    }
    #endregion

    /// <summary>
    /// Dialog that drives the whole import on the UI thread; DoEvents calls in updateProgress keep
    /// it repainting while the loop runs.
    /// </summary>
    public class MailImportForm : System.Windows.Forms.Form
    {
        #region "Variable Declaration"
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnBrowseFolder;
        private System.Windows.Forms.TextBox txtMsgFolderPath;
        private System.Windows.Forms.Label lblSelectMsgFolder;
        private System.Windows.Forms.Label lblDestPstPath;
        private System.Windows.Forms.TextBox txtDestPstPath;
        private System.Windows.Forms.Button btnSelectPst;
        public FolderBrowserDialog selectDestMsgFolder;
        private System.Windows.Forms.OpenFileDialog openPSTFileDialog;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblMsgFileCnt;
        private System.Windows.Forms.Label lblCountOfMsg;
        private System.Windows.Forms.ProgressBar prgbarMailImport;
        private System.Windows.Forms.Button btnOk;
        /// <summary>
        /// Set only after the browse dialog confirms the folder holds at least one *.MSG file.
        /// </summary>
        private string m_strMSGFolderPath;
        /// <summary>
        /// Set by btnSelectPst_Click and passed to LogonPstStore when the import starts.
        /// </summary>
        private string m_strDestPstPath;
        /// <summary>
        /// These are per-message scratch values: importMSGFiles clears them and readMSG refills
        /// them for every file.
        /// </summary>
        private string m_strToValue;
        private string m_strCcValue;
        private string m_strBCcValue;
        private string m_strBodyValue;
        private string m_strSubjectValue;
        /// <summary>
        /// Denominator for updateProgress, taken from the file list when the import starts.
        /// </summary>
        private int m_iTotalMsgCount;

        /// <summary>
        /// These are set by loadPstFile. Every imported message is written into this single
        /// store, and btnImport_Click logs the session off once the import has ended.
        /// </summary>
        private Redemption.RDOSession m_objDstRdoSession = null;
        /// <summary>
        /// Stays null until loadPstFile opens the store; btnImport_Click checks it before calling
        /// importMSGFiles.
        /// </summary>
        private Redemption.RDOPstStore m_objDstRdoPstStr = null;
        /// <summary>
        /// Cached destination folder, reused while consecutive files share the same name prefix and
        /// replaced when the prefix changes.
        /// </summary>
        private Redemption.RDOFolder m_objDestFolder;

        /// <summary>
        /// One logger shared by all instances, created in the static constructor.
        /// </summary>
        public static log4net.ILog m_objLogFile;
        #endregion

        /// <summary>
        /// With PreserveSig the HRESULT comes back as the int; readMSG goes on only when it is 0
        /// (S_OK), meaning the file is a compound file.
        /// </summary>
        [DllImport("ole32.dll", PreserveSig = true)]
        private static extern int StgIsStorageFile([MarshalAs(UnmanagedType.LPWStr)] string pwcsName);

        /// <summary>
        /// Opens the compound file and hands back its root storage through the out parameter; 0
        /// means success.
        /// </summary>
        [DllImport("ole32.dll", PreserveSig = true)]
        private static extern int StgOpenStorage(
        [MarshalAs(UnmanagedType.LPWStr)] string pwcsName,
        IStorage pstgPriority,
        STGM grfMode,
        IntPtr snbExclude,
        uint reserved,
        out IStorage ppstgOpen);

        /// <summary>
        /// Releases designer components; the Redemption session is logged off in btnImport_Click,
        /// not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailImportForm));
            this.btnBrowseFolder = new System.Windows.Forms.Button();
            this.txtMsgFolderPath = new System.Windows.Forms.TextBox();
            this.lblSelectMsgFolder = new System.Windows.Forms.Label();
            this.lblDestPstPath = new System.Windows.Forms.Label();
            this.txtDestPstPath = new System.Windows.Forms.TextBox();
            this.btnSelectPst = new System.Windows.Forms.Button();
            this.selectDestMsgFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.openPSTFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.btnImport = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblMsgFileCnt = new System.Windows.Forms.Label();
            this.lblCountOfMsg = new System.Windows.Forms.Label();
            this.prgbarMailImport = new System.Windows.Forms.ProgressBar();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBrowseFolder
            // 
            this.btnBrowseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseFolder.BackColor = System.Drawing.Color.White;
            this.btnBrowseFolder.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseFolder.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnBrowseFolder.Location = new System.Drawing.Point(501, 34);
            this.btnBrowseFolder.Name = "btnBrowseFolder";
            this.btnBrowseFolder.Size = new System.Drawing.Size(106, 26);
            this.btnBrowseFolder.TabIndex = 6;
            this.btnBrowseFolder.Text = "Browse";
            this.btnBrowseFolder.UseVisualStyleBackColor = false;
            this.btnBrowseFolder.Click += new System.EventHandler(this.btnBrowseFolder_Click);
            // 
            // txtMsgFolderPath
            // 
            this.txtMsgFolderPath.BackColor = System.Drawing.Color.White;
            this.txtMsgFolderPath.Location = new System.Drawing.Point(14, 37);
            this.txtMsgFolderPath.Name = "txtMsgFolderPath";
            this.txtMsgFolderPath.ReadOnly = true;
            this.txtMsgFolderPath.Size = new System.Drawing.Size(478, 21);
            this.txtMsgFolderPath.TabIndex = 7;
            // 
            // lblSelectMsgFolder
            // 
            this.lblSelectMsgFolder.AutoSize = true;
            this.lblSelectMsgFolder.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectMsgFolder.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectMsgFolder.Location = new System.Drawing.Point(11, 21);
            this.lblSelectMsgFolder.Name = "lblSelectMsgFolder";
            this.lblSelectMsgFolder.Size = new System.Drawing.Size(166, 13);
            this.lblSelectMsgFolder.TabIndex = 8;
            this.lblSelectMsgFolder.Text = "Select .MSG folder Path :";
            // 
            // lblDestPstPath
            // 
            this.lblDestPstPath.AutoSize = true;
            this.lblDestPstPath.BackColor = System.Drawing.Color.Transparent;
            this.lblDestPstPath.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDestPstPath.Location = new System.Drawing.Point(12, 85);
            this.lblDestPstPath.Name = "lblDestPstPath";
            this.lblDestPstPath.Size = new System.Drawing.Size(111, 13);
            this.lblDestPstPath.TabIndex = 11;
            this.lblDestPstPath.Text = "Select PST File :";
            // 
            // txtDestPstPath
            // 
            this.txtDestPstPath.BackColor = System.Drawing.Color.White;
            this.txtDestPstPath.Location = new System.Drawing.Point(15, 101);
            this.txtDestPstPath.Name = "txtDestPstPath";
            this.txtDestPstPath.ReadOnly = true;
            this.txtDestPstPath.Size = new System.Drawing.Size(478, 21);
            this.txtDestPstPath.TabIndex = 10;
            // 
            // btnSelectPst
            // 
            this.btnSelectPst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectPst.BackColor = System.Drawing.Color.White;
            this.btnSelectPst.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectPst.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnSelectPst.Location = new System.Drawing.Point(502, 97);
            this.btnSelectPst.Name = "btnSelectPst";
            this.btnSelectPst.Size = new System.Drawing.Size(106, 26);
            this.btnSelectPst.TabIndex = 9;
            this.btnSelectPst.Text = "Select";
            this.btnSelectPst.UseVisualStyleBackColor = false;
            this.btnSelectPst.Click += new System.EventHandler(this.btnSelectPst_Click);
            // 
            // openPSTFileDialog
            // 
            this.openPSTFileDialog.FileName = "openFileDialog1";
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.BackColor = System.Drawing.Color.White;
            this.btnImport.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImport.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnImport.Location = new System.Drawing.Point(181, 16);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(106, 26);
            this.btnImport.TabIndex = 12;
            this.btnImport.Text = "Import >";
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.btnBack;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnImport);
            this.panel1.Location = new System.Drawing.Point(0, 197);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(622, 52);
            this.panel1.TabIndex = 13;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.BackColor = System.Drawing.Color.White;
            this.btnOk.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnOk.Location = new System.Drawing.Point(181, 16);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(106, 26);
            this.btnOk.TabIndex = 14;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnCancel.Location = new System.Drawing.Point(293, 16);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(106, 26);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblMsgFileCnt
            // 
            this.lblMsgFileCnt.AutoSize = true;
            this.lblMsgFileCnt.BackColor = System.Drawing.Color.Transparent;
            this.lblMsgFileCnt.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsgFileCnt.Location = new System.Drawing.Point(12, 149);
            this.lblMsgFileCnt.Name = "lblMsgFileCnt";
            this.lblMsgFileCnt.Size = new System.Drawing.Size(111, 13);
            this.lblMsgFileCnt.TabIndex = 14;
            this.lblMsgFileCnt.Text = "MSG File Count :";
            // 
            // lblCountOfMsg
            // 
            this.lblCountOfMsg.AutoSize = true;
            this.lblCountOfMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblCountOfMsg.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCountOfMsg.Location = new System.Drawing.Point(129, 149);
            this.lblCountOfMsg.Name = "lblCountOfMsg";
            this.lblCountOfMsg.Size = new System.Drawing.Size(14, 13);
            this.lblCountOfMsg.TabIndex = 15;
            this.lblCountOfMsg.Text = "1";
            // 
            // prgbarMailImport
            // 
            this.prgbarMailImport.Location = new System.Drawing.Point(15, 164);
            this.prgbarMailImport.Name = "prgbarMailImport";
            this.prgbarMailImport.Size = new System.Drawing.Size(592, 17);
            this.prgbarMailImport.TabIndex = 16;
            // 
            // MailImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.panelBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(619, 250);
            this.Controls.Add(this.prgbarMailImport);
            this.Controls.Add(this.lblCountOfMsg);
            this.Controls.Add(this.lblMsgFileCnt);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblDestPstPath);
            this.Controls.Add(this.txtDestPstPath);
            this.Controls.Add(this.btnSelectPst);
            this.Controls.Add(this.lblSelectMsgFolder);
            this.Controls.Add(this.txtMsgFolderPath);
            this.Controls.Add(this.btnBrowseFolder);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MailImportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mail Import";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.MailImportForm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region "Class Constructor"
        /// <summary>
        /// Creates the shared logger once, before any form instance exists.
        /// </summary>
        static MailImportForm()
        {
            m_objLogFile = log4net.LogManager.GetLogger("MainForm class");
        }

        /// <summary>
        /// The message strings start empty, and log4net is configured from the application
        /// configuration after the controls are built.
        /// </summary>
        public MailImportForm()
        {
            m_strToValue = "";
            m_strCcValue = "";
            m_strBCcValue = "";
            m_strBodyValue = "";
            m_strSubjectValue = "";

            InitializeComponent();

            log4net.Config.XmlConfigurator.Configure();
        }
        #endregion
        #region "Events"

        //Browse button click event
        private void btnBrowseFolder_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Cancelling keeps whatever folder was chosen before.
                if (selectDestMsgFolder.ShowDialog() == DialogResult.Cancel)
                    return;

                // chk whether selected folder has .msg file(s) or not...

                string[] arrstrFileEntries = System.IO.Directory.GetFiles(selectDestMsgFolder.SelectedPath, "*.MSG");
                // On Windows the *.MSG pattern matches regardless of case, so .msg files are
                // counted too.
                int iFileCnt = arrstrFileEntries.Length;
                // An empty folder is rejected with a warning, and the earlier selection, if any,
                // stays in place.
                if (iFileCnt == 0)
                {
                    SysTools.Gadgets.Util.ShowAlert(MessageClass.strCompnyName,
                                        MessageClass.strAppTitle, "The selected folder does not contain .MSG file(s).", SysTools.Gadgets.Choice.OK, SysTools.Gadgets.IconType.Warning);
                    return;
                }
                else
                {
                    // The text box is read-only, so this assignment is the only way its text
                    // changes; btnImport_Click uses it to tell whether a folder was chosen.
                    m_strMSGFolderPath = selectDestMsgFolder.SelectedPath.ToString();
                    txtMsgFolderPath.Text = m_strMSGFolderPath;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MailImportForm Class -> btnBrowseFolder_Click() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        #region "importMSGFiles"
        //	************************************
        //Method Name	:"importMSGFiles()"
        //Description	:imports the msg files to pst.
        //Parameters	:No Input Parameters.
        //Return Values	:No Return Parameters.
        //Date Created	:-
        //Date Modified	:
        //************************************
        private void importMSGFiles()
        {

            string strPstFile = "";
            try
            {
                // The file list is read again at import time, so files added or removed after
                // browsing are taken into account.
                string[] arrstrFileEntries = System.IO.Directory.GetFiles(m_strMSGFolderPath, "*.MSG");
                m_iTotalMsgCount = arrstrFileEntries.Length;
                // Each file has its own try block, so one failing file is logged and the loop
                // moves on to the next.
                for (Int32 iCnt = 0; iCnt < arrstrFileEntries.Length; iCnt++)
                {
                    try
                    {

                        // The full path is needed because readMSG and Import both open the file by
                        // path.
                        string strFilePath = arrstrFileEntries[iCnt].ToString();
                        string strFileName = System.IO.Path.GetFileName(strFilePath); // : AAA_CVR55981_19.msg
                        // The prefix before the first underscore names the destination folder, so
                        // "AAA_CVR55981_19.msg" goes to "AAA". A name with no underscore is not
                        // split, so "report.msg" becomes a folder called "report.msg".
                        string[] arrstrFileName = strFileName.Split('_');
                        string strFolderName = arrstrFileName[0]; // : after get AAA

                        string strFolderPath = "\\"+strFolderName;
                        // The cache check uses a case-sensitive name comparison, but the search is
                        // case-insensitive. A file prefixed "aaa" after a folder named "AAA"
                        // therefore triggers a new search that finds the same folder again.
                        if (m_objDestFolder == null)
                        {
                            getFolderInstance(m_objDstRdoPstStr.IPMRootFolder, strFolderName, strFolderPath);
                        }
                        else
                        {
                            if (m_objDestFolder.Name != strFolderName)
                            {
                                // Clearing first matters because getFolderInstance only assigns on
                                // a match; otherwise the old folder would survive a failed search.
                                m_objDestFolder = null;
                                getFolderInstance(m_objDstRdoPstStr.IPMRootFolder, strFolderName, strFolderPath);
                            }
                        }
                        // When no folder in the store matches, one is created directly under the
                        // root folder of the store's message tree, with the Inbox folder type.
                        if (m_objDestFolder == null)
                        {
                            m_objDestFolder = m_objDstRdoPstStr.IPMRootFolder.Folders.Add(strFolderName, Redemption.rdoDefaultFolders.olFolderInbox);
                        }

                        // Recipients, subject and body are cleared before each file because
                        // readMSG only assigns fields whose streams it finds. Without this, a
                        // message with no Cc would inherit the previous message's Cc.
                        m_strToValue = "";
                        m_strCcValue = "";
                        m_strBCcValue = "";
                        m_strSubjectValue = "";
                        m_strBodyValue = "";

                        // Reads the file as raw structured storage before Import opens it; readMSG
                        // releases its handles at the end, so the file is no longer held open.
                        readMSG(strFilePath);

                        // Commas become semicolons, so "Ann, Bob" is stored as "Ann; Bob" and
                        // matches the separator Outlook-style address fields use.
                        m_strToValue = m_strToValue.Replace(",", ";");
                        m_strCcValue = m_strCcValue.Replace(",", ";");
                        m_strBCcValue = m_strBCcValue.Replace(",", ";");

                        Redemption.RDOMail objMail = null;
                        Redemption.RDOItems objMailItems = null;
                        objMailItems = m_objDestFolder.Items;

                        // The new item takes the destination folder's default item type and lives
                        // in that folder until it is saved.
                        objMail = objMailItems.Add(m_objDestFolder.DefaultItemType);
                        // Import loads the whole message from the file, recipients included. Only
                        // a To or CC that Import left empty is taken from readMSG's values.
                        objMail.Import(arrstrFileEntries[iCnt].ToString(), Redemption.rdoSaveAsType.olMSG);
                        if (objMail.To == "")
                            objMail.To = m_strToValue;
                        if (objMail.CC == "")
                            objMail.CC = m_strCcValue;
                        // When saving the imported item throws, a fresh item is built from
                        // readMSG's values instead, and the unsaved item only serves as the source
                        // of attachments.
                        try
                        {
                            objMail.Save();
                        }
                        catch (Exception)
                        {
                            // The rebuilt item carries only To, CC, subject and plain body; any
                            // other property of the imported message is not carried over.
                            Redemption.RDOMail objMail1 = null;
                            objMail1 = objMailItems.Add(m_objDestFolder.DefaultItemType);
                            objMail1.To = m_strToValue;
                            objMail1.CC = m_strCcValue;
                            objMail1.Subject = m_strSubjectValue;
                            objMail1.Body = m_strBodyValue;

                            Redemption.RDOAttachments mailAttachments = objMail1.Attachments;
                            // Attachments are added at positions 1, 2, 3 and so on, in the order
                            // the imported item lists them, and each is copied by value.
                            int iCount = 0;
                            foreach(Redemption.RDOAttachment attachment in objMail.Attachments)
                            {
                                iCount += 1;
                                mailAttachments.Add(attachment, Redemption.rdoAttachmentType.olByValue, iCount, "");
                            }
                            // If this save also throws, the outer per-file catch logs it and the
                            // file is skipped.
                            objMail1.Save();
                        }
                        
                    }
                    catch (Exception e)
                    {
                       // Per-file failures reach only the log; the user still sees the success
                       // message at the end.
                       m_objLogFile.Error("MailImportForm Class -> importMSGFiles() [ForLoop] :: " + e.Message);
                       m_objLogFile.Error("Stack Strace :: " + e.StackTrace);
                    }
                    // Progress moves on after every file, failed or not. With 3 files the bar
                    // shows 33, 66 and then 100.
                    updateProgress(iCnt + 1);
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-file loop, such as GetFiles on a folder that no
                // longer exists.
                m_objLogFile.Error("MailImportForm Class -> importMSGFiles() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        #endregion

        //Select file button click event
        private void btnSelectPst_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The filter limits the dialog to .pst files.
                openPSTFileDialog.Filter = "PST files .pst|*.pst";
                // Passing the form as owner keeps the dialog above this TopMost window.
                if (openPSTFileDialog.ShowDialog(this) == DialogResult.Cancel)
                    return;
                // Both the read-only box and the field are set here; the box is what
                // btnImport_Click checks.
                txtDestPstPath.Text = openPSTFileDialog.FileName.ToString();
                m_strDestPstPath = txtDestPstPath.Text;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MailImportForm Class -> btnSelectPst_Click() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        #region "loadPstFile"
        //	************************************
        //Method Name	:"loadPstFile()"
        //Description	:Loads the selected destination pst file to redemption.
        //Parameters	:No Input Parameters.
        //Return Values	:No Return Parameters.
        //Date Created	:-
        //Date Modified	:
        //************************************
        private void loadPstFile()
        {
            try
            {
                // A new session is created for each import and logged off in btnImport_Click once
                // importMSGFiles returns.
                m_objDstRdoSession = new Redemption.RDOSessionClass();
                // If opening the store fails, a log line is written and m_objDstRdoPstStr stays
                // null, so btnImport_Click stops before the import.
                m_objDstRdoPstStr = m_objDstRdoSession.LogonPstStore(m_strDestPstPath, 1, null, null, null);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MailImportForm Class -> loadPstFile() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        #endregion

        //import button click event
        private void btnImport_Click(object sender, System.EventArgs e)
        {
            try
            {               
                // Tests the read-only text boxes, which only the browse and select handlers fill.
                if(txtMsgFolderPath.Text == "")
                {
                    SysTools.Gadgets.Util.ShowAlert(MessageClass.strCompnyName,
                                    MessageClass.strAppTitle, "Please select the folder having .MSG file(s).", SysTools.Gadgets.Choice.OK, SysTools.Gadgets.IconType.Warning);
                    return;
                }

                if (txtDestPstPath.Text == "")
                {
                    SysTools.Gadgets.Util.ShowAlert(MessageClass.strCompnyName,
                                    MessageClass.strAppTitle, "Please select the MS Outlook (.pst) file to import the .MSG file(s).", SysTools.Gadgets.Choice.OK, SysTools.Gadgets.IconType.Warning);
                    return;
                }

                // Disabling the button stops a second click from starting another import while
                // DoEvents in updateProgress processes queued clicks.
                btnImport.Enabled = false;
                // Progress controls appear before the store is opened, so they are already visible
                // while it opens.
                makeControlsVisible();
                loadPstFile();
                if (m_objDstRdoPstStr == null)
                {
                    SysTools.Gadgets.Util.ShowAlert(MessageClass.strCompnyName,
                                    MessageClass.strAppTitle, "Unable to open the selected MS Outlook (.pst) file.", SysTools.Gadgets.Choice.OK, SysTools.Gadgets.IconType.Warning);
                    // Re-enabled so the user can pick another PST and try again.
                    btnImport.Enabled = true;
                    return;
                }
                importMSGFiles();
                // Logging off writes the store and releases its file.
                m_objDstRdoSession.Logoff();
                // Shown once importMSGFiles returns, whatever happened to individual files.
                SysTools.Gadgets.Util.ShowAlert(MessageClass.strCompnyName,
                                 MessageClass.strAppTitle, "File(s) imported successfully.", SysTools.Gadgets.Choice.OK, SysTools.Gadgets.IconType.Warning);
                // Import and OK sit at the same spot in the panel, so hiding one and showing the
                // other swaps them in place. Cancel is disabled, leaving OK as the only button
                // that closes the form.
                btnImport.Visible = false;
                btnOk.Visible = true;
                btnCancel.Enabled = false;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MailImportForm Class -> btnImport_Click() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        //caancel button click event
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closing the form disposes it through Dispose.
            this.Close();
        }

        #region "readMSG"
        //	************************************
        //Method Name	:"readMSG ()"
        //Description	:Reads the msg file as structured storage and takes the To, CC, subject and body streams into the member variables.
        //Parameters	:Input Parameters=> p_strMsgPath = path to msg file
        //Return Values	:No Return Parameters.
        private void readMSG(string p_strMsgPath)
        {
            try
            {
                // A file that is not a compound file is skipped, so the member strings stay as
                // importMSGFiles cleared them.
                if (StgIsStorageFile(p_strMsgPath) == 0)
                {
                    IStorage objStorage = null;
                    // STGM read access is 0, so SHARE_EXCLUSIVE alone opens the file for reading
                    // with no other opener allowed while this method runs.
                    if (StgOpenStorage(p_strMsgPath, null, STGM.SHARE_EXCLUSIVE, IntPtr.Zero, 0, out objStorage) == 0)
                    {
                        System.Runtime.InteropServices.ComTypes.STATSTG lSTATSTG;
                        // Stat only fills lSTATSTG, which serves as the initial element of the
                        // fetch array.
                        objStorage.Stat(out lSTATSTG, 0);
                        IEnumSTATSTG lEnumSTATSTG = null;
                        // The enumerator walks only the direct children of the root storage, so
                        // streams inside nested storages are not visited.
                        objStorage.EnumElements(0, IntPtr.Zero, 0, out lEnumSTATSTG);
                        System.Runtime.InteropServices.ComTypes.STATSTG[] leltArray = new System.Runtime.InteropServices.ComTypes.STATSTG[1] { lSTATSTG };
                        UInt32 lNumFetched = 0;
                        UInt32 uResult;

                        // Next returns 0 when it fetched an element and 1 when none are left; 1 on
                        // the first call means the storage is empty and nothing is read.
                        uResult = lEnumSTATSTG.Next(1, leltArray, out lNumFetched);
                        if (uResult == 0)
                        {
                            // The first pass examines the element just fetched.
                            lSTATSTG = leltArray[0];
                            // The loop runs until Next reports 1, handling one element per pass.
                            while (uResult != 1)
                            {
                                string strName = lSTATSTG.pwcsName;
                                bool bread = false;
                                // Only exactly matching element names are read; every other
                                // element is passed over.
                                if (strName == "__substg1.0_1000001E" ||
                                    strName == "__substg1.0_0E03001E" || strName == "__substg1.0_0E04001E" || strName == "__substg1.0_0E1D001E" || strName == "__substg1.0_1000001E" || strName == "__substg1.0_1013001E")
                                {
                                    bread = true;
                                }

                                if (bread == true)
                                {
                                    // STATSTG type 1 is a storage and 2 is a stream, following the
                                    // structured storage element types.
                                    switch (lSTATSTG.type)
                                    {
                                        case 1: // STGTY_STORAGE:
                                            IStorage objIStorage;
                                            // A matching storage is opened and released right
                                            // away; nothing is read from it.
                                            objStorage.OpenStorage(lSTATSTG.pwcsName, null, (uint)STGM.SHARE_EXCLUSIVE, IntPtr.Zero, 0, out objIStorage);
                                            ComObject.ReleaseComObject(objIStorage);
                                            break;
                                        case 2: //STGTY_STREAM:
                                            System.Runtime.InteropServices.ComTypes.IStream objIStream;
                                            objStorage.OpenStream(lSTATSTG.pwcsName, IntPtr.Zero, (uint)STGM.SHARE_EXCLUSIVE, 0, out objIStream);
                                            byte[] byteBuffer;
                                            // The buffer is sized to the whole stream, so a single
                                            // Read takes all of its bytes.
                                            byteBuffer = new byte[lSTATSTG.cbSize];
                                            objIStream.Read(byteBuffer, byteBuffer.Length, IntPtr.Zero);

                                            // The switch stores each recognised stream in its
                                            // member string; a name not listed here is read but
                                            // not kept.
                                            switch (strName)
                                            {
                                                case "__substg1.0_0E03001E":
                                                    // ASCII decoding turns each byte above 127 into '?',
                                                    // so accented or non-Latin text does not come
                                                    // through unchanged.
                                                    m_strCcValue = System.Text.Encoding.ASCII.GetString(byteBuffer);
                                                    break;
                                                case "__substg1.0_0E04001E":
                                                    m_strToValue = System.Text.Encoding.ASCII.GetString(byteBuffer);
                                                    break;
                                                case "__substg1.0_0E1D001E":
                                                    m_strSubjectValue = System.Text.Encoding.ASCII.GetString(byteBuffer);
                                                    break;
                                                case "__substg1.0_1000001E":
                                                    m_strBodyValue = System.Text.Encoding.ASCII.GetString(byteBuffer);
                                                    break;
                                            }
                                            // Each stream is released inside the loop, so only the
                                            // root storage and enumerator stay open across
                                            // iterations.
                                            ComObject.ReleaseComObject(objIStream);

                                            break;
                                    }
                                }
                                // The next element is copied in only when Next returned something
                                // other than 1; a result of 1 ends the loop on its next check.
                                if ((uResult = lEnumSTATSTG.Next(1, leltArray, out lNumFetched)) != 1)
                                {
                                    lSTATSTG = leltArray[0];
                                }
                            }
                        }
                        // The enumerator is released before the storage it came from.
                        ComObject.ReleaseComObject(lEnumSTATSTG);
                    }
                    ComObject.ReleaseComObject(objStorage);
                }
            }
            catch (Exception ex)
            {

                // Errors leave whatever fields were already read in place, and importMSGFiles goes
                // on with those values.
                m_objLogFile.Error("MailImportForm Class -> readMSG() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
             }
        }
        #endregion
        #region "\\getting Folders of destination PST"
        //************************
        //method Name:- getFolderInstance
        //parameters:- 1) RDOFolder object for PST file 2) PST file folder name 3) PST folder path
        //returns:- None
        //Date Created:- 02/05/2007
        //Description:- Searches the folder structure of PST file for the folder name & if found keeps that folder as the destination folder.
        //*******************
        public void getFolderInstance(Redemption.RDOFolder p_objFolder, string f_strFolderToSearch, string f_strFolderPath)
        {

            try
            {
                // Searches depth first, with folders indexed from 1. A match sets m_objDestFolder
                // and stops scanning that level, and the subfolders of a matching folder are not
                // searched.
                int iMAXfolderCount = p_objFolder.Folders.Count;
                for (int iCnt = 1; iCnt <= iMAXfolderCount; iCnt++)
                {
                    Redemption.RDOFolder2 objFolder = (Redemption.RDOFolder2)p_objFolder.Folders.get__Item(iCnt);
                    string strFolderPath = objFolder.FolderPath;
                    strFolderPath = strFolderPath.Replace(m_objDstRdoPstStr.Name, "");

                    // The name comparison ignores case, so a "aaa" prefix matches a folder called
                    // "AAA".
                    if (objFolder.Name.Equals(f_strFolderToSearch, StringComparison.OrdinalIgnoreCase))
                    {
                        m_objDestFolder = (Redemption.RDOFolder)objFolder;
                        break;
                    }
                    else if (objFolder.Folders.Count > 0)
                    {
                        // After a recursive call returns, the parent loop keeps scanning its own
                        // siblings. When several folders share the name, a match found later in
                        // the walk replaces an earlier one.
                        getFolderInstance((Redemption.RDOFolder)objFolder, f_strFolderToSearch, f_strFolderPath);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure at any level is logged, and m_objDestFolder keeps whatever was found
                // before it.
                m_objLogFile.Error("MailImportForm Class -> getFolderInstance() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        #endregion "\\getting Folders of PST"
        #region "updateProgress"
        //	************************************
        //Method Name	:"updateProgress()"
        //Description	:This function updates the progress of the import
        //Parameters	:(int) p_iMsgCount : no. of msg files processed so far
        //Return Values	:No return parameters.
        //Date Created	:-
        //Date Modified	:
        //************************************
        private void updateProgress(Int32 p_iMsgCount)
        {
            float fPercent = 0;
            int iPerComplt = 0;

            try
            {
                // DoEvents lets the form repaint and handle input while the import loop blocks the
                // UI thread.
                System.Windows.Forms.Application.DoEvents();
                lblCountOfMsg.Text = p_iMsgCount.ToString();
                System.Windows.Forms.Application.DoEvents();
                //***Calculate the percentage value***
                fPercent = ((float)p_iMsgCount / m_iTotalMsgCount) * 100;
                // The cast truncates, so 2 of 3 files gives 66.67 and shows 66, while the last
                // file always gives exactly 100.
                iPerComplt = (int)fPercent;
                //***set the value to the progress bar. Limit the progress bar value to 100 .***
                if (iPerComplt <= 100)
                {
                    // ProgressBar.Value throws when set above Maximum, which defaults to 100, so
                    // values are limited to 100.
                    prgbarMailImport.Value = iPerComplt;
                }
                else  //~~~If the value is greater than the progress bar set it manually~~~
                {
                    if (iPerComplt > 100)
                    {
                        prgbarMailImport.Value = 100;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MailImportForm Class -> updateProgress() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        #endregion
        #region "MailImportForm_Load"
        //	************************************
        //Method Name	:"MailImportForm_Load()"
        //Description	:This is the method from where the form execution starts.The form's initialization takes place here.
        //Parameters	:internal method calls.their is no external parameter to this function.
        //Return Values	:No return parameters.
        //Date Created	:-
        //Date Modified	:
        //************************************
        private void MailImportForm_Load(object sender, EventArgs e)
        {
            try
            {
        	
        		// Count, progress and OK stay hidden until an import starts; makeControlsVisible
        		// and btnImport_Click reveal them.
        		lblMsgFileCnt.Visible = false;
                lblCountOfMsg.Visible = false;
                prgbarMailImport.Visible = false;
                btnOk.Visible = false;
                btnImport.Visible = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MailImportForm Class -> MailImportForm_Load() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        #endregion

        private void makeControlsVisible()
        {
            try
            {
                // Shows the count and progress controls that MailImportForm_Load hid, just before
                // the store is opened.
                lblMsgFileCnt.Visible = true;
                lblCountOfMsg.Visible = true;
                prgbarMailImport.Visible = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MailImportForm Class -> makeControlsVisible() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// OK appears only after a finished import and just closes the form.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
