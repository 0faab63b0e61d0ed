using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Redemption;
using log4net;

namespace QUARENOR.MailMigration
{
    partial class NsfToPstConversion
    {
        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so the stack trace logged by the
        /// catch below names it rather than its caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void addCalendarTableData(Domino.NotesDocument docCalendarDoc,string attachmentPath)
        {
            // Any exception in the body is logged with the file name and ends this entry: no row
            // stays in use, no item is created, and nothing is rethrown to the caller.
            try
            {
                // Only documents whose first Form value is "Appointment" or "Notice" are handled.
                // Any other form passes through untouched, apart from the release in the finally
                // block.
                if (((object[])docCalendarDoc.GetItemValue("Form"))[0].ToString() == "Appointment" || ((object[])docCalendarDoc.GetItemValue("Form"))[0].ToString() == "Notice")
                {
                    string strBody = readCalendarAttribute(docCalendarDoc, "Body");
                    string strBodyType = "Plain Text";
                    string strAppointmentType = readCalendarAttribute(docCalendarDoc, "AppointmentType");
                    string strApptUNID = readCalendarAttribute(docCalendarDoc, "ApptUNID");
                    string strAltChair = readCalendarAttribute(docCalendarDoc, "AltChair");

                    string strCategories = null;
                    string strCategoriesValue = null;
                    string strCategoriesValueArray = null;

                    // Categories are joined with commas, and empty or non-string entries are
                    // dropped. For example, {"Work", "", "Travel"} becomes "Work,Travel". If every
                    // entry is empty the result is "", not null.
                    if (((object[])docCalendarDoc.GetItemValue("Categories")).Length > 0)
                    {
                        strCategoriesValue = ((object[])docCalendarDoc.GetItemValue("Categories"))[0] as string;
                        
                        if (strCategoriesValue != null)
                        {
                            for (int i = 0; i < ((object[])docCalendarDoc.GetItemValue("Categories")).Length; i++)
                            {
                                strCategoriesValueArray = ((object[])docCalendarDoc.GetItemValue("Categories"))[i] as string;
                                if (strCategoriesValueArray != null && strCategoriesValueArray != "")
                                {
                                    strCategories = strCategories + strCategoriesValueArray + ",";
                                }
                            }

                            if (strCategories != null && strCategories != "")
                            {
                                // Removes the single trailing comma left by the join loop.
                                strCategories = strCategories.Remove(strCategories.Length - 1);
                            }
                            else
                            {
                                strCategories = "";
                            }
                        }
                        else
                        {
                            // Here the first value is not a string, so "as string" yields null and
                            // the column gets null rather than "".
                            strCategories = ((object[])docCalendarDoc.GetItemValue("Categories"))[0] as string;
                        }
                    }
                    else
                    {
                        strCategories = "";
                    }
                    string strChair = readCalendarAttribute(docCalendarDoc, "Chair");
                    string strPublicAccess = readCalendarAttribute(docCalendarDoc, "$PublicAccess");
                    string strBusyPriority = readCalendarAttribute(docCalendarDoc, "$BusyPriority");
                    string strSubject = readCalendarAttribute(docCalendarDoc, "Subject");
                    string strConferenceCallInfo = readCalendarAttribute(docCalendarDoc, "ConferenceCallInfo");
                    string strdispAlarms = readCalendarAttribute(docCalendarDoc, "dispAlarms");
                    string strdispAlarmsRd = readCalendarAttribute(docCalendarDoc, "dispAlarmsRd");
                    string strdispAppointmentType = readCalendarAttribute(docCalendarDoc, "dispAppointmentType");
                    string strDispDuration = readCalendarAttribute(docCalendarDoc, "DispDuration");
                    string strdispDuration_1 = readCalendarAttribute(docCalendarDoc, "dispDuration_1");

                    string strdispRepeatAdjust = readCalendarAttribute(docCalendarDoc, "dispRepeatAdjust");
                    string strdispRepeatDateList = readCalendarAttribute(docCalendarDoc, "dispRepeatDateList");
                    string strdispRepeateDates = readCalendarAttribute(docCalendarDoc, "dispRepeateDates");
                    string strdispRepeateText = readCalendarAttribute(docCalendarDoc, "dispRepeateText");
                    string strdispRestrictAttendence = readCalendarAttribute(docCalendarDoc, "dispRestrictAttendence");
                    string strEncrypt = readCalendarAttribute(docCalendarDoc, "Encrypt");
                    string strEndTimeZone = readCalendarAttribute(docCalendarDoc, "EndTimeZone");
                    string strEnterBlindCopyTo = readCalendarAttribute(docCalendarDoc, "EnterBlindCopyTo");
                    string strEnterCopyTo = readCalendarAttribute(docCalendarDoc, "EnterCopyTo");
                    string strEnterSendTo = readCalendarAttribute(docCalendarDoc, "EnterSendTo");
                    string strForm = readCalendarAttribute(docCalendarDoc, "Form");
                    string strfrom = readCalendarAttribute(docCalendarDoc, "From");
                    string strNotes = readCalendarAttribute(docCalendarDoc, "Notes");
                    string strOnlineLocation = readCalendarAttribute(docCalendarDoc, "OnlineLocation");
                    string strOnlineMeeting = readCalendarAttribute(docCalendarDoc, "OnlineMeeting");
                    string strOnlinePlace = readCalendarAttribute(docCalendarDoc, "OnlinePlace");
                    string strResources = readCalendarAttribute(docCalendarDoc, "Resources");
                    string strReturnReceipt = readCalendarAttribute(docCalendarDoc, "ReturnReceipt");
                    string strStartTimeZone = readCalendarAttribute(docCalendarDoc, "StartTimeZone");




                    // The three name lists below use the same join as Categories, but with ';' as
                    // the separator. For example, {"A", "", "B"} becomes "A;B".
                    string strAltFYINames = null;
                    string strAltFYINamesValue = null;
                    string strAltFYINamesArray = null;

                    if (((object[])docCalendarDoc.GetItemValue("AltFYINames")).Length > 0)
                    {
                        strAltFYINamesValue = ((object[])docCalendarDoc.GetItemValue("AltFYINames"))[0] as string;
                        if (strAltFYINamesValue != null)
                        {
                            for (int i = 0; i < ((object[])docCalendarDoc.GetItemValue("AltFYINames")).Length; i++)
                            {
                                strAltFYINamesArray = ((object[])docCalendarDoc.GetItemValue("AltFYINames"))[i] as string;
                                if (strAltFYINamesArray != null && strAltFYINamesArray != "")
                                {
                                    strAltFYINames = strAltFYINames + strAltFYINamesArray + ";";
                                }
                            }

                            if (strAltFYINames != null && strAltFYINames != "")
                            {
                                strAltFYINames = strAltFYINames.Remove(strAltFYINames.Length - 1);
                            }
                            else
                            {
                                strAltFYINames = "";
                            }
                        }
                        else
                        {
                            // A non-string first value gives null here, matching the Categories
                            // case.
                            strAltFYINames = ((object[])docCalendarDoc.GetItemValue("AltFYINames"))[0] as string;
                        }

                    }
                    else
                    {
                        strAltFYINames = "";
                    }




                    string strAltOptionalNames = null;
                    string strAltOptionalNamesValue = null;
                    string strAltOptionalNamesArray = null;

                    if (((object[])docCalendarDoc.GetItemValue("AltOptionalNames")).Length > 0)
                    {
                        strAltOptionalNamesValue = ((object[])docCalendarDoc.GetItemValue("AltOptionalNames"))[0] as string;
                        if (strAltOptionalNamesValue != null)
                        {
                            for (int i = 0; i < ((object[])docCalendarDoc.GetItemValue("AltOptionalNames")).Length; i++)
                            {
                                strAltOptionalNamesArray = ((object[])docCalendarDoc.GetItemValue("AltOptionalNames"))[i] as string;
                                if (strAltOptionalNamesArray != null && strAltOptionalNamesArray != "")
                                {
                                    strAltOptionalNames = strAltOptionalNames + strAltOptionalNamesArray + ";";
                                }
                            }

                            if (strAltOptionalNames != null && strAltOptionalNames != "")
                            {
                                strAltOptionalNames = strAltOptionalNames.Remove(strAltOptionalNames.Length - 1);
                            }
                            else
                            {
                                strAltOptionalNames = "";
                            }
                        }
                        else
                        {
                            strAltOptionalNames = ((object[])docCalendarDoc.GetItemValue("AltOptionalNames"))[0] as string;
                        }

                    }
                    else
                    {
                        strAltOptionalNames = "";
                    }

                    string strAltRequiredNames = null;
                    string strAltRequiredNamesValue = null;
                    string strAltRequiredNamesArray = null;

                    if (((object[])docCalendarDoc.GetItemValue("AltRequiredNames")).Length > 0)
                    {
                        strAltRequiredNamesValue = ((object[])docCalendarDoc.GetItemValue("AltRequiredNames"))[0] as string;
                        if (strAltRequiredNamesValue != null)
                        {
                            for (int i = 0; i < ((object[])docCalendarDoc.GetItemValue("AltRequiredNames")).Length; i++)
                            {
                                strAltRequiredNamesArray = ((object[])docCalendarDoc.GetItemValue("AltRequiredNames"))[i] as string;
                                if (strAltRequiredNamesArray != null && strAltRequiredNamesArray != "")
                                {
                                    strAltRequiredNames = strAltRequiredNames + strAltRequiredNamesArray + ";";
                                }
                            }

                            if (strAltRequiredNames != null && strAltRequiredNames != "")
                            {
                                strAltRequiredNames = strAltRequiredNames.Remove(strAltRequiredNames.Length - 1);
                            }
                            else
                            {
                                strAltRequiredNames = "";
                            }
                        }
                        else
                        {
                            strAltRequiredNames = ((object[])docCalendarDoc.GetItemValue("AltRequiredNames"))[0] as string;
                        }

                    }
                    else
                    {
                        strAltRequiredNames = "";
                    }



                    string strBlindCopyTo = readCalendarAttribute(docCalendarDoc, "BlindCopyTo");
                    string strCopyTo = readCalendarAttribute(docCalendarDoc, "CopyTo");
                    string strDeliveryReport = readCalendarAttribute(docCalendarDoc, "DeliveryReport");
                    string strdispRepeateDateList = readCalendarAttribute(docCalendarDoc, "dispRepeateDateList");
                    string strdispNum = readCalendarAttribute(docCalendarDoc, "dispNum");
                    string strINetBlindCopyTo = readCalendarAttribute(docCalendarDoc, "INetBlindCopyTo");
                    string strINetCopyTo = readCalendarAttribute(docCalendarDoc, "INetCopyTo");
                    string strINetSendTo = readCalendarAttribute(docCalendarDoc, "INetSendTo");
                    string strIsExternal = readCalendarAttribute(docCalendarDoc, "IsExternal");
                    string strMeetingPassword = readCalendarAttribute(docCalendarDoc, "MeetingPassword");
                    string strMeetingType = readCalendarAttribute(docCalendarDoc, "MeetingType");
                    string strOrgRepeat = readCalendarAttribute(docCalendarDoc, "OrgRepeat");
                    string strPresenters = readCalendarAttribute(docCalendarDoc, "Presenters");


                    string strRepeatAdjust = "";
                    string strRepeatAdjustArrayValue = "";

                    // Get Multi Value Repeat Adjust value from document Object
                    // variable name :: strRepeatAdjustArrayValue holding each Repeat Adjust value and adding to strRepeatAdjust and Seperated by ";".
                    for (int i = 0; i < ((object[])docCalendarDoc.GetItemValue("RepeatAdjust")).Length; i++)
                    {
                        strRepeatAdjustArrayValue = ((object[])docCalendarDoc.GetItemValue("RepeatAdjust"))[i] as string;

                        if (strRepeatAdjustArrayValue != null && strRepeatAdjustArrayValue != "")
                        {
                            strRepeatAdjust = strRepeatAdjust + strRepeatAdjustArrayValue + ";";
                        }
                    }
                    if (strRepeatAdjust != null && strRepeatAdjust != "")
                    {
                        // Only one trailing ';' can exist, because empty entries are skipped
                        // above, so TrimEnd removes just the separator.
                        strRepeatAdjust = strRepeatAdjust.TrimEnd(';');
                    }




                    string strRepeatForUnit = readCalendarAttribute(docCalendarDoc, "RepeatForUnit");
                    string strRepeatHow = readCalendarAttribute(docCalendarDoc, "RepeatHow");
                    string strRepeatInterval = readCalendarAttribute(docCalendarDoc, "RepeatInterval");
                    string strRepeats = readCalendarAttribute(docCalendarDoc, "Repeats");
                    string strRepeatUnit = readCalendarAttribute(docCalendarDoc, "RepeatUnit");
                    string strRepeatWeekends = readCalendarAttribute(docCalendarDoc, "RepeatWeekends");
                    string strSendTo = readCalendarAttribute(docCalendarDoc, "SendTo");
                    string strLocation = readCalendarAttribute(docCalendarDoc, "Location");
                    string strUpdateSeq = readCalendarAttribute(docCalendarDoc, "UpdateSeq");

                    // new DateTime() equals DateTime.MinValue. A date that is DBNull and a date
                    // whose text is empty therefore both end up as MinValue in the row.
                    DateTime dtEndDate = new DateTime();
                    DateTime dtEndDateTime = new DateTime();
                    DateTime dtStartDate = new DateTime();
                    DateTime dtSTARTDATETIME = new DateTime();
                    DateTime dtStartTime = new DateTime();
                    DateTime dtEndTime = new DateTime();
                    DateTime dtlastDate = new DateTime();
                    DateTime dtRepeatUntil = new DateTime();
                    DateTime dtRepeatStartDate = new DateTime();

                    DateTime dtCalendarDateTime = new DateTime();
                    DateTime dtCalendarDateTime2 = new DateTime();
                    DateTime dtRepeatInstanceDates = new DateTime();
                    DateTime dtRepeatInstanceDates2 = new DateTime();

                    int j = 0;

                    // Only the first CalendarDateTime value is read here. The last value is read
                    // separately below, so a multi-value item yields its first and last dates.
                    if (!((object[])docCalendarDoc.GetItemValue("CalendarDateTime"))[0].Equals(System.DBNull.Value))
                    {
                       if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("CalendarDateTime"))[0].ToString()))
                       {
                            // The cast requires the item value to be a boxed DateTime. Any other
                            // type throws and ends the entry in the outer catch.
                            dtCalendarDateTime = (DateTime)((object[])docCalendarDoc.GetItemValue("CalendarDateTime"))[0];
                       }
                       else if(((object[])docCalendarDoc.GetItemValue("CalendarDateTime"))[0].ToString() == null)
                       {
                           dtCalendarDateTime = DateTime.MinValue;
                       }
                       else
                       {
                           dtCalendarDateTime = DateTime.MinValue;
                       }
                       
                    }

