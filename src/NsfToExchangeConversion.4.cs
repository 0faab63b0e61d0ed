using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Redemption;
using Domino;
using log4net;
using System.DirectoryServices;
using System.Windows.Forms;

namespace QUARENOR.MailMigration
{
    partial class NsfToExchangeConversion
    {
        private const int MailFlagMarked = 2;
        private const int MailFlagIconRed = 6;
        private const int MailFlagIconGreen = 3;
        private const int MailFlagIconBlue = 5;
        private const int MailBodyFormatRichText = 1;
        private const int MailBodyFormatHtml = 2;

        #region Create Calender Table


        ///<summary> Create DataTable Schema for Calender Folder Table </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createCalendarTable()
        {
            #region Schema for Calender
            try
            {
                // Column names must match the Notes item names used to fill the rows. "INetSendTo
                // " keeps its trailing space, so any lookup must use that exact name.
                CalendarTable = new DataTable();
                CalendarTable.Columns.Add("Parent_Id", typeof(int));
                CalendarTable.Columns.Add("Folder_Name", typeof(string));
                CalendarTable.Columns.Add("Folder_Path", typeof(string));
                CalendarTable.Columns.Add("AppointmentType", typeof(string));
                CalendarTable.Columns.Add("ApptUNID", typeof(string));
                CalendarTable.Columns.Add("Body", typeof(string));
                CalendarTable.Columns.Add("bodyFormat", typeof(string));
                CalendarTable.Columns.Add("CalenderDateTime", typeof(string));
                CalendarTable.Columns.Add("Categories", typeof(string));
                CalendarTable.Columns.Add("Chair", typeof(string));
                CalendarTable.Columns.Add("Subject", typeof(string));
                CalendarTable.Columns.Add("ConferenceCallInfo", typeof(string));
                CalendarTable.Columns.Add("dispAlarms", typeof(string));
                CalendarTable.Columns.Add("dispAlarmsRd", typeof(string));
                CalendarTable.Columns.Add("dispAppointmentType", typeof(string));
                CalendarTable.Columns.Add("DispDuration", typeof(string));
                CalendarTable.Columns.Add("dispDuration_1", typeof(string));
                CalendarTable.Columns.Add("dispRepeatAdjust", typeof(string));
                CalendarTable.Columns.Add("dispRepeatDateList", typeof(string));
                CalendarTable.Columns.Add("dispRepeateDates", typeof(string));
                CalendarTable.Columns.Add("dispRepeateText", typeof(string));
                CalendarTable.Columns.Add("dispRestrictAttendence", typeof(string));
                CalendarTable.Columns.Add("Encrypt", typeof(string));
                CalendarTable.Columns.Add("EndDate", typeof(DateTime));
                CalendarTable.Columns.Add("EndDateTime", typeof(DateTime));
                CalendarTable.Columns.Add("EndTimeZone", typeof(string));
                CalendarTable.Columns.Add("EnterBlindCopyTo", typeof(string));
                CalendarTable.Columns.Add("EnterCopyTo", typeof(string));
                CalendarTable.Columns.Add("EnterSendTo", typeof(string));
                CalendarTable.Columns.Add("Form", typeof(string));
                CalendarTable.Columns.Add("From", typeof(string));
                CalendarTable.Columns.Add("Location", typeof(string));
                CalendarTable.Columns.Add("Notes", typeof(string));
                CalendarTable.Columns.Add("OnlineLocation", typeof(string));
                CalendarTable.Columns.Add("OnlineMeeting", typeof(string));
                CalendarTable.Columns.Add("OnlinePlace", typeof(string));
                CalendarTable.Columns.Add("Resources", typeof(string));
                CalendarTable.Columns.Add("ReturnReceipt", typeof(string));
                CalendarTable.Columns.Add("StartDate", typeof(DateTime));
                CalendarTable.Columns.Add("STARTDATETIME", typeof(DateTime));
                CalendarTable.Columns.Add("StartTime", typeof(DateTime));
                CalendarTable.Columns.Add("StartTimeZone", typeof(string));
                CalendarTable.Columns.Add("AltFYINames", typeof(string));
                CalendarTable.Columns.Add("AltOptionalNames", typeof(string));
                CalendarTable.Columns.Add("AltRequiredNames", typeof(string));
                CalendarTable.Columns.Add("UpdateSeq", typeof(string));
                CalendarTable.Columns.Add("BlindCopyTo", typeof(string));
                CalendarTable.Columns.Add("CopyTo", typeof(string));
                CalendarTable.Columns.Add("DeliveryReport", typeof(string));
                CalendarTable.Columns.Add("dispRepeateDateList", typeof(string));
                CalendarTable.Columns.Add("dispNum", typeof(string));
                CalendarTable.Columns.Add("EndTime", typeof(DateTime));
                CalendarTable.Columns.Add("INetBlindCopyTo", typeof(string));
                CalendarTable.Columns.Add("INetCopyTo", typeof(string));
                CalendarTable.Columns.Add("INetSendTo ", typeof(string));
                CalendarTable.Columns.Add("IsExternal", typeof(string));
                CalendarTable.Columns.Add("MeetingPassword", typeof(string));
                CalendarTable.Columns.Add("MeetingType", typeof(string));
                CalendarTable.Columns.Add("OrgRepeat", typeof(string));
                CalendarTable.Columns.Add("Presenters", typeof(string));
                CalendarTable.Columns.Add("RepeatAdjust", typeof(string));
                CalendarTable.Columns.Add("RepeatFor", typeof(int));
                CalendarTable.Columns.Add("RepeatForUnit", typeof(string));
                CalendarTable.Columns.Add("RepeatHow", typeof(string));
                CalendarTable.Columns.Add("RepeatInterval", typeof(string));
                CalendarTable.Columns.Add("Repeats", typeof(string));
                CalendarTable.Columns.Add("RepeatStartDate", typeof(DateTime));
                CalendarTable.Columns.Add("RepeatUnit", typeof(string));
                CalendarTable.Columns.Add("RepeatUntil", typeof(DateTime));
                CalendarTable.Columns.Add("RepeatWeekends", typeof(string));
                CalendarTable.Columns.Add("SendTo", typeof(string));
                CalendarTable.Columns.Add("Empty", typeof(string));
                CalendarTable.Columns.Add("Attachments", typeof(string));
                CalendarTable.Columns.Add("LastDate", typeof(DateTime));
                CalendarTable.Columns.Add("CalendarStartDateTime", typeof(DateTime));
                CalendarTable.Columns.Add("CalendarEndDateTime", typeof(DateTime));
                CalendarTable.Columns.Add("RepeatInstStartDateTime", typeof(DateTime));
                CalendarTable.Columns.Add("RepeatInstEndDateTime", typeof(DateTime));
                CalendarTable.Columns.Add("AlarmSet", typeof(string));
                CalendarTable.Columns.Add("AlarmOffset", typeof(int));
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToExchangeConversion class -> createCalendarTable() :  On " + ex.StackTrace + ex.Message);
            }
            #endregion
        }

