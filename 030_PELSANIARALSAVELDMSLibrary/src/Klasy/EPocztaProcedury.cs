/*
 * Provides the shared base for the mail module's global state and a static helper toolbox.
 * PelsaniaGlob's constructor first runs the subclass's instancje() and then turns a
 * comma-separated parameter string into a SQL Server connection string through
 * Utils.getConnectionString, wrapping each failure in a new exception with a Polish prefix. Utils
 * has no fields and only static methods: string and file-name handling, image saving, HTML
 * signature merging, address trimming, IMAP folder lookup, conversions and DevExpress message
 * boxes. AdresSuggester binds a TokenEdit control, turning ';'-separated address text into tokens
 * and back, and reloads suggestion tokens as typed text crosses the one-to-two-character boundary.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy
{
    /// <summary>
    /// Serializable applies to instance fields only, so the static flags below are not part of an
    /// object's serialized state.
    /// </summary>
    [Serializable]
    public abstract class PelsaniaGlob
    {
        public const string wersjaProgramu = "9.00.0";
        /// <summary>
        /// These members are static, so the flags and last-result strings are shared by every
        /// PelsaniaGlob instance in the process; only functionName below is per instance.
        /// </summary>
        public static Boolean trybTestowy = false;
        public static int poziomTestu = 0;
        public static string lastIdSesji = "";
        public static string lastKodWyjscia = "";
        public static string lastKomunikat = "";
        public static Boolean WatekWysylajacyJestUruchomiony = false;
        public string functionName = "";

        /// <summary>
        /// Read-only; it is assigned only through parametryPolaczenia, which only the constructor
        /// calls.
        /// </summary>
        public string ConnectionString
        {
            get { return strConnectionString; }
        }

        public string ParametryPolaczenia
        {
            get
            {
                return strParametryPolaczenia;
            }
        }

        private string strConnectionString = "";
        private string strParametryPolaczenia = "";

        //---------------------------------------------------------
        /// <summary>
        /// Inicjalizacja zmiennych globalnych - statycznych, dynamicznych itp..
        /// </summary>
        //---------------------------------------------------------
        protected abstract void instancje();

        // Konstruktor
        public PelsaniaGlob(string conPars)
        {
            // instancje() is a virtual call made from the base constructor: a subclass's field
            // initializers have already run but its constructor body has not. It also runs before
            // the connection string exists, so overrides must not rely on it.
            try
            {
                // Inicjalizacja zmiennych globalnych.
                instancje();
            }
            catch (Exception ex)
            {
                throw new Exception("Blad inicjalizacji zmiennych globalnych. " + ex.Message);
            }

            try
            {
                // Zapisanie parametów połączenia i stworzenie łańcucha połączenia.
                parametryPolaczenia(conPars);
            }
            catch (Exception ex)
            {
                // This adds a second prefix on top of the one from getConnectionString; an empty
                // parameter string ends up as 'Blad inicjalizacji parametrów połączenia. Błąd
                // tworzenia ConnectionString. Brak parametrów połączenia.'
                throw new Exception("Blad inicjalizacji parametrów połączenia. " + ex.Message);
            }
        }

        private void parametryPolaczenia(string conPars)
        {
            strParametryPolaczenia = conPars;
            strConnectionString = Utils.getConnectionString(strParametryPolaczenia);
        }
    }

    //-------------------------------------------------------------------
    // Funkcje pomocnicze
    //-------------------------------------------------------------------
    public class Utils
    {
        //----------------------------------------------------------------
        // Konstruująca ciąg połączeniowy do serwera.
        // Ciąg jest tworzony na podstawie parametrów połączenia
        // parametryPolaczenia - o ile parametryPolaczenia nie jest
        // puste [od wersji 8.4.0.7]
        //----------------------------------------------------------------
        public static string getConnectionString(string parametryPolaczenia)
        {
            // The string is split on commas with no trimming or escaping. The fields are server,
            // database, user and password, and in the six-field form also the encrypt and
            // trust-server-certificate flags.
            string cs = "";

            try
            {
                if (String.IsNullOrEmpty(parametryPolaczenia))
                {
                    throw new Exception("Brak parametrów połączenia.");
                }

                // A comma inside any value shifts the later fields and changes the count, so
                // values containing commas cannot be passed.
                string[] conPars = parametryPolaczenia.Split(',');

                // Only 4 or 6 parts are accepted; 'srv,db,u,p,1' fails here with the count 5 in
                // the message.
                if (conPars.Length != 4 && conPars.Length != 6)
                {
                    throw new Exception("Błędna ilość parametrów połączenia. Wymagane 4 lub 6. Podana ilość parametrów: " + conPars.Length.ToString());
                }

                // od wersji 8.4.0.8
                if (conPars.Length == 6)
                {
                    string cs_from_array = "";

                    cs_from_array = "Data Source=" + conPars[0] + ";Initial Catalog=" + conPars[1];

                    // Brak użytkownika i hasła -> Integrated Security=true
                    if (String.IsNullOrEmpty(conPars[2]) && String.IsNullOrEmpty(conPars[3]))
                    {
                        cs_from_array += ";Integrated Security=true";
                    }
                    else
                    {
                        cs_from_array += ";User Id=" + conPars[2] + ";Password=" + conPars[3];
                    }

                    // A flag is on only for the exact text '1'; '0', 'true' or an empty field
                    // leaves the option out. Example: 'srv,db,,,1,0' gives Data Source=srv;Initial
                    // Catalog=db;Integrated Security=true;Encrypt=true, then the application name
                    // and Connect Timeout=60.
                    if (conPars[4] == "1")
                        cs_from_array += ";Encrypt=true";

                    if (conPars[5] == "1")
                        cs_from_array += ";TrustServerCertificate=true";

                    // Od wersji 8.8.0.0
                    cs_from_array += ";app='Syvafen RALSAVEL - ePoczta';Connect Timeout=60";

                    cs = cs_from_array;
                }
                else
                {
                    // Utworzenie ciągu połączenia na podstawie
                    // parametrów odczytanych z plików tekstowych.
                    cs = "Data Source=" + conPars[0] + ";User Id=" + conPars[2] + ";Password=" + conPars[3] + ";Initial Catalog=" + conPars[1];

                    // This replaces the credential form built just above when both user and
                    // password are empty, which is the same rule as in the six-field branch.
                    if (String.IsNullOrEmpty(conPars[2]) && String.IsNullOrEmpty(conPars[3]))
                        cs = "Data Source=" + conPars[0] + ";Initial Catalog=" + conPars[1] + ";Integrated Security=true";

                    // Od wersji 8.8.0.0
                    cs += ";app='RALSAVEL ERP - ePoczta';Connect Timeout=60";
                }

            }
            catch (Exception ex)
            {
                // Only the inner message survives; the inner exception object and its stack trace
                // are not attached.
                throw new Exception("Błąd tworzenia ConnectionString. " + ex.Message);
            }

            return cs;
        }

        /// <summary>
        /// [Info] Usunięcie niedozwolonych znaków ze ścieżki (przede wszystkim używanej do zapisu i odczytu pliku)
        /// </summary>
        /// <remarks>
        /// dodanie podkreślnika '_' zamiast usuniętego znaku
        /// </remarks>
        public static string UsunNiedozwoloneZnakiWSciezce(string fileName)
        {
            // Each character is kept, or replaced by '_' when it is in the platform's invalid
            // file-name set or is a space, so the output has the input's length: 'raport 1/2?.pdf'
            // becomes 'raport_1_2_.pdf' on Windows. Backslashes and colons are in that set, so a
            // full path has its separators replaced too. Pass only a file name. A null input
            // throws at fileName.Length.
            string resultfile = "";
            char[] invalids = Path.GetInvalidFileNameChars();

            for (int i = 0; i < fileName.Length; i++)
            {
                bool hasInvalid = false;
                for (int j = 0; j < invalids.Count(); j++)
                {
                    if (invalids[j] == fileName[i])
                    {
                        hasInvalid = true;
                        break;
                    }
                }

                if (hasInvalid == true)
                {
                    resultfile += "_";
                }
                else
                {
                    if (fileName[i] == ' ')// spacja
                    {
                         resultfile += "_";
                    }
                    else
                    {
                        resultfile += fileName[i].ToString();
                    }
                }
            }
            return resultfile;
        }

        /// <summary>
        /// Zamiana znaków 'nowej linii' na znacznik BR (wraz z ewentualnymi tagami)
        /// </summary>
        public static string ZamienZnakiNOwejLiniNaBR(string strTekst)
        {
            // Only '\n' is replaced; a preceding '\r' stays, so 'a\r\nb' becomes 'a\r<br>b'.
            return strTekst.Replace("\n", "<br>");
        }

        public static string ZwrocNazwePliku(string fullFileName)
        {
            // The text after the last backslash is found by reversing the string, cutting before
            // the first backslash and reversing back: 'C:\dok\list.pdf' gives 'list.pdf'. Forward
            // slashes are not treated as separators, and input with no backslash is returned
            // unchanged.
            string fname = "";
            string reverseFile = Anagram(fullFileName);
            int pos = reverseFile.IndexOf('\\');
            if (pos != -1)
            {
                string attNazwaReverse = reverseFile.Substring(0, pos);
                fname = Anagram(attNazwaReverse);
            }
            else
            {
                fname = fullFileName;
            }
            return fname;
        }

        public static string Anagram(string argument)
        {
            
            // The string is reversed by walking from the last index down to 0: 'abc' gives 'cba',
            // and '' gives ''.
            string result = "";
            int length = argument.Length;

            while(length > 0)
	        {
                length--;
                result += argument[length].ToString();
	        }
            return result;
        }

        public static string ZapiszObrazek(string sciezkaZapisu, string nazwaPlikuBezRozszerzenia, string ciagObrazkowyDanych)
        {
            string nazwaPliku = "";
            string rozszerzeniePliku = "";
            int poz = 0;

            // Two input forms are handled: a data URI, which is decoded and written by
            // ZapiszObrazekZDanych, or an http(s) URL, which is downloaded by
            // ZapiszObrazekZInternetu. Example: 'data:image/png;base64,AAAA' drops the 11
            // characters of 'data:image/', takes 'png' up to ';', skips the 8 characters of
            // ';base64,' and leaves 'AAAA'. The result is sciezkaZapisu + '\' + name + '.png'.
            if (ciagObrazkowyDanych.IndexOf("data:image/") == 0)
            {
                //Obcięcie początku ciągu do pierwszej pozycji formatu rozszerzenia pliku
                ciagObrazkowyDanych = ciagObrazkowyDanych.Substring(11);

                //Odczytanie pozycji litery określającej koniec odczytu rozszerzenia pliku
                poz = ciagObrazkowyDanych.IndexOf(';');

                //Obcięcie odczytu rozszerzenia pliku do pierwszej litery formatu rozszerzenia pliku
                rozszerzeniePliku = ciagObrazkowyDanych.Substring(0, poz);

                //Obcięcie początku ciągu do początku właściwej zawartości obrazka
                ciagObrazkowyDanych = ciagObrazkowyDanych.Substring(poz + 8);

                //Utworzenie nazwy pliku - podana nazwa z dodanym rozszerzeniem odczytanym z danych zawartości graficznej pliku
                nazwaPliku = nazwaPlikuBezRozszerzenia + "." + rozszerzeniePliku;

                ZapiszObrazekZDanych(sciezkaZapisu, nazwaPlikuBezRozszerzenia, rozszerzeniePliku, ciagObrazkowyDanych);
            }
            // This test runs on the already trimmed string, so after a data URI it sees the
            // payload. For any other input neither branch runs, and the return value is the folder
            // followed by a lone backslash.
            if (ciagObrazkowyDanych.IndexOf("http://") == 0 || ciagObrazkowyDanych.IndexOf("https://") == 0)
            {
                nazwaPliku = ciagObrazkowyDanych.Substring(ciagObrazkowyDanych.LastIndexOf('/') + 1);
                ZapiszObrazekZInternetu(sciezkaZapisu, ciagObrazkowyDanych);
            }
            return (sciezkaZapisu + @"\" + nazwaPliku);

        }

        public static void ZapiszObrazekZDanych(string sciezkaZapisu, string nazwaPlikuBezRozszerzeniem, string rozszerzeniePliku, string ciagObrazkowy)
        {
            // A malformed payload makes FromBase64String throw FormatException, and nothing in
            // this method catches it.
            byte[] sprite = System.Convert.FromBase64String(ciagObrazkowy);
            System.Drawing.Image obrazek;

            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(sprite))
            {
                obrazek = System.Drawing.Image.FromStream(ms);

                // Only 'png', 'gif', 'jpg'/'jpeg' and 'bmp' are written, and the comparison is
                // case-sensitive. Any other extension, such as 'PNG' or 'webp', saves no file,
                // while ZapiszObrazek still returns the path.
                if (rozszerzeniePliku == "png")
                {
                    obrazek.Save(sciezkaZapisu + @"\" + nazwaPlikuBezRozszerzeniem + "." + rozszerzeniePliku, System.Drawing.Imaging.ImageFormat.Png);
                }
                else if (rozszerzeniePliku == "gif")
                {
                    obrazek.Save(sciezkaZapisu + @"\" + nazwaPlikuBezRozszerzeniem + "." + rozszerzeniePliku, System.Drawing.Imaging.ImageFormat.Gif);
                }
                else if (rozszerzeniePliku == "jpg" || rozszerzeniePliku == "jpeg")
                {
                    
                    obrazek.Save(sciezkaZapisu + @"\" + nazwaPlikuBezRozszerzeniem + "." + rozszerzeniePliku, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                else if (rozszerzeniePliku == "bmp")
                {
                    obrazek.Save(sciezkaZapisu + @"\" + nazwaPlikuBezRozszerzeniem + "." + rozszerzeniePliku, System.Drawing.Imaging.ImageFormat.Bmp);
                }
                
            }
                        
        }

        public static void ZapiszObrazekZInternetu(string sciezkaZapisu, string uri)
        {
            string nazwaPliku = "";
            string pliknazwa = "";

            // The file name is the part after the last '/', found by reversing the URI; a URI
            // ending in '/' gives an empty name, and one with no '/' throws at the Substring
            // before the try.
            pliknazwa = Anagram(uri);
            int pos = pliknazwa.IndexOf('/');
            nazwaPliku = pliknazwa.Substring(0, pos);
            nazwaPliku = Anagram(nazwaPliku);

            System.Net.WebClient webClient = new System.Net.WebClient();
            // Any download error is caught and dropped, so a failed download leaves no file and
            // the caller is not told.
            try
            {
                webClient.DownloadFile(uri, sciezkaZapisu + @"\" + nazwaPliku);
            }
            catch
            {
            }
        }

        public static string DodajDomyslnyPodpis(string orginalPodpis, string trescMailaHTML)
        {
            //uzyskaj dane z podpisu
            //uzyskaj div 
            //dodaj do treści w miejsce za znacznik BODY

            string podpis = orginalPodpis;
            // The signature must contain '<body>', '</body>', '<style type=' and '</style>', and
            // the message must contain '<body'. When a marker is missing, IndexOf returns -1 and a
            // later Substring or IndexOf throws.
            int pozycja = podpis.IndexOf("<body>");
            string stringWyodrebniony = podpis.Substring(pozycja + 7);

            int pozycjaPodpisu = stringWyodrebniony.IndexOf("</body>");
            string podpisWyodrebniony = stringWyodrebniony.Substring(0, pozycjaPodpisu);

            // Only the first style block of the signature is kept, from '<style type=' up to and
            // including the 8 characters of '</style>'.
            int pozycjaStyle = podpis.IndexOf("<style type=");
            string stringStyle = podpis.Substring(pozycjaStyle);
            int pozycjaStyleWyodrebniona = stringStyle.IndexOf("</style>");
            string podpisStyle = stringStyle.Substring(0, pozycjaStyleWyodrebniona + 8);

            string trescWiadomosci = trescMailaHTML;
            int pozycja2 = trescWiadomosci.IndexOf("<body");
            // pozycja3 is the '>' that closes the message's body tag, which may carry attributes.
            // The signature is inserted right after it, with two <br> on each side.
            int pozycja3 = trescWiadomosci.IndexOf(">", pozycja2);

            string nowaTreść = trescWiadomosci.Substring(0, pozycja3) + "<br><br>" + podpisWyodrebniony + "<br><br>" + trescWiadomosci.Substring(pozycja3 + 1);

            // The style goes just before '</head>' when the message has one; otherwise a new head
            // element is inserted immediately before the body tag.
            int pozycjaZnacznikaNaglowka = nowaTreść.IndexOf("</head>");
            if (pozycjaZnacznikaNaglowka == -1)
            {
                int aktualnaPozycja = nowaTreść.IndexOf("<body");
                nowaTreść = nowaTreść.Substring(0, aktualnaPozycja) + "<head>" + podpisStyle + "</head>" + nowaTreść.Substring(aktualnaPozycja);
            }
            else
            {
                nowaTreść = nowaTreść.Substring(0, pozycjaZnacznikaNaglowka) + podpisStyle + nowaTreść.Substring(pozycjaZnacznikaNaglowka);
            }
            return nowaTreść;
        }

        /// <summary>
        /// Obcina ciąg znaków adresów email tak, aby przesyłany do bazy danych mieścił się w limitach 
        /// długości odpowiedniego pola w tabeli e_Email.
        /// </summary>
        public static string ObetnijAdresyEmailDo900Znakow(string strIn)
        {
            string strResult = ""; // Domyslnie pusty ciąg.

            // Jezeli ciąg wejściowy jest pusty -> zwróć pusty łańcuch.
            if (strIn == null || strIn == "")
                return "";

            // skracanie danych według długości pola nie jest efektywne
            // np.: vvvv@vvvv.xx;wwwwwwwwwwwww@wwwwwwwww.ww to 45 znaków
            // - jeżeli nawet takich par adresów będzie 20 to jest to poniżej 900
            // - kolordo natomiast miałoby 890 odznaków co jest dalej poniżej 900
            // - uważałbym na 2 litery na końcu wspomniane domeny kolordo
            if (strIn.Length < 800)
                return strIn.Replace(',', ';');

            // Jeżeli tekst jest za długi to odcinaj ostatnie adresy, aż zmieści się w 900 znakach.
            string strTemp = strIn.Replace(',', ';');

            // Addresses are cut from the end at the last ';' until 900 or fewer characters remain.
            // The do-while runs at least once, so an 850-character input whose last address has 20
            // characters becomes 829 characters, losing that address and its ';'. A remainder with
            // no ';' is cut to its first 900 characters.
            strResult = strTemp;
            do
            {
                int pos = strResult.LastIndexOf(';');

                strResult = pos < 0 ? strResult.Substring(0, Math.Min(900, strResult.Length)) : strResult.Substring(0, pos);
            } while (strResult.Length > 900);

            return strResult;
        }

        public static void InfoMessage(string tresc)
        {
            // These helpers show modal DevExpress dialogs and return only after the user closes
            // them.
            XtraMessageBox.Show(tresc, "e-Poczta - komunikat", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void UtilMessage(string tresc, string opis)
        {
            XtraMessageBox.Show(tresc, opis, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ErrorMessage(string tresc)
        {
            XtraMessageBox.Show(tresc, "e-Poczta - błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult Pytanie(string tresc)
        {
            return XtraMessageBox.Show(tresc, "e-Poczta - pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult Pytanie(string tresc, bool domyslneNie)
        {
            // With domyslneNie the default button is No, so pressing Enter answers No.
            if (domyslneNie)
                return XtraMessageBox.Show(tresc, "e-Poczta - pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            else
                return Pytanie(tresc);
        }

        public static Boolean Pytanie2(string tresc)
        {
            // Only a Yes answer gives true.
            if (Pytanie(tresc) == DialogResult.Yes)
                return true;
            return false;
        }

        public static Boolean Pytanie2(string tresc, bool domyslneNie)
        {
            if (Pytanie(tresc, domyslneNie) == DialogResult.Yes)
                return true;
            return false;
        }

        //-------------------------------------------------------------------
        /// <summary>
        /// Funkcja uruchamiajca debugowanie podczas pisania programu 
        /// </summary>
        //-------------------------------------------------------------------
        public static void Alert(string str)
        {
            XtraMessageBox.Show(str, "Komunikat techniczny", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void AlertStd(string str)
        {
            // This uses the plain WinForms MessageBox rather than XtraMessageBox, so it does not
            // take the DevExpress look of the other helpers.
            MessageBox.Show(str, "Komunikat techniczny", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        //Pomocnicza metoda wyszukiwania folderu IMAP o danej nazwie
        public static string znajdzFolder(Rebex.Net.Imap imapServer, string wgListyNazw)
        {
            // The '%' pattern lists a single hierarchy level, so subfolders are not searched.
            Rebex.Net.ImapFolderCollection folders = imapServer.GetFolderList("%", Rebex.Net.ImapFolderListMode.All, true);
            // podział w1|w2|w3 na tablicę + mozliwe wyszukiwanie
            string[] kluczeWyszukiwania = wgListyNazw.Split('|');

            // Keys are tried in the order given and the first folder whose lowercased name
            // contains a key wins, so earlier keys take priority. For 'sent|wysłane', a folder
            // 'Sent Items' is returned before 'Wysłane'. An empty key such as in 'a||b' matches
            // the first folder, and null means no match.
            foreach (var keyName in kluczeWyszukiwania)
            {
                string searchKey = keyName.ToLower();
                foreach (Rebex.Net.ImapFolder folder in folders)
                {
                    if (folder.Name.ToLower().IndexOf(searchKey) != -1)
                        return folder.Name;
                }
            }
            return null;
        }

        public static bool isExitException(Exception ex)
        {
            // This compares the exact runtime type, so a class derived from ExitException is not
            // recognised here or in throwIfExitException.
            if (ex.GetType() == typeof(ExitException))
                return true;
            else
                return false;
        }

        public static void throwIfExitException(Exception ex)
        {
            // Other exception types pass through without effect, so this can sit at the top of a
            // catch block to let exit requests propagate.
            if (ex.GetType() == typeof(ExitException))
                throw new ExitException((ExitException)ex);
        }

        public static string getExitCode(ExitException ex)
        {
            string str = ex.getExitCode();

            if (str == null)
                str = "";

            return str;
        }
        
        public static string getExitCode(Exception ex, string alternativeCode)
        {
            // The ExitException's own code wins; any other exception gets the caller's default.
            if (isExitException(ex))
                return getExitCode((ExitException)ex);
            else
                return alternativeCode;
        }

        public static int? getIntOrNull(string str, bool required = false)
        {
            // '12' gives 12. Null or '' gives null, or throws 'Brak wartości.' when required. Text
            // that is not an integer, such as '12x', lets Int32.Parse throw.
            if (!String.IsNullOrEmpty(str))
            {
                return Int32.Parse(str);
            }
            else
            {
                // Test na required
                if (required)
                    throw new Exception("Brak wartości.");
                else
                    return null;
            }
        }

        public static bool isGreaterThanZero(string numberOrNull)
        {
            int? val = 0;

            // Parse failures become false: 'abc', '', null and '0' give false, and '7' gives true.
            try
            {
                val = getIntOrNull(numberOrNull, false);
            }
            catch
            {
                return false;
            }

            if (val != null && val > 0)
                return true;
            else
                return false;
        }

        public static string getStr(string str, bool required)
        {
            // Test na required
            if (String.IsNullOrEmpty(str) && required)
                throw new Exception("Brak wartości.");

            return str;
        }

        public static string notNull(string str)
        {
            if (str != null)
                return str.ToString();
            else
                return "";
        }

        public static string notNull(int? val)
        {
            if (val != null)
                return val.ToString();
            else
                return "";
        }


        // Wygeneruj nowy guid
        public static string getNewGuid()
        {
            string NewGuid = null;

            try
            {
                // The result is the 36-character hyphenated GUID text in upper case; the catch
                // yields null.
                NewGuid = Guid.NewGuid().ToString().ToUpper();
            }
            catch
            {
                NewGuid = null;
            }

            return NewGuid;
        }

        // Zwraca napis typu true /false -> Tak / Nie
        public static string polskiStr(bool czy)
        {
            if (czy)
                return "Tak";
            else
                return "Nie";
        }

        public static string getStrUTF8(MemoryStream ms)
        {
            string str = "";
            
            try
            {
                // ToArray copies the whole buffer regardless of Position, so all content is
                // decoded even after the stream was read. A leading UTF-8 byte order mark is kept
                // as the character U+FEFF.
                byte[] buf = ms.ToArray();
                str = Encoding.UTF8.GetString(buf);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd w getStrUTF8() - " + ex.Message);
            }
            
            return str;
        }

        public static string getSampleICS(ObslugaICS.ICSObiekt ics, bool skrocOpis)
        {
            // This builds a plain-text event summary between 100-dash rulers, followed by the raw
            // start and end values. Any exception, such as a null opis with skrocOpis set, is
            // shown in an error box, and the text built so far is returned: '' when the failure
            // comes before the formatting step.
            string wynik = "";
            
            try
            {
                string linia = "";
                string opisAnony = "";

                for (int i = 0; i < 100; i++)
                    linia = linia + "-";

                opisAnony = ics.opis;
                // Zetnijmy opis zbyt długi
                if (skrocOpis)
                    if (opisAnony.Length> 200 )
                        opisAnony = opisAnony.Substring(0, 200);

                // Sformatuj
                wynik = "\n" +
                        linia + 
                        "          \n\n" +
                        "Anulowanie zdarzenia:  " + polskiStr(ics.anulowanie) + "\n\n" +
                        linia + "\n\n" +    
                        "Organizator:\n" +
                        " nazwa:  " + ics.organizatorNazwa + "\n" +
                        " email:  " + ics.organizatorEmail + "\n\n" + 
                        "Tytuł:  " + ics.tytul + "\n" +
                        "Opis:  " + opisAnony + "\n" +
                        "Lokalizacja:  " + ics.miejsce + "\n\n" +  
                        "Zdarzenie całodzienne:  " + polskiStr(ics.calodzienne) + "\n\n" + 
                        "Rozpoczęcie:  " + ics.formatDataCzasOd + "\n" +
                        "Zakończenie:  " + ics.formatDataCzasDo + "\n";


                wynik = wynik + "\n" + linia;                         

                // Wyświetlić informację serwisowe?
                bool infoSerwisowe = true;
                if (infoSerwisowe)
                    wynik = wynik + "" +
                        "\n\nInformacje techniczne:\n\n" +

                        "DataCzasOd:  " + ics.dataCzasOd + "\n" +
                        "DataCzasDo:  " + ics.dataCzasDo;

            }
            catch (Exception ex)
            {
                Utils.ErrorMessage(ex.Message);
            }

            return wynik;
        }

        public static string getDataCzasLocal()
        {
            // The result is 14 digits, date then time, in local time with 24-hour hours.
            string _dataCzas = DateTime.Now.ToString("yyyyMMdd") + DateTime.Now.ToString("HHmmss");
            return _dataCzas;
        }

        public static bool SprawdzText(string zrodlo, string porownanie)
        {
            // porownanie is a regular expression, not literal text, so characters such as '.' or
            // '+' act as pattern syntax. Null arguments make Regex.IsMatch throw.
            return Regex.IsMatch(zrodlo, porownanie, RegexOptions.IgnoreCase);
        }

        // Funkcja konwertuje string na int. W wypadku błędu konwersji zgłasza wyjątek.
        public static int convertToInt(string value)
        {
            int val = 0;

            try
            {
                // Format, overflow and null errors are all wrapped the same way; '2147483648'
                // fails as overflow.
                val = int.Parse(value);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd konwersji ciągu na liczbę. " + ex.Message);
            }

            return val;
        }

        // Funkcja konwertuje string na int lub wartość NULL w wypadku nullowego ciągu lub pustego ciągu przy zezwoleniu na wartość NULL. W wypadku błędu konwersji zgłasza wyjątek.
        public static int? convertToInt(string value, bool allowNull)
        {
            int? val;
            val = null;

            // Jezeli ciąg jest nullem zwróć null
            if (value == null)
                return val;

            // Jezeli ciąg jest pusty zwróć null
            if ( value.Equals("") && allowNull )
                return val;


            // Null gives null whatever allowNull says. '' gives null only with allowNull;
            // otherwise it reaches convertToInt and throws.
            val = convertToInt(value);

            return val;
        }
    }

    /// <summary>
    /// The class holds no address list of its own; tokens are read from and written to the wrapped
    /// control, and the suggestion methods take the Global on each call.
    /// </summary>
    class AdresSuggester
    {
        private DevExpress.XtraEditors.TokenEdit te;
        public AdresSuggester(DevExpress.XtraEditors.TokenEdit te)
        {
            this.te = te;

        }

        public string Text
        {
            // Assigning Text adds tokens without clearing existing ones; reading it joins the
            // selected token values.
            set { DodajAdresy(value); }
            get { return ZwrocAdresy(); }
        }

        public string ZwrocAdresy()
        {
            string adresy = "";
            foreach (DevExpress.XtraEditors.TokenEditToken token in te.SelectedItems)
            {
                adresy += token.Value + "; ";
            }
            adresy = adresy.TrimEnd(';', ' ');
            return adresy;
        }

        public void DodajAdresy(string source)
        {
            var tablicaString = new string[] {";"};
            // Empty pieces from ';;' or a trailing ';' are dropped; spaces around items are not
            // trimmed, so 'a; b' passes ' b'.
            var arrayDataSource = source.Split(tablicaString, StringSplitOptions.RemoveEmptyEntries);

            // Separators are reduced to ';' while each item is typed into the mask box and
            // validated, and ' ' is added afterwards. Any separators set before the call are
            // replaced by ';' and ' '.
            te.Properties.Separators.Clear();
            te.Properties.Separators.Add(";");
            foreach (string item in arrayDataSource)
            {
                te.MaskBox.EditText = item;
                te.Validate();           
                Console.WriteLine(1 + " " + item);
            }
            te.Properties.Separators.Add(" ");
        }

        public void Paste()
        {
            // This uses the WPF Clipboard class; clipboard content that is not text is ignored.
            if (System.Windows.Clipboard.ContainsText() == true)
                DodajAdresy(System.Windows.Clipboard.GetText());
        }
        
        private void PobierzListeAdresowSugerowanych(string input, Global glob)
        {
            // pobierz adresy pasujące do input elementów te_email, te_klient, te_pracownik
            //Adresy zawierają nazwę lub opis adresu email tak, żeby można
            //było łatwo zidentyfikować o kogo chodzi

            List<string> adresyPasujace = Klasy.ProceduryWbudowane.PobierzAdresyDoSuggestera(input,glob);

                foreach (string element in adresyPasujace)
                {
                    // Each suggestion string serves as both the token description and the token
                    // value.
                    te.Properties.Tokens.AddToken(element, element);
                }
        }

        /// <summary>
        /// This is the input length from the previous SprawdzDlugoscTekstu call; it starts at 0.
        /// </summary>
        private int inputLenght;

        public void SprawdzDlugoscTekstu(string input,  Global glob)
        {
            

            // Suggestions are loaded only when the text grows from 1 to 2 characters, and they are
            // cleared when it shrinks from 2 to 1. Other changes, such as pasting 5 characters
            // into an empty box or typing a third character, leave the token list as it is.
            int inputLenghtOld = inputLenght;
            inputLenght = input.Length;
            // wstaw funkcję tylko jeżeli input 1 -> 2 znaki
            if (inputLenghtOld == 1
                &&inputLenght == 2)
            {
                //wyczyść listę sugerowania
                te.Properties.Tokens.Clear();

                //wpisz liste sugerowania
                PobierzListeAdresowSugerowanych(input ,glob);
            }
            //Funkcja Input udostępnia wpisany tekst
            if (inputLenghtOld == 2
                && inputLenght == 1)
            {
                //wyczyśc listę sugerowania
                te.Properties.Tokens.Clear();
                    
            }

        }
    }
}
