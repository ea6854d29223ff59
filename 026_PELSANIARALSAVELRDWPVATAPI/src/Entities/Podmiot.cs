using PELSANIA.RALSAVEL.RD.Base;
using PELSANIA.RALSAVEL.RD.Entity;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Enumerators;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Extensions;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Interfaces;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.PELSANIARestAPI.Model;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI.Model;
using System;
using System.Xml.Serialization;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.Entities
{
    using Entity = PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI.Model.Entity;

    /// <summary>
	/// Dane podmiotu na podstawie MF Gov Rest API
	/// </summary>
	/// https://wl-test.mf.gov.pl/
    [Serializable]
	public class Podmiot : IRandomizable, IPerDay
	{
        #region Publiczne pola, właściwości

        /// <summary>
        /// Dane na dzień
        /// </summary>
        [XmlIgnore]
        public DateTime NaDzien { get; private set; }
        /// <summary>
        /// Nazwa podmiotu
        /// </summary>
        public string Nazwa { get; set; }
        /// <summary>
        /// NIP
        /// </summary>
        [XmlIgnore]
        public NIP NIP { get; set; } = new NIP();
        /// <summary>
        /// Status VAT
        /// </summary>
        [XmlIgnore]
        public CzynnyPodatnikStatus? StatusVAT { get; set; }
        /// <summary>
        /// Korygowanie StatusuVAT
        /// </summary>
        /// <para>Jeśli rejestracja była "wznowiona" to podatnik był "skreślony" ale jeszcze nie "zarejestrowany". <br></br>
        /// Nie dopuszczamy w takim stanie rachunków bankowych.
        /// </para>
        /// Odnosi się do przypadku w którym wykluczeniePodatnika 
        /// nie było jeszcze publikowane:
        /// https://www.gov.pl/web/kas/wykaz-podatnikow-wykreslonych-z-urzedu-i-wobec-ktorych-wznowiona-zostala-rejestracja
        public bool StatusVATCorrected { get; set; } = false;
        /// <summary>
        /// REGON
        /// </summary>
        [XmlIgnore]
        public REGON REGON { get; set; } = new REGON();
        /// <summary>
        /// PESEL
        /// </summary>
        [XmlIgnore]
        public PESEL PESEL { get; set; } = new PESEL();
        /// <summary>
        /// KRS
        /// </summary>
        public string KRS { get; set; }
        /// <summary>
        /// Adres siedziby
        /// </summary>
        public string AdresSiedziby { get; set; }
        /// <summary>
        /// Adres działalności
        /// </summary>
        public string AdresDzialalnosci { get; set; }
        /// <summary>
        /// Reprezentancji
        /// </summary>
        public OsobyPodmioty Reprezentanci { get; } = new OsobyPodmioty();
        /// <summary>
        /// Prokuracja
        /// </summary>
        public OsobyPodmioty Prokurenci { get; } = new OsobyPodmioty();
        /// <summary>
        /// Wspólnicy
        /// </summary>
        public OsobyPodmioty Wspolnicy { get; } = new OsobyPodmioty();
        /// <summary>
        /// Data rejestracji jako "ekstern" płatnika VAT
        /// </summary>
        /// <example>
        ///  "registrationLegalDate":"2013-06-17"
        /// </example>
        public DateTime? DataRejestracjiVAT { get; set; }
        /// <summary>
        /// Informacje o decyzji o odmowie rejestracji jako podatnika VAT 
        /// </summary>
        /// <example>
        ///  "registrationDenialDate":"2017-07-20",
        /// "registrationDenialBasis":"..."
        /// </example>
        public EncjaPrawna OdmowaRejestracjiVAT { get; set; } = new EncjaPrawna();
        /// <summary>
        /// Informacje o decyzji przywrócenia rejestracji jako podatnika VAT
        /// </summary>
        /// <example>
        ///  "restorationDate":"2017-07-20",
        /// "restorationBasis":"..."
        /// </example>
        public EncjaPrawna PrzywrocenieRejestracjiVAT { get; set; } = new EncjaPrawna();
        /// <summary>
        /// Informacje o decyzji wykreślenia z rejestru podatników VAT.
        /// </summary>
        /// <example>
        ///  "removalDate":"2017-07-20",
        /// "removalBasis":"..."
        /// </example>
        public EncjaPrawna WykreslenieRejestracjiVAT { get; set; } = new EncjaPrawna();
        /// <summary>
        /// Lista rachunków bankowych podmiotu
        /// </summary>
        public RachunkiBankowe RachunkiBankowe { get; } = new RachunkiBankowe();
        /// <summary>
        /// Zwraca informacje o istnieniu nodu opisanego wyrażeniem.
        /// </summary>
        /// <para>Jeżeli xPath wskazuje na tablicę dowolnego typu wystarczy,
        /// że zawiera informację o elemencie dla którego zwracane jest FALSE.
        /// Istnienie kolekcji zawierającej w ogólności jeden element sprawdza
        /// właściwość opisująca kolekcje
        /// </para>
        [XmlIgnore]
        public bool ReprezentanciSpecified { get { return Reprezentanci.Count > 0; } }
        /// <summary>
        /// Like ReprezentanciSpecified, XmlSerializer reads this as the "Specified" pattern and
        /// writes Prokurenci only when the collection holds at least one entry.
        /// </summary>
        [XmlIgnore]
        public bool ProkurenciSpecified { get { return Prokurenci.Count > 0; } }
        [XmlIgnore]
        public bool WspolnicySpecified { get { return Wspolnicy.Count > 0; } }
        /// <summary>
        /// XmlSerializer writes the date only when it has a value, so a missing registration date
        /// produces no element rather than an empty one.
        /// </summary>
        [XmlIgnore] public bool DataRejestracjiVATSpecified { get { return DataRejestracjiVAT.HasValue; } }
        [XmlIgnore]
        public bool OdmowaRejestracjiVATSpecified { get { return !OdmowaRejestracjiVAT.IsEmpty; } }
        [XmlIgnore]
        public bool PrzywrocenieRejestracjiVATSpecified { get { return !PrzywrocenieRejestracjiVAT.IsEmpty; } }
        [XmlIgnore]
        public bool WykreslenieRejestracjiVATSpecified { get { return !WykreslenieRejestracjiVAT.IsEmpty; } }
        [XmlIgnore]
        public bool RachunkiBankoweSpecified { get { return RachunkiBankowe.Count > 0; } }
        /// <summary>
        /// Indykuje czy podmiot używa rachunków wirtualnych
        /// </summary>
        public bool? MaWirtualneRachunki { get; set; }
        /// <summary>
        /// The tri-state value is written only when known, so null (not reported) stays distinct
        /// from false after a round trip.
        /// </summary>
        [XmlIgnore]
        public bool MaWirtualneRachunkiSpecified { get { return MaWirtualneRachunki.HasValue; } }

        #endregion

        #region Konstruktory
        /// <summary>
        /// Domyślny konstruktor do serializacji
        /// </summary>
        public Podmiot()
        { }
        /// <summary>
        /// Konstruktor kopiujący
        /// </summary>
        /// <param name="podmiot"></param>
        public Podmiot(Podmiot podmiot)
        {
            // Every reference member below is rebuilt through its own copy constructor, so the
            // copy shares no identifiers, collections or decisions with the source.
            if (podmiot == null) { throw new ArgumentNullException(nameof(podmiot)); }
            NaDzien = podmiot.NaDzien;
            Nazwa = podmiot.Nazwa;
            NIP = new NIP(podmiot.NIP);
            StatusVAT = podmiot.StatusVAT;
            StatusVATCorrected = podmiot.StatusVATCorrected;
            REGON = new REGON(podmiot.REGON);
            PESEL = new PESEL(podmiot.PESEL);
            KRS = podmiot.KRS;
            AdresSiedziby = podmiot.AdresSiedziby;
            AdresDzialalnosci = podmiot.AdresDzialalnosci;
            // Assigning a get-only auto-property is allowed only in a constructor; this replaces
            // the empty collection built by the initializer.
            Reprezentanci = new OsobyPodmioty(podmiot.Reprezentanci);
            Prokurenci = new OsobyPodmioty(podmiot.Prokurenci);
            Wspolnicy = new OsobyPodmioty(podmiot.Wspolnicy);
            DataRejestracjiVAT = podmiot.DataRejestracjiVAT;
            OdmowaRejestracjiVAT = new EncjaPrawna(podmiot.OdmowaRejestracjiVAT);
            PrzywrocenieRejestracjiVAT = new EncjaPrawna(podmiot.PrzywrocenieRejestracjiVAT);
            WykreslenieRejestracjiVAT = new EncjaPrawna(podmiot.WykreslenieRejestracjiVAT);
            RachunkiBankowe = new RachunkiBankowe(podmiot.RachunkiBankowe);
            MaWirtualneRachunki = podmiot.MaWirtualneRachunki;
        }
        /// <summary>
        /// Konstruktor wskazujący istotne pola, jako najbardziej pierwotne dla podmiotu
        /// </summary>
        /// <param name="nIP"></param>
        /// <param name="naDzien"></param>
        /// <param name="status"></param>
        public Podmiot(NIP nIP, DateTime naDzien, CzynnyPodatnikStatus? status = null, params RachunekBankowy[] rachunkiBankowe)
        {
            // The identifier is copied, so later changes to the caller's NIP do not reach this
            // entity.
            NIP = new NIP(nIP);
            NaDzien = naDzien;
            StatusVAT = status;
            // With no accounts passed, params gives an empty array and the list stays empty.
            RachunkiBankowe.AddRange(rachunkiBankowe);
        }
        /// <summary>
        /// Konstruktor ustawiający dane podmiotu na podstawie zapytania MF
        /// </summary>
        /// <param name="entity"></param>
        /// <exception cref="ArgumentNullException">Argument wymagany</exception>
        public Podmiot(Entity entity, DateTime naDzien)
        { Assign(entity, naDzien); CorrectStatusVAT(); }
        #endregion

        #region Metody
        /// <summary>
        /// Ustawia na podstawie zapytania MF
        /// </summary>
        /// <param name="entity"></param>
        /// <exception cref="ArgumentNullException">Argument wymagany</exception>
        public void Assign(Entity entity, DateTime naDzien)
        {
            if (entity == null)
            { throw new ArgumentNullException(nameof(entity)); }
            // NaDzien has to be set before CorrectStatusVAT runs at the end, because every date
            // comparison there is made against it.
            NaDzien = naDzien;
            Nazwa = entity.Name;
            NIP = new NIP(entity.Nip);
            // A status string the enum mapping cannot read may leave StatusVAT null, and
            // CorrectStatusVAT then leaves it untouched.
            StatusVAT = entity.StatusVat.RestEnumTo<CzynnyPodatnikStatus>();
            REGON = new REGON(entity.Regon);
            PESEL = new PESEL(entity.Pesel);
            KRS = entity.Krs;
            AdresSiedziby = entity.ResidenceAddress;
            AdresDzialalnosci = entity.WorkingAddress;
            Reprezentanci.Assign(entity.Representatives);
            Prokurenci.Assign(entity.AuthorizedClerks);
            Wspolnicy.Assign(entity.Partners);
            DataRejestracjiVAT = entity.RegistrationLegalDate;
            OdmowaRejestracjiVAT.Assign(entity.RegistrationDenialDate, entity.RegistrationDenialBasis);
            PrzywrocenieRejestracjiVAT.Assign(entity.RestorationDate, entity.RestorationBasis);
            WykreslenieRejestracjiVAT.Assign(entity.RemovalDate, entity.RemovalBasis);
            RachunkiBankowe.Assign(entity.AccountNumbers);
            MaWirtualneRachunki = entity.HasVirtualAccounts;
            // The correction runs last because it needs the status, the removal date and the
            // restoration date already assigned from the same response.
            CorrectStatusVAT();
        }
        /// <summary>
        /// Ustawia dane podmiotu na podstawie zapytania PELSANIA
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="naDzien"></param>
        /// <exception cref="ArgumentNullException">Argument wymagany</exception>
        public void Assign(Customer customer,DateTime naDzien)
        {
            // Only the NIP and a single bank account come from this source; the other fields keep
            // their earlier values, apart from the name, which is cleared.
            if (customer == null) { throw new ArgumentNullException(nameof(customer)); }
            NaDzien = naDzien;
            // The name is reset to an empty string, not null, so a value from an earlier MF
            // assignment does not stay behind.
            Nazwa = "";
            NIP = new NIP(customer._Customer.Nip);
            RachunkiBankowe.Assign(new RachunkiBankowe(new RachunekBankowy(
                new IBAN(customer._Customer.BankAccount), customer._Customer.CustomerState.RestEnumTo<RachunekBankowyStatus>(), false)));
        }
        /// <summary>
        /// Zwraca informację o zgodniości NIP z pokaźnikiem MF z NIP napowego podmiotu. 
        /// </summary>
        /// <param name="e"></param>
        /// <param name="p"></param>
        public static bool CompareNIP(Entity e, Podmiot p)
        { return p?.NIP.BasePlain == new NIP(e?.Nip).BasePlain; }
        /// <summary>
        /// Zwraca informację o zgodniości REGON pokaźnikiem MF z REGON napowego podmiotu. 
        /// </summary>
        /// <param name="e"></param>
        /// <param name="p"></param>
        public static bool CompareREGON(Entity e, Podmiot p)
        { return p?.REGON.BasePlain == new REGON(e?.Regon).BasePlain; }
        /// <summary>
        /// Zwraca informację o zgodniości PESEL pokaźnikiem MF z PESEL napowego podmiotu. 
        /// </summary>
        /// <param name="e"></param>
        /// <param name="p"></param>
        public static bool ComparePESEL(Entity e, Podmiot p)
        { return p?.PESEL.BasePlain == new PESEL(e?.Pesel).BasePlain; }
        /// <summary>
        /// Zwraca informację o zgodniości NIP z NIP napowego podmiotu. 
        /// </summary>
        /// <param name="c"></param>
        /// <param name="p"></param>
        public static bool CompareNIP(Customer c, Podmiot p)
        { return p?.NIP.BasePlain == new NIP(c?._Customer.Nip).BasePlain; }
        /// <summary>
        /// Koryguje status VAT podatnika wykreślonego przed dniem danych, którego przywrócenie rejestracji nie było jeszcze znane
        /// </summary>
        public void CorrectStatusVAT()
        {
            // A null status means the status is unknown, and it is never corrected.
            if (StatusVAT != null)
            {
                // Only active or exempt statuses can be contradicted by a removal decision; other
                // statuses already say the taxpayer is not active.
                if (StatusVAT.Value.In(CzynnyPodatnikStatus.Czynny, CzynnyPodatnikStatus.Zwolniony))
                {
                    //Wykreślenie z datą < NaDzień - podatnik mógł nie być czynny
                    if (WykreslenieRejestracjiVAT.Data != null && NaDzien > WykreslenieRejestracjiVAT.Data)
                        //Brak przywrócenia lub NaDzień < Przywrócenie (albo przywrócenie sprzed wykreślenia) - nie mógł być czynny  
                        if (PrzywrocenieRejestracjiVAT.Data == null || NaDzien < PrzywrocenieRejestracjiVAT.Data
                            || PrzywrocenieRejestracjiVAT.Data < WykreslenieRejestracjiVAT.Data)
                        {
                            // Example: NaDzien 2020-03-01, removal 2020-01-10 and restoration
                            // 2020-05-01 (or no restoration) give Niezarejestrowany; with
                            // restoration 2020-02-01 the reported status stays. Equal dates fail
                            // both strict comparisons, so removal on NaDzien changes nothing, and
                            // restoration on NaDzien leaves the reported status.
                            StatusVAT = CzynnyPodatnikStatus.Niezarejestrowany;
                            // The flag is only ever set to true here; a later Assign that corrects
                            // nothing does not reset it.
                            StatusVATCorrected = true;
                        }
                }
            }

        }
        /// <summary>
        /// Wypełnia losowymi danymi.
        /// </summary>
        public void FillRandom()
        {
            // FillRandom does not reset StatusVATCorrected, and the random status is not passed
            // through CorrectStatusVAT, so random removal and restoration dates may contradict it.
            NaDzien = Rnd.Date();
            Nazwa = Rnd.TextAlphaDigit(250, 1);
            NIP = NIP.GetRandom();
            StatusVAT = Rnd.Enum<CzynnyPodatnikStatus>(false);
            REGON = REGON.GetRandom();
            PESEL = PESEL.GetRandom();
            KRS = Rnd.TextDigit(10, 10);
            AdresSiedziby = Rnd.TextAlphaDigit(200, 1);
            AdresDzialalnosci = Rnd.TextAlphaDigit(200, 1);
            Reprezentanci.Clear();
            Reprezentanci.FillRandom();
            Prokurenci.Clear();
            Prokurenci.FillRandom();
            Wspolnicy.Clear();
            Wspolnicy.FillRandom();
            // Registration dates fall between 2019-09-01 and the current time, so each run
            // produces different values.
            DataRejestracjiVAT = Rnd.Date(minimum: new DateTime(2019, 9, 1), maximum: DateTime.Now);
            OdmowaRejestracjiVAT.FillRandom();
            PrzywrocenieRejestracjiVAT.FillRandom();
            WykreslenieRejestracjiVAT.FillRandom();
            RachunkiBankowe.Clear();
            RachunkiBankowe.FillRandom();
            MaWirtualneRachunki = Rnd.Bool();
        }
        /// <summary>
        /// Wszystkie wartości publiczne (ukrywając nieistotne z xPath - Specified =false).
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Every field is printed, whatever its Specified value.
            return $"Dane na dzień:{NaDzien}," +
                $"Nazwa:{Nazwa}," +
                $"NIP:{NIP}," +
               $"Status VAT:{StatusVAT}," +
               $"Status VAT korygowany:{StatusVATCorrected}," +
                $"REGON:{REGON}," +
                $"PESEL:{PESEL}," +
                $"KRS:{KRS}," +
                $"Adres siedziby:{AdresSiedziby}," +
                $"Adres działalności:{AdresDzialalnosci}," +
                $"Reprezentancji:{Reprezentanci}," +
                $"Prokurenci:{Prokurenci}," +
                $"Wspólnicy:{Wspolnicy}," +
                $"Data rej.podatnika VAT:{DataRejestracjiVAT}," +
                $"Odmowa rej.pod.VAT:{OdmowaRejestracjiVAT}," +
                 $"Przywrócenie pod.VAT:{PrzywrocenieRejestracjiVAT}," +
               $"Wykreślenie pod.VAT:{WykreslenieRejestracjiVAT}," +
               $"Konta bankowe:{RachunkiBankowe}," +
               $"Podmiot posiada maski kont wirtualnych:{MaWirtualneRachunki}";
        }
        /// <summary>
        /// Status VAT z formatu XML
        /// </summary>
        [XmlElement("StatusVAT")]
        public string StatusVATText
        {
            // An enum name is written rather than a number, so the XML does not depend on the
            // enum's numeric values.
            get { return StatusVAT == null ? null : StatusVAT.GetType().GetEnumName(StatusVAT); }
            set { StatusVAT =value.XmlEnumTo<CzynnyPodatnikStatus>(); }
        }
        /// <summary>
        /// Numeru NIP z formatu xml
        /// </summary>
        [XmlElement("NIP")]
        public string NIPText
        {
            // NullIfEmpty turns an empty identifier into null, and XmlSerializer leaves null
            // string elements out.
            get { return NIP.BasePlain.NullIfEmpty(); }
            // The setter writes into the existing NIP instance rather than replacing it, so
            // deserialization relies on the instance created by the property initializer.
            set { NIP.BasePlain = value; }
        }
        /// <summary>
        /// Numeru REGON z formatu xml
        /// </summary>
        [XmlElement("REGON")]
        public string REGONText
        {
            get { return REGON.BasePlain.NullIfEmpty(); }
            set { REGON.BasePlain = value; }
        }
        /// <summary>
        /// Numer PESEL z formatu xml
        /// </summary>
        [XmlElement("PESEL")]
        public string PESELText
        {
            get { return PESEL.BasePlain.NullIfEmpty(); }
            set { PESEL.BasePlain = value; }
        }
        #endregion
    }
}
