#region 
#region USING DIRECTIVES

using System;
using System.IO;
using System.Data;
using System.Configuration;
using System.Diagnostics;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Domino;

using Microsoft.Win32;
using System.Collections.Generic;

#endregion

#endregion 

namespace QUARENOR.MailMigration
{
    partial class NsfToExchangeConversion
    {
        #region Variables Declaration
        String m_strEmailID;
        public string m_strAttachmentPath;
        string m_strNSFName;
        string m_strDestFoldPath;
        public ExportFilterOptions m_ExportFilter;
       
        #region Static Initializing For MessageLogging

         public static log4net.ILog m_objLogFile;
         public static int m_siAttachCnt;
        #endregion

        Stopwatch m_sw;
        ArrayList m_objListOfAppt;
        ArrayList m_objListOfToDoUNID;

        DataTable MailTable;
        DataTable ToDoTable;
        DataTable CalendarTable;
        DataTable ContactTable;
        DataTable GroupTable;

        NotesDatabase _serverDatabase;

        public NotesDocument _DocInbox;
        public NotesDocument _DocSent;
        public NotesDocument _DocDrafts;
        public NotesDocument _DocTrash;
        public NotesDocument _DocJunk;

        public NotesView _InboxView;
        public NotesView _SentView;
        public NotesView _DraftsView;
        public NotesView _TrashView;
        public NotesView _JunkMailsView;

        public NotesView _ToDoView;
        public NotesDocument _DocToDo;

        public NotesView _CalendarView;
        public NotesDocument _DocCalendar;

        public NotesView _ContactsView;
        public NotesDocument _ContactsDoc;

        public NotesView _JournalView;
        public NotesDocument _JournalDoc;

        public NotesDocument _FolderDoc;
        public NotesView _FolderView;

        
       
        public NotesDocument _EDocInbox;
        public NotesDocument _EDocSent;

        public NotesView _EInboxView;
        public NotesView _ESentView;

        public NotesView _GroupView;
        public NotesDocument _GroupDoc;

        public NotesDatabase _EncryptionDatabase;
        public NotesSession _EncryptionNotesSession;

        ArrayList m_arrExcludedFolders;
               
        StatusReport m_objStatusReport;

        Redemption.RDOSession  m_objExchSession;
        Redemption.RDOStore  m_objExchMailBox;
        Redemption.RDOFolder m_objDestFolder; 
        Redemption.RDOFolder m_objParentFolder;
        Redemption.RDOFolder m_objCurrFolder;

        // Store mails conversion count.
        int m_iMailCnt;
        
        //Store Calender conversion count
        int m_iCalenderCnt;

        //Store Contact conversion count.
        int m_iContactCnt;

        //Store Tasks conversion count.
        int m_iTasksCnt;

        //Store Journal conversion count
        int m_iJournalCnt;

        //Store OtherCalender conversion count.
        int m_iOtherCalender;

        //Store Other Tasks conversion count.
        int m_iOtherTask;

        //Store Other Journal conversion count
        int m_iOtherJournal;

        //Store Other Contact Conversion count
        int m_iOtherContact;

        int m_iEncryptedCalendar;

        string m_strServerName;
        string m_strDomainName;
        string m_strExchUserName;
        string m_strExchPassword;
        bool m_bExchLogon;
        string m_ConfigContactCNValue;
        #endregion
                
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NsfToExchangeConversion(ExportFilterOptions ExportFilter)
        {
            m_sw = new Stopwatch();            
            m_ExportFilter = ExportFilter;
        }

