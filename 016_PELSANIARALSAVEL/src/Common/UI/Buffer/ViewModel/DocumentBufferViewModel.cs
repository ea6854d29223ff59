/*
 * View models over buffer documents (BUF_DOKUMENT) and their attachments (BUF_ZALACZNIK) held in
 * an XPO session. Import stamps a document, adds the file as a KSeF XML attachment, and continues
 * only when that attachment's parser reports it valid. It then commits, runs a stored procedure on
 * the saved rows and reloads the document; otherwise it deletes the document and throws.
 * ZalacznikViewModel tries to build an XML parser for KSeF and UFD attachments, and a failed build
 * leaves the parser null. DokumentViewModel wraps each attachment of a document and finds them by
 * format or id.
 */
using PELSANIA.RALSAVEL.Common.Model.BUF;
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using PELSANIA.RALSAVEL.Common.Model;
using PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators;
using PELSANIA.RALSAVEL.Common.UI.Buffer.Enumerators;
using PELSANIA.Xml.Core;
using DevExpress.Data.Filtering;
using System.Data.SqlClient;

namespace PELSANIA.RALSAVEL.Common.UI.Buffer.ViewModel
{
    public class DocumentBufferViewModel
    {
        public Session Session { get; }
        private ProductCodeId ProductCodeId { get; }
        private FIRMA Firma { get; }


        public DocumentBufferViewModel(Session session, ProductCodeId productCodeId, int idFirmy)
        {
            this.Session = session;
            this.ProductCodeId = productCodeId;
            // GetObjectByKey returns null when no company has this key, so Firma may be null.
            this.Firma = Session.GetObjectByKey<FIRMA>(idFirmy);
        }

        public void Import(object dokument, string fileName, byte[] fileContent)
        {
            // Any type other than BUF_DOKUMENT makes this cast throw. A null passes the cast but
            // fails on the next line.
            var d = (BUF_DOKUMENT)dokument;
            d.ID_FIRMY = this.Firma;
            d.ZRODLO_UTWORZENIA = ZrodloUtworzenia.Importowany;
            d.TYP = TypDokumentu.Faktura;
            d.WE_WY = WejscieWyjscie.Wejscie;
            d.PRG_KOD = this.ProductCodeId;
            var dViewModel = new DokumentViewModel(d);
            // Building the attachment view model parses the file. Malformed XML throws from
            // LoadXml before anything is committed.
            var zViewModel = dViewModel.AddAttachment(fileName, fileContent);
            // Only Correct proceeds. NotApplicable (no parser could be built) and InCorrect both
            // take the delete-and-throw branch.
            if (zViewModel.Validate() == ValidationStatus.Correct)
            {
                // The procedure receives only the two keys and works on rows in the database, so
                // the document and attachment are saved first.
                Session.CommitTransaction();
                try
                {
                    Session.ExecuteSproc("KSEF_ImportujDokumentDoBufora",
                        new OperandValue(dViewModel.Dokument.ID_BUF_DOKUMENT), new OperandValue(zViewModel.Zalacznik.ID_BUF_ZALACZNIK));
                }
                catch (SqlException sqlException)
                {
                    // The document is already committed at this point, so it is deleted through
                    // the session before the SQL error is rethrown as ImportException.
                    Session.Delete(d);
                    throw new ImportException(sqlException.Message, sqlException);
                }
                // The document is reloaded to pick up what the procedure wrote, and each related
                // collection is reloaded on its own.
                d.Reload();
                d.BufPozycje.Reload();
                d.BufVat.Reload();
                d.BufZaliczki.Reload();
                d.BufAdresy.Reload();
            }
            else
            {
                Session.Delete(d);
                throw new ValidationException(zViewModel);
            }
        }

        public DokumentViewModel GetDokumentViewModel(int idZalacznika)
        {
            var zalacznik = Session.GetObjectByKey<BUF_ZALACZNIK>(idZalacznika);
            if (zalacznik == null)
                throw new ArgumentException(String.Format("Nie udało się odnaleźć załącznika o identyfikatorze '{0}'.", idZalacznika));
            return new DokumentViewModel(zalacznik);
        }
    }

