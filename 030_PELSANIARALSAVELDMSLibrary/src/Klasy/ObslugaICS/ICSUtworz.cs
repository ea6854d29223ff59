/*
 * Builds an iCalendar meeting request or cancellation from an ICSObiekt and returns it as a
 * VCALENDAR tag tree, ICS text or formatted XML. getCalendar first fills null fields of the input
 * with defaults. It then derives the METHOD and quotes the organizer name, and only after that
 * builds the tree in utworz, so ics_method is set before it is read. Every value goes through
 * setWartosc or setAtrybut, which create a child under the single vcalendar root by a
 * slash-separated path and throw when a required value is empty. Failures are rethrown with a
 * Polish message prefix added at each level.
 */
namespace PELSANIA.RALSAVEL.DMS.Library.Klasy.ObslugaICS
{
    using PELSANIA.RALSAVEL.DMS.Library.Klasy.ParserICS;
    using System;
    using System.Linq;

    public class ICSUtworz
    {
    #region Pola, zmienne, parametry

        /// <summary>
        /// Input object, set by getCalendar; ustawDomyslne and korektaWartosci change its fields
        /// before utworz reads them.
        /// </summary>
        ICSObiekt ics = null;
        ICSParser icsParser = null;
        /// <summary>
        /// Root tag created once in init; getCalendar writes into and returns this same instance on
        /// every call rather than a new one.
        /// </summary>
        ICSTag vcalendar = null;

        /// <summary>
        /// METHOD value, filled by korektaWartosci before utworz reads it.
        /// </summary>
        string ics_method = "";

        #endregion

        #region Konstruktor i Init

        public ICSUtworz()
        {
            ics = new ICSObiekt();

            init();
        }

        private void init()
        {
            try
            {
                icsParser = new ICSParser();

                vcalendar = new ICSTag("VCALENDAR", true, false);

            }
            catch (Exception ex)
            {
                // Wraps any failure while creating the parser or the root tag, keeping only the
                // inner message.
                throw new Exception("Błąd inicjalizacji obiektu ICS. " + ex.Message);
            }
        }

        #endregion

        #region Setery skrócone

        private void setSciezka(string sciezkaTagu, bool grupaTagow, bool zAtrybutami)
        {
            vcalendar.setChildByPath(sciezkaTagu, grupaTagow, zAtrybutami);
        }

        private void setWartosc(string sciezkaTagu, bool zAtrybutami, string wartosc, bool wymagane)
        {
            // Null or empty values are skipped rather than written, so an optional tag is left out
            // of the tree; only a required one turns an empty value into an exception naming the
            // path.
            if (!string.IsNullOrEmpty(wartosc))
                vcalendar.setChildByPath(sciezkaTagu, false, zAtrybutami).setValue(wartosc);
            else if (wymagane)
                throw new Exception("Brak wartości dla tagu: '" + sciezkaTagu + "'");
        }

        /// <summary>
        /// Optional variant: an empty value leaves the tag out without an error.
        /// </summary>
        private void setWartosc(string sciezkaTagu, bool zAtrybutami, string wartosc)
        {
            setWartosc(sciezkaTagu, zAtrybutami, wartosc, false);
        }

        private void setAtrybut(string sciezkaTagu, string nazwa, string wartosc, bool wymagane)
        {
            // Same rule as setWartosc: an attribute with an empty value is not added, and the tag
            // node is created with attributes enabled.
            if (!string.IsNullOrEmpty(wartosc))
                vcalendar.setChildByPath(sciezkaTagu, false, true).setAttrVal(nazwa, wartosc, true);
            else if (wymagane)
                throw new Exception("Brak wartości dla atrybutu (" + nazwa + "): w tagu '" + sciezkaTagu + "'");
        }

        private void setAtrybut(string sciezkaTagu, string nazwa, string wartosc)
        {
            setAtrybut(sciezkaTagu, nazwa, wartosc, false);
        }

        #endregion        

        #region Formatery

