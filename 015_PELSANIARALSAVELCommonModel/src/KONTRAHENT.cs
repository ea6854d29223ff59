/*
 * Maps a business partner record as an XPLiteObject. It holds names, two tax-number fields and a
 * personal ID number, plus a computed label for lookup lists. The company link is a plain integer,
 * not a FIRMA reference.
 */
using DevExpress.Xpo;
using System.ComponentModel.DataAnnotations;
using PELSANIA.RALSAVEL.Common.Model.Base;

namespace PELSANIA.RALSAVEL.Common.Model
{
    public class KONTRAHENT : XPLiteObject
    {
        int fID_KONTRAHENTA;
        int fID_FIRMY;
        string fNAZWA;
        string fNIP;
        string fNIPL;
        string fPESEL;
        string fNAZWA_PELNA;

        public KONTRAHENT(Session session) : base(session)
        {
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        /// <summary>
        /// Builds the lookup label from NAZWA, NIPL and PESEL, putting "Brak" in place of a null or
        /// empty number. For example, NAZWA "Abc", NIPL null and PESEL "123" give "Abc
        /// &lt;B&gt;NIP:&lt;/b&gt; Brak &lt;b&gt;PESEL:&lt;/b&gt; 123". NIP itself is not used.
        /// </summary>
        [NonPersistent()]
        [Display(Name = "Kontrahent", AutoGenerateField = false)]
        public string LOOKUP_NAZWA => $"{NAZWA} <B>NIP:</b> {(string.IsNullOrEmpty(NIPL) ? "Brak" : NIPL)} <b>PESEL:</b> {(string.IsNullOrEmpty(PESEL) ? "Brak" : PESEL)}";

            /// <summary>
            /// Key(true) means XPO generates the identity on first save.
            /// </summary>
            [DevExpress.Xpo.Key(true)]
        public int ID_KONTRAHENTA
        {
            get => fID_KONTRAHENTA;
            set => SetPropertyValue(nameof(ID_KONTRAHENTA), ref fID_KONTRAHENTA, value);
        }

        /// <summary>
        /// A bare int, so XPO enforces no relation to FIRMA and loads no company object.
        /// </summary>
        public int ID_FIRMY
        {
            get => fID_FIRMY;
            set => SetPropertyValue(nameof(ID_FIRMY), ref fID_FIRMY, value);
        }

        [Display(Name = "Nazwa skrócona")]
        public string NAZWA
        {
            get => fNAZWA;
            set => SetPropertyValue(nameof(NAZWA), ref fNAZWA, value);
        }
        public string NIP
        {
            get => fNIP;
            set => SetPropertyValue(nameof(NIP), ref fNIP, value);
        }
        /// <summary>
        /// This is the tax number shown in the UI and in LOOKUP_NAZWA; NIP above has no display
        /// attribute.
        /// </summary>
        [Display(Name = "Nip")]
        public string NIPL
        {
            get => fNIPL;
            set => SetPropertyValue(nameof(NIPL), ref fNIPL, value);
        }
        [Size(20)]
        [Display(Name = "Pesel")]
        public string PESEL
        {
            get => fPESEL;
            set => SetPropertyValue(nameof(PESEL), ref fPESEL, value);
        }
        [Display(Name = "Nazwa pełna")]
        public string NAZWA_PELNA
        {
            get => fNAZWA_PELNA;
            set => SetPropertyValue(nameof(NAZWA_PELNA), ref fNAZWA_PELNA, value);
        }
    }
}
