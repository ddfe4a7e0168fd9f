/*
 * Builds an Exchange Web Services session from an e-mail address, a password and an EWS URL, and
 * proves it by binding the mailbox's message root folder before accepting it. Only a successful
 * bind sets exservices, MailBoxList and defaultusername and closes the form. A failed check keeps
 * the form open for another try, and Cancel closes it with those properties left as they were. The
 * caller therefore tells success by a non-null exservices after the form closes. isOffice365 must
 * be set before the form is shown, because the Load handler reads it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;

namespace CaldeBex
{
    // Sign-in to Office 365 or an Exchange server through EWS: makes the ExchangeService that the exports use.
    public class EWS_Office365Login : Form
    {
        private Label lblEmail;
        private Label lblPassword;
        private Label lblServer;
        private TextBox txtEmail;
        private TextBox txtPassword;
        private TextBox txtServerUrl;
        private Button btnLogin;
        private Button btnCancel;

        public bool isOffice365 { get; set; }
        public ExchangeService exservices { get; set; }
        public List<string> MailBoxList { get; set; }
        public string defaultusername { get; set; }

        public EWS_Office365Login()
        {
            InitializeComponent();
        }

        private void EWS_Office365Login_Load(object sender, EventArgs e)
        {
            // Runs on Load, so setting isOffice365 later has no effect. The pre-filled URL is only
            // a default that the user can still edit.
            if (isOffice365)
            {
                Text = "Login to Office 365";
                txtServerUrl.Text = "https://outlook.office365.com/EWS/Exchange.asmx";
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            Uri serverUrl;
            // The checks run in this order: e-mail, password, then an absolute URL. The first one
            // that fails shows its message and returns with the form still open. These are not
            // trimmed, so text made only of spaces passes the first two checks.
            if (string.IsNullOrEmpty(txtEmail.Text))
            {
                MessageBox.Show("Please enter the e-mail address.", Text);
                return;
            }
            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                MessageBox.Show("Please enter the password.", Text);
                return;
            }
            if (!Uri.TryCreate(txtServerUrl.Text, UriKind.Absolute, out serverUrl))
            {
                MessageBox.Show("Please enter the EWS server URL, for example https://mail.example.com/EWS/Exchange.asmx.", Text);
                return;
            }
            ExchangeService service = new ExchangeService();
            service.Url = serverUrl;
            service.Credentials = new WebCredentials(txtEmail.Text, txtPassword.Text);
            try
            {
                // This bind is the credential test. Any exception, such as a wrong password, a bad
                // URL or a network error, shows its message and returns before anything is
                // published.
                Folder.Bind(service, WellKnownFolderName.MsgFolderRoot);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text);
                return;
            }
            exservices = service;
            // The mailbox list holds only the address that signed in.
            MailBoxList = new List<string> { txtEmail.Text };
            defaultusername = txtEmail.Text;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lblEmail = new Label();
            this.lblPassword = new Label();
            this.lblServer = new Label();
            this.txtEmail = new TextBox();
            this.txtPassword = new TextBox();
            this.txtServerUrl = new TextBox();
            this.btnLogin = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblEmail.Location = new System.Drawing.Point(12, 18);
            this.lblEmail.Size = new System.Drawing.Size(90, 20);
            this.lblEmail.Text = "E-mail :";
            this.lblPassword.Location = new System.Drawing.Point(12, 50);
            this.lblPassword.Size = new System.Drawing.Size(90, 20);
            this.lblPassword.Text = "Password :";
            this.lblServer.Location = new System.Drawing.Point(12, 82);
            this.lblServer.Size = new System.Drawing.Size(90, 20);
            this.lblServer.Text = "EWS URL :";
            this.txtEmail.Location = new System.Drawing.Point(108, 15);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(330, 20);
            this.txtPassword.Location = new System.Drawing.Point(108, 47);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(330, 20);
            this.txtServerUrl.Location = new System.Drawing.Point(108, 79);
            this.txtServerUrl.Name = "txtServerUrl";
            this.txtServerUrl.Size = new System.Drawing.Size(330, 20);
            this.btnLogin.Location = new System.Drawing.Point(246, 116);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(92, 28);
            this.btnLogin.Text = "Login";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            this.btnCancel.Location = new System.Drawing.Point(346, 116);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 28);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnLogin;
            this.ClientSize = new System.Drawing.Size(452, 158);
            this.Controls.AddRange(new Control[] { this.lblEmail, this.txtEmail, this.lblPassword, this.txtPassword, this.lblServer, this.txtServerUrl, this.btnLogin, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EWS_Office365Login";
            this.Text = "Login to Exchange Server";
            this.Load += new EventHandler(this.EWS_Office365Login_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