        #endregion

        #region Get Other Folder Table

        /// <summary>
        /// This function  get Other Folders(i.e. other then Mail Folders) Information
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getOtherFolderTable(String attachmentPath, System.Collections.ArrayList p_arrExcludedFolders)
        {
            try
            {
                if (_serverDatabase == null)
                {
                    m_objLogFile.Debug("[getOtherFolderTable]Server Database is null.");
                }
                object[] objDocCollection = _serverDatabase.Views as object[];
                if (objDocCollection == null)
                {
                    m_objLogFile.Debug("docColl is null.");
                }
                int iRow = 0, level = 0;
                string p_strFolderPath = null;
                string[] p_arrSplitFolder = null;
                string p_strChildFolderName = null;

                iRow++;
                Stopwatch s = new Stopwatch();

                foreach (object objView in objDocCollection)
                {
                    NotesView notesView = null;
                    try
                    {
                        notesView = objView as NotesView;
                        if (notesView != null && notesView.IsFolder)
                        {
                            // Names starting with "(" mark hidden or system views, such as
                            // "($Inbox)", and these are never migrated as folders.
                            if (!notesView.Name.StartsWith("($") && !notesView.Name.StartsWith("("))
                            {
                                p_strFolderPath = notesView.Name;
                                string Pattern = "\\";
                                if (p_strFolderPath.Contains(@"\"))
                                {
                                    try
                                    {
                                        // The level is the number of backslashes in the path. For
                                        // example, "Projects\2020\Q1" gives level 2 and the child
                                        // name "Q1". A level of 0 means the folder is created
                                        // directly under the IPM root.
                                        int count = 0;
                                        for (int charIndex = 0; charIndex < p_strFolderPath.Length; charIndex++)
                                        {
                                            if (Pattern.Equals(p_strFolderPath[charIndex].ToString()))
                                            {
                                                count++;
                                            }
                                        }
                                        level = count;
                                        p_arrSplitFolder = p_strFolderPath.Split('\\');
                                        p_strChildFolderName = p_arrSplitFolder[p_arrSplitFolder.Length - 1];
                                    }
                                    catch (Exception ex1)
                                    {
                                        m_objLogFile.Error("----------------" + m_strNSFName + "-----------------------");
                                        m_objLogFile.Debug("[Folder Path] : " + ex1.Message);
                                        m_objLogFile.Debug("Stack Strace :: " + ex1.StackTrace);
                                    }
                                }
                                else
                                {
                                    level = 0;
                                    p_strChildFolderName = p_strFolderPath;
                                }


                                // Exclusion entries are compared after converting to upper case,
                                // so the excluded-folder list must already hold upper-case names.
                                if (!p_arrExcludedFolders.Contains(p_strChildFolderName.ToUpper()))
                                {
                                    // A folder whose own name is not excluded is still skipped
                                    // when any excluded name appears anywhere in its upper-cased
                                    // path. This is a substring match, so "ARCHIVE" also skips
                                    // "MYARCHIVES".
                                    bool bIsChildFolder = checkChildOfExcludeFolder(p_strFolderPath, p_arrExcludedFolders);

                                    if (!bIsChildFolder)
                                    {
                                        // The first document is fetched before the destination
                                        // folder is created, because createMailTypeFolders sets
                                        // m_objDestFolder, which createMailItem later writes into.
                                        // A folder is created even when the view has no documents.
                                        _FolderDoc = notesView.GetFirstDocument();

                                        createMailTypeFolders(level, p_strChildFolderName, p_strFolderPath);

                                        if (_FolderDoc != null)
                                        {
                                            s.Start();
                                            int totalRows = 0;
                                            int currRow = 0;
                                            ArrayList noteIds = null;
                                            if (notesView.AllEntries.Count > 0)
                                            {
                                                totalRows = notesView.AllEntries.Count;
                                                noteIds = new ArrayList();

                                                try
                                                {
                                                    // This first pass only collects NoteIDs. The
                                                    // documents are reopened by ID in the second pass,
                                                    // so no view-navigation handle stays open while
                                                    // items are being written to Exchange.
                                                    while (currRow < totalRows)
                                                    {
                                                        if (_FolderDoc != null)
                                                        {
                                                            if (m_ExportFilter.EmailDateFilter == true)
                                                            {
                                                                DateTime dtMaileDeliver = DateTime.MinValue;
                                                                // DeliveredDate is read as the first element of the
                                                                // item's value array. A DBNull or empty first value
                                                                // leaves the date at DateTime.MinValue, and a
                                                                // MinValue date always falls outside the filter
                                                                // window.
                                                                if (!((Object[])_FolderDoc.GetItemValue("DeliveredDate"))[0].Equals(System.DBNull.Value))
                                                                {
                                                                    if (!string.IsNullOrEmpty(((Object[])_FolderDoc.GetItemValue("DeliveredDate"))[0].ToString()))
                                                                    {
                                                                        dtMaileDeliver = (DateTime)((Object[])_FolderDoc.GetItemValue("DeliveredDate"))[0];
                                                                    }
                                                                    else
                                                                    {
                                                                        dtMaileDeliver = DateTime.MinValue;
                                                                    }
                                                                }

                                                                // Both bounds are exclusive and compare dates only.
                                                                // With From set to 1 March and To set to 31 March,
                                                                // only mail delivered from 2 March to 30 March is
                                                                // kept.
                                                                if (dtMaileDeliver.Date > m_ExportFilter.Email_ReceivedOn_From.Date && dtMaileDeliver.Date < m_ExportFilter.Email_ReceivedOn_To.Date)
                                                                {
                                                                    noteIds.Add(_FolderDoc.NoteID);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                noteIds.Add(_FolderDoc.NoteID);
                                                            }
                                                        }
                                                        // The current document is kept so that it can be
                                                        // released after GetNextDocument has used it as the
                                                        // position in the view. Releasing it first would
                                                        // break the walk through the view.
                                                        NotesDocument tempDocument = _FolderDoc;
                                                        _FolderDoc = notesView.GetNextDocument(_FolderDoc);
                                                        currRow++;
                                                        // The loop ends early when the view returns fewer
                                                        // documents than AllEntries.Count reported.
                                                        // Otherwise currRow caps the walk at that count.
                                                        if (_FolderDoc == null)
                                                            break;
                                                        System.Runtime.InteropServices.Marshal.ReleaseComObject(tempDocument);
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    m_objLogFile.Error("----------------" + m_strNSFName + "-----------------------");
                                                    m_objLogFile.Error("NsfToPST Conversion -> getOtherFolder[Whileloop-NoteId]" + ex.Message);
                                                    m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

                                                }

                                                if (_FolderDoc != null)
                                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(_FolderDoc);

                                                _FolderDoc = null;

                                                try
                                                {
                                                    for (int currentRow = 0; currentRow < noteIds.Count; currentRow++)
                                                    {
                                                        _FolderDoc = _serverDatabase.GetDocumentByID(noteIds[currentRow].ToString());

                                                        // A NoteID that no longer resolves to a document is
                                                        // counted in m_iOtherContact, the same counter that
                                                        // is used for the Person form.
                                                        if (_FolderDoc == null)
                                                        {
                                                            m_iOtherContact++;
                                                        }
                                                        if (_FolderDoc != null)
                                                        {
                                                            string form = (((Object[])_FolderDoc.GetItemValue("Form"))[0]) as string;

                                                            // Only these forms are migrated as mail, and only
                                                            // when mail export is selected. Every other form is
                                                            // only logged and counted.
                                                            if (form == "" || form == "Memo" || form == "Reply" || form == "Return Receipt")
                                                            {
                                                                if (m_ExportFilter.MailSelected)
                                                                {
                                                                    addMailTableData(attachmentPath, _FolderDoc, level, p_strChildFolderName, p_strFolderPath);
                                                                }
                                                            }

                                                            #region Memo
                                                            else
                                                            {
                                                                m_objLogFile.Debug("");
                                                                m_objLogFile.Debug("[getOtherFolderTable]-> SForm   : " + form);
                                                                string subject = (((Object[])_FolderDoc.GetItemValue("Subject"))[0]) as string;
                                                                m_objLogFile.Debug("-> Subject : " + subject);
                                                            }
                                                            #endregion
                                                            /* Check For Appointment Here */
                                                            #region Appointment
                                                            if (form == "Appointment" || form == "Notice")
                                                            {
                                                                m_objLogFile.Debug("");
                                                                m_objLogFile.Debug("[getOtherFolderTable]-> CalenderEntryFound");
                                                                m_iOtherCalender++;
                                                            }
                                                            if (form == "Task")
                                                            {
                                                                m_objLogFile.Debug("");
                                                                m_objLogFile.Debug("[getOtherFolderTable]-> TODOEntryFound");
                                                                m_iOtherTask++;
                                                            }

                                                            if (form == "Person")
                                                            {
                                                                m_iOtherContact++;
                                                            }
                                                            if (form == "Journal")
                                                            {
                                                                m_objLogFile.Debug("");
                                                                m_objLogFile.Debug("[getOtherFolderTable]-> JournalEntryFound");
                                                                m_iOtherJournal++;
                                                            }
                                                            #endregion
                                                            // Each reopened document is released right after
                                                            // processing, so that COM handles do not pile up
                                                            // across large folders.
                                                            if (_FolderDoc != null)
                                                                System.Runtime.InteropServices.Marshal.ReleaseComObject(_FolderDoc);

                                                            _FolderDoc = null;
                                                        }
                                                    }
                                                    s.Stop();
                                                }
                                                catch (Exception ex)
                                                {
                                                    m_objLogFile.Error("----------------" + m_strNSFName + "-----------------------");
                                                    m_objLogFile.Error("NsfToExchange Conversion -> getOtherFolder[ForLoop-GetDocId]" + ex.Message);
                                                    m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                                                }

                                            }
                                            noteIds = null;
                                        }
                                    }
                                }

                            }
                            // This cleanup runs for every folder view, whether it was migrated or
                            // skipped, and is followed by a forced GC to free the remaining Domino
                            // COM wrappers.
                            if (_FolderDoc != null)
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(_FolderDoc);

                            _FolderDoc = null;
                            if (notesView != null)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(notesView);
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(objView);
                            }
                            notesView = null;

                            GC.Collect();
                        }
                    }

                    catch (Exception ex)
                    {
                        m_objLogFile.Error("----------------" + m_strNSFName + "-----------------------");
                        m_objLogFile.Error("[For Loop]" + ex.Message);
                        m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("----------------" + m_strNSFName + "-----------------------");
                m_objLogFile.Error("NsfToPstConversion -> getOtherFolderTable() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns true when the given path contains any excluded folder name. On an exception it
        /// logs the error and returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool checkChildOfExcludeFolder(string p_strFolderPath, System.Collections.ArrayList p_arrExcludedFolders)
        {
            bool bRes = false;
            try
            {
                foreach (String sExcludedFolder in p_arrExcludedFolders)
                {
                    // The folder path is upper-cased before matching, and the excluded names are
                    // used exactly as stored. A lower-case entry in the list never matches.
                    if (p_strFolderPath.ToUpper().Contains(sExcludedFolder))
                    {
                        bRes = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToExchangeConversion class -> checkChildOfExcludeFolder() : " + ex.Message + "Stack Strace : " + ex.StackTrace);
            }
            return bRes;
        }
        #endregion

        #region Log On To User's Exchange MailBox

        /// <summary>
        /// Looks up the user's legacyExchangeDN in AD and logs on to that mailbox. Any exception
        /// falls back to a shared-mailbox logon that uses the same DN, which may still be null if
        /// the lookup failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void logOnToExchMailBox(string p_strMailBoxUsrName, string p_strUserOUPath)
        {
            bool bRes = false;
            string legacyExchangeDN = null;
            try
            {
                m_bExchLogon = false;
                Application.DoEvents();
                m_objExchSession = new RDOSessionClass();
                //Method to get user's legacyExchangeDN from AD .
                bRes = searchUserDomainQuery(p_strUserOUPath, p_strMailBoxUsrName, out legacyExchangeDN);

                // When the AD lookup fails without throwing, no logon is attempted and
                // m_bExchLogon stays false.
                if (bRes)
                {
                    //Logon to Exchange 
                    m_objExchSession.LogonExchangeMailbox(legacyExchangeDN, m_strServerName);
                    // Every store that is not "Public Folders" overwrites m_objExchMailBox, so the
                    // last such store in enumeration order becomes the target mailbox.
                    foreach (RDOStore objStore in m_objExchSession.Stores)
                    {
                        if (objStore.Name != "Public Folders")
                        {
                            m_objExchMailBox = objStore;
                            m_bExchLogon = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToExchangeConversion class -> logOnToExchMailBox() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                m_objLogFile.Error("Run GetSharedMailbox method -> ");
                useSharedMailboxMethod(p_strMailBoxUsrName, legacyExchangeDN);
            }
        }
        #endregion

        #region useSharedMailboxMethod()
        /// <summary>
        /// Logs off any existing session, logs on with the default profile, and then opens the
        /// user's mailbox as a shared mailbox. m_bExchLogon is set only when every step succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void useSharedMailboxMethod(string p_strMailBoxUsrName, string legacyExchangeDN)
        {
            RDOStore objStore = null;
            try
            {
                if (m_objExchSession.LoggedOn)
                {
                    m_objExchSession.Logoff();
                }

                //logon using Redemption
                m_objExchSession.Logon();

                objStore = (RDOStore)m_objExchSession.GetSharedMailbox(legacyExchangeDN);
                m_objExchMailBox = objStore;
                m_bExchLogon = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToExchangeConversion class -> useSharedMailboxMethod() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        #endregion

        #region Iterate Exchange Mailbox Folders
        /// <summary>
        /// This funcion Iterate User's Exchange Account folders
        /// </summary>
        /// <param name="p_objRootFolder">RDOFolder Object i.e. IPMRootFolder or any another folder</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void iterateMailboxFolders(RDOFolder p_objRootFolder)
        {
            RDOFolders objSubFolders;
            string strFolderName;

            try
            {
                objSubFolders = p_objRootFolder.Folders;
                foreach (RDOFolder objFolder in objSubFolders)
                {
                    strFolderName = objFolder.Name;
                }
            }
            catch (Exception)
            {
            }

        }

        #endregion
        #region Create Mail Folders in Exchange Account

        /// <summary>
        /// This function create Mail Type Folders i.e. Which can store only mail item for example 'Inbox', 'Sent Items' etc.
        /// </summary>
        /// <param name="p_iParentId">int value that specifies parent id of folder</param>
        /// <param name="p_strFolderName">Contains Folder Name</param>
        /// <param name="p_strFolderPath">Contains Folder Path</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createMailTypeFolders(int p_iParentId, string p_strFolderName, string p_strFolderPath)
        {
            try
            {
                String folderName = p_strFolderName;
                if (folderName == "Trash")
                {
                    folderName = "Deleted Items";
                }
                m_objDestFolder = null;
                if (m_objDestFolder == null)
                {
                    // Level 0 creates or finds the folder by its plain name under the IPM root.
                    // Deeper levels pass the full backslash path to createFolders instead.
                    if (p_iParentId == 0)
                    {
                        m_objDestFolder = createFolders(m_objExchMailBox.IPMRootFolder, folderName, (int)rdoDefaultFolders.olFolderInbox);
                        if (m_objDestFolder == null)
                        {
                            // This fallback adds the folder directly when createFolders returns
                            // null. It exists only for top-level folders; a nested folder that
                            // cannot be created leaves m_objDestFolder null.
                            m_objDestFolder = m_objExchMailBox.IPMRootFolder.Folders.Add(folderName, (int)rdoDefaultFolders.olFolderInbox);
                        }
                    }
                    else if (p_iParentId > 0)
                    {
                        string folderFullPath = null;
                        m_objParentFolder = null;
                        folderFullPath = p_strFolderPath;
                        // Every occurrence of "Trash" in the path is replaced, including inside
                        // longer names. For example, "Trash\Old" becomes "Deleted Items\Old".
                        if (folderFullPath.Contains("Trash"))
                        {
                            folderFullPath = folderFullPath.Replace("Trash", "Deleted Items");
                        }
                        m_objDestFolder = createFolders(m_objExchMailBox.IPMRootFolder, folderFullPath, (int)rdoDefaultFolders.olFolderInbox);

                    }
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToExchangeConversion class -> createMailTypeFolders() :  On " + ex.StackTrace + ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// Function to create mail item
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createMailItem(string Received,
                                    DateTime DeliveredDate,
                                    string form,
                                    string From,
                                    string SendTo,
                                    string CopyTo,
                                    string BlindCopyTo,
                                    string Subject,
                                    string Body,
                                    string bodyFormat,
                                    bool IsDeleted,
                                    ArrayList f_arrLstOfAttachments,
                                    string Empty,
                                    int DeliveryPriority,
                                    int FlagStatus,
                                    bool ReturnReceiptStatus,
                                    DateTime PostedDate,
                                    DateTime FollowUpDate,
                                    DateTime FollowUpTime,
                                    DateTime ForwardedDate,
                                    DateTime OriginalModTime,
                                    DateTime SentToRepositoryDate,
            System.DateTime RevisionsDate,
            System.DateTime DisplayDate,
            System.DateTime DocCreatedDate
            )
        {
            RDOMail objMail = null;
            RDOItems objItems = null;
            RDOAttachments objAttachments = null;

            try
            {
                objItems = m_objDestFolder.Items;
                objMail = objItems.Add(m_objDestFolder.DefaultItemType);
                // SentOn takes the first non-MinValue date in this order: delivered, posted,
                // original modification, forwarded, sent-to-repository, display, created,
                // revisions. When all of them are MinValue, SentOn is set to MinValue.
                if (DeliveredDate != DateTime.MinValue)
                {
                    objMail.SentOn = DeliveredDate;
                }
                else if (PostedDate != DateTime.MinValue) objMail.SentOn = PostedDate;
                else if (OriginalModTime != DateTime.MinValue) objMail.SentOn = OriginalModTime;
                else if (ForwardedDate != DateTime.MinValue) objMail.SentOn = ForwardedDate;
                else if (SentToRepositoryDate != DateTime.MinValue) objMail.SentOn = SentToRepositoryDate;
                else if (DisplayDate != DateTime.MinValue) objMail.SentOn = DisplayDate;
                else if (DocCreatedDate != DateTime.MinValue) objMail.SentOn = DocCreatedDate;
                else if (RevisionsDate != DateTime.MinValue) objMail.SentOn = RevisionsDate;
                else objMail.SentOn = DeliveredDate;

                // The received time is copied from the chosen sent time, so both show the same
                // date in Exchange.
                objMail.ReceivedTime = objMail.SentOn;
                objMail.ReceivedByName = Received;
                objMail.SenderEmailAddress = From;
                objMail.To = SendTo;
                objMail.CC = CopyTo;
                objMail.BCC = BlindCopyTo;
                objMail.Subject = Subject;
                objMail.DeleteAfterSubmit = IsDeleted;
                // Notes flag values 1 to 3 map to red, green and blue icons. Any other positive
                // value marks the item as flagged with no icon set.
                if (FlagStatus > 0)
                {
                    objMail.FlagStatus = MailFlagMarked;
                    switch (FlagStatus)
                    {
                        case 1:
                            objMail.FlagIcon = MailFlagIconRed;
                            break;
                        case 2:
                            objMail.FlagIcon = MailFlagIconGreen;
                            break;
                        case 3:
                            objMail.FlagIcon = MailFlagIconBlue;
                            break;
                    }

                    // A due date is set only when FollowUpDate is present. The time of day comes
                    // from FollowUpTime when that is also present, and otherwise the due time is
                    // midnight.
                    DateTime localFollowUpDateTime = new DateTime();
                    if (FollowUpDate != DateTime.MinValue && FollowUpTime != DateTime.MinValue)
                    {
                        localFollowUpDateTime = new DateTime(FollowUpDate.Year, FollowUpDate.Month, FollowUpDate.Day,
                                FollowUpTime.Hour, FollowUpTime.Minute, FollowUpTime.Second);
                    }
                    else if (FollowUpDate != DateTime.MinValue)
                    {
                        localFollowUpDateTime = new DateTime(FollowUpDate.Year, FollowUpDate.Month, FollowUpDate.Day);
                    }

                    if (localFollowUpDateTime != DateTime.MinValue)
                    {
                        objMail.FlagDueBy = localFollowUpDateTime;
                    }
                }
                objMail.Importance = DeliveryPriority;
                objMail.ReadReceiptRequested = ReturnReceiptStatus;
                objMail.SenderName = From;
                // The To string is added as a single recipient entry, so multiple addresses are
                // resolved from that one string.
                objMail.Recipients.Add(objMail.To);
                objMail.SentOnBehalfOfName = From;
                objMail.OriginatorDeliveryReportRequested = ReturnReceiptStatus;//in outlook it sets 'Delivery Receipt' not false;

                /**Set writting format**/
                switch (bodyFormat)
                {
                    case "RICHTEXT":
                        objMail.DownloadPictures = true;
                        objMail.BodyFormat = MailBodyFormatRichText;
                        objMail.Body = Body;
                        break;
                    case "HTML":
                        objMail.DownloadPictures = true;
                        objMail.BodyFormat = MailBodyFormatHtml;
                        objMail.Body = Body;
                        break;
                    case "PLAINTEXT":
                        objMail.Body = Body;
                        break;
                }
                if (f_arrLstOfAttachments != null)
                {
                    objAttachments = objMail.Attachments;
                    for (int currAttachment = 0; currAttachment < f_arrLstOfAttachments.Count; currAttachment++)
                    {
                        try
                        {
                            // Each attachment file is added at position index+1. A failed
                            // attachment is logged and skipped without stopping the item.
                            objAttachments.Add(f_arrLstOfAttachments[currAttachment].ToString(), 1, (currAttachment + 1), "");
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Error(" createMailItem()[objAttachments.Add(Attachment Path)] :: " + ex.Message);
                            m_objLogFile.Error(" Folder Name     :: " + m_objDestFolder.Name.ToString());
                            m_objLogFile.Error(" Subject Name    :: " + Subject.ToString());
                            m_objLogFile.Error(" Attachment Name :: " + f_arrLstOfAttachments[currAttachment].ToString());
                        }
                    }
                }
                // Marking the item as sent before saving makes it appear as delivered mail rather
                // than a draft.
                objMail.Sent = true;
                try
                {
                    objMail.Save();
                }
                catch
                {
                    try
                    {
                        string msgFolderName = Path.Combine(m_strDestFoldPath, m_strNSFName + "_Mails");
                        if (!Directory.Exists(msgFolderName))
                        {
                            Directory.CreateDirectory(msgFolderName);
                        }

                        objMail.SaveAs(Path.Combine(msgFolderName, m_objDestFolder.Name + "_" + m_iMailCnt + ".msg"), (int)rdoSaveAsType.olMSG);
                        m_objLogFile.Error("Saved the mail as MSG in the Destination Folder.");
                    }
                    catch (Exception ex1)
                    {
                        m_objLogFile.Error("createMailItem()[objMail.SaveAs(MSG File)] :: " + ex1.Message);
                        m_objLogFile.Error("Stack Strace : " + ex1.StackTrace);
                    }
                }
                // The count also increases for items that were saved only as .msg files or failed
                // entirely, because it marks attempts, not successful saves.
                m_iMailCnt++;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------------- " + m_strNSFName + "----------------------");
                m_objLogFile.Error("NsfToExchangeConversion class -> createMailItem() : " + ex.Message);
                m_objLogFile.Error("Stack Strace : " + ex.StackTrace);

                m_objLogFile.Error("");
                m_objLogFile.Error("Folder Name   :: " + m_objDestFolder.Name.ToString());
                m_objLogFile.Error(" Subject Name :: " + Subject.ToString());
            }
            finally
            {
                if (objAttachments != null)
                {
                    Marshal.ReleaseComObject(objAttachments);
                }
                objAttachments = null;
                if (objMail != null)
                {
                    Marshal.ReleaseComObject(objMail);
                }
                objMail = null;
                if (objItems != null)
                {
                    Marshal.ReleaseComObject(objItems);
                }
                objItems = null;
            }
        }
        #region Function to create Task type folders
        /// <summary>
        /// This function create Task Type Folders i.e. Which can store only Task item for example 'Tasks'
        /// </summary>
        /// <param name="p_iParentId">int value that specifies parent id of folder</param>
        /// <param name="p_strFolderName">Contains Folder Name</param>
        /// <param name="p_strFolderPath">Contains Folder Path</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createTaskTypeFolders(int p_iParentId, string p_strFolderName, string p_strFolderPath)
        {
            try
            {
                string folderName = p_strFolderName;
                if (folderName == "ToDo")
                {
                    folderName = "Tasks";
                }


                // For task folders, createFolders is tried with the plain name first. The full
                // path is used only when that returns null and the level is greater than 0.
                m_objDestFolder = createFolders(m_objExchMailBox.IPMRootFolder, folderName, (int)rdoDefaultFolders.olFolderTasks);
                if (m_objDestFolder == null)
                {
                    if (p_iParentId == 0)
                    {
                        m_objDestFolder = m_objExchMailBox.IPMRootFolder.Folders.Add(folderName, (int)rdoDefaultFolders.olFolderTasks);
                    }
                    else if (p_iParentId > 0)
                    {
                        string folderFullPath = null;
                        m_objParentFolder = null;
                        folderFullPath = p_strFolderPath;
                        if (folderFullPath.Contains("Trash"))
                        {
                            folderFullPath = folderFullPath.Replace("Trash", "Deleted Items");
                        }
                        m_objDestFolder = createFolders(m_objExchMailBox.IPMRootFolder, folderFullPath, (int)rdoDefaultFolders.olFolderTasks);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToExchangeConversion class -> createTaskTypeFolders :  On " + ex.StackTrace + ex.Message);
            }
        }

        #endregion



    }
}
