/*
 * Shows a product's title and version, an edition line and a licence status, opens the product's
 * buy address, and sends a typed key to the licence server for activation. Callers must pass a
 * product to updateConcranteProd and a licence to updateCurrLice before the buttons are used,
 * because the Buy and Activate handlers read the stored product and Activate writes to the stored
 * licence. The licence is kept by reference, so a status set by Activate is also seen by whoever
 * passed that object in.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Torvinia.Licensing;

namespace CaldeBex
{
    // Purchase and activation: shows product, version and edition, opens the buy page, sends a key to the licence server.
    public class BuyNowForm : Form
    {
        private Product product;
        private Lisense licence;
        private Label lblProduct;
        private Label lblEdition;
        private Label lblStatus;
        private Label lblKey;
        private TextBox txtKey;
        private Button btnBuy;
        private Button btnActivate;
        private Button btnClose;

        public BuyNowForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the product for the button handlers. The caption gets the title alone, and the top
        /// label gets title, a space and version, so title "Tool" with version "2.0" shows "Tool
        /// 2.0".
        /// </summary>
        public void updateConcranteProd(Product pd)
        {
            product = pd;
            Text = pd.pd_title;
            lblProduct.Text = pd.pd_title + " " + pd.pd_version;
        }

        public void updateCurrLice(Lisense currentLicence)
        {
            // Holds the caller's object itself, not a copy, so btnActivate_Click's status change
            // reaches the caller.
            licence = currentLicence;
            lblStatus.Text = "Licence : " + currentLicence.STATUS;
        }

        public void updateVersion(string edition)
        {
            lblEdition.Text = "Edition : " + edition;
        }

        private void btnBuy_Click(object sender, EventArgs e)
        {
            // First tries to start the buy address directly. If that throws, it falls back to
            // xdg-open. If that also throws, it shows the address and the error text so the user
            // can open it by hand.
            try
            {
                Process.Start(product.pd_buyurl);
            }
            catch
            {
                // Mono's shell execute does not open web addresses; the desktop's opener does.
                try
                {
                    // The quotes keep the whole address as a single argument to xdg-open.
                    Process.Start("xdg-open", "\"" + product.pd_buyurl + "\"");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Please open " + product.pd_buyurl + " in your browser. (" + ex.Message + ")", product.pd_title);
                }
            }
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            string answer;
            // A key that is empty or only spaces is refused before any server call. The key is
            // trimmed both for this test and for the value sent.
            if (string.IsNullOrEmpty(txtKey.Text.Trim()))
            {
                MessageBox.Show("Please enter your licence key.", product.pd_title);
                return;
            }
            bool activated = LicenseServer.Activate(product.productCode, txtKey.Text.Trim(), Environment.MachineName, out answer);
            // Whatever Activate returns, the status is overwritten, and the server's answer text
            // is then shown as given.
            licence.STATUS = activated ? "Activated" : "Not Activated";
            lblStatus.Text = "Licence : " + licence.STATUS;
            MessageBox.Show(answer, product.pd_title);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lblProduct = new Label();
            this.lblEdition = new Label();
            this.lblStatus = new Label();
            this.lblKey = new Label();
            this.txtKey = new TextBox();
            this.btnBuy = new Button();
            this.btnActivate = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lblProduct.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblProduct.Location = new System.Drawing.Point(12, 12);
            this.lblProduct.Size = new System.Drawing.Size(420, 24);
            this.lblEdition.Location = new System.Drawing.Point(12, 44);
            this.lblEdition.Size = new System.Drawing.Size(420, 20);
            this.lblStatus.Location = new System.Drawing.Point(12, 68);
            this.lblStatus.Size = new System.Drawing.Size(420, 20);
            this.lblKey.Location = new System.Drawing.Point(12, 102);
            this.lblKey.Size = new System.Drawing.Size(90, 20);
            this.lblKey.Text = "Licence key :";
            this.txtKey.Location = new System.Drawing.Point(108, 99);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(324, 20);
            this.btnBuy.Location = new System.Drawing.Point(140, 136);
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new System.Drawing.Size(92, 28);
            this.btnBuy.Text = "Buy Now";
            this.btnBuy.Click += new EventHandler(this.btnBuy_Click);
            this.btnActivate.Location = new System.Drawing.Point(240, 136);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(92, 28);
            this.btnActivate.Text = "Activate";
            this.btnActivate.Click += new EventHandler(this.btnActivate_Click);
            this.btnClose.Location = new System.Drawing.Point(340, 136);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(92, 28);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new System.Drawing.Size(446, 178);
            this.Controls.AddRange(new Control[] { this.lblProduct, this.lblEdition, this.lblStatus, this.lblKey, this.txtKey, this.btnBuy, this.btnActivate, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BuyNowForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
