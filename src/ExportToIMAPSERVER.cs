/*
 * Copies the messages of the checked folders in an Outlook data file into folders on an IMAP
 * server, and shows progress in a small dialog. Before showing the form, the caller fills the
 * properties (a connected ImapClient, the source file path, the folder list with its tree nodes, a
 * temp directory) and sets connecting_thread. Load then starts a BackgroundWorker that runs
 * bw_DoWork, which maps each folder's path to an IMAP folder through Get_Inbox and Get_Folder.
 * Each message is saved to a temporary EML file and appended to that folder. Closing the form sets
 * a flag that the worker polls, and failures add up in a counter reported at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Net.Mail;
using Aspose.Email.Storage.Pst;
using Microsoft.Exchange.WebServices.Data;
using Aspose.Email.Mapi;
using System.Net.NetworkInformation;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Tools.Converters;
using Aspose.Email.Clients;
using Aspose.Email;
using Aspose.Email.Clients.Imap;
namespace CaldeBex
{
    /// <summary>
    /// A fixed-size dialog whose only long-running work happens on a BackgroundWorker thread, so
    /// every control change from that thread is marshalled through btnexport.Invoke.
    /// </summary>
    public class ExportToIMAPSERVER : Form
    {
        string _softwareas;
        Product _pd;
       
        string _SERVER;
        
        string _username;
        string _password;
        string _admin;
        string _adminpswrd;
        string _archivefolder;
        string _LBLPASSWORD;

        List<string> Mailboxlist;
        Boolean _connecting_thread;
        /// <summary>
        /// Holds the same store the worker opens in bw_DoWork, which disposes it in its finally
        /// block, so the reference is only usable while an export is running.
        /// </summary>
        PersonalStorage pst;
        PersonalStorage pre_pst;
        /// <summary>
        /// Destination folder for the folder being processed; Load_messages_ToImap and
        /// Append_Message_ToImap read it, so it must be set before any message of that folder is
        /// handled.
        /// </summary>
        ImapFolderInfo imapFolder;
        FolderInfo pre_fi;
        TreeView _treeView;
        string _tempPath;
        string _DestinationStoreName;
        string _OSTfileName;
        List<clsFolderList> _FolderList;
        static ExchangeService _exchange_service = new ExchangeService();
        ImapClient _imapclientservices;
        string _defaultusername;
        string _usertype;
        string _Mailbox;
        /// <summary>
        /// Fallback folder list searched by Get_Inbox for a folder named exactly "Inbox" when path
        /// resolution yields nothing; if it is null, no fallback happens.
        /// </summary>
        ImapFolderInfoCollection _exists;
        bool _connectingthread;
        string _easyimap;
        /// <summary>
        /// Volatile because it is written on the UI thread when the form closes and read on the
        /// worker thread before each folder and each message.
        /// </summary>
        volatile bool _cancelled;
        /// <summary>
        /// Counts messages that could not be exported; reset at the start of each run and shown in
        /// a message box only when it is above zero.
        /// </summary>
        int _failed;

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private Button btncnl;
        private Label lblcount;
        private ProgressBar progressBar1;
        private Label lblphase;
        private Label lblstatus;
        private Button btnexport;
        private Label lblemail;
        private Label lblfoldername;

        #region Proerties

        public string SoftwareAs
        {
            get { return _softwareas; }
            set { _softwareas = value; }
        }

        public Product pd
        {
            get { return _pd; }
            set { _pd = value; }
        }
        
        public string SERVER
        {
            get { return _SERVER; }
            set { _SERVER = value; }
        }
        
        public List<string> MailBoxList
        {
            get { return Mailboxlist; }
            set { Mailboxlist = value; }
        }
        
        public Boolean connecting_thread
        {
            get { return _connecting_thread; }
            set { _connecting_thread = value; }
        }

        /// <summary>
        /// Tree whose checked nodes are not read here directly; selection is read through the
        /// TreeNode held by each FolderList entry.
        /// </summary>
        public TreeView treeView 
        { 
            get { return _treeView; } 
            set { _treeView = value; } 
        }

        public string tempPath 
        {
            get { return _tempPath; } 
            set { _tempPath = value; } 
        }
        
        public string DestinationStoreName 
        { 
            get { return _DestinationStoreName; } 
            set { _DestinationStoreName = value; } 
        }

        /// <summary>
        /// Path of the Outlook data file that PersonalStorage.FromFile opens; if the file does not
        /// exist, bw_DoWork does nothing at all.
        /// </summary>
        public string SourceOSTPath 
        {
            get { return _OSTfileName; } 
            set { _OSTfileName = value; } 
        }

        /// <summary>
        /// Each entry pairs a source folder (whose EntryId is looked up again in the freshly opened
        /// store) with the tree node whose Checked state decides whether it is exported.
        /// </summary>
        public List<clsFolderList> FolderList 
        {
            get { return _FolderList; } 
            set { _FolderList = value; }
        }

        /// <summary>
        /// Must already be connected and logged in before the form loads, since Load reads its
        /// Username and the worker issues folder and append commands on it without connecting.
        /// </summary>
        public ImapClient imapclientservices { get => _imapclientservices; set => _imapclientservices = value; }

        public string defaultusername 
        {
            get { return _defaultusername; }
            set { _defaultusername = value; }
        }

        public string usertype 
        {
            get { return _usertype; } 
            set { _usertype = value; }
        }

        #endregion

        #region contructor Declaration

        /// <summary>
        /// Contructor
        /// </summary>
        public ExportToIMAPSERVER()
        {
            // Credential fields start empty, and the password label text and default folder name
            // get fixed strings; none of these depend on the properties set later.
            _username = "";
            _password = "";
            _admin = "";
            _adminpswrd = "";
            _archivefolder = "";
            _LBLPASSWORD = "Enter Password";
            _easyimap = "Inbox";
            InitializeComponent();
        }

        #endregion
        #region Methods

        private void ExportToIMAPSERVER_Load(object sender, EventArgs e)
        {
            // pd must be assigned before the form is shown, or this read throws during Load.
            _Mailbox = pd.pd_title;
            
            // When the caller marks the connection as ready, the export starts at once without
            // waiting for the Export button; groupBox1 is enabled so Cancel becomes clickable.
            if (connecting_thread == true)
            {
                lblemail.Text = "Connected to Mailbox : " + imapclientservices.Username;
                this.Text = "Export  OST To   Destination " + imapclientservices.Username;
                lblphase.Text = "Sleeping";
                lblcount.Text = "Fetching Folders";
                groupBox1.Enabled = true;
                try
                {
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += new DoWorkEventHandler(bw_DoWork);
                    bw.RunWorkerAsync();
                }
                catch (Exception) { }
            }
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btncnl_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ExportToIMAPSERVER_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only raises the flag; the worker stops at its next check and its finally block
            // disposes the data file, but the completion message and control resets are skipped.
            _cancelled = true;
        }

        private bool IsValidEmail(string email)
        {
            try
            {
                System.Net.Mail.MailAddress m = new System.Net.Mail.MailAddress(email);

                return m.Address == email;
            }
            catch
            {
                return false;
            }
        }

        public string GetLastPathSegment(string path)
        {
            // Splits on both "//" and "/" and drops empty pieces, so "Top//Inbox/Sub/" gives
            // "Sub"; an empty or separator-only string gives null.
            return path.Split(new[] { "//","/" }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault();
        }

        /// <summary>
        /// Resolves a source folder path to an IMAP folder, creating missing levels on the server;
        /// returns null when an exception escapes the outer try.
        /// </summary>
        private ImapFolderInfo Get_Folder(string FolderPath,string conatinerclass)
        {
            try
            {
               
                ImapFolderInfo _exist_folder = null;
                string path = "";
                try
                {
                    string lastSegment = GetLastPathSegment(FolderPath);
                    // For one hard-coded host only, Inbox and Archive are matched to existing
                    // server folders by name instead of by creating a path, and the first match
                    // wins.
                    if (imapclientservices.Host == "outlook.office365.com")
                    {
                        foreach (Aspose.Email.Clients.Imap.ImapFolderInfo info in imapclientservices.ListFolders())
                        {
                            // Any top-level folder whose name contains "inbox" is accepted when
                            // the last path segment is "inbox", whatever the parent segments were.
                            if ((lastSegment.ToLower() == "inbox") && info.Name.ToLower().Contains("inbox"))
                            {
                                _exist_folder = info;
                                break;
                            }
                            else if (info.HasChildren && info.Name.ToLower() == "archive")
                            {
                                foreach (Aspose.Email.Clients.Imap.ImapFolderInfo ch_info in imapclientservices.ListFolders(info.Name))
                                {
                                    if ((lastSegment.ToLower() == "archive") && ch_info.Name.ToLower().Contains("archive"))
                                    {
                                        _exist_folder = ch_info;
                                        break;
                                    }
                                }
                            }
                            if (_exist_folder != null)
                            {
                                break;
                            }
                        }
                        if (_exist_folder != null)
                        {
                            return _exist_folder;
                        }
                    }
                }
                catch
                {
                }
                if (!string.IsNullOrEmpty(FolderPath))
                {
                    try
                    {
                        // Builds the path one level at a time, creating each missing level: for
                        // "Inbox/Projects", "Inbox" is checked or created, then "Inbox/Projects",
                        // and path ends as "Inbox/Projects/".
                        foreach (var item in FolderPath.Split(new[] { "//","/" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            try
                            {
                                if (!string.IsNullOrEmpty(item))
                                {
                                    path += item;

                                    
                                    if (!imapclientservices.ExistFolder(path))
                                    {
                                        imapclientservices.CreateFolder(path);
                                    }
                                    path += "/";
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Drops the trailing "/" added after the last level; if no segment was
                    // appended, path is empty and Substring throws, so the method returns null via
                    // the outer catch.
                    FolderPath = path.Substring(0, path.Length - 1);
                    // A final existence check catches the case where creating a level failed
                    // silently inside the loop.
                    if (imapclientservices.ExistFolder(FolderPath))
                    {
                        _exist_folder = imapclientservices.GetFolderInfo(FolderPath);
                    }
                    else
                    {
                        imapclientservices.CreateFolder(FolderPath);
                        _exist_folder = imapclientservices.GetFolderInfo(FolderPath);
                    }
                }
                return _exist_folder;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Wraps Get_Folder and falls back to a folder named "Inbox" from _exists when resolution
        /// returns null or throws, so messages land somewhere rather than being lost; still null if
        /// neither works.
        /// </summary>
        private ImapFolderInfo Get_Inbox(string FolderPath, string conatinerclass)
        {
            ImapFolderInfo _exist_folder = null;
            try
            {
                _exist_folder = Get_Folder(FolderPath,conatinerclass);
                if(_exist_folder==null)
                {
                    if (_exists != null)
                    {
                        foreach (ImapFolderInfo fldr in _exists)
                        {
                            if (fldr.Name == "Inbox")
                            {
                                _exist_folder = fldr;
                                break;
                            }
                        }
                    }
                }
               
            }
            catch (Exception)
            {
                if (_exists != null)
                {
                    foreach (ImapFolderInfo fldr in _exists)
                    {
                        if (fldr.Name == "Inbox")
                        {
                            _exist_folder = fldr;
                            break;
                        }
                    }
                }

            }
            return _exist_folder;
        }
        /// <summary>
        /// Runs on a worker thread, so every UI touch goes through Invoke when required. Folders
        /// are handled in FolderList order, and the data file stays open until the finally block.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            if (File.Exists(SourceOSTPath))
            {
                try
                {
                    // The button is disabled for the whole run so a second click cannot start a
                    // parallel worker on the same ImapClient.
                    if (btnexport.InvokeRequired)
                    {
                        btnexport.Invoke((System.Windows.Forms.MethodInvoker)delegate ()
                        {
                            btnexport.Enabled = false;
                        });
                    }
                    else
                    {
                        btnexport.Enabled = false;
                    }
                    _failed = 0;
                    // Assigns both the local and the field to one store instance; messages are
                    // extracted through the local, and the finally block disposes it.
                    PersonalStorage pst = this.pst = PersonalStorage.FromFile(SourceOSTPath);
                    try
                    {
                        foreach (clsFolderList finf in FolderList)
                        {
                            if (_cancelled) return;
                            if (finf.TreeNode.Checked)
                            {
                                // The folder is looked up again by EntryId because the FolderInfo
                                // in the list may belong to a different store instance than the
                                // one just opened.
                                FolderInfo fi = this.pst.GetFolderById(finf.folderInfo.EntryId);
                                if (fi!=null)
                                {
                                    int count = fi.ContentCount;
                                    // Empty folders are skipped entirely, so no IMAP folder is
                                    // created for them.
                                    if (count > 0)
                                    {
                                        string spath = fi.RetrieveFullPath();
                                        // Strips the store's root name so the remaining path maps
                                        // onto server folder names, e.g. "Top of Outlook data
                                        // file//Inbox/Sub" becomes "Inbox/Sub".
                                        spath = spath.Replace("Top of Outlook data file//" , "");
                                        spath = spath.Replace("Top of Outlook data file//", "");
                                        imapFolder = Get_Inbox(spath, fi.ContainerClass);
                                        try
                                        {
                                            // Selecting and subscribing are best effort; a null
                                            // imapFolder throws here and is swallowed, and each
                                            // message of the folder is then counted as failed in
                                            // Load_messages_ToImap.
                                            imapclientservices.SelectFolder(imapFolder.Name);
                                            imapclientservices.SubscribeFolder(imapclientservices.CurrentFolder.Name);
                                        }
                                        catch(Exception) { }
                                        try
                                        {
                                            if (btnexport.InvokeRequired)
                                            {
                                                btnexport.Invoke((System.Windows.Forms.MethodInvoker)delegate ()
                                                {
                                                    lblfoldername.Text = "Folder Name : " + fi.RetrieveFullPath();
                                                    lblfoldername.Refresh();
                                                    lblcount.Text = "Processing : " + fi.RetrieveFullPath() + ".";
                                                });
                                            }
                                            else
                                            {
                                                lblfoldername.Text = "Folder Name : " + fi.RetrieveFullPath();
                                                lblfoldername.Refresh();
                                                lblcount.Text = "Processing : " + fi.RetrieveFullPath() + ".";
                                            }
                                            IEnumerable<MessageInfo> messages = fi.EnumerateMessages();
                                            if (btnexport.InvokeRequired)
                                            {
                                                btnexport.Invoke((System.Windows.Forms.MethodInvoker)delegate ()
                                                {
                                                    // Maximum is count + 1 while Value only reaches the
                                                    // number of messages iterated, so with 10 messages
                                                    // the bar stops at 10 of 11 and setting Value never
                                                    // exceeds the range.
                                                    progressBar1.Maximum = count + 1;
                                                });
                                            }
                                            else
                                            {
                                                progressBar1.Maximum = count + 1;
                                            }
                                            int icount = 0;
                                            foreach (MessageInfo message in messages)
                                            {
                                                if (_cancelled) return;
                                                // For one specific SoftwareAs value, at most 30
                                                // messages per folder are exported: after the 30th,
                                                // icount is 30 and the loop breaks.
                                                if ((SoftwareAs == "Aweber")&&(icount > 29))
                                                {
                                                    break;
                                                }
                                                
                                                try
                                                {
                                                    // Items whose message class contains appointment,
                                                    // contact, task, distlist, stickynote or journal are
                                                    // still counted for progress but are not uploaded.
                                                    MapiMessage msg = pst.ExtractMessage(message);
                                                    if (!(msg.MessageClass.ToLower().Contains("appointment")))
                                                    {
                                                        if (!(msg.MessageClass.ToLower().Contains("contact")))
                                                        {
                                                            if (!(msg.MessageClass.ToLower().Contains("task")))
                                                            {
                                                                if (!(msg.MessageClass.ToLower().Contains("distlist")))
                                                                {
                                                                    if (!(msg.MessageClass.ToLower().Contains("stickynote")))
                                                                    {
                                                                        if (!(msg.MessageClass.ToLower().Contains("journal")))
                                                                        {
                                                                            Load_messages_ToImap(msg.MessageClass, msg);
                                                                        }
                                                                    }    
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // Incremented for skipped item types too, so the
                                                    // progress counter reflects messages read, not
                                                    // messages uploaded.
                                                    icount++;
                                                    if (btnexport.InvokeRequired)
                                                    {
                                                        btnexport.Invoke((System.Windows.Forms.MethodInvoker)delegate ()
                                                        {
                                                            progressBar1.Value = icount;
                                                            if (msg.Subject != null)
                                                            {
                                                                lblcount.Text = "Exproting : " + icount.ToString() + "/" + count.ToString() + ". Subject : " + msg.Subject + ".";
                                                            }
                                                        });
                                                    }
                                                     else if (msg.Subject != null)
                                                    {
                                                        lblcount.Text = "Exproting : " + icount.ToString() + "/" + count.ToString() + ". Subject : " + msg.Subject + ".";
                                                    }
                                                }
                                                catch { _failed++; }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }   
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Runs on normal completion, on cancellation returns and on exceptions, so
                        // the data file is always released.
                        if (pst != null) { pst.Dispose(); }
                    }
                    // After a completed run the button text changes, so the next Export click
                    // takes the Close branch of Export_btn_Click instead of exporting again.
                    if (btnexport.InvokeRequired)
                    {
                        btnexport.Invoke((System.Windows.Forms.MethodInvoker)delegate ()
                        {
                            if (_failed > 0) MessageBox.Show(_failed + " message(s) could not be exported to the IMAP server.");
                            btnexport.Enabled = true;
                            progressBar1.Value = 0;
                            btnexport.Text = "Export And Close";
                            lblcount.Text = "Export PST: ";
                        });
                    }
                    else
                    {
                        if (_failed > 0) MessageBox.Show(_failed + " message(s) could not be exported to the IMAP server.");
                        btnexport.Enabled = true;
                        progressBar1.Value = 0;
                        btnexport.Text = "Export And Close";
                        lblcount.Text = "Export PST: ";
                    }
                }
                catch (Exception ex)
                {
                    // Uses Invoke unconditionally because this handler only runs on the worker
                    // thread.
                    btnexport.Invoke((System.Windows.Forms.MethodInvoker)delegate ()
                    {
                        btnexport.Enabled = true;
                        MessageBox.Show(ex.Message);
                    });
                }
            }
        }



        /// <summary>
        /// Starts another export only while the button still reads "Export" and a connection was
        /// flagged; once a run has finished, the relabelled button simply closes the form.
        /// </summary>
        private void Export_btn_Click(object sender, EventArgs e)
        {
            
            if ((connecting_thread) && (btnexport.Text == "Export"))
            {
                lblphase.Text = "Sleeping";
                groupBox1.Enabled = true;
                try
                {
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += new DoWorkEventHandler(bw_DoWork);
                    bw.RunWorkerAsync();
                }
                catch (Exception) { }
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Counts a failure when no destination folder was resolved; otherwise hands the message to
        /// Append_Message_ToImap, which counts its own failures.
        /// </summary>
        private void Load_messages_ToImap(string messageclass, MapiMessage msg)
        {
            try
            {
                if (this.imapFolder != null)
                {
                    try
                    {
                        Append_Message_ToImap(msg);
                    }
                    catch (Exception) { }

                }
                else
                {
                    _failed++;
                }
            }
            catch
            {
            }
        }

        private void Append_Message_ToImap(MapiMessage msg)
        {
            try
            {
                // A random hex name from GetFormNumber keeps concurrent or repeated saves in
                // tempPath from colliding.
                string fname = tempPath + "\\" + GetFormNumber() + ".eml";
                msg.Save(fname, SaveOptions.DefaultEml);
                try
                {
                    // The message is appended to the folder by name, not to the selected folder,
                    // and the temp file is deleted only after the append succeeds.
                    imapclientservices.AppendMessage(imapFolder.Name, fname);
                    File.Delete(fname);
                }
                catch (Exception) { _failed++; }
            }
            catch (Exception) { _failed++; }
        }

        public string GetFormNumber()
        {
            // XORs the four 32-bit words of a new GUID into one value and formats it as uppercase
            // hex without padding, so names vary in length up to eight characters.
            byte[] guidbytes = Guid.NewGuid().ToByteArray();
            uint randPart = (BitConverter.ToUInt32(guidbytes, 0) ^
                             BitConverter.ToUInt32(guidbytes, 4) ^
                             BitConverter.ToUInt32(guidbytes, 8) ^
                             BitConverter.ToUInt32(guidbytes, 12));
            return randPart.ToString("X0");
        }
        #endregion

        /// <summary>
        /// Disposes designer components only when called from Dispose(); the data file and IMAP
        /// client are not released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the dialog layout and wires the Export, Cancel, Load and FormClosed handlers;
        /// groupBox1 starts disabled until Load enables it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportToIMAPSERVER));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btncnl = new System.Windows.Forms.Button();
            this.lblcount = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblphase = new System.Windows.Forms.Label();
            this.lblstatus = new System.Windows.Forms.Label();
            this.btnexport = new System.Windows.Forms.Button();
            this.lblemail = new System.Windows.Forms.Label();
            this.lblfoldername = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btncnl);
            this.groupBox1.Controls.Add(this.lblcount);
            this.groupBox1.Controls.Add(this.progressBar1);
            this.groupBox1.Controls.Add(this.btnexport);
            this.groupBox1.Enabled = false;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.Gray;
            this.groupBox1.Location = new System.Drawing.Point(12, 64);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(675, 126);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Export Progress";
            // 
            // btncnl
            // 
            this.btncnl.BackColor = System.Drawing.Color.Gray;
            this.btncnl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btncnl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btncnl.ForeColor = System.Drawing.Color.White;
            this.btncnl.Location = new System.Drawing.Point(359, 76);
            this.btncnl.Name = "btncnl";
            this.btncnl.Size = new System.Drawing.Size(119, 37);
            this.btncnl.TabIndex = 2;
            this.btncnl.Text = "Cancel";
            this.btncnl.UseVisualStyleBackColor = false;
            this.btncnl.Click += new System.EventHandler(this.btncnl_Click);
            // 
            // lblcount
            // 
            this.lblcount.AutoSize = true;
            this.lblcount.Location = new System.Drawing.Point(6, 35);
            this.lblcount.Name = "lblcount";
            this.lblcount.Size = new System.Drawing.Size(83, 17);
            this.lblcount.TabIndex = 1;
            this.lblcount.Text = "Status";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(9, 60);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(658, 8);
            this.progressBar1.TabIndex = 0;
            // 
            // lblphase
            // 
            this.lblphase.AutoSize = true;
            this.lblphase.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblphase.ForeColor = System.Drawing.Color.Green;
            this.lblphase.Location = new System.Drawing.Point(602, 9);
            this.lblphase.Name = "lblphase";
            this.lblphase.Size = new System.Drawing.Size(79, 13);
            this.lblphase.TabIndex = 11;
            this.lblphase.Text = "Idle";
            // 
            // lblstatus
            // 
            this.lblstatus.AutoSize = true;
            this.lblstatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblstatus.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblstatus.Location = new System.Drawing.Point(509, 9);
            this.lblstatus.Name = "lblstatus";
            this.lblstatus.Size = new System.Drawing.Size(75, 13);
            this.lblstatus.TabIndex = 10;
            this.lblstatus.Text = "Current Phase :";
            // 
            // btnexport
            // 
            this.btnexport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btnexport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnexport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnexport.ForeColor = System.Drawing.Color.White;
            this.btnexport.Location = new System.Drawing.Point(226, 75);
            this.btnexport.Name = "btnexport";
            this.btnexport.Size = new System.Drawing.Size(127, 38);
            this.btnexport.TabIndex = 0;
            this.btnexport.Text = "Export";
            this.btnexport.UseVisualStyleBackColor = false;
            this.btnexport.Click += new System.EventHandler(this.Export_btn_Click);
            // 
            // lblemail
            // 
            this.lblemail.AutoSize = true;
            this.lblemail.ForeColor = System.Drawing.Color.DimGray;
            this.lblemail.Location = new System.Drawing.Point(18, 9);
            this.lblemail.Name = "lblemail";
            this.lblemail.Size = new System.Drawing.Size(82, 13);
            this.lblemail.TabIndex = 13;
            this.lblemail.Text = "Connected to Mailbox : ";
            // 
            // lblfoldername
            // 
            this.lblfoldername.AutoSize = true;
            this.lblfoldername.ForeColor = System.Drawing.Color.DimGray;
            this.lblfoldername.Location = new System.Drawing.Point(18, 37);
            this.lblfoldername.Name = "lblfoldername";
            this.lblfoldername.Size = new System.Drawing.Size(34, 13);
            this.lblfoldername.TabIndex = 14;
            this.lblfoldername.Text = "Folder";
            // 
            // ExportToIMAPSERVER
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(693, 199);
            this.Controls.Add(this.lblfoldername);
            this.Controls.Add(this.lblemail);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblphase);
            this.Controls.Add(this.lblstatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ExportToIMAPSERVER";
            this.Text = "Export To IMAP Server";
            this.Load += new System.EventHandler(this.ExportToIMAPSERVER_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ExportToIMAPSERVER_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