        /// <summary>
        /// Function To Convert NSF To Exchange Server using MAPI Exchange Connector
        /// </summary>
        /// <param name="_lotesNotesSession"></param>
        /// <param name="p_strSourceNsfPath"></param>
        /// <param name="p_strServerName"></param>
        /// <param name="p_strDomainName"></param>
        /// <param name="p_strMailboxName"></param>
        /// <param name="p_objStatusReport"></param>
        /// <param name="p_ExchUsrName"></param>
        /// <param name="p_ExchPwd"></param>
        /// <param name="p_strUserOUPath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void convertNsfToExchange(NotesSession _lotesNotesSession, string p_strSourceNsfPath, string p_strServerName, string p_strDomainName,
                                         string p_strMailboxName, StatusReport p_objStatusReport, string p_ExchUsrName, string p_ExchPwd,
                                         string p_strUserOUPath)
        {
           
            long elapsedTimeInMS = 0;
            long convertedTimed = 0;
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            try
            {
                m_strDestFoldPath = Application.StartupPath;
                if (_lotesNotesSession == null)
                {
                    m_objLogFile.Error("[NsfToExchangeConversion Class] -> The Server Session is null.");
                    return;
                }
                // Passing an empty server name opens the path on the local machine through this
                // session.
                _serverDatabase = _lotesNotesSession.GetDatabase("", p_strSourceNsfPath, false);
                if (_serverDatabase == null)
                {
                    m_objLogFile.Error("[NsfToExchangeConversion Class] -> The Server Database object is null.");
                    return;
                }

                m_strNSFName = Path.GetFileNameWithoutExtension(p_strSourceNsfPath);

                // Attachments are staged in a folder named after the NSF file, beside the
                // executable. Two databases with the same file name would share it, and the folder
                // is deleted recursively at the end.
                m_strAttachmentPath = Path.Combine(Application.StartupPath, m_strNSFName);

                String strUserName = null;
                 
                
                m_strServerName = p_strServerName;
                m_strDomainName = p_strDomainName;
                m_objStatusReport = p_objStatusReport;
                strUserName = p_strMailboxName;
                m_strExchUserName = p_ExchUsrName;
                m_strExchPassword = p_ExchPwd;

                logOnToExchMailBox(strUserName, p_strUserOUPath);

                // Every export step below depends on logOnToExchMailBox having set this flag. When
                // it is false, nothing is exported and the attachment folder is never created.
                if (m_bExchLogon)
                {
                    #region Create Attachment Folders
                    if (!Directory.Exists(m_strAttachmentPath))
                    {
                        Directory.CreateDirectory(m_strAttachmentPath);
                    }
                    #endregion

                    
                    Application.DoEvents();

                    #region Call to Mails Conversion Function
                    
                    // Status updates are marshalled to the StatusReport UI thread through Invoke.
                    // DoEvents keeps the form responsive while conversion runs on the calling
                    // thread.
                    m_objStatusReport.Invoke(new UpdateMailDelegate(updateMailsStatus), new object[] { "Processing", p_strMailboxName });
                    Application.DoEvents();

                    if (m_ExportFilter.MailSelected)
                    {
                         // Throws when the ContactCNValue app setting is absent, and that aborts
                         // the whole conversion through the outer catch.
                         m_ConfigContactCNValue =  ConfigurationManager.AppSettings["ContactCNValue"].ToString();

                        // create the datatable for Mail
                        getMailTable(m_strAttachmentPath);
                    }
                    #endregion
                    Application.DoEvents();

                    #region Call to Contacts Conversion Function
                    m_objStatusReport.Invoke(new UpdateContactDelegate(updateContactsStatus), new object[] { "Processing", p_strMailboxName });
                    Application.DoEvents();

                    if (m_ExportFilter.ContactSelected)
                    {
                        // create the datatable for Contact.
                        getContactTable();                       

                        // create the datatable for grp
                        getGroupTable(_serverDatabase);
                    }
                    #endregion

                    Application.DoEvents();

                    m_objStatusReport.Invoke(new UpdateContactDelegate(updateContactsStatus), new object[] { "Completed", p_strMailboxName });
                    Application.DoEvents();

                    #region Call to Calender Conversion Functions
                    Application.DoEvents();
                    m_objStatusReport.Invoke(new UpdateCalenderDelegate(updateCalenderStatus), new object[] { "Processing", p_strMailboxName });
                    Application.DoEvents();

                    if (m_ExportFilter.CalendarSelected)
                    {
                        // create the datatable for Calendar.
                        m_objListOfAppt = new ArrayList();
                        getCalenderTable(m_strAttachmentPath);

                        getScheduleCalender();
                    }
                    #endregion
                    Application.DoEvents();

                    m_objStatusReport.Invoke(new UpdateCalenderDelegate(updateCalenderStatus), new object[] { "Completed", p_strMailboxName });
                    Application.DoEvents();

                    #region Call to Tasks Conversion Function
                    Application.DoEvents();
                    m_objStatusReport.Invoke(new UpdateTasksDelegate(updateTasksStatus), new object[] { "Processing", p_strMailboxName });
                    Application.DoEvents();

                    if (m_ExportFilter.ToDoSelected)
                    {
                        // create the datatable for Tasks.
                        m_objListOfToDoUNID = new ArrayList();
                        getToDoTable(m_strAttachmentPath);
                    }

                    #endregion
                    Application.DoEvents();

                    m_objStatusReport.Invoke(new UpdateTasksDelegate(updateTasksStatus), new object[] { "Completed", p_strMailboxName });
                    Application.DoEvents();

                    #region Call to Journleds Conversion Function
                    Application.DoEvents();
                    // Unlike the other sections, journal status is keyed by the NSF file name
                    // rather than the mailbox name.
                    m_objStatusReport.Invoke(new UpdateJournalDelegate(updateJournalStatus), new object[] { "Processing", m_strNSFName });
                    Application.DoEvents();

                    if (m_ExportFilter.JournalSelected)
                    {
                        // create the datatable for Journal.
                        getJournalTable();
                    }
                    #endregion
                    Application.DoEvents();

                    m_objStatusReport.Invoke(new UpdateJournalDelegate(updateJournalStatus), new object[] { "Completed", m_strNSFName });
                    Application.DoEvents();
                    #region  Call to Other Folders Conversion Function Start Here
                    // Other folders are exported only after contacts, calendar, tasks and journal.
                    // The mail status row is marked Completed only after this step, so mail stays
                    // "Processing" through all of the other sections.
                    if (m_ExportFilter.MailSelected)
                    {
                        m_arrExcludedFolders = new ArrayList();
                        if (m_ExportFilter.ExcludeFoldersSelected)
                        {
                            m_arrExcludedFolders = getExcludedFolders(m_ExportFilter.ExcludeFolders);
                        }
                        else
                        {
                            // This placeholder keeps the list non-empty when no folders are
                            // excluded. getOtherFolderTable receives this list in place of a
                            // user-supplied folder name.
                            m_arrExcludedFolders.Add("arrayempty");
                        }
                        getOtherFolderTable(m_strAttachmentPath, m_arrExcludedFolders);
                    }
                    #endregion
                    Application.DoEvents();

                    m_objStatusReport.Invoke(new UpdateMailDelegate(updateMailsStatus), new object[] { "Completed", p_strMailboxName });
                    Application.DoEvents();
                 

                     // Logoff runs only on the success path. An exception before this point goes
                     // straight to the outer catch, leaving the Exchange session open and the
                     // attachment folder on disk.
                     m_objExchSession.Logoff();
                    
                    elapsedTimeInMS = stopWatch.ElapsedMilliseconds;
                    // Integer division truncates to whole seconds, for example 12,999 ms gives 12.
                    // The value stays 0 when logon failed, because this block is skipped.
                    convertedTimed = Convert.ToInt64(elapsedTimeInMS / 1000);
                    stopWatch.Stop();

                    #region Delete The Attachment Path
                    // Deleting the folder removes every temporary attachment file written under it
                    // for this database. Any failure here is logged and swallowed so the status
                    // row below is still removed.
                    if (m_strAttachmentPath != null)
                    {
                        try
                        {
                            if (Directory.Exists(m_strAttachmentPath))
                            {
                                Directory.Delete(m_strAttachmentPath, true);
                            }
                        }
                        catch (Exception expDeleteAttachmentFolder)
                        {
                            m_objLogFile.Error("NsfToExchangeConversion class -> convertNsfToExchange()[Delete Attachment Folder] :: " + expDeleteAttachmentFolder.Message);
                        }
                    }
                    #endregion

                }
                // Runs whether or not logon succeeded, so the status row is removed even for a
                // mailbox that was not converted.
                ReleaseAllResources();
                Application.DoEvents();
             
                m_objStatusReport.Invoke(new RemoveRowDelegate(removeRowStatus), new Object[] { p_strMailboxName, p_strSourceNsfPath, convertedTimed});
                Application.DoEvents();
                m_sw.Stop();

            }
            catch (Exception er)
            {
                 m_objLogFile.Error("NsfToExchangeConversion class -> convertNsfToExchange() : " + er.Message);
                 m_objLogFile.Error("Stack Strace :: " + er.StackTrace);
            }
        }

