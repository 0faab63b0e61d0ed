/*
 * Converts one Lotus Notes NSF database into an Exchange mailbox through a Redemption RDO session.
 * The method opens the database through the given Notes session, copies server, domain and
 * credentials into fields, and logs on to the mailbox. If logon succeeds, it runs mail, contacts
 * and groups, calendar, tasks, journal and other folders in that order, each only if the export
 * filter selects it. Each category is bracketed by Processing and Completed status calls.
 * Afterwards it logs off, deletes the attachment staging folder, releases resources and reports
 * the elapsed seconds; on an exception it logs the error and tries only the logoff and folder
 * deletion.
 */
#region USING DIRECTIVES

using System;
using System.IO;
using System.Data;
using System.Configuration;
using System.Diagnostics;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Domino;

using Microsoft.Win32;
using System.Collections.Generic;

#endregion

namespace QUARENOR.MailMigration
{
    partial class NsfToPstConversion
    {
        #region Variables Declaration
        public NotesView _FolderView;

        /// <summary>
        /// RDO session used for the mailbox; it is logged off here on success and, if logon was
        /// made, after an exception.
        /// </summary>
        Redemption.RDOSession  m_objExchSession;

        /// <summary>
        /// Copied from the method parameters just before logOnToExchMailBox runs, so these fields
        /// hold the values of the current conversion.
        /// </summary>
        string m_strServerName;
        string m_strDomainName;
        string m_strExchUserName;
        string m_strExchPassword;
        /// <summary>
        /// Gates the whole conversion block, the removal of the status row, and the logoff in the
        /// catch block.
        /// </summary>
        bool m_bExchLogon;
        #endregion

