using System;
using System.Collections;
using System.IO;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Data;

using Domino;
using Redemption;
using log4net;
using System.Collections.Generic;

namespace QUARENOR.MailMigration
{
    partial class NsfToPstConversion
    {
        #region "Remove NSF File Encryption"

        /// <summary>
        /// Strips encryption from every encrypted document in the Inbox and Sent views and saves
        /// each one in place, so the database file itself is changed. Failures are written to the
        /// log and never rethrown to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveEncryption(string nsfPath, string nsfPassword)
        {
            // Anything thrown while creating the session, initialising it or opening the database
            // lands in the outer catch. That catch logs nsfPath with the message, and the method
            // returns normally with nothing changed.
            try
            {
                Stopwatch myWatch = new Stopwatch();
                myWatch.Start();
                // A new session is built on every call and kept in a field, replacing whatever an
                // earlier call left there; the export methods read _serverDatabase, not this
                // session.
                _EncryptionNotesSession = new NotesSession();

                // The session is initialised with the password before any database is opened,
                // because every later call runs under this session.
                _EncryptionNotesSession.Initialize(nsfPassword);

                // The third argument, false, makes GetDatabase open an existing database rather
                // than create one when nsfPath is not found.
                _EncryptionDatabase = _EncryptionNotesSession.GetDatabase("", nsfPath, false);

                // Each view has its own try block, so an error while walking the Inbox is logged
                // and the Sent view is still processed.
                try
                {
                    // GetView returns null when the database has no view of that name, which is
                    // why the first-document lookup below is guarded rather than called directly.
                    _EInboxView = _EncryptionDatabase.GetView("($Inbox)");
                    // The walk ends when GetNextDocument returns null after the last document in
                    // the view; a database without an Inbox view has none to walk, and its Sent
                    // view is still processed below.
                    _EDocInbox = object.Equals(_EInboxView, null) ? null : _EInboxView.GetFirstDocument();
                    // The static object.Equals(x, null) is true only for a null reference, so the
                    // loop runs once per document until the view yields none.
                    while (!object.Equals(_EDocInbox, null))
                    {
                        // Only encrypted documents are touched; plain documents are neither
                        // changed nor saved.
                        if (_EDocInbox.IsEncrypted)
                        {
                            // All four items are removed before a single save, so each document is
                            // written once.
                            _EDocInbox.RemoveItem("$Seal");
                            _EDocInbox.RemoveItem("$SealData");
                            _EDocInbox.RemoveItem("SecretEncryptionKeys");

                            // Until Save runs, these removals exist only on the document object in
                            // memory. An exception before Save leaves the stored document still
                            // encrypted and ends the Inbox walk through the catch below.
                            _EDocInbox.RemoveItem("Encrypt");
                            // The first argument of Save forces the write even if the document
                            // changed after it was read; the other two keep it from becoming a
                            // response document and leave its read mark alone.
                            _EDocInbox.Save(true, false, false);
                        }
                        // The next document is taken relative to the one just saved, so the walk
                        // carries on in view order after each write.
                        _EDocInbox = _EInboxView.GetNextDocument(_EDocInbox);
                    }
                }
                catch (Exception _ex)
                {
                    // An Inbox failure is logged under its own tag and swallowed; documents saved
                    // earlier in the walk stay changed in the file, since nothing is rolled back.
                    m_objLogFile.Error("[Remove Inbox Encryption] ::" + _ex.Message);
                    m_objLogFile.Error("Stack Strace ::" + _ex.StackTrace);
                }
                // The Sent view is walked next under the same rules, whether or not the Inbox walk
                // finished.
                try
                {
                    _ESentView = _EncryptionDatabase.GetView("($Sent)");
                    // Unlike the Inbox, a missing Sent view is handled by an early return through
                    // the outer try, so the field resets and the stopwatch stop further down are
                    // not reached on that path.
                    if (object.Equals(_ESentView, null))
                    {
                        return;
                    }
                    // GetFirstDocument returns null on an empty view, and the while loop below
                    // then does nothing.
                    _EDocSent = _ESentView.GetFirstDocument();
                    while (!object.Equals(_EDocSent, null))
                    {
                        // The same encryption test as the Inbox: unencrypted sent documents are
                        // skipped and never saved.
                        if (_EDocSent.IsEncrypted)
                        {
                            // The Sent walk removes exactly the items the Inbox walk removes; a
                            // change to one list has to be copied to the other or the two views
                            // end up treated differently.
                            _EDocSent.RemoveItem("$Seal");
                            _EDocSent.RemoveItem("$SealData");
                            _EDocSent.RemoveItem("SecretEncryptionKeys");
                            _EDocSent.RemoveItem("Encrypt");

                            // The flags match the Inbox save, so both views write their documents
                            // the same way.
                            _EDocSent.Save(true, false, false);
                        }
                        // The saved document is passed back to the view so the walk resumes after
                        // it; a document that appears in both views is visited by both walks.
                        _EDocSent = _ESentView.GetNextDocument(_EDocSent);
                    }
                }
                catch (Exception _ex)
                {
                    // A Sent failure is logged under its own tag and swallowed, and the method
                    // goes on to reset its fields.
                    m_objLogFile.Error("[Remove SentItems Encryption] ::" + _ex.Message);
                    m_objLogFile.Error("Stack Strace ::" + _ex.StackTrace);
                }

                // The session, Sent and Inbox fields are set to null, which drops this call's
                // references without ReleaseComObject; _EncryptionDatabase keeps its reference
                // until the next call replaces it.
                _EncryptionNotesSession = null;
                _EDocSent = null;
                _ESentView = null;
                _EDocInbox = null;
                _EInboxView = null;
                myWatch.Stop();
            }
            catch (Exception _ex)
            {
                // Only this catch writes nsfPath into the log; the per-view messages above do not
                // include the file name.
                m_objLogFile.Error(" NSF Class: RemoveEncryption() : Nsf Name : " + nsfPath);
                m_objLogFile.Error(" NSF Class: RemoveEncryption() : " + _ex.Message);
                m_objLogFile.Error("Stack Strace :: " + _ex.StackTrace);
            }
        }
        #endregion

        #region import NSF Functions Section


