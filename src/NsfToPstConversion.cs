/*
 * Converts one Lotus Notes database into a new PST store. It reads mail, contacts, groups,
 * calendar entries, to-do items and journal entries from Domino views and writes them through a
 * Redemption RDO session. convertNsfToPst drives the run: it opens the database, creates the PST
 * and a per-run attachment folder, then handles each item type in a fixed order while posting
 * Processing and Completed updates to the StatusReport form through Invoke. The class fields hold
 * the Domino views and documents, DataTables and RDO store and folders used across these steps.
 * Each worker method that finishes decrements the static m_siNumBusy counter, and the one that
 * brings it to zero sets doneEvent so a waiting thread learns that all conversions are over.
 */
using System;
using System.Collections.Generic;
using System.IO;
using log4net;
using Domino;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Threading;
using System.Diagnostics;
using System.Collections;
using Redemption;
using log4net.Repository.Hierarchy;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.DirectoryServices;


namespace QUARENOR.MailMigration
{
    partial class NsfToPstConversion
    {
        string m_strEmailID;
        /// <summary>
        /// Per-run temporary folder under the application startup path, built from the NSF name and
        /// a fresh GUID. It is deleted at the end of a run that reaches the cleanup step.
        /// </summary>
        public string m_strAttachmentPath;
        string m_strNSFName;
        /// <summary>
        /// Static, so every instance and worker thread writes through the same logger.
        /// </summary>
        public static log4net.ILog m_objLogFile = LogManager.GetLogger("NsfToPstConversion class");
        string m_strDestFoldPath;
        string m_ConfigContactCNValue;
        public ExportFilterOptions m_ExportFilter;
        private OptionsUsrCntrlDetails m_objOptionUsrCntrlDtls = new OptionsUsrCntrlDetails();
        /// <summary>
        /// Static, so its value is shared by every conversion instance rather than being reset for
        /// each NSF.
        /// </summary>
        public static int m_siAttachCnt = 0;
        /// <summary>
        /// Instance stopwatch that starts once the PST and attachment folder exist and stops after
        /// the status row is removed. It is separate from the local stopwatch that produces the
        /// reported download time.
        /// </summary>
        private Stopwatch m_sw;
        /// <summary>
        /// Recreated just before the calendar phase, so entries from an earlier run on the same
        /// instance do not carry over.
        /// </summary>
        ArrayList m_objListOfAppt;
        /// <summary>
        /// Recreated just before the to-do phase, for the same reason as the appointment list.
        /// </summary>
        ArrayList m_objListOfToDoUNID;
        DataTable MailTable;
       

        
        DataTable ToDoTable;
        DataTable CalendarTable;
        DataTable ContactTable;
        DataTable GroupTable;


        private Domino.NotesDatabase _serverDatabase;

        private Domino.NotesSession m_lotesNotesSession = null;

        public Domino.NotesDocument _DocInbox = null;
        public Domino.NotesDocument _DocSent = null;
        public Domino.NotesDocument _DocDrafts = null;
        public Domino.NotesDocument _DocTrash = null;
        public Domino.NotesDocument _DocJunk = null;

        public Domino.NotesView _InboxView = null;
        public Domino.NotesView _SentView = null;
        public Domino.NotesView _DraftsView = null;
        public Domino.NotesView _TrashView = null;
        public Domino.NotesView _JunkMailsView = null;
        public Domino.NotesView _ToDoView = null;
        public Domino.NotesDocument _DocToDo = null;

        public Domino.NotesView _CalendarView = null;
        public Domino.NotesDocument _DocCalendar = null;

        public Domino.NotesView _ContactsView = null;
        public Domino.NotesDocument _ContactsDoc = null;

        public Domino.NotesView _JournalView = null;
        public Domino.NotesDocument _JournalDoc = null;

        public Domino.NotesDocument _FolderDoc = null;
        public Domino.NotesDocument _EDocInbox = null;
        public Domino.NotesDocument _EDocSent = null;

        public Domino.NotesView _EInboxView = null;
        public Domino.NotesView _ESentView = null;

        public Domino.NotesView _GroupView = null;
        public Domino.NotesDocument _GroupDoc = null;

        public Domino.NotesDatabase _EncryptionDatabase = null;


        public Domino.NotesSession _EncryptionNotesSession = null;

