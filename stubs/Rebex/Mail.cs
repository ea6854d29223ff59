// Stand-in for Rebex.Mail / Rebex.Mime (not the vendor's code): only the members 002 and 030 call,
// kept as plain data and turned into a MimeKit message to write, send or read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;
using Rebex.Mime.Headers;
using ContentType = Rebex.Mime.Headers.ContentType;
using ContentDisposition = Rebex.Mime.Headers.ContentDisposition;

namespace Rebex.Mime.Headers
{
    public class ContentType { public ContentType(string mediaType) { MediaType = mediaType; } public string MediaType { get; } public override string ToString() => MediaType; }
    public class ContentDisposition
    {
        public ContentDisposition(string disposition, string fileName) { Disposition = disposition; FileName = fileName; }
        public string Disposition { get; }
        public string FileName { get; }
    }
    public class ContentId { public ContentId(string id) { Id = id; } public string Id { get; } public override string ToString() => Id; }
    public class ContentLocation { public ContentLocation(string location) { Location = location; } public string Location { get; } }
    public class MessageId { public MessageId(string id) { Id = id; } public string Id { get; } public override string ToString() => string.IsNullOrEmpty(Id) ? "" : "<" + Id + ">"; }
    public class MessageIdCollection : List<MessageId> { public override string ToString() => string.Join(" ", this); }

    /// <summary>Addresses of one header; ToString gives them comma-separated as in the header.</summary>
    public class MailAddressCollection
    {
        internal readonly InternetAddressList List = new InternetAddressList();
        public int Count => List.Count;
        public void Add(string addresses) { foreach (var a in InternetAddressList.Parse(addresses)) List.Add(a); }
        public void Clear() => List.Clear();
        public override string ToString() => List.ToString();
    }

    public class MailDateTime
    {
        public MailDateTime(DateTimeOffset value) { Value = value; }
        internal DateTimeOffset Value;
        /// <summary>The time as written by the sender, in the sender's zone.</summary>
        public DateTime OriginalTime => Value.DateTime;
        public DateTime LocalTime => Value.LocalDateTime;
        public DateTime UniversalTime => Value.UtcDateTime;
        public override string ToString() => LocalTime.ToString();
    }
}

namespace Rebex.Mail
{
    public enum MailPriority { Low, Normal, High }

    /// <summary>Common part of attachments and alternate views: content bytes with their headers.</summary>
    public abstract class MailPart
    {
        internal byte[] Data = new byte[0];
        public ContentType ContentType { get; set; }
        public ContentDisposition ContentDisposition { get; set; }
        public ContentId ContentId { get; set; }
        public string ContentLocation { get; set; }
        public string ContentDescription { get; set; }
        public Encoding Charset { get; set; }
        public string MediaType => ContentType?.MediaType;
        /// <summary>The content as text for text/* parts, else null.</summary>
        public string ContentString => MediaType != null && MediaType.StartsWith("text/") ? (Charset ?? Encoding.UTF8).GetString(Data) : null;
        public void Save(Stream output) => output.Write(Data, 0, Data.Length);

        internal MimePart ToPart(string fileName)
        {
            var ct = MimeKit.ContentType.Parse(ContentType.MediaType);
            if (Charset != null) ct.Charset = Charset.WebName;
            var part = new MimePart(ct) { Content = new MimeContent(new MemoryStream(Data)), ContentTransferEncoding = ContentEncoding.Base64 };
            if (ContentDisposition != null) part.ContentDisposition = new MimeKit.ContentDisposition(ContentDisposition.Disposition) { FileName = fileName ?? ContentDisposition.FileName };
            if (ContentId != null) part.ContentId = ContentId.Id;
            if (ContentLocation != null) part.ContentLocation = new Uri(ContentLocation, UriKind.RelativeOrAbsolute);
            if (ContentDescription != null) part.ContentDescription = ContentDescription;
            return part;
        }

        internal void FromPart(MimePart part)
        {
            var ms = new MemoryStream();
            part.Content?.DecodeTo(ms);
            Data = ms.ToArray();
            ContentType = new ContentType(part.ContentType.MimeType);
            if (part.ContentType.Charset != null) try { Charset = Encoding.GetEncoding(part.ContentType.Charset); } catch (ArgumentException) { }
            if (part.ContentDisposition != null) ContentDisposition = new ContentDisposition(part.ContentDisposition.Disposition, part.ContentDisposition.FileName);
            if (part.ContentId != null) ContentId = new ContentId(part.ContentId);
            ContentLocation = part.ContentLocation?.ToString();
            ContentDescription = part.ContentDescription;
        }
    }

