// Stand-in for LumiSoft.Net's Mime classes, written for this project from its callers; not the vendor's code.
// The types live in the global namespace because the program uses them without a using. MimeKit does the MIME work.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MK = MimeKit;

/// <summary>
/// Only four media types exist here, while LumiSoft's enum lists many more. Any other type read by
/// Parse (multipart/alternative, image/png) leaves ContentType at 0. ToFile then writes such an
/// entity as multipart/mixed if it has children, otherwise as text/plain.
/// </summary>
public enum MediaType_enum { Text_plain = 1, Text_html, Application_octet_stream, Multipart_mixed }
public enum ContentDisposition_enum { Attachment = 1, Inline }
/// <summary>
/// Only two transfer encodings exist here, unlike LumiSoft's enum, which has more. A 7bit, 8bit or
/// binary part read by Parse keeps 0, and DataEncoded then returns the decoded bytes unchanged.
/// </summary>
public enum ContentTransferEncoding_enum { QuotedPrintable = 1, Base64 }

public class MailboxAddress
{
    public MailboxAddress(string emailAddress) : this("", emailAddress) { }

    public MailboxAddress(string displayName, string emailAddress)
    {
        DisplayName = displayName;
        EmailAddress = emailAddress;
    }

    public string DisplayName { get; private set; }
    public string EmailAddress { get; private set; }
}

public class AddressList
{
    private List<MailboxAddress> items = new List<MailboxAddress>();

    public void Add(MailboxAddress address) { items.Add(address); }
    public int Count { get { return items.Count; } }
    public MailboxAddress this[int index] { get { return items[index]; } }
}

public class MimeEntityCollection
{
    internal List<MimeEntity> Items = new List<MimeEntity>();

    public MimeEntity Add()
    {
        MimeEntity entity = new MimeEntity();
        Items.Add(entity);
        return entity;
    }
}

public class MimeEntity
{
    private MimeEntityCollection childEntities = new MimeEntityCollection();
    internal Encoding Charset;

    public AddressList To { get; set; }
    public AddressList From { get; set; }
    public AddressList Cc { get; set; }
    public AddressList Bcc { get; set; }
    public DateTime Date { get; set; }
    public string Subject { get; set; }
    public MediaType_enum ContentType { get; set; }
    public ContentDisposition_enum ContentDisposition { get; set; }
    public ContentTransferEncoding_enum ContentTransferEncoding { get; set; }
    public string ContentDisposition_FileName { get; set; }
    public MimeEntityCollection ChildEntities { get { return childEntities; } }

    // Decoded body bytes (null for multipart entities).
    public byte[] Data { get; internal set; }

    public string DataText
    {
        get { return Data == null ? null : (Charset ?? Encoding.UTF8).GetString(Data); }
        set { Charset = Encoding.UTF8; Data = value == null ? null : Encoding.UTF8.GetBytes(value); }
    }

    // Body bytes in this entity's transfer encoding.
    public byte[] DataEncoded
    {
        get
        {
            if (Data == null || ContentTransferEncoding == 0) return Data;
            var filter = MK.IO.Filters.EncoderFilter.Create(ToMimeKit(ContentTransferEncoding), 76);
            int start, length;
            byte[] output = filter.Flush(Data, 0, Data.Length, out start, out length);
            byte[] result = new byte[length];
            Buffer.BlockCopy(output, start, result, 0, length);
            return result;
        }
    }

    public void DataFromFile(string fileName)
    {
        Data = File.ReadAllBytes(fileName);
    }

    internal static MK.ContentEncoding ToMimeKit(ContentTransferEncoding_enum encoding)
    {
        return (MK.ContentEncoding)Enum.Parse(typeof(MK.ContentEncoding), encoding.ToString());
    }
}

public class Mime
{
    public Mime()
    {
        MainEntity = new MimeEntity();
    }

    public MimeEntity MainEntity { get; private set; }

    // All entities of the tree, depth-first, main entity first.
    public MimeEntity[] MimeEntities
    {
        get
        {
            List<MimeEntity> list = new List<MimeEntity>();
            Collect(MainEntity, list);
            return list.ToArray();
        }
    }

    public MimeEntity[] Attachments
    {
        get { return Array.FindAll(MimeEntities, e => e.ContentDisposition == ContentDisposition_enum.Attachment); }
    }

    public string BodyText { get { return FirstText(MediaType_enum.Text_plain); } }
    public string BodyHtml { get { return FirstText(MediaType_enum.Text_html); } }

    public void ToFile(string fileName)
    {
        MK.MimeMessage message = new MK.MimeMessage();
        MimeEntity main = MainEntity;
        AddAddresses(message.From, main.From);
        AddAddresses(message.To, main.To);
        AddAddresses(message.Cc, main.Cc);
        AddAddresses(message.Bcc, main.Bcc);
        if (main.Subject != null) message.Subject = main.Subject;
        if (main.Date != DateTime.MinValue) message.Date = main.Date;
        message.Body = ToMimeKit(main);
        message.WriteTo(fileName);
    }

