/*
 * Copies the folders and mail of a Lotus Notes database into a PST store through Redemption.
 * createNewPST opens or creates the PST and stores it in m_objDestPstStore, which the
 * folder-creation methods use as the root for every folder they make. getOtherFolderTable walks
 * the database's folder views. For each kept folder it points the shared m_objDestFolder at a
 * matching PST folder, then reads the folder's documents in two passes and hands mail forms to
 * addMailTableData. createMailItem writes one message into whatever m_objDestFolder currently
 * holds. When saving fails, it writes an .msg file under "<NSF name>_Mails", and importMSGFiles
 * later loads those files into m_objDestFolder and deletes the directory.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using log4net;
using Domino;
using Redemption;

namespace QUARENOR.MailMigration
{
    partial class NsfToPstConversion
    {
        #region "create CalendarTable"

        /// <summary>
        /// Replaces CalendarTable with a new empty DataTable, so rows from any earlier table are
        /// dropped with it. Columns are later found by their exact names, so code that fills or
        /// reads the table must use the spellings as written here. Date columns are typed DateTime,
        /// and Parent_Id, RepeatFor and AlarmOffset are int; every other column is string. If an
        /// Add throws, the error is only logged and the table keeps the columns added up to that
        /// point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createCalendarTable()
        {
            try
            {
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
                CalendarTable.Columns.Add("PublicAccess", typeof(string));
                CalendarTable.Columns.Add("BusyPriority", typeof(string));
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
                // These DateTime columns accept only DateTime values or DBNull when rows are
                // filled, not date strings.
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
                // The trailing space is part of this column name, so any lookup must include it.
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
            catch (Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> createCalendarTable() :  On " + exp.StackTrace + exp.Message);
            }
        }

        #endregion


        #region "Get data from Other folders like Journal, Task, Calendar"

        /// <summary>
        /// Walks every view of _serverDatabase and handles only folder views whose names don't
        /// start with "(". For each folder not excluded, it creates the destination PST folder
        /// first, even when the folder is empty. It then records the NoteIDs in the view and
        /// afterwards reopens each document by ID to route it. Excluded names are compared against
        /// upper-cased folder names, so p_arrExcludedFolders must hold upper-case entries.
        /// attachmentPath is only passed on to addMailTableData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getOtherFolderTable(string attachmentPath, ArrayList p_arrExcludedFolders)
        {
            try
            {
                // Execution goes on after this log line. With a null database the Views access
                // below throws, the outer catch logs it, and no folder is processed.
                if (_serverDatabase == null)
                {
                    m_objLogFile.Debug("[getOtherFolderTable]Server Database is null.");
                }
                // The "as" cast gives null when Views isn't an object[]; the foreach below then
                // throws and the outer catch logs the error.
                object[] docColl = _serverDatabase.Views as object[];

                if (docColl == null)
                {
                    m_objLogFile.Debug("docColl is null.");
                }

                int colCount = 0;
                // These locals are declared outside the loop, so they keep their values from one
                // folder to the next. If path splitting below throws, the previous folder's
                // parentId and folderName are reused.
                string folPath = null;
                int parentId = 0;
                string[] folder = null;
                string folderName = null;

                colCount++;
                // A single Stopwatch serves the whole call. It is started for each folder that has
                // documents and stopped after that folder's second pass, so its time adds up
                // across folders.
                Stopwatch stopWatch = new Stopwatch();
                // Each view runs inside its own try, so an exception in one folder is logged and
                // the loop moves on to the next view.
                foreach (object element in docColl)
                {
                    NotesView view = null;
                    try
                    {
                        // Elements that aren't a NotesView, and views that aren't folders, skip
                        // everything in this branch, including the release code at its end.
                        view = element as NotesView;
                        if (view != null && view.IsFolder)
                        {
                            // The "(" test already covers names beginning with "($", so every
                            // parenthesised name is skipped.
                            if (!((view).Name.StartsWith("($")) && !((view).Name.StartsWith("(")))
                            {
                                folPath = view.Name;
                                string myChar = "\\";
                                // parentId becomes the number of backslashes, which is the nesting
                                // depth, and folderName becomes the last segment. For example,
                                // "Projects\Alpha\Docs" gives parentId 2 and folderName "Docs",
                                // while "Inbox" gives 0 and "Inbox".
                                if (folPath.Contains("\\"))
                                {
                                    try
                                    {
                                        int cnt = 0;
                                        for (int inc = 0; inc < folPath.Length; inc++)
                                        {
                                            if (myChar.Equals(folPath[inc].ToString()))
                                            {
                                                cnt++;
                                            }
                                        }

                                        parentId = cnt;
                                        folder = folPath.Split('\\');
                                        folderName = folder[folder.Length - 1];
                                    }
                                    catch (Exception expPath)
                                    {
                                        m_objLogFile.Error("----------------" + m_strNSFName + "-----------------------");
                                        m_objLogFile.Debug("[Folder Path] : " + expPath.Message);
                                        m_objLogFile.Debug("Stack Strace :: " + expPath.StackTrace);
                                    }
                                }
                                else
                                {
                                    parentId = 0;
                                    folderName = folPath;
                                }

                                // This first test is an exact match on the upper-cased last
                                // segment. checkChildOfExcludeFolder then catches any full path
                                // that contains an excluded entry anywhere in it.
                                if (!p_arrExcludedFolders.Contains(folderName.ToUpper()))
                                {
                                    //continue processing the folder on basis of more child folders
                                    //will process the folder like Personal Folders/Drafts

                                    bool bIsChildOfExcluded = checkChildOfExcludeFolder(folPath, p_arrExcludedFolders);

                                    if (bIsChildOfExcluded == false)
                                    {
                                        // The first document is fetched before the folder is
                                        // created, but createMailTypeFolders runs whether or not
                                        // it is null. As a result, empty Notes folders still get a
                                        // PST folder.
                                        _FolderDoc = view.GetFirstDocument();

                                        //To Create Mails Folder
                                        createMailTypeFolders(parentId, folderName, folPath);
                                        // _FolderDoc is a shared field, not a local. Whatever
                                        // document it holds when this block ends is released by
                                        // the cleanup further down.
                                        if (_FolderDoc != null)
                                        {
                                            stopWatch.Start();

                                            int iOtherCount = 0;
                                            int i = 0;
                                            ArrayList arrNoteIDs = null;
                                            //To Check total count in View
                                            if (view.AllEntries.Count > 0)
                                            {
                                                iOtherCount = view.AllEntries.Count;
                                                arrNoteIDs = new ArrayList();
                                                try
                                                {
                                                    while (i < iOtherCount)
                                                    {
                                                        if (_FolderDoc != null)
                                                        {
                                                            // With the date filter on, the document's first
                                                            // DeliveredDate value is compared by date only, and
                                                            // strictly on both ends. If From is day 10 and To is
                                                            // day 15 of a month, only days 11 to 14 pass. A
                                                            // document with no value keeps MinValue, so it never
                                                            // passes.
                                                            if (m_ExportFilter.EmailDateFilter)
                                                            {
                                                                DateTime dtDeliveredDate = DateTime.MinValue;

                                                                if (!((object[])(_FolderDoc).GetItemValue("DeliveredDate"))[0].Equals(System.DBNull.Value))
                                                                {
                                                                    if (!string.IsNullOrEmpty(((object[])(_FolderDoc).GetItemValue("DeliveredDate"))[0].ToString()))
                                                                    {
                                                                        dtDeliveredDate = (DateTime)((object[])(_FolderDoc).GetItemValue("DeliveredDate"))[0];
                                                                    }
                                                                    else
                                                                    {
                                                                        dtDeliveredDate = DateTime.MinValue;
                                                                    }
                                                                }


                                                                if (dtDeliveredDate.Date > m_ExportFilter.Email_ReceivedOn_From.Date
                                                                    && dtDeliveredDate.Date < m_ExportFilter.Email_ReceivedOn_To.Date)
                                                                {
                                                                    arrNoteIDs.Add(_FolderDoc.NoteID);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                arrNoteIDs.Add(_FolderDoc.NoteID);
                                                            }
                                                        }

                                                        // The current document must stay alive until
                                                        // GetNextDocument has used it as the position to
                                                        // step from. Only after that call is it released, on
                                                        // both the break path and the normal path.
                                                        NotesDocument docRelease = _FolderDoc;
                                                        _FolderDoc = view.GetNextDocument(_FolderDoc);

                                                        i++;
                                                        // The loop also ends as soon as the view returns no
                                                        // next document, even if fewer than AllEntries.Count
                                                        // steps were taken.
                                                        if (_FolderDoc == null)
                                                        {
                                                            ComObject.ReleaseComObject(docRelease);
                                                            break;
                                                        }
                                                        ComObject.ReleaseComObject(docRelease);
                                                    }
                                                }
                                                catch (Exception exp)
                                                {
                                                    m_objLogFile.Error("----------------" + m_strNSFName + "-----------------------");
                                                    m_objLogFile.Error("NsfToPST Conversion -> getOtherFolder[Whileloop-NoteId]" + exp.Message);
                                                    m_objLogFile.Error("Stack Strace ::" + exp.StackTrace);
                                                }

                                                // Releases the document the first pass stopped on,
                                                // for example after an exception, before the second
                                                // pass reuses the field.
                                                if (_FolderDoc != null)
                                                    ComObject.ReleaseComObject(_FolderDoc);
                                                _FolderDoc = null;

                                                try
                                                {
                                                    // Second pass: each stored NoteID is reopened with
                                                    // GetDocumentByID. Mail forms (empty, "Memo",
                                                    // "Reply", "Return Receipt") go to addMailTableData,
                                                    // but only when MailSelected is set. Every other
                                                    // form is logged with its subject.
                                                    for (int k = 0; k < arrNoteIDs.Count; k++)
                                                    {
                                                        _FolderDoc = _serverDatabase.GetDocumentByID(arrNoteIDs[k].ToString());

                                                        // A lookup that returns no document is counted in
                                                        // m_iOtherContact.
                                                        if (_FolderDoc == null)
                                                        {
                                                            m_iOtherContact++;
                                                        }

                                                        if (_FolderDoc != null)
                                                        {
                                                            // The "as string" cast turns a non-string first
                                                            // value into null. Null matches none of the form
                                                            // names, so such a document is only logged.
                                                            string strFormType = ((object[])_FolderDoc.GetItemValue("Form"))[0] as string;
                                                            if (strFormType == "" || strFormType == "Memo" ||
                                                                strFormType == "Reply" || strFormType == "Return Receipt")
                                                            {
                                                                if (m_ExportFilter.MailSelected)
                                                                {
                                                                    addMailTableData(attachmentPath, _FolderDoc, parentId, folderName, folPath);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                m_objLogFile.Debug("");
                                                                m_objLogFile.Debug("[getOtherFolderTable]-> SForm   : " + strFormType);
                                                                string strSubject = ((object[])_FolderDoc.GetItemValue("Subject"))[0] as string;
                                                                m_objLogFile.Debug("-> Subject : " + strSubject);
                                                            }

                                                            // These tallies don't depend on MailSelected or on
                                                            // the branch above. For example, a "Task" document
                                                            // is both logged above and counted here.
                                                            if (strFormType == "Appointment"
                                                                    || strFormType == "Notice")
                                                            {
                                                                m_objLogFile.Debug("");
                                                                m_objLogFile.Debug("[getOtherFolderTable]-> CalenderEntryFound");
                                                                m_iOtherCalender++;
                                                            }
                                                            if (strFormType == "Task")
                                                            {
                                                                m_objLogFile.Debug("");
                                                                m_objLogFile.Debug("[getOtherFolderTable]-> TODOEntryFound");
                                                                m_iOtherTask++;
                                                            }
                                                            if (strFormType == "Person")
                                                            {
                                                                m_iOtherContact++;
                                                            }
                                                            if (strFormType == "Journal")
                                                            {
                                                                m_objLogFile.Debug("");
                                                                m_objLogFile.Debug("[getOtherFolderTable]-> JournalEntryFound");
                                                                m_iOtherJournal++;
                                                            }
                                                            // Each reopened document is released before the next
                                                            // ID is opened, so the second pass also holds one
                                                            // document at a time.
                                                            if (_FolderDoc != null)
                                                                ComObject.ReleaseComObject(_FolderDoc);
                                                            _FolderDoc = null;
                                                        }
                                                    }
                                                    // Stop is reached only when the second pass finishes
                                                    // without an exception.
                                                    stopWatch.Stop();
                                                }
                                                catch (Exception exp)
                                                {
                                                    m_objLogFile.Error("----------------" + m_strNSFName + "-----------------------");
                                                    m_objLogFile.Error("NsfToExchange Conversion -> getOtherFolder[ForLoop-GetDocId]" + exp.Message);
                                                    m_objLogFile.Error("Stack Strace ::" + exp.StackTrace);
                                                }
                                            }
                                            arrNoteIDs = null;
                                        }
                                    }
                                }
                            }

                            // Per-folder cleanup runs for every folder view, including skipped and
                            // excluded ones. The view and the array element refer to the same COM
                            // object, so it is released once.
                            if (_FolderDoc != null)
                                ComObject.ReleaseComObject(_FolderDoc);
                            _FolderDoc = null;
                            if (view != null)
                            {
                                ComObject.ReleaseComObject(view);
                                if (!object.ReferenceEquals(view, element))
                                    ComObject.ReleaseComObject(element);
                            }
                            view = null;
                            // Forcing a collection after each folder lets COM wrappers that are no
                            // longer referenced be collected before the next view is opened.
                            GC.Collect();
                        }
                    }
                    catch (Exception expFor)
                    {
                        m_objLogFile.Error("----------------" + m_strNSFName + "-----------------------");
                        m_objLogFile.Error("[For Loop]" + expFor.Message);
                        m_objLogFile.Error("Stack Strace :: " + expFor.StackTrace);
                    }
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.Error("----------------" + m_strNSFName + "-----------------------");
                m_objLogFile.Error("NsfToPstConversion -> getOtherFolderTable() : " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
        }
        #endregion


        #region "Check if the current folder is child of Excluded folder list and skip it."

        /// <summary>
        /// Upper-cases the folder path and returns true at the first excluded entry it contains as
        /// a substring. For example, "Inbox\Old" matches the entry "OLD", and so would
        /// "Inbox\Golden". Entries are not upper-cased here, so a lower-case entry never matches.
        /// An empty list returns false. If an exception occurs, such as a non-string entry failing
        /// the foreach cast, it is logged and the result found so far is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool checkChildOfExcludeFolder(string p_strFolderPath, ArrayList p_arrExcludedFolders)
        {
            bool isChild = false;
            try
            {
                //We have to check whether this folder is child of exclude folder
                foreach (string strEVFold in p_arrExcludedFolders)
                {
                    if (p_strFolderPath.ToUpper().Contains(strEVFold))
                    {
                        isChild = true;
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> checkChildOfExcludeFolder() : " +
                exp.Message + "Stack Strace : " + exp.StackTrace);
            }
            return isChild;
        }
        #endregion


        #region "Create a new PST File."

        /// <summary>
        /// Names the PST after the NSF file name with ".nsf" removed, so "mail.nsf" in the
        /// destination folder becomes "mail.pst". If that file exists, the name comes from
        /// getNewPstName, for example "mail(1).pst". The Replace is case-sensitive, so "MAIL.NSF"
        /// keeps its extension inside the PST name. The opened store goes into m_objDestPstStore,
        /// which later folder creation builds on. On error that field is left unchanged and only a
        /// log line is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createNewPST(string p_strDestPstPath, string p_strNSFName, bool p_bIsUnicode)
        {
            try
            {
                string strDbName = null;
                strDbName = Path.GetFileName(p_strNSFName);
                // Replace removes every ".nsf" in the name, not just a trailing one.
                string strPstName = strDbName.Replace(".nsf", "");

                string strDestPSTPath = Path.Combine(p_strDestPstPath, strPstName + ".pst");
                if (((File.Exists(strDestPSTPath))))
                {
                    strPstName = getNewPstName(p_strDestPstPath, strPstName);
                    strDestPSTPath = Path.Combine(p_strDestPstPath, strPstName + ".pst");
                }

                // Both branches overwrite the initial 1: the format value is 3 when p_bIsUnicode
                // is false and 2 when it is true.
                int iPstFormat = 1;
                if (!p_bIsUnicode)
                {
                    iPstFormat = 3;
                }
                else
                {
                    iPstFormat = 2;
                }

                // LogonPstStore opens the file at strDestPSTPath as a store with display name
                // strPstName. ValidateIPMTree then asks Redemption to check that store's IPM
                // folder tree.
                m_objDestPstStore = m_objRDOSession.LogonPstStore(strDestPSTPath, iPstFormat, strPstName, null, null);
                ((RDOPstStore)m_objDestPstStore).ValidateIPMTree();
            }
            catch (Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> createNewPST():  On " + exp.StackTrace + exp.Message);
            }
        }

        #endregion


        #region "Generate new Pst Name to destination folder already having same name pst file."

        /// <summary>
        /// Tries "name(1)" through "name(99)" in order and returns the first whose .pst file
        /// doesn't exist in p_strDestPath. If all 99 exist, the loop runs out and "name(99)" is
        /// returned anyway. File.Exists doesn't throw, so the catch is reached only through string
        /// or path errors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string getNewPstName(string p_strDestPath, string p_strPstName)
        {
            string strNewPstName = null;
            try
            {
                for (int i = 1; i < 100; i++)
                {
                    strNewPstName = null;
                    strNewPstName = p_strPstName + "(" + i + ")";
                    if ((File.Exists(Path.Combine(p_strDestPath, strNewPstName + ".pst"))) == false)
                    {
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> getNewPstName():  On " + exp.StackTrace + exp.Message);
            }
            return strNewPstName;
        }
        #endregion


        #region "To Distinguish Mails,Journal,Task and Contacts folders"

        /// <summary>
        /// Points m_objDestFolder at the PST folder for one Notes folder. A top-level folder is
        /// looked up or created by name through createFolders, with IPMRootFolder.Folders.Add as a
        /// fallback when that returns null. A nested folder goes through createFolders with its
        /// full path and has no fallback, so a null result stays null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createMailTypeFolders(int p_iParentId, string p_strFolderName, string p_strFolderPath)
        {
            try
            {
                //Destination Folder Creation
                string strFolderName = p_strFolderName;

                // Only a top-level folder named exactly "Trash" is renamed. Nested paths are
                // handled by the substring replace further down.
                if (strFolderName == "Trash")
                {
                    strFolderName = "Deleted Items";
                }

                // Clearing first means a failure below leaves m_objDestFolder null rather than
                // pointing at the previous folder. Because it was just set to null, the following
                // check always passes.
                m_objDestFolder = null;

                if (m_objDestFolder == null)
                {
                    //Checking For Sub-Folder
                    if (p_iParentId == 0)
                    {
                        m_objDestFolder = createFolders(m_objDestPstStore.IPMRootFolder, strFolderName, (int)rdoDefaultFolders.olFolderInbox);

                        if (m_objDestFolder == null)
                        {
                            m_objDestFolder = m_objDestPstStore.IPMRootFolder.Folders.Add(strFolderName, (int)rdoDefaultFolders.olFolderInbox);
                        }
                    }
                    //Sub Folder
                    else if (p_iParentId > 0)
                    {
                        string strFPath = null;

                        m_objParentFolder = null;
                        strFPath = p_strFolderPath;
                        // Every occurrence of "Trash" is replaced, including one inside a longer
                        // segment name. For example, "Trash\Old" becomes "Deleted Items\Old".
                        if (strFPath.Contains("Trash"))
                        {
                            strFPath = strFPath.Replace("Trash", "Deleted Items");
                        }
                        m_objDestFolder = createFolders(m_objDestPstStore.IPMRootFolder, strFPath, (int)rdoDefaultFolders.olFolderInbox);
                    }
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> createMailTypeFolders() :  On " + exp.StackTrace + exp.Message);
            }
        }
        #endregion


        #region "Open PST file, create sub folders and import mailes to PST File."

        /// <summary>
        /// Adds one item of the folder's default type to m_objDestFolder, fills it from the values
        /// passed in, and saves it. If Save throws, the item is written instead as an .msg file
        /// that importMSGFiles picks up later. m_iMailCnt is increased after either path and is
        /// part of the .msg file names, so those names stay distinct within a run. The finally
        /// block releases the COM objects whether or not the item was created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createMailItem(string Received, DateTime DeliveredDate, string form,
        string From, string SendTo, string CopyTo, string BlindCopyTo, string Subject,
        string Body, string bodyFormat, bool IsDeleted, ArrayList f_arrLstOfAttachments, string Empty,
        int DeliveryPriority, int FlagStatus, bool ReturnReceiptStatus, DateTime PostedDate,
        DateTime FollowUpDate, DateTime FollowUpTime, DateTime ForwardedDate, DateTime OriginalModTime,
        DateTime SentToRepositoryDate, DateTime RevisionsDate, DateTime DisplayDate, DateTime DocCreatedDate
        ,string ConfidentialString)
        {
            RDOMail objMail = null;
            RDOItems redMailItem = null;
            RDOAttachments objAttachments = null;

            try
            {
                redMailItem = m_objDestFolder.Items;
                objMail = redMailItem.Add(m_objDestFolder.DefaultItemType);

                // SentOn takes the first date that isn't MinValue, in this order: delivered,
                // posted, original modification, forwarded, sent to repository, display, created,
                // revisions. For example, if only PostedDate and DocCreatedDate are set,
                // PostedDate is used. If every date is MinValue, the final branch stores
                // DeliveredDate, which is MinValue.
                if (DeliveredDate != DateTime.MinValue)
                {
                    objMail.SentOn = DeliveredDate;
                }
                else if (PostedDate != DateTime.MinValue)
                {
                    objMail.SentOn = PostedDate;
                }
                else if (OriginalModTime != DateTime.MinValue)
                {
                    objMail.SentOn = OriginalModTime;
                }
                else if (ForwardedDate != DateTime.MinValue)
                {
                    objMail.SentOn = ForwardedDate;
                }
                else if (SentToRepositoryDate != DateTime.MinValue)
                {
                    objMail.SentOn = SentToRepositoryDate;
                }
                else if (DisplayDate != DateTime.MinValue)
                {
                    objMail.SentOn = DisplayDate;
                }
                else if (DocCreatedDate != DateTime.MinValue)
                {
                    objMail.SentOn = DocCreatedDate;
                }
                else if (RevisionsDate != DateTime.MinValue)
                {
                    objMail.SentOn = RevisionsDate;
                }
                else
                {
                    objMail.SentOn = DeliveredDate;
                }

                // The received time always mirrors the chosen SentOn value.
                objMail.ReceivedTime = objMail.SentOn;

                objMail.ReceivedByName = Received;

                objMail.SenderEmailAddress = From;
                objMail.To = SendTo;
                objMail.CC = CopyTo;
                objMail.BCC = BlindCopyTo;
                objMail.Subject = Subject;
                objMail.DeleteAfterSubmit = IsDeleted;

                int iAttachSize;
                // The item is flagged only when FlagStatus is positive. Values 1, 2 and 3 set a
                // red, green or blue icon; any other positive value marks the flag without setting
                // an icon.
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
                    // new DateTime() equals DateTime.MinValue, so no due date is set unless
                    // FollowUpDate has a value.
                    DateTime FinalDateTime = new DateTime();

                    // When both are set, the date and the time of day are combined: day d with
                    // time 14:30:00 becomes d at 14:30:00. A date alone gives midnight of that
                    // day. A time without a date is ignored.
                    if (FollowUpDate != DateTime.MinValue && FollowUpTime != DateTime.MinValue)
                    {
                        FinalDateTime = new DateTime(FollowUpDate.Year, FollowUpDate.Month, FollowUpDate.Day
                            , FollowUpTime.Hour, FollowUpTime.Minute, FollowUpTime.Second);
                    }
                    else if (FollowUpDate != DateTime.MinValue)
                    {
                        FinalDateTime = new DateTime(FollowUpDate.Year, FollowUpDate.Month, FollowUpDate.Day);
                    }

                    if (FinalDateTime != DateTime.MinValue)
                    {
                        objMail.FlagDueBy = FinalDateTime;
                    }
                }

                objMail.Importance = DeliveryPriority;

                //Gets Or Sets A Value Indicating Whether 
                //The Original Sender Of The Item Has Requested A Returned Notification Of Receipt (Return Receipt).
                objMail.ReadReceiptRequested = ReturnReceiptStatus;

                objMail.SenderName = From;

                // The whole To string is added as a single recipient entry, not split into
                // separate addresses.
                objMail.Recipients.Add(objMail.To);
                objMail.SentOnBehalfOfName = From;

                objMail.OriginatorDeliveryReportRequested = ReturnReceiptStatus;

                // Only these three values are handled. For any other bodyFormat, including null,
                // Body is never set. The rich-text and HTML cases set BodyFormat before assigning
                // Body.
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

                // Each list entry is added as an attachment file path by value, at position index
                // + 1. An attachment that fails is logged with its folder and subject, and the
                // remaining ones are still added.
                if (f_arrLstOfAttachments != null)
                {
                    objAttachments = objMail.Attachments;
                    for (iAttachSize = 0; iAttachSize < f_arrLstOfAttachments.Count; iAttachSize++)
                    {
                        try
                        {
                            objAttachments.Add(f_arrLstOfAttachments[iAttachSize].ToString(), (int)rdoAttachmentType.olByValue, iAttachSize + 1, "");
                        }
                        catch (Exception exp)
                        {
                            m_objLogFile.Error(" createMailItem()[objAttachments.Add(Attachment Path)] :: " + exp.Message);
                            m_objLogFile.Error(" Folder Name     :: " + m_objDestFolder.Name.ToString());
                            m_objLogFile.Error(" Subject Name    :: " + Subject.ToString());
                            m_objLogFile.Error(" Attachment Name :: " + f_arrLstOfAttachments[iAttachSize].ToString());
                        }
                    }
                }
                // The item is marked as sent before Save, so the flag is part of what gets stored.
                objMail.Sent = true;

                // Calling Equals on a null ConfidentialString throws and is handled by the outer
                // catch, so callers must pass an empty string when there is no value.
                // "Confidential" in any case, or exactly "Vertraulich", sets Sensitivity to 2; any
                // other value leaves the default.
                if (!ConfidentialString.Equals(DBNull.Value))
                {
                    if (ConfidentialString != "")
                    {
                        if (ConfidentialString.Equals("Confidential", StringComparison.OrdinalIgnoreCase)
                            || ConfidentialString == "Vertraulich")
                        {
                            objMail.Sensitivity = 2;
                        }
                    }
                }

                // Only the exception from Save is swallowed here; what gets logged is the result
                // of the .msg fallback.
                try
                {
                    objMail.Save();
                }
                catch
                {
                    //To Save As MSG In Other Folder Named NSF Name + _Mails
                    try
                    {
                        // The fallback file is named "<destination folder>_<m_iMailCnt>.msg"
                        // inside "<NSF name>_Mails" under m_strDestFoldPath. For example, folder
                        // "Inbox" with count 41 gives "Inbox_41.msg".
                        string htmlPath1 = Path.Combine(m_strDestFoldPath, m_strNSFName + "_Mails");
                        if (!Directory.Exists(htmlPath1))
                        {
                            Directory.CreateDirectory(htmlPath1);
                        }

                        objMail.SaveAs(Path.Combine(htmlPath1, m_objDestFolder.Name + "_" + m_iMailCnt + ".msg"), (int)rdoSaveAsType.olMSG);
                        m_objLogFile.Error("Saved the mail as MSG in the Destination Folder.");
                    }
                    catch (Exception exp)
                    {
                        m_objLogFile.Error("createMailItem()[objMail.SaveAs(MSG File)] :: " + exp.Message);
                        m_objLogFile.Error("Stack Strace : " + exp.StackTrace);
                    }
                }

                // Increased whether the item was saved, written as .msg, or neither, as long as
                // nothing escaped to the outer catch.
                m_iMailCnt++;
            }
            catch (Exception exp)
            {
                m_objLogFile.Error("-------------------- " + m_strNSFName + "----------------------");
                m_objLogFile.Error("NsfToPstConversion class -> createMailItem() : " + exp.Message);
                m_objLogFile.Error("Stack Strace : " + exp.StackTrace);
                m_objLogFile.Error("");
                m_objLogFile.Error("Folder Name   :: " + m_objDestFolder.Name.ToString());
                m_objLogFile.Error(" Subject Name :: " + Subject.ToString());
            }
            finally
            {
                // Releases the attachments collection, the mail item and the items collection in
                // reverse order of acquisition, and sets each to null. Each release is skipped
                // when that object was never obtained.
                if (objAttachments != null)
                    ComObject.ReleaseComObject(objAttachments);
                objAttachments = null;

                if (objMail != null)
                    ComObject.ReleaseComObject(objMail);
                objMail = null;

                if (redMailItem != null)
                    ComObject.ReleaseComObject(redMailItem);
                redMailItem = null;
            }
        }
        #endregion


        #region "Importing MSG Files to PST"

        /// <summary>
        /// Importing MSG Files To PST
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void importMSGFiles()
        {
            // Imports into whatever m_objDestFolder holds at call time, so the caller must point
            // it at the target folder first. For each file a new item is added and the file is
            // imported and saved into it. The directory is deleted recursively only after every
            // file succeeds. If the directory is missing, or any import throws, the catch logs the
            // error and the directory stays with all its files, including ones already imported.
            try
            {
                // Reads the .msg files from "<NSF name>_Mails" under the destination folder path,
                // where createMailItem writes them, and imports each one into m_objDestFolder.
                DirectoryInfo di = new DirectoryInfo(Path.Combine(m_strDestFoldPath, m_strNSFName + "_Mails"));
                FileInfo[] rgFiles = di.GetFiles("*.msg");
                foreach (FileInfo fi in rgFiles)
                {
                    RDOMail objMail = null;
                    RDOItems redMailItem = null;

                    redMailItem = m_objDestFolder.Items;
                    objMail = redMailItem.Add(m_objDestFolder.DefaultItemType);

                    objMail.Import(fi.FullName, (int)rdoSaveAsType.olMSG);
                    objMail.Save();

                    if (objMail != null)
                        ComObject.ReleaseComObject(objMail);
                    objMail = null;

                    if (redMailItem != null)
                        ComObject.ReleaseComObject(redMailItem);
                    redMailItem = null;
                }
                rgFiles = null;
                di = null;
                Directory.Delete(Path.Combine(m_strDestFoldPath, m_strNSFName + "_Mails"), true);
            }
            catch (Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> importMSGFiles() : " + exp.Message);
                m_objLogFile.Error("Stack Strace : " + exp.StackTrace);
            }
        }
        # endregion


        #region "To Distinguish Task folder"

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createTaskTypeFolders(int p_iParentId, string p_strFolderName, string p_strFolderPath)
        {
            try
            {
                string strFolderName = p_strFolderName;

                //Destination Folder Creation
                if (strFolderName == "ToDo")
                {
                    strFolderName = "Tasks";
                }

                // A nested folder is looked up, or created, by its full path, so it lands under its
                // parent; a top-level folder by its name.
                m_objDestFolder = createFolders(m_objDestPstStore.IPMRootFolder, p_iParentId > 0 ? p_strFolderPath : strFolderName, (int)rdoDefaultFolders.olFolderTasks);

                if (m_objDestFolder == null)
                {

                    if (p_iParentId == 0)
                    {
                        m_objDestFolder = m_objDestPstStore.IPMRootFolder.Folders.Add(strFolderName, (int)rdoDefaultFolders.olFolderTasks);
                    }
                    //Sub Folder
                    else if (p_iParentId > 0)
                    {
                        // Second try for a nested folder: "Trash\Jobs" is first tried as written
                        // above, and then here as "Deleted Items\Jobs". If this also returns null,
                        // m_objDestFolder stays null.
                        string strFPath = null;

                        m_objParentFolder = null;
                        strFPath = p_strFolderPath;
                        if (strFPath.Contains("Trash"))
                        {
                            strFPath = strFPath.Replace("Trash", "Deleted Items");
                        }
                        m_objDestFolder = createFolders(m_objDestPstStore.IPMRootFolder, strFPath, (int)rdoDefaultFolders.olFolderTasks);
                    }
                }

            }
            catch (Exception exp)
            {
                // On any exception m_objDestFolder keeps whatever value it had at that point.
                m_objLogFile.Error("NsfToPstConversion class -> createTaskTypeFolders() :  On " + exp.StackTrace + exp.Message);
            }
        }
        #endregion
    }
}