        /// <summary>
        /// Function to get the list of Excluded Folders from a string separated by comma
        /// </summary>
        /// <param name="FolderNames"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ArrayList getExcludedFolders(String FolderNames)
        {
            ArrayList arrExclFolders = new ArrayList();
            string[] strArrParent = null;
            string tempParentFolder = null;
            // Names are trimmed and upper-cased, so any comparison against them needs upper-cased
            // folder names. An empty input or a trailing comma yields an "" entry, and a null
            // input throws.
            foreach (string item in FolderNames.Split(','))
            {
                tempParentFolder = item.Trim().ToString().ToUpper();
                arrExclFolders.Add(tempParentFolder);
            }
            return arrExclFolders;

        }

        /// <summary>
        /// Function to Release All Resources to Avoid Exceptions
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseAllResources()
        {
            //Releasing all the Main Tables Explicitly.
            MailTable = null;
            ToDoTable = null;
            CalendarTable = null;
            ContactTable = null;
            GroupTable = null;

            //Clearing the Excluded Folders Array.
            m_arrExcludedFolders = null;
        }
                        
        /// <summary>
        /// Function to store Database design fields and values to the DataTable for Group
        /// </summary>
        /// <param name="_Database"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getGroupTable(NotesDatabase _Database)
        {            
            try
            {
                // create the datatable
                CreateGroupTable();

                // Returns with no work when the database has no "Groups" view.
                _GroupView = _Database.GetView("Groups");
                if (_GroupView != null)
                {
                    _GroupDoc = _GroupView.GetFirstDocument();
                    while (_GroupDoc != null)
                    {
                        // Each field read indexes element [0] of the item's value array, so an
                        // item that comes back as an empty array throws, and the catch below stops
                        // the walk over the remaining groups. The "as string" cast yields null for
                        // any non-string value.
                        string m_varAvailableForDirSync = ((object[])_GroupDoc.GetItemValue("AvailableForDirSync"))[0] as string;

                        String m_varCategories = null;
                        String m_varCategories1 = null;
                        String m_varCategories2 = null;
                        int i = 0;
                        if (((object[])_GroupDoc.GetItemValue("Categories")).Length > 0)
                        {
                            m_varCategories1 = ((object[])_GroupDoc.GetItemValue("Categories"))[0] as string;
                            if (m_varCategories1 != null)
                            {
                                for (i = 0; i < ((object[])_GroupDoc.GetItemValue("Categories")).Length; i++)
                                {
                                    m_varCategories2 = ((object[])_GroupDoc.GetItemValue("Categories"))[i] as string;
                                    if (m_varCategories2 != null && m_varCategories2 != "")
                                    {
                                        // Categories are joined with ',' and the trailing comma is
                                        // trimmed below. When the first value is not a string, the
                                        // raw first element is used instead, which can leave
                                        // Categories null.
                                        m_varCategories = m_varCategories + m_varCategories2 + ",";
                                    }
                                }
                                if (m_varCategories != null && m_varCategories != "")
                                {
                                    m_varCategories = m_varCategories.Remove(m_varCategories.Length - 1);
                                }
                                else
                                {
                                    m_varCategories = "";
                                }
                            }
                            else
                            {
                                m_varCategories = ((object[])_GroupDoc.GetItemValue("Categories"))[0] as string;
                            }
                        }
                        else
                        {
                            m_varCategories = "";
                        }

                        string m_varComment = ((object[])_GroupDoc.GetItemValue("Comment"))[0] as string;
                        string m_varDisplayName = ((object[])_GroupDoc.GetItemValue("DisplayName"))[0] as string;
                        string m_varComment1 = ((object[])_GroupDoc.GetItemValue("Comment"))[0] as string;
                        string m_varDisplayName1 = ((object[])_GroupDoc.GetItemValue("DisplayName"))[0] as string;
                        string m_vardspCategory = ((object[])_GroupDoc.GetItemValue("dspCategory"))[0] as string;
                        string m_vardspDesc = ((object[])_GroupDoc.GetItemValue("dspDesc"))[0] as string;
                        string m_vardspMembers = ((object[])_GroupDoc.GetItemValue("dspMembers"))[0] as string;
                        string m_vardspOwners = ((object[])_GroupDoc.GetItemValue("dspOwners"))[0] as string;
                        string m_vardspSync = ((object[])_GroupDoc.GetItemValue("dspSync"))[0] as string;
                        string m_varForm = ((object[])_GroupDoc.GetItemValue("Form"))[0] as string;
                        string m_varGroupTitle = ((object[])_GroupDoc.GetItemValue("GroupTitle"))[0] as string;
                        string m_varGroupType = ((object[])_GroupDoc.GetItemValue("GroupType"))[0] as string;
                        string m_varISNEWDOC = ((object[])_GroupDoc.GetItemValue("ISNEWDOC"))[0] as string;
                        string m_varListDescription = ((object[])_GroupDoc.GetItemValue("ListDescription"))[0] as string;
                        string m_varListName = ((object[])_GroupDoc.GetItemValue("ListName"))[0] as string;
                        // Both prefixes are removed anywhere in the name, not only at the start,
                        // so a list named "O=Sales/CN=X" turns into "Sales/X".
                        m_varListName = m_varListName.Replace("CN=", "");
                        m_varListName = m_varListName.Replace("O=", "");


                        string m_varListAdmin = ((object[])_GroupDoc.GetItemValue("ListAdmin"))[0] as string;

                        String m_varMembers = null;
                        String m_varMembers1 = null;
                        String m_varMembers2 = null;
                        String m_varMembers3 = null;
                        int j = 0;
                        string[] strArrMembers;
                        string m_varMNOTE;
                        string m_varSavedUpdate;
                        string m_varType;
                        DataRow objDummyContactRow;
                        if (((object[])_GroupDoc.GetItemValue("Members")).Length > 0)
                        {
                            m_varMembers1 = ((object[])_GroupDoc.GetItemValue("Members"))[0] as string;
                            if (m_varMembers1 != null)
                            {


                                for (j = 0; j < ((object[])_GroupDoc.GetItemValue("Members")).Length; j++)
                                {
                                    m_varMembers2 = ((object[])_GroupDoc.GetItemValue("Members"))[j] as string;
                                    if (m_varMembers2 != null && m_varMembers2 != "")
                                    {

                                        // Only the first part of a hierarchical name is kept. For
                                        // example, "CN=Ann Lee/O=Acme" splits at the slash,
                                        // leaving "CN=Ann Lee", which becomes "Ann Lee" once the
                                        // prefix is dropped. Members are joined with ';'.
                                        strArrMembers = m_varMembers2.Split('/');
                                        m_varMembers3 = strArrMembers[0];
                                        m_varMembers3 = m_varMembers3.Replace("CN=", "");
                                        m_varMembers = m_varMembers + m_varMembers3 + ";";
                                    }
                                }
                                if (m_varMembers != null && m_varMembers != "")
                                {
                                    // Trims the trailing ';' added after the last member. If every
                                    // entry was null or empty, Members becomes "" rather than
                                    // null.
                                    m_varMembers = m_varMembers.Remove(m_varMembers.Length - 1);
                                }
                                else
                                {
                                    m_varMembers = "";
                                }
                            }
                            else
                            {
                                m_varMembers = ((object[])_GroupDoc.GetItemValue("Members"))[0] as string;
                            }
                        }
                        else
                        {
                            m_varMembers = "";
                        }

                        m_varMNOTE = ((object[])_GroupDoc.GetItemValue("MNOTE"))[0] as string;
                        m_varSavedUpdate = ((object[])_GroupDoc.GetItemValue("SavedUpdate"))[0] as string;
                        m_varType = ((object[])_GroupDoc.GetItemValue("Type"))[0] as string;

                        // The value order must match the column order set up in CreateGroupTable,
                        // since Rows.Add fills columns by position. The two values read from
                        // Comment and DisplayName go into the DocumentAccess and dspAdmin columns,
                        // and the final "False" fills Empty.
                        GroupTable.Rows.Add(0, "Contacts", "Contacts", m_varAvailableForDirSync, m_varCategories, m_varComment, m_varDisplayName, m_varComment1, m_varDisplayName1, m_vardspCategory, m_vardspDesc, m_vardspMembers, m_vardspOwners, m_vardspSync,
                            m_varForm, m_varGroupTitle, m_varGroupType, m_varISNEWDOC, m_varListDescription, m_varListName, m_varListAdmin, m_varMembers, m_varMNOTE, m_varSavedUpdate, m_varType, "False");


                        // Each document is added as the only row, handed to
                        // createDistributionItem, then removed again, so the table never holds
                        // more than one row; Rows[0] is always the row just added.
                        objDummyContactRow = GroupTable.Rows[0];
                        if (objDummyContactRow != null)
                        {
                            createDistributionItem(objDummyContactRow);
                            GroupTable.Rows.Remove(objDummyContactRow);
                        }

                        _GroupDoc = _GroupView.GetNextDocument(_GroupDoc);
                    }

                }
                _GroupDoc = null;
                _GroupView = null;
            }
            catch (Exception er)
            {
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                // The NSF name is logged first so the error can be matched to its mailbox, because
                // one bad group stops the remaining groups of that database.
                m_objLogFile.Error("NsfToExchangeConversion class -> getGroupTable() : " + er.Message);
                m_objLogFile.Error(" Stack Strace :: " + er.StackTrace);
            }
        }

