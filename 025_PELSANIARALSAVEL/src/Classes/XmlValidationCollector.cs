using PELSANIA.RALSAVEL.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.Text.RegularExpressions;
using PELSANIA.RALSAVEL.RD.Base;

namespace PELSANIA.RALSAVEL.Classes
{
    /// <summary>   Validation collector for XML documents. </summary>
    [XmlRoot(@"XmlValidationResult")]
    public class XmlValidationCollector : IValidationCollector
    {
        /// <summary> The serializer. </summary>
        private static XmlSerializer serializer;        
      
        #region XmlValidationCollector class implementation

        /// <summary>   Gets or sets a value indicating whether the enroll warnings. </summary>
        /// <value> true if enroll warnings, false if not. </value>

        [XmlIgnore]
        public bool EnrollWarnings
        {
            get
            {
                return enrollWarnings;
            }
            set
            {
                enrollWarnings = value;
            }
        }
        /// <summary>   Gets or sets a value indicating whether the enroll errors. </summary>
        /// <value> true if enroll errors, false if not. </value>

        [XmlIgnore]
        public bool EnrollErrors
        {
            get
            {
                return enrollErrors;
            }
            set
            {
                enrollErrors = value;
            }
        }

        /// <summary>   Gets or sets the number of warnings. </summary>
        /// <value> The warnings count. </value>
        [XmlAttribute(@"WarningsCount", DataType = @"unsignedInt")]
        public uint WarningsCount  { get; set; }

        /// <summary>   Gets or sets the number of errors. </summary>
        /// <value> The errors count. </value>
        [XmlAttribute(@"ErrorsCount", DataType = @"unsignedInt")]
        public uint ErrorsCount  { get; set; }

        /// <summary>
        /// Maksymalna ilość zapisywanych wyników, analizy xmla i dodawania kolejnych elementów:
        /// 0..n
        /// Wpływa na rozmiar list Warnings/Errors w pamięci i na XML-a, 
        /// ale NIE na liczbę błędów (wyliczana jest osobno, w trakcie analizy).
        /// </summary>
        [XmlAttribute(@"MaxWarnings", DataType = @"unsignedInt")]
        public uint MaxWarnings
        {
            get
            {
                return maxWarnings;
            }
            set
            {
                maxWarnings = value;
            }
        }
        /// <summary>
        /// Maksymalna ilość zapisywanych wyników, analizy xmla i dodawania kolejnych elementów:
        /// 0..n
        /// Wpływa na rozmiar list Warnings/Errors w pamięci i na XML-a, 
        /// ale NIE na liczbę błędów (wyliczana jest osobno, w trakcie analizy).
        /// </summary>
        [XmlAttribute(@"MaxErrors", DataType = @"unsignedInt")]
        public uint MaxErrors
        {
            get
            {
                return maxErrors;
            }
            set
            {
                maxErrors = value;
            }
        }

        /// <summary>   Gets or sets the list of warnings. </summary>
        /// <value> A list of warnings. </value>

        [XmlArray(@"Warnings")]
        [XmlArrayItem(@"Item")]        
        public  List<Item> Warnings  { get; set; }
        /// <summary>   Gets or sets the list of errors. </summary>
        /// <value> A list of errors. </value>

        [XmlArray(@"Errors")]
        [XmlArrayItem(@"Item")]
        public  List<Item> Errors {get; set;}
        
        #endregion

        #region Calss specific members
                
        /// <summary>   Gets the serializer. </summary>
        /// <value> The serializer. </value>

        [XmlIgnore]
        public static XmlSerializer Serializer
        {
            get
            {
                // The serializer is built once and reused, because building an XmlSerializer for a
                // type is costly. Every instance shares this static value.
                if (serializer == null)
                    serializer = new XmlSerializer(typeof(XmlValidationCollector));
                return serializer;
            }
        }

        #endregion

        #region private properties

