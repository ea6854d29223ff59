/*
 * Reads a document header's form code and variant once, during construction, after the base class
 * has loaded the stream. The factories use these values to choose a parser.
 */
using PELSANIA.Xml.Interfaces;
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace PELSANIA.Xml.MF.KSeF
{
    public sealed class HeaderXmlParser : CommonHeaderXmlParser
    {
        private string formCode;
        private int formVariant;

        public string FormCode => formCode;
        public int FormVariant => formVariant;

        public HeaderXmlParser(Stream contentStream) : base(contentStream)
        {
            formCode = GetFormCode();
            formVariant = GetFormVariant();
        }

        private string GetFormCode()
        {
            // Matching on local-name() finds the element whatever namespace it carries. A missing
            // element yields an empty code.
            XPathNavigator nav = DocumentPathNavigator.SelectSingleNode("//*[local-name()='Naglowek']/*[local-name()='KodFormularza']");
            return nav != null ? nav.Value : string.Empty;
        }

        private int GetFormVariant()
        {
            XPathNavigator nav = DocumentPathNavigator.SelectSingleNode("//*[local-name()='Naglowek']/*[local-name()='WariantFormularza']");
            // A missing element gives variant 0, while a non-numeric value makes Convert.ToInt32
            // throw FormatException.
            return nav != null ? Convert.ToInt32(nav.Value) : 0;
        }
    }
}
