using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using Xunit;

namespace CaldeBex.Tests
{
    public class ExportTests
    {
        // Chooses a mode and a destination in the Export Option dialog.
        private static void ChooseExport(Ui ui, string mode, string destination)
        {
            // This only sets up the handler, so callers use it before the click that opens the
            // Export Option window.
            ui.When<ExportOption>(option =>
            {
                Ui.Get<ComboBox>(option, "combo_export_type").SelectedItem = mode;
                option.destinationPath = destination;
                Ui.Click(option, "convert_Click");
            });
        }

        /// <summary>
        /// Sets up the EWS sign-in; a null url leaves the server URL field as it is, which the
        /// Office 365 path relies on, while Exchange passes its EWS address.
        /// </summary>
        private static void SignIn(Ui ui, string user, string url)
        {
            ui.When<EWS_Office365Login>(login =>
            {
                Ui.Type(login, "txtEmail", user);
                Ui.Type(login, "txtPassword", "secret");
                if (url != null) Ui.Type(login, "txtServerUrl", url);
                Ui.Click(login, "btnLogin_Click");
            });
        }

        private static string Mailbox(string user)
        {
            // Uploads for a user land in a folder named after the user, under TORVINIA_EWS_ROOT
            // or, if that is unset, under "torvinia-ews" in the temp folder, with one subfolder
            // per mailbox folder; the tests read the results there.
            return Path.Combine(Environment.GetEnvironmentVariable("TORVINIA_EWS_ROOT") ?? Path.Combine(Path.GetTempPath(), "torvinia-ews"), user);
        }

        [Fact]
        public void ExportPst_WritesCheckedFoldersWithTrialLimit()
        {
            string destination = Sample.NewFolder();
            Ui.Run(ui =>
            {
                Form1 form = App.Open(ui, Sample.Store());
                App.Check(form, "Inbox", "Bulk");
                ChooseExport(ui, "PST", destination);
                Ui.Click(form, "btnExport_Click");
                // The tree is enabled again after the export, so the main window is usable once it
                // ends.
                Assert.True(Ui.Get<TreeView>(form, "treeView1").Enabled);
            });
            using (PersonalStorage pst = PersonalStorage.FromFile(Path.Combine(destination, "sample.pst")))
            {
                // Inbox holds its 2 sample mails, while Bulk is cut to 30 by the trial limit the
                // test name refers to.
                Assert.Equal(2, pst.RootFolder.EnumerateFolders().Single(f => f.DisplayName == "Inbox").ContentCount);
                Assert.Equal(30, pst.RootFolder.EnumerateFolders().Single(f => f.DisplayName == "Bulk").ContentCount);
            }
        }

        [Fact]
        public void ExportOption_WithoutDestinationAsks()
        {
            Ui.Run(ui =>
            {
                ExportOption option = new ExportOption();
                // The window is opened on its own here, so its product data is set directly from
                // Program.LoadProduct.
                option.pd = Program.LoadProduct();
                option.Show();
                // No destinationPath is set, so convert must warn and leave the window open.
                Ui.Click(option, "convert_Click");
                ui.WaitFor(() => ui.SawMessage("Select valid path"));
                Assert.True(option.Visible);
            });
        }

        // Signs in, starts the Office 365 export (start clicks Start Export) and closes its window when it is done.
        private static void ExportToOffice365(Ui ui, Form1 form, string user, Action<OSTExportToOffice365> start = null)
        {
            SignIn(ui, user, null);
            // The default start only clicks Export; a caller that passes start takes over that
            // click and can act while the export runs.
            ui.When<OSTExportToOffice365>(start ?? (export => Ui.Click(export, "btnExport_Click")));
            // The export counts as done when its button reads "Export" again; Any over OpenForms
            // is false while the window is not open, so it is not closed too early.
            ui.CloseWhen<OSTExportToOffice365>(() => Application.OpenForms.OfType<OSTExportToOffice365>().Any(f => Ui.Get<Button>(f, "btnExport").Text == "Export"));
            // The button is clicked last because every handler above must be in place before the
            // chain of windows starts.
            Ui.Click(form, "btnExportToOffice365_Click");
        }

