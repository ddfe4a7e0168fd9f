/*
 * Exports the checked folders of a personal storage file on a BackgroundWorker thread, picking one
 * output path by comparing exportFormat with strings returned by zQZl6Savx0. Each path walks
 * folderList, skips unchecked tree nodes, looks the source folder up again by entry id, lists its
 * contents and extracts each message. The message is then either added to a newly created target
 * store or saved as files under destinationFolder, in directories that mirror the source hierarchy
 * through getDir. Progress and status text go to pgsForm, and every UI change goes through
 * treeView1.Invoke when the call comes from another thread. The tree is disabled for the whole run
 * and re-enabled at the end, after a preview page is written under tempPath and loaded into
 * webBrowser1.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Mapi;
using Aspose.Email.Calendar;
using Aspose.Email.Storage.Pst;

namespace CaldeBex
{
    public partial class Form1 : Form
    {
        #region "BackgroundWork"
        /// <summary>
        /// DoWork handler for the export. It reads all of its inputs from form fields
        /// (exportFormat, folderList, ostFilePath, destinationFolder, tempPath, oI9GlYwklM,
        /// stopRequested), not from e.Argument. It never sets e.Result or e.Cancel, so the
        /// completion handler receives no result from this method and cannot tell a stopped run
        /// from a finished one through e.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Stores the running worker in the form-wide exportWorker field. Because the cast uses
            // as, a sender that is not a BackgroundWorker leaves the field null instead of
            // throwing.
            exportWorker = sender as BackgroundWorker;
            // Blocks the worker thread for half a second before any UI state changes or the source
            // file is opened.
            System.Threading.Thread.Sleep(500);
            // DoWork normally runs on a pool thread, so the Invoke branch is the usual path.
            // Invoke runs the delegate on the UI thread and waits for it to finish. The else
            // branch repeats the same statements for a direct call on the UI thread. The same pair
            // of branches recurs for every UI update below.
            if (treeView1.InvokeRequired)
            {
                treeView1.Invoke(new MethodInvoker(delegate
                {
                    // When oI9GlYwklM equals the zQZl6Savx0(10944) string, the progress form shows
                    // the 30-item limit notice; otherwise the notice is cleared. The message loops
                    // below apply the cap through a separate comparison with the zQZl6Savx0(18126)
                    // string, so the notice and the actual cap are decided by two independent
                    // checks.
                    if (this.oI9GlYwklM == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10944))
                        pgsForm.trailMessage1 = "Test Limit - Only 30 item from Each folder";
                    else
                        pgsForm.trailMessage1 = "";
                    // The tree stays disabled until the last lines of this method, so the user
                    // cannot change the node checkboxes that the folder loops read during the run.
                    treeView1.Enabled = false;
                }));
            }
            else
            {
                // Same notice choice as in the invoked delegate above, for a call already on the
                // UI thread.
                if (this.oI9GlYwklM == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10944))
                    pgsForm.trailMessage1 = "Test Limit - Only 30 item from Each folder";
                else
                    pgsForm.trailMessage1 = "";
                // Disables the tree directly when no marshalling is needed.
                treeView1.Enabled = false;
            }

            // Guards everything from opening the source file to closing the target store.
            // Exceptions that escape the per-folder and per-message handlers land in the catch
            // below and are shown in a message box. The preview write and the tree re-enable after
            // the catch still run in that case.
            try
            {
                // Opens the source file once. personalStorage and the ostStore field refer to the
                // same store, and the loops use them interchangeably: GetFolderById goes through
                // ostStore and ExtractMessage through personalStorage. The using block disposes
                // the store when the branches finish, while ostStore keeps holding the reference.
                using (PersonalStorage personalStorage = ostStore = PersonalStorage.FromFile(ostFilePath))
                {
                    // This branch copies messages into a store created here instead of writing
                    // loose files. The destination hierarchy is built by CreatePST,
                    // CreateSubFoldersInPST and CreateFoldersInPST, and messages are added through
                    // the targetPSTFolder field.
                    if (exportFormat == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(9842))
                    {
                        // Creates the destination store at the path getPSTPath builds from
                        // destinationFolder, named destinationStoreName. It runs before any folder
                        // is created or any message added. ClosePST after the using block pairs
                        // with it for this format only.
                        CreatePST(getPSTPath(destinationFolder), destinationStoreName);
                        // This is the only branch that checks stopRequested at folder level. The
                        // other branches check it only inside their message loops.
                        foreach (clsFolderList folderItem in folderList)
                        {
                            if (treeView1.InvokeRequired)
                            {
                                treeView1.Invoke(new MethodInvoker(delegate
                                {
                                    // Clears the status line at the start of every folderList
                                    // entry, including unchecked ones, because it runs before the
                                    // Checked test.
                                    pgsForm.prStatus = "";
                                }));
                            }
                            else
                            {
                                pgsForm.prStatus = "";
                            }
                            // A stop request ends the whole folder walk here. The message loop has
                            // its own check, so a stop also cuts the current folder short.
                            if (stopRequested)
                            {
                                break;
                            }
                            // Each folderList entry pairs a tree node with a FolderInfo. Only that
                            // FolderInfo's EntryId is used below, to look the folder up again in
                            // the open store.
                            if (folderItem.TreeNode.Checked)
                            {

                                // Failures for one folder, such as the lookup, folder creation or
                                // listing, are swallowed by the matching catch, so the next folder
                                // still runs.
                                try
                                {
                                    // Fetches the folder from the store opened in this run, not
                                    // from the FolderInfo kept in folderList.
                                    FolderInfo sourceFolder = this.ostStore.GetFolderById(folderItem.folderInfo.EntryId);
                                    // Both calls receive the source folder's full path, and the
                                    // first also gets its ContainerClass. This method never
                                    // assigns targetPSTFolder, so AddMessage writes into whatever
                                    // these calls or earlier code left in that field. That makes
                                    // their place before the message loop significant.
                                    CreateSubFoldersInPST(sourceFolder.RetrieveFullPath(), sourceFolder.ContainerClass);
                                    // Called after CreateSubFoldersInPST with the same full path
                                    // and no container class.
                                    CreateFoldersInPST(sourceFolder.RetrieveFullPath());
                                    try
                                    {
                                        // Status text is the folder's full path followed by the
                                        // zQZl6Savx0(10936) string. It is written once here and
                                        // again after the contents are listed.
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                // The empty assignment just before the real text
                                                // mirrors the direct-call branch.
                                                pgsForm.prStatus = "";
                                                pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.prStatus = "";
                                            pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        // Lists the folder's entries as MessageInfo records. Each
                                        // full message is extracted one at a time inside the loop,
                                        // so only one message is held at once.
                                        var messages = sourceFolder.GetContents();
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                // The maximum is one above the message count, so the
                                                // bar never reaches it. With 12 messages the maximum
                                                // is 13 and ProgressValue runs from 1 to 12. For an
                                                // empty folder the maximum is 1 and the loop below
                                                // is skipped.
                                                pgsForm.ProgressMaximumValue = messages.Count + 1;
                                                pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            // Same progress range as the invoked branch, for a
                                            // call already on the UI thread.
                                            pgsForm.ProgressMaximumValue = messages.Count + 1;
                                            pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        // An empty folder is still created in the target store by
                                        // the calls above, but nothing is added to it.
                                        if (messages.Count > 0)
                                        {
                                            // i is the 1-based position of the current entry and
                                            // doubles as the progress value and the status
                                            // counter. grandTotal keeps the full count even when
                                            // the loop stops early.
                                            int i = 0;
                                            int grandTotal = messages.Count;
                                            foreach (MessageInfo item in messages)
                                            {
                                                // Tested before i is advanced, so after a stop i
                                                // still holds the position of the last entry
                                                // handled.
                                                if (stopRequested)
                                                {
                                                    break;
                                                }
                                                // Advanced before the extract, so an entry whose
                                                // extraction or add throws still moves the counter
                                                // and the progress bar forward.
                                                i++;
                                                // Unless oI9GlYwklM equals the zQZl6Savx0(18126)
                                                // string, the loop breaks when i reaches 31, so at
                                                // most 30 entries per folder are processed. With 45
                                                // messages and the cap active, the bar ends at 30
                                                // out of a maximum of 46.
                                                if (this.oI9GlYwklM != KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(18126) && i > 30)
                                                    break;
                                                // A failure extracting or adding one message is
                                                // swallowed, and the loop moves on with no record of
                                                // the skipped item.
                                                try
                                                {
                                                    // Extracts the full message for this entry and
                                                    // appends it to the folder held in targetPSTFolder.
                                                    var message = personalStorage.ExtractMessage(item);
                                                    targetPSTFolder.AddMessage(message);

                                                    // Runs only after a successful add, because an
                                                    // exception above jumps straight to the empty catch.
                                                    if (treeView1.InvokeRequired)
                                                    {
                                                        treeView1.Invoke(new MethodInvoker(delegate
                                                        {
                                                            // The status line changes only when the subject is
                                                            // not null, for example "MailItem 3/12" followed by
                                                            // the zQZl6Savx0(11110) string, the subject and the
                                                            // zQZl6Savx0(10936) string. The bar moves either
                                                            // way.
                                                            pgsForm.ProgressValue = i;
                                                            if (message.Subject != null)
                                                            {
                                                                pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + message.Subject + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        // Direct-call copy of the progress and status
                                                        // update.
                                                        pgsForm.ProgressValue = i;
                                                        if (message.Subject != null)
                                                        {
                                                            pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + message.Subject + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                        }
                                                    }

                                                }
                                                catch (Exception er)
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ers)
                                    {
                                    }
                                }
                                catch (Exception ers)
                                {
                                }
                            }
                        }
                    }
                    else if (exportFormat == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(9918) || exportFormat == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10072) || exportFormat == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(9992))
                    {
                        // One loop serves three format values. The zQZl6Savx0(10072) format saves
                        // vCard files, the zQZl6Savx0(9992) format saves ICS files, and the
                        // remaining one uses the path-only message.Save. This folder loop does not
                        // test stopRequested. After a stop, every remaining checked folder is
                        // still looked up, its directory created and its contents listed before
                        // its message loop breaks at the first entry.
                        foreach (clsFolderList folderItem in folderList)
                        {
                            // Unchecked folders are skipped without touching the disk.
                            if (folderItem.TreeNode.Checked)
                            {
                                try
                                {
                                    // Same lookup by entry id as in the store branch.
                                    FolderInfo sourceFolder = this.ostStore.GetFolderById(folderItem.folderInfo.EntryId);

                                    // The output directory is destinationFolder, the
                                    // zQZl6Savx0(10690) string and the folder path as transformed
                                    // by getDir, so the on-disk layout follows the source
                                    // hierarchy.
                                    string outputFolder = this.destinationFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + this.getDir(sourceFolder.RetrieveFullPath());
                                    // CreateDirectory creates any missing parents and does nothing
                                    // when the directory already exists, so folders can arrive in
                                    // any order and a repeated run reuses existing directories.
                                    Directory.CreateDirectory(outputFolder);

                                    // Errors from listing the folder or updating the UI end only
                                    // this folder, through the empty catch that pairs with this
                                    // try.
                                    try
                                    {
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        // Lists the folder's entries. Messages are extracted one
                                        // by one in the loop below.
                                        var messages = sourceFolder.GetContents();
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                // Progress range is the count plus one, as in the
                                                // store branch. An empty folder leaves only its
                                                // directory.
                                                pgsForm.ProgressMaximumValue = messages.Count + 1;

                                                pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.ProgressMaximumValue = messages.Count + 1;
                                            pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        if (messages.Count > 0)
                                        {
                                            // Same 1-based counter and fixed total as in the store
                                            // branch.
                                            int i = 0;
                                            int grandTotal = messages.Count;
                                            foreach (MessageInfo item in messages)
                                            {
                                                // Checked on every entry. This is the only point in
                                                // this branch where a stop takes effect.
                                                if (stopRequested)
                                                {
                                                    break;
                                                }
                                                i++;
                                                // Same 30-item cap as the other branches, decided by
                                                // comparing oI9GlYwklM with the zQZl6Savx0(18126)
                                                // string.
                                                if (this.oI9GlYwklM != KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(18126) && i > 30)
                                                    break;
                                                try
                                                {
                                                    // Every entry is extracted here with no MessageClass
                                                    // filter, unlike the EML, EMLX and HTML branches.
                                                    var message = personalStorage.ExtractMessage(item);
                                                    // Builds the base file name from the subject. A null
                                                    // subject becomes empty, then four zQZl6Savx0
                                                    // strings are each replaced by the zQZl6Savx0(3350)
                                                    // string.
                                                    string fileName = (message.Subject ?? "").Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(17624), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(24986), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10696), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350));
                                                    // The regex removes control characters 0x00 to 0x1F
                                                    // and the characters " * | < >. The 1-based index is
                                                    // then appended, so repeated subjects do not
                                                    // overwrite each other. Two messages titled Report
                                                    // at positions 4 and 9 become Report4 and Report9,
                                                    // and a message with no subject at position 7
                                                    // becomes 7.
                                                    fileName = System.Text.RegularExpressions.Regex.Replace(fileName, "[\\x00-\\x1f\"*|<>]", "") + i.ToString();

                                                    // The save format is chosen per item from
                                                    // exportFormat, even though it is the same for every
                                                    // item in the run.
                                                    if (exportFormat == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10072))
                                                    {
                                                        try
                                                        {
                                                            // The new MapiContact is discarded at once by the
                                                            // cast. If the item is not a contact, the cast
                                                            // throws, the inner catch swallows it and no file is
                                                            // written, but progress still advances.
                                                            MapiContact contact = new MapiContact();
                                                            contact = (MapiContact)message.ToMapiMessageItem();
                                                            // Saves in vCard format to the output directory
                                                            // under the cleaned name and the zQZl6Savx0(25410)
                                                            // extension string.
                                                            contact.Save(outputFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + fileName + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25410), ContactSaveFormat.VCard);
                                                        }
                                                        catch
                                                        {
                                                        }

                                                    }
                                                    else if (exportFormat == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(9992))
                                                    {
                                                        try
                                                        {
                                                            // Same pattern for calendar items. An item that does
                                                            // not convert to MapiCalendar fails the cast and is
                                                            // skipped silently.
                                                            MapiCalendar calendar = new MapiCalendar();
                                                            calendar = (MapiCalendar)message.ToMapiMessageItem();
                                                            // Saved in ICS format under the zQZl6Savx0(25422)
                                                            // extension string.
                                                            calendar.Save(outputFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + fileName + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25422), AppointmentSaveFormat.Ics);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {
                                                            // The third format value saves the message through
                                                            // the path-only Save overload under the
                                                            // zQZl6Savx0(25434) extension string.
                                                            message.Save(outputFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + fileName + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25434));
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                    // Progress is updated even when the save above
                                                    // failed, because each save has its own empty catch.
                                                    if (treeView1.InvokeRequired)
                                                    {
                                                        treeView1.Invoke(new MethodInvoker(delegate
                                                        {
                                                            // Counter and subject status, as in the store
                                                            // branch.
                                                            pgsForm.ProgressValue = i;
                                                            if (message.Subject != null)
                                                            {
                                                                pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + message.Subject + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        // Direct-call copy of the progress and status
                                                        // update.
                                                        pgsForm.ProgressValue = i;
                                                        if (message.Subject != null)
                                                        {
                                                            pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + message.Subject + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                        }
                                                    }
                                                }
                                                catch (Exception er)
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ers)
                                    {
                                    }
                                }
                                catch (Exception ers)
                                {
                                }
                            }
                        }
                    }
                    else if (exportFormat == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(9954))
                    {
                        // Writes each message as an EML file. A message whose lowercased
                        // MessageClass contains any of five zQZl6Savx0 strings is not saved, but
                        // it still counts toward progress and the 30-item cap.
                        foreach (clsFolderList folderItem in folderList)
                        {
                            if (folderItem.TreeNode.Checked)
                            {
                                try
                                {
                                    // Same lookup and directory layout as the branch above.
                                    FolderInfo sourceFolder = this.ostStore.GetFolderById(folderItem.folderInfo.EntryId);

                                    string outputFolder = this.destinationFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + this.getDir(sourceFolder.RetrieveFullPath());
                                    // Creates the mirrored directory, together with any missing
                                    // parents, before any message is read.
                                    Directory.CreateDirectory(outputFolder);
                                    try
                                    {
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        // Entries are listed once. Filtering happens per message
                                        // inside the loop.
                                        var messages = sourceFolder.GetContents();
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                // Progress maximum is the count plus one, including
                                                // entries the MessageClass filter will skip.
                                                pgsForm.ProgressMaximumValue = messages.Count + 1;

                                                pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.ProgressMaximumValue = messages.Count + 1;
                                            pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        if (messages.Count > 0)
                                        {
                                            int i = 0;
                                            int grandTotal = messages.Count;
                                            foreach (MessageInfo item in messages)
                                            {
                                                // The only stop check in this branch, tested once
                                                // per entry.
                                                if (stopRequested)
                                                {
                                                    break;
                                                }
                                                i++;
                                                // Same 30-item cap as elsewhere. Filtered-out
                                                // messages use up slots in it.
                                                if (this.oI9GlYwklM != KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(18126) && i > 30)
                                                    break;
                                                try
                                                {
                                                    // Extracts the message so its MessageClass can be
                                                    // tested before anything is written.
                                                    var message = personalStorage.ExtractMessage(item);
                                                    // MessageClass is lowercased before each Contains
                                                    // check, so a zQZl6Savx0 string containing capitals
                                                    // could never match. A null MessageClass throws here
                                                    // and the entry is skipped through the catch below.
                                                    if (!message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10976)) && !message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11020)) && !message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11032)) && !message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10994)) && !message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10956)))
                                                    {
                                                        // File name cleaning is the same as in the vCard,
                                                        // ICS and default-save branch.
                                                        string fileName = (message.Subject ?? "").Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(17624), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(24986), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10696), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350));
                                                        fileName = System.Text.RegularExpressions.Regex.Replace(fileName, "[\\x00-\\x1f\"*|<>]", "") + i.ToString();
                                                        // Saved with SaveOptions.DefaultEml under the
                                                        // zQZl6Savx0(11318) extension string. The index
                                                        // suffix added above keeps repeated subjects apart.
                                                        message.Save(outputFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + fileName + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11318), SaveOptions.DefaultEml);
                                                    }
                                                    // Runs for skipped and saved messages alike, so the
                                                    // bar reflects entries examined, not files written.
                                                    if (treeView1.InvokeRequired)
                                                    {
                                                        treeView1.Invoke(new MethodInvoker(delegate
                                                        {
                                                            pgsForm.ProgressValue = i;
                                                            if (message.Subject != null)
                                                            {
                                                                pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + message.Subject + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        pgsForm.ProgressValue = i;
                                                        if (message.Subject != null)
                                                        {
                                                            pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + message.Subject + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                        }
                                                    }
                                                }
                                                catch (Exception er)
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ers)
                                    {
                                    }
                                }
                                catch (Exception ers)
                                {
                                }
                            }
                        }
                    }
                    else if (exportFormat == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(9880))
                    {
                        // This branch gathers every message of a folder into one file per folder.
                        // Each message is saved as EML, read back as text, appended to the writer
                        // between zQZl6Savx0 marker strings, and its EML file deleted. objWriter
                        // is declared once outside the loop and replaced for each folder.
                        System.IO.StreamWriter objWriter = null;

                        foreach (clsFolderList folderItem in folderList)
                        {
                            if (folderItem.TreeNode.Checked)
                            {
                                try
                                {
                                    // Same lookup by entry id as in the other branches.
                                    FolderInfo sourceFolder = this.ostStore.GetFolderById(folderItem.folderInfo.EntryId);

                                    string outputFolder = this.destinationFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + this.getDir(sourceFolder.RetrieveFullPath());
                                    // The output path also has the zQZl6Savx0(10696) string
                                    // replaced by the zQZl6Savx0(3350) string, a step the other
                                    // branches do not take.
                                    outputFolder = outputFolder.Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10696), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350));

                                    // The directory is created even when the folder filter just
                                    // below rejects the folder.
                                    Directory.CreateDirectory(outputFolder);


                                    // The five-string filter is applied to the folder's
                                    // ContainerClass before a writer exists. A matching folder
                                    // gets its directory but no combined file and no message
                                    // processing. Messages in accepted folders are filtered again
                                    // by MessageClass.
                                    if (!sourceFolder.ContainerClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10976)) && !sourceFolder.ContainerClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11020)) && !sourceFolder.ContainerClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11032)) && !sourceFolder.ContainerClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10994)) && !sourceFolder.ContainerClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10956)))
                                    {
                                        // The combined file is named after the folder's
                                        // DisplayName, cleaned with the same four replacements
                                        // used for subjects but without the control-character
                                        // regex.
                                        string strFolderName = sourceFolder.DisplayName.Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(17624), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(24986), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10696), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350));

                                        // Opens one writer per folder before its contents are
                                        // listed. The path overload of StreamWriter overwrites any
                                        // existing file of that name.
                                        objWriter = new System.IO.StreamWriter(outputFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + strFolderName + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25446));

                                        try
                                        {
                                            if (treeView1.InvokeRequired)
                                            {
                                                treeView1.Invoke(new MethodInvoker(delegate
                                                {
                                                    pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                }));
                                            }
                                            else
                                            {
                                                pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }
                                            // Entries are listed after the writer is open, so an
                                            // empty folder still leaves an empty combined file.
                                            var messages = sourceFolder.GetContents();
                                            if (treeView1.InvokeRequired)
                                            {
                                                treeView1.Invoke(new MethodInvoker(delegate
                                                {
                                                    pgsForm.ProgressMaximumValue = messages.Count + 1;

                                                    pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                }));
                                            }
                                            else
                                            {
                                                pgsForm.ProgressMaximumValue = messages.Count + 1;
                                                pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }
                                            if (messages.Count > 0)
                                            {
                                                int i = 0;
                                                int grandTotal = messages.Count;
                                                // Each pass saves, reads back, appends and deletes
                                                // one message before moving to the next.
                                                foreach (MessageInfo item in messages)
                                                {
                                                    if (stopRequested)
                                                    {
                                                        break;
                                                    }
                                                    i++;
                                                    // Same 30-item cap. Only messages inside it reach
                                                    // the combined file.
                                                    if (this.oI9GlYwklM != KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(18126) && i > 30)
                                                        break;
                                                    try
                                                    {
                                                        // Extracted only to test its class and write it out.
                                                        // Nothing else keeps the message.
                                                        var message = personalStorage.ExtractMessage(item);
                                                        if (!message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10976)) && !message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11020)) && !message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11032)) && !message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10994)) && !message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10956)))
                                                        {
                                                            string fileName = (message.Subject ?? "").Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(17624), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(24986), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10696), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350));
                                                            // No index is appended here, so messages with the
                                                            // same subject map to the same temporary path. Each
                                                            // file is read back and deleted before the next
                                                            // save, so this reuse does not lose text.
                                                            fileName = System.Text.RegularExpressions.Regex.Replace(fileName, "[\\x00-\\x1f\"*|<>]", "");

                                                            string strDirFile = outputFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + fileName + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11318);
                                                            // The EML write comes first. The inner try guards
                                                            // only the read-back, append and delete, so a failed
                                                            // append still leaves the EML file in place.
                                                            message.Save(strDirFile, SaveOptions.DefaultEml);
                                                            try
                                                            {
                                                                // If the save did not produce the file, nothing is
                                                                // appended for this message.
                                                                if (File.Exists(strDirFile))
                                                                {
                                                                    // Each entry in the combined file is the
                                                                    // zQZl6Savx0(25460) marker, the zQZl6Savx0(25478)
                                                                    // string, the full EML text, and the
                                                                    // zQZl6Savx0(25478) string again.
                                                                    string StartMessage = KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25460);
                                                                    string filename = strDirFile;
                                                                    // Reads the whole EML into memory and closes the
                                                                    // reader before the delete, because Windows refuses
                                                                    // to delete a file that is still open.
                                                                    System.IO.StreamReader sr = new System.IO.StreamReader(strDirFile);
                                                                    string strMailText = sr.ReadToEnd();
                                                                    sr.Close();

                                                                    objWriter.Write(StartMessage);
                                                                    objWriter.Write(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25478));

                                                                    objWriter.Write(strMailText);
                                                                    objWriter.Write(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25478));

                                                                    // Removes the temporary EML, so only the combined
                                                                    // file remains in the folder's directory.
                                                                    File.Delete(filename);
                                                                }
                                                            }
                                                            catch 
                                                            {

                                                            }
                                                        }
                                                        // Progress and status run for every entry, whether
                                                        // it was appended, filtered out or failed to append.
                                                        if (treeView1.InvokeRequired)
                                                        {
                                                            treeView1.Invoke(new MethodInvoker(delegate
                                                            {
                                                                pgsForm.ProgressValue = i;
                                                                if (message.Subject != null)
                                                                {
                                                                    pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + message.Subject + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                                }
                                                            }));
                                                        }
                                                        else
                                                        {
                                                            // Direct-call copy of the progress and status
                                                            // update.
                                                            pgsForm.ProgressValue = i;
                                                            if (message.Subject != null)
                                                            {
                                                                pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + message.Subject + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                            }
                                                        }
                                                    }
                                                    catch (Exception er)
                                                    {
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception ers)
                                        {
                                        }
                                        // Placed after the inner catch, so the folder's writer is
                                        // closed and its buffered text flushed even when listing
                                        // or the message loop throws.
                                        objWriter.Close();
                                    }
                                }
                                catch (Exception ers)
                                {
                                }
                            }
                        }
                    }

                    else if (exportFormat == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10030))
                    {

                        // Writes each message in EMLX form, using the same MessageClass filter and
                        // file naming as the EML branch.
                        foreach (clsFolderList folderItem in this.folderList)
                        {
                            if (folderItem.TreeNode.Checked)
                            {
                                try
                                {
                                    // Same lookup and mirrored directory layout as the EML branch.
                                    FolderInfo sourceFolder = this.ostStore.GetFolderById(folderItem.folderInfo.EntryId);

                                    string outputFolder = this.destinationFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + this.getDir(sourceFolder.RetrieveFullPath());
                                    Directory.CreateDirectory(outputFolder);
                                    try
                                    {
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        // Listing, progress range and status follow the same steps
                                        // as the EML branch.
                                        var messages = sourceFolder.GetContents();
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                pgsForm.ProgressMaximumValue = messages.Count + 1;

                                                pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.ProgressMaximumValue = messages.Count + 1;
                                            pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        if (messages.Count > 0)
                                        {
                                            int i = 0;
                                            int grandTotal = messages.Count;
                                            // Same 1-based counter, stop check and 30-item cap as
                                            // the other branches.
                                            foreach (MessageInfo item in messages)
                                            {
                                                if (stopRequested)
                                                {
                                                    break;
                                                }
                                                i++;
                                                if (this.oI9GlYwklM != KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(18126) && i > 30)
                                                    break;
                                                try
                                                {
                                                    var message = personalStorage.ExtractMessage(item);
                                                    // Skips any message whose lowercased class contains
                                                    // one of the five zQZl6Savx0 strings. The counter
                                                    // still advances for it.
                                                    if (!message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10976)) && !message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11020)) && !message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11032)) && !message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10994)) && !message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10956)))
                                                    {
                                                        string fileName = (message.Subject ?? "").Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(17624), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(24986), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10696), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350));
                                                        fileName = System.Text.RegularExpressions.Regex.Replace(fileName, "[\\x00-\\x1f\"*|<>]", "") + i.ToString();
                                                        // Save options come from
                                                        // SaveOptions.CreateSaveOptions with
                                                        // MailMessageSaveType.EmlxFormat, under the
                                                        // zQZl6Savx0(25486) extension string.
                                                        message.Save(outputFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + fileName + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25486), SaveOptions.CreateSaveOptions(MailMessageSaveType.EmlxFormat));
                                                    }
                                                    // Progress and the subject-based status follow each
                                                    // entry, whether or not it was saved.
                                                    if (treeView1.InvokeRequired)
                                                    {
                                                        treeView1.Invoke(new MethodInvoker(delegate
                                                        {
                                                            pgsForm.ProgressValue = i;
                                                            if (message.Subject != null)
                                                            {
                                                                pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + message.Subject + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        if (message.Subject != null)
                                                        {
                                                            pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + message.Subject + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                        }
                                                    }
                                                }
                                                catch (Exception er)
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ers)
                                    {
                                    }
                                }
                                catch (Exception ers)
                                {
                                }
                            }
                        }
                    }
                    else if (exportFormat == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25500))
                    {
                        // Same flow as the EMLX branch, but each accepted message is saved as
                        // HTML.
                        foreach (clsFolderList folderItem in this.folderList)
                        {
                            if (folderItem.TreeNode.Checked)
                            {
                                try
                                {
                                    // Same lookup by entry id and mirrored output directory as the
                                    // other file branches.
                                    FolderInfo sourceFolder = this.ostStore.GetFolderById(folderItem.folderInfo.EntryId);

                                    string outputFolder = this.destinationFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + this.getDir(sourceFolder.RetrieveFullPath());
                                    Directory.CreateDirectory(outputFolder);

                                    try
                                    {
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        // Listing and progress range work as in the other file
                                        // branches.
                                        var messages = sourceFolder.GetContents();
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                pgsForm.ProgressMaximumValue = messages.Count + 1;
                                                pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.ProgressMaximumValue = messages.Count + 1;
                                            pgsForm.prStatus = "Folder Proccessing :" + sourceFolder.RetrieveFullPath() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        if (messages.Count > 0)
                                        {
                                            int i = 0;
                                            int grandTotal = messages.Count;
                                            // Same stop check, 1-based counter and 30-item cap as
                                            // the other branches.
                                            foreach (MessageInfo item in messages)
                                            {
                                                if (stopRequested)
                                                {
                                                    break;
                                                }
                                                i++;
                                                if (this.oI9GlYwklM != KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(18126) && i > 30)
                                                    break;
                                                try
                                                {
                                                    var message = personalStorage.ExtractMessage(item);
                                                    // Same five-string MessageClass filter as the EML
                                                    // and EMLX branches.
                                                    if (!message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10976)) && !message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11020)) && !message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11032)) && !message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10994)) && !message.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10956)))
                                                    {
                                                        string fileName = (message.Subject ?? "").Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(17624), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(24986), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10696), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350));
                                                        fileName = System.Text.RegularExpressions.Regex.Replace(fileName, "[\\x00-\\x1f\"*|<>]", "") + i.ToString();
                                                        // Saved with SaveOptions.DefaultHtml under the
                                                        // zQZl6Savx0(26) extension string. The index suffix
                                                        // keeps repeated subjects apart.
                                                        message.Save(outputFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + fileName + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(26), SaveOptions.DefaultHtml);
                                                    }
                                                    // Progress and status follow every entry, whether
                                                    // saved or filtered out.
                                                    if (treeView1.InvokeRequired)
                                                    {
                                                        treeView1.Invoke(new MethodInvoker(delegate
                                                        {
                                                            pgsForm.ProgressValue = i;
                                                            if (message.Subject != null)
                                                            {
                                                                pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + message.Subject + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        pgsForm.ProgressValue = i;
                                                        if (message.Subject != null)
                                                        {
                                                            pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + message.Subject + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                        }
                                                    }
                                                }
                                                catch (Exception er)
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ers)
                                    {
                                    }
                                }
                                catch (Exception ers)
                                {
                                }
                            }
                        }
                    }
                }
                // The store created by CreatePST is closed only for this format, and only when
                // nothing escaped to the outer catch. The call comes after the using block, so the
                // source store is already disposed by then.
                if (exportFormat == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(9842))
                {
                    ClosePST();
                }
            }
            catch (Exception ers)
            {
                // Shows the exception text straight from the worker thread, without Invoke.
                // Whatever the branches wrote before the failure stays on disk.
                System.Windows.Forms.MessageBox.Show(ers.Message);
            }
            // Runs after every export, finished or failed. The preview file name is tempPath
            // followed by the zQZl6Savx0(25512) string.
            string previewPath = tempPath + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25512);
            if (File.Exists(previewPath))
            {
                File.Delete(previewPath);
            }
            // Writes the fixed zQZl6Savx0(25534) content as UTF-8, replacing any earlier preview.
            using (StreamWriter streamWriterHtml = new StreamWriter(previewPath, false, Encoding.UTF8))
            {
                streamWriterHtml.Write(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25534));
                streamWriterHtml.Close();
            }
            // Final UI step. It loads the preview into webBrowser1 through a file URI built from
            // the path, then re-enables the tree that was disabled at the start.
            if (treeView1.InvokeRequired)
            {
                treeView1.Invoke(new MethodInvoker(delegate
                {
                    if (previewPath != "" && File.Exists(previewPath))
                        webBrowser1.Url = new Uri(previewPath);
                    treeView1.Enabled = true;
                }));
            }
            else
            {
                // Direct-call copy of the preview load and tree re-enable.
                if (previewPath != "" && File.Exists(previewPath))
                    webBrowser1.Url = new Uri(previewPath);
                treeView1.Enabled = true;
            }

        }
        #endregion
    }
}
