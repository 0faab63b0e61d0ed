/*
 * Converts the repeat fields of a DataRow (RepeatInterval, RepeatForUnit, RepeatHow, RepeatAdjust,
 * RepeatFor) into settings on a Redemption RDORecurrencePattern, with one method per recurrence
 * kind: daily, weekly, monthly by date, monthly by weekday and yearly. Each method sets the
 * recurrence type, then Interval, then any day or weekday values, and only when RepeatHow is "F"
 * adds a limit as an occurrence count or a PatternEndDate. End dates are computed from the
 * StartTime already on the pattern, so the caller has to set that before calling. Failures are
 * logged through m_objLogFile with m_strNSFName and never rethrown. The duration helpers at the
 * end turn the gap between two DateTimes into whole days, weeks, months, years or minutes.
 */
using System;
using Redemption;
using log4net;
using System.Data;
using System.Runtime.CompilerServices;

namespace QUARENOR.MailMigration
{
    partial class NsfToPstConversion
    {
        #region Recurrence patterns and durations

        /// <summary>
        /// Builds a daily pattern from the row: the interval comes from RepeatInterval, and the
        /// limit comes from RepeatFor, read in the unit given by RepeatForUnit. A "D" unit becomes
        /// an occurrence count. "W", "M" and "Y" units become an end date that is one interval step
        /// short of start plus RepeatFor units. The optional comma-separated date list is used only
        /// to count occurrences in the "D" case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createDailyReccurrance(ref Redemption.RDORecurrencePattern objRecurrence, DataRow p_objDataRow, string str_dispRepeatDateList)
        {
            string strRepeatInterval = "";
            string strRepeatUnit = "";
            string strRepeatForUnit = "";
            string strRepeatHow = "";
            int intRepeatFor = 0;
            int intRepeatFor1 = 0;
            DateTime dtStartDate = DateTime.MinValue;
            DateTime dtStartActualDate = DateTime.MinValue;

            try
            {
                // A DBNull column is logged and leaves its string empty, so the later tests treat
                // the field as absent rather than failing at this point.
                if (p_objDataRow["RepeatInterval"] != DBNull.Value)
                {
                    strRepeatInterval = p_objDataRow["RepeatInterval"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatInterval field is null.");
                }

                if (p_objDataRow["RepeatUnit"] != DBNull.Value)
                {
                    strRepeatUnit = p_objDataRow["RepeatUnit"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatUnit field is null.");
                }

                if (p_objDataRow["RepeatForUnit"] != DBNull.Value)
                {
                    strRepeatForUnit = p_objDataRow["RepeatForUnit"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatForUnit field is null.");
                }

                if (p_objDataRow["RepeatHow"] != DBNull.Value)
                {
                    strRepeatHow = p_objDataRow["RepeatHow"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatHow field is null.");
                }

                // Every end date below is derived from this copy of the pattern's StartTime. The
                // pattern itself is changed only through the property assignments that follow.
                dtStartDate = objRecurrence.StartTime;
                dtStartActualDate = objRecurrence.StartTime;
                // The type is assigned before any parsing, so it stays on the pattern even if a
                // later conversion throws into the catch block.
                objRecurrence.RecurrenceType = rdoRecurrenceType.rdoRecursDaily;
                // An empty interval leaves both the pattern's Interval and the day offset
                // untouched (offset 0). A non-numeric value throws a FormatException, which the
                // catch block logs.
                if (!string.IsNullOrEmpty(strRepeatInterval))
                {
                    // A zero interval is stored as 1. The day offset is the negated interval:
                    // interval 3 gives Interval = 3 and an offset of -3 days, and interval 0 gives
                    // Interval = 1 and an offset of -1.
                    if (Convert.ToInt32(strRepeatInterval) != 0)
                    {
                        objRecurrence.Interval = Convert.ToInt32(strRepeatInterval);
                        intRepeatFor1 = Convert.ToInt32(strRepeatInterval);
                        intRepeatFor1 = intRepeatFor1 * -1;
                    }
                    else
                    {
                        objRecurrence.Interval = 1;
                        intRepeatFor1 = -1;
                    }
                }

                // Only "F" produces a limit. Any other RepeatHow value, including an empty one,
                // returns with no occurrence count or end date set here.
                if (strRepeatHow == "F")
                {
                    // The unboxing cast needs the column to hold an Int32. A DBNull or another
                    // numeric type throws InvalidCastException, which the catch block logs, and
                    // the pattern is left without a limit.
                    intRepeatFor = (int)p_objDataRow["RepeatFor"];
                    int iRepeatEndDate = 0;
                    string[] strDispRepeatDates = null;
                    // A null or empty list leaves the array null. For example, "a,b,c" splits into
                    // three entries, and a trailing comma adds an empty fourth entry that is still
                    // counted.
                    if (str_dispRepeatDateList != null && str_dispRepeatDateList != "")
                    {
                        strDispRepeatDates = str_dispRepeatDateList.Split(',');
                    }
                    switch (strRepeatForUnit)
                    {
                        case "D":
                            // A RepeatFor of zero or less sets nothing. Otherwise the number of
                            // listed dates takes priority over RepeatFor as the occurrence count.
                            if (intRepeatFor > 0)
                            {
                                if (strDispRepeatDates != null && strDispRepeatDates.Length > 0)
                                {
                                    objRecurrence.Occurrences = strDispRepeatDates.Length;
                                }
                                else
                                {
                                    objRecurrence.Occurrences = intRepeatFor;
                                }
                            }
                            break;

                        // Example with start Jan 1, RepeatFor 2 and interval 1: 2 × 7 = 14 days
                        // gives Jan 15, and the -1 offset gives an end of Jan 14.
                        case "W":
                            iRepeatEndDate = intRepeatFor * 7;
                            dtStartDate = dtStartDate.AddDays(iRepeatEndDate);
                            dtStartDate = dtStartDate.AddDays(intRepeatFor1);
                            objRecurrence.PatternEndDate = dtStartDate;
                            break;

                        // Example with start Mar 10, RepeatFor 2 and interval 1: AddMonths gives
                        // May 10, and the offset moves the end to May 9. AddMonths clamps to the
                        // last day of a shorter month.
                        case "M":
                            dtStartDate = dtStartDate.AddMonths(intRepeatFor);
                            dtStartDate = dtStartDate.AddDays(intRepeatFor1);
                            objRecurrence.PatternEndDate = dtStartDate;
                            break;

                        // Example with start Jun 5, RepeatFor 1 and interval 2: AddYears gives Jun
                        // 5 of the next year, and the -2 day offset gives Jun 3.
                        case "Y":
                            dtStartDate = dtStartDate.AddYears(intRepeatFor);
                            dtStartDate = dtStartDate.AddDays(intRepeatFor1);
                            objRecurrence.PatternEndDate = dtStartDate;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged with the NSF name and swallowed. The caller keeps the
                // pattern with whatever properties were set before the exception.
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> createDailyReccurrance() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds a weekly pattern. Weekday codes "0" to "6" from RepeatAdjust are mapped to
        /// DayOfWeekMask bits. When RepeatAdjust is empty, the codes come from getRepeatWeekDays
        /// applied to the date list. When RepeatHow is "F", the limit is an occurrence count for a
        /// "W" unit, or an end date trimmed back to the last listed date for "M" and "Y" units.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createWeeklyReccurrance(ref Redemption.RDORecurrencePattern objRecurrence, DataRow p_objDataRow, string str_dispRepeatDateList)
        {
            string strRepeatInterval = "";
            string strRepeatUnit = "";
            string strRepeatForUnit = "";
            string strRepeatHow = "";
            string strRepeatAdjust = "";

            int intRepeatFor = 0;
            int intRepeatFor1 = 0;
            DateTime dtStartActualDate = DateTime.MinValue;
            DateTime dtStartDate = DateTime.MinValue;
            string[] strRepeatAdjustArray = null;
            try
            {
                if (p_objDataRow["RepeatInterval"] != DBNull.Value)
                {
                    strRepeatInterval = p_objDataRow["RepeatInterval"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatInterval field is null.");
                }

                if (p_objDataRow["RepeatUnit"] != DBNull.Value)
                {
                    strRepeatUnit = p_objDataRow["RepeatUnit"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatUnit field is null.");
                }

                if (p_objDataRow["RepeatForUnit"] != DBNull.Value)
                {
                    strRepeatForUnit = p_objDataRow["RepeatForUnit"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatForUnit field is null.");
                }

                if (p_objDataRow["RepeatHow"] != DBNull.Value)
                {
                    strRepeatHow = p_objDataRow["RepeatHow"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatHow field is null.");
                }
                if (p_objDataRow["RepeatAdjust"] != DBNull.Value)
                {
                    strRepeatAdjust = p_objDataRow["RepeatAdjust"].ToString(); //'RepeatAdjust = dayOfWeek 
                }
                else
                {
                    m_objLogFile.Debug("RepeatAdjust field is null.");
                }

                dtStartDate = objRecurrence.StartTime;
                dtStartActualDate = objRecurrence.StartTime;
                int RepeatDayCount = 0;
                objRecurrence.RecurrenceType = rdoRecurrenceType.rdoRecursWeekly;
                // As in the daily case, zero becomes Interval 1 and an empty value leaves Interval
                // unchanged. The day offset here is -7 per interval step: interval 2 gives -14.
                if (!string.IsNullOrEmpty(strRepeatInterval))
                {
                    if (Convert.ToInt32(strRepeatInterval) != 0)
                    {
                        objRecurrence.Interval = Convert.ToInt32(strRepeatInterval);
                        intRepeatFor1 = Convert.ToInt32(strRepeatInterval);
                        intRepeatFor1 = intRepeatFor1 * -7;
                    }
                    else
                    {
                        objRecurrence.Interval = 1;
                        intRepeatFor1 = -7;
                    }
                }

                // RepeatAdjust is a ';' separated list of weekday codes. For example, "1;3" yields
                // two codes, and "1;" yields "1" plus an empty entry, which sends it down the
                // multi-entry path.
                if (strRepeatAdjust != null && strRepeatAdjust != "")
                {
                    strRepeatAdjustArray = strRepeatAdjust.Split(';');
                }

                // This fallback is used only when RepeatAdjust gave no codes and a date list is
                // present. The day count returned alongside the array is not read again in this
                // method.
                if ((strRepeatAdjustArray == null || strRepeatAdjustArray.Length == 0) && str_dispRepeatDateList != "" && str_dispRepeatDateList != null)
                {
                    getRepeatWeekDays(str_dispRepeatDateList, out RepeatDayCount, out strRepeatAdjustArray);
                }
                // A single code replaces the whole mask. Code n maps to bit 2^n, so "0" gives 1
                // and "6" gives 64. Any other value, such as "7", leaves the mask as it was.
                if (strRepeatAdjustArray != null && strRepeatAdjustArray.Length == 1)
                {
                    if (!string.IsNullOrEmpty(strRepeatAdjustArray[0].ToString()))
                    {
                        switch (strRepeatAdjustArray[0].ToString())
                        {
                            case "0":
                                objRecurrence.DayOfWeekMask = 1;
                                break;
                            case "1":
                                objRecurrence.DayOfWeekMask = 2;
                                break;
                            case "2":
                                objRecurrence.DayOfWeekMask = 4;
                                break;
                            case "3":
                                objRecurrence.DayOfWeekMask = 8;
                                break;
                            case "4":
                                objRecurrence.DayOfWeekMask = 16;
                                break;
                            case "5":
                                objRecurrence.DayOfWeekMask = 32;
                                break;
                            case "6":
                                objRecurrence.DayOfWeekMask = 64;
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    // With several entries, each code is OR-ed into the current DayOfWeekMask, so
                    // bits already on the pattern are kept. For example, "1;3" adds 2 | 8 = 10.
                    // Empty and unknown entries are skipped.
                    if (strRepeatAdjustArray != null && strRepeatAdjustArray.Length > 1)
                    {
                        foreach (string strRepeatAdjustArray1 in strRepeatAdjustArray)
                        {
                            if (!string.IsNullOrEmpty(strRepeatAdjustArray1))
                            {
                                switch (strRepeatAdjustArray1)
                                {
                                    case "0":
                                        objRecurrence.DayOfWeekMask |= 1;
                                        break;
                                    case "1":
                                        objRecurrence.DayOfWeekMask |= 2;
                                        break;
                                    case "2":
                                        objRecurrence.DayOfWeekMask |= 4;
                                        break;
                                    case "3":
                                        objRecurrence.DayOfWeekMask |= 8;
                                        break;
                                    case "4":
                                        objRecurrence.DayOfWeekMask |= 16;
                                        break;
                                    case "5":
                                        objRecurrence.DayOfWeekMask |= 32;
                                        break;
                                    case "6":
                                        objRecurrence.DayOfWeekMask |= 64;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }

                if (strRepeatHow == "F")
                {
                    // The same Int32 unboxing rule as in the daily method applies. A failure here
                    // leaves the weekday mask set but no limit.
                    intRepeatFor = (int)p_objDataRow["RepeatFor"];

                    DateTime dtStartDate1 = DateTime.MinValue;
                    string[] strDispRepeatDates = null;
                    if (str_dispRepeatDateList != null && str_dispRepeatDateList != "")
                    {
                        strDispRepeatDates = str_dispRepeatDateList.Split(',');
                    }
                    switch (strRepeatForUnit)
                    {
                        case "W":
                            // The count is multiplied by the number of RepeatAdjust entries, empty
                            // ones included. For example, RepeatFor 4 with "1;3" gives 8
                            // occurrences. With no array, RepeatFor is used as it stands.
                            if (intRepeatFor > 0)
                            {
                                if (strRepeatAdjustArray != null && strRepeatAdjustArray.Length > 0)
                                {
                                    intRepeatFor = intRepeatFor * strRepeatAdjustArray.Length;
                                }
                                objRecurrence.Occurrences = intRepeatFor;
                            }
                            break;

                        // The provisional end is start plus RepeatFor months. If a date list
                        // exists, its last entry is parsed with Convert.ToDateTime under the
                        // current culture, and a value that will not parse throws into the catch
                        // block.
                        case "M":
                            dtStartDate = dtStartDate.AddMonths(intRepeatFor);
                            if (strDispRepeatDates != null)
                            {
                                dtStartDate1 = Convert.ToDateTime(strDispRepeatDates[strDispRepeatDates.Length - 1]);
                            }
                            // dtStartDate1 stays MinValue when there is no list, and then the end
                            // is simply start plus the months.
                            if (dtStartDate1 != DateTime.MinValue)
                            {
                                int iRepeatDayCount = 0;
                                // The helper returns at least 1, so the end always moves back.
                                // Example: provisional end May 1 with last listed date Apr 26
                                // gives 5, so the end becomes Apr 26. A last date of May 3 gives a
                                // negative gap clamped to 1, so the end becomes Apr 30.
                                calculateDayDuration(dtStartDate1, dtStartDate, out iRepeatDayCount);
                                if (iRepeatDayCount > 0)
                                {
                                    iRepeatDayCount = iRepeatDayCount * -1;
                                    dtStartDate = dtStartDate.AddDays(iRepeatDayCount);
                                }
                            }
                            objRecurrence.PatternEndDate = dtStartDate;
                            break;

                        // This works like the "M" case, but the provisional end is start plus
                        // RepeatFor years before it is pulled back toward the last listed date.
                        case "Y":
                            dtStartDate = dtStartDate.AddYears(intRepeatFor);
                            if (strDispRepeatDates != null)
                            {
                                dtStartDate1 = Convert.ToDateTime(strDispRepeatDates[strDispRepeatDates.Length - 1]);
                            }
                            if (dtStartDate1 != DateTime.MinValue)
                            {
                                int iRepeatDayCount = 0;
                                calculateDayDuration(dtStartDate1, dtStartDate, out iRepeatDayCount);
                                if (iRepeatDayCount > 0)
                                {
                                    iRepeatDayCount = iRepeatDayCount * -1;
                                    dtStartDate = dtStartDate.AddDays(iRepeatDayCount);
                                }
                            }
                            objRecurrence.PatternEndDate = dtStartDate;
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed like the other builders. The recurrence type and mask may
                // already be set when this runs.
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> createWeeklyReccurrance() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds a monthly pattern on a fixed day of the month. DayOfMonth is taken from the first
        /// RepeatAdjust entry. With RepeatHow "F", an "M" unit gives an occurrence count and a "Y"
        /// unit gives an end date one interval step, in months, before start plus RepeatFor years.
        /// The date list parameter is not read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createMonthlybyDate(ref Redemption.RDORecurrencePattern objRecurrence, DataRow p_objDataRow, string str_dispRepeatDateList)
        {
            string strRepeatInterval = "";
            string strRepeatUnit = "";
            string strRepeatForUnit = "";
            string strRepeatHow = "";
            string strRepeatAdjust = "";
            int intRepeatFor = 0;
            int intRepeatFor1 = 0;
            DateTime dtStartDate = DateTime.MinValue;
            DateTime dtStartActualDate = DateTime.MinValue;

            try
            {
                if (p_objDataRow["RepeatInterval"] != DBNull.Value)
                {
                    strRepeatInterval = p_objDataRow["RepeatInterval"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatInterval field is null.");
                }

                if (p_objDataRow["RepeatUnit"] != DBNull.Value)
                {
                    strRepeatUnit = p_objDataRow["RepeatUnit"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatUnit field is null.");
                }

                if (p_objDataRow["RepeatForUnit"] != DBNull.Value)
                {
                    strRepeatForUnit = p_objDataRow["RepeatForUnit"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatForUnit field is null.");
                }

                if (p_objDataRow["RepeatHow"] != DBNull.Value)
                {
                    strRepeatHow = p_objDataRow["RepeatHow"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatHow field is null.");
                }

                if (p_objDataRow["RepeatAdjust"] != DBNull.Value)
                {
                    strRepeatAdjust = p_objDataRow["RepeatAdjust"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatMDAdjust field [MD] is null.");
                }

                dtStartDate = objRecurrence.StartTime;
                dtStartActualDate = objRecurrence.StartTime;

                objRecurrence.RecurrenceType = rdoRecurrenceType.rdoRecursMonthly;

                // Zero is stored as Interval 1. The negated interval is used below as a month
                // offset, so interval 2 gives -2 months.
                if (!string.IsNullOrEmpty(strRepeatInterval))
                {
                    if (Convert.ToInt32(strRepeatInterval) != 0)
                    {
                        objRecurrence.Interval = Convert.ToInt32(strRepeatInterval);
                        intRepeatFor1 = Convert.ToInt32(strRepeatInterval);
                        intRepeatFor1 = intRepeatFor1 * -1;
                    }
                    else
                    {
                        objRecurrence.Interval = 1; // by default , incase of 0
                        intRepeatFor1 = -1;
                    }
                }

                string strRndDay = null;
                string[] splitValue = null;
                string strDayOfMonth = null;

                // Only the first ';' entry is used. An entry with exactly one '.' takes the part
                // after it, so "1.15" gives day 15. An entry without a dot is used whole, so "20"
                // gives day 20. Two or more dots send the whole entry to Convert.ToInt32, which
                // throws and is logged.
                if (!string.IsNullOrEmpty(strRepeatAdjust))
                {
                    string[] strRndDays = strRepeatAdjust.Split(';');
                    strRndDay = strRndDays[0];
                    splitValue = strRndDay.Split('.');
                    if (splitValue.Length == 2)
                    {
                        strDayOfMonth = splitValue[1];
                        objRecurrence.DayOfMonth = Convert.ToInt32(strDayOfMonth);
                    }
                    else
                    {
                        objRecurrence.DayOfMonth = Convert.ToInt32(strRndDay);
                    }
                }

                if (strRepeatHow == "F")
                {
                    intRepeatFor = (int)p_objDataRow["RepeatFor"];

                    switch (strRepeatForUnit)
                    {
                        case "M":
                            // A RepeatFor of zero or less leaves the pattern without an occurrence
                            // count.
                            if (intRepeatFor > 0)
                            {
                                objRecurrence.Occurrences = intRepeatFor;
                            }
                            break;

                        // Example with start 10 Jan 2020, RepeatFor 1 and interval 2: AddYears
                        // gives 10 Jan 2021, and -2 months gives an end of 10 Nov 2020.
                        case "Y":
                            dtStartDate = dtStartDate.AddYears(intRepeatFor);
                            dtStartDate = dtStartDate.AddMonths(intRepeatFor1);
                            objRecurrence.PatternEndDate = dtStartDate;
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> createMonthlybyDate()[MD] : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds a monthly pattern on the Nth weekday. Each RepeatAdjust entry has the form
        /// "instance.weekday", for example "2.3" for instance 2 and weekday code 3. Instance and
        /// DayOfWeekMask are overwritten for each entry, so the last non-empty entry decides both.
        /// The limit is handled as in the by-date method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createMonthlybyDay(ref Redemption.RDORecurrencePattern objRecurrence, DataRow p_objDataRow, string str_dispRepeatDateList)
        {
            string strRepeatInterval = "";
            string strRepeatUnit = "";
            string strRepeatForUnit = "";
            string strRepeatHow = "";
            string strRepeatAdjust = "";
            int intRepeatFor = 0;
            int intRepeatFor1 = 0;
            DateTime dtStartDate = DateTime.MinValue;
            DateTime dtStartActualDate = DateTime.MinValue;
            try
            {
                if (p_objDataRow["RepeatInterval"] != DBNull.Value)
                {
                    strRepeatInterval = p_objDataRow["RepeatInterval"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatInterval field is null.");
                }

                if (p_objDataRow["RepeatUnit"] != DBNull.Value)
                {
                    strRepeatUnit = p_objDataRow["RepeatUnit"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatUnit field is null.");
                }

                if (p_objDataRow["RepeatForUnit"] != DBNull.Value)
                {
                    strRepeatForUnit = p_objDataRow["RepeatForUnit"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatForUnit field is null.");
                }

                if (p_objDataRow["RepeatHow"] != DBNull.Value)
                {
                    strRepeatHow = p_objDataRow["RepeatHow"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatHow field is null.");
                }

                if (p_objDataRow["RepeatAdjust"] != DBNull.Value)
                {
                    strRepeatAdjust = p_objDataRow["RepeatAdjust"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatMPAdjust field [MP] is null.");
                }

                dtStartDate = objRecurrence.StartTime;
                dtStartActualDate = objRecurrence.StartTime;

                objRecurrence.RecurrenceType = rdoRecurrenceType.rdoRecursMonthNth;

                // Same handling as the by-date method: zero becomes 1, and the negated interval is
                // the month offset used in the "Y" case.
                if (!string.IsNullOrEmpty(strRepeatInterval))
                {
                    if (Convert.ToInt32(strRepeatInterval) != 0)
                    {
                        objRecurrence.Interval = Convert.ToInt32(strRepeatInterval);
                        intRepeatFor1 = Convert.ToInt32(strRepeatInterval);
                        intRepeatFor1 = intRepeatFor1 * -1;
                    }
                    else
                    {
                        objRecurrence.Interval = 1; // by default , incase of 0
                        intRepeatFor1 = -1;
                    }
                }

                string[] value = null;
                string strInstance = null;
                string strDayOfMonth = null;

                // A missing RepeatAdjust leaves an empty string, which splits into one empty entry
                // and is skipped, so Instance and the mask are left unchanged.
                foreach (string strRepeatAdjust1 in strRepeatAdjust.Split(';'))
                {
                    if (strRepeatAdjust1 != "" && strRepeatAdjust1 != null)
                    {
                        // Every non-empty entry has to contain a '.'. Without one, value[1] throws
                        // IndexOutOfRangeException and the catch block ends the method before any
                        // limit is set.
                        value = strRepeatAdjust1.Split('.');
                        strInstance = value[0];
                        strDayOfMonth = value[1];

                        if (!string.IsNullOrEmpty(strInstance))
                        {
                            // An empty part before the dot keeps the previous Instance, but the
                            // weekday after the dot is still applied.
                            objRecurrence.Instance = Convert.ToInt32(strInstance);
                        }
                        if (strDayOfMonth.Length > 1)
                        {
                            // Leading zeros are dropped so that a padded weekday such as "03"
                            // matches "3" and "00" matches "0". Single-character values are left
                            // alone.
                            strDayOfMonth = Convert.ToInt32(strDayOfMonth).ToString();
                        }
                        // Here the mask is assigned rather than OR-ed, so only one weekday bit
                        // survives. Code n maps to 2^n, so "3" gives 8. An unmatched code leaves
                        // the mask unchanged.
                        switch (strDayOfMonth)
                        {
                            case "0":
                                objRecurrence.DayOfWeekMask = 1;
                                break;
                            case "1":
                                objRecurrence.DayOfWeekMask = 2;
                                break;
                            case "2":
                                objRecurrence.DayOfWeekMask = 4;
                                break;
                            case "3":
                                objRecurrence.DayOfWeekMask = 8;
                                break;
                            case "4":
                                objRecurrence.DayOfWeekMask = 16;
                                break;
                            case "5":
                                objRecurrence.DayOfWeekMask = 32;
                                break;
                            case "6":
                                objRecurrence.DayOfWeekMask = 64;
                                break;
                            default:
                                break;
                        }

                    }


                }

                // Same limit rules as the by-date method. For example, "Y" with start 1 Apr 2021,
                // RepeatFor 2 and interval 1 gives 1 Apr 2023 minus one month, which is 1 Mar
                // 2023.
                if (strRepeatHow == "F")
                {
                    intRepeatFor = (int)p_objDataRow["RepeatFor"];

                    switch (strRepeatForUnit)
                    {
                        case "M":
                            if (intRepeatFor > 0)
                            {
                                objRecurrence.Occurrences = intRepeatFor;
                            }
                            break;

                        case "Y":
                            dtStartDate = dtStartDate.AddYears(intRepeatFor);
                            dtStartDate = dtStartDate.AddMonths(intRepeatFor1);
                            objRecurrence.PatternEndDate = dtStartDate;
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> createMonthlybyDay()[MP] : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds a yearly pattern: the interval comes from RepeatInterval, and with RepeatHow "F"
        /// and unit "Y" a positive RepeatFor becomes the occurrence count. It takes no date list,
        /// computes no end date, and any other unit adds no limit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createYearly(ref Redemption.RDORecurrencePattern objRecurrence, DataRow p_objDataRow)
        {
            string strRepeatInterval = "";
            string strRepeatUnit = "";
            string strRepeatForUnit = "";
            string strRepeatHow = "";
            int intRepeatFor = 0;
            DateTime dtStartDate = DateTime.MinValue;
            DateTime dtStartActualDate = DateTime.MinValue;

            try
            {
                if (p_objDataRow["RepeatInterval"] != DBNull.Value)
                {
                    strRepeatInterval = p_objDataRow["RepeatInterval"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatInterval field is null.");
                }

                if (p_objDataRow["RepeatUnit"] != DBNull.Value)
                {
                    strRepeatUnit = p_objDataRow["RepeatUnit"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatUnit field is null.");
                }

                if (p_objDataRow["RepeatForUnit"] != DBNull.Value)
                {
                    strRepeatForUnit = p_objDataRow["RepeatForUnit"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatForUnit field is null.");
                }

                if (p_objDataRow["RepeatHow"] != DBNull.Value)
                {
                    strRepeatHow = p_objDataRow["RepeatHow"].ToString();
                }
                else
                {
                    m_objLogFile.Debug("RepeatHow field is null.");
                }

                dtStartDate = objRecurrence.StartTime;
                dtStartActualDate = objRecurrence.StartTime;

                objRecurrence.RecurrenceType = rdoRecurrenceType.rdoRecursYearly;

                // A zero interval is stored as 1, an empty value leaves Interval unchanged, and a
                // non-numeric value throws into the catch block after the yearly type is already
                // set.
                if (!string.IsNullOrEmpty(strRepeatInterval))
                {
                    if (Convert.ToInt32(strRepeatInterval) != 0)
                    {
                        objRecurrence.Interval = Convert.ToInt32(strRepeatInterval);
                    }
                    else
                    {
                        objRecurrence.Interval = 1; // by default , incase of 0
                    }
                }

                if (strRepeatHow == "F")
                {
                    // RepeatFor has to hold an Int32 here as well. A failed cast is logged, and
                    // the pattern keeps its type and interval with no occurrence count.
                    intRepeatFor = (int)p_objDataRow["RepeatFor"];

                    switch (strRepeatForUnit)
                    {
                        case "Y":
                            if (intRepeatFor > 0)
                            {
                                objRecurrence.Occurrences = intRepeatFor;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> createYearly() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
        }



        /// <summary>
        /// Gives the whole-day gap from StartDate to EndDate, with a minimum of 1. The weekly
        /// builder uses it to pull its end date back to the last listed date. It returns 0 only
        /// when an exception is caught.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void calculateDayDuration(DateTime StartDate, DateTime EndDate, out int DayDuration)
        {
            DayDuration = 0;
            try
            {
                TimeSpan ts = EndDate.Subtract(StartDate);
                // Convert.ToInt32 rounds fractional days to the nearest integer, with ties going
                // to the even value: 2.5 days gives 2 and 3.5 days gives 4.
                DayDuration = Convert.ToInt32(ts.TotalDays);
                // A zero or negative gap, where EndDate is on or before StartDate, becomes 1.
                // Callers can therefore always move a date back by at least one day.
                if (DayDuration <= 0)
                {
                    DayDuration = 1;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> calculateDayDuration() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Method to calculate day difference between 2 dates
        /// </summary>
        /// <param name="StartDate">StartDate</param>
        /// <param name="EndDate">EndDate</param>
        /// <param name="DayDuration">DayDuration</param>
        /// <returns>day difference as out param</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void calculateWeekDayDifference(DateTime StartDate, DateTime EndDate, out int DayDuration)
        {
            // Unlike calculateDayDuration, a zero or negative gap gives 0 instead of 1, so the
            // result is never negative. Example: 10 days gives 10, and -3 days gives 0.
            DayDuration = 0;
            try
            {
                TimeSpan ts = EndDate.Subtract(StartDate);
                DayDuration = Convert.ToInt32(ts.TotalDays);
                if (DayDuration <= 0)
                {
                    DayDuration = 0;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> calculateWeekDayDifference() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Method to calculate week difference between 2 dates
        /// </summary>
        /// <param name="StartDate">StartDate</param>
        /// <param name="EndDate">EndDate</param>
        /// <param name="WeekDuration">WeekDuration</param>
        /// <returns>week difference as out param</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void calculateWeekDuration(DateTime StartDate, DateTime EndDate, out int WeekDuration)
        {
            // The rounded day count is divided by 7 with integer truncation toward zero, and the
            // absolute value is taken, so direction is ignored. Example: 20 days gives 2, -20 days
            // gives 2, and 5 days gives 0, which is raised to 1.
            WeekDuration = 0;
            try
            {
                TimeSpan ts = EndDate.Subtract(StartDate);
                int iDay = Convert.ToInt32(ts.TotalDays);
                WeekDuration = Math.Abs(iDay / 7);
                if (WeekDuration <= 0)
                {
                    WeekDuration = 1;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> calculateWeekDuration() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Method to calculate month difference between 2 dates
        /// </summary>
        /// <param name="StartDate">StartDate</param>
        /// <param name="EndDate">EndDate</param>
        /// <param name="MonthDuration">MonthDuration</param>
        /// <returns>month difference as out param</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void calculateMonthDuration(DateTime StartDate, DateTime EndDate, out int MonthDuration)
        {
            // Months are approximated as 30 days after the same rounding, absolute value and
            // minimum of 1. Example: 400 days gives 13, and 45 days gives 1.
            MonthDuration = 0;
            try
            {
                TimeSpan ts = EndDate.Subtract(StartDate);
                int iDay = Convert.ToInt32(ts.TotalDays);
                MonthDuration = Math.Abs(iDay / 30);
                if (MonthDuration <= 0)
                {
                    MonthDuration = 1;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> calculateMonthDuration() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Method to calculate year difference between 2 dates
        /// </summary>
        /// <param name="StartDate">StartDate</param>
        /// <param name="EndDate">EndDate</param>
        /// <param name="YearDuration">YearDuration</param>
        /// <returns>year difference as out param</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void calculateYearDuration(DateTime StartDate, DateTime EndDate, out int YearDuration)
        {
            // Years are approximated as 360 days. Example: 400 days gives 1, 800 days gives 2, and
            // 100 days gives 0, which is raised to 1.
            YearDuration = 0;
            try
            {
                TimeSpan ts = EndDate.Subtract(StartDate);
                int iDay = Convert.ToInt32(ts.TotalDays);
                YearDuration = Math.Abs(iDay / 360);
                if (YearDuration <= 0)
                {
                    YearDuration = 1;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> calculateYearDuration() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Method to calculate time difference between 2 dates
        /// </summary>
        /// <param name="StartDate">StartDate</param>
        /// <param name="EndDate">EndDate</param>
        /// <param name="Duration">Duration</param>
        /// <returns>minute difference as out param</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void calculateTimeDuration(DateTime StartDate, DateTime EndDate, out int Duration)
        {
            // Gives the minute gap, rounded as with Convert.ToInt32. Zero stays 0 and is not
            // raised like the other helpers.
            Duration = 0;
            try
            {
                TimeSpan ts = EndDate.Subtract(StartDate);
                Duration = Convert.ToInt32(ts.TotalMinutes);
                // A negative gap is treated as wrapping past midnight by subtracting its size from
                // 1440. Example: start 22:00 and end 01:00 on the same date gives -1260, then 1440
                // - 1260 = 180. A gap beyond -1440, such as -1500, gives -60.
                if (Duration < 0)
                {
                    Duration = Math.Abs(Duration);
                    Duration = 1440 - Duration;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> calculateTimeDuration() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
        }

        #endregion
    }
}