        [Fact]
        public void ExportToOffice365_UploadsItemsAndMapsMailbox()
        {
            // A unique user gives a fresh mailbox folder, so files left by earlier runs do not
            // change the counts.
            string user = "o365-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
            string store = Sample.Store();
            // Appends to the store text a Notes folder with the sticky-note class and one item in
            // it, plus an extra mail in Sent Items, using the store's [folder] and [item]
            // sections.
            File.AppendAllText(store, "[folder]\nPath=Notes\nContainerClass=IPF.StickyNote\n[item]\nFolder=Notes\nMessageClass=IPM.StickyNote\nSubject=Buy milk\n"
                + "[item]\nFolder=Sent Items\nMessageClass=IPM.Note\nSubject=Sent\n");
            Ui.Run(ui =>
            {
                Form1 form = App.Open(ui, store);
                App.Check(form, "Inbox", "Inbox/Projects", "Contacts", "Calendar", "Notes", "Sent Items", "Bulk");
                ExportToOffice365(ui, form, user);

                // A second export window is built directly to test mailbox mapping: it offers the
                // user and a shared mailbox and reuses the service the main window signed in with.
                OSTExportToOffice365 mapping = new OSTExportToOffice365();
                mapping.SourceOSTPath = "sample.ost";
                mapping.MailBoxList = new System.Collections.Generic.List<string> { user, "shared-" + user };
                mapping.exservices = Ui.Get<Microsoft.Exchange.WebServices.Data.ExchangeService>(form, "exservices");
                ui.When<EWS_Mapping>(map =>
                {
                    // Picking the shared mailbox in the mapping dialog must carry through to
                    // OutlookDefaultAddressFldText after ColumnMapping.
                    Ui.Get<ComboBox>(map, "cmbMailbox").SelectedItem = "shared-" + user;
                    Ui.Click(map, "btnDone_Click");
                });
                mapping.ColumnMapping();
                Assert.Equal("shared-" + user, Ui.Get<string>(mapping, "OutlookDefaultAddressFldText"));
                mapping.Dispose();
            });
            string[] inbox = Directory.GetFiles(Path.Combine(Mailbox(user), "Inbox"), "*.eml");
            Assert.Equal(2, inbox.Length);
            Assert.Contains("Subject: Lunch", string.Join("\n", inbox.Select(File.ReadAllText)));
            Assert.Single(Directory.GetFiles(Path.Combine(Mailbox(user), "Inbox", "Projects"), "*.eml"));
            // Each item goes by its message class into the matching folder, and a new folder keeps its class.
            string contact = File.ReadAllText(Directory.GetFiles(Path.Combine(Mailbox(user), "Contacts"), "*.item").Single());
            Assert.Contains("ItemClass=IPM.Contact", contact);
            Assert.Contains("Surname=Fox", contact);
            Assert.Contains("JobTitle=Director", contact);
            Assert.Contains("PhysicalAddress.Home.CountryOrRegion=United Kingdom\n", contact);
            Assert.Contains("ItemClass=IPM.Appointment", File.ReadAllText(Directory.GetFiles(Path.Combine(Mailbox(user), "Calendar"), "*.item").Single()));
            Assert.Contains("ItemClass=IPM.StickyNote", File.ReadAllText(Directory.GetFiles(Path.Combine(Mailbox(user), "Notes"), "*.item").Single()));
            // The .folderclass file records a folder's container class; Bulk and Sent Items come
            // out as IPF.Note, while Notes keeps IPF.StickyNote.
            Assert.Equal("IPF.StickyNote", File.ReadAllText(Path.Combine(Mailbox(user), "Notes", ".folderclass")));
            Assert.Equal("IPF.Note", File.ReadAllText(Path.Combine(Mailbox(user), "Bulk", ".folderclass")));
            Assert.Equal("IPF.Note", File.ReadAllText(Path.Combine(Mailbox(user), "Sent Items", ".folderclass")));
            // Bulk is again cut to 30 by the trial limit.
            Assert.Equal(30, Directory.GetFiles(Path.Combine(Mailbox(user), "Bulk"), "*.eml").Length);
        }

