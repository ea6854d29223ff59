using PELSANIA.RALSAVEL.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Xml.Serialization;

namespace PELSANIA.RALSAVEL.Classes
{
    /// <summary>
    /// A collector of warnings and errors. The counts keep growing after the lists reach their
    /// limits, so counts can exceed the number of stored items.
    /// </summary>
    [XmlRoot("ProcessValidationResult")]
    public class ProcessValidationCollector : IValidationCollector
    {
        /// <summary>
        /// Kryterium określające czy do kolektora zostaną dodane ostrzeżenia.
        /// </summary>
        [XmlIgnore]
        public bool EnrollWarnings { get => enrollWarnings; set => enrollWarnings = value; }
        /// <summary>
        /// Kryterium określające czy do kolektora zostaną dodane błędy.
        /// </summary>
        [XmlIgnore]
        public bool EnrollErrors { get => enrollErrors; set => enrollErrors = value; }

        /// <summary>
        /// Ilość ostrzeżeń w walidatorze.
        /// </summary>
        [XmlAttribute("WarningsCount", DataType = "unsignedInt")]
        public uint WarningsCount { get; set; }
        /// <summary>
        /// Ilość błędów w walidatorze.
        /// </summary>
        [XmlAttribute("ErrorsCount", DataType = "unsignedInt")]
        public uint ErrorsCount { get; set; }
        /// <summary>
        /// Maksymalna ilość rejestrowanych ostrzeżeń.
        /// </summary>
        [XmlAttribute("MaxWarnings", DataType = "unsignedInt")]
        public uint MaxWarnings { get => maxWarnings; set => maxWarnings = value; }
        /// <summary>
        /// Maksymalna ilość rejestrowanych błędów.
        /// </summary>
        [XmlAttribute("MaxErrors", DataType = "unsignedInt")]
        public uint MaxErrors { get => maxErrors; set => maxErrors = value; }

        /// <summary>
        /// Informacje o ewentualnych ostrzeżeniach.
        /// </summary>
        [XmlArray("Warnings")]
        [XmlArrayItem("Item")]
        public List<Item> Warnings { get; set; }
        /// <summary>
        /// Informacje o ewentualnych błędach.
        /// </summary>
        [XmlArray("Errors")]
        [XmlArrayItem("Item")]
        public List<Item> Errors { get; set; }

        /// <summary>
        /// Created on first use and shared by every instance.
        /// </summary>
        private static System.Xml.Serialization.XmlSerializer serializer;

        [XmlIgnore]
        public static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                    serializer = new XmlSerializer(typeof(ProcessValidationCollector));

