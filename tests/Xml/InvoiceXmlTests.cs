/*
 * Runs invoice XML through one path: load it into an XmlDocument, re-indent it with FormatXml,
 * pick a parser through CommonParserFactory, then validate it, transform it to HTML and
 * deserialize it into the schema classes. The tests cover the FA (2), FA (1) and UFD schemas. They
 * also check that a missing required element gives exactly one error on the right line of the
 * formatted text, that a deserialized FA (2) invoice validates again after SerializerHelper writes
 * it out, and that unsupported form codes, variants and versions are refused.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using PELSANIA.RALSAVEL.Classes;
using PELSANIA.Xml;
using PELSANIA.Xml.Core;
using PELSANIA.Xml.Interfaces;
using PELSANIA.Xml.Serialization;
using Xunit;
using FA1 = PELSANIA.Schema.MF.KSeF.FA.FA_1_v1_0E;
using FA2 = PELSANIA.Schema.MF.KSeF.FA.FA_2_v1_0E;
using UFD = PELSANIA.Schema.UFD.UFD_2_0;

namespace Tests.Xml
{
    // J18: the invoice chain as 016's attachment preview drives it (FormatXml, then CommonParserFactory).
    public class InvoiceXmlTests
    {
        /// <summary>
        /// Test files are read from Xml/data beside the test assembly's output.
        /// </summary>
        static string Data(string name) => File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Xml", "data", name));

        static IDocumentParser Parser(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            // Validation line numbers refer to this re-indented text, not to the raw input. For
            // that reason the missing-element test formats its XML again to find the expected
            // line.
            var stream = new MemoryStream(Encoding.UTF8.GetBytes(FormatXml.Format(doc)));
            // The same stream is handed both to the factory choice and to the parser it creates.
            return CommonParserFactory.Create(stream).Create(stream);
        }

        static string Html(IDocumentParser parser)
        {
            // The stream is rewound before it is read, so the whole HTML is returned even when
            // Transform leaves its position at the end.
            using (var stream = parser.Transform()) { stream.Position = 0; return new StreamReader(stream, Encoding.UTF8).ReadToEnd(); }
        }

        static void ValidAndRendered(IDocumentParser parser, Type type, string number, string gross)
        {
            // This requires the parser type to be generic, with the schema root class as its first
            // type argument.
            Assert.Equal(type, parser.GetType().GetGenericArguments()[0]);
            // On failure the collector's serialized errors become the assertion message.
            Assert.True(parser.Validate(), parser.ValidationCollector.SerializeToString());
            var html = Html(parser);
            Assert.StartsWith("<html>", html.TrimStart());
            Assert.Contains(number, html);
            Assert.Contains(gross, html);
        }

        [Fact]
        public void Fa2_IsValidatedRenderedAndRead()
        {
            var parser = Parser(Data("fa2.xml"));
            ValidAndRendered(parser, typeof(FA2.Faktura), "FV/2024/03/001", "246.00");
            var fa = (FA2.Faktura)parser.GetDeserializedObject();
            Assert.Equal("5261040828", fa.Podmiot1.DaneIdentyfikacyjne.NIP);
            Assert.Equal(FA2.TKodWaluty.PLN, fa.Fa.KodWaluty);
            Assert.Equal(200m, fa.Fa.P_13_1);
            Assert.Equal(246m, fa.Fa.P_15);
            Assert.Equal(FA2.TStawkaPodatku.Item23, fa.Fa.FaWiersz.Single().P_12);
            Assert.Equal("Dziękujemy", fa.Stopka.Informacje.Single().StopkaFaktury);
            // A currency the class can't read is refused by the schema too.
            Assert.False(Parser(Data("fa2.xml").Replace(">PLN<", ">XYZ<")).Validate());
        }

        [Fact]
        public void Fa1_IsValidatedRenderedAndRead()
        {
            var parser = Parser(Data("fa1.xml"));
            ValidAndRendered(parser, typeof(FA1.Faktura), "FA/1/2023", "123.00");
            var fa = (FA1.Faktura)parser.GetDeserializedObject();
            Assert.Equal("5261040828", fa.Podmiot1.DaneIdentyfikacyjne.NIP);
            Assert.Equal(100m, fa.Fa.FaWiersze.FaWiersz.Single().P_11);
            Assert.Equal(123m, fa.Fa.P_15);
        }

        [Fact]
        public void Ufd_IsValidatedRenderedAndRead()
        {
            var parser = Parser(Data("ufd.xml"));
            ValidAndRendered(parser, typeof(UFD.Document), "UFD/2024/7", "36.90");
            var doc = (UFD.Document)parser.GetDeserializedObject();
            Assert.Equal("5261040828", doc.Parties.Seller.TaxID);
            Assert.Equal(30m, doc.Lines.Single().NetAmount);
            Assert.Equal(36.90m, doc.Summary.TotalGrossAmount);
        }

        // A required element left out is reported once per Validate call, on the line where the
        // next element stands.
        [Theory]
        [InlineData("fa2.xml", "<KodWaluty>PLN</KodWaluty>", "<P_1>")]
        [InlineData("fa1.xml", "<P_2>FA/1/2023</P_2>", "<P_13_1>")]
        [InlineData("ufd.xml", "<Number>UFD/2024/7</Number>", "<Date>")]
        public void MissingRequiredElement_IsReportedWithItsLine(string file, string removed, string next)
        {
            var xml = Data(file).Replace(removed, "");
            var parser = Parser(xml);
            // Validate is called twice. Together with the single error counted below, this shows
            // that errors do not pile up across calls.
            Assert.False(parser.Validate());
            Assert.False(parser.Validate());
            var collector = (XmlValidationCollector)parser.ValidationCollector;
            // ErrorsCount is unsigned, hence 1u. The comparison goes inside Assert.True so that
            // the collector text can serve as the message.
            Assert.True(1u == collector.ErrorsCount, collector.SerializeToString());
            var formatted = FormatXml.Format(xml).Split('\n');
            Assert.Equal(Array.FindIndex(formatted, l => l.Contains(next)) + 1, collector.Errors[0].LineNumber);
        }

        [Fact]
        public void Fa2_RoundTripsThroughSerializerHelper()
        {
            var fa = (FA2.Faktura)Parser(Data("fa2.xml")).GetDeserializedObject();
            // The serialized object goes back through the full Parser path, so it must pass schema
            // validation again, not just deserialize.
            var parser = Parser(SerializerHelper.SerializeToString(fa, true, true));
            Assert.True(parser.Validate(), parser.ValidationCollector.SerializeToString());
            var again = (FA2.Faktura)parser.GetDeserializedObject();
            Assert.Equal("FV/2024/03/001", again.Fa.P_2);
            Assert.Equal(246m, again.Fa.P_15);
        }

        [Fact]
        public void UnsupportedHeaders_AreRefused()
        {
            // A changed form code is refused with NotSupportedException while the parser is being
            // picked, before any validation.
            var rr = Data("fa2.xml").Replace(">FA<", ">FA_RR<");
            Assert.Throws<NotSupportedException>(() => Parser(rr));
            // An unknown variant of a known form and an unknown root element both give
            // ArgumentException. An unsupported UFD version gives NotSupportedException, so
            // callers must handle both exception types.
            Assert.Throws<ArgumentException>(() => Parser(Data("fa2.xml").Replace("<WariantFormularza>2<", "<WariantFormularza>3<")));
            Assert.Throws<ArgumentException>(() => Parser("<Rachunek/>"));
            Assert.Throws<NotSupportedException>(() => Parser(Data("ufd.xml").Replace(">2.0<", ">1.0<")));
        }
    }
}