                    // j is the last index. For a single-value item it is 0, so both
                    // CalendarDateTime columns get the same date.
                    j = ((object[])docCalendarDoc.GetItemValue("CalendarDateTime")).Length;
                    j = j - 1;

                    if (!((object[])docCalendarDoc.GetItemValue("CalendarDateTime"))[j].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("CalendarDateTime"))[j].ToString()))
                        {
                            dtCalendarDateTime2 = (DateTime)((object[])docCalendarDoc.GetItemValue("CalendarDateTime"))[j];
                        }
                        else if (((object[])docCalendarDoc.GetItemValue("CalendarDateTime"))[j].ToString() == null)
                        {
                            dtCalendarDateTime2 = DateTime.MinValue;
                        }
                        else
                        {
                            dtCalendarDateTime2 = DateTime.MinValue;
                        }
                    }


                    j = 0;
                    if (!((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[0].ToString()))
                        {
                            dtRepeatInstanceDates = (DateTime)((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[0];
                        }
                        else if (((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[0].ToString() == null)
                        {
                            dtRepeatInstanceDates = DateTime.MinValue;
                        }
                        else
                        {
                            dtRepeatInstanceDates = DateTime.MinValue;
                        }
                    }


                    // As with CalendarDateTime, the first and last RepeatInstanceDates values fill
                    // two separate columns.
                    j = ((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates")).Length;
                    j = j - 1;

                    if (!((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[j].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[j].ToString()))
                        {
                            dtRepeatInstanceDates2 = (DateTime)((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[j];
                        }
                        else if (((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[j].ToString() == null)
                        {
                            dtRepeatInstanceDates2 = DateTime.MinValue;
                        }
                        else
                        {
                            dtRepeatInstanceDates2 = DateTime.MinValue;
                        }
                    }

                    if (!((object[])docCalendarDoc.GetItemValue("lastDate"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("lastDate"))[0].ToString()))
                        {
                            dtlastDate = (DateTime)((object[])docCalendarDoc.GetItemValue("lastDate"))[0];
                        }
                        else if (((object[])docCalendarDoc.GetItemValue("lastDate"))[0].ToString() == null)
                        {
                            dtlastDate = DateTime.MinValue;
                        }
                        else
                        {
                            dtlastDate = DateTime.MinValue;
                        }
                    }

                    if (!((object[])docCalendarDoc.GetItemValue("RepeatUntil"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("RepeatUntil"))[0].ToString()))
                        {
                            dtRepeatUntil = (DateTime)((object[])docCalendarDoc.GetItemValue("RepeatUntil"))[0];
                        }
                        else if (((object[])docCalendarDoc.GetItemValue("RepeatUntil"))[0].ToString() == null)
                        {
                            dtRepeatUntil = DateTime.MinValue;
                        }
                        else
                        {
                            dtRepeatUntil = DateTime.MinValue;
                        }
                    }

                    if (!((object[])docCalendarDoc.GetItemValue("RepeatStartDate"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("RepeatStartDate"))[0].ToString()))
                        {
                            dtRepeatStartDate = (DateTime)((object[])docCalendarDoc.GetItemValue("RepeatStartDate"))[0];
                        }
                        else if (((object[])docCalendarDoc.GetItemValue("RepeatStartDate"))[0].ToString() == null)
                        {
                            dtRepeatStartDate = DateTime.MinValue;
                        }
                        else
                        {
                            dtRepeatStartDate = DateTime.MinValue;
                        }
                    }

                    // Get EndDate value from document Object
                    if (!((object[])docCalendarDoc.GetItemValue("EndDate"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("EndDate"))[0].ToString()))
                        {
                            // The direct cast is tried first. If the value is not a boxed
                            // DateTime, the fallback expects text in year-month-day order
                            // separated by '-'.
                            try
                            {
                                dtEndDate = (DateTime)(((object[])docCalendarDoc.GetItemValue("EndDate"))[0]);
                            }
                            catch (Exception ex)
                            {
                                
                                string[] EndDate = ((((object[])(docCalendarDoc.GetItemValue("EndDate")))[0]).ToString()).Split('-');
                                dtEndDate = new DateTime(Convert.ToInt32(EndDate[0]), Convert.ToInt32(EndDate[1]), Convert.ToInt32(EndDate[2]));
                            }
                        }
                        else
                        {
                            dtEndDate = DateTime.MinValue;
                        }
                    }

                    // Get EndDateTime value from document Object

                    if (!((object[])docCalendarDoc.GetItemValue("EndDateTime"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("EndDateTime"))[0].ToString()))
                        {
                            dtEndDateTime = (DateTime)(((object[])docCalendarDoc.GetItemValue("EndDateTime"))[0]);
                        }
                        else
                        {
                            dtEndDateTime = DateTime.MinValue;
                        }
                    }

                    // Get StartDate value from document Object

                    if (!((object[])docCalendarDoc.GetItemValue("StartDate"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("StartDate"))[0].ToString()))
                        {
                            try
                            {
                                dtStartDate = (DateTime)(((object[])docCalendarDoc.GetItemValue("StartDate"))[0]);
                            }
                            catch (Exception ex)
                            {
                                string[] StartDate = ((((object[])(docCalendarDoc.GetItemValue("StartDate")))[0]).ToString()).Split('-');
                                // Dates built by the fallback have no time part, so the time of
                                // day is midnight.
                                dtStartDate = new DateTime(Convert.ToInt32(StartDate[0]), Convert.ToInt32(StartDate[1]), Convert.ToInt32(StartDate[2]));
                            }
                        }
                        else
                        {
                            dtStartDate = DateTime.MinValue;
                        }
                    }

                    // Get STARTDATETIME value from document Object

                    if (!((object[])docCalendarDoc.GetItemValue("STARTDATETIME"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("STARTDATETIME"))[0].ToString()))
                        {
                            dtSTARTDATETIME = (DateTime)(((object[])docCalendarDoc.GetItemValue("STARTDATETIME"))[0]);
                        }
                        else
                        {
                            dtSTARTDATETIME = DateTime.MinValue;
                        }
                    }

                    // Get StartTime value from document Object
                    if (!((object[])docCalendarDoc.GetItemValue("StartTime"))[0].Equals(System.DBNull.Value))
                    {
                        // StartTime is accepted only when its runtime type is DateTime. Any other
                        // value becomes MinValue instead of throwing in the cast, unlike the other
                        // date items.
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("StartTime"))[0].ToString()) && ((object[])docCalendarDoc.GetItemValue("StartTime"))[0].GetType().ToString().Equals("System.DateTime"))
                        {
                            dtStartTime = (DateTime)(((object[])docCalendarDoc.GetItemValue("StartTime"))[0]);
                        }
                        else
                        {
                            dtStartTime = DateTime.MinValue;
                        }
                    }



                    //Get EndTime Value from document Object
                    if (!((object[])docCalendarDoc.GetItemValue("EndTime"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("EndTime"))[0].ToString()))
                        {
                            dtEndTime = (DateTime)(((object[])docCalendarDoc.GetItemValue("EndTime"))[0]);
                        }
                        else
                        {
                            dtEndTime = DateTime.MinValue;
                        }
                    }


                    int iRepeatFor = 0;
                    // An empty first value means 0. Otherwise Convert.ToInt32 converts it, and if
                    // the item holds a double it rounds half to even, so 2.5 becomes 2.
                    if (((object[])docCalendarDoc.GetItemValue("RepeatFor"))[0].ToString() == "")
                    {
                        iRepeatFor = 0;
                    }
                    else
                    {
                        iRepeatFor = Convert.ToInt32(((object[])docCalendarDoc.GetItemValue("RepeatFor"))[0]);
                    }

                    string strRepeatInstanceDates = "";
                    DateTime datVal = DateTime.MinValue;
                    DateTime datVal2 = DateTime.MinValue;

                    // All instance dates are joined with commas using DateTime.ToString(), which
                    // follows the current culture. MinValue entries are left out. Every entry must
                    // be a boxed DateTime or the cast throws.
                    if (((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates")).Length > 0)
                    {
                        if (!((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[0].Equals(System.DBNull.Value))
                        {
                            if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[0].ToString()))
                            {
                                datVal = (DateTime)(((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[0]);
                                for (int i = 0; i < ((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates")).Length; i++)
                                {
                                    datVal2 = (DateTime)(((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[i]);
                                    if(datVal2 != DateTime.MinValue)
                                    {
                                        strRepeatInstanceDates = strRepeatInstanceDates + datVal2.ToString() + ",";
                                    }
                                }
                                if (strRepeatInstanceDates != null && strRepeatInstanceDates != "")
                                {
                                    // Removes the trailing comma. For two instances the result is
                                    // "date1,date2".
                                    strRepeatInstanceDates = strRepeatInstanceDates.Remove(strRepeatInstanceDates.Length - 1);
                                }
                                else
                                {
                                    strRepeatInstanceDates = "";
                                }
                            }
                        }
                        else
                        {
                            strRepeatInstanceDates = "";
                        }

                    }
                    else
                    {
                        strRepeatInstanceDates = "";
                    }

                    string strAlarms = "";

                    // Only the first Alarms value is kept. A value that is not a string yields
                    // null through "as string".
                    if (((object[])docCalendarDoc.GetItemValue("Alarms"))[0] != null && ((object[])docCalendarDoc.GetItemValue("Alarms"))[0].ToString() != string.Empty)
                    {
                        strAlarms = ((object[])docCalendarDoc.GetItemValue("Alarms"))[0] as string;
                    }

                    string strAlarmOffset = "";
                    int iAlarmOffset = 0;
                    // The offset text is trimmed and must parse as a whole number. Text such as
                    // "15.5" throws, and the entry is skipped by the outer catch.
                    if (!((object[])docCalendarDoc.GetItemValue("$AlarmOffset"))[0].Equals(System.DBNull.Value))
                    {
                        strAlarmOffset = ((object[])docCalendarDoc.GetItemValue("$AlarmOffset"))[0].ToString();
                        if (strAlarmOffset != null && strAlarmOffset != "")
                        {
                            strAlarmOffset = strAlarmOffset.Trim();
                            iAlarmOffset = Convert.ToInt32(strAlarmOffset);
                        }
                    }

                    // The literal "Calendar" is passed to getAttachment and also fills the two
                    // columns after the leading 0.
                    string attachment = "Calendar";
                    string strAttachment=null;

                    // strAttachment stays null when the document has no $File item.
                    if (docCalendarDoc.HasItem("$File"))
                        strAttachment = getAttachment(docCalendarDoc, attachment, attachmentPath);

                    // The argument order must match the column order of CalendarTable exactly. A
                    // value in the wrong place lands silently in another column, or fails if the
                    // column type differs. "False" is passed as a constant.
                    CalendarTable.Rows.Add(0, attachment, attachment, strAppointmentType, strApptUNID, strBody, strBodyType, strAltChair, strCategories, strChair, strPublicAccess,
                     strBusyPriority, strSubject, strConferenceCallInfo, strdispAlarms, strdispAlarmsRd, strdispAppointmentType, strDispDuration, strdispDuration_1,
                     strdispRepeatAdjust, strdispRepeatDateList, strdispRepeateDates, strdispRepeateText, strdispRestrictAttendence, strEncrypt, dtEndDate, dtEndDateTime,
                     strEndTimeZone, strEnterBlindCopyTo, strEnterCopyTo, strEnterSendTo, strForm, strfrom, strLocation, strNotes, strOnlineLocation, strOnlineMeeting, strOnlinePlace,
                     strResources, strReturnReceipt, dtStartDate, dtSTARTDATETIME, dtStartTime, strStartTimeZone, strAltFYINames, strAltOptionalNames, strAltRequiredNames, strUpdateSeq,
                     strBlindCopyTo, strCopyTo, strDeliveryReport, strdispRepeateDateList, strdispNum, dtEndTime, strINetBlindCopyTo, strINetCopyTo, strINetSendTo, strIsExternal,
                     strMeetingPassword, strMeetingType, strOrgRepeat, strPresenters, strRepeatAdjust, iRepeatFor, strRepeatForUnit, strRepeatHow, strRepeatInterval, strRepeats,
                     dtRepeatStartDate, strRepeatUnit, dtRepeatUntil, strRepeatWeekends, strSendTo, "False", strAttachment, dtlastDate, dtCalendarDateTime, dtCalendarDateTime2,
                     dtRepeatInstanceDates, dtRepeatInstanceDates2, strAlarms, iAlarmOffset);


                    // The new row is read back as Rows[0]. This relies on the table being empty on
                    // entry, which the Remove at the end of this block, or the Clear in finally
                    // after an error, maintains.
                    DataRow dr = CalendarTable.Rows[0];
                    if (dr != null)
                    {

                        int iRepeats = 0;

                        string[] strRepeatValues = null;

                        // RepeatInterval text must be an integer string, otherwise Convert throws
                        // and the entry is skipped. An empty value leaves iRepeats at 0.
                        if (strRepeatInterval != null && strRepeatInterval != "")
                        {
                            iRepeats = Convert.ToInt32(strRepeatInterval);
                        }

                        if (strRepeatAdjust != null && strRepeatAdjust != "")
                        {
                            strRepeatValues = strRepeatAdjust.Split(';');
                        }


                        // The choice of path depends on the repeat unit. "C" always goes to custom
                        // recurrence. "Y"/"YD" go to custom recurrence only when the interval is
                        // above 1. "MD"/"MP" go to custom recurrence only with more than one
                        // adjust value. Everything else becomes a regular item.
                        if (strRepeatUnit == "C")
                        {
                            // Entries whose ApptUNID is already in m_objListOfAppt are not
                            // converted again, which keeps the same appointment from producing
                            // duplicate items.
                            if (!m_objListOfAppt.Contains(dr["ApptUNID"].ToString()))
                            {
                                // The custom recurrence paths run without checking IsEncrypted.
                                // Only the createCalenderItem paths count encrypted entries
                                // instead of converting them.
                                setCustomReccurrance(dr, strRepeatInstanceDates);
                            }
                        }
                        else if (strRepeatUnit == "Y" || strRepeatUnit == "YD")
                        {
                            if (iRepeats > 1)
                            {
                                if (!m_objListOfAppt.Contains(dr["ApptUNID"].ToString()))
                                {
                                    setCustomReccurrance(dr, strRepeatInstanceDates);
                                }
                            }
                            else
                            {
                                if (!m_objListOfAppt.Contains(dr["ApptUNID"].ToString()))
                                {
                                    if (!docCalendarDoc.IsEncrypted)
                                    {
                                        createCalenderItem(dr, strRepeatInstanceDates);
                                    }
                                    else
                                    {
                                        // Encrypted entries are counted but produce no item.
                                        m_iEncryptedCalendar++;
                                    }
                                }
                            }
                        }
                        else if (strRepeatUnit == "MD" || strRepeatUnit == "MP")
                        {
                            // The number of adjust values comes from the ';' split above. For
                            // example, "a;b" gives 2, which selects custom recurrence.
                            if (strRepeatValues != null && strRepeatValues.Length > 1)
                            {
                                if (!m_objListOfAppt.Contains(dr["ApptUNID"].ToString()))
                                {
                                    setCustomReccurrance(dr, strRepeatInstanceDates);
                                }
                            }
                            else
                            {
                                if (!m_objListOfAppt.Contains(dr["ApptUNID"].ToString()))
                                {
                                    if (!docCalendarDoc.IsEncrypted)
                                    {
                                        createCalenderItem(dr, strRepeatInstanceDates);
                                    }
                                    else
                                    {
                                        m_iEncryptedCalendar++;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (!m_objListOfAppt.Contains(dr["ApptUNID"].ToString()))
                            {
                                if (!docCalendarDoc.IsEncrypted)
                                {
                                    createCalenderItem(dr, strRepeatInstanceDates);
                                }
                                else
                                {
                                    m_iEncryptedCalendar++;
                                }
                            }
                        }
                        // Removing the row leaves the table empty, so the next call can again read
                        // its new row at index 0.
                        CalendarTable.Rows.Remove(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                // The NSF name is logged first so that errors from many files can be told apart.
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> addCalendarTableData() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            finally
            {
                // The document's COM object is always released here. The caller must not use its
                // reference to this document after the call. Setting the parameter to null affects
                // only this method's copy.
                if (docCalendarDoc != null)
                    ComObject.ReleaseComObject(docCalendarDoc);
                docCalendarDoc = null;
                // A row left behind by an error would be read as the next entry's Rows[0].
                if (CalendarTable != null)
                    CalendarTable.Rows.Clear();
            }
        }

        /// <summary>
        /// Returns the first value of the item as a string. A non-string first value, such as a
        /// number or date, returns null. Any exception, for example reading an item with no values,
        /// returns "" and logs the item name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string readCalendarAttribute(Domino.NotesDocument docCalendarDoc, string key)
        {
            string strkeyVal = null;
            try
            {
                // "as string" never throws on a type mismatch. It gives null, so callers can
                // receive null as well as "".
                strkeyVal = ((object[])docCalendarDoc.GetItemValue(key))[0] as string;
            }
            catch (Exception ex)
            {
                strkeyVal = "";
                m_objLogFile.Error("NsfToPstConversion class -> readCalendarAttribute() :: " + ex.Message);
                m_objLogFile.Error("Property Name :: " + key);
            }
            return strkeyVal;
        }

    }
}