        int m_iMailCnt = 0;
        int m_iCalenderCnt = 0;
        int m_iContactCnt = 0;
        int m_iTasksCnt = 0;
        int m_iJournalCnt = 0;

        int m_iOtherCalender = 0;
        int m_iOtherTask = 0;
        int m_iOtherJournal = 0;
        int m_iOtherContact = 0;

        private BulkNSFClass m_objNSFClass;

        /// <summary>
        /// Uppercased folder names to skip during the other-folder pass, or the single "arrayempty"
        /// marker when no exclusion is chosen, so the list is never empty when it is passed on.
        /// </summary>
        ArrayList m_arrExcludedFolders;
        StatusReport m_objStatusReport;

        /// <summary>
        /// Created new for each conversion and logged off after the PST save is attempted.
        /// </summary>
        RDOSession m_objRDOSession;
        RDOStore m_objDestPstStore;
        RDOFolder m_objDestFolder;
        RDOFolder m_objParentFolder;
        RDOFolder m_objCurrFolder;

        /// <summary>
        /// Static count of outstanding workers across all instances. convertNsfToPst and
        /// executeOtherFolders each decrement it once in their finally block, so it must hold the
        /// number of queued workers before any of them starts, or doneEvent fires early or never.
        /// </summary>
        private static int m_siNumBusy;

        int m_iEncryptedCalendar = 0;

        /// <summary>
        /// Static and set only by the worker that brings m_siNumBusy to zero. It must be created
        /// before any worker reaches its finally block, or Set throws a NullReferenceException.
        /// </summary>
        private static ManualResetEvent doneEvent;


        
        /// <summary>
        /// Only the filter and the instance stopwatch are set here; the session, paths and status
        /// form arrive with convertNsfToPst.
        /// </summary>
        public NsfToPstConversion(ExportFilterOptions ExportFilter)
        {
            m_sw = new Stopwatch();

            m_ExportFilter = ExportFilter;
        }


