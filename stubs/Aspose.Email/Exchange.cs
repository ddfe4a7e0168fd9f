// Stand-in for the Aspose.Email library (namespaces Aspose.Email.Clients.Exchange and .WebService),
// written for the Torvinia OST converter; not the vendor's code. Declarations only: the program's
// EWS_Mapping calls them through IEWSClient, but nothing in the program creates a client.
using System.Collections.Generic;

namespace Aspose.Email.Clients.Exchange
{
    public class ExchangeFolderInfo { }
    public class ExchangeFolderInfoCollection : List<ExchangeFolderInfo> { }

    public class ExchangeMailboxInfo
    {
        public string RootUri { get; }
    }
}

namespace Aspose.Email.Clients.Exchange.WebService
{
    public enum ItemChoice { ExchangeImpersonation }

    public interface IEWSClient
    {
        ExchangeMailboxInfo MailboxInfo { get; }
        void ImpersonateUser(ItemChoice itemChoice, string value);
        ExchangeMailboxInfo GetMailboxInfo(string mailboxAddress);
        ExchangeFolderInfo GetFolderInfo(string folderUri);
        ExchangeFolderInfoCollection ListSubFolders(ExchangeFolderInfo parentFolder);
    }
}