                return serializer;
            }
        }

        private bool enrollWarnings = true;
        private bool enrollErrors = true;
        /// <summary>
        /// Maksymalnie dopuszczalna ilość raportowanych ostrzeżeń.
        /// </summary>
        /// <remarks>
        /// Zastosowanie z automatu wartości 1000.
        /// </remarks>
        private uint maxWarnings = 1000;
        /// <summary>
        /// Maksymalnie dopuszczalna ilość raportowanych błędów.
        /// </summary>
        /// <remarks>
        /// Zastosowanie z automatu wartości 1000.
        /// </remarks>
        private uint maxErrors = 1000;
        /// <summary>
        /// Data czas uruchomienia walidacji.
        /// </summary>
        [XmlAttribute("DataCzas", DataType = "dateTime")]
        public DateTime DataCzas = DateTime.Now;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ProcessValidationCollector()
        {
            Warnings = new List<Item>();
            Errors = new List<Item>();

            // Resets the counts as well as the lists.
            Clear();
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~ProcessValidationCollector()
        {
            Warnings = null;
            Errors = null;
        }

        /// <summary>
        /// Dodaje komunikaty z <paramref name="addedCollector"/> do <paramref name="baseCollector"/>.
        /// </summary>
        /// <param name="baseCollector">Kolektor bazowy.</param>
        /// <param name="addedCollector">Dodawany kolektor.</param>
        /// <returns><paramref name="baseCollector"/>.</returns>
        /// <remarks>
        /// Pamiętać o przepisaniu opcji <see cref="EnrollErrors"/>, <see cref="EnrollWarnings"/>, <see cref="MaxErrors"/> i <see cref="MaxWarnings"/>.
        /// </remarks>
        public static ProcessValidationCollector operator +(ProcessValidationCollector baseCollector, ProcessValidationCollector addedCollector)
        {
            // The counts of addedCollector are not used; the base count grows by one per item
            // added, and nothing is counted when the category is disabled. The limits and flags of
            // the base collector decide what is kept.
            if (baseCollector.EnrollErrors)
            {
                foreach (var item in addedCollector.Errors)
                {
                    // A limit of 0 means no limit.
                    if (baseCollector.MaxErrors == 0 || baseCollector.Errors.Count < baseCollector.MaxErrors)
                        baseCollector.Errors.Add(new Item(item));

                    baseCollector.ErrorsCount += 1;
                }
            }

            if (baseCollector.EnrollWarnings)
            {
                foreach (var item in addedCollector.Warnings)
                {
                    if (baseCollector.MaxWarnings == 0 || baseCollector.Warnings.Count < baseCollector.MaxWarnings)
                        baseCollector.Warnings.Add(new Item(item));

                    baseCollector.WarningsCount += 1;
                }
            }

            return baseCollector;
        }

        /// <summary>
        /// Czyści kolektor.
        /// </summary>
        public void Clear()
        {
            Warnings.Clear();
            WarningsCount = 0;
            Errors.Clear();
            ErrorsCount = 0;
        }

        /// <summary>
        /// Informuje czy kolektor ma błędy.
        /// </summary>
        /// <returns><c>True</c> - są błędy, <c>False</c> - nie ma błędów.</returns>
        public bool HasErrors() => ErrorsCount != 0;

        /// <summary>
        /// Informuje czy kolektor ma ostrzeżenia.
        /// </summary>
        /// <returns><c>True</c> - są ostrzeżenia, <c>False</c> - nie ma ostrzeżeń.</returns>
        public bool HasWarnings() => WarningsCount != 0;

        /// <summary>
        /// Informuje czy kolektor ma błędy lub ostrzeżenia.
        /// </summary>
        /// <returns><c>True</c> - są błędy lub ostrzeżenia, <c>False</c> - nie ma błędów ani ostrzeżeń.</returns>
        public bool HasItems() => HasErrors() || HasWarnings();

        /// <summary>
        /// Sprawdza stan błędów i ostrzeżeń i zwraca informację.
        /// </summary>
        /// <returns><c>string</c>.</returns>
        public string StatusInfo()
        {
            // Null when there are neither errors nor warnings.
            string returnValue = null;

            // When the count exceeds the limit, the text also shows the full count with " z".
            string errorsInfo =
                MaxErrors == 0 || this.ErrorsCount <= MaxErrors ? "" : $" z {this.ErrorsCount:N0}";
            string warningsInfo =
                MaxWarnings == 0 || this.WarningsCount <= MaxWarnings ? "" : $" z {this.WarningsCount:N0}";

            if (HasErrors() && HasWarnings())
                returnValue = $"Są błędy oraz uwagi z walidacji! Lista błędów zawiera {this.ErrorsCount:N0}{errorsInfo}," +
                    $" lista uwag zawiera {this.WarningsCount:N0}{warningsInfo}.";
            else if (HasErrors())
                returnValue = $"Są błędy z walidacji! Lista błędów zawiera {this.ErrorsCount:N0}{errorsInfo}.";
            else if (HasWarnings())
                returnValue = $"Są uwagi z walidacji. Lista uwag zawiera {this.WarningsCount:N0}{warningsInfo}.";

            return returnValue;
        }

        /// <summary>
        /// Dodaje zdarzenie do kolektora.
        /// </summary>
        /// <param name="messageType">Typ zdarzenia do dodania.</param>
        /// <param name="processValidationItem">Opis zadarzenia do dodania.</param>
        public void Add(MessageType messageType, Item processValidationItem)
        {
            // Info messages are neither stored nor counted.
            switch (messageType)
            {
                case MessageType.Warning:
                    // With enrolment off, the message is not stored but is still counted.
                    if (EnrollWarnings && (MaxWarnings == 0 || Warnings.Count < MaxWarnings))
                        Warnings.Add(processValidationItem);
                    WarningsCount++;
                    break;
                case MessageType.Error:
                    // A limit of 0 means no limit.
                    if (EnrollErrors && (MaxErrors == 0 || Errors.Count < MaxErrors))
                        Errors.Add(processValidationItem);
                    ErrorsCount++;
                    break;
            }
        }

        /// <summary>
        /// Serializuje obiekt do wskazanego pliku XML.
        /// </summary>
        /// <param name="xmlFilename">Nazwa pliku XML.</param>
        public void SerializeToFile(string xmlFilename)
        {
            // Any existing file is overwritten.
            using (TextWriter tw = new StreamWriter(xmlFilename))
            {
                Serializer.Serialize(tw, this);
            }
        }

        /// <summary>
        /// Serializuje obiekt do postaci łańcucha tekstowego XML.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException">Wystąpił błąd podczas serializacji obiektu. Jeżeli dostępny, wyjątek wewnętrzny zawiera szczegółowe informacje.</exception>
        public string SerializeToString()
        {
            using (StringWriter sw = new StringWriter())
            {
                Serializer.Serialize(sw, this);
                return sw.ToString();
            }
        }

        /// <summary>
        /// Inicjuje zawartość obiektu na podstawie pliku XML.
        /// </summary>
        /// <param name="xmlFilename">Nazwa pliku XML.</param>
        public static ProcessValidationCollector DeserializeFromFile(string xmlFilename)
        {
            using (TextReader tr = new StreamReader(xmlFilename))
            {
                // The as cast returns null when the root is not this type.
                return Serializer.Deserialize(tr) as ProcessValidationCollector;
            }
        }

        /// <summary>
        /// Inicjuje zawartość obiektu na podstawie łańcucha tekstowego XML.
        /// </summary>
        /// <param name="xmlText">Łańcuch tesktowy XML.</param>
        public static ProcessValidationCollector DeserializeFromString(string xmlText)
        {
            using (StringReader sr = new StringReader(xmlText))
            {
                return Serializer.Deserialize(sr) as ProcessValidationCollector;
            }
        }

        /// <summary>
        /// Element w ramach zbioru w kolektorze.
        /// </summary>
        public class Item : IValidationCollectorItem
        {
            /// <summary>
            /// Treść komunikatu do wyświetlenia.
            /// </summary>
            [Display(Name = "Komunikat")]
            [XmlElement("UPO")]
            public string UPO { get; set; }
            /// <summary>
            /// Grupa komunikatów.
            /// </summary>
            [Display(Name = "Grupa")]
            [XmlAttribute("Group")]
            public string Group { get; set; }
            /// <summary>
            /// Obiekt komunikatu.
            /// </summary>
            [Display(Name = "Tabela", AutoGenerateField = false)]
            [XmlAttribute("Opis")]
            public string Table { get; set; }
            /// <summary>
            /// Identyfikator rekordu.
            /// </summary>
            [Display(Name = "Identyfikator", AutoGenerateField = false)]
            [XmlIgnore]
            public decimal? ID { get; set; }
            /// <summary> Obsługa ewentualnej serializacji XML.</summary>
            [Display(AutoGenerateField = false)]
            [XmlAttribute("ID")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public decimal IDValue { get { return ID.Value; } set { ID = value; } }

            /// <summary> Obsługa ewentualnej serializacji pola opcjonalnego XML.</summary>
            [Display(AutoGenerateField = false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public bool IDSpecified { get { return ID != null; } }

            /// <summary>
            /// Constructor.
            /// </summary>
            private Item()
            {
            }

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="message">Komunikat.</param>
            /// <param name="group">Grupa.</param>
            /// <param name="table">Tabela.</param>
            /// <param name="id">Identyfikator.</param>
            public Item(string message, string group, string table, decimal? id)
            {
                this.UPO = message;
                this.Group = group;
                this.Table = table;
                this.ID = id;
            }

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="item">Obiekt wzorcowy.</param>
            public Item(Item item)
            {
                this.UPO = item.UPO;
                this.Group = item.Group;
                this.Table = item.Table;
                this.ID = item.ID;
            }
        }

        /// <summary>
        /// Typy komunikatów.
        /// </summary>
        public enum MessageType
        {
            /// <summary>
            /// Ostrzeżenia.
            /// </summary>
            [Description("Ostrzeżenie")]
            Warning,
            /// <summary>
            /// Błędy.
            /// </summary>
            [Description("Błąd")]
            Error,
            /// <summary>
            /// Informacja.
            /// </summary>
            [Description("Informacja")]
            Info,
        }
    }
}
