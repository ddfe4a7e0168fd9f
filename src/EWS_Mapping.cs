/*
 * A dialog lets the user pick or type the destination mailbox for a chosen PST/OST file, and
 * checks that the mailbox exists before accepting it. Before showing the form, the caller sets the
 * two Exchange clients, the mailbox list, the current file and any earlier mapping through the
 * public properties. Load copies these into the controls. Done takes the mapping text from the
 * combo or the manual text box and probes the mailbox by listing folders under its root. Only if
 * that succeeds does it set changeAction and close; the caller then reads changeAction and
 * OutlookMappingText.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;

namespace CaldeBex
{
    public class EWS_Mapping : Form
    {
        /// <summary>
        /// When set, this client takes precedence in IsValidMailbox; ewsClient is used only when
        /// this one is null.
        /// </summary>
        private ExchangeService exchangeServiceEws;
        private Aspose.Email.Clients.Exchange.WebService.IEWSClient ewsClient;
        /// <summary>
        /// Stays false unless Done validated a mailbox; Load and Cancel both reset it to false.
        /// </summary>
        private bool actionChanged;
        /// <summary>
        /// On entry it holds the earlier mapping that Load tries to preselect; after Done it holds
        /// the mailbox the user chose.
        /// </summary>
        private string mappingText;
        private string pstFile;
        private List<string> mailboxes;
        public EWS_Mapping()
        {
            InitializeComponent();
        }

        public ExchangeService destination_exchange_client_ews {get {return exchangeServiceEws;} set {exchangeServiceEws = value;}}
        public Aspose.Email.Clients.Exchange.WebService.IEWSClient destination_exchange_client {get {return ewsClient;} set {ewsClient = value;}}
        public bool changeAction {get {return actionChanged;} set {actionChanged = value;}}
        public string OutlookMappingText {get {return mappingText;} set {mappingText = value;}}
        public string CurrentPSTFile {get {return pstFile;} set {pstFile = value;}}
        public List<string> MailBoxList {get {return mailboxes;} set {mailboxes = value;}}

        private void EWS_Mapping_Load(object sender, EventArgs e)
        {
            this.changeAction = false;
            this.txtPst.Text = this.CurrentPSTFile;

            // When MailBoxList is null, the designer's single empty item stays as the only choice.
            if (this.MailBoxList != null)
            {
                this.cmbMailbox.Items.Clear();
                // The leading empty item gives the combo a blank choice ahead of the real
                // mailboxes.
                this.cmbMailbox.Items.Add("");

                foreach (string mailboxName in this.MailBoxList)
                {
                    this.cmbMailbox.Items.Add((object) mailboxName);
                }
            }

            // FindStringExact returns -1 when the earlier mapping matches no item, which leaves
            // the combo with nothing selected.
            this.cmbMailbox.SelectedIndex = this.cmbMailbox.FindStringExact(this.OutlookMappingText);
        }

        // Forcefully checking if valid mailid is typed incase of ews mapping.
        private bool IsValidMailbox(string Mailboxname)
        {
            // The result stays false unless a lookup finds at least one folder. msg keeps any
            // impersonation error so it can be shown together with a later failure.
            bool isValid = false;
            string msg = "";
            
            // The EWS managed client is tried first. With neither client set, the method returns
            // false without showing anything.
            if (this.destination_exchange_client_ews != null)
            {
                try
                {
                    try
                    {
                        // A failed impersonation is only recorded; the folder lookup below still
                        // runs.
                        this.destination_exchange_client_ews.ImpersonatedUserId = new ImpersonatedUserId(ConnectingIdType.SmtpAddress, Mailboxname);
                    }
                    catch (Exception ex)
                    {
                        msg = ex.Message;
                    }
                    FolderId folderid = new FolderId(WellKnownFolderName.MsgFolderRoot, new Mailbox(Mailboxname));
                    // Int32.MaxValue as the page size asks for every folder directly under the
                    // mailbox root in one call, and any result makes the mailbox valid.
                    FindFoldersResults results = this.destination_exchange_client_ews.FindFolders(folderid, new FolderView(Int32.MaxValue));
                    if (results != null && results.Count() > 0)
                    {
                        isValid = true;
                    }
                }
                catch (Exception ex)
                {
                    isValid = false;
                    // The impersonation error, if any, and the lookup error are shown on separate
                    // lines in one message box.
                    if (!string.IsNullOrEmpty(msg))
                    {
                        msg = msg + Environment.NewLine;
                        msg = msg + ex.Message;
                    }
                    else
                    {
                        msg = msg + ex.Message;
                    }
                    MessageBox.Show(msg, "S", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else if (this.destination_exchange_client != null)
            {
                try
                {
                    Aspose.Email.Clients.Exchange.ExchangeFolderInfo rootFolderInfo = null;
                    Aspose.Email.Clients.Exchange.ExchangeFolderInfoCollection folders;
                    try
                    {
                        // An empty name means the client's own mailbox, so no impersonation is
                        // attempted and the client's MailboxInfo supplies the root.
                        if (!string.IsNullOrEmpty(Mailboxname))
                        {
                            try
                            {
                                destination_exchange_client.ImpersonateUser(
                                    Aspose.Email.Clients.Exchange.WebService.ItemChoice.ExchangeImpersonation,
                                    Mailboxname);
                            }
                            catch (Exception ex)
                            {
                                msg = ex.Message;
                            }

                            // The root folder is resolved through the mailbox's RootUri. Any
                            // exception in this block ends validation with a message and a return
                            // of false.
                            Aspose.Email.Clients.Exchange.ExchangeMailboxInfo mailboxInfo =
                                destination_exchange_client.GetMailboxInfo(Mailboxname);
                            rootFolderInfo =
                                destination_exchange_client.GetFolderInfo(mailboxInfo.RootUri);
                        }
                        else
                        {
                            Aspose.Email.Clients.Exchange.ExchangeMailboxInfo mailboxInfo =
                                destination_exchange_client.MailboxInfo;
                            rootFolderInfo =
                                destination_exchange_client.GetFolderInfo(mailboxInfo.RootUri);
                        }
                    }
                    catch
                    {
                        // The impersonation error text is appended to the message, a help page is
                        // opened, and the method returns before folders are listed.
                        MessageBox.Show("Not a Valid Email Id" + msg, "S", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        System.Diagnostics.Process.Start("https://www.vendor.example/ost-converter/how-to/check-ews-url.html");
                        return false;
                    }
                    // The mailbox counts as valid here only if its root has at least one
                    // subfolder. An empty collection falls through to return the still-false
                    // isValid.
                    folders = destination_exchange_client.ListSubFolders(rootFolderInfo);
                    if (folders != null && folders.Count() > 0)
                    {
                        return true;
                    }
                }
                catch
                {
                }
            }
            return isValid;
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            // cmbMailbox is a DropDownList, so its Text is one of the loaded items, possibly the
            // blank one.
            string selectedMailbox = cmbMailbox.Text;
            // While chkMapDiff is checked, the typed user name is used even if a mailbox is also
            // selected in the combo.
            if (this.chkMapDiff.Checked)
                OutlookMappingText = TxtUserName.Text;
            else
                OutlookMappingText = selectedMailbox;
            
            // An empty choice shows guidance and refocuses the combo. A mailbox that fails
            // validation leaves the form open with changeAction false, so the user can try again.
            if (!String.IsNullOrEmpty(OutlookMappingText))
            {
                if (IsValidMailbox(OutlookMappingText))
                {
                    changeAction = true;
                    Close();
                }
            }
            else
            {
                MessageBox.Show("In case, you are not able to find target mailbox folders in the dropdown, please manually enter target user email id and click on OK. We will directly map and create folders under target mailbox.");
                cmbMailbox.Focus();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // OutlookMappingText may still hold a value from a failed Done attempt, because Done
            // assigns it before validating.
            this.changeAction = false;
            this.Close();
        }

        private void chkMapDiff_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the manual user box and its label only while the box is checked, matching
            // their disabled start in InitializeComponent.
            if (chkMapDiff.Checked)
            {
                TxtUserName.Enabled = true;
                label2.Enabled = true;
            }
            else
            {
                TxtUserName.Enabled = false;
                label2.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so only the base disposal does any work.
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// TxtUserName, label2 and txtPst start disabled, cmbMailbox starts with one empty item,
        /// and Done and Cancel sit on panel1, docked to the bottom of the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EWS_Mapping));
            this.label2 = new System.Windows.Forms.Label();
            this.TxtUserName = new System.Windows.Forms.TextBox();
            this.chkMapDiff = new System.Windows.Forms.CheckBox();
            this.cmbMailbox = new System.Windows.Forms.ComboBox();
            this.lbldestuser = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPst = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Enabled = false;
            this.label2.Location = new System.Drawing.Point(12, 139);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Destination User:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TxtUserName
            // 
            this.TxtUserName.Enabled = false;
            this.TxtUserName.Location = new System.Drawing.Point(138, 136);
            this.TxtUserName.Name = "TxtUserName";
            this.TxtUserName.Size = new System.Drawing.Size(285, 20);
            this.TxtUserName.TabIndex = 16;
            // 
            // chkMapDiff
            // 
            this.chkMapDiff.AutoSize = true;
            this.chkMapDiff.Location = new System.Drawing.Point(12, 104);
            this.chkMapDiff.Name = "chkMapDiff";
            this.chkMapDiff.Size = new System.Drawing.Size(297, 17);
            this.chkMapDiff.TabIndex = 15;
            this.chkMapDiff.Text = "Map local PST to different user (manually enter user name below)";
            this.chkMapDiff.UseVisualStyleBackColor = true;
            this.chkMapDiff.CheckedChanged += new System.EventHandler(this.chkMapDiff_CheckedChanged);
            // 
            // cmbMailbox
            // 
            this.cmbMailbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMailbox.FormattingEnabled = true;
            this.cmbMailbox.Items.AddRange(new object[] {
            ""});
            this.cmbMailbox.Location = new System.Drawing.Point(120, 59);
            this.cmbMailbox.Name = "cmbMailbox";
            this.cmbMailbox.Size = new System.Drawing.Size(303, 21);
            this.cmbMailbox.TabIndex = 10;
            // 
            // lbldestuser
            // 
            this.lbldestuser.AutoSize = true;
            this.lbldestuser.Location = new System.Drawing.Point(13, 63);
            this.lbldestuser.Name = "lbldestuser";
            this.lbldestuser.Size = new System.Drawing.Size(101, 13);
            this.lbldestuser.TabIndex = 13;
            this.lbldestuser.Text = "Destination Mailbox";
            this.lbldestuser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "PST/OST Chosen";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPst
            // 
            this.txtPst.Enabled = false;
            this.txtPst.Location = new System.Drawing.Point(120, 23);
            this.txtPst.Name = "txtPst";
            this.txtPst.Size = new System.Drawing.Size(303, 20);
            this.txtPst.TabIndex = 9;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(245, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 30);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDone
            // 
            this.btnDone.BackColor = System.Drawing.Color.Black;
            this.btnDone.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDone.ForeColor = System.Drawing.Color.White;
            this.btnDone.Location = new System.Drawing.Point(142, 5);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(87, 31);
            this.btnDone.TabIndex = 12;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = false;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnDone);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 186);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(430, 41);
            this.panel1.TabIndex = 18;
            // 
            // EWS_Mapping
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(233)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(430, 227);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TxtUserName);
            this.Controls.Add(this.chkMapDiff);
            this.Controls.Add(this.cmbMailbox);
            this.Controls.Add(this.lbldestuser);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPst);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EWS_Mapping";
            this.Text = "Mapping";
            this.Load += new System.EventHandler(this.EWS_Mapping_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Stays null because no designer component is added to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TxtUserName;
        private System.Windows.Forms.CheckBox chkMapDiff;
        private System.Windows.Forms.ComboBox cmbMailbox;
        private System.Windows.Forms.Label lbldestuser;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPst;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.Panel panel1;
    }
}