        /// <summary>
        /// Function to Create the DataTable schema for Group
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateGroupTable()
        {
            try
            {
                GroupTable = new DataTable();
                GroupTable.Columns.Add("Parent_Id", typeof(int));
                GroupTable.Columns.Add("Folder_Name", typeof(String));
                GroupTable.Columns.Add("Folder_Path", typeof(String));
                //Add columns here for NSF DB item properties
                GroupTable.Columns.Add("AvailableForDirSync", typeof(String));
                GroupTable.Columns.Add("Categories", typeof(String));
                GroupTable.Columns.Add("Comment", typeof(String));
                GroupTable.Columns.Add("DisplayName", typeof(String));
                GroupTable.Columns.Add("DocumentAccess", typeof(String));
                GroupTable.Columns.Add("dspAdmin", typeof(String));
                GroupTable.Columns.Add("dspCategory", typeof(String));
                GroupTable.Columns.Add("dspDesc", typeof(String));
                GroupTable.Columns.Add("dspMembers", typeof(String));
                GroupTable.Columns.Add("dspOwners", typeof(String));
                GroupTable.Columns.Add("dspSync", typeof(String));
                GroupTable.Columns.Add("Form", typeof(String));
                GroupTable.Columns.Add("GroupTitle", typeof(String));
                GroupTable.Columns.Add("GroupType", typeof(String));
                GroupTable.Columns.Add("ISNEWDOC", typeof(String));
                GroupTable.Columns.Add("ListDescription", typeof(String));
                GroupTable.Columns.Add("ListName", typeof(String));
                GroupTable.Columns.Add("ListAdmin", typeof(String));

                GroupTable.Columns.Add("Members", typeof(String));
                GroupTable.Columns.Add("MNOTE", typeof(String));
                GroupTable.Columns.Add("SavedUpdate", typeof(String));
                GroupTable.Columns.Add("Type", typeof(String));
                GroupTable.Columns.Add("Empty", typeof(String));
            }
            catch (Exception er)
            {
                m_objLogFile.Error("NsfToExchangeConversion  -> createGroupTable() :  On " + er.StackTrace + er.Message);
            }

        }

        /// <summary>
        /// Function to walk through the Calender documents of the given view
        /// </summary>
        /// <param name="calendarView"></param>
        /// <param name="docCalendarDoc"></param>
        /// <param name="attachmentPath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void insertCalendarData(NotesView calendarView, NotesDocument docCalendarDoc, String attachmentPath)
        {
            // The walk only counts the documents from the given start document to the end of the
            // view. RowCount is never used after the loop.
            try
            {
                int RowCount = 0;
                
                while (docCalendarDoc != null)
                {
                    RowCount += 1;
                    docCalendarDoc = calendarView.GetNextDocument(docCalendarDoc);
                }
            }
            catch (Exception er)
            {
                m_objLogFile.Error("NsfToExchangeConversion class -> insertCalendarData() :  On " + er.StackTrace + er.Message);
            }
        }
    }
}
