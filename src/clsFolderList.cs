/*
 * A plain holder that pairs a storage folder's info with its tree node, a type string, and lists
 * of loaded messages and headers. It has no logic; callers decide which lists are filled.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CaldeBex
{
    /// <summary>
    /// Structure class for folder wise items
    /// </summary>
    public class clsFolderList
    {
        public Aspose.Email.Storage.Pst.FolderInfo folderInfo { set; get; }
        public TreeNode TreeNode { set; get; }
        public string type { set; get; }
        public List<Aspose.Email.Mapi.MapiMessage> MessageList { set; get; }
        public List<Mime> MBOXMessageList { set; get; }
        public List<CaldeBex.clsMessageHeader> MBOXMessageHeaderList { get; set; }
        public List<ExMailHeaderClass> MessageHeaderList { get; set; }
    }
}
