// Stand-in for the native sync client: its IFolderSyncInfo and IFolderSyncInfoList, read from a
// plain tree file instead of the client's folder database.
using System;
using System.Collections.Generic;
using System.IO;
using TALRAREL;

namespace NativeHost
{
    /// <summary>
    /// One folder of a tree file line: "  Name 300000 synced shared". Two spaces of indent a level,
    /// then the folder's own byte count and its flags. Lines starting with # are comments.
    /// </summary>
    public class FolderSyncInfo : IFolderSyncInfo
    {
        readonly List<FolderSyncInfo> m_children = new List<FolderSyncInfo>();
        readonly HashSet<string> m_flags;
        readonly string m_name;
        readonly string m_path;
        readonly int m_bytes;
        readonly bool m_initiallySynced;
        bool m_synced;

        public FolderSyncInfo(string name, string path, int bytes, HashSet<string> flags)
        {
            m_name = name;
            m_path = path;
            m_bytes = bytes;
            m_flags = flags;
            m_synced = m_initiallySynced = flags.Contains("synced");
        }

        /// <summary>
        /// Reads a tree file and returns its top-level folders.
        /// </summary>
        public static List<FolderSyncInfo> Load(string file)
        {
            List<FolderSyncInfo> roots = new List<FolderSyncInfo>();
            List<FolderSyncInfo> open = new List<FolderSyncInfo>();
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                int level = (line.Length - line.TrimStart(' ').Length) / 2;
                if (level > open.Count)
                {
                    throw new FormatException("Indented too deep: " + line);
                }
                List<string> words = new List<string>(line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                // The name may hold spaces and digits: the byte count is the last number.
                int sizeAt = words.FindLastIndex(w => { int n; return int.TryParse(w, out n); });
                if (sizeAt < 0)
                {
                    throw new FormatException("No byte count: " + line);
                }
                string name = string.Join(" ", words.GetRange(0, sizeAt));
                string path = level == 0 ? name : Path.Combine(open[level - 1].m_path, name);
                FolderSyncInfo folder = new FolderSyncInfo(name, path, int.Parse(words[sizeAt]),
                    new HashSet<string>(words.GetRange(sizeAt + 1, words.Count - sizeAt - 1)));
                (level == 0 ? roots : open[level - 1].m_children).Add(folder);
                open.RemoveRange(level, open.Count - level);
                open.Add(folder);
            }
            return roots;
        }

        /// <summary>
        /// Prints this folder and its descendants with their final sync state.
        /// </summary>
        public void Print(TextWriter output)
        {
            output.WriteLine("{0}: {1}{2}", m_path, m_synced ? "synced" : "not synced", SyncStatusChanged() ? " (changed)" : "");
            foreach (FolderSyncInfo child in m_children)
            {
                child.Print(output);
            }
        }

        public int BytesThisFolder() { return m_bytes; }

        public int BytesThisAndChildFolders()
        {
            int total = m_bytes;
            foreach (FolderSyncInfo child in m_children)
            {
                total += child.BytesThisAndChildFolders();
            }
            return total;
        }

        public bool IsSynced() { return m_synced; }
        public bool SyncStatusChanged() { return m_synced != m_initiallySynced; }
        public void SetIsSynced(bool isSynced) { m_synced = isSynced; }
        public string FolderName() { return m_name; }
        public string LocalPath() { return m_path; }
        public bool IsShared() { return m_flags.Contains("shared"); }
        public bool IsReadOnly() { return m_flags.Contains("readonly"); }
        public bool IsLocal() { return m_flags.Contains("local"); }
        public bool HasLocalFileContent() { return m_flags.Contains("localfiles"); }
        public bool HasLocalChildFolders() { return m_flags.Contains("localchildren"); }
        public int ChildFolderCount() { return m_children.Count; }
        public IFolderSyncInfo ChildFolder(int index) { return m_children[index]; }
    }

    public class FolderSyncInfoList : IFolderSyncInfoList
    {
        readonly List<FolderSyncInfo> m_folders;

        public FolderSyncInfoList(List<FolderSyncInfo> folders) { m_folders = folders; }
        public int Count() { return m_folders.Count; }
        public IFolderSyncInfo At(int index) { return m_folders[index]; }
    }
}