        #region CONVERT NSF TO PST
        /// <summary>
        /// Runs a whole conversion on the calling thread. Each item type is processed only when its
        /// ExportFilter flag is set, but the status form still gets a Processing and a Completed
        /// update for every type. The order is mail default folders, contacts and groups, calendar,
        /// to-do, journal, and then the remaining mail folders. Then the tables are released, the
        /// PST is saved, the RDO session is logged off, the status row is removed with the elapsed
        /// seconds, and the attachment folder is deleted.
        /// </summary>
        public void convertNsfToPst(Domino.NotesSession _lotesNotesSession, string p_strSourceNsfPath, string p_strPathToSave, StatusReport p_objStatusReport, Boolean p_bIsUnicode, OptionsUsrCntrlDetails p_objOptionUsrCntrlDtls)
        {
            long elapsedMilliseconds = 0;
            long downloadTime = 0;
            Stopwatch sw = new Stopwatch();
            try
            {
                m_strDestFoldPath = p_strPathToSave;
                m_objOptionUsrCntrlDtls = p_objOptionUsrCntrlDtls;
                // A null session is logged and the method returns. The finally block still runs,
                // so the busy counter is decremented even for a conversion that never started.
                if (_lotesNotesSession == null)
                {
                    m_objLogFile.Error("[NsfToPstConversion Class] -> The Server Session is null.");
                    return;
                }
                else
                {
                    m_lotesNotesSession = _lotesNotesSession;
                }

                // An empty server name makes Domino open the database by local file path.
                _serverDatabase = _lotesNotesSession.GetDatabase(string.Empty, p_strSourceNsfPath, false);
                // A null database also returns early, before a PST is created or the status form
                // is touched.
                if (_serverDatabase == null)
                {
                    m_objLogFile.Error("[NsfToPstConversion Class] -> The Server Database object is null.");
                    return;
                }

                m_strNSFName = Path.GetFileNameWithoutExtension(p_strSourceNsfPath);
                // For example, "Mailbox.nsf" gives a folder "Mailbox_" followed by 32 hex digits,
                // without hyphens, under the startup path. Two runs of the same NSF therefore
                // never share a folder.
                m_strAttachmentPath = Path.Combine(Application.StartupPath, m_strNSFName + "_" + Guid.NewGuid().ToString("N"));
             

                //stopwatch starts from the time of actual coversion,so measures the perfoermance properly.
                sw.Start();
                // The status form is stored before the PST is created, because later steps post
                // updates through it.
                m_objStatusReport = p_objStatusReport;
                m_objRDOSession = new RDOSession();

                //Create New PST for the NSF file
                createNewPST(p_strPathToSave, m_strNSFName, p_bIsUnicode);
                // The attachment folder is created only after createNewPST returns, so an
                // exception while creating the PST leaves no folder behind.
                if (!Directory.Exists(m_strAttachmentPath))
                {
                    Directory.CreateDirectory(m_strAttachmentPath);
                }

                m_sw.Start();

                // DoEvents processes pending window messages between steps so queued form updates
                // are painted.
                Application.DoEvents();
                // Invoke runs the update on the form's thread and blocks until it returns. The
                // status row is identified by the NSF name.
                m_objStatusReport.Invoke(new UpdateMailDelegate(updateMailsStatus), new object[] { "Processing", m_strNSFName });


                Application.DoEvents();
                if (m_ExportFilter.MailSelected)
                {
                    // The ContactCNValue setting is read only when mail is selected. A missing key
                    // throws on ToString, which the outer catch logs, and the rest of the run is
                    // skipped.
                    m_ConfigContactCNValue = ConfigurationManager.AppSettings["ContactCNValue"].ToString();
                    getMailTable(m_strAttachmentPath);
                }
                Application.DoEvents();

                // Contacts are marked Processing even when they are not selected, so the form
                // always moves each type from Processing to Completed.
                m_objStatusReport.Invoke(new UpdateContactDelegate(updateContactsStatus), new object[] { "Processing", m_strNSFName });

                Application.DoEvents();
                if (m_ExportFilter.ContactSelected)
                {
                    // Contacts are converted first, then groups from the same database.
                    getContactTable();
                    getGroupTable(_serverDatabase);
                }
                Application.DoEvents();

                m_objStatusReport.Invoke(new UpdateContactDelegate(updateContactsStatus), new object[] { "Completed", m_strNSFName });
             
                Application.DoEvents();
                m_objStatusReport.Invoke(new UpdateCalenderDelegate(updateCalenderStatus), new object[] { "Processing", m_strNSFName });


                Application.DoEvents();
                if (m_ExportFilter.CalendarSelected)
                {
                     // The appointment list is recreated before the calendar table is read and
                     // before scheduled entries are processed.
                     m_objListOfAppt=new ArrayList ();
                    getCalenderTable(m_strAttachmentPath);
                    getScheduleCalender();
                }
                Application.DoEvents();

                m_objStatusReport.Invoke(new UpdateCalenderDelegate(updateCalenderStatus), new object[] { "Completed", m_strNSFName });


                Application.DoEvents();
                m_objStatusReport.Invoke(new UpdateTasksDelegate(updateTasksStatus), new object[] { "Processing", m_strNSFName });


                Application.DoEvents();
                if (m_ExportFilter.ToDoSelected)
                {
                    // The to-do ID list is recreated before the to-do table is read.
                    m_objListOfToDoUNID = new ArrayList();
                    getToDoTable(m_strAttachmentPath);
                }
                Application.DoEvents();

                m_objStatusReport.Invoke(new UpdateTasksDelegate(updateTasksStatus), new object[] { "Completed", m_strNSFName });


                Application.DoEvents();
                m_objStatusReport.Invoke(new UpdateJournalDelegate(updateJournalStatus), new object[] { "Processing", m_strNSFName });


                Application.DoEvents();
                if (m_ExportFilter.JournalSelected)
                {
                    getJournalTable();
                }

                Application.DoEvents();

                m_objStatusReport.Invoke(new UpdateJournalDelegate(updateJournalStatus), new object[] { "Completed", m_strNSFName });

                Application.DoEvents();

                // Non-default mail folders are handled last, after every default folder and item
                // type.
                if (m_ExportFilter.MailSelected)
                {
                    m_arrExcludedFolders = new ArrayList();
                    if (m_ExportFilter.ExcludeFoldersSelected)
                    {
                        // For example, "Inbox, Sent " becomes the list INBOX and SENT.
                        m_arrExcludedFolders = getExcludedFolders(m_ExportFilter.ExcludeFolders);
                    }
                    else
                    {
                        // This placeholder takes the place of an exclusion list when none is
                        // chosen.
                        m_arrExcludedFolders.Add("arrayempty");
                    }

                    getOtherFolderTable(m_strAttachmentPath, m_arrExcludedFolders);
                }
                Application.DoEvents();
                m_objStatusReport.Invoke(new UpdateMailDelegate(updateMailsStatus), new object[] { "Completed", m_strNSFName });


                Application.DoEvents();
                // The DataTables and the exclusion list are dropped before the PST is saved; the
                // Domino and RDO objects are left untouched.
                ReleaseAllResources();

                //calculation of downloadtime and download stime.
                sw.Stop();
                elapsedMilliseconds = sw.ElapsedMilliseconds;
                // The elapsed milliseconds are converted to whole seconds by integer division, so
                // 2500 ms gives 2.
                downloadTime = Convert.ToInt64(elapsedMilliseconds / 1000);

                //Update PST Changes
                try
                {
                    ((RDOPstStore)m_objDestPstStore).Save(); //To take the changes into effect
                }
                catch (Exception SaveEx)
                {
                    // A failed save is only logged; the run goes on to log off and report
                    // completion.
                    m_objLogFile.Error("NsfToPstConversion class -> convertNsfToPst()[Unable to Remove PST from Outlook] : " + SaveEx.Message);
                }

                // Logoff runs whether or not the save succeeded.
                m_objRDOSession.Logoff();
                Application.DoEvents();

                // The download time is whole seconds from integer division of the milliseconds.
                m_objStatusReport.Invoke(new RemoveRowDelegate(removeRowStatus), new object[] { m_strNSFName, p_strSourceNsfPath, downloadTime });
                Application.DoEvents();


                m_sw.Stop();


                //Function to Clear the Attachment Folder
                if (m_strAttachmentPath != null)
                {
                    try
                    {
                        if (Directory.Exists(m_strAttachmentPath))
                        {
                            // The recursive delete removes everything extracted during the run. An
                            // exception earlier in the run skips this step and leaves the folder
                            // on disk.
                            Directory.Delete(m_strAttachmentPath, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Error("NsfToPstConversion class -> convertNsfToPst()[Delete Attachment Folder] :: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                //Error
                m_objLogFile.Error("NsfToPstConversion class : convertNsfToPst() : " + ex.Message);
                // Any failure in the steps above ends the run here, skipping the save, the logoff
                // and the status row removal.
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            finally
            {
                GC.Collect();
                // The worker that takes the shared counter to zero is the last one, so only that
                // worker signals doneEvent.
                if (Interlocked.Decrement(ref m_siNumBusy) == 0)
                {
                    doneEvent.Set();
                }
            }
        }

        /// <summary>
        /// Its single object parameter matches the WaitCallback delegate signature. It rebuilds the
        /// exclusion list exactly as convertNsfToPst does and then runs only the other-folder pass,
        /// with the same counter and doneEvent handling in its finally block.
        /// </summary>
        private void executeOtherFolders(object obj)
        {
            Stopwatch sw2 = new Stopwatch();
            try
            {
                sw2.Start();
                if (m_ExportFilter.MailSelected)
                {
                    m_arrExcludedFolders = new ArrayList();
                    if (m_ExportFilter.ExcludeFoldersSelected)
                    {
                        m_arrExcludedFolders = getExcludedFolders(m_ExportFilter.ExcludeFolders);

                    }
                    else
                    {
                        m_arrExcludedFolders.Add("arrayempty");
                    }

                    // Calling Start on a stopwatch that is already running has no effect, so the
                    // logged time also covers building the exclusion list.
                    sw2.Start();
                    getOtherFolderTable(m_strAttachmentPath, m_arrExcludedFolders);
                    sw2.Stop();
                    // The timing is written at Error level, so it appears under the same log
                    // threshold as the failures.
                    m_objLogFile.Error("getOtherFolders ::" + sw2.ElapsedMilliseconds);
                    sw2.Reset();



                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class : executeOtherFolders() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            finally
            {
                GC.Collect();
                // The decrement happens whether the pass succeeded or threw.
                if (Interlocked.Decrement(ref m_siNumBusy) == 0)
                {
                    doneEvent.Set();
                }
            }
            
        }

        /// <summary>
        /// Starts and immediately stops a stopwatch when mail is selected and logs that near-zero
        /// time. It has no finally block and never touches m_siNumBusy, so it does not count toward
        /// doneEvent.
        /// </summary>
        private void executeDefaultFolders(object obj)
        {
            Stopwatch sw2 = new Stopwatch();
            try
            {
                if (m_ExportFilter.MailSelected)
                {


                    sw2.Start();
                    sw2.Stop();
                    m_objLogFile.Error("getMailTable ::" + sw2.ElapsedMilliseconds);
                    sw2.Reset();

                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class : executeDefaultFolders() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            
        }

        /// <summary>
        /// Splits on commas, then trims and uppercases each part. An empty string yields one empty
        /// entry, doubled commas yield empty entries, and a null argument throws.
        /// </summary>
        private ArrayList getExcludedFolders(string FolderNames)
        {
            ArrayList arrFolders = new ArrayList();
            string excludedFolder = null;
            foreach (string strfolder in FolderNames.Split(new Char[] { ',' }))
            {
                excludedFolder = strfolder.Trim().ToUpper();
                arrFolders.Add(excludedFolder);
            }
            return arrFolders;
        }


        /// <summary>
        /// This only drops references so the tables can be collected; the Domino views and
        /// documents and the RDO folder fields still point at their objects.
        /// </summary>
        private void ReleaseAllResources()
        {
            MailTable = null;
            ToDoTable = null;
            CalendarTable = null;
            ContactTable = null; ;
            GroupTable = null;
            m_arrExcludedFolders = null;
        }
        #endregion
        #region Get Contacts From View

        // Getting Data List of Groups
        private void getGroupTable(Domino.NotesDatabase _Database)
        {
            // Walks the "Groups" view document by document and turns each group into one
            // GroupTable row. Each row is immediately written as a distribution item and then
            // removed, so the table holds at most one row at a time and row 0 is always the group
            // just read.
            try
            {
                CreateGroupTable();
                // When the view does not exist, no groups are converted and no error is logged.
                _GroupView = _Database.GetView("Groups");
                if (_GroupView != null)
                {
                    _GroupDoc = _GroupView.GetFirstDocument();
                    while (_GroupDoc != null)
                    {
                        // GetItemValue returns an array, and only its first value is used. The as
                        // cast turns a non-string value into null instead of throwing.
                        string m_strAvailableForDirSync = ((object[])_GroupDoc.GetItemValue("AvailableForDirSync"))[0] as string;
                       
                        //Category Handling Starts Here
                        string m_strCategory=null;
                        string m_strConvertedcategory = null;
                        string m_strCategories = null;
                        // Non-empty string categories are joined with commas and the trailing
                        // comma is removed. For example, "A", "", "B" gives "A,B", and a list of
                        // only empty strings gives "".
                        if (((object[])_GroupDoc.GetItemValue("Categories")).Length > 0)
                        {
                            m_strCategories = ((object[])_GroupDoc.GetItemValue("Categories"))[0] as string;
                            if (m_strCategories != null)
                            {
                                for (int j = 0; j < ((object[])_GroupDoc.GetItemValue("Categories")).Length; j++)
                                {
                                    m_strConvertedcategory  = ((object[])_GroupDoc.GetItemValue("Categories"))[j] as string;
                                    if (m_strConvertedcategory != null && m_strConvertedcategory != "")
                                    {
                                        m_strCategory = m_strCategory + m_strConvertedcategory + ",";
                                    }
                                }
                                if (m_strCategory != null && m_strCategory != "")
                                {
                                    m_strCategory = m_strCategory.Remove(m_strCategory.Length - 1);
                                }
                                else
                                {
                                    m_strCategory = "";
                                }
                            }
                            else
                            {
                                // Reached when the first category value is not a string, so this
                                // assigns the same null again.
                                m_strCategory = ((object[])_GroupDoc.GetItemValue("Categories"))[0] as string;
                            }
                        }
                        else
                        {
                            m_strCategory = "";
                        }

                        //Category Handling Ends Here
                        string m_strComment = ((object[])_GroupDoc.GetItemValue("Comment"))[0] as string;
                        string m_strDisplayName = ((object[])_GroupDoc.GetItemValue("DisplayName"))[0] as string;
                        string m_strGroupComment = ((object[])_GroupDoc.GetItemValue("Comment"))[0] as string;
                        string m_strGroupDisplayName = ((object[])_GroupDoc.GetItemValue("DisplayName"))[0] as string;
                        string m_strDspCategory = ((object[])_GroupDoc.GetItemValue("dspCategory"))[0] as string;
                        string m_strDspDesc = ((object[])_GroupDoc.GetItemValue("dspDesc"))[0] as string;
                        string m_strDspMembers = ((object[])_GroupDoc.GetItemValue("dspMembers"))[0] as string;
                        string m_strDspOwners = ((object[])_GroupDoc.GetItemValue("dspOwners"))[0] as string;
                        string m_strDspSync = ((object[])_GroupDoc.GetItemValue("dspSync"))[0] as string;
                        string m_strForm = ((object[])_GroupDoc.GetItemValue("Form"))[0] as string;
                        string m_strGroupTitle = ((object[])_GroupDoc.GetItemValue("GroupTitle"))[0] as string;
                        string m_strGroupType = ((object[])_GroupDoc.GetItemValue("GroupType"))[0] as string;
                        string m_strIsNewDoc = ((object[])_GroupDoc.GetItemValue("ISNEWDOC"))[0] as string;
                        string m_strListDesc = ((object[])_GroupDoc.GetItemValue("ListDescription"))[0] as string;

                        //Removing the "CN=" and "O=" prefixes from the list name
                        string m_strListName = ((object[])_GroupDoc.GetItemValue("ListName"))[0] as string;
                        // Every "CN=" and "O=" is removed wherever it appears, not only as a
                        // prefix. For example, "CN=Sales/O=Org" becomes "Sales/Org". A null
                        // ListName throws here, which ends the walk for all later groups.
                        m_strListName = m_strListName.Replace("CN=", "");
                        m_strListName = m_strListName.Replace("O=", "");

                        string m_strListAdmin = ((object[])_GroupDoc.GetItemValue("ListAdmin"))[0] as string;

                        //Membership hanling starts here
                        string m_strConvertedMembers=null;
                        string m_strMembers = null;
                        string m_strMemberShip = null;
                        if (((object[])_GroupDoc.GetItemValue("Members")).Length > 0)
                        {
                            m_strMemberShip = ((object[])_GroupDoc.GetItemValue("Members"))[0] as string;
                            if (m_strMemberShip != null)
                            {
                                for (int j = 0; j < ((object[])_GroupDoc.GetItemValue("Members")).Length; j++)
                                {
                                    m_strMembers = ((object[])_GroupDoc.GetItemValue("Members"))[j] as string;
                                    if (m_strMembers != null && m_strMembers != "")
                                    {
                                        //Removing unwanted "CN=" and the organisation part while storing in the table
                                        string[] arrMembershipStr = m_strMembers.Split('/');
                                        // Only the part before the first slash is kept. For
                                        // example, "CN=Alpha User/O=Org" becomes "Alpha User" once
                                        // "CN=" is removed.
                                        string strTemp = arrMembershipStr[0];
                                        strTemp = strTemp.Replace("CN=", "");

                                        //converting to single string to display in GUI
                                        m_strConvertedMembers = m_strConvertedMembers + strTemp + ";";
                                    }
                                }
                                // The members are joined with semicolons and the trailing
                                // semicolon is removed. For example, two members give "Alpha
                                // User;Beta User".
                                if (m_strConvertedMembers != null && m_strConvertedMembers != "")
                                {
                                    m_strConvertedMembers = m_strConvertedMembers.Remove(m_strConvertedMembers.Length - 1);
                                }
                                else
                                {
                                    m_strConvertedMembers = "";
                                }
                            }
                            else
                            {
                                // Reached when the first member value is not a string, so the
                                // members field ends up null.
                                m_strConvertedMembers = ((object[])_GroupDoc.GetItemValue("Members"))[0] as string;
                            }
                        }
                        else
                        {
                            m_strConvertedMembers = "";
                        }
                        //Membership hanling ends here

                        string m_strNote = ((object[])_GroupDoc.GetItemValue("MNOTE"))[0] as string;
                        string m_strSavedUpdate = ((object[])_GroupDoc.GetItemValue("SavedUpdate"))[0] as string;
                        // Row values are matched to columns by position, not by name, so the
                        // column order in CreateGroupTable must stay in step with the argument
                        // order of Rows.Add below.
                        string m_strType = ((object[])_GroupDoc.GetItemValue("Type"))[0] as string;


                        // Inserting data into Group Table
                        GroupTable.Rows.Add(0, "Contacts", "Contacts", m_strAvailableForDirSync, m_strCategory, m_strComment, m_strDisplayName,
                                                    m_strGroupComment, m_strGroupDisplayName, m_strDspCategory, m_strDspDesc, m_strDspMembers,
                                                    m_strDspOwners, m_strDspSync, m_strForm, m_strGroupTitle, m_strGroupType, m_strIsNewDoc,
                                                    m_strListDesc, m_strListName, m_strListAdmin, m_strConvertedMembers, m_strNote, m_strSavedUpdate, m_strType, "False");
                        
                        //Create DistributionItem
                        DataRow drDistributionList = GroupTable.Rows[0];
                        // Rows[0] is the row just added, because the previous group's row has
                        // already been removed.
                        if (drDistributionList != null)
                        {
                            createDistributionItem(drDistributionList);
                            GroupTable.Rows.Remove(drDistributionList);
                        }
                      
                        // The next document is fetched relative to the current one, so the current
                        // document must stay valid until this call.
                        _GroupDoc = _GroupView.GetNextDocument(_GroupDoc);

                    }
                }
                // The fields are cleared only after a walk that finishes; an exception leaves them
                // pointing at the last view and document.
                _GroupDoc = null;
                _GroupView = null;
            }
            catch (Exception ex)
            {
                // An exception from any group ends the whole walk. Distribution items already
                // created stay in the PST.
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> getGroupTable() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace :: " + ex.StackTrace);
            }
        }

        private void CreateGroupTable()
        {
            try
            {
                // A new table is built on every call, so no rows from an earlier NSF remain. Its
                // 26 columns must match the 26 positional values that getGroupTable adds.
                GroupTable = new DataTable();
                GroupTable.Columns.Add("Parent_Id", typeof(int));
                GroupTable.Columns.Add("Folder_Name", typeof(string));
                GroupTable.Columns.Add("Folder_Path", typeof(string));
                GroupTable.Columns.Add("AvailableForDirSync", typeof(string));
                
                GroupTable.Columns.Add("Categories", typeof(string));
                GroupTable.Columns.Add("Comment", typeof(string));
                GroupTable.Columns.Add("DisplayName", typeof(string));
               
                GroupTable.Columns.Add("DocumentAccess", typeof(string));
                GroupTable.Columns.Add("dspAdmin", typeof(string));
                GroupTable.Columns.Add("dspCategory", typeof(string));
                GroupTable.Columns.Add("dspDesc", typeof(string));
                GroupTable.Columns.Add("dspMembers", typeof(string));
                GroupTable.Columns.Add("dspOwners", typeof(string));
                GroupTable.Columns.Add("dspSync", typeof(string));
                GroupTable.Columns.Add("Form", typeof(string));
                GroupTable.Columns.Add("GroupTitle", typeof(string));
                GroupTable.Columns.Add("GroupType", typeof(string));
                GroupTable.Columns.Add("ISNEWDOC", typeof(string));
                GroupTable.Columns.Add("ListDescription", typeof(string));
                GroupTable.Columns.Add("ListName", typeof(string));
                GroupTable.Columns.Add("ListAdmin", typeof(string));
                GroupTable.Columns.Add("Members", typeof(string));
                GroupTable.Columns.Add("MNOTE", typeof(string));
                GroupTable.Columns.Add("SavedUpdate", typeof(string));
                GroupTable.Columns.Add("Type", typeof(string));
                GroupTable.Columns.Add("Empty", typeof(string));
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion  -> createGroupTable() :  On " + ex.StackTrace + ex.Message);
            }
        }

        #endregion
        #region Get Calendar From View
        /// <summary>
        /// Walks the view from the given document to its last entry, using GetNextDocument and
        /// counting each document it passes. A null starting document leaves the loop without any
        /// calls to the view.
        /// </summary>
        private void insertCalendarData(Domino.NotesView calendarView, Domino.NotesDocument docCalendarDoc, string attachmentPath)
        {
            try
            {
                int count = 0;
                while (docCalendarDoc != null)
                {
                    count++;
                    docCalendarDoc = calendarView.GetNextDocument(docCalendarDoc);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> insertCalendarData() :  On " + ex.StackTrace + ex.Message);
            }
        }
        #endregion
    }
}
