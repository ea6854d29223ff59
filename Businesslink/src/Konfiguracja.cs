/*
 * Reads and changes one company's KSeF settings row for one program. It keeps the Polaczenie and
 * the key from pobierz for the later write.
 */
using System;

namespace WAPROBusinesslink
{
    /// <summary>KSeF settings of a company and program (WAPROERP_PELSANIA_Uslugi_BL_Konfiguracja).</summary>
    public class Konfiguracja
    {
        public bool certyfikatKSeF;
        /// <summary>
        /// These defaults match what the insert below writes, so a company without a row reads the
        /// same whether or not a row gets created.
        /// </summary>
        public string ksefofflinetype = "ONLINE";
        public bool wysylajautomatycznie;
        public int czaswysylkiautomatycznej;
        Polaczenie polaczenie;
        int id_firmy, prg_kod;

        const string KLUCZ = " where ID_FIRMY = @ID_FIRMY and PRG_KOD = @PRG_KOD";

        /// <summary>Reads the settings; with _utworz a company without a row gets one with the defaults.</summary>
        public void pobierz(int _id_firmy, Polaczenie _polaczenie, int _prg_kod, bool _utworz)
        {
            polaczenie = _polaczenie; id_firmy = _id_firmy; prg_kod = _prg_kod;
            // Set inside the row callback, so it stays false when the query returns no row.
            bool jest = false;
            polaczenie.Czytaj("select * from WAPROERP_PELSANIA_Uslugi_BL_Konfiguracja" + KLUCZ, r =>
            {
                jest = true;
                certyfikatKSeF = Polaczenie.Flaga(r, "CERTYFIKAT_KSEF");
                ksefofflinetype = Polaczenie.Tekst(r, "KSEFOFFLINETYPE");
                wysylajautomatycznie = Polaczenie.Flaga(r, "WYSYLAJ_AUTOMATYCZNIE");
                czaswysylkiautomatycznej = Polaczenie.Liczba(r, "CZAS_WYSYLKI_AUTOMATYCZNEJ");
            }, "@ID_FIRMY", id_firmy, "@PRG_KOD", prg_kod);
            // Without _utworz a missing row stays missing, and only the in-memory defaults apply.
            if (!jest && _utworz)
                polaczenie.Wykonaj("insert into WAPROERP_PELSANIA_Uslugi_BL_Konfiguracja (ID_FIRMY, PRG_KOD, CERTYFIKAT_KSEF, KSEFOFFLINETYPE, WYSYLAJ_AUTOMATYCZNIE, CZAS_WYSYLKI_AUTOMATYCZNEJ) values (@ID_FIRMY, @PRG_KOD, 0, 'ONLINE', 0, 0)",
                    "@ID_FIRMY", id_firmy, "@PRG_KOD", prg_kod);
        }

        /// <summary>Switches the company between KSeF tokens and KSeF certificates.</summary>
        public void ustawtokenceryfikat()
        {
            // Needs pobierz to have run first, since pobierz supplies the connection and the key.
            // The field is flipped first, and that new value is what gets written.
            certyfikatKSeF = !certyfikatKSeF;
            polaczenie.Wykonaj("update WAPROERP_PELSANIA_Uslugi_BL_Konfiguracja set CERTYFIKAT_KSEF = @CERTYFIKAT_KSEF" + KLUCZ,
                "@CERTYFIKAT_KSEF", certyfikatKSeF, "@ID_FIRMY", id_firmy, "@PRG_KOD", prg_kod);
        }
    }
}