        [Fact]
        public void ExportToOffice365_ReportsWhatFails()
        {
            // The target folder cannot be made: the user is told and the mails go to the Inbox.
            string user = "fail-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
            Directory.CreateDirectory(Mailbox(user));
            // A plain file named Bulk sits where the Bulk folder would be made, so creating it
            // fails.
            File.WriteAllText(Path.Combine(Mailbox(user), "Bulk"), "");
            Ui.Run(ui =>
            {
                Form1 form = App.Open(ui, Sample.Store());
                App.Check(form, "Bulk");
                ExportToOffice365(ui, form, user);
                Assert.True(ui.SawMessage("already exists"));
            });
            // All 30 Bulk mails allowed by the trial end up in the Inbox instead.
            Assert.Equal(30, Directory.GetFiles(Path.Combine(Mailbox(user), "Inbox"), "*.eml").Length);
            // A mail cannot be copied out for upload: each failure is shown.
            string temp = Sample.NewFolder();
            Ui.Run(ui =>
            {
                // The temp folder is passed to the load dialog, so the test knows where mails are
                // copied out before upload.
                Form1 form = App.Open(ui, Sample.Store(), temp);
                App.Check(form, "Inbox");
                // Removing temproot after the store is opened makes copying each mail out fail;
                // the 2 Inbox mails give 2 messages naming datafile_eml.
                Directory.Delete(Path.Combine(temp, "temproot"), true);
                ExportToOffice365(ui, form, user);
                Assert.Equal(2, ui.Messages.Count(m => m.Contains("datafile_eml")));
            });
            // The server refuses the saves (the folder is gone once made): each failure is shown, no temporary file stays.
            user = "gone-" + user;
            temp = Sample.NewFolder();
            int saved = 0;
            Ui.Run(ui =>
            {
                Form1 form = App.Open(ui, Sample.Store(), temp);
                App.Check(form, "Bulk");
                ExportToOffice365(ui, form, user, export =>
                {
                    Ui.Click(export, "btnExport_Click");
                    // A disabled Export button shows the upload is under way before the test waits
                    // for the folder.
                    ui.WaitFor(() => !Ui.Get<Button>(export, "btnExport").Enabled);
                    // No pumping now: once the export has made the folder it waits at its next Invoke (it may have saved a mail or two).
                    string made = Path.Combine(Mailbox(user), "Bulk");
                    while (!File.Exists(Path.Combine(made, ".folderclass"))) System.Threading.Thread.Sleep(10);
                    // Mails saved before the folder is deleted are not failures; for example, with
                    // 2 already saved, 28 "could not be found" messages are expected.
                    saved = Directory.GetFiles(made, "*.eml").Length;
                    Directory.Delete(made, true);
                });
                Assert.Equal(30 - saved, ui.Messages.Count(m => m.Contains("could not be found")));
            });
            // Every temporary copy in datafile_eml must be gone, including those whose save
            // failed.
            Assert.Empty(Directory.GetFiles(Path.Combine(temp, "temproot", "datafile_eml")));
            // The store file can no longer be read: the user is told, and the window can be closed.
            Ui.Run(ui =>
            {
                string store = Sample.Store();
                Form1 form = App.Open(ui, store);
                App.Check(form, "Inbox");
                // The store is overwritten only after it is opened and folders are checked, so the
                // failure happens during the export.
                File.WriteAllText(store, "damaged");
                ExportToOffice365(ui, form, user);
                Assert.True(ui.SawMessage("Not a Torvinia store file"));
            });
        }

        [Fact]
        public void ExportToExchange_UploadsCheckedFolders()
        {
            string user = "exch-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
            Ui.Run(ui =>
            {
                Form1 form = App.Open(ui, Sample.Store());
                // Tasks is checked here, so task items are covered in addition to the Office 365
                // test.
                App.Check(form, "Inbox", "Inbox/Projects", "Tasks", "Contacts", "Calendar");
                ChooseExport(ui, "Exchange Server", Sample.NewFolder());
                // Both handlers are set up before the Export click, so the Exchange choice leads
                // straight into the sign-in with its EWS URL.
                SignIn(ui, user, "https://mail.example.com/EWS/Exchange.asmx");
                Ui.Click(form, "btnExport_Click");
            });
            Assert.Equal(2, Directory.GetFiles(Path.Combine(Mailbox(user), "Inbox"), "*.eml").Length);
            Assert.Single(Directory.GetFiles(Path.Combine(Mailbox(user), "Inbox", "Projects"), "*.eml"));
            Assert.Equal("IPF.Note", File.ReadAllText(Path.Combine(Mailbox(user), "Inbox", "Projects", ".folderclass")));
            Assert.Contains("ItemClass=IPM.Contact", File.ReadAllText(Directory.GetFiles(Path.Combine(Mailbox(user), "Contacts"), "*.item").Single()));
            Assert.Contains("ItemClass=IPM.Appointment", File.ReadAllText(Directory.GetFiles(Path.Combine(Mailbox(user), "Calendar"), "*.item").Single()));
            string task = File.ReadAllText(Directory.GetFiles(Path.Combine(Mailbox(user), "Tasks"), "*.item").Single());
            Assert.Contains("ItemClass=IPM.Task", task);
            Assert.Contains("Subject=File taxes", task);
        }

