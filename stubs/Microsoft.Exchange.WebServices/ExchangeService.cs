// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data), written for this project;
// not the vendor's code. ExchangeService plays the server: each mailbox is a directory tree under
// TORVINIA_EWS_ROOT (default: <temp>/torvinia-ews), folders are directories, items are files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum WellKnownFolderName { MsgFolderRoot, Inbox, Contacts, Calendar, Tasks, Notes }

    public enum ConnectingIdType { SmtpAddress }

    public class WebCredentials
    {
        internal readonly string User;

        /// <summary>
        /// The password is dropped and nothing is sent to a server; the user name only names the
        /// mailbox when no other is given.
        /// </summary>
        public WebCredentials(string username, string password)
        {
            User = username;
        }
    }

    public class ImpersonatedUserId
    {
        internal readonly string Id;

        public ImpersonatedUserId(ConnectingIdType idType, string id)
        {
            Id = id;
        }
    }

    public class Mailbox
    {
        internal readonly string Address;

        public Mailbox(string smtpAddress)
        {
            Address = smtpAddress;
        }
    }

    public class FolderId
    {
        internal readonly WellKnownFolderName Name;
        internal readonly string Mailbox;
        internal readonly string Path;

        public FolderId(WellKnownFolderName folderName, Mailbox mailbox) : this(folderName, mailbox == null ? null : mailbox.Address) { }

        public FolderId(WellKnownFolderName folderName, string smtpAddress)
        {
            Name = folderName;
            Mailbox = smtpAddress;
        }

        internal FolderId(string path)
        {
            Path = path;
        }
    }

    public class FolderView
    {
        internal readonly int PageSize;

        public FolderView(int pageSize)
        {
            PageSize = pageSize;
        }
    }

    public class FindFoldersResults : IEnumerable<Folder>
    {
        private readonly List<Folder> folders;

        internal FindFoldersResults(List<Folder> folders)
        {
            this.folders = folders;
        }

        public IEnumerator<Folder> GetEnumerator() { return folders.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ExchangeService
    {
        internal const string ClassFile = ".folderclass";

        /// <summary>
        /// Url is never read, so calls work with it unset, unlike the real service, which needs it
        /// before any call.
        /// </summary>
        public Uri Url { get; set; }
        public WebCredentials Credentials { get; set; }
        public ImpersonatedUserId ImpersonatedUserId { get; set; }

        public FindFoldersResults FindFolders(FolderId parentFolderId, FolderView view)
        {
            string[] dirs = Directory.GetDirectories(FolderDir(parentFolderId));
            Array.Sort(dirs, StringComparer.Ordinal);
            // Results come in ordinal name order and are cut to PageSize, without the real
            // results' total count or paging.
            return new FindFoldersResults(dirs.Take(view.PageSize).Select(d => Folder.Load(this, d)).ToList());
        }

        // Directory of a folder id; a mailbox and its default folders are made on first use.
        internal string FolderDir(FolderId id)
        {
            if (id.Path != null)
            {
                if (!Directory.Exists(id.Path))
                    throw new DirectoryNotFoundException("The specified folder could not be found in the store.");
                return id.Path;
            }
            string smtp = id.Mailbox;
            if (string.IsNullOrEmpty(smtp) && ImpersonatedUserId != null)
                smtp = ImpersonatedUserId.Id;
            if (string.IsNullOrEmpty(smtp) && Credentials != null)
                smtp = Credentials.User;
            if (string.IsNullOrEmpty(smtp))
                throw new InvalidOperationException("No mailbox: set Credentials or ImpersonatedUserId, or name the mailbox in the FolderId.");
            string root = Environment.GetEnvironmentVariable("TORVINIA_EWS_ROOT");
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(Path.GetTempPath(), "torvinia-ews");
            string mailbox = Path.Combine(root, EncodeName(smtp));
            // A mailbox and four default folders are created on its first use, whereas a real
            // server does not create a mailbox on request.
            if (!Directory.Exists(mailbox))
            {
                Directory.CreateDirectory(mailbox);
                foreach (WellKnownFolderName n in new[] { WellKnownFolderName.Inbox, WellKnownFolderName.Contacts, WellKnownFolderName.Calendar, WellKnownFolderName.Tasks })
                    WellKnownDir(mailbox, n);
            }
            return id.Name == WellKnownFolderName.MsgFolderRoot ? mailbox : WellKnownDir(mailbox, id.Name);
        }

        private static string WellKnownDir(string mailbox, WellKnownFolderName name)
        {
            string dir = Path.Combine(mailbox, name.ToString());
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
                string cls = name == WellKnownFolderName.Contacts ? "IPF.Contact"
                    : name == WellKnownFolderName.Calendar ? "IPF.Appointment"
                    : name == WellKnownFolderName.Tasks ? "IPF.Task"
                    : name == WellKnownFolderName.Notes ? "IPF.StickyNote" : "IPF.Note";
                File.WriteAllText(Path.Combine(dir, ClassFile), cls);
            }
            return dir;
        }

        // Folder names may hold any character: '%', path separators and invalid file name characters become %XX.
        internal static string EncodeName(string name)
        {
            char[] bad = Path.GetInvalidFileNameChars();
            StringBuilder sb = new StringBuilder();
            foreach (char c in name)
            {
                if (c == '%' || c == '/' || c == '\\' || Array.IndexOf(bad, c) >= 0)
                    sb.Append('%').Append(((int)c).ToString("X2"));
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        internal static string DecodeName(string name)
        {
            return Uri.UnescapeDataString(name);
        }
    }

    public class Folder
    {
        private readonly ExchangeService service;

        public Folder(ExchangeService service)
        {
            this.service = service;
        }

        public string DisplayName { get; set; }
        public string FolderClass { get; set; }
        public FolderId Id { get; private set; }

        public static Folder Bind(ExchangeService service, WellKnownFolderName name)
        {
            return Bind(service, new FolderId(name, (string)null));
        }

        public static Folder Bind(ExchangeService service, FolderId id)
        {
            return Load(service, service.FolderDir(id));
        }

        internal static Folder Load(ExchangeService service, string dir)
        {
            Folder f = new Folder(service);
            f.DisplayName = ExchangeService.DecodeName(Path.GetFileName(dir));
            string cls = Path.Combine(dir, ExchangeService.ClassFile);
            f.FolderClass = File.Exists(cls) ? File.ReadAllText(cls) : null;
            f.Id = new FolderId(dir);
            return f;
        }

        public void Save(FolderId parentFolderId)
        {
            string dir = Path.Combine(service.FolderDir(parentFolderId), ExchangeService.EncodeName(DisplayName));
            if (Directory.Exists(dir))
                throw new IOException("A folder with the specified name already exists.");
            Directory.CreateDirectory(dir);
            if (FolderClass != null)
                File.WriteAllText(Path.Combine(dir, ExchangeService.ClassFile), FolderClass);
            Id = new FolderId(dir);
        }
    }
}