        // flag  analizy XmlValidationCollector/IValidationCollector
        /// <summary>
        /// ostrzeżenia
        /// </summary>
        private bool enrollWarnings = true;
        /// <summary>
        /// błędy
        /// </summary>
        private bool enrollErrors = true;
        /// <summary>
        /// Maksymalna ilość zapisywanych wyników, analizy xmla i dodawania kolejnych elementów:
        /// 0..n
        /// Wpływa na rozmiar list Warnings/Errors w pamięci i na XML-a, 
        /// ale NIE na liczbę błędów (wyliczana jest osobno, w trakcie analizy).
        /// </summary>
        private uint maxWarnings = 1000;
        /// <summary>
        /// Maksymalna ilość zapisywanych wyników, analizy xmla i dodawania kolejnych elementów:
        /// 0..n
        /// Wpływa na rozmiar list Warnings/Errors w pamięci i na XML-a, 
        /// ale NIE na liczbę błędów (wyliczana jest osobno, w trakcie analizy).
        /// </summary>
        private uint maxErrors = 1000;

        /// <summary>
        /// Set when the object is created. On deserialization it is replaced by the stored DataCzas
        /// attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(@"DataCzas", DataType = @"dateTime")]
        public System.DateTime DataCzas = System.DateTime.Now;
        
        #endregion

        #region new class implementation

        /// <summary>
        /// The lists must exist before Clear runs, because Clear calls Clear on both of them.
        /// </summary>
        public XmlValidationCollector()
        {
            Warnings = new List<Item>();
            Errors = new List<Item>();
            // Clear only empties the lists and counters. The Enroll flags and Max limits keep
            // their field defaults: true, true, 1000, 1000.
            Clear();
        }

        /// <summary>   Constructor. </summary>
        /// <param name="readerSettings">   Settings for the reader. </param>

        public XmlValidationCollector(XmlReaderSettings readerSettings) : this()
        {
            // The collector is attached to the settings, so any reader created from readerSettings
            // reports into this instance. The settings keep a reference to the collector through
            // the handler.
            readerSettings.ValidationEventHandler += ValidationCallBack;
        }
        
        ~XmlValidationCollector()
        {
            Warnings = null;
            Errors = null;
        }

        /// <summary>
        /// Operator + łączy kolektory błędów i ostrzeżeń.
        /// WAŻNE: 
        /// operator łączenia list jest wykonywany uzwględniając flagi analizy EnrollWarnings i EnrollErrors z obydwóch kolektorów,
        /// i tylko w shcodim elemetnie nastąpi dodanie elementów do list.
        /// operator łączenia ilości błędów nie uwzględnia flag analizy, a jest wykonywanyw obydwóch przypadkach (ale wymaga kolektora docelowego!)
        /// ta zasada dotyczy zarówno listy ostrzeżeń jak i listy błędów.
        /// </summary>
        /// <param name="baseCollector">            The base collector. </param>
        /// <param name="addedCollector">           The added collector. </param>
        /// <returns>   The result of the operation. </returns>

        public static XmlValidationCollector operator +(XmlValidationCollector baseCollector,  XmlValidationCollector addedCollector)
            {
            // Merges into baseCollector and returns that same instance, so the left operand is
            // changed. Only baseCollector's EnrollErrors/EnrollWarnings and Max limits apply;
            // addedCollector's flags are not read. The counters grow by the number of items in
            // addedCollector's lists, not by its ErrorsCount/WarningsCount. Example: added has
            // ErrorsCount 1500 but only 1000 stored items, so base's ErrorsCount grows by 1000.
            if (baseCollector.EnrollErrors)
                {
                // Each item is copied through Item(Item), so the two collectors never share Item
                // instances.
                foreach (var error in addedCollector.Errors)
                    {
                    // A limit of 0 means no limit. Example: MaxErrors 1000, 998 stored, 5
                    // incoming: 2 are stored and ErrorsCount still grows by 5.
                    if (baseCollector.MaxErrors==0 || baseCollector.Errors.Count<baseCollector.MaxErrors)
                        baseCollector.Errors.Add(new Item(error));
                    // Counting runs even after the list is full, so ErrorsCount can exceed
                    // Errors.Count.
                    baseCollector.ErrorsCount++;
                    }
                }
            else
                baseCollector.ErrorsCount += (uint)addedCollector.Errors.Count;
            // Same rules as the error branch above, applied to warnings.
            if (baseCollector.EnrollWarnings)
                {
                foreach (var warning in addedCollector.Warnings)
                    {
                    if (baseCollector.MaxWarnings==0 || baseCollector.Warnings.Count<baseCollector.MaxWarnings)
                        baseCollector.Warnings.Add(new Item(warning));
                    baseCollector.WarningsCount++;
                    }
                }
            else
                baseCollector.WarningsCount += (uint)addedCollector.Warnings.Count;
            // The result is baseCollector itself, so a += b keeps the reference held in a.
            return baseCollector;
            }
        #endregion
        #region public methods

