using System;
using System.Collections;
using System.Data;

using Domino;
using log4net;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace QUARENOR.MailMigration
{
    partial class NsfToPstConversion
    {
        /// <summary>
        /// NoInlining keeps this method as its own frame, so the stack trace logged in the catch
        /// block names it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addScheduleCalenderData(NotesDocument docCalendarDoc)
        {
            // Any exception from the item reads, the DateTime casts or the create call lands in
            // the catch below. The finally block still releases the document, so one bad entry
            // never stops the caller's loop.
            try
            {
                // Only documents whose first Form value is "Schedule" are converted. Any other
                // document is skipped but still released in the finally block.
                if (((object[])docCalendarDoc.GetItemValue("Form"))[0].ToString() == "Schedule")
                {
                    // AppointmentType is never assigned in this method, so createScheduleItem
                    // always receives null for it.
                    string AppointmentType = null, strSubject = null, BODY = null;
                    // calBegins and calEnds are the combined start and end moments, built further
                    // down from the date-time items and the separate time items.
                    DateTime calBegins = new DateTime{},
                        calEnds = new DateTime { };
                    // calStartDate and calEndDate keep StartDate and EndDate exactly as read. They
                    // skip the midnight merge and are passed on unchanged.
                    DateTime calStartDate = new DateTime { },
                        calEndDate = new DateTime { };
                    // These hold the raw STARTDATETIME and EndDateTime values. They stay at
                    // MinValue whenever the item is DBNull.
                    DateTime endDateTime = new DateTime { },
                        startDateTime = new DateTime { };
                    // These stay null unless the matching time item has non-empty text.
                    string strStartTime = null, strEndTime = null;

                    // Only the time-of-day part of these two values is used below. Their date part
                    // never reaches the result.
                    DateTime startTime = new DateTime();
                    DateTime endTime = new DateTime();

                    // Body and Location become null when their first value is not a string. Only
                    // the subject is turned into an empty string.
                    BODY = ((object[])(docCalendarDoc.GetItemValue("Body")))[0] as string;
                    strSubject = ((object[])(docCalendarDoc.GetItemValue("Subject")))[0] as string;
                    if (strSubject == null)
                        strSubject = "";

                    // new DateTime() already equals DateTime.MinValue, so a DBNull value and an
                    // empty one both leave MinValue. A non-empty value that is not a DateTime
                    // fails the cast, and the whole entry is only logged.
                    if (!((object[])docCalendarDoc.GetItemValue("STARTDATETIME"))[0].Equals(System.DBNull.Value))
                    {
                        // Only a value whose text is non-empty reaches the cast. An empty-string
                        // value takes the else branch and leaves MinValue.
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("STARTDATETIME"))[0].ToString()))
                            startDateTime = (DateTime)((object[])docCalendarDoc.GetItemValue("STARTDATETIME"))[0];
                        else
                            startDateTime = DateTime.MinValue;
                    }

                    // EndDateTime follows the same three-way rule as STARTDATETIME. A DBNull value
                    // keeps the default, empty text gives MinValue, and any other value must be a
                    // boxed DateTime.
                    if (!((object[])docCalendarDoc.GetItemValue("EndDateTime"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("EndDateTime"))[0].ToString()))
                            endDateTime = (DateTime)((object[])docCalendarDoc.GetItemValue("EndDateTime"))[0];
                        else
                            endDateTime = DateTime.MinValue;
                    }

                    // StartDate is read the same way. It becomes calStartDate, which does not go
                    // through the time merge below.
                    if (!((object[])docCalendarDoc.GetItemValue("StartDate"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("StartDate"))[0].ToString()))
                            calStartDate = (DateTime)((object[])docCalendarDoc.GetItemValue("StartDate"))[0];
                        else
                            calStartDate = DateTime.MinValue;
                    }

                    // EndDate is read the same way and becomes calEndDate.
                    if (!((object[])docCalendarDoc.GetItemValue("EndDate"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("EndDate"))[0].ToString()))
                            calEndDate = (DateTime)((object[])docCalendarDoc.GetItemValue("EndDate"))[0];
                        else
                            calEndDate = DateTime.MinValue;
                    }

                    // strStartTime keeps the text form for createScheduleItem. startTime stays at
                    // midnight of year 1 when the item is DBNull or empty.
                    if (!((object[])docCalendarDoc.GetItemValue("StartTime"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("StartTime"))[0].ToString()))
                        {
                            // When the value is a DateTime, strStartTime is its ToString text, so
                            // its format follows the current thread culture.
                            strStartTime = ((object[])docCalendarDoc.GetItemValue("StartTime"))[0].ToString();
                            startTime = (DateTime)((object[])docCalendarDoc.GetItemValue("StartTime"))[0];
                        }
                        else
                            strStartTime = null;
                    }

                    // EndTime is handled like StartTime. It feeds both strEndTime, as text, and
                    // endTime, as a DateTime.
                    if (!((object[])docCalendarDoc.GetItemValue("EndTime"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("EndTime"))[0].ToString()))
                        {
                            strEndTime = ((object[])docCalendarDoc.GetItemValue("EndTime"))[0].ToString();
                            endTime = (DateTime)((object[])docCalendarDoc.GetItemValue("EndTime"))[0];
                        }
                        else
                            strEndTime = null;
                    }

                    // A STARTDATETIME whose time is exactly 00:00:00 is taken as a date only, and
                    // the time comes from the StartTime item. With a STARTDATETIME of day D at
                    // 00:00:00 and a StartTime of 09:30:15, calBegins is day D at 09:30:15. Any
                    // other STARTDATETIME is used on its own. Milliseconds are dropped either way.
                    // If StartTime was DBNull or empty, startTime keeps 00:00:00, so the start
                    // stays at midnight. An empty STARTDATETIME puts calBegins on the first day of
                    // year 1.
                    if (startDateTime.Hour == 0 && startDateTime.Minute == 0 && startDateTime.Second == 0)
                    {
                        // Only the date of startDateTime and the time of startTime are combined.
                        // Both parts come from valid DateTime values, so the constructor always
                        // receives values within its ranges.
                        calBegins = new DateTime(startDateTime.Year, startDateTime.Month, startDateTime.Day, startTime.Hour, startTime.Minute, startTime.Second);
                    }
                    else
                    {
                        // The rebuilt value has Kind Unspecified, even when the item's DateTime
                        // was marked Local or Utc.
                        calBegins = new DateTime(startDateTime.Year, startDateTime.Month, startDateTime.Day, startDateTime.Hour, startDateTime.Minute, startDateTime.Second);
                    }

                    // The end follows the same rule: a midnight EndDateTime takes its time of day
                    // from the EndTime item.
                    if (endDateTime.Hour == 0 && endDateTime.Minute == 0 && endDateTime.Second == 0)
                    {
                        // With an EndDateTime of day D at 00:00:00 and an EndTime of 17:00:00,
                        // calEnds is day D at 17:00:00. Nothing here checks that calEnds falls
                        // after calBegins.
                        calEnds = new DateTime(endDateTime.Year, endDateTime.Month, endDateTime.Day, endTime.Hour, endTime.Minute, endTime.Second);
                    }
                    else
                    {
                        // A non-midnight EndDateTime is copied to second precision, and its Kind
                        // becomes Unspecified.
                        calEnds = new DateTime(endDateTime.Year, endDateTime.Month, endDateTime.Day, endDateTime.Hour, endDateTime.Minute, endDateTime.Second);
                    }

                    // strCategories starts as null so that the first append works: null + "Work" +
                    // "," gives "Work,".
                    string strCategories = null;
                    string tempCategory = null;
                    string arrCategory = null;
                    int iLoop;

                    // Joins the string values of Category with commas and skips null and empty
                    // ones, so ["Work", "", "Home"] gives "Work,Home". When the first value is not
                    // a string, the else branch leaves strCategories null rather than empty.
                    if (((object[])(docCalendarDoc.GetItemValue("Category"))).Length > 0)
                    {
                        // Only the type of the first value picks the branch. If the first value is
                        // a string, later non-string values are skipped. If it is not, no value is
                        // joined at all.
                        arrCategory = ((object[])docCalendarDoc.GetItemValue("Category"))[0] as string;
                        if (arrCategory != null)
                        {
                            // The Category item is looked up again on every pass, both for the
                            // loop bound and for each element.
                            for (iLoop = 0; iLoop < ((object[])docCalendarDoc.GetItemValue("Category")).Length; iLoop++)
                            {
                                tempCategory = ((object[])docCalendarDoc.GetItemValue("Category"))[iLoop] as string;
                                if (tempCategory != null)
                                {
                                    if (tempCategory != "")
                                    {
                                        // Each kept value is appended with a trailing comma. The
                                        // comma after the last one is trimmed below.
                                        strCategories = strCategories + tempCategory + ",";
                                    }
                                }
                            }
                            if (strCategories != null && strCategories != "")
                            {
                                // Drops the trailing comma. The check above guarantees there is at
                                // least one character to remove.
                                strCategories = strCategories.Remove(strCategories.Length - 1);
                            }
                            else
                            {
                                // This branch is reached when every value was null or empty, as in
                                // ["", ""], and the result is "".
                                strCategories = "";
                            }
                        }
                        else
                        {
                            // This reads again the same first value that just failed the as string
                            // test, so strCategories is always null here.
                            strCategories = ((object[])docCalendarDoc.GetItemValue("Category"))[0] as string;
                        }
                    }
                    else
                    {
                        // An empty Category array gives "".
                        strCategories = "";
                    }

                    // calLocation is passed to createScheduleItem as read, null included.
                    string calLocation = ((object[])docCalendarDoc.GetItemValue("Location"))[0] as string;

                    // Encrypted entries are not converted; they are only counted in
                    // m_iEncryptedCalendar.
                    if (!docCalendarDoc.IsEncrypted)
                    {
                        // Both forms of each time are passed: the text in strStartTime and
                        // strEndTime, and the DateTime values. The merged calBegins and calEnds
                        // travel next to the unmerged calStartDate and calEndDate.
                        createScheduleItem(BODY, strSubject, strCategories, calBegins, calEnds, calStartDate, calEndDate, strStartTime, strEndTime, AppointmentType, calLocation, startTime, endTime);
                    }
                    else
                    {
                        // The counter is an instance field, so it adds up across every calendar
                        // document this object converts. Only Schedule-form documents can raise
                        // it.
                        m_iEncryptedCalendar = m_iEncryptedCalendar + 1;
                    }
                }
            }
            catch (Exception e)
            {
                // The header line names the file being converted, so the two lines after it can be
                // traced to that file in the log.
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPSTConversion class -> addScheduleCalenderData() : " + e.Message);
                m_objLogFile.Error("Stack Strace :: " + e.StackTrace);
            }
            finally
            {
                // The COM wrapper is released on every path, success or failure, so the caller
                // must not use the document after this call. Setting the parameter to null changes
                // only this method's copy of the reference.
                if (docCalendarDoc != null)
                    ComObject.ReleaseComObject(docCalendarDoc);
                docCalendarDoc = null;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void insertTodoData(NotesView toDoView, NotesDocument docTodoDoc, string attachmentPath)
        {
            // The count includes the starting document itself. A start document followed by two
            // more gives 3.
            int iUnidCount = 0;
            try
            {
                // Walks the view from docTodoDoc until GetNextDocument returns null. An exception
                // ends the walk and is only logged.
                while (docTodoDoc != null)
                {
                    iUnidCount = iUnidCount + 1;
                    // The view is asked for the document after the current one, and the returned
                    // reference replaces the current one.
                    docTodoDoc = toDoView.GetNextDocument(docTodoDoc);
                }
            }
            catch (Exception e)
            {
                // This log line puts the stack trace before the message and has no file header,
                // unlike the add methods.
                m_objLogFile.Error("NsfToPstConversion class : insertTodoData() :  On " + e.StackTrace + e.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addToDoTableData(NotesDocument docTodoDoc, string attachmentPath)
        {
            try
            {
                // Only documents with Form "Task" become rows. Any other document is released
                // without a row being added.
                if (((object[])(docTodoDoc.GetItemValue("Form")))[0].ToString() == "Task")
                {
                    string subject = "ToDo";

                    docTodoDoc.GetFirstItem("Body");
                    // body stays empty and fills the column after bodyText. The Body content
                    // itself travels in bodyText.
                    string body = "";
                    // Takes the first Body value as text. A null first value throws, and the task
                    // is only logged.
                    string bodyText = ((object[])(docTodoDoc.GetItemValue("Body")))[0].ToString();

                    string strcategory;
                    string category;

                    // Each of these strings holds the first value of the item with the same name,
                    // or null when that value is not a string. DueDate and StartDate are the
                    // exceptions noted below.
                    string Alarms, AltChair, ApptUNID, BlindCopyTo, Categories, Chair, ClientSupportsAltName, CopyTo,
                        DefaultMailSaveOptions, dispDuplicateEntry, dispReadRepeatDateList, dispRepeatAdjust,
                        dispRepeatDateList, dispRepeatText, dspAlarmDays, dspGroupOwnership, dspGroupOwnership_1, DspHistory,
                        dspOptions, DueDate, Encrypt, EnterBlindCopyTo, EnterCopyTo, EnterSendTo, ExcludeFromView,
                        Form, From, InetBlindCopyTo, InetCopyTo, InetSendTo, LanguagePreference, MailOptions, NamePreference,
                        SendTo, Sign, SMTPKeepNotesItems, StartDate, Subject, TaskType, Importance, Importance_1, DisplayStatus;
                    double percentComplete;

                    // Every lookup indexes [0], so an empty value array throws here and sends the
                    // whole task to the catch block.
                    Alarms = ((object[])(docTodoDoc.GetItemValue("Alarms")))[0] as string;
                    AltChair = ((object[])(docTodoDoc.GetItemValue("AltChair")))[0] as string;
                    ApptUNID = ((object[])(docTodoDoc.GetItemValue("ApptUNID")))[0] as string;
                    BlindCopyTo = ((object[])(docTodoDoc.GetItemValue("BlindCopyTo")))[0] as string;

                    // Categories starts as null so that the first append builds, for example,
                    // "Holiday,".
                    Categories = null;
                    if (((object[])(docTodoDoc.GetItemValue("Categories"))).Length > 0)
                    {
                        // As in the calendar path, the type of the first value alone decides
                        // whether the values are joined.
                        strcategory = ((object[])docTodoDoc.GetItemValue("Categories"))[0] as string;
                        category = null;
                        if (strcategory != null)
                        {
                            for (int iLoop = 0; iLoop < ((object[])docTodoDoc.GetItemValue("Categories")).Length; iLoop++)
                            {
                                category = ((object[])docTodoDoc.GetItemValue("Categories"))[iLoop] as string;
                                if (category != null)
                                {
                                    if (category != "")
                                    {
                                        // Known short codes are spelled out, and any other value
                                        // is kept as written. Categories ["H", "PC", "Work"] give
                                        // "Holiday,Phone Calls,Work".
                                        switch (category)
                                        {
                                            // The match is case-sensitive, so "h" is kept as "h".
                                            // Only exact upper-case codes are expanded.
                                            case "H":
                                                category = "Holiday";
                                                break;
                                            case "V":
                                                category = "Vacation";
                                                break;
                                            case "P":
                                                category = "Projects";
                                                break;
                                            case "C":
                                                category = "Clients";
                                                break;
                                            case "PC":
                                                category = "Phone Calls";
                                                break;
                                            case "T":
                                                category = "Travel";
                                                break;
                                        }
                                        // The expanded or original name is appended with a
                                        // trailing comma, which is trimmed after the loop.
                                        Categories = Categories + category + ",";
                                    }
                                }
                            }
                            if (Categories != null && Categories != "")
                            {
                                // Trims the trailing comma, so "Holiday,Phone Calls,Work," becomes
                                // "Holiday,Phone Calls,Work".
                                Categories = Categories.Remove(Categories.Length - 1);
                            }
                            else
                            {
                                // This branch is reached when every value was null or empty, and
                                // the result is "".
                                Categories = "";
                            }
                        }
                        else
                        {
                            // The first value already failed the as string test, so Categories is
                            // always null here.
                            Categories = ((object[])docTodoDoc.GetItemValue("Categories"))[0] as string;
                        }
                    }
                    else
                    {
                        // An empty Categories array gives "".
                        Categories = "";
                    }
                    Chair = ((object[])(docTodoDoc.GetItemValue("Chair")))[0] as string;
                    ClientSupportsAltName = ((object[])(docTodoDoc.GetItemValue("ClientSupportsAltName")))[0] as string;
                    CopyTo = ((object[])(docTodoDoc.GetItemValue("CopyTo")))[0] as string;
                    DefaultMailSaveOptions = ((object[])(docTodoDoc.GetItemValue("DefaultMailSaveOptions")))[0] as string;
                    dispDuplicateEntry = ((object[])(docTodoDoc.GetItemValue("dispDuplicateEntry")))[0] as string;
                    dispReadRepeatDateList = ((object[])(docTodoDoc.GetItemValue("dispReadRepeatDateList")))[0] as string;
                    dispRepeatAdjust = ((object[])(docTodoDoc.GetItemValue("dispRepeatAdjust")))[0] as string;
                    dispRepeatDateList = ((object[])(docTodoDoc.GetItemValue("dispRepeatDateList")))[0] as string;
                    dispRepeatText = ((object[])(docTodoDoc.GetItemValue("dispRepeatText")))[0] as string;
                    dspAlarmDays = ((object[])(docTodoDoc.GetItemValue("dspAlarmDays")))[0] as string;
                    dspGroupOwnership = ((object[])(docTodoDoc.GetItemValue("dspGroupOwnership")))[0] as string;
                    dspGroupOwnership_1 = ((object[])(docTodoDoc.GetItemValue("dspGroupOwnership_1")))[0] as string;
                    DspHistory = ((object[])(docTodoDoc.GetItemValue("DspHistory")))[0] as string;
                    dspOptions = ((object[])(docTodoDoc.GetItemValue("dspOptions")))[0] as string;
                    // The DueDate string comes from the item "DueDate1". The item named "DueDate"
                    // is read separately into DueDateEx below. StartDate and StartDateEx split the
                    // same way, from "StartDate1" and "StartDate".
                    DueDate = ((object[])(docTodoDoc.GetItemValue("DueDate1")))[0] as string;
                    object DueDate_1 = ((object[])(docTodoDoc.GetItemValue("DueDate_1")))[0];
                    Encrypt = ((object[])(docTodoDoc.GetItemValue("Encrypt")))[0] as string;
                    EnterBlindCopyTo = ((object[])(docTodoDoc.GetItemValue("EnterBlindCopyTo")))[0] as string;
                    EnterCopyTo = ((object[])(docTodoDoc.GetItemValue("EnterCopyTo")))[0] as string;
                    EnterSendTo = ((object[])(docTodoDoc.GetItemValue("EnterSendTo")))[0] as string;
                    ExcludeFromView = ((object[])(docTodoDoc.GetItemValue("ExcludeFromView")))[0] as string;
                    // Form is read again as a string. It holds the value that passed the Task
                    // check above.
                    Form = ((object[])(docTodoDoc.GetItemValue("Form")))[0] as string;
                    From = ((object[])(docTodoDoc.GetItemValue("From")))[0] as string;
                    InetBlindCopyTo = ((object[])(docTodoDoc.GetItemValue("InetBlindCopyTo")))[0] as string;
                    InetCopyTo = ((object[])(docTodoDoc.GetItemValue("InetCopyTo")))[0] as string;
                    InetSendTo = ((object[])(docTodoDoc.GetItemValue("InetSendTo")))[0] as string;
                    LanguagePreference = ((object[])(docTodoDoc.GetItemValue("LanguagePreference")))[0] as string;
                    MailOptions = ((object[])(docTodoDoc.GetItemValue("MailOptions")))[0] as string;
                    NamePreference = ((object[])(docTodoDoc.GetItemValue("NamePreference")))[0] as string;
                    SendTo = ((object[])(docTodoDoc.GetItemValue("SendTo")))[0] as string;
                    Sign = ((object[])(docTodoDoc.GetItemValue("Sign")))[0] as string;
                    SMTPKeepNotesItems = ((object[])(docTodoDoc.GetItemValue("SMTPKeepNotesItems")))[0] as string;
                    StartDate = ((object[])(docTodoDoc.GetItemValue("StartDate1")))[0] as string;
                    object StartDate_1 = ((object[])(docTodoDoc.GetItemValue("StartDate_1")))[0];
                    Subject = ((object[])(docTodoDoc.GetItemValue("Subject")))[0] as string;
                    TaskType = ((object[])(docTodoDoc.GetItemValue("TaskType")))[0] as string;
                    // percentComplete is not read from the document. It stays Double.MinValue, the
                    // most negative double, not zero.
                    percentComplete = Double.MinValue;
                    // Importance and Importance_1 go into adjacent columns, right after From.
                    Importance = ((object[])(docTodoDoc.GetItemValue("Importance")))[0] as string;
                    Importance_1 = ((object[])(docTodoDoc.GetItemValue("Importance_1")))[0] as string;
                    DisplayStatus = ((object[])(docTodoDoc.GetItemValue("DisplayStatus")))[0] as string;

                    int DueDateFlow = 0;
                    // DueDateFlow stays 0 when DueState is null or empty. Otherwise
                    // Convert.ToInt32 rounds a fractional number to the nearest integer, and a tie
                    // goes to the even one: 2.5 gives 2 and 3.5 gives 4. Non-numeric text throws,
                    // which sends the whole task to the catch block.
                    if ((((object[])(docTodoDoc.GetItemValue("DueState")))[0] != null) && (((object[])(docTodoDoc.GetItemValue("DueState")))[0].ToString() != ""))
                    {
                        // The conversion runs only when DueState has text. A null or empty
                        // DueState leaves DueDateFlow at 0.
                        DueDateFlow = System.Convert.ToInt32(((object[])(docTodoDoc.GetItemValue("DueState")))[0]);
                    }
                    
                    // Each DateTime below starts at MinValue. DBNull and empty text both leave
                    // MinValue, and only a boxed DateTime value is kept.
                    DateTime DueDateTimeEx = DateTime.MinValue;
                    if (!((object[])docTodoDoc.GetItemValue("DueDateTime"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docTodoDoc.GetItemValue("DueDateTime"))[0].ToString()))
                            DueDateTimeEx = (DateTime)((object[])docTodoDoc.GetItemValue("DueDateTime"))[0];
                        else
                            if (((object[])docTodoDoc.GetItemValue("DueDateTime"))[0].ToString() == null)
                                DueDateTimeEx = DateTime.MinValue;
                            else
                                DueDateTimeEx = DateTime.MinValue;
                    }
                    
                    // DueDateEx comes from the item DueDate, while the string DueDate came from
                    // DueDate1. Both go into the row side by side.
                    DateTime DueDateEx = DateTime.MinValue;
                    if (!((object[])docTodoDoc.GetItemValue("DueDate"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docTodoDoc.GetItemValue("DueDate"))[0].ToString()))
                            DueDateEx = (DateTime)((object[])docTodoDoc.GetItemValue("DueDate"))[0];
                        else
                            if (((object[])docTodoDoc.GetItemValue("DueDate"))[0].ToString() == null)
                                DueDateEx = DateTime.MinValue;
                            else
                                DueDateEx = DateTime.MinValue;
                    }

                    // AppendEndTime and AppendStartTime fill the columns right after AltChair, end
                    // before start.
                    DateTime AppendEndTime = DateTime.MinValue;
                    if (!((object[])docTodoDoc.GetItemValue("AppendEndTime"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docTodoDoc.GetItemValue("AppendEndTime"))[0].ToString()))
                            AppendEndTime = (DateTime)((object[])docTodoDoc.GetItemValue("AppendEndTime"))[0];
                        else
                            if (((object[])docTodoDoc.GetItemValue("AppendEndTime"))[0].ToString() == null)
                                AppendEndTime = DateTime.MinValue;
                            else
                                AppendEndTime = DateTime.MinValue;
                    }
                    
                    // EndDateEx is read from the EndDate item with the same MinValue rule.
                    DateTime EndDateEx = DateTime.MinValue;
                    if (!((object[])docTodoDoc.GetItemValue("EndDate"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docTodoDoc.GetItemValue("EndDate"))[0].ToString()))
                            EndDateEx = (DateTime)((object[])docTodoDoc.GetItemValue("EndDate"))[0];
                        else
                            if (((object[])docTodoDoc.GetItemValue("EndDate"))[0].ToString() == null)
                                EndDateEx = DateTime.MinValue;
                            else
                                EndDateEx = DateTime.MinValue;
                    }
                    
                    DateTime AppendStartTime = DateTime.MinValue;
                    if (!((object[])docTodoDoc.GetItemValue("AppendStartTime"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docTodoDoc.GetItemValue("AppendStartTime"))[0].ToString()))
                            AppendStartTime = (DateTime)((object[])docTodoDoc.GetItemValue("AppendStartTime"))[0];
                        else
                            if (((object[])docTodoDoc.GetItemValue("AppendStartTime"))[0].ToString() == null)
                                AppendStartTime = DateTime.MinValue;
                            else
                                AppendStartTime = DateTime.MinValue;
                    }

                    // STARTDATETIMEEx is stored as read. Unlike the calendar path, no time of day
                    // is merged in from another item.
                    DateTime STARTDATETIMEEx = DateTime.MinValue;
                    if (!((object[])docTodoDoc.GetItemValue("STARTDATETIME"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docTodoDoc.GetItemValue("STARTDATETIME"))[0].ToString()))
                            STARTDATETIMEEx = (DateTime)((object[])docTodoDoc.GetItemValue("STARTDATETIME"))[0];
                        else
                            if (((object[])docTodoDoc.GetItemValue("STARTDATETIME"))[0].ToString() == null)
                                STARTDATETIMEEx = DateTime.MinValue;
                            else
                                STARTDATETIMEEx = DateTime.MinValue;
                    }

                    // StartDateEx is read from the StartDate item, while the string StartDate came
                    // from StartDate1.
                    DateTime StartDateEx = DateTime.MinValue;
                    if (!((object[])docTodoDoc.GetItemValue("StartDate"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docTodoDoc.GetItemValue("StartDate"))[0].ToString()))
                            StartDateEx = (DateTime)((object[])docTodoDoc.GetItemValue("StartDate"))[0];
                        else
                            if (((object[])docTodoDoc.GetItemValue("StartDate"))[0].ToString() == null)
                                StartDateEx = DateTime.MinValue;
                            else
                                StartDateEx = DateTime.MinValue;
                    }

                    // CompletedDateEx is read from COMPLETEDDATETIME. It stays MinValue when that
                    // item is DBNull or empty.
                    DateTime CompletedDateEx = DateTime.MinValue;
                    if (!((object[])docTodoDoc.GetItemValue("COMPLETEDDATETIME"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docTodoDoc.GetItemValue("COMPLETEDDATETIME"))[0].ToString()))
                            CompletedDateEx = (DateTime)((object[])docTodoDoc.GetItemValue("COMPLETEDDATETIME"))[0];
                        else
                            if (((object[])docTodoDoc.GetItemValue("COMPLETEDDATETIME"))[0].ToString() == null)
                                CompletedDateEx = DateTime.MinValue;
                            else
                                CompletedDateEx = DateTime.MinValue;
                    }

                    string attachmenthref = null;
                    // attachmenthref stays null when the document has no $File item.
                    if (docTodoDoc.HasItem("$File"))
                    {
                        attachmenthref = getAttachment(docTodoDoc, subject, attachmentPath);
                    }

                    ToDoTable.Rows.Add(
                     0, subject, subject, Alarms, AltChair, AppendEndTime, AppendStartTime, ApptUNID,
                     BlindCopyTo, bodyText, body, Categories, Chair, ClientSupportsAltName, CopyTo, DefaultMailSaveOptions,
                     dispDuplicateEntry, dispReadRepeatDateList, dispRepeatAdjust, dispRepeatDateList, dispRepeatText,
                     dspAlarmDays, dspGroupOwnership, dspGroupOwnership_1, DspHistory, dspOptions, DueDateEx, DueDate,
                     DueDateTimeEx, Encrypt, EndDateEx, EnterBlindCopyTo, EnterCopyTo, EnterSendTo, ExcludeFromView, Form,
                     From, Importance, Importance_1, InetBlindCopyTo, InetCopyTo, InetSendTo, LanguagePreference, MailOptions,
                     NamePreference, SendTo, percentComplete, Sign, SMTPKeepNotesItems, StartDateEx, StartDate, STARTDATETIMEEx,
                     Subject, TaskType, percentComplete, "False", attachmenthref, DisplayStatus, CompletedDateEx, DueDateFlow
                    );
                    // Rows[0] is the row just added only while the table was empty before the Add.
                    // The Remove below keeps it empty on the normal path.
                    DataRow tempRow = ToDoTable.Rows[0];
                    if (tempRow != null)
                    {
                        // A task is created only when its ApptUNID is not yet in
                        // m_objListOfToDoUNID. An empty ApptUNID is never added, so every task
                        // with an empty id is created.
                        if (!m_objListOfToDoUNID.Contains(ApptUNID))
                        {
                            // createTaskItem runs before the id is recorded. If it throws, control
                            // jumps to the catch block, so a later document with the same ApptUNID
                            // is still attempted.
                            createTaskItem(tempRow);
                            // This test lets a null ApptUNID through to Add, unlike an empty one.
                            if (ApptUNID != "")
                            {
                                m_objListOfToDoUNID.Add(ApptUNID);
                            }
                        }
                        // The row is removed whether or not a task was created, duplicates
                        // included.
                        ToDoTable.Rows.Remove(tempRow);
                    }
                }
            }
            catch (Exception e)
            {
                // Same three-line log pattern as the calendar path: the file header, then the
                // message, then the stack trace.
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> addToDoTableData() : " + e.Message);
                m_objLogFile.Error("Stack Strace ::" + e.StackTrace);
            }
            finally
            {
                // Released on every path, so the caller's reference is not usable once this
                // returns.
                if (docTodoDoc != null)
                    ComObject.ReleaseComObject(docTodoDoc);
                docTodoDoc = null;
            }
        }

        /// <summary>
        /// Turns one Notes document into a journal item through createJournalItem, then releases
        /// the document.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addJournalTableData(NotesDocument docJournal)
        {
            try
            {
                // Unlike the schedule and task paths, no Form check is made here, so every
                // document passed in becomes a journal item.
                string journalForm = ((object[])(docJournal.GetItemValue("Form")))[0] as string;
                // Unlike the calendar path, a non-string subject stays null here and is not
                // replaced with "".
                string subject = ((object[])(docJournal.GetItemValue("Subject")))[0] as string;
                string body = ((object[])(docJournal.GetItemValue("Body")))[0] as string;
                // Both values start at DateTime.MinValue.
                DateTime dateCreated = new DateTime();
                DateTime timeOfEntry = new DateTime();

                // DBNull and empty values both leave DateTime.MinValue, because new DateTime()
                // equals it.
                if (!((object[])docJournal.GetItemValue("DiaryDate"))[0].Equals(System.DBNull.Value))
                {
                    // The cast needs a boxed DateTime. A DiaryDate stored as text throws, and no
                    // journal item is made for that document.
                    if (!string.IsNullOrEmpty(((object[])docJournal.GetItemValue("DiaryDate"))[0].ToString()))
                        dateCreated = (DateTime)((object[])docJournal.GetItemValue("DiaryDate"))[0];
                    else
                        if (((object[])docJournal.GetItemValue("DiaryDate"))[0].ToString() == null)
                            dateCreated = DateTime.MinValue;
                        else
                            dateCreated = DateTime.MinValue;
                }
                // TimeCreated follows the same rule and feeds timeOfEntry.
                if (!((object[])docJournal.GetItemValue("TimeCreated"))[0].Equals(System.DBNull.Value))
                {
                    if (!string.IsNullOrEmpty(((object[])docJournal.GetItemValue("TimeCreated"))[0].ToString()))
                        timeOfEntry = (DateTime)((object[])docJournal.GetItemValue("TimeCreated"))[0];
                    else
                        if (((object[])docJournal.GetItemValue("TimeCreated"))[0].ToString() == null)
                            timeOfEntry = DateTime.MinValue;
                        else
                            timeOfEntry = DateTime.MinValue;
                }
                // strCategories starts as null so that the first append builds, for example,
                // "Ideas,".
                string strCategories = null;
                string tempCategory = null;
                string arrCategory = null;
                // Uses the same comma join as the calendar categories, without expanding short
                // codes.
                if (((object[])(docJournal.GetItemValue("Categories"))).Length > 0)
                {
                    // Only the type of the first value decides whether any value is joined.
                    arrCategory = ((object[])docJournal.GetItemValue("Categories"))[0] as string;
                    if (arrCategory != null)
                    {
                        for (int iLoop = 0; iLoop < ((object[])docJournal.GetItemValue("Categories")).Length; iLoop++)
                        {
                            tempCategory = ((object[])docJournal.GetItemValue("Categories"))[iLoop] as string;
                            if (tempCategory != null)
                            {
                                if (tempCategory != "")
                                {
                                    strCategories = strCategories + tempCategory + ",";
                                }
                            }
                        }
                        // Trims the trailing comma: ["Ideas", "Notes"] builds "Ideas,Notes," and
                        // ends as "Ideas,Notes".
                        if (strCategories != null && strCategories != "")
                        {
                            strCategories = strCategories.Remove(strCategories.Length - 1);
                        }
                        else
                        {
                            strCategories = "";
                        }
                    }
                    else
                    {
                        // The first value already failed the as string test, so strCategories is
                        // always null here.
                        strCategories = ((object[])docJournal.GetItemValue("Categories"))[0] as string;
                    }
                }
                else
                {
                    // An empty Categories array gives "".
                    strCategories = "";
                }
                // timeOfEntry, from TimeCreated, is passed before dateCreated, from DiaryDate.
                createJournalItem(subject, body, timeOfEntry, dateCreated, strCategories);
            }
            catch (Exception e)
            {
                // The header names the file being converted, so the message and stack trace after
                // it can be traced to that file.
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> addJournalTableData() : " + e.Message);
                m_objLogFile.Error("Stack Strace ::" + e.StackTrace);  
            }
            finally
            {
                // Released whether or not the journal item was created, so the caller must not use
                // the document afterwards.
                if (docJournal != null)
                    ComObject.ReleaseComObject(docJournal);
                docJournal = null;
            }
        }
     }
 }