    public static Mime Parse(string fileName)
    {
        MK.MimeMessage message = MK.MimeMessage.Load(fileName);
        Mime mime = new Mime();
        MimeEntity main = message.Body == null ? new MimeEntity() : FromMimeKit(message.Body);
        main.From = Addresses(message.From);
        main.To = Addresses(message.To);
        main.Cc = Addresses(message.Cc);
        main.Bcc = Addresses(message.Bcc);
        main.Subject = message.Subject;
        if (message.Headers.Contains(MK.HeaderId.Date)) main.Date = message.Date.LocalDateTime;
        mime.MainEntity = main;
        return mime;
    }

    private string FirstText(MediaType_enum type)
    {
        foreach (MimeEntity e in MimeEntities)
        {
            if (e.ContentType == type && e.ContentDisposition != ContentDisposition_enum.Attachment && e.Data != null)
                return e.DataText;
        }
        return null;
    }

    private static void Collect(MimeEntity entity, List<MimeEntity> list)
    {
        list.Add(entity);
        foreach (MimeEntity child in entity.ChildEntities.Items) Collect(child, list);
    }

    private static void AddAddresses(MK.InternetAddressList target, AddressList source)
    {
        if (source == null) return;
        for (int i = 0; i < source.Count; i++)
        {
            MailboxAddress a = source[i];
            string name = (a.DisplayName ?? "").Trim();
            string address = (a.EmailAddress ?? "").Trim();
            try
            {
                target.Add(new MK.MailboxAddress(name, address));
            }
            catch (MK.ParseException)
            {
                // Not a valid address (e.g. a bare display name): keep the text as the name.
                target.Add(new MK.MailboxAddress(name.Length > 0 ? name : address, ""));
            }
        }
    }

    private static AddressList Addresses(MK.InternetAddressList source)
    {
        if (source.Count == 0) return null;
        AddressList list = new AddressList();
        foreach (MK.MailboxAddress m in source.Mailboxes) list.Add(new MailboxAddress(m.Name ?? "", m.Address));
        return list;
    }

    // "text/plain" <-> MediaType_enum.Text_plain, "application/octet-stream" <-> Application_octet_stream.
    private static string MediaTypeName(MediaType_enum type)
    {
        string s = type.ToString().ToLowerInvariant();
        int i = s.IndexOf('_');
        return s.Substring(0, i) + "/" + s.Substring(i + 1).Replace('_', '-');
    }

    private static MK.MimeEntity ToMimeKit(MimeEntity e)
    {
        string type = e.ContentType != 0 ? MediaTypeName(e.ContentType) : e.ChildEntities.Items.Count > 0 ? "multipart/mixed" : "text/plain";
        string[] parts = type.Split('/');
        if (parts[0] == "multipart")
        {
            MK.Multipart multipart = new MK.Multipart(parts[1]);
            foreach (MimeEntity child in e.ChildEntities.Items) multipart.Add(ToMimeKit(child));
            return multipart;
        }
        MK.MimePart part = parts[0] == "text" ? new MK.TextPart(parts[1]) : new MK.MimePart(parts[0], parts[1]);
        if (parts[0] == "text") part.ContentType.CharsetEncoding = e.Charset ?? Encoding.UTF8;
        part.Content = new MK.MimeContent(new MemoryStream(e.Data ?? new byte[0]));
        if (e.ContentTransferEncoding != 0) part.ContentTransferEncoding = MimeEntity.ToMimeKit(e.ContentTransferEncoding);
        if (e.ContentDisposition != 0)
            part.ContentDisposition = new MK.ContentDisposition(e.ContentDisposition == ContentDisposition_enum.Attachment ? MK.ContentDisposition.Attachment : MK.ContentDisposition.Inline);
        if (e.ContentDisposition_FileName != null) part.FileName = e.ContentDisposition_FileName;
        return part;
    }

    private static MimeEntity FromMimeKit(MK.MimeEntity source)
    {
        MimeEntity e = new MimeEntity();
        MediaType_enum type;
        if (Enum.TryParse(source.ContentType.MimeType.Replace('/', '_').Replace('-', '_'), true, out type)) e.ContentType = type;
        ContentDisposition_enum disposition;
        if (source.ContentDisposition != null && Enum.TryParse(source.ContentDisposition.Disposition, true, out disposition)) e.ContentDisposition = disposition;

        MK.Multipart multipart = source as MK.Multipart;
        MK.MimePart part = source as MK.MimePart;
        MK.MessagePart messagePart = source as MK.MessagePart;
        if (multipart != null)
        {
            foreach (MK.MimeEntity child in multipart) e.ChildEntities.Items.Add(FromMimeKit(child));
        }
        else if (part != null)
        {
            ContentTransferEncoding_enum encoding;
            if (Enum.TryParse(part.ContentTransferEncoding.ToString(), out encoding)) e.ContentTransferEncoding = encoding;
            e.ContentDisposition_FileName = part.FileName;
            e.Charset = part.ContentType.CharsetEncoding;
            if (part.Content != null)
            {
                MemoryStream data = new MemoryStream();
                part.Content.DecodeTo(data);
                e.Data = data.ToArray();
            }
        }
        else if (messagePart != null && messagePart.Message != null)
        {
            MemoryStream data = new MemoryStream();
            messagePart.Message.WriteTo(data);
            e.Data = data.ToArray();
            if (source.ContentDisposition != null) e.ContentDisposition_FileName = source.ContentDisposition.FileName;
        }
        return e;
    }
}
