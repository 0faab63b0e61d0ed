// Stand-in for Lotus Notes / Domino (the host program), not the real interop.
// Databases are plain text files (see README.md); servers are folders under DOMINO_DATA_DIR.
using System;
using System.IO;

namespace Domino
{
    public class NotesSession
    {
        string _pwd;

        /// <summary>Starts the session. Nothing checks a licence or an ID file; the password is
        /// kept and compared with a server's "password" file when a database on it is opened.</summary>
        public void Initialize(string pwd) { _pwd = pwd ?? ""; }

        /// <summary>server "" or null: path is a local file (or "server!!path").
        /// Otherwise path is inside the server's folder. create: a missing file gives an empty
        /// database (written on the first Save) instead of an exception.</summary>
        public NotesDatabase GetDatabase(string server, string path, bool create = true)
        {
            if (string.IsNullOrEmpty(path)) throw new Exception("Domino stand-in: no database path was given");
            int bang = path.IndexOf("!!", StringComparison.Ordinal);
            if (string.IsNullOrEmpty(server) && bang >= 0) { server = path.Substring(0, bang); path = path.Substring(bang + 2); }
            string file;
            if (string.IsNullOrEmpty(server))
                file = LocalPath(path);
            else
            {
                string dir = ServerDir(server);
                string pwFile = Path.Combine(dir, "password");
                if (File.Exists(pwFile) && File.ReadAllText(pwFile).TrimEnd('\r', '\n') != (_pwd ?? ""))
                    throw new Exception("Domino stand-in: the password is not the one in " + pwFile);
                char s = Path.DirectorySeparatorChar;
                file = Path.Combine(dir, path.Replace('\\', s).Replace('/', s).TrimStart(s));
            }
            if (!File.Exists(file) && !create)
                throw new Exception("Domino stand-in: there is no database " + file);
            return new NotesDatabase(file);
        }

        internal static string LocalPath(string p)
        {
            return Path.DirectorySeparatorChar == '/' && p.IndexOf('\\') >= 0 && !File.Exists(p) ? p.Replace('\\', '/') : p;
        }

        static string ServerDir(string server)
        {
            string data = Environment.GetEnvironmentVariable("DOMINO_DATA_DIR");
            if (string.IsNullOrEmpty(data))
                data = Path.Combine(Path.GetDirectoryName(typeof(NotesSession).Assembly.Location), "DominoData");
            data = LocalPath(data);
            string cn = server.StartsWith("CN=", StringComparison.OrdinalIgnoreCase) ? server.Substring(3) : server;
            if (cn.IndexOf('/') >= 0) cn = cn.Substring(0, cn.IndexOf('/'));
            string flat = server.Replace('/', '_').Replace('\\', '_');
            if (Directory.Exists(data))
                foreach (string d in Directory.GetDirectories(data))
                {
                    string n = Path.GetFileName(d);
                    if (n.Equals(server, StringComparison.OrdinalIgnoreCase) || n.Equals(flat, StringComparison.OrdinalIgnoreCase)
                        || n.Equals(cn, StringComparison.OrdinalIgnoreCase))
                        return d;
                }
            throw new Exception("Domino stand-in: no folder for the server " + server + " in " + data);
        }
    }

    /// <summary>The class the program creates by name after Assembly.LoadFrom.</summary>
    public class NotesSessionClass : NotesSession { }
}
