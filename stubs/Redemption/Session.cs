// Replacement for the Redemption MAPI library, keeping stores (PST files, Exchange mailboxes) as text files
// (format: README.md). This file: session, stores, folders, item collections, the store file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Redemption
{
    public class RDOSession
    {
        readonly List<RDOStore> stores = new List<RDOStore>();

        public bool LoggedOn { get; private set; }
        // The stores this session opened: PST stores, mailboxes and "Public Folders".
        public RDOStores Stores => new RDOStores(stores);

        // Opens the text store at Path, or creates it with Outlook's default folders.
        public RDOPstStore LogonPstStore(string Path, object Format = null, object DisplayName = null, object Password = null, object Encryption = null)
        {
            var s = new RDOPstStore();
            string name = DisplayName as string;
            if (Format != null) s.Props["Format"] = Convert.ToInt32(Format);
            // Password and Encryption are ignored and Format is only stored, whereas Redemption
            // uses them when it creates the PST file. In this stub the store at Path is a text
            // file whatever they say.
            s.Open(System.IO.Path.GetFullPath(Path), string.IsNullOrEmpty(name) ? System.IO.Path.GetFileNameWithoutExtension(Path) : name, "PST", true);
            return Add(s);
        }

        // Default profile: only the "Public Folders" store; mailboxes come from GetSharedMailbox.
        public void Logon()
        {
            LoggedOn = true;
            if (!stores.Exists(s => s.Kind == "Public")) Add(OpenMailbox(null, null));
        }

        public void LogonExchangeMailbox(string User, string ServerName)
        {
            // ServerName is only recorded as a property and no server is contacted, unlike
            // Redemption, which logs on to the Exchange server.
            Add(OpenMailbox(User, ServerName));
            Logon();
        }

        // Returns the RDOStore of the mailbox whose legacyExchangeDN (or alias) is Name.
        public object GetSharedMailbox(object Name)
        {
            if (!LoggedOn) throw new InvalidOperationException("The session is not logged on.");
            // Any name gets a mailbox, because a missing mailbox file is created with the default
            // folders. Redemption fails for a name that does not resolve to a mailbox.
            return Add(OpenMailbox(Convert.ToString(Name), null));
        }

        // Writes every changed store of the session and closes them.
        public void Logoff()
        {
            Exception first = null;
            foreach (var s in stores)
            {
                try { s.Close(); } catch (Exception e) { if (first == null) first = e; }
            }
            stores.Clear();
            LoggedOn = false;
            if (first != null) throw first;
        }

        T Add<T>(T s) where T : RDOStore { stores.Add(s); LoggedOn = true; return s; }

        // EXCHANGE_MAILBOX_DIR, or the folder "ExchangeMailboxes" beside this dll.
        internal static string MailboxDir
        {
            get
            {
                string d = Environment.GetEnvironmentVariable("EXCHANGE_MAILBOX_DIR");
                if (string.IsNullOrEmpty(d)) d = Path.Combine(Path.GetDirectoryName(typeof(RDOSession).Assembly.Location), "ExchangeMailboxes");
                Directory.CreateDirectory(d);
                return d;
            }
        }

        static RDOStore OpenMailbox(string dn, string server)
        {
            var s = new RDOStore();
            if (dn == null) { s.Open(Path.Combine(MailboxDir, "Public Folders.pub"), "Public Folders", "Public", false); return s; }
            string alias = dn.Trim();
            foreach (string part in dn.Split('/'))
                if (part.Trim().StartsWith("cn=", StringComparison.OrdinalIgnoreCase)) alias = part.Trim().Substring(3);
            alias = Regex.Replace(alias, "[\\\\/:*?\"<>|\\x00-\\x1f]", "_");
            if (alias == "") throw new ArgumentException("No mailbox alias in \"" + dn + "\".");
            s.Props["LegacyExchangeDN"] = dn;
            if (!string.IsNullOrEmpty(server)) s.Props["Server"] = server;
            s.Open(Path.Combine(MailboxDir, alias + ".mbx"), "Mailbox - " + alias, "Mailbox", true);
            return s;
        }
    }

    public class RDOSessionClass : RDOSession { }

    public class RDOStores : IEnumerable
    {
        readonly List<RDOStore> list;
        internal RDOStores(List<RDOStore> l) { list = new List<RDOStore>(l); }
        public int Count => list.Count;
        public RDOStore this[int Index] => list[Index - 1];
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class RDOStore : RDOPropertyBag
    {
        static readonly List<RDOStore> open = new List<RDOStore>();
        internal string FilePath;
        internal bool Dirty;
        internal RDOFolder2 Root;

        static RDOStore()
        {
            // Stores never logged off (or saved) are written when the process ends.
            AppDomain.CurrentDomain.ProcessExit += (o, e) =>
            {
                RDOStore[] all;
                lock (open) all = open.ToArray();
                foreach (var s in all) try { if (s.Dirty) s.Write(); } catch { }
            };
        }
        internal RDOStore() { }

        public string Name { get => S(); set { Set(value); Dirty = true; } }
        internal string Kind => S();
        public RDOFolder IPMRootFolder => Root;

        // The folder that Outlook's default folder number names, or null.
        public RDOFolder GetDefaultFolder(rdoDefaultFolders FolderType)
        {
            return Find(Root, (int)FolderType);
        }
        static RDOFolder Find(RDOFolder f, int id)
        {
            if (f.DefaultFolder == id) return f;
            foreach (var c in f.Folders.list) { var r = Find(c, id); if (r != null) return r; }
            return null;
        }

        internal void Open(string path, string name, string kind, bool defaults)
        {
            FilePath = path;
            Root = new RDOFolder2 { Store = this, Name = kind == "PST" ? "Top of Personal Folders" : kind == "Public" ? "All Public Folders" : "Top of Information Store" };
            if (File.Exists(path))
            {
                using (var r = new StreamReader(path, Encoding.UTF8))
                {
                    if (r.ReadLine() != StoreFile.StoreMarker) throw new InvalidDataException(path + " is not a text store file.");
                    StoreFile.Read(r, this, null);
                }
            }
            else
            {
                Props["Name"] = name;
                Props["Kind"] = kind;
                if (defaults)
                {
                    string[] names = { "Inbox", "Sent Items", "Drafts", "Deleted Items", "Junk E-mail", "Calendar", "Contacts", "Tasks", "Journal", "Notes", "Outbox" };
                    int[] ids = { 6, 5, 16, 3, 23, 9, 10, 13, 11, 12, 4 };
                    for (int i = 0; i < names.Length; i++) Root.Folders.Add(names[i], ids[i]).Props["DefaultFolder"] = ids[i];
                    Write();
                }
            }
            lock (open) open.Add(this);
        }

        internal void Close()
        {
            lock (open) open.Remove(this);
            if (Dirty) Write();
        }

        // Writes the whole store to a temporary file, then puts it in place.
        internal void Write()
        {
            lock (this)
            {
                string tmp = FilePath + ".tmp";
                using (var w = new StreamWriter(tmp, false, new UTF8Encoding(false))) StoreFile.Write(w, this);
                if (File.Exists(FilePath)) File.Delete(FilePath);
                File.Move(tmp, FilePath);
                Dirty = false;
            }
        }
    }

    public class RDOPstStore : RDOStore
    {
        internal RDOPstStore() { }
        public void Save() { Write(); }
        /// <summary>
        /// The body is empty here, while Redemption's ValidateIPMTree makes sure the store's
        /// default folders exist.
        /// </summary>
        public void ValidateIPMTree() { }
    }

    public class RDOFolder : RDOPropertyBag
    {
        internal RDOStore Store;
        internal RDOFolder ParentFolder;
        internal RDOFolder() { Items = new RDOItems(this); Folders = new RDOFolders(this); }
        public string Name { get; set; }
        // Outlook's OlItemType of the items the folder holds (0 mail, 1 appointment, 2 contact, 3 task, 4 journal, 5 note).
        public int DefaultItemType => Get(0);
        internal int DefaultFolder => Get(0);
        public RDOItems Items { get; }
        public RDOFolders Folders { get; }
    }

    public class RDOFolder2 : RDOFolder
    {
        internal RDOFolder2() { }
        // "\\Store\A\B", with "/" in a name written %2F and "\" written %5C.
        public string FolderPath
        {
            get
            {
                string p = "";
                for (RDOFolder f = this; f.ParentFolder != null; f = f.ParentFolder) p = "\\" + f.Name.Replace("\\", "%5C").Replace("/", "%2F") + p;
                return "\\\\" + Store.Name + p;
            }
        }
    }

    public class RDOFolders : IEnumerable
    {
        internal readonly List<RDOFolder> list = new List<RDOFolder>();
        readonly RDOFolder owner;
        internal RDOFolders(RDOFolder o) { owner = o; }
        public int Count => list.Count;
        // 1-based number, or a folder name (null when absent).
        public RDOFolder this[object Index] => get__Item(Index);
        public RDOFolder get__Item(object Index)
        {
            if (Index is string) return list.Find(f => string.Equals(f.Name, (string)Index, StringComparison.OrdinalIgnoreCase));
            int i = Convert.ToInt32(Index);
            if (i < 1 || i > list.Count) throw new IndexOutOfRangeException("Folder index " + i + " is out of 1.." + list.Count + ".");
            return list[i - 1];
        }

        // FolderType is an Outlook default folder number (olFolderCalendar 9 ...) giving the item type; default: the parent's.
        public RDOFolder Add(string Name, object FolderType = null)
        {
            if (string.IsNullOrEmpty(Name)) throw new ArgumentException("A folder needs a name.");
            if (get__Item(Name) != null) throw new InvalidOperationException("A folder named \"" + Name + "\" already exists in \"" + owner.Name + "\".");
            int type = owner.DefaultItemType;
            if (FolderType != null)
            {
                switch (Convert.ToInt32(FolderType))
                {
                    case 9: type = 1; break;
                    case 10: type = 2; break;
                    case 11: type = 4; break;
                    case 12: type = 5; break;
                    case 13: type = 3; break;
                    default: type = 0; break;
                }
            }
            var f = New(Name);
            f.Props["DefaultItemType"] = type;
            owner.Store.Dirty = true;
            return f;
        }
        internal RDOFolder New(string name)
        {
            var f = new RDOFolder2 { Name = name, Store = owner.Store, ParentFolder = owner };
            list.Add(f);
            return f;
        }
        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    public class RDOItems : IEnumerable
    {
        internal readonly List<RDOMail> list = new List<RDOMail>();
        readonly RDOFolder folder;
        internal RDOItems(RDOFolder f) { folder = f; }
        public int Count => list.Count;
        public RDOMail this[object Index] => list[Convert.ToInt32(Index) - 1];

        // Type: an OlItemType number (default: the folder's DefaultItemType) or a message class such as "IPM.DistList". The item joins the folder on Save().
        public RDOMail Add(object Type = null)
        {
            string cls = Type as string;
            if (cls == null)
            {
                int t = Type == null || Type is System.Reflection.Missing ? folder.DefaultItemType : Convert.ToInt32(Type);
                if (t < 0 || t >= RDOMail.Classes.Length) throw new ArgumentException("Unknown item type " + t + ".");
                cls = RDOMail.Classes[t];
            }
            var m = RDOMail.Create(cls);
            m.Parent = folder;
            return m;
        }

        // Supports "[Property] = 'value'" (case-insensitive); the first match or null.
        public RDOMail Find(string Filter)
        {
            var m = Regex.Match(Filter ?? "", "^\\s*\\[([^\\]]+)\\]\\s*=\\s*'((?:[^']|'')*)'\\s*$");
            if (!m.Success) throw new ArgumentException("Unsupported filter: " + Filter);
            string prop = m.Groups[1].Value, val = m.Groups[2].Value.Replace("''", "'");
            foreach (var item in list)
            {
                var pi = item.GetType().GetProperty(prop);
                object v = pi != null && pi.GetIndexParameters().Length == 0 ? pi.GetValue(item, null) : item.get_Fields(prop);
                if (v != null && string.Equals(Convert.ToString(v, CultureInfo.InvariantCulture), val, StringComparison.OrdinalIgnoreCase)) return item;
            }
            return null;
        }
        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    // Reads and writes the text store format described in README.md.
    static class StoreFile
    {
        internal const string Marker = "# Redemption replacement";
        internal const string StoreMarker = Marker + " store, text format 1 (see README.md)";
        internal const string ItemMarker = Marker + " item, text format 1 (see README.md)";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly Regex Tagged = new Regex("^(.*) \\((int|long|bool|double|date|base64)\\)$");

        internal static void Write(TextWriter w, RDOStore s)
        {
            w.WriteLine(StoreMarker);
            w.WriteLine("[store]");
            WriteProps(w, s);
            foreach (var f in s.Root.Folders.list) WriteFolder(w, f, "");
        }

        static void WriteFolder(TextWriter w, RDOFolder f, string parent)
        {
            string path = parent + "\\" + f.Name.Replace("%", "%25").Replace("\\", "%5C").Replace("\n", "%0A").Replace("\r", "%0D");
            w.WriteLine("[folder " + path + "]");
            WriteProps(w, f);
            foreach (var m in f.Items.list) WriteItem(w, m);
            foreach (var c in f.Folders.list) WriteFolder(w, c, path);
        }

        internal static void WriteItem(TextWriter w, RDOMail m)
        {
            w.WriteLine("[item " + m.MessageClass + "]");
            WriteProps(w, m);
            var a = m as RDOAppointmentItem;
            if (a != null && a.Pattern != null) { w.WriteLine("[recurrence]"); WriteProps(w, a.Pattern); }
            foreach (RDORecipient r in m.Recipients) { w.WriteLine("[recipient]"); WriteProps(w, r); }
            foreach (RDOAttachment t in m.Attachments) { w.WriteLine("[attachment]"); WriteProps(w, t); }
            var d = m as RDODistListItem;
            if (d != null) foreach (RDORecipient r in d.Members) { w.WriteLine("[member]"); WriteProps(w, r); }
        }

        static void WriteProps(TextWriter w, RDOPropertyBag b)
        {
            foreach (var kv in b.Props)
            {
                if (kv.Key == "MessageClass" && b is RDOMail) continue;
                string tag, text;
                switch (kv.Value)
                {
                    case int i: tag = "int"; text = i.ToString(Inv); break;
                    case long l: tag = "long"; text = l.ToString(Inv); break;
                    case bool x: tag = "bool"; text = x ? "true" : "false"; break;
                    case double d: tag = "double"; text = d.ToString("R", Inv); break;
                    case DateTime t: tag = "date"; text = t.ToString("o", Inv); break;
                    case byte[] a: tag = "base64"; text = Convert.ToBase64String(a); break;
                    default: tag = null; text = Convert.ToString(kv.Value, Inv); break;
                }
                w.WriteLine(Esc(kv.Key, true) + (tag == null ? "" : " (" + tag + ")") + ": " + Esc(text, false));
            }
        }

        static string Esc(string s, bool key)
        {
            var sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                if (c == '\n') sb.Append("\\n");
                else if (c == '\r') sb.Append("\\r");
                else if (c == '\\' || key && (c == ':' || c == '(' || c == '[' || c == '#')) sb.Append('\\').Append(c);
                else sb.Append(c);
            }
            return sb.ToString();
        }

        static string Unesc(string s)
        {
            if (s.IndexOf('\\') < 0) return s;
            var sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length) { c = s[++i]; if (c == 'n') c = '\n'; else if (c == 'r') c = '\r'; }
                sb.Append(c);
            }
            return sb.ToString();
        }

        // Reads a store (store != null) or one item into target.
        internal static void Read(TextReader r, RDOStore store, RDOMail target)
        {
            RDOPropertyBag bag = null;
            RDOFolder folder = null;
            RDOMail item = target;
            string line;
            int n = 1;
            while ((line = r.ReadLine()) != null)
            {
                n++;
                if (line.Length == 0 || line[0] == '#') continue;
                if (line[0] == '[' && line.EndsWith("]"))
                {
                    string h = line.Substring(1, line.Length - 2), arg = "";
                    int sp = h.IndexOf(' ');
                    if (sp > 0) { arg = h.Substring(sp + 1); h = h.Substring(0, sp); }
                    if (h == "store" && store != null) bag = store;
                    else if (h == "folder" && store != null) bag = folder = Resolve(store.Root, arg);
                    else if (h == "item" && target == null && folder != null)
                    {
                        bag = item = RDOMail.Create(arg);
                        item.Parent = folder; item.InFolder = true; folder.Items.list.Add(item);
                    }
                    else if (h == "item") bag = item;
                    else if (h == "recipient" && item != null) bag = item.Recipients.New();
                    else if (h == "attachment" && item != null) bag = item.Attachments.New();
                    else if (h == "recurrence" && item is RDOAppointmentItem) bag = ((RDOAppointmentItem)item).GetRecurrencePattern();
                    else if (h == "member" && item is RDODistListItem) bag = ((RDODistListItem)item).Members.New();
                    else throw new InvalidDataException("Line " + n + ": unexpected section " + line);
                    continue;
                }
                int colon = -1;
                for (int i = 0; i < line.Length; i++) { if (line[i] == '\\') i++; else if (line[i] == ':') { colon = i; break; } }
                if (colon < 0 || bag == null) throw new InvalidDataException("Line " + n + ": not a \"Name: value\" line inside a section.");
                string key = line.Substring(0, colon), text = line.Substring(colon + 1);
                if (text.StartsWith(" ")) text = text.Substring(1);
                text = Unesc(text);
                object v = text;
                var m = Tagged.Match(key);
                if (m.Success)
                {
                    key = m.Groups[1].Value;
                    switch (m.Groups[2].Value)
                    {
                        case "int": v = int.Parse(text, Inv); break;
                        case "long": v = long.Parse(text, Inv); break;
                        case "bool": v = bool.Parse(text); break;
                        case "double": v = double.Parse(text, Inv); break;
                        case "date": v = DateTime.Parse(text, Inv, DateTimeStyles.RoundtripKind); break;
                        default: v = Convert.FromBase64String(text); break;
                    }
                }
                bag.Props[Unesc(key)] = v;
            }
        }

        static RDOFolder Resolve(RDOFolder root, string path)
        {
            RDOFolder f = root;
            foreach (string seg in path.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string name = Uri.UnescapeDataString(seg);
                f = f.Folders.list.Find(c => c.Name == name) ?? f.Folders.New(name);
            }
            return f;
        }
    }
}