    public class Attachment : MailPart
    {
        internal Attachment() { }
        /// <summary>Reads the file now; the attachment keeps the file's name.</summary>
        public Attachment(string path) : this(new MemoryStream(File.ReadAllBytes(path)), Path.GetFileName(path)) { }
        public Attachment(Stream content, string fileName) : this(content, fileName, MimeTypes.GetMimeType(fileName)) { }
        public Attachment(Stream content, string fileName, string mediaType)
        {
            var ms = new MemoryStream(); content.CopyTo(ms); Data = ms.ToArray();
            FileName = DisplayName = fileName;
            ContentType = new ContentType(mediaType);
            ContentDisposition = new ContentDisposition("attachment", fileName);
        }
        public string FileName { get; set; }
        public string DisplayName { get; set; }
    }

    public class AlternateView : MailPart
    {
        internal AlternateView() { }
        /// <summary>A view of the message in another format, e.g. text/calendar; UTF-8 text.</summary>
        public AlternateView(string content, string mediaType)
        {
            Charset = new UTF8Encoding(false);
            Data = Charset.GetBytes(content);
            ContentType = new ContentType(mediaType);
        }
    }

    public class AttachmentCollection : List<Attachment> { }
    public class AlternateViewCollection : List<AlternateView> { }

    public class MailMessage
    {
        public MailAddressCollection From { get; } = new MailAddressCollection();
        public MailAddressCollection To { get; } = new MailAddressCollection();
        public MailAddressCollection CC { get; } = new MailAddressCollection();
        public MailAddressCollection Bcc { get; } = new MailAddressCollection();
        /// <summary>Where a read notification goes (Disposition-Notification-To).</summary>
        public MailAddressCollection NotificationTo { get; } = new MailAddressCollection();
        public string Subject { get; set; }
        public string BodyHtml { get; set; }
        public string BodyText { get; set; }
        public MailDateTime Date { get; set; } = new MailDateTime(DateTimeOffset.Now);
        public MessageId MessageId { get; set; } = new MessageId(MimeKit.Utils.MimeUtils.GenerateMessageId());
        public MessageIdCollection InReplyTo { get; } = new MessageIdCollection();
        public MailPriority Priority { get; set; } = MailPriority.Normal;
        public AttachmentCollection Attachments { get; } = new AttachmentCollection();
        public AlternateViewCollection AlternateViews { get; } = new AlternateViewCollection();

        public void Load(byte[] data) => Fill(MimeKit.MimeMessage.Load(new MemoryStream(data)));
        public void Load(Stream input) => Fill(MimeKit.MimeMessage.Load(input));

        public byte[] ToByteArray()
        {
            var ms = new MemoryStream();
            ToMimeKit().WriteTo(ms);
            return ms.ToArray();
        }

        public Rebex.Mime.MimeMessage ToMimeMessage() => new Rebex.Mime.MimeMessage(ToMimeKit());

        internal MimeKit.MimeMessage ToMimeKit()
        {
            var m = new MimeKit.MimeMessage();
            m.From.AddRange(From.List); m.To.AddRange(To.List); m.Cc.AddRange(CC.List); m.Bcc.AddRange(Bcc.List);
            if (NotificationTo.Count > 0) m.Headers.Add("Disposition-Notification-To", NotificationTo.ToString());
            m.Subject = Subject ?? "";
            m.Date = Date.Value;
            m.MessageId = MessageId?.Id;
            foreach (var id in InReplyTo) m.References.Add(id.Id);
            if (InReplyTo.Count > 0) m.InReplyTo = InReplyTo[0].Id;
            if (Priority != MailPriority.Normal)
            {
                m.XPriority = Priority == MailPriority.Low ? XMessagePriority.Low : XMessagePriority.High;
                m.Importance = Priority == MailPriority.Low ? MessageImportance.Low : MessageImportance.High;
            }
            var alt = new Multipart("alternative");
            if (BodyText != null) alt.Add(new TextPart("plain") { Text = BodyText });
            if (BodyHtml != null) alt.Add(new TextPart("html") { Text = BodyHtml });
            foreach (var v in AlternateViews) alt.Add(v.ToPart(null));
            MimeEntity body = alt.Count == 0 ? new TextPart("plain") { Text = "" } : alt.Count == 1 ? alt[0] : alt;
            if (Attachments.Count > 0)
            {
                var mixed = new Multipart("mixed") { body };
                foreach (var a in Attachments) mixed.Add(a.ToPart(a.FileName));
                body = mixed;
            }
            m.Body = body;
            return m;
        }

