using System;
using DevExpress.XtraScheduler;

namespace PELSANIA.RALSAVEL.Classes
{
    /// <summary>
    /// Klasa przechowujące szybkie ustawinia daty
    /// </summary>
    public class QuickAccessDate
    {
        /// <summary>
        /// Klasa diapozonu dat
        /// </summary>
        public SelectionRangeEx SelectionDate { get; private set; }

        /// <summary>
        /// Nazwa wyświetlana w Popup EditorContainer
        /// </summary>
        public string Nazwa { get; private set; }

        /// <summary>
        /// Object dodatkowy stworzony do przchowania dodatkowych information, jeśli będzie tego trzeba
        /// </summary>
        public Object Tag { get; private set; }

        /// <summary>
        /// Wszystkie parametry wymagalane
        /// </summary>
        /// <param name="nazwa">Nazwa wyświetlana w popupie te daty</param>
        /// <param name="daty">Obiekt Daty SelectionRangeEx</param>
        /// <param name="tag">Object dodatkowy stworzony do przchowania dodatkowych information, jeśli będzie tego trzeba</param>
        public QuickAccessDate(string nazwa, SelectionRangeEx daty, object tag)
        {
            this.Nazwa = nazwa;
            this.SelectionDate = daty;
            this.Tag = tag;
        }

        /// <summary>
        /// Wszystkie parametry wymagalane bez Tag
        /// </summary>
        /// <param name="nazwa">Nazwa wyświetlana w popupie te daty</param>
        /// <param name="daty">Obiekt Daty SelectionRangeEx</param>
        public QuickAccessDate(string nazwa, SelectionRangeEx daty)
        {
            // Neither constructor checks for null, so a null name or range is stored as given.
            this.Nazwa = nazwa;
            this.SelectionDate = daty;
        }
    }
}
