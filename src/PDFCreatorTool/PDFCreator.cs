/*
 * Turns an email message, either a MailMessage or a MapiMessage, into a PDF by way of a temporary
 * HTML file. Each conversion picks a random name under the temp folder and builds a bold header
 * block with the sender, date, recipients, subject and attachment names. It saves the attachments
 * in that folder, has Aspose.Email write the message itself as HTML, and puts the header bytes in
 * front of that file. A converter executable in the application folder then turns the HTML into
 * the target PDF. The HTML file is deleted only once the converter exits with code zero.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Email;
using Aspose.Email.Mapi;
namespace PDFCreatorTool
{
    //Create Pdf from msg header creates a html file from header and appends the body rest and then change ti to pdf
    public class PDFCreator
    {
        /// <summary>
        /// Folder for the HTML file and saved attachments; a conversion sets it to the system temp
        /// folder when it is null or empty, and later calls keep that value.
        /// </summary>
        private string temppath;

        public string tempPath
        {
            get { return temppath; }
            set { temppath = value; }
        }

        /// <summary>
        /// Makes a random file name stem by folding the 16 GUID bytes into one 32-bit value with
        /// XOR.
        /// </summary>
        public string GetFormNumber()
        {
            byte[] buffer = Guid.NewGuid().ToByteArray();
            uint number = BitConverter.ToUInt32(buffer, 0) ^
                                BitConverter.ToUInt32(buffer, 4) ^
                                BitConverter.ToUInt32(buffer, 8) ^
                                BitConverter.ToUInt32(buffer, 12);

            // X15 pads to 15 hex digits, so a uint, which has at most 8 digits, always gets
            // leading zeros, e.g. 0x1A2B becomes 000000000001A2B.
            return number.ToString("X15");
        }

        /// <summary>
        /// Lists every recipient of the given MAPI type as "Name (address); " and returns an empty
        /// string when none match, which callers read as no such line.
        /// </summary>
        public string GetReciepent(MapiMessage message, MapiRecipientType type)
        {
            string recipients = "";
            try
            {
                foreach (MapiRecipient recipient in message.Recipients)
                {
                    if (recipient.RecipientType == type)
                    {
                        recipients += recipient.DisplayName + " (" + recipient.EmailAddress + ")";
                        recipients += "; ";
                    }
                }
                // Cuts only the final character, the trailing space, so the last semicolon stays:
                // one recipient gives "Ann (a@x);". If an exception stops the loop, this trim is
                // skipped and the partial text is returned.
                if (recipients.Length > 1)
                    recipients = recipients.Substring(0, recipients.Length - 1);
            }
            catch { }
            return recipients;

        }

        /// <summary>
        /// Same formatting as the MAPI overload, but for every address in a MailAddressCollection.
        /// </summary>
        public string GetReciepent(MailAddressCollection address)
        {
            string recipients = "";
            try
            {
                foreach (MailAddress recipient in address)
                {
                    recipients += recipient.DisplayName + " (" + recipient.Address + ")";
                    recipients += "; ";
                }
                if (recipients.Length > 1)
                    recipients = recipients.Substring(0, recipients.Length - 1);
            }
            catch { }
            return recipients;

        }

        /// <summary>
        /// Builds the PDF at FileName from a MailMessage. Every failure comes out as an IOException
        /// that names the target file.
        /// </summary>
        public void CreatePDFFromHTMLFile(MailMessage message, string FileName)
        {
            try
            {
                if (string.IsNullOrEmpty(tempPath))
                {
                    tempPath = System.IO.Path.GetTempPath();
                }
                // The random stem keeps parallel or repeated conversions from sharing one HTML
                // file in the same folder.
                string htmlFile = Path.Combine(tempPath, GetFormNumber() + ".html");
                string contents = "<html><head><title></title></head><body style=\"font-size:12px\"><font face='Verdana'><strong>";
                try
                {
                    // Header steps share one catch, so a failure such as a missing sender drops
                    // the remaining header lines but the conversion goes on.
                    contents += "From : " + message.From.DisplayName + "(" + message.From.Address + ")" + "<br />" + Environment.NewLine;
                    contents += "Sent : " + message.Date.ToString() + "<br />" + Environment.NewLine;
                    contents += "To : " + GetReciepent(message.To) + "<br />" + Environment.NewLine;
                    // An empty result means no CC recipients, so the line is left out.
                    if (!string.IsNullOrEmpty(GetReciepent(message.CC)))
                    {
                        contents += "Cc : " + GetReciepent(message.CC) + "<br />" + Environment.NewLine;
                    }
                    if (!string.IsNullOrEmpty(GetReciepent(message.Bcc)))
                    {
                        contents += "Bcc : " + GetReciepent(message.Bcc) + "<br />" + Environment.NewLine;
                    }
                    contents += "Subject : " + message.Subject + "<br />" + Environment.NewLine;
                    try
                    {
                        if (message.Attachments != null && message.Attachments.Count > 0)
                        {
                            contents += "Attachments : ";
                            foreach (Attachment at in message.Attachments)
                            {
                                contents = contents + at.Name + "; ";
                                // Only the file name part of the attachment name is used, so each
                                // attachment lands directly in the temp folder, and two
                                // attachments with the same name overwrite each other.
                                string attFile = System.IO.Path.Combine(tempPath, System.IO.Path.GetFileName(at.Name));
                                at.Save(attFile);
                            }
                            contents = contents + "<br />" + Environment.NewLine;
                        }
                    }
                    catch
                    { }
                }
                catch
                {

                }
                // Closes the header document; the message HTML saved below follows it in the same
                // file.
                contents += "</strong></font></body></html>" + Environment.NewLine;
                try
                {
                    try
                    {
                        // If saving fails, the inner catch lets the code go on to start the
                        // converter with a path that may not exist, and the converter's exit code
                        // decides the outcome.
                        message.Save(htmlFile, Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.HtmlFormat));
                        if (File.Exists(htmlFile))
                        {
                            // The header only reaches the file when Aspose has written it.
                            prepend(contents, htmlFile);
                        }
                    }
                    catch { }
                    string converterPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PDFCreatorTool_HTML2PDF.exe");
                    ProcessStartInfo info;
                    info = new ProcessStartInfo();
                    info.FileName = converterPath;
                    info.UseShellExecute = false;
                    info.CreateNoWindow = true;
                    info.WindowStyle = ProcessWindowStyle.Hidden;
                    // Both paths are quoted so spaces in folder or file names stay within one
                    // argument.
                    info.Arguments = "\"" + htmlFile + "\" \"" + FileName + "\"";
                    using (Process proc = Process.Start(info))
                    {
                        // Waits for the converter to finish, then treats any nonzero exit code as
                        // failure.
                        proc.WaitForExit();
                        if (proc.ExitCode != 0)
                            throw new IOException("The PDF converter stopped with exit code " + proc.ExitCode + ".");
                    }
                    // Reached only after a successful conversion, so on failure the HTML and the
                    // attachments stay in the temp folder.
                    File.Delete(htmlFile);
                }
                catch (Exception)
                {
                    // Rethrows unchanged so the outer handler wraps it once with the target file
                    // name.
                    throw;
                }
            }
            catch (Exception ex) { throw new IOException("Could not create " + FileName + ": " + ex.Message, ex); }
        }

        /// <summary>
        /// Returns a new array with all of first followed by all of second; for lengths 3 and 5 the
        /// result has 8 bytes and second starts at index 3.
        /// </summary>
        public static byte[] Combine(byte[] first, byte[] second)
        {
            byte[] ret = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, ret, 0, first.Length);
            Buffer.BlockCopy(second, 0, ret, first.Length, second.Length);
            return ret;
        }

        /// <summary>
        /// Writes text in front of the existing bytes of file.
        /// </summary>
        public void prepend(string text, string file)
        {
            try
            {
                // Encoding.Default is the system's default encoding, so non-ASCII header text
                // takes whatever byte form that encoding gives.
                byte[] convertedStringBytes = Encoding.Default.GetBytes(text);
                byte[] fileBytes = File.ReadAllBytes(file);

                // An empty file is left untouched. Any read or write error is swallowed, so a
                // failed prepend gives a PDF without the header.
                if (fileBytes.Count() > 0)
                    File.WriteAllBytes(file, Combine(convertedStringBytes, fileBytes));
            }
            catch
            {
            }

        }

        /// <summary>
        /// The MapiMessage version of the conversion. It follows the same steps but reads sender,
        /// delivery time and recipients from MAPI properties.
        /// </summary>
        public void CreatePDFFromHTMLFile(MapiMessage message, string FileName)
        {
            try
            {
                if (string.IsNullOrEmpty(tempPath))
                {
                    tempPath = System.IO.Path.GetTempPath();
                }
                string htmlFile = Path.Combine(tempPath, GetFormNumber() + ".html");
                string contents = "<html><head><title></title></head><body style=\"font-size:12px\"><font face='Verdana'><strong>";
                try
                {
                    contents += "From : " + message.SenderName + "(" + message.SenderEmailAddress + ")" + "<br />" + Environment.NewLine;
                    contents += "Sent : " + message.DeliveryTime.ToString() + "<br />" + Environment.NewLine;
                    // Recipients are split by their MAPI type, so each header line lists only the
                    // To, CC or BCC entries.
                    contents += "To : " + GetReciepent(message, MapiRecipientType.MAPI_TO) + "<br />" + Environment.NewLine;
                    if (!string.IsNullOrEmpty(GetReciepent(message, MapiRecipientType.MAPI_CC)))
                    {
                        contents += "Cc : " + GetReciepent(message, MapiRecipientType.MAPI_CC) + "<br />" + Environment.NewLine;
                    }
                    if (!string.IsNullOrEmpty(GetReciepent(message, MapiRecipientType.MAPI_BCC)))
                    {
                        contents += "Bcc : " + GetReciepent(message, MapiRecipientType.MAPI_BCC) + "<br />" + Environment.NewLine;
                    }
                    contents += "Subject : " + message.Subject + "<br />" + Environment.NewLine;
                    try
                    {
                        if (message.Attachments != null && message.Attachments.Count > 0)
                        {
                            contents += "Attachments : ";
                            foreach (MapiAttachment at in message.Attachments)
                            {
                                // MAPI attachments expose FileName instead of Name; that name is
                                // used both in the header and for the saved copy.
                                contents = contents + at.FileName + "; ";
                                string attFile = System.IO.Path.Combine(tempPath, System.IO.Path.GetFileName(at.FileName));
                                at.Save(attFile);
                            }
                            contents = contents + "<br />" + Environment.NewLine;
                        }
                    }
                    catch
                    { }
                }
                catch
                {

                }
                contents += "</strong></font></body></html>" + Environment.NewLine;
                try
                {
                    try
                    {
                        // Same save-then-prepend order as the MailMessage version; the header must
                        // be put in front only after Aspose has created the file.
                        message.Save(htmlFile, Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.HtmlFormat));
                        if (File.Exists(htmlFile))
                        {
                            prepend(contents, htmlFile);
                        }
                    }
                    catch { }
                    string converterPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PDFCreatorTool_HTML2PDF.exe");
                    ProcessStartInfo info;
                    info = new ProcessStartInfo();
                    info.FileName = converterPath;
                    info.UseShellExecute = false;
                    info.CreateNoWindow = true;
                    info.WindowStyle = ProcessWindowStyle.Hidden;
                    info.Arguments = "\"" + htmlFile + "\" \"" + FileName + "\"";
                    using (Process proc = Process.Start(info))
                    {
                        proc.WaitForExit();
                        // A nonzero exit code becomes an IOException, and the outer catch wraps it
                        // with the target file name.
                        if (proc.ExitCode != 0)
                            throw new IOException("The PDF converter stopped with exit code " + proc.ExitCode + ".");
                    }
                    File.Delete(htmlFile);
                }
                catch (Exception)
                {
                    throw;
                }
            }
            catch (Exception ex) { throw new IOException("Could not create " + FileName + ": " + ex.Message, ex); }
        }

    }
}
