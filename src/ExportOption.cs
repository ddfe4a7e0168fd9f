/*
 * Shows a dialog that collects a destination folder and an export type, then closes and leaves the
 * choices in public properties for the caller to read. On load it sets CancelProcess to false and
 * selects PST, which makes the list handler set export_mode. Browse stores the chosen folder.
 * Convert will not close the form until a folder is stored. Cancel closes it with CancelProcess
 * set to true.
 */
using System;
using System.Windows.Forms;

namespace CaldeBex
{
	public class ExportOption : Form
	{
		#region variable

		string destinationPath_value;
		bool cancelProcess_value;
		string tempPath_value;
		string export_mode_value;
		private Product product_detail;

		private System.ComponentModel.IContainer components;
		private Label lbl_dest_path;
		private TextBox txt_dest_path;
		private Button btn_browse;
		private ComboBox combo_export_type;
		private Label lbl_export_type;
		private Button btn_cancel;
		private Button btn_convert;

		#endregion


		#region property

		public string destinationPath
		{
			get { return this.destinationPath_value; }
			set { this.destinationPath_value = value; }
		}

		public bool CancelProcess
		{
			get { return this.cancelProcess_value; }
			set { this.cancelProcess_value = value; }
		}

		public string tempPath
		{
			get { return this.tempPath_value; }
			set { this.tempPath_value = value; }
		}

		public string export_mode
		{
			get { return this.export_mode_value; }
			set { this.export_mode_value = value; }
		}

		/// <summary>
		/// Must be set before Convert is clicked with no folder chosen, because its pd_title is
		/// used as the message box caption.
		/// </summary>
		public Product pd
		{
			get { return this.product_detail; }
			set { this.product_detail = value; }
		}

		#endregion


		#region constructor

		public ExportOption()
		{
			InitializeComponent();			
		}

		#endregion


		#region function

		private void cancel_Click(object sender, EventArgs e)
		{
			this.CancelProcess = true;
			this.Close();
		}

		private void convert_Click(object sender, EventArgs e)
		{
			// Only Browse_Dest_Folder sets destinationPath. The disabled text box only displays
			// the path and cannot supply one.
			if (string.IsNullOrEmpty(this.destinationPath))
			{
				MessageBox.Show("Select valid path to store resultant file.", this.pd.pd_title);
				return;
			}
			else
			{
				this.CancelProcess = false;
				this.Close();
			}
		}

		/// <summary>
		/// Maps the list text to an export_mode code. For example, "GIMAP" gives "GMAIL" and
		/// "Office_365" gives "office365". Any text that matches no case falls back to "PST". An
		/// index of -1 leaves export_mode unchanged.
		/// </summary>
		private void combo_export_type_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (combo_export_type.SelectedIndex != -1)
			{
				if (combo_export_type.Text == "PST")
				{
					this.export_mode = "PST";
				}
				else if (combo_export_type.Text == "Office_365")
				{
					this.export_mode = "office365";
				}
				else if (combo_export_type.Text == "IMAP")
				{
					this.export_mode = "IMAP";
				}
				else if (combo_export_type.Text == "GIMAP")
				{
					this.export_mode = "GMAIL";
				}
				else if (combo_export_type.Text == "UMAP")
				{
					this.export_mode = "UMAP";
				}
				else if (combo_export_type.Text == "Outlook_365")
				{
					this.export_mode = "outlook365";
				}
				else if (combo_export_type.Text == "Exchange Server")
				{
					this.export_mode = "exchangeserver";
				}
				else
				{
					this.export_mode = "PST";
				}
            }
        }

