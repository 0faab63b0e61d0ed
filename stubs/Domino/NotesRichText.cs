// Stand-in for Lotus Notes / Domino (the host program), not the real interop.
using System;
using System.Collections.Generic;
using System.Text;

namespace Domino
{
    /// <summary>Rich text element types; the stand-in knows only doclinks.</summary>
    public enum RT_ELEM
    {
        RTELEM_TYPE_DOCLINK = 5
    }

    public class NotesRichTextNavigator
    {
        readonly List<NotesRichTextDoclink> _links;
        int _pos = -1;

        internal NotesRichTextNavigator(List<NotesRichTextDoclink> links) { _links = links; }

        /// <summary>Moves to the first element of that type; false when there is none.</summary>
        public bool FindFirstElement(RT_ELEM type)
        {
            _pos = type == RT_ELEM.RTELEM_TYPE_DOCLINK && _links.Count > 0 ? 0 : -1;
            return _pos == 0;
        }

        /// <summary>The first element (a NotesRichTextDoclink), or null.</summary>
        public object GetFirstElement(RT_ELEM type) { return FindFirstElement(type) ? _links[0] : null; }

        /// <summary>The occurrence-th element after the current one, or null at the end.</summary>
        public object GetNextElement(RT_ELEM type, int occurrence = 1)
        {
            if (type != RT_ELEM.RTELEM_TYPE_DOCLINK || _pos < 0 || _pos + Math.Max(occurrence, 1) >= _links.Count) return null;
            _pos += Math.Max(occurrence, 1);
            return _links[_pos];
        }
    }

    public class NotesRichTextDoclink
    {
        static readonly string[] Keys = { "ServerHint", "DBReplicaID", "ViewUNID", "DocUNID", "HotSpotText", "DisplayComment" };
        readonly string[] _v = { "", "", "", "", "", "" };

        public string ServerHint { get { return _v[0]; } }
        public string DBReplicaID { get { return _v[1]; } }
        public string ViewUNID { get { return _v[2]; } }
        public string DocUNID { get { return _v[3]; } }
        public string HotSpotText { get { return _v[4]; } }
        public string DisplayComment { get { return _v[5]; } }

        /// <summary>"Key=value | Key=value ..." (values may hold "="; "\|" is a literal "|").</summary>
        internal static NotesRichTextDoclink Parse(string s)
        {
            var l = new NotesRichTextDoclink();
            foreach (string f in s.Replace("\\|", "\u0001").Split('|'))
            {
                int eq = f.IndexOf('=');
                if (eq < 0) { if (f.Trim().Length == 0) continue; throw new FormatException("doclink field without '=': " + f.Trim()); }
                int k = Array.FindIndex(Keys, x => x.Equals(f.Substring(0, eq).Trim(), StringComparison.OrdinalIgnoreCase));
                if (k < 0) throw new FormatException("unknown doclink field " + f.Substring(0, eq).Trim());
                l._v[k] = f.Substring(eq + 1).Trim().Replace('\u0001', '|');
            }
            return l;
        }

        internal string Format()
        {
            var sb = new StringBuilder();
            for (int i = 0; i < Keys.Length; i++)
                sb.Append(i > 0 ? " | " : "").Append(Keys[i]).Append('=').Append(_v[i].Replace("|", "\\|"));
            return sb.ToString();
        }
    }
}