        /// <summary>   Clears this object to its blank/initial state. </summary>

        public void Clear()
        {
            Warnings.Clear();
            WarningsCount = 0;
            Errors.Clear();
            ErrorsCount = 0;
        }

        /// <summary>   Query if this this object has errors. </summary>
        /// <returns>   true if errors, false if not. </returns>

        public bool HasErrors() => ErrorsCount != 0;

        /// <summary>   Query if this this object has warnings. </summary>
        /// <returns>   true if warnings, false if not. </returns>

        public bool HasWarnings()  => WarningsCount != 0;

        /// <summary>   Query if this this object has items. </summary>
        /// <returns>   true if items, false if not. </returns>

        public bool HasItems() => (HasErrors() || HasWarnings());
        /// <summary>   Gets the status info. </summary>
        /// <returns>   A string. </returns>

        public string StatusInfo()
        {
            string statusInfo = null;
            
            // The " z N" suffix appears only when a limit is set and the count exceeds it.
            // Example: MaxErrors 1000, ErrorsCount 1500 gives "1 500 z 1 500" under a culture with
            // a space group separator. The text uses the current culture's N0 format.
            string all_errors = ((MaxErrors != 0) && ErrorsCount>MaxErrors) ? " z " + ErrorsCount.ToString("N0"): "";
            string all_warnings = ((MaxWarnings != 0) && WarningsCount>MaxWarnings) ? " z " + WarningsCount.ToString("N0"): "";
            
            // Checks go from most to least severe. With no errors and no warnings the result is
            // null, not an empty string.
            if (HasErrors() && HasWarnings())
                statusInfo = string.Format("Są błędy oraz uwagi z walidacji! Lista błędów zawiera {0:N0}{1}, lista uwag zawiera {2:N0}{3}.", ErrorsCount, all_errors, WarningsCount, all_warnings);
            else
            if (HasErrors())
                statusInfo = string.Format("Są błędy z walidacji! Lista błędów zawiera {0:N0}{1}.", ErrorsCount, all_errors);
            else
            if (HasWarnings())
                statusInfo = string.Format("Są uwagi z walidacji. Lista uwag zawiera {0:N0}{1}.", WarningsCount, all_warnings);
            return statusInfo;
        }
        /// <summary>   Adds an item. </summary>
        /// <param name="xmlSeverityType">     Type of the XML severity. </param>        
        /// <param name="xmlValidationItem">   Information describing the XML validation. </param>

        public void Add(XmlSeverityType xmlSeverityType, Item xmlValidationItem)
        {
            // Severities other than Warning and Error change nothing.
            switch (xmlSeverityType)
            {
                case XmlSeverityType.Warning:
                    // A disabled flag only stops storing. WarningsCount is still incremented, so
                    // HasWarnings stays true.
                    if (EnrollWarnings)
                        if (MaxWarnings == 0 || Warnings.Count < MaxWarnings)
                            Warnings.Add(xmlValidationItem);
                    WarningsCount++;
                    break;
                case XmlSeverityType.Error:
                    if (EnrollErrors)
                        if (MaxErrors == 0 || Errors.Count < MaxErrors)
                            Errors.Add(xmlValidationItem);
                    // Counting is independent of EnrollErrors and MaxErrors, so HasErrors reflects
                    // every reported error.
                    ErrorsCount++;
                    break;
            }
        }

        /// <summary>   Validation call back. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="args">     Event information. </param>

        public void ValidationCallBack(object sender, System.Xml.Schema.ValidationEventArgs args)
        {
            // The sender is passed on as an XmlReader so Item can record the node being read when
            // the event fired.
            Add(args.Severity, new Item(args.Exception, sender as XmlReader));
        }

        /// <summary>   Serialize to file. </summary>
        /// <param name="xmlFilename">  Filename of the XML file. </param>

