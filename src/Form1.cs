/*
 * Main window logic for a mail-store tool: button handlers open modal dialogs for saving,
 * licensing and Office 365 export, and a background worker copies checked folders of the file at
 * ostFilePath into an Exchange mailbox through EWS. In the worker, the store is opened with Aspose
 * PersonalStorage, and CreateFolderPath and CreateFolder find or build the matching folder chain
 * under the mailbox root. That folder is kept in currentExchangeFolder, and UploadDataExchange
 * reads it to pick an upload method by message class. Email uploads pass through a temporary EML
 * file named by GetFormNumber, and every mailbox step needs exservices to be set first.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using Microsoft.Win32;
using System.Security.Principal;
using System.Collections.Generic;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Mapi;
using Microsoft.Exchange.WebServices.Data;

namespace CaldeBex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Opens the save dialog modally and hands it the loaded tree, folder list, temp path and
        /// source path, so the dialog works on the same state this form holds.
        /// </summary>
        private void btnSavePST_Click(object sender, EventArgs e)
        {
            // An empty tree means nothing is loaded, so there is nothing to save.
            if (treeView1.Nodes.Count == 0)
            {
                return;
            }
            // Clears any earlier stop request before a new run starts.
            stopRequested = false;
            SaveostpstOptions ostSaver = new SaveostpstOptions();
            ostSaver.StartPosition = FormStartPosition.CenterParent;
            ostSaver.tempPath = tempPath;
            ostSaver.treeView = treeView1;
            ostSaver.pd = currentproduct;
            ostSaver.SourceOSTPath = ostFilePath;
            // The store name is the source file name without folder or extension, e.g.
            // C:\data\mail.ost gives mail.
            ostSaver.DestinationStoreName = Path.GetFileNameWithoutExtension(ostFilePath);
            ostSaver.SoftwareAs = oI9GlYwklM;
            ostSaver.treeView = treeView1;
            ostSaver.FolderList = folderList;
            ostSaver.FormClosed += (o, os) =>
            {
            };
            ostSaver.ShowDialog();
        }

        /// <summary>
        /// Shows the purchase form with the current product, license value and version so it can
        /// display them.
        /// </summary>
        private void btnBuyNow_Click(object sender, EventArgs e)
        {
            BuyNowForm buyform = new BuyNowForm();
            buyform.StartPosition = FormStartPosition.CenterParent;
            buyform.updateConcranteProd(currentproduct);
            buyform.updateCurrLice(J46G7rJDAa);
            buyform.updateVersion(oI9GlYwklM);
            buyform.FormClosed += (o, os) =>
            {
            };
            buyform.ShowDialog();
        }

        /// <summary>
        /// Opens the same BuyNowForm with the same three values as btnBuyNow_Click, so both buttons
        /// lead to one screen.
        /// </summary>
        private void btnActivateLi_Click(object sender, EventArgs e)
        {
            BuyNowForm actForm = new BuyNowForm();
            actForm.StartPosition = FormStartPosition.CenterParent;
            actForm.updateConcranteProd(currentproduct);
            actForm.updateCurrLice(J46G7rJDAa);
            actForm.updateVersion(oI9GlYwklM);
            actForm.FormClosed += (o, os) =>
            {
            };
            actForm.ShowDialog();
        }

        /// <summary>
        /// Makes sure an EWS connection exists, asking for a login if needed, then opens the Office
        /// 365 export dialog with the connection and mailbox details.
        /// </summary>
        private void btnExportToOffice365_Click(object sender, EventArgs e)
        {

            if (treeView1.Nodes.Count == 0)
            {
                return;
            }

            // With no connection yet, a modal login form is shown; its close handler is wired
            // before ShowDialog so it runs before this method continues.
            if (exservices == null)
            {
                EWS_Office365Login logInForm = null;
                if (logInForm == null)
                {
                    logInForm = new EWS_Office365Login();
                    logInForm.isOffice365 = true;
                    logInForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                    logInForm.FormClosed += new FormClosedEventHandler(logInForm_FormClosed);
                    logInForm.ShowDialog();
                }
            }

            // Checked again after the login dialog returns, because the export dialog opens only
            // if that login left exservices set.
            if (exservices != null)
            {
                stopRequested = false;
                OSTExportToOffice365 ostSaver = new OSTExportToOffice365();
                ostSaver.SoftwareAs = oI9GlYwklM;
                ostSaver.StartPosition = FormStartPosition.CenterParent;
                ostSaver.tempPath = tempPath;
                ostSaver.treeView = treeView1;
                ostSaver.pd = currentproduct;
                ostSaver.SourceOSTPath = ostFilePath;
                ostSaver.DestinationStoreName = Path.GetFileNameWithoutExtension(ostFilePath);
                ostSaver.SoftwareAs = oI9GlYwklM;
                ostSaver.exservices = exservices;
                ostSaver.MailBoxList = MailBoxList;
                ostSaver.usertype = usertype;
                ostSaver.defaultusername = defaultusername;
                // The export form receives the same tree, folder list and paths as the PST saver,
                // plus the EWS service and user details.
                ostSaver.connecting_thread = true;
                ostSaver.SERVER = "URL_DYNAMICS";
                ostSaver.FolderList = folderList;
                ostSaver.FormClosed += (o, os) =>
                {
                };
                ostSaver.ShowDialog();
            }
        }


        /***** Create Folder into Exchange Server or Office 365 ******/
        private Microsoft.Exchange.WebServices.Data.Folder CreateFolder(string folderPath, string Type)
        {
            // Turns a backslash-style path into a chain of mailbox folders, reusing folders that
            // exist and creating missing ones; the mailbox folder found or made for the last
            // segment is returned.
            try
            {
                // Empty segments, e.g. from a leading or doubled separator, are skipped in the
                // loop below.
                string[] folderNames = folderPath.Split(Path.DirectorySeparatorChar);
                // Normalizes the source container class into one of six folder classes; any other
                // value, including an empty one, becomes IPF.Note. For example
                // IPF.Contact.MOC.QuickContacts becomes IPF.Contact and IPM.Activity becomes
                // IPF.Journal.
                if (Type == "IPF.Contact" || Type == "IPF.Contact.MOC.QuickContacts")
                {
                    Type = "IPF.Contact";
                }
                else if (Type == "IPF.Journal" || Type == "IPM.Activity")
                {
                    Type = "IPF.Journal";
                }
                else if (Type == "IPF.StickyNote" || Type == "IPM.StickyNote")
                {
                    Type = "IPF.StickyNote";
                }
                else if (Type == "IPF.Task" || Type == "IPM.Task")
                {
                    Type = "IPF.Task";
                }
                else if (Type == "IPF.Appointment" || Type == "IPF.Appointment.Occurrence")
                {
                    Type = "IPF.Appointment";
                }
                else
                {
                    Type = "IPF.Note";
                }


                // The walk starts at the top of the mailbox folder tree, not at the Inbox.
                Microsoft.Exchange.WebServices.Data.Folder rootfolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.MsgFolderRoot);
                foreach (string folderName in folderNames)
                {
                    if (!string.IsNullOrEmpty(folderName) && exservices != null)
                    {
                        try
                        {
                            // Lists the children of the current parent; the parent moves down one
                            // level per segment, so each name is searched only under the folder
                            // matched or made for the segment before it.
                            FindFoldersResults findResults = exservices.FindFolders(rootfolder.Id, new Microsoft.Exchange.WebServices.Data.FolderView(Int32.MaxValue));
                            Boolean IsFolderExist = false;

                            /**** Check Folder exit or not if not then create another folder *****/
                            foreach (Microsoft.Exchange.WebServices.Data.Folder folder in findResults)
                            {
                                // Names are compared with exact, case-sensitive equality; if
                                // several children match, the last one listed becomes the parent.
                                if (folder.DisplayName == folderName)
                                {
                                    IsFolderExist = true;
                                    rootfolder = folder;
                                }
                            }

                            /*** Create new folder ***/
                            if (IsFolderExist == false)
                            {
                                // Chooses a class from well-known folder names when Type is empty,
                                // falling back to IPF.Note.
                                if (Type == "")
                                {
                                    if (folderName == "Inbox")
                                    {
                                        Type = "IPF.Note";
                                    }
                                    else if (folderName == "Calendar")
                                    {
                                        Type = "IPF.Appointment";
                                    }
                                    else if (folderName == "Contacts")
                                    {
                                        Type = "IPF.Contact";
                                    }
                                    else if (folderName == "Journal")
                                    {
                                        Type = "IPF.Journal";
                                    }
                                    else if (folderName == "Tasks")
                                    {
                                        Type = "IPF.Task";
                                    }
                                    else if (folderName == "Notes")
                                    {
                                        Type = "IPF.StickyNote";
                                    }
                                    else
                                    {
                                        Type = "IPF.Note";
                                    }
                                }
                                Microsoft.Exchange.WebServices.Data.Folder Childfolder = new Microsoft.Exchange.WebServices.Data.Folder(exservices);
                                Childfolder.DisplayName = folderName;
                                Childfolder.FolderClass = Type;
                                // Saving under rootfolder.Id creates the folder on the server, and
                                // the new folder becomes the parent for the next segment.
                                Childfolder.Save(rootfolder.Id);
                                rootfolder = Childfolder;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure on one segment is reported and the loop goes on, so later
                            // segments are placed under the last parent that was reached.
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
                return rootfolder;
            }
            catch (Exception ee)
            {
                // Errors outside the per-segment loop, such as failing to bind the root, return
                // null; UploadDataExchange skips uploads while currentExchangeFolder is null.
                MessageBox.Show(ee.Message);
                return null;
            }


        }

        /// <summary>
        /// Wraps CreateFolder so that an exception escaping it is shown and the Inbox is used as
        /// the target instead.
        /// </summary>
        private Microsoft.Exchange.WebServices.Data.Folder CreateFolderPath(string folderPath, string Type)
        {
            try
            {
                return CreateFolder(folderPath, Type);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.Inbox);
            }
        }


        /**** Upload converted data into Exchange Server or Office 365 ****/
        private void UploadDataExchange(string Type, MapiMessage mapiMessage)
        {
            // Sends one extracted message into currentExchangeFolder, choosing the upload method
            // from the message class. Plain notes, signed notes and any class not listed below go
            // through the email path.
            try
            {
                // Nothing is uploaded when the folder could not be created.
                if (this.currentExchangeFolder != null)
                {
                    try
                    {
                        if (Type == "IPM.Note" || Type == "IPM.Note.SMIME.MultipartSigned")
                        {
                            MoveAsEmailPSTToExchange(currentExchangeFolder.Id, mapiMessage);
                        }
                        else if (Type == "IPM.Appointment" || Type == "IPM.Appointment.Occurrence")
                        {
                            MoveAsAppointmentPSTToExchange(currentExchangeFolder.Id, mapiMessage);
                        }
                        else if (Type == "IPM.Contact" || Type == "IPM.Contact.MOC.QuickContacts")
                        {
                            MoveAsContactPSTToExchange(currentExchangeFolder.Id, mapiMessage);
                        }
                        else if (Type == "IPF.StickyNote" || Type == "IPM.StickyNote")
                        {
                            MoveAsStickyNotePSTToExchange(currentExchangeFolder.Id, mapiMessage);
                        }
                        else if (Type == "IPF.Task" || Type == "IPM.Task")
                        {
                            MoveAsTaskPSTToExch(currentExchangeFolder.Id, mapiMessage);
                        }
                        else
                        {
                            MoveAsEmailPSTToExchange(currentExchangeFolder.Id, mapiMessage);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed item is reported in a message box and the caller moves on to
                        // the next item.
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            catch
            {
            }
        }

        /****** Create a back thread to vapturing data and uploading it ******/
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so every change to pgsForm, the tree or the browser goes
            // through Invoke when the control requires it. Without a connection there is nowhere
            // to upload, so the method returns at once.
            if (exservices == null)
            {
                return;
            }

            if (File.Exists(ostFilePath))
            {
                try
                {
                    if (this.treeView1.InvokeRequired)
                    {
                        this.treeView1.Invoke(new MethodInvoker(delegate
                        {
                            pgsForm.ProgressStyle = ProgressBarStyle.Marquee;
                        }));
                    }
                    else
                    {
                        pgsForm.ProgressStyle = ProgressBarStyle.Marquee;
                    }
                    // The store stays open for the whole folder loop and is disposed in the
                    // finally block even if the loop throws.
                    ostStore = PersonalStorage.FromFile(ostFilePath);
                    try
                    {
                        foreach (clsFolderList details in folderList)
                        {
                            if (this.treeView1.InvokeRequired)
                            {
                                this.treeView1.Invoke(new MethodInvoker(delegate
                                {
                                    pgsForm.ProgressStyle = ProgressBarStyle.Marquee;
                                }));
                            }
                            else
                            {
                                pgsForm.ProgressStyle = ProgressBarStyle.Marquee;
                            }

                            // Only folders whose tree node the user checked are exported.
                            if (details.TreeNode.Checked == true)
                            {
                                // The folder is looked up again by its EntryId in the store just
                                // opened, so the folderList entries only need to carry the id.
                                FolderInfo folderInfo = ostStore.GetFolderById(details.folderInfo.EntryId);
                                string newfoldername = folderInfo.RetrieveFullPath();
                                // Removes the drive-style marker from the full path so the
                                // remaining text can be split into mailbox folder names.
                                newfoldername = newfoldername.Replace(@":\", "");
                                newfoldername = newfoldername.Replace(@":\", "");
                                // Every message of this folder goes into the mailbox folder
                                // returned here, through the shared currentExchangeFolder field.
                                this.currentExchangeFolder = CreateFolderPath(newfoldername, folderInfo.ContainerClass);
                                try
                                {
                                    if (this.InvokeRequired)
                                    {
                                        this.Invoke(new MethodInvoker(delegate
                                        {
                                            pgsForm.prStatus = "Processing : " + folderInfo.RetrieveFullPath() + "  . . .";
                                        }));
                                    }
                                    else
                                    {
                                        pgsForm.prStatus = "Processing : " + folderInfo.RetrieveFullPath() + "  . . .";
                                    }

                                    List<MessageInfo> messageInfoCollection = folderInfo.GetContents();

                                    if (this.InvokeRequired)
                                    {
                                        this.Invoke(new MethodInvoker(delegate
                                        {
                                            pgsForm.ProgressStyle = ProgressBarStyle.Blocks;
                                            // The maximum is one more than the item count, so the
                                            // bar does not fill before the folder's last item is
                                            // done.
                                            pgsForm.ProgressMaximumValue = messageInfoCollection.Count + 1;
                                        }));
                                    }
                                    else
                                    {
                                        pgsForm.ProgressStyle = ProgressBarStyle.Blocks;
                                        pgsForm.ProgressMaximumValue = messageInfoCollection.Count + 1;
                                    }

                                    if (messageInfoCollection.Count > 0)
                                    {
                                        int originalItems = 0;
                                        int itemcount = messageInfoCollection.Count;
                                        foreach (MessageInfo messageInfo in messageInfoCollection)
                                        {
                                            // When oI9GlYwklM equals One Year, the loop stops once
                                            // more than 30 items have been counted, so at most 31
                                            // items of each folder are processed; the count
                                            // restarts at 0 for the next folder.
                                            if (oI9GlYwklM == "One Year" && originalItems > 30)
                                            {
                                                break;
                                            }
                                            try
                                            {
                                                MapiMessage msgOST = ostStore.ExtractMessage(messageInfo);
                                                // Items whose class contains calendar in any letter
                                                // case are not uploaded, but they still count toward
                                                // progress and the item limit.
                                                if (!msgOST.MessageClass.ToLower().Contains("calendar"))
                                                {
                                                    UploadDataExchange(msgOST.MessageClass, msgOST);
                                                }
                                                // Counted only after a successful extraction; an
                                                // item that throws during extraction skips this line
                                                // and the progress update.
                                                originalItems = originalItems + 1;
                                                if (this.InvokeRequired)
                                                {
                                                    // Invoke waits for the UI thread, so the captured
                                                    // originalItems still holds this item's count when
                                                    // the delegate reads it.
                                                    this.Invoke(new MethodInvoker(delegate
                                                    {
                                                        pgsForm.ProgressValue = originalItems;
                                                        if (msgOST.Subject != null)
                                                        {
                                                            // Status reads as Exporting : 3 of 10, then the
                                                            // subject on a new line; it is only updated for
                                                            // items that have a subject.
                                                            pgsForm.prStatus = "Exporting : " + originalItems.ToString() + " of " + itemcount.ToString() + "\n" + msgOST.Subject + "  . . .";
                                                        }

                                                    }));
                                                }
                                                else
                                                {
                                                    pgsForm.ProgressValue = originalItems;
                                                    if (msgOST.Subject != null)
                                                    {
                                                        pgsForm.prStatus = "Exporting : " + originalItems.ToString() + " of " + itemcount.ToString() + "\n" + msgOST.Subject + "  . . .";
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
                        }
                    }
                    finally
                    {
                        if (ostStore != null)
                        {
                            ostStore.Dispose();
                        }
                    }
                    // After the folder loop the store has been disposed, and a fixed HTML page is
                    // written into the res folder under tempPath, replacing any earlier copy.
                    string HTML_Preview = tempPath + "\\res\\LicenseArchive1.html";
                    if (File.Exists(HTML_Preview))
                    {
                        File.Delete(HTML_Preview);
                    }
                    // Written as UTF-8, then loaded into webBrowser1 on the UI thread.
                    using (StreamWriter w = new StreamWriter(HTML_Preview, false, UnicodeEncoding.UTF8))
                    {
                        w.Write("<html><body> <table border=0 width=388 cellspacing=0 cellpadding=0><tbody><tr><td class=quoted_wrap>User Guide </td><td width=10 class=browser_spacer>&nbsp;</td><td class=buy_now><a href='https://www.vendor.example/support/how-to-export-office-365-mailbox-to-pst-ost-file-format.html'>Upgrade For Exporting Complete<br>Emails, Contacts and Calendar</a></td></tr></tbody></table></body></html>");
                        w.Close();
                    }
                    if (this.treeView1.InvokeRequired)
                    {
                        this.treeView1.Invoke(new MethodInvoker(delegate
                        {
                            if (HTML_Preview != "")
                            {
                                if (File.Exists(HTML_Preview))
                                {
                                    webBrowser1.Url = new Uri(HTML_Preview);
                                }
                            }
                            // The tree is enabled again only on this success path; an exception
                            // earlier in the method ends in the empty catch without reaching this
                            // line.
                            this.treeView1.Enabled = true;
                        }));
                    }
                    else
                    {
                        if (HTML_Preview != "" && File.Exists(HTML_Preview))
                        {
                            webBrowser1.Url = new Uri(HTML_Preview);
                        }
                        this.treeView1.Enabled = true;
                    }
                }
                catch
                {

                }
            }


        }

        /// <summary>
        /// Builds a short random name by XOR-ing the four 32-bit words of a new GUID and printing
        /// the result as lowercase hex without padding. For example, words 0x1, 0x2, 0x4 and 0x8
        /// give 0xF, printed as f.
        /// </summary>
        public string GetFormNumber()
        {
            var guid = Guid.NewGuid();
            var number = BitConverter.ToUInt32(guid.ToByteArray(), 0)
                ^ BitConverter.ToUInt32(guid.ToByteArray(), 4)
                ^ BitConverter.ToUInt32(guid.ToByteArray(), 8)
                ^ BitConverter.ToUInt32(guid.ToByteArray(), 12);

            return number.ToString("x");
        }

        /**** Upload Email ****/
        private void MoveAsEmailPSTToExchange(Microsoft.Exchange.WebServices.Data.FolderId folder, MapiMessage message)
        {

            // Uploads one message by writing it to a temporary EML file, reading those bytes back
            // as MIME content and saving an EWS message built from them into the target folder.
            try
            {
                // The random part comes from GetFormNumber, so each upload uses its own temporary
                // file name.
                string path = tempPath + "\\" + GetFormNumber() + ".eml";

                message.Save(path, Aspose.Email.SaveOptions.DefaultEml);


                Microsoft.Exchange.WebServices.Data.EmailMessage ewsMessage = new Microsoft.Exchange.WebServices.Data.EmailMessage(exservices);
                Microsoft.Exchange.WebServices.Data.ExtendedPropertyDefinition PR_MESSAGE_FLAGS;
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    byte[] buffer = new byte[fs.Length];
                    int bytesToRead = (int)fs.Length;
                    int bytesRead = 0;
                    // Read may return fewer bytes than asked for, so the loop keeps reading until
                    // the buffer is full or the stream ends.
                    while (bytesToRead > 0)
                    {
                        int n = fs.Read(buffer, bytesRead, bytesToRead);
                        if (n == 0)
                            break;

                        bytesRead += n;
                        bytesToRead -= n;
                    }
                    ewsMessage.MimeContent = new Microsoft.Exchange.WebServices.Data.MimeContent("UTF-8", buffer);
                    fs.Close();
                }
                // 3591 is 0x0E07, the MAPI message-flags property; setting it to 1 (the read flag)
                // marks the uploaded item as read.
                PR_MESSAGE_FLAGS = new Microsoft.Exchange.WebServices.Data.ExtendedPropertyDefinition(3591, Microsoft.Exchange.WebServices.Data.MapiPropertyType.Integer);
                ewsMessage.SetExtendedProperty(PR_MESSAGE_FLAGS, 1);
                try
                {
                    // The temporary file is deleted only after Save succeeds; a failed save is
                    // rethrown to the outer catch, which shows the error and leaves the file in
                    // place.
                    ewsMessage.Save(folder);
                    File.Delete(path);
                }
                catch (System.Exception)
                {
                    throw;
                }
                ewsMessage = null;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }

}
