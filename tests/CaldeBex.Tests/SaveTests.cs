/*
 * Tests each output format of the Save dialog. Save opens the sample store and checks folders. In
 * the dialog it sets the destination and picks a format radio button, then saves; the dialog is
 * closed once "Conversion completed." is shown. Each test then looks at the written files, and
 * messages from the run are kept in shown for tests that check them afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using Xunit;

namespace CaldeBex.Tests
{
    public class SaveTests
    {
        /// <summary>
        /// Messages of the latest Save run, kept for tests that check them after Ui.Run returns.
        /// </summary>
        private static List<string> shown;
        /// <summary>
        /// Characters Windows does not allow in file names, plus CR, LF and tab; the Lunch subject
        /// "Lunch \"Friday\" *2pm* | Room 4" has several of them, so output names are checked
        /// against this list.
        /// </summary>
        private static readonly char[] WindowsForbids = "<>:\"/\\|?*\r\n\t".ToCharArray();

        // Opens the sample, checks the folders, saves them from the Save dialog in one format, returns the destination folder (messages in shown).
        private static string Save(string radio, params string[] folders)
        {
            string destination = Sample.NewFolder();
            Ui.Run(ui =>
            {
                shown = ui.Messages;
                Form1 form = App.Open(ui, Sample.Store());
                Directory.SetCurrentDirectory(Path.GetTempPath()); // as when the program is started from another folder
                App.Check(form, folders);
                ui.When<SaveostpstOptions>(dialog =>
                {
                    // The destination is written straight into the dialog's selectedPath field, so
                    // no folder browser is needed.
                    Ui.Set(dialog, "selectedPath", destination);
                    Ui.Get<RadioButton>(dialog, radio).Checked = true;
                    Ui.Click(dialog, "btnSave_Click");
                });
                ui.CloseWhen<SaveostpstOptions>(() => ui.SawMessage("Conversion completed."));
                Ui.Click(form, "btnSavePST_Click");
                // Every save run must show the trial notice about the 30-item limit.
                Assert.True(ui.SawMessage("only 30 items"));
            });
            return destination;
        }

        private static string[] Files(string folder, string pattern)
        {
            // Searches subfolders too and sorts by path, so files[0] and Single give the same
            // result on every run.
            return Directory.GetFiles(folder, pattern, SearchOption.AllDirectories).OrderBy(f => f).ToArray();
        }

        [Fact]
        public void Pst_HoldsCheckedFoldersAndOpensAgain()
        {
            string pstPath = Files(Save("radioPST", "Inbox", "Inbox/Projects", "Contacts"), "*.pst").Single();
            Assert.Equal("sample.pst", Path.GetFileName(pstPath));
            using (PersonalStorage pst = PersonalStorage.FromFile(pstPath))
            {
                FolderInfo inbox = pst.RootFolder.EnumerateFolders().Single(f => f.DisplayName == "Inbox");
                // Inbox keeps its two mails in store order, with the special characters of the
                // Lunch subject intact.
                Assert.Equal(new[] { "Quarterly report", "Lunch \"Friday\" *2pm* | Room 4" }, inbox.GetContents().Select(m => pst.ExtractMessage(m).Subject));
                Assert.Equal("Kick-off", pst.ExtractMessage(inbox.EnumerateFolders().Single().GetContents().Single()).Subject);
                FolderInfo contacts = pst.RootFolder.EnumerateFolders().Single(f => f.DisplayName == "Contacts");
                Assert.Equal("IPF.Contact", contacts.ContainerClass);
                Assert.Equal(1, contacts.ContentCount);
                // Calendar exists in the PST but stays empty because it was not checked.
                Assert.Equal(0, pst.RootFolder.EnumerateFolders().Single(f => f.DisplayName == "Calendar").ContentCount);
            }
        }

        [Fact]
        public void TrialLimit_SavesThirtyItemsOfAFolder()
        {
            string pstPath = Files(Save("radioPST", "Bulk"), "*.pst").Single();
            using (PersonalStorage pst = PersonalStorage.FromFile(pstPath))
            {
                Assert.Equal(30, pst.RootFolder.EnumerateFolders().Single(f => f.DisplayName == "Bulk").ContentCount);
            }
        }

        [Fact]
        public void Eml_WritesMimeMessagesWithAttachments()
        {
            string[] files = Files(Save("radioEML", "Inbox", "Contacts"), "*.eml");
            Assert.Equal(2, files.Length);
            Assert.DoesNotContain(files, f => Path.GetFileName(f).IndexOfAny(WindowsForbids) >= 0);
            // The file is picked by its name, which contains the subject.
            MimeKit.MimeMessage report = MimeKit.MimeMessage.Load(files.Single(f => f.Contains("Quarterly report")));
            Assert.Equal("Quarterly report", report.Subject);
            Assert.Equal("alice@example.com", report.From.Mailboxes.Single().Address);
            Assert.Equal("carol@example.com", report.Cc.Mailboxes.Single().Address);
            Assert.Equal("report.txt", report.Attachments.Single().ContentDisposition.FileName);
        }

        [Fact]
        public void Msg_WritesOutlookMessages()
        {
            string[] files = Files(Save("radioMSG", "Inbox"), "*.msg");
            Assert.Equal(2, files.Length);
            byte[] msg = File.ReadAllBytes(files[0]);
            Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 }, msg.Take(8));
            // The whole file is decoded as UTF-16 to find the subject text.
            Assert.Contains("Lunch", Encoding.Unicode.GetString(msg));
        }

        [Fact]
        public void Mbox_WritesOneFilePerFolder()
        {
            string mbox = File.ReadAllText(Files(Save("radioMBOX", "Bulk"), "*.mbox").Single());
            // Lines starting with "From " separate messages in mbox; 30 of them means the trial
            // limit held.
            Assert.Equal(30, mbox.Split('\n').Count(line => line.StartsWith("From ")));
            Assert.Contains("Subject: Bulk mail 30", mbox);
        }

        [Fact]
        public void Emlx_WritesLengthMessageAndPlist()
        {
            string file = Files(Save("radioEMLX", "Inbox/Projects"), "*.emlx").Single();
            byte[] data = File.ReadAllBytes(file);
            string text = Encoding.UTF8.GetString(data);
            // The first line holds the message length in bytes; for example, "1234" means the MIME
            // message is the 1234 bytes after that line, followed by the plist.
            int length = int.Parse(text.Substring(0, text.IndexOf('\n')).Trim());
            int start = text.IndexOf('\n') + 1;
            // start is a character index used as a byte offset, which holds because the length
            // line is plain digits.
            MimeKit.MimeMessage message = MimeKit.MimeMessage.Load(new MemoryStream(data, start, length));
            Assert.Equal("Kick-off", message.Subject);
            Assert.Contains("<plist", text.Substring(start + length));
        }

        [Fact]
        public void Html_WritesHeadersAndBody()
        {
            string[] files = Files(Save("radioHTML", "Inbox"), "*.html");
            Assert.DoesNotContain(files, f => Path.GetFileName(f).IndexOfAny(WindowsForbids) >= 0);
            string html = File.ReadAllText(files.Single(f => f.Contains("Lunch")));
            Assert.Contains("Alice Green", html);
            Assert.Contains("<p>At noon?</p>", html);
        }

        [Fact]
        public void Vcf_WritesContactsAsVCards()
        {
            string vcard = File.ReadAllText(Files(Save("radioVCF", "Contacts"), "*.vcf").Single());
            Assert.Contains("BEGIN:VCARD", vcard);
            Assert.Contains("FN:Dana Fox", vcard);
            Assert.Contains("ORG:Fox Ltd", vcard);
            Assert.Contains("dana@example.com", vcard);
        }

        [Fact]
        public void Ics_WritesAppointmentsAsICalendar()
        {
            string ics = File.ReadAllText(Files(Save("radioICS", "Calendar"), "*.ics").Single());
            Assert.Contains("BEGIN:VEVENT", ics);
            Assert.Contains("SUMMARY:Review meeting", ics);
            Assert.Contains("LOCATION:Room 4", ics);
            Assert.Contains("DTSTART", ics);
        }

        [Fact]
        public void Pdf_WritesOnePdfPerMailWithSubjectAndSender()
        {
            string[] pdfs = Files(Save("radioPDF", "Inbox"), "*.pdf");
            Assert.Equal(2, pdfs.Length);
            Assert.DoesNotContain(pdfs, f => Path.GetFileName(f).IndexOfAny(WindowsForbids) >= 0);
            // pdftotext with "-" writes the text of the first PDF to standard output, where the
            // test reads it.
            string text = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + pdfs[0] + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd();
            Assert.Contains("Lunch", text);
            Assert.Contains("alice@example.com", text);
            // The attachment names, including one in a subfolder, are listed in the PDF separated
            // by "; ".
            Assert.Contains("scans/page1.txt; notes.txt;", text);
        }

        [Fact]
        public void Pdf_ConverterFailureIsShown()
        {
            string converter = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "PDFCreatorTool_HTML2PDF.exe");
            // Moving the converter away makes PDF creation fail; finally puts it back even if an
            // assert fails.
            File.Move(converter, converter + ".off");
            try
            {
                Assert.Empty(Files(Save("radioPDF", "Inbox/Projects"), "*.pdf"));
                // The failure message names the file that could not be made, Kick-off1.pdf.
                Assert.Contains(shown, m => m.StartsWith("Could not create ") && m.Contains("Kick-off1.pdf"));
            }
            finally
            {
                File.Move(converter + ".off", converter);
            }
        }

        [Fact]
        public void Save_WithoutFolderAsksForOne()
        {
            Ui.Run(ui =>
            {
                Form1 form = App.Open(ui, Sample.Store());
                // Save is clicked with no destination and no folder checked, so the dialog must
                // ask for a folder; CloseWhen then closes it so the run ends.
                ui.When<SaveostpstOptions>(dialog => Ui.Click(dialog, "btnSave_Click"));
                ui.CloseWhen<SaveostpstOptions>(() => ui.SawMessage("Please select a destination folder."));
                Ui.Click(form, "btnSavePST_Click");
            });
        }
    }
}