        private void Browse_Dest_Folder(object sender, EventArgs e)
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			if (fbd.ShowDialog() == DialogResult.OK)
			{
				this.destinationPath = fbd.SelectedPath;
				// The text box is updated only when the selected path is not empty.
				if (this.destinationPath != "")
				{
					txt_dest_path.Text = this.destinationPath;
				}
			}
		}

		private void ExportOption_Load(object sender, EventArgs e)
		{
			CancelProcess = false;
			// Setting the index raises SelectedIndexChanged, so export_mode is already "PST"
			// before the user changes anything. FindString returns the first item whose text
			// starts with "PST".
			combo_export_type.SelectedIndex = combo_export_type.FindString("PST");
		}
		#endregion


		#region designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportOption));
			this.lbl_dest_path = new Label();
			this.txt_dest_path = new TextBox();
			this.btn_browse = new Button();
			this.combo_export_type = new ComboBox();
			this.lbl_export_type = new Label();
			this.btn_cancel = new Button();
			this.btn_convert = new Button();
			this.SuspendLayout();
			// 
			// lbl_dest_path
			// 
			this.lbl_dest_path.AutoSize = true;
			this.lbl_dest_path.Location = new System.Drawing.Point(7, 10);
			this.lbl_dest_path.Name = "lbl_dest_path";
			this.lbl_dest_path.Size = new System.Drawing.Size(122, 13);
			this.lbl_dest_path.TabIndex = 0;
			this.lbl_dest_path.Text = "Select Destination Path";
			// 
			// txt_dest_path
			// 
			this.txt_dest_path.Enabled = false;
			this.txt_dest_path.Location = new System.Drawing.Point(7, 33);
			this.txt_dest_path.Multiline = true;
			this.txt_dest_path.Name = "txt_dest_path";
			this.txt_dest_path.Size = new System.Drawing.Size(477, 24);
			this.txt_dest_path.TabIndex = 1;
			// 
			// btn_browse
			// 
			this.btn_browse.Location = new System.Drawing.Point(387, 63);
			this.btn_browse.Name = "btn_browse";
			this.btn_browse.Size = new System.Drawing.Size(97, 26);
			this.btn_browse.TabIndex = 2;
			this.btn_browse.Text = "Browse";
			this.btn_browse.UseVisualStyleBackColor = true;
			this.btn_browse.Click += new EventHandler(this.Browse_Dest_Folder);
			// 
			// combo_export_type
			// 
			this.combo_export_type.DropDownStyle = ComboBoxStyle.DropDownList;
			this.combo_export_type.FormattingEnabled = true;
			this.combo_export_type.Items.AddRange(new object[] {
				"PST",
				"Office_365",
				"GIMAP",
				"IMAP",
				"UMAP",
				"Outlook_365",
				"Exchange Server"});
			this.combo_export_type.Location = new System.Drawing.Point(7, 97);
			this.combo_export_type.Name = "combo_export_type";
			this.combo_export_type.Size = new System.Drawing.Size(477, 21);
			this.combo_export_type.TabIndex = 24;
			this.combo_export_type.SelectedIndexChanged += new EventHandler(this.combo_export_type_SelectedIndexChanged);
			// 
			// lbl_export_type
			// 
			this.lbl_export_type.AutoSize = true;
			this.lbl_export_type.BackColor = System.Drawing.Color.Transparent;
			this.lbl_export_type.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_export_type.Location = new System.Drawing.Point(7, 74);
			this.lbl_export_type.Name = "lbl_export_type";
			this.lbl_export_type.Size = new System.Drawing.Size(91, 14);
			this.lbl_export_type.TabIndex = 23;
			this.lbl_export_type.Text = "Select Export Type";
			// 
			// btn_cancel
			// 
			this.btn_cancel.Image = ((System.Drawing.Image)(resources.GetObject("btn_cancel.Image")));
			this.btn_cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_cancel.Location = new System.Drawing.Point(265, 129);
			this.btn_cancel.Name = "btn_cancel";
			this.btn_cancel.Size = new System.Drawing.Size(85, 32);
			this.btn_cancel.TabIndex = 26;
			this.btn_cancel.Text = "Cancel";
			this.btn_cancel.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btn_cancel.UseVisualStyleBackColor = true;
			this.btn_cancel.Click += new EventHandler(this.cancel_Click);
			// 
			// btn_convert
			// 
			this.btn_convert.Image = ((System.Drawing.Image)(resources.GetObject("btn_convert.Image")));
			this.btn_convert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_convert.Location = new System.Drawing.Point(137, 129);
			this.btn_convert.Name = "btn_convert";
			this.btn_convert.Size = new System.Drawing.Size(122, 32);
			this.btn_convert.TabIndex = 25;
			this.btn_convert.Text = "Convert";
			this.btn_convert.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btn_convert.UseVisualStyleBackColor = true;
			this.btn_convert.Click += new EventHandler(this.convert_Click);
			// 
			// ExportOption
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(492, 173);
			this.ControlBox = false;
			this.Controls.Add(this.btn_cancel);
			this.Controls.Add(this.btn_convert);
			this.Controls.Add(this.combo_export_type);
			this.Controls.Add(this.lbl_export_type);
			this.Controls.Add(this.btn_browse);
			this.Controls.Add(this.txt_dest_path);
			this.Controls.Add(this.lbl_dest_path);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ExportOption";
			this.Text = "Export Option";
			this.Load += new EventHandler(this.ExportOption_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