    public class ValidationException : Exception
    {
        public ZalacznikViewModel ZalacznikViewModel { get; private set; }

        public ValidationException(ZalacznikViewModel zalacznikViewModel)
        {
            this.ZalacznikViewModel = zalacznikViewModel;
        }
    }

    public class DokumentViewModel
    {
        public BUF_DOKUMENT Dokument { get; private set; }
        /// <summary>
        /// Holds one entry per attachment the document had at construction. AddAttachment does not
        /// add to this list.
        /// </summary>
        public List<ZalacznikViewModel> ZalaczniViewModels { get; private set; }

        private DokumentViewModel()
        {
            ZalaczniViewModels = new List<ZalacznikViewModel>();
        }

        public DokumentViewModel(BUF_DOKUMENT dokument)
            : this()
        {
            Initialize(dokument);
        }

        public DokumentViewModel(object dokument)
            : this()
        {
            // A null passes this check, but Initialize then fails on dokument.BufZalaczniki.
            if (dokument as BUF_DOKUMENT == null && dokument != null)
                throw new ArgumentException(String.Format("Parametr ' {0} ' musi być typu ' {1} '.", nameof(dokument), typeof(BUF_DOKUMENT)));

            Initialize(dokument as BUF_DOKUMENT);
        }

        public DokumentViewModel(BUF_ZALACZNIK zalacznik)
            : this(zalacznik.ID_BUF_DOKUMENT)
        { }

        private void Initialize(BUF_DOKUMENT dokument)
        {
            this.Dokument = dokument;
            foreach (var zalacznik in dokument.BufZalaczniki)
                this.ZalaczniViewModels.Add(new ZalacznikViewModel(zalacznik));
        }

        public ZalacznikViewModel AddAttachment(string fileName, byte[] fileContent)
        {
            var zalacznik = new BUF_ZALACZNIK(this.Dokument);
            zalacznik.NAZWA = fileName;
            zalacznik.PLIK = fileContent;
            // Every added file is marked as KSeF XML whatever its content. As a result, the view
            // model built next always tries to create a parser for it.
            zalacznik.FORMAT_DANYCH = FormatDanych.KSeF;
            zalacznik.ROZSZERZENIE = Rozszerzenie.xml;
            zalacznik.OBRAZ_GRAFICZNY = ObrazGraficzny.Nie;
            zalacznik.CYFROWY = Cyfrowy.Tak;

            var zalacznikViewModel = new ZalacznikViewModel(zalacznik);

            return zalacznikViewModel;
        }

        public ZalacznikViewModel GetKsefAttachment()
        {
            return GetAttachment(FormatDanych.KSeF);
        }

        public ZalacznikViewModel GetAttachment(FormatDanych formatDanych)
        {
            // Returns the first attachment with that format, or null if none has it.
            var zViewModel = ZalaczniViewModels.FirstOrDefault(z => z.Zalacznik.FORMAT_DANYCH == formatDanych);

            return zViewModel;
        }

        public ZalacznikViewModel GetAttachment(int bufIdZalacznika)
        {
            var zViewModel = ZalaczniViewModels.FirstOrDefault(z => z.Zalacznik.ID_BUF_ZALACZNIK == bufIdZalacznika);

            return zViewModel;
        }
    }


    public class ZalacznikViewModel
    {
        public BUF_ZALACZNIK Zalacznik { get; private set; }
        /// <summary>
        /// Null when the format is neither KSeF nor UFD, or when creating the parser threw.
        /// </summary>
        public PELSANIA.Xml.Interfaces.IDocumentParser DocumentParser { get; set; }

        public string Nazwa { get => Zalacznik.NAZWA; }
        public Rozszerzenie? Rozszerzenie { get => Zalacznik.ROZSZERZENIE; }
        public FormatDanych? FormatDanych { get => Zalacznik.FORMAT_DANYCH; }
        public byte[] Plik { get => Zalacznik.PLIK; }



