/*
 * Drives the filter step of a mailbox migration wizard. The user picks item categories, date
 * ranges and folder exclusions, and Export starts one of four modes named by m_strOptionSelected.
 * The choices are saved to FilterData.lnf, so a restarted run can reload them and start Export by
 * itself. Each mode reads the Pending and Inprogress entries of Migration.xml and loads the Notes
 * session. It then queues one thread-pool work item per mailbox or NSF for BulkNSFManager, while a
 * background thread waits for all of them. Statuses in Migration.xml are updated under a lock,
 * forms change only through Invoke, and the finished file is renamed aside.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Data;
using SysTools.Gadgets;
using log4net;
using System.DirectoryServices;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Threading;
using System.Net.Mail;
using MailAddress = System.Net.Mail.MailAddress;
using System.Collections.Specialized;
using System.Configuration;
using Domino;


namespace QUARENOR.MailMigration
{
    /// <summary>
    /// A UserControl placed in the main form's body panel. The constructor used decides the mode
    /// data it starts with: restart, Domino server, or bulk NSF.
    /// </summary>
    public class FilterUsrCntrl : UserControl
    {
        /// <summary>
        /// Created by loadDominoAssembly and handed to every BulkNSFManager and RemoveEncryption
        /// this control creates, so all workers and decryptions share this one session.
        /// </summary>
        NotesSession _lotesNotesSession = null;
        /// <summary>
        /// Guards the load, edit and save of Migration.xml in updateDominoMigrationXML and
        /// updateBulkMigrationXML. Concurrent workers of this control therefore apply their status
        /// changes one after another instead of overwriting each other's saves.
        /// </summary>
        object currLockObj = new object();
        /// <summary>
        /// NSF modes only: one row per Pending or Inprogress NSF entry, filled by
        /// convertXmlToNSFDataTable. Column 0 holds the source path, 1 the mailbox name and 2 the
        /// destination file type.
        /// </summary>
        DataTable m_objSelNsfDataTable = null;
        /// <summary>
        /// Bound to the status report's pending grid by addPendingNSF. Its column 1 holds the path
        /// that addInitialRow matches to drop a row once that file's export starts.
        /// </summary>
        DataTable m_objPendingNSF = null;

        /// <summary>
        /// CurrentMigration Option Selected.... 
        /// </summary>
        string m_strOptionSelected = null;
        /// <summary>
        /// Set only through the first constructor. When true, Load restores the saved run and calls
        /// Export at once, and Export skips the folder dialog because the destination comes from
        /// the file.
        /// </summary>
        bool m_bIsRestart = false;
        /// <summary>
        /// Starts as true, but Load replaces it with the IsUnicode setting, and Convert.ToBoolean
        /// returns false when that setting is missing.
        /// </summary>
        bool m_bIsUnicode = true;
        /// <summary>
        /// Reassigned for every row in StartConversion. Each queued work item receives its own
        /// object as state, so the overwrite does not touch items already queued.
        /// </summary>
        ThreadData m_objThreadData;
        ThreadData m_objDecryptThreadData;
        ManualResetEvent[] m_Events;
        public delegate void UpdateFinalProgressbar();
        /// <summary>
        /// Count of NSF workers still running. It is set to the row count before anything is queued
        /// and decremented in the finally block of exportNsf. It is static, so all instances share
        /// it.
        /// </summary>
        private static int m_siNumBusy = 0;
        /// <summary>
        /// Signalled by the worker whose decrement brings m_siNumBusy to zero; StartConversion
        /// blocks on it.
        /// </summary>
        private static ManualResetEvent doneEvent = null;
        public StatusReport m_objStatusReport;
        MainForm m_objMainForm = null;
        public delegate int CheckDataGridStatus();
        public delegate void EnableOkBtn();
        public delegate void ClearDataGridView();
        public delegate void EnableForm();
        public delegate void DisableForm();
        /// <summary>
        /// Exchange connection details copied from ExchangeDtlsForm in both Exchange modes and read
        /// by every Exchange worker.
        /// </summary>
        ExchangeInfoClass m_objExchInfo = null;
        RemoveEncryption m_objRemoveEncryption = null;
        CreateUserStatusForm m_objCreateUserStatus = null;
        /// <summary>
        /// Maps each original NSF path to its local copy under EncryptedNsf. It is rebuilt by
        /// CopyNsfFiles and read only when encryption removal is on.
        /// </summary>
        ListDictionary m_objCopiedNsfPaths = null;
        /// <summary>
        /// Snapshot of the filter controls, rebuilt by initializeFilterOptions at every Export and
        /// passed to each conversion call.
        /// </summary>
        public ExportFilterOptions m_objFilterOptions;
        public delegate void AddPendingNsfFile();
        public delegate void AddInitialRowDelegate(string AddInitialRow, string NSFPath);
        public delegate void AddPendingRowsToFinalReport();
        public delegate void AddRowToCreateUserForm(string strNsfName);
        public delegate void UpdateRowToCreateUserForm(string strNsfName);
        public OptionsUsrCntrlDetails m_objOptionUsrCntrlDtls = null;
        
        #region Variables
        /// <summary>
        /// One event per Domino mailbox, indexed by ThreadIndex. Each worker sets its own slot and
        /// the parent thread waits on every slot in turn. It is static, so all instances share it.
        /// </summary>
        static ManualResetEvent[] resetEvents;
        /// <summary>
        /// Export destination. The folder dialog sets it in the PST modes, and on a restart it is
        /// read back from FilterData.lnf.
        /// </summary>
        string m_strPathToSave = null;
        /// <summary>
        /// Domino logon password. It is set by the Domino constructor or on restart, and left null
        /// by the NSF constructor.
        /// </summary>
        string m_strDominoPwd = null;
        string m_strDominoServerName = null;
        string m_strExchServerName = null;
        string m_strExchDomainName = null;
        /// <summary>
        /// Names of Pending and Inprogress Domino mailboxes, as stored in Migration.xml without the
        /// .nsf extension that the workers append.
        /// </summary>
        ArrayList m_arrMailBoxes;
        bool m_bIsDemoVersion;
        string strEmailBody;
        /// <summary>
        /// Notification address from the EmailAddress setting, read in Load and passed to sendMail
        /// after each Domino mailbox.
        /// </summary>
        string emailID;
        /// <summary>
        /// From the NotesPassword setting, with an empty value turned into null in Load. It opens
        /// the NSF files and their copies in the NSF modes.
        /// </summary>
        string m_strNotesPassword = null;
        /// <summary>
        /// Registry text returned by readRegistry. It selects the interop assembly in
        /// loadDominoAssembly and is passed on to every conversion.
        /// </summary>
        string m_strLotusNotesVer = null;
        /// <summary>
        /// Thread-pool size passed to ThreadPool.SetMaxThreads. Load replaces the initial 1 with
        /// the ThreadPoolLimit setting, and Convert.ToInt32 returns 0 when that setting is missing.
        /// </summary>
        int m_iThreadPoolLimit = 1;
        /// <summary>
        /// Files finished in the NSF modes. exportNsf raises it with Interlocked, and
        /// updateFinalProgressbar reads it for the bar and the ( n/total ) label.
        /// </summary>
        int m_iFileCounter = 0;
        #endregion
        #region CommonFunctions...........

        /// <summary>
        /// Restart constructor: only the main form and the restart flag are given. Load later
        /// restores the mode, server, password and destination from FilterData.lnf. No
        /// OptionsUsrCntrlDetails is passed in, so a new one is created, and the date pickers keep
        /// their designer values.
        /// </summary>
        public FilterUsrCntrl(MainForm p_objMainForm, bool p_bIsRestart)
        {
            InitializeComponent();
            m_objMainForm = p_objMainForm;
            m_bIsRestart = p_bIsRestart; 
            m_objOptionUsrCntrlDtls = new OptionsUsrCntrlDetails();
        }
        #endregion
        
        #region Domino AND Exchange Migration Option..........
        /// <summary>
        /// Constructor for the Domino modes, which need the server name and logon password. Each
        /// From picker starts 90 days before now; the To pickers keep their designer values.
        /// </summary>
        public FilterUsrCntrl(string p_strServerName, string p_strPwd, bool p_bIsDemo, string p_strOptionSelected, MainForm p_objMainForm)
        {
            InitializeComponent();
            m_strDominoServerName = p_strServerName;
            m_strDominoPwd = p_strPwd;
            m_bIsDemoVersion = p_bIsDemo;
            m_strOptionSelected = p_strOptionSelected;
            m_objMainForm = p_objMainForm;
            dtEmailFrom.Value = DateTime.Now - new TimeSpan(90, 0, 0, 0);
            dtCalenderFrom.Value = DateTime.Now - new TimeSpan(90, 0, 0, 0);
            dtToDoFrom.Value = DateTime.Now - new TimeSpan(90, 0, 0, 0);
        }
        #endregion
        #region Bulk NSF Migration Option .................

        /// <summary>
        /// Constructor for the NSF modes: it takes the earlier step's option details and sets no
        /// server or Domino password. The From pickers start 90 days back, as in the Domino
        /// constructor.
        /// </summary>
        public FilterUsrCntrl(bool p_bIsDemo, string p_strOptionSelected, MainForm p_objMainForm, OptionsUsrCntrlDetails p_objOptionUsrCntrlDtls)
        {
            InitializeComponent();
            m_objOptionUsrCntrlDtls = p_objOptionUsrCntrlDtls;
            m_bIsDemoVersion = p_bIsDemo;
            m_strOptionSelected = p_strOptionSelected;
            m_objMainForm = p_objMainForm;
            dtEmailFrom.Value = DateTime.Now - new TimeSpan(90, 0, 0, 0);
            dtCalenderFrom.Value = DateTime.Now - new TimeSpan(90, 0, 0, 0);
            dtToDoFrom.Value = DateTime.Now - new TimeSpan(90, 0, 0, 0);
        }
        /// <summary>
        /// Restores the controls from FilterData.lnf, read through FilterDataBinder. Any failure,
        /// such as a type the binder refuses or a password that cannot be unprotected for the
        /// current Windows user, is logged. The controls and fields not yet assigned at that point
        /// keep their values.
        /// </summary>
        private void resetPreviousFilterOptions()
        {
            try
            {
                SerializeFilterObject objSerializeOptions = null;
                IFormatter formatter = new BinaryFormatter();
                formatter.Binder = new FilterDataBinder();
                using (Stream strmFilterOptions = new FileStream(System.IO.Path.Combine(Application.StartupPath, "FilterData.lnf"), FileMode.Open))
                {
                    objSerializeOptions = (SerializeFilterObject)formatter.Deserialize(strmFilterOptions);
                }
                m_bIsDemoVersion = objSerializeOptions.b_isDemoVer;
                // Assigning Checked raises the CheckedChanged handlers only when the value
                // changes; those handlers enable or disable the matching filter group.
                chkTasks.Checked = objSerializeOptions.b_ToDoSelected;
                chkMails.Checked = objSerializeOptions.b_MailSelected;                
                chkCalenders.Checked = objSerializeOptions.b_CalendarSelected;
                chkContacts.Checked = objSerializeOptions.b_ContactSelected;
                chkJournal.Checked = objSerializeOptions.b_JournalSelected;
                chkBoxExcludedDeletedItems.Checked = objSerializeOptions.b_Email_DeletedItems;
                chkBoxExcludeSentItems.Checked = objSerializeOptions.b_Email_SentItems;
                chkBoxEmailInterval.Checked = objSerializeOptions.b_EmailDateFilter;
                // Unchecking a box that is already unchecked raises no CheckedChanged, so the
                // pickers are disabled here explicitly.
                if (chkBoxEmailInterval.Checked == false)
                {
                    dtEmailFrom.Enabled = false;
                    dtEmailTo.Enabled = false;
                }
                dtEmailFrom.Value = objSerializeOptions.dt_Email_ReceivedOn_From;
                dtEmailTo.Value = objSerializeOptions.dt_Email_ReceivedOn_To;
                chkBoxCalenderInterval.Checked = objSerializeOptions.b_CalendarDateFilter;
                if (chkBoxCalenderInterval.Checked == false)
                {
                    dtCalenderFrom.Enabled = false;
                    dtCalenderTo.Enabled = false;
                }
                dtCalenderFrom.Value = objSerializeOptions.dt_Calendar_CreatedOn_From;
                dtCalenderTo.Value = objSerializeOptions.dt_Calendar_CreatedOn_To ;
                chkBoxToDoInterval.Checked = objSerializeOptions.b_ToDoDateFilter;
                if (chkBoxToDoInterval.Checked == false)
                {
                    dtToDoFrom.Enabled = false;
                    dtToDoTo.Enabled = false;
                }
                dtToDoFrom.Value = objSerializeOptions.dt_ToDo_CreatedOn_From;
                dtToDoTo.Value = objSerializeOptions.dt_ToDo_CreatedOn_To;
                chkBoxExcludeFolders.Checked = objSerializeOptions.b_ExcludeFolders;
                if (chkBoxExcludeFolders.Checked == false)
                {
                    txtExcludeFolders.Enabled = false;
                }
                txtExcludeFolders.Text = objSerializeOptions.str_ExcludeFolders;
                chkBoxRemoveEncryption.Checked = objSerializeOptions.b_RemoveEncryption;
                //if remove encryption is checked then only take the copied nsf files from local path else from orginal path
                if(m_bIsRestart)
                {
                    m_strOptionSelected  = objSerializeOptions.strMigrationOptionSel;
                    m_strDominoServerName = objSerializeOptions.strDominoServerName;
                    // A file written before the password was protected has it in clear.
                    m_strDominoPwd = objSerializeOptions.strProtectedDominoPassword == null ? objSerializeOptions.strDominoPassword
                        : System.Text.Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(objSerializeOptions.strProtectedDominoPassword), null, DataProtectionScope.CurrentUser));
                    m_strPathToSave = objSerializeOptions.strDestinationPath;
                }
                
                  
            }
            catch (Exception e)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> resetPreviousFilterOptions() : " + e.Message);
                m_objLogFile.Error("Stack Strace :: " + e.Message);
            }
        }
      
        /// <summary>
        /// Export handler, also called by Load on a restart. It snapshots the filters and requires
        /// at least one category. It gets a destination in the PST modes, saves the settings so the
        /// run can be resumed, and then branches on the mode. Each branch disables this control and
        /// ends by starting background work, so the handler returns while the export is still
        /// running. Exceptions are only logged.
        /// </summary>
        private void exportBtn_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_objMainForm.viewReportToolStripMenuItem.Enabled = false;
                // MigrationReport.xml is only made sure to exist here; nothing else in this
                // control reads or writes it.
                string strFinalReportPath = System.IO.Path.Combine(Application.StartupPath, "MigrationReport.xml");
                if (!File.Exists(strFinalReportPath))
                {
                    // File.Create returns an open stream, which is closed at once so the new empty
                    // file is not left locked.
                    File.Create(strFinalReportPath).Close();
                }
                
                
                // Must come before the category check, which reads the snapshot, and before any
                // worker, since every worker reads m_objFilterOptions.
                initializeFilterOptions();
                
                if (!m_objFilterOptions.MailSelected && !m_objFilterOptions.CalendarSelected && !m_objFilterOptions.ToDoSelected && 
                    !m_objFilterOptions.ContactSelected && !m_objFilterOptions.JournalSelected)
                {
                    Util.ShowAlert("QUARENOR", MessageClass.strAppTitle, "Please Select atleast one option to proceed further !! ", Choice.OK, IconType.Info);
                    return;
                }
                if (m_strOptionSelected == "DominoToPst" || m_strOptionSelected == "NsfToPst")
                {
                    // On a restart m_strPathToSave was already restored from FilterData.lnf, so
                    // the dialog is not shown.
                    if (!m_bIsRestart)
                    {
                        if (selectDestinationFolder.ShowDialog() == DialogResult.Cancel) // Destination Browse code....
                        { 
                            return;
                        }
                        if (selectDestinationFolder.SelectedPath == "")
                        {                            
                            return;
                        }
                        m_strPathToSave = selectDestinationFolder.SelectedPath;
                    }
                }
                // Saved once the destination is known and before any work starts, so an
                // interrupted run can be resumed with the same choices.
                serializeFilterOptions();
                if (m_strOptionSelected == "DominoToExchange")
                {
                    // The order matters: the mailbox list comes from Migration.xml, the registry
                    // text picks the interop, and the session must exist before any worker uses
                    // it.
                    convertXmlToArrayList();
                    m_strLotusNotesVer = readRegistry();
                    loadDominoAssembly();
                    string strMailBox = null;
                    ExchangeDtlsForm objExchDtlsForm = new ExchangeDtlsForm();
                    objExchDtlsForm.ShowDialog();
                    // If m_bIsSuccessfull is still false after the modal dialog closes, the export
                    // stops here with nothing created.
                    if (objExchDtlsForm.m_bIsSuccessfull == false)
                    {
                        objExchDtlsForm.Close();
                        return;
                    }
                    m_objExchInfo = new ExchangeInfoClass();
                    m_objExchInfo.m_strServerName = objExchDtlsForm.m_strServerName ;
                    m_strExchServerName = objExchDtlsForm.m_strServerName;
                    m_objExchInfo.m_strDomainName = objExchDtlsForm.m_strDomainName ;
                    m_strExchDomainName = objExchDtlsForm.m_strDomainName;
                    m_objExchInfo.m_strMailStoreName = objExchDtlsForm.m_strMailStoreName;
                    m_objExchInfo.m_strHomeMDBPath =objExchDtlsForm.m_strHomeMDBPath ;
                    m_objExchInfo.m_strHomeMTAPath = objExchDtlsForm.m_strHomeMTAPath;
                    m_objExchInfo.m_strExchHomeServerName = objExchDtlsForm.m_strExchHomeServerName;
                    m_objExchInfo.m_strUserName = objExchDtlsForm.m_strUserName;
                    m_objExchInfo.m_strPassword = objExchDtlsForm.m_strPwd;
                    m_objExchInfo.m_strUserOUPath = objExchDtlsForm.m_strOUPath;
                    // Accounts are created one by one on the UI thread. Each row shows a
                    // processing image until updateCreateUserStatus swaps it for the complete
                    // image.
                    m_objCreateUserStatus = new CreateUserStatusForm();
                    m_objCreateUserStatus.Show();
                    // Disabled before the blocking account loop. The end of
                    // importToExchParentThread re-enables it through enableParentForm.
                    this.Enabled = false;
                    int i;
                    if (m_arrMailBoxes != null)
                    {
                        
                        for (i = 0; i < m_arrMailBoxes.Count; i++)
                        {
                            strMailBox = m_arrMailBoxes[i].ToString();
                            // Path.GetFileNameWithoutExtension drops anything after the last dot.
                            // Names from Migration.xml carry no .nsf, because the workers add it
                            // later.
                            strMailBox = Path.GetFileNameWithoutExtension(strMailBox);
                            addRowToCreateUserForm(strMailBox);
                            new BulkNSFManager().createUserInExchangeServer(m_objExchInfo, strMailBox);
                            updateCreateUserStatus(strMailBox);
                        }
                    }
                    // About 60 seconds pass here, one Thread.Sleep(1000) at a time with messages
                    // pumped before and after each, so the open forms keep repainting while the UI
                    // thread waits.
                    for (i = 0; i < 60; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(1000);
                        Application.DoEvents();
                    }
                    m_objCreateUserStatus.Close();
                    m_objStatusReport = new StatusReport(this.m_objMainForm);
                    m_objStatusReport.Show();
                    // importToExchParentThread queues the mailboxes and waits for them off the UI
                    // thread. The workers' Invoke calls need the UI thread to be free.
                    Thread thread = new Thread(importToExchParentThread);
                    thread.Start();
                }
                else if (m_strOptionSelected == "DominoToPst")
                {
                    convertXmlToArrayList();
                    m_strLotusNotesVer = readRegistry();
                    loadDominoAssembly();
                    m_objStatusReport = new StatusReport(this.m_objMainForm);
                    m_objStatusReport.Show();
                    this.Enabled = false;
                    // parentThread queues one convertToPST item per mailbox and waits on their
                    // events off the UI thread.
                    Thread thread = new Thread(parentThread);
                    thread.Start();
                }
                else if (m_strOptionSelected == "NsfToPst")
                {
                    // Builds the NSF work table and pending table. NsfCommonFunction reads the
                    // registry and loads the Notes session itself, so nothing else is prepared
                    // here.
                    convertXmlToNSFDataTable();
                    // Implement Nsf to PST Conversion....
                    NsfCommonFunction();
                   
                }
                else if (m_strOptionSelected == "NsfToExchange")
                {
                    // Must run before the account loop below, which takes each account name from
                    // column 1 of m_objSelNsfDataTable.
                    convertXmlToNSFDataTable();
                    // Create User in Exchnage Server....
                    BulkNSFManager objBulkNsfMng;
                    ExchangeDtlsForm objExchDtlsForm = new ExchangeDtlsForm();
                    objExchDtlsForm.ShowDialog();
                    if (objExchDtlsForm.m_bIsSuccessfull == false)
                    {
                        objExchDtlsForm.Close();
                        return;
                    }
                    m_objExchInfo = new ExchangeInfoClass();
                    m_objExchInfo.m_strUserName = objExchDtlsForm.m_strUserName ;
                    m_objExchInfo.m_strPassword = objExchDtlsForm.m_strPwd ;
                    m_objExchInfo.m_strServerName = objExchDtlsForm.m_strServerName;
                    m_strExchServerName = objExchDtlsForm.m_strServerName ;
                    m_objExchInfo.m_strDomainName = objExchDtlsForm.m_strDomainName ;
                    m_strExchDomainName = objExchDtlsForm.m_strDomainName;
                    m_objExchInfo.m_strMailStoreName = objExchDtlsForm.m_strMailStoreName;
                    m_objExchInfo.m_strHomeMDBPath = objExchDtlsForm.m_strHomeMDBPath ;
                    m_objExchInfo.m_strHomeMTAPath = objExchDtlsForm.m_strHomeMTAPath ;
                    m_objExchInfo.m_strExchHomeServerName = objExchDtlsForm.m_strExchHomeServerName ;
                    m_objExchInfo.m_strUserOUPath = objExchDtlsForm.m_strOUPath;
                    m_objCreateUserStatus = new CreateUserStatusForm();
                    m_objCreateUserStatus.Show();
                    this.Enabled = false;
                    // One account per NSF row, named after the row's mailbox column. All accounts
                    // are requested before any import starts.
                    foreach (DataRow row in this.m_objSelNsfDataTable.Rows)
                    {
                        string acctName = row[1].ToString();
                        objBulkNsfMng = new BulkNSFManager();
                        addRowToCreateUserForm(acctName);
                        objBulkNsfMng.createUserInExchangeServer(m_objExchInfo, acctName);
                        updateCreateUserStatus(acctName);
                    }
                    int i;
                    for (i = 0; i < 60; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(1000);
                        Application.DoEvents();
                    }
                    m_objCreateUserStatus.Close();
                    // Runs after the 60-second pause below, once an account has been requested for
                    // every row.
                    NsfCommonFunction();
                    
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> exportBtn_Click() : " + ex.Message);
                
            }
            
        } // End Of exportBtn_Click() ....

        // Called From exportBtn_Click. Exports the selected NSF files to PST or to Exchange
        private void NsfCommonFunction()
        {
            // Reads the registry and loads the Notes session, then copies and decrypts every
            // selected NSF on the UI thread if asked to. It opens the status report with a caption
            // for the mode, disables this control and the main form, and starts StartConversion on
            // a new thread.
            try
            {
                //Decrypt Nsf files to Outlook PST.
                m_strLotusNotesVer = readRegistry();
                loadDominoAssembly();
                ConnectingToDomino objConnet;
                // Encryption is removed from local copies under EncryptedNsf, and the selected
                // files themselves are left as they are. StartConversion deletes the copies after
                // the run.
                if (this.chkBoxRemoveEncryption.Checked)
                {
                    // open the Dominolauncher(Connectiong to domino....)
                   
                    objConnet = new ConnectingToDomino();
                    objConnet.Text = "Copying NSF File(s)";
                    objConnet.Show();
                    // Lets the progress form paint before the copying blocks the UI thread.
                    Application.DoEvents();

                    //Copying Nsf to Local 
                    CopyNsfFiles();
                    // Every file is exported from its copy, so a file that could not be copied
                    // (locked, for example) ends the export here, with the form enabled again.
                    if (m_objCopiedNsfPaths.Count < m_objSelNsfDataTable.Rows.Count)
                    {
                        objConnet.Close();
                        this.Enabled = true;
                        Util.ShowAlert("QUARENOR", MessageClass.strAppTitle, "Unable to copy the NSF File(s) to remove their encryption.", Choice.OK, IconType.Info);
                        return;
                    }

                    // iterates over each copied encrypted nsf and removes the encryption....
                   
                    iterateEncryptedNsfFiles(m_objCopiedNsfPaths);
                    objConnet.Close();
                }
                
                
                // The report is shown before the worker thread starts, because StartConversion's
                // first Invoke targets this form.
                m_objStatusReport = new StatusReport(this.m_objMainForm);
                m_objStatusReport.Show();
                if (m_strOptionSelected == "NsfToPst")
                {
                    m_objStatusReport.toolStripStatusLabel1.Text = "Exporting NSF file(s) to MS Outlook PST file(s).";
                }
                else if (m_strOptionSelected == "NsfToExchange")
                {
                    m_objStatusReport.toolStripStatusLabel1.Text = "Exporting NSF file(s) to Exchange Server mailbox(s).";
                }
               
                // StartConversion's closing Invoke re-enables this control through
                // enableParentForm.
                this.Enabled =  false;
                m_objMainForm.Enabled = false;

                // StartConversion blocks on doneEvent, so it must not run on the UI thread, which
                // every worker needs free for its Invoke calls.
                Thread th = new Thread(StartConversion);
                th.Start();
               
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl ->  ExportToPst_btn_Click()  : " + ex.Message);
                m_objLogFile.Error("Stack Strace : " + ex.StackTrace);
            }
        }

        // Called by NSF Common Function Depending on the Mode in which Weare about to start......
        public void StartConversion()
        {
            // Queues one exportNsf item per selected NSF and waits until the last one finishes. It
            // then deletes the Temp and EncryptedNsf working folders, reports the leftover rows as
            // errors, renames Migration.xml and re-enables the UI. It runs on its own thread, so
            // every form change goes through Invoke.
            try
            {
                // The elapsed time of the whole run goes to the debug log at the start and at the
                // stop.
                Stopwatch objStopwatch = new Stopwatch();
                objStopwatch.Start();

                m_objLogFile.Debug(" ----------- Time Start : " + objStopwatch.ElapsedMilliseconds + "---------");
                int iCount = 0;
                ThreadPool.SetMaxThreads(m_iThreadPoolLimit, m_iThreadPoolLimit);
                
                // Set to the full count before the first item is queued, so no early finisher can
                // bring it to zero while items are still being added.
                m_siNumBusy = this.m_objSelNsfDataTable.Rows.Count;

                // Setting the Datatable ....
                m_objStatusReport.Invoke(new AddPendingNsfFile(addPendingNSF));

                foreach (DataRow row in this.m_objSelNsfDataTable.Rows)
                {
                    m_objThreadData = new ThreadData();
                    m_objThreadData.SourceNSFPath = row[0].ToString();
                    // This lookup needs a copy for every row. NsfCommonFunction returns before
                    // starting this thread when any copy is missing.
                    if (this.chkBoxRemoveEncryption.Checked)
                    {
                        // When encryption removal is on, the export reads the local copy.
                        // CopyNsfFiles recorded each copy in m_objCopiedNsfPaths, keyed by the
                        // original path.
                        m_objThreadData.NSFPath = this.m_objCopiedNsfPaths[row[0].ToString()].ToString();
                    }
                    else
                    {                             
                        m_objThreadData.NSFPath = row[0].ToString();
                    }
                    m_objThreadData.MailboxName = row[1].ToString();
                    // Every file is opened with the same NotesPassword setting.
                    m_objThreadData.NSFPassword = m_strNotesPassword;
                    m_objThreadData.ThreadIndex = iCount;
                    // The value 'Folder' makes exportNsf write into a subfolder named after the
                    // NSF's parent folder; any other value writes straight into the destination.
                    m_objThreadData.DestFileType = row[2].ToString();

                    // A new event each pass, so the one left after the loop is the one waited on.
                    // The count cannot reach zero before the last item has finished, and that item
                    // was queued after this final assignment, so the worker that signals sets this
                    // same event.
                    doneEvent = new ManualResetEvent(false);
                    WaitCallback queueCallback = new WaitCallback(exportNsf);
                    // The ThreadData object goes in as the item's state and is read only by the
                    // worker that receives it.
                    ThreadPool.QueueUserWorkItem(queueCallback, m_objThreadData);
                    iCount++;
                }
                doneEvent.WaitOne();
                objStopwatch.Stop();
                m_objLogFile.Debug(" ----------- Time Stop : " + objStopwatch.ElapsedMilliseconds + "---------");

                try
                {
                    // EncryptedNsf holds the copies the workers read, so it is removed only after
                    // the wait. A failure here is logged and the run still finishes.
                    if (Directory.Exists(System.IO.Path.Combine(Application.StartupPath ,"Temp")))
                    {
                        Directory.Delete(System.IO.Path.Combine(Application.StartupPath, "Temp") , true );
                    }
                    if (Directory.Exists(System.IO.Path.Combine(Application.StartupPath, "EncryptedNsf")))
                    {
                        Directory.Delete(System.IO.Path.Combine(Application.StartupPath, "EncryptedNsf"), true);
                    }
                }
                catch (Exception ex1)
                {
                    m_objLogFile.Error("FilterUsrCntrl ->  StartConversion()[Deleting EncryptedNsfFolder] : " + ex1.Message);
                }

                // Callers treat an empty current grid as success. Any rows still listed are moved
                // by addErrorRowsToFinalGridView and marked Error in Migration.xml.
                int iRemainingRows = (int)m_objStatusReport.Invoke(new CheckDataGridStatus(checkDataGridStatus));
                if (iRemainingRows == 0)
                {
                    Util.ShowAlert("QUARENOR", MessageClass.strAppTitle, "Exported NSF File(s) successfully!!", Choice.OK, IconType.Info);
                }
                else
                {
                    m_objStatusReport.Invoke(new AddPendingRowsToFinalReport(addErrorRowsToFinalGridView));
                    Util.ShowAlert("QUARENOR", MessageClass.strAppTitle, "Unable to export the below NSF File(s).", Choice.OK, IconType.Info);
                }
                
                // Renamed after the Error statuses are written, so the archived file holds the
                // final state and no Migration.xml remains under its usual name.
                renameMigrationXML();
                // The UI changes come last. EnableForm re-enables this control, and EnableOkBtn
                // puts the report into its finished state.
                this.Invoke(new EnableForm(enableParentForm));
                m_objStatusReport.Invoke(new EnableOkBtn(enableStatusOkBtn));

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl ->  StartConversion() : " + ex.Message);
                m_objLogFile.Error("Stack Strace : " + ex.StackTrace);
            }
        } // End of StartConversion() ....
        // Runs on the thread pool for each NSF file and exports it to PST or to Exchange....
        private void exportNsf(object passedThreadData)
        {
            // Runs on a pool thread for one NSF. It builds its own BulkNSFManager around the
            // shared session, marks the file Inprogress, adds its status row, runs the PST or
            // Exchange conversion, marks it Done unless the user cancelled, and advances the
            // overall progress. The finally block always decrements the busy count, so a failing
            // file still lets StartConversion stop waiting.
            try
            {
                ThreadData objThreadData = (ThreadData)passedThreadData;
                BulkNSFManager objBulkManager = new BulkNSFManager();
                objBulkManager._lotesNotesSession = _lotesNotesSession;

                // Taken from NSFPath, so with encryption removal on it is the copy's name,
                // including the time and count suffix added by CopyNsfFiles.
                string strMailboxName = Path.GetFileNameWithoutExtension(objThreadData.NSFPath);

                // Marked Inprogress before the export starts. If the process stops here, the next
                // run sees Inprogress and picks the file up again. Migration.xml and the pending
                // list know the file by its own path, not by the path of a local copy.
                updateBulkMigrationXML(objThreadData.SourceNSFPath, "Inprogress");

                if (m_strOptionSelected == "NsfToPst")
                {
                    string strExportPath = null;
                    string strFolderName = null;
                    if (objThreadData.DestFileType == "Folder")
                    {
                        FileInfo objSourceFile = new FileInfo(objThreadData.SourceNSFPath);
                        strFolderName = objSourceFile.Directory.Name;
                        strExportPath = System.IO.Path.Combine(m_strPathToSave, strFolderName);
                        if (!Directory.Exists(strExportPath))
                        {
                            Directory.CreateDirectory(strExportPath);
                        }
                    }
                    else
                    {
                        strExportPath = m_strPathToSave;
                    }
                    m_objStatusReport.Invoke(new AddInitialRowDelegate(addInitialRow), strMailboxName, objThreadData.SourceNSFPath);
                    // The PST is written from NSFPath, which is the decrypted copy when removal is
                    // on, while the status and pending rows use the original path.
                    objBulkManager.ConvertToPST(objThreadData.NSFPath, objThreadData.NSFPassword, strExportPath, m_objFilterOptions, this.m_objStatusReport , m_strLotusNotesVer , m_bIsUnicode , m_objOptionUsrCntrlDtls);
                }
                else if (m_strOptionSelected == "NsfToExchange")
                {
                    // The Exchange row is labelled with the mailbox column, not with the file
                    // name.
                    m_objStatusReport.Invoke(new AddInitialRowDelegate(addInitialRow), objThreadData.MailboxName, objThreadData.SourceNSFPath);
                    objBulkManager.convertToExchangeServer(objThreadData.NSFPath, objThreadData.NSFPassword, m_objFilterOptions, m_objStatusReport,
                                                           m_objExchInfo.m_strDomainName, m_objExchInfo.m_strServerName, objThreadData.MailboxName, m_strLotusNotesVer
                                                           , m_objExchInfo.m_strUserName, m_objExchInfo.m_strPassword, m_objExchInfo.m_strUserOUPath);
                }

                // A cancelled file stays Inprogress, so the next run lists it again.
                if (!m_objMainForm.m_bIsCancel)
                {
                    updateBulkMigrationXML(objThreadData.SourceNSFPath, "Done");
                }
                // Reached only when the conversion call returned without an exception, so the
                // counter and the bar count such files only.
                Interlocked.Increment(ref m_iFileCounter);
                m_objStatusReport.Invoke(new UpdateFinalProgressbar(updateFinalProgressbar));
                
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl ->   convertNSFToPST() : " + ex.Message);
                m_objLogFile.Error("Stack Strace : " + ex.StackTrace);
            }
            finally
            {
                GC.Collect();
                // Only the worker whose decrement reaches zero signals doneEvent.
                if (Interlocked.Decrement(ref m_siNumBusy) == 0)
                { doneEvent.Set(); }


            }

        } // End of ExportNsf module...
        #endregion
        #region Domino To PST and Exchange Migration..............

        /// <summary>
        /// Background thread for DominoToPst. It queues one convertToPST item per pending mailbox,
        /// waits for every event, and then reports success or moves the leftover rows to the report
        /// as errors. Finally it renames Migration.xml and re-enables the UI through Invoke.
        /// </summary>
        private void parentThread()
        {
            string mailFileName = null;
            try
            {
                // The same process-wide pool limit as in the NSF modes, from the ThreadPoolLimit
                // setting.
                ThreadPool.SetMaxThreads(m_iThreadPoolLimit, m_iThreadPoolLimit);
                int iCount = 0;
                PSTThreadData objPstData;
                // The array is sized from the mailbox list, and there is one event for each
                // mailbox. The events are waited for one by one, because WaitAll accepts at most
                // 64 handles.
                resetEvents = new ManualResetEvent[m_arrMailBoxes.Count];
                if (m_arrMailBoxes != null)
                {
                    // start migrating mailboxes one by one
                    for (int i = 0; i < m_arrMailBoxes.Count ; i++)
                    {
                        // Migration.xml stores mailbox names without the extension, so '.nsf' is
                        // added to form the database file name.
                        mailFileName = m_arrMailBoxes[i] + ".nsf";                        
                        objPstData =  new PSTThreadData(mailFileName);
                        objPstData.ThreadIndex = iCount;
                        resetEvents[iCount] = new ManualResetEvent(false);
                        WaitCallback queueCallback = new WaitCallback(convertToPST);
                        ThreadPool.QueueUserWorkItem(queueCallback, objPstData);
                        iCount++;
                    }
                    foreach (ManualResetEvent objEvent in resetEvents)
                        objEvent.WaitOne();

                    // The same success test as in StartConversion: an empty current grid means
                    // every mailbox finished.
                    int iRemainingRows = (int)m_objStatusReport.Invoke(new CheckDataGridStatus(checkDataGridStatus));
                    if (iRemainingRows == 0)
                    {
                        Util.ShowAlert("QUARENOR", MessageClass.strAppTitle, "Domino mailbox(s) to MS Outlook PST file(s) Exported Successfully!!", Choice.OK, IconType.Info);
                    }
                    else
                    {
                        m_objStatusReport.Invoke(new AddPendingRowsToFinalReport(addErrorRowsToFinalGridView));
                        Util.ShowAlert("QUARENOR", MessageClass.strAppTitle, "Unable to export the following Domino mailbox(s) to MS Outlook PST file(s).", Choice.OK, IconType.Info);    
                    }
                    renameMigrationXML();
                    this.Invoke(new EnableForm(enableParentForm));
                    m_objStatusReport.Invoke(new EnableOkBtn(enableStatusOkBtn));
                }
                else
                {
                    Util.ShowAlert("QUARENOR",MessageClass.strAppTitle,"Please select Mailbox for Conversion.", Choice.OK, IconType.Info);
                    return;
                }
            }
            catch (Exception e)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> parentThread() : " + e.Message);
            }
        }
        /// <summary>
        /// Work item for one Domino mailbox in DominoToPst. The mailbox is marked Inprogress,
        /// converted from the server into m_strPathToSave with the Domino password, and marked
        /// Done. Its event is set, and a notification mail follows.
        /// </summary>
        private void convertToPST(object threadData)
        {
            try
            {
                PSTThreadData thData = (PSTThreadData) threadData;
                string strMailboxName = thData.strMailboxName;
                // The row shows the name without '.nsf'. No path is passed, because the Domino
                // modes have no pending table to trim.
                m_objStatusReport.Invoke(new AddInitialRowDelegate(addInitialRow), Path.GetFileNameWithoutExtension(strMailboxName), null);
                updateDominoMigrationXML(strMailboxName, "Inprogress");
                BulkNSFManager objBulkManager = new BulkNSFManager();
                objBulkManager._lotesNotesSession = _lotesNotesSession;
                // '!!' joins the Domino server name and the database file name into the single
                // source string given to ConvertToPST.
                objBulkManager.ConvertToPST(m_strDominoServerName + "!!" + strMailboxName, m_strDominoPwd, m_strPathToSave, m_objFilterOptions, m_objStatusReport, m_strLotusNotesVer, m_bIsUnicode, m_objOptionUsrCntrlDtls);
                // Done is written before the event is set, so parentThread renames Migration.xml
                // only after the last update of it.
                updateDominoMigrationXML(strMailboxName, "Done");
                resetEvents[thData.ThreadIndex].Set();

                // The mail is sent after the event is set, so a slow send does not hold up the
                // parent thread.
                strEmailBody = "The Domino Mailbox having Name : " + strMailboxName + "is migrated successfully";
                sendMail(emailID, "Migration Successfull", strEmailBody);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> convertToPST() : " + ex.Message);
            }
        }
        /// <summary>
        /// Copies every filter control into a new ExportFilterOptions. Date values are copied even
        /// when their interval box is off; the matching DateFilter flag records whether the range
        /// was chosen.
        /// </summary>
        private void initializeFilterOptions()
        {
            try
            {
                m_objFilterOptions = new ExportFilterOptions();
                                
                m_objFilterOptions.ToDoSelected = chkTasks.Checked;
                m_objFilterOptions.MailSelected = chkMails.Checked;
                m_objFilterOptions.CalendarSelected = chkCalenders.Checked;
                m_objFilterOptions.ContactSelected = chkContacts.Checked;                
                m_objFilterOptions.JournalSelected = chkJournal.Checked;
                m_objFilterOptions.Email_DeletedItems = chkBoxExcludedDeletedItems.Checked;
                m_objFilterOptions.Email_SentItems = chkBoxExcludeSentItems.Checked;
                
                m_objFilterOptions.EmailDateFilter = chkBoxEmailInterval.Checked;
                m_objFilterOptions.Email_ReceivedOn_From = dtEmailFrom.Value;
                m_objFilterOptions.Email_ReceivedOn_To = dtEmailTo.Value;
                

                m_objFilterOptions.CalendarDateFilter = chkBoxCalenderInterval.Checked;
                m_objFilterOptions.Calendar_CreatedOn_From = dtCalenderFrom.Value;
                m_objFilterOptions.Calendar_CreatedOn_To = dtCalenderTo.Value;
               

                m_objFilterOptions.ToDoDateFilter = chkBoxToDoInterval.Checked;
                m_objFilterOptions.ToDo_CreatedOn_From = dtToDoFrom.Value;
                m_objFilterOptions.ToDo_CreatedOn_To = dtToDoTo.Value;
               

                m_objFilterOptions.ExcludeFoldersSelected = chkBoxExcludeFolders.Checked;
                m_objFilterOptions.ExcludeFolders =txtExcludeFolders.Text;

                // These three options are read from the controls but not saved to FilterData.lnf,
                // so a restart takes them from the controls as they stand.
                m_objFilterOptions.ExportSentItemsOnly = chkExportSentItemsOnly.Checked;
                m_objFilterOptions.DisableLineWrapper = chkDisableLineWrapper.Checked;
                m_objFilterOptions.AllowDocLinks = chkAllowDocLinks.Checked;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> initializeFilterOptions() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        /// <summary>
        /// Rewrites FilterData.lnf from scratch with the current choices, the mode, the
        /// destination, the Domino server and its protected password, and the file counter.
        /// </summary>
        private void serializeFilterOptions()
        {
            try
            {
                SerializeFilterObject objSerializeOptions = new SerializeFilterObject();
                // Each field mirrors a control or member that resetPreviousFilterOptions assigns
                // back on the next Load.
                objSerializeOptions.b_isDemoVer= m_bIsDemoVersion;
                objSerializeOptions.strMigrationOptionSel = m_strOptionSelected;
                objSerializeOptions.strDestinationPath = m_strPathToSave;
                objSerializeOptions.b_ToDoSelected = chkTasks.Checked;
                objSerializeOptions.b_MailSelected = chkMails.Checked;
                objSerializeOptions.b_CalendarSelected = chkCalenders.Checked;
                objSerializeOptions.b_ContactSelected = chkContacts.Checked;
                objSerializeOptions.b_JournalSelected = chkJournal.Checked;
                objSerializeOptions.b_Email_DeletedItems = chkBoxExcludedDeletedItems.Checked;
                objSerializeOptions.b_Email_SentItems = chkBoxExcludeSentItems.Checked;

                objSerializeOptions.b_EmailDateFilter = chkBoxEmailInterval.Checked;
                objSerializeOptions.dt_Email_ReceivedOn_From = dtEmailFrom.Value;
                objSerializeOptions.dt_Email_ReceivedOn_To = dtEmailTo.Value;

                objSerializeOptions.b_CalendarDateFilter = chkBoxCalenderInterval.Checked;
                objSerializeOptions.dt_Calendar_CreatedOn_From = dtCalenderFrom.Value;
                objSerializeOptions.dt_Calendar_CreatedOn_To = dtCalenderTo.Value;

                objSerializeOptions.b_ToDoDateFilter = chkBoxToDoInterval.Checked;
                objSerializeOptions.dt_ToDo_CreatedOn_From = dtToDoFrom.Value;
                objSerializeOptions.dt_ToDo_CreatedOn_To = dtToDoTo.Value;

                objSerializeOptions.b_ExcludeFolders = chkBoxExcludeFolders.Checked;
                objSerializeOptions.str_ExcludeFolders = txtExcludeFolders.Text;

                objSerializeOptions.b_RemoveEncryption = chkBoxRemoveEncryption.Checked;
                // The password is written protected for the current user (DPAPI), never in clear.
                objSerializeOptions.strProtectedDominoPassword = m_strDominoPwd == null ? null
                    : Convert.ToBase64String(ProtectedData.Protect(System.Text.Encoding.UTF8.GetBytes(m_strDominoPwd), null, DataProtectionScope.CurrentUser));
                objSerializeOptions.strDominoServerName = m_strDominoServerName;

                objSerializeOptions.i_FileCounter = m_iFileCounter;
                
                // The old file is deleted before the new one is created. If creating or writing
                // fails in between, no FilterData.lnf remains and the next Load falls back to the
                // defaults.
                if (File.Exists(System.IO.Path.Combine(Application.StartupPath, "FilterData.lnf")))
                {
                    File.Delete(System.IO.Path.Combine(Application.StartupPath, "FilterData.lnf"));
                }
                Stream strmFilterOptions = new FileStream(System.IO.Path.Combine(Application.StartupPath, "FilterData.lnf"), FileMode.Create);
                // Written without a binder; FilterDataBinder applies only when
                // resetPreviousFilterOptions reads the file back.
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(strmFilterOptions, objSerializeOptions);
                strmFilterOptions.Close();                
                
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> serializeFilterOptions() : " + ex.Message);
                m_objLogFile.Error("Sack Strace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Background thread for DominoToExchange, shaped like parentThread. It queues one
        /// importToExchangeMailbox item per pending mailbox, each with its own event, and waits on
        /// every event. It then runs the same success test, error transfer, rename of Migration.xml
        /// and re-enabling of the UI.
        /// </summary>
        private void importToExchParentThread()
        {
            try
            {
                string mailFileName = null;
                ThreadPool.SetMaxThreads(m_iThreadPoolLimit, m_iThreadPoolLimit);
                int iCount = 0;
                resetEvents = new ManualResetEvent[m_arrMailBoxes.Count];
                ExchangeThreadData objExchData;
                if (m_arrMailBoxes != null)
                {
                    
                    for (int i = 0; i < m_arrMailBoxes.Count; i++)
                    {
                        // As in parentThread, '.nsf' is added to the stored name to form the
                        // database file name.
                        mailFileName = m_arrMailBoxes[i].ToString() + ".nsf";
                        objExchData = new ExchangeThreadData(mailFileName);
                        objExchData.ThreadIndex = iCount;
                        resetEvents[iCount] = new ManualResetEvent(false);
                        WaitCallback queueCallback = new WaitCallback(importToExchangeMailbox);
                        ThreadPool.QueueUserWorkItem(queueCallback, objExchData);
                        iCount++;
                    }
                }
                // Waited for one by one, as in parentThread, so any number of mailboxes works.
                foreach (ManualResetEvent objEvent in resetEvents)
                    objEvent.WaitOne();


                int iRemainingRows = (int)m_objStatusReport.Invoke(new CheckDataGridStatus(checkDataGridStatus));
                if (iRemainingRows == 0)
                {
                    Util.ShowAlert("QUARENOR", MessageClass.strAppTitle, "Exported the Domino mailbox(s) to Exchange mailbox(s) successfully!! ", Choice.OK, IconType.Info);
                }
                else
                {
                    m_objStatusReport.Invoke(new AddPendingRowsToFinalReport(addErrorRowsToFinalGridView));
                    Util.ShowAlert("QUARENOR", MessageClass.strAppTitle, "Unable to export the Domino mailbox(s) to Exchange mailbox(s). ", Choice.OK, IconType.Info);    
                }
                renameMigrationXML();
                this.Invoke(new EnableForm(enableParentForm));
                m_objStatusReport.Invoke(new EnableOkBtn(enableStatusOkBtn));
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> importToExchParentThread() : " + ex.Message);
            }
        }
        /// <summary>
        /// Work item for one Domino mailbox in DominoToExchange. Unlike convertToPST, it writes no
        /// Inprogress status. It imports the server database into the Exchange mailbox named after
        /// the file without '.nsf', marks it Done, sets its event and sends the notification.
        /// </summary>
        private void importToExchangeMailbox(object p_objExchThreadData)
        {
            string mailFileName = null;
            try
            {
                ExchangeThreadData objExchMigration = (ExchangeThreadData)p_objExchThreadData;
                mailFileName = objExchMigration.strMailboxName;
                m_objStatusReport.Invoke(new AddInitialRowDelegate(addInitialRow), Path.GetFileNameWithoutExtension(mailFileName), null);
                BulkNSFManager objBulkManager = new BulkNSFManager();
                objBulkManager._lotesNotesSession = _lotesNotesSession;
                objBulkManager.convertToExchangeServer(m_strDominoServerName + "!!" + mailFileName, m_strDominoPwd, m_objFilterOptions, m_objStatusReport, m_objExchInfo.m_strDomainName, m_objExchInfo.m_strServerName,
                                                       Path.GetFileNameWithoutExtension(mailFileName), m_strLotusNotesVer, m_objExchInfo.m_strUserName, m_objExchInfo.m_strPassword, m_objExchInfo.m_strUserOUPath);
                // Done is written before the event is set, so the parent renames Migration.xml
                // only after this update.
                updateDominoMigrationXML(mailFileName, "Done");
                resetEvents[objExchMigration.ThreadIndex].Set();

                strEmailBody = "The Domino Mailbox having Name : " + mailFileName + "is migrated successfully";
                sendMail(emailID, "Migration Successfull", strEmailBody);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> importToExchParentThread() : " + ex.Message);
            }
        }

        #endregion
        #region Bulk NSF Migration Functions................

        /// <summary>
        /// Copies every selected NSF into EncryptedNsf under the startup folder and records
        /// original path to copy path in a fresh m_objCopiedNsfPaths. The first failure ends the
        /// loop: a File.Copy error, or a source path listed twice, which ListDictionary.Add rejects
        /// as a duplicate key. The error is logged, and the map then has fewer entries than there
        /// are rows, which NsfCommonFunction checks.
        /// </summary>
        private void CopyNsfFiles()
        {
            try
            {
                m_objCopiedNsfPaths = new ListDictionary();
                string strcopiedPath = null;
                string strSourcePath = null;
                string strDestTempPath = null;
                strDestTempPath = System.IO.Path.Combine(Application.StartupPath, "EncryptedNsf");
                if (!Directory.Exists(strDestTempPath))
                {
                    Directory.CreateDirectory(strDestTempPath);
                }
                string strCopyFileName;
                foreach (DataRow row in this.m_objSelNsfDataTable.Rows)
                {
                    strSourcePath = row[0].ToString();
                    // A timestamp suffix and the number of copies made so far keep copies apart
                    // when two selected files share a name in different folders, even when both
                    // are copied within the same second.
                    strCopyFileName = System.IO.Path.GetFileNameWithoutExtension(strSourcePath) + "_" + getNextSequence() + "_" + m_objCopiedNsfPaths.Count + ".nsf";
                    strcopiedPath = System.IO.Path.Combine(strDestTempPath, strCopyFileName);                    
                    File.Copy(strSourcePath, strcopiedPath);
                    m_objCopiedNsfPaths.Add(strSourcePath, strcopiedPath);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class : CopyNsfFiles() :  On " + ex.StackTrace + ex.Message);
            } 

        }

        /// <summary>
        /// Current local time as text for a file name. DateTime.Now.ToString() follows the current
        /// culture; spaces then become underscores, and colons and slashes become hyphens, so a
        /// time part '10:05:07' becomes '10-05-07'. Other separators a culture may use, such as
        /// dots, are kept. On an exception the method returns null.
        /// </summary>
        string getNextSequence()
        {
            string strDate = null;
            try
            {
                strDate = DateTime.Now.ToString().Replace(" ", "_");
                strDate = strDate.Replace(":", "-");
                strDate = strDate.Replace("/", "-");

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class : getNextSequence() :  On " + ex.StackTrace + ex.Message);
            }

            return strDate;

        }
        /// <summary>
        /// Removes encryption from each copy in turn on the calling thread, which is the UI thread
        /// here, so the form stays blocked until all are done. The NSF modes use the NotesPassword
        /// setting and any other mode the Domino password. Only the dictionary values, the copy
        /// paths, are touched.
        /// </summary>
        private void iterateEncryptedNsfFiles(ListDictionary p_objCopiedNsfPaths)
        {
            string strNotesPwd = null;
            try
            {
                if (m_strOptionSelected == "NsfToPst" || m_strOptionSelected == "NsfToExchange")
                {
                    strNotesPwd = m_strNotesPassword;
                }
                else
                {
                    strNotesPwd = m_strDominoPwd;
                }

                IDictionaryEnumerator obj_Enumrator = p_objCopiedNsfPaths.GetEnumerator();
                while (obj_Enumrator.MoveNext())
                {
                    string strSourceFile = obj_Enumrator.Value.ToString();
                    m_objDecryptThreadData = new ThreadData();
                    m_objDecryptThreadData.NSFPath = strSourceFile;
                    m_objDecryptThreadData.NSFPassword = strNotesPwd;
                    removeNSFEncrytion(m_objDecryptThreadData);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class iterateEncryptedNsfFiles() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }

        }

        /// <summary>
        /// One decryption through a new RemoveEncryption that shares this control's Notes session.
        /// An exception is logged and the caller moves on to the next copy.
        /// </summary>
        private void removeNSFEncrytion(object passedThreadData)
        {
            try
            {
                ThreadData objThreadData = (ThreadData)passedThreadData;
                string strSourceFile = objThreadData.NSFPath;
                string strNsfPwd = objThreadData.NSFPassword;
                this.m_objRemoveEncryption = new RemoveEncryption();
                this.m_objRemoveEncryption._EncryptionNotesSession = this._lotesNotesSession;
                this.m_objRemoveEncryption.removeEncryption(strSourceFile, strNsfPwd);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> removeNSFEncrytion() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds a row with the account name and the Processing_bar image from Images under the
        /// startup folder. It runs on the UI thread between blocking account creations, so DoEvents
        /// lets the status form repaint.
        /// </summary>
        private void addRowToCreateUserForm(string p_strNsfName)
        {
            try
            {
                Application.DoEvents();
                // Image.FromFile throws if the image file is missing; the row is then not added
                // and only a log entry remains.
                m_objCreateUserStatus.dgviewCreateUser.Rows.Add(p_strNsfName, System.Drawing.Image.FromFile(System.IO.Path.Combine(Application.StartupPath, "Images", "Processing_bar.gif")));
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class addRowToCreateUserStatus() : " + ex.Message);
            }
        }
        /// <summary>
        /// Swaps the image in column 1 of each row whose column 0 equals the name for Complete.gif.
        /// Every matching row is changed, so duplicate names are all marked.
        /// </summary>
        private void updateCreateUserStatus(string p_strNsfName)
        {
            try
            {
                foreach (DataGridViewRow objDgviewRow in m_objCreateUserStatus.dgviewCreateUser.Rows)
                {
                    Application.DoEvents();
                    if (objDgviewRow.Cells[0].Value.ToString() == p_strNsfName)
                    {
                        objDgviewRow.Cells[1].Value = System.Drawing.Image.FromFile(System.IO.Path.Combine(Application.StartupPath, "Images", "Complete.gif"));
                    }
                    Application.DoEvents();
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class updateCreateUserStatus() : " + ex.Message);
            }
        }

        #endregion
        #region Common Functions................
        /// <summary>
        /// Runs on the UI thread through Invoke from StartConversion. It binds the pending table to
        /// the pending grid, selects that tab (index 1), stores the total, and sets the label, for
        /// example ' ( 0/4 )' for four files.
        /// </summary>
        private void addPendingNSF()
        {
            try
            {
                m_objStatusReport.grdvwPending.DataSource = m_objPendingNSF;
                m_objStatusReport.tbCntrlStatusReport.SelectedIndex = 1;
                m_objStatusReport.m_iTotalNsfFileCount = m_objSelNsfDataTable.Rows.Count;
                m_objStatusReport.lblFileCount.Text = " ( 0/" +  m_objSelNsfDataTable.Rows.Count + " )";
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> addPendingNSF() : " + ex.Message);
                m_objLogFile.Error("Stack Strace : " + ex.StackTrace);
            }
        } // END OF addPendingNSF() ....

        /// <summary>
        /// Runs on the UI thread through Invoke. It adds a current-grid row with the name and five
        /// pending images, then removes the first pending row whose path cell (index 1) equals
        /// strNSFPath. The Domino modes pass null for the path.
        /// </summary>
        private void addInitialRow(string strMailBoxName, string strNSFPath)
        {
            try
            {
                Application.DoEvents();
                m_objStatusReport.grdvwCurrent.Rows.Add(strMailBoxName, System.Drawing.Image.FromFile(System.IO.Path.Combine(Application.StartupPath, "Images", "pending.gif")), System.Drawing.Image.FromFile(System.IO.Path.Combine(Application.StartupPath, "Images", "pending.gif")),
                                              System.Drawing.Image.FromFile(System.IO.Path.Combine(Application.StartupPath, "Images", "pending.gif")), System.Drawing.Image.FromFile(System.IO.Path.Combine(Application.StartupPath, "Images", "pending.gif")),
                                              System.Drawing.Image.FromFile(System.IO.Path.Combine(Application.StartupPath, "Images", "pending.gif")));
                Application.DoEvents();
                Application.DoEvents();
                foreach (DataGridViewRow objDataRow in m_objStatusReport.grdvwPending.Rows)
                {
                    if (objDataRow.Cells[1].Value.ToString() == strNSFPath)
                    {
                        // Removed from the table the grid is bound to: Mono's grid does not
                        // pass the removal of a bound row on to its table, and then shows the
                        // table's first rows again.
                        m_objPendingNSF.Rows.Remove(((DataRowView)objDataRow.DataBoundItem).Row);
                        break;
                    }
                }
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> addInitialRow() : " + ex.Message);
                m_objLogFile.Error("Stack Strace : " + ex.StackTrace);
            }
        } // END of addInitialRow() ......

        /// <summary>
        /// Disables only this control; the main form is left as it is.
        /// </summary>
        private void disableMainForm()
        {
            try
            {
                this.Enabled = false;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> disableMainForm() : " + ex.Message);
            }
        }
        /// <summary>
        /// Called through Invoke at the end of every run to re-enable this control.
        /// </summary>
        private void enableParentForm()
        {
            try
            {
                this.Enabled = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> enableParentForm() : " + ex.Message);
            }
        }
        /// <summary>
        /// Current-grid row count, returned to the background threads through Invoke. On an
        /// exception it logs and returns 0.
        /// </summary>
        private int checkDataGridStatus()
        {
            int iRowCount = 0;
            try
            {
                iRowCount = m_objStatusReport.grdvwCurrent.Rows.Count;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> checkDataGridStatus() : " + ex.Message);
            }
            return iRowCount;
        }
        /// <summary>
        /// Puts the status form into its finished state: OK enabled, Export shown, Cancel hidden,
        /// caption 'Complete.' and the third tab (index 2) selected.
        /// </summary>
        private void enableStatusOkBtn()
        {
            try
            {
                m_objStatusReport.btnOk.Enabled = true;
                m_objStatusReport.btnExport.Visible = true;
                m_objStatusReport.toolStripStatusLabel1.Text = "Complete.";
                m_objStatusReport.btnCancel.Visible = false;
                m_objStatusReport.tbCntrlStatusReport.SelectedIndex = 2;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class closeStatusForm() : " + ex.Message);
            }
        }
        /// <summary>
        /// Runs through Invoke after the wait. Each row left in the current grid goes to the
        /// complete grid and the report table as Error. Its Migration.xml entry is set to Error,
        /// found by Name in the Domino modes or by the ExchangeMailbox attribute in the NSF modes.
        /// The grid is cleared at the end, so a second call adds nothing.
        /// </summary>
        private void addErrorRowsToFinalGridView()
        {
            try
            {
                foreach (DataGridViewRow row in m_objStatusReport.grdvwCurrent.Rows)
                {
                    m_objStatusReport.grdvwComplete.Rows.Add(row.Cells[0].Value.ToString(), "Error", "Error", "Error", "Error", "Error");

                    // The report row has nine cells and the visible grid has six. Every listed
                    // item is recorded as Error in each category, with no size or duration.
                    m_objStatusReport.m_objReportDataTable.Rows.Add(row.Cells[0].Value.ToString(), "Error", "Error", "Error", "Error", "Error", null, null, "Error");
                    // The below 1 line of code is used to update the Migration XML File....
                    if (m_strOptionSelected == "DominoToPst" || m_strOptionSelected == "DominoToExchange")
                    {
                        updateDominoMigrationXML(row.Cells[0].Value.ToString(), "Error");
                    }
                    else if (m_strOptionSelected == "NsfToPst" || m_strOptionSelected == "NsfToExchange")
                    {
                        updateBulkMigrationXML(row.Cells[0].Value.ToString(), "Error");

                    }
                }
                m_objStatusReport.grdvwCurrent.Rows.Clear();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class addErrorRowsToFinalGridView() : " + ex.Message);
            }
        }
 

        #endregion
        #region Events and Delegates


        private void btnImportToExchange_Click_1(object sender, EventArgs e)
        {

        }
      
        /// <summary>
        /// Reads the settings first, because the restart Export below depends on the pool limit,
        /// Notes password and Unicode flag. If FilterData.lnf exists, the saved choices are
        /// restored and, on a restart, Export runs at once. Otherwise all five categories are
        /// checked and every date and folder filter starts off.
        /// </summary>
        private void FilterUsrCntrl_Load(object sender, EventArgs e)
        {
            try
            {
                this.emailID = System.Configuration.ConfigurationManager.AppSettings["EmailAddress"];
                m_iThreadPoolLimit = Convert.ToInt32(ConfigurationManager.AppSettings["ThreadPoolLimit"]);
                m_strNotesPassword = ConfigurationManager.AppSettings["NotesPassword"];
                m_bIsUnicode = Convert.ToBoolean(ConfigurationManager.AppSettings["IsUnicode"]);

                // An empty setting is treated as no password.
                if (m_strNotesPassword == "")
                {
                    m_strNotesPassword = null;
                }
                if (File.Exists(System.IO.Path.Combine(Application.StartupPath, "FilterData.lnf")))
                {
                    resetPreviousFilterOptions();
                    if (m_bIsRestart)
                    {
                        exportBtn_Click(sender, e);
                    }
                }
                else
                {
                    chkMails.Checked = true;
                    chkContacts.Checked = true;
                    chkCalenders.Checked = true;
                    chkTasks.Checked = true;
                    chkJournal.Checked = true;
                    chkBoxEmailInterval.Checked = false;
                    dtEmailFrom.Enabled = false;
                    dtEmailTo.Enabled = false;
                    chkBoxCalenderInterval.Checked = false;
                    dtCalenderFrom.Enabled = false;
                    dtCalenderTo.Enabled = false;

                    chkBoxToDoInterval.Checked = false;
                    dtToDoFrom.Enabled = false;
                    dtToDoTo.Enabled = false;

                    chkBoxExcludeFolders.Checked = false;
                    txtExcludeFolders.Enabled = false;
                
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class FilterUsrCntrl_Load() : " + ex.Message);
            }
        }

        private void dtToDoFrom_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The whole Email Filters group, including dates, folders, sent and deleted items and
        /// encryption removal, is usable only while Mails is checked.
        /// </summary>
        private void chkMails_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMails.Checked == true)
            {
                gbxEmailFilter.Enabled = true;
            }
            else
            {
                gbxEmailFilter.Enabled = false;

            }
        }

        /// <summary>
        /// The Calendar Filters group follows the Calendars box.
        /// </summary>
        private void chkCalenders_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCalenders.Checked == true)
            {
                gbxCalenderFilter.Enabled = true;
            }
            else
            {
                gbxCalenderFilter.Enabled = false;

            }
        }

        /// <summary>
        /// The To Do Filters group follows the Tasks box.
        /// </summary>
        private void chkTasks_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTasks.Checked == true)
            {
                gbxToDoFilter.Enabled = true;
            }
            else
            {
                gbxToDoFilter.Enabled = false;

            }
        }

        /// <summary>
        /// The pickers follow the interval box; their values are still saved and passed on when it
        /// is off.
        /// </summary>
        private void chkBoxEmailInterval_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoxEmailInterval.Checked == true)
            {
                dtEmailFrom.Enabled = true;
                dtEmailTo.Enabled = true;
            }
            else
            {
                dtEmailFrom.Enabled = false;
                dtEmailTo.Enabled = false;
            }

        }

        private void chkBoxCalenderInterval_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoxCalenderInterval.Checked == true)
            {
                dtCalenderFrom.Enabled = true;
                dtCalenderTo.Enabled = true;
            }
            else
            {
                dtCalenderFrom.Enabled = false;
                dtCalenderTo.Enabled = false;
            }

        }

        private void chkBoxToDoInterval_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoxToDoInterval.Checked == true)
            {
                dtToDoFrom.Enabled = true;
                dtToDoTo.Enabled = true;
            }
            else
            {
                dtToDoFrom.Enabled = false;
                dtToDoTo.Enabled = false;
            }

        }
        /// <summary>
        /// Goes back one step. The NSF modes return to BulkMigrationUsrCntrl with the help panel
        /// set for that mode; the Domino modes return to LogonUserControl. The new control replaces
        /// everything in the main body panel and receives the same OptionsUsrCntrlDetails, so the
        /// earlier step's options carry over.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_strOptionSelected == "NsfToPst" || m_strOptionSelected == "NsfToExchange")
                {
                    if (m_strOptionSelected == "NsfToPst")
                    {
                        this.m_objMainForm.cheatControl.UpdateHelpPanel(Application.StartupPath + @"\XML\SelectFilesFolders.xml");
                    }
                    else if (m_strOptionSelected == "NsfToExchange")
                    {
                        this.m_objMainForm.cheatControl.UpdateHelpPanel(Application.StartupPath + @"\XML\SelectMailNickName.xml");
                    }
                    m_objMainForm.pnlMainBody.Controls.Clear();
                    BulkMigrationUsrCntrl objBulkUsrCntrl = new BulkMigrationUsrCntrl(m_objMainForm, m_strOptionSelected);
                    objBulkUsrCntrl.m_objOptionUsrCntrlDtls = m_objOptionUsrCntrlDtls;
                    objBulkUsrCntrl.Dock = DockStyle.Fill;
                    m_objMainForm.pnlMainBody.Controls.Add(objBulkUsrCntrl);
                }
                else
                {
                    m_objMainForm.pnlMainBody.Controls.Clear();
                    LogonUserControl objLogonCntrl = new LogonUserControl(this.m_objMainForm, m_strOptionSelected, this.m_bIsDemoVersion);
                    objLogonCntrl.m_objOptionUsrCntrlDtls = m_objOptionUsrCntrlDtls;
                    objLogonCntrl.Dock = DockStyle.Fill;
                    m_objMainForm.pnlMainBody.Controls.Add(objLogonCntrl);

                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> btnPrevious_Click() : " + ex.Message);
                m_objLogFile.Error("Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Closes the whole main form, not just this step.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_objMainForm.Close();
        }

        /// <summary>
        /// The designer wires btnPrevious to this method, which forwards to btnPrevious_Click.
        /// </summary>
        private void btnPrevious_Click_1(object sender, EventArgs e)
        {
            btnPrevious_Click(sender, e);
        }

        private void chkBoxExcludeFolders_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoxExcludeFolders.Checked == true)
            {
                txtExcludeFolders.Enabled = true;
            }
            else
            {
                txtExcludeFolders.Enabled = false;
            }
        }
        #endregion
        #region XML Files Related Functions....
        /// <summary>
        /// Updates the status of a Domino mailbox in Migration.xml.
        /// </summary>
        /// <param name="p_strMailboxName"></param>
        /// <param name="p_strStatus"></param>
        private void updateDominoMigrationXML(string p_strMailboxName, string p_strStatus)
        {
            // Every '.nsf' is stripped, so 'user1.nsf' and 'user1' find the same Name. The file is
            // loaded, edited and saved inside the lock, so concurrent updates are applied one
            // after another.
            try
            {
                p_strMailboxName = p_strMailboxName.Replace(".nsf", "");
                lock (currLockObj)
                {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.Load(System.IO.Path.Combine(Application.StartupPath, "Migration.xml"));
                    XmlNode objNode = findNodeByAttribute(xdoc, "Migrator/Mailbox", "Name", p_strMailboxName);
                    if (objNode != null)
                    {
                        // The status is written by position, as the second attribute of a Mailbox
                        // element. If no element matches, the file is still saved, with no change.
                        objNode.Attributes[1].Value = p_strStatus;
                    }
                    xdoc.Save(System.IO.Path.Combine(Application.StartupPath, "Migration.xml"));
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> updateXMLFile() : " + ex.Message);
                m_objLogFile.Error("Stack Strace : " + ex.StackTrace);
            }

        }
        
        /// <summary>
        /// Updates the status of an NSF file in Migration.xml, found by its path or, for errors, by its mailbox name.
        /// </summary>
       
        private void updateBulkMigrationXML(string p_strNsfPath, string p_strStatus)
        {
            // Error calls pass the name shown in the grid, which is matched against
            // ExchangeMailbox; all other statuses pass the NSF's original path, matched against
            // Path.
            try
            {
                lock (currLockObj)
                {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.Load(System.IO.Path.Combine(Application.StartupPath, "Migration.xml"));
                    XmlNode objNode = null;
                    if (p_strStatus == "Error")
                    {
                        objNode = findNodeByAttribute(xdoc, "Migrator/NSF", "ExchangeMailbox", p_strNsfPath);
                    }
                    else
                    {
                        objNode = findNodeByAttribute(xdoc, "Migrator/NSF", "Path", p_strNsfPath);
                    }
                    if (objNode != null)
                    {
                        // The status is written by position, as the third attribute of an NSF
                        // element.
                        objNode.Attributes[2].Value = p_strStatus;
                    }
                    xdoc.Save(System.IO.Path.Combine(Application.StartupPath, "Migration.xml"));
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> updateXMLFile() : " + ex.Message);
            }

        }

        /// <summary>
        /// Returns the first node on the path whose attribute equals the value exactly, case
        /// included, or null when none does. Nodes without that attribute are skipped.
        /// </summary>
        private XmlNode findNodeByAttribute(XmlDocument p_xdoc, string p_strNodePath, string p_strAttribute, string p_strValue)
        {
            foreach (XmlNode objNode in p_xdoc.SelectNodes(p_strNodePath))
            {
                XmlAttribute objAttribute = objNode.Attributes[p_strAttribute];
                if (objAttribute != null && objAttribute.Value == p_strValue)
                {
                    return objNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. The cast to float before dividing avoids integer
        /// division: 3 of 4 files gives 3/4*100 = 75, where integer math would give 0. Values above
        /// 100 are clamped to the bar's maximum.
        /// </summary>
        private void updateFinalProgressbar()
        {
            float fPercentDone = 0;
            int iPercentDone = 0;
            try
            {
                fPercentDone = (float) m_iFileCounter / m_objSelNsfDataTable.Rows.Count * 100;
                iPercentDone = (int)fPercentDone;
                if (iPercentDone <= 100)
                {
                    m_objStatusReport.prgBarFinalStatus.Value = iPercentDone;
                }
                else if (iPercentDone > 100)
                {
                    m_objStatusReport.prgBarFinalStatus.Value = 100;
                }
                m_objStatusReport.lblFileCount.Text = " ( " + m_iFileCounter.ToString() + "/" + this.m_objSelNsfDataTable.Rows.Count.ToString() + " )";
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> updateFinalProgressbar() : " + ex.Message);
            }
        }

        /// <summary>
        /// Lists the Name of every Mailbox element whose Status is Pending or Inprogress, so a
        /// rerun skips Done and Error mailboxes and picks up interrupted ones. A missing Status
        /// attribute throws, and the list then keeps only the names read before it.
        /// </summary>
        private void convertXmlToArrayList()
        {
            try
            {
                m_arrMailBoxes = new ArrayList();
                XmlDocument objDoc = new XmlDocument();
                objDoc.Load(System.IO.Path.Combine(Application.StartupPath, "Migration.xml"));
                // GetElementsByTagName searches the whole document, not only the direct children
                // of Migrator.
                XmlNodeList objList = objDoc.GetElementsByTagName("Mailbox");
                foreach (XmlNode objNode in objList)
                {
                    if (objNode.Attributes["Status"].Value == "Pending" || objNode.Attributes["Status"].Value == "Inprogress")
                    {
                        m_arrMailBoxes.Add(objNode.Attributes["Name"].Value);
                    }
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> convertXmlToArrayList() : " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the NSF work table and the pending table from NSF elements with status Pending or
        /// Inprogress. Path, ExchangeMailbox and DestFileType must all be present; a missing one
        /// throws, and the tables keep only the rows added before it.
        /// </summary>
        private void convertXmlToNSFDataTable()
        {
            try
            {
                m_objSelNsfDataTable = new DataTable();
                m_objPendingNSF = new DataTable();
                m_objSelNsfDataTable.Columns.Add("NSF Name", typeof(string));
                m_objSelNsfDataTable.Columns.Add("Mailbox Name", typeof(string));
                m_objSelNsfDataTable.Columns.Add("Dest FileType", typeof(string));
                m_objPendingNSF.Columns.Add("Name", typeof(string));
                m_objPendingNSF.Columns.Add("NSF Path", typeof(string));
                XmlDocument objDoc = new XmlDocument();
                objDoc.Load(System.IO.Path.Combine(Application.StartupPath, "Migration.xml"));
                XmlNodeList objList = objDoc.GetElementsByTagName("NSF");
                foreach (XmlNode objNode in objList)
                {
                    if (objNode.Attributes["Status"].Value == "Pending" || objNode.Attributes["Status"].Value == "Inprogress")
                    {
                        // In the Bellow Lines the first falue in the DataTable("Pending" Data Table) is used in the GirdView 
                        // and used to DB Mapping Using PATH as Column not NAME ....
                        m_objSelNsfDataTable.Rows.Add(objNode.Attributes["Path"].Value, objNode.Attributes["ExchangeMailbox"].Value, objNode.Attributes["DestFileType"].Value);
                        m_objPendingNSF.Rows.Add(objNode.Attributes["ExchangeMailbox"].Value, objNode.Attributes["Path"].Value);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> convertXmlToNSFDataTable() : " + ex.Message);
            }
        }
        
        #endregion
        #region SendEmail..................

        /// <summary>
        /// Sends a plain UTF-8 text mail through the fixed SMTP host on port 587 with SSL and the
        /// SmtpUserName and SmtpPassword settings. MailMessage takes the sender first, so the
        /// notifier held in the variable named to is the sender and the given address is the
        /// recipient. A null or malformed address throws before sending. The Int32.MaxValue timeout
        /// is about 24.8 days of milliseconds, and failures are only logged.
        /// </summary>
        private void sendMail(String toEmailAddress, string subject, string emailContent)
        {
            try
            {
                MailAddress from = new MailAddress(toEmailAddress);

                MailAddress to = new MailAddress("notifier@mailer.example", "Migration Notifier");
                MailMessage message = new MailMessage(to, from);

                message.Subject = subject;
                message.IsBodyHtml = false;
                //Setting Body
                message.Body = emailContent;


                //Setting the Encoding 
                message.BodyEncoding = System.Text.Encoding.UTF8;

                string HostName = "smtp.gmail.com";
                SmtpClient smtp = new SmtpClient();
                smtp.Port = 587;
                smtp.EnableSsl = true;
                smtp.UseDefaultCredentials = false;
                // The notifier account comes from the SmtpUserName and SmtpPassword settings.
                smtp.Credentials = new System.Net.NetworkCredential(ConfigurationManager.AppSettings["SmtpUserName"], ConfigurationManager.AppSettings["SmtpPassword"]);

                smtp.Host = HostName;
                //Setting the delivery opration to Network
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                //Setting the time-out to max
                smtp.Timeout = Int32.MaxValue;

                //Sending the mail...
                smtp.Send(message);
            }
            catch (Exception e)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> sendMail() : " + e.Message);
            }
        }
        /// <summary>
        /// Moves Migration.xml to
        /// Migration_&lt;day&gt;_&lt;month&gt;_&lt;year&gt;_&lt;hour&gt;_&lt;minute&gt;_&lt;second&gt;.xml
        /// beside it, with no zero padding, so the next run no longer finds the old list. If that
        /// name already exists, File.Move throws and the error is only logged.
        /// </summary>
        private void renameMigrationXML()
        {
            try
            {
                string strMigrationXML = System.IO.Path.Combine(Application.StartupPath, "Migration.xml");
                string strStartup = Application.StartupPath;
                File.Move(strMigrationXML, System.IO.Path.Combine(strStartup, "Migration_" + DateTime.Now.Day.ToString() + "_"
                                                  + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString() + "_"
                                                  + DateTime.Now.Hour.ToString() + "_" + DateTime.Now.Minute.ToString() + "_"
                                                  + DateTime.Now.Second.ToString() + ".xml"));
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> renameMigrationXML() : " + ex.Message);
            }
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            btnCancel_Click(sender, e);
        }
        
        /// <summary>
        /// Reads the first value listed under HKEY_CLASSES_ROOT\Lotus.NotesSession\CurVer;
        /// loadDominoAssembly compares it with texts of the form
        /// Lotus.NotesSession.&lt;version&gt;. It returns null when the key is absent or the read
        /// fails.
        /// </summary>
        public string readRegistry()
        {
            string retval = null;
            string keyName = @"Lotus.NotesSession\CurVer";
            try
            {
                RegistryKey subKey = Registry.ClassesRoot.OpenSubKey(keyName);
                if (subKey != null)
                {
                    string[] arrValueNames = subKey.GetValueNames();
                    foreach (string val in arrValueNames)
                    {
                        retval = subKey.GetValue(val).ToString();
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> readRegistry() : " + e.Message);
                m_objLogFile.Error("Stack Strace :: " + e.StackTrace);
            }
            return retval;
        }
        /// <summary>
        /// Loads the Domino interop that matches the Notes version. Any version string not listed
        /// falls back to the Default folder. The session is then created and initialized with the
        /// Domino logon password (none in the NSF modes), and it is shared by every export and
        /// decryption worker.
        /// </summary>
        private void loadDominoAssembly()
        {
            try
            {
                Assembly oAssembly = null;
                m_objLogFile.Error(" -> Lotus Notes Ver :: " + m_strLotusNotesVer);
                // This switch case is used to Load the Domino Assemly...
                switch (m_strLotusNotesVer)
                {
                    case "Lotus.NotesSession.6.5":
                        oAssembly = System.Reflection.Assembly.LoadFrom(System.IO.Path.Combine(Application.StartupPath, "Assembly\\6.5\\Interop.Domino.dll"));
                        break;

                    case "Lotus.NotesSession.6.53":
                        oAssembly = System.Reflection.Assembly.LoadFrom(System.IO.Path.Combine(Application.StartupPath, "Assembly\\6.53\\Interop.Domino.dll"));
                        break;
                    case "Lotus.NotesSession.7.0":
                        oAssembly = System.Reflection.Assembly.LoadFrom(System.IO.Path.Combine(Application.StartupPath, "Assembly\\7.0\\Interop.Domino.dll"));
                        break;
                    default:
                        oAssembly = System.Reflection.Assembly.LoadFrom(System.IO.Path.Combine(Application.StartupPath, "Assembly\\Default\\Interop.Domino.dll"));
                        break;

                }

                // The session class is found by its simple name. If the assembly has none,
                // CreateInstance receives null and throws, the catch logs it, and
                // _lotesNotesSession keeps its earlier value, null on a first load.
                Type[] oTypes = oAssembly.GetTypes();
                Type oClassType = null;

                foreach (Type oType in oTypes)
                {
                    if (oType.Name == "NotesSessionClass")
                    {
                        oClassType = oType;
                        break;
                    }
                }
                _lotesNotesSession = (NotesSession)Activator.CreateInstance(oClassType);
                // Must run before any worker or decryption uses the shared session.
                _lotesNotesSession.Initialize(m_strDominoPwd);
                
             }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> loadDominoAssembly() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Export Sent Items and Exclude Sent Items exclude each other: checking one clears and
        /// disables the other. The clear comes first; it raises the other box's handler, which only
        /// re-enables this box, and then the disable takes effect.
        /// </summary>
        private void chkExportSentItemsOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (chkExportSentItemsOnly.Checked)
            {
                chkBoxExcludeSentItems.Checked = false;
                chkBoxExcludeSentItems.Enabled = false;
            }
            else
            {
                chkBoxExcludeSentItems.Enabled = true;
            }
        }

        /// <summary>
        /// Mirror of chkExportSentItemsOnly_CheckedChanged for the other box of the pair.
        /// </summary>
        private void chkBoxExcludeSentItems_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoxExcludeSentItems.Checked)
            {
                chkExportSentItemsOnly.Checked = false;                
                chkExportSentItemsOnly.Enabled = false;
            }
            else
            {
                chkExportSentItemsOnly.Enabled = true;
            }
        }
        #endregion
        /// <summary>
        /// Static logger, shared by every instance and by the pool threads that log through it.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("FilterUsrCntrl class");

        // Only lets the saved filter settings type and simple values be read back from FilterData.lnf
        private sealed class FilterDataBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves each type named in the stream. It accepts the type only if it comes from
            /// the assembly that defines SerializeFilterObject, or is a primitive, string or
            /// DateTime. Any other type, or a name that does not resolve, throws
            /// SerializationException, which ends the read in resetPreviousFilterOptions.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type objType = Type.GetType(typeName + ", " + assemblyName);
                if (objType != null && (objType.Assembly == typeof(SerializeFilterObject).Assembly || objType.IsPrimitive
                    || objType == typeof(string) || objType == typeof(DateTime)))
                {
                    return objType;
                }
                throw new SerializationException("Type not allowed in filter data : " + typeName);
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard designer disposal: the components container, which owns the ImageList, is
        /// disposed with this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. Cancel and Previous call the _1 forwarders, and Export calls
        /// exportBtn_Click. Export Sent Items and Import to Exchange start hidden. The four filter
        /// groups sit in the four-row tblFilterGroups inside the middle row of tblMain.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterUsrCntrl));
            this.selectDestinationFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlThird = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnImportToExchange = new System.Windows.Forms.Button();
            this.exportBtn = new System.Windows.Forms.Button();
            this.pnlSecond = new System.Windows.Forms.Panel();
            this.tblFilterGroups = new System.Windows.Forms.TableLayoutPanel();
            this.gbxFilter = new System.Windows.Forms.GroupBox();
            this.chkJournal = new System.Windows.Forms.CheckBox();
            this.lblCategories = new System.Windows.Forms.Label();
            this.chkTasks = new System.Windows.Forms.CheckBox();
            this.chkCalenders = new System.Windows.Forms.CheckBox();
            this.chkContacts = new System.Windows.Forms.CheckBox();
            this.chkMails = new System.Windows.Forms.CheckBox();
            this.gbxToDoFilter = new System.Windows.Forms.GroupBox();
            this.dtToDoTo = new System.Windows.Forms.DateTimePicker();
            this.dtToDoFrom = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblToDoFrom = new System.Windows.Forms.Label();
            this.chkBoxToDoInterval = new System.Windows.Forms.CheckBox();
            this.gbxEmailFilter = new System.Windows.Forms.GroupBox();
            this.chkAllowDocLinks = new System.Windows.Forms.CheckBox();
            this.chkDisableLineWrapper = new System.Windows.Forms.CheckBox();
            this.chkExportSentItemsOnly = new System.Windows.Forms.CheckBox();
            this.lblEncryptionNote = new System.Windows.Forms.Label();
            this.chkBoxRemoveEncryption = new System.Windows.Forms.CheckBox();
            this.lblFolderSelect = new System.Windows.Forms.Label();
            this.txtExcludeFolders = new System.Windows.Forms.TextBox();
            this.chkBoxExcludeFolders = new System.Windows.Forms.CheckBox();
            this.dtEmailTo = new System.Windows.Forms.DateTimePicker();
            this.dtEmailFrom = new System.Windows.Forms.DateTimePicker();
            this.lblEmailTo = new System.Windows.Forms.Label();
            this.lblEmailFrom = new System.Windows.Forms.Label();
            this.chkBoxExcludeSentItems = new System.Windows.Forms.CheckBox();
            this.chkBoxExcludedDeletedItems = new System.Windows.Forms.CheckBox();
            this.chkBoxEmailInterval = new System.Windows.Forms.CheckBox();
            this.gbxCalenderFilter = new System.Windows.Forms.GroupBox();
            this.dtCalenderTo = new System.Windows.Forms.DateTimePicker();
            this.dtCalenderFrom = new System.Windows.Forms.DateTimePicker();
            this.lblCalenderTo = new System.Windows.Forms.Label();
            this.lblCalenderFrom = new System.Windows.Forms.Label();
            this.chkBoxCalenderInterval = new System.Windows.Forms.CheckBox();
            this.pnlFirst = new System.Windows.Forms.Panel();
            this.lblFilter = new System.Windows.Forms.Label();
            this.tblMain.SuspendLayout();
            this.pnlThird.SuspendLayout();
            this.pnlSecond.SuspendLayout();
            this.tblFilterGroups.SuspendLayout();
            this.gbxFilter.SuspendLayout();
            this.gbxToDoFilter.SuspendLayout();
            this.gbxEmailFilter.SuspendLayout();
            this.gbxCalenderFilter.SuspendLayout();
            this.pnlFirst.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "FOLDER05.ICO");
            this.imageList.Images.SetKeyName(1, "Person.ico");
            // 
            // tblMain
            // 
            this.tblMain.BackColor = System.Drawing.Color.Transparent;
            this.tblMain.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.panelBack;
            this.tblMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblMain.Controls.Add(this.pnlThird, 0, 2);
            this.tblMain.Controls.Add(this.pnlSecond, 0, 1);
            this.tblMain.Controls.Add(this.pnlFirst, 0, 0);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 3;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.053269F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 93.94673F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblMain.Size = new System.Drawing.Size(807, 489);
            this.tblMain.TabIndex = 28;
            // 
            // pnlThird
            // 
            this.pnlThird.BackColor = System.Drawing.Color.Transparent;
            this.pnlThird.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.btnBack;
            this.pnlThird.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlThird.Controls.Add(this.btnCancel);
            this.pnlThird.Controls.Add(this.btnPrevious);
            this.pnlThird.Controls.Add(this.btnImportToExchange);
            this.pnlThird.Controls.Add(this.exportBtn);
            this.pnlThird.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlThird.Location = new System.Drawing.Point(0, 440);
            this.pnlThird.Margin = new System.Windows.Forms.Padding(0);
            this.pnlThird.Name = "pnlThird";
            this.pnlThird.Size = new System.Drawing.Size(807, 49);
            this.pnlThird.TabIndex = 33;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnCancel.Location = new System.Drawing.Point(680, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(115, 29);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnPrevious.BackColor = System.Drawing.Color.White;
            this.btnPrevious.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrevious.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnPrevious.Location = new System.Drawing.Point(437, 11);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(115, 29);
            this.btnPrevious.TabIndex = 5;
            this.btnPrevious.Text = " < Previous";
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click_1);
            // 
            // btnImportToExchange
            // 
            this.btnImportToExchange.Location = new System.Drawing.Point(8, 13);
            this.btnImportToExchange.Name = "btnImportToExchange";
            this.btnImportToExchange.Size = new System.Drawing.Size(141, 26);
            this.btnImportToExchange.TabIndex = 4;
            this.btnImportToExchange.Text = "Import to Exchange";
            this.btnImportToExchange.UseVisualStyleBackColor = true;
            this.btnImportToExchange.Visible = false;
            // 
            // exportBtn
            // 
            this.exportBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.exportBtn.BackColor = System.Drawing.Color.White;
            this.exportBtn.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportBtn.ForeColor = System.Drawing.Color.MidnightBlue;
            this.exportBtn.Location = new System.Drawing.Point(558, 11);
            this.exportBtn.Name = "exportBtn";
            this.exportBtn.Size = new System.Drawing.Size(115, 29);
            this.exportBtn.TabIndex = 3;
            this.exportBtn.Text = "Export  >";
            this.exportBtn.UseVisualStyleBackColor = false;
            this.exportBtn.Click += new System.EventHandler(this.exportBtn_Click);
            // 
            // pnlSecond
            // 
            this.pnlSecond.Controls.Add(this.tblFilterGroups);
            this.pnlSecond.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSecond.Location = new System.Drawing.Point(0, 26);
            this.pnlSecond.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSecond.Name = "pnlSecond";
            this.pnlSecond.Size = new System.Drawing.Size(807, 414);
            this.pnlSecond.TabIndex = 31;
            // 
            // tblFilterGroups
            // 
            this.tblFilterGroups.ColumnCount = 1;
            this.tblFilterGroups.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblFilterGroups.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblFilterGroups.Controls.Add(this.gbxFilter, 0, 0);
            this.tblFilterGroups.Controls.Add(this.gbxToDoFilter, 0, 3);
            this.tblFilterGroups.Controls.Add(this.gbxEmailFilter, 0, 1);
            this.tblFilterGroups.Controls.Add(this.gbxCalenderFilter, 0, 2);
            this.tblFilterGroups.Location = new System.Drawing.Point(0, 0);
            this.tblFilterGroups.Name = "tblFilterGroups";
            this.tblFilterGroups.RowCount = 4;
            this.tblFilterGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.98649F));
            this.tblFilterGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 76.01351F));
            this.tblFilterGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.tblFilterGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tblFilterGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tblFilterGroups.Size = new System.Drawing.Size(807, 414);
            this.tblFilterGroups.TabIndex = 12;
            // 
            // gbxFilter
            // 
            this.gbxFilter.BackColor = System.Drawing.Color.Transparent;
            this.gbxFilter.Controls.Add(this.chkJournal);
            this.gbxFilter.Controls.Add(this.lblCategories);
            this.gbxFilter.Controls.Add(this.chkTasks);
            this.gbxFilter.Controls.Add(this.chkCalenders);
            this.gbxFilter.Controls.Add(this.chkContacts);
            this.gbxFilter.Controls.Add(this.chkMails);
            this.gbxFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxFilter.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxFilter.ForeColor = System.Drawing.Color.MidnightBlue;
            this.gbxFilter.Location = new System.Drawing.Point(3, 3);
            this.gbxFilter.Name = "gbxFilter";
            this.gbxFilter.Size = new System.Drawing.Size(801, 69);
            this.gbxFilter.TabIndex = 0;
            this.gbxFilter.TabStop = false;
            this.gbxFilter.Text = "Select Categories";
            // 
            // chkJournal
            // 
            this.chkJournal.AutoSize = true;
            this.chkJournal.BackColor = System.Drawing.Color.Transparent;
            this.chkJournal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.chkJournal.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkJournal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkJournal.ForeColor = System.Drawing.Color.Black;
            this.chkJournal.Image = global::QUARENOR.MailMigration.Properties.Resources.SketchbookPlain_32;
            this.chkJournal.Location = new System.Drawing.Point(650, 16);
            this.chkJournal.Name = "chkJournal";
            this.chkJournal.Size = new System.Drawing.Size(81, 49);
            this.chkJournal.TabIndex = 5;
            this.chkJournal.Text = "Journals";
            this.chkJournal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkJournal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.chkJournal.UseVisualStyleBackColor = false;
            // 
            // lblCategories
            // 
            this.lblCategories.AutoSize = true;
            this.lblCategories.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCategories.ForeColor = System.Drawing.Color.Black;
            this.lblCategories.Location = new System.Drawing.Point(13, 28);
            this.lblCategories.Name = "lblCategories";
            this.lblCategories.Size = new System.Drawing.Size(0, 13);
            this.lblCategories.TabIndex = 4;
            // 
            // chkTasks
            // 
            this.chkTasks.AutoSize = true;
            this.chkTasks.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkTasks.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkTasks.ForeColor = System.Drawing.Color.Black;
            this.chkTasks.Image = global::QUARENOR.MailMigration.Properties.Resources.Task_Report_Regular_32;
            this.chkTasks.Location = new System.Drawing.Point(490, 16);
            this.chkTasks.Name = "chkTasks";
            this.chkTasks.Size = new System.Drawing.Size(64, 49);
            this.chkTasks.TabIndex = 3;
            this.chkTasks.Text = "Tasks";
            this.chkTasks.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkTasks.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.chkTasks.UseVisualStyleBackColor = true;
            this.chkTasks.CheckedChanged += new System.EventHandler(this.chkTasks_CheckedChanged);
            // 
            // chkCalenders
            // 
            this.chkCalenders.AutoSize = true;
            this.chkCalenders.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkCalenders.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkCalenders.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCalenders.ForeColor = System.Drawing.Color.Black;
            this.chkCalenders.Image = global::QUARENOR.MailMigration.Properties.Resources.Calendar_32;
            this.chkCalenders.Location = new System.Drawing.Point(330, 16);
            this.chkCalenders.Name = "chkCalenders";
            this.chkCalenders.Size = new System.Drawing.Size(91, 49);
            this.chkCalenders.TabIndex = 2;
            this.chkCalenders.Text = "Calendars";
            this.chkCalenders.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.chkCalenders.UseVisualStyleBackColor = true;
            this.chkCalenders.CheckedChanged += new System.EventHandler(this.chkCalenders_CheckedChanged);
            // 
            // chkContacts
            // 
            this.chkContacts.AutoSize = true;
            this.chkContacts.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkContacts.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkContacts.ForeColor = System.Drawing.Color.Black;
            this.chkContacts.Image = global::QUARENOR.MailMigration.Properties.Resources.Contacts_32;
            this.chkContacts.Location = new System.Drawing.Point(170, 16);
            this.chkContacts.Name = "chkContacts";
            this.chkContacts.Size = new System.Drawing.Size(82, 49);
            this.chkContacts.TabIndex = 1;
            this.chkContacts.Text = "Contacts";
            this.chkContacts.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.chkContacts.UseVisualStyleBackColor = true;
            // 
            // chkMails
            // 
            this.chkMails.AutoSize = true;
            this.chkMails.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkMails.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMails.ForeColor = System.Drawing.Color.Black;
            this.chkMails.Image = global::QUARENOR.MailMigration.Properties.Resources.Email_32;
            this.chkMails.Location = new System.Drawing.Point(10, 16);
            this.chkMails.Name = "chkMails";
            this.chkMails.Size = new System.Drawing.Size(59, 49);
            this.chkMails.TabIndex = 0;
            this.chkMails.Text = "Mails";
            this.chkMails.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.chkMails.UseVisualStyleBackColor = true;
            this.chkMails.CheckedChanged += new System.EventHandler(this.chkMails_CheckedChanged);
            // 
            // gbxToDoFilter
            // 
            this.gbxToDoFilter.BackColor = System.Drawing.Color.Transparent;
            this.gbxToDoFilter.Controls.Add(this.dtToDoTo);
            this.gbxToDoFilter.Controls.Add(this.dtToDoFrom);
            this.gbxToDoFilter.Controls.Add(this.lblTo);
            this.gbxToDoFilter.Controls.Add(this.lblToDoFrom);
            this.gbxToDoFilter.Controls.Add(this.chkBoxToDoInterval);
            this.gbxToDoFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxToDoFilter.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxToDoFilter.ForeColor = System.Drawing.Color.Black;
            this.gbxToDoFilter.Location = new System.Drawing.Point(3, 369);
            this.gbxToDoFilter.Name = "gbxToDoFilter";
            this.gbxToDoFilter.Size = new System.Drawing.Size(801, 42);
            this.gbxToDoFilter.TabIndex = 11;
            this.gbxToDoFilter.TabStop = false;
            this.gbxToDoFilter.Text = "To Do Filters";
            // 
            // dtToDoTo
            // 
            this.dtToDoTo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtToDoTo.Location = new System.Drawing.Point(539, 14);
            this.dtToDoTo.Name = "dtToDoTo";
            this.dtToDoTo.Size = new System.Drawing.Size(222, 21);
            this.dtToDoTo.TabIndex = 4;
            // 
            // dtToDoFrom
            // 
            this.dtToDoFrom.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtToDoFrom.Location = new System.Drawing.Point(262, 14);
            this.dtToDoFrom.Name = "dtToDoFrom";
            this.dtToDoFrom.Size = new System.Drawing.Size(224, 21);
            this.dtToDoFrom.TabIndex = 3;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTo.ForeColor = System.Drawing.Color.Black;
            this.lblTo.Location = new System.Drawing.Point(503, 18);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(30, 13);
            this.lblTo.TabIndex = 2;
            this.lblTo.Text = "To :";
            // 
            // lblToDoFrom
            // 
            this.lblToDoFrom.AutoSize = true;
            this.lblToDoFrom.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToDoFrom.ForeColor = System.Drawing.Color.Black;
            this.lblToDoFrom.Location = new System.Drawing.Point(214, 19);
            this.lblToDoFrom.Name = "lblToDoFrom";
            this.lblToDoFrom.Size = new System.Drawing.Size(45, 13);
            this.lblToDoFrom.TabIndex = 1;
            this.lblToDoFrom.Text = "From :";
            // 
            // chkBoxToDoInterval
            // 
            this.chkBoxToDoInterval.AutoSize = true;
            this.chkBoxToDoInterval.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxToDoInterval.ForeColor = System.Drawing.Color.Black;
            this.chkBoxToDoInterval.Location = new System.Drawing.Point(10, 19);
            this.chkBoxToDoInterval.Name = "chkBoxToDoInterval";
            this.chkBoxToDoInterval.Size = new System.Drawing.Size(96, 17);
            this.chkBoxToDoInterval.TabIndex = 0;
            this.chkBoxToDoInterval.Text = "Start From";
            this.chkBoxToDoInterval.UseVisualStyleBackColor = true;
            this.chkBoxToDoInterval.CheckedChanged += new System.EventHandler(this.chkBoxToDoInterval_CheckedChanged);
            // 
            // gbxEmailFilter
            // 
            this.gbxEmailFilter.BackColor = System.Drawing.Color.Transparent;
            this.gbxEmailFilter.Controls.Add(this.chkAllowDocLinks);
            this.gbxEmailFilter.Controls.Add(this.chkDisableLineWrapper);
            this.gbxEmailFilter.Controls.Add(this.chkExportSentItemsOnly);
            this.gbxEmailFilter.Controls.Add(this.lblEncryptionNote);
            this.gbxEmailFilter.Controls.Add(this.chkBoxRemoveEncryption);
            this.gbxEmailFilter.Controls.Add(this.lblFolderSelect);
            this.gbxEmailFilter.Controls.Add(this.txtExcludeFolders);
            this.gbxEmailFilter.Controls.Add(this.chkBoxExcludeFolders);
            this.gbxEmailFilter.Controls.Add(this.dtEmailTo);
            this.gbxEmailFilter.Controls.Add(this.dtEmailFrom);
            this.gbxEmailFilter.Controls.Add(this.lblEmailTo);
            this.gbxEmailFilter.Controls.Add(this.lblEmailFrom);
            this.gbxEmailFilter.Controls.Add(this.chkBoxExcludeSentItems);
            this.gbxEmailFilter.Controls.Add(this.chkBoxExcludedDeletedItems);
            this.gbxEmailFilter.Controls.Add(this.chkBoxEmailInterval);
            this.gbxEmailFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxEmailFilter.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxEmailFilter.ForeColor = System.Drawing.Color.MidnightBlue;
            this.gbxEmailFilter.Location = new System.Drawing.Point(3, 78);
            this.gbxEmailFilter.Name = "gbxEmailFilter";
            this.gbxEmailFilter.Size = new System.Drawing.Size(801, 234);
            this.gbxEmailFilter.TabIndex = 9;
            this.gbxEmailFilter.TabStop = false;
            this.gbxEmailFilter.Text = "Email Filters";
            // 
            // chkAllowDocLinks
            // 
            this.chkAllowDocLinks.AutoSize = true;
            this.chkAllowDocLinks.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAllowDocLinks.ForeColor = System.Drawing.Color.Black;
            this.chkAllowDocLinks.Location = new System.Drawing.Point(10, 145);
            this.chkAllowDocLinks.Name = "chkAllowDocLinks";
            this.chkAllowDocLinks.Size = new System.Drawing.Size(127, 17);
            this.chkAllowDocLinks.TabIndex = 15;
            this.chkAllowDocLinks.Text = "Allow Doc Links";
            this.chkAllowDocLinks.UseVisualStyleBackColor = true;
            // 
            // chkDisableLineWrapper
            // 
            this.chkDisableLineWrapper.AutoSize = true;
            this.chkDisableLineWrapper.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkDisableLineWrapper.ForeColor = System.Drawing.Color.Black;
            this.chkDisableLineWrapper.Location = new System.Drawing.Point(10, 175);
            this.chkDisableLineWrapper.Name = "chkDisableLineWrapper";
            this.chkDisableLineWrapper.Size = new System.Drawing.Size(165, 17);
            this.chkDisableLineWrapper.TabIndex = 14;
            this.chkDisableLineWrapper.Text = "Disable Line Wrapper";
            this.chkDisableLineWrapper.UseVisualStyleBackColor = true;
            // 
            // chkExportSentItemsOnly
            // 
            this.chkExportSentItemsOnly.AutoSize = true;
            this.chkExportSentItemsOnly.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkExportSentItemsOnly.ForeColor = System.Drawing.Color.Black;
            this.chkExportSentItemsOnly.Location = new System.Drawing.Point(263, 155);
            this.chkExportSentItemsOnly.Name = "chkExportSentItemsOnly";
            this.chkExportSentItemsOnly.Size = new System.Drawing.Size(144, 17);
            this.chkExportSentItemsOnly.TabIndex = 13;
            this.chkExportSentItemsOnly.Text = "Export Sent Items";
            this.chkExportSentItemsOnly.UseVisualStyleBackColor = true;
            this.chkExportSentItemsOnly.Visible = false;
            this.chkExportSentItemsOnly.CheckedChanged += new System.EventHandler(this.chkExportSentItemsOnly_CheckedChanged);
            // 
            // lblEncryptionNote
            // 
            this.lblEncryptionNote.AutoSize = true;
            this.lblEncryptionNote.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEncryptionNote.ForeColor = System.Drawing.Color.Black;
            this.lblEncryptionNote.Location = new System.Drawing.Point(259, 205);
            this.lblEncryptionNote.Name = "lblEncryptionNote";
            this.lblEncryptionNote.Size = new System.Drawing.Size(331, 13);
            this.lblEncryptionNote.TabIndex = 12;
            this.lblEncryptionNote.Text = "This option may slow the overall migration performance.";
            // 
            // chkBoxRemoveEncryption
            // 
            this.chkBoxRemoveEncryption.AutoSize = true;
            this.chkBoxRemoveEncryption.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxRemoveEncryption.ForeColor = System.Drawing.Color.OrangeRed;
            this.chkBoxRemoveEncryption.Location = new System.Drawing.Point(10, 205);
            this.chkBoxRemoveEncryption.Name = "chkBoxRemoveEncryption";
            this.chkBoxRemoveEncryption.Size = new System.Drawing.Size(152, 17);
            this.chkBoxRemoveEncryption.TabIndex = 11;
            this.chkBoxRemoveEncryption.Text = "Remove Encryption";
            this.chkBoxRemoveEncryption.UseVisualStyleBackColor = true;
            // 
            // lblFolderSelect
            // 
            this.lblFolderSelect.AutoSize = true;
            this.lblFolderSelect.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFolderSelect.ForeColor = System.Drawing.Color.Black;
            this.lblFolderSelect.Location = new System.Drawing.Point(259, 76);
            this.lblFolderSelect.Name = "lblFolderSelect";
            this.lblFolderSelect.Size = new System.Drawing.Size(378, 13);
            this.lblFolderSelect.TabIndex = 9;
            this.lblFolderSelect.Text = "Enter comma separated folder names (For ex : Folder1, Folder2)";
            // 
            // txtExcludeFolders
            // 
            this.txtExcludeFolders.Location = new System.Drawing.Point(262, 55);
            this.txtExcludeFolders.Name = "txtExcludeFolders";
            this.txtExcludeFolders.Size = new System.Drawing.Size(499, 21);
            this.txtExcludeFolders.TabIndex = 8;
            // 
            // chkBoxExcludeFolders
            // 
            this.chkBoxExcludeFolders.AutoSize = true;
            this.chkBoxExcludeFolders.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxExcludeFolders.ForeColor = System.Drawing.Color.Black;
            this.chkBoxExcludeFolders.Location = new System.Drawing.Point(10, 55);
            this.chkBoxExcludeFolders.Name = "chkBoxExcludeFolders";
            this.chkBoxExcludeFolders.Size = new System.Drawing.Size(146, 17);
            this.chkBoxExcludeFolders.TabIndex = 7;
            this.chkBoxExcludeFolders.Text = "Exclude Folder(s) ";
            this.chkBoxExcludeFolders.UseVisualStyleBackColor = true;
            this.chkBoxExcludeFolders.CheckedChanged += new System.EventHandler(this.chkBoxExcludeFolders_CheckedChanged);
            // 
            // dtEmailTo
            // 
            this.dtEmailTo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtEmailTo.Location = new System.Drawing.Point(539, 21);
            this.dtEmailTo.Name = "dtEmailTo";
            this.dtEmailTo.Size = new System.Drawing.Size(222, 21);
            this.dtEmailTo.TabIndex = 6;
            // 
            // dtEmailFrom
            // 
            this.dtEmailFrom.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtEmailFrom.Location = new System.Drawing.Point(262, 21);
            this.dtEmailFrom.Name = "dtEmailFrom";
            this.dtEmailFrom.Size = new System.Drawing.Size(224, 21);
            this.dtEmailFrom.TabIndex = 5;
            // 
            // lblEmailTo
            // 
            this.lblEmailTo.AutoSize = true;
            this.lblEmailTo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmailTo.ForeColor = System.Drawing.Color.Black;
            this.lblEmailTo.Location = new System.Drawing.Point(502, 25);
            this.lblEmailTo.Name = "lblEmailTo";
            this.lblEmailTo.Size = new System.Drawing.Size(30, 13);
            this.lblEmailTo.TabIndex = 4;
            this.lblEmailTo.Text = "To :";
            // 
            // lblEmailFrom
            // 
            this.lblEmailFrom.AutoSize = true;
            this.lblEmailFrom.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmailFrom.ForeColor = System.Drawing.Color.Black;
            this.lblEmailFrom.Location = new System.Drawing.Point(214, 24);
            this.lblEmailFrom.Name = "lblEmailFrom";
            this.lblEmailFrom.Size = new System.Drawing.Size(45, 13);
            this.lblEmailFrom.TabIndex = 3;
            this.lblEmailFrom.Text = "From :";
            // 
            // chkBoxExcludeSentItems
            // 
            this.chkBoxExcludeSentItems.AutoSize = true;
            this.chkBoxExcludeSentItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxExcludeSentItems.ForeColor = System.Drawing.Color.Black;
            this.chkBoxExcludeSentItems.Location = new System.Drawing.Point(10, 115);
            this.chkBoxExcludeSentItems.Name = "chkBoxExcludeSentItems";
            this.chkBoxExcludeSentItems.Size = new System.Drawing.Size(152, 17);
            this.chkBoxExcludeSentItems.TabIndex = 2;
            this.chkBoxExcludeSentItems.Text = "Exclude Sent Items";
            this.chkBoxExcludeSentItems.UseVisualStyleBackColor = true;
            this.chkBoxExcludeSentItems.CheckedChanged += new System.EventHandler(this.chkBoxExcludeSentItems_CheckedChanged);
            // 
            // chkBoxExcludedDeletedItems
            // 
            this.chkBoxExcludedDeletedItems.AutoSize = true;
            this.chkBoxExcludedDeletedItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxExcludedDeletedItems.ForeColor = System.Drawing.Color.Black;
            this.chkBoxExcludedDeletedItems.Location = new System.Drawing.Point(10, 85);
            this.chkBoxExcludedDeletedItems.Name = "chkBoxExcludedDeletedItems";
            this.chkBoxExcludedDeletedItems.Size = new System.Drawing.Size(173, 17);
            this.chkBoxExcludedDeletedItems.TabIndex = 1;
            this.chkBoxExcludedDeletedItems.Text = "Exclude Deleted Items";
            this.chkBoxExcludedDeletedItems.UseVisualStyleBackColor = true;
            // 
            // chkBoxEmailInterval
            // 
            this.chkBoxEmailInterval.AutoSize = true;
            this.chkBoxEmailInterval.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxEmailInterval.ForeColor = System.Drawing.Color.Black;
            this.chkBoxEmailInterval.Location = new System.Drawing.Point(10, 25);
            this.chkBoxEmailInterval.Name = "chkBoxEmailInterval";
            this.chkBoxEmailInterval.Size = new System.Drawing.Size(163, 17);
            this.chkBoxEmailInterval.TabIndex = 0;
            this.chkBoxEmailInterval.Text = "Received On Interval";
            this.chkBoxEmailInterval.UseVisualStyleBackColor = true;
            this.chkBoxEmailInterval.CheckedChanged += new System.EventHandler(this.chkBoxEmailInterval_CheckedChanged);
            // 
            // gbxCalenderFilter
            // 
            this.gbxCalenderFilter.BackColor = System.Drawing.Color.Transparent;
            this.gbxCalenderFilter.Controls.Add(this.dtCalenderTo);
            this.gbxCalenderFilter.Controls.Add(this.dtCalenderFrom);
            this.gbxCalenderFilter.Controls.Add(this.lblCalenderTo);
            this.gbxCalenderFilter.Controls.Add(this.lblCalenderFrom);
            this.gbxCalenderFilter.Controls.Add(this.chkBoxCalenderInterval);
            this.gbxCalenderFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxCalenderFilter.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxCalenderFilter.ForeColor = System.Drawing.Color.MidnightBlue;
            this.gbxCalenderFilter.Location = new System.Drawing.Point(3, 318);
            this.gbxCalenderFilter.Name = "gbxCalenderFilter";
            this.gbxCalenderFilter.Size = new System.Drawing.Size(801, 45);
            this.gbxCalenderFilter.TabIndex = 10;
            this.gbxCalenderFilter.TabStop = false;
            this.gbxCalenderFilter.Text = "Calendar Filters";
            // 
            // dtCalenderTo
            // 
            this.dtCalenderTo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtCalenderTo.Location = new System.Drawing.Point(539, 15);
            this.dtCalenderTo.Name = "dtCalenderTo";
            this.dtCalenderTo.Size = new System.Drawing.Size(222, 21);
            this.dtCalenderTo.TabIndex = 4;
            // 
            // dtCalenderFrom
            // 
            this.dtCalenderFrom.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtCalenderFrom.Location = new System.Drawing.Point(262, 16);
            this.dtCalenderFrom.Name = "dtCalenderFrom";
            this.dtCalenderFrom.Size = new System.Drawing.Size(224, 21);
            this.dtCalenderFrom.TabIndex = 3;
            // 
            // lblCalenderTo
            // 
            this.lblCalenderTo.AutoSize = true;
            this.lblCalenderTo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalenderTo.ForeColor = System.Drawing.Color.Black;
            this.lblCalenderTo.Location = new System.Drawing.Point(503, 19);
            this.lblCalenderTo.Name = "lblCalenderTo";
            this.lblCalenderTo.Size = new System.Drawing.Size(30, 13);
            this.lblCalenderTo.TabIndex = 2;
            this.lblCalenderTo.Text = "To :";
            // 
            // lblCalenderFrom
            // 
            this.lblCalenderFrom.AutoSize = true;
            this.lblCalenderFrom.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalenderFrom.ForeColor = System.Drawing.Color.Black;
            this.lblCalenderFrom.Location = new System.Drawing.Point(214, 20);
            this.lblCalenderFrom.Name = "lblCalenderFrom";
            this.lblCalenderFrom.Size = new System.Drawing.Size(45, 13);
            this.lblCalenderFrom.TabIndex = 1;
            this.lblCalenderFrom.Text = "From :";
            // 
            // chkBoxCalenderInterval
            // 
            this.chkBoxCalenderInterval.AutoSize = true;
            this.chkBoxCalenderInterval.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxCalenderInterval.ForeColor = System.Drawing.Color.Black;
            this.chkBoxCalenderInterval.Location = new System.Drawing.Point(10, 20);
            this.chkBoxCalenderInterval.Name = "chkBoxCalenderInterval";
            this.chkBoxCalenderInterval.Size = new System.Drawing.Size(96, 17);
            this.chkBoxCalenderInterval.TabIndex = 0;
            this.chkBoxCalenderInterval.Text = "Start From";
            this.chkBoxCalenderInterval.UseVisualStyleBackColor = true;
            this.chkBoxCalenderInterval.CheckedChanged += new System.EventHandler(this.chkBoxCalenderInterval_CheckedChanged);
            // 
            // pnlFirst
            // 
            this.pnlFirst.BackColor = System.Drawing.Color.Transparent;
            this.pnlFirst.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.sectionheader;
            this.pnlFirst.Controls.Add(this.lblFilter);
            this.pnlFirst.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFirst.Location = new System.Drawing.Point(0, 0);
            this.pnlFirst.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFirst.Name = "pnlFirst";
            this.pnlFirst.Size = new System.Drawing.Size(807, 22);
            this.pnlFirst.TabIndex = 32;
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFilter.ForeColor = System.Drawing.Color.White;
            this.lblFilter.Location = new System.Drawing.Point(5, 4);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(149, 13);
            this.lblFilter.TabIndex = 0;
            this.lblFilter.Text = "Step 3: Select Criteria";
            // 
            // FilterUsrCntrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.Controls.Add(this.tblMain);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FilterUsrCntrl";
            this.Size = new System.Drawing.Size(807, 489);
            this.Load += new System.EventHandler(this.FilterUsrCntrl_Load);
            this.tblMain.ResumeLayout(false);
            this.pnlThird.ResumeLayout(false);
            this.pnlSecond.ResumeLayout(false);
            this.tblFilterGroups.ResumeLayout(false);
            this.gbxFilter.ResumeLayout(false);
            this.gbxFilter.PerformLayout();
            this.gbxToDoFilter.ResumeLayout(false);
            this.gbxToDoFilter.PerformLayout();
            this.gbxEmailFilter.ResumeLayout(false);
            this.gbxEmailFilter.PerformLayout();
            this.gbxCalenderFilter.ResumeLayout(false);
            this.gbxCalenderFilter.PerformLayout();
            this.pnlFirst.ResumeLayout(false);
            this.pnlFirst.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Public field; exportBtn_Click shows it to choose the PST destination.
        /// </summary>
        public System.Windows.Forms.FolderBrowserDialog selectDestinationFolder;
        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.Panel pnlSecond;
        private System.Windows.Forms.GroupBox gbxFilter;
        private System.Windows.Forms.Label lblCategories;
        private System.Windows.Forms.CheckBox chkTasks;
        private System.Windows.Forms.CheckBox chkCalenders;
        private System.Windows.Forms.CheckBox chkContacts;
        private System.Windows.Forms.CheckBox chkMails;
        private System.Windows.Forms.Panel pnlFirst;
        private System.Windows.Forms.Label lblFilter;
        private System.Windows.Forms.GroupBox gbxToDoFilter;
        private System.Windows.Forms.DateTimePicker dtToDoTo;
        private System.Windows.Forms.DateTimePicker dtToDoFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblToDoFrom;
        private System.Windows.Forms.CheckBox chkBoxToDoInterval;
        private System.Windows.Forms.GroupBox gbxCalenderFilter;
        private System.Windows.Forms.DateTimePicker dtCalenderTo;
        private System.Windows.Forms.DateTimePicker dtCalenderFrom;
        private System.Windows.Forms.Label lblCalenderTo;
        private System.Windows.Forms.Label lblCalenderFrom;
        private System.Windows.Forms.CheckBox chkBoxCalenderInterval;
        private System.Windows.Forms.GroupBox gbxEmailFilter;
        private System.Windows.Forms.DateTimePicker dtEmailTo;
        private System.Windows.Forms.DateTimePicker dtEmailFrom;
        private System.Windows.Forms.Label lblEmailTo;
        private System.Windows.Forms.Label lblEmailFrom;
        private System.Windows.Forms.CheckBox chkBoxExcludeSentItems;
        private System.Windows.Forms.CheckBox chkBoxExcludedDeletedItems;
        private System.Windows.Forms.CheckBox chkBoxEmailInterval;
        private System.Windows.Forms.TableLayoutPanel tblFilterGroups;
        private System.Windows.Forms.Label lblFolderSelect;
        /// <summary>
        /// Public; holds the comma-separated folder names that initializeFilterOptions copies into
        /// ExcludeFolders.
        /// </summary>
        public System.Windows.Forms.TextBox txtExcludeFolders;
        private System.Windows.Forms.CheckBox chkBoxExcludeFolders;
        public System.Windows.Forms.ImageList imageList;
        public System.Windows.Forms.Panel pnlThird;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnImportToExchange;
        /// <summary>
        /// Public; its Click event runs exportBtn_Click.
        /// </summary>
        public System.Windows.Forms.Button exportBtn;
        /// <summary>
        /// Decides in NsfCommonFunction and StartConversion whether files are exported from
        /// decrypted local copies instead of the selected files.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBoxRemoveEncryption;
        private System.Windows.Forms.Label lblEncryptionNote;
        private System.Windows.Forms.CheckBox chkJournal;
        private System.Windows.Forms.CheckBox chkExportSentItemsOnly;
        private System.Windows.Forms.CheckBox chkDisableLineWrapper;
        private System.Windows.Forms.CheckBox chkAllowDocLinks;

    }

}
