/*
 * Drives the program end to end through its real forms: starting it, opening the sample store,
 * rejecting bad paths in the load dialog, and previewing each kind of item. Each test runs its
 * body through Ui.Run on the shared UI thread and reads private controls and fields by name with
 * Ui.Get. Tests change the selection the way a user would, so the form's own handlers fill the
 * preview fields and temp files that the asserts then read.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CaldeBex.Tests
{
    public class StartAndBrowseTests
    {
        [Fact]
        public void Start_ShowsEvaluationTitleAndOffer()
        {
            Ui.Run(ui =>
            {
                string offer = Path.GetTempPath() + "offer-info.html";
                // Deleting the offer page first means the read below only passes if starting the
                // program wrote it again.
                File.Delete(offer);
                Form1 form = App.Start(ui);
                Assert.Equal("Torvinia OST to PST ... [Evaluation mode]...[Not Activated]", form.Text);
                Assert.Equal("Free", Ui.Get<string>(form, "oI9GlYwklM"));
                Assert.Contains("only 30 items", File.ReadAllText(offer));
            });
        }

        [Fact]
        public void Open_ShowsFolderTree()
        {
            Ui.Run(ui =>
            {
                Form1 form = App.Open(ui, Sample.Store());
                TreeView tree = Ui.Get<TreeView>(form, "treeView1");
                Assert.True(tree.CheckBoxes);
                // Only root folders are listed here; Projects sits under Inbox, so it is reached
                // through the path below instead.
                Assert.Equal(new[] { "Inbox", "Contacts", "Calendar", "Tasks", "Bulk" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("Projects", App.Node(form, "Inbox/Projects").Text);
                // Six entries match the six folder sections Sample.Store writes, with the nested
                // Projects folder counted.
                Assert.Equal(6, Ui.Get<System.Collections.Generic.List<clsFolderList>>(form, "folderList").Count);
            });
        }

        [Fact]
        public void Open_RejectsEmptyAndMissingPaths()
        {
            Ui.Run(ui =>
            {
                BrowseLoadDialog dialog = new BrowseLoadDialog();
                dialog.pd = Program.LoadProduct();
                dialog.Show();
                // The first click has an empty path and the second a path that does not exist;
                // each should raise one message box, which the Ui timer records and closes.
                Ui.Click(dialog, "btnStartProceed_Click");
                Ui.Type(dialog, "tbOstFile", "/nonexistent/mail.ost");
                Ui.Click(dialog, "btnStartProceed_Click");
                // Messages arrive only as the timer answers the boxes, so the test pumps until
                // both are in.
                ui.WaitFor(() => ui.Messages.Count == 2);
                Assert.StartsWith("Required Field", ui.Messages[0]);
                Assert.StartsWith("Unable to find", ui.Messages[1]);
                Assert.True(dialog.CancelProcess);
            });
        }

        [Fact]
        public void Browse_PreviewsMailContactAppointmentAndTask()
        {
            Ui.Run(ui =>
            {
                string temp = Sample.NewFolder();
                Form1 form = App.Open(ui, Sample.Store(), temp);
                ListView items = Ui.Get<ListView>(form, "lstItems");
                Ui.Get<TreeView>(form, "treeView1").SelectedNode = App.Node(form, "Inbox");
                // Inbox holds two mails; the one in Projects is not listed with its parent.
                Assert.Equal(2, items.Items.Count);
                Assert.Equal("Quarterly report", items.Items[0].SubItems[2].Text);

                items.Items[0].Selected = true;
                Assert.Equal("Alice Green <alice@example.com>", Ui.Get<TextBox>(form, "txtFrom").Text);
                Assert.Equal("Quarterly report", Ui.Get<TextBox>(form, "txtSubject").Text);
                // Recipient lists have no space before the angle bracket and end with a semicolon,
                // unlike the sender line.
                Assert.Equal("Bob Stone<bob@example.com>;", Ui.Get<TextBox>(form, "txtTo").Text);
                Assert.Equal("Carol Reed<carol@example.com>;", Ui.Get<TextBox>(form, "txtCC").Text);
                Assert.Equal("report.txt", Ui.Get<ListView>(form, "lstAttachments").Items.Cast<ListViewItem>().Single().Text);
                // The plain body goes to a fixed file in the system temp folder, not to the folder
                // passed to Open.
                Assert.Equal("Numbers inside.", File.ReadAllText(Path.GetTempPath() + "tempBody.txt"));
                items.Items[1].Selected = true;
                // The second mail's subject has characters Windows forbids in file names;
                // selecting it must still list both attachments, with the slash kept in the first
                // name.
                Assert.Equal(new[] { "scans/page1.txt", "notes.txt" }, Ui.Get<ListView>(form, "lstAttachments").Items.Cast<ListViewItem>().Select(i => i.Text));

                Ui.Get<TreeView>(form, "treeView1").SelectedNode = App.Node(form, "Contacts");
                items.Items[0].Selected = true;
                // Contact, appointment and task details are written as HTML to temp.txt in the
                // folder handed to App.Open.
                string details = File.ReadAllText(Path.Combine(temp, "temp.txt"));
                Assert.Contains("<strong>Display Name: </strong>Dana Fox", details);
                Assert.Contains("<strong>Company: </strong>Fox Ltd", details);
                Assert.Contains("<strong>City - Home: </strong>Leeds", details);

                Ui.Get<TreeView>(form, "treeView1").SelectedNode = App.Node(form, "Calendar");
                items.Items[0].Selected = true;
                details = File.ReadAllText(Path.Combine(temp, "temp.txt"));
                Assert.Contains("<strong>Location: </strong>Room 4", details);
                Assert.Contains("<strong>Subject: </strong>Review meeting", details);

                Ui.Get<TreeView>(form, "treeView1").SelectedNode = App.Node(form, "Tasks");
                items.Items[0].Selected = true;
                // The expected text is built with DateTime's current-culture ToString from the
                // same due date that Sample.Store gives the task.
                Assert.Contains("<strong>Due Date: </strong>" + new System.DateTime(2024, 4, 30, 17, 0, 0), File.ReadAllText(Path.Combine(temp, "temp.txt")));
            });
        }
    }
}