        /// <summary>
        /// Exports the Sent view alone into the archive's Sent Mail folder, whatever
        /// Email_SentItems holds. Pass one walks the view and only gathers note IDs, applying the
        /// date filter. Pass two reopens each document by ID and hands it to addMailTableData.
        /// Errors in either pass are logged, and the finally block frees the view and any document
        /// still held.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        //imports only Sent Emails from NSF File
        private void exportSentItems(string attachmentPath)
        {
            // Every step below is wrapped, so the method always returns normally; failures go to
            // m_objLogFile, and IDs gathered before a failure are still exported.
            try
            {
                // _iParentID stays 0 for the whole method and is passed to both
                // createMailTypeFolders and addMailTableData, so every sent document is filed
                // against parent 0.
                int _iParentID = 0;
                string strFolderName = null;
                string strFolderPath = null;
                int iCount = 0;
                try
                {
                    // _SentView and _DocSent are fields shared with getMailTable, and the finally
                    // block below releases and nulls them, so the two methods must not run side by
                    // side on one instance.
                    _SentView = _serverDatabase.GetView("($Sent)");
                    // The path is the folder name alone, one level deep; both strings go to
                    // createMailTypeFolders and to every addMailTableData call below.
                    strFolderName = "Sent Items";
                    strFolderPath = strFolderName;

                    // A database without this view exports nothing and logs nothing.
                    if (!(object.Equals(_SentView, null)))
                    {
                        // The destination is the store's default Sent Mail folder;
                        // createMailTypeFolders runs only when the store has none.
                        m_objDestFolder = m_objDestPstStore.GetDefaultFolder(rdoDefaultFolders.olFolderSentMail);
                        // GetDefaultFolder's result is stored in the shared m_objDestFolder field,
                        // which holds the Sent Mail folder while this method hands its documents
                        // to addMailTableData.
                        if (object.Equals(m_objDestFolder, null))
                        {
                            createMailTypeFolders(_iParentID, strFolderName, strFolderPath);
                        }

                        // An empty view gives null here, and the method falls through to the
                        // finally block with nothing exported.
                        _DocSent = _SentView.GetFirstDocument();
                        if (!(object.Equals(_DocSent, null)))
                        {
                            // These counters and the ID list are local to this block, so each call
                            // starts with an empty list.
                            int iCountDocumentsCount = 0;
                            int iDocCount = 0;
                            int iDocIDCount = 0;
                            // The list stays null when AllEntries.Count is 0; pass two sits inside
                            // the same if block, so it never reads a null list.
                            ArrayList arrSentDocIds = null;

                            // AllEntries.Count caps the first pass, and the loop also stops when
                            // the view runs out, so at most that many documents are visited.
                            if (_SentView.AllEntries.Count > 0)
                            {
                                // The count is read once into a local, so the loop bound stays
                                // fixed even if the view changes during the walk; a view of 500
                                // entries allows at most 500 iterations.
                                iCountDocumentsCount = _SentView.AllEntries.Count;
                                arrSentDocIds = new ArrayList();

                                // A failure in pass one is logged and swallowed, and pass two
                                // still exports the IDs gathered before it.
                                try
                                {
                                    // For a view of 3 entries the loop visits documents 1, 2 and
                                    // 3; after the third, GetNextDocument returns null and the
                                    // break ends the loop, whichever limit is reached first.
                                    for (iDocCount = 0; iDocCount < iCountDocumentsCount; iDocCount++)
                                    {
                                        // With the date filter on, a sent document is dated by
                                        // PostedDate, falling back to DeliveredDate when
                                        // PostedDate is missing or empty.
                                        if (m_ExportFilter.EmailDateFilter == true)
                                        {
                                            // The date is reset for each document, so a value from
                                            // the previous document never carries over.
                                            DateTime _dateDelivered = DateTime.MinValue;
                                            // GetItemValue returns an array and only its first
                                            // value is read. A DBNull or empty value leaves the
                                            // date at MinValue.
                                            if (!((object[])_DocSent.GetItemValue("PostedDate"))[0].Equals(DBNull.Value))
                                            {
                                                // A PostedDate that is present but blank gives an
                                                // empty string and is routed to MinValue rather than
                                                // cast.
                                                if (!string.IsNullOrEmpty(((object[])_DocSent.GetItemValue("PostedDate"))[0].ToString()))
                                                {
                                                    // Past the DBNull and empty checks, the first value
                                                    // must be a DateTime. Any other type makes this cast
                                                    // throw InvalidCastException, which ends pass one
                                                    // through the catch below with the IDs gathered so
                                                    // far.
                                                    _dateDelivered = (DateTime)((object[])_DocSent.GetItemValue("PostedDate"))[0];
                                                }
                                                else
                                                {
                                                    // An empty PostedDate is set to MinValue explicitly
                                                    // so that the DeliveredDate fallback below runs for
                                                    // it.
                                                    _dateDelivered = DateTime.MinValue;
                                                }
                                            }

                                            // A date still at MinValue here is what triggers the
                                            // DeliveredDate fallback.
                                            if (_dateDelivered == DateTime.MinValue)
                                            {
                                                // The fallback follows the same DBNull, empty and
                                                // cast rules as PostedDate; if DeliveredDate is also
                                                // unusable, the date remains MinValue.
                                                if (!((object[])_DocSent.GetItemValue("DeliveredDate"))[0].Equals(DBNull.Value))
                                                {
                                                    if (!string.IsNullOrEmpty(((object[])_DocSent.GetItemValue("DeliveredDate"))[0].ToString()))
                                                    {
                                                        _dateDelivered = (DateTime)((object[])_DocSent.GetItemValue("DeliveredDate"))[0];
                                                    }
                                                    else
                                                    {
                                                        _dateDelivered = DateTime.MinValue;
                                                    }
                                                }
                                            }

                                            // Both bounds are exclusive and compared by calendar
                                            // day. From 1 March and To 5 March keep mail dated 2
                                            // to 4 March only. A document with no usable date
                                            // stays at MinValue and is never kept while the filter
                                            // is on.
                                            if (_dateDelivered.Date > m_ExportFilter.Email_ReceivedOn_From.Date && _dateDelivered.Date < m_ExportFilter.Email_ReceivedOn_To.Date)
                                            {
                                                // Only the NoteID string is kept, not the document,
                                                // so pass one holds no document object beyond the
                                                // current one and its successor.
                                                arrSentDocIds.Add(_DocSent.NoteID);
                                            }
                                        }
                                        else
                                        {
                                            // With the filter off, every sent document is
                                            // gathered, including ones that have neither date
                                            // item.
                                            arrSentDocIds.Add(_DocSent.NoteID);
                                        }

                                        // The current document is the argument to GetNextDocument,
                                        // so it is released only after the next one has been
                                        // fetched.
                                        NotesDocument _DocSentTemp = _DocSent;

                                        // GetNextDocument needs the current document to find its
                                        // successor, which is why the release waits until it
                                        // returns.
                                        _DocSent = _SentView.GetNextDocument(_DocSent);
                                        if (object.Equals(_DocSent, null))
                                        {
                                            // At the last document the previous one is released
                                            // before the break, and _DocSent is left null, so the
                                            // release after the loop has nothing to do.
                                            ComObject.ReleaseComObject(_DocSentTemp);
                                            break;
                                        }
                                        // Each document is released as soon as its successor is
                                        // held, so pass one keeps at most two document objects at
                                        // once.
                                        ComObject.ReleaseComObject(_DocSentTemp);
                                    }
                                }
                                catch (Exception _ex)
                                {
                                    // Logged with the loop tag; the document that was current when
                                    // the exception hit is still in _DocSent and is released just
                                    // below.
                                    m_objLogFile.Error("[Sent While Loop] ::" + _ex.Message);
                                    m_objLogFile.Error("Stack Strace ::" + _ex.StackTrace);
                                }

                                // When the pass ends because the count ran out, the last document
                                // fetched is still held and is released here.
                                if (_DocSent != null)
                                {
                                    // Covers both the count running out and an exception in pass
                                    // one, either of which can leave a document held in _DocSent.
                                    ComObject.ReleaseComObject(_DocSent);
                                }
                                // Setting the field to null keeps the finally block from releasing
                                // the same object a second time.
                                _DocSent = null;

                                // Pass two runs even when pass one failed part-way, over whatever
                                // IDs it managed to gather; an empty list means no iterations.
                                try
                                {
                                    // Pass two reopens each document by note ID. A document that
                                    // can no longer be found returns null and is not exported.
                                    for (iDocIDCount = 0; iDocIDCount < arrSentDocIds.Count; iDocIDCount++)
                                    {
                                        // GetDocumentByID searches the whole database, not the
                                        // view, so a document that left the Sent view between the
                                        // passes is still found and exported.
                                        _DocSent = _serverDatabase.GetDocumentByID(arrSentDocIds[iDocIDCount].ToString());

                                        if (object.Equals(_DocSent, null))
                                        {
                                            iCount++;
                                        }

                                        if (!object.Equals(_DocSent, null))
                                        {
                                            // Every document goes in with parent ID 0 under the
                                            // "Sent Items" folder name and path.
                                            addMailTableData(attachmentPath, _DocSent, _iParentID, strFolderName, strFolderPath);
                                        }

                                        iCount++;

                                        if (!object.Equals(_DocSent, null))
                                        {
                                            // Each document is released as soon as it is exported,
                                            // so only one is held at a time.
                                            ComObject.ReleaseComObject(_DocSent);
                                        }
                                        // Nulling after each release keeps the finally block from
                                        // releasing a document that has already been freed.
                                        _DocSent = null;
                                    }
                                }
                                catch (Exception _ex)
                                {
                                    // An exception stops pass two at the current ID. Documents
                                    // before it are already exported, and the document that failed
                                    // is left for the finally block to release.
                                    m_objLogFile.Error("[Sent For Loop] ::" + _ex.Message);
                                    m_objLogFile.Error("Stack Strace ::" + _ex.StackTrace);
                                }
                            }
                        }


                    }
                }
                catch (Exception _exGetSentItems)
                {
                    // Failures outside the two passes, such as in GetView, GetDefaultFolder or
                    // createMailTypeFolders, are logged here, and the finally block still runs.
                    m_objLogFile.Error("[Get Sent Folder] ::" + _exGetSentItems.Message);
                    m_objLogFile.Error("Stack Strace ::" + _exGetSentItems.StackTrace);
                }
                finally
                {
                    // The finally block frees whatever a failed pass left behind, so the view and
                    // the document are released on every path.
                    if (!object.Equals(_DocSent, null))
                    {
                        // Only handles that are not null are released, so a run that already
                        // released and nulled them does nothing here.
                        ComObject.ReleaseComObject(_DocSent);
                    }
                    _DocSent = null;
                    if (!object.Equals(_SentView, null))
                    {
                        // The view is released after its document.
                        ComObject.ReleaseComObject(_SentView);
                    }
                    // Nulling the field leaves it ready for the next GetView in either export
                    // method.
                    _SentView = null;
                }
            }
            catch (Exception _ex)
            {

                // Reached only when something escapes the inner try and finally, such as a release
                // inside the finally block throwing.
                m_objLogFile.Error(" NSFToPst Class: exportSentItemsOnly() : " + _ex.Message);
                m_objLogFile.Error(" Stack Strace :: " + _ex.StackTrace);
            }
        }


