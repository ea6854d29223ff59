namespace PELSANIA.RALSAVEL.DMS.Library.Klasy.ObslugaICS
{
    /// <summary>
    /// Dane zdarzenia ICS. Pola są publiczne, bo przekazywane przez ref; null oznacza wartość
    /// nieustawioną (ICSUtworz.ustawDomyslne wstawia wtedy wartości domyślne).
    /// </summary>
    public class ICSObiekt
    {
        public string UID, dataOd, czasOd, dataDo, czasDo;
        public string organizatorEmail, organizatorNazwa, uczestnicyEmail;
        public string tytul, opis, miejsce;
        public string version, prodId, tzId, klasa, priorytet, stempel;
        // Daty do prezentacji (Utils.getSampleICS): sformatowane i surowe.
        public string formatDataCzasOd, formatDataCzasDo, dataCzasOd, dataCzasDo;
        public bool anulowanie = false;
        public bool calodzienne = false;

        public ICSObiekt()
        {
        }
    }
}
