// Stand-in for Lotus Notes / Domino (the host program), not the real interop.
using System;
using System.Collections.Generic;
using System.IO;

namespace Domino
{
    public class NotesDocument
    {
        internal NotesDatabase Db;
        internal int Id;
        internal string Unid;
        internal bool Encrypted;
        internal readonly List<NotesItem> ItemList = new List<NotesItem>();

        /// <summary>Hexadecimal, as Notes prints it (e.g. "8FA").</summary>
        public string NoteID { get { return Id.ToString("X"); } }
        public DateTime Created { get; internal set; }
        public bool IsDeleted { get; internal set; }
        /// <summary>True while the document's Encrypted flag is set and it has a $Seal item.</summary>
        public bool IsEncrypted { get { return Encrypted && Find("$Seal") != null; } }

        /// <summary>Approximate size in bytes.</summary>
        public int Size
        {
            get
            {
                int n = 100;
                foreach (NotesItem it in ItemList)
                {
                    n += it.Name.Length + 8 + (it.Data != null ? it.Data.Length : 0);
                    foreach (object v in it.Vals) n += v is string ? ((string)v).Length : 8;
                }
                return n;
            }
        }

        /// <summary>An object[] of NotesItem, in file order ($FILE items once per attachment).</summary>
        public object Items { get { return ItemList.ToArray(); } }

        internal NotesItem Find(string name) { return ItemList.Find(it => string.Equals(it.Name, name, StringComparison.OrdinalIgnoreCase)); }

        /// <summary>Always an object[]: string, boxed DateTime or double values; {""} when the item
        /// is missing, empty, or sealed in a document that is still encrypted.</summary>
        public object GetItemValue(string name)
        {
            NotesItem it = Find(name);
            return it == null ? new object[] { "" } : it.Values;
        }

        /// <summary>Case-insensitive. "$Links" is also true when a rich text item holds doclinks.</summary>
        public bool HasItem(string name)
        {
            return Find(name) != null || string.Equals(name, "$Links", StringComparison.OrdinalIgnoreCase)
                && ItemList.Exists(it => it is NotesRichTextItem && ((NotesRichTextItem)it).Links.Count > 0);
        }

        /// <summary>The first item of that name (a NotesRichTextItem for rich text), or null.</summary>
        public NotesItem GetFirstItem(string name) { return Find(name); }

        /// <summary>Removes every item of that name.</summary>
        public void RemoveItem(string name)
        {
            ItemList.RemoveAll(it => string.Equals(it.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The attached file of that name, or null.</summary>
        public NotesEmbeddedObject GetAttachment(string name)
        {
            foreach (NotesItem it in ItemList)
                if (it.Type == "file" && string.Equals(((object[])it.Values)[0] as string, name, StringComparison.OrdinalIgnoreCase))
                    return new NotesEmbeddedObject { Name = (string)it.Vals[0], Data = it.Data ?? new byte[0] };
            return null;
        }

        /// <summary>Writes the whole database back to its file. A document whose $Seal item is gone
        /// is stored unencrypted from then on.</summary>
        public bool Save(bool force, bool makeResponse, bool markRead)
        {
            if (Find("$Seal") == null && Encrypted)
            {
                Encrypted = false;
                foreach (NotesItem it in ItemList) it.Sealed = false;
            }
            lock (Db) Db.Write();
            return true;
        }
    }

    public class NotesItem
    {
        internal NotesDocument Doc;
        internal string Type;       // text, number, date, richtext, file
        internal bool Sealed;       // marked "encrypted" in the file
        internal byte[] Data;       // file content for $FILE items
        internal readonly List<object> Vals = new List<object>();

        public string Name { get; internal set; }

        /// <summary>An object[] (see NotesDocument.GetItemValue).</summary>
        public object Values
        {
            get { return Vals.Count == 0 || (Sealed && Doc != null && Doc.IsEncrypted) ? new object[] { "" } : Vals.ToArray(); }
        }
    }

    public class NotesRichTextItem : NotesItem
    {
        internal readonly List<NotesRichTextDoclink> Links = new List<NotesRichTextDoclink>();

        public NotesRichTextNavigator CreateNavigator()
        {
            bool hidden = Sealed && Doc != null && Doc.IsEncrypted;
            return new NotesRichTextNavigator(hidden ? new List<NotesRichTextDoclink>() : Links);
        }
    }

    public class NotesEmbeddedObject
    {
        internal byte[] Data;
        public string Name { get; internal set; }

        /// <summary>Writes the attached file's content to path.</summary>
        public void ExtractFile(string path)
        {
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) path = NotesSession.LocalPath(path);
            File.WriteAllBytes(path, Data);
        }
    }
}
