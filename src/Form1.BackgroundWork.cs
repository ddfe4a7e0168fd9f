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
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            exportWorker = sender as BackgroundWorker;
            System.Threading.Thread.Sleep(500);
            if (treeView1.InvokeRequired)
            {
                treeView1.Invoke(new MethodInvoker(delegate
                {
                    if (this.oI9GlYwklM == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10944))
                        pgsForm.trailMessage1 = "Test Limit - Only 30 item from Each folder";
                    else
                        pgsForm.trailMessage1 = "";
                    treeView1.Enabled = false;
                }));
            }
            else
            {
                if (this.oI9GlYwklM == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10944))
                    pgsForm.trailMessage1 = "Test Limit - Only 30 item from Each folder";
                else
                    pgsForm.trailMessage1 = "";
                treeView1.Enabled = false;
            }

            try
            {
                using (PersonalStorage personalStorage = ostStore = PersonalStorage.FromFile(ostFilePath))
                {
                    if (exportFormat == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(9842))
                    {
                        CreatePST(getPSTPath(destinationFolder), destinationStoreName);
                        foreach (clsFolderList fl in folderList)
                        {
                            if (treeView1.InvokeRequired)
                            {
                                treeView1.Invoke(new MethodInvoker(delegate
                                {
                                    pgsForm.prStatus = "";
                                }));
                            }
                            else
                            {
                                pgsForm.prStatus = "";
                            }
                            if (stopRequested)
                            {
                                break;
                            }
                            if (fl.TreeNode.Checked)
                            {

                                try
                                {
                                    FolderInfo pstFolder = this.ostStore.GetFolderById(fl.folderInfo.EntryId);
                                    CreateSubFoldersInPST(pstFolder.RetrieveFullPath().ToString(), pstFolder.ContainerClass);
                                    CreateFoldersInPST(pstFolder.RetrieveFullPath().ToString());
                                    try
                                    {
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                pgsForm.prStatus = "";
                                                pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.prStatus = "";
                                            pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        var objOstItems = pstFolder.GetContents();
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                pgsForm.ProgressMaximumValue = objOstItems.Count + 1;
                                                pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.ProgressMaximumValue = objOstItems.Count + 1;
                                            pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        if (objOstItems.Count > 0)
                                        {
                                            int i = 0;
                                            int grandTotal = objOstItems.Count;
                                            foreach (MessageInfo item in objOstItems)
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
                                                    var objMailItem = personalStorage.ExtractMessage(item);
                                                    targetPSTFolder.AddMessage(objMailItem);

                                                    if (treeView1.InvokeRequired)
                                                    {
                                                        treeView1.Invoke(new MethodInvoker(delegate
                                                        {
                                                            pgsForm.ProgressValue = i;
                                                            if (objMailItem.Subject != null)
                                                            {
                                                                pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + objMailItem.Subject.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        pgsForm.ProgressValue = i;
                                                        if (objMailItem.Subject != null)
                                                        {
                                                            pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + objMailItem.Subject.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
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
                        foreach (clsFolderList fl in folderList)
                        {
                            if (fl.TreeNode.Checked)
                            {
                                try
                                {
                                    FolderInfo pstFolder = this.ostStore.GetFolderById(fl.folderInfo.EntryId);

                                    string foldername = this.destinationFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + this.getDir(pstFolder.RetrieveFullPath().ToString());
                                    Directory.CreateDirectory(foldername);

                                    try
                                    {
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        var objOstItems = pstFolder.GetContents();
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                pgsForm.ProgressMaximumValue = objOstItems.Count + 1;

                                                pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.ProgressMaximumValue = objOstItems.Count + 1;
                                            pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        if (objOstItems.Count > 0)
                                        {
                                            int i = 0;
                                            int grandTotal = objOstItems.Count;
                                            foreach (MessageInfo item in objOstItems)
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
                                                    var objMailItem = personalStorage.ExtractMessage(item);
                                                    string strMailItemName = (objMailItem.Subject ?? "").Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(17624), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(24986), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10696), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350));
                                                    strMailItemName = System.Text.RegularExpressions.Regex.Replace(strMailItemName, "[\\x00-\\x1f\"*|<>]", "") + i.ToString();

                                                    if (exportFormat == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10072))
                                                    {
                                                        try
                                                        {
                                                            MapiContact contact = new MapiContact();
                                                            contact = (MapiContact)objMailItem.ToMapiMessageItem();
                                                            contact.Save(foldername + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + strMailItemName + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25410), ContactSaveFormat.VCard);
                                                        }
                                                        catch
                                                        {
                                                        }

                                                    }
                                                    else if (exportFormat == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(9992))
                                                    {
                                                        try
                                                        {
                                                            MapiCalendar calendar = new MapiCalendar();
                                                            calendar = (MapiCalendar)objMailItem.ToMapiMessageItem();
                                                            calendar.Save(foldername + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + strMailItemName + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25422), AppointmentSaveFormat.Ics);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {
                                                            objMailItem.Save(foldername + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + strMailItemName + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25434));
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                    if (treeView1.InvokeRequired)
                                                    {
                                                        treeView1.Invoke(new MethodInvoker(delegate
                                                        {
                                                            pgsForm.ProgressValue = i;
                                                            if (objMailItem.Subject != null)
                                                            {
                                                                pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + objMailItem.Subject.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        pgsForm.ProgressValue = i;
                                                        if (objMailItem.Subject != null)
                                                        {
                                                            pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + objMailItem.Subject.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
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
                        foreach (clsFolderList fl in folderList)
                        {
                            if (fl.TreeNode.Checked)
                            {
                                try
                                {
                                    FolderInfo pstFolder = this.ostStore.GetFolderById(fl.folderInfo.EntryId);

                                    string foldername = this.destinationFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + this.getDir(pstFolder.RetrieveFullPath().ToString());
                                    Directory.CreateDirectory(foldername);
                                    try
                                    {
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        var objOstItems = pstFolder.GetContents();
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                pgsForm.ProgressMaximumValue = objOstItems.Count + 1;

                                                pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.ProgressMaximumValue = objOstItems.Count + 1;
                                            pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        if (objOstItems.Count > 0)
                                        {
                                            int i = 0;
                                            int grandTotal = objOstItems.Count;
                                            foreach (MessageInfo item in objOstItems)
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
                                                    var objMailItem = personalStorage.ExtractMessage(item);
                                                    if (!objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10976)) && !objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11020)) && !objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11032)) && !objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10994)) && !objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10956)))
                                                    {
                                                        string strMailItemName = (objMailItem.Subject ?? "").Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(17624), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(24986), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10696), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350));
                                                        strMailItemName = System.Text.RegularExpressions.Regex.Replace(strMailItemName, "[\\x00-\\x1f\"*|<>]", "") + i.ToString();
                                                        objMailItem.Save(foldername + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + strMailItemName + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11318), SaveOptions.DefaultEml);
                                                    }
                                                    if (treeView1.InvokeRequired)
                                                    {
                                                        treeView1.Invoke(new MethodInvoker(delegate
                                                        {
                                                            pgsForm.ProgressValue = i;
                                                            if (objMailItem.Subject != null)
                                                            {
                                                                pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + objMailItem.Subject.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        pgsForm.ProgressValue = i;
                                                        if (objMailItem.Subject != null)
                                                        {
                                                            pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + objMailItem.Subject.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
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
                        System.IO.StreamWriter objWriter = null;

                        foreach (clsFolderList fl in folderList)
                        {
                            if (fl.TreeNode.Checked)
                            {
                                try
                                {
                                    FolderInfo pstFolder = this.ostStore.GetFolderById(fl.folderInfo.EntryId);

                                    string foldername = this.destinationFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + this.getDir(pstFolder.RetrieveFullPath().ToString());
                                    foldername = foldername.Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10696), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350));

                                    Directory.CreateDirectory(foldername);


                                    if (!pstFolder.ContainerClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10976)) && !pstFolder.ContainerClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11020)) && !pstFolder.ContainerClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11032)) && !pstFolder.ContainerClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10994)) && !pstFolder.ContainerClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10956)))
                                    {
                                        string strFolderName = pstFolder.DisplayName.Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(17624), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(24986), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10696), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350));

                                        objWriter = new System.IO.StreamWriter(foldername + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + strFolderName + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25446));

                                        try
                                        {
                                            if (treeView1.InvokeRequired)
                                            {
                                                treeView1.Invoke(new MethodInvoker(delegate
                                                {
                                                    pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                }));
                                            }
                                            else
                                            {
                                                pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }
                                            var objOstItems = pstFolder.GetContents();
                                            if (treeView1.InvokeRequired)
                                            {
                                                treeView1.Invoke(new MethodInvoker(delegate
                                                {
                                                    pgsForm.ProgressMaximumValue = objOstItems.Count + 1;

                                                    pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                }));
                                            }
                                            else
                                            {
                                                pgsForm.ProgressMaximumValue = objOstItems.Count + 1;
                                                pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }
                                            if (objOstItems.Count > 0)
                                            {
                                                int i = 0;
                                                int grandTotal = objOstItems.Count;
                                                foreach (MessageInfo item in objOstItems)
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
                                                        var objMailItem = personalStorage.ExtractMessage(item);
                                                        if (!objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10976)) && !objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11020)) && !objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11032)) && !objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10994)) && !objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10956)))
                                                        {
                                                            string strMailItemName = (objMailItem.Subject ?? "").Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(17624), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(24986), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10696), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350));
                                                            strMailItemName = System.Text.RegularExpressions.Regex.Replace(strMailItemName, "[\\x00-\\x1f\"*|<>]", "");

                                                            string strDirFile = foldername + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + strMailItemName + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11318);
                                                            objMailItem.Save(strDirFile, SaveOptions.DefaultEml);
                                                            try
                                                            {
                                                                if (File.Exists(strDirFile))
                                                                {
                                                                    string StartMessage = KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25460);
                                                                    string filename = strDirFile;
                                                                    System.IO.StreamReader sr = new System.IO.StreamReader(strDirFile);
                                                                    string strMailText = sr.ReadToEnd();
                                                                    sr.Close();

                                                                    objWriter.Write(StartMessage);
                                                                    objWriter.Write(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25478));

                                                                    objWriter.Write(strMailText);
                                                                    objWriter.Write(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25478));

                                                                    File.Delete(filename);
                                                                }
                                                            }
                                                            catch 
                                                            {

                                                            }
                                                        }
                                                        if (treeView1.InvokeRequired)
                                                        {
                                                            treeView1.Invoke(new MethodInvoker(delegate
                                                            {
                                                                pgsForm.ProgressValue = i;
                                                                if (objMailItem.Subject != null)
                                                                {
                                                                    pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + objMailItem.Subject.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                                }
                                                            }));
                                                        }
                                                        else
                                                        {
                                                            pgsForm.ProgressValue = i;
                                                            if (objMailItem.Subject != null)
                                                            {
                                                                pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + objMailItem.Subject.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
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

                        foreach (clsFolderList fl in this.folderList)
                        {
                            if (fl.TreeNode.Checked)
                            {
                                try
                                {
                                    FolderInfo pstFolder = this.ostStore.GetFolderById(fl.folderInfo.EntryId);

                                    string foldername = this.destinationFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + this.getDir(pstFolder.RetrieveFullPath().ToString());
                                    Directory.CreateDirectory(foldername);
                                    try
                                    {
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        var objOstItems = pstFolder.GetContents();
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                pgsForm.ProgressMaximumValue = objOstItems.Count + 1;

                                                pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.ProgressMaximumValue = objOstItems.Count + 1;
                                            pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        if (objOstItems.Count > 0)
                                        {
                                            int i = 0;
                                            int grandTotal = objOstItems.Count;
                                            foreach (MessageInfo item in objOstItems)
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
                                                    var objMailItem = personalStorage.ExtractMessage(item);
                                                    if (!objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10976)) && !objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11020)) && !objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11032)) && !objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10994)) && !objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10956)))
                                                    {
                                                        string strMailItemName = (objMailItem.Subject ?? "").Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(17624), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(24986), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10696), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350));
                                                        strMailItemName = System.Text.RegularExpressions.Regex.Replace(strMailItemName, "[\\x00-\\x1f\"*|<>]", "") + i.ToString();
                                                        objMailItem.Save(foldername + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + strMailItemName + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25486), SaveOptions.CreateSaveOptions(MailMessageSaveType.EmlxFormat));
                                                    }
                                                    if (treeView1.InvokeRequired)
                                                    {
                                                        treeView1.Invoke(new MethodInvoker(delegate
                                                        {
                                                            pgsForm.ProgressValue = i;
                                                            if (objMailItem.Subject != null)
                                                            {
                                                                pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + objMailItem.Subject.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        if (objMailItem.Subject != null)
                                                        {
                                                            pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + objMailItem.Subject.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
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
                        foreach (clsFolderList fl in this.folderList)
                        {
                            if (fl.TreeNode.Checked)
                            {
                                try
                                {
                                    FolderInfo pstFolder = this.ostStore.GetFolderById(fl.folderInfo.EntryId);

                                    string foldername = this.destinationFolder + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + this.getDir(pstFolder.RetrieveFullPath().ToString());
                                    Directory.CreateDirectory(foldername);

                                    try
                                    {
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        var objOstItems = pstFolder.GetContents();
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(delegate
                                            {
                                                pgsForm.ProgressMaximumValue = objOstItems.Count + 1;
                                                pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                            }));
                                        }
                                        else
                                        {
                                            pgsForm.ProgressMaximumValue = objOstItems.Count + 1;
                                            pgsForm.prStatus = "Folder Proccessing :" + pstFolder.RetrieveFullPath().ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                        }
                                        if (objOstItems.Count > 0)
                                        {
                                            int i = 0;
                                            int grandTotal = objOstItems.Count;
                                            foreach (MessageInfo item in objOstItems)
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
                                                    var objMailItem = personalStorage.ExtractMessage(item);
                                                    if (!objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10976)) && !objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11020)) && !objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11032)) && !objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10994)) && !objMailItem.MessageClass.ToLower().Contains(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10956)))
                                                    {
                                                        string strMailItemName = (objMailItem.Subject ?? "").Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(17624), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(24986), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350)).Replace(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10696), KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(3350));
                                                        strMailItemName = System.Text.RegularExpressions.Regex.Replace(strMailItemName, "[\\x00-\\x1f\"*|<>]", "") + i.ToString();
                                                        objMailItem.Save(foldername + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10690) + strMailItemName + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(26), SaveOptions.DefaultHtml);
                                                    }
                                                    if (treeView1.InvokeRequired)
                                                    {
                                                        treeView1.Invoke(new MethodInvoker(delegate
                                                        {
                                                            pgsForm.ProgressValue = i;
                                                            if (objMailItem.Subject != null)
                                                            {
                                                                pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + objMailItem.Subject.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        pgsForm.ProgressValue = i;
                                                        if (objMailItem.Subject != null)
                                                        {
                                                            pgsForm.prStatus = "MailItem " + i.ToString() + "/" + grandTotal.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(11110) + objMailItem.Subject.ToString() + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(10936);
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
                if (exportFormat == KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(9842))
                {
                    ClosePST();
                }
            }
            catch (Exception ers)
            {
                System.Windows.Forms.MessageBox.Show(ers.Message);
            }
            string previewPath = tempPath + KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25512);
            if (File.Exists(previewPath))
            {
                File.Delete(previewPath);
            }
            using (StreamWriter streamWriterHtml = new StreamWriter(previewPath, false, Encoding.UTF8))
            {
                streamWriterHtml.Write(KhAtGmmqmds5mmhq2c.gNLQsEEYGG8ZbAMIk5.zQZl6Savx0(25534));
                streamWriterHtml.Close();
            }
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
                if (previewPath != "" && File.Exists(previewPath))
                    webBrowser1.Url = new Uri(previewPath);
                treeView1.Enabled = true;
            }

        }
        #endregion
    }
}
