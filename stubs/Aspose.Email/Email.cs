// Stand-in for the Aspose.Email library (namespaces Aspose.Email, .Calendar, .Tools.Converters),
// written for the Torvinia OST converter from its calls; not the vendor's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MimeKit;

namespace Aspose.Email
{
    public enum MailMessageSaveType { EmlxFormat, HtmlFormat }

    public class SaveOptions
    {
        internal readonly string Format;
        private SaveOptions(string format) { Format = format; }

        public static SaveOptions DefaultEml { get { return new SaveOptions("eml"); } }
        public static SaveOptions DefaultHtml { get { return new SaveOptions("html"); } }

        public static SaveOptions CreateSaveOptions(MailMessageSaveType type)
        {
            return new SaveOptions(type == MailMessageSaveType.EmlxFormat ? "emlx" : "html");
        }
    }

    public class MailAddress
    {
        internal MailAddress(MailboxAddress address) { DisplayName = address.Name; Address = address.Address; }
        public string DisplayName { get; private set; }
        public string Address { get; private set; }
    }

    public class MailAddressCollection : List<MailAddress>
    {
        internal MailAddressCollection(InternetAddressList list) : base(list.Mailboxes.Select(m => new MailAddress(m))) { }
    }

    public class Attachment
    {
        private readonly MimePart part;
        internal Attachment(MimePart part) { this.part = part; }
        public string Name { get { return part.FileName; } }

        public void Save(string path)
        {
            using (FileStream stream = File.Create(path))
                part.Content.DecodeTo(stream);
        }
    }

    // A mail message kept as a MimeKit message (the program only reads and saves it).
    public class MailMessage
    {
        /// <summary>
        /// The message always starts as an empty MimeMessage, and no member here fills it, so From
        /// gives null and To, CC and Bcc are empty. Aspose's MailMessage, unlike this stub, can be
        /// filled through its setters or loaded from a file with MailMessage.Load.
        /// </summary>
        private readonly MimeMessage mime = new MimeMessage();

        public MailAddress From
        {
            get
            {
                MailboxAddress from = mime.From.Mailboxes.FirstOrDefault();
                return from == null ? null : new MailAddress(from);
            }
        }
        public DateTime Date { get { return mime.Date.LocalDateTime; } }
        public MailAddressCollection To { get { return new MailAddressCollection(mime.To); } }
        public MailAddressCollection CC { get { return new MailAddressCollection(mime.Cc); } }
        public MailAddressCollection Bcc { get { return new MailAddressCollection(mime.Bcc); } }
        public string Subject { get { return mime.Subject; } }
        public List<Attachment> Attachments { get { return mime.Attachments.OfType<MimePart>().Select(p => new Attachment(p)).ToList(); } }

        public void Save(string path, SaveOptions options)
        {
            Writers.Save(mime, path, options, false);
        }
    }
}

namespace Aspose.Email.Calendar
{
    public enum AppointmentSaveFormat { Ics }
}

namespace Aspose.Email.Tools.Converters
{
    // Only here so that the program's "using Aspose.Email.Tools.Converters;" compiles.
    internal static class NamespaceAnchor { }
}