        /// <summary>
        /// Function To Convert NSF To Exchange Server using MAPI Exchange Connector
        /// </summary>
        /// <param name="_lotesNotesSession"></param>
        /// <param name="p_strSourceNsfPath"></param>
        /// <param name="p_strServerName"></param>
        /// <param name="p_strDomainName"></param>
        /// <param name="p_strMailboxName"></param>
        /// <param name="p_objStatusReport"></param>
        /// <param name="p_ExchUsrName"></param>
        /// <param name="p_ExchPwd"></param>
        /// <param name="p_strUserOUPath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void convertNsfToExchange(NotesSession _lotesNotesSession, string p_strSourceNsfPath, string p_strServerName, string p_strDomainName,
                                         string p_strMailboxName, StatusReport p_objStatusReport, string p_ExchUsrName, string p_ExchPwd,
                                         string p_strUserOUPath)
        {
           
            // Both stay zero if logon fails; in that case the status row is not removed, so these
            // values are not reported.
            long elapsedTimeInMS = 0;
            long convertedTimed = 0;
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            try
            {
                // Set before the null checks, so it is assigned even when the method returns
                // early.
                m_strDestFoldPath = Application.StartupPath;
                if (_lotesNotesSession == null)
                {
                    m_objLogFile.Error("[NsfToExchangeConversion Class] -> The Server Session is null.");
                    return;
                }
                // The last argument false asks Notes to open an existing database rather than
                // create one.
                _serverDatabase = _lotesNotesSession.GetDatabase("", p_strSourceNsfPath, false);
                if (_serverDatabase == null)
                {
                    m_objLogFile.Error("[NsfToExchangeConversion Class] -> The Server Database object is null.");
                    return;
                }

                // For example, a source path ending in archive.nsf gives archive, and the staging
                // folder becomes archive_ followed by 32 hex digits, since the "N" format has no
                // hyphens.
                m_strNSFName = Path.GetFileNameWithoutExtension(p_strSourceNsfPath);

                // Attachments are staged in a folder of this conversion's own, named after the NSF
                // file, beside the executable. The folder is deleted recursively at the end.
                m_strAttachmentPath = Path.Combine(Application.StartupPath, m_strNSFName + "_" + Guid.NewGuid().ToString("N"));

                m_strServerName = p_strServerName;
                m_strDomainName = p_strDomainName;
                m_objStatusReport = p_objStatusReport;
                m_strExchUserName = p_ExchUsrName;
                m_strExchPassword = p_ExchPwd;

                logOnToExchMailBox(p_strMailboxName, p_strUserOUPath);

                // If logon fails, nothing is converted and no attachment folder is created.
                if (m_bExchLogon)
                {
                    #region Create Attachment Folders
                    if (!Directory.Exists(m_strAttachmentPath))
                    {
                        Directory.CreateDirectory(m_strAttachmentPath);
                    }
                    #endregion

                    
                    // Pumps the Windows message queue so the form can repaint between long steps,
                    // because the conversion runs on the calling thread.
                    Application.DoEvents();

                    #region Call to Mails Conversion Function
                    
                    // The mail row stays Processing through the mail step and the other-folders
                    // step; its Completed call comes only after other folders finish.
                    m_objStatusReport.Invoke(new UpdateMailDelegate(updateMailsStatus), new object[] { "Processing", p_strMailboxName });
                    Application.DoEvents();

                    if (m_ExportFilter.MailSelected)
                    {
                         // AppSettings returns null for a missing key, so ToString throws here and
                         // the outer catch ends the conversion.
                         m_ConfigContactCNValue =  ConfigurationManager.AppSettings["ContactCNValue"].ToString();

                        // create the datatable for Mail
                        getMailTable(m_strAttachmentPath);
                    }
                    #endregion
                    Application.DoEvents();

                    #region Call to Contacts Conversion Function
                    // Processing and Completed are posted for contacts even when the filter does
                    // not select them, and the same holds for calendar, tasks and journal.
                    m_objStatusReport.Invoke(new UpdateContactDelegate(updateContactsStatus), new object[] { "Processing", p_strMailboxName });
                    Application.DoEvents();

                    if (m_ExportFilter.ContactSelected)
                    {
                        // create the datatable for Contact.
                        getContactTable();                       

                        // create the datatable for grp
                        getGroupTable(_serverDatabase);
                    }
                    #endregion

                    Application.DoEvents();

                    m_objStatusReport.Invoke(new UpdateContactDelegate(updateContactsStatus), new object[] { "Completed", p_strMailboxName });
                    Application.DoEvents();

                    #region Call to Calender Conversion Functions
                    Application.DoEvents();
                    m_objStatusReport.Invoke(new UpdateCalenderDelegate(updateCalenderStatus), new object[] { "Processing", p_strMailboxName });
                    Application.DoEvents();

                    if (m_ExportFilter.CalendarSelected)
                    {
                        // create the datatable for Calendar.
                        m_objListOfAppt = new ArrayList();
                        // The list is replaced before the calendar table is built, so it starts
                        // empty for this mailbox.
                        getCalenderTable(m_strAttachmentPath);

                        getScheduleCalender();
                    }
                    #endregion
                    Application.DoEvents();

                    m_objStatusReport.Invoke(new UpdateCalenderDelegate(updateCalenderStatus), new object[] { "Completed", p_strMailboxName });
                    Application.DoEvents();

                    #region Call to Tasks Conversion Function
                    Application.DoEvents();
                    m_objStatusReport.Invoke(new UpdateTasksDelegate(updateTasksStatus), new object[] { "Processing", p_strMailboxName });
                    Application.DoEvents();

                    if (m_ExportFilter.ToDoSelected)
                    {
                        // create the datatable for Tasks.
                        m_objListOfToDoUNID = new ArrayList();
                        getToDoTable(m_strAttachmentPath);
                    }

                    #endregion
                    Application.DoEvents();

                    m_objStatusReport.Invoke(new UpdateTasksDelegate(updateTasksStatus), new object[] { "Completed", p_strMailboxName });
                    Application.DoEvents();

                    #region Call to Journleds Conversion Function
                    Application.DoEvents();
                    m_objStatusReport.Invoke(new UpdateJournalDelegate(updateJournalStatus), new object[] { "Processing", p_strMailboxName });
                    Application.DoEvents();

                    if (m_ExportFilter.JournalSelected)
                    {
                        // create the datatable for Journal.
                        getJournalTable();
                    }
                    #endregion
                    Application.DoEvents();

                    m_objStatusReport.Invoke(new UpdateJournalDelegate(updateJournalStatus), new object[] { "Completed", p_strMailboxName });
                    Application.DoEvents();
                    #region  Call to Other Folders Conversion Function Start Here
                    // Other folders are handled under the mail selection, not under a filter flag
                    // of their own.
                    if (m_ExportFilter.MailSelected)
                    {
                        m_arrExcludedFolders = new ArrayList();
                        if (m_ExportFilter.ExcludeFoldersSelected)
                        {
                            m_arrExcludedFolders = getExcludedFolders(m_ExportFilter.ExcludeFolders);
                        }
                        else
                        {
                            // With exclusion turned off, the list passed on holds the single entry
                            // "arrayempty" instead of being empty.
                            m_arrExcludedFolders.Add("arrayempty");
                        }
                        getOtherFolderTable(m_strAttachmentPath, m_arrExcludedFolders);
                    }
                    #endregion
                    Application.DoEvents();

                    m_objStatusReport.Invoke(new UpdateMailDelegate(updateMailsStatus), new object[] { "Completed", p_strMailboxName });
                    Application.DoEvents();
                 

                     // After an exception the outer catch logs off and deletes the attachment
                     // folder instead.
                     m_objExchSession.Logoff();
                    
                    // Measured after logoff, so the time covers logon and every category. For
                    // example, 61,500 ms divided by 1000 with integer division gives 61 seconds.
                    elapsedTimeInMS = stopWatch.ElapsedMilliseconds;
                    convertedTimed = Convert.ToInt64(elapsedTimeInMS / 1000);
                    stopWatch.Stop();

                    #region Delete The Attachment Path
                    // A failure to delete is logged and swallowed, so a locked staging file does
                    // not stop the release and row removal that follow.
                    if (m_strAttachmentPath != null)
                    {
                        try
                        {
                            if (Directory.Exists(m_strAttachmentPath))
                            {
                                Directory.Delete(m_strAttachmentPath, true);
                            }
                        }
                        catch (Exception expDeleteAttachmentFolder)
                        {
                            m_objLogFile.Error("NsfToExchangeConversion class -> convertNsfToExchange()[Delete Attachment Folder] :: " + expDeleteAttachmentFolder.Message);
                        }
                    }
                    #endregion

                }
                // Runs whether or not logon succeeded. The status row of a mailbox that could not
                // be logged on to stays, and the end of the run marks it Error.
                ReleaseAllResources();
                Application.DoEvents();
             
                // Passes the mailbox, source path and seconds so the finished row can be removed
                // from the status view.
                if (m_bExchLogon)
                    m_objStatusReport.Invoke(new RemoveRowDelegate(removeRowStatus), new Object[] { p_strMailboxName, p_strSourceNsfPath, convertedTimed});
                Application.DoEvents();
                // Stopped only on this normal path; the catch block does not touch it.
                m_sw.Stop();

            }
            catch (Exception er)
            {
                 // The message and the stack trace are logged separately, before any cleanup is
                 // tried.
                 m_objLogFile.Error("NsfToExchangeConversion class -> convertNsfToExchange() : " + er.Message);
                 m_objLogFile.Error("Stack Strace :: " + er.StackTrace);
                 // Cleanup has its own try so that a failed logoff or deletion is logged instead
                 // of escaping the catch block; a logoff error skips the folder deletion.
                 try
                 {
                     if (m_bExchLogon)
                         m_objExchSession.Logoff();
                     if (m_strAttachmentPath != null && Directory.Exists(m_strAttachmentPath))
                         Directory.Delete(m_strAttachmentPath, true);
                 }
                 catch (Exception exCleanup)
                 {
                     m_objLogFile.Error("NsfToExchangeConversion class -> convertNsfToExchange()[Logoff After Error] :: " + exCleanup.Message);
                 }
            }
        }
    }
}
