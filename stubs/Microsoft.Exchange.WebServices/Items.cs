// Stand-in for the EWS Managed API item types (Microsoft.Exchange.WebServices.Data), written for this
// project; not the vendor's code. Item.Save writes the item as a file in its folder's directory:
// <guid>.eml (MIME content unchanged) or <guid>.item (UTF-8 "Name=Value" lines, \ \r \n escaped).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum BodyType { Text }

    public enum MapiPropertyType { Integer, SystemTime }

    public enum FileAsMapping { None, SurnameCommaGivenName }

    public enum PhysicalAddressKey { Home, Business, Other }

    public enum EmailAddressKey { EmailAddress1, EmailAddress2, EmailAddress3 }

    public enum PhoneNumberKey
    {
        AssistantPhone, BusinessFax, BusinessPhone, BusinessPhone2, Callback, CarPhone, CompanyMainPhone, HomeFax,
        HomePhone, HomePhone2, Isdn, MobilePhone, OtherTelephone, Pager, PrimaryPhone, RadioPhone, Telex, TtyTddPhone
    }

    public class MessageBody
    {
        internal readonly BodyType Type;
        internal readonly string Text;

        public MessageBody(BodyType bodyType, string text)
        {
            Type = bodyType;
            Text = text;
        }

        /// <summary>
        /// A bare string becomes a Text body here, while the EWS API makes it an HTML body; this
        /// BodyType has no HTML member.
        /// </summary>
        public static implicit operator MessageBody(string text)
        {
            return new MessageBody(BodyType.Text, text);
        }
    }

    public class MimeContent
    {
        internal readonly byte[] Content;

        public MimeContent(string characterSet, byte[] content)
        {
            // The character set is dropped, where the real class keeps it in CharacterSet.
            Content = content;
        }
    }

    public class ExtendedPropertyDefinition
    {
        internal readonly int Tag;
        internal readonly MapiPropertyType Type;

        public ExtendedPropertyDefinition(int tag, MapiPropertyType type)
        {
            Tag = tag;
            Type = type;
        }
    }

    public class AttachmentCollection
    {
        internal readonly List<KeyValuePair<string, byte[]>> Files = new List<KeyValuePair<string, byte[]>>();

        /// <summary>
        /// Returns nothing, where the EWS method returns the new FileAttachment.
        /// </summary>
        public void AddFileAttachment(string name, byte[] content)
        {
            Files.Add(new KeyValuePair<string, byte[]>(name, content));
        }
    }

    public abstract class Item
    {
        private readonly ExchangeService service;
        private readonly List<KeyValuePair<ExtendedPropertyDefinition, object>> extended = new List<KeyValuePair<ExtendedPropertyDefinition, object>>();

        protected Item(ExchangeService service, string itemClass)
        {
            this.service = service;
            ItemClass = itemClass;
            Attachments = new AttachmentCollection();
        }

        public string ItemClass { get; set; }
        public string Subject { get; set; }
        public MessageBody Body { get; set; }
        public MimeContent MimeContent { get; set; }
        public AttachmentCollection Attachments { get; private set; }

        public void SetExtendedProperty(ExtendedPropertyDefinition extendedPropertyDefinition, object value)
        {
            // Each call adds another entry, so setting one property twice writes both values,
            // while the EWS API replaces the earlier value.
            extended.Add(new KeyValuePair<ExtendedPropertyDefinition, object>(extendedPropertyDefinition, value));
        }

        public void Save(FolderId parentFolderId)
        {
            // Each call writes a new file under a fresh GUID name and the item gets no Id, so
            // saving twice makes two copies, where the real API refuses a second Save of an item
            // that already has an Id.
            string file = Path.Combine(service.FolderDir(parentFolderId), Guid.NewGuid().ToString("N"));
            if (MimeContent != null)
            {
                File.WriteAllBytes(file + ".eml", MimeContent.Content);
                return;
            }
            List<string> lines = new List<string>();
            Put(lines, "ItemClass", ItemClass);
            Put(lines, "Subject", Subject);
            if (Body != null)
            {
                Put(lines, "BodyType", Body.Type);
                Put(lines, "Body", Body.Text);
            }
            WriteFields(lines);
            foreach (KeyValuePair<ExtendedPropertyDefinition, object> p in extended)
                Put(lines, "ExtendedProperty", string.Format("0x{0:X4}|{1}|{2}", p.Key.Tag, p.Key.Type, Format(p.Value)));
            foreach (KeyValuePair<string, byte[]> a in Attachments.Files)
                Put(lines, "Attachment", a.Key + "|" + Convert.ToBase64String(a.Value ?? new byte[0]));
            File.WriteAllLines(file + ".item", lines.ToArray(), new UTF8Encoding(false));
        }

        protected virtual void WriteFields(List<string> lines)
        {
        }

        // Adds "name=value" unless the value is unset (null, empty, DateTime.MinValue).
        protected static void Put(List<string> lines, string name, object value)
        {
            string s = Format(value);
            if (!string.IsNullOrEmpty(s))
                lines.Add(name + "=" + s.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n"));
        }

        private static string Format(object value)
        {
            if (value is DateTime)
                return (DateTime)value == DateTime.MinValue ? null : ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    public class EmailMessage : Item
    {
        public EmailMessage(ExchangeService service) : base(service, "IPM.Note") { }
    }

    public class PhysicalAddressEntry
    {
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string CountryOrRegion { get; set; }
        public string PostalCode { get; set; }
    }

    public class EmailAddress
    {
        public string Name { get; set; }
        public string Address { get; set; }
    }

    public class Contact : Item
    {
        public Contact(ExchangeService service) : base(service, "IPM.Contact")
        {
            PhysicalAddresses = new Dictionary<PhysicalAddressKey, PhysicalAddressEntry>();
            EmailAddresses = new Dictionary<EmailAddressKey, EmailAddress>();
            PhoneNumbers = new Dictionary<PhoneNumberKey, string>();
        }

        public string DisplayName { get; set; }
        public string GivenName { get; set; }
        public string MiddleName { get; set; }
        public string Surname { get; set; }
        public string Initials { get; set; }
        public string NickName { get; set; }
        public FileAsMapping FileAsMapping { get; set; }
        public string CompanyName { get; set; }
        public string Department { get; set; }
        public string Manager { get; set; }
        public string OfficeLocation { get; set; }
        public string Profession { get; set; }
        public string JobTitle { get; set; }
        public string AssistantName { get; set; }
        public string BusinessHomePage { get; set; }
        public string SpouseName { get; set; }
        public Dictionary<PhysicalAddressKey, PhysicalAddressEntry> PhysicalAddresses { get; private set; }
        public Dictionary<EmailAddressKey, EmailAddress> EmailAddresses { get; private set; }
        public Dictionary<PhoneNumberKey, string> PhoneNumbers { get; private set; }

        protected override void WriteFields(List<string> lines)
        {
            Put(lines, "DisplayName", DisplayName);
            Put(lines, "GivenName", GivenName);
            Put(lines, "MiddleName", MiddleName);
            Put(lines, "Surname", Surname);
            Put(lines, "Initials", Initials);
            Put(lines, "NickName", NickName);
            if (FileAsMapping == FileAsMapping.SurnameCommaGivenName)
            {
                Put(lines, "FileAsMapping", FileAsMapping);
                Put(lines, "FileAs", string.IsNullOrEmpty(GivenName) ? Surname : Surname + ", " + GivenName);
            }
            Put(lines, "CompanyName", CompanyName);
            Put(lines, "Department", Department);
            Put(lines, "Manager", Manager);
            Put(lines, "OfficeLocation", OfficeLocation);
            Put(lines, "Profession", Profession);
            Put(lines, "JobTitle", JobTitle);
            Put(lines, "AssistantName", AssistantName);
            Put(lines, "BusinessHomePage", BusinessHomePage);
            Put(lines, "SpouseName", SpouseName);
            foreach (KeyValuePair<PhysicalAddressKey, PhysicalAddressEntry> a in PhysicalAddresses)
            {
                string p = "PhysicalAddress." + a.Key + ".";
                Put(lines, p + "Street", a.Value.Street);
                Put(lines, p + "City", a.Value.City);
                Put(lines, p + "State", a.Value.State);
                Put(lines, p + "PostalCode", a.Value.PostalCode);
                Put(lines, p + "CountryOrRegion", a.Value.CountryOrRegion);
            }
            foreach (KeyValuePair<EmailAddressKey, EmailAddress> e in EmailAddresses)
            {
                Put(lines, "EmailAddress." + e.Key + ".Name", e.Value.Name);
                Put(lines, "EmailAddress." + e.Key + ".Address", e.Value.Address);
            }
            foreach (KeyValuePair<PhoneNumberKey, string> n in PhoneNumbers)
                Put(lines, "PhoneNumber." + n.Key, n.Value);
        }
    }

    public class Appointment : Item
    {
        public Appointment(ExchangeService service) : base(service, "IPM.Appointment") { }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Location { get; set; }

        protected override void WriteFields(List<string> lines)
        {
            Put(lines, "Start", Start);
            Put(lines, "End", End);
            Put(lines, "Location", Location);
        }
    }

    public class Task : Item
    {
        public Task(ExchangeService service) : base(service, "IPM.Task") { }

        public DateTime? StartDate { get; set; }
        public DateTime? DueDate { get; set; }

        protected override void WriteFields(List<string> lines)
        {
            Put(lines, "StartDate", StartDate);
            Put(lines, "DueDate", DueDate);
        }
    }
}
