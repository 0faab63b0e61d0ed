// Stand-in for Lotus Notes / Domino (the host program), not the real interop.
// A database is a UTF-8 text file; the format is described in README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Domino
{
    public class NotesDatabase
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly string _file;
        internal readonly List<NotesDocument> Docs = new List<NotesDocument>();
        readonly Dictionary<int, NotesDocument> _byId = new Dictionary<int, NotesDocument>();
        readonly List<NotesView> _views = new List<NotesView>();

        /// <summary>
        /// Unlike Notes, which opens an NSF, this stub reads a text file, and a missing file gives
        /// an empty database.
        /// </summary>
        internal NotesDatabase(string file)
        {
            _file = file;
            if (File.Exists(file)) Parse(File.ReadAllLines(file, Encoding.UTF8));
        }

        /// <summary>The view or folder of that name (case-insensitive), or null.</summary>
        public NotesView GetView(string name) { return _views.Find(v => string.Equals(v.Name, name, StringComparison.OrdinalIgnoreCase)); }

        /// <summary>noteId: hexadecimal, as NoteID prints it.</summary>
        public NotesDocument GetDocumentByID(string noteId)
        {
            int id; NotesDocument d;
            if (noteId != null && int.TryParse(noteId.Trim(), NumberStyles.HexNumber, Inv, out id) && _byId.TryGetValue(id, out d))
                return d;
            throw new Exception("Domino stand-in: no document has the NoteID " + noteId + " in " + _file);
        }

        /// <summary>An object[] of NotesView, views and folders in file order.</summary>
        public object Views { get { return _views.ToArray(); } }

        internal NotesDocument Doc(int id) { NotesDocument d; return _byId.TryGetValue(id, out d) ? d : null; }

        void Parse(string[] lines)
        {
            NotesDocument doc = null; NotesView view = null; NotesItem item = null; MemoryStream data = null;
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n], t = line.Trim();
                try
                {
                    if (t.Length == 0 || t[0] == '#') continue;
                    if (t[0] == '[' && t.EndsWith("]"))
                    {
                        Flush(item, data); item = null; data = null; doc = null; view = null;
                        string body = t.Substring(1, t.Length - 2).Trim();
                        int sp = body.IndexOf(' ');
                        // A section header is "[kind rest]". For a view or folder, rest is its
                        // name; for a doc, it is a list of attributes.
                        string kind = (sp < 0 ? body : body.Substring(0, sp)).ToLowerInvariant(), rest = sp < 0 ? "" : body.Substring(sp + 1).Trim();
                        if (kind == "view" || kind == "folder")
                            _views.Add(view = new NotesView { Db = this, Name = rest, IsFolder = kind == "folder" });
                        else if (kind == "doc")
                            doc = NewDoc(rest);
                        else throw new FormatException("unknown section [" + kind + "]");
                    }
                    else if (view != null)
                    {
                        foreach (string id in t.Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                            view.Ids.Add(int.Parse(id, NumberStyles.HexNumber, Inv));
                    }
                    else if (doc == null) throw new FormatException("line outside a [doc] or [view] section");
                    else if (t[0] == '>' || t[0] == '=' || t[0] == '@')
                    {
                        if (item == null) throw new FormatException("continuation line without an item");
                        string s = t.Substring(1); if (t[0] == '>') { s = line.TrimStart().Substring(1); if (s.StartsWith(" ")) s = s.Substring(1); }
                        if (item.Type == "file" && t[0] != '@')
                        {
                            byte[] b = t[0] == '=' ? Convert.FromBase64String(s.Trim()) : Encoding.UTF8.GetBytes(s + "\n");
                            data.Write(b, 0, b.Length);
                        }
                        else if (t[0] == '@' && item is NotesRichTextItem && s.StartsWith("link", StringComparison.OrdinalIgnoreCase))
                            ((NotesRichTextItem)item).Links.Add(NotesRichTextDoclink.Parse(s.Substring(4)));
                        else if (t[0] == '>')
                        {
                            if (item.Vals.Count == 0) item.Vals.Add(s);
                            else item.Vals[item.Vals.Count - 1] += Environment.NewLine + s;
                        }
                        else throw new FormatException("'" + t[0] + "' line in a " + item.Type + " item");
                    }
                    else
                    {
                        Flush(item, data); data = null;
                        item = ParseItem(t, doc);
                        if (item.Type == "file") data = new MemoryStream();
                        doc.ItemList.Add(item);
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("Domino stand-in: " + _file + " cannot be read, line " + (n + 1) + ": " + e.Message, e);
                }
            }
            Flush(item, data);
            // View entries whose NoteID names no document are dropped, so views list only
            // documents that exist.
            foreach (NotesView v in _views) v.Ids.RemoveAll(id => !_byId.ContainsKey(id));
        }

        static void Flush(NotesItem item, MemoryStream data) { if (item != null && data != null) item.Data = data.ToArray(); }

        NotesDocument NewDoc(string attrs)
        {
            // When there is no Created attribute, the creation date is the file's last write time,
            // not a date stored for each document as in Notes.
            var d = new NotesDocument { Db = this, Created = File.GetLastWriteTime(_file) };
            bool hasId = false;
            foreach (string a in attrs.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = a.IndexOf('=');
                string k = eq < 0 ? a : a.Substring(0, eq), v = eq < 0 ? "1" : a.Substring(eq + 1);
                bool flag = v == "1" || v.Equals("true", StringComparison.OrdinalIgnoreCase);
                switch (k.ToLowerInvariant())
                {
                    case "noteid": d.Id = int.Parse(v, NumberStyles.HexNumber, Inv); hasId = true; break;
                    case "unid": d.Unid = v; break;
                    case "created": d.Created = DateTime.Parse(v, Inv); break;
                    case "encrypted": d.Encrypted = flag; break;
                    case "deleted": d.IsDeleted = flag; break;
                    default: throw new FormatException("unknown attribute " + k);
                }
            }
            if (!hasId) throw new FormatException("[doc] without NoteID");
            if (_byId.ContainsKey(d.Id)) throw new FormatException("NoteID " + d.NoteID + " used twice");
            // A missing UNID attribute gives the NoteID as 32 hex digits, e.g. 8FA becomes
            // 000…08FA.
            if (d.Unid == null) d.Unid = d.Id.ToString("X32");
            _byId[d.Id] = d; Docs.Add(d);
            return d;
        }

        static NotesItem ParseItem(string t, NotesDocument doc)
        {
            int c1 = t.IndexOf(':');
            if (c1 <= 0) throw new FormatException("expected 'Name: type: value'");
            int c2 = t.IndexOf(':', c1 + 1);
            string[] spec = (c2 < 0 ? t.Substring(c1 + 1) : t.Substring(c1 + 1, c2 - c1 - 1)).Trim().ToLowerInvariant()
                .Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            string value = c2 < 0 ? "" : t.Substring(c2 + 1).Trim(), type = spec.Length > 0 ? spec[0] : "";
            NotesItem it = type == "richtext" ? new NotesRichTextItem() : new NotesItem();
            it.Doc = doc; it.Name = type == "file" ? "$FILE" : t.Substring(0, c1).Trim(); it.Type = type;
            it.Sealed = Array.IndexOf(spec, "encrypted") > 0;
            switch (type)
            {
                case "richtext": case "file": if (value.Length > 0 || type == "file") it.Vals.Add(value); break;
                case "text": case "number": case "date":
                    if (value.Length > 0) foreach (string v in SplitValues(value))
                        it.Vals.Add(type == "text" ? v : type == "number" ? (object)double.Parse(v, Inv) : DateTime.Parse(v, Inv));
                    break;
                default: throw new FormatException("unknown item type '" + type + "'");
            }
            return it;
        }

        static List<string> SplitValues(string s)
        {
            var r = new List<string>(); var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length && s[i + 1] == '|') { sb.Append('|'); i++; }
                else if (s[i] == '|') { r.Add(sb.ToString().Trim()); sb.Clear(); }
                else sb.Append(s[i]);
            }
            r.Add(sb.ToString().Trim());
            return r;
        }

        /// <summary>Writes the whole database back to its file (a temporary file, then a replace).</summary>
        internal void Write()
        {
            var sb = new StringBuilder("# Notes database (Domino stand-in text format, see README.md)\n");
            foreach (NotesDocument d in Docs)
            {
                sb.Append("[doc NoteID=").Append(d.NoteID).Append(" UNID=").Append(d.Unid)
                  .Append(" Created=").Append(d.Created.ToString("yyyy-MM-ddTHH:mm:ss", Inv))
                  .Append(d.Encrypted ? " Encrypted=1" : "").Append(d.IsDeleted ? " Deleted=1" : "").Append("]\n");
                foreach (NotesItem it in d.ItemList)
                {
                    var vals = new List<string>();
                    foreach (object v in it.Vals)
                        vals.Add(v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", Inv) : v is double ? ((double)v).ToString("R", Inv)
                            : it.Type == "text" ? v.ToString().Replace("|", "\\|") : v.ToString());
                    string[] lines = string.Join(" | ", vals).Replace("\r\n", "\n").Split('\n');
                    sb.Append(it.Name).Append(": ").Append(it.Type).Append(it.Sealed ? " encrypted" : "").Append(": ").Append(lines[0]).Append('\n');
                    for (int i = 1; i < lines.Length; i++) sb.Append("> ").Append(lines[i]).Append('\n');
                    if (it is NotesRichTextItem) foreach (NotesRichTextDoclink l in ((NotesRichTextItem)it).Links) sb.Append("@link ").Append(l.Format()).Append('\n');
                    string b = it.Data == null ? "" : Convert.ToBase64String(it.Data);
                    for (int i = 0; i < b.Length; i += 76) sb.Append("= ").Append(b.Substring(i, Math.Min(76, b.Length - i))).Append('\n');
                }
            }
            foreach (NotesView v in _views)
            {
                sb.Append(v.IsFolder ? "[folder " : "[view ").Append(v.Name).Append("]\n");
                for (int i = 0; i < v.Ids.Count; i += 10)
                    sb.Append(string.Join(" ", v.Ids.GetRange(i, Math.Min(10, v.Ids.Count - i)).ConvertAll(x => x.ToString("X")))).Append('\n');
            }
            string tmp = _file + "." + Guid.NewGuid().ToString("N") + ".tmp";
            File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
            if (File.Exists(_file)) File.Replace(tmp, _file, null); else File.Move(tmp, _file);
        }
    }

    public class NotesView
    {
        internal NotesDatabase Db;
        internal readonly List<int> Ids = new List<int>();
        /// <summary>Folder names nest with "\", e.g. "Projects\2019".</summary>
        public string Name { get; internal set; }
        public bool IsFolder { get; internal set; }
        /// <summary>
        /// Unlike the Notes NotesViewEntryCollection, this one offers only Count.
        /// </summary>
        public NotesViewEntryCollection AllEntries { get { return new NotesViewEntryCollection { Count = Ids.Count }; } }

        public NotesDocument GetFirstDocument() { return Ids.Count > 0 ? Db.Doc(Ids[0]) : null; }

        /// <summary>The document after doc in this view, or null at the end.</summary>
        public NotesDocument GetNextDocument(NotesDocument doc)
        {
            // The position comes from IndexOf on the IDs, so a document that is not in this view
            // gives null.
            int i = doc == null ? -1 : Ids.IndexOf(doc.Id);
            return i >= 0 && i + 1 < Ids.Count ? Db.Doc(Ids[i + 1]) : null;
        }
    }

    public class NotesViewEntryCollection
    {
        public int Count { get; internal set; }
    }
}
