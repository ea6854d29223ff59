/*
 * Builds a meeting invitation, turns it into iCalendar text with ICSUtworz, parses that text back
 * with ICSParser, and reads values from the root tag by slash-separated paths such as
 * "/VEVENT/SUMMARY".
 */
using PELSANIA.RALSAVEL.DMS.Library.Klasy.ObslugaICS;
using PELSANIA.RALSAVEL.DMS.Library.Klasy.ParserICS;
using Xunit;

namespace Tests.Mail
{
    // J11: an invitation built by ICSUtworz and read back by ICSParser.
    public class EPocztaIcsTests
    {
        /// <summary>
        /// Dates and times are separate yyyyMMdd and HHmmss strings, joined with "T" in DTSTART.
        /// The attendee list has an empty entry between ";;" and a trailing ";", yet only two
        /// ATTENDEE lines result, so empty entries are dropped.
        /// </summary>
        private static ICSObiekt Narada(string opis) => new ICSObiekt
        {
            UID = "narada-1", dataOd = "20260105", czasOd = "093000", dataDo = "20260105", czasDo = "103000",
            organizatorEmail = "szef@firma.pl", organizatorNazwa = "Jan Szef", uczestnicyEmail = "a@firma.pl;;b@firma.pl;",
            tytul = "Narada", miejsce = "Sala 1", opis = opis
        };

        /// <summary>
        /// load parses the whole text, and getICSTag returns the root tag that paths are resolved
        /// from.
        /// </summary>
        private static ICSTag Wczytaj(string ics)
        {
            var parser = new ICSParser();
            parser.load(ics);
            return parser.getICSTag();
        }

        [Fact]
        public void InvitationIsCreatedAndParsedBack()
        {
            ICSTag cal = Wczytaj(new ICSUtworz().getIcsStr(Narada("Plan")));

            Assert.Equal("REQUEST", cal.getValueByPath("/METHOD"));
            Assert.Equal("Narada", cal.getValueByPath("/VEVENT/SUMMARY"));
            Assert.Equal("20260105T093000", cal.getValueByPath("/VEVENT/DTSTART"));
            // The organizer's address is written as a mailto: URI.
            Assert.Equal("mailto:szef@firma.pl", cal.getValueByPath("/VEVENT/ORGANIZER"));
            Assert.Equal(2, cal.getChild("VEVENT").getChilds("ATTENDEE").Length);
        }

        // Text values with a line break, ';' or ',' must be escaped (RFC 5545 3.3.11) and read back whole.
        [Fact]
        public void DescriptionWithBreaksAndSeparatorsSurvivesTheRoundTrip()
        {
            // The text holds a ';', a ',' and a line break, so it fails unless the writer escapes
            // them and the parser unescapes them.
            const string opis = "Punkt 1; punkt 2, punkt 3\nDruga linia";
            ICSTag cal = Wczytaj(new ICSUtworz().getIcsStr(Narada(opis)));

            Assert.Equal(opis, cal.getValueByPath("/VEVENT/DESCRIPTION"));
            Assert.Equal("narada-1", cal.getValueByPath("/VEVENT/UID"));
        }
    }
}
