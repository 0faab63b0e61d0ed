// Replacement for the Redemption MAPI library, keeping stores (PST files, Exchange mailboxes) as text files
// (format: README.md). This file: property bag, items, recipients, attachments, recurrence, enums.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace Redemption
{
    public enum rdoDefaultFolders { olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderSentMail = 5, olFolderInbox = 6, olFolderCalendar = 9, olFolderContacts = 10, olFolderJournal = 11, olFolderNotes = 12, olFolderTasks = 13, olFolderDrafts = 16, olFolderJunk = 23 }
    public enum rdoRecurrenceType { rdoRecursDaily = 0, rdoRecursWeekly = 1, rdoRecursMonthly = 2, rdoRecursMonthNth = 3, rdoRecursYearly = 5, rdoRecursYearNth = 6, olRecursDaily = 0, olRecursWeekly = 1, olRecursMonthly = 2, olRecursMonthNth = 3, olRecursYearly = 5, olRecursYearNth = 6 }
    public enum rdoBusyStatus { olFree = 0, olTentative = 1, olBusy = 2, olOutOfOffice = 3 }
    public enum rdoSaveAsType { olTXT = 0, olRTF = 1, olMSG = 3, olHTML = 5, olMSGUnicode = 9 }
    public enum rdoMailRecipientType { olOriginator = 0, olTo = 1, olCC = 2, olBCC = 3 }
    public enum rdoAttachmentType { olByValue = 1, olByReference = 4, olEmbeddeditem = 5, olOLE = 6 }

    // Base of every stored object: its properties live in one dictionary that the store file writes as it is.
    public abstract class RDOPropertyBag
    {
        internal readonly Dictionary<string, object> Props = new Dictionary<string, object>();

        internal T Get<T>(T def, [CallerMemberName] string n = null)
        {
            object v;
            return Props.TryGetValue(n, out v) && v is T ? (T)v : def;
        }
        internal string S([CallerMemberName] string n = null) { return Get("", n); }
        internal DateTime D([CallerMemberName] string n = null) { return Get(DateTime.MinValue, n); }
        internal void Set(object v, [CallerMemberName] string n = null)
        {
            if (v == null) Props.Remove(n); else Props[n] = Norm(v);
        }

        // Named (string) or tagged (int) MAPI property, e.g. set_Fields("Personal Pager", "123") or set_Fields(0x5FFD0003, 3).
        public void set_Fields(object Name, object Value) { Set(Value, FieldKey(Name)); }
        public object get_Fields(object Name) { object v; return Props.TryGetValue(FieldKey(Name), out v) ? v : null; }

        static string FieldKey(object n)
        {
            return n is string ? "Field." + n : "Field.0x" + (Convert.ToInt64(n) & 0xFFFFFFFFL).ToString("X8");
        }
        static object Norm(object v)
        {
            if (v is Enum || v is short || v is byte || v is ushort || v is sbyte) return Convert.ToInt32(v);
            if (v is float || v is decimal) return Convert.ToDouble(v);
            if (v is string || v is int || v is long || v is bool || v is double || v is DateTime || v is byte[]) return v;
            return Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class RDOMail : RDOPropertyBag
    {
        internal RDOFolder Parent;
        internal bool InFolder;
        RDORecipients recipients;
        RDOAttachments attachments;
        internal RDOMail() { }

        // Outlook's OlItemType numbers index this table (olMailItem 0 ... olDistributionListItem 7).
        internal static readonly string[] Classes = { "IPM.Note", "IPM.Appointment", "IPM.Contact", "IPM.Task", "IPM.Activity", "IPM.StickyNote", "IPM.Post", "IPM.DistList" };

        internal static RDOMail Create(string cls)
        {
            RDOMail m = Is(cls, "IPM.Appointment") ? new RDOAppointmentItem()
                : Is(cls, "IPM.Contact") ? new RDOContactItem()
                : Is(cls, "IPM.DistList") ? new RDODistListItem()
                : Is(cls, "IPM.Task") ? new RDOTaskItem()
                : Is(cls, "IPM.Activity") ? new RDOJournalItem()
                : new RDOMail();
            m.Props["MessageClass"] = cls;
            return m;
        }
        static bool Is(string c, string p) { return c.Equals(p, StringComparison.OrdinalIgnoreCase) || c.StartsWith(p + ".", StringComparison.OrdinalIgnoreCase); }

        public string MessageClass { get => S(); set => Set(value); }
        public string Subject { get => S(); set => Set(value); }
        public string Body { get => S(); set => Set(value); }
        public string To { get => S(); set => Set(value); }
        public string CC { get => S(); set => Set(value); }
        public string BCC { get => S(); set => Set(value); }
        public string SenderName { get => S(); set => Set(value); }
        public string SenderEmailAddress { get => S(); set => Set(value); }
        public string SentOnBehalfOfName { get => S(); set => Set(value); }
        public string ReceivedByName { get => S(); set => Set(value); }
        public string Categories { get => S(); set => Set(value); }
        public DateTime SentOn { get => D(); set => Set(value); }
        public DateTime ReceivedTime { get => D(); set => Set(value); }
        public DateTime FlagDueBy { get => D(); set => Set(value); }
        public DateTime ReminderTime { get => D(); set => Set(value); }
        public bool DeleteAfterSubmit { get => Get(false); set => Set(value); }
        public bool ReadReceiptRequested { get => Get(false); set => Set(value); }
        public bool OriginatorDeliveryReportRequested { get => Get(false); set => Set(value); }
        public bool DownloadPictures { get => Get(false); set => Set(value); }
        public bool Sent { get => Get(false); set => Set(value); }
        public bool ReminderSet { get => Get(false); set => Set(value); }
        public int FlagStatus { get => Get(0); set => Set(value); }
        public int FlagIcon { get => Get(0); set => Set(value); }
        public int Importance { get => Get(1); set => Set(value); }
        public int BodyFormat { get => Get(0); set => Set(value); }
        public int Sensitivity { get => Get(0); set => Set(value); }

        public RDORecipients Recipients => recipients ?? (recipients = new RDORecipients());
        public RDOAttachments Attachments => attachments ?? (attachments = new RDOAttachments());

        // Puts the item into its folder (once); the store file is written by RDOPstStore.Save / RDOSession.Logoff.
        public void Save()
        {
            if (Parent == null) throw new InvalidOperationException("The item belongs to no folder.");
            lock (Parent.Store)
            {
                if (!InFolder) { Parent.Items.list.Add(this); InFolder = true; }
                // In Redemption a saved item is committed to the store at once. Here the item only
                // joins the in-memory folder and marks the store dirty, so nothing reaches disk
                // until RDOPstStore.Save, RDOSession.Logoff or process exit writes the whole store
                // file.
                Parent.Store.Dirty = true;
            }
        }

        // Writes the item as a one-item text file (the store file's item block), whatever the type asked for.
        public void SaveAs(string Path, object Type = null)
        {
            using (var w = new StreamWriter(Path, false, new UTF8Encoding(false)))
            {
                w.WriteLine(StoreFile.ItemMarker);
                StoreFile.WriteItem(w, this);
            }
        }

        // Reads a file written by SaveAs, or an Outlook .msg file (through MsgReader), into this item.
        public void Import(string Path, object Type = null)
        {
            var head = new byte[64];
            int n;
            using (var f = File.OpenRead(Path)) n = f.Read(head, 0, head.Length);
            // Type is ignored here, and the file's first bytes choose the format. Redemption
            // instead reads the file in the format that Type names.
            if (Encoding.UTF8.GetString(head, 0, n).StartsWith(StoreFile.Marker + " item"))
            {
                using (var r = new StreamReader(Path, Encoding.UTF8)) StoreFile.Read(r, null, this);
                return;
            }
            try { MsgImport.Read(this, Path); }
            catch (Exception e) when (e is FileNotFoundException || e is FileLoadException || e is TypeLoadException || e is MissingMemberException || e is BadImageFormatException)
            {
                throw new NotSupportedException("Cannot import the .msg file: the MsgReader library could not be loaded under this runtime (" + e.Message + ").", e);
            }
        }
    }

    static class MsgImport
    {
        /// <summary>
        /// Redemption's Import brings over the message's properties as a whole. This stub copies
        /// only the subject, plain-text body, sender, sent time, recipients and file attachments,
        /// so other fields of the .msg, such as its HTML body, are not kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Read(RDOMail m, string path)
        {
            using (var msg = new MsgReader.Outlook.Storage.Message(path))
            {
                m.Subject = msg.Subject ?? "";
                m.Body = msg.BodyText ?? "";
                if (msg.Sender != null) { m.SenderName = msg.Sender.DisplayName ?? ""; m.SenderEmailAddress = msg.Sender.Email ?? ""; }
                if (msg.SentOn.HasValue) m.SentOn = msg.SentOn.Value.LocalDateTime;
                var to = new List<string>(); var cc = new List<string>(); var bcc = new List<string>();
                foreach (var r in msg.Recipients)
                {
                    int t = r.Type == MsgReader.Outlook.RecipientType.Cc ? 2 : r.Type == MsgReader.Outlook.RecipientType.Bcc ? 3 : 1;
                    m.Recipients.AddEx(r.DisplayName ?? r.Email, r.Email ?? "", "SMTP", t);
                    (t == 2 ? cc : t == 3 ? bcc : to).Add(r.DisplayName ?? r.Email);
                }
                m.To = string.Join("; ", to); m.CC = string.Join("; ", cc); m.BCC = string.Join("; ", bcc);
                foreach (var o in msg.Attachments)
                {
                    var a = o as MsgReader.Outlook.Storage.Attachment;
                    if (a != null) m.Attachments.AddData(a.FileName, a.Data);
                }
            }
        }
    }

    public class RDOAppointmentItem : RDOMail
    {
        internal RDORecurrencePattern Pattern;
        internal RDOAppointmentItem() { }
        public string Location { get => S(); set => Set(value); }
        public string Resources { get => S(); set => Set(value); }
        public string OptionalAttendees { get => S(); set => Set(value); }
        public string RequiredAttendees { get => S(); set => Set(value); }
        public DateTime Start { get => D(); set => Set(value); }
        public DateTime End { get => D(); set => Set(value); }
        public bool AllDayEvent { get => Get(false); set => Set(value); }
        public int ReminderMinutesBeforeStart { get => Get(0); set => Set(value); }
        public rdoBusyStatus BusyStatus { get => (rdoBusyStatus)Get(2); set => Set((int)value); }
        public bool IsRecurring => Pattern != null;
        // Makes the appointment recurring; the pattern is stored with the item.
        public RDORecurrencePattern GetRecurrencePattern() { return Pattern ?? (Pattern = new RDORecurrencePattern(this)); }
    }

    public class RDORecurrencePattern : RDOPropertyBag
    {
        readonly RDOAppointmentItem appt;
        internal RDORecurrencePattern(RDOAppointmentItem a) { appt = a; }
        public rdoRecurrenceType RecurrenceType { get => (rdoRecurrenceType)Get(0); set => Set((int)value); }
        public int Interval { get => Get(1); set => Set(value); }
        public int Occurrences { get => Get(0); set => Set(value); }
        public int DayOfWeekMask { get => Get(0); set => Set(value); }
        public int DayOfMonth { get => Get(0); set => Set(value); }
        public int Instance { get => Get(0); set => Set(value); }
        public int Duration { get => Get(0); set => Set(value); }
        // Unset, these follow the appointment's Start.
        public DateTime PatternStartDate { get => Get(appt.Start.Date); set => Set(value); }
        public DateTime PatternEndDate { get => D(); set => Set(value); }
        public DateTime StartTime { get => Get(appt.Start); set => Set(value); }
    }

    public class RDOContactItem : RDOMail
    {
        internal RDOContactItem() { }
        // When not set, "First Middle Last".
        public string FullName
        {
            get { var f = S(); return f != "" ? f : string.Join(" ", new[] { FirstName, MiddleName, LastName, Suffix }).Replace("  ", " ").Trim(); }
            set => Set(value);
        }
        public string Title { get => S(); set => Set(value); }
        public string FirstName { get => S(); set => Set(value); }
        public string MiddleName { get => S(); set => Set(value); }
        public string LastName { get => S(); set => Set(value); }
        public string Suffix { get => S(); set => Set(value); }
        public string NickName { get => S(); set => Set(value); }
        public string Email1Address { get => S(); set => Set(value); }
        public string Email2Address { get => S(); set => Set(value); }
        public string Email3Address { get => S(); set => Set(value); }
        public string InternetFreeBusyAddress { get => S(); set => Set(value); }
        public string CompanyName { get => S(); set => Set(value); }
        public string Department { get => S(); set => Set(value); }
        public string JobTitle { get => S(); set => Set(value); }
        public string OfficeLocation { get => S(); set => Set(value); }
        public string ManagerName { get => S(); set => Set(value); }
        public string AssistantName { get => S(); set => Set(value); }
        public string Spouse { get => S(); set => Set(value); }
        public string Children { get => S(); set => Set(value); }
        public string WebPage { get => S(); set => Set(value); }
        public string PersonalHomePage { get => S(); set => Set(value); }
        public string PrimaryTelephoneNumber { get => S(); set => Set(value); }
        public string BusinessTelephoneNumber { get => S(); set => Set(value); }
        public string Business2TelephoneNumber { get => S(); set => Set(value); }
        public string BusinessFaxNumber { get => S(); set => Set(value); }
        public string HomeTelephoneNumber { get => S(); set => Set(value); }
        public string Home2TelephoneNumber { get => S(); set => Set(value); }
        public string HomeFaxNumber { get => S(); set => Set(value); }
        public string MobileTelephoneNumber { get => S(); set => Set(value); }
        public string PagerNumber { get => S(); set => Set(value); }
        public string AssistantTelephoneNumber { get => S(); set => Set(value); }
        public string OtherTelephoneNumber { get => S(); set => Set(value); }
        public string OtherFaxNumber { get => S(); set => Set(value); }
        public string ISDNNumber { get => S(); set => Set(value); }
        public string BusinessAddressStreet { get => S(); set => Set(value); }
        public string BusinessAddressCity { get => S(); set => Set(value); }
        public string BusinessAddressState { get => S(); set => Set(value); }
        public string BusinessAddressPostalCode { get => S(); set => Set(value); }
        public string BusinessAddressCountry { get => S(); set => Set(value); }
        public string HomeAddressStreet { get => S(); set => Set(value); }
        public string HomeAddressCity { get => S(); set => Set(value); }
        public string HomeAddressState { get => S(); set => Set(value); }
        public string HomeAddressPostalCode { get => S(); set => Set(value); }
        public string HomeAddressCountry { get => S(); set => Set(value); }
        public string OtherAddressStreet { get => S(); set => Set(value); }
        public string OtherAddressCity { get => S(); set => Set(value); }
        public string OtherAddressState { get => S(); set => Set(value); }
        public string OtherAddressPostalCode { get => S(); set => Set(value); }
        public string OtherAddressCountry { get => S(); set => Set(value); }
        public DateTime Anniversary { get => D(); set => Set(value); }
        public DateTime Birthday { get => D(); set => Set(value); }
        public bool HasPicture => Props.ContainsKey("Picture");
        // Stores the picture file's content with the contact.
        public void AddPicture(string Path) { Props["Picture"] = File.ReadAllBytes(Path); Props["PictureFileName"] = System.IO.Path.GetFileName(Path); }
    }

    public class RDODistListItem : RDOMail
    {
        internal readonly RDORecipients Members = new RDORecipients();
        internal RDODistListItem() { }
        public string DLName { get => S(); set => Set(value); }
        public int MemberCount => Members.Count;
        // 1-based, as in Outlook.
        public RDORecipient GetMember(int Index) { return Members[Index]; }
        public void AddMemberEx(string Name, string Address, string AddressType) { Members.AddEx(Name, Address, AddressType, 1); }
    }

    public class RDOJournalItem : RDOMail
    {
        internal RDOJournalItem() { }
        public DateTime Start { get => D(); set => Set(value); }
    }

    // Outlook task (olTaskItem 3, message class IPM.Task).
    public class RDOTaskItem : RDOMail
    {
        internal RDOTaskItem() { }
        public DateTime StartDate { get => D(); set => Set(value); }
        public DateTime DueDate { get => D(); set => Set(value); }
        public DateTime DateCompleted { get => D(); set => Set(value); }
        public int Status { get => Get(0); set => Set(value); }
        public int PercentComplete { get => Get(0); set => Set(value); }
        public bool Complete { get => Get(false); set => Set(value); }
    }

    public class RDORecipient : RDOPropertyBag
    {
        internal RDORecipients Owner;
        internal RDORecipient() { }
        public string Name { get => S(); set => Set(value); }
        public string Address { get => S(); set => Set(value); }
        public string AddressType { get => S(); set => Set(value); }
        // rdoMailRecipientType value: olOriginator 0, olTo 1, olCC 2, olBCC 3.
        public int Type { get => Get(1); set => Set(value); }
        // 1-based position in its collection.
        public int Index => Owner == null ? 0 : Owner.list.IndexOf(this) + 1;
    }

    public class RDORecipients : IEnumerable
    {
        internal readonly List<RDORecipient> list = new List<RDORecipient>();
        internal RDORecipients() { }
        public int Count => list.Count;
        public RDORecipient this[object Index] => list[Convert.ToInt32(Index) - 1];
        public RDORecipient Add(object Name)
        {
            var r = New();
            r.Name = Convert.ToString(Name);
            if (r.Name.Contains("@")) r.Address = r.Name;
            return r;
        }
        public RDORecipient AddEx(string Name, string Address = null, string AddrType = null, object Type = null)
        {
            var r = New();
            r.Name = Name; r.Address = Address; r.AddressType = AddrType; r.Type = Type == null ? 1 : Convert.ToInt32(Type);
            return r;
        }
        internal RDORecipient New() { var r = new RDORecipient { Owner = this }; list.Add(r); return r; }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class RDOAttachment : RDOPropertyBag
    {
        internal RDOAttachment() { }
        public string FileName { get => S(); set => Set(value); }
        public string DisplayName { get => S(); set => Set(value); }
        // rdoAttachmentType value.
        public int Type { get => Get(1); set => Set(value); }
        public int Position { get => Get(0); set => Set(value); }
        internal byte[] Data { get => Get<byte[]>(null); set => Set(value); }
        public int Size => Data == null ? 0 : Data.Length;
        public void SaveAsFile(string Path) { File.WriteAllBytes(Path, Data ?? new byte[0]); }
    }

    public class RDOAttachments : IEnumerable
    {
        internal readonly List<RDOAttachment> list = new List<RDOAttachment>();
        internal RDOAttachments() { }
        public int Count => list.Count;
        public RDOAttachment this[object Index] => list[Convert.ToInt32(Index) - 1];

        // Source is a file path (its content is read into the item) or an RDOAttachment to copy.
        public RDOAttachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
        {
            var a = new RDOAttachment();
            var src = Source as RDOAttachment;
            if (src != null) foreach (var kv in src.Props) a.Props[kv.Key] = kv.Value;
            else
            {
                // Any Source that is not an RDOAttachment is read as a file path. An item passed
                // to be embedded, which Redemption accepts, therefore fails here as a missing
                // file.
                string p = Convert.ToString(Source);
                a.Data = File.ReadAllBytes(p);
                a.FileName = Path.GetFileName(p);
            }
            if (Type != null) a.Type = Convert.ToInt32(Type);
            if (Position != null) a.Position = Convert.ToInt32(Position);
            string dn = DisplayName as string;
            if (!string.IsNullOrEmpty(dn)) a.DisplayName = dn;
            else if (a.DisplayName == "") a.DisplayName = a.FileName;
            list.Add(a);
            return a;
        }
        internal void AddData(string name, byte[] data)
        {
            var a = New();
            a.FileName = name; a.DisplayName = name; a.Data = data; a.Position = list.Count;
        }
        internal RDOAttachment New() { var a = new RDOAttachment(); list.Add(a); return a; }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }
}
