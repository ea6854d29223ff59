/*
 * Plain data rows, filled either from service replies, through the JSON converter matching
 * property names, or from database reads, and then shown as lists in the windows. Parametr alone
 * has behaviour: it maps a value or its description onto its list of allowed values.
 */
using System;
using System.Collections.Generic;

namespace WAPROBusinesslink
{
    // Rows shown in the windows. kolor alternates 0/1 for row striping; the lists number it when they are built.

    public class Licencja
    {
        /// <summary>
        /// Rows are built from the licence list of the tenant reply by property name, so renaming a
        /// property breaks that mapping.
        /// </summary>
        public string usluga_numer_licencji { get; set; }
        public string wariant { get; set; }
        public string pakiet { get; set; }
        /// <summary>
        /// DateTime.MinValue here stands for no date and is written to the tenant row as null.
        /// </summary>
        public DateTime data_waznosci { get; set; }
        /// <summary>
        /// Copied into okres_probny when the licence is chosen.
        /// </summary>
        public bool demo { get; set; }
        public int kolor { get; set; }
    }

    public class mag_magazyn
    {
        public int id { get; set; }
        public string nazwa { get; set; }
        /// <summary>
        /// Not set by the store list, so store rows keep 0.
        /// </summary>
        public int kolor { get; set; }
    }

    public class Pracownik
    {
        public int ID { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public string mail { get; set; }
        public int kolor { get; set; }
    }

    public class Uzytkownik
    {
        public int ID { get; set; }
        public string mail { get; set; }
        public string imie { get; set; }
        public string nazwisko { get; set; }
        public bool aktywny { get; set; }
        public int kolor { get; set; }
    }

    public class Kontakt
    {
        public int ID { get; set; }
        public string mail { get; set; }
        public int kolor { get; set; }
    }

    public class PozycjaFirma
    {
        /// <summary>
        /// wyslany = nadany gives both names the value 1, and blad follows as 2, so there are three
        /// distinct values.
        /// </summary>
        public enum statusyTokenow { brak, nadany, wyslany = nadany, blad }
        public int ID { get; set; }
        public string nazwaFirmy { get; set; }
        public string nipFirmy { get; set; }
        public string nazwa_off { get; set; }
        public string nazwa_aut { get; set; }
        public bool aktywny { get; set; }
        public bool aktywny2 { get; set; }
        public bool zaznaczony { get; set; }
        public statusyTokenow status { get; set; }
        public int kolor { get; set; }
    }

    public class UzytkownikProgramu
    {
        /// <summary>
        /// Same values as in PozycjaFirma, but a separate type, so the two cannot be assigned to
        /// each other without a cast.
        /// </summary>
        public enum statusyTokenow { brak, nadany, wyslany = nadany, blad }
        public int ID { get; set; }
        public string nazwa { get; set; }
        public string identyfikator { get; set; }
        public string nazwa_off { get; set; }
        public string nazwa_aut { get; set; }
        public bool aktywny { get; set; }
        public bool aktywny2 { get; set; }
        public statusyTokenow status { get; set; }
        public int kolor { get; set; }
    }

    public class LogSynchronizacji
    {
        public int PRG_KOD { get; set; }
        public int ID_FIRMY { get; set; }
        public string TYP { get; set; }
        public string TYP_OPIS { get; set; }
        /// <summary>
        /// The history's error filter keeps rows where this is non-zero.
        /// </summary>
        public int STATUS_WYKONANIA { get; set; }
        public string STATUS_OPIS { get; set; }
        public DateTime data_wys { get; set; }
        public string KOMUNIKAT { get; set; }
        public string ODPOWIEDZ { get; set; }
        public int kolor { get; set; }
    }

    public class BladKsef
    {
        public string NIP { get; set; }
        public string IDENTYFIKATOR_SESJI { get; set; }
        public string NAZWA_PROCESU { get; set; }
        public DateTime DATAGODZINA { get; set; }
        public string UZYTKOWNIK { get; set; }
        public string IDENTYFIKATOR_UZYTKOWNIKA { get; set; }
        public string NAZWA_FIRMY { get; set; }
        public string TRESC_BLEDU { get; set; }
        public int kolor { get; set; }
    }

    public class PozycjaStatystyki
    {
        public string nazwa { get; set; }
        public int ilosc { get; set; }
        public int kolor { get; set; }
    }

    public class TrybPracyKsef
    {
        public string tryb { get; set; }
        public DateTime data_od { get; set; }
        /// <summary>
        /// Null when DATA_DO is NULL in the database.
        /// </summary>
        public DateTime? data_do { get; set; }
        public string opis { get; set; }
        public string uzytkownik { get; set; }
        public int kolor { get; set; }
    }

    public class WartoscParametru
    {
        public string wartosc { get; set; }
        public string opis { get; set; }
    }

    public class Parametr
    {
        public string nazwa { get; set; }
        public string opis { get; set; }
        public string opis2 { get; set; }
        public string wartosc { get; set; }
        public string wartoscOpis { get; set; }
        public int status { get; set; }
        /// <summary>
        /// Created empty, so ustawwartosc can search it even when no allowed values were given.
        /// </summary>
        public List<WartoscParametru> listaWartosci { get; set; } = new List<WartoscParametru>();
        public int kolor { get; set; }

        /// <summary>Sets the value and its description from the list of allowed values (or the text itself when the list is empty).</summary>
        public void ustawwartosc(string _wartosc)
        {
            // Matches either the stored value or its description. For example, with an entry ("1",
            // "Tak"), passing "Tak" or "1" sets wartosc "1" and wartoscOpis "Tak".
            WartoscParametru w = listaWartosci.Find(en => en.wartosc == _wartosc || en.opis == _wartosc);
            // With no match, the text is used unchanged for both fields, so a free-text parameter
            // keeps what was typed.
            wartosc = w != null ? w.wartosc : _wartosc;
            wartoscOpis = w != null ? w.opis : _wartosc;
        }
    }

    public class GrupaParamtrow
    {
        public string nazwa { get; set; }
        /// <summary>
        /// Filled from the grupy list of the parameters reply; WyslijParametry flattens these lists
        /// back into one.
        /// </summary>
        public List<Parametr> listaParametrow { get; set; } = new List<Parametr>();
        public int kolor { get; set; }
    }
}
