/*
 * Main window logic: opens an OST chosen in BrowseLoadDialog, builds the folder tree, loads a
 * folder's messages on first selection and starts the export chosen in ExportOption. The OST is
 * reopened with PersonalStorage.FromFile for each read rather than held open. folderList links
 * each tree node to its FolderInfo and caches that folder's messages and list rows. Long work goes
 * through RunWithProgress, which blocks on a modal progress window until a BackgroundWorker
 * finishes. The PST and Exchange exports hand their writing to a SaveostpstOptions or
 * OSTExportToOffice365 object that is created for one run and disposed after it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using Microsoft.Exchange.WebServices.Data;
using Torvinia.Licensing;

namespace CaldeBex
{
    // The main window's own state and logic: open and browse an OST, licence check, export choices.
    public partial class Form1 : Form
    {
        /// <summary>
        /// Caption of the error box that RunWithProgress shows when the work throws.
        /// </summary>
        private static string PdName;
        private string appsActivity;
        private Product currentproduct;
        private AlertForm pgsForm;
        private PersonalStorage ostStore;

        /// <summary>
        /// Path from the last accepted open dialog, read again each time a folder's messages are
        /// loaded.
        /// </summary>
        private string ostFilePath;
        /// <summary>
        /// Starts as the system temp path and is replaced by the open dialog's choice.
        /// </summary>
        private string tempPath;
        /// <summary>
        /// Set by software_activation, passed to the IMAP export as SoftwareAs and copied into
        /// usertype after an Exchange login.
        /// </summary>
        private string oI9GlYwklM;
        /// <summary>
        /// One entry per tree folder, filled depth-first by AddFolderNodes and replaced on each
        /// open.
        /// </summary>
        private List<clsFolderList> folderList = new List<clsFolderList>();
        private Lisense J46G7rJDAa;
        /// <summary>
        /// Set by the progress window's Canceled event and cleared before each export.
        /// </summary>
        private bool stopRequested;
        private string exportFormat;
        private string destinationFolder;
        private string destinationStoreName;
        private BackgroundWorker exportWorker;
        private Microsoft.Exchange.WebServices.Data.Folder currentExchangeFolder;

        private ExchangeService exservices;
        private List<string> MailBoxList;
        private string usertype;
        private string defaultusername;
        private OSTExportToOffice365 ewsUploader;

        private clsFolderList selectedFolder;
        private List<MapiMessage> loadedMessages = new List<MapiMessage>();
        /// <summary>
        /// Field initializers run before the constructor body, so this list exists when
        /// InitializeComponent binds it to lstAttachments.
        /// </summary>
        private FileIcons fileIcons = new FileIcons();
        private SaveostpstOptions pstWriter;

        public Form1()
        {
            InitializeComponent();
            currentproduct = Program.LoadProduct();
            tempPath = Path.GetTempPath();
            // Form1_Shown runs only once the window first appears, not during construction.
            Shown += delegate { Form1_Shown(); };
        }

        private string tempFolder
        {
            // Strips trailing separators of either kind and adds exactly one platform separator,
            // so "/tmp/" becomes "/tmp" and then "/tmp/".
            get { return tempPath.TrimEnd('\\', '/') + Path.DirectorySeparatorChar; }
        }

        // Asks the licence server whether this machine is activated; sets the edition and the current licence.
        private bool software_activation()
        {
            string answer;
            // A new licence object replaces the previous one on every call.
            J46G7rJDAa = new Lisense();
            J46G7rJDAa.Product = currentproduct.productCode;
            J46G7rJDAa.machine_id = Environment.MachineName;
            bool activated = LicenseServer.Check(currentproduct.productCode, J46G7rJDAa.machine_id, out answer);
            J46G7rJDAa.STATUS = activated ? "Activated" : "Not Activated";
            oI9GlYwklM = KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(activated ? 18126 : 10944);
            return activated;
        }

        private string ConvertRTFToHTML(string rtf)
        {
            return RtfPipe.Rtf.ToHtml(rtf);
        }

        private void SaveBytesToFile(string filePath, byte[] data)
        {
            File.WriteAllBytes(filePath, data);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // A cancelled dialog returns early and leaves the loaded OST, tree and list untouched.
            BrowseLoadDialog browse = new BrowseLoadDialog();
            browse.pd = currentproduct;
            browse.ShowDialog(this);
            if (browse.CancelProcess)
            {
                return;
            }
            ostFilePath = browse.OSTFilePath;
            tempPath = browse.tempPath;
            // CreateDirectory does nothing for folders that already exist, so reopening is
            // harmless.
            Directory.CreateDirectory(Path.Combine(tempPath, "res"));
            Directory.CreateDirectory(Path.Combine(tempPath, "temproot", "datafile_eml"));
            treeView1.Nodes.Clear();
            lstItems.Items.Clear();
            folderList = new List<clsFolderList>();
            selectedFolder = null;

            // Nodes are collected off the UI thread and added to treeView1 only after
            // RunWithProgress returns, because the worker thread must not touch controls.
            List<TreeNode> topNodes = new List<TreeNode>();
            // RunWithProgress hooks and shows whatever pgsForm holds, so each run gets a new
            // window here.
            pgsForm = new AlertForm();
            Filebrowser();
            SetMarueeTime();
            RunWithProgress(delegate
            {
                using (PersonalStorage store = PersonalStorage.FromFile(ostFilePath))
                {
                    AddFolderNodes(store.RootFolder, topNodes);
                }
            });
            treeView1.Nodes.AddRange(topNodes.ToArray());
            bkwFilebrowser();
        }

        private void AddFolderNodes(FolderInfo parent, List<TreeNode> nodes)
        {
            // Depth-first: a root holding Inbox, which holds A, and then Sent, adds entries in the
            // order Inbox, A, Sent. Each child list is filled before it is attached to its node.
            foreach (FolderInfo folder in parent.EnumerateFolders())
            {
                TreeNode node = new TreeNode(folder.DisplayName);
                clsFolderList entry = new clsFolderList();
                entry.folderInfo = folder;
                entry.TreeNode = node;
                entry.type = folder.ContainerClass;
                folderList.Add(entry);
                nodes.Add(node);
                List<TreeNode> children = new List<TreeNode>();
                AddFolderNodes(folder, children);
                node.Nodes.AddRange(children.ToArray());
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Matches by node reference. A node with no entry leaves the list empty.
            selectedFolder = folderList.Find(entry => entry.TreeNode == e.Node);
            lstItems.Items.Clear();
            if (selectedFolder == null)
            {
                return;
            }
            // Messages are loaded once per folder, on the UI thread, with every message fully
            // extracted. Later selections only rebuild rows from the cached headers.
            if (selectedFolder.MessageList == null)
            {
                List<MapiMessage> messages = new List<MapiMessage>();
                List<ExMailHeaderClass> headers = new List<ExMailHeaderClass>();
                using (PersonalStorage store = PersonalStorage.FromFile(ostFilePath))
                {
                    foreach (MessageInfo info in store.GetFolderById(selectedFolder.folderInfo.EntryId).GetContents())
                    {
                        MapiMessage message = store.ExtractMessage(info);
                        ExMailHeaderClass header = new ExMailHeaderClass();
                        // A zero-based position that is shown plus one, so the third message has
                        // szNo 2 and displays "3".
                        header.szNo = messages.Count;
                        header.szFrom = message.SenderName + " <" + message.SenderEmailAddress + ">";
                        header.szSubject = message.Subject;
                        header.szDate = message.DeliveryTime.ToString();
                        // "Yes" only when there is at least one attachment, otherwise empty.
                        header.szATTSTAT = message.Attachments.Count > 0 ? "Yes" : "";
                        messages.Add(message);
                        headers.Add(header);
                    }
                }
                selectedFolder.MessageList = messages;
                selectedFolder.MessageHeaderList = headers;
            }
            foreach (ExMailHeaderClass header in selectedFolder.MessageHeaderList)
            {
                ListViewItem row = new ListViewItem(new string[] { (header.szNo + 1).ToString(), header.szFrom, header.szSubject, header.szDate, header.szATTSTAT });
                row.Tag = header;
                lstItems.Items.Add(row);
            }
        }

        private void lstItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected. When the selection clears, the
            // preview keeps the last message.
            if (lstItems.SelectedItems.Count > 0)
            {
                ShowMessagePreview((ExMailHeaderClass)lstItems.SelectedItems[0].Tag);
            }
        }

        // Shows the new progress window (pgsForm) while the work runs in the background; its Cancel sets the stop flag.
        private void RunWithProgress(DoWorkEventHandler work)
        {
            // Each call adds one more Canceled handler to the current pgsForm, which is why
            // callers create a new window per run.
            pgsForm.Canceled += delegate { stopRequested = true; };
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += work;
            worker.RunWorkerCompleted += delegate (object o, RunWorkerCompletedEventArgs done)
            {
                pgsForm.Close();
                // Errors thrown by the work are shown here and not rethrown, so the caller's next
                // lines still run.
                if (done.Error != null)
                {
                    MessageBox.Show(done.Error.Message, PdName);
                }
            };
            worker.RunWorkerAsync();
            // Blocks until RunWorkerCompleted closes the window, so a caller's following lines,
            // such as Dispose or adding nodes, run only after the work ends.
            pgsForm.ShowDialog(this);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // With no tree loaded, nothing is exported.
            if (treeView1.Nodes.Count == 0)
            {
                return;
            }
            ExportOption option = new ExportOption();
            option.pd = currentproduct;
            option.tempPath = tempPath;
            option.StartPosition = FormStartPosition.CenterParent;
            option.ShowDialog(this);
            if (option.CancelProcess)
            {
                return;
            }
            // Cleared first so a cancel from an earlier run does not stop this one.
            stopRequested = false;
            if (option.export_mode == "office365" || option.export_mode == "outlook365")
            {
                btnExportToOffice365_Click(sender, e);
            }
            else if (option.export_mode == "exchangeserver")
            {
                // An existing session is reused, and the login form is shown only when none
                // exists.
                if (exservices == null)
                {
                    EWS_Office365Login logInForm = new EWS_Office365Login();
                    logInForm.StartPosition = FormStartPosition.CenterScreen;
                    logInForm.FormClosed += new FormClosedEventHandler(logInForm_FormClosed);
                    logInForm.ShowDialog(this);
                }
                // Checked again because the login may be cancelled or fail, leaving exservices
                // null, and then nothing is exported.
                if (exservices != null)
                {
                    ewsUploader = new OSTExportToOffice365();
                    ewsUploader.exservices = exservices;
                    pgsForm = new AlertForm();
                    RunWithProgress(backgroundWorker1_DoWork);
                    ewsUploader.Dispose();
                }
            }
            else if (option.export_mode == "IMAP" || option.export_mode == "GMAIL" || option.export_mode == "UMAP")
            {
                IMAPLogin imapLogin = new IMAPLogin();
                imapLogin.ShowDialog(this);
                // The export window opens only when the IMAP login reports a connection.
                if (imapLogin.connecting_thread)
                {
                    ExportToIMAPSERVER imapExport = new ExportToIMAPSERVER();
                    imapExport.imapclientservices = imapLogin.imap_client;
                    imapExport.connecting_thread = true;
                    imapExport.MailBoxList = imapLogin.MailBoxList;
                    imapExport.SourceOSTPath = ostFilePath;
                    imapExport.FolderList = folderList;
                    imapExport.treeView = treeView1;
                    imapExport.tempPath = tempPath;
                    imapExport.pd = currentproduct;
                    imapExport.SoftwareAs = oI9GlYwklM;
                    imapExport.ShowDialog(this);
                }
            }
            else
            {
                exportFormat = KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(9842);
                destinationFolder = option.destinationPath;
                // The store is named after the OST file, so "mail.ost" gives "mail".
                destinationStoreName = Path.GetFileNameWithoutExtension(ostFilePath);
                pstWriter = new SaveostpstOptions();
                pstWriter.DestinationStoreName = destinationStoreName;
                pgsForm = new AlertForm();
                RunWithProgress(bw_DoWork);
                pstWriter.Dispose();
            }
        }

        private void logInForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs however the login form closes and copies whatever it holds, so a cancelled
            // login leaves exservices null.
            EWS_Office365Login logInForm = (EWS_Office365Login)sender;
            exservices = logInForm.exservices;
            MailBoxList = logInForm.MailBoxList;
            defaultusername = logInForm.defaultusername;
            usertype = oI9GlYwklM;
        }

        // The Exchange uploaders of the main window use the Office 365 export's item creators.
        private void MoveAsContactPSTToExchange(FolderId folder, MapiMessage message)
        {
            // These need ewsUploader, which btnExport_Click sets just before the Exchange server
            // run.
            ewsUploader.CreateContactMessage(folder, message);
        }

        private void MoveAsAppointmentPSTToExchange(FolderId folder, MapiMessage message)
        {
            ewsUploader.CreateAppointmentMessage(folder, message);
        }

        private void MoveAsStickyNotePSTToExchange(FolderId folder, MapiMessage message)
        {
            ewsUploader.CreateStickyNoteMessage(folder, message);
        }

        private void MoveAsTaskPSTToExch(FolderId folder, MapiMessage message)
        {
            // CreateTask is static and takes the session directly, so it does not go through
            // ewsUploader.
            OSTExportToOffice365.CreateTask(exservices, folder, message);
        }

        // The PST export of the main window writes through the save dialog's PST logic.
        private string getPSTPath(string folder)
        {
            // SelectedPath is set to the same folder before the path is asked for, so the writer's
            // state matches the request.
            pstWriter.SelectedPath = folder;
            return pstWriter.getPSTPath(folder);
        }

        private void CreatePST(string pstFilePath, string storeName)
        {
            // These forward to pstWriter, which btnExport_Click creates only for a PST run, before
            // the worker starts.
            pstWriter.Create(pstFilePath, storeName);
        }

        private void CreateSubFoldersInPST(string path, string containerClass)
        {
            pstWriter.CreateSubFoldersInPST(path, containerClass);
        }

        private void CreateFoldersInPST(string path)
        {
            pstWriter.CreateFoldersInPST(path);
        }

        private FolderInfo targetPSTFolder
        {
            get { return pstWriter.TargetFolder; }
        }

        private void ClosePST()
        {
            pstWriter.CloseCreate();
        }

        private string getDir(string path)
        {
            return pstWriter.getDir(path);
        }
    }
}
