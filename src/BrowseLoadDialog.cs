/*
 * A modal dialog collects the OST file to convert and a temp folder, then closes. The caller reads
 * CancelProcess, OSTFilePath and tempPath after it closes. Load sets CancelProcess to true, so
 * closing by Cancel or the title bar counts as a cancel. Only Proceed with an existing file sets
 * it to false. The caller must assign pd first, because both validation messages read pd.pd_title.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Resources;
using System.IO;

namespace CaldeBex
{
    public class BrowseLoadDialog : Form
    {
        public BrowseLoadDialog()
        {
            InitializeComponent();
        }

        private Product _pd;
        public Product pd { get { return _pd; } set { _pd = value; } }

        private bool _Cancel;
        public bool CancelProcess { get { return _Cancel; } set { _Cancel = value; } }

        private string _ostFilePath;
        public string OSTFilePath { get { return _ostFilePath; } set { _ostFilePath = value; } }

        private string _tempPath;
        public string tempPath { get { return _tempPath; } set { _tempPath = value; } }

        #region click events

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CancelProcess = true;
            this.Close();
        }

        /// <summary>
        /// The path box is disabled, so this browse is the only way to fill it. A cancelled browse
        /// keeps the earlier path.
        /// </summary>
        private void btOstFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "OST file (*.ost)|*.ost";
            ofd.Title = "Select folder to convert...";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                OSTFilePath = ofd.FileName;
                tbOstFile.Text = OSTFilePath;
            }

        }

        /// <summary>
        /// A cancelled browse leaves the temp path as it was, defaulting to the system temp folder
        /// set at load.
        /// </summary>
        private void btnBrowsTempPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                tempPath = fbd.SelectedPath;
                txtTemp.Text = tempPath;
            }
        }

        /// <summary>
        /// CancelProcess starts as true here so that every exit except a successful Proceed reports
        /// a cancel.
        /// </summary>
        private void BrowseLoadDialog_Load(object sender, EventArgs e)
        {
            CancelProcess = true;

            tempPath = "";
            tempPath = Path.GetTempPath();
            txtTemp.Text = tempPath;
        }

        /// <summary>
        /// The path is re-read from the box, which holds the last file browsed. An empty path and a
        /// missing file each show a message and keep the dialog open. The temp folder is not
        /// checked here.
        /// </summary>
        private void btnStartProceed_Click(object sender, EventArgs e)
        {
            OSTFilePath = tbOstFile.Text;

            if (String.IsNullOrEmpty(OSTFilePath))
            {
                MessageBox.Show("Required Field : Please browse for valid OST file or Zimbra folder (*.gz) file...", pd.pd_title);
                return;
            }
            else if (!File.Exists(OSTFilePath))
            {
                MessageBox.Show("Unable to find Outlook OST or Zimbra folder file 'if file is password protected please help it provide password' . Please browse again for valid OST file...", pd.pd_title);
                return;
            }
            
            // only allow us to leave when everything is valid
            CancelProcess = false;
            this.Close();
        }

        #endregion click events

        #region Browse Load Form Control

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseLoadDialog));
            this.lblOstFile = new System.Windows.Forms.Label();
            this.lblTempPath = new System.Windows.Forms.Label();
            this.tbOstFile = new System.Windows.Forms.TextBox();
            this.txtTemp = new System.Windows.Forms.TextBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.btOstFile = new System.Windows.Forms.Button();
            this.btnBrowsTempPath = new System.Windows.Forms.Button();
            this.btnStartProceed = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblOstFile
            // 
            this.lblOstFile.AutoSize = true;
            this.lblOstFile.BackColor = System.Drawing.Color.Transparent;
            this.lblOstFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblOstFile.ForeColor = System.Drawing.Color.Black;
            this.lblOstFile.Location = new System.Drawing.Point(8, 34);
            this.lblOstFile.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOstFile.Name = "lblOstFile";
            this.lblOstFile.Size = new System.Drawing.Size(117, 13);
            this.lblOstFile.TabIndex = 0;
            this.lblOstFile.Text = "Select OST File :";
            // 
            // lblTempPath
            // 
            this.lblTempPath.AutoSize = true;
            this.lblTempPath.BackColor = System.Drawing.Color.Transparent;
            this.lblTempPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTempPath.ForeColor = System.Drawing.Color.Black;
            this.lblTempPath.Location = new System.Drawing.Point(8, 82);
            this.lblTempPath.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTempPath.Name = "lblTempPath";
            this.lblTempPath.Size = new System.Drawing.Size(84, 13);
            this.lblTempPath.TabIndex = 2;
            this.lblTempPath.Text = "Temp Folder :";
            // 
            // tbOstFile
            // 
            this.tbOstFile.Enabled = false;
            this.tbOstFile.Location = new System.Drawing.Point(153, 31);
            this.tbOstFile.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tbOstFile.Name = "tbOstFile";
            this.tbOstFile.Size = new System.Drawing.Size(349, 20);
            this.tbOstFile.TabIndex = 3;
            // 
            // txtTemp
            // 
            this.txtTemp.Enabled = false;
            this.txtTemp.Location = new System.Drawing.Point(153, 79);
            this.txtTemp.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txtTemp.Name = "txtTemp";
            this.txtTemp.Size = new System.Drawing.Size(349, 20);
            this.txtTemp.TabIndex = 5;
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.Color.White;
            this.cmdCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.cmdCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(342, 117);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(78, 27);
            this.cmdCancel.TabIndex = 10;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdCancel.UseVisualStyleBackColor = false;
            this.cmdCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btOstFile
            // 
            this.btOstFile.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btOstFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOstFile.Location = new System.Drawing.Point(517, 31);
            this.btOstFile.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btOstFile.Name = "btOstFile";
            this.btOstFile.Size = new System.Drawing.Size(82, 24);
            this.btOstFile.TabIndex = 6;
            this.btOstFile.Text = "Browse";
            this.btOstFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btOstFile.UseVisualStyleBackColor = true;
            this.btOstFile.Click += new System.EventHandler(this.btOstFile_Click);
            // 
            // btnBrowsTempPath
            // 
            this.btnBrowsTempPath.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnBrowsTempPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowsTempPath.Location = new System.Drawing.Point(517, 75);
            this.btnBrowsTempPath.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnBrowsTempPath.Name = "btnBrowsTempPath";
            this.btnBrowsTempPath.Size = new System.Drawing.Size(82, 24);
            this.btnBrowsTempPath.TabIndex = 8;
            this.btnBrowsTempPath.Text = "Browse";
            this.btnBrowsTempPath.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBrowsTempPath.UseVisualStyleBackColor = true;
            this.btnBrowsTempPath.Click += new System.EventHandler(this.btnBrowsTempPath_Click);
            // 
            // btnStartProceed
            // 
            this.btnStartProceed.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnStartProceed.BackColor = System.Drawing.Color.DimGray;
            this.btnStartProceed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnStartProceed.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnStartProceed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStartProceed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnStartProceed.ForeColor = System.Drawing.Color.White;
            this.btnStartProceed.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStartProceed.Location = new System.Drawing.Point(250, 117);
            this.btnStartProceed.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnStartProceed.Name = "btnStartProceed";
            this.btnStartProceed.Size = new System.Drawing.Size(88, 27);
            this.btnStartProceed.TabIndex = 9;
            this.btnStartProceed.Text = "Proceed";
            this.btnStartProceed.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStartProceed.UseVisualStyleBackColor = false;
            this.btnStartProceed.Click += new System.EventHandler(this.btnStartProceed_Click);
            // 
            // BrowseLoadDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(610, 156);
            this.Controls.Add(this.lblOstFile);
            this.Controls.Add(this.btOstFile);
            this.Controls.Add(this.tbOstFile);
            this.Controls.Add(this.btnBrowsTempPath);
            this.Controls.Add(this.txtTemp);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.lblTempPath);
            this.Controls.Add(this.btnStartProceed);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BrowseLoadDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Browse OST File";
            this.Load += new System.EventHandler(this.BrowseLoadDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private IContainer components;
        private Label lblOstFile;
        private Label lblTempPath;
        private TextBox tbOstFile;
        private TextBox txtTemp;
        private Button btOstFile;
        private Button btnBrowsTempPath;
        private Button btnStartProceed;
        private Button cmdCancel;

        #endregion Browse Load Form Control
    }
}
