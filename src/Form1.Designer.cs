using System.Windows.Forms;

namespace CaldeBex
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel pnlButtons;
        private Button btnOpen;
        private Button btnSave;
        private Button btnExport;
        private Button btnExportToOffice365;
        private Button btnBuyNow;
        private Button btnActivateLi;
        private SplitContainer splitMain;
        private SplitContainer splitRight;
        private TreeView treeView1;
        private ListView lstItems;
        private Panel pnlHeader;
        private Label lblFrom;
        private Label lblSubject;
        private Label lblDate;
        private Label lblTo;
        private Label lblCC;
        private Label lblAttachments;
        private TextBox txtFrom;
        private TextBox txtSubject;
        private TextBox txtDate;
        private TextBox txtTo;
        private TextBox txtCC;
        private ListView lstAttachments;
        private WebBrowser webBrowser1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlButtons = new FlowLayoutPanel();
            this.btnOpen = new Button();
            this.btnSave = new Button();
            this.btnExport = new Button();
            this.btnExportToOffice365 = new Button();
            this.btnBuyNow = new Button();
            this.btnActivateLi = new Button();
            this.splitMain = new SplitContainer();
            this.splitRight = new SplitContainer();
            this.treeView1 = new TreeView();
            this.lstItems = new ListView();
            this.pnlHeader = new Panel();
            this.lblFrom = new Label();
            this.lblSubject = new Label();
            this.lblDate = new Label();
            this.lblTo = new Label();
            this.lblCC = new Label();
            this.lblAttachments = new Label();
            this.txtFrom = new TextBox();
            this.txtSubject = new TextBox();
            this.txtDate = new TextBox();
            this.txtTo = new TextBox();
            this.txtCC = new TextBox();
            this.lstAttachments = new ListView();
            this.webBrowser1 = new WebBrowser();
            this.pnlButtons.SuspendLayout();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.splitRight.Panel1.SuspendLayout();
            this.splitRight.Panel2.SuspendLayout();
            this.splitRight.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.AddRange(new Control[] { this.btnOpen, this.btnSave, this.btnExport, this.btnExportToOffice365, this.btnBuyNow, this.btnActivateLi });
            this.pnlButtons.Dock = DockStyle.Top;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(984, 36);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(90, 28);
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 28);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSavePST_Click);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(90, 28);
            this.btnExport.Text = "Export";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            this.btnExportToOffice365.Name = "btnExportToOffice365";
            this.btnExportToOffice365.Size = new System.Drawing.Size(150, 28);
            this.btnExportToOffice365.Text = "Export to Office 365";
            this.btnExportToOffice365.Click += new System.EventHandler(this.btnExportToOffice365_Click);
            this.btnBuyNow.Name = "btnBuyNow";
            this.btnBuyNow.Size = new System.Drawing.Size(90, 28);
            this.btnBuyNow.Text = "Buy Now";
            this.btnBuyNow.Click += new System.EventHandler(this.btnBuyNow_Click);
            this.btnActivateLi.Name = "btnActivateLi";
            this.btnActivateLi.Size = new System.Drawing.Size(90, 28);
            this.btnActivateLi.Text = "Activate";
            this.btnActivateLi.Click += new System.EventHandler(this.btnActivateLi_Click);
            // 
            // splitMain
            // 
            this.splitMain.Dock = DockStyle.Fill;
            this.splitMain.Name = "splitMain";
            this.splitMain.Panel1.Controls.Add(this.treeView1);
            this.splitMain.Panel2.Controls.Add(this.splitRight);
            this.splitMain.Size = new System.Drawing.Size(984, 625);
            this.splitMain.SplitterDistance = 260;
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            this.treeView1.Dock = DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.Name = "treeView1";
            this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // splitRight
            // 
            this.splitRight.Dock = DockStyle.Fill;
            this.splitRight.Name = "splitRight";
            this.splitRight.Orientation = Orientation.Horizontal;
            this.splitRight.Panel1.Controls.Add(this.lstItems);
            this.splitRight.Panel2.Controls.Add(this.webBrowser1);
            this.splitRight.Panel2.Controls.Add(this.pnlHeader);
            this.splitRight.Size = new System.Drawing.Size(720, 625);
            this.splitRight.SplitterDistance = 220;
            // 
            // lstItems
            // 
            this.lstItems.Columns.Add("No", 50);
            this.lstItems.Columns.Add("From", 180);
            this.lstItems.Columns.Add("Subject", 260);
            this.lstItems.Columns.Add("Date", 140);
            this.lstItems.Columns.Add("Attachment", 80);
            this.lstItems.Dock = DockStyle.Fill;
            this.lstItems.FullRowSelect = true;
            this.lstItems.HideSelection = false;
            this.lstItems.MultiSelect = false;
            this.lstItems.Name = "lstItems";
            this.lstItems.View = View.Details;
            this.lstItems.SelectedIndexChanged += new System.EventHandler(this.lstItems_SelectedIndexChanged);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.AddRange(new Control[] { this.lblFrom, this.txtFrom, this.lblSubject, this.txtSubject, this.lblDate, this.txtDate, this.lblTo, this.txtTo, this.lblCC, this.txtCC, this.lblAttachments, this.lstAttachments });
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(720, 190);
            this.lblFrom.Location = new System.Drawing.Point(6, 8);
            this.lblFrom.Size = new System.Drawing.Size(80, 20);
            this.lblFrom.Text = "From :";
            this.lblSubject.Location = new System.Drawing.Point(6, 34);
            this.lblSubject.Size = new System.Drawing.Size(80, 20);
            this.lblSubject.Text = "Subject :";
            this.lblDate.Location = new System.Drawing.Point(6, 60);
            this.lblDate.Size = new System.Drawing.Size(80, 20);
            this.lblDate.Text = "Date :";
            this.lblTo.Location = new System.Drawing.Point(6, 86);
            this.lblTo.Size = new System.Drawing.Size(80, 20);
            this.lblTo.Text = "To :";
            this.lblCC.Location = new System.Drawing.Point(6, 112);
            this.lblCC.Size = new System.Drawing.Size(80, 20);
            this.lblCC.Text = "CC :";
            this.lblAttachments.Location = new System.Drawing.Point(6, 138);
            this.lblAttachments.Size = new System.Drawing.Size(80, 20);
            this.lblAttachments.Text = "Attachments :";
            this.txtFrom.Location = new System.Drawing.Point(90, 6);
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.ReadOnly = true;
            this.txtFrom.Size = new System.Drawing.Size(600, 20);
            this.txtSubject.Location = new System.Drawing.Point(90, 32);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.ReadOnly = true;
            this.txtSubject.Size = new System.Drawing.Size(600, 20);
            this.txtDate.Location = new System.Drawing.Point(90, 58);
            this.txtDate.Name = "txtDate";
            this.txtDate.ReadOnly = true;
            this.txtDate.Size = new System.Drawing.Size(600, 20);
            this.txtTo.Location = new System.Drawing.Point(90, 84);
            this.txtTo.Name = "txtTo";
            this.txtTo.ReadOnly = true;
            this.txtTo.Size = new System.Drawing.Size(600, 20);
            this.txtCC.Location = new System.Drawing.Point(90, 110);
            this.txtCC.Name = "txtCC";
            this.txtCC.ReadOnly = true;
            this.txtCC.Size = new System.Drawing.Size(600, 20);
            this.lstAttachments.Location = new System.Drawing.Point(90, 136);
            this.lstAttachments.Name = "lstAttachments";
            this.lstAttachments.Size = new System.Drawing.Size(600, 48);
            this.lstAttachments.SmallImageList = this.fileIcons.Images;
            this.lstAttachments.View = View.List;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.pnlButtons);
            this.Name = "Form1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Torvinia OST to PST";
            this.pnlButtons.ResumeLayout(false);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.splitRight.Panel1.ResumeLayout(false);
            this.splitRight.Panel2.ResumeLayout(false);
            this.splitRight.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