        /// <summary>
        /// Ustaw/utwórz datę
        /// </summary>
        private string data(string str)
        {
            // np. '20141003'

            try
            {
                if (str == null || str == "")
                    throw new Exception("Brak wartości");

                // The Trim comparison rejects eight-character strings padded with spaces, e.g. '
                // 2014100' trims to 7 characters and fails.
                if (str.Length != 8 || str.Trim().Length != 8)
                    throw new Exception("Błąd długości");

                string year = str.Substring(0, 4);
                // For '20141003': year is '2014', month '10', and day '03' becomes '3'; the
                // DateTime constructor below then rejects impossible dates such as '20140230'.
                string mont = str.Substring(4, 2); if (mont[0] == '0') mont = mont.Substring(1, 1);
                string days = str.Substring(6, 2); if (days[0] == '0') days = days.Substring(1, 1);

                DateTime DT = new DateTime(Convert.ToInt32(year), Convert.ToInt32(mont), Convert.ToInt32(days));
            }
            catch (Exception ex)
            {
                throw new Exception("Błędna data (str='" + str + "'). Wymagany format RRRRMMDD. " + ex.Message);
            }

            // The input is returned unchanged, so the output keeps the RRRRMMDD form with leading
            // zeros.
            return str;
        }

        /// <summary>
        /// Ustaw/utwórz czas
        /// </summary>
        private string czas(string str)
        {
            // np. '112037'

            try
            {
                if (str == null || str == "")
                    throw new Exception("Brak wartości");


                if (str.Length != 6 || str.Trim().Length != 6)
                    throw new Exception("Błąd długości");

                string hours = str.Substring(0, 2);
                string mins = str.Substring(2, 2); if (mins[0] == '0') mins = mins.Substring(1, 1);
                string secs = str.Substring(4, 2); if (secs[0] == '0') secs = secs.Substring(1, 1);

                // Only the hour, minute and second are checked here; year and day are fixed, so
                // '240000' or '116000' throw while '235959' passes.
                DateTime DT = new DateTime(DateTime.Now.Year, 1, 1, Convert.ToInt32(hours), Convert.ToInt32(mins), Convert.ToInt32(secs));
            }
            catch (Exception ex)
            {
                throw new Exception("Błędna wartość czasu (str='" + str + "'). Wymagany format GGMMSS. " + ex.Message);
            }

            // As with data, the original GGMMSS string is returned, not the parsed value.
            return str;
        }

        // '20141003T112037' - karta 3.3.5.
        private string getDataCzasOd(string dataOd, string czasOd)
        {
            // Joins the validated parts into the basic date-time form, e.g. '20141003' and
            // '112037' give '20141003T112037'.
            string s = data(dataOd) + "T" + czas(czasOd);

            return s;
        }

        // '20141003T112037' - karta 3.3.5.
        private string getDataCzasDo(string dataDo, string czasDo)
        {
            string s = data(dataDo) + "T" + czas(czasDo);

            return s;
        }

        #endregion

        #region Metody pomocnicze

        void blad(string str)
        {
            // The trailing space separates this message from the next prefix when a caller wraps
            // it again.
            throw new Exception(str + " ");
        }

        void setDomyslne(ref string pole, string wartosc)
        {
            // Only null is replaced; an empty string stays empty, so a required field set to ''
            // fails later in setWartosc instead of getting its default.
            if (pole == null)
                pole = wartosc;
        }

        #endregion

        /// <summary>
        /// Utwórz tablicę obiektów VCALENDAR.
        /// </summary>
        /// <returns>Główny tag: VCALENDAR</returns>
        public ICSTag getCalendar(ICSObiekt obj)
        {
            try
            {
                // The passed object is stored, and its fields are changed by the next two calls.
                ics = obj;

                // Defaults come first because korektaWartosci and utworz both read these fields.
                ustawDomyslne();

                korektaWartosci();
            }
            catch (Exception ex)
            {
                blad("Błąd ładowania pól ICS. " + ex.Message);
            }

            // The build runs only if loading succeeded, since blad always throws.
            try
            {
                utworz();
            }
            catch (Exception ex)
            {
                blad("Błąd tworzenia ICS. " + ex.Message);
            }

            return vcalendar;
        }