        [Fact]
        public void SignIn_RequiresEmailPasswordAndUrl()
        {
            Ui.Run(ui =>
            {
                EWS_Office365Login login = new EWS_Office365Login();
                login.Show();
                // Three clicks with one more field filled each time: first no e-mail, then no
                // password, then no server URL.
                Ui.Click(login, "btnLogin_Click");
                Ui.Type(login, "txtEmail", "someone@example.com");
                Ui.Click(login, "btnLogin_Click");
                Ui.Type(login, "txtPassword", "secret");
                Ui.Click(login, "btnLogin_Click");
                ui.WaitFor(() => ui.Messages.Count == 3);
                Assert.Equal(new[] { "Please enter the e-mail address.", "Please enter the password." }, ui.Messages.Take(2));
                // Only the start of the URL message is fixed; it goes on past this text.
                Assert.StartsWith("Please enter the EWS server URL", ui.Messages[2]);
                // No service is made while any field is missing.
                Assert.Null(login.exservices);
            });
        }

        [Fact]
        public void ExportToImap_AppendsMailsIntoSameFolders()
        {
            string folder = "Inbox/Run" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string store = Sample.Store();
            // Renames Inbox/Projects in the store text to a fresh server folder, so only the
            // Kick-off mail goes there and earlier runs do not mix in.
            File.WriteAllText(store, File.ReadAllText(store).Replace("Inbox/Projects", folder));
            Ui.Run(ui =>
            {
                Ui.Click(ImapExport(ui, store, folder), "btnExport_Click");
                // The remembered login keeps the password, but not in plain text.
                Assert.DoesNotContain("secret", File.ReadAllText("IMAP_Settings.txt"));
                // A new login window loads the remembered settings, and its password box must show
                // the password again.
                IMAPLogin again = new IMAPLogin();
                again.Show();
                Assert.Equal("secret", Ui.Get<Control>(again, "Pwd_TextBox").Text);
            });
            Assert.Equal(new[] { "Kick-off" }, ServerSubjects(folder));
        }

        [Fact]
        public void ExportToImap_StopsOnCancelAndReportsWhatFails()
        {
            string folder = "Many" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string store = Sample.Store();
            // Inbox/Projects becomes "Inbox/Mr. Smith" for the dot case, and a new folder with 200
            // mails makes the upload last long enough to cancel it.
            File.WriteAllText(store, File.ReadAllText(store).Replace("Inbox/Projects", "Inbox/Mr. Smith") + "[folder]\nPath=" + folder + "\n"
                + string.Concat(Enumerable.Range(1, 200).Select(i => "[item]\nFolder=" + folder + "\nSubject=Mail " + i + "\n")));
            int sent = 0;
            Ui.Run(ui =>
            {
                Form1 form = ImapExport(ui, store, folder);
                ui.When<ExportToIMAPSERVER>(export =>
                {
                    // The progress value when Cancel is pressed is the number of mails taken as
                    // already sent.
                    sent = Ui.Get<ProgressBar>(export, "progressBar1").Value;
                    Ui.Click(export, "btncnl_Click");
                });
                Ui.Click(form, "btnExport_Click");
            });
            // Cancel stops the upload: at most the mail under way when it was pressed follows.
            Thread.Sleep(3000);
            Assert.InRange(ServerSubjects(folder).Length, sent, sent + 1);
            // Dovecot refuses a '.' in a folder name: the mail that has nowhere to go is reported.
            Ui.Run(ui =>
            {
                Ui.Click(ImapExport(ui, store, "Inbox/Mr. Smith"), "btnExport_Click");
                // The renamed folder holds one mail (Kick-off), and it is the one reported.
                Assert.Equal(new[] { "1 message(s) could not be exported to the IMAP server." }, ui.Messages);
            });
            // A store that can no longer be read is reported.
            Ui.Run(ui =>
            {
                Form1 form = ImapExport(ui, store, "Inbox");
                // The store is damaged after opening, so reading it fails during the export and
                // gives the single message.
                File.WriteAllText(store, "damaged");
                Ui.Click(form, "btnExport_Click");
                Assert.StartsWith("Not a Torvinia store file", Assert.Single(ui.Messages));
            });
        }

