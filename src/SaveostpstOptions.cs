/*
 * Exports folders from an Outlook storage file (OST_File_Path) to a destination folder on disk.
 * The output is either a new PST, which can be split into size-limited parts, or one file per
 * message in MSG, VCF, ICS, PDF, EML, EMLX or HTML form, or one MBOX file per folder. The caller
 * fills the public properties, the user picks a folder and a format radio, and Save starts a
 * BackgroundWorker running Save_ProcessData. That worker opens the source, walks each checked
 * folder, extracts each message, writes it and sends progress to the UI thread through Invoke. PST
 * output uses getPSTPath, Create, CreateSubFoldersInPST, CreateFoldersInPST and CloseCreate in
 * that order, and these share the pst, targetFolder, pstFileName and currentPstPath fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;

namespace CaldeBex
{
    /// <summary>
    /// The saveFormat codes used across the class are 0 PST, 1 ICS, 2 VCF, 3 PDF, 4 EML, 5 MSG, 6
    /// MBOX, 7 HTML and 8 EMLX, as set by the radio handlers near the end. Save_ProcessData
    /// branches on this one value and runs a separate folder and message loop for each group of
    /// codes.
    /// </summary>
    public class SaveostpstOptions : Form
    {
        /// <summary>
        /// Destination folder for every format. Empty means none has been chosen yet, and
        /// btnSave_Click refuses to start in that case. It is filled by the browse dialog or by the
        /// internal SelectedPath setter.
        /// </summary>
        private string selectedPath = "";
        /// <summary>
        /// Folder inside the output PST that receives messages. CreateFoldersInPST sets it, and
        /// AddEmlToPst and the PST branch of the worker add messages to it, so it must be resolved
        /// before any AddMessage call that uses it.
        /// </summary>
        private FolderInfo targetFolder = null;
        /// <summary>
        /// Output PST opened by Create and released by CloseCreate. It is replaced each time a new
        /// split part is opened, so only one part is open at a time.
        /// </summary>
        private PersonalStorage pst;
        private TreeView _treeView;
        private string _softwareAs;
        private string _destStoreName;
        /// <summary>
        /// Path of the source storage file that Save_ProcessData opens. If no file exists there,
        /// the whole export is skipped.
        /// </summary>
        private string OST_File_Path;
        private List<clsFolderList> _FolderList;
        private Product _pd;
        private List<string> _lstSpecialCharaters;
        private string temp_path;
        /// <summary>
        /// Source store opened at the start of each run. Folders are located in it by EntryId and
        /// messages are extracted from it, and the worker's finally block disposes it.
        /// </summary>
        private PersonalStorage pstFromOST;
        private List<ExMailHeaderClass> mailHeaderlist;
        private TreeView _folderTree;
        /// <summary>
        /// Chosen output format code (see the class comment). The starting value 0, PST, matches
        /// the radio that the designer checks by default.
        /// </summary>
        private int saveFormat;
        /// <summary>
        /// Split threshold in bytes. It is recomputed from the gigabyte value read from
        /// comboThreads before each checked folder of a PST run.
        /// </summary>
        private long splitSizeBytes;
        private long ol_exported_zip_size;
        private string _authURL;
        private string _netPath;
        private string _password;
        private string userEmail;
        private string accessTokenGraph;
        private string refreshTokenGraph;
        /// <summary>
        /// Stop flag. The Stop button sets it on the UI thread, and the worker polls it before each
        /// folder and each message. After the run it decides between closing the form and showing
        /// the completion message. Only the Load handler clears it.
        /// </summary>
        private bool other_ost;
        private object experemental_dbconnection;
        private Hashtable expTablelstHashtable;
        private bool _ispubdb;
        private List<ExSetColumnNameWithIndex> colNameLst;
        /// <summary>
        /// Replaced by a new empty list at the start of every run.
        /// </summary>
        private List<savingLogProgress> progressList;
        /// <summary>
        /// Row object for the folder being exported. The list view shows it, and RefreshObject
        /// redraws it as saved_message_count grows.
        /// </summary>
        private savingLogProgress currentProgress;
        /// <summary>
        /// Writer for the .mbox file of the folder being exported in format 6. It is opened per
        /// mail folder and closed after that folder's messages.
        /// </summary>
        private StreamWriter mboxWriter;
        /// <summary>
        /// Number used in the next split-part file name. It starts at 0 as a field default and
        /// nothing resets it, so a second run in the same dialog continues the numbering.
        /// </summary>
        private int splitPartNumber;
        /// <summary>
        /// Base name, without extension, that getPSTPath chose most recently. Create also uses it
        /// as the display name of the output store.
        /// </summary>
        private string pstFileName;
        /// <summary>
        /// Full path of the PST being written, set by getPSTPath. The split check reads this file's
        /// size on disk.
        /// </summary>
        private string currentPstPath;

        private IContainer components;
        private TextBox FolderName;
        private Button btnSelect;
        private Label LoadedLabel;
        private Label lblSaveAs;
        private BrightIdeasSoftware.FastObjectListView lstProgressBar;
        private BrightIdeasSoftware.OLVColumn olvColumn1;
        private BrightIdeasSoftware.OLVColumn olvColumn3;
        private Button bntSave;
        private Button bntCancel;
        private StatusStrip statusStrip1;
        private Label lblList;
        private ProgressBar ProgBar;
        private Label lblProgress;
        private BrightIdeasSoftware.OLVColumn olvColumn2;
        private Label lblMore;
        private Label SavedLabel;
        private MRG.Controls.UI.LoadingCircle btnloading;
        private TableLayoutPanel tableFormats;
        private RadioButton radioMBOX;
        private RadioButton radioMSG;
        private RadioButton radioPST;
        private RadioButton radioEML;
        private RadioButton radioICS;
        private RadioButton radioEMLX;
        private RadioButton radioVCF;
        private RadioButton radioHTML;
        private RadioButton radioPDF;
        /// <summary>
        /// Holds the split checkbox, the size combo and their labels. It is enabled only while PST
        /// output is selected.
        /// </summary>
        private Panel UpdatePanel;
        private CheckBox chkSplit;
        private Label lblmb;
        /// <summary>
        /// This combo holds the split sizes, not a thread count. The worker reads its text as a
        /// whole number of gigabytes.
        /// </summary>
        private ComboBox comboThreads;
        private Label lblSizeMB;

        public TreeView treeView
        {
            get { return _treeView; }
            set { _treeView = value; }
        }

        /// <summary>
        /// Edition name. It is appended to lblMore on load and compared with the trial resource
        /// string, which decides whether message loops stop after 30 items per folder.
        /// </summary>
        public string SoftwareAs
        {
            get { return _softwareAs; }
            set { _softwareAs = value; }
        }

        /// <summary>
        /// Name of the mailbox being exported. getPSTPath builds output file names from it, and
        /// each progress row shows it as mailbox_name.
        /// </summary>
        public string DestinationStoreName
        {
            get { return _destStoreName; }
            set { _destStoreName = value; }
        }

        public string SourceOSTPath
        {
            get { return OST_File_Path; }
            set { OST_File_Path = value; }
        }

        /// <summary>
        /// Candidate folders, processed in list order. An entry is exported only while its TreeNode
        /// is checked, and its folderInfo.EntryId locates the same folder in the source store
        /// opened by the worker.
        /// </summary>
        public List<clsFolderList> FolderList
        {
            get { return _FolderList; }
            set { _FolderList = value; }
        }

        public Product pd
        {
            get { return _pd; }
            set { _pd = value; }
        }

        public List<string> LstSpecialCharaters
        {
            get { return _lstSpecialCharaters; }
            set { _lstSpecialCharaters = value; }
        }

        /// <summary>
        /// Working directory handed to the PDF creator when a run uses the MSG, VCF, ICS or PDF
        /// branch.
        /// </summary>
        public string tempPath
        {
            get { return temp_path; }
            set { temp_path = value; }
        }

        public object ExVeddbSession
        {
            get { return experemental_dbconnection; }
            set { experemental_dbconnection = value; }
        }

        public Hashtable HashListOfTables
        {
            get { return expTablelstHashtable; }
            set { expTablelstHashtable = value; }
        }

        public bool ispubdb
        {
            get { return _ispubdb; }
            set { _ispubdb = value; }
        }

        /// <summary>
        /// Write-only setter that lets the caller preset the destination without the browse dialog.
        /// FolderName is not updated, so the text box can stay blank while a path is set.
        /// </summary>
        internal string SelectedPath
        {
            set { selectedPath = value; }
        }

        /// <summary>
        /// Read-only view of the folder last resolved by CreateFoldersInPST. It is null until that
        /// method has run.
        /// </summary>
        internal FolderInfo TargetFolder
        {
            get { return targetFolder; }
        }

        /// <summary>
        /// Sets the string fields to empty before InitializeComponent builds the controls, so later
        /// comparisons see empty text rather than null. The PST file name and path start empty
        /// until getPSTPath fills them.
        /// </summary>
        public SaveostpstOptions()
        {
            mailHeaderlist = new List<ExMailHeaderClass>();
            saveFormat = 0;

            _authURL = string.Empty;
            _netPath = string.Empty;
            _password = string.Empty;
            this.userEmail = string.Empty;
            this.accessTokenGraph = string.Empty;
            this.refreshTokenGraph = string.Empty;

            pstFileName = "";
            currentPstPath = "";
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form loads. It clears the stop flag, resets the format to PST and calls
        /// the checkbox handler directly so the split controls match the checkbox. The handler
        /// ignores its arguments, so passing null is fine.
        /// </summary>
        private void SaveostpstOptions_Load(object sender, EventArgs e)
        {
            other_ost = false;
            saveFormat = 0;
            UpdatePanel.Enabled = true;
            // Appends the edition text to whatever text the label already holds.
            lblMore.Text = lblMore.Text + " as " + SoftwareAs + " edition";
            chkSplit_CheckedChanged(null, null);
            // FindString matches by prefix and returns -1 when nothing matches. That index leaves
            // no item selected, and the worker would then read the combo's empty text.
            comboThreads.SelectedIndex = comboThreads.FindString(Program.RM.GetString("ExDefaultThreads"));
        }

        /// <summary>
        /// One button serves as both Stop and Next: the worker sets its text to the stop label when
        /// a run starts and back to Next when it ends, so the text decides the action. Stopping
        /// only raises the flag; the worker ends at its next check and then closes the form itself.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (bntCancel.Text == Program.RM.GetString("ExStopButton"))
            {
                other_ost = true;
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Opens or creates the output PST at pstFilePath as the current target. An existing file
        /// is opened writable, and if opening throws, the file is deleted and created again empty.
        /// When the resolved name is not empty, the store is renamed and the standard folders are
        /// created, and any failure there is ignored. getPSTPath must run first because it sets
        /// pstFileName.
        /// </summary>
        internal void Create(string pstFilePath, string destinationStoreName)
        {
            // Both branches assign pstFileName, so the destinationStoreName argument is replaced
            // by that value whatever the split setting.
            if (chkSplit.Checked)
            {
                destinationStoreName = pstFileName;
            }
            else
            {
                destinationStoreName = pstFileName;
            }

            if (!File.Exists(pstFilePath))
            {
                // New files are created in the Unicode PST format.
                pst = PersonalStorage.Create(pstFilePath, FileFormatVersion.Unicode);
            }
            else
            {
                try
                {
                    pst = PersonalStorage.FromFile(pstFilePath, true);
                }
                catch
                {
                    // A file that cannot be opened as a PST is discarded, and whatever it held is
                    // lost before the empty store is created.
                    File.Delete(pstFilePath);
                    pst = PersonalStorage.Create(pstFilePath, FileFormatVersion.Unicode);
                }
            }
            if (destinationStoreName != "")
            {
                pst.Store.ChangeDisplayName(destinationStoreName);
                // All seven calls share one try, so the first call that throws skips every later
                // folder in the list.
                try
                {
                    pst.CreatePredefinedFolder(Program.RM.GetString("ExCalendarLabel"), StandardIpmFolder.Appointments);
                    pst.CreatePredefinedFolder(Program.RM.GetString("ExContactsLabel"), StandardIpmFolder.Contacts);
                    pst.CreatePredefinedFolder(Program.RM.GetString("ExTaskLabel"), StandardIpmFolder.Tasks);
                    pst.CreatePredefinedFolder(Program.RM.GetString("ExInboxLabel"), StandardIpmFolder.Inbox);
                    pst.CreatePredefinedFolder(Program.RM.GetString("ExOutboxLabel"), StandardIpmFolder.Outbox);
                    pst.CreatePredefinedFolder(Program.RM.GetString("ExSentItemLabel"), StandardIpmFolder.SentItems);
                    pst.CreatePredefinedFolder(Program.RM.GetString("ExDrafLabel"), StandardIpmFolder.Drafts);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Releases the output PST. Errors are swallowed, including pst being null when Create
        /// never ran. It is called before each new split part and once after a PST run.
        /// </summary>
        internal void CloseCreate()
        {
            try
            {
                pst.Dispose();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Counts checked leaf nodes under the given collection recursively. A node with children
        /// counts only through its children, even when it is checked itself. Example: a checked
        /// parent with two children, one of them checked, gives 1. A null collection gives 0.
        /// </summary>
        private int CountCheckedLeafNodes(TreeNodeCollection childnodes)
        {
            int count = 0;
            if (childnodes != null)
            {
                foreach (TreeNode node in childnodes)
                {
                    if (node.Nodes.Count == 0 && node.Checked)
                    {
                        count++;
                    }
                    else if (node.Nodes.Count > 0)
                    {
                        count += CountCheckedLeafNodes(node.Nodes);
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Walks the output PST from the root along the path's segments. It reuses a child whose
        /// DisplayName matches and adds a plain subfolder otherwise, then stores the folder reached
        /// in targetFolder and returns that folder's full path. When several children share a name,
        /// the last one enumerated wins, because the inner loop does not stop at the first match.
        /// </summary>
        internal string CreateFoldersInPST(string path)
        {

            try
            {
                // Segments are split on the platform separator: on Windows, 'Inbox\Sub' gives
                // 'Inbox' and 'Sub'. An empty segment, for example from a leading separator, is
                // looked up like any other name.
                string[] directories = path.Split(System.IO.Path.DirectorySeparatorChar);
                FolderInfo currentFolder = pst.RootFolder;
                foreach (string directory in directories)
                {
                    if (pst != null)
                    {
                        // A failure on one segment leaves currentFolder where it was and the walk
                        // continues with the next segment, so later segments are found or created
                        // under the last folder reached.
                        try
                        {
                            IEnumerable<FolderInfo> childFolders = currentFolder.EnumerateFolders();
                            bool isFound = false;
                            foreach (FolderInfo childFolder in childFolders)
                            {
                                // The comparison is exact and case-sensitive, so 'inbox' and
                                // 'Inbox' are treated as different folders.
                                if (childFolder.DisplayName == directory)
                                {
                                    isFound = true;
                                    currentFolder = childFolder;
                                }
                            }
                            if (!isFound)
                            {
                                // A folder added here has no explicit container class. In a PST
                                // run, CreateSubFoldersInPST has already created the typed
                                // folders, so this walk normally only finds them again.
                                currentFolder = currentFolder.AddSubFolder(directory);
                            }
                        }
                        catch
                        {

                        }
                    }
                }
                // If the outer try fails before this line, targetFolder keeps its earlier value,
                // and the return below reports that earlier folder.
                targetFolder = currentFolder;
            }
            catch
            {

            }

            return targetFolder.RetrieveFullPath();
        }

        /// <summary>
        /// Creates any missing folders along the path and gives each new folder a container class
        /// derived from type, so the PST shows them as calendar, task, note, journal, contact or
        /// mail folders. type is first normalised by exact or substring matches against resource
        /// strings, tested in the order shown; the first group that matches wins. The method
        /// returns the root's full path, not the new folder's; CreateFoldersInPST is what sets
        /// targetFolder.
        /// </summary>
        internal string CreateSubFoldersInPST(string path, string type)
        {
            string[] directories = path.Split(System.IO.Path.DirectorySeparatorChar);
            // Only type is lower-cased before the Contains tests, and Contains is ordinal, so a
            // keyword resource string with upper-case letters can never match. The equality tests
            // are exact and case-sensitive.
            if (type == Program.RM.GetString("ExCalendarContainerClass") || type.ToLower().Contains(Program.RM.GetString("ExCalendarKeyword")) || type.ToLower().Contains(Program.RM.GetString("ExAppointmentKeyword")))
            {
                type = Program.RM.GetString("ExAppointmentContainerClass");
            }
            else if (type == Program.RM.GetString("ExTaskFolderClass") || type == Program.RM.GetString("ExTaskClassKeyword") || type.ToLower().Contains(Program.RM.GetString("ExTaskClassKeyword")) || type.ToLower().Contains(Program.RM.GetString("ExTaskKeyword")))
            {
                type = Program.RM.GetString("ExTaskContainerClass");
            }
            else if (type == Program.RM.GetString("ExNoteFolderClass") || type == Program.RM.GetString("ExNoteKeyword") || type.ToLower().Contains(Program.RM.GetString("ExNoteKeyword")))
            {
                type = Program.RM.GetString("ExMemoContainerClass");
            }
            else if (type == Program.RM.GetString("ExJournalLabel") || type == Program.RM.GetString("ExJournalFolderClass") || type.ToLower().Contains(Program.RM.GetString("ExJournalKeyword")))
            {
                type = Program.RM.GetString("ExJournalContainerClass");
            }
            else if (type == Program.RM.GetString("ExContactFolderClass") || type == Program.RM.GetString("ExContactKeyword") || type.ToLower().Contains(Program.RM.GetString("ExContactKeyword")))
            {
                type = Program.RM.GetString("ExContactContainerClass");
            }

            // Requires an open pst from Create. Every segment after the root is resolved from this
            // starting point.
            FolderInfo currentFolder = pst.RootFolder;
            foreach (string directory in directories)
            {
                if (pst != null)
                {
                    try
                    {
                        // Errors in one segment are caught below, and the walk moves on from the
                        // folder reached so far.
                        IEnumerable<FolderInfo> childFolders = currentFolder.EnumerateFolders();
                        bool isFound = false;
                        foreach (FolderInfo childFolder in childFolders)
                        {
                            if (childFolder.DisplayName == directory)
                            {
                                isFound = true;
                                // As in CreateFoldersInPST, the last child with a matching name
                                // wins because the loop does not break.
                                currentFolder = childFolder;
                            }
                        }
                        if (!isFound)
                        {

                            // Once a missing segment equals the search-root label, type becomes
                            // the mail class. It then stays mail for every later segment, because
                            // the empty-type test below no longer passes.
                            if (directory == Program.RM.GetString("ExSearchRootFolderLabel"))
                            {
                                type = Program.RM.GetString("ExMailContainerClass");
                            }
                            else
                            {
                                // type is filled only while it is empty, so the first missing
                                // segment fixes the class for the rest of the path. Example: with
                                // an empty type and a path whose first missing segment equals the
                                // calendar label, that folder and every folder created below it
                                // get the appointment class.
                                if (type == "")
                                {
                                    if (directory == Program.RM.GetString("ExInboxLabel"))
                                    {
                                        type = Program.RM.GetString("ExMailContainerClass");
                                    }
                                    else if (directory == Program.RM.GetString("ExContactsLabel"))
                                    {
                                        type = Program.RM.GetString("ExContactContainerClass");
                                    }
                                    else if (directory == Program.RM.GetString("ExCalendarLabel"))
                                    {
                                        type = Program.RM.GetString("ExAppointmentContainerClass");
                                    }
                                    else if (directory == Program.RM.GetString("ExTaskLabel"))
                                    {
                                        type = Program.RM.GetString("ExTaskContainerClass");
                                    }
                                    else if (directory == Program.RM.GetString("ExJournalLabel"))
                                    {
                                        type = Program.RM.GetString("ExJournalContainerClass");
                                    }
                                    else if (directory == Program.RM.GetString("ExNoteLabel"))
                                    {
                                        type = Program.RM.GetString("ExMemoContainerClass");
                                    }
                                    else
                                    {
                                        // A missing folder whose name matches none of the known
                                        // labels defaults to the mail class.
                                        type = Program.RM.GetString("ExMailContainerClass");
                                    }
                                }

                            }
                            // Folders that already exist keep their class; only folders added here
                            // receive type.
                            currentFolder = currentFolder.AddSubFolder(directory, type);
                        }
                    }
                    catch
                    {

                    }

                }
            }
            return pst.RootFolder.RetrieveFullPath();
        }

        /// <summary>
        /// Shows a folder picker. On OK, a non-empty choice becomes the destination and is shown in
        /// the disabled text box; Cancel leaves both unchanged.
        /// </summary>
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            if (folderDlg.ShowDialog() == DialogResult.OK)
            {
                selectedPath = folderDlg.SelectedPath;
                if (selectedPath != "")
                {
                    FolderName.Text = selectedPath;
                }
            }
        }

        /// <summary>
        /// Renders bytes as lower-case hex, two digits per byte, in array order: {0x0A, 0xFF} gives
        /// '0aff'. An empty array gives an empty string and null gives null.
        /// </summary>
        internal static string ByteArrayToString(byte[] ba)
        {
            if (ba == null)
            {
                return null;
            }

            StringBuilder hex = new StringBuilder(ba.Length * 2);
            for (int i = 0; i < ba.Length; i++)
            {
                byte b = ba[i];
                hex.AppendFormat("{0:x2}", b);
            }
            return hex.ToString();
        }

        /// <summary>
        /// Reads the first eight bytes as a signed 64-bit integer in the machine's byte order and
        /// returns its decimal text. On a little-endian machine, {1,0,0,0,0,0,0,0} gives '1'. Fewer
        /// than eight bytes makes BitConverter throw, which returns an empty string; extra bytes
        /// are ignored; null gives null.
        /// </summary>
        internal static string ByteArrayToInt(byte[] ba)
        {
            if (ba == null)
            {
                return null;
            }
            try
            {
                string text = "";

                long val = BitConverter.ToInt64(ba, 0);

                text = text + val.ToString();
                return text;
            }
            catch
            {

            }
            return "";
        }

        /// <summary>
        /// Decodes the bytes as UTF-16 little-endian text through Encoding.Unicode. Null gives
        /// null.
        /// </summary>
        internal static string ByteArrayToString_UniCode(byte[] ba)
        {
            if (ba == null)
            {
                return null;
            }

            return System.Text.Encoding.Unicode.GetString(ba);
        }

        /// <summary>
        /// Decodes the bytes as UTF-8. Null gives null and any exception gives an empty string, so
        /// a caller cannot tell a failure from empty input.
        /// </summary>
        internal static string ByteArrayToString_UTF8(byte[] ba)
        {
            try
            {
                if (ba == null)
                {
                    return null;
                }
                return System.Text.Encoding.UTF8.GetString(ba);
            }
            catch
            {
                return "";
            }

        }

        /// <summary>
        /// Returns true for the first keyword, in array order, that occurs in text, and passes that
        /// keyword back through key; key is left unchanged when nothing matches. Matching is
        /// ordinal and case-sensitive. Example: keywords {'ab', 'a'} against 'xab' give 'ab',
        /// because 'ab' is tested first.
        /// </summary>
        private static bool str_search(string text, string[] keywords, ref string key)
        {
            for (int index = 0; index < keywords.Length; ++index)
            {
                string keyword = keywords[index];
                if (text.Contains(keyword))
                {
                    key = keyword;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks that a destination exists, then starts the export on a new BackgroundWorker so
        /// the form stays responsive. The worker itself disables Save and turns Cancel into Stop.
        /// Only DoWork is wired, so completion, cancellation and errors are all handled inside
        /// Save_ProcessData.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (selectedPath == "")
            {
                MessageBox.Show(Program.RM.GetString("ExnomsgFolder"), _pd.pd_title);
                return;
            }

            // The export starts only while the button shows the save label.
            if (bntSave.Text == Program.RM.GetString("ExSaveButton"))
            {
                // This notice appears whenever the edition differs from the trial string. The same
                // comparison later stops each folder after 30 messages.
                if (SoftwareAs != Program.RM.GetString("ExTrialVersion"))
                {
                    MessageBox.Show(Program.RM.GetString("ExSharePointLimitation"), _pd.pd_title);
                }
                BackgroundWorker saveWorker = new BackgroundWorker();
                saveWorker.DoWork += new DoWorkEventHandler(Save_ProcessData);
                saveWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Builds a multipart/mixed MIME message from plain field strings, writes it to path and
        /// returns path whether or not the write succeeded, since every failure is swallowed.
        /// Address fields are lists separated by '; ', and each entry is a bare address or 'Name
        /// &amp;lt;addr&amp;gt;' with HTML-escaped angle brackets. att lists attachment file paths
        /// separated by '##'. Attachment parts are added before the body part.
        /// </summary>
        private string txtConvert(string path, string name, string body, string bodyType, string att, string from, string to, string cc, string bcc, string date, string subject)
        {

            string attachmentName = "";
            try
            {
                Mime mime = new Mime();
                MimeEntity mainEntity = mime.MainEntity;
                mainEntity.To = new AddressList();
                to.Trim();

                if (to != "")
                {
                    try
                    {
                        string[] addresses = System.Text.RegularExpressions.Regex.Split(to, "; ");
                        foreach (string address in addresses)
                        {
                            if (address != "")
                            {
                                string[] addressParts = System.Text.RegularExpressions.Regex.Split(address, "&lt;");
                                int partCount = 0;
                                string displayName = "";
                                string emailAddress = "";

                                partCount = addressParts.Length;
                                if (partCount == 1)
                                {
                                    mainEntity.To.Add(new MailboxAddress(address));
                                }
                                else
                                {
                                    if (partCount > 1)
                                    {
                                        displayName = addressParts[0];
                                        emailAddress = addressParts[1];
                                        emailAddress = emailAddress.Replace("&gt;", "");

                                    }
                                    // When the name and the address are identical, only one string
                                    // is passed, so the address is not repeated as a display name.
                                    if (displayName == emailAddress)
                                    {
                                        mainEntity.To.Add(new MailboxAddress(displayName));
                                    }
                                    else
                                    {
                                        mainEntity.To.Add(new MailboxAddress(displayName, emailAddress));
                                    }

                                }
                            }
                        }

                    }
                    catch
                    {

                    }
                }

                if (from != "")
                {
                    try
                    {
                        // The From list is created only when a sender is given, while the To list
                        // above is always created, even when no recipient is given.
                        mainEntity.From = new AddressList();
                        from.Trim();
                        string[] addresses = System.Text.RegularExpressions.Regex.Split(from, "; ");
                        foreach (string address in addresses)
                        {
                            if (address != "")
                            {
                                string[] addressParts = System.Text.RegularExpressions.Regex.Split(address, "&lt;");
                                int partCount = 0;
                                partCount = addressParts.Length;

                                string displayName = "";
                                string emailAddress = "";
                                if (partCount == 1)
                                {
                                    mainEntity.From.Add(new MailboxAddress(address));
                                }
                                else
                                {
                                    if (partCount > 1)
                                    {
                                        displayName = addressParts[0];
                                        emailAddress = addressParts[1];
                                        emailAddress = emailAddress.Replace("&gt;", "");
                                    }
                                    if (displayName == emailAddress)
                                    {
                                        mainEntity.From.Add(new MailboxAddress(displayName));
                                    }
                                    else
                                    {
                                        mainEntity.From.Add(new MailboxAddress(displayName, emailAddress));
                                    }
                                }
                            }
                        }

                    }
                    catch
                    {

                    }
                }

                if (cc != "")
                {
                    try
                    {
                        // The Cc and Bcc lists are created only when their inputs are non-empty.
                        mainEntity.Cc = new AddressList();
                        cc.Trim();
                        string[] addresses = System.Text.RegularExpressions.Regex.Split(cc, "; ");
                        foreach (string address in addresses)
                        {
                            if (address != "")
                            {
                                string[] addressParts = System.Text.RegularExpressions.Regex.Split(address, "&lt;");
                                int partCount = 0;
                                partCount = addressParts.Length;

                                string displayName = "";
                                string emailAddress = "";
                                if (partCount == 1)
                                {
                                    mainEntity.From.Add(new MailboxAddress(address));
                                }
                                else
                                {
                                    if (partCount > 1)
                                    {
                                        displayName = addressParts[0];
                                        emailAddress = addressParts[1];
                                        emailAddress = emailAddress.Replace("&gt;", "");
                                    }
                                    if (displayName == emailAddress)
                                    {
                                        mainEntity.Cc.Add(new MailboxAddress(displayName));
                                    }
                                    else
                                    {
                                        mainEntity.Cc.Add(new MailboxAddress(displayName, emailAddress));
                                    }
                                }
                            }
                        }

                    }
                    catch
                    {

                    }
                }
                if (bcc != "")
                {
                    try
                    {
                        mainEntity.Bcc = new AddressList();
                        bcc.Trim();
                        string[] addresses = System.Text.RegularExpressions.Regex.Split(bcc, "; ");
                        foreach (string address in addresses)
                        {
                            if (address != "")
                            {
                                string[] addressParts = System.Text.RegularExpressions.Regex.Split(address, "&lt;");
                                int partCount = 0;
                                partCount = addressParts.Length;

                                string displayName = "";
                                string emailAddress = "";
                                if (partCount == 1)
                                {
                                    mainEntity.From.Add(new MailboxAddress(address));
                                }
                                else
                                {
                                    if (partCount > 1)
                                    {
                                        displayName = addressParts[0];
                                        emailAddress = addressParts[1];
                                        emailAddress = emailAddress.Replace("&gt;", "");
                                    }
                                    if (displayName == emailAddress)
                                    {
                                        mainEntity.Bcc.Add(new MailboxAddress(displayName));
                                    }
                                    else
                                    {
                                        mainEntity.Bcc.Add(new MailboxAddress(displayName, emailAddress));
                                    }
                                }
                            }
                        }

                    }
                    catch
                    {

                    }
                }
                // DateTime.Parse uses the current culture, so date text in another culture's
                // format can fail. That failure is swallowed and the Date stays unset.
                if (date != null && date != "")
                {
                    try
                    {
                        mainEntity.Date = DateTime.Parse(date);
                    }
                    catch
                    {

                    }
                }
                // A null subject leaves the header unset, while an empty string is set as given.
                if (subject != null)
                {
                    mainEntity.Subject = subject;
                }
                try
                {
                    mainEntity.ContentType = MediaType_enum.Multipart_mixed;

                    if (att != "")
                    {
                        // Each non-empty entry is read from disk, and the file name alone becomes
                        // the attachment name. The whole loop shares one try, so a missing or
                        // unreadable file stops every later attachment as well.
                        string[] files = System.Text.RegularExpressions.Regex.Split(att, "##");
                        foreach (string file in files)
                        {
                            if (file != "")
                            {
                                attachmentName = System.IO.Path.GetFileName(file);
                                MimeEntity attEntity = mainEntity.ChildEntities.Add();
                                // Attachments are sent as generic binary with Base64 transfer
                                // encoding, whatever the file type.
                                attEntity.ContentType = MediaType_enum.Application_octet_stream;
                                attEntity.ContentDisposition = ContentDisposition_enum.Attachment;
                                attEntity.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
                                attEntity.ContentDisposition_FileName = attachmentName;
                                attEntity.DataFromFile(file);
                            }

                        }
                    }

                }
                catch
                {

                }

                try
                {
                    MimeEntity bodyEntity = mainEntity.ChildEntities.Add();
                    // Only the two known body-type strings fill the body part. Any other value
                    // leaves an empty child entity in the message.
                    if (bodyType == Program.RM.GetString("ExPlainTextType"))
                    {
                        bodyEntity.ContentType = MediaType_enum.Text_plain;
                        bodyEntity.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        bodyEntity.ContentDisposition = ContentDisposition_enum.Inline;
                        // Plain and HTML bodies are both quoted-printable and inline; only the
                        // media type differs.
                        bodyEntity.DataText = body;
                    }
                    else if (bodyType == Program.RM.GetString("ExHTMLType"))
                    {
                        bodyEntity.ContentType = MediaType_enum.Text_html;
                        bodyEntity.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        bodyEntity.ContentDisposition = ContentDisposition_enum.Inline;
                        bodyEntity.DataText = body;
                    }

                }
                catch { }


                mime.ToFile(path);
            }
            catch
            {

            }

            return path;
        }

        /// <summary>
        /// Strips every '#' and every escaped '&amp;gt;' from name and address text, so
        /// 'a#b&amp;gt;' becomes 'ab'.
        /// </summary>
        private string txtNoteConvert(string text)
        {
            text = text.Replace("#", "");
            text = text.Replace("&gt;", "");
            return text;
        }

        /// <summary>
        /// Copies header data from every MIME entity into message: sender fields from From,
        /// recipients from Cc, Bcc and To in that order, and the subject. Later entities overwrite
        /// the sender and subject, so the last entity carrying them wins, while recipients
        /// accumulate across entities. Delivery and submit times both take the main entity's date.
        /// </summary>
        private void InsertRecord(Mime mime, MapiMessage message)
        {
            MimeEntity[] entities = mime.MimeEntities;
            if (entities != null)
            {
                for (int index = 0; index < entities.Length; index++)
                {
                    if (entities[index].From != null)
                    {
                        try
                        {
                            AddressList fromField = entities[index].From;
                            for (int i = 0; i < fromField.Count; i++)
                            {
                                if (fromField[i] != null)
                                {
                                    try
                                    {
                                        // An entry that is not a MailboxAddress fails the cast,
                                        // and the inner catch skips only that entry.
                                        MailboxAddress from = (MailboxAddress)fromField[i];
                                        if (from != null)
                                        {
                                            // All five sender properties receive the same name and
                                            // address pair, each cleaned by txtNoteConvert.
                                            message.SenderName = txtNoteConvert(from.DisplayName);
                                            message.SenderEmailAddress = txtNoteConvert(from.EmailAddress);
                                            message.SenderSmtpAddress = txtNoteConvert(from.EmailAddress);
                                            message.SentRepresentingName = txtNoteConvert(from.DisplayName);
                                            message.SentRepresentingEmailAddress = txtNoteConvert(from.EmailAddress);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (entities[index].Cc != null)
                    {
                        try
                        {
                            AddressList ccField = entities[index].Cc;
                            for (int i = 0; i < ccField.Count; i++)
                            {
                                if (ccField[i] != null)
                                {
                                    try
                                    {
                                        MailboxAddress cc = (MailboxAddress)ccField[i];
                                        if (cc != null)
                                        {
                                            // Cc recipients are added with both the address and
                                            // the name cleaned.
                                            message.Recipients.Add(txtNoteConvert(cc.EmailAddress), txtNoteConvert(cc.DisplayName), MapiRecipientType.MAPI_CC);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (entities[index].Bcc != null)
                    {
                        try
                        {
                            AddressList bccField = entities[index].Bcc;
                            for (int i = 0; i < bccField.Count; i++)
                            {
                                if (bccField[i] != null)
                                {
                                    try
                                    {
                                        MailboxAddress bcc = (MailboxAddress)bccField[i];
                                        if (bcc != null)
                                        {
                                            message.Recipients.Add(txtNoteConvert(bcc.EmailAddress), txtNoteConvert(bcc.DisplayName), MapiRecipientType.MAPI_BCC);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (entities[index].To != null)
                    {
                        try
                        {
                            AddressList toField = entities[index].To;
                            for (int i = 0; i < toField.Count; i++)
                            {
                                if (toField[i] != null)
                                {
                                    try
                                    {
                                        MailboxAddress to = (MailboxAddress)toField[i];
                                        if (to != null)
                                        {
                                            // For To recipients only the display name is cleaned;
                                            // the address is passed as stored.
                                            message.Recipients.Add(to.EmailAddress, txtNoteConvert(to.DisplayName), MapiRecipientType.MAPI_TO);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // A later entity with a subject replaces one set earlier.
                    if (entities[index].Subject != null)
                    {
                        message.Subject = entities[index].Subject;
                    }
                }
                // These lines sit outside the loop but inside the null check, so a message with no
                // entities keeps its default times.
                message.DeliveryTime = mime.MainEntity.Date;
                message.ClientSubmitTime = mime.MainEntity.Date;
            }
        }

        /// <summary>
        /// Decodes the bytes as text with StreamReader's default, which is UTF-8 unless a
        /// byte-order mark says otherwise. The reader and stream are disposed on return.
        /// </summary>
        private static string ConvertByteStreamToTextStream(byte[] content)
        {
            using (MemoryStream stream = new MemoryStream(content))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Parses an EML file into a MapiMessage and appends it to targetFolder. Nothing happens
        /// until CreateFoldersInPST has set targetFolder. Parse errors are not caught here and
        /// reach the caller.
        /// </summary>
        private void AddEmlToPst(string emlPath)
        {
            if (targetFolder != null)
            {
                Mime mime = Mime.Parse(emlPath);
                MimeEntity[] entities = mime.MimeEntities;
                MapiMessage message = new MapiMessage();
                if (entities != null)
                {
                    try
                    {
                        InsertRecord(mime, message);
                        // Imported messages are marked as read.
                        message.SetMessageFlags(MapiMessageFlags.MSGFLAG_READ);
                    }
                    catch
                    {
                    }
                    // Attachments without a file name are not copied. Each attachment first tries
                    // the decoded data and falls back to the encoded bytes if that add throws; if
                    // both fail, it is dropped.
                    int attachmentCount = mime.Attachments.Length;
                    for (int i = 0; i < attachmentCount; i++)
                    {
                        if (mime.Attachments[i].ContentDisposition_FileName != null)
                        {
                            try
                            {
                                message.Attachments.Add(mime.Attachments[i].ContentDisposition_FileName, mime.Attachments[i].Data);
                            }
                            catch
                            {
                                try
                                {
                                    message.Attachments.Add(mime.Attachments[i].ContentDisposition_FileName, mime.Attachments[i].DataEncoded);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    try
                    {
                        // Body priority is HTML first, then text, then raw entity data. Text is
                        // stored as RTF when it contains the RTF header string and as plain text
                        // otherwise. In the last case each entity with data replaces the body in
                        // turn, so the last one wins, and it is always tagged as RTF.
                        if (mime.BodyHtml != null)
                        {
                            message.SetBodyContent(mime.BodyHtml, BodyContentType.Html);
                        }
                        else if (mime.BodyText != null)
                        {
                            if (mime.BodyText.Contains(Program.RM.GetString("ExRtfHeader")))
                            {
                                message.SetBodyContent(mime.BodyText, BodyContentType.Rtf);
                            }
                            else
                            {
                                message.SetBodyContent(mime.BodyText, BodyContentType.PlainText);
                            }
                        }
                        else
                        {
                            int entityCount = mime.MimeEntities.Length;
                            if (entityCount > 0)
                            {
                                for (int i = 0; i < entityCount; i++)
                                {
                                    MimeEntity entity = mime.MimeEntities[i];
                                    if (entity.Data != null)
                                    {
                                        message.SetBodyContent(ConvertByteStreamToTextStream(entity.Data), BodyContentType.Rtf);
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // This runs even when parsing yielded no entities, so an empty message is still
                // added.
                targetFolder.AddMessage(message);
            }
        }

        /// <summary>
        /// Performs the same extraction as AddEmlToPst, but writes the message to outputPath
        /// instead of a PST. saveType 8 writes EMLX, while 5 and every other value use the default
        /// Save. Every error, parsing included, is swallowed, so a failed conversion leaves no file
        /// and gives no signal.
        /// </summary>
        private void ConvertEmlToFile(string emlPath, string outputPath, int saveType)
        {
            try
            {
                Mime mime = Mime.Parse(emlPath);
                MimeEntity[] entities = mime.MimeEntities;
                MapiMessage message = new MapiMessage();
                if (entities != null)
                {
                    try
                    {
                        InsertRecord(mime, message);
                        message.SetMessageFlags(MapiMessageFlags.MSGFLAG_READ);
                    }
                    catch
                    {
                    }
                    int attachmentCount = mime.Attachments.Length;
                    for (int i = 0; i < attachmentCount; i++)
                    {
                        if (mime.Attachments[i].ContentDisposition_FileName != null)
                        {
                            try
                            {
                                message.Attachments.Add(mime.Attachments[i].ContentDisposition_FileName, mime.Attachments[i].Data);
                            }
                            catch
                            {
                                try
                                {
                                    message.Attachments.Add(mime.Attachments[i].ContentDisposition_FileName, mime.Attachments[i].DataEncoded);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    try
                    {
                        if (mime.BodyHtml != null)
                        {
                            message.SetBodyContent(mime.BodyHtml, BodyContentType.Html);
                        }
                        else if (mime.BodyText != null)
                        {
                            if (mime.BodyText.Contains(Program.RM.GetString("ExRtfHeader")))
                            {
                                message.SetBodyContent(mime.BodyText, BodyContentType.Rtf);
                            }
                            else
                            {
                                message.SetBodyContent(mime.BodyText, BodyContentType.PlainText);
                            }
                        }
                        else
                        {
                            int entityCount = mime.MimeEntities.Length;
                            if (entityCount > 0)
                            {
                                for (int i = 0; i < entityCount; i++)
                                {
                                    MimeEntity entity = mime.MimeEntities[i];
                                    if (entity.Data != null)
                                    {
                                        message.SetBodyContent(ConvertByteStreamToTextStream(entity.Data), BodyContentType.Rtf);
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                if (saveType == 5)
                {
                    message.Save(outputPath);
                }
                else if (saveType == 8)
                {
                    // EMLX output goes through CreateSaveOptions with the EmlxFormat save type.
                    message.Save(outputPath, Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.EmlxFormat));
                }
                else
                {
                    message.Save(outputPath);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes markup and punctuation through a fixed series of replacements, each applied to
        /// the result of the one before. It also deletes ':', ';', '?', '#', '&lt;' and '&gt;' from
        /// ordinary text. Example: '&lt;b&gt;Hi: you&lt;/b&gt;' loses both tags and then the colon,
        /// giving 'Hi you'.
        /// </summary>
        private static string CleanHtmlText(string text)
        {
            text = text.Replace("&lt;", "");
            text = text.Replace("<br>", "");
            text = text.Replace("<b>", "");
            text = text.Replace("</b>", "");
            text = text.Replace("<div>", "");
            text = text.Replace("</div>", "");
            text = text.Replace("&gt;", "");
            text = text.Replace("&amp;", "");
            text = text.Replace("#", "");
            text = text.Replace("<", "");
            text = text.Replace(">", "");
            text = text.Replace("&#39;", "");
            text = text.Replace("&quot;", "");
            text = text.Replace("?", "");
            text = text.Replace("&amp;", "");
            text = text.Replace("nbsp;", "");
            text = text.Replace("&nbsp;", "");
            text = text.Replace("</p>", "");
            text = text.Replace("<p>", "");
            text = text.Replace("<p", "");
            text = text.Replace("&lsquo;", "");
            text = text.Replace("&rsquo;", "");
            text = text.Replace("&ldquo;", "");
            text = text.Replace("&rdquo;", "");
            text = text.Replace("&hellip;", "");
            text = text.Replace(":", "");
            text = text.Replace(";", "");
            text = text.Replace("##", "");
            text = text.Replace("&hellip;", "");
            return text;
        }

        /// <summary>
        /// Creates each level of a backslash-separated path in turn, building the prefix one part
        /// at a time with a trailing backslash. Example: 'C:\a\b' checks and, where missing,
        /// creates 'C:\', 'C:\a\' and 'C:\a\b\'.
        /// </summary>
        public void CreateDirectories(string path)
        {
            string[] parts = path.Split(new char[] { '\\' });
            string currentDir = "";
            for (int i = 0; i < parts.Length; i++)
            {

                currentDir += parts[i] + "\\";
                if (!Directory.Exists(currentDir))
                {

                    Directory.CreateDirectory(currentDir);
                }

            }

        }

        /// <summary>
        /// Chooses the file path for the next output PST and records it in pstFileName and
        /// currentPstPath. With splitting on, the base name is DestinationStoreName without '.pst'
        /// and '.ost', plus the split prefix, the part number and the suffix, and the part number
        /// advances. Otherwise it is DestinationStoreName as is. Files are placed in selectedPath.
        /// </summary>
        public string getPSTPath(string SelectedFolder)
        {

            if (chkSplit.Checked)
            {
                pstFileName = DestinationStoreName;
                // Replace removes these strings anywhere in the name, not only at the end:
                // 'my.pst.old' becomes 'my.old'.
                pstFileName = pstFileName.Replace(".pst", "");
                pstFileName = pstFileName.Replace(".ost", "");
                // Example: 'Mail.ost' at part 0 gives 'Mail', then the prefix, '0' and the suffix,
                // and the next call uses 1.
                pstFileName = pstFileName + Program.RM.GetString("ExSplitPrefix") + Convert.ToString(splitPartNumber) + Program.RM.GetString("ExSplitSuffix");
                splitPartNumber = splitPartNumber + 1;
            }
            else
            {
                pstFileName = DestinationStoreName;

            }
            String outputfilepath = String.Concat(selectedPath, "\\", pstFileName, ".pst");
            // An existing file is never overwritten. Instead the current time, formatted in the
            // machine's culture with ':', '/', 'AM' and 'PM' removed, is appended. Anything else
            // in the culture's format, such as spaces, stays in the name.
            if (File.Exists(outputfilepath))
            {
                string tDate = System.DateTime.Now.ToString();
                tDate = tDate.Replace(":", "");
                tDate = tDate.Replace("/", "");
                tDate = tDate.Replace("AM", "");
                tDate = tDate.Replace("PM", "");
                outputfilepath = String.Concat(selectedPath, "\\", pstFileName, tDate, ".pst");
            }
            // Kept so the split check can measure the file currently being written.
            currentPstPath = outputfilepath;
            return outputfilepath;
        }

        /// <summary>
        /// Worker body for one export run. It runs off the UI thread, so every control access goes
        /// through Invoke when required. It locks the controls, opens the source store, exports
        /// every checked folder of _FolderList in the chosen format, disposes the source, closes
        /// the PST for format 0, and restores the controls. Finally it closes the form after a stop
        /// or reports completion. Errors for a single message or folder are swallowed and the loop
        /// moves on.
        /// </summary>
        private void Save_ProcessData(object sender, DoWorkEventArgs e)
        {
            // The default of 1 GB is replaced by the combo's value inside the Invoke below. Invoke
            // waits for the delegate, so the new value is in place before the loops read it.
            int splitSizeGB = 1;
            // When the source file is missing, nothing is exported and control goes straight to
            // the final message.
            if (File.Exists(OST_File_Path))
            {

                if (ProgBar.InvokeRequired)
                {
                    ProgBar.Invoke(new MethodInvoker(delegate
                    {
                        ProgBar.Value = 0;
                        btnloading.Visible = true;
                        btnloading.Active = true;
                        bntCancel.Text = Program.RM.GetString("ExStopButton");
                        bntSave.Enabled = false;
                        // The combo text must be a whole number for Convert.ToInt32.
                        splitSizeGB = System.Convert.ToInt32(comboThreads.Text);
                        // Disabling the format table keeps saveFormat and the split settings from
                        // changing while the worker reads them.
                        tableFormats.Enabled = false;
                    }));
                }
                else
                {
                    ProgBar.Value = 0;
                    btnloading.Visible = true;
                    btnloading.Active = true;
                    bntCancel.Text = Program.RM.GetString("ExStopButton");
                    bntSave.Enabled = false;
                    splitSizeGB = System.Convert.ToInt32(comboThreads.Text);
                    tableFormats.Enabled = false;
                }

                progressList = new List<savingLogProgress>();
                PersonalStorage ost;
                // ost and pstFromOST refer to the same store; the finally block disposes it
                // through ost.
                ost = pstFromOST = PersonalStorage.FromFile(OST_File_Path);
                try
                {
                    if (saveFormat == 0)
                    {
                        // The first PST part is created before any folder is examined, so even a
                        // run with no checked folders leaves a PST holding the standard folders.
                        Create(getPSTPath(selectedPath), DestinationStoreName);
                        foreach (clsFolderList folderItem in _FolderList)
                        {
                            // The stop flag is checked before each folder as well as before each
                            // message.
                            if (other_ost)
                            {
                                break;//User clicked stop button.
                            }
                            if (folderItem.TreeNode.Checked)
                            {
                                try
                                {
                                    // The tree entry's EntryId locates the folder in this run's
                                    // freshly opened store.
                                    FolderInfo sourceFolder = pstFromOST.GetFolderById(folderItem.folderInfo.EntryId);

                                    #region check log for maxsize
                                    // The size check runs only between folders, so a part can
                                    // exceed the limit by one folder's messages, and a single
                                    // large folder always stays in one part.
                                    if (chkSplit.Checked && splitSizeGB != 0)
                                    {
                                        // The cast to long happens before the multiplication, so 2
                                        // GB gives 2 * 1024^3 = 2,147,483,648 bytes and the
                                        // product does not overflow int.
                                        splitSizeBytes = (long)splitSizeGB * 1024 * 1024 * 1024;
                                        // FileInfo reads the current on-disk length of the open
                                        // part. When that length reaches the limit, the part is
                                        // closed and getPSTPath and Create open the next numbered
                                        // one.
                                        if (splitSizeBytes > 0 && new FileInfo(currentPstPath).Length >= splitSizeBytes)
                                        {
                                            CloseCreate();
                                            Create(getPSTPath(selectedPath), DestinationStoreName);
                                        }
                                    }
                                    #endregion

                                    // The order matters. The first call creates missing folders
                                    // with the right container class. The second only finds them
                                    // again and sets targetFolder, which AddMessage below writes
                                    // to.
                                    CreateSubFoldersInPST(sourceFolder.RetrieveFullPath(), sourceFolder.ContainerClass);
                                    CreateFoldersInPST(sourceFolder.RetrieveFullPath());

                                    currentProgress = new savingLogProgress();
                                    currentProgress.mailbox_name = DestinationStoreName;
                                    currentProgress.folder_path = sourceFolder.RetrieveFullPath();
                                    // The folder's message count as the store reports it, shown in
                                    // the list as loaded.
                                    currentProgress.loaded_message_count = sourceFolder.ContentCount;
                                    currentProgress.saved_message_count = 0;

                                    try
                                    {
                                        if (ProgBar.InvokeRequired)
                                        {
                                            ProgBar.Invoke(new MethodInvoker(delegate
                                            {
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                                if (currentProgress != null)
                                                {
                                                    lstProgressBar.AddObject(currentProgress);
                                                    lstProgressBar.RefreshObject(currentProgress);
                                                    // Scrolls to the row just added, which is the last
                                                    // one in the list.
                                                    lstProgressBar.EnsureVisible(lstProgressBar.GetItemCount() - 1);
                                                }
                                            }));
                                        }
                                        else
                                        {
                                            if (currentProgress != null)
                                            {
                                                lstProgressBar.AddObject(currentProgress);
                                                lstProgressBar.RefreshObject(currentProgress);
                                                lstProgressBar.EnsureVisible(lstProgressBar.GetItemCount() - 1);
                                            }
                                            SavedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                            SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                        }

                                        // Reads the folder's message list once; the loop below
                                        // extracts each entry in turn.
                                        MessageInfoCollection messageInfoCollection = sourceFolder.GetContents();


                                        if (ProgBar.InvokeRequired)
                                        {
                                            ProgBar.Invoke(new MethodInvoker(delegate
                                            {
                                                // Maximum is one above the count, so the largest
                                                // value set below, equal to the count, stays in
                                                // range, and an empty folder still gets a valid
                                                // maximum of 1.
                                                ProgBar.Maximum = messageInfoCollection.Count + 1;
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                            }));
                                        }
                                        else
                                        {
                                            ProgBar.Maximum = messageInfoCollection.Count + 1;
                                            SavedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                            SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                        }

                                        if (messageInfoCollection.Count > 0)
                                        {
                                            int iCount = 0;
                                            int maxCount = messageInfoCollection.Count;
                                            foreach (MessageInfo info in messageInfoCollection)
                                            {

                                                iCount++;
                                                currentProgress.saved_message_count = iCount;
                                                // && binds tighter than ||, so the loop ends when
                                                // Stop was pressed, or when the edition differs from
                                                // the trial string and this is message 31 or later.
                                                // In that case at most 30 messages per folder are
                                                // written.
                                                if (other_ost || SoftwareAs != Program.RM.GetString("ExTrialVersion") && iCount > 30)
                                                {
                                                    break;
                                                }

                                                try
                                                {
                                                    // The message is extracted from the source and added
                                                    // straight into the current PST folder without
                                                    // passing through a file.
                                                    MapiMessage message = pstFromOST.ExtractMessage(info);
                                                    targetFolder.AddMessage(message);
                                                    if (LoadedLabel.InvokeRequired)
                                                    {
                                                        int progressValue = iCount;
                                                        LoadedLabel.Invoke(new MethodInvoker(delegate
                                                        {
                                                            ProgBar.Value = progressValue;
                                                            if (message.Subject != null)
                                                            {
                                                                // The status text is assembled from resource pieces:
                                                                // label, index, 'of', total, 'to' label, subject and
                                                                // path suffix. A message with a null subject leaves
                                                                // the previous text and skips the row refresh.
                                                                SavedLabel.Text = Program.RM.GetString("ExSavingMessageLabel") + progressValue.ToString() + Program.RM.GetString("ExOf") + maxCount.ToString() + Program.RM.GetString("ExToLabel") + message.Subject + Program.RM.GetString("ExPath");
                                                                if (currentProgress != null)
                                                                {
                                                                    lstProgressBar.RefreshObject(currentProgress);
                                                                }
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        if (message.Subject != null)
                                                        {
                                                            SavedLabel.Text = Program.RM.GetString("ExSavingMessageLabel") + iCount.ToString() + Program.RM.GetString("ExOf") + maxCount.ToString() + Program.RM.GetString("ExToLabel") + message.Subject + Program.RM.GetString("ExPath");
                                                            if (currentProgress != null)
                                                            {
                                                                lstProgressBar.RefreshObject(currentProgress);
                                                            }
                                                        }
                                                    }
                                                }
                                                catch
                                                {

                                                }

                                            }
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }
                                catch
                                {

                                }
                            }
                        }
                    }
                    else if (saveFormat == 5 || saveFormat == 2 || saveFormat == 1 || saveFormat == 3)
                    {
                        // One PDF creator serves the whole run. It is used only by format 3 but is
                        // also created for the MSG, VCF and ICS runs that share this branch.
                        PDFCreatorTool.PDFCreator pdfCreator = new PDFCreatorTool.PDFCreator();
                        pdfCreator.tempPath = temp_path;

                        foreach (clsFolderList folderItem in _FolderList)
                        {
                            if (other_ost)
                            {
                                break;//User clicked stop button.
                            }
                            if (folderItem.TreeNode.Checked)
                            {
                                try
                                {
                                    FolderInfo sourceFolder = pstFromOST.GetFolderById(folderItem.folderInfo.EntryId);
                                    // getDir flattens the folder's full path into a single
                                    // directory name under the destination, so nested source
                                    // folders become sibling directories.
                                    string outputFolder = String.Concat(selectedPath, "\\", getDir(sourceFolder.RetrieveFullPath()));
                                    // CreateDirectory does nothing when the directory already
                                    // exists.
                                    System.IO.Directory.CreateDirectory(outputFolder);

                                    currentProgress = new savingLogProgress();
                                    currentProgress.mailbox_name = DestinationStoreName;
                                    currentProgress.folder_path = sourceFolder.RetrieveFullPath();
                                    currentProgress.loaded_message_count = sourceFolder.ContentCount;
                                    currentProgress.saved_message_count = 0;
                                    try
                                    {
                                        if (ProgBar.InvokeRequired)
                                        {
                                            ProgBar.Invoke(new MethodInvoker(delegate
                                            {
                                                // In this branch the opening text goes to
                                                // LoadedLabel as well as SavedLabel.
                                                LoadedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                            }));
                                        }
                                        else
                                        {
                                            LoadedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                            SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                        }

                                        MessageInfoCollection messageInfoCollection = sourceFolder.GetContents();
                                        if (ProgBar.InvokeRequired)
                                        {
                                            ProgBar.Invoke(new MethodInvoker(delegate
                                            {
                                                ProgBar.Maximum = messageInfoCollection.Count + 1;
                                                LoadedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                                if (currentProgress != null)
                                                {
                                                    lstProgressBar.AddObject(currentProgress);
                                                    lstProgressBar.RefreshObject(currentProgress);
                                                    lstProgressBar.EnsureVisible(lstProgressBar.GetItemCount() - 1);
                                                }
                                            }));
                                        }
                                        else
                                        {
                                            ProgBar.Maximum = messageInfoCollection.Count + 1;
                                            SavedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                            SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                            if (currentProgress != null)
                                            {
                                                lstProgressBar.AddObject(currentProgress);
                                                lstProgressBar.RefreshObject(currentProgress);
                                                lstProgressBar.EnsureVisible(lstProgressBar.GetItemCount() - 1);
                                            }
                                        }

                                        if (messageInfoCollection.Count > 0)
                                        {
                                            int iCount = 0;
                                            int maxCount = messageInfoCollection.Count;
                                            foreach (MessageInfo info in messageInfoCollection)
                                            {

                                                iCount++;
                                                // Same rule as the PST branch: stop on request, or
                                                // after 30 messages when the edition differs from
                                                // the trial string. Here the saved count is updated
                                                // only after this test.
                                                if (other_ost || SoftwareAs != Program.RM.GetString("ExTrialVersion") && iCount > 30)
                                                {
                                                    break;
                                                }
                                                currentProgress.saved_message_count = iCount;
                                                try
                                                {
                                                    MapiMessage message = pstFromOST.ExtractMessage(info);
                                                    // The file name starts from the subject. A null
                                                    // subject becomes empty so the replacements below
                                                    // always have a string to work on.
                                                    string fileName = message.Subject;
                                                    if (string.IsNullOrEmpty(fileName))
                                                    {
                                                        fileName = "";
                                                    }
                                                    // Carriage returns, '<', '>', '#', '/', '\', the
                                                    // apostrophe, ':' and '?' are removed. The regex
                                                    // then drops control characters 0x00 to 0x1F, the
                                                    // double quote, '*' and '|'.
                                                    fileName = fileName.Replace("\r", "");
                                                    fileName = fileName.Replace("<", "");
                                                    fileName = fileName.Replace(">", "");
                                                    fileName = fileName.Replace("\r", "");
                                                    fileName = fileName.Replace("#", "");
                                                    fileName = fileName.Replace("/", "");
                                                    fileName = fileName.Replace("\\", "");
                                                    fileName = fileName.Replace("'", "");
                                                    fileName = fileName.Replace(":", "");
                                                    fileName = fileName.Replace("?", "");
                                                    fileName = System.Text.RegularExpressions.Regex.Replace(fileName, "[\\x00-\\x1f\"*|]", "");
                                                    // The per-folder message number is appended, so 'Re:
                                                    // Q?' as message 3 becomes 'Re Q3', and an empty
                                                    // subject becomes just '3'.
                                                    fileName += iCount.ToString();
                                                    // When the folder path plus the name exceeds 250
                                                    // characters, the name is cut to its first 25
                                                    // characters, and the cut can remove the number
                                                    // appended above.
                                                    if (SafeLength(outputFolder + "\\" + fileName) > 250)
                                                    {
                                                        fileName = fileName.Substring(0, Math.Min(25, fileName.Length));
                                                    }
                                                    if (saveFormat == 2)
                                                    {
                                                        try
                                                        {
                                                            MapiContact contact = new MapiContact();
                                                            // ToMapiMessageItem returns the typed item. A
                                                            // message that is not a contact fails this cast and
                                                            // is skipped without notice.
                                                            contact = (MapiContact)message.ToMapiMessageItem();
                                                            contact.Save(outputFolder + "\\" + fileName + Program.RM.GetString("ExVCFFileExt"), ContactSaveFormat.VCard);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                    else if (saveFormat == 3)
                                                    {
                                                        try
                                                        {
                                                            // Unlike the other formats, PDF errors are shown to
                                                            // the user, one message box per failing message,
                                                            // opened from the worker thread.
                                                            pdfCreator.CreatePDFFromHTMLFile(message, outputFolder + "\\" + fileName + Program.RM.GetString("ExPDFFileExt"));
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            MessageBox.Show(ex.Message, _pd.pd_title);
                                                        }
                                                    }
                                                    else if (saveFormat == 1)
                                                    {
                                                        try
                                                        {
                                                            MapiCalendar calendar = new MapiCalendar();
                                                            // The same cast pattern as VCF, so items that are
                                                            // not calendar entries are skipped without notice.
                                                            calendar = (MapiCalendar)message.ToMapiMessageItem();
                                                            calendar.Save(outputFolder + "\\" + fileName + Program.RM.GetString("ExICSFileExt"), Aspose.Email.Calendar.AppointmentSaveFormat.Ics);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {
                                                            // Only format 5 reaches this else, which saves the
                                                            // message as MSG with the default Save.
                                                            message.Save(outputFolder + "\\" + fileName + Program.RM.GetString("ExMSGFileExt"));
                                                        }
                                                        catch
                                                        {

                                                        }
                                                    }
                                                    // Progress updates even when the save above failed,
                                                    // since those errors were caught.
                                                    if (SavedLabel.InvokeRequired)
                                                    {
                                                        int progressValue = iCount;
                                                        SavedLabel.Invoke(new MethodInvoker(delegate
                                                        {
                                                            ProgBar.Value = progressValue;
                                                            if (message.Subject != null)
                                                            {
                                                                SavedLabel.Text = Program.RM.GetString("ExSavingMessageLabel") + progressValue.ToString() + Program.RM.GetString("ExOf") + maxCount.ToString() + Program.RM.GetString("ExToLabel") + message.Subject + Program.RM.GetString("ExPath");
                                                            }
                                                            if (currentProgress != null)
                                                            {
                                                                lstProgressBar.RefreshObject(currentProgress);
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        if (message.Subject != null)
                                                        {
                                                            SavedLabel.Text = Program.RM.GetString("ExSavingMessageLabel") + iCount.ToString() + Program.RM.GetString("ExOf") + maxCount.ToString() + Program.RM.GetString("ExToLabel") + message.Subject + Program.RM.GetString("ExPath");
                                                        }
                                                        if (currentProgress != null)
                                                        {
                                                            lstProgressBar.RefreshObject(currentProgress);
                                                        }
                                                    }
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }
                                catch
                                {

                                }
                            }
                        }
                    }
                    else if (saveFormat == 4)
                    {
                        // EML branch: one file per mail item in the flattened folder directory; no
                        // PST is created.
                        foreach (clsFolderList folderItem in _FolderList)
                        {
                            if (other_ost)
                            {
                                break;//User clicked stop button.
                            }
                            if (folderItem.TreeNode.Checked)
                            {
                                try
                                {
                                    FolderInfo sourceFolder = pstFromOST.GetFolderById(folderItem.folderInfo.EntryId);
                                    String outputFolder = String.Concat(selectedPath, "\\", getDir(sourceFolder.RetrieveFullPath()));
                                    currentProgress = new savingLogProgress();
                                    currentProgress.mailbox_name = DestinationStoreName;
                                    currentProgress.folder_path = sourceFolder.RetrieveFullPath();
                                    currentProgress.loaded_message_count = sourceFolder.ContentCount;
                                    currentProgress.saved_message_count = 0;
                                    System.IO.Directory.CreateDirectory(outputFolder);

                                    try
                                    {
                                        if (ProgBar.InvokeRequired)
                                        {
                                            ProgBar.Invoke(new MethodInvoker(delegate
                                            {
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                            }));
                                        }
                                        else
                                        {
                                            SavedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                            SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");

                                        }
                                        MessageInfoCollection messageInfoCollection = sourceFolder.GetContents();

                                        if (ProgBar.InvokeRequired)
                                        {
                                            ProgBar.Invoke(new MethodInvoker(delegate
                                            {
                                                ProgBar.Maximum = messageInfoCollection.Count + 1;
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                                if (currentProgress != null)
                                                {
                                                    lstProgressBar.AddObject(currentProgress);
                                                    lstProgressBar.RefreshObject(currentProgress);
                                                    lstProgressBar.EnsureVisible(lstProgressBar.GetItemCount() - 1);
                                                }
                                            }));
                                        }
                                        else
                                        {
                                            ProgBar.Maximum = messageInfoCollection.Count + 1;
                                            SavedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                            SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                            if (currentProgress != null)
                                            {
                                                lstProgressBar.AddObject(currentProgress);
                                                lstProgressBar.RefreshObject(currentProgress);
                                                lstProgressBar.EnsureVisible(lstProgressBar.GetItemCount() - 1);
                                            }
                                        }

                                        if (messageInfoCollection.Count > 0)
                                        {
                                            int iCount = 0;
                                            int maxCount = messageInfoCollection.Count;
                                            foreach (MessageInfo info in messageInfoCollection)
                                            {
                                                iCount++;
                                                if (other_ost || SoftwareAs != Program.RM.GetString("ExTrialVersion") && iCount > 30)
                                                {
                                                    break;
                                                }
                                                currentProgress.saved_message_count = iCount;
                                                try
                                                {
                                                    MapiMessage message = pstFromOST.ExtractMessage(info);
                                                    // Items whose lower-cased message class contains a
                                                    // contact, note, journal, appointment or task
                                                    // keyword are not written, but the counter and the
                                                    // progress display still advance for them.
                                                    if (!message.MessageClass.ToLower().Contains(Program.RM.GetString("ExContactKeyword")) && !message.MessageClass.ToLower().Contains(Program.RM.GetString("ExNoteKeyword")) && !message.MessageClass.ToLower().Contains(Program.RM.GetString("ExJournalKeyword")) && !message.MessageClass.ToLower().Contains(Program.RM.GetString("ExAppointmentKeyword")) && !message.MessageClass.ToLower().Contains(Program.RM.GetString("ExTaskKeyword")))
                                                    {
                                                        var fileName = message.Subject;
                                                        if (string.IsNullOrEmpty(fileName))
                                                        {
                                                            fileName = "";
                                                        }
                                                        fileName = fileName.Replace("\r", "");
                                                        fileName = fileName.Replace("<", "");
                                                        fileName = fileName.Replace(">", "");
                                                        fileName = fileName.Replace("\r", "");
                                                        fileName = fileName.Replace("#", "");
                                                        fileName = fileName.Replace("/", "");
                                                        fileName = fileName.Replace("\\", "");
                                                        fileName = fileName.Replace("'", "");
                                                        fileName = fileName.Replace(":", "");
                                                        fileName = fileName.Replace("?", "");
                                                        fileName = System.Text.RegularExpressions.Regex.Replace(fileName, "[\\x00-\\x1f\"*|]", "");
                                                        fileName += iCount.ToString();
                                                        if (SafeLength(outputFolder + "\\" + fileName) > 250)
                                                        {
                                                            fileName = fileName.Substring(0, Math.Min(25, fileName.Length));
                                                        }
                                                        // DefaultEml writes the message in EML form with the
                                                        // extension from the resources.
                                                        message.Save(String.Concat(outputFolder, "\\", fileName, Program.RM.GetString("ExEMLFileExt")), Aspose.Email.SaveOptions.DefaultEml);

                                                    }
                                                    if (SavedLabel.InvokeRequired)
                                                    {
                                                        int progressValue = iCount;
                                                        SavedLabel.Invoke(new MethodInvoker(delegate
                                                        {
                                                            ProgBar.Value = progressValue;
                                                            if (message.Subject != null)
                                                            {
                                                                SavedLabel.Text = Program.RM.GetString("ExSavingMessageLabel") + progressValue.ToString() + Program.RM.GetString("ExOf") + maxCount.ToString() + Program.RM.GetString("ExToLabel") + message.Subject + Program.RM.GetString("ExPath");
                                                            }
                                                            if (currentProgress != null)
                                                            {
                                                                lstProgressBar.RefreshObject(currentProgress);
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        if (message.Subject != null)
                                                        {
                                                            SavedLabel.Text = Program.RM.GetString("ExSavingMessageLabel") + iCount.ToString() + Program.RM.GetString("ExOf") + maxCount.ToString() + Program.RM.GetString("ExToLabel") + message.Subject + Program.RM.GetString("ExPath");
                                                        }
                                                        if (currentProgress != null)
                                                        {
                                                            lstProgressBar.RefreshObject(currentProgress);
                                                        }
                                                    }
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }
                                catch
                                {

                                }
                            }
                        }
                    }
                    else if (saveFormat == 6)
                    {
                        // MBOX branch: each mail folder becomes one .mbox file in its flattened
                        // directory. The file is built by saving each message as a temporary EML,
                        // copying it in and deleting it.
                        foreach (clsFolderList folderItem in _FolderList)
                        {
                            if (other_ost)
                            {
                                break;//User clicked stop button.
                            }
                            if (folderItem.TreeNode.Checked)
                            {
                                try
                                {
                                    FolderInfo sourceFolder = pstFromOST.GetFolderById(folderItem.folderInfo.EntryId);
                                    String outputFolder = String.Concat(selectedPath, "\\", getDir(sourceFolder.RetrieveFullPath()));
                                    currentProgress = new savingLogProgress();
                                    currentProgress.mailbox_name = DestinationStoreName;
                                    currentProgress.folder_path = sourceFolder.RetrieveFullPath();
                                    currentProgress.loaded_message_count = sourceFolder.ContentCount;
                                    currentProgress.saved_message_count = 0;
                                    System.IO.Directory.CreateDirectory(outputFolder);

                                    // This filter tests the folder's container class rather than
                                    // each message's class. A non-mail folder is skipped entirely,
                                    // with no file and no progress row, because the row is added
                                    // only inside this block.
                                    if (!sourceFolder.ContainerClass.ToLower().Contains(Program.RM.GetString("ExContactKeyword")) && !sourceFolder.ContainerClass.ToLower().Contains(Program.RM.GetString("ExNoteKeyword")) && !sourceFolder.ContainerClass.ToLower().Contains(Program.RM.GetString("ExJournalKeyword")) && !sourceFolder.ContainerClass.ToLower().Contains(Program.RM.GetString("ExAppointmentKeyword")) && !sourceFolder.ContainerClass.ToLower().Contains(Program.RM.GetString("ExTaskKeyword")))
                                    {
                                        // The display name has '>', '<', ':' and '\' turned into
                                        // '-', so a folder 'A:B' gives 'A-B.mbox'.
                                        string mboxName = sourceFolder.DisplayName.Replace(">", "-").Replace("<", "-").Replace(":", "-").Replace("\\", "-");

                                        string mboxPath = outputFolder + "\\" + mboxName + ".mbox";

                                        // StreamWriter replaces any existing file of that name and
                                        // writes UTF-8.
                                        mboxWriter = new StreamWriter(mboxPath);

                                        try
                                        {
                                            if (ProgBar.InvokeRequired)
                                            {
                                                ProgBar.Invoke(new MethodInvoker(delegate
                                                {
                                                    SavedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                                    SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                                    if (currentProgress != null)
                                                    {
                                                        lstProgressBar.AddObject(currentProgress);
                                                        lstProgressBar.RefreshObject(currentProgress);
                                                        lstProgressBar.EnsureVisible(lstProgressBar.GetItemCount() - 1);
                                                    }
                                                }));
                                            }
                                            else
                                            {
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                                if (currentProgress != null)
                                                {
                                                    lstProgressBar.AddObject(currentProgress);
                                                    lstProgressBar.RefreshObject(currentProgress);
                                                    lstProgressBar.EnsureVisible(lstProgressBar.GetItemCount() - 1);
                                                }
                                            }

                                            MessageInfoCollection messageInfoCollection = sourceFolder.GetContents();

                                            if (ProgBar.InvokeRequired)
                                            {
                                                ProgBar.Invoke(new MethodInvoker(delegate
                                                {
                                                    ProgBar.Maximum = messageInfoCollection.Count + 1;
                                                    SavedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                                    SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                                }));
                                            }
                                            else
                                            {
                                                ProgBar.Maximum = messageInfoCollection.Count + 1;
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                            }

                                            if (messageInfoCollection.Count > 0)
                                            {
                                                int iCount = 0;
                                                int maxCount = messageInfoCollection.Count;
                                                foreach (MessageInfo info in messageInfoCollection)
                                                {
                                                    iCount++;
                                                    if (other_ost || SoftwareAs != Program.RM.GetString("ExTrialVersion") && iCount > 30)
                                                    {
                                                        break;
                                                    }
                                                    currentProgress.saved_message_count = iCount;
                                                    try
                                                    {
                                                        MapiMessage message = pstFromOST.ExtractMessage(info);
                                                        // Messages inside a mail folder are filtered again
                                                        // by their own message class before they are
                                                        // written.
                                                        if (!message.MessageClass.ToLower().Contains(Program.RM.GetString("ExContactKeyword")) && !message.MessageClass.ToLower().Contains(Program.RM.GetString("ExNoteKeyword")) && !message.MessageClass.ToLower().Contains(Program.RM.GetString("ExJournalKeyword")) && !message.MessageClass.ToLower().Contains(Program.RM.GetString("ExAppointmentKeyword")) && !message.MessageClass.ToLower().Contains(Program.RM.GetString("ExTaskKeyword")))
                                                        {
                                                            var fileName = message.Subject;

                                                            if (string.IsNullOrEmpty(fileName))
                                                            {
                                                                fileName = "";
                                                            }
                                                            fileName = fileName.Replace("\r", "");
                                                            fileName = fileName.Replace("<", "");
                                                            fileName = fileName.Replace(">", "");
                                                            fileName = fileName.Replace("\r", "");
                                                            fileName = fileName.Replace("#", "");
                                                            fileName = fileName.Replace("/", "");
                                                            fileName = fileName.Replace("\\", "");
                                                            fileName = fileName.Replace("'", "");
                                                            fileName = fileName.Replace(":", "");
                                                            fileName = fileName.Replace("?", "");
                                                            fileName = System.Text.RegularExpressions.Regex.Replace(fileName, "[\\x00-\\x1f\"*|]", "");
                                                            fileName += iCount.ToString();
                                                            if (SafeLength(outputFolder + "\\" + fileName) > 250)
                                                            {
                                                                fileName = fileName.Substring(0, Math.Min(25, fileName.Length));
                                                            }

                                                            // The EML is only a temporary step; it is appended
                                                            // to the mbox and then deleted.
                                                            string emlPath = outputFolder + "\\" + fileName + Program.RM.GetString("ExEMLFileExt");
                                                            message.Save(emlPath, Aspose.Email.SaveOptions.DefaultEml);

                                                            try
                                                            {
                                                                #region MBOX format

                                                                if (File.Exists(emlPath))
                                                                {
                                                                    // Each message is preceded by the separator line
                                                                    // from the resources and a newline, and followed by
                                                                    // another newline.
                                                                    String fromLine = Program.RM.GetString("ExMboxFormat");
                                                                    // The whole EML is read into memory before it is
                                                                    // written out.
                                                                    StreamReader reader = new StreamReader(emlPath);
                                                                    string content = reader.ReadToEnd();
                                                                    reader.Close();
                                                                    mboxWriter.Write(fromLine);
                                                                    mboxWriter.Write(Environment.NewLine);
                                                                    mboxWriter.Write(content);
                                                                    mboxWriter.Write(Environment.NewLine);
                                                                    File.Delete(emlPath);
                                                                }
                                                                #endregion
                                                            }
                                                            catch { }
                                                        }
                                                        if (SavedLabel.InvokeRequired)
                                                        {
                                                            int progressValue = iCount;
                                                            SavedLabel.Invoke(new MethodInvoker(delegate
                                                            {
                                                                ProgBar.Value = progressValue;
                                                                if (message.Subject != null)
                                                                {
                                                                    SavedLabel.Text = Program.RM.GetString("ExSavingMessageLabel") + progressValue.ToString() + Program.RM.GetString("ExOf") + maxCount.ToString() + Program.RM.GetString("ExToLabel") + message.Subject + Program.RM.GetString("ExPath");
                                                                }
                                                                if (currentProgress != null)
                                                                {
                                                                    lstProgressBar.RefreshObject(currentProgress);
                                                                }
                                                            }));
                                                        }
                                                        else
                                                        {
                                                            if (message.Subject != null)
                                                            {
                                                                SavedLabel.Text = Program.RM.GetString("ExSavingMessageLabel") + iCount.ToString() + Program.RM.GetString("ExOf") + maxCount.ToString() + Program.RM.GetString("ExToLabel") + message.Subject + Program.RM.GetString("ExPath");
                                                            }
                                                            if (currentProgress != null)
                                                            {
                                                                lstProgressBar.RefreshObject(currentProgress);
                                                            }
                                                        }
                                                    }
                                                    catch
                                                    {

                                                    }
                                                }
                                            }
                                        }
                                        catch
                                        {

                                        }
                                        // Closing flushes the mbox. The try above catches
                                        // everything, so this line runs once the writer exists.
                                        mboxWriter.Close();
                                    }
                                }
                                catch
                                {

                                }
                            }
                        }
                    }
                    else if (saveFormat == 8)
                    {
                        // EMLX branch. The stop test comes before the counter here, and the limit
                        // test follows it.
                        foreach (clsFolderList folderItem in _FolderList)
                        {
                            if (other_ost)
                            {
                                break;//User clicked stop button.
                            }
                            if (folderItem.TreeNode.Checked)
                            {
                                try
                                {
                                    FolderInfo sourceFolder = pstFromOST.GetFolderById(folderItem.folderInfo.EntryId);
                                    String outputFolder = String.Concat(selectedPath, "\\", getDir(sourceFolder.RetrieveFullPath()));
                                    System.IO.Directory.CreateDirectory(outputFolder);
                                    currentProgress = new savingLogProgress();
                                    currentProgress.mailbox_name = DestinationStoreName;
                                    currentProgress.folder_path = sourceFolder.RetrieveFullPath();
                                    currentProgress.loaded_message_count = sourceFolder.ContentCount;
                                    currentProgress.saved_message_count = 0;

                                    try
                                    {
                                        if (ProgBar.InvokeRequired)
                                        {
                                            ProgBar.Invoke(new MethodInvoker(delegate
                                            {
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                                if (currentProgress != null)
                                                {
                                                    lstProgressBar.AddObject(currentProgress);
                                                    lstProgressBar.RefreshObject(currentProgress);
                                                    lstProgressBar.EnsureVisible(lstProgressBar.GetItemCount() - 1);
                                                }
                                            }));
                                        }
                                        else
                                        {
                                            SavedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                            SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                            if (currentProgress != null)
                                            {
                                                lstProgressBar.AddObject(currentProgress);
                                                lstProgressBar.RefreshObject(currentProgress);
                                                lstProgressBar.EnsureVisible(lstProgressBar.GetItemCount() - 1);
                                            }
                                        }

                                        MessageInfoCollection messageInfoCollection = sourceFolder.GetContents();

                                        if (ProgBar.InvokeRequired)
                                        {
                                            ProgBar.Invoke(new MethodInvoker(delegate
                                            {
                                                ProgBar.Maximum = messageInfoCollection.Count + 1;
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                            }));
                                        }
                                        else
                                        {
                                            ProgBar.Maximum = messageInfoCollection.Count + 1;
                                            SavedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                            SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                        }

                                        if (messageInfoCollection.Count > 0)
                                        {
                                            int iCount = 0;
                                            int maxCount = messageInfoCollection.Count;
                                            foreach (MessageInfo info in messageInfoCollection)
                                            {
                                                if (other_ost)
                                                {
                                                    break;
                                                }
                                                iCount++;
                                                if (SoftwareAs != Program.RM.GetString("ExTrialVersion") && iCount > 30)
                                                {
                                                    break;
                                                }
                                                currentProgress.saved_message_count = iCount;
                                                try
                                                {
                                                    MapiMessage message = pstFromOST.ExtractMessage(info);
                                                    // Same class filter as EML: non-mail items advance
                                                    // the counter without producing a file.
                                                    if (!message.MessageClass.ToLower().Contains(Program.RM.GetString("ExContactKeyword")) && !message.MessageClass.ToLower().Contains(Program.RM.GetString("ExNoteKeyword")) && !message.MessageClass.ToLower().Contains(Program.RM.GetString("ExJournalKeyword")) && !message.MessageClass.ToLower().Contains(Program.RM.GetString("ExAppointmentKeyword")) && !message.MessageClass.ToLower().Contains(Program.RM.GetString("ExTaskKeyword")))
                                                    {
                                                        var fileName = message.Subject;
                                                        if (string.IsNullOrEmpty(fileName))
                                                        {
                                                            fileName = "";
                                                        }
                                                        fileName = fileName.Replace("\r", "");
                                                        fileName = fileName.Replace("<", "");
                                                        fileName = fileName.Replace(">", "");
                                                        fileName = fileName.Replace("\r", "");
                                                        fileName = fileName.Replace("#", "");
                                                        fileName = fileName.Replace("/", "");
                                                        fileName = fileName.Replace("\\", "");
                                                        fileName = fileName.Replace("'", "");
                                                        fileName = fileName.Replace(":", "");
                                                        fileName = fileName.Replace("?", "");
                                                        fileName = System.Text.RegularExpressions.Regex.Replace(fileName, "[\\x00-\\x1f\"*|]", "");
                                                        fileName += iCount.ToString();
                                                        if (SafeLength(outputFolder + "\\" + fileName) > 250)
                                                        {
                                                            fileName = fileName.Substring(0, Math.Min(25, fileName.Length));
                                                        }
                                                        // Saved in EMLX form through CreateSaveOptions with
                                                        // the EMLX extension from the resources.
                                                        message.Save(String.Concat(outputFolder, "\\", fileName, Program.RM.GetString("ExEMLXFileExt")), Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.EmlxFormat));
                                                    }
                                                    if (SavedLabel.InvokeRequired)
                                                    {
                                                        int progressValue = iCount;
                                                        SavedLabel.Invoke(new MethodInvoker(delegate
                                                        {
                                                            ProgBar.Value = progressValue;
                                                            if (message.Subject != null)
                                                            {
                                                                SavedLabel.Text = Program.RM.GetString("ExSavingMessageLabel") + progressValue.ToString() + Program.RM.GetString("ExOf") + maxCount.ToString() + Program.RM.GetString("ExToLabel") + message.Subject + Program.RM.GetString("ExPath");
                                                            }
                                                            if (currentProgress != null)
                                                            {
                                                                lstProgressBar.RefreshObject(currentProgress);
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        if (message.Subject != null)
                                                        {
                                                            SavedLabel.Text = Program.RM.GetString("ExSavingMessageLabel") + iCount.ToString() + Program.RM.GetString("ExOf") + maxCount.ToString() + Program.RM.GetString("ExToLabel") + message.Subject + Program.RM.GetString("ExPath");
                                                        }
                                                        if (currentProgress != null)
                                                        {
                                                            lstProgressBar.RefreshObject(currentProgress);
                                                        }
                                                    }
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }
                                catch
                                {

                                }
                            }
                        }
                    }
                    else if (saveFormat == 7)
                    {
                        // HTML branch: same filtering and naming as EMLX, with each mail item
                        // written through DefaultHtml.
                        foreach (clsFolderList folderItem in _FolderList)
                        {
                            if (other_ost)
                            {
                                break;//User clicked stop button.
                            }
                            if (folderItem.TreeNode.Checked)
                            {
                                try
                                {
                                    FolderInfo sourceFolder = pstFromOST.GetFolderById(folderItem.folderInfo.EntryId);
                                    String outputFolder = String.Concat(selectedPath, "\\", getDir(sourceFolder.RetrieveFullPath()));
                                    System.IO.Directory.CreateDirectory(outputFolder);
                                    currentProgress = new savingLogProgress();
                                    currentProgress.mailbox_name = DestinationStoreName;
                                    currentProgress.folder_path = sourceFolder.RetrieveFullPath();
                                    currentProgress.loaded_message_count = sourceFolder.ContentCount;
                                    currentProgress.saved_message_count = 0;

                                    try
                                    {
                                        if (ProgBar.InvokeRequired)
                                        {
                                            ProgBar.Invoke(new MethodInvoker(delegate
                                            {
                                                // As in the MSG group, the opening text goes to
                                                // LoadedLabel as well as SavedLabel.
                                                LoadedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                                if (currentProgress != null)
                                                {
                                                    lstProgressBar.AddObject(currentProgress);
                                                    lstProgressBar.RefreshObject(currentProgress);
                                                    lstProgressBar.EnsureVisible(lstProgressBar.GetItemCount() - 1);
                                                }
                                            }));
                                        }
                                        else
                                        {
                                            LoadedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                            SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                            if (currentProgress != null)
                                            {
                                                lstProgressBar.AddObject(currentProgress);
                                                lstProgressBar.RefreshObject(currentProgress);
                                                lstProgressBar.EnsureVisible(lstProgressBar.GetItemCount() - 1);
                                            }
                                        }

                                        MessageInfoCollection messageInfoCollection = sourceFolder.GetContents();

                                        if (ProgBar.InvokeRequired)
                                        {
                                            ProgBar.Invoke(new MethodInvoker(delegate
                                            {
                                                ProgBar.Maximum = messageInfoCollection.Count + 1;
                                                SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                                LoadedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                            }));
                                        }
                                        else
                                        {
                                            ProgBar.Maximum = messageInfoCollection.Count + 1;
                                            LoadedLabel.Text = Program.RM.GetString("ExOpeningMessagesLabel");
                                            SavedLabel.Text = Program.RM.GetString("ExOpeningMessageLabel") + sourceFolder.RetrieveFullPath() + Program.RM.GetString("ExPath");
                                        }

                                        if (messageInfoCollection.Count > 0)
                                        {
                                            int iCount = 0;
                                            int maxCount = messageInfoCollection.Count;
                                            foreach (MessageInfo info in messageInfoCollection)
                                            {
                                                if (other_ost)
                                                {
                                                    break;
                                                }
                                                iCount++;
                                                if (SoftwareAs != Program.RM.GetString("ExTrialVersion") && iCount > 30)
                                                {
                                                    break;
                                                }
                                                currentProgress.saved_message_count = iCount;
                                                try
                                                {
                                                    MapiMessage message = pstFromOST.ExtractMessage(info);
                                                    if (!message.MessageClass.ToLower().Contains(Program.RM.GetString("ExContactKeyword")) && !message.MessageClass.ToLower().Contains(Program.RM.GetString("ExNoteKeyword")) && !message.MessageClass.ToLower().Contains(Program.RM.GetString("ExJournalKeyword")) && !message.MessageClass.ToLower().Contains(Program.RM.GetString("ExAppointmentKeyword")) && !message.MessageClass.ToLower().Contains(Program.RM.GetString("ExTaskKeyword")))
                                                    {
                                                        var fileName = message.Subject;
                                                        if (string.IsNullOrEmpty(fileName))
                                                        {
                                                            fileName = "";
                                                        }
                                                        fileName = fileName.Replace("\r", "");
                                                        fileName = fileName.Replace("<", "");
                                                        fileName = fileName.Replace(">", "");
                                                        fileName = fileName.Replace("\r", "");
                                                        fileName = fileName.Replace("#", "");
                                                        fileName = fileName.Replace("/", "");
                                                        fileName = fileName.Replace("\\", "");
                                                        fileName = fileName.Replace("'", "");
                                                        fileName = fileName.Replace(":", "");
                                                        fileName = fileName.Replace("?", "");
                                                        fileName = System.Text.RegularExpressions.Regex.Replace(fileName, "[\\x00-\\x1f\"*|]", "");
                                                        fileName += iCount.ToString();
                                                        if (SafeLength(outputFolder + "\\" + fileName) > 250)
                                                        {
                                                            fileName = fileName.Substring(0, Math.Min(25, fileName.Length));
                                                        }
                                                        // DefaultHtml renders the message as an HTML file
                                                        // using the extension from the resources.
                                                        message.Save(String.Concat(outputFolder, "\\", fileName, Program.RM.GetString("ExHTMLFileExt")), Aspose.Email.SaveOptions.DefaultHtml);
                                                    }
                                                    if (SavedLabel.InvokeRequired)
                                                    {
                                                        int progressValue = iCount;
                                                        SavedLabel.Invoke(new MethodInvoker(delegate
                                                        {
                                                            ProgBar.Value = progressValue;
                                                            if (message.Subject != null)
                                                            {
                                                                SavedLabel.Text = Program.RM.GetString("ExSavingMessageLabel") + progressValue.ToString() + Program.RM.GetString("ExOf") + maxCount.ToString() + Program.RM.GetString("ExToLabel") + message.Subject + Program.RM.GetString("ExPath");
                                                            }
                                                            if (currentProgress != null)
                                                            {
                                                                lstProgressBar.RefreshObject(currentProgress);
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        if (message.Subject != null)
                                                        {
                                                            SavedLabel.Text = Program.RM.GetString("ExSavingMessageLabel") + iCount.ToString() + Program.RM.GetString("ExOf") + maxCount.ToString() + Program.RM.GetString("ExToLabel") + message.Subject + Program.RM.GetString("ExPath");
                                                        }
                                                        if (currentProgress != null)
                                                        {
                                                            lstProgressBar.RefreshObject(currentProgress);
                                                        }
                                                    }
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }
                                catch
                                {

                                }
                            }
                        }
                    }
                }
                finally
                {
                    // The source store is disposed even if a branch throws outside its own
                    // catches.
                    if (ost != null)
                    {
                        ost.Dispose();
                    }
                }

                // Closes the last PST part; earlier parts were closed at each split.
                if (saveFormat == 0)
                {
                    CloseCreate();
                }

                // Restores the controls and the button text, so the Cancel button acts as Next or
                // close again.
                if (ProgBar.InvokeRequired)
                {
                    ProgBar.Invoke(new MethodInvoker(delegate
                    {
                        ProgBar.Value = 0;
                        bntCancel.Text = Program.RM.GetString("ExNextButton");
                        bntSave.Enabled = true;
                        btnloading.Visible = false;
                        btnloading.Active = false;
                        tableFormats.Enabled = true;
                        SavedLabel.Text = Program.RM.GetString("ExConversionCompleted");
                    }));
                }
                else
                {
                    ProgBar.Value = 0;
                    bntCancel.Text = Program.RM.GetString("ExNextButton");
                    bntSave.Enabled = true;
                    btnloading.Visible = false;
                    btnloading.Active = false;
                    tableFormats.Enabled = true;
                    SavedLabel.Text = Program.RM.GetString("ExConversionCompleted");
                }
            }
            // This also runs when the source file was missing. A stopped run closes the form,
            // through Invoke from the worker; any other outcome shows the completion message.
            if (other_ost)
            {
                if (ProgBar.InvokeRequired)
                {
                    ProgBar.Invoke(new MethodInvoker(delegate { Close(); }));
                    // Returning after Invoke keeps the worker thread from calling Close a second
                    // time.
                    return;
                }
                Close();
            }
            else
            {
                // MessageBox.Show is called here from the worker thread.
                MessageBox.Show(Program.RM.GetString("ExConversionCompleted"), _pd.pd_title);
            }
        }

        /// <summary>
        /// Returns the length of str, or 0 when str is null because the exception is caught.
        /// </summary>
        private int SafeLength(string str)
        {
            int len = 0;
            try
            {
                len = str.Length;
            }
            catch
            {

            }

            return len;
        }

        /// <summary>
        /// Writes the bytes to the file, replacing any existing content because of FileMode.Create,
        /// and returns true. On any error it prints the exception with the console format string
        /// and returns false.
        /// </summary>
        public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            try
            {
                System.IO.FileStream _FileStream =
                   new System.IO.FileStream(_FileName, System.IO.FileMode.Create,
                                            System.IO.FileAccess.Write);
                _FileStream.Write(_ByteArray, 0, _ByteArray.Length);

                _FileStream.Close();

                return true;
            }
            catch (Exception _Exception)
            {
                Console.WriteLine(Program.RM.GetString("ExExceptionLabel"), _Exception.ToString());
            }

            return false;
        }

        /// <summary>
        /// Turns a store folder path into a single directory name by removing every backslash and
        /// then every occurrence of a resource string. 'Inbox\Sub' becomes 'InboxSub' unless that
        /// string occurs in it.
        /// </summary>
        internal string getDir(string path)
        {

            path = path.Replace("\\", "");
            return path.Replace(Program.RM.GetString("ExNullString"), string.Empty);

        }

        private void lblSaveAs_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each radio handler maps its format to a saveFormat code and enables the split panel only
        /// for PST. The handlers do not test Checked, so each one also runs when its button is
        /// cleared, and saveFormat holds whatever the last handler wrote.
        /// </summary>
        private void radioPST_CheckedChanged(object sender, EventArgs e)
        {
            saveFormat = 0;
            UpdatePanel.Enabled = true;
        }

        private void radioEML_CheckedChanged(object sender, EventArgs e)
        {
            // EML is code 4. Splitting applies only to PST, so the split panel is disabled.
            saveFormat = 4;
            UpdatePanel.Enabled = false;
        }

        private void radioMBOX_CheckedChanged(object sender, EventArgs e)
        {
            // MBOX is code 6, handled by the branch that writes one .mbox file per folder.
            saveFormat = 6;
            UpdatePanel.Enabled = false;
        }

        private void radioMSG_CheckedChanged(object sender, EventArgs e)
        {
            // MSG is code 5, handled together with VCF, ICS and PDF in one branch.
            saveFormat = 5;
            UpdatePanel.Enabled = false;
        }

        private void radioICS_CheckedChanged(object sender, EventArgs e)
        {
            // ICS is code 1; only calendar items produce files.
            saveFormat = 1;
            UpdatePanel.Enabled = false;
        }

        private void radioEMLX_CheckedChanged(object sender, EventArgs e)
        {
            // EMLX is code 8.
            saveFormat = 8;
            UpdatePanel.Enabled = false;
        }

        private void radioVCF_CheckedChanged(object sender, EventArgs e)
        {
            // VCF is code 2; only contact items produce files.
            saveFormat = 2;
            UpdatePanel.Enabled = false;
        }

        private void radioHTML_CheckedChanged(object sender, EventArgs e)
        {
            // HTML is code 7.
            saveFormat = 7;
            UpdatePanel.Enabled = false;
        }

        private void radioPDF_CheckedChanged(object sender, EventArgs e)
        {
            // PDF is code 3, the only format that reports save errors to the user.
            saveFormat = 3;
            UpdatePanel.Enabled = false;
        }

        /// <summary>
        /// Enables the size combo and its labels only while splitting is on. The arguments are
        /// unused, which lets the Load handler call it with null.
        /// </summary>
        private void chkSplit_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSplit.Checked)
            {
                lblSizeMB.Enabled = true;
                comboThreads.Enabled = true;
                lblmb.Enabled = true;
            }
            else
            {
                lblSizeMB.Enabled = false;
                comboThreads.Enabled = false;
                lblmb.Enabled = false;
            }
        }

        /// <summary>
        /// Disposes the designer's component container and then the form. The source and output
        /// stores are released by the worker and CloseCreate, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: builds the controls, wires the event handlers, fills comboThreads with
        /// the default entry followed by the split sizes, and checks radioPST so the form starts in
        /// step with saveFormat 0. Texts, fonts and the list view's column bindings come from
        /// Program.RM resource strings, and the three columns bind by AspectName to the progress
        /// rows added during a run.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SaveostpstOptions));
            this.FolderName = new TextBox();
            this.LoadedLabel = new Label();
            this.lblSaveAs = new Label();
            this.lstProgressBar = new BrightIdeasSoftware.FastObjectListView();
            this.olvColumn1 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn2 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn3 = new BrightIdeasSoftware.OLVColumn();
            this.statusStrip1 = new StatusStrip();
            this.bntCancel = new Button();
            this.bntSave = new Button();
            this.btnSelect = new Button();
            this.lblList = new Label();
            this.ProgBar = new ProgressBar();
            this.lblProgress = new Label();
            this.lblMore = new Label();
            this.SavedLabel = new Label();
            this.btnloading = new MRG.Controls.UI.LoadingCircle();
            this.tableFormats = new TableLayoutPanel();
            this.UpdatePanel = new Panel();
            this.chkSplit = new CheckBox();
            this.lblmb = new Label();
            this.comboThreads = new ComboBox();
            this.lblSizeMB = new Label();
            this.radioPST = new RadioButton();
            this.radioMBOX = new RadioButton();
            this.radioMSG = new RadioButton();
            this.radioEML = new RadioButton();
            this.radioICS = new RadioButton();
            this.radioEMLX = new RadioButton();
            this.radioVCF = new RadioButton();
            this.radioHTML = new RadioButton();
            this.radioPDF = new RadioButton();
            ((ISupportInitialize)(this.lstProgressBar)).BeginInit();
            this.tableFormats.SuspendLayout();
            this.UpdatePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // FolderName
            // 
            this.FolderName.Enabled = false;
            this.FolderName.Location = new Point(11, 50);
            this.FolderName.Name = "FolderName";
            this.FolderName.Size = new Size(473, 20);
            this.FolderName.TabIndex = 1;
            // 
            // LoadedLabel
            // 
            this.LoadedLabel.AutoSize = true;
            this.LoadedLabel.BackColor = Color.Transparent;
            this.LoadedLabel.Font = new Font(Program.RM.GetString("ExLabelFontName"), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.LoadedLabel.Location = new Point(10, 25);
            this.LoadedLabel.Name = "LoadedLabel";
            this.LoadedLabel.Size = new Size(101, 14);
            this.LoadedLabel.TabIndex = 3;
            this.LoadedLabel.Text = Program.RM.GetString("ExDestinationLabel");
            // 
            // lblSaveAs
            // 
            this.lblSaveAs.AutoSize = true;
            this.lblSaveAs.BackColor = Color.Transparent;
            this.lblSaveAs.Font = new Font(Program.RM.GetString("ExLabelFontName"), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblSaveAs.Location = new Point(10, 81);
            this.lblSaveAs.Name = "lblSaveAs";
            this.lblSaveAs.Size = new Size(91, 14);
            this.lblSaveAs.TabIndex = 4;
            this.lblSaveAs.Text = Program.RM.GetString("ExSaveAsLabel");
            this.lblSaveAs.Click += new EventHandler(this.lblSaveAs_Click);
            // 
            // lstProgressBar
            // 
            this.lstProgressBar.AllColumns.Add(this.olvColumn1);
            this.lstProgressBar.AllColumns.Add(this.olvColumn2);
            this.lstProgressBar.AllColumns.Add(this.olvColumn3);
            this.lstProgressBar.AllowColumnReorder = true;
            this.lstProgressBar.AllowDrop = true;
            this.lstProgressBar.BorderStyle = BorderStyle.FixedSingle;
            this.lstProgressBar.CellEditUseWholeCell = false;
            this.lstProgressBar.Columns.AddRange(new ColumnHeader[] {
            this.olvColumn1,
            this.olvColumn2,
            this.olvColumn3});
            this.lstProgressBar.Cursor = Cursors.Default;
            this.lstProgressBar.FullRowSelect = true;
            this.lstProgressBar.GridLines = true;
            this.lstProgressBar.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lstProgressBar.HeaderUsesThemes = true;
            this.lstProgressBar.HeaderWordWrap = true;
            this.lstProgressBar.HideSelection = false;
            this.lstProgressBar.HighlightBackgroundColor = Color.Empty;
            this.lstProgressBar.HighlightForegroundColor = Color.Empty;
            this.lstProgressBar.IncludeColumnHeadersInCopy = true;
            this.lstProgressBar.Location = new Point(11, 265);
            this.lstProgressBar.Name = "lstProgressBar";
            this.lstProgressBar.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            this.lstProgressBar.ShowGroups = false;
            this.lstProgressBar.ShowImagesOnSubItems = true;
            this.lstProgressBar.Size = new Size(564, 157);
            this.lstProgressBar.TabIndex = 6;
            this.lstProgressBar.UseCompatibleStateImageBehavior = false;
            this.lstProgressBar.UseExplorerTheme = true;
            this.lstProgressBar.UseFiltering = true;
            this.lstProgressBar.View = View.Details;
            this.lstProgressBar.VirtualMode = true;
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = Program.RM.GetString("ExFolderPathAspect");
            this.olvColumn1.FillsFreeSpace = true;
            this.olvColumn1.Text = Program.RM.GetString("ExFolderPathColumn");
            this.olvColumn1.Width = 181;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = Program.RM.GetString("ExLoadedAspect");
            this.olvColumn2.Text = Program.RM.GetString("ExLoadedColumn");
            this.olvColumn2.Width = 120;
            // 
            // olvColumn3
            // 
            this.olvColumn3.AspectName = Program.RM.GetString("ExSavedAspect");
            this.olvColumn3.Text = Program.RM.GetString("ExSavedColumn");
            this.olvColumn3.Width = 120;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new Point(0, 557);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(586, 22);
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // bntCancel
            // 
            this.bntCancel.BackColor = Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(92)))), ((int)(((byte)(115)))));
            this.bntCancel.FlatStyle = FlatStyle.Flat;
            this.bntCancel.ForeColor = Color.White;
            this.bntCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.bntCancel.Location = new Point(300, 514);
            this.bntCancel.Name = "bntCancel";
            this.bntCancel.Size = new Size(85, 33);
            this.bntCancel.TabIndex = 11;
            this.bntCancel.Text = Program.RM.GetString("ExNextButton");
            this.bntCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.bntCancel.UseVisualStyleBackColor = false;
            this.bntCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // bntSave
            // 
            this.bntSave.BackColor = Color.Blue;
            this.bntSave.FlatStyle = FlatStyle.Flat;
            this.bntSave.ForeColor = Color.White;
            this.bntSave.ImageAlign = ContentAlignment.MiddleLeft;
            this.bntSave.Location = new Point(172, 514);
            this.bntSave.Name = "bntSave";
            this.bntSave.Size = new Size(122, 34);
            this.bntSave.TabIndex = 10;
            this.bntSave.Text = Program.RM.GetString("ExSaveButton");
            this.bntSave.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.bntSave.UseVisualStyleBackColor = false;
            this.bntSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.BackColor = Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(92)))), ((int)(((byte)(115)))));
            this.btnSelect.FlatStyle = FlatStyle.Flat;
            this.btnSelect.ForeColor = Color.White;
            this.btnSelect.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSelect.Location = new Point(490, 47);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new Size(85, 26);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = Program.RM.GetString("ExBrowseButton");
            this.btnSelect.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSelect.UseVisualStyleBackColor = false;
            this.btnSelect.Click += new EventHandler(this.btnSelectFolder_Click);
            // 
            // lblList
            // 
            this.lblList.AutoSize = true;
            this.lblList.BackColor = Color.Transparent;
            this.lblList.Font = new Font(Program.RM.GetString("ExLabelFontName"), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblList.Location = new Point(12, 244);
            this.lblList.Name = "lblList";
            this.lblList.Size = new Size(37, 14);
            this.lblList.TabIndex = 13;
            this.lblList.Text = Program.RM.GetString("ExStatusLabel");
            // 
            // ProgBar
            // 
            this.ProgBar.Location = new Point(13, 464);
            this.ProgBar.Name = "ProgBar";
            this.ProgBar.Size = new Size(562, 6);
            this.ProgBar.TabIndex = 16;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.BackColor = Color.Transparent;
            this.lblProgress.Font = new Font(Program.RM.GetString("ExLabelFontName"), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblProgress.Location = new Point(8, 442);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new Size(133, 13);
            this.lblProgress.TabIndex = 19;
            this.lblProgress.Text = Program.RM.GetString("ExProgressLabel");
            // 
            // lblMore
            // 
            this.lblMore.AutoSize = true;
            this.lblMore.BackColor = Color.Transparent;
            this.lblMore.Font = new Font(Program.RM.GetString("ExTitleFontName"), 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblMore.ForeColor = Color.Teal;
            this.lblMore.Location = new Point(364, 242);
            this.lblMore.Name = "lblMore";
            this.lblMore.Size = new Size(97, 17);
            this.lblMore.TabIndex = 29;
            this.lblMore.Text = Program.RM.GetString("ExMoreLabel");
            // 
            // SavedLabel
            // 
            this.SavedLabel.AutoSize = true;
            this.SavedLabel.Location = new Point(59, 488);
            this.SavedLabel.Name = "SavedLabel";
            this.SavedLabel.Size = new Size(28, 13);
            this.SavedLabel.TabIndex = 30;
            this.SavedLabel.Text = Program.RM.GetString("ExSavedLabel");
            // 
            // btnloading
            // 
            this.btnloading.Active = true;
            this.btnloading.Color = SystemColors.MenuHighlight;
            this.btnloading.InnerCircleRadius = 5;
            this.btnloading.Location = new Point(15, 476);
            this.btnloading.Name = "btnloading";
            this.btnloading.NumberSpoke = 12;
            this.btnloading.OuterCircleRadius = 11;
            this.btnloading.RotationSpeed = 100;
            this.btnloading.Size = new Size(39, 34);
            this.btnloading.SpokeThickness = 2;
            this.btnloading.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            this.btnloading.TabIndex = 31;
            this.btnloading.Text = Program.RM.GetString("ExOpeningMessagesLabel");
            this.btnloading.Visible = false;
            // 
            // tableFormats
            // 
            this.tableFormats.CellBorderStyle = TableLayoutPanelCellBorderStyle.Inset;
            this.tableFormats.ColumnCount = 2;
            this.tableFormats.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableFormats.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 362F));
            this.tableFormats.Controls.Add(this.UpdatePanel, 1, 0);
            this.tableFormats.Controls.Add(this.radioPST, 0, 0);
            this.tableFormats.Controls.Add(this.radioMBOX, 0, 1);
            this.tableFormats.Controls.Add(this.radioMSG, 0, 2);
            this.tableFormats.Controls.Add(this.radioEML, 1, 1);
            this.tableFormats.Controls.Add(this.radioICS, 1, 2);
            this.tableFormats.Controls.Add(this.radioEMLX, 0, 3);
            this.tableFormats.Controls.Add(this.radioVCF, 1, 3);
            this.tableFormats.Controls.Add(this.radioHTML, 0, 4);
            this.tableFormats.Controls.Add(this.radioPDF, 1, 4);
            this.tableFormats.Location = new Point(11, 105);
            this.tableFormats.Name = "tableFormats";
            this.tableFormats.RowCount = 5;
            this.tableFormats.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableFormats.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.tableFormats.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            this.tableFormats.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            this.tableFormats.RowStyles.Add(new RowStyle(SizeType.Absolute, 19F));
            this.tableFormats.Size = new Size(564, 132);
            this.tableFormats.TabIndex = 32;
            // 
            // UpdatePanel
            // 
            this.UpdatePanel.Controls.Add(this.chkSplit);
            this.UpdatePanel.Controls.Add(this.lblmb);
            this.UpdatePanel.Controls.Add(this.comboThreads);
            this.UpdatePanel.Controls.Add(this.lblSizeMB);
            this.UpdatePanel.Location = new Point(203, 5);
            this.UpdatePanel.Name = "UpdatePanel";
            this.UpdatePanel.Size = new Size(257, 21);
            this.UpdatePanel.TabIndex = 36;
            // 
            // chkSplit
            // 
            this.chkSplit.AutoSize = true;
            this.chkSplit.Location = new Point(4, 3);
            this.chkSplit.Name = "chkSplit";
            this.chkSplit.Size = new Size(70, 17);
            this.chkSplit.TabIndex = 33;
            this.chkSplit.Text = Program.RM.GetString("ExSplitLabel");
            this.chkSplit.UseVisualStyleBackColor = true;
            this.chkSplit.CheckedChanged += new EventHandler(this.chkSplit_CheckedChanged);
            // 
            // lblmb
            // 
            this.lblmb.AutoSize = true;
            this.lblmb.Location = new Point(231, 4);
            this.lblmb.Name = "lblmb";
            this.lblmb.Size = new Size(22, 13);
            this.lblmb.TabIndex = 33;
            this.lblmb.Text = Program.RM.GetString("ExSizeUnitLabel");
            // 
            // comboThreads
            // 
            this.comboThreads.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboThreads.FormattingEnabled = true;
            this.comboThreads.Items.AddRange(new object[] {
            Program.RM.GetString("ExDefaultThreads"),
            Program.RM.GetString("ExSplitSize1"),
            Program.RM.GetString("ExSplitSize2"),
            Program.RM.GetString("ExSplitSize3"),
            Program.RM.GetString("ExSplitSize4"),
            Program.RM.GetString("ExSplitSize5"),
            Program.RM.GetString("ExSplitSize6"),
            Program.RM.GetString("ExSplitSize7"),
            Program.RM.GetString("ExSplitSize8"),
            Program.RM.GetString("ExSplitSize9"),
            Program.RM.GetString("ExSplitSize10"),
            Program.RM.GetString("ExSplitSize11"),
            Program.RM.GetString("ExSplitSize12")});
            this.comboThreads.Location = new Point(165, 0);
            this.comboThreads.Name = "comboThreads";
            this.comboThreads.Size = new Size(60, 21);
            this.comboThreads.TabIndex = 35;
            // 
            // lblSizeMB
            // 
            this.lblSizeMB.AutoSize = true;
            this.lblSizeMB.Location = new Point(83, 4);
            this.lblSizeMB.Name = "lblSizeMB";
            this.lblSizeMB.Size = new Size(76, 13);
            this.lblSizeMB.TabIndex = 34;
            this.lblSizeMB.Text = Program.RM.GetString("ExSplitSizeLabel");
            // 
            // radioPST
            // 
            this.radioPST.AutoSize = true;
            this.radioPST.Checked = true;
            this.radioPST.Location = new Point(5, 5);
            this.radioPST.Name = "radioPST";
            this.radioPST.Size = new Size(86, 17);
            this.radioPST.TabIndex = 0;
            this.radioPST.TabStop = true;
            this.radioPST.Text = Program.RM.GetString("ExPSTFormat");
            this.radioPST.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.radioPST.UseVisualStyleBackColor = true;
            this.radioPST.CheckedChanged += new EventHandler(this.radioPST_CheckedChanged);
            // 
            // radioMBOX
            // 
            this.radioMBOX.AutoSize = true;
            this.radioMBOX.Location = new Point(5, 34);
            this.radioMBOX.Name = "radioMBOX";
            this.radioMBOX.Size = new Size(96, 17);
            this.radioMBOX.TabIndex = 2;
            this.radioMBOX.Text = Program.RM.GetString("ExMBOXFormat");
            this.radioMBOX.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.radioMBOX.UseVisualStyleBackColor = true;
            this.radioMBOX.CheckedChanged += new EventHandler(this.radioMBOX_CheckedChanged);
            // 
            // radioMSG
            // 
            this.radioMSG.AutoSize = true;
            this.radioMSG.Location = new Point(5, 60);
            this.radioMSG.Name = "radioMSG";
            this.radioMSG.Size = new Size(89, 17);
            this.radioMSG.TabIndex = 1;
            this.radioMSG.Text = Program.RM.GetString("ExMSGFormat");
            this.radioMSG.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.radioMSG.UseVisualStyleBackColor = true;
            this.radioMSG.CheckedChanged += new EventHandler(this.radioMSG_CheckedChanged);
            // 
            // radioEML
            // 
            this.radioEML.AutoSize = true;
            this.radioEML.Location = new Point(203, 34);
            this.radioEML.Name = "radioEML";
            this.radioEML.Size = new Size(87, 17);
            this.radioEML.TabIndex = 3;
            this.radioEML.Text = Program.RM.GetString("ExEMLFormat");
            this.radioEML.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.radioEML.UseVisualStyleBackColor = true;
            this.radioEML.CheckedChanged += new EventHandler(this.radioEML_CheckedChanged);
            // 
            // radioICS
            // 
            this.radioICS.AutoSize = true;
            this.radioICS.Location = new Point(203, 60);
            this.radioICS.Name = "radioICS";
            this.radioICS.Size = new Size(86, 17);
            this.radioICS.TabIndex = 4;
            this.radioICS.Text = Program.RM.GetString("ExICSFormat");
            this.radioICS.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.radioICS.UseVisualStyleBackColor = true;
            this.radioICS.CheckedChanged += new EventHandler(this.radioICS_CheckedChanged);
            // 
            // radioEMLX
            // 
            this.radioEMLX.AutoSize = true;
            this.radioEMLX.Location = new Point(5, 85);
            this.radioEMLX.Name = "radioEMLX";
            this.radioEMLX.Size = new Size(94, 17);
            this.radioEMLX.TabIndex = 5;
            this.radioEMLX.Text = Program.RM.GetString("ExEMLXFormat");
            this.radioEMLX.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.radioEMLX.UseVisualStyleBackColor = true;
            this.radioEMLX.CheckedChanged += new EventHandler(this.radioEMLX_CheckedChanged);
            // 
            // radioVCF
            // 
            this.radioVCF.AutoSize = true;
            this.radioVCF.Location = new Point(203, 85);
            this.radioVCF.Name = "radioVCF";
            this.radioVCF.Size = new Size(93, 17);
            this.radioVCF.TabIndex = 6;
            this.radioVCF.Text = Program.RM.GetString("ExVCFFormat");
            this.radioVCF.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.radioVCF.UseVisualStyleBackColor = true;
            this.radioVCF.CheckedChanged += new EventHandler(this.radioVCF_CheckedChanged);
            // 
            // radioHTML
            // 
            this.radioHTML.AutoSize = true;
            this.radioHTML.Location = new Point(5, 110);
            this.radioHTML.Name = "radioHTML";
            this.radioHTML.Size = new Size(95, 17);
            this.radioHTML.TabIndex = 7;
            this.radioHTML.Text = Program.RM.GetString("ExHTMLFormat");
            this.radioHTML.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.radioHTML.UseVisualStyleBackColor = true;
            this.radioHTML.CheckedChanged += new EventHandler(this.radioHTML_CheckedChanged);
            // 
            // radioPDF
            // 
            this.radioPDF.AutoSize = true;
            this.radioPDF.Location = new Point(203, 110);
            this.radioPDF.Name = "radioPDF";
            this.radioPDF.Size = new Size(86, 17);
            this.radioPDF.TabIndex = 8;
            this.radioPDF.Text = Program.RM.GetString("ExPDFFormat");
            this.radioPDF.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.radioPDF.UseVisualStyleBackColor = true;
            this.radioPDF.CheckedChanged += new EventHandler(this.radioPDF_CheckedChanged);
            // 
            // SaveostpstOptions
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(586, 579);
            this.Controls.Add(this.tableFormats);
            this.Controls.Add(this.btnloading);
            this.Controls.Add(this.SavedLabel);
            this.Controls.Add(this.lblMore);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.ProgBar);
            this.Controls.Add(this.lblList);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.bntCancel);
            this.Controls.Add(this.bntSave);
            this.Controls.Add(this.lstProgressBar);
            this.Controls.Add(this.lblSaveAs);
            this.Controls.Add(this.LoadedLabel);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.FolderName);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveostpstOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Program.RM.GetString("ExSaveOptionsTitle");
            this.Load += new EventHandler(this.SaveostpstOptions_Load);
            ((ISupportInitialize)(this.lstProgressBar)).EndInit();
            this.tableFormats.ResumeLayout(false);
            this.tableFormats.PerformLayout();
            this.UpdatePanel.ResumeLayout(false);
            this.UpdatePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