        public string getIcsStr(ICSObiekt ics)
        {
            ICSTag vcalendar = getCalendar(ics);

            // Uses the parser created in init.
            string icsStr = icsParser.getIcsStr(vcalendar);

            return icsStr;
        }

        public string getXmlStr(ICSObiekt ics)
        {
            string icsStr = getIcsStr(ics);

            // A separate parser loads the generated ICS text back into tags, and those tags are
            // converted to XML.
            ICSParser icsParser = new ICSParser();

            icsParser.load(icsStr);

            string strXml = icsParser.getXmlStr(icsParser.getICSTag());

            strXml = ICSUtils.FormatXml(strXml);

            return strXml;
        }

        /// <summary>
        /// Wstaw pola nie opcjonalne są puste.
        /// </summary>
        public void ustawDomyslne()
        {
            setDomyslne(ref ics.version,    "2.0");
            setDomyslne(ref ics.prodId,     "-//Ralsavel//ePoczta 9.00.0//PL");
            setDomyslne(ref ics.tzId,       "Central European Standard Time");
            setDomyslne(ref ics.klasa,      "PUBLIC");
            setDomyslne(ref ics.priorytet,  "5");
            // DTSTAMP defaults to the current local time when none is supplied.
            setDomyslne(ref ics.stempel,    getDataCzasLocal());
        }

        /// <summary>
        /// Ciąg znaków z aktualną datą i czasem. Np. '20141008T123354'
        /// </summary>
        private string getDataCzasLocal()
        {
            // The length check guarantees the 8+1+6 character shape that DTSTAMP expects.
            string s = DateTime.Now.ToString("yyyyMMdd") + "T" + DateTime.Now.ToString("HHmmss");

            if (s.Length != 15)
                throw new Exception("Błąd ustawiania daty i czasu.");

            return s;
        }

        /// <summary>
        /// Dodaj listę mailową uczestników w obiekcie ICS
        /// </summary>
        /// <param name="strUczestnicyEmail">emaile oddzielone ';'</param>
        private void setListaUczestnikow(string strUczestnicyEmail)
        {
            try
            {
                int ind = 0;

                strUczestnicyEmail = ICSUtils.notNull(strUczestnicyEmail).Trim();

                string[] emails = strUczestnicyEmail.Split(';');

                for (int i = 0; i < emails.Length; i++)
                {
                    string email = emails[i].Trim();

                    if (email != "")
                    {
                        string znacznikSkO = "[" + ind.ToString() + "]";

                        // Each attendee value is a mailto: URI, and its CN attribute is the quoted
                        // address.
                        setWartosc("VEVENT/ATTENDEE" + znacznikSkO, true, "mailto:" + email, true);
                        setAtrybut("VEVENT/ATTENDEE" + znacznikSkO, "CN", "\"" + email + "\"");

                        ind++;
                    }
                }

                // At least one non-empty address is required; an empty list or one made only of
                // separators ends here.
                if (ind == 0)
                    throw new Exception("Brak adresów email uczestników.");
            }
            catch (Exception ex)
            {
                blad("Błąd pola 'UczestnicyEmail'. " + ex.Message);
            }
        }

        private void setStrefaCzasowa(string tzid)
        {
            try
            {
                // Only TZID comes from the input. The STANDARD and DAYLIGHT blocks are fixed at
                // +0100 and +0200, switching on the last Sunday of October and of March
                // (BYDAY=-1SU), whatever zone name was given.
                setWartosc("VTIMEZONE/TZID", false, tzid, true);

                setWartosc("VTIMEZONE/STANDARD/DTSTART", false, "16010101T030000", true);
                setWartosc("VTIMEZONE/STANDARD/TZOFFSETFROM", false, "+0200", true);
                setWartosc("VTIMEZONE/STANDARD/TZOFFSETTO", false, "+0100", true);
                setWartosc("VTIMEZONE/STANDARD/RRULE", false, "FREQ=YEARLY;INTERVAL=1;BYDAY=-1SU;BYMONTH=10", true);

                setWartosc("VTIMEZONE/DAYLIGHT/DTSTART", false, "16010101T020000", true);
                setWartosc("VTIMEZONE/DAYLIGHT/TZOFFSETFROM", false, "+0100", true);
                setWartosc("VTIMEZONE/DAYLIGHT/TZOFFSETTO", false, "+0200", true);
                setWartosc("VTIMEZONE/DAYLIGHT/RRULE", false, "FREQ=YEARLY;INTERVAL=1;BYDAY=-1SU;BYMONTH=3", true);
            }
            catch (Exception ex)
            {
                blad("Błąd ustawiania strefy czasowej. " + ex.Message);
            }
        }

