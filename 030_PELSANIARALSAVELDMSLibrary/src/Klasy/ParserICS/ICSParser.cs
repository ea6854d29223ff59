/*
 * Parses iCalendar text into a tree of ICSTag objects and writes a tree back out as XML or
 * iCalendar text. load runs two passes. First, createTags consumes lines from one shared list,
 * turning BEGIN/END pairs into group tags, NAME:value or NAME;params:value lines into leaf tags,
 * and indented lines into continuations of the previous leaf. Then performVals walks the finished
 * tree, splitting declared parameters from values with separateValues and unescaping text.
 * getXmlStr and getIcsStr serialize any tag passed to them, and errors are wrapped with the tag
 * path and the offending line.
 */
using System;
using System.Collections;
using System.Xml;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy.ParserICS
{
    public class ICSParser
    {
        private string _newLine = "\r\n";

        /// <summary>
        /// Klasa ICS Tag przechowująca dane z parsowania ICS.
        /// </summary>
        private ICSTag icsTag = null;

        public ICSParser()
        {
        }

        /// <summary>
        /// Konwersja ICS dane do formatu XML
        /// </summary>
        /// <param name="strICS"></param>
        private string _convertToXmlStr(string strICS)
        {
            string newLineXml = "\n";
            string xmlStr = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";

            string[] linesArr = strICS.Split('\n');

            int linesArrLen = linesArr.Length;
            for (int lp = 0; lp < linesArrLen; lp++)
            {
                string line = linesArr[lp];
                if (line.StartsWith("BEGIN:"))
                {
                    line = line.Replace("BEGIN:", "<");
                    line = line + ">";

                    linesArr[lp] = line;
                }
                else if (line.StartsWith("END:"))
                {
                    line = line.Replace("END:", "</");
                    line = line + ">";

                    linesArr[lp] = line;
                }
                else
                {
                    int posColon = line.IndexOf(':');
                    int posSemicolon = line.IndexOf(';');
                    int longerPart = -1;

                    // The name ends at whichever of ':' or ';' comes first, and longerPart starts
                    // at the line length only so the two tests below can lower it. For
                    // SUMMARY;LANGUAGE=pl:Text, ';' at 7 beats ':' at 19.
                    if ((posColon > -1) || (posSemicolon > -1))
                    {
                        longerPart = line.Length;
                    }
                    if ((posColon > -1) && (posColon < longerPart))
                    {
                        longerPart = posColon;
                    }
                    if ((posSemicolon > -1) && (posSemicolon < longerPart))
                    {
                        longerPart = posSemicolon;
                    }

                    if (longerPart > -1)
                    {
                        string tag = line.Substring(0, longerPart);

                        if (isName(tag))
                        {
                            Console.WriteLine(tag);

                            // Everything after the separator, including any parameters, becomes
                            // the element text, so the example above turns into
                            // <SUMMARY>LANGUAGE=pl:Text</SUMMARY>.
                            string val = line.Substring(longerPart + 1);
                            line = _createXmlTag(tag, val);

                            linesArr[lp] = line;
                        }
                    } // jak nierozpoznane to pozostawiam

                } // koniec else - czyli nie BEGIN i nie END
            } // koniec for prechodzącego po linijkach

            foreach (string str in linesArr)
            {
                xmlStr = xmlStr + newLineXml + str;
            }

            return xmlStr;
        }

        /// <summary>
        /// Accepts 2 to 35 characters, all from 'A'-'Z' or '-'. DTSTART and X-WR-CALNAME pass,
        /// while lowercase dtstart, a digit or a single letter fail, which is how createTags tells
        /// a property line from a continuation.
        /// </summary>
        private bool isName(string name)
        {
            int nameLen = name.Length;

            if ((nameLen < 2) || (nameLen > 35)) return false;

            for (int lp = 0; lp < nameLen; lp++)
            {
                char chr = name[lp];
                int ascii = chr;

                bool ok = false;
                if ((ascii >= 65) && (ascii <= 90)) ok = true; // A - Z
                if (!ok) if (chr == '-') ok = true;

                if (!ok) return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the element in a throwaway XmlDocument so that InnerText escapes characters such
        /// as '&lt;' and '&amp;', and OuterXml returns the finished &lt;TAG&gt;value&lt;/TAG&gt;.
        /// </summary>
        private string _createXmlTag(string tag, string value)
        {
            // create new XmlDocument
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

            // create new Element
            XmlElement element = xmlDoc.CreateElement(tag);

            xmlDoc.AppendChild(element);

            XmlElement root = xmlDoc.DocumentElement;

            root.InnerText = value;

            return root.OuterXml;
        }

        /// <summary>
        /// Metoda ładuje ICS do drzewa
        /// </summary>
        /// <param name="strICS"></param>
        public void load(string strICS)
        {
            try
            {
                // Splitting on '\n' leaves a '\r' on each CRLF line, which cutEnter removes later.
                // It also leaves an empty last element when the text ends with a newline, which
                // isMoreLines tolerates.
                string[] linesArr = strICS.Split('\n');

                // createTags consumes this list from the front across all recursion levels, which
                // is why the list and deepLevel are passed by ref.
                ArrayList lines = new ArrayList(linesArr);

                icsTag = null;
                int deepLevel = 0;

                // createTags must finish first: performVals needs the complete tree and the
                // attribute flags that createTags set on each leaf.
                createTags(ref icsTag, ref lines, ref deepLevel, "");
                performVals(ref icsTag, "");
            }
            catch (Exception exc)
            {
                throw new Exception("Błąd ładowania ICS. " + exc.Message);
            }
        }

        /// <summary>
        /// Wycinanie znaków Enter (znalezionych sposób na stringu).
        /// </summary>
        private string cutEnter(string line)
        {
            int posLen = line.Length;
            // Only one trailing carriage return (char 13) is removed; leading whitespace must
            // survive because it marks a continuation line.
            if ((posLen > 0) && (line[posLen - 1] == (char)13))
            {
                line = line.Substring(0, posLen - 1);
            }

            return line;
        }

        /// <summary>
        /// Sprawdza czy istnieją więcej linijek w tablicy lines.
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        private bool isMoreLines(ArrayList lines)
        {
            // More than one remaining line always counts, even if blank, while a single leftover
            // counts only when it holds non-whitespace text. After 'END:VCALENDAR\r\n' the split
            // leaves one empty element, so this returns false.
            if (lines.Count > 1) return true;

            if (lines.Count == 1)
            {
                string st = (string)lines[0];

                if (st.Trim() != "") return true;
            }

            return false;
        }

        /// <summary>
        /// Sprawdza wystąpienie spacji lub tabulacji na początku
        /// </summary>
        private bool hasMargin(string line)
        {
            if (line.Length > 0)
            {
                int ascii = line[0];
                if ((ascii == 9) || (ascii == 32)) return true;
            }

            return false;
        }

        /// <summary>
        /// Sprawdza czy jest to wiersz kontynuowania danych, czyli pierwszy znak jest spacją lub tabulacją.
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        private bool isDataRow(string line)
        {
            if (hasMargin(line)) return true;

            return false;
        }

        /// <summary>
        /// Wycina spację lub tabulację z początku. Używane do wierszy kontynuowania danych.
        /// </summary>
        private string cutMargin(string line)
        {
            // Only the first character is dropped, so DESCRIPTION:Long te followed by the line '
            // xt' yields the value 'Long text'.
            if (hasMargin(line)) line = line.Remove(0, 1);

            return line;
        }

        /// <summary>
        /// Recursive builder in which each call handles one block. It pops lines from the shared
        /// list until the END that closes tagParent, and a nested BEGIN starts a deeper call with
        /// the same list. At level 0, tagParent is the caller's variable and is replaced by the
        /// finished root; deepPath only feeds error messages.
        /// </summary>
        private void createTags(ref ICSTag tagParent, ref ArrayList lines, ref int deepLevel, string deepPath)
        {
            string line = null;
            try
            {
                while (lines.Count > 0)
                {
                    line = (string)lines[0];
                    lines.RemoveAt(0);
                    line = cutEnter(line);

                    ICSTag tag = null;

                    if (line.StartsWith("BEGIN:"))
                    {
                        // jeżeli nagłówek to stwórz oddzielnego noda i iteruj w głąb
                        string beginTagName = ICSUtils.getStrBetween(line, "BEGIN:", "");

                        tag = new ICSTag(beginTagName, true, false);

                        // NOWE: zwiększanie parametrów
                        string workDeepPath = deepPath;
                        // The path gets '/' only below the root: at level 0 it becomes VCALENDAR,
                        // one level down VCALENDAR/VEVENT.
                        if (deepLevel > 0) workDeepPath += "/";
                        workDeepPath += beginTagName;

                        deepLevel++;

                        // The deeper call returns after consuming the matching END line, or throws
                        // if the lines run out first.
                        createTags(ref tag, ref lines, ref deepLevel, workDeepPath);

                        // NOWE: przywracanie parametrów
                        deepLevel--;

                        // After the decrement, a positive level means this block was nested and
                        // goes into the current parent; level 0 means the outermost block has just
                        // closed.
                        if (deepLevel > 0)
                            tagParent.addChild(tag); // to jest ok, to dodaj nowy element
                        else
                        {
                            // set if pierwszy tag z główną zawartością ICS File
                            tagParent = tag;

                            if (isMoreLines(lines))
                                throw new Exception("Nieoczekiwane wiersze poza blokiem przetwarzania.");
                            return;
                        }
                    }
                    else
                    {
                        // At level 0 no block is open yet, so the first line must be a BEGIN; any
                        // other line throws here.
                        if (deepLevel == 0)
                            throw new Exception("Nieoczekiwane dane początkowe.");

                        if (line.StartsWith("END:"))
                        {
                            // jeżeli zamknięcie tagu to wyraź zakończenie i wyjdź
                            string endTagName = ICSUtils.getStrBetween(line, "END:", "");

                            // END must name the block this call opened, so END:VEVENT inside VTODO
                            // throws. Returning here hands control back to the call that saw the
                            // BEGIN.
                            if (endTagName != tagParent.getName())
                                throw new Exception("Niezgodność nazw zakończenia bloku BEGIN-END (" + tagParent.getName() + "-" + endTagName + ")");

                            return;
                        }

                        // jeżeli wiersz z danymi to obetnij do : i dodaj do nowego noda
                        int posColon = line.IndexOf(':');
                        int posSemicolon = line.IndexOf(';');
                        // Same separator rule as _convertToXmlStr: the earliest ':' or ';' ends
                        // the name.
                        int longerPart = -1;

                        if ((posColon > -1) || (posSemicolon > -1))
                        {
                            longerPart = line.Length;
                        }
                        if ((posColon > -1) && (posColon < longerPart))
                        {
                            longerPart = posColon;
                        }
                        if ((posSemicolon > -1) && (posSemicolon < longerPart))
                        {
                            longerPart = posSemicolon;
                        }

                        if (longerPart > -1)
                        {
                            string tagName = line.Substring(0, longerPart);

                            if (isName(tagName))
                            {
                                bool tagHasAttrs = false;
                                // A ';' separator means parameters follow, so the leaf is created
                                // with attributes declared. Its whole tail, e.g. LANGUAGE=pl:Text,
                                // is stored raw for performVals to split.
                                if (line[longerPart] == ';') tagHasAttrs = true;

                                string val = line.Substring(longerPart + 1); // cut it

                                tag = new ICSTag(tagName, false, tagHasAttrs);

                                tag.setValue(val);

                                tagParent.addChild(tag);

                                continue; // analizuj następny wiersz
                            }
                        }

                        // jeżeli nie to dodaj do poprzedniego noda wartość
                        if (isDataRow(line)) // jeżeli pierwszy znak spacja to kontynuowanie wierszy
                        {
                            // A tab or space first character extends the last leaf of the current
                            // block. A continuation that follows a nested block, or opens a block,
                            // finds a group or null and falls through to the error below.
                            tag = tagParent.getLastChild();

                            ICSTag tagTarget = null;
                            if ((tag != null) && (!tag.isTagGroup())) tagTarget = tag;

                            if (tagTarget != null)
                            {
                                string targetVal = ICSUtils.notNull(tagTarget.getValue());
                                targetVal += cutMargin(line);

                                tagTarget.setValue(targetVal);

                                continue; // analizuj następny wiersz
                            }
                        }

                        // nie znaleziono podpunktu dla odczytanej nieobsługiwanej lini (jakaś informacja o błędzie) 
                        string err = line;
                        // The message shows at most 10 characters plus '...', and names the last
                        // child only when the continuation path found one.
                        if (err.Length > 10) err = err.Substring(0, 10) + "...";
                        err = "Nierozpoznane wiersze w tagu: '" + err + "'";

                        if (tag != null) err = err + " Ostatni tag: '" + tag.getName() + "'";

                        throw new Exception(err);
                    }
                }

                // The throw fires when the lines run out inside an open block, since a matching
                // END and the root's completion both return earlier.
                if (deepLevel != 0) // jeżeli odnaleziono BEGIN bez END - sprawdzenie wiąże się z blokiem kodu wyżej
                    throw new Exception("Niezgodność bloku BEGIN-END w tagu '" + tagParent.getName() + "'");
            }
            catch (Exception exc)
            {
                // Whatever ICSUtils.throwIfICSException does not rethrow is wrapped in an
                // ICSException carrying this level's path and the current line.
                ICSUtils.throwIfICSException(exc);

                throw new ICSException("Błąd parsowania w tagu deepPath='" + deepPath + "'. line='" + line + "'. " + exc.Message);
            }
        }

        /// <summary>
        /// Parsuje ICS ustawiając Tag i atrybuty gdzie stosowane.
        /// </summary>
        private void performVals(ref ICSTag tagParent, string deepPath)
        {
            try
            {
                // getChildCount returns 0 for any non-group, so a leaf never reaches the
                // child-count error below.
                int childCount = tagParent.getChildCount();

                if (!tagParent.isTagGroup())
                {
                    // ten tag nie jest grupą tagów, więc ma wartość i ew. atrybuty

                    if (childCount > 0)
                        throw new Exception("Błąd założeń. Tag nie będący grupą nie może zawierać podtagów.");

                    string str = tagParent.getValue();

                    // Only leaves read from a ';' line have attributes declared. For them, the
                    // stored tail is split into parameters and the real value, e.g.
                    // LANGUAGE=pl:Text into LANGUAGE=pl and Text.
                    if (tagParent.isAttrsDeclared())
                    {
                        // sprawdź wartość tagu i wyciągnij atrybuty jeżeli istnieją
                        if (string.IsNullOrEmpty(str)) throw new Exception("Błąd założeń. Zadeklarowanie istnienia atrybutów wymagało istnienia wartości wstępnej w tagu.");

                        ArrayList attrs = null;
                        string strVal;

                        separateValues(str, out attrs, out strVal);

                        // A declared leaf must yield at least one parameter, because the ';' that
                        // declared it promised one.
                        if (attrs.Count == 0) throw new Exception("Błąd w danych, nie znaleziono atrybutu dla tagu.");

                        // ustaw wartość tagu
                        str = strVal; // z separate

                        // ustaw atrybuty tagu
                        tagParent.setAttrs(attrs);
                    }

                    // Unescaping comes after the split, so separateValues still sees the escaped
                    // text. It applies to every leaf value, declared or not.
                    skipEscapes(ref str);

                    // ustaw wartość tagu
                    tagParent.setValue(str);
                }
                else
                {
                    if (tagParent.isAttrsDeclared()) throw new Exception("Błąd założeń. Tag będący grupą nie może mieć deklaracji atrybutów.");

                    // ten tag jest grupą tagów, więc idź głębiej
                    for (int lp = 0; lp < childCount; lp++)
                    {
                        ICSTag child = tagParent.getChild(lp);

                        // Child paths grow from the empty root path, so the first level is
                        // '/VEVENT' and its leaves '/VEVENT/SUMMARY'.
                        performVals(ref child, deepPath + "/" + child.getName());
                        // nie robi nic więcej tylko idzie głębiej
                    }
                }
            }
            catch (Exception exc)
            {
                ICSUtils.throwIfICSException(exc);
                throw new ICSException("Błąd przetwarzania wartości w tagu (poziom='" + deepPath + "'). " + exc.Message);
            }
        }

        /// <summary>
        /// Separuje atrybuty z wartościami atrybutów z wartości głównej.
        /// </summary>
        /// <param name="strIn"></param>
        /// <param name="attrs"></param>
        /// <param name="mainValue"></param>
        private void separateValues(string strIn, out ArrayList attrs, out string mainValue)
        {
            attrs = new ArrayList(); // lista atrybutów jaką zwrócimy

            // Registry of names already taken, each wrapped as |NAME| so that a substring test
            // matches whole names; a second LANGUAGE in one tail throws.
            string duplicatedAttrs = "";

            // On each pass ICSUtils.getStrFirst chooses which of these marks ends the current
            // piece, and that mark decides what the next pass expects.
            string[] marks = { ":", ";", ",", "\"", "\\;" };
            mainValue = "";

            string remainder = strIn;

            // isComa and mark carry state between passes: mark is the separator that ended the
            // previous piece, and isComa says the next piece continues the previous parameter's
            // value.
            bool isComa = false;

            string mark = "";

            try
            {
                while (remainder != "")
                {
                    string aName = null;

                    string aVal = "";

                    if (!isComa)
                    {
                        // A new parameter name is read only at the start or after ';'. After a
                        // closing quote the mark is '"' and no name is read, so that pass only
                        // checks that a separator follows the quote.
                        if (mark == "" || mark == ";")
                        {
                            aName = ICSUtils.getStrBefore(remainder, "=");
                            if (aName == null) throw new Exception("Nierozpoznano atrybutu w ciągu: " + ICSUtils.getStrShort(remainder, 30, false) + "...");
                            if (!isName(aName)) throw new Exception("Nierozpoznano nazwy atrybutu w ciągu: " + ICSUtils.getStrShort(aName, 30, false) + "...");

                            remainder = ICSUtils.getStrAfter(remainder, "=");
                        }
                    }
                    else
                    {
                        if (attrs.Count == 0) throw new Exception("Brak atrybutów do łączenia przecinkiem w ciągu: " + ICSUtils.getStrShort(strIn, 30, false) + "...");

                        // For ROLE=A,B:x, the first pass stores ROLE=A and sees ','. This pass
                        // pops ROLE, appends ',' to get 'A,', and frees the name so re-adding it
                        // is not a duplicate; the next piece B then completes 'A,B'.
                        ICSAttr attr = (ICSAttr)attrs[attrs.Count - 1];
                        aName = attr.getName();
                        aVal = attr.getValue();
                        aVal += mark;

                        attrs.RemoveAt(attrs.Count - 1);

                        // w przypadku chodzenia po wartości atrybutu
                        // - usuń z listy zawierającej listę duplikujących się atrybutów aName, gdyż przypadkiem będzie wykryty jako duplikat przy dodawaniu oddzielnego atrybutu
                        if (!duplicatedAttrs.Contains("|" + aName + "|")) throw new Exception("Błąd założeń, brak usuwanego atrybutu '" + aName + "'.");
                        duplicatedAttrs = duplicatedAttrs.Replace("|" + aName + "|", "");

                        isComa = false;
                    }

                    mark = ICSUtils.getStrFirst(remainder, marks);
                    if (mark == null) throw new Exception("Brak znaku separatora w ciągu: " + ICSUtils.getStrShort(strIn, 50, false) + "...");

                    if (!string.IsNullOrEmpty(aName)) // jeżeli tak to zawsze tworzyć atrybut (nawet wyczyszczony ('') podany z cudzysłowami)
                    {
                        ICSAttr attrObj;

                        // A quoted value is copied with its quotes, keeping any ';', ':' or ','
                        // inside it. CN="A;B":x gives CN="A;B", and the remainder then moves past
                        // the closing quote.
                        if (mark == "\"")
                        {
                            remainder = ICSUtils.getStrAfter(remainder, mark);

                            string strBtw = ICSUtils.getStrBefore(remainder, mark);
                            if (strBtw == null) throw new Exception("Niezamknięty cudzysłów w ciągu: " + ICSUtils.getStrShort(remainder, 30, false) + "...");

                            aVal = aVal + "\"" + strBtw + "\"";
                        }

                        // For an unquoted value, the text up to the separator is appended; after a
                        // comma this extends the popped value.
                        if ((mark == ";") || (mark == ":") || mark == ",") aVal += ICSUtils.getStrBefore(remainder, mark);

                        if (duplicatedAttrs.Contains("|" + aName + "|")) throw new Exception("Atrybut o nazwie '" + aName + "' już istnieje.");

                        duplicatedAttrs = duplicatedAttrs + "|" + aName + "|";

                        if (aVal == null) throw new Exception("Błąd dodawania atrybutu (" + aName + "), wartość jest null.");

                        attrObj = new ICSAttr(aName, aVal);

                        attrs.Add(attrObj);
                    }
                    else
                    {
                        // With no name, this pass follows a closing quote, so the text before the
                        // next separator must be empty; CN="A"X:y throws here.
                        string leftover = ICSUtils.getStrBefore(remainder, mark);
                        if (leftover != "") throw new Exception("Nieoczekiwane dane ('" + leftover + "') w ciągu: " + ICSUtils.getStrShort(remainder, 30, false) + "...");
                    }

                    remainder = ICSUtils.getStrAfter(remainder, mark);

                    if (mark == ",") isComa = true;
                    // ':' ends the parameter list: the rest of the remainder is moved into
                    // mainValue, ending the loop, so LANGUAGE=pl:Text gives mainValue Text.
                    if (mark == ":") ICSUtils.moveStr(ref remainder, ref mainValue, false);
                }
            }
            catch (Exception exc)
            {
                throw new Exception("Błąd separacji wartości. " + exc.Message);
            }
        }

        /// <summary>
        /// Wycinanie ESCAPE w wartościach tagu.
        /// </summary>
        private void skipEscapes(ref string str)
        {
            // TEXT escapes of RFC 5545 3.3.11: "\\", "\;", "\," and "\n" (or "\N").
            str = System.Text.RegularExpressions.Regex.Replace(str, @"\\([\\;,nN])", m => m.Groups[1].Value.ToLower() == "n" ? "\n" : m.Groups[1].Value);
        }

        /// <returns>Nadrzędny element ICSTag. Może być pusty jeżeli tekst ICS nie został poprawnie przetworzony.</returns>
        public ICSTag getICSTag()
        {
            // icsTag is assigned inside createTags, so a failure later in performVals still leaves
            // a root here, with only some values processed.
            return icsTag;
        }

        /// <summary>
        /// Rekurencyjnie przemieszcza się po każdym podtagu i tworzy elementy xml.
        /// </summary>
        /// <param name="tagParent"></param>
        /// <param name="nodeParent"></param>
        private void convertTagToXml(ICSTag tagParent, ref XmlNode nodeParent, ref XmlDocument xmldoc)
        {
            int i;

            // The caller supplies the node for tagParent, so only child elements are created here.
            // VCALENDAR holding VEVENT with SUMMARY becomes
            // <VCALENDAR><VEVENT><SUMMARY>text</SUMMARY></VEVENT></VCALENDAR>.
            if (tagParent.isTagGroup()) // jeżeli to grupa tagów to iteruj głębiej
            {
                int icsChildCount = tagParent.getChildCount();

                for (int lp = 0; lp < icsChildCount; lp++)
                {
                    ICSTag child = tagParent.getChild(lp);

                    XmlElement childXMLElm = xmldoc.CreateElement(child.getName());
                    XmlNode childNode = childXMLElm;

                    convertTagToXml(child, ref childNode, ref xmldoc);

                    nodeParent.AppendChild(childNode);
                }
            }
            else // jeżeli nie to wpisz wartość i ew. atrybuty
            {
                // A leaf's value becomes the element text, and each parameter becomes an XML
                // attribute of the same name via ICSUtils.setNodeAttrVal.
                if (tagParent.getValue() != null)
                    nodeParent.InnerText = tagParent.getValue();

                int attrCount = tagParent.getAttrsCount();

                for (i = 0; i < attrCount; i++)
                {
                    ICSAttr attr = tagParent.getAttr(i);

                    ICSUtils.setNodeAttrVal(ref nodeParent, attr.getName(), attr.getValue());
                }
            }
        }

        /// <summary>
        /// Pobiera obiekt ICSTag w postaci łancucha XML
        /// </summary>
        /// <param name="icsTag"></param>
        /// <returns></returns>
        public string getXmlStr(ICSTag icsTag)
        {
            try
            {
                if (icsTag == null) return null;

                XmlDocument xmldoc = new XmlDocument();

                XmlElement xwObj = xmldoc.CreateElement(icsTag.getName());
                xmldoc.AppendChild(xwObj);

                XmlNode node = xmldoc.DocumentElement;

                convertTagToXml(icsTag, ref node, ref xmldoc);

                string xStr = xmldoc.OuterXml;

                return xStr;
            }
            catch (Exception exc)
            {
                throw new Exception("Błąd konwersji obiektu do formatu XML w getXmlStr(). " + exc.Message);
            }
        }

        /// <summary>
        /// Konwertuje ICSTag do tekstu ICS.
        /// </summary>
        public string getIcsStr(ICSTag tag)
        {
            string retStr = "";

            try
            {
                // Mirrors the tree shape: a group emits BEGIN:name, then each child recursively in
                // stored order, then END:name, every line ending in CRLF.
                if (tag.isTagGroup())
                {
                    ICSTag[] children = tag.getChilds();
                    int childCount = children.Length;

                    retStr += "BEGIN:" + tag.getName() + _newLine;

                    for (int lp = 0; lp < childCount; lp++)
                    {
                        ICSTag child = children[lp];

                        retStr += getIcsStr(child);
                    }

                    retStr += "END:" + tag.getName() + _newLine;
                }
                else
                {
                    // A leaf is written as NAME;P1=V1;P2=V2:value, so SUMMARY with LANGUAGE=pl and
                    // value Text gives SUMMARY;LANGUAGE=pl:Text, and a leaf without parameters
                    // gives NAME:value.
                    retStr += tag.getName();

                    int attrCount = tag.getAttrsCount();
                    for (int lp = 0; lp < attrCount; lp++)
                    {
                        retStr += ";";
                        ICSAttr attr = tag.getAttr(lp);

                        retStr += attr.getName() + "=" + attr.getValue();
                    }

                    retStr += ":" + tag.getValue() + _newLine;
                }
            }
            catch (Exception exc)
            {
                ICSUtils.throwIfICSException(exc);

                throw new ICSException("Błąd konwersji obiektu do formatu ICS w getIcsStr(). " + exc.Message);
            }

            return retStr;
        }
    }
}
