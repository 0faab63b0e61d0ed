/*
 * Converts one mail document into the value set that createMailItem receives. addMailTableData
 * reads sender, recipients, dates, body, Received header, priority, follow-up and receipt fields,
 * and normalises each one. When the document has a $File item it calls getMailAttachments to
 * extract files to disk. When the export filter allows doc links it calls readDocLinkMails, which
 * calls createNDLFile once per link, and those paths are added to the same list. State shared
 * across calls includes m_ExportFilter, m_ConfigContactCNValue, m_strAttachmentPath and the
 * m_siAttachCnt counter for Dup_ folders; createMailTable separately builds the MailTable column
 * schema. Errors are logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Collections;
using Domino;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Redemption;
using log4net;



namespace QUARENOR.MailMigration
{
    partial class NsfToPstConversion
    {
        #region "Mail Conversion"
        
        /// <summary>
        /// Entry point for a single document. Each field goes through GetItemValue and takes the
        /// first element of the returned array, except recipient items, whose elements are all
        /// joined. Any exception thrown while reading or converting skips the whole mail: it is
        /// logged, and createMailItem is not called. The document is released in the finally block
        /// whether or not conversion succeeded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addMailTableData(string attachmentPath, NotesDocument CurDocInbox, int parentId, string FolderName, string FolderPath)
        {
            // Declared outside the try so the catch block can log the subject; it stays "" if the
            // failure happens before the subject is read.
            string strTempSub = "";
            try
            {

                bool isDeleted = CurDocInbox.IsDeleted;
                // The form name is passed through unchanged as the mail's form type.
                string mailFormType = (CurDocInbox.GetItemValue("Form") as object[])[0] as string;
                string mailFromValue = (CurDocInbox.GetItemValue("From") as object[])[0] as string;
                string InternetFrom = (CurDocInbox.GetItemValue("INetFrom") as object[])[0] as string;
                // A usable internet sender address replaces the From value; null, empty and the
                // placeholder "." are treated as absent.
                if (InternetFrom != null && InternetFrom != "" && InternetFrom != ".")
                {
                    mailFromValue = InternetFrom;
                }
                // This runs after the INetFrom step, so any sender value containing "CN=" is
                // replaced by the configured value, but only when that setting is non-empty.
                if(mailFromValue.Contains("CN=") && m_ConfigContactCNValue != "")
                {
                    mailFromValue = m_ConfigContactCNValue;
                }
                // The To line is resolved in this order: SendTo when its first value is usable,
                // otherwise InetSendTo, otherwise "". All values are joined with ";".
                string mailSendToValue=null;
                string SendTo = null;
                string InetSendTo = null;
                string SendToArrayValue=null;
                int iSendToArrayCnt;
                // Example: SendTo ["a@x", "b@x"] builds "a@x;b@x;", and the trailing separator is
                // then trimmed to give "a@x;b@x".
                if ((CurDocInbox.GetItemValue("SendTo") as object[]).Length > 0)
                {
                    SendTo = (CurDocInbox.GetItemValue("SendTo") as object[])[0] as string;
                    if (SendTo != null && SendTo != "." && SendTo != "")
                    {
                        for (iSendToArrayCnt = 0; iSendToArrayCnt < (CurDocInbox.GetItemValue("SendTo") as object[]).Length; iSendToArrayCnt++)
                        {
                            SendToArrayValue = (CurDocInbox.GetItemValue("SendTo") as object[])[iSendToArrayCnt] as string;
                            // This loop drops only null entries, so "" or "." values after the
                            // first one are kept. The InetSendTo loops below drop all three.
                            if (SendToArrayValue != null)
                            {
                                mailSendToValue = mailSendToValue + SendToArrayValue + ";";
                            }
                            SendToArrayValue = null;
                        }
                        if (mailSendToValue != null && mailSendToValue != "")
                        {
                            // TrimEnd removes every trailing ";", including one that belonged to
                            // the last address itself.
                            mailSendToValue = mailSendToValue.TrimEnd(';');
                        }
                    }
                    else if ((CurDocInbox.GetItemValue("InetSendTo") as object[]).Length > 0)
                    {
                        InetSendTo = (CurDocInbox.GetItemValue("InetSendTo") as object[])[0] as string;
                        if (InetSendTo != null && InetSendTo != "." && InetSendTo != "")
                        {
                            for (iSendToArrayCnt = 0; iSendToArrayCnt < (CurDocInbox.GetItemValue("InetSendTo") as object[]).Length; iSendToArrayCnt++)
                            {
                                SendToArrayValue = (CurDocInbox.GetItemValue("InetSendTo") as object[])[iSendToArrayCnt] as string;
                                if (SendToArrayValue != null && SendToArrayValue != "" && SendToArrayValue != ".")
                                {
                                    mailSendToValue = mailSendToValue + SendToArrayValue + ";";
                                }
                                SendToArrayValue = null;
                            }
                            if (mailSendToValue != null && mailSendToValue != "")
                            {
                                mailSendToValue = mailSendToValue.TrimEnd(';');
                            }
                        }
                        else
                        {
                            // The first InetSendTo value is not usable here, so it is taken as is,
                            // which can leave "." or null as the recipient string.
                            mailSendToValue = (CurDocInbox.GetItemValue("InetSendTo") as object[])[0] as string;
                        }
                    }
                }
                else if ((CurDocInbox.GetItemValue("InetSendTo") as object[]).Length > 0)
                {
                    InetSendTo = (CurDocInbox.GetItemValue("InetSendTo") as object[])[0] as string;
                    if (InetSendTo != null && InetSendTo != "." && InetSendTo != "")
                    {
                        for (iSendToArrayCnt = 0; iSendToArrayCnt < (CurDocInbox.GetItemValue("InetSendTo") as object[]).Length; iSendToArrayCnt++)
                        {
                            SendToArrayValue = (CurDocInbox.GetItemValue("InetSendTo") as object[])[iSendToArrayCnt] as string;
                            if (SendToArrayValue != null && SendToArrayValue != "" && SendToArrayValue != ".")
                            {
                                mailSendToValue = mailSendToValue + SendToArrayValue + ";";
                            }
                            SendToArrayValue = null;
                        }
                        if (mailSendToValue != null && mailSendToValue != "")
                        {
                            mailSendToValue = mailSendToValue.TrimEnd(';');
                        }
                    }
                    else
                    {
                        mailSendToValue = (CurDocInbox.GetItemValue("InetSendTo") as object[])[0] as string;
                    }
                }
                else
                {
                    // Neither item has values, so the To line is empty rather than null.
                    mailSendToValue = "";
                }
                // Cc is resolved with exactly the same SendTo/InetSendTo pattern, using CopyTo and
                // InetCopyTo.
                string mailCopyToValue=null;
                string CopyTo=null;
                string InetCopyTo=null;
                string CopyToArrayValue=null;
                int iCopyToArrayCnt;
                if ((CurDocInbox.GetItemValue("CopyTo") as object[]).Length > 0)
                {
                    CopyTo = (CurDocInbox.GetItemValue("CopyTo") as object[])[0] as string;
                    if (CopyTo != null && CopyTo != "." && CopyTo != "")
                    {
                        for (iCopyToArrayCnt = 0; iCopyToArrayCnt < (CurDocInbox.GetItemValue("CopyTo") as object[]).Length; iCopyToArrayCnt++)
                        {
                            CopyToArrayValue = (CurDocInbox.GetItemValue("CopyTo") as object[])[iCopyToArrayCnt] as string;
                            // As with SendTo, only null entries are skipped in the CopyTo loop.
                            if (CopyToArrayValue != null)
                            {
                                mailCopyToValue = mailCopyToValue + CopyToArrayValue + ";";
                            }
                            CopyToArrayValue = null;
                        }
                        if (mailCopyToValue != null && mailCopyToValue != "")
                        {
                            mailCopyToValue = mailCopyToValue.TrimEnd(';');
                        }
                    }
                    else if ((CurDocInbox.GetItemValue("InetCopyTo") as object[]).Length > 0)
                    {
                        InetCopyTo = (CurDocInbox.GetItemValue("InetCopyTo") as object[])[0] as string;
                        if (InetCopyTo != null && InetCopyTo != "." && InetCopyTo != "")
                        {                            
                            for (iCopyToArrayCnt = 0; iCopyToArrayCnt < (CurDocInbox.GetItemValue("InetCopyTo") as object[]).Length; iCopyToArrayCnt++)
                            {
                                CopyToArrayValue = (CurDocInbox.GetItemValue("InetCopyTo") as object[])[iCopyToArrayCnt] as string;
                                if (CopyToArrayValue != null && CopyToArrayValue != "" && CopyToArrayValue != ".")
                                {
                                    mailCopyToValue = mailCopyToValue + CopyToArrayValue + ";";
                                }
                                CopyToArrayValue = null;
                            }
                            if (mailCopyToValue != null && mailCopyToValue != "")
                            {
                                mailCopyToValue = mailCopyToValue.TrimEnd(';');
                            }
                        }
                        else
                        {
                            // The raw first InetCopyTo value is kept, even when it is "." or null.
                            mailCopyToValue = (CurDocInbox.GetItemValue("InetCopyTo") as object[])[0] as string;
                        }
                    }
                }
                else if ((CurDocInbox.GetItemValue("InetCopyTo") as object[]).Length > 0)
                {
                    InetCopyTo = (CurDocInbox.GetItemValue("InetCopyTo") as object[])[0] as string;
                    if (InetCopyTo != null && InetCopyTo != "." && InetCopyTo != "")
                    {
                        for (iCopyToArrayCnt = 0; iCopyToArrayCnt < (CurDocInbox.GetItemValue("InetCopyTo") as object[]).Length; iCopyToArrayCnt++)
                        {
                            CopyToArrayValue = (CurDocInbox.GetItemValue("InetCopyTo") as object[])[iCopyToArrayCnt] as string;
                            if (CopyToArrayValue != null && CopyToArrayValue != "" && CopyToArrayValue != ".")
                            {
                                mailCopyToValue = mailCopyToValue + CopyToArrayValue + ";";
                            }
                            CopyToArrayValue = null;
                        }
                        if (mailCopyToValue != null && mailCopyToValue != "")
                        {
                            mailCopyToValue = mailCopyToValue.TrimEnd(';');
                        }
                    }
                    else
                    {
                        mailCopyToValue = (CurDocInbox.GetItemValue("InetCopyTo") as object[])[0] as string;
                    }
                }
                else
                {
                    // No CopyTo or InetCopyTo values, so the Cc string is empty.
                    mailCopyToValue = "";
                }
                // Bcc has no internet-address fallback: only BlindCopyTo is read.
                string mailblindcopytoValue = null;
                string BlindCopyTo = null;
                string BlindCopyToArrayValue = null;
                int iBlindCopyToArrayCnt;
                if ((CurDocInbox.GetItemValue("BlindCopyTo") as object[]).Length > 0)
                {
                    BlindCopyTo = (CurDocInbox.GetItemValue("BlindCopyTo") as object[])[0] as string;
                    // mailblindcopytoValue is still null at this point, so the loop runs whenever
                    // the first BlindCopyTo value is non-null.
                    if(BlindCopyTo != null && mailblindcopytoValue != "")
                    {
                        for (iBlindCopyToArrayCnt = 0; iBlindCopyToArrayCnt < (CurDocInbox.GetItemValue("BlindCopyTo") as object[]).Length; iBlindCopyToArrayCnt++)
                        {
                            BlindCopyToArrayValue = (CurDocInbox.GetItemValue("BlindCopyTo") as object[])[iBlindCopyToArrayCnt] as string;
                            // Null, empty and "." entries are skipped. If every entry is skipped,
                            // the else branch below sets the Bcc string to "".
                            if (BlindCopyToArrayValue != null && BlindCopyToArrayValue != "" && BlindCopyToArrayValue != ".")
                            {
                                mailblindcopytoValue = mailblindcopytoValue + BlindCopyToArrayValue + ";";
                            }
                            BlindCopyToArrayValue = null;
                        }
                        if (mailblindcopytoValue != null && mailblindcopytoValue != "")
                        {
                            mailblindcopytoValue = mailblindcopytoValue.TrimEnd(';');
                        }
                        else
                        {
                            mailblindcopytoValue = "";
                        }
                    }
                    else
                    {
                        // The first BlindCopyTo value is null here, so the Bcc string becomes
                        // null.
                        mailblindcopytoValue = (CurDocInbox.GetItemValue("BlindCopyTo") as object[])[0] as string;          
                    }
                }
                else
                {
                    mailblindcopytoValue = "";
                }
                // Saved in strTempSub so attachment extraction, doc-link handling and the error
                // log can all report the subject.
                strTempSub = (CurDocInbox.GetItemValue("Subject") as object[])[0] as string;
                string confidential = "False";
                // Each date below follows the same rule: the default is DateTime.MinValue, and a
                // DBNull or empty first value keeps that default. Any other value is unboxed as
                // DateTime, so a value of another type throws InvalidCastException and the whole
                // mail is skipped.
                DateTime deliveredDate = DateTime.MinValue;
                if (!(CurDocInbox.GetItemValue("DeliveredDate") as object[])[0].Equals(DBNull.Value))      ////New Code: TO Removed Exception of not null able
                {                  
                        if (!string.IsNullOrEmpty((CurDocInbox.GetItemValue("DeliveredDate") as object[])[0].ToString()))      ////New Code: TO Removed Exception of not null able
                        {                        
                            deliveredDate = (DateTime)(CurDocInbox.GetItemValue("DeliveredDate") as object[])[0];
                        }
                        else
                        {
                            deliveredDate = DateTime.MinValue;
                        }                   
                    
                }

                // Posted date: same MinValue default and DBNull/empty handling as the delivered
                // date.
                DateTime postedDate = DateTime.MinValue;                  
                    
                    if (!(CurDocInbox.GetItemValue("PostedDate") as object[])[0].Equals(DBNull.Value))      ////New Code: TO Removed Exception of not null able
                    {                    
                        if (!string.IsNullOrEmpty((CurDocInbox.GetItemValue("PostedDate") as object[])[0].ToString()))      ////New Code: TO Removed Exception of not null able
                        {
                            postedDate = (DateTime)(CurDocInbox.GetItemValue("PostedDate") as object[])[0];
                        }
                        else
                        {
                            postedDate = DateTime.MinValue;
                        }
                    }
                // Forwarded date: read with the same pattern.
                DateTime forwardedDate = DateTime.MinValue;
                    
                    if (!(CurDocInbox.GetItemValue("ForwardedDate") as object[])[0].Equals(DBNull.Value))      ////New Code: TO Removed Exception of not null able
                    {                    
                        if (!string.IsNullOrEmpty((CurDocInbox.GetItemValue("ForwardedDate") as object[])[0].ToString()))      ////New Code: TO Removed Exception of not null able
                        {
                            forwardedDate = (DateTime)(CurDocInbox.GetItemValue("ForwardedDate") as object[])[0];
                        }
                        else
                        {
                            forwardedDate = DateTime.MinValue;
                        }
                    }
                // Original modification time: read with the same pattern.
                DateTime originalModTime = DateTime.MinValue;
                    
                    if (!(CurDocInbox.GetItemValue("OriginalModTime") as object[])[0].Equals(DBNull.Value))      ////New Code: TO Removed Exception of not null able
                    {                    
                        if (!string.IsNullOrEmpty((CurDocInbox.GetItemValue("OriginalModTime") as object[])[0].ToString()))      ////New Code: TO Removed Exception of not null able
                        {
                            originalModTime = (DateTime)(CurDocInbox.GetItemValue("OriginalModTime") as object[])[0];
                        }
                        else
                        {
                            originalModTime = DateTime.MinValue;
                        }
                    }
                // Read with the same pattern as the other dates.
                DateTime sentToRepository = DateTime.MinValue;
                    
                    if (!(CurDocInbox.GetItemValue("SentToRepository") as object[])[0].Equals(DBNull.Value))      ////New Code: TO Removed Exception of not null able
                    {                    
                        if (!string.IsNullOrEmpty((CurDocInbox.GetItemValue("SentToRepository") as object[])[0].ToString()))      ////New Code: TO Removed Exception of not null able
                        {
                            sentToRepository = (DateTime)(CurDocInbox.GetItemValue("SentToRepository") as object[])[0];
                        }
                        else
                        {
                            sentToRepository = DateTime.MinValue;
                        }
                    }

                // $Revisions can hold several timestamps; only the first one is read.
                DateTime RevisionsDateTime = DateTime.MinValue;
                
                    
                    if (!(CurDocInbox.GetItemValue("$Revisions") as object[])[0].Equals(DBNull.Value))      ////New Code: TO Removed Exception of not null able
                    {                    
                        if (!string.IsNullOrEmpty((CurDocInbox.GetItemValue("$Revisions") as object[])[0].ToString()))      ////New Code: TO Removed Exception of not null able
                        {
                            RevisionsDateTime = (DateTime)(CurDocInbox.GetItemValue("$Revisions") as object[])[0];
                        }
                        else
                        {
                            RevisionsDateTime = DateTime.MinValue;
                        }
                    }
                // Display date: read with the same pattern.
                DateTime displayDate = DateTime.MinValue;
                
                    if (!(CurDocInbox.GetItemValue("DisplayDate") as object[])[0].Equals(DBNull.Value))      ////New Code: TO Removed Exception of not null able
                    {                    
                        if (!string.IsNullOrEmpty((CurDocInbox.GetItemValue("DisplayDate") as object[])[0].ToString()))      ////New Code: TO Removed Exception of not null able
                        {
                            displayDate = (DateTime)(CurDocInbox.GetItemValue("DisplayDate") as object[])[0];
                        }
                        else
                        {
                            displayDate = DateTime.MinValue;
                        }
                    }
                    DateTime createdDate = DateTime.MinValue;
                // Unlike the item-based dates, the creation time comes from the document property,
                // so it is never left at MinValue.
                createdDate = (DateTime)CurDocInbox.Created;

                // These defaults are passed on unchanged when the matching items do not hold one
                // of the recognised codes: priority 0, no flag, no receipt.
                int DeliveryPriority = 0;
                int FlagStatus = 0;
                bool ReturnReceiptStatus = false;

                string mailBody = null;
                string mailbodyFormat = null;
                string FinalbodyFormat = null;
                string FinalmailBody = null;
                // The body is converted to plain text with ToString on its first value.
                mailBody = (CurDocInbox.GetItemValue("Body") as object[])[0].ToString();
                // When the filter disables line wrapping, every Environment.NewLine sequence is
                // removed with no space put in its place, so "a\r\nb" becomes "ab".
                if(m_ExportFilter.DisableLineWrapper)
                {
                    mailBody = mailBody.Replace(Environment.NewLine, "");
                }
                // mailBody comes from ToString, so the format is set to "RICHTEXT" for any body
                // that was read successfully.
                if (mailBody == null)
                {
                    FinalmailBody = "";
                    FinalbodyFormat = "";
                }
                else
                {
                    FinalbodyFormat = "RICHTEXT";
                    FinalmailBody = mailBody;
                }
                string Received = (CurDocInbox.GetItemValue("Received") as object[])[0] as string;
                string FinalReceivedValue = null;
                // Keeps only the text after the last ";" in the Received header. If that part
                // contains "-", it takes the piece just before the last "-"; otherwise the piece
                // just before the last "+", or the whole part when it has neither. For example,
                // "...; Mon, 1 Jan 2001 10:00:00 -0500" gives " Mon, 1 Jan 2001 10:00:00 ".
                if (Received != "" && Received != null)
                {
                    string[] holder = null;
                    holder = Received.Split(';');
                    string strReceive = holder[holder.Length - 1];
                    if (strReceive.Contains("-"))
                    {
                        holder = strReceive.Split('-');
                        // Splitting on "-" yields at least two pieces because strReceive contains
                        // one, so Length - 2 is a valid index; "x-y-z" gives "y".
                        FinalReceivedValue = holder[holder.Length - 2];
                    }
                    else
                    {
                        holder = strReceive.Split('+');
                        // With no "+" the split gives one piece, and Math.Max keeps the index at
                        // 0; "a +0100" gives "a ".
                        FinalReceivedValue = holder[Math.Max(holder.Length - 2, 0)];
                    }
                }
                else
                {
                    FinalReceivedValue = Received;
                }
                // MailDocSize is built from the document Size but is not among the values passed
                // to createMailItem.
                int Size=CurDocInbox.Size;
                string MailDocSize = Size.ToString() + " KB";
                ArrayList attachmentpathsarray;
                attachmentpathsarray = null;
                // Attachment extraction runs only when the document has a $File item, and it
                // writes under the attachmentPath given by the caller.
                if (CurDocInbox.HasItem("$File"))
                {
                    attachmentpathsarray = getMailAttachments(CurDocInbox, FolderName, attachmentPath, strTempSub);
                }
                // Doc links are handled only when the export filter allows them and the document
                // has $Links. Their .ndl paths are appended after any extracted attachments, so
                // both go through one list.
                if (m_ExportFilter.AllowDocLinks && CurDocInbox.HasItem("$Links"))
                {
                    ArrayList NDLPath = null;
                    readDocLinkMails(CurDocInbox, strTempSub, out NDLPath);
                    // readDocLinkMails always assigns a new list before doing any work, so NDLPath
                    // is never null here.
                    if (NDLPath.Count > 0)
                    {
                        // Needed when the mail has links but no file attachments, because
                        // attachmentpathsarray is still null in that case.
                        if (attachmentpathsarray == null)
                            attachmentpathsarray = new ArrayList();

                        foreach (string Link in NDLPath)
                        {
                            attachmentpathsarray.Add(Link);
                        }
                    }
                }
                {
                    string DeliveryPriorityValue;
                    DeliveryPriorityValue = null;
                    // The raw priority letter is passed to getDeliveryPriority, which calls
                    // ToUpper on it, so a null value throws there and the mail is skipped.
                    DeliveryPriorityValue = (CurDocInbox.GetItemValue("DeliveryPriority") as object[])[0] as string;

                    DeliveryPriority = getDeliveryPriority(DeliveryPriority, DeliveryPriorityValue);

                    string FollowUpStatus = (CurDocInbox.GetItemValue("FollowUpStatus") as object[])[0] as string;
                    {
                        // Only "1", "2" and "3" set a flag status; any other value, including
                        // null, leaves it at 0.
                        switch (FollowUpStatus)
                        {
                            case "1":
                                FlagStatus = 1;
                                break;
                            case "2":
                                FlagStatus = 2;
                                break;
                            case "3":
                                FlagStatus = 3;
                                break;
                        }
                        string ReturnReceipt = (CurDocInbox.GetItemValue("ReturnReceipt") as object[])[0] as string;
                        // "1" requests a return receipt. "0" and unrecognised values keep the
                        // false default.
                        switch (ReturnReceipt)
                        {
                            case "0":
                                ReturnReceiptStatus = false;
                                break;
                            case "1":
                                ReturnReceiptStatus = true;
                                break;
                            default:
                                break;
                                
                        }
                        // new DateTime() equals DateTime.MinValue, so the follow-up fields share
                        // the default used by the other dates.
                        DateTime FollowUpDateTime = new DateTime();
                        DateTime FollowUpTime = new DateTime();
                        
                        // Follow-up date: read with the same DBNull/empty/cast rule as the dates
                        // above.
                        if (!(CurDocInbox.GetItemValue("FollowUpDate") as object[])[0].Equals(DBNull.Value))      ////New Code: TO Removed Exception of not null able
                        {                            
                            if (!string.IsNullOrEmpty((CurDocInbox.GetItemValue("FollowUpDate") as object[])[0].ToString()))      ////New Code: TO Removed Exception of not null able
                            {
                                FollowUpDateTime = (DateTime)(CurDocInbox.GetItemValue("FollowUpDate") as object[])[0];
                            }
                            else
                            {
                                FollowUpDateTime = DateTime.MinValue;
                            }
                        }
                        // The follow-up time is read as a separate DateTime item and is not merged
                        // with the follow-up date.
                        if (!(CurDocInbox.GetItemValue("FollowUpTime") as object[])[0].Equals(DBNull.Value))      ////New Code: TO Removed Exception of not null able
                        {                            
                            if (!string.IsNullOrEmpty((CurDocInbox.GetItemValue("FollowUpTime") as object[])[0].ToString()))      ////New Code: TO Removed Exception of not null able
                            {
                                FollowUpTime = (DateTime)(CurDocInbox.GetItemValue("FollowUpTime") as object[])[0];
                            }
                            else
                            {
                                FollowUpTime = DateTime.MinValue;
                            }
                        }
                        // All values are passed by position, so the argument order must match
                        // createMailItem's parameter list exactly. The confidential flag is always
                        // the string "False".
                        createMailItem(FinalReceivedValue, deliveredDate, mailFormType, mailFromValue, mailSendToValue, mailCopyToValue,
                            mailblindcopytoValue, strTempSub, FinalmailBody, FinalbodyFormat, isDeleted,
                            attachmentpathsarray, confidential, DeliveryPriority, FlagStatus, ReturnReceiptStatus, postedDate, FollowUpDateTime,
                            FollowUpTime, forwardedDate, originalModTime, sentToRepository, RevisionsDateTime, displayDate, createdDate);               
                    }
                }
            }
            catch (Exception ex)
            {
                // The log records the NSF name, error, stack trace, destination folder and
                // subject, so the failing mail can be found.
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToExchangeConversion  -> addMailTableData() : " + ex.Message);
                m_objLogFile.Error(" Stack Trace :: " + ex.StackTrace);
                m_objLogFile.Error("");
                m_objLogFile.Error("Folder Name   :: " + m_objDestFolder.Name.ToString());
                m_objLogFile.Error(" Subject Name :: " + strTempSub.ToString());
            }
            finally
            {
                // Releasing the COM object frees the Notes handle for this document; setting the
                // parameter to null only clears the local reference.
                if (CurDocInbox != null)
                    ComObject.ReleaseComObject(CurDocInbox);
                CurDocInbox = null;
            }
        }

        /// <summary>
        /// Finds every doc link in the rich-text Body and writes an .ndl file for each one,
        /// collecting the file paths in NDLPathList. The list is created before the try, so the
        /// caller gets a non-null list even when Body is not rich text or the walk fails partway;
        /// it then holds only the paths gathered so far.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void readDocLinkMails(NotesDocument CurDocInbox, string Subject, out ArrayList NDLPathList)
        {
            NotesRichTextItem itm = null;
            NotesRichTextNavigator nav = null;
            NotesRichTextDoclink dlink = null;
            
            string ServerHint = null;
            string DisplayComment = null;
            string HotSpotText = null;
            string DBReplicaID = null;
            string ViewUNID = null;
            string DocUNID = null;
            NDLPathList = null;
            NDLPathList = new ArrayList();

            try
            {
                // The cast requires Body to be a rich-text item; if it is not, the exception is
                // caught below and the list stays empty.
                itm = (NotesRichTextItem)CurDocInbox.GetFirstItem("Body");
                nav = itm.CreateNavigator();
                // FindFirstElement returns false when the body has no doc link, so no files are
                // written.
                bool hasDocLink = nav.FindFirstElement(RT_ELEM.RTELEM_TYPE_DOCLINK);

                if (hasDocLink)
                {
                    dlink = (NotesRichTextDoclink)nav.GetFirstElement(RT_ELEM.RTELEM_TYPE_DOCLINK);

                    while (dlink != null)
                    {
                        string SourcePath;
                        SourcePath = null;
                        
                        // An empty server hint is recorded as "Local"; this value is passed to
                        // createNDLFile.
                        if (dlink.ServerHint == "")
                            ServerHint = "Local";
                        else
                            ServerHint = dlink.ServerHint;

                        DisplayComment = dlink.DisplayComment;
                        HotSpotText = dlink.HotSpotText;
                        DBReplicaID = dlink.DBReplicaID;
                        ViewUNID = dlink.ViewUNID;
                        DocUNID = dlink.DocUNID;
                        createNDLFile(ServerHint, DBReplicaID, ViewUNID, DocUNID, DisplayComment, out SourcePath);
                        // If createNDLFile fails, SourcePath is null and the link is left out.
                        if (SourcePath != null)
                            NDLPathList.Add(SourcePath);


                        try
                        {
                            // The second argument of 1 moves to the next doc link after the
                            // current one. A null result or any exception ends the walk, and the
                            // paths collected so far are kept.
                            dlink = (NotesRichTextDoclink)nav.GetNextElement(RT_ELEM.RTELEM_TYPE_DOCLINK, 1);
                        }
                        catch (Exception)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToExchangeConversion class -> readDocLinkMails() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
                m_objLogFile.Debug("Subject Name :: " + Subject);
            }
        }

        
        /// <summary>
        /// Writes a small NDL text file that points to a Notes document by replica, view and note
        /// IDs, and returns its path in NDLPath. The file is named after the raw DocUNID, so a
        /// document that links to the same target twice overwrites one file. The file goes under
        /// m_strAttachmentPath, not the attachment path passed to addMailTableData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createNDLFile(string ServerHint, string DBReplicaID,
        string ViewUNID, string DocUNID, string DisplayComment, out string NDLPath)
        {
            NDLPath = null;

            string NDLFileName = null;
           
            try
            {

                // The file name is built before the IDs are reformatted, so it has no colons or
                // "-ON".
                NDLFileName = DocUNID + ".ndl";
              
                // The replica ID gets a colon after 8 characters: "AAAAAAAABBBBBBBB" becomes
                // "AAAAAAAA:BBBBBBBB".
                DBReplicaID = DBReplicaID.Insert(8, ":");
                // UNIDs are reformatted by three inserts, each counted on the string already
                // changed. "AAAAAAAABBBBBBBBCCCCCCCCDDDDDDDD" becomes
                // "AAAAAAAA:BBBBBBBB-ONCCCCCCCC:DDDDDDDD". An ID too short for these positions
                // throws before NDLPath is assigned, so NDLPath stays null.
                ViewUNID = ViewUNID.Insert(8, ":");
                ViewUNID = ViewUNID.Insert(17, "-ON");
                ViewUNID = ViewUNID.Insert(28, ":");

                DocUNID = DocUNID.Insert(8, ":");
                DocUNID = DocUNID.Insert(17, "-ON");
                DocUNID = DocUNID.Insert(28, ":");

                NDLPath = Path.Combine(m_strAttachmentPath, NDLFileName);

                // StreamWriter with a path creates the file, or overwrites an existing one.
                StreamWriter FileHandle = new StreamWriter(NDLPath);                
                FileHandle.WriteLine("<NDL>");
                FileHandle.WriteLine("<REPLICA " + DBReplicaID + ">");
                FileHandle.WriteLine("<VIEW OF" + ViewUNID + ">");
                FileHandle.WriteLine("<NOTE OF" + DocUNID + ">");
                FileHandle.WriteLine("<REM>" + DisplayComment + "</REM>");
                FileHandle.WriteLine("</NDL>");
                FileHandle.Flush();
                FileHandle.Close();

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToExchangeConversion class -> createNDLFile() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
        }


        /// <summary>
        /// Returns the delivery priority for the passed Notes priority value.
        /// </summary>
        /// <param name="DeliveryPriority"></param>
        /// <param name="Delivery"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int getDeliveryPriority(int DeliveryPriority, string Delivery)
        {
            // The letter is matched case-insensitively: N gives 1, L gives 0, H gives 2, and
            // anything else also gives 1. The incoming DeliveryPriority argument never affects the
            // result, because every branch overwrites it. Delivery must not be null, since ToUpper
            // is called on it.
            switch (Delivery.ToUpper())
            {
                case "N":
                    DeliveryPriority = 1;
                    break;
                case "L":
                    DeliveryPriority = 0;
                    break;
                case "H":
                    DeliveryPriority = 2;
                    break;
                default:
                    DeliveryPriority = 1;
                    break;
            }
            return DeliveryPriority;
        }
        
        /// <summary>
        /// Extracts each distinct file attachment of the document into p_strAttachmentPath and
        /// returns the list of written paths. Files that fail to extract are logged and left out of
        /// the list. If the item walk itself throws, the list holds whatever was extracted before
        /// the failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ArrayList getMailAttachments(NotesDocument docAttachment, string FolderName, string p_strAttachmentPath, string subjectName)
        {
            ArrayList attachmentpathsarray = null;
            ArrayList attachmentpathsname = null;
            string attachpath = null;
            try
            {
                attachmentpathsarray = new ArrayList();
                attachmentpathsname = new ArrayList();

                // Every item is scanned, because one document can hold several attachment items.
                object[] items = docAttachment.Items as object[];
                string[] holder = null;
                if (items.Length > 0)
                {
                    for (int i = 0; i < items.Length; i++)
                    {
                        NotesItem itm = items[i] as NotesItem;
                        // The name comparison is exact and case-sensitive.
                        if (itm.Name == "$FILE")
                        {
                            // Each value of an attachment item is looked up by name through
                            // GetAttachment.
                            foreach (object val in (object[])itm.Values)
                            {
                                // A null value stops processing of the remaining values of this
                                // item, not only the current one.
                                if (val == null)
                                    break;
                                NotesEmbeddedObject embeddedObj = docAttachment.GetAttachment(val.ToString()); 
                                if (embeddedObj != null)
                                {
                                    string strAttachName = embeddedObj.Name;
                                    // Duplicates are detected on the attachment name before it is
                                    // cleaned, and only within this document; a repeated name is
                                    // skipped without being extracted again.
                                    if (!attachmentpathsname.Contains(strAttachName))
                                    {
                                        attachmentpathsname.Add(strAttachName);
                                        if (strAttachName != null && strAttachName != "")
                                        {
                                            // Only the text after the last comma is kept:
                                            // "x,report.pdf" becomes "report.pdf".
                                            if (strAttachName.Contains(","))
                                            {
                                                holder = strAttachName.Split(',');
                                                strAttachName = holder[holder.Length - 1];
                                            }
                                           
                                             // Each character that is invalid in a file name is
                                             // replaced with "_", so the name can be used as a
                                             // path segment.
                                             char[] Chars = Path.GetInvalidFileNameChars();
                                            foreach (char c in Chars)
                                            {
                                                strAttachName = strAttachName.Replace(c, '_');
                                            }

                                            FileInfo fileinfo = new FileInfo(Path.Combine(p_strAttachmentPath, strAttachName));

                                            /* If an attachment with the same name already exists in the attachment folder,
                                             * it is extracted into a separate Dup_ folder */

                                            if (fileinfo.Exists)
                                            {
                                                // m_siAttachCnt is a class field, so Dup_ numbers
                                                // keep increasing across documents. With the counter
                                                // at 4, a second "report.pdf" goes to
                                                // "Dup_5\report.pdf".
                                                m_siAttachCnt++;

                                                string strPath = Path.Combine(p_strAttachmentPath, "Dup_" + m_siAttachCnt);
                                                Directory.CreateDirectory(strPath);

                                                strPath = Path.Combine(strPath, strAttachName);
                                                try
                                                {
                                                    // A path is added to the list only after ExtractFile
                                                    // succeeds, so failed extractions are not passed on
                                                    // as attachments.
                                                    embeddedObj.ExtractFile(strPath);
                                                    attachmentpathsarray.Add(strPath);
                                                }
                                                catch (Exception ex)
                                                {
                                                    m_objLogFile.Error(" getAttachment()[f_objNotesEmbAttachfile.ExtractFile() in Dup Folder] :: " + ex.Message);
                                                    m_objLogFile.Error(" Folder Name     :: " + FolderName);
                                                    m_objLogFile.Error(" Attachment Name :: " + strAttachName);
                                                    m_objLogFile.Error(" Subject Name : " + subjectName);
                                                }
                                            }
                                            else
                                            {
                                                attachpath = Path.Combine(p_strAttachmentPath, strAttachName);
                                                try
                                                {
                                                    embeddedObj.ExtractFile(attachpath);
                                                    attachmentpathsarray.Add(attachpath);
                                                }
                                                catch (Exception ex)
                                                {
                                                    m_objLogFile.Error(" getAttachment()[f_objNotesEmbAttachfile.ExtractFile()] :: " + ex.Message);
                                                    m_objLogFile.Error(" Folder Name     :: " + FolderName);
                                                    m_objLogFile.Error(" Attachment Name :: " + strAttachName);
                                                    m_objLogFile.Error("Subject Name : " + subjectName);
                                                }
                                            }

                                        } /*if (strAttachName != null && strAttachName != "")*/
                                    } /*if (!attachmentpathsname.Contains(strAttachName))*/
                                }                               
                                // Each embedded object is released inside the loop, so its COM
                                // reference is freed before the next value is fetched.
                                if (embeddedObj != null)
                                    ComObject.ReleaseComObject(embeddedObj);
                                embeddedObj = null;
                            } /*foreach (object val in (object[])itm.Values)*/

                        } /* if (itm.Name == "$FILE") */

                    } /* for (int i = 0; i < items.Length; i++)*/
                    
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToExchangeConversion  -> getMailAttachments() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
                m_objLogFile.Error("Subject Name : " + subjectName);
            }  
            return attachmentpathsarray;
        }
        /// <summary>
        /// Removes each attachment's file name where the body ends with it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void filterBodyAttachments(ref string Body, ArrayList AttachmentList)
        {
            string AttachmentName;
            try
            {
                // Names are removed in list order, each from the body as already trimmed. With
                // body "see a.txtb.txt" and list [a.txt, b.txt], only b.txt is removed, giving
                // "see a.txt". In the order [b.txt, a.txt], both are removed, giving "see ".
                foreach (string file in AttachmentList)
                {
                    // Only the last path segment is compared, so "C:\x\Dup_3\a.txt" is matched as
                    // "a.txt".
                    AttachmentName = Path.GetFileName(file);
                    if (Body.EndsWith(AttachmentName))
                        Body = Body.Substring(0, Body.Length - AttachmentName.Length);

                }
            }
            catch (Exception ex)
            {
                // On failure, such as a null body or list, the error is logged and Body keeps
                // whatever trimming was already done.
                m_objLogFile.Error("NsfToExchangeConversion  -> filterBodyAttachments() :  On " + ex.StackTrace + ex.Message);
            }
        }

        /// <summary>
        /// Builds a new, empty DataTable with a fixed column schema and replaces any previous
        /// MailTable instance, discarding its rows. Rows added later must supply values that match
        /// each column type: DateTime for DeliveredDate, bool for the Is* and status flags, int for
        /// Parent_Id, FTSearchScore and FlagStatus, and string for the rest, including
        /// DeliveryPriority.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void createMailTable()
        {
            try
            {
                // A new table is created on every call, so calling this again clears any rows
                // gathered earlier.
                MailTable = new DataTable();
                MailTable.Columns.Add("Parent_Id", typeof(int));
                MailTable.Columns.Add("Folder_Name", typeof(string));
                MailTable.Columns.Add("Folder_Path", typeof(string));
                MailTable.Columns.Add("Received", typeof(string));
                MailTable.Columns.Add("MIME_Version", typeof(string));
                MailTable.Columns.Add("In_Reply_To", typeof(string));
                MailTable.Columns.Add("References", typeof(string));
                // DeliveredDate is the only date column in the schema; the other dates read by
                // addMailTableData go to createMailItem instead.
                MailTable.Columns.Add("DeliveredDate", typeof(DateTime));
                MailTable.Columns.Add("form", typeof(string));
                MailTable.Columns.Add("From", typeof(string));
                MailTable.Columns.Add("AltFrom", typeof(string));
                MailTable.Columns.Add("Logo", typeof(string));
                MailTable.Columns.Add("dLogo", typeof(string));
                MailTable.Columns.Add("UseApplet", typeof(string));
                MailTable.Columns.Add("DefaultMailSaveOptions", typeof(string));
                MailTable.Columns.Add("Query_String", typeof(string));
                MailTable.Columns.Add("ExpandPersonalGroup", typeof(string));
                MailTable.Columns.Add("SendTo", typeof(string));
                MailTable.Columns.Add("CopyTo", typeof(string));
                MailTable.Columns.Add("BlindCopyTo", typeof(string));
                MailTable.Columns.Add("ConfidentialString", typeof(string));
                MailTable.Columns.Add("Encrypt", typeof(string));
                MailTable.Columns.Add("Sign", typeof(string));
                MailTable.Columns.Add("EnterSendTo", typeof(string));
                MailTable.Columns.Add("EnterCopyTo", typeof(string));
                MailTable.Columns.Add("EnterBlindCopyTo", typeof(string));
                MailTable.Columns.Add("Subject", typeof(string));
                MailTable.Columns.Add("Body", typeof(string));
                MailTable.Columns.Add("bodyFormat", typeof(string));
                MailTable.Columns.Add("Size", typeof(string));
                MailTable.Columns.Add("Empty", typeof(string));
                MailTable.Columns.Add("Attachments", typeof(string));
                MailTable.Columns.Add("Verifier", typeof(string));
                MailTable.Columns.Add("UniversalID", typeof(string));
                MailTable.Columns.Add("Signer", typeof(string));
                MailTable.Columns.Add("NotesURL", typeof(string));
                MailTable.Columns.Add("NameOfProfile", typeof(string));
                MailTable.Columns.Add("Key", typeof(string));
                MailTable.Columns.Add("HttpURL", typeof(string));
                MailTable.Columns.Add("Author", typeof(string));
                MailTable.Columns.Add("EncryptionKey", typeof(string));
                MailTable.Columns.Add("IsProfile", typeof(bool));
                MailTable.Columns.Add("IsNewNote", typeof(bool));
                MailTable.Columns.Add("IsEncrypted", typeof(bool));
                MailTable.Columns.Add("IsDeleted", typeof(bool));
                MailTable.Columns.Add("IsSigned", typeof(bool));
                MailTable.Columns.Add("IsResponse", typeof(bool));
                MailTable.Columns.Add("HasEmbedded", typeof(bool));
                MailTable.Columns.Add("IsUIDocOpen", typeof(bool));
                MailTable.Columns.Add("IsValid", typeof(bool));
                MailTable.Columns.Add("SentByAgent", typeof(bool));
                MailTable.Columns.Add("SaveMessageOnSend", typeof(bool));
                MailTable.Columns.Add("SignOnSend", typeof(bool));
                MailTable.Columns.Add("FTSearchScore", typeof(int));
                // DeliveryPriority is declared as a string column, while getDeliveryPriority
                // returns an int, so a conversion is needed when rows are filled.
                MailTable.Columns.Add("DeliveryPriority", typeof(string));
                MailTable.Columns.Add("FlagStatus", typeof(int));
                MailTable.Columns.Add("ReturnReceiptStatus", typeof(bool));

            }
            catch (Exception ex)
            {
                // Column setup errors are logged with their stack trace and not rethrown, so
                // MailTable may be left with only part of its columns.
                m_objLogFile.Error("NsfToExchangeConversion -> createMailTable() :  On " + ex.StackTrace + ex.Message);
            }

        }
        #endregion

    } ////Class
} ///NameSpace