        /// <summary>
        /// Oczyszczenie i korekty wartości.
        /// </summary>
        public void korektaWartosci()
        {
            // anulowanie selects CANCEL; otherwise the event is sent as REQUEST.
            if (ics.anulowanie)
                ics_method = "CANCEL";
            else
                ics_method = "REQUEST";

            if (!string.IsNullOrEmpty(ics.organizatorNazwa))
            {
                // The name is wrapped in quotes for the CN attribute. A name that already had
                // quotes gets doubled ones, which are collapsed, e.g. "Team" becomes ""Team"" and
                // then "Team" again.
                ics.organizatorNazwa = "\"" + ics.organizatorNazwa + "\"";

                if (ics.organizatorNazwa.Contains("\"\""))
                    ics.organizatorNazwa = ics.organizatorNazwa.Replace("\"\"", "\"");
            }
            else
                ics.organizatorNazwa = "";
        }

        /// <summary>
        /// Utwórz tablicę obiektów VCALENDAR.
        /// </summary>
        private void utworz()
        {
            // The TZID attribute on DTSTART and DTEND is quoted, while the VTIMEZONE/TZID value is
            // written unquoted.
            string TZID = "\"" + ics.tzId + "\"";  

            // Header tags come first; CALSCALE is a constant and the only optional one here.
            setWartosc("PRODID", false, ics.prodId, true);
            setWartosc("VERSION", false, ics.version, true);
            setWartosc("METHOD", false, ics_method, true);
            setWartosc("CALSCALE", false, "GREGORIAN", false);

            setStrefaCzasowa(ics.tzId);

            setWartosc("VEVENT/ORGANIZER", true, "mailto:" + ics.organizatorEmail, true);
            // CN is optional and is skipped when korektaWartosci left the name empty.
            setAtrybut("VEVENT/ORGANIZER", "CN", ics.organizatorNazwa);

            setListaUczestnikow(ics.uczestnicyEmail);

            // data and czas throw on a missing or malformed start or end, which aborts the build
            // through getCalendar's second catch.
            setWartosc("VEVENT/DTSTART", true, getDataCzasOd(ics.dataOd, ics.czasOd), true);
            setAtrybut("VEVENT/DTSTART", "TZID", TZID);

            setWartosc("VEVENT/DTEND", true, getDataCzasDo(ics.dataDo, ics.czasDo), true);
            setAtrybut("VEVENT/DTEND", "TZID", TZID);

            // Text values are escaped, so a line break, ';' or ',' does not break the line.
            setWartosc("VEVENT/SUMMARY", false, ICSUtils.escapeText(ics.tytul), true);
            setWartosc("VEVENT/LOCATION", false, ICSUtils.escapeText(ics.miejsce));
            setWartosc("VEVENT/DESCRIPTION", false, ICSUtils.escapeText(ics.opis));
            // UID is required; an empty one throws.
            setWartosc("VEVENT/UID", false, ics.UID, true);
            setWartosc("VEVENT/PRIORITY", false, ics.priorytet);
            setWartosc("VEVENT/CLASS", false, ics.klasa);            
            // DTSTAMP is required and is passed through ICSUtils.getDateTimeZ; ustawDomyslne
            // ensures the stamp is not null.
            setWartosc("VEVENT/DTSTAMP", false, ICSUtils.getDateTimeZ(ics.stempel), true);
        }
    }
}