        public void SerializeToFile(string xmlFilename)
        {
            // StreamWriter creates or overwrites the file.
            using (TextWriter writer = new StreamWriter(xmlFilename))
            {
                Serializer.Serialize(writer, this);
            }
        }
        /// <summary>   Serializes to string. </summary>
        /// <returns>   A string. </returns>

        public string SerializeToString()
        {
            using (StringWriter writer = new StringWriter())
            {
                Serializer.Serialize(writer, this);
                // ToString is read inside the using block, before the writer is disposed.
                return writer.ToString();
            }
        }

        /// <summary>   Deserialize from file. </summary>
        /// <param name="xmlFilename">  Filename of the XML file. </param>
        /// <returns>   A  <see cref="XmlValidationCollector"/>. </returns>

        public static XmlValidationCollector DeserializeFromFile(string xmlFilename)
        {
            using (TextReader reader = new StreamReader(xmlFilename))
            {
                // The result of as is null if the root does not map to XmlValidationCollector. A
                // document that does not match throws InvalidOperationException.
                return Serializer.Deserialize(reader) as XmlValidationCollector;
            }
        }
        /// <summary>   Deserialize from string. </summary>
        /// <param name="xmlText">  The XML text. </param>
        /// <returns>   A  <see cref="XmlValidationCollector"/>. </returns>

        public static XmlValidationCollector DeserializeFromString(string xmlText)
        {
            using (StringReader reader = new StringReader(xmlText))
            {
                return Serializer.Deserialize(reader) as XmlValidationCollector;
            }
        }
        #endregion

        #region inner Item  class
         
        /// <summary>   Item selected by validation central. </summary>

        public class Item : IValidationCollectorItem
        {
            /// <summary>
            /// Uwagi i komunikaty wyszukane walidatorem xml
            /// </summary>
            [Display(Name = "Komunikat")]
            [XmlIgnore()]
            public string ClaerMessage => ClearMessage(UPO);

            [Display(Name = "Komunikat")]
            [XmlElement(@"UPO")]
            public string UPO { get; set; }
            /// <summary>
            /// Numer linii w pliku xml w której jest błąd/ostrzeżenie
            /// </summary>
            [Display(Name = "Nr linii")]
            [XmlAttribute(@"LineNumber", DataType = @"int")]
            public int LineNumber { get; set; }
            /// <summary>
            /// Pozycja tekstu w lini w pliku xml w której jest błąd/ostrzeżenie
            /// </summary>
            [Display(Name = "Nr kolumny")]
            [XmlAttribute(@"LinePosition", DataType = @"int")]
            public int LinePosition { get; set; }
            /// <summary>
            /// Lokalizacja pliku xml
            /// </summary>
            [Display(Name = "Źródło")]
            [XmlAttribute(@"SourceUri", DataType = @"anyURI")]
            public string SourceUri { get; set; }
            /// <summary>
            /// Nazwa tagu xml
            /// </summary>
            [Display(Name = "Nazwa")]
            [XmlElement(@"Name")]
            public string Name { get; set; }
            /// <summary>
            /// Wartość tagu xml
            /// </summary>
            [Display(Name = "Wartość")]
            [XmlElement(@"Value")]
            public string Value { get; set; }
            /// <summary>
            /// Rodzaj obiektu (XmlNodeType)  xml
            /// </summary>
            [Display(Name = "Węzeł")]
            [XmlElement(@"NodeType")]
            public string NodeType { get; set; }
            /// <summary>
            /// Obiektu przestrzeni nazw
            /// </summary>
            [Display(Name = "Przestrzeń")]
            [XmlAttribute(@"NamespaceURI", DataType = @"anyURI")]
            public string NamespaceURI { get; set; }
            /// <summary>
            /// Czas wykrycia błędu/ostrzeżenia
            /// </summary>
            [Display(Name = "Czas", AutoGenerateField = false)]
            [XmlAttribute(@"Time", DataType = @"dateTime")]
            public DateTime Time { get; set; }
         

            /// <summary>   Constructor. </summary>

