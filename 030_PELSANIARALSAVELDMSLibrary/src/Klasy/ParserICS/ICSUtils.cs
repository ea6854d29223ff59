using System;
using System.Text;
using System.Xml;
using System.IO;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy.ParserICS
{
    /// <summary>
    /// Klasa zawiera metody pomocnicze do analizowania stringów
    /// </summary>
    public class ICSUtils
    {
        /// <summary>
        /// Zwraca string z wnętrza podanego stringa.
        /// Dzieli podanego stringa na dwa podstringi - stringi podzielone na strin z searchStr.
        /// Drugi stirng dzielony jest na podstringi przez nastrString.
        /// </summary>
        /// <param name="strIn">string wejściowy</param>
        /// <param name="strFrom">oddzielenie lewej strony</param>
        /// <param name="strTo">oddzielenie prawej strony</param>
        /// <returns></returns>
        public static string getStrBetween(string strIn, string strFrom, string strTo)
        {
            // Every failure inside, including the null check below, is rethrown as a plain
            // Exception whose message is prefixed with the method name, so callers cannot catch a
            // specific exception type from here.
            try
            {
                if (strIn == null || strFrom == null || strTo == null) throw new Exception("Parametr wejściowy jest null");

                int startPos = -1;
                // An empty strFrom anchors the search at the start of strIn, so getStrBetween(s,
                // "", "[") returns everything before the first '['.
                if (strFrom == "") startPos = 0;
                else startPos = strIn.IndexOf(strFrom);
                
                // A missing left delimiter gives null rather than an empty string, so callers must
                // tell "not found" apart from "found but empty".
                if (startPos == -1) return null;

                // The search resumes after the whole left delimiter, so the right delimiter is
                // looked for only past it. Example: strIn "a[12]b", strFrom "[" at 1, so endPos is
                // 2 and the rest is "12]b".
                int endPos = startPos + strFrom.Length;
                string newStrIn = strIn.Substring(endPos);

                int newEndPos = -1;
                // An empty strTo takes everything to the end of strIn.
                if (strTo == "") newEndPos = newStrIn.Length;
                else newEndPos = newStrIn.IndexOf(strTo);

                // A left delimiter with no right delimiter after it also gives null.
                if (newEndPos == -1) return null;

                string strOut = newStrIn.Substring(0, newEndPos);

                return strOut;
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd w getStrBetween() - " + ex.Message);
            }            
        }

        /// <summary>
        /// Zwraca string z początku podanego stringa.
        /// Funkcja dzieli stringa wejściowego na dwa podstringi - stringi podzielone na str z searchStr.
        /// Z podstringa pierwszą część.
        /// </summary>
        /// <param name="strIn">string wejściowy</param>
        /// <param name="searchStr">string wyznaczający koniec</param>
        /// <returns></returns>
        public static string getStrBefore(string strIn, string searchStr)
        {
            if (strIn == null || searchStr == null) throw new Exception("Parametr wejściowy jest null");

            int end = strIn.IndexOf(searchStr);
            // IndexOf with an empty searchStr returns 0 here, so an empty separator yields an
            // empty string and not null.
            if (end == -1) return null;
            else
            {
                string strOut = strIn.Substring(0, end);
                return strOut;
            }
        }

        /// <summary>
        /// Zwraca string z końca podanego stringa.
        /// Funkcja dzieli stringa wejściowego na dwa podstringi - stringi podzielone na str z searchStr.
        /// Z podstringa drugą część.
        /// </summary>
        /// <param name="strIn">string wejściowy</param>
        /// <param name="searchStr">string wyznaczający koniec</param>
        /// <returns></returns>
        public static string getStrAfter(string strIn, string searchStr)
        {
            if (strIn == null || searchStr == null) throw new Exception("Parametr wejściowy jest null");

            int begin = strIn.IndexOf(searchStr);
            if (begin == -1) return null;
            else
            {
                // Skips the whole separator. Example: "key:value" with ":" gives begin 3, next 4,
                // result "value".
                int next = begin + searchStr.Length;                
                string strOut = strIn.Substring(next);
                return strOut;
            }
        }

        /// <summary>
        /// Zwraca ograniczony string początku stringa wejściowego.
        /// </summary>
        /// <param name="strIn">string wejściowy</param>
        /// <param name="maxStr">ilość znaków</param>
        /// <param name="trim">true - TRIM 'spacji' na początku i na końcu,
        /// false - bez TRIM-a</param>
        /// <returns></returns>
        public static string getStrShort(string strIn, int maxStr, bool trim)
        {
            // The shorter overload never removes line breaks.
            string strOut = getStrShort(strIn, maxStr, trim, false);
            return strOut;
        }

        /// <summary>
        /// Zwraca ograniczony string początku stringa wejściowego.
        /// </summary>
        /// <param name="strIn">string wejściowy</param>
        /// <param name="maxStr">ilość znaków</param>
        /// <param name="trim">true - TRIM 'spacji' na początku i na końcu,
        /// false - bez TRIM-a</param>
        /// <param name="cutBreaks">true - wycięcie znaków konca linii,
        /// false - bez konca linii</param>
        /// <returns></returns>
        public static string getStrShort(string strIn, int maxStr, bool trim, bool cutBreaks)
        {
            // Null passes through unchanged, while the other helpers throw on null.
            if (strIn == null) return null;
            else
            {
                // Trimming and break removal happen before the length is measured, so maxStr
                // counts the cleaned text.
                if (trim) strIn = strIn.Trim();
                if (cutBreaks) strIn = strIn.Replace("\r", "");
                if (cutBreaks) strIn = strIn.Replace("\n", "");
                int length = strIn.Length;
                string dots = "...";
                // The "..." is added on top of maxStr characters. Example: "abcdef" with maxStr 3
                // gives "abc...", six characters. A negative maxStr makes Substring throw.
                if (maxStr < length) length = maxStr;
                else dots = "";
                string strOut = strIn.Substring(0, length) + dots;
                return strOut;
            } 
        }

        /// <summary>
        /// Zwraca podany string z tablicy znajdujący się najbardziej na początku stringa wejściowego
        /// </summary>
        /// <param name="strIn">string wejściowy</param>
        /// <param name="strs">tablica stringów wejściowych</param>
        /// <returns></returns>
        public static string getStrFirst(string strIn, string[] strs)
        {
            // An empty strs returns null. An empty entry in strs matches at position 0 and wins
            // unless an earlier entry also matched at 0.
            if (strIn == null || strs == null) throw new Exception("Parametr wejściowy jest null");

            int length = strs.Length;
            int pos = -1;
            int minPos = -1;            
            string strOut = null;

            for (int i = 0; i < length; i++)
            {
                string str = strs[i];
                pos = strIn.IndexOf(str);
                if (pos != -1)
                {
                    // The strict < keeps the first array entry among those that tie at the same
                    // position.
                    if (pos < minPos || minPos == -1)
                    {
                        minPos = pos;
                        strOut = str;
                    }                    
                }
            }
            
            return strOut;
        }

        /// <summary>
        /// Przenosi str wejściowy do wyjściowego.
        /// Opcjonalnie dodaje na koniec lub nadpisuje.
        /// </summary>
        /// <param name="fromStr">string wejściowy</param>
        /// <param name="toStr">string wyjściowy</param>
        /// <param name="addStr">'true' - dodaje str wejściowy na koniec stringa wyjściowego
        /// 'false - kasuje string wyjściowy</param>
        public static void moveStr(ref string fromStr, ref string toStr, bool addStr)
        {
            // fromStr is always emptied, so the text is moved rather than copied. A null toStr
            // with addStr true concatenates as "".
            if (!addStr) toStr = "";
            toStr = toStr + fromStr;
            fromStr = "";
        }

        /// <summary>
        /// Otrzymuje element-element node-a (odczytuje nazwę).
        /// Przyjmuje w nameWithIndex element-element a zwraca nazwę what.
        /// Obcina przedrostek i indeks 'what[index]'.        
        /// </summary>
        /// <param name="nameWithIndex">element-element</param>
        /// <returns></returns>
        public static string getPositionName(string nameWithIndex)
        {
            string positionName = nameWithIndex;

            try
            {
                if (positionName == null) throw new Exception("Parametr wejściowy jest null");

                // A '/' means a path was passed instead of a single step, which is rejected.
                if (positionName.IndexOf("/") != -1)
                    throw new Exception("Nieprawidłowy znak '/' w danych.");

                // A name with no '[' is returned as it is. Otherwise only the part before the
                // first '[' is kept, so "item[3]" gives "item".
                if (positionName.IndexOf("[") == -1) return positionName;

                positionName = getStrBetween(positionName, "", "[");
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd w getPositionName() - " + ex.Message);
            }

            return positionName;
        }

        /// <summary>
        /// Otrzymuje element-element node-a (odczytuje indeks).
        /// Przyjmuje w nameWithIndex element-element a zwraca indeks index.
        /// Obcina prefix i nazwę w przypadku gdy ']' jest na końcu stringa 'what[index]'.
        /// </summary>
        /// <param name="nameWithIndex">element-element</param>
        /// <param name="defaultIfNoIndex">index gdy brak [index]</param>
        /// <returns></returns>
        public static int getPositionIndex(string nameWithIndex, int defaultIfNoIndex)
        {
            string indexStr = nameWithIndex;
            int index = -1;

            try
            {
                if (indexStr == null) throw new Exception("Parametr wejściowy jest null");

                if (indexStr.IndexOf("/") != -1)
                    throw new Exception("Nieprawidłowy znak '/' w danych.");

                //brak [index]
                if (indexStr.IndexOf("[") == -1 && indexStr.IndexOf("]") == -1)
                {
                    return defaultIfNoIndex;
                }

                indexStr = getStrBetween(indexStr, "[", "]");
                // Convert.ToInt32 on the text between the brackets throws on "" or non-numeric
                // text, for example "a[]". getStrBetween returns null when ']' is missing, and
                // Convert.ToInt32(null) gives 0.
                index = Convert.ToInt32(indexStr);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd w getPositionIndex() - " + ex.Message);
            }

            return index;            
        }        

        /// <summary>
        /// Escapes a TEXT value (RFC 5545 3.3.11): backslash, ';', ',' and line breaks.
        /// </summary>
        public static string escapeText(string str)
        {
            if (str == null) return null;
            return str.Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n");
        }

        /// <summary>
        /// Zwraca pusty string gdy string wejściowy jest null, w przeciwnym razie string wejściowy.
        /// </summary>
        /// <param name="strIn"></param>
        /// <returns></returns>
        public static string notNull(string strIn)
        {
            if (strIn == null) return "";
            return strIn;
        }

        /// <summary>
        /// Wyjątki wyrzucone przez kod handlera zdarzeń ICS-a 
        /// wyrzucane są do interfejsu użytkownika, bez obsługi wyjątków w ICS-ie.
        /// Nie należy więc przekazywać mu formularzy z wyjątkami operującymi na ICS-ie.
        /// Metoda wyrzuca wyjątki wyłapane wcześniej w ICS-ie przy operacjach na formularzach.
        /// </summary>
        /// <param name="ex"></param>
        public static void throwIfICSException(Exception ex)
        {
            // The exact type is compared, so classes derived from ICSException are not rethrown
            // here. A null ex throws NullReferenceException.
            if (ex.GetType() == typeof(ICSException))
                throw new ICSException((ICSException)ex);
        }

        /// <summary>
        /// Formatuje tekst XML-a         
        /// </summary>
        /// <param name="xmlstr">XML w string-u</param>
        /// <returns></returns>
        public static string FormatXml(string xmlstr)
        {
            string xmlOut = "";
            MemoryStream stream = new MemoryStream();
            // UTF-16 output. The StreamReader below detects the byte order mark the writer emits,
            // so the string reads back correctly.
            XmlTextWriter xmlwriter = new XmlTextWriter(stream, System.Text.Encoding.Unicode);
            XmlDocument doc = new XmlDocument();
            // A null resolver stops LoadXml from fetching external DTDs or entities.
            doc.XmlResolver = null;

            try
            {
                doc.LoadXml(xmlstr);

                xmlwriter.Formatting = Formatting.Indented;
                // WriteContentTo writes the XML declaration as it appears in the source, with its
                // original encoding attribute, even though the text is re-encoded as UTF-16.
                doc.WriteContentTo(xmlwriter);
                xmlwriter.Flush();
                stream.Flush();
                // Rewind after flushing. Without this ReadToEnd would start at the end and return
                // "".
                stream.Position = 0;

                StreamReader sr = new StreamReader(stream);
                string xmlsout = sr.ReadToEnd();
                xmlOut = xmlsout;
                stream.Close();
                xmlwriter.Close();
            }
            catch(Exception ex)
            {
                throw new Exception("Błąd formatowania xml-a - " + ex.Message);
            }

            return xmlOut;
        }

        /// <summary>
        /// Formatuje wiadomość na początku
        /// 
        /// Zamienia wszystkie '\n' (LF) na '\r\n' (CRLF)
        /// </summary>
        /// <param name="strIn">tekst wiadomości</param>
        /// <returns></returns>
        public static string FormatStr(string strIn)
        {
            string strOut = "";
            try
            {
                string crlf = "\r\n";
                // Text that already holds CRLF becomes "\r\r\n". A null strIn throws, and the
                // error is rewrapped below.
                strOut = strIn.Replace("\n", crlf);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd formatowania str-a - " + ex.Message);
            }

            return strOut;
        }

        /// <summary>
        /// Ustawia wartość atrybutu node-a (tworzy atrybut, gdy go brak).
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attrName"></param>
        /// <param name="attrVal"></param>
        public static void setNodeAttrVal(ref XmlNode node, string attrName, string attrVal)
        {
            try
            {
                XmlDocument doc = node.OwnerDocument;

                XmlAttribute attr = (XmlAttribute)node.Attributes[attrName];
                if (attr == null)
                {
                    attr = doc.CreateAttribute(attrName);                    
                    node.Attributes.Append(attr);
                }

                attr.Value = attrVal;
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd w setNodeAttrVal() - " + ex.Message);
            }            

        }

        /// <summary>
        /// Funkcja zwraca datę vcal w formacie iso z dobrą strefą czasową, z formatu iso UTC.
        /// Konwersja formatu iCal (mime) daty i czasu do formatu iCal (yyyyMMdd-ISO) daty i czasu 
        /// z odjęciem lub dodaniem różnicy strefy czasowej (UTC/GMT).
        /// UTC - yyyyMMddTHHmmssZ (suffix Z), LOCAL - yyyyMMddTHHmmss (nie ma suffix Z)
        /// (podtypy: yyyyMMdd, yyyyMMddTHHmmss)
        /// </summary>
        /// <param name="fromDateTimeZ"></param>
        /// <returns></returns>
        public static string getLocalDateTime(string fromDateTimeZ)
        {
            string toDateTime = null;
            try
            {   
                //UTC-ISO - "YYYYMMDDTHHMMSSZ"
                string fromISOUTCZ = fromDateTimeZ;
                if (fromISOUTCZ == null || fromISOUTCZ == "") throw new Exception("Brak wartości dateTimeZ. ");
                // The input must be exactly 16 characters, with 'T' first found at index 8 and 'Z'
                // first found at 15. Date-only values and those with a TZID are rejected.
                if (fromISOUTCZ.Length != 16 || fromISOUTCZ.Trim().Length!=16 || fromISOUTCZ.IndexOf('T') != 8 ||
                    fromISOUTCZ.IndexOf('Z') != 15) throw new Exception("Błąd wartości dateTimeZ='" + fromISOUTCZ + "'. Format RRRRMMDDTGGMMSSZ. ");

                //YYYYMMDD
                string date = fromISOUTCZ.Substring(0, 8);
                //HHMMSS
                string time = fromISOUTCZ.Substring(9, 6);

                int year = Int32.Parse(date.Substring(0, 4));
                int month = Int32.Parse(date.Substring(4, 2));
                int day = Int32.Parse(date.Substring(6, 2));
                int hours = Int32.Parse(time.Substring(0, 2));
                int minutes = Int32.Parse(time.Substring(2, 2));
                int seconds = Int32.Parse(time.Substring(4, 2));

                // The DateTime has Kind Unspecified, which ConvertTimeFromUtc treats as UTC.
                // Invalid field values such as month 13 throw here.
                DateTime dateUTC = new DateTime(year, month, day, hours, minutes, seconds);
                // The result follows the machine's local zone, including daylight saving. Example:
                // 20240701T120000Z on a UTC+2 summer machine gives 20240701T140000.
                DateTime dateLocal = TimeZoneInfo.ConvertTimeFromUtc(dateUTC, System.TimeZoneInfo.Local);

                toDateTime = dateLocal.ToString("yyyyMMdd") + "T" + dateLocal.ToString("HHmmss");

                // The 15-character check also catches years below 1000, which would print fewer
                // digits.
                if (toDateTime == null || toDateTime.Length!=15) throw new Exception("Błąd konwersji daty i czasu z DateTimeZ: '" + fromDateTimeZ + "'. ");
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd w getLocalDateTime() - " + ex.Message);
            }

            return toDateTime;
        }

        /// <summary>
        /// Funkcja zwraca datę vcal w formacie UTC, z formatu iso Local.
        /// Konwersja formatu iCal daty i czasu yyyyMMddTHHmmss (iso) do UTC z dodaniem różnicy strefy czasowej (UTC).
        /// UTC - yyyyMMddTHHmmssZ (suffix Z), LOCAL - yyyyMMddTHHmmss (nie ma suffix Z)
        /// (podtypy: yyyyMMdd, yyyyMMddTHHmmss)
        /// </summary>
        /// <param name="fromDateTimeLocal"></param>
        /// <returns></returns>
        public static string getDateTimeZ(string fromDateTimeLocal)
        {            
            string toDateTime = null;
            try
            {   //yyyyMMddTHHmmss
                string fromISOLocal = fromDateTimeLocal;
                if (fromISOLocal == null || fromISOLocal == "") throw new Exception("Brak wartości dateTimeLocal. ");
                // The input must be exactly 15 characters, with 'T' first found at index 8 and no
                // 'Z' anywhere.
                if (fromISOLocal.Length != 15 || fromISOLocal.Trim().Length!=15 || fromISOLocal.IndexOf('T') != 8 ||
                    fromISOLocal.Contains("Z")) throw new Exception("Błąd wartości dateTime='" + fromISOLocal + "' Format RRRRMMDDTGGMMSS. ");

                //YYYYMMDD
                string date = fromISOLocal.Substring(0, 8);
                //HHMMSS
                string time = fromISOLocal.Substring(9, 6);

                int year = Int32.Parse(date.Substring(0, 4));
                int month = Int32.Parse(date.Substring(4, 2));
                int day = Int32.Parse(date.Substring(6, 2));
                int hours = Int32.Parse(time.Substring(0, 2));
                int minutes = Int32.Parse(time.Substring(2, 2));
                int seconds = Int32.Parse(time.Substring(4, 2));

                DateTime dateLocal = new DateTime(year, month, day, hours, minutes, seconds);
                // A local time that does not exist in the daylight-saving gap makes ConvertTime
                // throw an ArgumentException. An ambiguous autumn hour is taken as standard time.
                DateTime dateUTC = TimeZoneInfo.ConvertTime(dateLocal, TimeZoneInfo.Local, TimeZoneInfo.Utc);

                // Example: 20240701T140000 on a UTC+2 summer machine gives 20240701T120000Z.
                toDateTime = dateUTC.ToString("yyyyMMdd") + "T" + dateUTC.ToString("HHmmss") + "Z";

                if (toDateTime == null || toDateTime.Length!=16) throw new Exception("Błąd konwersji daty i czasu z DateTimeLocal: '" + fromDateTimeLocal + "'. ");
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd w getDateTimeZ() - " + ex.Message);
            }

            return toDateTime;
        }
    }
}
