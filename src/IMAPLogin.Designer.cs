namespace CaldeBex
{
    partial class IMAPLogin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IMAPLogin));
            this.lblPort = new System.Windows.Forms.Label();
            this.SetPORT = new System.Windows.Forms.TextBox();
            this.lblSecurity = new System.Windows.Forms.Label();
            this.SetImapserver_TextBox = new System.Windows.Forms.ComboBox();
            this.SetServers = new System.Windows.Forms.TextBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.Pwd_TextBox = new System.Windows.Forms.TextBox();
            this.UserID_TextBox = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.Cancel = new System.Windows.Forms.Button();
            this.Connect = new System.Windows.Forms.Button();
            this.pnlLine1 = new System.Windows.Forms.Panel();
            this.lblRunningStatusText = new System.Windows.Forms.Label();
            this.lblNote1 = new System.Windows.Forms.Label();
            this.lblNote2 = new System.Windows.Forms.Label();
            this.pnlLine2 = new System.Windows.Forms.Panel();
            this.SplitLeftPane = new System.Windows.Forms.SplitContainer();
            this.pnlCustom = new System.Windows.Forms.Button();
            this.btnAOLMail = new System.Windows.Forms.Button();
            this.btnOutlookMail = new System.Windows.Forms.Button();
            this.btnGmail = new System.Windows.Forms.Button();
            this.btnExchangeMail = new System.Windows.Forms.Button();
            this.btnLiveMail = new System.Windows.Forms.Button();
            this.btnOffice365 = new System.Windows.Forms.Button();
            this.btnGMXMail = new System.Windows.Forms.Button();
            this.btnYahooMail = new System.Windows.Forms.Button();
            this.pnlServerName = new System.Windows.Forms.Panel();
            this.lblServerName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.SplitLeftPane)).BeginInit();
            this.SplitLeftPane.Panel1.SuspendLayout();
            this.SplitLeftPane.Panel2.SuspendLayout();
            this.SplitLeftPane.SuspendLayout();
            this.pnlServerName.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(22, 208);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(35, 13);
            this.lblPort.TabIndex = 14;
            this.lblPort.Text = StringManager.Convert(__StringIndexes.Port_Label);
            // 
            // SetPORT
            // 
            this.SetPORT.Location = new System.Drawing.Point(109, 205);
            this.SetPORT.Name = "SetPORT";
            this.SetPORT.Size = new System.Drawing.Size(244, 20);
            this.SetPORT.TabIndex = 13;
            this.SetPORT.Text = StringManager.Convert(__StringIndexes.Default_Port);
            // 
            // lblSecurity
            // 
            this.lblSecurity.AutoSize = true;
            this.lblSecurity.Location = new System.Drawing.Point(22, 243);
            this.lblSecurity.Name = "lblSecurity";
            this.lblSecurity.Size = new System.Drawing.Size(85, 13);
            this.lblSecurity.TabIndex = 12;
            this.lblSecurity.Text = StringManager.Convert(__StringIndexes.Security_Label);
            // 
            // SetImapserver_TextBox
            // 
            this.SetImapserver_TextBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SetImapserver_TextBox.FormattingEnabled = true;
            this.SetImapserver_TextBox.Items.AddRange(new object[] {
            StringManager.Convert(__StringIndexes.SSL),
            StringManager.Convert(__StringIndexes.NONE),
            StringManager.Convert(__StringIndexes.STARTTLS),
            StringManager.Convert(__StringIndexes.TLS1_3),
            StringManager.Convert(__StringIndexes.TLS1_2)});
            this.SetImapserver_TextBox.Location = new System.Drawing.Point(109, 240);
            this.SetImapserver_TextBox.Name = "SetImapserver_TextBox";
            this.SetImapserver_TextBox.Size = new System.Drawing.Size(244, 21);
            this.SetImapserver_TextBox.TabIndex = 11;
            // 
            // SetServers
            // 
            this.SetServers.Location = new System.Drawing.Point(109, 164);
            this.SetServers.Name = "SetServers";
            this.SetServers.Size = new System.Drawing.Size(244, 20);
            this.SetServers.TabIndex = 10;
            this.SetServers.Text = StringManager.Convert(__StringIndexes.MailServer0);
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(22, 167);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(70, 13);
            this.lblServer.TabIndex = 9;
            this.lblServer.Text = StringManager.Convert(__StringIndexes.Server_Label);
            // 
            // Pwd_TextBox
            // 
            this.Pwd_TextBox.Location = new System.Drawing.Point(109, 105);
            this.Pwd_TextBox.Name = "Pwd_TextBox";
            this.Pwd_TextBox.Size = new System.Drawing.Size(244, 20);
            this.Pwd_TextBox.TabIndex = 5;
            this.Pwd_TextBox.UseSystemPasswordChar = true;
            // 
            // UserID_TextBox
            // 
            this.UserID_TextBox.Location = new System.Drawing.Point(109, 70);
            this.UserID_TextBox.Name = "UserID_TextBox";
            this.UserID_TextBox.Size = new System.Drawing.Size(244, 20);
            this.UserID_TextBox.TabIndex = 4;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(22, 108);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(62, 13);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = StringManager.Convert(__StringIndexes.Password_Label);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(22, 73);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(79, 13);
            this.lblEmail.TabIndex = 2;
            this.lblEmail.Text = StringManager.Convert(__StringIndexes.Email_Label);
            // 
            // Cancel
            // 
            this.Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cancel.Font = new System.Drawing.Font(StringManager.Convert(__StringIndexes.Font_Regular), 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cancel.Location = new System.Drawing.Point(273, 306);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(76, 30);
            this.Cancel.TabIndex = 1;
            this.Cancel.Text = StringManager.Convert(__StringIndexes.Cancelled);
            this.Cancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Connect
            // 
            this.Connect.BackColor = System.Drawing.Color.CornflowerBlue;
            this.Connect.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Connect.Font = new System.Drawing.Font(StringManager.Convert(__StringIndexes.Font_Regular), 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Connect.ForeColor = System.Drawing.Color.White;
            this.Connect.Location = new System.Drawing.Point(161, 306);
            this.Connect.Name = "Connect";
            this.Connect.Size = new System.Drawing.Size(106, 31);
            this.Connect.TabIndex = 0;
            this.Connect.Text = StringManager.Convert(__StringIndexes.Connect_Label);
            this.Connect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Connect.UseVisualStyleBackColor = false;
            this.Connect.Click += new System.EventHandler(this.Connect_Click);
            // 
            // pnlLine1
            // 
            this.pnlLine1.BackColor = System.Drawing.Color.CornflowerBlue;
            this.pnlLine1.Location = new System.Drawing.Point(13, 137);
            this.pnlLine1.Name = "pnlLine1";
            this.pnlLine1.Size = new System.Drawing.Size(340, 1);
            this.pnlLine1.TabIndex = 15;
            // 
            // lblRunningStatusText
            // 
            this.lblRunningStatusText.AutoSize = true;
            this.lblRunningStatusText.Location = new System.Drawing.Point(19, 288);
            this.lblRunningStatusText.Name = "lblRunningStatusText";
            this.lblRunningStatusText.Size = new System.Drawing.Size(52, 13);
            this.lblRunningStatusText.TabIndex = 16;
            this.lblRunningStatusText.Text = StringManager.Convert(__StringIndexes.Status_Label);
            // 
            // lblNote1
            // 
            this.lblNote1.AutoSize = true;
            this.lblNote1.ForeColor = System.Drawing.Color.Crimson;
            this.lblNote1.Location = new System.Drawing.Point(19, 342);
            this.lblNote1.Name = "lblNote1";
            this.lblNote1.Size = new System.Drawing.Size(101, 13);
            this.lblNote1.TabIndex = 17;
            this.lblNote1.Text = StringManager.Convert(__StringIndexes.Note_Label1);
            // 
            // lblNote2
            // 
            this.lblNote2.AutoSize = true;
            this.lblNote2.ForeColor = System.Drawing.Color.Crimson;
            this.lblNote2.Location = new System.Drawing.Point(19, 361);
            this.lblNote2.Name = "lblNote2";
            this.lblNote2.Size = new System.Drawing.Size(352, 13);
            this.lblNote2.TabIndex = 18;
            this.lblNote2.Text = StringManager.Convert(__StringIndexes.Note_Label2);
            // 
            // pnlLine2
            // 
            this.pnlLine2.BackColor = System.Drawing.Color.CornflowerBlue;
            this.pnlLine2.Location = new System.Drawing.Point(8, 284);
            this.pnlLine2.Name = "pnlLine2";
            this.pnlLine2.Size = new System.Drawing.Size(345, 1);
            this.pnlLine2.TabIndex = 19;
            // 
            // SplitLeftPane
            // 
            this.SplitLeftPane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SplitLeftPane.Location = new System.Drawing.Point(7, 7);
            this.SplitLeftPane.Margin = new System.Windows.Forms.Padding(10);
            this.SplitLeftPane.Name = "SplitLeftPane";
            // 
            // SplitLeftPane.Panel1
            // 
            this.SplitLeftPane.Panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.SplitLeftPane.Panel1.Controls.Add(this.pnlCustom);
            this.SplitLeftPane.Panel1.Controls.Add(this.btnAOLMail);
            this.SplitLeftPane.Panel1.Controls.Add(this.btnOutlookMail);
            this.SplitLeftPane.Panel1.Controls.Add(this.btnGmail);
            this.SplitLeftPane.Panel1.Controls.Add(this.btnExchangeMail);
            this.SplitLeftPane.Panel1.Controls.Add(this.btnLiveMail);
            this.SplitLeftPane.Panel1.Controls.Add(this.btnOffice365);
            this.SplitLeftPane.Panel1.Controls.Add(this.btnGMXMail);
            this.SplitLeftPane.Panel1.Controls.Add(this.btnYahooMail);
            // 
            // SplitLeftPane.Panel2
            // 
            this.SplitLeftPane.Panel2.Controls.Add(this.pnlServerName);
            this.SplitLeftPane.Panel2.Controls.Add(this.SetPORT);
            this.SplitLeftPane.Panel2.Controls.Add(this.SetImapserver_TextBox);
            this.SplitLeftPane.Panel2.Controls.Add(this.pnlLine2);
            this.SplitLeftPane.Panel2.Controls.Add(this.UserID_TextBox);
            this.SplitLeftPane.Panel2.Controls.Add(this.lblNote2);
            this.SplitLeftPane.Panel2.Controls.Add(this.Pwd_TextBox);
            this.SplitLeftPane.Panel2.Controls.Add(this.lblNote1);
            this.SplitLeftPane.Panel2.Controls.Add(this.lblPassword);
            this.SplitLeftPane.Panel2.Controls.Add(this.lblRunningStatusText);
            this.SplitLeftPane.Panel2.Controls.Add(this.lblServer);
            this.SplitLeftPane.Panel2.Controls.Add(this.pnlLine1);
            this.SplitLeftPane.Panel2.Controls.Add(this.lblEmail);
            this.SplitLeftPane.Panel2.Controls.Add(this.lblPort);
            this.SplitLeftPane.Panel2.Controls.Add(this.Cancel);
            this.SplitLeftPane.Panel2.Controls.Add(this.Connect);
            this.SplitLeftPane.Panel2.Controls.Add(this.SetServers);
            this.SplitLeftPane.Panel2.Controls.Add(this.lblSecurity);
            this.SplitLeftPane.Size = new System.Drawing.Size(578, 414);
            this.SplitLeftPane.SplitterDistance = 201;
            this.SplitLeftPane.TabIndex = 20;
            // 
            // pnlCustom
            // 
            this.pnlCustom.BackColor = System.Drawing.Color.LightSeaGreen;
            this.pnlCustom.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCustom.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlCustom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pnlCustom.Font = new System.Drawing.Font(StringManager.Convert(__StringIndexes.Font_Buttons), 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlCustom.ForeColor = System.Drawing.Color.White;
            this.pnlCustom.Location = new System.Drawing.Point(0, 313);
            this.pnlCustom.Name = "pnlCustom";
            this.pnlCustom.Size = new System.Drawing.Size(199, 43);
            this.pnlCustom.TabIndex = 25;
            this.pnlCustom.Text = StringManager.Convert(__StringIndexes.Server_Button8);
            this.pnlCustom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pnlCustom.UseVisualStyleBackColor = false;
            this.pnlCustom.Click += new System.EventHandler(this.pnlCustom_Click);
            // 
            // btnAOLMail
            // 
            this.btnAOLMail.BackColor = System.Drawing.Color.LightSeaGreen;
            this.btnAOLMail.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAOLMail.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnAOLMail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAOLMail.Font = new System.Drawing.Font(StringManager.Convert(__StringIndexes.Font_Buttons), 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAOLMail.ForeColor = System.Drawing.Color.White;
            this.btnAOLMail.Location = new System.Drawing.Point(0, 273);
            this.btnAOLMail.Name = "btnAOLMail";
            this.btnAOLMail.Size = new System.Drawing.Size(199, 40);
            this.btnAOLMail.TabIndex = 28;
            this.btnAOLMail.Text = StringManager.Convert(__StringIndexes.Server_Button7);
            this.btnAOLMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAOLMail.UseVisualStyleBackColor = false;
            this.btnAOLMail.Click += new System.EventHandler(this.btnAOLMail_Click);
            // 
            // btnOutlookMail
            // 
            this.btnOutlookMail.BackColor = System.Drawing.Color.LightSeaGreen;
            this.btnOutlookMail.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnOutlookMail.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnOutlookMail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOutlookMail.Font = new System.Drawing.Font(StringManager.Convert(__StringIndexes.Font_Buttons), 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOutlookMail.ForeColor = System.Drawing.Color.White;
            this.btnOutlookMail.Location = new System.Drawing.Point(0, 232);
            this.btnOutlookMail.Name = "btnOutlookMail";
            this.btnOutlookMail.Size = new System.Drawing.Size(199, 41);
            this.btnOutlookMail.TabIndex = 27;
            this.btnOutlookMail.Text = StringManager.Convert(__StringIndexes.Server_Button6);
            this.btnOutlookMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOutlookMail.UseVisualStyleBackColor = false;
            this.btnOutlookMail.Click += new System.EventHandler(this.btnOutlookMail_Click);
            // 
            // btnGmail
            // 
            this.btnGmail.BackColor = System.Drawing.Color.LightSeaGreen;
            this.btnGmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnGmail.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnGmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGmail.Font = new System.Drawing.Font(StringManager.Convert(__StringIndexes.Font_Buttons), 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGmail.ForeColor = System.Drawing.Color.White;
            this.btnGmail.Location = new System.Drawing.Point(0, 192);
            this.btnGmail.Name = "btnGmail";
            this.btnGmail.Size = new System.Drawing.Size(199, 40);
            this.btnGmail.TabIndex = 26;
            this.btnGmail.Text = StringManager.Convert(__StringIndexes.Server_Button5);
            this.btnGmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGmail.UseVisualStyleBackColor = false;
            this.btnGmail.Click += new System.EventHandler(this.Gmail_Click);
            // 
            // btnExchangeMail
            // 
            this.btnExchangeMail.BackColor = System.Drawing.Color.LightSeaGreen;
            this.btnExchangeMail.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnExchangeMail.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnExchangeMail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExchangeMail.Font = new System.Drawing.Font(StringManager.Convert(__StringIndexes.Font_Buttons), 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExchangeMail.ForeColor = System.Drawing.Color.White;
            this.btnExchangeMail.Location = new System.Drawing.Point(0, 156);
            this.btnExchangeMail.Name = "btnExchangeMail";
            this.btnExchangeMail.Size = new System.Drawing.Size(199, 36);
            this.btnExchangeMail.TabIndex = 24;
            this.btnExchangeMail.Text = StringManager.Convert(__StringIndexes.Server_Button4);
            this.btnExchangeMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExchangeMail.UseVisualStyleBackColor = false;
            this.btnExchangeMail.Click += new System.EventHandler(this.btnExchangeMail_Click);
            // 
            // btnLiveMail
            // 
            this.btnLiveMail.BackColor = System.Drawing.Color.LightSeaGreen;
            this.btnLiveMail.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnLiveMail.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnLiveMail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLiveMail.Font = new System.Drawing.Font(StringManager.Convert(__StringIndexes.Font_Buttons), 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLiveMail.ForeColor = System.Drawing.Color.White;
            this.btnLiveMail.Location = new System.Drawing.Point(0, 116);
            this.btnLiveMail.Name = "btnLiveMail";
            this.btnLiveMail.Size = new System.Drawing.Size(199, 40);
            this.btnLiveMail.TabIndex = 23;
            this.btnLiveMail.Text = StringManager.Convert(__StringIndexes.Server_Button3);
            this.btnLiveMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLiveMail.UseVisualStyleBackColor = false;
            this.btnLiveMail.Click += new System.EventHandler(this.btnLiveMail_Click);
            // 
            // btnOffice365
            // 
            this.btnOffice365.BackColor = System.Drawing.Color.LightSeaGreen;
            this.btnOffice365.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnOffice365.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnOffice365.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOffice365.Font = new System.Drawing.Font(StringManager.Convert(__StringIndexes.Font_Buttons), 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOffice365.ForeColor = System.Drawing.Color.White;
            this.btnOffice365.Location = new System.Drawing.Point(0, 75);
            this.btnOffice365.Name = "btnOffice365";
            this.btnOffice365.Size = new System.Drawing.Size(199, 41);
            this.btnOffice365.TabIndex = 22;
            this.btnOffice365.Text = StringManager.Convert(__StringIndexes.Server_Button2);
            this.btnOffice365.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOffice365.UseVisualStyleBackColor = false;
            this.btnOffice365.Click += new System.EventHandler(this.btnOffice365_Click);
            // 
            // btnGMXMail
            // 
            this.btnGMXMail.BackColor = System.Drawing.Color.LightSeaGreen;
            this.btnGMXMail.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnGMXMail.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnGMXMail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGMXMail.Font = new System.Drawing.Font(StringManager.Convert(__StringIndexes.Font_Buttons), 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGMXMail.ForeColor = System.Drawing.Color.White;
            this.btnGMXMail.Location = new System.Drawing.Point(0, 35);
            this.btnGMXMail.Name = "btnGMXMail";
            this.btnGMXMail.Size = new System.Drawing.Size(199, 40);
            this.btnGMXMail.TabIndex = 21;
            this.btnGMXMail.Text = StringManager.Convert(__StringIndexes.Server_Button1);
            this.btnGMXMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGMXMail.UseVisualStyleBackColor = false;
            this.btnGMXMail.Click += new System.EventHandler(this.btnGMXMail_Click);
            // 
            // btnYahooMail
            // 
            this.btnYahooMail.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.btnYahooMail.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnYahooMail.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnYahooMail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnYahooMail.Font = new System.Drawing.Font(StringManager.Convert(__StringIndexes.Font_Buttons), 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnYahooMail.ForeColor = System.Drawing.Color.White;
            this.btnYahooMail.Location = new System.Drawing.Point(0, 0);
            this.btnYahooMail.Name = "btnYahooMail";
            this.btnYahooMail.Size = new System.Drawing.Size(199, 35);
            this.btnYahooMail.TabIndex = 20;
            this.btnYahooMail.Text = StringManager.Convert(__StringIndexes.Server_Button0);
            this.btnYahooMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnYahooMail.UseVisualStyleBackColor = false;
            this.btnYahooMail.Click += new System.EventHandler(this.btnYahooMail_Click);
            // 
            // pnlServerName
            // 
            this.pnlServerName.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.pnlServerName.Controls.Add(this.lblServerName);
            this.pnlServerName.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlServerName.Location = new System.Drawing.Point(0, 0);
            this.pnlServerName.Name = "pnlServerName";
            this.pnlServerName.Size = new System.Drawing.Size(371, 36);
            this.pnlServerName.TabIndex = 20;
            // 
            // lblServerName
            // 
            this.lblServerName.AutoSize = true;
            this.lblServerName.Font = new System.Drawing.Font(StringManager.Convert(__StringIndexes.Font_Regular), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServerName.ForeColor = System.Drawing.Color.Black;
            this.lblServerName.Location = new System.Drawing.Point(10, 12);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(219, 13);
            this.lblServerName.TabIndex = 0;
            this.lblServerName.Text = StringManager.Convert(__StringIndexes.Imagecmp0);
            // 
            // IMAPLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(591, 426);
            this.Controls.Add(this.SplitLeftPane);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IMAPLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringManager.Convert(__StringIndexes.Form_Title);
            this.Load += new System.EventHandler(this.IMAPLogin_Load);
            this.SplitLeftPane.Panel1.ResumeLayout(false);
            this.SplitLeftPane.Panel2.ResumeLayout(false);
            this.SplitLeftPane.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitLeftPane)).EndInit();
            this.SplitLeftPane.ResumeLayout(false);
            this.pnlServerName.ResumeLayout(false);
            this.pnlServerName.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox SetPORT;
        private System.Windows.Forms.Label lblSecurity;
        private System.Windows.Forms.ComboBox SetImapserver_TextBox;
        private System.Windows.Forms.TextBox SetServers;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.TextBox Pwd_TextBox;
        private System.Windows.Forms.TextBox UserID_TextBox;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button Connect;
        private System.Windows.Forms.Panel pnlLine1;
        private System.Windows.Forms.Label lblRunningStatusText;
        private System.Windows.Forms.Label lblNote1;
        private System.Windows.Forms.Label lblNote2;
        private System.Windows.Forms.Panel pnlLine2;
        private System.Windows.Forms.SplitContainer SplitLeftPane;
        private System.Windows.Forms.Button pnlCustom;
        private System.Windows.Forms.Button btnAOLMail;
        private System.Windows.Forms.Button btnOutlookMail;
        private System.Windows.Forms.Button btnGmail;
        private System.Windows.Forms.Button btnExchangeMail;
        private System.Windows.Forms.Button btnLiveMail;
        private System.Windows.Forms.Button btnOffice365;
        private System.Windows.Forms.Button btnGMXMail;
        private System.Windows.Forms.Button btnYahooMail;
        private System.Windows.Forms.Panel pnlServerName;
        private System.Windows.Forms.Label lblServerName;
    }
}