            private Item()
            {
                // Time marks when the item was created, not when it was read back. Deserialization
                // replaces it with the stored Time attribute.
                Time = System.DateTime.Now;
            }
            /// <summary>   Constructor. </summary>
            /// <param name="exception">    The exception. </param>
            /// <param name="reader">       The reader. </param>

            public Item(XmlSchemaException exception, XmlReader reader) : this()
            {
                // Position and source come from the exception, while Name, Value, NodeType and
                // namespace come from the reader's current node. The two can differ, for example
                // on an EndElement.
                UPO = exception.Message;
                LineNumber = exception.LineNumber;
                LinePosition = exception.LinePosition;
                SourceUri = exception.SourceUri;
                Name = reader.Name;
                Value = reader.Value;
                NodeType = reader.NodeType.ToString();
                NamespaceURI = reader.NamespaceURI;
            }

            /// <summary>
            /// This constructor does not chain to this(), so the copy keeps the original Time
            /// instead of taking a new timestamp.
            /// </summary>
            public Item(Item item)
            {
                Time = item.Time;
                UPO = item.UPO;
                LineNumber = item.LineNumber;
                LinePosition = item.LinePosition;
                SourceUri = item.SourceUri;
                Name = item.Name;
                Value = item.Value;
                NodeType = item.NodeType;
                NamespaceURI = item.NamespaceURI;
            }

            /// <summary>   Constructor. </summary>
            /// <param name="exception">    The exception. </param>

            public Item(System.InvalidOperationException exception) : this()
            {
                // Only UPO is set here. Position fields stay 0 and the strings stay null; Time is
                // still stamped by this().
                UPO = exception.MessageExpanded();
            }

            /// <summary>   Czyszczenie mszyn. </summary>
            /// <param name="message">  (Walidacja xml) Message describing the error. </param>
            /// <returns>   A string. </returns>

            private string ClearMessage(string message)
            {
                // Usuwanie przestrzeni nazw
                message = Regex.Replace(message, @"http[^\s]+:|http[^\s]+'| w przestrzeni nazw '", string.Empty);
                // Puste wartosci
                message = Regex.Replace(message, @"element '", "'");
                // Runs after "element '" has been turned into "'", so it catches the doubled word
                // that remains.
                message = Regex.Replace(message, @"Element element ", "Element");
                // Example: a message containing '' becomes "pusta ('')", which marks an empty
                // value.
                message = Regex.Replace(message, @"''", "pusta ('')");
                message = Regex.Replace(message, "MinLength", "minimalna (MinLength)");
                return message;
            }
            #region user messages

