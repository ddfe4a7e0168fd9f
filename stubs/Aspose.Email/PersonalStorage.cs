// Stand-in for the Aspose.Email library (namespace Aspose.Email.Storage.Pst), written for the
// Torvinia OST converter from its calls; not the vendor's code. No served package reads Outlook
// PST/OST, so a "store" here is one UTF-8 text file of this project's own format:
//
//   TORVINIA-STORE 1          first line, required
//   [store]                   DisplayName=...  (later records win)
//   [folder]                  Path=Inbox/Projects  ContainerClass=IPF.Note
//   [item]                    Folder=Inbox, then the item's properties: MessageClass, Subject,
//                             SenderName, SenderEmailAddress, DeliveryTime=yyyy-MM-ddTHH:mm:ss,
//                             Recipient=TO|name|address (TO, CC, BCC), Body, BodyHtml, BodyRtf,
//                             Attachment=filename|base64, contact/appointment/task fields ...
//
// Blank lines and lines starting with '#' are ignored; values escape '\' as \\, newline as \n and
// carriage return as \r. Parent folders are created implicitly. Writes append records at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion { Unicode }
    public enum StandardIpmFolder { Inbox, Outbox, SentItems, Drafts, Appointments, Contacts, Tasks }

    public class PersonalStorage : IDisposable
    {
        private const string Magic = "TORVINIA-STORE 1";
        private static readonly Encoding Utf8 = new UTF8Encoding(false);
        private readonly List<FolderInfo> folders = new List<FolderInfo>();
        internal readonly List<MessageInfo> Items = new List<MessageInfo>();
        internal string DisplayName = "";
        private FileStream writer;

        private PersonalStorage() { folders.Add(new FolderInfo(this, "", "")); }

        public static PersonalStorage FromFile(string path)
        {
            return FromFile(path, false);
        }

        public static PersonalStorage FromFile(string path, bool writable)
        {
            PersonalStorage store = new PersonalStorage();
            byte[] data = File.ReadAllBytes(path);
            store.Load(new StreamReader(new MemoryStream(data), Encoding.UTF8).ReadToEnd(), path);
            if (writable)
            {
                store.writer = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                if (data[data.Length - 1] != '\n') store.Write("\n");
            }
            return store;
        }

        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            File.WriteAllText(path, Magic + "\n", Utf8);
            return FromFile(path, true);
        }

        public FolderInfo RootFolder { get { return folders[0]; } }
        public MessageStore Store { get { return new MessageStore(this); } }

        public FolderInfo GetFolderById(string entryId)
        {
            return folders.Find(f => f.FolderPath == entryId);
        }

        public MapiMessage ExtractMessage(MessageInfo info)
        {
            return new MapiMessage(new PropertyBag(info.Bag));
        }

        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder kind)
        {
            string cls = kind == StandardIpmFolder.Appointments ? "IPF.Appointment" : kind == StandardIpmFolder.Contacts ? "IPF.Contact"
                : kind == StandardIpmFolder.Tasks ? "IPF.Task" : "IPF.Note";
            return RootFolder.AddSubFolder(name, cls);
        }

        public void Dispose()
        {
            if (writer != null) writer.Dispose();
            writer = null;
        }

        internal IEnumerable<FolderInfo> Children(string path)
        {
            return folders.Where(f => f.FolderPath.Length > 0 && ParentOf(f.FolderPath) == path).ToList();
        }

        internal FolderInfo AddFolder(string path, string containerClass)
        {
            FolderInfo folder = GetFolderById(path);
            if (folder != null) return folder;
            folder = new FolderInfo(this, path, containerClass ?? "");
            Append("folder", new PropertyBag { { "Path", path }, { "ContainerClass", folder.ContainerClass } });
            folders.Add(folder);
            return folder;
        }

        internal void AddItem(string folderPath, PropertyBag bag)
        {
            PropertyBag record = new PropertyBag { { "Folder", folderPath } };
            record.AddRange(bag);
            Append("item", record);
            Items.Add(new MessageInfo(folderPath, new PropertyBag(bag), Items.Count));
        }

        internal void ChangeDisplayName(string name)
        {
            Append("store", new PropertyBag { { "DisplayName", name } });
            DisplayName = name;
        }

        private static string ParentOf(string path)
        {
            int i = path.LastIndexOf('/');
            return i < 0 ? "" : path.Substring(0, i);
        }

        private static string Normalize(string path)
        {
            return string.Join("/", (path ?? "").Split('/').Select(p => p.Trim()).Where(p => p.Length > 0));
        }

        private FolderInfo Ensure(string path)
        {
            FolderInfo folder = GetFolderById(path);
            if (folder == null)
            {
                Ensure(ParentOf(path));
                folder = new FolderInfo(this, path, "");
                folders.Add(folder);
            }
            return folder;
        }

        private void Load(string text, string path)
        {
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            if (lines[0].Trim() != Magic) throw new InvalidDataException("Not a Torvinia store file: " + path);
            string section = null;
            PropertyBag bag = new PropertyBag();
            for (int i = 1; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line[0] == '#') continue;
                if (line[0] == '[' && line.EndsWith("]"))
                {
                    Apply(section, bag);
                    section = line.Substring(1, line.Length - 2).Trim().ToLowerInvariant();
                    bag = new PropertyBag();
                    continue;
                }
                string raw = lines[i].TrimStart();
                int eq = raw.IndexOf('=');
                if (section == null || eq <= 0) throw new InvalidDataException(path + ", line " + (i + 1) + ": expected [section] or Name=Value");
                bag.Add(raw.Substring(0, eq).Trim(), Unescape(raw.Substring(eq + 1).TrimEnd('\r')));
            }
            Apply(section, bag);
        }

        private void Apply(string section, PropertyBag bag)
        {
            if (section == "store")
            {
                DisplayName = bag.Get("DisplayName") ?? DisplayName;
            }
            else if (section == "folder")
            {
                FolderInfo folder = Ensure(Normalize(bag.Get("Path")));
                if (bag.Get("ContainerClass") != null) folder.ContainerClass = bag.Get("ContainerClass");
            }
            else if (section == "item")
            {
                string folder = Ensure(Normalize(bag.Get("Folder"))).FolderPath;
                bag.RemoveAll(p => p.Key == "Folder");
                Items.Add(new MessageInfo(folder, bag, Items.Count));
            }
        }

        private void Append(string section, PropertyBag bag)
        {
            StringBuilder sb = new StringBuilder("[" + section + "]\n");
            foreach (KeyValuePair<string, string> p in bag)
                sb.Append(p.Key).Append('=').Append(Escape(p.Value)).Append('\n');
            Write(sb.ToString());
        }

        private void Write(string text)
        {
            if (writer == null) throw new InvalidOperationException("The store is not open for writing.");
            byte[] bytes = Utf8.GetBytes(text);
            writer.Write(bytes, 0, bytes.Length);
            writer.Flush();
        }

        private static string Escape(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (c == '\\' && i + 1 < value.Length)
                {
                    char n = value[++i];
                    if (n == 'n') sb.Append('\n');
                    else if (n == 'r') sb.Append('\r');
                    else if (n == '\\') sb.Append('\\');
                    else sb.Append('\\').Append(n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }

    public class MessageStore
    {
        private readonly PersonalStorage store;
        internal MessageStore(PersonalStorage store) { this.store = store; }

        public void ChangeDisplayName(string name)
        {
            store.ChangeDisplayName(name);
        }
    }

    public class FolderInfo
    {
        private readonly PersonalStorage store;
        internal readonly string FolderPath;

        internal FolderInfo(PersonalStorage store, string path, string containerClass)
        {
            this.store = store;
            FolderPath = path;
            ContainerClass = containerClass;
        }

        public string DisplayName { get { return FolderPath.Length == 0 ? store.DisplayName : FolderPath.Substring(FolderPath.LastIndexOf('/') + 1); } }
        public string ContainerClass { get; internal set; }
        public string EntryId { get { return FolderPath; } }
        public int ContentCount { get { return store.Items.Count(i => i.Folder == FolderPath); } }

        // Folder names from the top (root excluded) joined with the platform's directory separator.
        public string RetrieveFullPath()
        {
            return FolderPath.Replace('/', Path.DirectorySeparatorChar);
        }

        public IEnumerable<FolderInfo> EnumerateFolders()
        {
            return store.Children(FolderPath);
        }

        public MessageInfoCollection GetContents()
        {
            MessageInfoCollection list = new MessageInfoCollection();
            list.AddRange(store.Items.Where(i => i.Folder == FolderPath));
            return list;
        }

        public IEnumerable<MessageInfo> EnumerateMessages()
        {
            return GetContents();
        }

        public FolderInfo AddSubFolder(string name)
        {
            return AddSubFolder(name, "IPF.Note");
        }

        public FolderInfo AddSubFolder(string name, string containerClass)
        {
            return store.AddFolder(FolderPath.Length == 0 ? name : FolderPath + "/" + name, containerClass);
        }

        public void AddMessage(MapiMessage message)
        {
            store.AddItem(FolderPath, message.Bag);
        }
    }

    public class MessageInfo
    {
        internal readonly string Folder;
        internal readonly PropertyBag Bag;

        internal MessageInfo(string folder, PropertyBag bag, int index)
        {
            Folder = folder;
            Bag = bag;
            EntryId = index.ToString();
        }

        public string EntryId { get; private set; }
        public string Subject { get { return Bag.Get("Subject") ?? ""; } }
        public string MessageClass { get { return Bag.Get("MessageClass") ?? "IPM.Note"; } }
    }

    public class MessageInfoCollection : List<MessageInfo> { }
}
