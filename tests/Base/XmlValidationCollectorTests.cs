/*
 * Validates inline XML against a small inline schema with a schema-validating XmlReader, with an
 * XmlValidationCollector built from the same reader settings. The tests then inspect what the
 * collector holds: error count, line numbers, status text, a round trip through its string form,
 * the cap on stored items, and merging two collectors with +.
 */
using System.IO;
using System.Xml;
using System.Xml.Schema;
using PELSANIA.RALSAVEL.Classes;
using Xunit;

namespace Tests.Base
{
    public class XmlValidationCollectorTests
    {
        const string Schema = @"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'>
  <xs:element name='Faktura'><xs:complexType><xs:sequence>
    <xs:element name='Numer' type='xs:string'/>
    <xs:element name='Kwota' type='xs:decimal' maxOccurs='unbounded'/>
  </xs:sequence></xs:complexType></xs:element>
</xs:schema>";

        /// <summary>
        /// No handler is attached here; the collector gets the settings before the reader is
        /// created from them, and reading to the end is what raises every validation callback. The
        /// collector is returned after the reader is disposed.
        /// </summary>
        static XmlValidationCollector Validate(string xml)
        {
            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            settings.Schemas.Add(null, XmlReader.Create(new StringReader(Schema)));
            var collector = new XmlValidationCollector(settings);
            using (var reader = XmlReader.Create(new StringReader(xml), settings))
                while (reader.Read()) { }
            return collector;
        }

        const string TwoErrors = "<Faktura>\n<Numer>FV/1</Numer>\n<Kwota>abc</Kwota>\n<Kwota>10</Kwota>\n<Nadmiar/>\n</Faktura>";

        [Fact]
        public void CollectsBothErrorsWithLinesCountsAndSerialises()
        {
            var collector = Validate(TwoErrors);

            Assert.Equal(2u, collector.ErrorsCount);
            Assert.Equal(new[] { 3, 5 }, collector.Errors.ConvertAll(e => e.LineNumber).ToArray());
            Assert.True(collector.HasErrors());
            Assert.False(collector.HasWarnings());
            Assert.StartsWith("Są błędy z walidacji! Lista błędów zawiera 2", collector.StatusInfo());

            // The serialised text must carry the count and, for each item, its UPO text and line
            // number.
            var back = XmlValidationCollector.DeserializeFromString(collector.SerializeToString());
            Assert.Equal(2u, back.ErrorsCount);
            Assert.Equal(collector.Errors[1].UPO, back.Errors[1].UPO);
            Assert.Equal(5, back.Errors[1].LineNumber);
        }

        [Fact]
        public void ValidDocumentHasNoStatusAndLimitStopsStoringButNotCounting()
        {
            // A document with no errors gives a null status, not an empty message.
            Assert.Null(Validate("<Faktura><Numer>1</Numer><Kwota>1</Kwota></Faktura>").StatusInfo());

            // With MaxErrors 1, the second Add is still counted but not stored. The status reports
            // the total: " z 2".
            var limited = new XmlValidationCollector { MaxErrors = 1 };
            limited.Add(XmlSeverityType.Error, new XmlValidationCollector.Item(new System.InvalidOperationException("a")));
            limited.Add(XmlSeverityType.Error, new XmlValidationCollector.Item(new System.InvalidOperationException("b")));
            Assert.Single(limited.Errors);
            Assert.Equal(2u, limited.ErrorsCount);
            Assert.Contains(" z 2", limited.StatusInfo());

            // Adding to an empty collector brings over only the stored item. The merged count
            // follows the items (1), not limited's counter (2).
            var merged = new XmlValidationCollector() + limited;
            Assert.Single(merged.Errors);
            Assert.Equal(1u, merged.ErrorsCount);
        }
    }
}