            /// <summary>   Buildowanie intrukcji. </summary>
            /// <param name="describe"> [in,out] The describe. </param>
            /// <param name="message">  The message. </param>
            private static void BuildMessage(ref string describe, string message)
            {
                // Each call appends one line ending in Environment.NewLine. A null or empty
                // describe starts a new text.
                if (string.IsNullOrEmpty(describe))
                {
                    describe = message + Environment.NewLine;
                    return;
                }
                describe = describe + message + Environment.NewLine;
            }
            /// <summary>   Message. (Google translate coding) </summary>
            /// <param name="reader">   (XmlReader) the reader. </param>
            /// <returns>   A string. </returns>
            private static string UserMessage(XmlReader reader)
            {
                string value = null;
                XmlNodeType nodeType = reader.NodeType;
                XmlSchemaSimpleTypeRestriction restriction = null;
                // The value is taken only for Element nodes. For EndElement and Attribute it stays
                // null.
                if (nodeType == XmlNodeType.Element) value = reader.Value;
                string message = null;
                // Other node types return null, because no schema details are gathered for them.
                if (nodeType == XmlNodeType.EndElement || nodeType == XmlNodeType.Attribute || nodeType == XmlNodeType.Element)
                {
                    restriction = GetRestriction(reader);
                    BuildMessage(ref message, nodeType + ": " + reader.Name);
                    string dataType = GetXmlDataType(reader);
                    // Appended directly, with the same line ending BuildMessage would add.
                    if (dataType != null) message = message + dataType + Environment.NewLine;
                    Type clrType = GetClrType(reader);
                    if (clrType != null)
                    {
                        BuildMessage(ref message, clrType.FullName);
                        // The typed value is added only when a value was read. On an EndElement
                        // the value is always null, so nothing is added.
                        if ((nodeType == XmlNodeType.EndElement || nodeType == XmlNodeType.Element) && value != null)
                        {
                            BuildMessage(ref message, GetTypedData(reader, value, clrType).ToString());
                        }
                        else if (nodeType == XmlNodeType.Attribute)
                        {
                            // For attributes value is null here, so the null is passed on to
                            // ChangeType.
                            BuildMessage(ref message, GetTypedData(reader, value, clrType).ToString());
                        }
                    }
                    List<string> appInfo = GetAppInfo(reader);
                    if (appInfo != null && appInfo.Count > 0)
                    {
                        foreach (string s in appInfo) BuildMessage(ref message, s);
                    }

                    List<string> documentation = GetDocumentation(reader);
                    if (documentation != null && documentation.Count > 0)
                    {
                        BuildMessage(ref message, "Opis z dokumantacji: ");
                        foreach (string str in documentation) BuildMessage(ref message, str);
                    }

                    List<string> pattern = GetPattern(restriction);
                    if (pattern != null && pattern.Count > 0)
                    {
                        foreach (string s in pattern) BuildMessage(ref message, s);
                    }

                    List<int> maxLength = GetMaxLength(restriction);
                    if (maxLength != null && maxLength.Count > 0)
                    {
                        foreach (int i in maxLength) BuildMessage(ref message, "Maksymalna długość: " + i);
                    }

                    List<int> minLength = GetMinLength(restriction);
                    if (minLength != null && minLength.Count > 0)
                    {
                        foreach (int i in minLength) BuildMessage(ref message, "Minimalna długość: " + i);
                    }

                    List<DateTime> minInclusive = GetMinInclusive(restriction);
                    if (minInclusive != null && minInclusive.Count > 0)
                    {
                        foreach (DateTime dt in minInclusive) BuildMessage(ref message, "Minimalna długość: " + dt);
                    }

                    List<DateTime> maxInclusive = GetMaxInclusive(restriction);
                    if (maxInclusive != null && maxInclusive.Count > 0)
                    {
                        foreach (DateTime dt in maxInclusive) BuildMessage(ref message, "Maksymalna długość: " + dt);
                    }

                    List<string> enumeration = GetEnumeration(restriction);
                    if (enumeration != null && enumeration.Count > 0)
                    {
                        BuildMessage(ref message, "Dopuszczalne wartości :");
                        // Numbers come from IndexOf, so a repeated value gets the number of its
                        // first occurrence.
                        foreach (string str in enumeration) BuildMessage(ref message, (enumeration.IndexOf(str) + 1).ToString() + ". " + str);
                    }
                }
                return message;
            }
            #endregion
            #region Get-info methods
            /// <summary>   Gets the type of the clr. </summary>
            /// <param name="reader">   (XmlReader) the reader. </param>
            /// <returns>   The clr type. </returns>
            private static Type GetClrType(XmlReader reader)
            {
                // Returns null when the node has no simple datatype, for example a complex-typed
                // element. The caller then skips the typed-value lines.
                if (reader.SchemaInfo.SchemaType == null || reader.SchemaInfo.SchemaType.Datatype == null) return null;
                return reader.SchemaInfo.SchemaType.Datatype.ValueType;
            }
            /// <summary>   Gets the typed data. </summary>
            /// <param name="reader">       (XmlReader) the reader. </param>
            /// <param name="data">         (Object) the data. </param>
            /// <param name="dataType">     (Type) type of the data. </param>
            /// <returns>   The typed data. </returns>
            private static object GetTypedData(XmlReader reader, object data, Type dataType)
            {
                // Only SchemaType is checked for null here; Datatype is dereferenced directly.
                if (reader.SchemaInfo.SchemaType == null) return null;
                return reader.SchemaInfo.SchemaType.Datatype.ChangeType(data, dataType);
            }
            /// <summary>   Gets the application information. </summary>
            /// <param name="reader">   (XmlReader) the reader. </param>
            /// <returns>   The application information. </returns>
            private static List<string> GetAppInfo(XmlReader reader)
            {
                // Null means no annotations were found on the declaration or its type. An empty
                // list means annotations exist but none is appinfo.
                XmlSchemaObjectCollection annotations = GetAnnotations(reader);
                if (annotations == null) return null;
                List<string> list = new List<string>();
                foreach (XmlSchemaObject xsd in annotations)
                {
                    if (xsd is XmlSchemaAppInfo)
                    {
                        // Each markup node adds its InnerText, so a single appinfo can add several
                        // lines.
                        foreach (XmlNode n in ((XmlSchemaAppInfo)xsd).Markup)
                            list.Add(n.InnerText);
                    }
                }
                return list;
            }
            /// <summary>   Gets the documentation. </summary>
            /// <param name="reader">   (XmlReader) the reader. </param>
            /// <returns>   The documentation. </returns>
            private static List<string> GetDocumentation(XmlReader reader)
            {
                XmlSchemaObjectCollection annotations = GetAnnotations(reader);
                if (annotations == null) return null;
                List<string> list = new List<string>();
                foreach (XmlSchemaObject xsd in annotations)
                {
                    // Mirrors GetAppInfo but keeps only documentation entries.
                    if (xsd is XmlSchemaDocumentation)
                    {
                        foreach (XmlNode n in ((XmlSchemaDocumentation)xsd).Markup)
                            list.Add(n.InnerText);
                    }
                }
                return list;
            }
            /// <summary>   Gets the annotations. </summary>
            /// <param name="reader">   (XmlReader) the reader. </param>
            /// <returns>   The annotations. </returns>
            private static XmlSchemaObjectCollection GetAnnotations(XmlReader reader)
            {
                // Stays null until Combine meets a non-null annotation, so null means nothing was
                // found.
                XmlSchemaObjectCollection c = null;
                switch (reader.NodeType)
                {
                    case XmlNodeType.EndElement:
                    case XmlNodeType.Element:
                        // Returns early with whatever has been gathered so far. Annotations on the
                        // declaration come before those on its type.
                        if (reader.SchemaInfo.SchemaElement == null) return c;
                        Combine(ref c, reader.SchemaInfo.SchemaElement.Annotation);
                        if (reader.SchemaInfo.SchemaElement.ElementSchemaType == null) return c;
                        Combine(ref c, reader.SchemaInfo.SchemaElement.ElementSchemaType.Annotation);
                        break;
                    case XmlNodeType.Attribute:
                        if (reader.SchemaInfo.SchemaAttribute == null) return c;
                        Combine(ref c, reader.SchemaInfo.SchemaAttribute.Annotation);
                        if (reader.SchemaInfo.SchemaAttribute.AttributeSchemaType == null) return c;
                        Combine(ref c, reader.SchemaInfo.SchemaAttribute.AttributeSchemaType.Annotation);
                        break;
                    // Other node types carry no declaration in SchemaInfo.
                    default:
                        return null;
                }
                return c;
            }
            /// <summary>   Combine a given annotations. </summary>
            /// <param name="collection">   [in,out] The collection. </param>
            /// <param name="annotations">  The annotations. </param>
            private static void Combine(ref XmlSchemaObjectCollection collection, XmlSchemaAnnotation annotations)
            {
                if (annotations == null) return;
                // Created on first use, so callers can tell "no annotations" apart from an empty
                // set.
                if (collection == null) collection = new XmlSchemaObjectCollection();
                foreach (XmlSchemaObject xsd in annotations.Items) collection.Add(xsd);
            }
            /// <summary>   Gets the type of the XML data. </summary>
            /// <param name="reader">   (XmlReader) the reader. </param>
            /// <returns>   The XML data type. </returns>
            private static string GetXmlDataType(XmlReader reader)
            {
                // Returns the XmlTypeCode name, for example "String" or "Date".
                if (reader.SchemaInfo.SchemaType == null) return null;
                return reader.SchemaInfo.SchemaType.TypeCode.ToString();
            }



