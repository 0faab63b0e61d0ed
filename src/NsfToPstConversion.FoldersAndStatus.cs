/*
 * Builds a folder tree in a PST store through Redemption, writes journal items into it, and shows
 * each mailbox's progress on the status form. createJournalTypeFolders calls createFolders, which
 * walks a backslash path one segment at a time, finds each level with getFolderInstance and adds
 * any level that is missing. The result is left in m_objDestFolder for createJournalItem and
 * searchContact to use. The lookups pass their results back through the shared fields
 * m_objCurrFolder and m_objParentFolder, not through return values. The update...Status methods
 * put an image in one column of a mailbox's grid row, and removeRowStatus moves that row to the
 * completed grid and report tables and may send an SMTP notice.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Redemption;
using log4net;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Net.Mail;
using System.Net;
using System.Security.Permissions;

namespace QUARENOR.MailMigration
{
    internal partial class NsfToPstConversion
    {
        /// <summary>
        /// These five signatures match the update...Status methods below: a status word and the
        /// mailbox name that picks the grid row.
        /// </summary>
        public delegate void UpdateMailDelegate(String strStatus, String strMailboxName);
        public delegate void UpdateContactDelegate(String strStatus, String strMailboxName);
        public delegate void UpdateCalenderDelegate(String strStatus, String strMailboxName);
        public delegate void UpdateTasksDelegate(String strStatus, String strMailboxName);
        public delegate void UpdateJournalDelegate(String strStatus, String strMailboxName);

        /// <summary>
        /// Matches removeRowStatus: the mailbox whose row is finished, the source NSF path whose
        /// file size is reported, and the elapsed time, which is shown with a "sec" suffix.
        /// </summary>
        public delegate void RemoveRowDelegate(String strMailboxName, String strSourceNsfPath, long TotalTimeElapsed);
        #region Folders, journal items and status reporting

        /// <summary>
        /// Looks up a contact by full name in the current destination folder and returns its first
        /// e-mail address. The out value is "" when nothing matches and stays null when the lookup
        /// throws, so callers can tell the two cases apart. It depends on m_objDestFolder already
        /// pointing at the folder to search.
        /// </summary>
        private void searchContact(String MemberName, out String EmailAddress)
        {
            EmailAddress = null;
            RDOContactItem objRDOContacts = null;
            RDOItems objRDOItems = null;
            try
            {
                objRDOItems = m_objDestFolder.Items;
                // Single quotes are doubled so the name can sit inside the quoted restriction;
                // "O'Neil" becomes 'O''Neil'. A null name becomes an empty string, which searches
                // for an empty FullName.
                String strSafeName = MemberName == null ? "" : MemberName.Replace("'", "''");
                // Find returns the first item that meets the restriction, or null when none does.
                // The cast assumes the folder holds contact items.
                objRDOContacts = (RDOContactItem)objRDOItems.Find("[FullName] = '" + strSafeName + "'");
                if (objRDOContacts != null)
                {
                    EmailAddress = objRDOContacts.Email1Address;
                }
                else
                {
                    EmailAddress = "";
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> searchContact() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets m_objDestFolder to the journal folder that later createJournalItem calls write
        /// into, so it must run before them. A parent id of 0 means a top-level folder named
        /// p_strFolderName. A positive id means a nested folder, which is given by its backslash
        /// path.
        /// </summary>
        private void createJournalTypeFolders(Int32 p_iParentId, String p_strFolderName, String p_strFolderPath)
        {
            try
            {
                String strFolderName = p_strFolderName;
                // A nested folder is created by its full path, so it lands under its parent.
                m_objDestFolder = createFolders(m_objDestPstStore.IPMRootFolder, p_iParentId > 0 ? p_strFolderPath : strFolderName, (int)rdoDefaultFolders.olFolderJournal);
                // createFolders returns null only if it was handed a null root. This branch tries
                // once more, by a direct Add for a top-level folder or by another createFolders
                // call for a nested one.
                if (m_objDestFolder == null)
                {
                    if (p_iParentId == 0)
                    {
                        m_objDestFolder = m_objDestPstStore.IPMRootFolder.Folders.Add(strFolderName, (int)rdoDefaultFolders.olFolderJournal);
                    }
                    else if (p_iParentId > 0)
                    {
                        String strParentFolder = null;
                        // Clears the shared parent reference so that a value left by an earlier
                        // search is not taken for this folder's parent.
                        m_objParentFolder = null;
                        strParentFolder = p_strFolderPath;
                        m_objDestFolder = createFolders(m_objDestPstStore.IPMRootFolder, strParentFolder, (int)rdoDefaultFolders.olFolderJournal);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> createJournalTypeFolders() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds one journal entry to m_objDestFolder and counts it in m_iJournalCnt, which
        /// removeRowStatus later reports. The item is made with the folder's DefaultItemType, so
        /// the folder must be a journal folder for the cast to succeed.
        /// </summary>
        private void createJournalItem(String p_strSubject, String p_strBody, DateTime p_dtTimeCreated, DateTime p_dtDiaryDate, String p_strCategories)
        {
            RDOJournalItem objJournalItem = null;
            try
            {
                objJournalItem = (RDOJournalItem)m_objDestFolder.Items.Add(m_objDestFolder.DefaultItemType);
                objJournalItem.Subject = p_strSubject;
                objJournalItem.Body = p_strBody;
                // DateTime.MinValue marks a date the source did not supply. The diary date takes
                // priority over the creation time, and when both are missing Start keeps the
                // default Redemption gives it.
                if (p_dtDiaryDate != DateTime.MinValue)
                {
                    objJournalItem.Start = p_dtDiaryDate;
                }
                else if (p_dtTimeCreated != DateTime.MinValue)
                {
                    objJournalItem.Start = p_dtTimeCreated;
                }
                objJournalItem.Categories = p_strCategories;
                objJournalItem.Save();
                // The counter goes up only after Save returns. An item that fails anywhere above
                // is logged and is not counted.
                m_iJournalCnt++;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToExchangeConversion class -> createJournalItem() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            finally
            {
                if (objJournalItem != null)
                {
                    // Releases the COM wrapper in every case, whether or not Save succeeded, so
                    // item references do not pile up across a large conversion.
                    ComObject.ReleaseComObject(objJournalItem);
                }
                objJournalItem = null;
            }
        }

        /// <summary>
        /// Splits a semicolon list into its entries without trimming: "a;b;" gives "a", "b" and "".
        /// A null input throws inside the try and is logged, and the result is then null.
        /// </summary>
        private String[] getMemberList(String p_strMembers)
        {
            String[] strMemberItemsList = null;
            try
            {
                strMemberItemsList = p_strMembers.Split(new Char[] { ';' });
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> getMemberList() :  On " + ex.StackTrace + ex.Message);
            }
            return strMemberItemsList;
        }

        /// <summary>
        /// Searches the tree under p_objFolder depth first for a folder whose name matches without
        /// regard to case and whose DefaultItemType equals p_iFolderType. Each folder is checked
        /// before its own subfolders, and its whole subtree is checked before its next sibling. The
        /// first match is returned, or null when there is no match or a failure occurs.
        /// </summary>
        private RDOFolder getExistingFolderInstance(RDOFolder p_objFolder, String p_strFolderToAssign, Int32 p_iFolderType)
        {
            RDOFolder objFolder = null;
            try
            {
                foreach (RDOFolder folder in p_objFolder.Folders)
                {
                    if (folder.Name.Equals(p_strFolderToAssign, StringComparison.OrdinalIgnoreCase) && folder.DefaultItemType == p_iFolderType)
                    {
                        objFolder = folder;
                        break;
                    }
                    if (folder.Folders.Count > 0)
                    {
                        RDOFolder objFound = getExistingFolderInstance(folder, p_strFolderToAssign, p_iFolderType);
                        if (objFound != null)
                        {
                            objFolder = objFound;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> getExistingFolderInstance() :  On " + ex.StackTrace + ex.Message);
            }
            return objFolder;
        }

        /// <summary>
        /// Searches the tree under p_objFolder for a folder whose name and normalised path both
        /// match, ignoring case. The answer is written to m_objCurrFolder, not returned, and the
        /// field is left as it was when nothing matches. For that reason, callers such as
        /// createFolders clear it before each call.
        /// </summary>
        public void getFolderInstance(RDOFolder p_objFolder, String f_strFolderToSearch, String f_strFolderPath)
        {
            try
            {
                Int32 i32TotalFolders = p_objFolder.Folders.Count;
                // Redemption folder collections are indexed from 1, so the loop runs from 1 to
                // Count inclusive.
                for (int i = 1; i <= i32TotalFolders; i++)
                {
                    RDOFolder2 objFolder = (RDOFolder2)p_objFolder.Folders[i];
                    string folderPath = objFolder.FolderPath;
                    // Redemption's FolderPath starts with "\\" and the store name, so that leading
                    // name alone is cut off (a folder name may hold it too) and "%2F" turned back
                    // into "/" to get the form createFolders builds:
                    // "\\Archive\Journal\Work" in store "Archive" becomes "\\\Journal\Work", the
                    // same as the "\\" + "\Journal" + "\Work" prefix built for "Journal\Work".
                    folderPath = "\\\\" + folderPath.Substring(m_objDestPstStore.Name.Length + 2);
                    folderPath = folderPath.Replace("%2F", "/");
                    if (objFolder.Name.Equals(f_strFolderToSearch, StringComparison.OrdinalIgnoreCase) && folderPath.Equals(f_strFolderPath, StringComparison.OrdinalIgnoreCase))
                    {
                        m_objCurrFolder = objFolder;
                        break;
                    }
                    if (objFolder.Folders.Count > 0)
                    {
                        getFolderInstance(objFolder, f_strFolderToSearch, f_strFolderPath);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" NsfToPstConversion -> getFolderInstance() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Searches the tree under p_objFolder for the first folder whose name matches
        /// p_strParentFoldToAssign, ignoring case. The match is stored in m_objParentFolder, and
        /// the field keeps any earlier value when there is no match.
        /// </summary>
        private void getParentFolderInstance(RDOFolder p_objFolder, String p_strParentFoldToAssign, Int32 p_iFolderType)
        {
            try
            {
                foreach (RDOFolder folder in p_objFolder.Folders)
                {
                    if (folder.Name.Equals(p_strParentFoldToAssign, StringComparison.OrdinalIgnoreCase))
                    {
                        m_objParentFolder = folder;
                        break;
                    }
                    if (folder.Folders.Count > 0)
                    {
                        getParentFolderInstance(folder, p_strParentFoldToAssign, p_iFolderType);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> getParentFolderInstance() :  On " + ex.StackTrace + ex.Message);
            }
        }

        /// <summary>
        /// Makes sure each level of a backslash path exists under p_objRootFolder and returns the
        /// deepest one. For "Journal\Work" it first looks for "Journal" at path "\\\Journal" and
        /// adds it under the root if absent. It then looks for "Work" at "\\\Journal\Work" and adds
        /// it under Journal. If a step throws, the deepest folder reached so far is returned.
        /// </summary>
        private RDOFolder createFolders(RDOFolder p_objRootFolder, String p_strFolderPath, Int32 p_iFolderType)
        {
            RDOFolder objCurrFolder = null;
            String[] strFolderList = null;
            String folderPath = "\\\\";
            try
            {
                objCurrFolder = p_objRootFolder;
                strFolderList = p_strFolderPath.Split(new Char[] { '\\' });
                for (int i = 0; i < strFolderList.Length; i++)
                {
                    // Cleared on each pass because getFolderInstance sets the field only on a
                    // match. A value left from the last level would otherwise be taken as found.
                    m_objCurrFolder = null;
                    String strCurrFolder = strFolderList[i];
                    folderPath = folderPath + "\\" + strCurrFolder;
                    // The search always starts from the root, and the full accumulated path tells
                    // apart folders with the same name at different depths.
                    getFolderInstance(p_objRootFolder, strCurrFolder, folderPath);
                    if (m_objCurrFolder == null)
                    {
                        // A missing level is created under the folder reached at the previous
                        // step, with the requested default item type.
                        m_objCurrFolder = objCurrFolder.Folders.Add(strCurrFolder, p_iFolderType);
                    }
                    objCurrFolder = m_objCurrFolder;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> createFolders() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            return objCurrFolder;
        }

        /// <summary>
        /// Returns the second to last segment of a backslash path, so "Inbox\Projects\2020" gives
        /// "Projects". A path with no backslash has a single segment; the index -1 then throws and
        /// is logged, and the result is null.
        /// </summary>
        private String getParentFolderName(String p_strFolderPath)
        {
            String strParentFolder = null;
            try
            {
                String []strFolders = p_strFolderPath.Split(new Char[] { '\\' });
                strParentFolder = strFolders[strFolders.Length - 2];
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> getParentFolderName() :  On " + ex.StackTrace + ex.Message);
            }
            return strParentFolder;
        }
        /// <summary>
        /// Splits a semicolon list of attachment paths, with the same rules as getMemberList: empty
        /// entries are kept, and null input gives null.
        /// </summary>
        private String[] getAttachmentPaths(String p_strAttachPaths)
        {
            String[] strMemberItemsList = null;
            try
            {
                strMemberItemsList = p_strAttachPaths.Split(new Char[] { ';' });
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> getAttachmentPaths() :  On " + ex.StackTrace + ex.Message);
                return strMemberItemsList = null; ;
            }
            return strMemberItemsList;
        }

        /// <summary>
        /// Sets the mail column (index 1) of each grid row whose first cell equals the mailbox
        /// name. "Processing" shows the progress bar image and "Completed" shows the finished
        /// image; any other word changes nothing.
        /// </summary>
        private void updateMailsStatus(String p_strStatus, String p_strMailboxName)
        {
            try
            {
                // DoEvents lets the form handle pending paint and input messages, so the change
                // shows while a long conversion is still running on this thread.
                System.Windows.Forms.Application.DoEvents();
                foreach (DataGridViewRow dataRow in m_objStatusReport.grdvwCurrent.Rows)
                {
                    if (dataRow.Cells[0].Value.ToString() == p_strMailboxName)
                    {
                        switch (p_strStatus)
                        {
                            case "Processing":
                                // Each call loads the image file again from the Images folder next
                                // to the executable. If the file is missing, the exception is
                                // logged and no later rows are updated.
                                dataRow.Cells[1].Value = Image.FromFile(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Images", "Processing_bar.gif"));
                                break;
                            case "Completed":
                                dataRow.Cells[1].Value = Image.FromFile(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Images", "Complete.gif"));
                                break;
                            default:
                                break;
                        }
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> updateMailsStatus() :  On " + ex.StackTrace + ex.Message);
            }
        }

        /// <summary>
        /// Same as updateMailsStatus but for the contacts column, index 2.
        /// </summary>
        private void updateContactsStatus(String p_strStatus, String p_strMailboxName)
        {
            try
            {
                System.Windows.Forms.Application.DoEvents();
                foreach (DataGridViewRow dataRow in m_objStatusReport.grdvwCurrent.Rows)
                {
                    if (dataRow.Cells[0].Value.ToString() == p_strMailboxName)
                    {
                        switch (p_strStatus)
                        {
                            case "Processing":
                                dataRow.Cells[2].Value = Image.FromFile(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Images", "Processing_bar.gif"));
                                break;
                            case "Completed":
                                dataRow.Cells[2].Value = Image.FromFile(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Images", "Complete.gif"));
                                break;
                            default:
                                break;
                        }
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> updateContactsStatus() :  On " + ex.StackTrace + ex.Message);
            }
        }

        /// <summary>
        /// Same as updateMailsStatus but for the calendar column, index 3.
        /// </summary>
        private void updateCalenderStatus(String p_strStatus, String p_strMailboxName)
        {
            try
            {
                System.Windows.Forms.Application.DoEvents();
                foreach (DataGridViewRow dataRow in m_objStatusReport.grdvwCurrent.Rows)
                {
                    if (dataRow.Cells[0].Value.ToString() == p_strMailboxName)
                    {
                        switch (p_strStatus)
                        {
                            case "Processing":
                                dataRow.Cells[3].Value = Image.FromFile(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Images", "Processing_bar.gif"));
                                break;
                            case "Completed":
                                dataRow.Cells[3].Value = Image.FromFile(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Images", "Complete.gif"));
                                break;
                            default:
                                break;
                        }
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> updateCalenderStatus() :  On " + ex.StackTrace + ex.Message);
            }
        }

        /// <summary>
        /// Same as updateMailsStatus but for the tasks column, index 4.
        /// </summary>
        private void updateTasksStatus(String p_strStatus, String p_strMailboxName)
        {
            try
            {
                System.Windows.Forms.Application.DoEvents();
                foreach (DataGridViewRow dataRow in m_objStatusReport.grdvwCurrent.Rows)
                {
                    if (dataRow.Cells[0].Value.ToString() == p_strMailboxName)
                    {
                        switch (p_strStatus)
                        {
                            case "Processing":
                                dataRow.Cells[4].Value = Image.FromFile(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Images", "Processing_bar.gif"));
                                break;
                            case "Completed":
                                dataRow.Cells[4].Value = Image.FromFile(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Images", "Complete.gif"));
                                break;
                            default:
                                break;
                        }
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> updateTasksStatus() :  On " + ex.StackTrace + ex.Message);
            }
        }

        /// <summary>
        /// Same as updateMailsStatus but for the journal column, index 5.
        /// </summary>
        private void updateJournalStatus(String p_strStatus, String p_strMailboxName)
        {
            try
            {
                System.Windows.Forms.Application.DoEvents();
                foreach (DataGridViewRow dataRow in m_objStatusReport.grdvwCurrent.Rows)
                {
                    if (dataRow.Cells[0].Value.ToString() == p_strMailboxName)
                    {
                        switch (p_strStatus)
                        {
                            case "Processing":
                                dataRow.Cells[5].Value = Image.FromFile(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Images", "Processing_bar.gif"));
                                break;
                            case "Completed":
                                dataRow.Cells[5].Value = Image.FromFile(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Images", "Complete.gif"));
                                break;
                            default:
                                break;
                        }
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> updateJournalStatus() :  On " + ex.StackTrace + ex.Message);
            }
        }
        /// <summary>
        /// Finishes a mailbox. Its row leaves the current grid and its totals are added to the
        /// completed grid and to both report tables. The totals come from the shared per-type
        /// counters, so this must run before those counters are reset for the next mailbox. Only
        /// the first row with a matching name is handled.
        /// </summary>
        private void removeRowStatus(String p_strMailboxName, String p_strSourceNsfPath, long Seconds)
        {
            Single fSizeOfNsf = 0;
            try
            {
                System.Windows.Forms.Application.DoEvents();
                // The size is read before the grid walk. A file that cannot be read is reported as
                // 0 Mb and does not stop the row from being moved.
                getNsfSize(p_strSourceNsfPath, out fSizeOfNsf);
                foreach (DataGridViewRow dataRow in m_objStatusReport.grdvwCurrent.Rows)
                {
                    if (dataRow.Cells[0].Value.ToString() == p_strMailboxName)
                    {
                        // The completed grid gets display strings with their units. The two tables
                        // below get the raw size value, a "Done" status, the job details from the
                        // options control, and the current time.
                        m_objStatusReport.grdvwComplete.Rows.Add(p_strMailboxName, m_iMailCnt.ToString(), m_iContactCnt.ToString(), m_iCalenderCnt.ToString(), m_iTasksCnt.ToString(), m_iJournalCnt.ToString(), fSizeOfNsf.ToString() + " Mb", Seconds.ToString() + " sec");

                        m_objStatusReport.m_objReportDataTable.Rows.Add(p_strMailboxName, m_iMailCnt.ToString(), m_iContactCnt.ToString(), m_iCalenderCnt.ToString(), m_iTasksCnt.ToString(), m_iJournalCnt.ToString(), fSizeOfNsf, Seconds.ToString(), "Done", m_objOptionUsrCntrlDtls.m_strJobName ,m_objOptionUsrCntrlDtls.m_strDescription ,m_objOptionUsrCntrlDtls.m_strMigratedBy ,m_objOptionUsrCntrlDtls.m_strEmailId,DateTime.Now);
                        m_objStatusReport.m_objCurrReportTable.Rows.Add(p_strMailboxName, m_iMailCnt.ToString(), m_iContactCnt.ToString(), m_iCalenderCnt.ToString(), m_iTasksCnt.ToString(), m_iJournalCnt.ToString(), fSizeOfNsf, Seconds.ToString(), "Done", m_objOptionUsrCntrlDtls.m_strJobName , m_objOptionUsrCntrlDtls.m_strDescription , m_objOptionUsrCntrlDtls.m_strMigratedBy , m_objOptionUsrCntrlDtls.m_strEmailId,DateTime.Now);
                        m_objStatusReport.grdvwCurrent.Rows.Remove(dataRow);
                        
                        // Read from the exe.config on each completion. An empty setting counts as
                        // absent, and then no notice is sent.
                        m_strEmailID = System.Configuration.ConfigurationManager.AppSettings["EmailAddress"];
                        if (m_strEmailID == "")
                        {
                            m_strEmailID = null;
                        }
                        if(m_strEmailID != null)
                        {
                            string emailContent = "The NSF File having Name : " + p_strSourceNsfPath + " is migrated successfully";
                            sendMail(m_strEmailID, "Migration Successfull", emailContent);
                        }
                        // The row is removed from the grid being walked, so the walk ends here.
                        break;
                    }
                }
                // The OK button becomes usable only after the last mailbox row has left the
                // current grid.
                if (m_objStatusReport.grdvwCurrent.Rows.Count == 0)
                {
                    m_objStatusReport.btnOk.Enabled = true;

                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> removeRowStatus() :  On " + ex.StackTrace + ex.Message);
            }
        }

        /// <summary>
        /// Gives the file size in megabytes, or 0 when the file cannot be read. The first division
        /// is integer division and the second is float: 5,000,000 bytes / 1024 gives 4882, then /
        /// 1024f gives about 4.77.
        /// </summary>
        private void getNsfSize(String p_strNsfPath, out Single SizeInMb)
        {
            SizeInMb = 0;
            Int64 i64NsfSize = 0;
            try
            {

                System.IO.FileInfo FileObj = new System.IO.FileInfo(p_strNsfPath);
                i64NsfSize = FileObj.Length;

                SizeInMb = Convert.ToSingle(i64NsfSize / 1024 / 1024f);

            }
            catch (Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> getNsfSize() : " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
        }

        /// <summary>
        /// Writes one line to Report.csv beside the executable: the NSF path and the mail, contact,
        /// calendar, task and journal counts, separated by commas. StreamWriter with only a path
        /// replaces the file, so it holds just the line from the most recent call.
        /// </summary>
        private void addToCSVFile(String p_strMailboxName, String p_strSourceNsfPath)
        {
            try
            {
                String strApplicationPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Report.csv");
                System.IO.TextWriter tw = new System.IO.StreamWriter(strApplicationPath);
                tw.WriteLine(p_strSourceNsfPath + "," + m_iMailCnt.ToString() + "," + m_iContactCnt.ToString() + "," + m_iCalenderCnt.ToString() + "," + m_iTasksCnt.ToString() + "," + m_iJournalCnt.ToString());
                tw.Close();

            }
            catch (Exception Ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> addToCSVFile() : " + Ex.Message);
                m_objLogFile.Error("Stack Strace :: " + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Sends a plain-text UTF-8 notice over SMTP on port 587, with TLS started on the
        /// connection. A bad recipient address, wrong credentials or a network failure is logged
        /// and not rethrown, so a failed notice never stops the migration.
        /// </summary>
        private void sendMail(string toEmailAddress, string subject, string emailContent)
        {
            try
            {
                MailAddress objToMail = new MailAddress(toEmailAddress);
                MailAddress objFromMail = new MailAddress("migration.notifier@mailer.example", "Migration Notifier");
                MailMessage objMailMessage = new MailMessage(objFromMail, objToMail);
                objMailMessage.Subject = subject;
                objMailMessage.IsBodyHtml = false;
                objMailMessage.Body = emailContent;
                objMailMessage.BodyEncoding = Encoding.UTF8;
                

                String strHost = "smtp.gmail.com";
                SmtpClient sc = new SmtpClient();
                sc.Port = 587;
                sc.EnableSsl = true;
                sc.UseDefaultCredentials = false;
                // The notifier account is read from the SmtpUserName and SmtpPassword settings of
                // the exe.config, so no credential is held in the program itself.
                sc.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["SmtpUserName"], System.Configuration.ConfigurationManager.AppSettings["SmtpPassword"]);
                sc.Host = strHost;
                sc.DeliveryMethod = SmtpDeliveryMethod.Network;
                // Int32.MaxValue milliseconds is roughly 24 days, so Send in effect waits until
                // the server answers or the connection drops, and the conversion thread waits with
                // it.
                sc.Timeout = Int32.MaxValue;
                sc.Send(objMailMessage);
                
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> sendMail() : " + ex.Message);
            }
        }
        #endregion
        
        #region Log the views and folders of the NSF file

        /// <summary>
        /// Writes the name of each view in the open NSF database to the debug log, and adds a
        /// second line for each view that is a folder. Unlike the other methods, it passes its
        /// exceptions on to the caller.
        /// </summary>
        private void iterateNsfViews()
        {
            try
            {
                // The COM property returns an untyped value. If it is not an object array, vArr is
                // null and the foreach throws, which the catch passes on.
                object[] vArr = _serverDatabase.Views as object[];
                foreach (Object v in vArr)
                {
                    Domino.NotesView objView = null;
                    objView = v as Domino.NotesView;
                    if (objView != null)
                    {
                        m_objLogFile.Debug("View Name -> : " + objView.Name.ToString());
                        if (objView.IsFolder)
                        {
                            m_objLogFile.Debug("Folder Name : " + objView.Name.ToString() + (" : Is Folder."));
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

    }
}
