/*
 * Copies a sample NSF mail file into a fresh temporary folder, converts it on a worker thread with
 * BulkNSFManager.ConvertToPST while a shown StatusReport tracks it, and reads the resulting PST
 * text file back. Items and Item split that text by its "[folder ...]" and "[item ...]" header
 * lines, so an assertion can target one item inside one folder. The fact checks item fields,
 * folder placement, attachments, the status grids and the report row after a full conversion. The
 * theories each switch on filters over the all-selected baseline and check which texts survive, or
 * check the recurrence block of repeating meetings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace QUARENOR.MailMigration.Tests
{
    /// <summary>
    /// NSF to PST: Data/jdoe.nsf, a mail file written by hand, converted as FilterUsrCntrl.exportNsf
    /// does it, then the PST text file read back.
    /// </summary>
    public class ConverterTests
    {
        /// <summary>
        /// CallerFilePath makes the compiler fill in this source file's path, so the data file is
        /// found beside the test sources whatever the working directory is; callers pass no
        /// argument.
        /// </summary>
        private static string DataFile([CallerFilePath] string p_strSource = "")
        {
            return Path.Combine(Path.GetDirectoryName(p_strSource), "Data", "jdoe.nsf");
        }

        /// <summary>
        /// Every content type is selected and no filter flag is set, so nothing is held back; the
        /// filter theory turns on one filter at a time over this.
        /// </summary>
        private static ExportFilterOptions AllSelected()
        {
            return new ExportFilterOptions { MailSelected = true, ContactSelected = true, CalendarSelected = true, ToDoSelected = true, JournalSelected = true };
        }

        /// <summary>
        /// Runs BulkNSFManager.ConvertToPST on a worker thread with a shown StatusReport holding the
        /// row addInitialRow makes; returns the PST text, the status window and the report table.
        /// </summary>
        private static string ConvertToPst(ExportFilterOptions p_objFilter, out StatusReport p_objStatus)
        {
            Ui.CleanStartupFolder();
            // A GUID-named folder per call keeps runs from sharing output, and the conversion
            // works on a copy of the sample rather than on the sample itself.
            string strDir = Path.Combine(Path.GetTempPath(), "conv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            string strNsf = Path.Combine(strDir, "jdoe.nsf");
            File.Copy(DataFile(), strNsf);
            // The status window is shown and given its pending row before the worker starts; the
            // fact later expects this row to be gone from grdvwCurrent and a finished row to be in
            // grdvwComplete.
            p_objStatus = new StatusReport(null);
            p_objStatus.Show();
            Image objPending = Image.FromFile(Path.Combine(Application.StartupPath, "Images", "pending.gif"));
            p_objStatus.grdvwCurrent.Rows.Add("jdoe", objPending, objPending, objPending, objPending, objPending);

            BulkNSFManager objManager = new BulkNSFManager();
            objManager._lotesNotesSession = new Domino.NotesSessionClass();
            objManager._lotesNotesSession.Initialize(null);
            // An out parameter cannot be captured by an anonymous method, so the window is copied
            // into a local for the worker delegate.
            StatusReport objStatus = p_objStatus;
            Thread objThread = new Thread(delegate ()
            {
                objManager.ConvertToPST(strNsf, "", strDir, p_objFilter, objStatus, "", true, new OptionsUsrCntrlDetails { m_strJobName = "Job" });
            });
            objThread.Start();
            // The PST is read only once the worker thread has ended; if WaitFor returns false, the
            // assertion throws first and nothing is read.
            Assert.True(Ui.WaitFor(() => !objThread.IsAlive));
            // The output is expected beside the copied NSF, under the same base name with a .pst
            // extension.
            string strPst = File.ReadAllText(Path.Combine(strDir, "jdoe.pst"));
            // The whole temporary folder is removed once its text has been read, so only the
            // returned string outlives the call.
            Directory.Delete(strDir, true);
            return strPst;
        }

        /// <summary>
        /// The items of a folder of the PST text, each as the text of its blocks.
        /// </summary>
        private static List<string> Items(string p_strPst, string p_strFolder)
        {
            // Walks the lines with one piece of state, the current folder, so items are grouped by
            // the last folder header seen. For example, "[folder \Inbox]", "[item IPM.Note]",
            // "Subject: A", "[item IPM.Note]", "Subject: B", "[folder \Drafts]" gives two Inbox
            // entries, each starting with its item header line.
            List<string> arrItems = new List<string>();
            string strFolder = null;
            foreach (string strLine in p_strPst.Split('\n'))
            {
                // Substring(8) drops the eight characters of "[folder " and TrimEnd removes the
                // closing bracket, leaving a path such as \Inbox.
                if (strLine.StartsWith("[folder "))
                    strFolder = strLine.Substring(8).TrimEnd(']');
                else if (strLine.StartsWith("[item ") && strFolder == p_strFolder)
                    arrItems.Add("");
                // Folder matching is exact, so asking for a parent folder never picks up the items
                // of its subfolders. Lines before the first item of the folder are dropped, and
                // folder header lines are never added.
                if (strFolder == p_strFolder && arrItems.Count > 0 && !strLine.StartsWith("[folder "))
                    arrItems[arrItems.Count - 1] += strLine + "\n";
            }
            return arrItems;
        }

        private static string Item(string p_strPst, string p_strFolder, string p_strText)
        {
            // Find returns the first matching item, or null when none contains the text, which
            // makes any following Assert.Contains fail.
            return Items(p_strPst, p_strFolder).Find(s => s.Contains(p_strText));
        }

        [Fact]
        public void ConvertToPstWritesEveryItemInItsFolderAndReportsDone()
        {
            StatusReport objStatus;
            string strPst = ConvertToPst(AllSelected(), out objStatus);

            string strMail = Item(strPst, @"\Inbox", "Subject: Budget");
            Assert.Contains("SenderEmailAddress: ann@acme.example", strMail);
            Assert.Contains("SentOn (date): 2024-03-04T08:00:00", strMail);
            // The trailing newline pins the whole value, so nothing may follow the date on that
            // line.
            Assert.Contains("ReceivedByName:  Mon, 4 Mar 2024 08:00:00 \n", strMail);
            Assert.Contains("[attachment]", strMail);
            Assert.Contains("FileName: budget.txt", strMail);
            strMail = Item(strPst, @"\Sent Items", "Subject: Minutes");
            Assert.Contains("CC: bob@acme.example;carl@acme.example", strMail);
            Assert.Contains("BCC: boss@acme.example", strMail);
            Assert.Contains("SentOn (date): 2024-03-06T10:00:00", strMail);
            Assert.Single(Items(strPst, @"\Drafts"), s => s.Contains("Subject: Draft plan"));
            Assert.Single(Items(strPst, @"\Deleted Items"), s => s.Contains("Subject: Old news"));
            Assert.Single(Items(strPst, @"\Junk E-mail"), s => s.Contains("Subject: You won"));
            Assert.Contains("Importance (int): 2", Item(strPst, @"\Projects\2019", "Subject: Server down"));
            // The item lives only in the subfolder, so the parent folder holds no items of its
            // own.
            Assert.Empty(Items(strPst, @"\Projects"));

            string strContact = Item(strPst, @"\Contacts", "FirstName: Ann");
            foreach (string strValue in new[] { "LastName: Lee", "Email1Address: ann@acme.example", "BusinessTelephoneNumber: +1 555 0100",
                "MobileTelephoneNumber: +1 555 0101", "HomeTelephoneNumber: +1 555 0102", "BusinessAddressStreet: 1 Main Street",
                "BusinessAddressCity: Springfield", "HomeAddressCity: Shelbyville", "Birthday (date): 1980-05-17T00:00:00" })
                Assert.Contains(strValue, strContact);
            strContact = Item(strPst, @"\Contacts", "FirstName: Bob");
            Assert.Contains("Email1Address: bob@acme.example", strContact);
            Assert.Contains("HomeAddressStreet: 9 Oak Lane", strContact);
            Assert.Contains("Birthday (date): 1975-11-02T00:00:00", strContact);
            string strGroup = Item(strPst, @"\Contacts", "DLName: Team");
            // The member block must list the name line and then the address line directly after
            // its header.
            Assert.Contains("[member]\nName: Ann Lee\nAddress: ann@acme.example", strGroup);
            Assert.Contains("Address: bob@acme.example", strGroup);

            string strAppt = Item(strPst, @"\Calendar", "Subject: Dentist");
            Assert.Contains("Start (date): 2024-03-05T09:30:00", strAppt);
            Assert.Contains("End (date): 2024-03-05T10:30:00", strAppt);
            Assert.Contains("Location: Main Street", strAppt);
            // A one-off appointment gets no recurrence block, unlike the repeating meetings
            // checked next.
            Assert.DoesNotContain("[recurrence]", strAppt);
            Assert.Contains("[recurrence]", Item(strPst, @"\Calendar", "Subject: Daily stand-up"));
            Assert.Contains("[recurrence]", Item(strPst, @"\Calendar", "Subject: Weekly review"));
            strAppt = Item(strPst, @"\Calendar", "Subject: Company holiday");
            // The all-day entry must start and end at midnight, one day apart.
            Assert.Contains("AllDayEvent (bool): true", strAppt);
            Assert.Contains("Start (date): 2024-03-20T00:00:00", strAppt);
            Assert.Contains("End (date): 2024-03-21T00:00:00", strAppt);

            string strTask = Item(strPst, @"\Tasks", "Subject: File the taxes");
            Assert.Contains("DueDate (date): 2024-04-15T00:00:00", strTask);
            Assert.Contains("Importance (int): 2", strTask);
            Assert.DoesNotContain("Complete (bool): true", strTask);
            strTask = Item(strPst, @"\Tasks", "Subject: Book the hotel");
            Assert.Contains("Complete (bool): true", strTask);
            Assert.Contains("DateCompleted (date): 2024-03-07T16:00:00", strTask);
            string strJournal = Item(strPst, @"\Journal", "Subject: Kick-off");
            Assert.Contains("Start (date): 2024-03-04T00:00:00", strJournal);
            Assert.Contains("Categories: Projects", strJournal);

            // After conversion, the pending row has been taken out of the current grid and a
            // finished row holds the name and five count cells.
            Assert.Equal(0, objStatus.grdvwCurrent.Rows.Count);
            DataGridViewRow objRow = objStatus.grdvwComplete.Rows[0];
            Assert.Equal(new object[] { "jdoe", "6", "2", "6", "2", "1" }, new[] { objRow.Cells[0].Value, objRow.Cells[1].Value, objRow.Cells[2].Value,
                objRow.Cells[3].Value, objRow.Cells[4].Value, objRow.Cells[5].Value });
            // The last row of the report table is the entry for the conversion that just ran.
            DataRow objReport = objStatus.m_objReportDataTable.Rows[objStatus.m_objReportDataTable.Rows.Count - 1];
            Assert.Equal("jdoe", objReport["NSF Path"]);
            Assert.Equal("Done", objReport["Status"]);
            Assert.True(objStatus.btnOk.Enabled);
            objStatus.Close();
        }

        /// <summary>
        /// Each case gives a filter name, '|'-separated texts that must appear in the PST, and
        /// '|'-separated texts that must not; the checks run against the whole PST text, not per
        /// folder.
        /// </summary>
        [Theory]
        // Received On: both bounds are left out, compared by day; undated drafts are left out too.
        [InlineData("EmailDate", "Subject: Minutes|Subject: You won", "Subject: Budget|Subject: Server down|Subject: Old news|Subject: Draft plan")]
        // An excluded folder (any case) takes its subfolders with it.
        [InlineData("ExcludeFolders", "Subject: Budget|Subject: Minutes", @"[folder \Projects]|Subject: Server down")]
        [InlineData("ExcludeDeletedSent", "Subject: Budget|Subject: Draft plan|Subject: You won", "Subject: Old news|Subject: Minutes")]
        // Start From of calendar entries and to-dos: both bounds are left out, as for mail.
        [InlineData("StartFrom", "Subject: Daily stand-up|Subject: Weekly review|Subject: File the taxes", "Subject: Dentist|Subject: Company holiday|Subject: Book the hotel")]
        [InlineData("MailOnly", "Subject: Budget|Subject: Server down", "[item IPM.Contact]|[item IPM.DistList]|[item IPM.Appointment]|[item IPM.Task]|[item IPM.Activity]")]
        // Disable Line Wrapper: the lines of a body are joined.
        [InlineData("DisableLineWrapper", "Body: Claim your prize.Reply today.", @"prize.\")]
        // Allow Doc Links: a document link becomes an .ndl attachment; a link that gives no file is left out, and its mail kept.
        [InlineData("AllowDocLinks", "Subject: Server down|FileName: 5E6F1A2B3C4D5E6F708192A3B4C5D6E7.ndl", "FileName: .ndl")]
        public void ExportFiltersDecideWhatIsConverted(string p_strFilter, string p_strKept, string p_strLeftOut)
        {
            ExportFilterOptions objFilter = AllSelected();
            switch (p_strFilter)
            {
                case "EmailDate":
                    objFilter.EmailDateFilter = true;
                    objFilter.Email_ReceivedOn_From = new DateTime(2024, 3, 4);
                    objFilter.Email_ReceivedOn_To = new DateTime(2024, 3, 9, 23, 0, 0);
                    break;
                case "ExcludeFolders":
                    objFilter.ExcludeFoldersSelected = true;
                    objFilter.ExcludeFolders = "projects";
                    break;
                case "ExcludeDeletedSent":
                    // The chained assignment turns on both the deleted-items and the sent-items
                    // exclusions.
                    objFilter.Email_DeletedItems = objFilter.Email_SentItems = true;
                    break;
                case "StartFrom":
                    objFilter.CalendarDateFilter = objFilter.ToDoDateFilter = true;
                    objFilter.Calendar_CreatedOn_From = new DateTime(2024, 3, 5);
                    objFilter.Calendar_CreatedOn_To = new DateTime(2024, 3, 20);
                    objFilter.ToDo_CreatedOn_From = new DateTime(2024, 3, 1);
                    objFilter.ToDo_CreatedOn_To = new DateTime(2024, 3, 15);
                    break;
                case "DisableLineWrapper":
                    objFilter.DisableLineWrapper = true;
                    break;
                case "AllowDocLinks":
                    objFilter.AllowDocLinks = true;
                    break;
                case "MailOnly":
                    // Fresh options replace the all-selected baseline, so only mail is selected,
                    // and the left-out list names the item header of each other type.
                    objFilter = new ExportFilterOptions { MailSelected = true };
                    break;
            }
            StatusReport objStatus;
            string strPst = ConvertToPst(objFilter, out objStatus);
            // Only the PST text is checked here, so the window is closed at once.
            objStatus.Close();

            foreach (string strKept in p_strKept.Split('|'))
                Assert.Contains(strKept, strPst);
            foreach (string strLeftOut in p_strLeftOut.Split('|'))
                Assert.DoesNotContain(strLeftOut, strPst);
        }

        /// <summary>
        /// DayOfWeekMask uses the Outlook day flags, Sunday 1, Monday 2, Tuesday 4 and Wednesday 8,
        /// so Monday and Wednesday give 2 + 8 = 10 and Tuesday alone gives 4; RecurrenceType 0 is
        /// daily and 1 is weekly, and Duration counts minutes.
        /// </summary>
        [Theory]
        // Daily, for a number of days: the count of instance dates.
        [InlineData("Daily stand-up", "PatternStartDate (date): 2024-03-11T08:00:00.0000000\nRecurrenceType (int): 0\nInterval (int): 1\nOccurrences (int): 5\n")]
        // Weekly on Monday and Wednesday until a date: the day mask, the length and the end date.
        [InlineData("Weekly review", "PatternStartDate (date): 2024-03-11T14:00:00.0000000\nRecurrenceType (int): 1\nInterval (int): 1\nDayOfWeekMask (int): 10\nDuration (int): 60\nPatternEndDate (date): 2024-04-03T00:00:00.0000000\n")]
        // With no RepeatStartDate, the first instance gives the start, and the length is still one meeting's.
        [InlineData("Team lunch", "PatternStartDate (date): 2024-03-12T12:00:00.0000000\nRecurrenceType (int): 1\nInterval (int): 1\nDayOfWeekMask (int): 4\nDuration (int): 60\nPatternEndDate (date): 2024-03-26T00:00:00.0000000\n")]
        public void RepeatingMeetingsKeepTheirRecurrence(string p_strSubject, string p_strRecurrence)
        {
            StatusReport objStatus;
            // Only calendar entries are selected, so no other item type takes part in the
            // conversion.
            string strPst = ConvertToPst(new ExportFilterOptions { CalendarSelected = true }, out objStatus);
            objStatus.Close();

            // The expected lines must follow the "[recurrence]" header directly and in exactly
            // this order.
            Assert.Contains("[recurrence]\n" + p_strRecurrence, Item(strPst, @"\Calendar", "Subject: " + p_strSubject));
        }
    }
}