        /// <summary>
        /// Exports Inbox, Sent, Drafts, Deleted Items and Junk, in that order, using the same
        /// two-pass pattern as exportSentItems. Each folder has its own try block, so one failing
        /// folder does not stop the rest. The shared strFolderName and strFolderPath are reset at
        /// the start of each folder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getMailTable(string attachmentPath)
        {

            // The folders run in a fixed order: Inbox, Sent, Drafts, Deleted Items and Junk. Each
            // folder swallows its own failures, so this outer catch sees only setup before the
            // Inbox block or the final releases.
            try
            {
                // _iParentID stays 0 for every folder, so all five pass parent 0 to
                // createMailTypeFolders and addMailTableData.
                int _iParentID = 0;
                string strFolderName = null;
                string strFolderPath = null;
                int iCount = 0;
                Stopwatch sw = new Stopwatch();

                try
                {
                    // The Inbox view is handled first; if it is missing, the method moves on to
                    // the Sent folder.
                    _InboxView = _serverDatabase.GetView("($Inbox)");
                    // strFolderName and strFolderPath are reassigned at the start of each folder,
                    // so the values passed on always name the folder being processed.
                    strFolderName = "Inbox";
                    strFolderPath = strFolderName;

                    // A database without an Inbox view skips straight to the Sent block with
                    // nothing logged.
                    if (!(object.Equals(_InboxView, null)))
                    {
                        // The destination is the store's default Inbox; createMailTypeFolders runs
                        // only when the store has none.
                        m_objDestFolder = m_objDestPstStore.GetDefaultFolder(rdoDefaultFolders.olFolderInbox);
                        // m_objDestFolder is overwritten at the start of every folder, so it holds
                        // the Inbox only while Inbox documents are being handed on.
                        if (object.Equals(m_objDestFolder, null))
                        {
                            createMailTypeFolders(_iParentID, strFolderName, strFolderPath);
                        }

                        // An Inbox with no documents yields null and is skipped without touching
                        // AllEntries.
                        _DocInbox = _InboxView.GetFirstDocument();
                        if (!(object.Equals(_DocInbox, null)))
                        {
                            int iCountDocumentsCount = 0;
                            int iDocCount = 0;
                            int iDocIDCount = 0;
                            ArrayList arrInboxDocIds = null;

                            if (_InboxView.AllEntries.Count > 0)
                            {
                                iCountDocumentsCount = _InboxView.AllEntries.Count;
                                // A new ID list per folder keeps Inbox IDs out of the Sent,
                                // Drafts, Deleted Items and Junk lists.
                                arrInboxDocIds = new ArrayList();

                                try
                                {
                                    sw.Start();

                                    // Each iteration handles one document and then moves on, so
                                    // the loop ends either after AllEntries.Count documents or at
                                    // the break when the view runs out.
                                    for (iDocCount = 0; iDocCount < iCountDocumentsCount; iDocCount++)
                                    {                                        
                                        // The date filter applies to every folder alike; only the
                                        // item that supplies the date differs between them.
                                        if (m_ExportFilter.EmailDateFilter == true)
                                        {
                                            // It starts at MinValue, so an Inbox document without
                                            // a usable DeliveredDate fails the range test.
                                            DateTime _dateDelivered = DateTime.MinValue;
                                            // Inbox mail is dated by DeliveredDate only, with no
                                            // PostedDate fallback.
                                            if (!((object[])_DocInbox.GetItemValue("DeliveredDate"))[0].Equals(DBNull.Value))
                                            {
                                                if (!string.IsNullOrEmpty(((object[])_DocInbox.GetItemValue("DeliveredDate"))[0].ToString()))
                                                {
                                                    // A value in DeliveredDate that is not a DateTime
                                                    // makes this cast throw, which ends Inbox pass one
                                                    // through its catch with the IDs gathered so far.
                                                    _dateDelivered = (DateTime)((object[])_DocInbox.GetItemValue("DeliveredDate"))[0];
                                                }
                                                else
                                                {
                                                    // An empty value stays at MinValue, and with no
                                                    // fallback item the Inbox document is then left out.
                                                    _dateDelivered = DateTime.MinValue;
                                                }
                                            }

                                            // Same exclusive, day-level bounds as the other
                                            // folders, so undated Inbox mail is left out while the
                                            // filter is on.
                                            if (_dateDelivered.Date > m_ExportFilter.Email_ReceivedOn_From.Date && _dateDelivered.Date < m_ExportFilter.Email_ReceivedOn_To.Date)
                                            {
                                                // Worked example: with From on day 5 and To on day
                                                // 6, no date is both after day 5 and before day 6,
                                                // so the Inbox exports nothing. To must be at least
                                                // two days after From for anything to pass.
                                                arrInboxDocIds.Add(_DocInbox.NoteID);
                                            }
                                        }
                                        else
                                        {
                                            // With the filter off, every Inbox document is
                                            // gathered, dated or not.
                                            arrInboxDocIds.Add(_DocInbox.NoteID);
                                        }

                                        // Kept so it can be released after GetNextDocument has
                                        // used it to find the next document.
                                        NotesDocument _DocInboxTemp = _DocInbox;
                                        // The current document is the starting point for
                                        // GetNextDocument and must stay alive until this call
                                        // returns.
                                        _DocInbox = _InboxView.GetNextDocument(_DocInbox);

                                        if (object.Equals(_DocInbox, null))
                                        {
                                            // On the last document the held one is released before
                                            // breaking out, leaving _DocInbox null.
                                            ComObject.ReleaseComObject(_DocInboxTemp);
                                            break;
                                        }

                                        // Releasing each document once its successor is held keeps
                                        // pass one at no more than two live documents.
                                        ComObject.ReleaseComObject(_DocInboxTemp);
                                    }
                                }
                                catch (Exception _ex)
                                {
                                    // A pass-one failure is logged with the Inbox tag; the current
                                    // document stays in _DocInbox and is released just below.
                                    m_objLogFile.Error("[Inbox While Loop] ::" + _ex.Message);
                                    m_objLogFile.Error("Stack Strace ::" + _ex.StackTrace);
                                }

                                // Releases the document still held when the count ran out or an
                                // exception stopped pass one.
                                if (_DocInbox != null)
                                {
                                    ComObject.ReleaseComObject(_DocInbox);
                                }
                                // Set to null here so the clean-up at the end of the method does
                                // not release it again.
                                _DocInbox = null;
                                try
                                {
                                    sw.Start();

                                    // Pass two walks the gathered IDs in view order; an empty list
                                    // skips the loop.
                                    for (iDocIDCount = 0; iDocIDCount < arrInboxDocIds.Count; iDocIDCount++)
                                    {
                                        // The IDs come from the first pass, and each document is
                                        // reopened fresh from the database.
                                        _DocInbox = _serverDatabase.GetDocumentByID(arrInboxDocIds[iDocIDCount].ToString());

                                        addMailTableData(attachmentPath, _DocInbox, _iParentID, strFolderName, strFolderPath);
                                        iCount++;
                                        if (object.Equals(_DocInbox, null))
                                        {
                                            iCount++;
                                        }

                                        // Each Inbox document is released as soon as
                                        // addMailTableData returns, so only one is held at a time.
                                        if (!object.Equals(_DocInbox, null))
                                        {
                                            ComObject.ReleaseComObject(_DocInbox);
                                        }
                                        // The null marks the document as freed for the final
                                        // clean-up.
                                        _DocInbox = null;
                                    }
                                }
                                catch (Exception _ex)
                                {
                                    // An exception stops Inbox pass two at the current ID; later
                                    // Inbox IDs are not exported, but the Sent block still runs.
                                    m_objLogFile.Error("[Inbox For Loop] ::" + _ex.Message);
                                    m_objLogFile.Error("Stack Strace ::" + _ex.StackTrace);
                                }

                            }
                        }
                    }

                }
                catch (Exception _exGetInbox)
                {
                    // Failures in GetView, GetDefaultFolder or createMailTypeFolders for the Inbox
                    // are logged here, and the method moves on to Sent.
                    m_objLogFile.Error("[Get Inbox Folder] ::" + _exGetInbox.Message);
                    m_objLogFile.Error("Stack Strace       ::" + _exGetInbox.StackTrace);
                }

                // Email_SentItems set to true means Sent mail is left out of the export.
                try
                {
                    //sent items folder
                    if (!m_ExportFilter.Email_SentItems)
                    {
                        // The Sent block repeats exportSentItems step for step and fills the same
                        // _SentView and _DocSent fields.
                        _SentView = _serverDatabase.GetView("($Sent)");
                        strFolderName = "Sent Items";
                        strFolderPath = strFolderName;

                        // A missing Sent view skips to Drafts with nothing logged.
                        if (!(object.Equals(_SentView, null)))
                        {
                            // The destination is the store's default Sent Mail folder, created
                            // through createMailTypeFolders only when missing.
                            m_objDestFolder = m_objDestPstStore.GetDefaultFolder(rdoDefaultFolders.olFolderSentMail);
                            // The shared m_objDestFolder now points at Sent Mail, replacing the
                            // Inbox folder.
                            if (object.Equals(m_objDestFolder, null))
                            {
                                createMailTypeFolders(_iParentID, strFolderName, strFolderPath);
                            }

                            // An empty Sent view yields null and the block ends.
                            _DocSent = _SentView.GetFirstDocument();
                            if (!(object.Equals(_DocSent, null)))
                            {
                                int iCountDocumentsCount = 0;
                                int iDocCount = 0;
                                int iDocIDCount = 0;
                                ArrayList arrSentDocIds = null;

                                if (_SentView.AllEntries.Count > 0)
                                {
                                    // The Sent count is read once, so the pass-one bound stays
                                    // fixed during the walk.
                                    iCountDocumentsCount = _SentView.AllEntries.Count;
                                    arrSentDocIds = new ArrayList();

                                    try
                                    {
                                        // Pass one gathers note IDs only; no sent document is
                                        // exported until every ID has been collected.
                                        for (iDocCount = 0; iDocCount < iCountDocumentsCount; iDocCount++)
                                        {
                                            if (m_ExportFilter.EmailDateFilter == true)
                                            {
                                                DateTime _dateDelivered = DateTime.MinValue;
                                                // Sent is the only folder dated by PostedDate, with
                                                // DeliveredDate as the fallback.
                                                if (!((object[])_DocSent.GetItemValue("PostedDate"))[0].Equals(DBNull.Value))
                                                {
                                                    if (!string.IsNullOrEmpty(((object[])_DocSent.GetItemValue("PostedDate"))[0].ToString()))
                                                    {
                                                        _dateDelivered = (DateTime)((object[])_DocSent.GetItemValue("PostedDate"))[0];
                                                    }
                                                    else
                                                    {
                                                        _dateDelivered = DateTime.MinValue;
                                                    }
                                                }

                                                // Example: a sent document whose PostedDate is empty
                                                // but whose DeliveredDate falls on day 7 is dated
                                                // day 7 through this fallback; with both empty it
                                                // stays at MinValue and is dropped.
                                                if (_dateDelivered == DateTime.MinValue)
                                                {
                                                    if (!((object[])_DocSent.GetItemValue("DeliveredDate"))[0].Equals(DBNull.Value))
                                                    {
                                                        if (!string.IsNullOrEmpty(((object[])_DocSent.GetItemValue("DeliveredDate"))[0].ToString()))
                                                        {
                                                            _dateDelivered = (DateTime)((object[])_DocSent.GetItemValue("DeliveredDate"))[0];
                                                        }
                                                        else
                                                        {
                                                            _dateDelivered = DateTime.MinValue;
                                                        }
                                                    }
                                                }

                                                // Exclusive on both ends: a From of 1 March keeps
                                                // nothing dated 1 March itself.
                                                if (_dateDelivered.Date > m_ExportFilter.Email_ReceivedOn_From.Date && _dateDelivered.Date < m_ExportFilter.Email_ReceivedOn_To.Date)
                                                {
                                                    // Only the note ID is gathered; the document object
                                                    // is released below once its successor has been
                                                    // fetched.
                                                    arrSentDocIds.Add(_DocSent.NoteID);
                                                }
                                            }
                                            else
                                            {
                                                arrSentDocIds.Add(_DocSent.NoteID);
                                            }

                                            // Released only after GetNextDocument, which needs it
                                            // as its argument.
                                            NotesDocument _DocSentTemp = _DocSent;

                                            // The current document is the starting point, so the
                                            // walk moves past it before it is released.
                                            _DocSent = _SentView.GetNextDocument(_DocSent);
                                            if (object.Equals(_DocSent, null))
                                            {
                                                // The final document is released before the break,
                                                // leaving _DocSent null.
                                                ComObject.ReleaseComObject(_DocSentTemp);
                                                break;
                                            }

                                            ComObject.ReleaseComObject(_DocSentTemp);
                                        }
                                    }
                                    catch (Exception _ex)
                                    {
                                        // Logged with the Sent tag; pass two still exports what
                                        // pass one gathered.
                                        m_objLogFile.Error("[Sent While Loop] ::" + _ex.Message);
                                        m_objLogFile.Error("Stack Strace ::" + _ex.StackTrace);
                                    }

                                    if (_DocSent != null)
                                    {
                                        // Frees the document still held when the count ran out or
                                        // pass one threw.
                                        ComObject.ReleaseComObject(_DocSent);
                                    }
                                    _DocSent = null;

                                    try
                                    {
                                        // Each gathered ID is reopened from _serverDatabase, so
                                        // documents moved out of the Sent view since pass one are
                                        // still exported.
                                        for (iDocIDCount = 0; iDocIDCount < arrSentDocIds.Count; iDocIDCount++)
                                        {
                                            _DocSent = _serverDatabase.GetDocumentByID(arrSentDocIds[iDocIDCount].ToString());

                                            if (object.Equals(_DocSent, null))
                                            {
                                                iCount++;
                                            }

                                            if (!object.Equals(_DocSent, null))
                                            {
                                                // Only documents that GetDocumentByID found are
                                                // passed on, under the Sent Items name and path set
                                                // at the start of this block.
                                                addMailTableData(attachmentPath, _DocSent, _iParentID, strFolderName, strFolderPath);
                                            }

                                            iCount++;

                                            if (!object.Equals(_DocSent, null))
                                            {
                                                // Released right after export, so only one sent
                                                // document is held at a time.
                                                ComObject.ReleaseComObject(_DocSent);
                                            }
                                            _DocSent = null;
                                        }
                                    }
                                    catch (Exception _ex)
                                    {
                                        // A pass-two failure stops the remaining Sent IDs; Drafts
                                        // still runs next.
                                        m_objLogFile.Error("[Sent For Loop] ::" + _ex.Message);
                                        m_objLogFile.Error("Stack Strace ::" + _ex.StackTrace);
                                    }
                                }
                            }


                        }
                    }
                }
                catch (Exception _exGetSentItems)
                {
                    // Sent failures outside the two passes are logged here; the Sent view field
                    // stays set and is released in the clean-up at the end.
                    m_objLogFile.Error("[Get Sent Folder] ::" + _exGetSentItems.Message);
                    m_objLogFile.Error("Stack Strace ::" + _exGetSentItems.StackTrace);
                }

                //drafts items
                try
                {
                    // Drafts are always exported; no filter flag skips them.
                    _DraftsView = _serverDatabase.GetView("($Drafts)");
                    // Drafts go in under the name and path Drafts, replacing the Sent values in
                    // the shared locals.
                    strFolderName = "Drafts";
                    strFolderPath = strFolderName;

                    if (!(object.Equals(_DraftsView, null)))
                    {
                        // The destination is the store's default Drafts folder, created through
                        // createMailTypeFolders only when missing.
                        m_objDestFolder = m_objDestPstStore.GetDefaultFolder(rdoDefaultFolders.olFolderDrafts);
                        // m_objDestFolder now holds the Drafts folder for the documents handed on
                        // below.
                        if (object.Equals(m_objDestFolder, null))
                        {
                            createMailTypeFolders(_iParentID, strFolderName, strFolderPath);
                        }

                        // An empty Drafts view returns null and the block ends.
                        _DocDrafts = _DraftsView.GetFirstDocument();
                        if (!(object.Equals(_DocDrafts, null)))
                        {
                            int iCountDocumentsCount = 0;
                            int iDocCount = 0;
                            int iDocIDCount = 0;
                            ArrayList arrDraftsDocIds = null;

                            if (_DraftsView.AllEntries.Count > 0)
                            {
                                // The Drafts count is read once to bound pass one.
                                iCountDocumentsCount = _DraftsView.AllEntries.Count;
                                arrDraftsDocIds = new ArrayList();


                                try
                                {
                                    // Pass one gathers Drafts IDs; the documents are reopened one
                                    // by one afterwards.
                                    for (iDocCount = 0; iDocCount < iCountDocumentsCount; iDocCount++)
                                    {
                                        if (m_ExportFilter.EmailDateFilter == true)
                                        {
                                            DateTime _dateDelivered = DateTime.MinValue;
                                            // Drafts are dated by DeliveredDate only, so with the
                                            // date filter on, a draft without that item stays at
                                            // MinValue and is not exported.
                                            if (!((object[])_DocDrafts.GetItemValue("DeliveredDate"))[0].Equals(DBNull.Value))
                                            {
                                                if (!string.IsNullOrEmpty(((object[])_DocDrafts.GetItemValue("DeliveredDate"))[0].ToString()))
                                                {
                                                    _dateDelivered = (DateTime)((object[])_DocDrafts.GetItemValue("DeliveredDate"))[0];
                                                }
                                                else
                                                {
                                                    _dateDelivered = DateTime.MinValue;
                                                }
                                            }

                                            // The range is exclusive on both ends and compares
                                            // days only, so a To value with any time of day still
                                            // excludes its whole day.
                                            if (_dateDelivered.Date > m_ExportFilter.Email_ReceivedOn_From.Date && _dateDelivered.Date < m_ExportFilter.Email_ReceivedOn_To.Date)
                                            {
                                                arrDraftsDocIds.Add(_DocDrafts.NoteID);
                                            }
                                        }
                                        else
                                        {
                                            // With the filter off, every draft is gathered whether
                                            // or not it has a DeliveredDate.
                                            arrDraftsDocIds.Add(_DocDrafts.NoteID);
                                        }

                                        // Released only after GetNextDocument, which needs it as
                                        // its argument.
                                        NotesDocument _DocDraftsTemp = _DocDrafts;

                                        // The next draft is fetched before the current one is
                                        // released, because GetNextDocument uses the current one
                                        // as its starting point.
                                        _DocDrafts = _DraftsView.GetNextDocument(_DocDrafts);
                                        if (object.Equals(_DocDrafts, null))
                                        {
                                            ComObject.ReleaseComObject(_DocDraftsTemp);
                                            break;
                                        }

                                        ComObject.ReleaseComObject(_DocDraftsTemp);
                                    }
                                }
                                catch (Exception _ex)
                                {
                                    m_objLogFile.Error("[Drafts While Loop] ::" + _ex.Message);
                                    m_objLogFile.Error("Stack Strace ::" + _ex.StackTrace);
                                }

                                // Frees a draft left held by the count running out or by a
                                // pass-one exception.
                                if (_DocDrafts != null)
                                {
                                    ComObject.ReleaseComObject(_DocDrafts);
                                }
                                _DocDrafts = null;
                                try
                                {
                                    // Pass two exports each gathered draft in order.
                                    for (iDocIDCount = 0; iDocIDCount < arrDraftsDocIds.Count; iDocIDCount++)
                                    {
                                        // A note ID that no longer resolves gives null and is
                                        // skipped by the checks below.
                                        _DocDrafts = _serverDatabase.GetDocumentByID(arrDraftsDocIds[iDocIDCount].ToString());

                                        if (!object.Equals(_DocDrafts, null))
                                        {
                                            // Each draft that was found goes to addMailTableData
                                            // under the Drafts name and path, with parent 0.
                                            addMailTableData(attachmentPath, _DocDrafts, _iParentID, strFolderName, strFolderPath);
                                        }

                                        iCount++;

                                        if (!object.Equals(_DocDrafts, null))
                                        {
                                            ComObject.ReleaseComObject(_DocDrafts);
                                        }
                                        _DocDrafts = null;
                                    }
                                }
                                catch (Exception _ex)
                                {
                                    // A failure here stops the remaining drafts; the Deleted Items
                                    // block still runs.
                                    m_objLogFile.Error("[Drafts For Loop] ::" + _ex.Message);
                                    m_objLogFile.Error("Stack Strace ::" + _ex.StackTrace);
                                }
                            }
                        }


                    }
                }
                catch (Exception _exGetDraftItems)
                {
                    // Drafts failures outside the two passes are logged, and the method moves on.
                    m_objLogFile.Error("[Get Draft Folder] ::" + _exGetDraftItems.Message);
                    m_objLogFile.Error("Stack Strace ::" + _exGetDraftItems.StackTrace);
                }

                //trash items
                try
                {
                    // Email_DeletedItems set to true means the trash is left out of the export.
                    if (!m_ExportFilter.Email_DeletedItems)
                    {
                        // The Trash view feeds the store's Deleted Items folder under that name
                        // and path.
                        _TrashView = _serverDatabase.GetView("($Trash)");
                        strFolderName = "Deleted Items";
                        strFolderPath = strFolderName;

                        if (!(object.Equals(_TrashView, null)))
                        {
                            // The destination is the store's default Deleted Items folder, created
                            // through createMailTypeFolders only when missing.
                            m_objDestFolder = m_objDestPstStore.GetDefaultFolder(rdoDefaultFolders.olFolderDeletedItems);
                            // m_objDestFolder is switched to Deleted Items before any trash
                            // document is handed on.
                            if (object.Equals(m_objDestFolder, null))
                            {
                                createMailTypeFolders(_iParentID, strFolderName, strFolderPath);
                            }

                            // An empty Trash view yields null and the block ends.
                            _DocTrash = _TrashView.GetFirstDocument();
                            if (!(object.Equals(_DocTrash, null)))
                            {
                                int iCountDocumentsCount = 0;
                                int iDocCount = 0;
                                int iDocIDCount = 0;
                                ArrayList arrTrashDocIds = null;

                                if (_TrashView.AllEntries.Count > 0)
                                {
                                    // Read once so that the pass-one bound does not move.
                                    iCountDocumentsCount = _TrashView.AllEntries.Count;
                                    arrTrashDocIds = new ArrayList();

                                    try
                                    {
                                        // Pass one gathers the IDs of trash documents that pass
                                        // the filter.
                                        for (iDocCount = 0; iDocCount < iCountDocumentsCount; iDocCount++)
                                        {
                                            if (m_ExportFilter.EmailDateFilter == true)
                                            {
                                                DateTime _dateDelivered = DateTime.MinValue;
                                                // Deleted mail is dated by DeliveredDate only.
                                                if (!((object[])_DocTrash.GetItemValue("DeliveredDate"))[0].Equals(DBNull.Value))
                                                {
                                                    if (!string.IsNullOrEmpty(((object[])_DocTrash.GetItemValue("DeliveredDate"))[0].ToString()))
                                                    {
                                                        _dateDelivered = (DateTime)((object[])_DocTrash.GetItemValue("DeliveredDate"))[0];
                                                    }
                                                    else
                                                    {
                                                        _dateDelivered = DateTime.MinValue;
                                                    }


                                                }

                                                // Trash documents without a usable DeliveredDate
                                                // stay at MinValue and fail this test while the
                                                // filter is on.
                                                if (_dateDelivered.Date > m_ExportFilter.Email_ReceivedOn_From.Date && _dateDelivered.Date < m_ExportFilter.Email_ReceivedOn_To.Date)
                                                {
                                                    arrTrashDocIds.Add(_DocTrash.NoteID);
                                                }
                                            }
                                            else
                                            {
                                                // With the filter off, all trash documents are
                                                // gathered.
                                                arrTrashDocIds.Add(_DocTrash.NoteID);
                                            }

                                            // Released only after GetNextDocument, which needs it
                                            // as its argument.
                                            NotesDocument _DocTrashTemp = _DocTrash;

                                            // The walk moves on before releasing, since the
                                            // current trash document is the starting point for
                                            // GetNextDocument.
                                            _DocTrash = _TrashView.GetNextDocument(_DocTrash);
                                            if (object.Equals(_DocTrash, null))
                                            {
                                                ComObject.ReleaseComObject(_DocTrashTemp);
                                                break;
                                            }

                                            ComObject.ReleaseComObject(_DocTrashTemp);
                                        }
                                    }
                                    catch (Exception _ex)
                                    {
                                        m_objLogFile.Error("[Trash While Loop] ::" + _ex.Message);
                                        m_objLogFile.Error("Stack Strace ::" + _ex.StackTrace);
                                    }


                                    // Frees the trash document still held when pass one stopped,
                                    // whether by count or by exception.
                                    if (_DocTrash != null)
                                    {
                                        ComObject.ReleaseComObject(_DocTrash);
                                    }
                                    _DocTrash = null;
                                    try
                                    {
                                        // Pass two reopens each trash document by note ID.
                                        for (iDocIDCount = 0; iDocIDCount < arrTrashDocIds.Count; iDocIDCount++)
                                        {
                                            _DocTrash = _serverDatabase.GetDocumentByID(arrTrashDocIds[iDocIDCount].ToString());

                                            if (!object.Equals(_DocTrash, null))
                                            {
                                                // Trash documents that were found go to
                                                // addMailTableData under Deleted Items, with parent
                                                // 0.
                                                addMailTableData(attachmentPath, _DocTrash, _iParentID, strFolderName, strFolderPath);
                                            }

                                            iCount++;

                                            if (!object.Equals(_DocTrash, null))
                                            {
                                                ComObject.ReleaseComObject(_DocTrash);
                                            }
                                            _DocTrash = null;
                                        }
                                    }
                                    catch (Exception _ex)
                                    {
                                        // A failure stops the remaining trash IDs; the Junk block
                                        // still runs.
                                        m_objLogFile.Error("[Trash For Loop] ::" + _ex.Message);
                                        m_objLogFile.Error("Stack Strace ::" + _ex.StackTrace);
                                    }
                                }
                            }


                        }
                    }
                }
                catch (Exception _exGetTrashItems)
                {
                    // Trash failures outside the two passes are logged, and the method goes on to
                    // Junk.
                    m_objLogFile.Error("[Get Trash Folder] ::" + _exGetTrashItems.Message);
                    m_objLogFile.Error("Stack Strace ::" + _exGetTrashItems.StackTrace);
                }

                //junk mails
                try
                {
                    // Junk mail is always exported; no filter flag skips it.
                    _JunkMailsView = _serverDatabase.GetView("($JunkMail)");
                    // Junk documents are handed on under the name and path Junk E-mail.
                    strFolderName = "Junk E-mail";
                    strFolderPath = strFolderName;

                    if (!(object.Equals(_JunkMailsView, null)))
                    {
                        // The destination is the store's default Junk folder, created through
                        // createMailTypeFolders only when missing.
                        m_objDestFolder = m_objDestPstStore.GetDefaultFolder(rdoDefaultFolders.olFolderJunk);
                        // m_objDestFolder is switched to the Junk folder, the last value it takes
                        // in this method.
                        if (object.Equals(m_objDestFolder, null))
                        {
                            createMailTypeFolders(_iParentID, strFolderName, strFolderPath);
                        }

                        // An empty Junk view yields null and the block ends.
                        _DocJunk = _JunkMailsView.GetFirstDocument();
                        if (!(object.Equals(_DocJunk, null)))
                        {
                            int iCountDocumentsCount = 0;
                            int iDocCount = 0;
                            int iDocIDCount = 0;
                            ArrayList arrJunkDocIds = null;

                            if (_JunkMailsView.AllEntries.Count > 0)
                            {
                                // Read once to bound pass one.
                                iCountDocumentsCount = _JunkMailsView.AllEntries.Count;
                                arrJunkDocIds = new ArrayList();

                                try
                                {
                                    // Pass one gathers Junk note IDs.
                                    for (iDocCount = 0; iDocCount < iCountDocumentsCount; iDocCount++)
                                    {


                                        if (m_ExportFilter.EmailDateFilter == true)
                                        {
                                            DateTime _dateDelivered = DateTime.MinValue;
                                            // Junk mail is dated by DeliveredDate only.
                                            if (!((object[])_DocJunk.GetItemValue("DeliveredDate"))[0].Equals(DBNull.Value))
                                            {
                                                if (!string.IsNullOrEmpty(((object[])_DocJunk.GetItemValue("DeliveredDate"))[0].ToString()))
                                                {
                                                    _dateDelivered =
                                                        (DateTime)((object[])_DocJunk.GetItemValue("DeliveredDate"))[0];
                                                }
                                                else
                                                {
                                                    _dateDelivered = DateTime.MinValue;
                                                }
                                            }

                                            // The same exclusive, day-level range applies; junk
                                            // mail without a usable DeliveredDate is dropped while
                                            // the filter is on.
                                            if (_dateDelivered.Date > m_ExportFilter.Email_ReceivedOn_From.Date && _dateDelivered.Date < m_ExportFilter.Email_ReceivedOn_To.Date)
                                            {
                                                arrJunkDocIds.Add(_DocJunk.NoteID);
                                            }
                                        }
                                        else
                                        {
                                            arrJunkDocIds.Add(_DocJunk.NoteID);
                                        }

                                        // Released only after GetNextDocument, which needs it as
                                        // its argument.
                                        NotesDocument _DocJunkTemp = _DocJunk;

                                        // The next junk document is fetched before the current one
                                        // is released.
                                        _DocJunk = _JunkMailsView.GetNextDocument(_DocJunk);
                                        if (object.Equals(_DocJunk, null))
                                        {
                                            ComObject.ReleaseComObject(_DocJunkTemp);
                                            break;
                                        }

                                        ComObject.ReleaseComObject(_DocJunkTemp);
                                    }
                                }
                                catch (Exception _ex)
                                {
                                    m_objLogFile.Error("[Junk While Loop] ::" + _ex.Message);
                                    m_objLogFile.Error("Stack Strace ::" + _ex.StackTrace);
                                }

                                // Frees the junk document left held at the end of pass one.
                                if (_DocJunk != null)
                                {
                                    ComObject.ReleaseComObject(_DocJunk);
                                }
                                _DocJunk = null;
                                try
                                {
                                    // Pass two reopens each junk document by note ID and skips any
                                    // that are not found.
                                    for (iDocIDCount = 0; iDocIDCount < arrJunkDocIds.Count; iDocIDCount++)
                                    {
                                        _DocJunk = _serverDatabase.GetDocumentByID(arrJunkDocIds[iDocIDCount].ToString());

                                        if (!object.Equals(_DocJunk, null))
                                        {
                                            // Junk documents that were found go to
                                            // addMailTableData with parent 0.
                                            addMailTableData(attachmentPath, _DocJunk, _iParentID, strFolderName, strFolderPath);
                                        }

                                        iCount++;

                                        if (!object.Equals(_DocJunk, null))
                                        {
                                            ComObject.ReleaseComObject(_DocJunk);
                                        }
                                        _DocJunk = null;
                                    }
                                }
                                catch (Exception _ex)
                                {
                                    // A failure stops the remaining junk IDs, and the method moves
                                    // on to its clean-up.
                                    m_objLogFile.Error("[Junk For Loop] ::" + _ex.Message);
                                    m_objLogFile.Error("Stack Strace ::" + _ex.StackTrace);
                                }
                            }
                        }


                    }
                }
                catch (Exception _exGetJunkMailItems)
                {
                    // Junk failures outside the two passes are logged here.
                    m_objLogFile.Error("[Get Junk Folder] ::" + _exGetJunkMailItems.Message);
                    m_objLogFile.Error("Stack Strace ::" + _exGetJunkMailItems.StackTrace);
                }

                // After normal runs every document handle is already null. These releases cover a
                // folder whose pass stopped on an exception while it still held a document.
                if (_DocInbox != null)
                {
                    ComObject.ReleaseComObject(_DocInbox);
                }
                if (_DocSent != null)
                {
                    ComObject.ReleaseComObject(_DocSent);
                }
                if (_DocDrafts != null)
                {
                    ComObject.ReleaseComObject(_DocDrafts);
                }
                if (_DocTrash != null)
                {
                    ComObject.ReleaseComObject(_DocTrash);
                }
                if (_DocJunk != null)
                {
                    ComObject.ReleaseComObject(_DocJunk);
                }
                // Nulling every document field lets a later call test them against null without
                // touching freed objects.
                _DocInbox = null;
                _DocSent = null;
                _DocDrafts = null;
                _DocTrash = null;
                _DocJunk = null;

                // The views are released after their documents.
                if (_InboxView != null)
                {
                    // A view field is released only if its folder reached GetView and found the
                    // view; a folder skipped by its filter flag leaves its field unchanged.
                    ComObject.ReleaseComObject(_InboxView);
                }
                if (_SentView != null)
                {
                    ComObject.ReleaseComObject(_SentView);
                }
                if (_DraftsView != null)
                {
                    ComObject.ReleaseComObject(_DraftsView);
                }
                if (_TrashView != null)
                {
                    ComObject.ReleaseComObject(_TrashView);
                }
                if (_JunkMailsView != null)
                {
                    ComObject.ReleaseComObject(_JunkMailsView);
                }
                // With every view field null, the next export call starts with no view held.
                _InboxView = null;
                _SentView = null;
                _DraftsView = null;
                _TrashView = null;
                _JunkMailsView = null;
            }
            catch (Exception _ex)
            {
                // Reached only for failures in the setup before the Inbox block or in the final
                // releases; the folder-level catches handle everything else.
                m_objLogFile.Error("NsfToPstConversion class -> getMailTable() : " + _ex.Message);
                m_objLogFile.Error(" Stack Strace : " + _ex.StackTrace);
            }
        }

        /// <summary>
        /// Appends a row to MailTable that holds only the parent ID, folder name and folder path.
        /// The other columns get fixed defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addIntoBlankMailTable(int parentID, string FolderName, string FolderPath)
        {
            // The values are positional, so their order must match MailTable's column order. An
            // array longer than the column count makes Rows.Add throw.
            MailTable.Rows.Add(new object[] { parentID, FolderName, FolderPath, null, null, 
                                              null, null, DateTime.MinValue, null, null, null, null, null, 
                                              null, null, null, null, null, null, null, null, null, null, null, null,
                                              null, null, null, null, null, "True", null, null, null, null, null, null, null, null, null, null,
                                              false, false, false, false, false, false, false, false, false, false, false, false, 0,0,0,false});
        }
        #endregion
    }
}
