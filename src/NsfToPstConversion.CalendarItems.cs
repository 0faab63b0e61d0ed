/*
 * Turns DataRow records of calendar entries into appointment items in the folder m_objDestFolder,
 * using Redemption RDO objects. createCalenderItem builds one appointment per row. It copies the
 * text, people, sensitivity, busy, reminder and attachment fields, then either sets a single start
 * and end or, for repeating rows, fills a recurrence pattern. That pattern's start, duration and
 * end come from several date columns, and its shape comes from the per-unit helpers.
 * setCustomReccurrance splits a comma-separated date list and calls createCustomAppointment once
 * per date, each call saving a separate non-recurring copy of the row on that day. On success each
 * row adds its non-empty ApptUNID to m_objListOfAppt and adds one to m_iCalenderCnt, and the two
 * item-building methods release the COM objects they created in finally blocks.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Collections;

using System.Configuration;

using System.DirectoryServices;



namespace QUARENOR.MailMigration
{
    internal partial class NsfToPstConversion
    {
        /// <summary>
        /// Builds and saves one appointment from p_objDataRow; str_dispRepeatDateList is only
        /// passed on to the daily, weekly and monthly recurrence helpers. NoInlining keeps the
        /// method as its own stack frame, so the StackTrace text logged by its catch blocks names
        /// it. A failure anywhere in the main try is logged with the row's subject and dates, and
        /// the item is not saved.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void createCalenderItem(DataRow p_objDataRow, String str_dispRepeatDateList)
        {

            // Set only when RepeatUnit is one of the six codes that have a helper below; otherwise
            // the recurrence start, shape and end steps are all skipped.
            bool blnRecurrance = false;
            // Holds the Repeats value first, where "1" means the row repeats, and is later
            // overwritten with RepeatUnit, so the helper switch tests the unit code rather than
            // the Repeats flag.
            string strRecurrance = "";
            // Defaults to "0" so a null AppointmentType never takes the all-day branch; only "2"
            // is acted on.
            string appointmentType = "0";

            Redemption.RDOAppointmentItem objAppt = null;
            Redemption.RDORecurrencePattern objRecurPattern = null;
            Redemption.RDOItems objDestFolderItems = null;

            int iDuration = 0;

            // These four unboxing casts run before the try, so a DBNull or non-DateTime value in
            // StartTime, EndTime, STARTDATETIME or EndDateTime throws InvalidCastException to the
            // caller instead of being logged here. StartTime and EndTime supply clock times;
            // STARTDATETIME and EndDateTime supply calendar days and, for repeating rows, fallback
            // clock times.
            DateTime meetingStart = (DateTime)p_objDataRow["StartTime"];
            DateTime meetingEnd = (DateTime)p_objDataRow["EndTime"];
			
            DateTime recurrStart = (DateTime)p_objDataRow["STARTDATETIME"];
            DateTime recurrEnd = (DateTime)p_objDataRow["EndDateTime"];

            try
            {

                // Adds an item of the folder's default type; if that item is not an appointment,
                // the cast throws into the outer catch and the row is only logged.
                objDestFolderItems = m_objDestFolder.Items;
                objAppt = (Redemption.RDOAppointmentItem)(objDestFolderItems.Add(m_objDestFolder.DefaultItemType));

                //Copy messagebody to calendar item body field
                if (p_objDataRow["Body"] != DBNull.Value)
                {
                    // Each optional text column follows the same rule: a DBNull leaves the item's
                    // property untouched and writes a debug line, and any other value is copied
                    // through ToString.
                    objAppt.Body = p_objDataRow["Body"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("Body field is null.");
                }
                //Copy subject to calendar item subject field
                if (p_objDataRow["Subject"] != DBNull.Value)
                {
                    objAppt.Subject = p_objDataRow["Subject"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("Subject field is null.");
                }

                p_objDataRow["Categories"].ToString();
                if (p_objDataRow["Categories"] != DBNull.Value)
                {
                    // Categories is the one text column whose null case writes no debug line.
                    objAppt.Categories = p_objDataRow["Categories"].ToString();

                }

                if (p_objDataRow["From"] != DBNull.Value)
                {
                    objAppt.SenderName = p_objDataRow["From"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("From field is null.");
                }

                if (p_objDataRow["SendTo"] != DBNull.Value)
                {
                    objAppt.To = p_objDataRow["SendTo"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("SendTo field is null.");
                }

                if (p_objDataRow["Location"] != DBNull.Value)
                {
                    objAppt.Location = p_objDataRow["Location"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("Location field is null.");
                }

                if (p_objDataRow["Resources"] != DBNull.Value)
                {
                    objAppt.Resources = p_objDataRow["Resources"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("Resources field is null.");
                }


                /******** Set Private and Chair fields *********/


                try
                {

                    // DBNull.ToString() returns an empty string, so a null PublicAccess also fails
                    // the "1" test and marks the item private; only an explicit "1" leaves the
                    // default sensitivity.
                    if (p_objDataRow["PublicAccess"].ToString() != "1")
                    {
                        objAppt.Sensitivity = 2; //private
                    }

                    // A null Chair likewise reads as empty and adds no organizer.
                    if (p_objDataRow["Chair"].ToString() != "")
                    {
                        string strChair = p_objDataRow["Chair"].ToString();
                        // Keeps only the text before the first '/' and strips "CN=", so
                        // "CN=Name/OU=Unit/O=Org" becomes "Name"; a value with no '/' is used
                        // whole.
                        String[] strChairParts = strChair.Split('/');
                        String srtChairName = strChairParts[0];
                        srtChairName = srtChairName.Replace("CN=", "");
                        Redemption.RDORecipient objChairRecipient;

                        // Adds the chair as an originator-type recipient with address type "SMTP"
                        // and an empty address.
                        objChairRecipient = objAppt.Recipients.AddEx(srtChairName, "", "SMTP", Redemption.rdoMailRecipientType.olOriginator);
                        // Reaches the new recipient again through its Index in the item's
                        // Recipients collection and sets that property to 3 on it.
                        objAppt.Recipients[objChairRecipient.Index].set_Fields(0x5FFD0003, 3); //0x5FFD0003 is PR_RECIPIENT_FLAGS
                    }

                }
                catch (Exception ex)
                {
                    // Errors in the sensitivity or chair step are logged and conversion carries
                    // on, so the item can still be saved without a private flag or an organizer.
                    m_objLogFile.Error("NsfToPstConversion class -> createCalenderItem()[Private and Chair fields] : " + ex.Message);
                    m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                }

                /********** Repeats field *************/
                strRecurrance = "";
                // Only the exact string "1" counts as repeating; a null, empty or any other
                // Repeats value takes the single-occurrence branch below.
                if (p_objDataRow["Repeats"] != DBNull.Value)
                {
                    strRecurrance = p_objDataRow["Repeats"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("Repeats field is null.");
                }

                //If appt is not repeated.
                if (strRecurrance != "1")
                {
                    // Combines STARTDATETIME's day with StartTime's clock time, and EndDateTime's
                    // day with EndTime's clock. For example, STARTDATETIME at midnight and
                    // StartTime at 09:30:00 give a start at 09:30:00 on STARTDATETIME's day.
                    // Milliseconds are dropped.
                    DateTime startDateTime = new DateTime(recurrStart.Year, recurrStart.Month, recurrStart.Day, meetingStart.Hour, meetingStart.Minute, meetingStart.Second);
                    DateTime endDateTime = new DateTime(recurrEnd.Year, recurrEnd.Month, recurrEnd.Day, meetingEnd.Hour, meetingEnd.Minute, meetingEnd.Second);

                    // The raw STARTDATETIME is used only when its day, month and year all differ
                    // from StartTime's; if any one of them matches, the combined value above is
                    // used.
                    if (recurrStart.Day != meetingStart.Day && recurrStart.Month != meetingStart.Month && recurrStart.Year != meetingStart.Year)
                    {
                        objAppt.Start = recurrStart;
                    }
                    else
                    {
                        objAppt.Start = startDateTime;
                    }

                    // Same rule for the end: the raw EndDateTime is used only when its day, month
                    // and year all differ from EndTime's.
                    if (recurrEnd.Day != meetingEnd.Day && recurrEnd.Month != meetingEnd.Month && recurrEnd.Year != meetingEnd.Year)
                    {
                        objAppt.End = recurrEnd;
                    }
                    else
                    {
                        objAppt.End = endDateTime;
                    }


                    //if appt is not repeated it maybe single instance were particular appt happens more than once at particular day
                    //adding to the logic to decide the actual single instance appt from others, so that it appear in calendar view
                    //of outlook for that particular day

                    if (p_objDataRow["ApptUNID"].ToString() != "")
                    {
                        // Non-repeating rows record their ApptUNID here. An all-day row with a
                        // UNID passes both this block and the all-day block below, so the list can
                        // then hold that UNID twice.
                        m_objListOfAppt.Add(p_objDataRow["ApptUNID"].ToString());
                    }


                }
                else
                {
                    //set appt start and end date
                    objAppt.Start = (DateTime)p_objDataRow["STARTDATETIME"];
                    // Repeating rows take STARTDATETIME and EndDateTime unchanged, clock times
                    // included; the recurrence pattern is attached to this same item further down.
                    objAppt.End = (DateTime)p_objDataRow["EndDateTime"];
                }

                if (p_objDataRow["AppointmentType"] != DBNull.Value)
                {
                    appointmentType = p_objDataRow["AppointmentType"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("AppointmentType field is null.");
                }

                // This check runs after both branches above, so an all-day row overrides whatever
                // start and end they set, whether or not it repeats.
                if (appointmentType == "2")
                {
                    objAppt.Start = (DateTime)p_objDataRow["StartDate"];
                    DateTime endDate = (DateTime)p_objDataRow["EndDate"];


                    if (endDate != DateTime.MinValue)
                    {
                        // Moves the end one day later, so a one-day event whose EndDate equals its
                        // StartDate spans a full day instead of zero length; a MinValue EndDate is
                        // left unshifted.
                        endDate = endDate.AddDays(1);

                    }

                    objAppt.End = endDate;

                    objAppt.AllDayEvent = true;

                    if (p_objDataRow["ApptUNID"].ToString() != "")
                    {
                        m_objListOfAppt.Add(p_objDataRow["ApptUNID"].ToString());

                    }
                }

                //copy blind copy names

                if (p_objDataRow["AltFYINames"] != DBNull.Value)
                {
                    // These direct (String) casts throw InvalidCastException if a non-null value
                    // is not a string, which abandons the whole item through the outer catch.
                    objAppt.BCC = (String)p_objDataRow["AltFYINames"];
                }
                else
                {
                    m_objLogFile.Debug("AltFYINames field is null.");
                }

                //copy resource info

                if (p_objDataRow["AltOptionalNames"] != DBNull.Value)
                {
                    objAppt.OptionalAttendees = (String)p_objDataRow["AltOptionalNames"];
                }
                else
                {
                    m_objLogFile.Debug("AltOptionalNames field is null.");
                }

                if (p_objDataRow["AltRequiredNames"] != DBNull.Value)
                {
                    objAppt.RequiredAttendees = (String)p_objDataRow["AltRequiredNames"];
                }
                else
                {
                    m_objLogFile.Debug("AltRequiredNames field is null.");
                }
                //priority

                if (p_objDataRow["BusyPriority"] != DBNull.Value)
                {

                    // Only "1" (busy) and "2" (free) change BusyStatus; any other code keeps the
                    // item's default status and logs nothing.
                    switch (p_objDataRow["BusyPriority"].ToString())
                    {

                        case "1":
                            objAppt.BusyStatus = Redemption.rdoBusyStatus.olBusy;
                            break;
                        case "2":
                            objAppt.BusyStatus = Redemption.rdoBusyStatus.olFree;
                            break;

                    }

                }
                else
                {
                    m_objLogFile.Debug("$BusyPriority field is null.");
                }

                //Alarm Setting   
                string strAlarmSet = "";
                //Copy reminder time to calendar item reminder time field
                if (p_objDataRow["AlarmSet"] != DBNull.Value)
                {
                    strAlarmSet = p_objDataRow["AlarmSet"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("AlarmSet field is null.");
                }

                // Reminders are on only for AlarmSet "1"; a null or any other value switches them
                // off explicitly.
                if (strAlarmSet == "1")
                {
                    objAppt.ReminderSet = true;

                    // Reminder Timings
                    int reminderTimeinMinutes = 0;
                    // The unboxing cast needs AlarmOffset to hold a boxed int; a DBNull there
                    // throws, and the item is not saved.
                    reminderTimeinMinutes = (int)p_objDataRow["AlarmOffset"];

                    // The offset's sign is discarded, so both -15 and 15 become a reminder 15
                    // minutes before the start.
                    if (reminderTimeinMinutes < 0)
                    {
                        int reminderintMinutes = System.Math.Abs(reminderTimeinMinutes);
                        objAppt.ReminderMinutesBeforeStart = reminderintMinutes;
                    }
                    else
                    {
                        int reminderintMinutes = System.Math.Abs(reminderTimeinMinutes);
                        objAppt.ReminderMinutesBeforeStart = reminderintMinutes;
                    }
                }
                else
                {
                    objAppt.ReminderSet = false;
                }

                // Tests the Repeats value captured earlier; inside, strRecurrance is overwritten
                // with the RepeatUnit code before the pattern is built.
                if (strRecurrance == "1")
                {

                    //set reccurance pattern for appt recurrance

                    string repeatForUnit = "";
                    string repeatHow = "";

                    if (p_objDataRow["RepeatForUnit"] != DBNull.Value)
                    {
                        repeatForUnit = p_objDataRow["RepeatForUnit"].ToString();
                    }
                    else
                    {
                        m_objLogFile.Debug("RepeatForUnit field is null.");
                    }

                    if (p_objDataRow["RepeatInterval"] != DBNull.Value)
                    {
                        p_objDataRow["RepeatInterval"].ToString();
                    }
                    else
                    {
                        m_objLogFile.Debug("RepeatInterval field is null.");
                    }

                    if (p_objDataRow["RepeatUnit"] != DBNull.Value)
                    {
                        // From here on, strRecurrance holds the unit code. A null RepeatUnit
                        // leaves it as "1", which matches no case, so no pattern start, shape or
                        // end is set.
                        strRecurrance = p_objDataRow["RepeatUnit"].ToString();
                    }
                    else
                    {
                        m_objLogFile.Debug("RepeatUnit field is null.");
                    }

                    // Requests the pattern before the unit code is checked; whatever it returns is
                    // released in finally.
                    objRecurPattern = objAppt.GetRecurrencePattern();

                    if (p_objDataRow["ApptUNID"].ToString() != "")
                    {
                        m_objListOfAppt.Add(p_objDataRow["ApptUNID"].ToString());

                    }

                    if (strRecurrance == "D" || strRecurrance == "YD" || strRecurrance == "W" || strRecurrance == "MD" || strRecurrance == "MP" || strRecurrance == "Y")
                    {
                        blnRecurrance = true;
                    }

                    if (blnRecurrance)
                    {
                        // repeatInstStrtDate holds the start of one occurrence and feeds the
                        // duration and the first-occurrence end below; if the start step fails it
                        // stays MinValue.
                        DateTime repeatInstStrtDate = DateTime.MinValue;
                        DateTime repeatInstEndDate = DateTime.MinValue;
                        DateTime newEndDate = DateTime.MinValue;

                        //set the reccurance start date and time
                        try
                        {


                            // A MinValue date counts as unset. The pattern start falls back in
                            // this order: RepeatStartDate, then RepeatInstStartDateTime, then
                            // CalendarStartDateTime. repeatInstStrtDate keeps the start for the
                            // duration below.
                            if (DateTime.MinValue == ((DateTime)p_objDataRow["RepeatStartDate"]))
                            {
                                if (DateTime.MinValue == ((DateTime)p_objDataRow["RepeatInstStartDateTime"]))
                                {
                                    objRecurPattern.PatternStartDate = repeatInstStrtDate = (DateTime)p_objDataRow["CalendarStartDateTime"];

                                }
                                else
                                {
                                    objRecurPattern.PatternStartDate = repeatInstStrtDate = (DateTime)p_objDataRow["RepeatInstStartDateTime"];
                                }
                            }
                            else
                            {
                                // RepeatStartDate is set, so its day is kept, and its clock time
                                // is replaced when it differs from STARTDATETIME's clock.
                                DateTime repeatStDate = (DateTime)p_objDataRow["RepeatStartDate"];

                                if (repeatStDate.Hour != recurrStart.Hour || repeatStDate.Minute != recurrStart.Minute || repeatStDate.Second != recurrStart.Second)
                                {
                                    // When STARTDATETIME is MinValue, StartTime's clock is used
                                    // instead. For example, RepeatStartDate at 00:00:00,
                                    // STARTDATETIME unset and StartTime at 10:00:00 give a pattern
                                    // start at 10:00:00 on RepeatStartDate's day.
                                    if (recurrStart == DateTime.MinValue && recurrStart.Hour == 0 && recurrStart.Minute == 0 && recurrStart.Second == 0)
                                    {
                                        repeatInstStrtDate = new DateTime(repeatStDate.Year, repeatStDate.Month, repeatStDate.Day, meetingStart.Hour, meetingStart.Minute, meetingStart.Second);

                                    }
                                    else
                                    {
                                        repeatInstStrtDate = new DateTime(repeatStDate.Year, repeatStDate.Month, repeatStDate.Day,
                                            recurrStart.Hour, recurrStart.Minute, recurrStart.Second);

                                    }
                                }
                                else
                                {
                                    // The clocks already match, so RepeatStartDate is used as is.
                                    repeatInstStrtDate = repeatStDate;
                                }

                                objRecurPattern.PatternStartDate = repeatInstStrtDate;

                            }

                        }
                        catch (Exception ex)
                        {
                            // A failure here is logged at debug level only; the pattern keeps its
                            // previous start, and processing goes on to the shape and end steps.
                            m_objLogFile.Debug("CreateCalendarItem()-> Set Recurrance Start Date :: " + ex.Message);
                            m_objLogFile.Debug("STack STrace :: " + ex.StackTrace);
                        }

                        //set the reccurance pattern
                        switch (strRecurrance)
                        {
                            // Each unit code hands the pattern to its helper by ref. Both "YD" and
                            // "Y" go to createYearly, which, unlike the daily, weekly and monthly
                            // helpers, does not receive str_dispRepeatDateList.
                            case "D":
                                createDailyReccurrance(ref objRecurPattern, p_objDataRow, str_dispRepeatDateList);
                                break;
                            case "YD":
                                createYearly(ref objRecurPattern, p_objDataRow);
                                break;
                            case "W":
                                createWeeklyReccurrance(ref objRecurPattern, p_objDataRow, str_dispRepeatDateList);
                                break;
                            case "MD":
                                createMonthlybyDate(ref objRecurPattern, p_objDataRow, str_dispRepeatDateList);
                                break;
                            case "MP":
                                createMonthlybyDay(ref objRecurPattern, p_objDataRow, str_dispRepeatDateList);
                                break;
                            case "Y":
                                createYearly(ref objRecurPattern, p_objDataRow);
                                break;
                        }


                        //set the reccurance end date and time

                        if (p_objDataRow["RepeatHow"] != DBNull.Value)
                        {
                            repeatHow = p_objDataRow["RepeatHow"].ToString();
                        }
                        else
                        {
                            m_objLogFile.Debug("RepeatHow field is null.");
                        }

                        // Only RepeatHow "U" sets Duration and PatternEndDate here; with any other
                        // or a null value, both stay as the pattern and its helper left them.
                        if (repeatHow == "U")
                        {
                            // Read before the inner try, so a DBNull RepeatInstEndDateTime throws
                            // into the outer catch and the item is not saved, even when
                            // RepeatUntil is the column actually used.
                            DateTime repeatEndDate = (DateTime)p_objDataRow["RepeatInstEndDateTime"];

                            try
                            {
                                // Three end rules are tried in order: a set RepeatUntil, then an
                                // unset LastDate, then a set LastDate. Wherever a clock time is
                                // applied, it comes from EndDateTime, or from EndTime when
                                // EndDateTime is MinValue.
                                if (DateTime.MinValue != ((DateTime)p_objDataRow["RepeatUntil"]))
                                {
                                    DateTime untilDate = (DateTime)p_objDataRow["RepeatUntil"];

                                    if (recurrEnd == DateTime.MinValue && recurrEnd.Hour == 0 && recurrEnd.Minute == 0 && recurrEnd.Second == 0)
                                    {
                                        newEndDate = new DateTime(untilDate.Year, untilDate.Month, untilDate.Day, meetingEnd.Hour, meetingEnd.Minute, meetingEnd.Second);
                                    }
                                    else
                                    {
                                        newEndDate = new DateTime(untilDate.Year, untilDate.Month, untilDate.Day,
                                            recurrEnd.Hour, recurrEnd.Minute, recurrEnd.Second);

                                    }
                                    if (recurrEnd == DateTime.MinValue && recurrEnd.Hour == 0 && recurrEnd.Minute == 0 && recurrEnd.Second == 0)
                                    {
                                        // The first occurrence's end is the pattern start's day at
                                        // the same end clock, so the duration covers one
                                        // occurrence; a start at 09:00:00 and an end clock of
                                        // 10:30:00 give the span between them, in the unit
                                        // calculateTimeDuration returns.
                                        repeatInstEndDate = new DateTime(repeatInstStrtDate.Year, repeatInstStrtDate.Month, repeatInstStrtDate.Day,
                                            meetingEnd.Hour, meetingEnd.Minute, meetingEnd.Second);
                                    }
                                    else
                                    {
                                        repeatInstEndDate = new DateTime(repeatInstStrtDate.Year, repeatInstStrtDate.Month, repeatInstStrtDate.Day,
                                        recurrEnd.Hour, recurrEnd.Minute, recurrEnd.Second);
                                    }
                                    // calculateTimeDuration's out value becomes the pattern
                                    // Duration; if the start step failed, both ends lie on
                                    // MinValue's day.
                                    calculateTimeDuration(repeatInstStrtDate, repeatInstEndDate, out iDuration);
                                    objRecurPattern.Duration = iDuration;

                                    // Only the RepeatUntil date is kept; its clock time is
                                    // dropped.
                                    objRecurPattern.PatternEndDate = newEndDate.Date;

                                }
                                else if (DateTime.MinValue == ((DateTime)p_objDataRow["LastDate"]))
                                {
                                    // End date not set in notes which is calculated by this tool. Next available dated used as last date
                                    if (DateTime.MinValue == ((DateTime)p_objDataRow["RepeatInstEndDateTime"]))
                                    {
                                        // With neither LastDate nor RepeatInstEndDateTime set,
                                        // CalendarEndDateTime becomes the pattern end as is, and
                                        // Duration is not set on this path.
                                        objRecurPattern.PatternEndDate = (DateTime)p_objDataRow["CalendarEndDateTime"];
                                    }
                                    else
                                    {
                                        meetingEnd = (DateTime)p_objDataRow["EndTime"];

                                        if (recurrEnd == DateTime.MinValue && recurrEnd.Hour == 0 && recurrEnd.Minute == 0 && recurrEnd.Second == 0)
                                        {
                                            newEndDate = new DateTime(repeatEndDate.Year, repeatEndDate.Month, repeatEndDate.Day,
                                                meetingEnd.Hour, meetingEnd.Minute, meetingEnd.Second);

                                            repeatInstEndDate = new DateTime(repeatInstStrtDate.Year, repeatInstStrtDate.Month, repeatInstStrtDate.Day,
                                                meetingEnd.Hour, meetingEnd.Minute, meetingEnd.Second);
                                        }
                                        else
                                        {
                                            newEndDate = new DateTime(repeatEndDate.Year, repeatEndDate.Month, repeatEndDate.Day,
                                                recurrEnd.Hour, recurrEnd.Minute, recurrEnd.Second);

                                            repeatInstEndDate = new DateTime(repeatInstStrtDate.Year, repeatInstStrtDate.Month, repeatInstStrtDate.Day,
                                               recurrEnd.Hour, recurrEnd.Minute, recurrEnd.Second);
                                        }
                                        calculateTimeDuration(repeatInstStrtDate, repeatInstEndDate, out iDuration);
                                        objRecurPattern.Duration = iDuration;

                                        // The pattern ends the day before RepeatInstEndDateTime:
                                        // an instance end at 10:30:00 on some day gives midnight
                                        // of the previous day.
                                        objRecurPattern.PatternEndDate = newEndDate.Date.AddDays(-1);
                                    }


                                }
                                else
                                {
                                    // A set LastDate supplies the day of the final occurrence.
                                    DateTime whenTostop = (DateTime)p_objDataRow["LastDate"];
                                    if (recurrEnd == DateTime.MinValue && recurrEnd.Hour == 0 && recurrEnd.Minute == 0 && recurrEnd.Second == 0)
                                    {
                                        newEndDate = new DateTime(whenTostop.Year, whenTostop.Month, whenTostop.Day,
                                            meetingEnd.Hour, meetingEnd.Minute, meetingEnd.Second);

                                        repeatInstEndDate = new DateTime(repeatInstStrtDate.Year, repeatInstStrtDate.Month, repeatInstStrtDate.Day,
                                            meetingEnd.Hour, meetingEnd.Minute, meetingEnd.Second);
                                    }
                                    else
                                    {
                                        newEndDate = new DateTime(whenTostop.Year, whenTostop.Month, whenTostop.Day,
                                          recurrEnd.Hour, recurrEnd.Minute, recurrEnd.Second);

                                        repeatInstEndDate = new DateTime(repeatInstStrtDate.Year, repeatInstStrtDate.Month, repeatInstStrtDate.Day,
                                          recurrEnd.Hour, recurrEnd.Minute, recurrEnd.Second);
                                    }
                                    calculateTimeDuration(repeatInstStrtDate, repeatInstEndDate, out iDuration);
                                    objRecurPattern.Duration = iDuration;
                                    // Unlike the RepeatUntil rule, this end keeps newEndDate's
                                    // clock time instead of truncating it to the date.
                                    objRecurPattern.PatternEndDate = newEndDate;
                                }

                            }
                            catch (Exception ex)
                            {
                                // A failure in the end step is logged, and the item is still saved
                                // with whatever pattern end it already had.
                                m_objLogFile.Debug("CreateCalendarItem()-> Set Recurrance End Date :: " + ex.Message);
                                m_objLogFile.Error("Stack STrace :: " + ex.StackTrace);
                            }
                        }
                    }
                }

                //*** Set AttachMents
                string strAttachments = "";
                // Attachments is one string that getAttachmentPaths splits into file paths; a null
                // or empty value skips attachments entirely.
                if (p_objDataRow["Attachments"] != DBNull.Value)
                {
                    strAttachments = p_objDataRow["Attachments"].ToString();
                }

                if (strAttachments != "")
                {
                    string[] attachmentPaths = getAttachmentPaths(strAttachments);

                    for (int i = 0; i < attachmentPaths.Length; i++)
                    {
                        // Each file is embedded by value, with i + 1 giving one-based positions 1,
                        // 2, 3 in list order and an empty display name.
                        objAppt.Attachments.Add(attachmentPaths[i], Redemption.rdoAttachmentType.olByValue, i + 1, "");
                    }
                }

                //save the message to appointment item
                objAppt.Save();
                // Counted only after Save returns, so a row that fails anywhere above leaves the
                // count unchanged.
                m_iCalenderCnt = m_iCalenderCnt + 1;
            }
            catch (Exception e)
            {
                // Logs m_strNSFName and the row's Subject and date columns so the failed row can
                // be identified; ToString turns a DBNull into an empty entry.
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> createCalenderItem() : " + e.Message);
                m_objLogFile.Error(" Stack Strace : " + e.StackTrace);
                m_objLogFile.Error("Subject :: " + p_objDataRow["Subject"].ToString());
                m_objLogFile.Error("STARTDATETIME :: " + p_objDataRow["STARTDATETIME"].ToString());
                m_objLogFile.Error("EndDateTime :: " + p_objDataRow["EndDateTime"].ToString());

            }
            finally
            {

                // Releases the pattern, then the appointment, then the items collection, nulling
                // each local; each is null-checked because an early failure can leave later
                // objects uncreated.
                if (objRecurPattern != null)
                    ComObject.ReleaseComObject(objRecurPattern);
                objRecurPattern = null;

                if (objAppt != null)
                    ComObject.ReleaseComObject(objAppt);
                objAppt = null;

                if (objDestFolderItems != null)
                    ComObject.ReleaseComObject(objDestFolderItems);
                objDestFolderItems = null;

            }
        }

        /// <summary>
        /// Turns a row into separate one-off appointments, one per comma-separated date in
        /// str_dispRepeatDateList. The row is counted once in m_iCalenderCnt and its ApptUNID is
        /// recorded once, however many dates it has. This also holds when some appointments fail,
        /// because createCustomAppointment logs its own errors.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void setCustomReccurrance(DataRow objRow, string str_dispRepeatDateList)
        {
            string[] repeatDates = null;

            try
            {
                // A null or empty list produces no appointments, but the row still has its UNID
                // recorded and is counted.
                if (str_dispRepeatDateList != null && str_dispRepeatDateList != "")
                {
                    repeatDates = str_dispRepeatDateList.Split(',');
                }

                if (repeatDates != null)
                {

                    for (int i = 0; i < repeatDates.Length; i++)
                    {
                        // Convert.ToDateTime parses with the current culture. An entry it cannot
                        // parse, including an empty one from a trailing or doubled comma, throws
                        // FormatException; that stops the loop and skips the UNID and count steps,
                        // and the error is logged below.
                        DateTime customrepeatDate = System.Convert.ToDateTime(repeatDates[i]);
                        createCustomAppointment(objRow, customrepeatDate);

                    }
                }
                if (objRow["ApptUNID"].ToString() != "")
                {
                    m_objListOfAppt.Add(objRow["ApptUNID"].ToString());

                }

                m_iCalenderCnt = m_iCalenderCnt + 1;
            }
            catch (Exception e)
            {
                m_objLogFile.Error("NsfToPstConversion class -> setCustomReccurrance() : " + e.Message);
                m_objLogFile.Error(" Stack Strace : " + e.StackTrace);
            }
        }


        /// <summary>
        /// Creates and saves one non-recurring appointment for CustomRepeatDate. It copies the same
        /// fields as createCalenderItem but skips the Repeats, AppointmentType and recurrence
        /// columns. It never touches m_iCalenderCnt or m_objListOfAppt; setCustomReccurrance does
        /// that once per row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void createCustomAppointment(DataRow p_objDataRow, DateTime CustomRepeatDate)
        {
            Redemption.RDOAppointmentItem objAppt = null;

            Redemption.RDOItems objDestFolderItems = null;

            // StartTime and EndTime are unboxed outside the try, so a DBNull in either throws to
            // setCustomReccurrance, whose catch then stops the remaining dates.
            DateTime meetingStart = (DateTime)p_objDataRow["StartTime"];
            DateTime meetingEnd = (DateTime)p_objDataRow["EndTime"];
            // Both locals start as CustomRepeatDate; only their day parts are used below.
            DateTime newStartDateTime = CustomRepeatDate;
            DateTime newEndDateTime = CustomRepeatDate;

            try
            {

                objDestFolderItems = m_objDestFolder.Items;
                // Same add-and-cast as createCalenderItem: a folder whose default item is not an
                // appointment makes the cast throw into this method's catch.
                objAppt = (Redemption.RDOAppointmentItem)(objDestFolderItems.Add(m_objDestFolder.DefaultItemType));

                //Copy messagebody to calendar item body field
                if (p_objDataRow["Body"] != DBNull.Value)
                {
                    objAppt.Body = p_objDataRow["Body"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("Body field is null.");
                }
                //Copy subject to calendar item subject field
                if (p_objDataRow["Subject"] != DBNull.Value)
                {
                    objAppt.Subject = p_objDataRow["Subject"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("Subject field is null.");
                }

                p_objDataRow["Categories"].ToString();
                if (p_objDataRow["Categories"] != DBNull.Value)
                {
                    objAppt.Categories = p_objDataRow["Categories"].ToString();
                }

                if (p_objDataRow["From"] != DBNull.Value)
                {
                    objAppt.SenderName = p_objDataRow["From"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("From field is null.");
                }

                if (p_objDataRow["SendTo"] != DBNull.Value)
                {
                    objAppt.To = p_objDataRow["SendTo"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("SendTo field is null.");
                }

                if (p_objDataRow["Location"] != DBNull.Value)
                {
                    objAppt.Location = p_objDataRow["Location"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("Location field is null.");
                }

                if (p_objDataRow["Resources"] != DBNull.Value)
                {
                    objAppt.Resources = p_objDataRow["Resources"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("Resources field is null.");
                }

                // Start/End date and time
                //set appt start and end date
                DateTime customStart = new DateTime(newStartDateTime.Year, newStartDateTime.Month, newStartDateTime.Day, meetingStart.Hour, meetingStart.Minute, meetingStart.Second);
                // Start and end share CustomRepeatDate's day, with clocks from StartTime and
                // EndTime. A custom date with StartTime 14:00:00 and EndTime 15:30:00 gives
                // 14:00:00 to 15:30:00 on that day, whatever clock CustomRepeatDate carried.
                DateTime customEnd = new DateTime(newEndDateTime.Year, newEndDateTime.Month, newEndDateTime.Day, meetingEnd.Hour, meetingEnd.Minute, meetingEnd.Second);
                objAppt.Start = customStart;
                objAppt.End = customEnd;

                /******** Set Private and Chair fields *********/

                try
                {

                    // Same rules as createCalenderItem: a null PublicAccess marks the item
                    // private, and the chair is the text before the first '/' with "CN=" removed.
                    if (p_objDataRow["PublicAccess"].ToString() != "1")
                    {
                        objAppt.Sensitivity = 2; //private
                    }

                    if (p_objDataRow["Chair"].ToString() != "")
                    {
                        string strChair = p_objDataRow["Chair"].ToString();
                        String[] strChairParts = strChair.Split('/');
                        String srtChairName = strChairParts[0];
                        srtChairName = srtChairName.Replace("CN=", "");
                        Redemption.RDORecipient objChairRecipient;

                        objChairRecipient = objAppt.Recipients.AddEx(srtChairName, "", "SMTP", Redemption.rdoMailRecipientType.olOriginator);
                        objAppt.Recipients[objChairRecipient.Index].set_Fields(0x5FFD0003, 3); //0x5FFD0003 is PR_RECIPIENT_FLAGS
                    }

                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("NsfToPstConversion class -> createCalenderItem()[Private and Chair fields] : " + ex.Message);
                    m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                }
                //copy blind copy names
                if (p_objDataRow["AltFYINames"] != DBNull.Value)
                {
                    objAppt.BCC = (String)p_objDataRow["AltFYINames"];
                }
                else
                {
                    m_objLogFile.Debug("AltFYINames field is null.");
                }

                //copy resource info

                if (p_objDataRow["AltOptionalNames"] != DBNull.Value)
                {
                    objAppt.OptionalAttendees = (String)p_objDataRow["AltOptionalNames"];
                }
                else
                {
                    m_objLogFile.Debug("AltOptionalNames field is null.");
                }

                if (p_objDataRow["AltRequiredNames"] != DBNull.Value)
                {
                    objAppt.RequiredAttendees = (String)p_objDataRow["AltRequiredNames"];
                }
                else
                {
                    m_objLogFile.Debug("AltRequiredNames field is null.");
                }
                //priority

                if (p_objDataRow["BusyPriority"] != DBNull.Value)
                {

                    switch (p_objDataRow["BusyPriority"].ToString())
                    {

                        case "1":
                            objAppt.BusyStatus = Redemption.rdoBusyStatus.olBusy;
                            break;
                        case "2":
                            objAppt.BusyStatus = Redemption.rdoBusyStatus.olFree;
                            break;

                    }

                }
                else
                {
                    m_objLogFile.Debug("$BusyPriority field is null.");
                }

                //Alarm Setting   
                string strAlarmSet = "";

                //Copy reminder time to calendar item reminder time field
                if (p_objDataRow["AlarmSet"] != DBNull.Value)
                {
                    strAlarmSet = p_objDataRow["AlarmSet"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("AlarmSet field is null.");
                }

                if (strAlarmSet == "1")
                {
                    objAppt.ReminderSet = true;

                    // Reminder Timings
                    int reminderTimeinMinutes = 0;
                    // As in createCalenderItem, AlarmOffset must be a boxed int and its sign is
                    // dropped, so -30 and 30 both become 30 minutes.
                    reminderTimeinMinutes = (int)p_objDataRow["AlarmOffset"]; ;

                    if (reminderTimeinMinutes < 0)
                    {
                        int reminderintMinutes = System.Math.Abs(reminderTimeinMinutes);
                        objAppt.ReminderMinutesBeforeStart = reminderintMinutes;
                    }
                    else
                    {
                        int reminderintMinutes = System.Math.Abs(reminderTimeinMinutes);
                        objAppt.ReminderMinutesBeforeStart = reminderintMinutes;
                    }
                }
                else
                {
                    objAppt.ReminderSet = false;
                }

                //*** Set AttachMents
                string strAttachments = "";
                // Each custom date's appointment embeds its own copy of every attached file.
                if (p_objDataRow["Attachments"] != DBNull.Value)
                {
                    strAttachments = p_objDataRow["Attachments"].ToString();
                }

                if (strAttachments != "")
                {
                    string[] attachmentPaths = getAttachmentPaths(strAttachments);

                    for (int i = 0; i < attachmentPaths.Length; i++)
                    {
                        objAppt.Attachments.Add(attachmentPaths[i], Redemption.rdoAttachmentType.olByValue, i + 1, "");
                    }
                }

                //save the message to appointment item
                objAppt.Save();

            }
            catch (Exception e)
            {
                // This catch logs no EndDateTime. The failed date's appointment is not saved, but
                // control returns normally, so setCustomReccurrance moves on to the next date.
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> createCustomAppointment() : " + e.Message);
                m_objLogFile.Error(" Stack Strace : " + e.StackTrace);
                m_objLogFile.Error("Subject :: " + p_objDataRow["Subject"].ToString());
                m_objLogFile.Error("STARTDATETIME :: " + p_objDataRow["STARTDATETIME"].ToString());
            }
            finally
            {

                // Releases the appointment before the items collection that created it, nulling
                // each local.
                if (objAppt != null)
                    ComObject.ReleaseComObject(objAppt);
                objAppt = null;

                if (objDestFolderItems != null)
                    ComObject.ReleaseComObject(objDestFolderItems);
                objDestFolderItems = null;

            }
        }
    }



}
