/*
 * Part of Form1 that sets the product name, switches the progress bar between block and marquee
 * styles around work, and, in Form1_Shown, writes the activation state into the window title. When
 * software_activation() returns false, the product's RTF offer message is converted to HTML, saved
 * to a temp file and loaded into webBrowser1.
 */
using Aspose.Email;
using Aspose.Email.Storage.Pst;
using Microsoft.Exchange.WebServices.Data;
using MRG.Controls.UI;
using System;
using System.IO;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.Identity.Client;


namespace CaldeBex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Gives PdName a default before any Form1 exists; Form1_Shown later replaces it with
        /// currentproduct.pd_title.
        /// </summary>
        static Form1()
        {
            PdName = "Torvinia OST to PST";
        }
        /// <summary>
        /// This function is used to change the maquee time progress to samless.
        /// </summary>              

        private void ChangeSpeedToSmooth()
        {
            this.pgsForm.ProgressStyle = ProgressBarStyle.Blocks;


        }

        private void Filebrowser()
        {
            // Filebrowser shows a wait cursor and locks the tree; bkwFilebrowser restores the
            // cursor and tree but leaves the bar in Marquee, not Blocks.
            this.Cursor = Cursors.WaitCursor;
            this.pgsForm.ProgressStyle = ProgressBarStyle.Blocks;

            treeView1.Enabled = false;
        }
        private void bkwFilebrowser()
        {
            treeView1.Enabled = true;
            this.Cursor = Cursors.Default;
            this.pgsForm.ProgressStyle = ProgressBarStyle.Marquee;
        }
        private void SetMarueeTime()
        {

            this.pgsForm.ProgressStyle = ProgressBarStyle.Marquee;

        }

        private void Form1_Shown()
        {
            if (software_activation())
            {
                // Errors while reading the product details are shown in a message box instead of
                // stopping the form.
                try
                {
                    PdName = currentproduct.pd_title;
                    appsActivity = "Activated";
                    this.Text = PdName + " ... [Already Activated]";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, currentproduct.pd_title);
                }

            }
            else
            {
                try
                {
                    appsActivity = "Not Activated";
                    PdName = currentproduct.pd_title;
                    this.Text = PdName + " ... [Evaluation mode]...[Not Activated]";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, currentproduct.pd_title);
                }


                // Runs only for a non-empty offer message; any failure here is ignored, so the
                // form still opens without the offer.
                try
                {
                    if (!string.IsNullOrEmpty(currentproduct.offermessage))
                    {
                        // The file name under the temp folder is fixed, so any earlier copy is
                        // deleted first.
                        string fileWithPath = Path.GetTempPath() + "offer-info.html";

                        if (System.IO.File.Exists(fileWithPath))
                        {
                            System.IO.File.Delete(fileWithPath);
                        }
                        string offerHtml = ConvertRTFToHTML(currentproduct.offermessage);
                        System.IO.File.WriteAllText(fileWithPath, offerHtml);

                        // A rooted local path gives a file Uri, so the browser opens the saved
                        // HTML.
                        webBrowser1.Url = new Uri(fileWithPath);
                    }
                }
                catch
                {

                }
            }
        }

        private void Filebrowser1()
        {
            this.pgsForm.ProgressStyle = ProgressBarStyle.Marquee;
        }
        private void SetMarqueeTime1()
        {
            //Changed speed of the progress bar to marque mode ( continious moving mode)
            this.pgsForm.ProgressStyle = ProgressBarStyle.Marquee;

        }

    }
}
