/*
 * Flattens one Notes contact document into a row of ContactTable and passes that row to
 * createContactItem. addContactTableData reads each named item's first value as a string, turns
 * Anniversary and Birthday into DateTime with DateTime.MinValue as the empty value, and joins
 * multi-valued Categories into one comma list. It also keeps the second values of
 * OfficePhoneNumber and PhoneNumber and takes picture paths from getAttachment. The values are
 * added to ContactTable by position, the new row goes to createContactItem, and the row is then
 * removed so the table is empty again after each contact that succeeds. Any exception is logged
 * with the NSF name and swallowed, and the finally block hands the Notes document to
 * ComObject.ReleaseComObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Domino;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using Redemption;

namespace QUARENOR.MailMigration
{
    partial class NsfToPstConversion
    {
        /// <summary>
        /// Handles one contact document per call and returns nothing, so its result shows only
        /// through createContactItem or the error log. contactsDoc must be non-null: a null
        /// document makes the first GetItemValue call throw NullReferenceException, which is caught
        /// and logged like any other failure.
        /// </summary>
        private void addContactTableData(NotesDocument contactsDoc)
        {
            try
            {
                // Every read below follows this pattern: cast the GetItemValue result to object[]
                // and take index 0. The as string cast gives null rather than throwing when the
                // first value is not a string, such as a number or date item. If the result is not
                // an object[] or is an empty array, the cast or index throws. Control then jumps
                // to the catch block, and no row is added for this contact.
                string admd = ((object[])contactsDoc.GetItemValue("ADMD"))[0] as string;
                string AltFullName = ((object[])contactsDoc.GetItemValue("AltFullName"))[0] as string;
                string AltFullNameLanguage = ((object[])contactsDoc.GetItemValue("AltFullNameLanguage"))[0] as string;
                string AltFullNameLanguageDisplay_1 = ((object[])contactsDoc.GetItemValue("AltFullNameLanguageDisplay_1"))[0] as string;
                string AltFullNameSort = ((object[])contactsDoc.GetItemValue("AltFullNameSort"))[0] as string;

                // Anniversary ends as DateTime.MinValue for a DBNull value and also for a first
                // value whose text is empty. Later code therefore sees one sentinel for every kind
                // of "no date".
                DateTime Anniversary;
                // Only a value that is neither DBNull nor empty text reaches Convert.ToDateTime.
                if (!((object[])contactsDoc.GetItemValue("Anniversary"))[0].Equals(DBNull.Value))
                {
                    if (!string.IsNullOrEmpty(((object[])contactsDoc.GetItemValue("Anniversary"))[0].ToString()))
                    {
                        // Convert.ToDateTime takes a DateTime value as it is and parses a string
                        // using the current culture. Unparsable text throws FormatException, which
                        // abandons the whole contact through the catch block.
                        Anniversary = Convert.ToDateTime(((object[])contactsDoc.GetItemValue("Anniversary"))[0]);
                    }
                    else
                    {
                        Anniversary = DateTime.MinValue;
                    }
                }
                else
                {
                    Anniversary = DateTime.MinValue;
                }

                string AreaCodeFromLoc = ((object[])contactsDoc.GetItemValue("AreaCodeFromLoc"))[0] as string;
                string Assistant = ((object[])contactsDoc.GetItemValue("Assistant"))[0] as string;

                // Birthday follows the same three-way rule as Anniversary. For example, a first
                // value of "" gives DateTime.MinValue, and DBNull also gives DateTime.MinValue.
                DateTime Birthday;
                if (!((object[])contactsDoc.GetItemValue("Birthday"))[0].Equals(DBNull.Value))
                {
                    if (!string.IsNullOrEmpty(((object[])contactsDoc.GetItemValue("Birthday"))[0].ToString()))
                    {
                        Birthday = Convert.ToDateTime(((object[])contactsDoc.GetItemValue("Birthday"))[0]);
                    }
                    else
                    {
                        Birthday = DateTime.MinValue;
                    }
                }
                else
                {
                    Birthday = DateTime.MinValue;
                }

                string Blogsite = ((object[])contactsDoc.GetItemValue("Blogsite"))[0] as string;
                string Briefcase = ((object[])contactsDoc.GetItemValue("Briefcase"))[0] as string;
                string BusinessAddress = ((object[])contactsDoc.GetItemValue("BusinessAddress"))[0] as string;
                string C = ((object[])contactsDoc.GetItemValue("C"))[0] as string;
                // Categories is the value written into the row. StrCategories only tests whether
                // the first value is a string, and strCate holds each value while the list is
                // joined.
                string Categories = null;
                string StrCategories = null;
                string strCate = null;
                // A null first value gives Categories "". This check also guards the ToString call
                // on the next test from a NullReferenceException.
                if (((object[])contactsDoc.GetItemValue("Categories"))[0] != null)
                {
                    // A first value whose text is empty gives "" without looking at any later
                    // values.
                    if (((object[])contactsDoc.GetItemValue("Categories"))[0].ToString().Length > 0)
                    {
                        // When the first value is a string, every value of the item is joined
                        // below. Otherwise the else branch repeats the same as string cast, which
                        // gives null again, so Categories ends as null in that case.
                        StrCategories = ((object[])contactsDoc.GetItemValue("Categories"))[0] as string;
                        if (StrCategories != null)
                        {
                            // The loop calls GetItemValue again on each pass and walks every value
                            // by index, not just the first.
                            for (int i = 0; i < ((object[])contactsDoc.GetItemValue("Categories")).Length; i++)
                            {
                                strCate = ((object[])contactsDoc.GetItemValue("Categories"))[i] as string;
                                // Null, non-string and empty entries are skipped. For example,
                                // {"Work", "", "Friends"} builds "Work,Friends," here.
                                if (strCate != null && strCate != "")
                                {
                                    Categories = Categories + strCate + ",";
                                }
                            }
                            // Categories is still null or "" here only if every value was skipped;
                            // it is then set to "".
                            if (Categories != null && Categories != "")
                            {
                                // Removes the final comma, so "Work,Friends," becomes
                                // "Work,Friends".
                                Categories = Categories.Remove(Categories.Length - 1);
                            }
                            else
                            {
                                Categories = "";
                            }
                        }
                        else
                        {
                            Categories = ((object[])contactsDoc.GetItemValue("Categories"))[0] as string;
                        }
                    }
                    else
                    {
                        Categories = "";
                    }
                }
                else
                {
                    Categories = "";
                }
                string CellPhoneNumber = ((object[])contactsDoc.GetItemValue("CellPhoneNumber"))[0] as string;
                string dspCellPhone = ((object[])contactsDoc.GetItemValue("dspCellPhone"))[0] as string;
                string Certificate = ((object[])contactsDoc.GetItemValue("Certificate"))[0] as string;
                string Children = ((object[])contactsDoc.GetItemValue("Children"))[0] as string;
                string City = ((object[])contactsDoc.GetItemValue("City"))[0] as string;
                string Comment = ((object[])contactsDoc.GetItemValue("Comment"))[0] as string;
                string CompanyName = ((object[])contactsDoc.GetItemValue("CompanyName"))[0] as string;
                string Country = ((object[])contactsDoc.GetItemValue("Country"))[0] as string;
                string Department = ((object[])contactsDoc.GetItemValue("Department"))[0] as string;
                string DocumentAccess = ((object[])contactsDoc.GetItemValue("DocumentAccess"))[0] as string;
                string dspAltName = ((object[])contactsDoc.GetItemValue("dspAltName"))[0] as string;
                string dspAnniversary = ((object[])contactsDoc.GetItemValue("dspAnniversary"))[0] as string;
                string dspAssistant = ((object[])contactsDoc.GetItemValue("dspAssistant"))[0] as string;
                string dspBirthday = ((object[])contactsDoc.GetItemValue("dspBirthday"))[0] as string;
                string dspBlogsite = ((object[])contactsDoc.GetItemValue("dspBlogsite"))[0] as string;
                string dspCategories = ((object[])contactsDoc.GetItemValue("dspCategories"))[0] as string;
                string dspCertificate = ((object[])contactsDoc.GetItemValue("dspCertificate"))[0] as string;
                string dspChildren = ((object[])contactsDoc.GetItemValue("dspChildren"))[0] as string;
                string dspCompany = ((object[])contactsDoc.GetItemValue("dspCompany"))[0] as string;
                string dspCustom1 = ((object[])contactsDoc.GetItemValue("dspCustom1"))[0] as string;
                string dspCustom2 = ((object[])contactsDoc.GetItemValue("dspCustom2"))[0] as string;
                string dspCustom3 = ((object[])contactsDoc.GetItemValue("dspCustom3"))[0] as string;
                string dspDefaultPhone10 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone10"))[0] as string;
                string dspDefaultPhone2 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone2"))[0] as string;
                string dspDefaultPhone3 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone3"))[0] as string;
                string dspDefaultPhone4 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone4"))[0] as string;
                string dspDefaultPhone5 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone5"))[0] as string;
                string dspDefaultPhone6 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone6"))[0] as string;
                string dspDefaultPhone7 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone7"))[0] as string;
                string dspDefaultPhone8 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone8"))[0] as string;
                string dspDefaultPhone9 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone9"))[0] as string;
                string dspDepartment = ((object[])contactsDoc.GetItemValue("dspDepartment"))[0] as string;
                string dspEmail1 = ((object[])contactsDoc.GetItemValue("dspEmail1"))[0] as string;
                string dspEmail2 = ((object[])contactsDoc.GetItemValue("dspEmail2"))[0] as string;
                string dspEmail3 = ((object[])contactsDoc.GetItemValue("dspEmail3"))[0] as string;
                string dspEmail4 = ((object[])contactsDoc.GetItemValue("dspEmail4"))[0] as string;
                string dspEmail5 = ((object[])contactsDoc.GetItemValue("dspEmail5"))[0] as string;
                string dspFullName = ((object[])contactsDoc.GetItemValue("dspFullName"))[0] as string;
                string dspFullNameAdv = ((object[])contactsDoc.GetItemValue("dspFullNameAdv"))[0] as string;
                string DisplyJobTitle = ((object[])contactsDoc.GetItemValue("DisplyJobTitle"))[0] as string;
                string dspLocation = ((object[])contactsDoc.GetItemValue("dspLocation"))[0] as string;
                string dspMailDomain = ((object[])contactsDoc.GetItemValue("dspMailDomain"))[0] as string;
                string dspManager = ((object[])contactsDoc.GetItemValue("dspManager"))[0] as string;
                string dspNameDisplayPref = ((object[])contactsDoc.GetItemValue("dspNameDisplayPref"))[0] as string;
                string dspOfficePhone = ((object[])contactsDoc.GetItemValue("dspOfficePhone"))[0] as string;
                string dspPublicKey = ((object[])contactsDoc.GetItemValue("dspPublicKey"))[0] as string;
                string dspSametimeLogin = ((object[])contactsDoc.GetItemValue("dspSametimeLogin"))[0] as string;
                string dspShortName = ((object[])contactsDoc.GetItemValue("dspShortName"))[0] as string;
                string dspSpouse = ((object[])contactsDoc.GetItemValue("dspSpouse"))[0] as string;
                string dspUserCert = ((object[])contactsDoc.GetItemValue("dspUserCert"))[0] as string;
                string dspWebSite = ((object[])contactsDoc.GetItemValue("dspWebSite"))[0] as string;
                string dspX509 = ((object[])contactsDoc.GetItemValue("dspX509"))[0] as string;
                string dspPager = ((object[])contactsDoc.GetItemValue("dspPager"))[0] as string;
                string email_1 = ((object[])contactsDoc.GetItemValue("email_1"))[0] as string;
                string email_5 = ((object[])contactsDoc.GetItemValue("email_5"))[0] as string;
                string FirstName = ((object[])contactsDoc.GetItemValue("FirstName"))[0] as string;
                string LastName = ((object[])contactsDoc.GetItemValue("LastName"))[0] as string;
                string Form = ((object[])contactsDoc.GetItemValue("Form"))[0] as string;
                string FullName = ((object[])contactsDoc.GetItemValue("FullName"))[0] as string;
                string FullNameInput = ((object[])contactsDoc.GetItemValue("FullNameInput"))[0] as string;
                string HomeAddress = ((object[])contactsDoc.GetItemValue("HomeAddress"))[0] as string;
                string HomeFaxPhoneNumber = ((object[])contactsDoc.GetItemValue("HomeFaxPhoneNumber"))[0] as string;
                string InternetAddress = ((object[])contactsDoc.GetItemValue("InternetAddress"))[0] as string;
                string InternetAddress1 = ((object[])contactsDoc.GetItemValue("InternetAddress1"))[0] as string;
                string JobTitle = ((object[])contactsDoc.GetItemValue("JobTitle"))[0] as string;
                string Location = ((object[])contactsDoc.GetItemValue("Location"))[0] as string;
                string Logo = ((object[])contactsDoc.GetItemValue("Logo"))[0] as string;
                string MailAddress = ((object[])contactsDoc.GetItemValue("MailAddress"))[0] as string;
                string miscPhone1 = ((object[])contactsDoc.GetItemValue("miscPhone1"))[0] as string;
                string miscPhone2 = ((object[])contactsDoc.GetItemValue("miscPhone2"))[0] as string;
                string miscPhone3 = ((object[])contactsDoc.GetItemValue("miscPhone3"))[0] as string;
                string MailDomain = ((object[])contactsDoc.GetItemValue("MailDomain"))[0] as string;
                string MailSystem = ((object[])contactsDoc.GetItemValue("MailSystem"))[0] as string;
                string Manager = ((object[])contactsDoc.GetItemValue("Manager"))[0] as string;
                string MiddleInitial = ((object[])contactsDoc.GetItemValue("MiddleInitial"))[0] as string;
                string NameDisplayPref = ((object[])contactsDoc.GetItemValue("NameDisplayPref"))[0] as string;
                string NameHelperInput = ((object[])contactsDoc.GetItemValue("NameHelperInput"))[0] as string;
                string O = ((object[])contactsDoc.GetItemValue("O"))[0] as string;
                string OfficeCity = ((object[])contactsDoc.GetItemValue("OfficeCity"))[0] as string;
                string OfficeCountry = ((object[])contactsDoc.GetItemValue("OfficeCountry"))[0] as string;
                string OfficeFAXPhoneNumber = ((object[])contactsDoc.GetItemValue("OfficeFAXPhoneNumber"))[0] as string;
                string dspFax = ((object[])contactsDoc.GetItemValue("dspFax"))[0] as string;
                string OfficePhoneNumber = ((object[])contactsDoc.GetItemValue("OfficePhoneNumber"))[0] as string;
                string dspPhone = ((object[])contactsDoc.GetItemValue("dspPhone"))[0] as string;
                // OfficePhoneNumber1 defaults to "" and holds the item's second value only when
                // the item has more than one. For example, {"A", "B"} puts "A" in
                // OfficePhoneNumber and "B" in OfficePhoneNumber1, and any third value is not
                // read.
                string OfficePhoneNumber1 = "";
                if (((object[])contactsDoc.GetItemValue("OfficePhoneNumber")).Length > 1)
                {
                    OfficePhoneNumber1 = ((object[])contactsDoc.GetItemValue("OfficePhoneNumber"))[1] as string;
                }
                string OfficeState = ((object[])contactsDoc.GetItemValue("OfficeState"))[0] as string;
                string OfficeStreetAddress = ((object[])contactsDoc.GetItemValue("OfficeStreetAddress"))[0] as string;
                string OfficeZip = ((object[])contactsDoc.GetItemValue("OfficeZip"))[0] as string;
                string OtherCity = ((object[])contactsDoc.GetItemValue("OtherCity"))[0] as string;
                string OtherCountry = ((object[])contactsDoc.GetItemValue("OtherCountry"))[0] as string;
                string OtherState = ((object[])contactsDoc.GetItemValue("OtherState"))[0] as string;
                string OtherStreetAddress = ((object[])contactsDoc.GetItemValue("OtherStreetAddress"))[0] as string;
                string OtherZip = ((object[])contactsDoc.GetItemValue("OtherZip"))[0] as string;
                string PersPager = ((object[])contactsDoc.GetItemValue("PersPager"))[0] as string;
                // The item names in these ten reads are passed exactly as written, trailing space
                // included. The local phone_6 reads the item named "phone_6a ".
                string phone_1 = ((object[])contactsDoc.GetItemValue("phone_1 "))[0] as string;
                string phone_2 = ((object[])contactsDoc.GetItemValue("phone_2 "))[0] as string;
                string phone_3 = ((object[])contactsDoc.GetItemValue("phone_3 "))[0] as string;
                string phone_4 = ((object[])contactsDoc.GetItemValue("phone_4 "))[0] as string;
                string phone_5 = ((object[])contactsDoc.GetItemValue("phone_5 "))[0] as string;
                string phone_6 = ((object[])contactsDoc.GetItemValue("phone_6a "))[0] as string;
                string phone_7 = ((object[])contactsDoc.GetItemValue("phone_7 "))[0] as string;
                string phone_8 = ((object[])contactsDoc.GetItemValue("phone_8 "))[0] as string;
                string phone_9 = ((object[])contactsDoc.GetItemValue("phone_9 "))[0] as string;
                string phone_10 = ((object[])contactsDoc.GetItemValue("phone_10 "))[0] as string;
                string PhoneNumber = ((object[])contactsDoc.GetItemValue("PhoneNumber"))[0] as string;
                // PhoneNumber1 follows the same rule as OfficePhoneNumber1: it is "" unless
                // PhoneNumber has a second value, and only index 1 is taken.
                string PhoneNumber1 = "";
                if (((object[])contactsDoc.GetItemValue("PhoneNumber")).Length > 1)
                {
                    PhoneNumber1 = ((object[])contactsDoc.GetItemValue("PhoneNumber"))[1] as string;
                }
                string PhoneNumber_10 = ((object[])contactsDoc.GetItemValue("PhoneNumber_10"))[0] as string;
                string PhoneNumber_6 = ((object[])contactsDoc.GetItemValue("PhoneNumber_6"))[0] as string;
                string PhoneNumber_8 = ((object[])contactsDoc.GetItemValue("PhoneNumber_8"))[0] as string;
                string PhoneNumber_9 = ((object[])contactsDoc.GetItemValue("PhoneNumber_9"))[0] as string;
                string Photo = ((object[])contactsDoc.GetItemValue("Photo"))[0] as string;
                string PhotoURL = ((object[])contactsDoc.GetItemValue("PhotoURL"))[0] as string;
                string primaryAddress = ((object[])contactsDoc.GetItemValue("primaryAddress"))[0] as string;
                string primaryPhoneNumber = ((object[])contactsDoc.GetItemValue("primaryPhoneNumber"))[0] as string;
                string PrimaryPick = ((object[])contactsDoc.GetItemValue("PrimaryPick"))[0] as string;
                string PRMD = ((object[])contactsDoc.GetItemValue("PRMD"))[0] as string;
                string PublicKey = ((object[])contactsDoc.GetItemValue("PublicKey"))[0] as string;
                string SametimeLogin = ((object[])contactsDoc.GetItemValue("SametimeLogin"))[0] as string;
                string SavedUpdate = ((object[])contactsDoc.GetItemValue("SavedUpdate"))[0] as string;
                string setField = ((object[])contactsDoc.GetItemValue("setField"))[0] as string;
                string ShimmerFields = ((object[])contactsDoc.GetItemValue("ShimmerFields"))[0] as string;
                string ShortName = ((object[])contactsDoc.GetItemValue("ShortName"))[0] as string;
                string Spouse = ((object[])contactsDoc.GetItemValue("Spouse"))[0] as string;
                string State = ((object[])contactsDoc.GetItemValue("State"))[0] as string;
                string StreetAddress = ((object[])contactsDoc.GetItemValue("StreetAddress"))[0] as string;
                string Suffix = ((object[])contactsDoc.GetItemValue("Suffix"))[0] as string;
                string Title = ((object[])contactsDoc.GetItemValue("Title"))[0] as string;
                string Type = ((object[])contactsDoc.GetItemValue("Type"))[0] as string;
                string UnmappedData = ((object[])contactsDoc.GetItemValue("UnmappedData"))[0] as string;
                string userCertificateDisplay = ((object[])contactsDoc.GetItemValue("userCertificateDisplay"))[0] as string;
                string Website = ((object[])contactsDoc.GetItemValue("Website"))[0] as string;
                string X121 = ((object[])contactsDoc.GetItemValue("X121"))[0] as string;
                string X509Issuers = ((object[])contactsDoc.GetItemValue("X509Issuers"))[0] as string;
                string Zip = ((object[])contactsDoc.GetItemValue("Zip"))[0] as string;
                //The below Code is used for the Message Attachment Files
                string picPath = getAttachment(contactsDoc, null, m_strAttachmentPath);
                // getAttachment's result is treated as a semicolon-separated list. picPathString
                // gets its first entry, and the full string is also stored as picPath near the end
                // of the row. A null or empty result leaves picPathString as string.Empty.
                string picPathString = string.Empty;
                if (picPath != "" && picPath != null)
                {
                    // For example, "a.jpg;b.doc" splits into {"a.jpg", "b.doc"}, and picPathString
                    // becomes "a.jpg".
                    string[] strPath = picPath.Split(';');
                    if (strPath.Length > 0)
                    {
                        picPathString = strPath[0];
                    }
                }
                string MiscLabel1 = ((object[])contactsDoc.GetItemValue("MiscLabel1"))[0] as string;
                string MiscLabel2 = ((object[])contactsDoc.GetItemValue("MiscLabel2"))[0] as string;
                string MiscLabel3 = ((object[])contactsDoc.GetItemValue("MiscLabel3"))[0] as string;
                // Reads the same AltFullNameSort item as the earlier AltFullNameSort local. Both
                // copies go into the row, at different positions.
                string ALTFULLNameSortDisplay = ((object[])contactsDoc.GetItemValue("AltFullNameSort"))[0] as string;

                // DataRowCollection.Add with an object array fills columns strictly by position,
                // so this argument order must match ContactTable's column order. The row begins
                // with the constants 0 and "Contact", and the literal "False" sits between
                // phone_10 and OfficePhoneNumber1. The order here differs from the order of the
                // reads above; for example, LastName comes after JobTitle. Inserting, dropping or
                // moving one argument shifts every later value into the wrong column. A value that
                // cannot be stored in its column's type throws, which skips this contact.
                ContactTable.Rows.Add(0, "Contact", admd, AltFullName, AltFullNameLanguage,
                                      AltFullNameLanguageDisplay_1, AltFullNameSort, Anniversary, AreaCodeFromLoc,
                                      Assistant, Birthday, Blogsite, Briefcase, BusinessAddress,
                                      C, Categories, CellPhoneNumber,
                                      Certificate, Children, City, Comment, CompanyName, Country, Department,
                                      DocumentAccess, dspAltName, dspAnniversary, dspAssistant, dspBirthday,
                                      dspBlogsite, dspCategories, dspCertificate, dspChildren, dspCompany,
                                      dspCustom1, dspCustom2, dspCustom3, dspDefaultPhone10,
                                      dspDefaultPhone2, dspDefaultPhone3, dspDefaultPhone4, dspDefaultPhone5,
                                      dspDefaultPhone6, dspDefaultPhone7, dspDefaultPhone8,
                                      dspDefaultPhone9, dspDepartment, dspEmail1, dspEmail2, dspEmail3, dspEmail4,
                                      dspEmail5, dspFullName, dspFullNameAdv, DisplyJobTitle,
                                      dspLocation, dspMailDomain, dspManager, dspNameDisplayPref, dspOfficePhone,
                                      dspPublicKey, dspSametimeLogin, dspShortName, dspSpouse,
                                      dspUserCert, dspWebSite, dspX509, email_1, email_5, FirstName, Form,
                                      FullName, FullNameInput, HomeAddress, HomeFaxPhoneNumber,
                                      InternetAddress, InternetAddress1, JobTitle, LastName, Location, Logo,
                                      MailAddress, MailDomain, MailSystem, Manager, MiddleInitial,
                                      miscPhone1, miscPhone2, miscPhone3, NameDisplayPref,
                                      NameHelperInput, O, OfficeCity, OfficeCountry, OfficeFAXPhoneNumber,
                                      OfficePhoneNumber, OfficeState, OfficeStreetAddress, OfficeZip,
                                      OtherCity, OtherCountry, OtherState, OtherStreetAddress, OtherZip,
                                      PersPager, PhoneNumber, PhoneNumber_10, PhoneNumber_6, PhoneNumber_8,
                                      PhoneNumber_9, Photo, PhotoURL, primaryAddress, primaryPhoneNumber,
                                      PrimaryPick, PRMD, PublicKey, SametimeLogin, SavedUpdate, setField,
                                      ShimmerFields, ShortName, Spouse, State, StreetAddress, Suffix, Title,
                                      Type, UnmappedData, userCertificateDisplay, Website, X121, X509Issuers,
                                      Zip, phone_1, phone_2, phone_3, phone_4, phone_5, phone_6, phone_7,
                                      phone_8, phone_9, phone_10, "False", OfficePhoneNumber1, PhoneNumber1,
                                      dspPager, picPathString, dspFax, dspPhone, dspCellPhone, MiscLabel1, MiscLabel2, MiscLabel3, picPath, ALTFULLNameSortDisplay);
                // Rows[0] is the row just added only while ContactTable held no rows before the
                // Add. The Remove below keeps that true from one successful call to the next.
                DataRow dr = ContactTable.Rows[0];
                if (dr != null)
                {
                    // createContactItem receives the row while it is still attached to
                    // ContactTable, because Remove runs only after it returns.
                    createContactItem(dr);
                    // If createContactItem throws, control goes to the catch block before this
                    // line runs. The row then stays in ContactTable, and the catch block does not
                    // remove it.
                    ContactTable.Rows.Remove(dr);
                }
            }
            catch (Exception ex)
            {
                // Writes three entries: a separator carrying the NSF name, the method name with
                // the exception message, and the stack trace. The exception is not rethrown, so
                // the caller carries on and this contact produces no item.
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> addContactTableData() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
            finally
            {
                if (contactsDoc != null)
                {
                    // The finally block runs after both success and failure, so a non-null
                    // document reaches ComObject.ReleaseComObject once per call either way.
                    ComObject.ReleaseComObject(contactsDoc);
                }
                // Assigning null here changes only this parameter. Any variable the caller passed
                // in still refers to the same object.
                contactsDoc = null;
            }
        }
    }
}
