/*
 * Turns one calendar row of a DataTable into an appointment in the PST folder held in
 * m_objDestFolder. The plain fields are copied first. The time window is then chosen: single
 * entries merge a date with a clock time, repeating entries take their dates whole, and all-day
 * entries switch to StartDate and EndDate. For repeating rows a recurrence pattern is filled from
 * RepeatForUnit, RepeatUnit, RepeatInterval and RepeatAdjust, then given start and end dates that
 * fall back across several date columns. UNIDs of all-day and repeating entries go into the shared
 * m_objListOfAppt, each saved item raises m_iCalenderCnt, and the COM objects are released in a
 * finally block.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Domino;
using Redemption;
using log4net;

namespace QUARENOR.MailMigration
{
    partial class NsfToPstConversion
    {
        /// <summary>
        /// Each call handles one row. A bad field inside the main try is logged with the row's key
        /// columns, and that item is not saved. Only the StartTime and EndTime casts before that
        /// try, and the row lookups inside the catch, can throw to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createCalenderItem(DataRow p_objDataRow)
        {
            // Set to true only by a recurrence case that finds the data it needs, and it gates the
            // pattern start, end and duration block further down.
            var IsRecurring = false;
            string strIsRecurring = null;
            // Holds the row's AppointmentType text, where "2" marks an all-day entry. The "0"
            // default is always overwritten before it is compared.
            string AppointmentType = "0";
            // Declared outside the try blocks so the finally can release whatever was created
            // before a failure.
            RDOAppointmentItem objAppt = null;

            // Filled only when Repeats is "1", and otherwise it stays null and is never touched.
            RDORecurrencePattern objRecurrencePattern = null;
            RDOItems objRDOItems = null;
            // Filled through the out parameter of calculateTimeDuration and then copied to the
            // pattern's Duration.
            int Duration = 0;
            // StartTime and EndTime supply only the clock part of the merged dates below. These
            // casts run before any try, so a DBNull or non-DateTime value here goes to the caller
            // and no item is created.
            DateTime currAppStartTime = (DateTime)p_objDataRow["StartTime"];
            DateTime currAppEndTime = (DateTime)p_objDataRow["EndTime"];

            try
            {
                #region Settng Calendar property values
                try
                {
                    // Both Items and the new appointment are released in the finally block,
                    // whether or not the row succeeds.
                    objRDOItems = m_objDestFolder.Items;
                    // The new item is cast to an appointment. If the destination folder's default
                    // type is not an appointment, the cast throws and the entry is logged and
                    // skipped.
                    objAppt = (RDOAppointmentItem)objRDOItems.Add(m_objDestFolder.DefaultItemType);

                    // DBNull.ToString() gives an empty string, so a missing text value becomes an
                    // empty property and does not fail the row.
                    objAppt.Body = p_objDataRow["Body"].ToString();
                    objAppt.Subject = p_objDataRow["Subject"].ToString();
                    objAppt.Categories = p_objDataRow["Categories"].ToString();
                    objAppt.SenderName = p_objDataRow["From"].ToString();
                    objAppt.To = p_objDataRow["SendTo"].ToString();

                    // Repeats is compared as text. Anything but "1", including an empty value, is
                    // handled as a single entry.
                    if (p_objDataRow["Repeats"].ToString() != "1")
                    {
                        // Direct casts: a DBNull in either column throws, and the outer catch logs
                        // the row without saving it.
                        DateTime apStartDate = (DateTime)p_objDataRow["STARTDATETIME"];
                        DateTime apEndDate = (DateTime)p_objDataRow["EndDateTime"];

                        // A non-repeating entry takes its date from STARTDATETIME/EndDateTime and
                        // its clock time from StartTime/EndTime.
                        DateTime NewStartDate = new DateTime(apStartDate.Year, apStartDate.Month, apStartDate.Day, currAppStartTime.Hour, currAppStartTime.Minute, currAppStartTime.Second);
                        DateTime NewEndDate = new DateTime(apEndDate.Year, apEndDate.Month, apEndDate.Day, currAppEndTime.Hour, currAppEndTime.Minute, currAppEndTime.Second);

                        // Example: STARTDATETIME 4 March 00:00 with StartTime 09:30 gives Start 4
                        // March 09:30. End is merged the same way from EndDateTime and EndTime.
                        objAppt.Start = NewStartDate;
                        objAppt.End = NewEndDate;

                    }
                    else
                    {
                        // A repeating entry uses the full STARTDATETIME/EndDateTime values as they
                        // are.
                        objAppt.Start = (DateTime)p_objDataRow["STARTDATETIME"];
                        objAppt.End = (DateTime)p_objDataRow["EndDateTime"];
                    }

                    objAppt.Location = p_objDataRow["Location"].ToString();
                    objAppt.Resources = p_objDataRow["Resources"].ToString();

                    // Read for every row, but only the value "2" changes what happens.
                    AppointmentType = p_objDataRow["AppointmentType"].ToString();

                    // An all-day entry overwrites the Start and End set above, so this block must
                    // stay after them.
                    if (AppointmentType == "2")
                    {   //Bug Id 135388

                        // StartDate is used whole, including any clock time it carries.
                        objAppt.Start = (DateTime)p_objDataRow["StartDate"];
                        DateTime endDate = (DateTime)p_objDataRow["EndDate"];

                        if (endDate != DateTime.MinValue)
                        {
                            // Adding one day makes the end exclusive. An EndDate of 5 March gives
                            // an End of 6 March 00:00, so the last day is fully covered. MinValue
                            // is passed through unchanged.
                            endDate = endDate.AddDays(1);
                        }

                        objAppt.End = endDate;
                        objAppt.AllDayEvent = true;

                        // Empty UNIDs are skipped so the list holds no blanks. An all-day entry
                        // that also repeats is added here and again below.
                        if (p_objDataRow["ApptUNID"].ToString() != "")
                        {
                            this.m_objListOfAppt.Add(p_objDataRow["ApptUNID"].ToString());
                        }
                    }
                    // The FYI names become the BCC line. The optional and required name lists map
                    // onto the matching attendee fields.
                    objAppt.BCC = p_objDataRow["AltFYINames"].ToString();
                    objAppt.OptionalAttendees = p_objDataRow["AltOptionalNames"].ToString();
                    objAppt.RequiredAttendees = p_objDataRow["AltRequiredNames"].ToString();

                    // Compared as text, so only "1" turns the reminder on. Every other value,
                    // including empty, turns it off.
                    if (p_objDataRow["AlarmSet"].ToString() == "1")
                    {
                        objAppt.ReminderSet = true;
                        Int32 iAlarmOffSet = 0;
                        // The unboxing cast needs the column to hold an Int32. Another numeric
                        // type or a DBNull throws into the outer catch.
                        iAlarmOffSet = (Int32)p_objDataRow["AlarmOffset"];

                        if (iAlarmOffSet < 0)
                        {
                            // Both branches store the absolute value, so an offset of -15 and an
                            // offset of 15 both give a reminder 15 minutes before the start.
                            objAppt.ReminderMinutesBeforeStart = Math.Abs(iAlarmOffSet);
                        }
                        else
                        {
                            objAppt.ReminderMinutesBeforeStart = Math.Abs(iAlarmOffSet);
                        }
                    }
                    else
                    {
                        objAppt.ReminderSet = false;
                    }

                    // This is the same Repeats value that chose the time window above, and the
                    // pattern is built only for "1".
                    strIsRecurring = p_objDataRow["Repeats"].ToString();
                    //Bug ID: 135406. To add recurrence type for yealry.
                    if (strIsRecurring == "1")
                    {
                        // Each case below sets RecurrenceType before any other pattern field.
                        objRecurrencePattern = objAppt.GetRecurrencePattern();

                        if (p_objDataRow["ApptUNID"].ToString() != "")
                        {
                            this.m_objListOfAppt.Add(p_objDataRow["ApptUNID"].ToString());
                        }

                        // IsRecurring becomes true only when a case finds the data it needs.
                        // Otherwise the pattern keeps its type, but no start or end dates are set.
                        switch (p_objDataRow["RepeatForUnit"].ToString())
                        {
                            // Daily: only the interval is taken. For example, RepeatInterval "3"
                            // gives every third day, and "0" gives every day.
                            case "D":
                                {
                                    objRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursDaily;
                                    // The (String) casts require RepeatInterval to hold a string.
                                    // A zero interval is stored as 1.
                                    if (String.IsNullOrEmpty((String)p_objDataRow["RepeatInterval"]))
                                    {
                                        // Leaves the daily case with IsRecurring still false when
                                        // no interval is given.
                                        break;  
                                    }
                                    else if (Convert.ToInt32((String)p_objDataRow["RepeatInterval"]) == 0)
                                    {
                                        objRecurrencePattern.Interval = 1;
                                    }
                                    else
                                    {
                                        objRecurrencePattern.Interval = Convert.ToInt32((String)p_objDataRow["RepeatInterval"]);
                                    }
                                    IsRecurring = true;
                                }
                                break;
                            // Weekly: RepeatInterval is optional here, but RepeatAdjust is
                            // required.
                            case "W":
                                {
                                    objRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursWeekly;
                                    if (!String.IsNullOrEmpty((String)p_objDataRow["RepeatInterval"]))
                                    {
                                        if (Convert.ToInt32((String)p_objDataRow["RepeatInterval"]) == 0)
                                        {
                                            objRecurrencePattern.Interval = 1;
                                        }
                                        else
                                        {
                                            objRecurrencePattern.Interval = Convert.ToInt32((String)p_objDataRow["RepeatInterval"]);
                                        }
                                    }
                                    // ToString is used here, so a DBNull RepeatAdjust becomes ""
                                    // and ends the case without throwing.
                                    string strDayOfWeek = p_objDataRow["RepeatAdjust"].ToString();
                                    if (String.IsNullOrEmpty(strDayOfWeek))
                                    {
                                        // A weekly entry with no day mask is left without pattern
                                        // dates.
                                        break;
                                    }

                                    // RepeatAdjust is passed in directly as the bit mask. For
                                    // example, "6" sets bits 2 and 4, the bits the MP case below
                                    // uses for days 2 and 3. Non-numeric text throws into the
                                    // outer catch.
                                    objRecurrencePattern.DayOfWeekMask = Convert.ToInt32(strDayOfWeek);
                                    IsRecurring = true;
                                }
                                break;
                            // Monthly: the inner switch on RepeatUnit chooses by date (MD) or by
                            // weekday position (MP). Any other RepeatUnit sets no RecurrenceType
                            // here and leaves IsRecurring false.
                            case "M":
                                {
                                    switch (p_objDataRow["RepeatUnit"].ToString())
                                    {
                                        // By date: IsRecurring depends only on RepeatAdjust, so an
                                        // empty interval still counts as recurring and keeps the
                                        // pattern's existing Interval.
                                        case "MD":
                                            {
                                                objRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursMonthly;
                                                if (!String.IsNullOrEmpty((String)p_objDataRow["RepeatInterval"]))
                                                {
                                                    if (Convert.ToInt32((String)p_objDataRow["RepeatInterval"]) != 0)
                                                    {
                                                        objRecurrencePattern.Interval = Convert.ToInt32((String)p_objDataRow["RepeatInterval"]);

                                                    }
                                                    else
                                                    {
                                                        objRecurrencePattern.Interval = 1;

                                                    }
                                                }
                                                string strDayOfMonth = null;
                                                string[] strTemp = null;
                                                string strDayOfMntFrmA = null;

                                                // This test casts to String, unlike the ToString
                                                // used in the MP case, so a RepeatAdjust of another
                                                // type or a DBNull throws into the outer catch.
                                                if (!String.IsNullOrEmpty((String)p_objDataRow["RepeatAdjust"]))
                                                {
                                                    strDayOfMonth = p_objDataRow["RepeatAdjust"].ToString();
                                                    // A dotted value such as "x.15" uses only the part
                                                    // after the dot as the day of month. A plain "15" is
                                                    // used directly.
                                                    strTemp = strDayOfMonth.Split('.');

                                                    // A value with two or more dots splits into three or
                                                    // more parts and goes to the else branch, where
                                                    // converting the whole text throws.
                                                    if (strTemp.Length == 2)
                                                    {
                                                        strDayOfMntFrmA = strTemp[1];
                                                        objRecurrencePattern.DayOfMonth = Convert.ToInt32(strDayOfMntFrmA);

                                                    }
                                                    else
                                                    {
                                                        objRecurrencePattern.DayOfMonth = Convert.ToInt32(strDayOfMonth);
                                                    }
                                                    IsRecurring = true;
                                                }
                                            }
                                            break;
                                        // By weekday position: Instance comes from the part before
                                        // the dot and the weekday from the part after it. For
                                        // example, "2.03" gives Instance 2, day "3" and mask 4.
                                        case "MP":
                                            {
                                                objRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursMonthNth;
                                                if (!String.IsNullOrEmpty((String)p_objDataRow["RepeatInterval"]))
                                                {
                                                    if (Convert.ToInt32((String)p_objDataRow["RepeatInterval"]) != 0)
                                                    {
                                                        objRecurrencePattern.Interval = Convert.ToInt32((String)p_objDataRow["RepeatInterval"]);
                                                    }
                                                    else
                                                    {
                                                        objRecurrencePattern.Interval = 1;

                                                    }
                                                }
                                                string strDayOfWeek = null;
                                                string[] strTemp = null;
                                                string strInstance = null;
                                                string strDayOfWk = null;

                                                strDayOfWeek = p_objDataRow["RepeatAdjust"].ToString();
                                                // ToString turns DBNull into "", so a missing
                                                // RepeatAdjust leaves IsRecurring false and does not
                                                // throw.
                                                if (strDayOfWeek != "")
                                                {
                                                    strTemp = strDayOfWeek.Split('.');
                                                    // RepeatAdjust is expected as "instance.day". A
                                                    // value without a dot makes strTemp[1] throw. The
                                                    // outer catch logs it and the entry is not saved.
                                                    strInstance = strTemp[0];
                                                    strDayOfWk = strTemp[1];

                                                    if (!String.IsNullOrEmpty(strInstance))
                                                    {
                                                        // An empty part before the dot, as in ".3", leaves
                                                        // Instance unset while the weekday is still applied.
                                                        objRecurrencePattern.Instance = Convert.ToInt32(strInstance);

                                                    }

                                                    // Strips every zero so a padded day such as "03"
                                                    // matches "3". Note that this also turns "10" into
                                                    // "1".
                                                    strDayOfWk = strDayOfWk.Replace("0", "");

                                                    // Maps day numbers 1 to 7 onto single bits, 1 << (n
                                                    // - 1): 1→1, 3→4, 7→64. Any other value leaves
                                                    // DayOfWeekMask as it was.
                                                    switch (strDayOfWk)
                                                    {
                                                        case "1":
                                                            objRecurrencePattern.DayOfWeekMask = 1;
                                                            break;
                                                        case "2":
                                                            objRecurrencePattern.DayOfWeekMask = 2;
                                                            break;
                                                        case "3":
                                                            objRecurrencePattern.DayOfWeekMask = 4;
                                                            break;
                                                        case "4":
                                                            objRecurrencePattern.DayOfWeekMask = 8;
                                                            break;
                                                        case "5":
                                                            objRecurrencePattern.DayOfWeekMask = 16;
                                                            break;
                                                        case "6":
                                                            objRecurrencePattern.DayOfWeekMask = 32;
                                                            break;
                                                        case "7":
                                                            objRecurrencePattern.DayOfWeekMask = 64;
                                                            break;

                                                    }

                                                    // Set even when the weekday fell outside 1 to 7 and
                                                    // no mask was written.
                                                    IsRecurring = true;
                                                }
                                            }
                                            break;
                                    }//Switch closed.
                                }
                                break;
                            // Yearly: only the interval is taken, with the same empty and zero
                            // rules as the daily case.
                            case "Y":
                                {
                                    objRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursYearly;
                                    if (String.IsNullOrEmpty((String)p_objDataRow["RepeatInterval"]))
                                    {
                                        break;
                                    }
                                    else if (Convert.ToInt32((String)p_objDataRow["RepeatInterval"]) == 0)
                                    {
                                        objRecurrencePattern.Interval = 1;
                                    }
                                    else
                                    {
                                        objRecurrencePattern.Interval = Convert.ToInt32((String)p_objDataRow["RepeatInterval"]);
                                    }
                                    IsRecurring = true;

                                }
                                break;
                        }//Select Closed     

                        // When no case found its data, the pattern gets only its type and, further
                        // down, the occurrence count.
                        if (IsRecurring)
                        {
                            // These stay MinValue if the start block below throws. In that case
                            // the end block builds firstOccurrenceEnd on 1 January of year 1.
                            DateTime notesRecrPatrnFrmDate = DateTime.MinValue;
                            DateTime notesRecrPatrnToDate = DateTime.MinValue;
                            DateTime firstOccurrenceEnd = DateTime.MinValue;

                            try
                            {
                                // A MinValue RepeatStartDate falls back to
                                // RepeatInstStartDateTime, then to CalendarStartDateTime. The
                                // start is kept for the duration below.
                                if (DateTime.MinValue == (DateTime)p_objDataRow["RepeatStartDate"])
                                {
                                    //added:29/09/2017
                                    if (DateTime.MinValue == (DateTime)p_objDataRow["RepeatInstStartDateTime"])
                                    {
                                        ///added:CAL_Start_Date start date
                                        objRecurrencePattern.PatternStartDate = notesRecrPatrnFrmDate = (DateTime)p_objDataRow["CalendarStartDateTime"];
                                    }
                                    else
                                    {
                                        //added:RepeatInst_StartDate start date
                                        objRecurrencePattern.PatternStartDate = notesRecrPatrnFrmDate = (DateTime)p_objDataRow["RepeatInstStartDateTime"];
                                    }
                                }
                                else
                                {
                                    // Reached when RepeatStartDate holds a real date. This is the
                                    // only start branch that replaces the clock time with
                                    // StartTime.
                                    DateTime tempNotesStartDate = (DateTime)p_objDataRow["RepeatStartDate"];
                                    // The pattern start keeps the date of RepeatStartDate and the
                                    // clock time of StartTime.
                                    notesRecrPatrnFrmDate = new DateTime(tempNotesStartDate.Year, tempNotesStartDate.Month, tempNotesStartDate.Day, currAppStartTime.Hour, currAppStartTime.Minute, currAppStartTime.Second);
                                    objRecurrencePattern.PatternStartDate = notesRecrPatrnFrmDate;
                                }
                            }
                            catch (Exception objdateExcp)
                            {
                                // Only the message is logged, and the method goes on to the end
                                // date.
                                m_objLogFile.Error("NsfToExchangeConversion class -> createCalenderItem()[Pattern Start Date] : " + objdateExcp.Message);
                            }

                            // Failures in the start-date block above are logged, and the end
                            // date is still attempted in this separate try.
                            try
                            {
                                
                                // Only weekly entries with a real RepeatUntil use it as the end.
                                // All other entries go by LastDate and its fallbacks.
                                if ((DateTime.MinValue != (DateTime)p_objDataRow["RepeatUntil"]) && (p_objDataRow["RepeatForUnit"].ToString() == "W"))
                                {
                                    DateTime tempNotesToDt = (DateTime)p_objDataRow["RepeatUntil"];

                                    // Example: RepeatUntil 30 June with EndTime 10:30 gives a
                                    // PatternEndDate of 30 June 10:30.
                                    notesRecrPatrnToDate = new DateTime(tempNotesToDt.Year, tempNotesToDt.Month, tempNotesToDt.Day, currAppEndTime.Hour, currAppEndTime.Minute, currAppEndTime.Second);
                                    // Builds a value with the pattern start's date and the end's
                                    // clock time, so the gap to the pattern start is the length of
                                    // one occurrence in minutes. For a 09:00 start and a 10:30 end
                                    // this gives 90.
                                    firstOccurrenceEnd = new DateTime(notesRecrPatrnFrmDate.Year, notesRecrPatrnFrmDate.Month, notesRecrPatrnFrmDate.Day, currAppEndTime.Hour, currAppEndTime.Minute, currAppEndTime.Second);
                                    calculateTimeDuration(notesRecrPatrnFrmDate, firstOccurrenceEnd, out Duration);

                                    // In every branch that sets both, Duration is written before
                                    // PatternEndDate.
                                    objRecurrencePattern.Duration = Duration;                                
                                    objRecurrencePattern.PatternEndDate = notesRecrPatrnToDate;
                              
                                }
                                else
                                {
                                    ///body changed:29/09/2017
                                    if (DateTime.MinValue == (DateTime)p_objDataRow["LastDate"])
                                    {
                                        //added:29/09/2017
                                        if (DateTime.MinValue == (DateTime)p_objDataRow["RepeatInstEndDateTime"])
                                        {

                                            ///added:CAL_END_Date start date
                                            objRecurrencePattern.PatternEndDate = (DateTime)p_objDataRow["CalendarEndDateTime"];

                                        }
                                        else
                                        {   
                                            ////added:RepeatInst_EndDate
                                            DateTime tempNotesToDt = (DateTime)p_objDataRow["RepeatInstEndDateTime"];

                                            // Reads the same EndTime column as at the top of the
                                            // method.
                                            currAppEndTime = (DateTime)p_objDataRow["EndTime"];
                                            notesRecrPatrnToDate = new DateTime(tempNotesToDt.Year, tempNotesToDt.Month, tempNotesToDt.Day, currAppEndTime.Hour, currAppEndTime.Minute, currAppEndTime.Second);

                                            firstOccurrenceEnd = new DateTime(notesRecrPatrnFrmDate.Year, notesRecrPatrnFrmDate.Month, notesRecrPatrnFrmDate.Day, currAppEndTime.Hour, currAppEndTime.Minute, currAppEndTime.Second);

                                            calculateTimeDuration(notesRecrPatrnFrmDate, firstOccurrenceEnd, out Duration);

                                            objRecurrencePattern.Duration = Duration;
                                            objRecurrencePattern.PatternEndDate = notesRecrPatrnToDate;

                                        }
                                    }
                                    else
                                    {
                                        // Uses the same merge as the weekly branch: the date from
                                        // LastDate and the clock from EndTime. The
                                        // CalendarEndDateTime fallback above differs, because it
                                        // sets only PatternEndDate and leaves Duration unwritten.
                                        DateTime tempNotesToDt = (DateTime)p_objDataRow["LastDate"];

                                        notesRecrPatrnToDate = new DateTime(tempNotesToDt.Year, tempNotesToDt.Month, tempNotesToDt.Day, currAppEndTime.Hour, currAppEndTime.Minute, currAppEndTime.Second);
                                        firstOccurrenceEnd = new DateTime(notesRecrPatrnFrmDate.Year, notesRecrPatrnFrmDate.Month, notesRecrPatrnFrmDate.Day, currAppEndTime.Hour, currAppEndTime.Minute, currAppEndTime.Second);

                                        calculateTimeDuration(notesRecrPatrnFrmDate, firstOccurrenceEnd, out Duration);
                                        objRecurrencePattern.Duration = Duration;

                                        objRecurrencePattern.PatternEndDate = notesRecrPatrnToDate;
                                    }
                                }
                            }
                            catch (Exception objdateExcp)
                            {
                                // After a failure in either date block the row is still saved,
                                // with whatever pattern fields were already set.
                                m_objLogFile.Error("NsfToExchangeConversion class -> createCalenderItem()[Pattern End Date] : " + objdateExcp.Message);
                            }
                        }//IF fnished

                        // Runs after the end date is set. Zero or a negative RepeatFor leaves the
                        // count unset.
                        if ((int)p_objDataRow["RepeatFor"] > 0)
                        {
                            // The (int) cast needs an Int32 in RepeatFor. For any repeating row a
                            // DBNull there throws into the outer catch, and the item is not saved.
                            // A positive count is written whether or not IsRecurring was set.
                            objRecurrencePattern.Occurrences = (int)p_objDataRow["RepeatFor"];
                        }
                    }
                    // Runs for every row. The paths returned by getAttachmentPaths are attached by
                    // value in the order they come back.
                    if (p_objDataRow["Attachments"].ToString() != "")
                    {
                        String[] attachmentList = getAttachmentPaths(p_objDataRow["Attachments"].ToString());
                        for (Int32 attachmentCnt = 0; attachmentCnt < attachmentList.Length; attachmentCnt++)
                        {
                            // Attachment positions are 1-based.
                            objAppt.Attachments.Add(attachmentList[attachmentCnt], rdoAttachmentType.olByValue, (attachmentCnt + 1), "");
                        }
                    }
                    // The counter rises only after Save returns, so failed entries are not
                    // counted.
                    objAppt.Save();
                    m_iCalenderCnt++;
                }
                catch (Exception createEx)
                {
                    // Every value logged here is read from the row again. If one of these lookups
                    // throws inside the catch, the exception leaves the method.
                    m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                    // Only the failure's message and stack trace are logged before the row's
                    // values.
                    m_objLogFile.Error("NsfToExchangeConversion class -> createCalenderItem() : " + createEx.Message);
                    m_objLogFile.Error(" Stack Strace : " + createEx.StackTrace);
                    m_objLogFile.Error("Subject :: " + p_objDataRow["Subject"].ToString());
                    m_objLogFile.Error("STARTDATETIME :: " + p_objDataRow["STARTDATETIME"].ToString());
                    m_objLogFile.Error("EndDateTime :: " + p_objDataRow["EndDateTime"].ToString());
                    m_objLogFile.Error("strIsRecurring :: " + p_objDataRow["Repeats"].ToString());
                    m_objLogFile.Error("RepeatForUnit :: " + p_objDataRow["RepeatForUnit"].ToString());
                    m_objLogFile.Error("LastDate :: " + p_objDataRow["LastDate"].ToString());
                    m_objLogFile.Error("RepeatInterval :: " + p_objDataRow["RepeatInterval"].ToString());
                    m_objLogFile.Error("RepeatStartDate :: " + p_objDataRow["RepeatStartDate"].ToString());
                    m_objLogFile.Error("RepeatUntil :: " + p_objDataRow["RepeatUntil"].ToString());
                    m_objLogFile.Error("RepeatFor :: " + p_objDataRow["RepeatFor"].ToString());
                    m_objLogFile.Error("RepeatInstanceStartDate ::" + p_objDataRow["RepeatInstStartDateTime"].ToString());
                    m_objLogFile.Error("RepeatInstanceEndDate ::" + p_objDataRow["RepeatInstEndDateTime"].ToString());
                    m_objLogFile.Error("CalendarStartDateTime :::" + p_objDataRow["CalendarStartDateTime"].ToString());
                    m_objLogFile.Error("CalendarEndDateTime ::" + p_objDataRow["CalendarEndDateTime"].ToString());
                }
                #endregion Ends Here
            }
            finally
            {
                // Releases the COM objects on every path, including after a logged failure.
                if (objAppt != null)
                    ComObject.ReleaseComObject(objAppt);
                // The variables are cleared after release, so neither one still refers to a
                // released object.
                objAppt = null;
                if (objRDOItems != null)
                    ComObject.ReleaseComObject(objRDOItems);
                objRDOItems = null;

            }
        }
    }
}