        private void Fill(MimeKit.MimeMessage m)
        {
            // NotificationTo is neither cleared nor filled here from a Disposition-Notification-To
            // header, so after Load it keeps whatever it held before; Rebex reads that header back
            // into NotificationTo.
            From.Clear(); To.Clear(); CC.Clear(); Bcc.Clear(); Attachments.Clear(); AlternateViews.Clear(); InReplyTo.Clear();
            From.List.AddRange(m.From); To.List.AddRange(m.To); CC.List.AddRange(m.Cc); Bcc.List.AddRange(m.Bcc);
            Subject = m.Subject;
            Date = new MailDateTime(m.Date);
            MessageId = new MessageId(m.MessageId);
            if (m.InReplyTo != null) InReplyTo.Add(new MessageId(m.InReplyTo));
            Priority = m.XPriority < XMessagePriority.Normal || m.Importance == MessageImportance.High ? MailPriority.High
                : m.XPriority > XMessagePriority.Normal || m.Importance == MessageImportance.Low ? MailPriority.Low : MailPriority.Normal;
            BodyHtml = m.HtmlBody;
            BodyText = m.TextBody;
            foreach (var part in m.BodyParts.OfType<MimePart>())
            {
                if (part.IsAttachment)
                {
                    var a = new Attachment();
                    a.FromPart(part);
                    a.FileName = a.DisplayName = part.FileName;
                    Attachments.Add(a);
                }
                else if (!part.ContentType.IsMimeType("text", "plain") && !part.ContentType.IsMimeType("text", "html"))
                {
                    var v = new AlternateView();
                    v.FromPart(part);
                    AlternateViews.Add(v);
                }
            }
        }
    }
}

namespace Rebex.Mime
{
    /// <summary>One node of the MIME tree, read from MimeKit.</summary>
    public class MimeEntity
    {
        internal readonly MimeKit.MimeEntity Entity;
        internal MimeEntity(MimeKit.MimeEntity entity) { Entity = entity; }
        public ContentType ContentType => new ContentType(Entity.ContentType.MimeType);
        public string Name => Entity.ContentType.Name;
        /// <summary>When true, errors in the MIME data are not reported.</summary>
        public bool Silent { get; set; }
        public bool IsMultipart => Entity is Multipart;
        public Encoding Charset => Entity.ContentType.Charset == null ? null : Encoding.GetEncoding(Entity.ContentType.Charset);
        /// <summary>The charset used for text parts that name none.</summary>
        public Encoding DefaultCharset { get; set; } = Encoding.UTF8;
        public ContentDisposition ContentDisposition => Entity.ContentDisposition == null ? null : new ContentDisposition(Entity.ContentDisposition.Disposition, Entity.ContentDisposition.FileName);
        public ContentLocation ContentLocation => Entity.ContentLocation == null ? null : new ContentLocation(Entity.ContentLocation.ToString());
        public ContentId ContentId => Entity.ContentId == null ? null : new ContentId(Entity.ContentId);
        public virtual string ContentString => (Entity as TextPart)?.Text;
        public MimeMessage ContentMessage => Entity is MessagePart mp && mp.Message != null ? new MimeMessage(mp.Message) : null;
        /// <summary>
        /// Each read builds a fresh list of fresh wrappers, so adding parts to it or removing parts
        /// from it leaves the message unchanged; in Rebex, Parts is the entity's own collection.
        /// </summary>
        public MimeEntityCollection Parts => new MimeEntityCollection((Entity as Multipart)?.Select(e => new MimeEntity(e)));
    }

    public class MimeEntityCollection : List<MimeEntity>
    {
        internal MimeEntityCollection(IEnumerable<MimeEntity> items) { if (items != null) AddRange(items); }
    }

    /// <summary>A whole message: the entity is its body.</summary>
    public class MimeMessage : MimeEntity
    {
        internal MimeMessage(MimeKit.MimeMessage message) : base(message.Body) { }
        public override string ContentString => Entity is TextPart t ? t.Text : Entity.ToString();
    }
}
