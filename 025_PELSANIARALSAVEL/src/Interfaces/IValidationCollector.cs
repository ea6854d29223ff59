using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Xml.Schema;

namespace PELSANIA.RALSAVEL.Interfaces
{
    /// <summary>   Interface for validation collector. </summary>
    public interface IValidationCollector
    {
        /// <summary>   Gets or sets a value indicating whether the enroll warnings. </summary>
        /// <value> true if enroll warnings, false if not. </value>

        bool EnrollWarnings { get; set; }
        /// <summary>   Gets or sets a value indicating whether the enroll errors. </summary>
        /// <value> true if enroll errors, false if not. </value>

        bool EnrollErrors { get; set; }

        /// <summary>   Gets or sets the number of warnings. </summary>
        /// <value> The warnings count. </value>
        uint WarningsCount { get; set; }
        /// <summary>   Gets or sets the number of errors. </summary>
        /// <value> The errors count. </value>
        uint ErrorsCount { get; set; }

        /// <summary>
        /// Maksymalna ilość zapisywanych wyników, analizy xmla i dodawania kolejnych elementów:
        /// 0..n
        /// Wpływa na rozmiar list Warnings/Errors w pamięci i na XML-a, 
        /// ale NIE na liczbę błędów (wyliczana jest osobno, w trakcie analizy).
        /// </summary>
        uint MaxWarnings { get; set; }
        /// <summary>
        /// Maksymalna ilość zapisywanych wyników, analizy xmla i dodawania kolejnych elementów:
        /// 0..n
        /// Wpływa na rozmiar list Warnings/Errors w pamięci i na XML-a, 
        /// ale NIE na liczbę błędów (wyliczana jest osobno, w trakcie analizy).
        /// </summary>
        uint MaxErrors { get; set; }
        /// <summary>
        /// Reset wyników wszystkich stanów, list elementów, liczinków
        /// </summary>        
        void Clear();
        /// <summary>
        /// Czy w procesie kolekcji otrzymalem jakiekolwiek błędy
        /// </summary>
        /// <returns></returns>
        bool HasErrors();
        /// <summary>
        /// Czy w procesie kolekcji otrzymalem jakiekolwiek ostrzeżenia
        /// </summary>
        /// <returns></returns>
        bool HasWarnings();

        /// <summary>
        /// Czy mam jakieś elementy? jakieś obserwacje - błędy lub ostrzeżenia?
        /// </summary>
        /// <returns></returns>
        bool HasItems();

        /// <summary>
        /// Informacja o stanie: kody z plików łączo liczby i informacje wyciągnięte z plików
        /// </summary>
        /// <returns></returns>
        string StatusInfo();



        /// <summary>
        /// Serializowanie wyników do pliku
        /// </summary>
        /// <param name="xmlFilename"></param>
        void SerializeToFile(string xmlFilename);
        /// <summary>
        /// Serializowanie wyników do XML-a
        /// </summary>
        /// <returns></returns>
        string SerializeToString();
    }

    /// <summary>
    /// Holds only the message text. Position and node details belong to the implementing class, so
    /// code using only the interface sees UPO alone.
    /// </summary>
    public interface IValidationCollectorItem
    {
        /// <summary>
        /// Uwagi i komunikaty wyszukane walidatorem xml
        /// </summary>
        [Display(Name = "Komunikat")]
        [XmlElement(@"UPO")]
        string UPO { get; set; }
    }
}
