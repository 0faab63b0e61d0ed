/*
 * Copies file attachments out of Lotus Notes documents onto disk, and walks the journal and
 * contacts views of a source database so each document can be handed to row builders.
 * getAttachment reads the "$FILE" item of a document and extracts every named embedded file under
 * the attachment path. Files whose name is already taken go into numbered "Dup_" subfolders, and
 * the method returns the written paths joined by semicolons. getJournalTable and getContactTable
 * follow the same two passes: first collect the NoteID of every view entry, then reopen each
 * document by ID and pass it to addJournalTableData or addContactTableData. Both work through the
 * shared fields _serverDatabase, _JournalView/_JournalDoc and _ContactsView/_ContactsDoc, and
 * release and null them before returning, while errors are written to m_objLogFile rather than
 * thrown.
 */
#region "Namespaces Reffeerd"

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Security.Principal;
using System.Runtime.CompilerServices;

using Domino;
using log4net;

using Redemption;
using Microsoft.Win32;
using System.Runtime.InteropServices;

using System.Data.SqlClient;

using System.Configuration;

using System.Net.Mime;
using System.Net.NetworkInformation;

#endregion

namespace QUARENOR.MailMigration
{
    internal partial class NsfToPstConversion
    {
        #region "Attachment"


        /// <summary>
        /// Returns null when the document has no item array, when nothing was extracted, or when an
        /// unexpected exception escapes. A failed extraction of one file is only logged, so the
        /// remaining files are still tried. Example: a.txt and b.doc extracted into C:\att give
        /// "C:\att\a.txt;C:\att\b.doc".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string getAttachment(NotesDocument docAttachment, string FolderName, string p_strAttachmentPath)
        {
            string strAttachmentPaths = null;
            string strJoinedPaths = "";
            string strAttachmentPathFileName = null;
            try
            {


                // If Items is not an object array, the "as" cast yields null and the method
                // returns null at once.
                object[] objArray = docAttachment.Items as object[];

                if (objArray == null) { return strAttachmentPaths; }
                if (objArray.Length > 0)
                {
                    string[] strParts2 = null;
                    foreach (NotesItem it in objArray)
                    {

                        // Only items named exactly "$FILE" are read, and each of their values is
                        // used as a name for GetAttachment.
                        if (it.Name == "$FILE")
                        {
                            object fileName = ((object[])it.Values)[0];

                            foreach (object strFileName in (object[])it.Values)
                            {
                                // A null value ends the scan of the rest of this item's names; it
                                // does not just skip that one entry.
                                if (strFileName == null) { break; }
                                NotesEmbeddedObject embeddedObj = docAttachment.GetAttachment(strFileName.ToString());
                                if (embeddedObj != null)
                                {
                                    string strAttachName = strFileName.ToString();
                                    if (strAttachName != null && strAttachName != "")
                                    {
                                        // Only the text after the last comma is kept as the file
                                        // name, so "x,y,report.pdf" becomes "report.pdf".
                                        if (strAttachName.Contains(","))
                                        {
                                            strParts2 = strAttachName.Split(',');
                                            strAttachName = strParts2[strParts2.Length - 1];

                                        }

                                        // Every character the file system forbids in a name
                                        // becomes '_', so on Windows "a:b?.txt" becomes
                                        // "a_b_.txt".
                                        char[] invalids = Path.GetInvalidFileNameChars();
                                        foreach (char ch in invalids)
                                        {
                                            strAttachName = strAttachName.Replace(ch, '_');

                                        }

                                        System.IO.FileInfo fiAttach = new System.IO.FileInfo(Path.Combine(p_strAttachmentPath, strAttachName));
                                        // On a name clash the shared counter m_siAttachCnt is
                                        // raised before use, so with the counter at 0 a second
                                        // "report.pdf" lands in Dup_1\report.pdf. The counter is
                                        // not reset here, so folder numbers keep growing across
                                        // calls.
                                        if (fiAttach.Exists == true)
                                        {
                                            m_siAttachCnt += 1;
                                            string strPathName = Path.Combine(p_strAttachmentPath, "Dup_" + m_siAttachCnt);
                                            // The folder must exist before ExtractFile writes into
                                            // it; CreateDirectory does nothing if it is already
                                            // there.
                                            Directory.CreateDirectory(strPathName);
                                            strAttachmentPathFileName = Path.Combine(strPathName, strAttachName);
                                            try
                                            {

                                                embeddedObj.ExtractFile(strAttachmentPathFileName);
                                                // A path joins the result only after its extraction
                                                // succeeds, each one followed by a ';' separator.
                                                strJoinedPaths = strJoinedPaths + strAttachmentPathFileName + ";";
                                            }
                                            catch (Exception ex)
                                            {
                                                m_objLogFile.Error(" getAttachment()[f_objNotesEmbAttachfile.ExtractFile() in Dup Folder] :: " + ex.Message);
                                                m_objLogFile.Error(" Folder Name     :: " + FolderName);
                                                m_objLogFile.Error(" Attachment Name :: " + strAttachName);
                                            }
                                        }
                                        else
                                        {

                                            strAttachmentPathFileName = Path.Combine(p_strAttachmentPath, strAttachName);

                                            try
                                            {
                                                embeddedObj.ExtractFile(strAttachmentPathFileName);

                                                strJoinedPaths = strJoinedPaths + strAttachmentPathFileName + ";";
                                            }
                                            catch (Exception ex)
                                            {
                                                m_objLogFile.Error(" getAttachment()[f_objNotesEmbAttachfile.ExtractFile()] :: " + ex.Message);
                                                m_objLogFile.Error(" Folder Name     :: " + FolderName);
                                                m_objLogFile.Error(" Attachment Name :: " + strAttachName);

                                            }
                                        }
                                    }

                                }

                                // The embedded object is released after each name is processed,
                                // whether or not it was extracted.
                                if (embeddedObj != null) { ComObject.ReleaseComObject(embeddedObj); }
                                embeddedObj = null;

                            }
                        }

                   

                    }

                    // Drops the trailing separator, so "a;b;" is returned as "a;b".
                    if (strJoinedPaths != null && strJoinedPaths != "")
                    {
                        strAttachmentPaths = strJoinedPaths.Remove(strJoinedPaths.Length - 1);
                    }
                    else
                    {
                        strAttachmentPaths = null;
                    }

                }


            }
            catch (Exception ex)
            {
                // Any exception outside the per-file extraction blocks discards the paths gathered
                // so far and the caller receives null.
                m_objLogFile.Error("NsfToExchangeConversion  -> getAttachment() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
                return null;
            }

            return strAttachmentPaths;
        }

        #endregion

        #region "getJournalTable "
        /// <summary>
        /// Looks first for the "($Journal)" view and falls back to "($All)". When the fallback is
        /// used, the Form check below filters out documents that are not journal entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getJournalTable()
        {
            int iStart = 0;
            try
            {

                int preVal = 0;
                string strFolderName = "Journal";
                string strNewFolderName = strFolderName;

                _JournalView = _serverDatabase.GetView("($Journal)");
                if (_JournalView == null)
                {
                    _JournalView = _serverDatabase.GetView("($All)");
                }

                // This call comes before the view null check, so the journal folders are set up
                // even when neither view exists.
                createJournalTypeFolders(preVal, strFolderName, strNewFolderName);



                if (_JournalView != null)
                {
                    _JournalDoc = _JournalView.GetFirstDocument();
                    if (_JournalDoc != null)
                    {
                        int iLoop = 0;
                        int iStartLoop = 0;
                        ArrayList objAL = null;

                        // The view's entry count caps the first pass, so the loop stops at that
                        // count or at the end of the view, whichever comes first.
                        if (_JournalView.AllEntries.Count > 0)
                        {
                            iLoop = _JournalView.AllEntries.Count;
                            objAL = new ArrayList();
                            try
                            {
                                // Only NoteIDs are stored in this pass. Each document is released
                                // once its successor is fetched, so at most two are held at a
                                // time.
                                while (iStartLoop < iLoop)
                                {
                                    objAL.Add(_JournalDoc.NoteID);
                                    NotesDocument tmpObj = _JournalDoc;
                                    _JournalDoc = _JournalView.GetNextDocument(_JournalDoc);
                                    // When the view runs out early, the last document is
                                    // released and the loop exits here.
                                    if (_JournalDoc == null) { ComObject.ReleaseComObject(tmpObj); break; }
                                    ComObject.ReleaseComObject(tmpObj);
                                    iStartLoop++;
                                }
                            
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.Error("[Journal While Loop] ::" + ex.Message);
                                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

                            }
                            // Releases the document still held when the loop stopped on the count
                            // or threw, before the second pass reuses the field.
                            if (_JournalDoc != null) { ComObject.ReleaseComObject(_JournalDoc); } _JournalDoc = null;

                            try
                            {
                                // The second pass reopens each document by NoteID. Because the try
                                // wraps the whole loop, one exception ends the pass for every
                                // remaining ID.
                                for (int i = 0; i < objAL.Count; i++)
                                {
                                    _JournalDoc = _serverDatabase.GetDocumentByID(objAL[i].ToString());
                                    // Reads the first value of the Form item; only "JournalEntry"
                                    // documents are added, and all others are just released.
                                    string formName = ((object[])_JournalDoc.GetItemValue("Form"))[0] as string;

                                    if (formName == "JournalEntry")
                                    {
                                        addJournalTableData(_JournalDoc);
                                    }

                                    iStart += 1;

                                    if (_JournalDoc != null) { ComObject.ReleaseComObject(_JournalDoc); }
                                    _JournalDoc = null;

                                
                                }

                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.Error("[Journal For Loop] ::" + ex.Message);
                                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                            
                            }
                        }

                       
                    }
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToExchangeConversion class -> getJournalTable() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }

            // Cleanup runs after both success and logged failure, so the shared fields are always
            // null when the method returns.
            if (_JournalDoc != null) { ComObject.ReleaseComObject(_JournalDoc); } _JournalDoc = null;
            if (_JournalView != null) { ComObject.ReleaseComObject(_JournalView); } _JournalView = null;

          
        }
        #endregion

        #region "getContactTable "
        /// <summary>
        /// Adds each document in the contacts view to the contact table. createContactTable runs
        /// outside the try block, so an exception there reaches the caller, unlike errors in the
        /// rest of the method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getContactTable()
        {

            int iStart = 0;

      
            createContactTable();

            try
            {
                int preVal = 0;
                // The folder name comes from the "ContactFolderName" app setting, and "Contacts"
                // is used when that setting is missing or empty.
                string strFolderName = ConfigurationManager.AppSettings.Get("ContactFolderName");
                if (strFolderName == "" || strFolderName == null)
                {
                    strFolderName = "Contacts";
                }

                string strNewFolderName = strFolderName;

                // Prefers the "($People)" view and falls back to "($Contacts)".
                _ContactsView = _serverDatabase.GetView("($People)");
                if (_ContactsView == null)
                {
                    _ContactsView = _serverDatabase.GetView("($Contacts)");
                }

                // Contact folders are created only when the destination store has no default
                // contacts folder; otherwise the shared field m_objDestFolder keeps that default
                // folder.
                m_objDestFolder = m_objDestPstStore.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
                if (m_objDestFolder == null)
                {
                    createContactTypeFolders(preVal, strFolderName, strNewFolderName);
                }

                if (_ContactsView != null)
                {
                    _ContactsDoc = _ContactsView.GetFirstDocument();
                    if (_ContactsDoc != null)
                    {
                        int iLoop = 0;
                        int iStartLoop = 0;
                        ArrayList objAL = null;

                        if (_ContactsView.AllEntries.Count > 0)
                        {
                            iLoop = _ContactsView.AllEntries.Count;
                            objAL = new ArrayList();
                            try
                            {
                                // Uses the same collect-then-release pattern as the journal pass:
                                // it stops at the entry count or at the end of the view, releasing
                                // each document once it moves on.
                                while (iStartLoop < iLoop)
                                {
                                    objAL.Add(_ContactsDoc.NoteID);
                                    NotesDocument tmpObj = _ContactsDoc;
                                    _ContactsDoc = _ContactsView.GetNextDocument(_ContactsDoc);
                                    if (_ContactsDoc == null) { ComObject.ReleaseComObject(tmpObj); break; }
                                    ComObject.ReleaseComObject(tmpObj);
                                    iStartLoop++;
                                }

                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.Error("[Contacts While Loop] ::" + ex.Message);
                                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

                            }
                            if (_ContactsDoc != null) { ComObject.ReleaseComObject(_ContactsDoc); } _ContactsDoc = null;

                            try
                            {
                                // Unlike the journal pass there is no Form check, so every
                                // document reached through the view is passed to
                                // addContactTableData.
                                for (int i = 0; i < objAL.Count; i++)
                                {
                                    _ContactsDoc = _serverDatabase.GetDocumentByID(objAL[i].ToString());
                                    addContactTableData(_ContactsDoc);

                                    iStart += 1;

                                    if (_ContactsDoc != null) { ComObject.ReleaseComObject(_ContactsDoc); }
                                    _ContactsDoc = null;

                                }

                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.Error("[Contacts For Loop] ::" + ex.Message);
                                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);

                            }
                        }


                    }
                }

            }
            catch (Exception ex)
            {
                // The NSF name is logged first so the failure can be tied to the source file.
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToExchangeConversion class -> getContactTable() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }

            // Releases the shared document and view whether the method succeeded or failed.
            if (_ContactsDoc != null) { ComObject.ReleaseComObject(_ContactsDoc); } _ContactsDoc = null;
            if (_ContactsView != null) { ComObject.ReleaseComObject(_ContactsView); } _ContactsView = null;


        }
        #endregion

        #region "AddBlankContactTable "
        /// <summary>
        /// Appends one contact row of 167 values, most of them null. Index 0 is 0, index 1 is
        /// "Contact", indexes 7 and 10 are DateTime.MinValue, and index 166 holds the string
        /// "True". The array length and positions must line up with the columns of ContactTable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddBlankContactTable()
        {
            object[] rowValues = new object[167];
            rowValues[0] = 0;
            rowValues[1] = "Contact";
            rowValues[7] = DateTime.MinValue;
            rowValues[10] = DateTime.MinValue;
            rowValues[166] = "True";
            ContactTable.Rows.Add(rowValues);
        }
        #endregion

 
    }
}
