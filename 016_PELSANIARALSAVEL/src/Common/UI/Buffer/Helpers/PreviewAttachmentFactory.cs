/*
 * Chooses a preview window for an attachment by its extension. XML attachments are validated and
 * then routed by data format, KSeF or UFD, to an XmlValidationAndHtmlViewForm. A PDF attachment
 * opens in a PDFViewerForm. Any other extension gives null, so callers must check the result
 * before showing it. An XML attachment in a format other than KSeF or UFD raises an exception.
 */
using PELSANIA.RALSAVEL.Common.Model.BUF;
using PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators;
using PELSANIA.RALSAVEL.Common.UI.Buffer.Controls;
using PELSANIA.RALSAVEL.Common.UI.Buffer.ViewModel;
using PELSANIA.RALSAVEL.Common.UI.Forms;
using DevExpress.Data.Utils;
using DevExpress.XtraEditors;
using System;

namespace PELSANIA.RALSAVEL.Common.UI.Buffer.Helpers
{
    public static class PreviewAttachmentFactory
    {
        public static XtraForm Create(ZalacznikViewModel zalacznik)
        {
            switch (zalacznik.Rozszerzenie)
            {
                case Rozszerzenie.xml:
                    return CreateXmlAttachmentView(zalacznik);

                case Rozszerzenie.pdf:
                    return new PDFViewerForm(zalacznik.Nazwa, zalacznik.Plik);
            }

            // This is reached for every extension other than xml and pdf, including a null
            // Rozszerzenie.
            return null;
        }

        private static XtraForm CreateXmlAttachmentView(ZalacznikViewModel zalacznik)
        {
            // The returned status is discarded. When a parser is present, this call runs the
            // parser's Validate before its collector is passed on below.
            zalacznik.Validate();
            switch(zalacznik.FormatDanych)
            {
                case FormatDanych.KSeF:
                    return CreateKsefAttachmentView(zalacznik);

                case FormatDanych.UFD:
                    return CreateUFDAttachmentView(zalacznik);

                // This also covers a null FormatDanych.
                default:
                    throw new Exception("Podgląd nie jest możliwy. Nie obsługiwany format danych.");
            }
        }

        private static XtraForm CreateKsefAttachmentView(ZalacznikViewModel zalacznik)
        {
            // A KSeF file with no parser (XML that was not recognised) is shown as raw XML only,
            // as a UFD one is; HtmlContent needs a parser.
            if (zalacznik.DocumentParser == null)
                return new XmlValidationAndHtmlViewForm(zalacznik.Nazwa, zalacznik.Plik);
            // Reading HtmlContent runs DocumentParser.Transform again on each read, so this form
            // receives freshly generated HTML.
            return new XmlValidationAndHtmlViewForm(zalacznik.Nazwa, zalacznik.Plik, zalacznik.HtmlContent, zalacznik.ValidationCollector);
        }

        private static XtraForm CreateUFDAttachmentView(ZalacznikViewModel zalacznik)
        {
            // A UFD attachment never gets an HTML view, only the raw XML and, when parsed, the
            // validation collector.
            if (zalacznik.DocumentParser == null)
                return new XmlValidationAndHtmlViewForm(zalacznik.Nazwa, zalacznik.Plik);
            else
                return new XmlValidationAndHtmlViewForm(zalacznik.Nazwa, zalacznik.Plik,zalacznik.ValidationCollector);
        }
    }
}