            /// <summary>   Gets the restriction. </summary>
            /// <param name="reader">   (XmlReader) the reader. </param>
            /// <returns>   The restriction. </returns>
            private static XmlSchemaSimpleTypeRestriction GetRestriction(XmlReader reader)
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.EndElement:
                    case XmlNodeType.Element:
                        if (reader.SchemaInfo.SchemaElement == null) return null;
                        // Only an element with a simple type can carry facets here. Complex types
                        // return null.
                        if (!(reader.SchemaInfo.SchemaElement.ElementSchemaType is XmlSchemaSimpleType type)) return null;
                        if (!(type.Content is XmlSchemaSimpleTypeRestriction rest)) return null;
                        return rest;
                    case XmlNodeType.Attribute:
                        if (reader.SchemaInfo.SchemaAttribute == null) return null;
                        // For attributes, Content is cast with as, so any content other than a
                        // restriction gives null.
                        return reader.SchemaInfo.SchemaAttribute.AttributeSchemaType.Content as XmlSchemaSimpleTypeRestriction;
                    default:
                        return null;
                }
            }
            /// <summary>   Gets the pattern. </summary>
            /// <param name="restriction">  The restriction. </param>
            /// <returns>   The pattern. </returns>
            private static List<string> GetPattern(XmlSchemaSimpleTypeRestriction restriction)
            {
                if (restriction == null) return null;
                List<string> list = new List<string>();
                foreach (XmlSchemaObject o in restriction.Facets)
                {
                    // A type can declare several patterns. Each one becomes its own entry.
                    if (o is XmlSchemaPatternFacet)
                        list.Add(((XmlSchemaFacet)o).Value);
                }
                return list;
            }


