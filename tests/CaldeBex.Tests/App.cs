/*
 * Test helpers that drive the program through its main window: Start runs the start-up call, shows
 * Form1 and waits until its title contains "Activated", which "Not Activated" matches too. Open
 * sets up a ui.When handler for the load dialog and then clicks Open. Node and Check find folders
 * in the tree by slash-separated names.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CaldeBex.Tests
{
    // Starts the program and opens a store the way a user does.
    public static class App
    {
        public static Form1 Start(Ui ui)
        {
            // Puts the working directory back at the build folder, because tests such as
            // SaveTests.Save move it, so relative paths resolve there again.
            System.IO.Directory.SetCurrentDirectory(System.AppDomain.CurrentDomain.BaseDirectory);
            PBEH6rJENkYhZxdKVj.lgS81VB8SHMfjBida5.MjGhL1vzR3QDs();
            Form1 form = new Form1();
            form.Show();
            ui.WaitFor(() => form.Text.Contains("Activated"));
            return form;
        }

        public static Form1 Open(Ui ui, string storePath, string tempPath = null)
        {
            Form1 form = Start(ui);
            ui.When<BrowseLoadDialog>(dialog =>
            {
                Ui.Type(dialog, "tbOstFile", storePath);
                // Without a tempPath argument, each opening gets a fresh temporary folder.
                dialog.tempPath = tempPath ?? Sample.NewFolder();
                Ui.Click(dialog, "btnStartProceed_Click");
            });
            Ui.Click(form, "btnOpen_Click");
            Assert.NotEmpty(Ui.Get<TreeView>(form, "treeView1").Nodes);
            return form;
        }

        public static TreeNode Node(Form1 form, string path)
        {
            TreeNodeCollection nodes = Ui.Get<TreeView>(form, "treeView1").Nodes;
            TreeNode node = null;
            foreach (string name in path.Split('/'))
            {
                // Single throws unless exactly one child has the name, so "Inbox/Projects" first
                // takes the top-level Inbox and then its one Projects child.
                node = nodes.Cast<TreeNode>().Single(n => n.Text == name);
                nodes = node.Nodes;
            }
            return node;
        }

        public static void Check(Form1 form, params string[] paths)
        {
            foreach (string path in paths) Node(form, path).Checked = true;
        }
    }
}