        /// <summary>
        /// Null when there is no parser or when its collector is not an XmlValidationCollector.
        /// </summary>
        public PELSANIA.RALSAVEL.Classes.XmlValidationCollector ValidationCollector { get => DocumentParser?.ValidationCollector as PELSANIA.RALSAVEL.Classes.XmlValidationCollector; }
        public bool IsValidationHasItem { get => ValidationCollector.HasItems(); }
        public string HtmlContent
        {
            get
            {
                var html = default(string);
                // Requires a parser, because a null DocumentParser fails here. The stream is
                // rewound so reading starts at its beginning wherever Transform left it, and it is
                // decoded as UTF-8.
                using (var stream = DocumentParser.Transform())
                {
                    stream.Position = 0;
                    using (var reader = new System.IO.StreamReader(stream, Encoding.UTF8))
                    {
                        html = reader.ReadToEnd();
                    }
                }

                return html;
            }
        }

        public ZalacznikViewModel(Session session, int bufIdZalacznika)
        {
            // An unknown key yields null, which Initialize rejects with ArgumentNullException.
            var zal = session.GetObjectByKey<BUF_ZALACZNIK>(bufIdZalacznika);
            Initialize(zal);
        }

        public ZalacznikViewModel(object bufZalacznik)
        {
            // A null is let through here and rejected by Initialize with ArgumentNullException.
            if (bufZalacznik as BUF_ZALACZNIK == null && bufZalacznik != null)
                throw new ArgumentException(String.Format("Parametr ' {0} ' musi być typu ' {1} '.", nameof(bufZalacznik), typeof(BUF_ZALACZNIK)));

            Initialize(bufZalacznik as BUF_ZALACZNIK);
        }

        public ValidationStatus Validate()
        {
            if (DocumentParser == null)
                return ValidationStatus.NotApplicable;

            return DocumentParser.Validate() ? ValidationStatus.Correct : ValidationStatus.InCorrect;
        }

        private void Initialize(BUF_ZALACZNIK bufZalacznik)
        {
            if (bufZalacznik == null)
                throw new ArgumentNullException("Nie udało się odnaleźć załącznika.",
                    new Exception("Parametr 'bufZalacznik' jest równy 'null'"));

            switch (bufZalacznik.FORMAT_DANYCH)
            {
                case PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators.FormatDanych.KSeF:
                case PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators.FormatDanych.UFD:
                    {
                        var doc = new System.Xml.XmlDocument();
                        // LoadXml sits outside the try block, so content that is not well-formed
                        // XML throws out of the constructor instead of leaving the parser null.
                        doc.LoadXml(ByteToString(bufZalacznik.PLIK));
                        var formattedXmldata = PELSANIA.Xml.FormatXml.Format(doc);
                        var stream = GenerateStreamFromString(formattedXmldata);
                        try
                        {
                            // The factory lookup and the parser creation receive the same stream
                            // object.
                            PELSANIA.Xml.Interfaces.ICommonParserFactory creator = CommonParserFactory.Create(stream);
                            this.DocumentParser = creator.Create(stream);
                        }
                        catch (NotSupportedException)
                        {
                            this.DocumentParser = null;
                        }
                        catch (Exception)
                        {
                            this.DocumentParser = null;
                        }
                        // Falls through so that Zalacznik is assigned in every format case, after
                        // the parser step.
                        goto default;
                    }

                default:
                    {
                        this.Zalacznik = bufZalacznik;
                        break;
                    }
            }
        }

        private string ByteToString(byte[] bytes)
        {
            using (var ms = new System.IO.MemoryStream(bytes))
            {
                // With no encoding given, StreamReader detects a byte order mark and otherwise
                // reads the bytes as UTF-8.
                using (var sr = new System.IO.StreamReader(ms))
                    return sr.ReadToEnd();
            }
        }

        private System.IO.Stream GenerateStreamFromString(string s)
        {
            var stream = new System.IO.MemoryStream();
            // The writer is left undisposed, since disposing it would also close the MemoryStream
            // returned here. Flush and rewinding let the caller read from the start.
            var writer = new System.IO.StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }
    }
}
