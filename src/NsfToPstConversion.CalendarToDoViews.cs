/*
 * Walks Notes views to feed the calendar, schedule and to-do conversions, and defines the
 * DataTable schemas that carry Notes fields into the PST item builders. Each walk first collects
 * NoteIDs with getViewNoteIDs, then reopens every document by ID and passes it to an add...Data
 * method, so processing never advances the view itself. getCalenderTable must run before
 * getScheduleCalender, because only getCalenderTable puts the Calendar folder into
 * m_objDestFolder. createScheduleItem and createTaskItem each write one item into m_objDestFolder,
 * raise the shared counters only after Save, and release their COM objects in finally blocks.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using Domino;
using Redemption;

namespace QUARENOR.MailMigration
{
    partial class NsfToPstConversion
    {
        #region "Get Calendar, Schedule and To Do documents"

        /// <summary>
        /// First pass of the two-pass walk: the NoteIDs of the view's documents, in view order. With
        /// the date filter on, only documents whose STARTDATETIME falls between the bounds are kept,
        /// both bounds exclusive and compared by day, as for mail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ArrayList getViewNoteIDs(NotesView p_objView, bool p_bDateFilter, DateTime p_dtFrom, DateTime p_dtTo)
        {
            // Holds NoteID strings. Duplicates are skipped with a linear Contains, so each ID
            // appears once, in first-seen order.
            ArrayList arrNoteIDs = new ArrayList();
            NotesDocument objDoc = null;
            try
            {
                // A document listed more than once in the view is recorded only once.
                objDoc = p_objView.GetFirstDocument();
                while (objDoc != null)
                {
                    // GetItemValue returns an array and only its first value is used. An empty
                    // array throws here, the catch logs it, and the IDs gathered so far are
                    // returned.
                    object objStart = ((object[])objDoc.GetItemValue("STARTDATETIME"))[0];
                    // A missing or non-date value becomes MinValue. MinValue never passes the
                    // filter, because no From date is earlier than it.
                    DateTime dtStart = objStart is DateTime ? (DateTime)objStart : DateTime.MinValue;
                    // Example: with From 1 March and To 5 March, only starts on 2, 3 or 4 March
                    // pass, whatever their time of day.
                    if ((!p_bDateFilter || (dtStart.Date > p_dtFrom.Date && dtStart.Date < p_dtTo.Date)) && !arrNoteIDs.Contains(objDoc.NoteID))
                    {
                        arrNoteIDs.Add(objDoc.NoteID);
                    }
                    // Released only after GetNextDocument, which needs it as its argument.
                    NotesDocument objTemp = objDoc;
                    objDoc = p_objView.GetNextDocument(objDoc);
                    ComObject.ReleaseComObject(objTemp);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> getViewNoteIDs() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            // Always returns a list, possibly partial or empty, so callers never get null.
            return arrNoteIDs;
        }

        /// <summary>
        /// The ($Calendar) view, or ($All) where it is missing; the readers keep only their forms.
        /// </summary>
        private NotesView getCalendarView()
        {
            // GetView gives null for a missing view, and only then is ($All) tried. Either one may
            // still be null, which the callers check.
            NotesView objView = _serverDatabase.GetView("($Calendar)");
            return objView != null ? objView : _serverDatabase.GetView("($All)");
        }

        /// <summary>
        /// Converts the appointments and meetings (Form Appointment or Notice) into the Calendar
        /// folder, through addCalendarTableData, which also releases each document.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getCalenderTable(string attachmentPath)
        {
            try
            {
                // The calendar DataTable is rebuilt before any document is read.
                createCalendarTable();
                // Takes the store's default Calendar folder, or creates one under the IPM root
                // when the store has none. The folder stays in m_objDestFolder for
                // getScheduleCalender.
                m_objDestFolder = m_objDestPstStore.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar);
                if (m_objDestFolder == null)
                {
                    m_objDestFolder = createFolders(m_objDestPstStore.IPMRootFolder, "Calendar", (int)rdoDefaultFolders.olFolderCalendar);
                }
                _CalendarView = getCalendarView();
                if (_CalendarView != null)
                {
                    // The filter flag and bounds come from m_ExportFilter, and getViewNoteIDs
                    // compares them with each document's STARTDATETIME.
                    ArrayList objAL = getViewNoteIDs(_CalendarView, m_ExportFilter.CalendarDateFilter, m_ExportFilter.Calendar_CreatedOn_From, m_ExportFilter.Calendar_CreatedOn_To);
                    for (int i = 0; i < objAL.Count; i++)
                    {
                        // Documents are reopened by NoteID, and a null result is skipped.
                        _DocCalendar = _serverDatabase.GetDocumentByID(objAL[i].ToString());
                        if (_DocCalendar != null)
                        {
                            addCalendarTableData(_DocCalendar, attachmentPath);
                        }
                        _DocCalendar = null;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> getCalenderTable() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            // The view is released after the try and catch, so it is freed whether or not the walk
            // failed.
            if (_CalendarView != null) { ComObject.ReleaseComObject(_CalendarView); } _CalendarView = null;
        }

        /// <summary>
        /// Converts the Schedule documents of the same view into the Calendar folder that
        /// getCalenderTable left in m_objDestFolder, through addScheduleCalenderData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getScheduleCalender()
        {
            try
            {
                // Walks the same view with the same date filter as getCalenderTable.
                // addScheduleCalenderData is given no attachment path.
                _CalendarView = getCalendarView();
                if (_CalendarView != null)
                {
                    ArrayList objAL = getViewNoteIDs(_CalendarView, m_ExportFilter.CalendarDateFilter, m_ExportFilter.Calendar_CreatedOn_From, m_ExportFilter.Calendar_CreatedOn_To);
                    for (int i = 0; i < objAL.Count; i++)
                    {
                        _DocCalendar = _serverDatabase.GetDocumentByID(objAL[i].ToString());
                        if (_DocCalendar != null)
                        {
                            addScheduleCalenderData(_DocCalendar);
                        }
                        _DocCalendar = null;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> getScheduleCalender() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            if (_CalendarView != null) { ComObject.ReleaseComObject(_CalendarView); } _CalendarView = null;
        }

        /// <summary>
        /// Converts the to-dos (Form Task) of the ($ToDo) view, or of ($All) where it is missing,
        /// into the Tasks folder, through addToDoTableData, which also releases each document.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getToDoTable(string attachmentPath)
        {
            try
            {
                // The to-do table and the task folders are set up before the view is read.
                createToDoTable();
                createTaskTypeFolders(0, "ToDo", "ToDo");
                _ToDoView = _serverDatabase.GetView("($ToDo)");
                if (_ToDoView == null)
                {
                    _ToDoView = _serverDatabase.GetView("($All)");
                }
                if (_ToDoView != null)
                {
                    ArrayList objAL = getViewNoteIDs(_ToDoView, m_ExportFilter.ToDoDateFilter, m_ExportFilter.ToDo_CreatedOn_From, m_ExportFilter.ToDo_CreatedOn_To);
                    for (int i = 0; i < objAL.Count; i++)
                    {
                        _DocToDo = _serverDatabase.GetDocumentByID(objAL[i].ToString());
                        if (_DocToDo != null)
                        {
                            addToDoTableData(_DocToDo, attachmentPath);
                        }
                        _DocToDo = null;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> getToDoTable() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            if (_ToDoView != null) { ComObject.ReleaseComObject(_ToDoView); } _ToDoView = null;
        }
        #endregion

        #region "create ToDoTable and ContactTable"

        /// <summary>
        /// The schema of ToDoTable, in the order of the values addToDoTableData adds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createToDoTable()
        {
            try
            {
                ToDoTable = new DataTable();
                foreach (string strColumn in new string[] { "Parent_Id", "Folder_Name", "Folder_Path", "Alarms", "AltChair", "AppendEndTime",
                    "AppendStartTime", "ApptUNID", "BlindCopyTo", "Body", "bodyFormat", "Categories", "Chair", "ClientSupportsAltName", "CopyTo",
                    "DefaultMailSaveOptions", "dispDuplicateEntry", "dispReadRepeatDateList", "dispRepeatAdjust", "dispRepeatDateList",
                    "dispRepeatText", "dspAlarmDays", "dspGroupOwnership", "dspGroupOwnership_1", "DspHistory", "dspOptions", "DueDate", "DueDate1",
                    "DueDateTime", "Encrypt", "EndDate", "EnterBlindCopyTo", "EnterCopyTo", "EnterSendTo", "ExcludeFromView", "Form", "From",
                    "Importance", "Importance_1", "InetBlindCopyTo", "InetCopyTo", "InetSendTo", "LanguagePreference", "MailOptions", "NamePreference",
                    "SendTo", "PercentComplete", "Sign", "SMTPKeepNotesItems", "StartDate", "StartDate1", "STARTDATETIME", "Subject", "TaskType",
                    "PercentComplete_1", "Empty", "Attachments", "DisplayStatus", "CompletedDateTime", "DueState" })
                {
                    // Type rules are checked in order. Parent_Id and DueState are int,
                    // PercentComplete names are double, and names starting with Append or ending
                    // in Date, DateTime or DATETIME are DateTime. All others are strings. So
                    // AppendEndTime and CompletedDateTime are DateTime, while DueDate1 and
                    // StartDate1 stay strings because they end in 1.
                    Type objType = typeof(string);
                    if (strColumn == "Parent_Id" || strColumn == "DueState")
                        objType = typeof(int);
                    else if (strColumn.StartsWith("PercentComplete"))
                        objType = typeof(double);
                    else if (strColumn.StartsWith("Append") || strColumn.EndsWith("Date") || strColumn.EndsWith("DateTime") || strColumn.EndsWith("DATETIME"))
                        objType = typeof(DateTime);
                    ToDoTable.Columns.Add(strColumn, objType);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> createToDoTable() :  On " + ex.StackTrace + ex.Message);
            }
        }

        /// <summary>
        /// The schema of ContactTable, in the order of the values addContactTableData adds, named
        /// as createContactItem reads them; PhoneticName, which it also reads, comes last and stays
        /// empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createContactTable()
        {
            try
            {
                // Parent_Id is added first as an int. Every other column is a string except
                // Anniversary and Birthday, which are DateTime.
                ContactTable = new DataTable();
                ContactTable.Columns.Add("Parent_Id", typeof(int));
                foreach (string strColumn in new string[] { "Folder_Name", "ADMD", "AltFullName", "AltFullNameLanguage", "AltFullNameLanguageDisplay_1",
                    "AltFullNameSort", "Anniversary", "AreaCodeFromLoc", "Assistant", "Birthday", "Blogsite", "Briefcase", "BusinessAddress", "C",
                    "Categories", "CellPhoneNumber", "Certificate", "Children", "City", "Comment", "CompanyName", "Country", "Department",
                    "DocumentAccess", "dspAltName", "dspAnniversary", "dspAssistant", "dspBirthday", "dspBlogsite", "dspCategories", "dspCertificate",
                    "dspChildren", "dspCompany", "dspCustom1", "dspCustom2", "dspCustom3", "dspDefaultPhone10", "dspDefaultPhone2", "dspDefaultPhone3",
                    "dspDefaultPhone4", "dspDefaultPhone5", "dspDefaultPhone6", "dspDefaultPhone7", "dspDefaultPhone8", "dspDefaultPhone9",
                    "dspDepartment", "dspEmail1", "dspEmail2", "dspEmail3", "dspEmail4", "dspEmail5", "dspFullName", "dspFullNameAdv", "DisplyJobTitle",
                    "dspLocation", "dspMailDomain", "dspManager", "dspNameDisplayPref", "dspOfficePhone", "dspPublicKey", "dspSametimeLogin",
                    "dspShortName", "dspSpouse", "dspUserCert", "dspWebSite", "dspX509", "email_1", "email_5", "FirstName", "Form", "FullName",
                    "FullNameInput", "HomeAddress", "HomeFaxPhoneNumber", "InternetAddress", "InternetAddress1", "JobTitle", "LastName", "Location",
                    "Logo", "MailAddress", "MailDomain", "MailSystem", "Manager", "MiddleInitial", "MiscPhone1", "MiscPhone2", "MiscPhone3",
                    "NameDisplayPref", "NameHelperInput", "O", "OfficeCity", "OfficeCountry", "OfficeFAXPhoneNumber", "OfficePhoneNumber",
                    "OfficeState", "OfficeStreetAddress", "OfficeZip", "OtherCity", "OtherCountry", "OtherState", "OtherStreetAddress", "OtherZip",
                    "PersPager", "PhoneNumber", "PhoneNumber_10", "PhoneNumber_6", "PhoneNumber_8", "PhoneNumber_9", "Photo", "PhotoURL",
                    "primaryAddress", "primaryPhoneNumber", "PrimaryPick", "PRMD", "PublicKey", "SametimeLogin", "SavedUpdate", "setField",
                    "ShimmerFields", "ShortName", "Spouse", "State", "StreetAddress", "Suffix", "Title", "Type", "UnmappedData",
                    "userCertificateDisplay", "Website", "X121", "X509Issuers", "Zip", "phone_1", "phone_2", "phone_3", "phone_4", "phone_5",
                    "phone_6", "phone_7", "phone_8", "phone_9", "phone_10", "Empty", "OfficePhoneNumber2", "HomePhoneNumber2", "dspPager",
                    "ContactImage", "dspFax", "dspPhone", "dspCellPhone", "MiscLabel1", "MiscLabel2", "MiscLabel3", "AttachmentString",
                    "AltFullNameSortDisplay", "PhoneticName" })
                {
                    ContactTable.Columns.Add(strColumn, (strColumn == "Anniversary" || strColumn == "Birthday") ? typeof(DateTime) : typeof(string));
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> createContactTable() :  On " + ex.StackTrace + ex.Message);
            }
        }
        #endregion

        #region "create Schedule and Task items"

        /// <summary>
        /// Builds one appointment in m_objDestFolder from a Schedule document. AppointmentType "2"
        /// makes an all-day event over StartDate to EndDate, as createCalenderItem does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createScheduleItem(string p_strBody, string p_strSubject, string p_strCategories, DateTime p_dtBegins, DateTime p_dtEnds,
            DateTime p_dtStartDate, DateTime p_dtEndDate, string p_strStartTime, string p_strEndTime, string p_strAppointmentType,
            string p_strLocation, DateTime p_dtStartTime, DateTime p_dtEndTime)
        {
            RDOAppointmentItem objAppt = null;
            RDOItems objDestFolderItems = null;
            try
            {
                objDestFolderItems = m_objDestFolder.Items;
                // The cast expects the folder's default item to be an appointment. Otherwise it
                // throws, and the entry is logged without saving.
                objAppt = (RDOAppointmentItem)objDestFolderItems.Add(m_objDestFolder.DefaultItemType);
                objAppt.Body = p_strBody;
                objAppt.Subject = p_strSubject;
                objAppt.Categories = p_strCategories;
                objAppt.Location = p_strLocation;
                // Begins and Ends are set first and are replaced only for all-day entries.
                objAppt.Start = p_dtBegins;
                objAppt.End = p_dtEnds;
                if (p_strAppointmentType == "2")
                {
                    objAppt.Start = p_dtStartDate;
                    // Example: EndDate 5 March gives an End of 6 March 00:00. MinValue is passed
                    // through unchanged.
                    objAppt.End = p_dtEndDate != DateTime.MinValue ? p_dtEndDate.AddDays(1) : p_dtEndDate;
                    objAppt.AllDayEvent = true;
                }
                // m_iCalenderCnt is shared with createCalenderItem and rises only when Save
                // returns.
                objAppt.Save();
                m_iCalenderCnt++;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> createScheduleItem() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
            finally
            {
                if (objAppt != null)
                    ComObject.ReleaseComObject(objAppt);
                objAppt = null;
                if (objDestFolderItems != null)
                    ComObject.ReleaseComObject(objDestFolderItems);
                objDestFolderItems = null;
            }
        }

        /// <summary>
        /// Builds one task in m_objDestFolder from a ToDoTable row. Notes importance 1, 2, 3 (high,
        /// medium, low) becomes Outlook's 2, 1, 0; a completion date marks the task complete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createTaskItem(DataRow p_objDataRow)
        {
            RDOTaskItem objTask = null;
            RDOItems objDestFolderItems = null;
            try
            {
                objDestFolderItems = m_objDestFolder.Items;
                // The cast expects the folder's default item to be a task. Otherwise it throws
                // into the catch and nothing is counted.
                objTask = (RDOTaskItem)objDestFolderItems.Add(m_objDestFolder.DefaultItemType);
                objTask.Subject = p_objDataRow["Subject"].ToString();
                objTask.Body = p_objDataRow["Body"].ToString();
                objTask.Categories = p_objDataRow["Categories"].ToString();
                // These DateTime casts need the row to hold DateTime values, with MinValue meaning
                // absent. A DBNull throws into the catch and the task is not saved.
                if ((DateTime)p_objDataRow["StartDate"] != DateTime.MinValue)
                {
                    objTask.StartDate = (DateTime)p_objDataRow["StartDate"];
                }
                // The due date is the DueDate item, else DueDateTime.
                if ((DateTime)p_objDataRow["DueDate"] != DateTime.MinValue)
                {
                    objTask.DueDate = (DateTime)p_objDataRow["DueDate"];
                }
                else if ((DateTime)p_objDataRow["DueDateTime"] != DateTime.MinValue)
                {
                    objTask.DueDate = (DateTime)p_objDataRow["DueDateTime"];
                }
                // Only "1" and "3" are mapped. Any other value, including "2", leaves Importance
                // as the new item has it.
                switch (p_objDataRow["Importance"].ToString())
                {
                    case "1":
                        objTask.Importance = 2;
                        break;
                    case "3":
                        objTask.Importance = 0;
                        break;
                }
                // A real completion date marks the task complete, sets status 2 and 100 percent,
                // and copies the date.
                if ((DateTime)p_objDataRow["CompletedDateTime"] != DateTime.MinValue)
                {
                    objTask.Complete = true;
                    objTask.Status = 2;
                    objTask.PercentComplete = 100;
                    objTask.DateCompleted = (DateTime)p_objDataRow["CompletedDateTime"];
                }
                // Attachments are added by value at 1-based positions, as in createCalenderItem.
                string strAttachments = p_objDataRow["Attachments"].ToString();
                if (strAttachments != "")
                {
                    string[] attachmentPaths = getAttachmentPaths(strAttachments);
                    for (int i = 0; i < attachmentPaths.Length; i++)
                    {
                        objTask.Attachments.Add(attachmentPaths[i], rdoAttachmentType.olByValue, i + 1, "");
                    }
                }
                objTask.Save();
                // Counted only after Save succeeds.
                m_iTasksCnt++;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> createTaskItem() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            finally
            {
                if (objTask != null)
                    ComObject.ReleaseComObject(objTask);
                objTask = null;
                if (objDestFolderItems != null)
                    ComObject.ReleaseComObject(objDestFolderItems);
                objDestFolderItems = null;
            }
        }
        #endregion
    }
}