            /// <summary>   Gets the minimum length. </summary>
            /// <param name="restriction">  The restriction. </param>
            /// <returns>   The minimum length. </returns>
            private static List<int> GetMinLength(XmlSchemaSimpleTypeRestriction restriction)
            {
                if (restriction == null) return null;
                List<int> list = new List<int>();
                foreach (XmlSchemaObject o in restriction.Facets)
                {
                    if (o is XmlSchemaMinLengthFacet)
                        list.Add(int.Parse(((XmlSchemaFacet)o).Value));
                }
                return list;
            }
            /// <summary>   Gets the maximum length. </summary>
            /// <param name="restriction">  The restriction. </param>
            /// <returns>   The maximum length. </returns>
            private static List<int> GetMaxLength(XmlSchemaSimpleTypeRestriction restriction)
            {
                if (restriction == null) return null;
                List<int> list = new List<int>();
                foreach (XmlSchemaObject o in restriction.Facets)
                {
                    if (o is XmlSchemaMaxLengthFacet)
                        list.Add(int.Parse(((XmlSchemaFacet)o).Value));
                }
                return list;
            }


            /// <summary>   Gets the minimum inclusive. </summary>
            /// <param name="restriction">  The restriction. </param>
            /// <returns>   The minimum inclusive. </returns>
            private static List<DateTime> GetMinInclusive(XmlSchemaSimpleTypeRestriction restriction)
            {
                if (restriction == null) return null;
                List<DateTime> list = new List<DateTime>();
                foreach (XmlSchemaObject o in restriction.Facets)
                {
                    if (o is XmlSchemaMinInclusiveFacet)
                        list.Add(DateTime.Parse(((XmlSchemaFacet)o).Value));
                }
                return list;
            }
            /// <summary>   Gets the maximum inclusive. </summary>
            /// <param name="restriction">  The restriction. </param>
            /// <returns>   The maximum inclusive. </returns>
            private static List<DateTime> GetMaxInclusive(XmlSchemaSimpleTypeRestriction restriction)
            {
                if (restriction == null) return null;
                List<DateTime> list = new List<DateTime>();
                foreach (XmlSchemaObject o in restriction.Facets)
                {
                    if (o is XmlSchemaMaxInclusiveFacet)
                        list.Add(DateTime.Parse(((XmlSchemaFacet)o).Value));
                }
                return list;
            }
            /// <summary>   Gets the enumeration. </summary>
            /// <param name="restriction">  The restriction. </param>
            /// <returns>   The enumeration. </returns>
            private static List<string> GetEnumeration(XmlSchemaSimpleTypeRestriction restriction)
            {
                if (restriction == null) return null;
                List<string> list = new List<string>();
                foreach (XmlSchemaObject o in restriction.Facets)
                {
                    if (o is XmlSchemaEnumerationFacet)
                        list.Add(((XmlSchemaFacet)o).Value.ToString());
                }
                return list;
            }
            #endregion
        }

        #endregion
    }
}
