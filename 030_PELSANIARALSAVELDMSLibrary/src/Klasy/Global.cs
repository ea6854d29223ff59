/*
 * Holds one session's state for the mail module: the message being edited, mail-account and
 * download settings, database identity, current folder and email ids, the date filter and the
 * outgoing MailKreator queue. Construction goes through PelsaniaGlob, which calls instancje() to
 * create the queue, DataSet and lookup dictionaries and to set the date range. Only then does it
 * build the connection string from connectionParams.
 */
using PELSANIA.RALSAVEL.DMS.Library.Klasy;
using System;
using System.Collections.Generic;
using System.Data;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy
{
    //-------------------------------------------------------------------
    // Globalne zmienne
    //-------------------------------------------------------------------
    [Serializable]
    public sealed class Global: PelsaniaGlob
    {
        /// <summary>
        /// The empty body runs after the base constructor has already called instancje() and built
        /// the connection string.
        /// </summary>
        public Global(string connectionParams) : base(connectionParams)
        {
        }

        public int iUprawnienia = 0;
        // ogólne
        public string Tresc;
        public string Temat;
        public string EmailOd;
        public string EmailDo;
        public string Priorytet;
        public int? WybraneIdKategorii;

        // - konfiguracja
        //-Konto-Poczta
        public string NazwaKonta = "";
        public String AdresEmail = "";
        public string Login = "";
        public string EmailHaslo = "";
        public int? PortPocztyWych = null;
        public string SerwerPocztyWych = "";
        public string SSLPocztyWych = "";
        public string AutPocztyWych = "";
        public string OauthSystem = "";
        public int? PortPocztyPrzych = null;
        public string SerwerPocztyPrzych = "";
        public string SSLPocztyPrzych = "";
        public string AutPocztyPrzych = "";
        public bool? ImapPocztyPrzych = null;

        //-Konto-Pobieranie 
        public bool? OdbierzAutomatycznie = null;
        public int? Interwal = null;
        public int? KasujEmaile = null;
        /// <summary>
        /// Unlike the other nullable settings, these two start with values, false and true, rather
        /// than null.
        /// </summary>
        public bool? KontoIndywidualne = false;
        public bool? ZmianaFolderu = true;

        //-Aplikacja
        public bool bPrzerwijPentle = false;

        public string NazwaUzytkownikaDb = "";
        public string Haslo = "";
        public string BazaDanych = "";
        public string NazwaSerwera = "";
        
        public int? IdFirmy = null;
        public int? IdProgramu = null;
        public int? IdUzytkownika = null;
        public int? IdKonfiguracji = null;

        public int? IdFolderu = null;
        public string KodFolderu = "";
        public int? IdEmail = null;
        public int? IdPodpisDomyslny = null;

        public DateTime? DataPoczatkowa = null;
        public DateTime? DataKoncowa = null;
        public Boolean PelnyZakres = true;
        public int Nr_skrzynki = 2;
        public bool? PotwierdzenieOdbioru = null;
        public bool? BlokujLinki = null;
        public bool bKontoZmienione = false;
        public DataTable dtDrugieKonto;
        // Kolejka przygotowanych wiadomośc do wyslania - zawiera obiekty klasy MailKreator
        public Queue<MailKreator> qKolejkaWysylajaca = null;

        public DataSet ds = null;

        // Slownik z obiektami móżliwymi do dostępu do adresów oraz aktualnych kontekstów.
        // Funkcja wysyłąjąca wiadomości musi uwzględnić te zmienne.
        public Dictionary<int, string> DictObiektAdres = null;
        public Dictionary<int, string> DictObiektKontekst = null;

        // Tablice użytkowników ID-Kod oraz ID-Nazwa
        public Dictionary<string, int> dictIdKod = null;
        public Dictionary<int, string> dictIdNazwa = null;

        protected override void instancje()
        {
            // This runs from the base constructor after the field initializers above, so these
            // assignments replace their null initial values. Everything set here is in place
            // before the connection string is built.
            qKolejkaWysylajaca = new Queue<MailKreator>();
            ds = new DataSet();

            //Raportowanie_MM_RD_189
            DictObiektAdres = new Dictionary<int, string>();
            DictObiektKontekst = new Dictionary<int, string>();

            //Raportowanie_MM_RD_189
            dictIdKod = new Dictionary<string, int>();
            dictIdNazwa = new Dictionary<int, string>();

            DataPoczatkowa = new DateTime(2010, 1, 1);
            // The default date filter runs from a fixed start date to the moment the object is
            // created; this class does not move DataKoncowa forward later.
            DataKoncowa = DateTime.Now;
        }

    }
}