        // Opens the store and checks the folder for an IMAP export to the test server; the export window closes when it is done or has said something.
        private static Form1 ImapExport(Ui ui, string store, string folder)
        {
            Form1 form = App.Open(ui, store);
            App.Check(form, folder);
            ChooseExport(ui, "IMAP", Sample.NewFolder());
            ui.When<IMAPLogin>(login => Connect(login, "None"));
            // The 30-second deadline lets the close condition end the run even if the export
            // neither finishes nor shows a message.
            DateTime end = DateTime.Now.AddSeconds(30);
            ui.CloseWhen<ExportToIMAPSERVER>(() => ui.Messages.Count > 0 || DateTime.Now > end || Application.OpenForms.OfType<ExportToIMAPSERVER>().Any(f => Ui.Get<Button>(f, "btnexport").Text == "Export And Close"));
            return form;
        }

        // Fills in the IMAP login for the test server and connects.
        private static void Connect(IMAPLogin login, string security)
        {
            Ui.Click(login, "pnlCustom_Click");
            Ui.Type(login, "SetServers", "127.0.0.1");
            Ui.Type(login, "SetPORT", "1143");
            Ui.Get<ComboBox>(login, "SetImapserver_TextBox").SelectedItem = security;
            Ui.Type(login, "UserID_TextBox", "tester@example.com");
            Ui.Type(login, "Pwd_TextBox", "secret");
            Ui.Click(login, "Connect_Click");
        }

        private static string[] ServerSubjects(string folder)
        {
            // Reads the folder back with MailKit: plain connection, the test login, read-only, and
            // subjects by index from 0 to Count-1 in the server's order.
            using (MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient())
            {
                client.Connect("127.0.0.1", 1143, MailKit.Security.SecureSocketOptions.None);
                client.Authenticate("tester@example.com", "secret");
                // GetFolder throws if the folder is missing, so a folder that was never made fails
                // the test here.
                MailKit.IMailFolder exported = client.GetFolder(folder);
                exported.Open(MailKit.FolderAccess.ReadOnly);
                return Enumerable.Range(0, exported.Count).Select(i => exported.GetMessage(i).Subject).ToArray();
            }
        }

        [Fact]
        public void ImapLogin_ChecksFieldsBeforeConnecting()
        {
            Ui.Run(ui =>
            {
                IMAPLogin login = new IMAPLogin();
                login.Show();
                Ui.Type(login, "UserID_TextBox", "");
                Ui.Type(login, "Pwd_TextBox", "");
                // Each click fixes one more field, which shows the order of the checks: the empty
                // e-mail is reported first, then the missing password, and only then the bad
                // address.
                Ui.Click(login, "Connect_Click");
                Ui.Type(login, "UserID_TextBox", "not-an-address");
                Ui.Click(login, "Connect_Click");
                Ui.Type(login, "Pwd_TextBox", "secret");
                Ui.Click(login, "Connect_Click");
                Ui.Type(login, "SetServers", "");
                // The server box is emptied while the address is still "not-an-address", and the
                // server message comes back, so the empty-server check runs before the
                // address-format check.
                Ui.Click(login, "Connect_Click");
                ui.WaitFor(() => ui.Messages.Count == 4);
                Assert.Equal(new[] { "Please provide the e-mail address.", "Please provide the password.", "Please provide a valid e-mail address.", "Please provide the IMAP server address." }, ui.Messages);
                Assert.Null(login.imap_client);
                // STARTTLS on a server without TLS must not log in unencrypted.
                Connect(login, "STARTTLS");
                // The connection attempt must have stopped, and the status label must name
                // STARTTLS as the reason.
                Assert.False(login.connecting_thread);
                Assert.Contains("STARTTLS", Ui.Get<Label>(login, "lblRunningStatusText").Text);
            });
        }
    }
}
