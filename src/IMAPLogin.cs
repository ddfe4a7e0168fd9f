/*
 * Collects an IMAP account (address, password, host, port and security mode), checks it by
 * connecting on a BackgroundWorker with an Aspose ImapClient, and stores the working settings.
 * Connect_Click checks the inputs, starts the worker, then pumps UI messages until the worker sets
 * connecting_thread to true or some code path puts text in ServerError; these two fields are the
 * only signal between the threads. On success, the address, the DPAPI-protected password and the
 * host are written to the settings file, and IMAPLogin_Load reads them back to prefill the form.
 * Provider buttons in the left pane fill in the host and highlight themselves through
 * ButtonColorActive.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net.Mail;
using Aspose.Email.Clients;
using Aspose.Email.Clients.Imap;
using System.ComponentModel;
using System.Threading;
using System.Text;
using System.Security.Cryptography;

namespace CaldeBex
{
    public partial class IMAPLogin : Form
    {
        /// <summary>
        /// Replaced with a new, configured ImapClient by the worker on every Connect attempt, so it
        /// holds the client from the latest attempt.
        /// </summary>
        private ImapClient _imap_client;
        private string _usertype;
        private string _email_address;
        /// <summary>
        /// Success flag written by the worker thread and polled by Connect_Click without locking;
        /// the worker clears it at the start of each attempt.
        /// </summary>
        private bool _connecting_thread;
        /// <summary>
        /// Created fresh in IMAPLogin_Load, so a list assigned before the form loads is replaced;
        /// each successful connect adds the user name.
        /// </summary>
        private List<string> _MailBoxList;
        /// <summary>
        /// Must be set before the form loads; when non-empty it replaces the window title.
        /// </summary>
        private string _box_title;

        /// <summary>
        /// A new worker is built for each Connect click, and only DoWork is wired, so completion is
        /// found by polling fields rather than through RunWorkerCompleted.
        /// </summary>
        private BackgroundWorker BackGroundImapConnection;
        private ImapFolderInfoCollection folders;

        /// <summary>
        /// Error text from the worker or from Cancel; any non-empty value ends the wait loop in
        /// Connect_Click, and it is cleared before each attempt.
        /// </summary>
        private string ServerError = "";
        /// <summary>
        /// Seeded in the constructor; the worker overwrites it with the inbox name in the server's
        /// own casing when ListFolders returns one.
        /// </summary>
        private string InboxFolderName = "";
        /// <summary>
        /// The highlight colour for the selected left-pane button; InActiveColor below is used for
        /// all the others.
        /// </summary>
        private Color ActiveColor = Color.FromArgb(0,112,186);
        private Color InActiveColor = Color.FromArgb(202, 206, 219);
        private string IMAP_setting_file = StringManager.Convert(__StringIndexes.IMAP_Settings_File);
        #region "Accessiors *******************************************************************"
        public ImapClient imap_client
        {
            get
            {
                return _imap_client;
            }
            set
            {
                _imap_client = value;
            }
        }
        public string usertype
        {
            get
            {
                return _usertype;
            }
            set
            {
                _usertype = value;
            }
        }
        public string email_address
        {
            get
            {
                return _email_address;
            }
            set
            {
                _email_address = value;
            }
        }
        public bool connecting_thread
        {
            get
            {
                return _connecting_thread;
            }
            set
            {
                _connecting_thread = value;
            }
        }
        public List<string> MailBoxList
        {
            get
            {
                return _MailBoxList;
            }
            set
            {
                _MailBoxList = value;
            }
        }
        public string box_title
        {
            get
            {
                return _box_title;
            }
            set
            {
                _box_title = value;
            }
        }

        #endregion
        #region "Constructors *********************************************************************"
        /// <summary>
        /// Assigns the same values as the field initializers, except InboxFolderName, whose default
        /// is set here, before the designer code creates the controls.
        /// </summary>
        public IMAPLogin()
        {
            ServerError = "";
            InboxFolderName = StringManager.Convert(__StringIndexes.ServerLogo);
            ActiveColor = Color.FromArgb(0, 112, 186);
            InActiveColor = Color.FromArgb(202, 206, 219);
            IMAP_setting_file = StringManager.Convert(__StringIndexes.IMAP_Settings_File);
            InitializeComponent();
        }
        #endregion
        #region "Event Handlers functions"
        private void IMAPLogin_Load(object sender, EventArgs e)
        {
            MailBoxList = new List<string>();
            // Index 0 is the first security entry added by the designer, so SSL is the starting
            // choice.
            SetImapserver_TextBox.SelectedIndex = 0;
            if (!String.IsNullOrEmpty(box_title))
            {
                this.Text = box_title;
            }
            // Default highlight and host are set before the file is read, so they remain if the
            // file is missing or has no host line.
            ButtonColorActive(btnYahooMail); 
            SetServers.Text = "yahoo.com";
            // Any read, base64 or decryption error is swallowed, keeping whatever fields were
            // already filled from earlier lines.
            try
            {
                if (File.Exists(IMAP_setting_file))
                {
                    foreach (string line in File.ReadAllLines(IMAP_setting_file))
                    {
                        if (!String.IsNullOrEmpty(line))
                        {
                            // A line is detected by containing one marker string but stripped of a
                            // different prefix string, and a line that matches several markers is
                            // applied to each matching field.
                            if (line.Contains(StringManager.Convert(__StringIndexes.EmailBox)))
                            {
                                UserID_TextBox.Text = line.Replace(StringManager.Convert(__StringIndexes.Email_Address_Logs), "").Trim();
                            }
                            if (line.Contains(StringManager.Convert(__StringIndexes.Password)))
                            {
                                // The stored value is base64 of DPAPI ciphertext bound to the
                                // current Windows user, so a file written under another account
                                // throws here and the catch ends the read.
                                Pwd_TextBox.Text = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(line.Replace(StringManager.Convert(__StringIndexes.Pwd), "").Trim()), null, DataProtectionScope.CurrentUser));
                            }
                            if (line.Contains(StringManager.Convert(__StringIndexes.HostBox)))
                            {
                                SetServers.Text = line.Replace(StringManager.Convert(__StringIndexes.Host), "").Trim();
                                // The host is compared exactly, in order, with preset hosts 0 to 7
                                // to pick the highlighted button; any other host, including the
                                // custom entry, falls back to the first button, and lblServerName
                                // is left unchanged.
                                if (SetServers.Text == StringManager.Convert(__StringIndexes.MailServer0))
                                {
                                    ButtonColorActive(btnYahooMail);
                                }
                                else if (SetServers.Text == StringManager.Convert(__StringIndexes.MailServer1))
                                {
                                    ButtonColorActive(btnGMXMail);
                                }
                                else if (SetServers.Text == StringManager.Convert(__StringIndexes.MailServer2))
                                {
                                    ButtonColorActive(btnOffice365);
                                }
                                else if (SetServers.Text == StringManager.Convert(__StringIndexes.MailServer3))
                                {
                                    ButtonColorActive(btnLiveMail);
                                }
                                else if (SetServers.Text == StringManager.Convert(__StringIndexes.MailServer4))
                                {
                                    ButtonColorActive(btnExchangeMail);
                                }
                                else if (SetServers.Text == StringManager.Convert(__StringIndexes.MailServer5))
                                {
                                    ButtonColorActive(btnGmail);
                                }
                                else if (SetServers.Text == StringManager.Convert(__StringIndexes.MailServer6))
                                {
                                    ButtonColorActive(btnOutlookMail);
                                }
                                else if (SetServers.Text == StringManager.Convert(__StringIndexes.MailServer7))
                                {
                                    ButtonColorActive(btnAOLMail);
                                }
                                else
                                {
                                    ButtonColorActive(btnYahooMail);
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// The checks run in order, and each failure shows a message and returns before any
        /// connection work starts.
        /// </summary>
        private void Connect_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(SetServers.Text))
            {
                MessageBox.Show(StringManager.Convert(__StringIndexes.Provide_server_address));
                UserID_TextBox.Focus();
                return;
            }
            if (string.IsNullOrEmpty(UserID_TextBox.Text))
            {
                MessageBox.Show(StringManager.Convert(__StringIndexes.Provide_Username));
                UserID_TextBox.Focus();
                return;
            }
            if (string.IsNullOrEmpty(Pwd_TextBox.Text))
            {
                MessageBox.Show(StringManager.Convert(__StringIndexes.Provide_Password));
                Pwd_TextBox.Focus();
                return;
            }
            if (IsValidMail(UserID_TextBox.Text) == false)
            {
                MessageBox.Show(StringManager.Convert(__StringIndexes.InValid_EmailAddress));
                UserID_TextBox.Focus();
                return;
            }
            if (string.IsNullOrEmpty(SetImapserver_TextBox.Text))
            {
                MessageBox.Show(StringManager.Convert(__StringIndexes.Set_Security));
                SetImapserver_TextBox.Focus();
                return;
            }
            // Only emptiness is checked here; a non-numeric port such as "abc" fails later in
            // int.Parse in the worker and comes back as ServerError.
            if (string.IsNullOrEmpty(SetPORT.Text))
            {
                MessageBox.Show(StringManager.Convert(__StringIndexes.Set_Port));
                SetImapserver_TextBox.Focus();
                return;
            }

            email_address = UserID_TextBox.Text;
            ServerError = "";

            BackGroundImapConnection = new BackgroundWorker();
            BackGroundImapConnection.WorkerReportsProgress = true;
            BackGroundImapConnection.WorkerSupportsCancellation = true;
            BackGroundImapConnection.DoWork += new DoWorkEventHandler(backgroundWorker_ConnectNow);

            // The worker was just created, so IsBusy is false and this always starts it.
            if (BackGroundImapConnection.IsBusy != true)
            {
                BackGroundImapConnection.RunWorkerAsync();
            }

            // DoEvents every 100 ms keeps the form responsive and lets the worker's Invoke calls
            // run on this UI thread, which they need; a Cancel click handled during DoEvents sets
            // ServerError and ends the loop.
            while (!(connecting_thread))
            {

                Application.DoEvents();
                Thread.Sleep(100);

                if (!string.IsNullOrEmpty(ServerError))
                { break; }
            }

            // On failure the form stays open, showing the error in the status label, so the user
            // can edit the fields and retry.
            if (connecting_thread == true)
            {
                try
                {
                    // Three prefixed lines are written: address, protected password and host;
                    // security mode and port are not saved, so a reload returns them to their
                    // defaults. Write errors are ignored and the connection still counts as
                    // successful.
                    string data = "";
                    data = data + StringManager.Convert(__StringIndexes.Email_Address_Logs) + UserID_TextBox.Text + Environment.NewLine;
                    data = data + StringManager.Convert(__StringIndexes.Pwd) + Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(Pwd_TextBox.Text), null, DataProtectionScope.CurrentUser)) + Environment.NewLine;
                    data = data + StringManager.Convert(__StringIndexes.Host) + SetServers.Text + Environment.NewLine;
                    File.WriteAllText(IMAP_setting_file, data);
                }
                catch { }
                MailBoxList.Add(UserID_TextBox.Text);
                this.Close();
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread; controls are read and the status label is updated through
        /// Connect.Invoke whenever InvokeRequired reports a different thread.
        /// </summary>
        private void backgroundWorker_ConnectNow(object sender, DoWorkEventArgs e)
        {
            connecting_thread = false;
            // Overwritten by the combo box text in both branches below, before it is used.
            string Port_Security = "SSL";
            try
            {
                // WinForms controls must be read on the thread that created them, so the client is
                // configured inside Invoke; both branches do the same work.
                if (Connect.InvokeRequired)
                { Connect.Invoke(new MethodInvoker(delegate
                {
                    Port_Security = SetImapserver_TextBox.Text;
                    imap_client = new ImapClient();
                    imap_client.Host = SetServers.Text;
                    imap_client.Username = UserID_TextBox.Text;
                    imap_client.Password = Pwd_TextBox.Text;
                    // int.Parse throws on non-numeric or out-of-range text; Control.Invoke
                    // rethrows the exception on this thread, and the outer catch handles it.
                    imap_client.Port = int.Parse(SetPORT.Text);
                })
                        ); }
                else
                {
                    Port_Security = SetImapserver_TextBox.Text;
                    imap_client = new ImapClient();
                    imap_client.Host = SetServers.Text;
                    imap_client.Username = UserID_TextBox.Text;
                    imap_client.Password = Pwd_TextBox.Text;
                    imap_client.Port = int.Parse(SetPORT.Text);
                }

                // Maps the combo text to client options: SSL and unknown text map to Auto, NONE to
                // None, STARTTLS to SSLExplicit, and both TLS entries to SSLImplicit.
                if (Port_Security == StringManager.Convert(__StringIndexes.SSL))
                {
                    imap_client.SecurityOptions = SecurityOptions.Auto;
                }
                else if (Port_Security == StringManager.Convert(__StringIndexes.NONE))
                {
                    imap_client.SecurityOptions = SecurityOptions.None;
                }
                else if (Port_Security == StringManager.Convert(__StringIndexes.STARTTLS))
                {
                    imap_client.SecurityOptions = SecurityOptions.SSLExplicit;
                }
                else if (Port_Security == StringManager.Convert(__StringIndexes.TLS1_3))
                {
                    imap_client.SecurityOptions = SecurityOptions.SSLImplicit;
                }
                else if (Port_Security == StringManager.Convert(__StringIndexes.TLS1_2))
                {
                    imap_client.SecurityOptions = SecurityOptions.SSLImplicit;
                }
                else
                {
                    imap_client.SecurityOptions = SecurityOptions.Auto;
                }

                try
                {
                    if (Connect.InvokeRequired)
                    {
                        Connect.Invoke(new MethodInvoker(delegate
                        {
                            lblRunningStatusText.Text = StringManager.Convert(__StringIndexes.Connectiong);
                        }));
                    }
                    else
                    {
                        lblRunningStatusText.Text = StringManager.Convert(__StringIndexes.Connectiong);
                    }
                    // ListFolders is the first network call here, so connection and login failures
                    // surface here and go to the inner catch.
                    folders = imap_client.ListFolders();
                    if (folders.Count > 0)
                    {
                        foreach (ImapFolderInfo folder in folders)
                        {
                            // Folder names are lowercased before the comparison, and the last
                            // match wins while keeping the server's casing.
                            if (folder.Name.ToLower() == StringManager.Convert(__StringIndexes.Inbox))
                            {
                                InboxFolderName = folder.Name;
                            }
                        }
                    }
                    if (Connect.InvokeRequired)
                    {
                        Connect.Invoke(new MethodInvoker(delegate
                        {
                            lblRunningStatusText.Text = StringManager.Convert(__StringIndexes.Connected);
                        }));
                    }
                    else
                    {
                        lblRunningStatusText.Text = StringManager.Convert(__StringIndexes.Connected);
                    }
                    // Set only after the status label update, so Connect_Click sees success only
                    // once the worker has finished.
                    connecting_thread = true;
                }
                catch (Exception ex)
                {
                    // ServerError is assigned on the UI thread through Invoke, so the polling loop
                    // sees it on its next pass.
                    if (Connect.InvokeRequired)
                    { Connect.Invoke(new MethodInvoker(delegate
                    {
                        ServerError = ex.Message;
                        lblRunningStatusText.Text = StringManager.Convert(__StringIndexes.Error)+ ex.Message;
                    })); }
                    else
                    {
                            ServerError = ex.Message;
                        lblRunningStatusText.Text = StringManager.Convert(__StringIndexes.Error) + ex.Message;
                    }
                    connecting_thread = false;

                }
            }
            catch (Exception ex)
            {
                // Handles failures in client setup, such as a bad port, that happen before the
                // inner try block is reached.
                if (Connect.InvokeRequired)
                { Connect.Invoke(new MethodInvoker(delegate
                {
                    ServerError = ex.Message;
                    lblRunningStatusText.Text = StringManager.Convert(__StringIndexes.Error) + ex.Message;
                })); }
                else
                {
                    ServerError = ex.Message;
                    lblRunningStatusText.Text = StringManager.Convert(__StringIndexes.Error) + ex.Message;
                }
                connecting_thread = false;

            }
        }
        private void Cancel_Click(object sender, EventArgs e)
        {
            // Setting ServerError before Close lets a Connect_Click wait loop that is still
            // running exit.
            ServerError = StringManager.Convert(__StringIndexes.Cancelled);
            this.Close();
        }

        #endregion
        #region "Custom functions"
        private bool IsValidMail(string address)
        {
            try
            {
                MailAddress m = new MailAddress(address);
                return (m.Address == address);
            }
            catch
            { return false; }
        }
        /// <summary>
        /// Walks every control in the left pane: the given control gets the active colours and
        /// white text, and every other control gets the inactive colours, black text and no
        /// background image; a control from outside the pane leaves all of them inactive.
        /// </summary>
        private void ButtonColorActive(Control ctrl)
        {
            foreach (Control cc in SplitLeftPane.Panel1.Controls)
            {
                if (cc == ctrl)
                {
                    cc.BackColor = ActiveColor;
                    cc.ForeColor = Color.White;
                }
                else
                {
                    cc.BackColor = InActiveColor;
                    cc.ForeColor = Color.Black;
                    try { cc.BackgroundImage = null; } catch { }
                }
            }
        }
        /// <summary>
        /// Same pattern as the preset handlers below: highlight the button, put its MailServer
        /// string in the host box and its matching Imagecmp string in the header label, then
        /// Refresh to repaint the label right away.
        /// </summary>
        private void pnlCustom_Click(object sender, EventArgs e)
        {
            ButtonColorActive(pnlCustom);
            SetServers.Text = StringManager.Convert(__StringIndexes.MailServer8);
            lblServerName.Text = StringManager.Convert(__StringIndexes.Imagecmp8);
            lblServerName.Refresh();
        }

        /// <summary>
        /// Pair 0, which is also the default state set in IMAPLogin_Load.
        /// </summary>
        private void btnYahooMail_Click(object sender, EventArgs e)
        {
            ButtonColorActive(btnYahooMail);
            SetServers.Text = StringManager.Convert(__StringIndexes.MailServer0);
            lblServerName.Text = StringManager.Convert(__StringIndexes.Imagecmp0);
            lblServerName.Refresh();
        }

        private void btnGMXMail_Click(object sender, EventArgs e)
        {
            ButtonColorActive(btnGMXMail);
            SetServers.Text = StringManager.Convert(__StringIndexes.MailServer1);
            lblServerName.Text = StringManager.Convert(__StringIndexes.Imagecmp1);
            lblServerName.Refresh();
        }

        private void btnOffice365_Click(object sender, EventArgs e)
        {
            ButtonColorActive(btnOffice365);
            SetServers.Text = StringManager.Convert(__StringIndexes.MailServer2);
            lblServerName.Text = StringManager.Convert(__StringIndexes.Imagecmp2);
            lblServerName.Refresh();
        }

        private void btnLiveMail_Click(object sender, EventArgs e)
        {
            ButtonColorActive(btnLiveMail);
            SetServers.Text = StringManager.Convert(__StringIndexes.MailServer3);
            lblServerName.Text = StringManager.Convert(__StringIndexes.Imagecmp3);
            lblServerName.Refresh();
        }

        private void btnExchangeMail_Click(object sender, EventArgs e)
        {
            ButtonColorActive(btnExchangeMail);
            SetServers.Text = StringManager.Convert(__StringIndexes.MailServer4);
            lblServerName.Text = StringManager.Convert(__StringIndexes.Imagecmp4);
            lblServerName.Refresh();
        }

        /// <summary>
        /// Named unlike the other handlers, but the designer wires it to btnGmail's Click.
        /// </summary>
        private void Gmail_Click(object sender, EventArgs e)
        {
            ButtonColorActive(btnGmail);
            SetServers.Text = StringManager.Convert(__StringIndexes.MailServer5);
            lblServerName.Text = StringManager.Convert(__StringIndexes.Imagecmp5);
            lblServerName.Refresh();
        }

        private void btnOutlookMail_Click(object sender, EventArgs e)
        {
            ButtonColorActive(btnOutlookMail);
            SetServers.Text = StringManager.Convert(__StringIndexes.MailServer6);
            lblServerName.Text = StringManager.Convert(__StringIndexes.Imagecmp6);
            lblServerName.Refresh();
        }

        private void btnAOLMail_Click(object sender, EventArgs e)
        {
            ButtonColorActive(btnAOLMail);
            SetServers.Text = StringManager.Convert(__StringIndexes.MailServer7);
            lblServerName.Text = StringManager.Convert(__StringIndexes.Imagecmp7);
            lblServerName.Refresh();
        }
        #endregion
    }
}
