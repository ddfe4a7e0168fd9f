// Stand-in for the Aspose.Email library (namespaces Aspose.Email.Clients and .Clients.Imap), written for
// the Torvinia OST converter from its calls; not the vendor's code. Hands on to MailKit's ImapClient,
// connecting on first use. Folder names are full paths with "/" between levels, mapped to the server's
// own hierarchy separator. Server certificates are checked as MailKit does by default.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MailKit;
using MailKit.Security;
using MimeKit;

namespace Aspose.Email.Clients
{
    public enum SecurityOptions { Auto, None, SSLAuto, SSLExplicit, SSLImplicit }
}

namespace Aspose.Email.Clients.Imap
{
    public class ImapFolderInfo
    {
        internal ImapFolderInfo(IMailFolder folder)
        {
            Name = folder.FullName.Replace(folder.DirectorySeparator, '/');
            HasChildren = (folder.Attributes & FolderAttributes.HasChildren) != 0;
        }

        public string Name { get; private set; }
        public bool HasChildren { get; private set; }
    }

    public class ImapFolderInfoCollection : ReadOnlyCollection<ImapFolderInfo>
    {
        internal ImapFolderInfoCollection(IEnumerable<IMailFolder> folders) : base(folders.Select(f => new ImapFolderInfo(f)).ToList()) { }
    }

    public class ImapClient
    {
        /// <summary>
        /// This stub's ImapClient has no Dispose or disconnect, so the MailKit connection kept here
        /// is never closed by this class. Aspose.Email's ImapClient, by contrast, is disposable and
        /// closes its connection on Dispose.
        /// </summary>
        private MailKit.Net.Imap.ImapClient client;

        public string Host { get; set; }
        public int Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public SecurityOptions SecurityOptions { get; set; }
        public ImapFolderInfo CurrentFolder { get; private set; }

        private MailKit.Net.Imap.ImapClient Client()
        {
            if (client != null && client.IsConnected) return client;
            SecureSocketOptions ssl = SecurityOptions == SecurityOptions.None ? SecureSocketOptions.None
                : SecurityOptions == SecurityOptions.SSLAuto ? SecureSocketOptions.StartTlsWhenAvailable
                : SecurityOptions == SecurityOptions.SSLExplicit ? SecureSocketOptions.StartTls
                : SecurityOptions == SecurityOptions.SSLImplicit ? SecureSocketOptions.SslOnConnect
                : SecureSocketOptions.Auto;
            MailKit.Net.Imap.ImapClient c = new MailKit.Net.Imap.ImapClient();
            try
            {
                c.Connect(Host, Port, ssl);
                c.Authenticate(Username, Password);
            }
            catch
            {
                c.Dispose();
                throw;
            }
            client = c;
            return c;
        }

        private IMailFolder Root()
        {
            MailKit.Net.Imap.ImapClient c = Client();
            return c.GetFolder(c.PersonalNamespaces[0]);
        }

        private IMailFolder Folder(string name)
        {
            MailKit.Net.Imap.ImapClient c = Client();
            return c.GetFolder(name.Replace('/', c.PersonalNamespaces[0].DirectorySeparator));
        }

        public ImapFolderInfoCollection ListFolders()
        {
            return new ImapFolderInfoCollection(Root().GetSubfolders(false));
        }

        public ImapFolderInfoCollection ListFolders(string parentName)
        {
            return new ImapFolderInfoCollection(Folder(parentName).GetSubfolders(false));
        }

        public bool ExistFolder(string name)
        {
            try
            {
                Folder(name);
                return true;
            }
            catch (FolderNotFoundException)
            {
                return false;
            }
        }

        public void CreateFolder(string name)
        {
            int i = name.LastIndexOf('/');
            IMailFolder parent = i < 0 ? Root() : Folder(name.Substring(0, i));
            parent.Create(name.Substring(i + 1), true);
        }

        public ImapFolderInfo GetFolderInfo(string name)
        {
            return new ImapFolderInfo(Folder(name));
        }

        public void SelectFolder(string name)
        {
            IMailFolder folder = Folder(name);
            folder.Open(FolderAccess.ReadWrite);
            CurrentFolder = new ImapFolderInfo(folder);
        }

        public void SubscribeFolder(string name)
        {
            Folder(name).Subscribe();
        }

        // Appends the MIME message stored in the file emlPath.
        public void AppendMessage(string folderName, string emlPath)
        {
            Folder(folderName).Append(MimeMessage.Load(emlPath));
        }
    }
}
