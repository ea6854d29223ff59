/*
 * Turns a Rebex MailMessage into an XML snapshot for inspection. The constructor converts the
 * message to MIME form and caches its date and subject. getTestXmlDoc then builds an Email root
 * carrying those values and the message id, a Mime/Parts tree produced by recursing through the
 * nested MIME parts, and AlternateViews and Attachments sections with counts and per-item
 * attributes. Long text is passed through a shortening helper unless full content is requested for
 * that spot. getTestXmlStr returns the document, or one node picked by XPath, as text. Failures in
 * each step are rethrown as plain exceptions whose message adds a Polish prefix naming the step.
 */
using PELSANIA.RALSAVEL.DMS.Library.Klasy.ParserICS;
using Rebex.Mail;
using Rebex.Mime;
using System;
using System.Xml;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy
{
    /// <summary>
    /// klasa testowa emaila
    /// </summary>
    public class EmailTest
    {
        /// <summary>
        /// Set once by the constructor and read by every conversion method.
        /// </summary>
        MailMessage email = null;
        /// <summary>
        /// MIME form of email, built once in init; its Parts feed the Mime section of the XML.
        /// </summary>
        MimeMessage mime = null;
        /// <summary>
        /// Holds the date as yyyy.MM.dd, or an error text if the date could not be read; either way
        /// it goes into the Date attribute.
        /// </summary>
        string date = null;
        string subject = null;


        /// <summary>
        /// init runs at once, so conversion problems surface as an exception from the constructor
        /// rather than later from getTestXmlDoc.
        /// </summary>
        public EmailTest(MailMessage email)
        {
            this.email = email;
            init();
        }

        private void init()
        {
            try
            {
                mime = email.ToMimeMessage();

                date = getDataWiadomosci();
                subject = email.Subject;

            }
            catch (Exception ex)
            {
                // Only the inner message is kept in the new exception's text, after the prefix.
                throw new Exception("Błąd inicjalizacji. " + ex.Message);
            }
        }


        private string getDataWiadomosci()
        {
            string s = "";
            try
            {
                // Four-digit year, two-digit month and two-digit day, separated by dots.
                s = email.Date.OriginalTime.ToString("yyyy.MM.dd");
            }
            catch(Exception ex)
            {
                // A date error is not thrown; its text becomes the date value and ends up in the
                // Date attribute.
                s = "Błąd pobierania daty z wiadomości. " + ex.Message;
            }
            return s;
        }


        /// <summary>
        /// Appends one Part element per entry of parts to nodeParent and recurses into that part's
        /// own Parts with the new element as parent, so the XML nesting mirrors the MIME tree; a
        /// null collection ends the recursion.
        /// </summary>
        private void convertPartsToXml(MimeEntityCollection parts, ref XmlNode nodeParent, ref XmlDocument xmldoc, bool withContent)
        {
            if (parts == null)
                return;

            int count = parts.Count;
            for(int j=0;j<count;j++)
            {
                MimeEntity part = parts[j];

                XmlElement xpart = xmldoc.CreateElement("Part");
                XmlNode xnodePart = xpart;

                ICSUtils.setNodeAttrVal(ref xnodePart, "ContentType", ICSUtils.notNull(part.ContentType.MediaType));
                if (part.Name != null)
                    ICSUtils.setNodeAttrVal(ref xnodePart, "Name", ICSUtils.notNull(part.Name));
                ICSUtils.setNodeAttrVal(ref xnodePart, "Silent", ICSUtils.notNull(part.Silent.ToString()));
                ICSUtils.setNodeAttrVal(ref xnodePart, "Multipart", ICSUtils.notNull(part.IsMultipart.ToString()));
                if (part.Charset != null)
                    ICSUtils.setNodeAttrVal(ref xnodePart, "Charset", ICSUtils.notNull(part.Charset.EncodingName));
                if (part.DefaultCharset != null)
                    ICSUtils.setNodeAttrVal(ref xnodePart, "DefaultCharset", ICSUtils.notNull(part.DefaultCharset.EncodingName));
                // Disposition and FileName both depend only on ContentDisposition being present,
                // so FileName is written even for dispositions without a file name.
                if (part.ContentDisposition != null)
                    ICSUtils.setNodeAttrVal(ref xnodePart, "Disposition", ICSUtils.notNull(part.ContentDisposition.Disposition));
                if (part.ContentDisposition != null)
                    ICSUtils.setNodeAttrVal(ref xnodePart, "FileName", ICSUtils.notNull(part.ContentDisposition.FileName));
                if (part.ContentLocation != null)
                    ICSUtils.setNodeAttrVal(ref xnodePart, "Location", ICSUtils.notNull(part.ContentLocation.Location));
                // String and Message are passed through getStrShort with 20 as its length
                // argument, while withContent additionally puts the whole content text into the
                // element body below.
                if (part.ContentString != null)
                    ICSUtils.setNodeAttrVal(ref xnodePart, "String", ICSUtils.getStrShort(ICSUtils.notNull(part.ContentString), 20, false));
                if (part.ContentMessage != null)
                    ICSUtils.setNodeAttrVal(ref xnodePart, "Message", ICSUtils.getStrShort(ICSUtils.notNull(part.ContentMessage.ContentString), 20, false));
                if (part.ContentId != null)
                    ICSUtils.setNodeAttrVal(ref xnodePart, "ContentId", ICSUtils.notNull(part.ContentId.Id));
                if(withContent)
                    xnodePart.InnerText = ICSUtils.notNull(part.ContentString);

                nodeParent.AppendChild(xnodePart);

                // Children of this part are appended to xnodePart during this call, one level
                // deeper for each nested multipart.
                convertPartsToXml(part.Parts, ref xnodePart, ref xmldoc, withContent);
            }
        }

        /// <summary>
        /// Creates a Parts container under toParent, in the same document, and fills it with the
        /// recursive conversion.
        /// </summary>
        private void addPartsNode(MimeEntityCollection mimeParts, XmlNode toParent, bool withContent)
        {
            try
            {
                XmlDocument xmldoc = toParent.OwnerDocument;

                XmlElement xparts = xmldoc.CreateElement("Parts");
                XmlNode xnodeParts = toParent.AppendChild(xparts);

                convertPartsToXml(mimeParts, ref xnodeParts, ref xmldoc, withContent);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd konwersji parts na xml - " + ex.Message);
            }
        }

        /// <summary>
        /// Adds the Mime element, so the resulting path is Mime/Parts/Part with further Part
        /// elements nested inside.
        /// </summary>
        private void addMimeNode(MimeMessage mime, XmlNode toParent, bool withContent)
        {
            try
            {
                XmlDocument xmldoc = toParent.OwnerDocument;

                XmlElement xmime = xmldoc.CreateElement("Mime");
                XmlNode xnodeMime = toParent.AppendChild(xmime);

                addPartsNode(mime.Parts, xnodeMime, withContent);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd konwersji mime na xml - " + ex.Message);
            }
        }

        /// <summary>
        /// Null values go through notNull first; with fullContent false the value is also passed
        /// through getStrShort with 20, so each caller chooses per attribute whether the whole text
        /// is kept.
        /// </summary>
        private void addAttrToNode(ref XmlNode node, string attr, string val, bool fullContent)
        {
            string value = ICSUtils.notNull(val);

            if(!fullContent)
                value = ICSUtils.getStrShort(value, 20, false);

            ICSUtils.setNodeAttrVal(ref node, attr, value);
        }

        /// <summary>
        /// Saves the whole attachment into a memory stream and turns the bytes into text with
        /// Utils.getStrUTF8, so binary attachments go through the same text conversion.
        /// </summary>
        private string getAttachmentStr(Attachment attach)
        {
            try
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                attach.Save(ms);
                string strData = Utils.getStrUTF8(ms);

                return strData;
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd pobierania ciągu w getAttachmentStr() - " + ex.Message);
            }
        }

        /// <summary>
        /// Builds Attachments with a Count attribute and one Attachment element per item: name and
        /// charset as attributes of Attachment, content metadata as attributes of its Content
        /// child.
        /// </summary>
        private void addAttachmentsNode(AttachmentCollection attachments, XmlNode toParent, bool fullContent)
        {
            try
            {
                XmlDocument xmldoc = toParent.OwnerDocument;

                XmlElement xattachments = xmldoc.CreateElement("Attachments");
                XmlNode xnodeAttachments = toParent.AppendChild(xattachments);

                // An empty collection still produces an Attachments element, with Count set to 0.
                int count = attachments.Count;
                ICSUtils.setNodeAttrVal(ref xnodeAttachments, "Count", count.ToString());
                for(int i=0;i<count;i++)
                {
                    Attachment attach = attachments[i];

                    XmlNode xnodeAttach = xmldoc.CreateElement("Attachment");
                    xnodeAttachments.AppendChild(xnodeAttach);

                    if (attach.FileName != null)
                        addAttrToNode(ref xnodeAttach, "FileName", attach.FileName, true);
                    if (attach.DisplayName != null)
                        addAttrToNode(ref xnodeAttach, "DisplayName", attach.DisplayName, true);
                    if (attach.Charset != null)
                        addAttrToNode(ref xnodeAttach, "Charset", attach.Charset.EncodingName, true);

                    XmlNode xnodeContent = xmldoc.CreateElement("Content");
                    xnodeAttach.AppendChild(xnodeContent);

                    if (attach.ContentId != null)
                        addAttrToNode(ref xnodeContent, "Id", attach.ContentId.Id, true);
                    if (attach.ContentType != null)
                        addAttrToNode(ref xnodeContent, "MediaType", attach.ContentType.MediaType, true);
                    if (attach.ContentDisposition != null)
                        addAttrToNode(ref xnodeContent, "Disposition", attach.ContentDisposition.Disposition, true);
                    if (attach.ContentLocation != null)
                        addAttrToNode(ref xnodeContent, "Location", attach.ContentLocation, true);
                    if (attach.ContentDescription != null)
                        addAttrToNode(ref xnodeContent, "Description", attach.ContentDescription, true);
                    // String is always shortened here, whatever fullContent says.
                    if (attach.ContentString != null)
                         addAttrToNode(ref xnodeContent, "String", attach.ContentString, false);
                    // Written for every attachment, unlike the conditional attributes above, so
                    // getAttachmentStr runs for each one; fullContent decides whether this text is
                    // shortened.
                    addAttrToNode(ref xnodeContent, "StrUTF8", getAttachmentStr(attach), fullContent);
                }
            }
            catch(Exception ex)
            {
                throw new Exception("Błąd konwersji attachments na xml - " + ex.Message);
            }
        }

        /// <summary>
        /// Same layout as the attachments section, with MediaType and Charset on AlternateView and
        /// the rest on its Content child; only String follows fullContent.
        /// </summary>
        private void addAlternateViewsNode(AlternateViewCollection alternateViews, XmlNode toParent, bool fullContent)
        {
            try
            {
                XmlDocument xmldoc = toParent.OwnerDocument;

                XmlElement xatts = xmldoc.CreateElement("AlternateViews");
                XmlNode xnodeAlternateViews = toParent.AppendChild(xatts);

                int count = alternateViews.Count;
                ICSUtils.setNodeAttrVal(ref xnodeAlternateViews, "Count", count.ToString());
                for (int i = 0; i < count; i++)
                {
                    AlternateView alternate = alternateViews[i];

                    XmlNode xnodeAlternateView = xmldoc.CreateElement("AlternateView");
                    xnodeAlternateViews.AppendChild(xnodeAlternateView);

                    if (alternate.MediaType != null)
                        addAttrToNode(ref xnodeAlternateView, "MediaType", alternate.MediaType, true);
                    if (alternate.Charset != null)
                        addAttrToNode(ref xnodeAlternateView, "Charset", alternate.Charset.EncodingName, true);

                    XmlNode xnodeContent = xmldoc.CreateElement("Content");
                    xnodeAlternateView.AppendChild(xnodeContent);

                    if (alternate.ContentId != null)
                        addAttrToNode(ref xnodeContent, "Id", alternate.ContentId.Id, true);
                    if (alternate.ContentType != null)
                        addAttrToNode(ref xnodeContent, "MediaType", alternate.ContentType.MediaType, true);
                    if (alternate.ContentDisposition != null)
                        addAttrToNode(ref xnodeContent, "Disposition", alternate.ContentDisposition.Disposition, true);
                    if (alternate.ContentLocation != null)
                        addAttrToNode(ref xnodeContent, "Location", alternate.ContentLocation, true);
                    if (alternate.ContentDescription != null)
                        addAttrToNode(ref xnodeContent, "Description", alternate.ContentDescription, true);
                    if (alternate.ContentString != null)
                        addAttrToNode(ref xnodeContent, "String", alternate.ContentString, fullContent);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd konwersji attachments na xml - " + ex.Message);
            }
        }

        /// <summary>
        /// pobranie emaila w postaci XmlDocument
        /// </summary>
        public XmlDocument getTestXmlDoc(bool withContent)
        {
            // withContent affects only the MIME part bodies; alternate views and attachments are
            // always added with fullContent false, so their String and StrUTF8 values are
            // shortened.
            try
            {
                // Returns null instead of an empty document when no message is held.
                if (email == null)
                    return null;

                XmlDocument xmldoc = new XmlDocument();

                XmlElement xmail = xmldoc.CreateElement("Email");
                xmldoc.AppendChild(xmail);
                // DocumentElement is the Email element appended just above, used as the parent for
                // all sections.
                XmlNode xnodeMail = xmldoc.DocumentElement;

                ICSUtils.setNodeAttrVal(ref xnodeMail, "Date", date);
                ICSUtils.setNodeAttrVal(ref xnodeMail, "Subject", subject);
                ICSUtils.setNodeAttrVal(ref xnodeMail, "MessageId", email.MessageId.Id);

                // This call order fixes the element order under Email: Mime, then AlternateViews,
                // then Attachments.
                addMimeNode(mime, xnodeMail, withContent);
                addAlternateViewsNode(email.AlternateViews, xnodeMail, false);
                addAttachmentsNode(email.Attachments, xnodeMail, false);

                return xmldoc;
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd konwersji Mail na xml - " + ex.Message);
            }
        }

        /// <summary>
        /// pobranie emaila w postaci string
        /// </summary>
        public string getTestXmlStr(bool withContent, bool formatXml)
        {
            XmlDocument xmldoc = getTestXmlDoc(withContent);
            string ret = xmldoc.OuterXml;

            // Without formatting, OuterXml is returned as built, with no added whitespace or line
            // breaks.
            if (formatXml)
                ret = ICSUtils.FormatXml(ret);

            return ret;
        }

        /// <summary>
        /// A null or empty XPath throws; otherwise SelectSingleNode returns the first match in
        /// document order, or null.
        /// </summary>
        public static XmlNode getXmlNode(XmlNode xmlnode, string xpath)
        {
            if (string.IsNullOrEmpty(xpath))
                throw new Exception("Brak wartości xpath.");

            XmlNode found = xmlnode.SelectSingleNode(xpath);
            return found;
        }

        /// <summary>
        /// Evaluates the XPath relative to the root Email element, so a relative path such as
        /// Attachments/Attachment starts there.
        /// </summary>
        public XmlNode getXmlNode(XmlDocument xmldoc, string xpath)
        {
            XmlNode found = getXmlNode(xmldoc.DocumentElement, xpath);
            return found;
        }

        /// <summary>
        /// Builds the document without MIME bodies, then returns the formatted XML of the first
        /// node matching xpath, or null when nothing matches.
        /// </summary>
        public string getTestXmlStr(string xpath)
        {
            XmlDocument xmldoc = getTestXmlDoc(false);
            XmlNode foundNode = getXmlNode(xmldoc, xpath);
            string ret = null;

            if (foundNode == null)
                return null;

            ret = ICSUtils.FormatXml(foundNode.OuterXml);

            return ret;
        }
    }
}
