/*
 * Logs on to a user's Exchange mailbox through a Redemption RDO session and writes converted mail
 * items into it. logOnToExchMailBox looks up the user's legacyExchangeDN in Active Directory with
 * searchUserDomainQuery, then picks a target store. If that logon throws, it falls back to
 * useSharedMailboxMethod. createMailItem builds one message per call from the source document's
 * fields and saves it; if saving fails, it writes the message to an .msg file on disk instead. The
 * methods share m_objExchSession, m_objDestPstStore, m_bExchLogon, m_objDestFolder, m_iMailCnt and
 * m_objLogFile, and createMailItem writes into whatever folder m_objDestFolder holds, so that
 * field must be set before it is called.
 */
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
    partial class NsfToPstConversion
    {
        /// <summary>
        /// These constants are the values written to RDOMail by createMailItem: FlagStatus becomes
        /// MailFlagMarked for any positive source flag, and source flags 1, 2 and 3 pick the red,
        /// green and blue icon values.
        /// </summary>
        private const int MailFlagMarked = 2;
        private const int MailFlagIconRed = 6;
        private const int MailFlagIconGreen = 3;
        private const int MailFlagIconBlue = 5;
        /// <summary>
        /// BodyFormat values used for the RICHTEXT and HTML cases; the PLAINTEXT case leaves
        /// BodyFormat untouched.
        /// </summary>
        private const int MailBodyFormatRichText = 3;
        private const int MailBodyFormatHtml = 2;

        #region Log On To User's Exchange MailBox

        /// <summary>
        /// Each call resets m_bExchLogon and replaces m_objExchSession with a new session. A failed
        /// directory lookup returns without an exception, so in that case neither a store nor the
        /// fallback is tried and the flag stays false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void logOnToExchMailBox(string p_strMailBoxUsrName, string p_strUserOUPath)
        {
            bool bRes = false;
            string legacyExchangeDN = null;
            try
            {
                m_bExchLogon = false;
                // Lets the Windows Forms message loop handle pending events before the COM logon
                // work holds the thread.
                Application.DoEvents();
                m_objExchSession = new RDOSessionClass();
                //Method to get user's legacyExchangeDN from AD .
                bRes = searchUserDomainQuery(p_strUserOUPath, p_strMailBoxUsrName, out legacyExchangeDN);

                // bRes is false when the user is not found or the lookup failed; legacyExchangeDN
                // is then null and no logon is attempted.
                if (bRes)
                {
                    //Logon to Exchange 
                    m_objExchSession.LogonExchangeMailbox(legacyExchangeDN, m_strServerName);
                    // Every store that is not "Public Folders" overwrites m_objDestPstStore, so the
                    // last such store in enumeration order becomes the target mailbox.
                    foreach (RDOStore objStore in m_objExchSession.Stores)
                    {
                        if (objStore.Name != "Public Folders")
                        {
                            m_objDestPstStore = objStore;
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
                // legacyExchangeDN is still null here if the exception was thrown before the
                // lookup ran, for example while creating the session object.
                useSharedMailboxMethod(p_strMailBoxUsrName, legacyExchangeDN);
            }
        }
        #endregion

        #region useSharedMailboxMethod()
        /// <summary>
        /// Logs off any existing logon, calls Logon() with no arguments, then opens the user's
        /// mailbox by its DN with GetSharedMailbox and makes it the target store. m_bExchLogon is
        /// set only after GetSharedMailbox returns; every failure is just logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void useSharedMailboxMethod(string p_strMailBoxUsrName, string legacyExchangeDN)
        {
            try
            {
                // Logging off first makes the following Logon start afresh on the same session
                // object instead of one that is already logged on.
                if (m_objExchSession.LoggedOn)
                {
                    m_objExchSession.Logoff();
                }

                //logon using Redemption
                m_objExchSession.Logon();

                m_objDestPstStore = (RDOStore)m_objExchSession.GetSharedMailbox(legacyExchangeDN);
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
            // Adds a new item of the folder's default type to m_objDestFolder.Items and fills it
            // in from the parameters. All errors are logged rather than thrown, so the caller
            // keeps going with the next mail.
            RDOMail objMail = null;
            RDOItems objItems = null;
            RDOAttachments objAttachments = null;

            try
            {
                objItems = m_objDestFolder.Items;
                objMail = objItems.Add(m_objDestFolder.DefaultItemType);
                // SentOn takes the first date that is not MinValue, in this order: Delivered,
                // Posted, OriginalModTime, Forwarded, SentToRepository, Display, DocCreated,
                // Revisions. For example, with DeliveredDate unset and PostedDate set, SentOn is
                // PostedDate. When every date is MinValue, the last branch writes DeliveredDate,
                // which is MinValue itself.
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

                // ReceivedTime copies the chosen SentOn, so both show the same time in the target
                // mailbox.
                objMail.ReceivedTime = objMail.SentOn;
                objMail.ReceivedByName = Received;
                objMail.SenderEmailAddress = From;
                objMail.To = SendTo;
                objMail.CC = CopyTo;
                objMail.BCC = BlindCopyTo;
                objMail.Subject = Subject;
                objMail.DeleteAfterSubmit = IsDeleted;
                // Source flags 1 to 3 choose an icon, and any other positive value marks the item
                // without setting an icon. Zero or a negative value leaves the item unflagged and
                // ignores the follow-up fields.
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

                    // new DateTime() equals DateTime.MinValue, so FlagDueBy is written only when
                    // FollowUpDate is set; FollowUpTime alone is ignored. For example, a
                    // FollowUpTime of 14:30:00 gives a due time of 14:30:00 on FollowUpDate's day,
                    // and without a time the due time is midnight of that day.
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
                objMail.Recipients.Add(objMail.To);
                objMail.SentOnBehalfOfName = From;
                objMail.OriginatorDeliveryReportRequested = ReturnReceiptStatus;//in outlook it sets 'Delivery Receipt' not false;

                /**Set writting format**/
                switch (bodyFormat)
                {
                    // Matching is exact and case-sensitive; any other bodyFormat value sets
                    // neither BodyFormat nor Body, so the item is saved without a body.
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
                // Each entry's ToString() is used as a file path and added by value at position
                // index + 1. An attachment that fails is logged and skipped, so the remaining
                // attachments and the mail itself are still saved.
                if (f_arrLstOfAttachments != null)
                {
                    objAttachments = objMail.Attachments;
                    for (int currAttachment = 0; currAttachment < f_arrLstOfAttachments.Count; currAttachment++)
                    {
                        try
                        {
                            objAttachments.Add(f_arrLstOfAttachments[currAttachment].ToString(), rdoAttachmentType.olByValue, (currAttachment + 1), "");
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
                // Sent is set before the first Save so that the item is stored as a sent message
                // rather than an unsent draft.
                objMail.Sent = true;
                // If Save throws, the item is written to <m_strDestFoldPath>/<m_strNSFName>_Mails,
                // creating that directory on first use, as <folder name>_<m_iMailCnt>.msg, for
                // example Inbox_12.msg when the counter is 12.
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
                // The counter rises after either save path, even when the .msg fallback also
                // failed, so each call that reaches this point gets a distinct number in the
                // fallback file names.
                m_iMailCnt++;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------------- " + m_strNSFName + "----------------------");
                m_objLogFile.Error("NsfToExchangeConversion class -> createMailItem() : " + ex.Message);
                m_objLogFile.Error("Stack Strace : " + ex.StackTrace);

                m_objLogFile.Error("");
                // m_objDestFolder is null-checked here because the exception that led to this
                // block may have come from the folder being unset.
                m_objLogFile.Error("Folder Name   :: " + (m_objDestFolder != null ? m_objDestFolder.Name : ""));
                m_objLogFile.Error(" Subject Name :: " + Subject.ToString());
            }
            finally
            {
                // The finally block hands each COM wrapper taken in this call to
                // ComObject.ReleaseComObject, in the order attachments, mail, then items, on
                // success and failure alike, and clears each local.
                if (objAttachments != null)
                {
                    ComObject.ReleaseComObject(objAttachments);
                }
                objAttachments = null;
                if (objMail != null)
                {
                    ComObject.ReleaseComObject(objMail);
                }
                objMail = null;
                if (objItems != null)
                {
                    ComObject.ReleaseComObject(objItems);
                }
                objItems = null;
            }
        }

        #region Search User In Domain
        /// <summary>
        /// Finds the mailbox user by its sAMAccountName under the OU of the domain (LDAP://domain/OU
        /// path, with the administrator's user name and password) and gives its legacyExchangeDN.
        /// </summary>
        /// <returns>true when the user was found; false, with a null DN, when not or on an error</returns>
        private bool searchUserDomainQuery(string p_strOUPath, string p_strUserName, out string p_strLegacyExchangeDN)
        {
            // Clearing the out value first means every false return, including one from the catch
            // block, leaves a null DN.
            p_strLegacyExchangeDN = null;
            try
            {
                DirectoryEntry objOUEntry = new DirectoryEntry("LDAP://" + m_strDomainName + "/" + p_strOUPath, m_strExchUserName, m_strExchPassword);
                DirectorySearcher objSearcher = new DirectorySearcher(objOUEntry);
                // The user name is placed into the filter as given; for example, jdoe gives
                // (&(objectClass=user)(sAMAccountName=jdoe)). Only legacyExchangeDN is requested,
                // and FindOne returns the first match or null.
                objSearcher.Filter = "(&(objectClass=user)(sAMAccountName=" + p_strUserName + "))";
                objSearcher.PropertiesToLoad.Add("legacyExchangeDN");
                SearchResult objResult = objSearcher.FindOne();
                // The search has been made even when Mono's LDAP client throws while it closes.
                try { objOUEntry.Close(); } catch (NullReferenceException) { }
                if (objResult == null)
                    return false;
                // Indexing [0] throws when the found user has no legacyExchangeDN value; the catch
                // block then logs the error and returns false with the DN still null.
                p_strLegacyExchangeDN = objResult.Properties["legacyExchangeDN"][0].ToString();
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> searchUserDomainQuery() : " + ex.Message);
                return false;
            }
        }
        #endregion
    }
}
