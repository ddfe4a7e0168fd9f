// Stand-in for the Aspose.Email library (namespace Aspose.Email.Mapi: messages and items),
// written for the Torvinia OST converter from its calls; not the vendor's code.
// Every item is an ordered property bag (see PersonalStorage.cs for the store file format);
// the typed members read and write that bag.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Aspose.Email.Mapi
{
    public enum MapiRecipientType { MAPI_TO = 1, MAPI_CC = 2, MAPI_BCC = 3 }
    public enum BodyContentType { PlainText, Html, Rtf }
    [Flags] public enum MapiMessageFlags { MSGFLAG_READ = 1 }
    public enum ContactSaveFormat { VCard }

    internal sealed class PropertyBag : List<KeyValuePair<string, string>>
    {
        public PropertyBag() { }
        public PropertyBag(IEnumerable<KeyValuePair<string, string>> items) : base(items) { }

        public string Get(string name)
        {
            foreach (KeyValuePair<string, string> p in this)
                if (p.Key == name) return p.Value;
            return null;
        }

        public IEnumerable<string> GetAll(string name)
        {
            return this.Where(p => p.Key == name).Select(p => p.Value).ToList();
        }

        public void Set(string name, string value)
        {
            int i = FindIndex(p => p.Key == name);
            if (value == null) RemoveAll(p => p.Key == name);
            else if (i < 0) Add(name, value);
            else this[i] = new KeyValuePair<string, string>(name, value);
        }

        public void Add(string name, string value)
        {
            Add(new KeyValuePair<string, string>(name, value));
        }

        public DateTime GetDate(string name)
        {
            DateTime d;
            return DateTime.TryParse(Get(name), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
        }

        public void SetDate(string name, DateTime value)
        {
            Set(name, value.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
        }
    }

    public abstract class MapiMessageItemBase
    {
        internal readonly PropertyBag Bag;
        internal MapiMessageItemBase(PropertyBag bag) { Bag = bag; }

        public string Subject { get { return Bag.Get("Subject") ?? ""; } set { Bag.Set("Subject", value); } }
        public string Body { get { return Bag.Get("Body"); } }
        public MapiAttachmentCollection Attachments { get { return new MapiAttachmentCollection(Bag); } }
    }

    public class MapiMessage : MapiMessageItemBase
    {
        public MapiMessage() : base(new PropertyBag()) { }
        internal MapiMessage(PropertyBag bag) : base(bag) { }

        private string Get([CallerMemberName] string name = null) { return Bag.Get(name); }
        private void Set(string value, [CallerMemberName] string name = null) { Bag.Set(name, value); }

        public string SenderName { get { return Get(); } set { Set(value); } }
        public string SenderEmailAddress { get { return Get(); } set { Set(value); } }
        public string SenderSmtpAddress { get { return Get(); } set { Set(value); } }
        public string SentRepresentingName { get { return Get(); } set { Set(value); } }
        public string SentRepresentingEmailAddress { get { return Get(); } set { Set(value); } }
        public DateTime DeliveryTime { get { return Bag.GetDate("DeliveryTime"); } set { Bag.SetDate("DeliveryTime", value); } }
        public DateTime ClientSubmitTime { get { return Bag.GetDate("ClientSubmitTime"); } set { Bag.SetDate("ClientSubmitTime", value); } }
        public string MessageClass { get { return Get() ?? "IPM.Note"; } }
        public string BodyHtml { get { return Get(); } }
        public string BodyRtf { get { return Get(); } }
        public MapiRecipientCollection Recipients { get { return new MapiRecipientCollection(Bag); } }

        public BodyContentType BodyType
        {
            get
            {
                if (!string.IsNullOrEmpty(BodyHtml)) return BodyContentType.Html;
                if (!string.IsNullOrEmpty(BodyRtf) && string.IsNullOrEmpty(Body)) return BodyContentType.Rtf;
                return BodyContentType.PlainText;
            }
        }

        public void SetBodyContent(string content, BodyContentType type)
        {
            Bag.Set(type == BodyContentType.Html ? "BodyHtml" : type == BodyContentType.Rtf ? "BodyRtf" : "Body", content);
        }

        public void SetMessageFlags(MapiMessageFlags flags)
        {
            Bag.Set("MessageFlags", ((int)flags).ToString(CultureInfo.InvariantCulture));
        }

        internal bool IsRead { get { return Bag.Get("MessageFlags") == "1"; } }

        // A contact, appointment or task by MessageClass, else the message itself.
        public MapiMessageItemBase ToMapiMessageItem()
        {
            // The class is matched by substring after lower-casing, so "IPM.Contact" gives a
            // MapiContact and "IPM.Appointment" gives a MapiCalendar. Messages of class
            // IPM.DistList, IPM.Activity or IPM.StickyNote come back as this MapiMessage itself in
            // this stub. Aspose instead returns a distribution list, journal or note item for
            // them.
            string cls = MessageClass.ToLowerInvariant();
            if (cls.Contains("contact")) return new MapiContact(new PropertyBag(Bag));
            if (cls.Contains("appointment")) return new MapiCalendar(new PropertyBag(Bag));
            if (cls.Contains("task")) return new MapiTask(new PropertyBag(Bag));
            return this;
        }

        // Outlook .msg
        public void Save(string path)
        {
            Writers.SaveMsg(this, path);
        }

        public void Save(string path, SaveOptions options)
        {
            Writers.Save(Writers.ToMime(this), path, options, IsRead);
        }
    }

    public class MapiRecipient
    {
        internal MapiRecipient(string value)
        {
            // TYPE|display name|address
            int i = value.IndexOf('|'), j = value.LastIndexOf('|');
            string type = i < 0 ? "" : value.Substring(0, i).Trim().ToUpperInvariant();
            RecipientType = type == "CC" ? MapiRecipientType.MAPI_CC : type == "BCC" ? MapiRecipientType.MAPI_BCC : MapiRecipientType.MAPI_TO;
            DisplayName = j > i ? value.Substring(i + 1, j - i - 1) : "";
            EmailAddress = value.Substring(j + 1);
        }

        public string DisplayName { get; private set; }
        public string EmailAddress { get; private set; }
        public MapiRecipientType RecipientType { get; private set; }
    }

    public class MapiRecipientCollection : IEnumerable<MapiRecipient>
    {
        private readonly PropertyBag bag;
        internal MapiRecipientCollection(PropertyBag bag) { this.bag = bag; }

        public void Add(string address, string displayName, MapiRecipientType recipientType)
        {
            bag.Add("Recipient", recipientType.ToString().Substring(5) + "|" + displayName + "|" + address);
        }

        public IEnumerator<MapiRecipient> GetEnumerator()
        {
            return bag.GetAll("Recipient").Select(v => new MapiRecipient(v)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class MapiAttachment
    {
        internal MapiAttachment(string value)
        {
            // file name|base64
            int i = value.LastIndexOf('|');
            FileName = i < 0 ? "" : value.Substring(0, i);
            BinaryData = Convert.FromBase64String(value.Substring(i + 1).Trim());
        }

        public string FileName { get; private set; }
        public byte[] BinaryData { get; private set; }

        public void Save(string path)
        {
            File.WriteAllBytes(path, BinaryData);
        }
    }

    public class MapiAttachmentCollection : IEnumerable<MapiAttachment>
    {
        private readonly PropertyBag bag;
        internal MapiAttachmentCollection(PropertyBag bag) { this.bag = bag; }

        public int Count { get { return bag.GetAll("Attachment").Count(); } }

        public void Add(string name, byte[] data)
        {
            bag.Add("Attachment", name + "|" + Convert.ToBase64String(data));
        }

        public IEnumerator<MapiAttachment> GetEnumerator()
        {
            return bag.GetAll("Attachment").Select(v => new MapiAttachment(v)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
