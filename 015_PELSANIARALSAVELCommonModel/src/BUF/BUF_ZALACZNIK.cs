/*
 * XPO persistent classes for two kinds of child rows of a buffered document: attachments, which
 * hold the file bytes and descriptive enums, and advance payments, which hold a number and an
 * amount. Both link to their BUF_DOKUMENT through an association property named ID_BUF_DOKUMENT
 * and have a database-generated integer key. DeferredDeletion(false) makes a delete remove the row
 * instead of marking it.
 */
using PELSANIA.RALSAVEL.Common.Model.Base;
using PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators;
using DevExpress.Xpo;

namespace PELSANIA.RALSAVEL.Common.Model.BUF
{
    /// <summary>
    /// An attachment of a buffered document (the KSeF/UFD file, its canonical form, a PDF...).
    /// </summary>
    [DeferredDeletion(false)]
    public class BUF_ZALACZNIK : XPCustomObjectEx
    {
        public BUF_ZALACZNIK(Session session) : base(session) { }
        /// <summary>
        /// Takes the document's session because XPO requires objects joined by an association to
        /// share one session; then sets the link.
        /// </summary>
        public BUF_ZALACZNIK(BUF_DOKUMENT dokument) : base(dokument.Session) { ID_BUF_DOKUMENT = dokument; }

        int fID_BUF_ZALACZNIK;
        /// <summary>
        /// The database generates the key on the first save; until then it reads 0.
        /// </summary>
        [Key(true)]
        public int ID_BUF_ZALACZNIK { get { return fID_BUF_ZALACZNIK; } set { SetPropertyValue(nameof(ID_BUF_ZALACZNIK), ref fID_BUF_ZALACZNIK, value); } }

        BUF_DOKUMENT fID_BUF_DOKUMENT;
        /// <summary>
        /// This name must equal the one on BUF_DOKUMENT's collection side for XPO to pair the two
        /// ends.
        /// </summary>
        [Association(@"BUF_DOKUMENT-BUF_ZALACZNIK")]
        public BUF_DOKUMENT ID_BUF_DOKUMENT { get { return fID_BUF_DOKUMENT; } set { SetPropertyValue(nameof(ID_BUF_DOKUMENT), ref fID_BUF_DOKUMENT, value); } }

        string fNAZWA;
        [Size(255)]
        public string NAZWA { get { return fNAZWA; } set { SetPropertyValue(nameof(NAZWA), ref fNAZWA, value); } }

        byte[] fPLIK;
        /// <summary>
        /// Unlimited size maps the file bytes to a large binary column with no length cap.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public byte[] PLIK { get { return fPLIK; } set { SetPropertyValue(nameof(PLIK), ref fPLIK, value); } }

        /// <summary>
        /// Nullable, so an attachment may have no recorded format or extension.
        /// </summary>
        FormatDanych? fFORMAT_DANYCH;
        public FormatDanych? FORMAT_DANYCH { get { return fFORMAT_DANYCH; } set { SetPropertyValue(nameof(FORMAT_DANYCH), ref fFORMAT_DANYCH, value); } }

        Rozszerzenie? fROZSZERZENIE;
        public Rozszerzenie? ROZSZERZENIE { get { return fROZSZERZENIE; } set { SetPropertyValue(nameof(ROZSZERZENIE), ref fROZSZERZENIE, value); } }

        /// <summary>
        /// Unlike the two above, this and CYFROWY are not nullable, so an unset value reads as the
        /// enum's first member, Nie or Tak.
        /// </summary>
        ObrazGraficzny fOBRAZ_GRAFICZNY;
        public ObrazGraficzny OBRAZ_GRAFICZNY { get { return fOBRAZ_GRAFICZNY; } set { SetPropertyValue(nameof(OBRAZ_GRAFICZNY), ref fOBRAZ_GRAFICZNY, value); } }

        Cyfrowy fCYFROWY;
        public Cyfrowy CYFROWY { get { return fCYFROWY; } set { SetPropertyValue(nameof(CYFROWY), ref fCYFROWY, value); } }
    }

    /// <summary>An advance payment settled by a buffered document.</summary>
    [DeferredDeletion(false)]
    public class BUF_ZALICZKA : XPCustomObjectEx
    {
        public BUF_ZALICZKA(Session session) : base(session) { }

        int fID_BUF_ZALICZKA;
        [Key(true)]
        public int ID_BUF_ZALICZKA { get { return fID_BUF_ZALICZKA; } set { SetPropertyValue(nameof(ID_BUF_ZALICZKA), ref fID_BUF_ZALICZKA, value); } }

        BUF_DOKUMENT fID_BUF_DOKUMENT;
        /// <summary>
        /// This pairs with BUF_DOKUMENT's collection of advances by association name, as for
        /// attachments above.
        /// </summary>
        [Association(@"BUF_DOKUMENT-BUF_ZALICZKA")]
        public BUF_DOKUMENT ID_BUF_DOKUMENT { get { return fID_BUF_DOKUMENT; } set { SetPropertyValue(nameof(ID_BUF_DOKUMENT), ref fID_BUF_DOKUMENT, value); } }

        string fNUMER;
        [Size(255)]
        public string NUMER { get { return fNUMER; } set { SetPropertyValue(nameof(NUMER), ref fNUMER, value); } }

        decimal fKWOTA;
        public decimal KWOTA { get { return fKWOTA; } set { SetPropertyValue(nameof(KWOTA), ref fKWOTA, value); } }
    }
}
