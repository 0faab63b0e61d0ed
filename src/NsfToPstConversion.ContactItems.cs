/*
 * Writes Lotus Notes contact data into the destination PST through Redemption RDO objects, one
 * DataRow per contact or group. createContactTypeFolders stores the target folder in the shared
 * field m_objDestFolder, and createContactItem and createDistributionItem both add their items to
 * that folder, so it must run before them. Each method catches its own exceptions and logs them
 * through m_objLogFile, so a bad row is skipped and the caller does not see the failure.
 * createContactItem increments m_iContactCnt only after a successful Save. getRepeatWeekDays is a
 * separate helper that reduces a comma-separated date list to the distinct weekdays it covers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

using System.IO;

using System.Windows.Forms;

using log4net;
using log4net.Config;
using log4net.Repository.Hierarchy;
using log4net.Appender;
using log4net.Layout;


using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.OleDb;

using Domino;
using Redemption;

using System.Data;
using Microsoft.Win32;

namespace QUARENOR.MailMigration
{
    partial class NsfToPstConversion
    {
        /// <summary>
        /// Turns a comma-separated list of date strings into the distinct weekdays they fall on, as
        /// digit strings from "0" (Sunday) to "6" (Saturday), in order of first appearance. For
        /// example, dates falling on a Monday, a Wednesday and another Monday give arrWeekDays =
        /// {"1","3"}. arrWeekDays is assigned only after the whole list parses, so any exception
        /// leaves it null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getRepeatWeekDays(string str_dispRepeatDateList, out int DayDuration, out string[] arrWeekDays)
        {
            // Out parameters must be assigned before the try, because these are the values the
            // caller receives when the catch path runs.
            DayDuration = 0;
            arrWeekDays = null;
            try
            {
                string str;
                ArrayList arrPeriodList = new ArrayList();
                DateTime eDate = DateTime.MinValue;
                String str_DayOfWeek = "";

                // An empty input splits into one empty entry, which DateTime.Parse rejects, so the
                // method ends in the catch. A null input throws here and is also caught. Each
                // entry is parsed with the current culture.
                foreach (string strSpl in str_dispRepeatDateList.Split(','))
                {
                    //For getting DAYS Duration
                    eDate = DateTime.Parse(strSpl);
                    // Each case stores the same digit as the numeric value of the DayOfWeek enum.
                    // The Contains check keeps each digit once, so the list holds at most seven
                    // entries.
                    switch (eDate.DayOfWeek)
                    {
                        case DayOfWeek.Sunday:
                            str_DayOfWeek = "0";
                            if (!arrPeriodList.Contains(str_DayOfWeek))
                                arrPeriodList.Add(str_DayOfWeek);
                            break;


                        case DayOfWeek.Monday:
                            str_DayOfWeek = "1";
                            if (!arrPeriodList.Contains(str_DayOfWeek))
                                arrPeriodList.Add(str_DayOfWeek);
                            break;

                        case DayOfWeek.Tuesday:
                            str_DayOfWeek = "2";
                            if (!arrPeriodList.Contains(str_DayOfWeek))
                                arrPeriodList.Add(str_DayOfWeek);
                            break;

                        case DayOfWeek.Wednesday:
                            str_DayOfWeek = "3";
                            if (!arrPeriodList.Contains(str_DayOfWeek))
                                arrPeriodList.Add(str_DayOfWeek);
                            break;

                        case DayOfWeek.Thursday:
                            str_DayOfWeek = "4";
                            if (!arrPeriodList.Contains(str_DayOfWeek))
                                arrPeriodList.Add(str_DayOfWeek);
                            break;

                        case DayOfWeek.Friday:
                            str_DayOfWeek = "5";
                            if (!arrPeriodList.Contains(str_DayOfWeek))
                                arrPeriodList.Add(str_DayOfWeek);
                            break;

                        case DayOfWeek.Saturday:
                            str_DayOfWeek = "6";
                            if (!arrPeriodList.Contains(str_DayOfWeek))
                                arrPeriodList.Add(str_DayOfWeek);
                            break;
                    }
                }
                // Reaching this point means at least one date parsed, because Split always yields
                // at least one entry. For example, the list {"1","3"} becomes "1;3;", is trimmed
                // to "1;3", and is split back into a 1 to 7 element array.
                str = "";
                for (int i = 0; i < arrPeriodList.Count; i++)
                {
                    String strSpl = arrPeriodList[i].ToString();
                    str = str + strSpl + ";";
                }
                arrWeekDays = str.TrimEnd(';').Split(';');
            }
            catch (Exception _exp)
            {
                // Only logged: the caller receives DayDuration 0 and arrWeekDays null and must
                // handle the null itself.
                m_objLogFile.Error("NsfToPstConversion class -> calculateDayDuration() : " + _exp.Message);
                m_objLogFile.Error(" Stack Strace : " + _exp.StackTrace);
            }
        }//function getRepeatWeekDays ends

        /// <summary>
        /// Finds or creates the destination folder and leaves it in m_objDestFolder for
        /// createContactItem and createDistributionItem. The name, or a nested folder's full path,
        /// is tried under the IPM root first, and the fallbacks run only when that yields null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createContactTypeFolders(Int32 p_iParentId, string p_strFolderName, String p_strFolderPath)
        {
            try
            {

                // For a top-level folder (p_iParentId 0), only the plain name is given to
                // createFolders. Any positive id uses p_strFolderPath instead, so that path must
                // already contain the parent chain.
                string strFolderName = p_strFolderName;
                // A nested folder is created by its full path, so it lands under its parent.
                m_objDestFolder = createFolders(m_objDestPstStore.IPMRootFolder, p_iParentId > 0 ? p_strFolderPath : strFolderName, (int)rdoDefaultFolders.olFolderContacts);

                // A null result from the first createFolders call is the only trigger for the
                // fallbacks. A non-null folder is used as it is.
                if (m_objDestFolder == null)
                {
                    // A parent id of 0 adds the folder directly under the IPM root with the
                    // contacts default type. A negative id matches neither branch, so
                    // m_objDestFolder stays null.
                    if (p_iParentId == 0)// Creates folder in First Level of Hierarchy
                        m_objDestFolder = m_objDestPstStore.IPMRootFolder.Folders.Add(strFolderName, (int)rdoDefaultFolders.olFolderContacts);
                    else if (p_iParentId > 0)
                    {
                        String folderPath = null;
                        // Clears the shared m_objParentFolder before the second createFolders
                        // call, which uses the same root, path and folder type as the first.
                        m_objParentFolder = null;
                        folderPath = p_strFolderPath;
                        m_objDestFolder = createFolders(m_objDestPstStore.IPMRootFolder, folderPath, (int)rdoDefaultFolders.olFolderContacts);

                    }
                }
            }
            catch (Exception _exp)
            {
                // Errors are only logged and the caller is not told. m_objDestFolder keeps
                // whatever value it held before the assignment that threw.
                m_objLogFile.Error("NsfToPstConversion class -> createContactTypeFolders() :  On " + _exp.StackTrace + _exp.Message);

            }
        }//function createContactTypeFolders ends

        /// <summary>
        /// Builds one contact in m_objDestFolder from a DataRow. The steps run in order: names and
        /// primary email, three label/value "Misc" slots, fixed fields with fallbacks, picture,
        /// attachments, Save, and finally the counter. Every column is read by name, so a row
        /// missing any of these columns throws and the whole contact is skipped after logging.
        /// DBNull values read through ToString become "", so they count as empty in every check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createContactItem(DataRow p_objDataRow)
        {
            // These are declared outside the try so the finally block can release whichever COM
            // objects were obtained before any failure.
            RDOContactItem objDestItem = null;
            RDOItems objDestFolderItems = null;
            RDOAttachments objAttachments = null;

            try
            {
                objDestFolderItems = m_objDestFolder.Items;
                // The item is created with the folder's own default type and then cast. If the
                // folder does not yield an RDOContactItem, the cast throws and the row is logged
                // and skipped.
                objDestItem = (RDOContactItem)objDestFolderItems.Add(m_objDestFolder.DefaultItemType);
                objDestItem.FirstName = p_objDataRow["FirstName"].ToString();
                objDestItem.MiddleName = p_objDataRow["MiddleInitial"].ToString();
                objDestItem.LastName = p_objDataRow["LastName"].ToString();
                objDestItem.InternetFreeBusyAddress = p_objDataRow["InternetAddress"].ToString();

                // MailAddress wins over InternetAddress for Email1. If both are empty,
                // Email1Address is not set.
                if (p_objDataRow["MailAddress"].ToString() != "")
                {
                    objDestItem.Email1Address = p_objDataRow["MailAddress"].ToString();
                }
                else if (p_objDataRow["InternetAddress"].ToString() != "")
                {
                    objDestItem.Email1Address = p_objDataRow["InternetAddress"].ToString();
                }


                // Slot 1 is matched case-insensitively through ToUpper. Labels with a dedicated
                // contact property set that property. Other known labels go through set_Fields
                // keyed by the label exactly as it appears in the row, not upper-cased. For
                // example, a label "HomeEmail" stores MiscPhone1 under the name "HomeEmail".
                if (p_objDataRow["MiscPhone1"].ToString() != "")
                {
                    switch (p_objDataRow["MiscLabel1"].ToString().ToUpper())
                    {
                        case "NICKNAME":
                            objDestItem.NickName = p_objDataRow["MiscPhone1"].ToString();
                            break;
                        case "WORK2EMAIL":
                            objDestItem.Email2Address = p_objDataRow["MiscPhone1"].ToString();
                            break;
                        case "WORK3EMAIL":
                            objDestItem.Email3Address = p_objDataRow["MiscPhone1"].ToString();
                            break;
                        case "HOMEEMAIL":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel1"].ToString(), p_objDataRow["MiscPhone1"].ToString());
                            break;
                        case "SCHOOLEMAIL":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel1"].ToString(), p_objDataRow["MiscPhone1"].ToString());
                            break;
                        case "OTHEREMAIL":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel1"].ToString(), p_objDataRow["MiscPhone1"].ToString());
                            break;
                        case "WORK2PHONE":
                            objDestItem.Business2TelephoneNumber = p_objDataRow["MiscPhone1"].ToString();
                            break;
                        case "WORK3PHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel1"].ToString(), p_objDataRow["MiscPhone1"].ToString());
                            break;
                        case "HOME2PHONE":
                            objDestItem.Home2TelephoneNumber = p_objDataRow["MiscPhone1"].ToString();
                            break;
                        case "HOME3PHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel1"].ToString(), p_objDataRow["MiscPhone1"].ToString());
                            break;
                        case "WORKFAX2PHONE":
                            objDestItem.BusinessFaxNumber = p_objDataRow["MiscPhone1"].ToString();
                            break;
                        case "WORKFAX3PHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel1"].ToString(), p_objDataRow["MiscPhone1"].ToString());
                            break;
                        case "ASSISTANTPHONE":
                            objDestItem.AssistantTelephoneNumber = p_objDataRow["MiscPhone1"].ToString();
                            break;
                        case "ASSISTANT2PHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel1"].ToString(), p_objDataRow["MiscPhone1"].ToString());
                            break;
                        case "ASSISTANT3PHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel1"].ToString(), p_objDataRow["MiscPhone1"].ToString());
                            break;
                        case "OTHERPHONE":
                            objDestItem.OtherTelephoneNumber = p_objDataRow["MiscPhone1"].ToString();
                            break;
                        case "OTHERFAXPHONE":
                            objDestItem.OtherFaxNumber = p_objDataRow["MiscPhone1"].ToString();
                            break;
                        case "SCHOOLPHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel1"].ToString(), p_objDataRow["MiscPhone1"].ToString());
                            break;
                        case "ISDNPHONE":
                            objDestItem.ISDNNumber = p_objDataRow["MiscPhone1"].ToString();
                            break;
                        case "HOMEURL":
                            objDestItem.PersonalHomePage = p_objDataRow["MiscPhone1"].ToString();
                            break;
                        case "SCHOOLURL":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel1"].ToString(), p_objDataRow["MiscPhone1"].ToString());
                            break;
                        case "OTHERURL":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel1"].ToString(), p_objDataRow["MiscPhone1"].ToString());
                            break;
                        // Unknown labels are kept as named fields too. An empty label falls back
                        // to the field name "MiscPhone1", so the value is never dropped.
                        default:
                            if(p_objDataRow["MiscLabel1"].ToString() == "")
                                objDestItem.set_Fields("MiscPhone1", p_objDataRow["MiscPhone1"].ToString());
                            else
                            objDestItem.set_Fields(p_objDataRow["MiscLabel1"].ToString(), p_objDataRow["MiscPhone1"].ToString());
                            break;
                        
                    }
                }

                // Slot 2 uses the same mapping as slot 1. Slots run in order 1, 2, 3, so when two
                // slots name the same property the later one wins. For example, if MiscLabel1 and
                // MiscLabel2 are both "OTHERPHONE", OtherTelephoneNumber ends up holding
                // MiscPhone2.
                if (p_objDataRow["MiscPhone2"].ToString() != "")
                {
                    switch (p_objDataRow["MiscLabel2"].ToString().ToUpper())
                    {
                        case "NICKNAME":
                            objDestItem.NickName = p_objDataRow["MiscPhone2"].ToString();
                            break;
                        case "WORK2EMAIL":
                            objDestItem.Email2Address = p_objDataRow["MiscPhone2"].ToString();
                            break;
                        case "WORK3EMAIL":
                            objDestItem.Email3Address = p_objDataRow["MiscPhone2"].ToString();
                            break;
                        case "HOMEEMAIL":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel2"].ToString(), p_objDataRow["MiscPhone2"].ToString());
                            break;
                        case "SCHOOLEMAIL":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel2"].ToString(), p_objDataRow["MiscPhone2"].ToString());
                            break;
                        case "OTHEREMAIL":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel2"].ToString(), p_objDataRow["MiscPhone2"].ToString());
                            break;
                        case "WORK2PHONE":
                            objDestItem.Business2TelephoneNumber = p_objDataRow["MiscPhone2"].ToString();
                            break;
                        case "WORK3PHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel2"].ToString(), p_objDataRow["MiscPhone2"].ToString());
                            break;
                        case "HOME2PHONE":
                            objDestItem.Home2TelephoneNumber = p_objDataRow["MiscPhone2"].ToString();
                            break;
                        case "HOME3PHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel2"].ToString(), p_objDataRow["MiscPhone2"].ToString());
                            break;
                        case "WORKFAX2PHONE":
                            objDestItem.BusinessFaxNumber = p_objDataRow["MiscPhone2"].ToString();
                            break;
                        case "WORKFAX3PHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel2"].ToString(), p_objDataRow["MiscPhone2"].ToString());
                            break;
                        case "ASSISTANTPHONE":
                            objDestItem.AssistantTelephoneNumber = p_objDataRow["MiscPhone2"].ToString();
                            break;
                        case "ASSISTANT2PHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel2"].ToString(), p_objDataRow["MiscPhone2"].ToString());
                            break;
                        case "ASSISTANT3PHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel2"].ToString(), p_objDataRow["MiscPhone2"].ToString());
                            break;
                        case "OTHERPHONE":
                            objDestItem.OtherTelephoneNumber = p_objDataRow["MiscPhone2"].ToString();
                            break;
                        case "OTHERFAXPHONE":
                            objDestItem.OtherFaxNumber = p_objDataRow["MiscPhone2"].ToString();
                            break;
                        case "SCHOOLPHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel2"].ToString(), p_objDataRow["MiscPhone2"].ToString());
                            break;
                        case "ISDNPHONE":
                            objDestItem.ISDNNumber = p_objDataRow["MiscPhone2"].ToString();
                            break;
                        case "HOMEURL":
                            objDestItem.PersonalHomePage = p_objDataRow["MiscPhone2"].ToString();
                            break;
                        case "SCHOOLURL":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel2"].ToString(), p_objDataRow["MiscPhone2"].ToString());
                            break;
                        case "OTHERURL":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel2"].ToString(), p_objDataRow["MiscPhone2"].ToString());
                            break;
                        default:
                            if (p_objDataRow["MiscLabel2"].ToString() == "")
                                objDestItem.set_Fields("MiscPhone2", p_objDataRow["MiscPhone2"].ToString());
                            else
                            objDestItem.set_Fields(p_objDataRow["MiscLabel2"].ToString(), p_objDataRow["MiscPhone2"].ToString());
                            break;
                    }
                }

                // Slot 3 uses the same mapping. Its empty-label fallback uses the field name
                // "MiscPhone3".
                if (p_objDataRow["MiscPhone3"].ToString() != "")
                {
                    switch (p_objDataRow["MiscLabel3"].ToString().ToUpper())
                    {
                        case "NICKNAME":
                            objDestItem.NickName = p_objDataRow["MiscPhone3"].ToString();
                            break;
                        case "WORK2EMAIL":
                            objDestItem.Email2Address = p_objDataRow["MiscPhone3"].ToString();
                            break;
                        case "WORK3EMAIL":
                            objDestItem.Email3Address = p_objDataRow["MiscPhone3"].ToString();
                            break;
                        case "HOMEEMAIL":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel3"].ToString(), p_objDataRow["MiscPhone3"].ToString());
                            break;
                        case "SCHOOLEMAIL":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel3"].ToString(), p_objDataRow["MiscPhone3"].ToString());
                            break;
                        case "OTHEREMAIL":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel3"].ToString(), p_objDataRow["MiscPhone3"].ToString());
                            break;
                        case "WORK2PHONE":
                            objDestItem.Business2TelephoneNumber = p_objDataRow["MiscPhone3"].ToString();
                            break;
                        case "WORK3PHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel3"].ToString(), p_objDataRow["MiscPhone3"].ToString());
                            break;
                        case "HOME2PHONE":
                            objDestItem.Home2TelephoneNumber = p_objDataRow["MiscPhone3"].ToString();
                            break;
                        case "HOME3PHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel3"].ToString(), p_objDataRow["MiscPhone3"].ToString());
                            break;
                        case "WORKFAX2PHONE":
                            objDestItem.BusinessFaxNumber = p_objDataRow["MiscPhone3"].ToString();
                            break;
                        case "WORKFAX3PHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel3"].ToString(), p_objDataRow["MiscPhone3"].ToString());
                            break;
                        case "ASSISTANTPHONE":
                            objDestItem.AssistantTelephoneNumber = p_objDataRow["MiscPhone3"].ToString();
                            break;
                        case "ASSISTANT2PHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel3"].ToString(), p_objDataRow["MiscPhone3"].ToString());
                            break;
                        case "ASSISTANT3PHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel3"].ToString(), p_objDataRow["MiscPhone3"].ToString());
                            break;
                        case "OTHERPHONE":
                            objDestItem.OtherTelephoneNumber = p_objDataRow["MiscPhone3"].ToString();
                            break;
                        case "OTHERFAXPHONE":
                            objDestItem.OtherFaxNumber = p_objDataRow["MiscPhone3"].ToString();
                            break;
                        case "SCHOOLPHONE":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel3"].ToString(), p_objDataRow["MiscPhone3"].ToString());
                            break;
                        case "ISDNPHONE":
                            objDestItem.ISDNNumber = p_objDataRow["MiscPhone3"].ToString();
                            break;
                        case "HOMEURL":
                            objDestItem.PersonalHomePage = p_objDataRow["MiscPhone3"].ToString();
                            break;
                        case "SCHOOLURL":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel3"].ToString(), p_objDataRow["MiscPhone3"].ToString());
                            break;
                        case "OTHERURL":
                            objDestItem.set_Fields(p_objDataRow["MiscLabel3"].ToString(), p_objDataRow["MiscPhone3"].ToString());
                            break;
                        default:
                            if (p_objDataRow["MiscLabel3"].ToString() == "")
                                objDestItem.set_Fields("MiscPhone3", p_objDataRow["MiscPhone3"].ToString());
                            else
                            objDestItem.set_Fields(p_objDataRow["MiscLabel3"].ToString(), p_objDataRow["MiscPhone3"].ToString());
                            break;
                    }
                }

                // These are direct casts, so a DBNull or non-DateTime value throws
                // InvalidCastException. That jumps to the catch before Save, so the contact is not
                // counted.
                objDestItem.Anniversary = (DateTime)p_objDataRow["Anniversary"];
                objDestItem.Birthday = (DateTime)p_objDataRow["Birthday"];
                objDestItem.Spouse = p_objDataRow["Spouse"].ToString();
                objDestItem.AssistantName = p_objDataRow["Assistant"].ToString();
                objDestItem.ManagerName = p_objDataRow["Manager"].ToString();
                objDestItem.Children = p_objDataRow["Children"].ToString();

                objDestItem.WebPage = p_objDataRow["WebSite"].ToString();

                objDestItem.Department = p_objDataRow["Department"].ToString();
                objDestItem.CompanyName = p_objDataRow["CompanyName"].ToString();
                objDestItem.NickName = p_objDataRow["AltFullName"].ToString();

                objDestItem.Body = p_objDataRow["Comment"].ToString();

                objDestItem.OfficeLocation = p_objDataRow["Location"].ToString();

                objDestItem.Categories = p_objDataRow["Categories"].ToString();


                // These named fields are written under fixed names even when their values are
                // empty strings.
                objDestItem.set_Fields("MailDomain", p_objDataRow["MailDomain"].ToString());
                objDestItem.set_Fields("ShortName", p_objDataRow["ShortName"].ToString());
                objDestItem.set_Fields("Personal Pager", p_objDataRow["PersPager"].ToString());
                objDestItem.set_Fields("Phonetic Name", p_objDataRow["PhoneticName"].ToString());



                // JobTitle falls back to the DisplyJobTitle column when JobTitle is empty.
                if (p_objDataRow["JobTitle"].ToString() != "")
                {
                    objDestItem.JobTitle = p_objDataRow["JobTitle"].ToString();
                }
                else
                {
                    objDestItem.JobTitle = p_objDataRow["DisplyJobTitle"].ToString();
                }


                // The mobile number prefers CellPhoneNumber and falls back to dspCellPhone.
                if (p_objDataRow["CellPhoneNumber"].ToString() != "")
                {
                    objDestItem.MobileTelephoneNumber = p_objDataRow["CellPhoneNumber"].ToString();
                }
                else
                {
                    objDestItem.MobileTelephoneNumber = p_objDataRow["dspCellPhone"].ToString();
                }

                objDestItem.PrimaryTelephoneNumber = p_objDataRow["primaryPhoneNumber"].ToString();

                // The pager prefers dspPager, then PhoneNumber_6. A further fallback to PersPager
                // runs later, once the home fields are set.
                if (p_objDataRow["dspPager"].ToString() != "")
                {
                    objDestItem.PagerNumber = p_objDataRow["dspPager"].ToString();
                }
                else
                {
                    objDestItem.PagerNumber = p_objDataRow["PhoneNumber_6"].ToString();
                }

                // The business phone prefers OfficePhoneNumber and falls back to dspPhone.
                if (p_objDataRow["OfficePhoneNumber"].ToString() != "")
                {
                    objDestItem.BusinessTelephoneNumber = p_objDataRow["OfficePhoneNumber"].ToString();
                }
                else
                {
                    objDestItem.BusinessTelephoneNumber = p_objDataRow["dspPhone"].ToString();
                }

                // Fills Business2 from OfficePhoneNumber2 only when no Misc slot labelled
                // WORK2PHONE already set it. This is why it runs after the slot switches.
                if (objDestItem.Business2TelephoneNumber == "")
                {
                    objDestItem.Business2TelephoneNumber = p_objDataRow["OfficePhoneNumber2"].ToString();
                }

                // The business fax prefers OfficeFAXPhoneNumber and falls back to dspFax.
                if (p_objDataRow["OfficeFAXPhoneNumber"].ToString() != "")
                {
                    objDestItem.BusinessFaxNumber = p_objDataRow["OfficeFAXPhoneNumber"].ToString();
                }
                else
                {
                    objDestItem.BusinessFaxNumber = p_objDataRow["dspFax"].ToString();
                }

                // Business address parts come from the Office* columns. Home and other addresses
                // below follow the same pattern with their own column sets.
                objDestItem.BusinessAddressCity = p_objDataRow["OfficeCity"].ToString();
                objDestItem.BusinessAddressCountry = p_objDataRow["OfficeCountry"].ToString();
                objDestItem.BusinessAddressPostalCode = p_objDataRow["OfficeZip"].ToString();
                objDestItem.BusinessAddressState = p_objDataRow["OfficeState"].ToString();
                objDestItem.BusinessAddressStreet = p_objDataRow["OfficeStreetAddress"].ToString();


                objDestItem.HomeTelephoneNumber = p_objDataRow["PhoneNumber"].ToString();

                // Like the Business2 check, this keeps a Home2 number set by a HOME2PHONE slot and
                // otherwise uses HomePhoneNumber2.
                if (objDestItem.Home2TelephoneNumber == "")
                {
                    objDestItem.Home2TelephoneNumber = p_objDataRow["HomePhoneNumber2"].ToString();
                }

                // PersPager is the last pager fallback, used only when both dspPager and
                // PhoneNumber_6 were empty.
                if (objDestItem.PagerNumber == "")
                {
                    objDestItem.PagerNumber = p_objDataRow["PersPager"].ToString();
                }

                objDestItem.HomeFaxNumber = p_objDataRow["HomeFaxPhoneNumber"].ToString();


                objDestItem.HomeAddressCity = p_objDataRow["City"].ToString();
                objDestItem.HomeAddressCountry = p_objDataRow["Country"].ToString();
                objDestItem.HomeAddressPostalCode = p_objDataRow["Zip"].ToString();
                objDestItem.HomeAddressState = p_objDataRow["State"].ToString();
                objDestItem.HomeAddressStreet = p_objDataRow["StreetAddress"].ToString();

                objDestItem.OtherAddressCity = p_objDataRow["OtherCity"].ToString();
                objDestItem.OtherAddressCountry = p_objDataRow["OtherCountry"].ToString();
                objDestItem.OtherAddressPostalCode = p_objDataRow["OtherZip"].ToString();
                objDestItem.OtherAddressState = p_objDataRow["OtherState"].ToString();
                objDestItem.OtherAddressStreet = p_objDataRow["OtherStreetAddress"].ToString();


                // A value of "0" is treated as no title and leaves Title unset. An empty string is
                // still written.
                if (p_objDataRow["Title"].ToString() != "0")
                {
                    objDestItem.Title = p_objDataRow["Title"].ToString();
                }


                // Suffix follows the same rule: "0" is skipped and any other value, including "",
                // is written.
                if (p_objDataRow["Suffix"].ToString() != "0")
                {
                    objDestItem.Suffix = p_objDataRow["Suffix"].ToString();
                }


                // The ContactImage value is passed to AddPicture. The attachment loop compares
                // entries against the same value.
                if (p_objDataRow["ContactImage"].ToString() != "")
                {
                    objDestItem.AddPicture(p_objDataRow["ContactImage"].ToString());
                }


                // Processing Attachemtn
                String strAttachment = p_objDataRow["AttachmentString"].ToString();
                // AttachmentString is a ';'-separated list. Each entry is passed to
                // Attachments.Add with position j + 1, so positions follow list order even when an
                // entry is skipped.
                if (strAttachment != null && strAttachment != "")
                {
                    String[] Attachment_arr = strAttachment.Split(';');
                    objAttachments = objDestItem.Attachments;
                    for (int j = 0; j < Attachment_arr.Length; j++)
                    {
                        try
                        {
                            // An entry equal to ContactImage is skipped so the picture is not also
                            // added as an ordinary attachment. Empty entries, such as one after a
                            // trailing ';', are not filtered out and still reach Add.
                            if (Attachment_arr[j].ToString() != p_objDataRow["ContactImage"].ToString())
                            {
                                objAttachments.Add(Attachment_arr[j].ToString(), 1, j + 1, "");
                            }
                        }
                        catch (Exception _ex)
                        {
                            // Each attachment has its own try, so one failing entry is logged with
                            // the contact's full name and the remaining attachments and the Save
                            // still run.
                            m_objLogFile.Error(" createContactItem()[objAttachments.Add(Attachment Path)] :: " + _ex.Message);
                            m_objLogFile.Error(" Full Name    :: " + objDestItem.FullName);
                            m_objLogFile.Error(" Attachment Name :: " + Attachment_arr[j].ToString());
                        }
                    }
                }

                // Save comes before the increment, so m_iContactCnt counts only contacts whose
                // Save returned without throwing.
                objDestItem.Save();

                m_iContactCnt++;

            }
            catch (System.Exception _exp)
            {
                // The NSF name is logged first so failures can be grouped by source file in the
                // log.
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> createContactItem() : " + _exp.Message);
                m_objLogFile.Error("Stack Strace :: " + _exp.StackTrace);
            }
            finally
            {
                // Runs on every path and releases the item, the folder's Items collection and the
                // attachments through ComObject.ReleaseComObject. Each reference is nulled after
                // it is released.
                if (objDestItem != null)
                    ComObject.ReleaseComObject(objDestItem);
                objDestItem = null;

                if (objDestFolderItems != null)
                    ComObject.ReleaseComObject(objDestFolderItems);
                objDestFolderItems = null;

                if (objAttachments != null)
                    ComObject.ReleaseComObject(objAttachments);
                objAttachments = null;
            }
        }//function createContactItem ends

        /// <summary>
        /// Builds one distribution list in m_objDestFolder from the ListName, Comment, Categories
        /// and Members columns. The item is created with the message class "IPM.DistList"
        /// regardless of the folder's default item type. As with contacts, any exception is logged
        /// and the list is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createDistributionItem(DataRow p_objDataRow)
        {
            RDODistListItem objDestItem = null;
            try
            {
                objDestItem = (RDODistListItem)m_objDestFolder.Items.Add("IPM.DistList");
                objDestItem.Body = p_objDataRow["Comment"].ToString();
                objDestItem.Categories = p_objDataRow["Categories"].ToString();
                objDestItem.DLName = p_objDataRow["ListName"].ToString();

                string strMemberList = p_objDataRow["Members"].ToString();
                // An empty Members value skips the loop, and the list is still saved with no
                // members.
                if (strMemberList != "" && strMemberList != null)
                {
                    // getMemberList produces the member names. For each name, searchContact fills
                    // strMember through its out parameter, and that value is passed to AddMemberEx
                    // as the second argument, with an empty third argument.
                    string[] strMemebersArr = getMemberList(strMemberList);
                    for (int i = 0; i < strMemebersArr.Length; i++)
                    {
                        // strMember is reset to null on each pass, so a value from the previous
                        // member never carries over.
                        string strMember = null;
                        searchContact(strMemebersArr[i], out strMember);
                        objDestItem.AddMemberEx(strMemebersArr[i], strMember , "");
                    }
                }
                // Unlike createContactItem, no counter is incremented after saving.
                objDestItem.Save();
            }
            catch (System.Exception _exp)
            {
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> createDistributionItem() : " + _exp.Message);
                m_objLogFile.Error("Stack Strace :: " + _exp.StackTrace);
            }
            finally
            {
                // Only the list item itself is held in a local, so it is the only object released
                // here.
                if (objDestItem != null)
                    ComObject.ReleaseComObject(objDestItem);
                objDestItem = null;


            }
        }//function createDistributionItem ends
    }
}
