/*
 * Copies the contents of an Outlook offline store file into an Exchange mailbox over EWS, driven
 * from a Windows Forms dialog. The Start Export button launches a background worker that opens the
 * store with Aspose.Email and walks the checked folders in FolderList. For each folder it resolves
 * or creates a matching server folder and passes the messages one by one to a writer chosen by
 * message class. Mail is uploaded as MIME through a temporary EML file, while contacts,
 * appointments, tasks and sticky notes are rebuilt field by field as EWS items. The worker and the
 * writers share state through fields: targetFolder is set per source folder before its messages
 * are written, and OutlookDefaultAddressFldText selects the mailbox, set at Load and replaced by
 * the mapping dialog.
 */
namespace CaldeBex
{
    /// <summary>
    /// The dialog holds both the export settings handed in through its public properties and the
    /// worker logic that uses them. The caller fills SourceOSTPath, FolderList, exservices,
    /// tempPath, pd and the other properties before showing the form, because Load and the worker
    /// read them directly.
    /// </summary>
    public class OSTExportToOffice365 : System.Windows.Forms.Form
    {
        private string sourceText;
        private string destinationText;
        private string folderText;
        private string statusText;
        /// <summary>
        /// Set by exportWorker_DoWork to the store it opens and used there to extract each message;
        /// it refers to an open store only while that method's using block runs.
        /// </summary>
        private Aspose.Email.Storage.Pst.PersonalStorage sourceStore;
        private Aspose.Email.Storage.Pst.PersonalStorage spareStore;
        /// <summary>
        /// Destination for the folder currently being exported. exportWorker_DoWork sets it from
        /// GetFolder before any message of that folder is passed to ExportMessage, which reads its
        /// Id, so that order must be kept.
        /// </summary>
        private Microsoft.Exchange.WebServices.Data.Folder targetFolder;
        private Aspose.Email.Storage.Pst.FolderInfo selectedFolderInfo;
        private Microsoft.Exchange.WebServices.Data.Folder foundStickyNoteFolder;
        private Microsoft.Exchange.WebServices.Data.Folder foundMailFolder;
        private Microsoft.Exchange.WebServices.Data.Folder spareFolder1;
        private Microsoft.Exchange.WebServices.Data.Folder spareFolder2;
        private string productTitle;
        /// <summary>
        /// Non-null only while the mapping dialog is open; ColumnMapping will not open a second
        /// dialog, and mappingForm_FormClosed resets this field to null.
        /// </summary>
        private EWS_Mapping mappingForm;
        /// <summary>
        /// Mailbox address used when building EWS folder ids. When it is empty, FindOrCreateFolder
        /// binds the service's own message root and well-known folders instead of those of a named
        /// mailbox. Load sets it from defaultusername, and a non-empty mapping result replaces it.
        /// </summary>
        private string OutlookDefaultAddressFldText;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblFolderName;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblFilename;
        private System.Windows.Forms.Label lblDefaultMB;
        private System.Windows.Forms.Button btnDestMapping;
        /// <summary>
        /// Compared with "Free" in exportWorker_DoWork, where that value caps each folder at 30
        /// counted messages.
        /// </summary>
        public string SoftwareAs { get; set; }
        public Product pd { get; set; }
        public string SERVER { get; set; }
        public string defaultusername { get; set; }
        /// <summary>
        /// Must be true, together with the button caption "Start Export", for btnExport_Click to
        /// start the export instead of closing the form.
        /// </summary>
        public bool connecting_thread { get; set; }
        public System.Windows.Forms.TreeView treeView { get; set; }
        /// <summary>
        /// Base directory for the temporary EML files written by ExportDataMail.
        /// </summary>
        public string tempPath { get; set; }
        public string DestinationStoreName { get; set; }
        public string SourceOSTPath { get; set; }
        /// <summary>
        /// Each entry pairs a tree node, whose Checked state selects the folder, with a source
        /// folder whose EntryId is looked up again in the store the worker opens.
        /// </summary>
        public System.Collections.Generic.List<clsFolderList> FolderList { get; set; }
        /// <summary>
        /// Service used for every folder lookup, folder creation and item save; FindOrCreateFolder
        /// walks no path segment while it is null.
        /// </summary>
        public Microsoft.Exchange.WebServices.Data.ExchangeService exservices { get; set; }
        /// <summary>
        /// Must hold at least one entry for ColumnMapping to open the mapping dialog.
        /// </summary>
        public System.Collections.Generic.List<string> MailBoxList { get; set; }
        /// <summary>
        /// Compared with "Free" at Load to disable the Destination Mapping button. It is separate
        /// from SoftwareAs, which governs the per-folder message cap.
        /// </summary>
        public string usertype { get; set; }
        public OSTExportToOffice365()
        {
            // The text fields start as empty strings rather than null, so the string.IsNullOrEmpty
            // checks in FindOrCreateFolder treat the form as having no named mailbox until Load
            // copies defaultusername.
            this.sourceText = "";
            this.destinationText = "";
            this.folderText = "";
            this.statusText = "";
            this.OutlookDefaultAddressFldText = "";
            this.InitializeComponent();
        }
        private void btnclose_Click(object o, System.EventArgs s)
        {
            this.Close();
        }
        /// <summary>
        /// InitializeComponent wires this handler to btnClose's Click event.
        /// </summary>
        private void btn_Cancel2_Click(object o, System.EventArgs s)
        {
            this.Close();
        }
        /// <summary>
        /// Both bounds are exclusive. With a start of 10:00 and an end of 12:00, 11:00 gives true,
        /// while exactly 10:00 or exactly 12:00 gives false.
        /// </summary>
        private bool IsDateBetween(System.DateTime dtPublishedDateTime, System.DateTime dtStartDateTime, System.DateTime dtEndDateTime)
        {
            return (dtStartDateTime < dtPublishedDateTime && dtPublishedDateTime < dtEndDateTime);
        }
        /// <summary>
        /// Runs on a BackgroundWorker thread started by btnExport_Click, so control updates are
        /// marshalled to the UI thread with Invoke. When SourceOSTPath does not name an existing
        /// file, the method returns at once and leaves the button and labels untouched.
        /// </summary>
        private void exportWorker_DoWork(object o, System.ComponentModel.DoWorkEventArgs e)
        {
            if (System.IO.File.Exists(this.SourceOSTPath))
            {
                try
                {
                    // The button is disabled first so it cannot be clicked again while the run is
                    // in progress.
                    if (this.btnExport.InvokeRequired)
                    {
                        this.btnExport.Invoke(new System.Windows.Forms.MethodInvoker(this.DisableExportButton));
                    }
                    else
                    {
                        this.btnExport.Enabled = false;
                    }
                    // The opened store is also kept in sourceStore so that message extraction
                    // inside the loop reads from it. Both names refer to the same object, which
                    // the using block disposes when the folder loop ends.
                    using (Aspose.Email.Storage.Pst.PersonalStorage openedStore = this.sourceStore = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(this.SourceOSTPath))
                    {
                        foreach (clsFolderList fl in this.FolderList)
                        {
                            if (fl.TreeNode.Checked)
                            {
                                // The FolderInfo in FolderList is used only for its EntryId. The
                                // folder itself is fetched from the store just opened, and a null
                                // result skips the entry.
                                Aspose.Email.Storage.Pst.FolderInfo fi = this.sourceStore.GetFolderById(fl.folderInfo.EntryId);
                                if (fi != null)
                                {
                                    int totalmailCount = fi.ContentCount;
                                    // Folders with no content are skipped before any server folder
                                    // is looked up or created, so empty source folders never
                                    // appear on the destination.
                                    if (totalmailCount > 0)
                                    {
                                        string folderPath = fi.RetrieveFullPath();
                                        // Two fixed prefixes of the store's internal path are
                                        // removed so that the remainder maps to folder names under
                                        // the mailbox root. For example, a full path made of the
                                        // first prefix followed by Inbox\Projects becomes
                                        // Inbox\Projects. A path without either prefix passes
                                        // through unchanged.
                                        folderPath = folderPath.Replace("N.\\ipm_subtree\\", "");
                                        folderPath = folderPath.Replace("N.\\IPF.Note.OutlookHomepage\\", "");
                                        // If the lookup fails, GetFolder reports the error and
                                        // falls back to the Inbox, so a bad path still yields a
                                        // target. FindOrCreateFolder can also return null, and in
                                        // that case ExportMessage writes nothing for this folder.
                                        this.targetFolder = this.GetFolder(folderPath, fi.ContainerClass);
                                        try
                                        {
                                            if (this.lblFolderName.InvokeRequired)
                                            {
                                                this.lblFolderName.Invoke(new System.Windows.Forms.MethodInvoker(delegate
                                                {
                                                    // The label text uses the unstripped full path, so
                                                    // it still shows the store's internal prefixes.
                                                    this.lblFilename.Text = "Folder : " + fi.RetrieveFullPath();
                                                    this.lblFilename.Refresh();
                                                    this.lblFolderName.Text = "Folder : " + fi.RetrieveFullPath() + "";
                                                }));
                                            }
                                            else
                                            {
                                                this.lblFilename.Text = "Folder : " + fi.RetrieveFullPath();
                                                this.lblFilename.Refresh();
                                                this.lblFolderName.Text = "Folder : " + fi.RetrieveFullPath() + "";
                                            }
                                            // Messages are enumerated from the folder as
                                            // MessageInfo entries, and each one is extracted
                                            // separately inside the loop below.
                                            System.Collections.Generic.IEnumerable<Aspose.Email.Storage.Pst.MessageInfo> messages = fi.EnumerateMessages();
                                            if (this.lblFolderName.InvokeRequired)
                                            {
                                                this.lblFolderName.Invoke(new System.Windows.Forms.MethodInvoker(delegate
                                                {
                                                    // Maximum is set one above ContentCount so that the
                                                    // counter, which ends at ContentCount when every
                                                    // message is processed, stays within range. For a
                                                    // folder of 5 items the bar runs from 1 to 5 against
                                                    // a maximum of 6.
                                                    this.progressBar1.Maximum = totalmailCount + 1;
                                                }));
                                            }
                                            else
                                            {
                                                this.progressBar1.Maximum = totalmailCount + 1;
                                            }
                                            // Counts only the messages processed in this folder.
                                            // It restarts at zero for each folder, so the Free cap
                                            // applies per folder and not per run.
                                            int totalMailNum = 0;
                                            foreach (Aspose.Email.Storage.Pst.MessageInfo minfo in messages)
                                            {
                                                // When SoftwareAs is "Free", the 31st message of a
                                                // folder ends that folder's loop, and the worker
                                                // moves on to the next checked folder.
                                                if (this.SoftwareAs == "Free" && totalMailNum >= 30)
                                                {
                                                    break;
                                                }
                                                try
                                                {
                                                    // Any exception from extraction lands in the catch
                                                    // below, so that message is neither exported nor
                                                    // counted toward the 30-message cap.
                                                    Aspose.Email.Mapi.MapiMessage msg = this.sourceStore.ExtractMessage(minfo);
                                                    // Messages whose class contains "calendar", in any
                                                    // letter case, are skipped but still counted.
                                                    // Appointment classes such as IPM.Appointment do not
                                                    // contain that word and go on to ExportMessage.
                                                    if (!msg.MessageClass.ToLower().Contains("calendar"))
                                                    {
                                                        this.ExportMessage(msg.MessageClass, msg);
                                                    }
                                                    totalMailNum = totalMailNum + 1;
                                                    if (this.lblFolderName.InvokeRequired)
                                                    {
                                                        // Invoke is synchronous, so the delegate sees this
                                                        // iteration's totalMailNum and msg before the loop
                                                        // moves on.
                                                        this.lblFolderName.Invoke(new System.Windows.Forms.MethodInvoker(delegate
                                                        {
                                                            this.progressBar1.Value = totalMailNum;
                                                            // A message with a null subject still advances the
                                                            // bar but leaves the previous label text in place.
                                                            if (msg.Subject != null)
                                                            {
                                                                this.lblFolderName.Text = "Export Mail : " + totalMailNum.ToString() + " of " + totalmailCount.ToString() + " Total mail message." + msg.Subject + "";
                                                            }
                                                        }));
                                                    }
                                                    else if (msg.Subject != null)
                                                    {
                                                        this.lblFolderName.Text = "Export Mail : " + totalMailNum.ToString() + " of " + totalmailCount.ToString() + " Total mail message." + msg.Subject + "";
                                                    }
                                                }
                                                catch (System.Exception exc)
                                                {
                                                    // An error on one message is shown only while the
                                                    // form is visible, and it does not stop the loop
                                                    // over the folder's messages.
                                                    if (this.Visible)
                                                    {
                                                        System.Windows.Forms.MessageBox.Show(exc.Message);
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
                        }
                    }
                    // After all folders are done, the controls are reset. The caption becomes
                    // "Export", so a later click no longer matches "Start Export", and
                    // btnExport_Click closes the form instead.
                    if (this.btnExport.InvokeRequired)
                    {
                        this.btnExport.Invoke(new System.Windows.Forms.MethodInvoker(this.ResetExportControls));
                    }
                    else
                    {
                        this.btnExport.Enabled = true;
                        this.progressBar1.Value = 0;
                        this.btnExport.Text = "Export";
                        this.lblFolderName.Text = "";
                    }
                }
                catch (System.Exception exc)
                {
                    // When the form is hidden, the error is dropped and the button stays disabled,
                    // because the reset runs only inside this branch.
                    if (this.Visible)
                    {
                        System.Windows.Forms.MessageBox.Show(exc.Message);
                        // Invoke is called directly here because this catch runs on the worker
                        // thread when btnExport_Click started the method; Invoke also works when
                        // already on the UI thread.
                        this.btnExport.Invoke(new System.Windows.Forms.MethodInvoker(this.ResetExportControls));
                    }
                }
            }
        }
        /// <summary>
        /// Resolves the destination folder for a source path. Paths naming contacts, calendar or
        /// sticky notes map onto the mailbox's well-known folders. Any other path is walked segment
        /// by segment from the message root, and each missing folder is created. Exceptions are
        /// written to the console and rethrown to GetFolder.
        /// </summary>
        private Microsoft.Exchange.WebServices.Data.Folder FindOrCreateFolder(string fPath, string ContainerClass)
        {
            try
            {
                bool isStickyNotePath = false;
                bool isContactPath = false;
                // Splitting on both the backslash and the platform separator accepts either one.
                // Consecutive, leading or trailing separators yield empty segments, which the walk
                // below skips; "Inbox\Projects" gives Inbox and Projects.
                string[] pathParts = fPath.Split(new System.String[] { "\\", System.IO.Path.DirectorySeparatorChar.ToString() }, System.StringSplitOptions.None);
                // Source container classes are normalized by substring match, in this order:
                // anything containing "contact" becomes IPF.Contact; "calendar" or
                // "ipf.appointment" becomes IPF.Appointment; "task" or "tasks" becomes IPF.Task;
                // and "stickynote" becomes IPF.StickyNote. Any other class, including IPF.Note, is
                // kept as given. A null class throws here, which GetFolder turns into the Inbox
                // fallback.
                if (ContainerClass.ToLower().Contains("contact") || ContainerClass.ToLower().Contains("ipf.contact"))
                {
                    ContainerClass = "IPF.Contact";
                }
                else if (ContainerClass.ToLower().Contains("calendar") || ContainerClass.ToLower().Contains("ipf.appointment"))
                {
                    ContainerClass = "IPF.Appointment";
                }
                else if (ContainerClass.ToLower().Contains("tasks") || ContainerClass.ToLower().Contains("ipm.tasks"))
                {
                    ContainerClass = "IPF.Task";
                }
                else if (ContainerClass.ToLower().Contains("task") || ContainerClass.ToLower().Contains("ipf.task"))
                {
                    ContainerClass = "IPF.Task";
                }
                else if (ContainerClass.ToLower().Contains("stickynote") || ContainerClass.ToLower().Contains("ipm.stickynote"))
                {
                    ContainerClass = "IPF.StickyNote";
                }
                if (fPath.ToLower().Contains("stickynote"))
                {
                    isStickyNotePath = true;
                }
                else if (fPath.ToLower().Contains("contact"))
                {
                    isContactPath = true;
                }
                Microsoft.Exchange.WebServices.Data.Folder currentFolder = null;
                Microsoft.Exchange.WebServices.Data.FolderId currentFolderId = null;
                // With a mailbox name, the root is addressed by id alone and not bound, so
                // currentFolder stays null until a path segment resolves. Without a name, the
                // service's own root is bound, so currentFolder already holds a folder.
                if (!string.IsNullOrEmpty(this.OutlookDefaultAddressFldText))
                {
                    currentFolderId = new Microsoft.Exchange.WebServices.Data.FolderId(Microsoft.Exchange.WebServices.Data.WellKnownFolderName.MsgFolderRoot, this.OutlookDefaultAddressFldText);
                }
                else
                {
                    currentFolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, Microsoft.Exchange.WebServices.Data.WellKnownFolderName.MsgFolderRoot);
                    currentFolderId = currentFolder.Id;
                }
                // The checks below match the path, not the container class, ignore letter case,
                // and return at once. A path containing "stickynote" goes to Notes, "contact" to
                // Contacts, and "calendar" to Calendar. No subfolders are created under them, so
                // "Contacts\Work" and "Contacts" both land in the Contacts folder. Sticky notes
                // are tested first, so a path containing both words goes to Notes.
                if (fPath.ToLower().Contains("stickynote"))
                {
                    if (!string.IsNullOrEmpty(this.OutlookDefaultAddressFldText))
                    {
                        currentFolderId = new Microsoft.Exchange.WebServices.Data.FolderId(Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Notes, this.OutlookDefaultAddressFldText);
                        currentFolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, currentFolderId);
                        return currentFolder;
                    }
                    currentFolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Notes);
                    return currentFolder;
                }
                if (fPath.ToLower().Contains("contact"))
                {
                    if (!string.IsNullOrEmpty(this.OutlookDefaultAddressFldText))
                    {
                        currentFolderId = new Microsoft.Exchange.WebServices.Data.FolderId(Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Contacts, this.OutlookDefaultAddressFldText);
                        currentFolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, currentFolderId);
                        return currentFolder;
                    }
                    currentFolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Contacts);
                    return currentFolder;
                }
                if (fPath.ToLower().Contains("calendar"))
                {
                    if (!string.IsNullOrEmpty(this.OutlookDefaultAddressFldText))
                    {
                        currentFolderId = new Microsoft.Exchange.WebServices.Data.FolderId(Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Calendar, this.OutlookDefaultAddressFldText);
                        currentFolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, currentFolderId);
                        return currentFolder;
                    }
                    currentFolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Calendar);
                    return currentFolder;
                }
                // For the remaining paths, each non-empty segment moves one level down from
                // currentFolderId by matching or creating a child with that display name. When
                // exservices is null or every segment is empty, nothing is walked and the current
                // value of currentFolder is returned.
                foreach (System.String folderName in pathParts)
                {
                    if (!string.IsNullOrEmpty(folderName) && this.exservices != null)
                    {
                        try
                        {
                            // A page size of Int32.MaxValue asks for all direct children in one
                            // call, so the match below sees every sibling rather than only a first
                            // page.
                            Microsoft.Exchange.WebServices.Data.FindFoldersResults subFolders = this.exservices.FindFolders(currentFolderId, new Microsoft.Exchange.WebServices.Data.FolderView(System.Int32.MaxValue));
                            bool folderFound = false;
                            foreach (Microsoft.Exchange.WebServices.Data.Folder subFolder in subFolders)
                            {
                                if (isStickyNotePath)
                                {
                                    if (subFolder.FolderClass == "IPF.StickyNote")
                                    {
                                        foundStickyNoteFolder = subFolder;
                                    }
                                }
                                else if (isContactPath && subFolder.FolderClass == "IPF.Note")
                                {
                                    foundMailFolder = subFolder;
                                }
                                // Matching is exact and case-sensitive. The loop does not stop at
                                // a match, so when two children share the name, the last one
                                // returned is used.
                                if (subFolder.DisplayName == folderName)
                                {
                                    folderFound = true;
                                    currentFolder = subFolder;
                                    currentFolderId = subFolder.Id;
                                }
                            }
                            if (!folderFound)
                            {
                                // A class is chosen from the segment name only when none was
                                // passed in: Tasks gets IPF.Task, and every other name, including
                                // the listed mail folders, gets IPF.Note. Because ContainerClass
                                // is the parameter itself, the choice carries over to deeper
                                // missing segments. Creating Inbox\Projects from an empty class
                                // therefore makes two IPF.Note folders.
                                if (ContainerClass == "")
                                {
                                    if (folderName == "Inbox")
                                    {
                                        ContainerClass = "IPF.Note";
                                    }
                                    else if (folderName == "Sent Items")
                                    {
                                        ContainerClass = "IPF.Note";
                                    }
                                    else if (folderName == "Drafts")
                                    {
                                        ContainerClass = "IPF.Note";
                                    }
                                    else if (folderName == "Conversation History")
                                    {
                                        ContainerClass = "IPF.Note";
                                    }
                                    else if (folderName == "Tasks")
                                    {
                                        ContainerClass = "IPF.Task";
                                    }
                                    else
                                    {
                                        ContainerClass = "IPF.Note";
                                    }
                                }
                                Microsoft.Exchange.WebServices.Data.Folder folder = new Microsoft.Exchange.WebServices.Data.Folder(exservices);
                                folder.DisplayName = folderName;
                                folder.FolderClass = ContainerClass;
                                // Save creates the folder on the server under the current parent
                                // and fills in its Id, which the next segment uses as its parent.
                                // Once one segment has been created, each deeper segment is
                                // searched in an empty folder and is created too.
                                folder.Save(currentFolderId);
                                currentFolder = folder;
                                currentFolderId = folder.Id;
                            }
                        }
                        catch (System.Exception exc)
                        {
                            // The exception is written here and again by the outer handler before
                            // GetFolder receives it.
                            System.Console.WriteLine(exc.Message);
                            throw;
                        }
                    }
                }
                // For a path with no usable segment, this is the bound root when no mailbox is
                // named, and null when one is.
                return currentFolder;
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                throw;
            }
        }
        /// <summary>
        /// Wraps FindOrCreateFolder for the worker. On any exception it shows the message and binds
        /// the Inbox by well-known name alone. The fallback is therefore the service's own Inbox,
        /// not the one of the mailbox in OutlookDefaultAddressFldText.
        /// </summary>
        private Microsoft.Exchange.WebServices.Data.Folder GetFolder(string folderPath, string ContainerClass)
        {
            try
            {
                return FindOrCreateFolder(folderPath, ContainerClass);
            }
            catch (System.Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
                return Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Inbox);
            }
        }
        /// <summary>
        /// Routes one extracted message to the writer for its class, using targetFolder as
        /// exportWorker_DoWork set it for the current folder. A class matches either exactly or
        /// with a dot-separated suffix, so IPM.Contact.X goes to the contact writer, while
        /// IPM.ContactX falls to the final branch and is sent as mail. Nothing is written while
        /// targetFolder is null, and writer exceptions are swallowed here.
        /// </summary>
        private void ExportMessage(string messageClass, Aspose.Email.Mapi.MapiMessage msg)
        {
            try
            {
                if (this.targetFolder != null)
                {
                    try
                    {
                        if (messageClass == "IPM.Note" || messageClass.StartsWith("IPM.Note."))
                        {
                            ExportDataMail(this.targetFolder.Id, msg);
                        }
                        else if (messageClass == "IPM.Contact" || messageClass.StartsWith("IPM.Contact."))
                        {
                            CreateContactMessage(this.targetFolder.Id, msg);
                        }
                        else if (messageClass == "IPM.Appointment" || messageClass.StartsWith("IPM.Appointment."))
                        {
                            CreateAppointmentMessage(this.targetFolder.Id, msg);
                        }
                        else if (messageClass == "IPM.Task" || messageClass.StartsWith("IPM.Task."))
                        {
                            CreateTaskMessage(this.targetFolder.Id, msg);
                        }
                        else if (messageClass == "IPM.StickyNote" || messageClass.StartsWith("IPM.StickyNote."))
                        {
                            CreateStickyNoteMessage(this.targetFolder.Id, msg);
                        }
                        else
                        {
                            ExportDataMail(this.targetFolder.Id, msg);
                        }
                    }
                    catch (System.Exception ex)
                    {
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Appends each non-empty, backslash-separated part of nodePath to tempPath with
        /// Path.Combine; a null or empty nodePath returns tempPath unchanged. Forward slashes are
        /// not split, so the "temproot/datafile_eml/file_N.eml" string from ExportDataMail is
        /// appended as a single part.
        /// </summary>
        private string CreateFilePath(string tempPath, string nodePath)
        {
            if (!string.IsNullOrEmpty(nodePath))
            {
                System.String[] SplitNodes1 = nodePath.Split('\\');
                foreach (System.String folder in SplitNodes1)
                {
                    if (!string.IsNullOrEmpty(folder))
                    {
                        tempPath = System.IO.Path.Combine(tempPath, folder);
                    }
                }
            }
            return tempPath;
        }
        /// <summary>
        /// Sends one message as MIME. The message is saved as an EML file under tempPath, read back
        /// into a byte array, attached as MimeContent, and saved into toFolder as a new
        /// EmailMessage. The temporary file is removed whether or not the server save succeeds. Any
        /// error, including the rethrown save failure, ends in a message box and does not reach
        /// ExportMessage.
        /// </summary>
        private void ExportDataMail(Microsoft.Exchange.WebServices.Data.FolderId toFolder, Aspose.Email.Mapi.MapiMessage itm)
        {
            try
            {
                // The file name carries a fresh number from GetFormNumber so that successive
                // messages do not reuse the same file.
                System.String filepath = CreateFilePath(tempPath, "temproot/datafile_eml/file_" + GetFormNumber() + ".eml");
                itm.Save(filepath, Aspose.Email.SaveOptions.DefaultEml);
                Microsoft.Exchange.WebServices.Data.EmailMessage message = new Microsoft.Exchange.WebServices.Data.EmailMessage(exservices);
                using (System.IO.FileStream fStream = new System.IO.FileStream(filepath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    System.Byte[] mimeBytes = new System.Byte[fStream.Length];
                    int bytesLeft = (int)fStream.Length;
                    int bytesread = 0;
                    // Read can return fewer bytes than requested, so the loop keeps reading until
                    // the whole length is in the buffer. A zero-byte read ends the loop early and
                    // leaves the rest of the buffer zeroed.
                    while (bytesLeft > 0)
                    {
                        int readSize = fStream.Read(mimeBytes, bytesread, bytesLeft);
                        if (readSize == 0)
                        {
                            break;
                        }
                        bytesread += readSize;
                        bytesLeft -= readSize;
                    }
                    // The bytes are passed with a UTF-8 character-set label; the MIME bytes
                    // themselves are not re-encoded.
                    message.MimeContent = new Microsoft.Exchange.WebServices.Data.MimeContent("UTF-8", mimeBytes);
                    fStream.Close();
                }
                // Two extended MAPI properties are set by tag before saving: tag 0x0E06 receives
                // the source DeliveryTime as a system time, and integer tag 0x0E07 receives 1.
                Microsoft.Exchange.WebServices.Data.ExtendedPropertyDefinition messageFlagsProperty = new Microsoft.Exchange.WebServices.Data.ExtendedPropertyDefinition(0x0E07, Microsoft.Exchange.WebServices.Data.MapiPropertyType.Integer);
                message.SetExtendedProperty(new Microsoft.Exchange.WebServices.Data.ExtendedPropertyDefinition(0x0E06, Microsoft.Exchange.WebServices.Data.MapiPropertyType.SystemTime), itm.DeliveryTime);
                message.SetExtendedProperty(messageFlagsProperty, 1);
                try
                {
                    message.Save(toFolder);
                    System.IO.File.Delete(filepath);
                }
                catch (System.Exception ex)
                {
                    // The file is deleted before the rethrow so that a failed save does not leave
                    // it behind; the outer catch then shows the error.
                    System.IO.File.Delete(filepath);
                    throw;
                }
                message = null;
            }
            catch (System.Exception Exc)
            {
                System.Windows.Forms.MessageBox.Show(Exc.Message);
            }
        }
        /// <summary>
        /// Folds a new GUID's 16 bytes into one 32-bit value by XOR-ing its four 4-byte words, then
        /// formats the value in decimal without padding. For words 1, 2, 4 and 8 the result is 15,
        /// giving "15". Any result lies between 0 and 4294967295, so it has at most ten digits.
        /// </summary>
        public string GetFormNumber()
        {
            System.Byte[] Id = System.Guid.NewGuid().ToByteArray();
            System.UInt32 A = System.BitConverter.ToUInt32(Id, 0) ^ System.BitConverter.ToUInt32(Id, 4) ^ System.BitConverter.ToUInt32(Id, 8) ^ System.BitConverter.ToUInt32(Id, 12);
            return A.ToString("D");
        }
        /// <summary>
        /// Rebuilds a contact as an EWS Contact, field by field. The cast to MapiContact must
        /// succeed; otherwise the outer catch shows the error and nothing is saved. After the cast,
        /// the name fields, the professional and address data, the email addresses, and the phones
        /// with the remaining fields each sit in their own try. A failure in one group skips only
        /// the rest of that group, and the contact is still saved with whatever was set.
        /// </summary>
        internal void CreateContactMessage(Microsoft.Exchange.WebServices.Data.FolderId importFolderId, Aspose.Email.Mapi.MapiMessage itm)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.Contact contact = new Microsoft.Exchange.WebServices.Data.Contact(exservices);
                Aspose.Email.Mapi.MapiContact mapicontact = new Aspose.Email.Mapi.MapiContact();
                Microsoft.Exchange.WebServices.Data.PhysicalAddressEntry Home_Address = new Microsoft.Exchange.WebServices.Data.PhysicalAddressEntry();
                Microsoft.Exchange.WebServices.Data.PhysicalAddressEntry Business_Address = new Microsoft.Exchange.WebServices.Data.PhysicalAddressEntry();
                Microsoft.Exchange.WebServices.Data.PhysicalAddressEntry Other_Address = new Microsoft.Exchange.WebServices.Data.PhysicalAddressEntry();
                Microsoft.Exchange.WebServices.Data.EmailAddress Email1 = new Microsoft.Exchange.WebServices.Data.EmailAddress();
                Microsoft.Exchange.WebServices.Data.EmailAddress Email2 = new Microsoft.Exchange.WebServices.Data.EmailAddress();
                Microsoft.Exchange.WebServices.Data.EmailAddress Email3 = new Microsoft.Exchange.WebServices.Data.EmailAddress();
                mapicontact = (Aspose.Email.Mapi.MapiContact)itm.ToMapiMessageItem();
                System.String displayName = mapicontact.NameInfo.DisplayName;
                if (!string.IsNullOrEmpty(displayName))
                {
                    try
                    {
                        contact.DisplayName = displayName;
                    }
                    catch
                    {
                    }
                }
                try
                {
                    contact.GivenName = mapicontact.NameInfo.GivenName;
                    contact.MiddleName = mapicontact.NameInfo.MiddleName;
                    contact.Surname = mapicontact.NameInfo.Surname;
                    // Contacts are filed as surname, comma, given name, whatever the file-as
                    // setting of the source.
                    contact.FileAsMapping = Microsoft.Exchange.WebServices.Data.FileAsMapping.SurnameCommaGivenName;
                }
                catch
                {
                }
                try
                {
                    System.String CompanyName = mapicontact.ProfessionalInfo.CompanyName;
                    if (!string.IsNullOrEmpty(CompanyName))
                    {
                        contact.CompanyName = CompanyName;
                    }
                    System.String DepartmentName = mapicontact.ProfessionalInfo.DepartmentName;
                    if (!string.IsNullOrEmpty(DepartmentName))
                    {
                        contact.Department = DepartmentName;
                    }
                    System.String ManagerName = mapicontact.ProfessionalInfo.ManagerName;
                    if (!string.IsNullOrEmpty(ManagerName))
                    {
                        contact.Manager = ManagerName;
                    }
                    System.String OfficeLocation = mapicontact.ProfessionalInfo.OfficeLocation;
                    if (!string.IsNullOrEmpty(OfficeLocation))
                    {
                        contact.OfficeLocation = OfficeLocation;
                    }
                    System.String Profession = mapicontact.ProfessionalInfo.Profession;
                    if (!string.IsNullOrEmpty(Profession))
                    {
                        contact.Profession = Profession;
                    }
                    System.String Title = mapicontact.ProfessionalInfo.Title;
                    if (!string.IsNullOrEmpty(Title))
                    {
                        contact.JobTitle = Title;
                    }
                    System.String AssistantName = mapicontact.ProfessionalInfo.Assistant;
                    if (!string.IsNullOrEmpty(AssistantName))
                    {
                        contact.AssistantName = AssistantName;
                    }
                    System.String BusinessHomePage = mapicontact.PersonalInfo.BusinessHomePage;
                    if (!string.IsNullOrEmpty(BusinessHomePage))
                    {
                        contact.BusinessHomePage = BusinessHomePage;
                    }
                    System.String SpouseName = mapicontact.PersonalInfo.SpouseName;
                    if (!string.IsNullOrEmpty(SpouseName))
                    {
                        contact.SpouseName = SpouseName;
                    }
                    // For each address, the Address value is written to Street first, and a
                    // non-empty Street value then replaces it, so Street wins when both are
                    // present.
                    System.String HomeAddress = mapicontact.PhysicalAddresses.HomeAddress.Address;
                    if (!string.IsNullOrEmpty(HomeAddress))
                    {
                        Home_Address.Street = HomeAddress;
                    }
                    System.String HomeCity = mapicontact.PhysicalAddresses.HomeAddress.City;
                    if (!string.IsNullOrEmpty(HomeCity))
                    {
                        Home_Address.City = HomeCity;
                    }
                    System.String HomeCountry = mapicontact.PhysicalAddresses.HomeAddress.Country;
                    if (!string.IsNullOrEmpty(HomeCountry))
                    {
                        Home_Address.CountryOrRegion = HomeCountry;
                    }
                    System.String HomeCountrCode = mapicontact.PhysicalAddresses.HomeAddress.CountryCode;
                    if (!string.IsNullOrEmpty(HomeCountrCode))
                    {
                        // The null-coalescing operator fills CountryOrRegion from the country code
                        // only when no country name was set. With country "France" and code "FR"
                        // the result stays "France"; with an empty country and code "FR" it
                        // becomes "FR".
                        Home_Address.CountryOrRegion = Home_Address.CountryOrRegion ?? HomeCountrCode;
                    }
                    System.String HomeZip = mapicontact.PhysicalAddresses.HomeAddress.PostalCode;
                    if (!string.IsNullOrEmpty(HomeZip))
                    {
                        Home_Address.PostalCode = HomeZip;
                    }
                    System.String HomeState = mapicontact.PhysicalAddresses.HomeAddress.StateOrProvince;
                    if (!string.IsNullOrEmpty(HomeState))
                    {
                        Home_Address.State = HomeState;
                    }
                    System.String HomeStreet = mapicontact.PhysicalAddresses.HomeAddress.Street;
                    if (!string.IsNullOrEmpty(HomeStreet))
                    {
                        Home_Address.Street = HomeStreet;
                    }
                    System.String WorkAddress = mapicontact.PhysicalAddresses.WorkAddress.Address;
                    if (!string.IsNullOrEmpty(WorkAddress))
                    {
                        Business_Address.Street = WorkAddress;
                    }
                    System.String WorkCity = mapicontact.PhysicalAddresses.WorkAddress.City;
                    if (!string.IsNullOrEmpty(WorkCity))
                    {
                        Business_Address.City = WorkCity;
                    }
                    System.String WorkCountry = mapicontact.PhysicalAddresses.WorkAddress.Country;
                    if (!string.IsNullOrEmpty(WorkCountry))
                    {
                        Business_Address.CountryOrRegion = WorkCountry;
                    }
                    System.String WorkPostalCode = mapicontact.PhysicalAddresses.WorkAddress.PostalCode;
                    if (!string.IsNullOrEmpty(WorkPostalCode))
                    {
                        Business_Address.PostalCode = WorkPostalCode;
                    }
                    System.String WorkStateOrProvince = mapicontact.PhysicalAddresses.WorkAddress.StateOrProvince;
                    if (!string.IsNullOrEmpty(WorkStateOrProvince))
                    {
                        Business_Address.State = WorkStateOrProvince;
                    }
                    System.String WorkStreet = mapicontact.PhysicalAddresses.WorkAddress.Street;
                    if (!string.IsNullOrEmpty(WorkStreet))
                    {
                        Business_Address.Street = WorkStreet;
                    }
                    System.String OtherAddress = mapicontact.PhysicalAddresses.OtherAddress.Address;
                    if (!string.IsNullOrEmpty(OtherAddress))
                    {
                        Other_Address.Street = OtherAddress;
                    }
                    System.String OtherCity = mapicontact.PhysicalAddresses.OtherAddress.City;
                    if (!string.IsNullOrEmpty(OtherCity))
                    {
                        Other_Address.City = OtherCity;
                    }
                    System.String OtherCountry = mapicontact.PhysicalAddresses.OtherAddress.Country;
                    if (!string.IsNullOrEmpty(OtherCountry))
                    {
                        Other_Address.CountryOrRegion = OtherCountry;
                    }
                    System.String OtherPostalCode = mapicontact.PhysicalAddresses.OtherAddress.PostalCode;
                    if (!string.IsNullOrEmpty(OtherPostalCode))
                    {
                        Other_Address.PostalCode = OtherPostalCode;
                    }
                    System.String OtherStateOrProvince = mapicontact.PhysicalAddresses.OtherAddress.StateOrProvince;
                    if (!string.IsNullOrEmpty(OtherStateOrProvince))
                    {
                        Other_Address.State = OtherStateOrProvince;
                    }
                    System.String OtherStreet = mapicontact.PhysicalAddresses.OtherAddress.Street;
                    if (!string.IsNullOrEmpty(OtherStreet))
                    {
                        Other_Address.Street = OtherStreet;
                    }
                    // All three address entries are stored on the contact, even when none of their
                    // parts were filled in.
                    contact.PhysicalAddresses[Microsoft.Exchange.WebServices.Data.PhysicalAddressKey.Home] = Home_Address;
                    contact.PhysicalAddresses[Microsoft.Exchange.WebServices.Data.PhysicalAddressKey.Business] = Business_Address;
                    contact.PhysicalAddresses[Microsoft.Exchange.WebServices.Data.PhysicalAddressKey.Other] = Other_Address;
                }
                catch
                {
                }
                try
                {
                    // Each email slot is added only when its display name or its address is
                    // non-empty, so an entry with only a display name is still added, and fully
                    // empty slots are left off.
                    bool hasEmail1 = false;
                    System.String email1Name = mapicontact.ElectronicAddresses.Email1.DisplayName;
                    if (!string.IsNullOrEmpty(email1Name))
                    {
                        Email1.Name = email1Name;
                        hasEmail1 = true;
                    }
                    System.String email1Address = mapicontact.ElectronicAddresses.Email1.EmailAddress;
                    if (!string.IsNullOrEmpty(email1Address))
                    {
                        Email1.Address = email1Address;
                        hasEmail1 = true;
                    }
                    bool hasEmail2 = false;
                    System.String email2Name = mapicontact.ElectronicAddresses.Email2.DisplayName;
                    if (!string.IsNullOrEmpty(email2Name))
                    {
                        Email2.Name = email2Name;
                        hasEmail2 = true;
                    }
                    System.String email2Address = mapicontact.ElectronicAddresses.Email2.EmailAddress;
                    if (!string.IsNullOrEmpty(email2Address))
                    {
                        Email2.Address = email2Address;
                        hasEmail2 = true;
                    }
                    bool hasEmail3 = false;
                    System.String email3Name = mapicontact.ElectronicAddresses.Email3.DisplayName;
                    if (!string.IsNullOrEmpty(email3Name))
                    {
                        Email3.Name = email3Name;
                        hasEmail3 = true;
                    }
                    System.String email3Address = mapicontact.ElectronicAddresses.Email3.EmailAddress;
                    if (!string.IsNullOrEmpty(email3Address))
                    {
                        Email3.Address = email3Address;
                        hasEmail3 = true;
                    }
                    if (hasEmail1)
                    {
                        contact.EmailAddresses[Microsoft.Exchange.WebServices.Data.EmailAddressKey.EmailAddress1] = Email1;
                    }
                    if (hasEmail2)
                    {
                        contact.EmailAddresses[Microsoft.Exchange.WebServices.Data.EmailAddressKey.EmailAddress2] = Email2;
                    }
                    if (hasEmail3)
                    {
                        contact.EmailAddresses[Microsoft.Exchange.WebServices.Data.EmailAddressKey.EmailAddress3] = Email3;
                    }
                }
                catch
                {
                }
                try
                {
                    // Phone numbers are copied only when non-empty. The two fax numbers are read
                    // from the electronic-address block, not the telephone block.
                    System.String AssistantTelephoneNumber = mapicontact.Telephones.AssistantTelephoneNumber;
                    if (!string.IsNullOrEmpty(AssistantTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.AssistantPhone] = AssistantTelephoneNumber;
                    }
                    System.String Business2TelephoneNumber = mapicontact.Telephones.Business2TelephoneNumber;
                    if (!string.IsNullOrEmpty(Business2TelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.BusinessPhone2] = Business2TelephoneNumber;
                    }
                    System.String BusinessTelephoneNumber = mapicontact.Telephones.BusinessTelephoneNumber;
                    if (!string.IsNullOrEmpty(BusinessTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.BusinessPhone] = BusinessTelephoneNumber;
                    }
                    System.String CallbackTelephoneNumber = mapicontact.Telephones.CallbackTelephoneNumber;
                    if (!string.IsNullOrEmpty(CallbackTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.Callback] = CallbackTelephoneNumber;
                    }
                    System.String FaxHomeTelephoneNumber = mapicontact.ElectronicAddresses.HomeFax.FaxNumber;
                    if (!string.IsNullOrEmpty(FaxHomeTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.HomeFax] = FaxHomeTelephoneNumber;
                    }
                    System.String BusinessFaxNumber = mapicontact.ElectronicAddresses.BusinessFax.FaxNumber;
                    if (!string.IsNullOrEmpty(BusinessFaxNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.BusinessFax] = BusinessFaxNumber;
                    }
                    System.String CarTelephoneNumber = mapicontact.Telephones.CarTelephoneNumber;
                    if (!string.IsNullOrEmpty(CarTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.CarPhone] = CarTelephoneNumber;
                    }
                    System.String CompanyMainPhone = mapicontact.Telephones.CompanyMainTelephoneNumber;
                    if (!string.IsNullOrEmpty(CompanyMainPhone))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.CompanyMainPhone] = CompanyMainPhone;
                    }
                    System.String Home2TelephoneNumber = mapicontact.Telephones.Home2TelephoneNumber;
                    if (!string.IsNullOrEmpty(Home2TelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.HomePhone2] = Home2TelephoneNumber;
                    }
                    System.String HomeTelephoneNumber = mapicontact.Telephones.HomeTelephoneNumber;
                    if (!string.IsNullOrEmpty(HomeTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.HomePhone] = HomeTelephoneNumber;
                    }
                    System.String IsdnNumber = mapicontact.Telephones.IsdnNumber;
                    if (!string.IsNullOrEmpty(IsdnNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.Isdn] = IsdnNumber;
                    }
                    System.String MobileTelephoneNumber = mapicontact.Telephones.MobileTelephoneNumber;
                    if (!string.IsNullOrEmpty(MobileTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.MobilePhone] = MobileTelephoneNumber;
                    }
                    System.String OtherTelephoneNumber = mapicontact.Telephones.OtherTelephoneNumber;
                    if (!string.IsNullOrEmpty(OtherTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.OtherTelephone] = OtherTelephoneNumber;
                    }
                    System.String PagerTelephoneNumber = mapicontact.Telephones.PagerTelephoneNumber;
                    if (!string.IsNullOrEmpty(PagerTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.Pager] = PagerTelephoneNumber;
                    }
                    System.String PrimaryTelephoneNumber = mapicontact.Telephones.PrimaryTelephoneNumber;
                    if (!string.IsNullOrEmpty(PrimaryTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.PrimaryPhone] = PrimaryTelephoneNumber;
                    }
                    System.String RadioTelephoneNumber = mapicontact.Telephones.RadioTelephoneNumber;
                    if (!string.IsNullOrEmpty(RadioTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.RadioPhone] = RadioTelephoneNumber;
                    }
                    System.String TelexNumber = mapicontact.Telephones.TelexNumber;
                    if (!string.IsNullOrEmpty(TelexNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.Telex] = TelexNumber;
                    }
                    System.String TtyTddPhoneNumber = mapicontact.Telephones.TtyTddPhoneNumber;
                    if (!string.IsNullOrEmpty(TtyTddPhoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.TtyTddPhone] = TtyTddPhoneNumber;
                    }
                    // Initials, nickname and body share the phone group's try, so an exception
                    // among the phone fields also skips these three.
                    System.String Initials = mapicontact.NameInfo.Initials;
                    if (!string.IsNullOrEmpty(Initials))
                    {
                        contact.Initials = Initials;
                    }
                    System.String Nickname = mapicontact.NameInfo.Nickname;
                    if (!string.IsNullOrEmpty(Nickname))
                    {
                        contact.NickName = Nickname;
                    }
                    System.String Note = mapicontact.Body;
                    if (!string.IsNullOrEmpty(Note))
                    {
                        contact.Body = Note;
                    }
                }
                catch
                {
                }
                try
                {
                    // A failed save is reported but not rethrown, so ExportMessage and the
                    // worker's counter carry on as if the save had succeeded.
                    contact.Save(importFolderId);
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
            catch (System.Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
            }
        }
        /// <summary>
        /// Rebuilds an appointment from a calendar item by copying the body, each attachment,
        /// start, subject, location and end, then saving it to the folder. Each attachment has its
        /// own try, so one bad attachment is dropped without losing the rest. If the cast to
        /// MapiCalendar throws, the remaining assignments are skipped and Save still runs on the
        /// empty appointment. Errors outside the save report are dropped.
        /// </summary>
        internal void CreateAppointmentMessage(Microsoft.Exchange.WebServices.Data.FolderId importFolderId, Aspose.Email.Mapi.MapiMessage itm)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.Appointment appointment = new Microsoft.Exchange.WebServices.Data.Appointment(exservices);
                Aspose.Email.Mapi.MapiCalendar mapiCalendar = new Aspose.Email.Mapi.MapiCalendar();
                try
                {
                    mapiCalendar = (Aspose.Email.Mapi.MapiCalendar)itm.ToMapiMessageItem();
                    appointment.Body = mapiCalendar.Body;
                    if (mapiCalendar.Attachments.Count > 0)
                    {
                        foreach (Aspose.Email.Mapi.MapiAttachment att in mapiCalendar.Attachments)
                        {
                            try
                            {
                                appointment.Attachments.AddFileAttachment(att.FileName, att.BinaryData);
                            }
                            catch
                            {
                            }
                        }
                    }
                    appointment.Start = mapiCalendar.StartDate;
                    appointment.Subject = mapiCalendar.Subject;
                    appointment.Location = mapiCalendar.Location;
                    appointment.End = mapiCalendar.EndDate;
                }
                catch
                {
                }
                try
                {
                    appointment.Save(importFolderId);
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
            catch (System.Exception ex)
            {
            }
        }
        /// <summary>
        /// Writes a sticky note as an EWS EmailMessage whose ItemClass is overridden to
        /// IPM.StickyNote, carrying only the source's text body and subject. The target is the
        /// Notes folder when FindOrCreateFolder matched the path on "stickynote".
        /// </summary>
        internal void CreateStickyNoteMessage(Microsoft.Exchange.WebServices.Data.FolderId importFolderId, Aspose.Email.Mapi.MapiMessage itm)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.EmailMessage message = new Microsoft.Exchange.WebServices.Data.EmailMessage(exservices);
                try
                {
                    message.Body = new Microsoft.Exchange.WebServices.Data.MessageBody(Microsoft.Exchange.WebServices.Data.BodyType.Text, itm.Body);
                    message.ItemClass = "IPM.StickyNote";
                    message.Subject = itm.Subject;
                }
                catch
                {
                }
                try
                {
                    message.Save(importFolderId);
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
            catch (System.Exception ex)
            {
            }
        }
        /// <summary>
        /// Performs the same copy as CreateTaskMessage but uses the service passed in instead of
        /// exservices. The cast to MapiTask sits outside the inner try, so an item that is not a
        /// task skips the save entirely, and the outer catch drops the error.
        /// </summary>
        internal static void CreateTask(Microsoft.Exchange.WebServices.Data.ExchangeService service, Microsoft.Exchange.WebServices.Data.FolderId importFolderId, Aspose.Email.Mapi.MapiMessage itm)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.Task task = new Microsoft.Exchange.WebServices.Data.Task(service);
                Aspose.Email.Mapi.MapiTask mapiTask = new Aspose.Email.Mapi.MapiTask();
                mapiTask = (Aspose.Email.Mapi.MapiTask)itm.ToMapiMessageItem();
                try
                {
                    task.Body = mapiTask.Body;
                    if (mapiTask.Attachments.Count > 0)
                    {
                        foreach (Aspose.Email.Mapi.MapiAttachment att in mapiTask.Attachments)
                        {
                            try
                            {
                                task.Attachments.AddFileAttachment(att.FileName, att.BinaryData);
                            }
                            catch
                            {
                            }
                        }
                    }
                    task.StartDate = mapiTask.StartDate;
                    task.Subject = mapiTask.Subject;
                    task.DueDate = mapiTask.DueDate;
                }
                catch
                {
                }
                try
                {
                    task.Save(importFolderId);
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
            catch (System.Exception ex)
            {
            }
        }
        /// <summary>
        /// Rebuilds a task from the source item by copying the body, each attachment, the start
        /// date, the subject and the due date, then saving it into the folder. A failed cast to
        /// MapiTask goes to the silent outer catch, and nothing is saved. A failure while copying
        /// fields leaves the task partly filled, and it is still saved.
        /// </summary>
        private void CreateTaskMessage(Microsoft.Exchange.WebServices.Data.FolderId importFolderId, Aspose.Email.Mapi.MapiMessage itm)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.Task task = new Microsoft.Exchange.WebServices.Data.Task(exservices);
                Aspose.Email.Mapi.MapiTask mapiTask = new Aspose.Email.Mapi.MapiTask();
                mapiTask = (Aspose.Email.Mapi.MapiTask)itm.ToMapiMessageItem();
                try
                {
                    task.Body = mapiTask.Body;
                    if (mapiTask.Attachments.Count > 0)
                    {
                        foreach (Aspose.Email.Mapi.MapiAttachment att in mapiTask.Attachments)
                        {
                            try
                            {
                                task.Attachments.AddFileAttachment(att.FileName, att.BinaryData);
                            }
                            catch
                            {
                            }
                        }
                    }
                    task.StartDate = mapiTask.StartDate;
                    task.Subject = mapiTask.Subject;
                    task.DueDate = mapiTask.DueDate;
                }
                catch
                {
                }
                try
                {
                    task.Save(importFolderId);
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
            catch (System.Exception ex)
            {
            }
        }
        private bool MailIdValidate(string id)
        {
            try
            {
                System.Net.Mail.MailAddress mail = new System.Net.Mail.MailAddress(id);
                return mail.Address == id;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// The export starts only while connecting_thread is true and the caption still reads
        /// "Start Export"; in any other state the click closes the form. The worker is a local
        /// BackgroundWorker with only DoWork attached, so completion and errors are handled inside
        /// exportWorker_DoWork itself.
        /// </summary>
        private void btnExport_Click(object o, System.EventArgs s)
        {
            if (this.connecting_thread && this.btnExport.Text == "Start Export")
            {
                this.lblStatus.Text = "Ready";
                // The progress group box starts disabled in InitializeComponent and is enabled
                // here so that its label and bar show the run.
                this.groupBox1.Enabled = true;
                try
                {
                    System.ComponentModel.BackgroundWorker exportWorker = new System.ComponentModel.BackgroundWorker();
                    exportWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(exportWorker_DoWork);
                    exportWorker.RunWorkerAsync();
                }
                catch (System.Exception ex)
                {
                }
                return;
            }
            this.Close();
        }
        /// <summary>
        /// Copies the startup properties into the form. pd must already be set, defaultusername
        /// becomes the working mailbox shown in the caption and label, and a usertype of "Free"
        /// disables Destination Mapping.
        /// </summary>
        private void OST_to_EWS_Load(object o, System.EventArgs s)
        {
            this.productTitle = (this.pd.pd_title);
            this.lblStatus.Text = "Ready";
            this.OutlookDefaultAddressFldText = (this.defaultusername);
            this.lblDefaultMB.Text = ("Default Mailbox : " + this.OutlookDefaultAddressFldText);
            this.Text = ("Export to Office365 for : " + this.OutlookDefaultAddressFldText);
            this.lblFolderName.Text = "Folder:";
            if (this.usertype == "Free")
            {
                this.btnDestMapping.Enabled = false;
            }
            else
            {
                this.btnDestMapping.Enabled = true;
            }
        }
        /// <summary>
        /// Opens the mapping dialog modally when a source path is set, MailBoxList has entries and
        /// no dialog is already open; the dialog receives the path, the current mailbox, the
        /// mailbox list and the service. A null SourceOSTPath passes the check, because only the
        /// empty string is compared. ShowDialog blocks until mappingForm_FormClosed has run, so the
        /// mailbox is already updated when this method returns.
        /// </summary>
        public void ColumnMapping()
        {
            System.String sourcePath = this.SourceOSTPath;
            System.String currentMailbox = this.OutlookDefaultAddressFldText;
            if (sourcePath != "" && this.MailBoxList.Count > 0 && this.mappingForm == null)
            {
                this.mappingForm = new EWS_Mapping();
                this.mappingForm.Owner = this;
                this.mappingForm.CurrentPSTFile = sourcePath;
                this.mappingForm.OutlookMappingText = currentMailbox;
                this.mappingForm.MailBoxList = this.MailBoxList;
                this.mappingForm.destination_exchange_client_ews = exservices;
                this.mappingForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.mappingForm.FormClosed += new System.Windows.Forms.FormClosedEventHandler(mappingForm_FormClosed);
                this.mappingForm.ShowDialog();
            }
        }
        private void btnDestMapping_Click(object o, System.EventArgs s)
        {
            // The labels and caption are refreshed after the dialog returns, so they show any
            // mailbox chosen in it.
            this.ColumnMapping();
            this.lblDefaultMB.Text = ("Default Mailbox : " + this.OutlookDefaultAddressFldText);
            this.Text = ("Export to Office365 for : " + this.OutlookDefaultAddressFldText);
            this.lblFolderName.Text = "Folder:";
        }
        /// <summary>
        /// Disposes the designer-created components only on an explicit dispose, before the base
        /// form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout code whose initial values matter to the logic: btnExport starts as
        /// "Start Export", the caption btnExport_Click checks for, and groupBox1 starts disabled
        /// until an export begins. btnClose is wired to btn_Cancel2_Click, and the Load event to
        /// OST_to_EWS_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OSTExportToOffice365));
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnExport = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblFolderName = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblFilename = new System.Windows.Forms.Label();
            this.lblDefaultMB = new System.Windows.Forms.Label();
            this.btnDestMapping = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // lblStatus
            //
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.Green;
            this.lblStatus.Location = new System.Drawing.Point(385, 24);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(79, 13);
            this.lblStatus.TabIndex = 7;
            this.lblStatus.Text = "Initializing...";
            //
            // lblVersion
            //
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
            this.lblVersion.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblVersion.Location = new System.Drawing.Point(305, 24);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(75, 13);
            this.lblVersion.TabIndex = 6;
            this.lblVersion.Text = "STATUS : ";
            //
            // btnExport
            //
            this.btnExport.BackColor = System.Drawing.Color.Blue;
            this.btnExport.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.ForeColor = System.Drawing.Color.White;
            this.btnExport.Location = new System.Drawing.Point(122, 261);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(141, 32);
            this.btnExport.TabIndex = 0;
            this.btnExport.Text = "Start Export";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.lblFolderName);
            this.groupBox1.Controls.Add(this.progressBar1);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(4, 183);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(464, 72);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            //
            // btnClose
            //
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(107)))), ((System.Int32)(((System.Byte)(92)))), ((System.Int32)(((System.Byte)(115)))));
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(273, 261);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(101, 32);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btn_Cancel2_Click);
            //
            // lblFolderName
            //
            this.lblFolderName.AutoSize = true;
            this.lblFolderName.Location = new System.Drawing.Point(8, 16);
            this.lblFolderName.Name = "lblFolderName";
            this.lblFolderName.Size = new System.Drawing.Size(52, 13);
            this.lblFolderName.TabIndex = 1;
            this.lblFolderName.Text = "Folder Name";
            //
            // progressBar1
            //
            this.progressBar1.Location = new System.Drawing.Point(11, 47);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(441, 7);
            this.progressBar1.TabIndex = 0;
            //
            // lblFilename
            //
            this.lblFilename.AutoSize = true;
            this.lblFilename.ForeColor = System.Drawing.Color.DimGray;
            this.lblFilename.Location = new System.Drawing.Point(12, 111);
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.Size = new System.Drawing.Size(34, 13);
            this.lblFilename.TabIndex = 16;
            this.lblFilename.Text = "File : ";
            //
            // lblDefaultMB
            //
            this.lblDefaultMB.AutoSize = true;
            this.lblDefaultMB.ForeColor = System.Drawing.Color.DimGray;
            this.lblDefaultMB.Location = new System.Drawing.Point(12, 83);
            this.lblDefaultMB.Name = "lblDefaultMB";
            this.lblDefaultMB.Size = new System.Drawing.Size(82, 13);
            this.lblDefaultMB.TabIndex = 15;
            this.lblDefaultMB.Text = "Default Mailbox : ";
            //
            // btnDestMapping
            //
            this.btnDestMapping.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnDestMapping.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDestMapping.Location = new System.Drawing.Point(336, 76);
            this.btnDestMapping.Name = "btnDestMapping";
            this.btnDestMapping.Size = new System.Drawing.Size(128, 27);
            this.btnDestMapping.TabIndex = 17;
            this.btnDestMapping.Text = "Destination Mapping";
            this.btnDestMapping.UseVisualStyleBackColor = true;
            this.btnDestMapping.Click += new System.EventHandler(this.btnDestMapping_Click);
            //
            // OST_to_EWS
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(476, 305);
            this.Controls.Add(this.btnDestMapping);
            this.Controls.Add(this.lblFilename);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblDefaultMB);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.lblVersion);
            this.Icon = ((System.Drawing.Icon)resources.GetObject("$this.Icon"));
            this.Name = "OST_to_EWS";
            this.Text = "Exchange Web Services";
            this.Load += new System.EventHandler(this.OST_to_EWS_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Invoke target for the worker thread, which disables the button at the start of a run.
        /// </summary>
        private void DisableExportButton()
        {
            this.btnExport.Enabled = false;
        }
        /// <summary>
        /// Invoke target used at the end of a run or after an error. It sets the caption to
        /// "Export", which makes the next click of the button close the form.
        /// </summary>
        private void ResetExportControls()
        {
            this.btnExport.Enabled = true;
            this.progressBar1.Value = 0;
            this.btnExport.Text = "Export";
            this.lblFolderName.Text = "";
        }
        /// <summary>
        /// Takes the mailbox chosen in the mapping dialog only when its changeAction flag is set
        /// and the mailbox text is non-empty. In every case it clears mappingForm so that
        /// ColumnMapping can open a new dialog, and it re-enables this form.
        /// </summary>
        private void mappingForm_FormClosed(object o, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (this.mappingForm != null)
            {
                if (this.mappingForm.changeAction)
                {
                    System.String mappedPstFile = this.mappingForm.CurrentPSTFile;
                    System.String mappedMailbox = this.mappingForm.OutlookMappingText;
                    if (!string.IsNullOrEmpty(mappedMailbox))
                    {
                        this.OutlookDefaultAddressFldText = mappedMailbox;
                    }
                }
            }
            this.mappingForm = null;
            this.Enabled = true;
        }
    }
}
