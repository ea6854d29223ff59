/*
 * Records outgoing e-mail messages in the database through ProceduryWbudowane, building on
 * WysylkaEmaila. ZapiszEmailDoBazy stores a message being sent: when IdEmaila is set, the existing
 * record is modified with the "Sent" folder code. Otherwise a new record is added, with the Id and
 * Id_Uzytkownika of the first row of glob.dtDrugieKonto when glob.bKontoZmienione is set, and its
 * To, CC and Bcc addresses go to DodajAdresyEmail and DodajIntersekcje. ZapiszEmailDoNadawczej
 * takes the next MailKreator from glob.qKolejkaWysylajaca, adds it with the "Outbox" code and
 * handles the addresses the same way. Both return the id through the ref ID_emaila and turn
 * failures into an ExitException written to this.log.
 */
using PELSANIA.RALSAVEL.DMS.Library.Kontrolki;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using Rebex;
using Rebex.Mail;
using Rebex.Net;
using System;
using System.Text;
using MsgType = PELSANIA.RALSAVEL.DMS.Library.Kontrolki.KontrolkaTW.MsgType;
using static PELSANIA.RALSAVEL.DMS.Library.Klasy.Log;
using System.Data;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy
{
    public class WysylkaZOkna : WysylkaEmaila
    {
        public WysylkaZOkna(Global glob, string IdGrupy, string IdSesji) : base(glob, IdGrupy, IdSesji)
        {
        }

        /// <summary>
        /// ID_emaila is set on every successful path. The ref on GotowyEmail and EmailDoWyslania is
        /// never used to reassign them.
        /// </summary>
        public void ZapiszEmailDoBazy(ref MailKreator GotowyEmail, ref MailMessage EmailDoWyslania, ref int? ID_emaila)
        {
            try
            {
                if (GotowyEmail.IdEmaila != null)
                {
                    // On the update path only To is cut to 900 characters and passed, and no
                    // address rows are added. Date is formatted and parsed again, so a value that
                    // does not parse in the current culture ends in the catch. The raw message is
                    // stored as the UTF-8 text of ToByteArray.
                    ProceduryWbudowane.ModyfikujEmaila(glob, Library.Klasy.Utils.ObetnijAdresyEmailDo900Znakow(EmailDoWyslania.To.ToString()), EmailDoWyslania.From.ToString(), EmailDoWyslania.BodyHtml, DateTime.Parse(EmailDoWyslania.Date.ToString()), EmailDoWyslania.Attachments.Count, GotowyEmail.Potwierdzenie(), GotowyEmail.PobierzPriorytet(EmailDoWyslania), EmailDoWyslania.Subject, Encoding.UTF8.GetString(EmailDoWyslania.ToByteArray(), 0, EmailDoWyslania.ToByteArray().Length), glob.dictIdKod["Sent"], GotowyEmail.IdEmaila.Value);
                    ID_emaila = GotowyEmail.IdEmaila;
                }
                else
                {
                    // On the second-account path, two extra arguments come from the first row of
                    // glob.dtDrugieKonto, so that table must have at least one row.
                    if (!glob.bKontoZmienione)
                    {
                        // The final 2 sits where ZapiszEmailDoNadawczej passes
                        // glob.dictIdKod["Outbox"]. Of the three booleans before the raw message,
                        // only the last differs between the two calls: true here, false there.
                        ID_emaila = ProceduryWbudowane.DodajEmaila(glob, Library.Klasy.Utils.ObetnijAdresyEmailDo900Znakow(EmailDoWyslania.To.ToString()), Library.Klasy.Utils.ObetnijAdresyEmailDo900Znakow(EmailDoWyslania.CC.ToString()), EmailDoWyslania.From.ToString(), Library.Klasy.Utils.ObetnijAdresyEmailDo900Znakow(EmailDoWyslania.Bcc.ToString()), EmailDoWyslania.BodyHtml, DateTime.Parse(EmailDoWyslania.Date.ToString()), EmailDoWyslania.Attachments.Count, null, GotowyEmail.Potwierdzenie(), GotowyEmail.PobierzPriorytet(EmailDoWyslania), EmailDoWyslania.Subject, EmailDoWyslania.InReplyTo.ToString(), EmailDoWyslania.MessageId.Id.ToString(), null, null, true, false, true, Encoding.UTF8.GetString(EmailDoWyslania.ToByteArray(), 0, EmailDoWyslania.ToByteArray().Length), 2);
                    }
                    else
                    {
                        int? Id_dokumentu;
                        Id_dokumentu = null;

                        // A DBNull Id_Uzytkownika leaves Id_dokumentu null. Any other value must
                        // be a boxed int, or the cast throws.
                        if (glob.dtDrugieKonto.Rows[0]["Id_Uzytkownika"] != DBNull.Value)
                        {
                            Id_dokumentu = (int)glob.dtDrugieKonto.Rows[0]["Id_Uzytkownika"];
                        }


                        ID_emaila = ProceduryWbudowane.DodajEmaila(glob, Library.Klasy.Utils.ObetnijAdresyEmailDo900Znakow(EmailDoWyslania.To.ToString()), Library.Klasy.Utils.ObetnijAdresyEmailDo900Znakow(EmailDoWyslania.CC.ToString()), EmailDoWyslania.From.ToString(), Library.Klasy.Utils.ObetnijAdresyEmailDo900Znakow(EmailDoWyslania.Bcc.ToString()), EmailDoWyslania.BodyHtml, DateTime.Parse(EmailDoWyslania.Date.ToString()), EmailDoWyslania.Attachments.Count, null, GotowyEmail.Potwierdzenie(), GotowyEmail.PobierzPriorytet(EmailDoWyslania), EmailDoWyslania.Subject, EmailDoWyslania.InReplyTo.ToString(), EmailDoWyslania.MessageId.Id.ToString(), null, null, true, false, true, Encoding.UTF8.GetString(EmailDoWyslania.ToByteArray(), 0, EmailDoWyslania.ToByteArray().Length), 2, (int)glob.dtDrugieKonto.Rows[0]["Id"], Id_dokumentu);
                    }

                    if (!String.IsNullOrEmpty(EmailDoWyslania.To.ToString()))
                    {
                        ProceduryWbudowane.DodajAdresyEmail(glob, EmailDoWyslania.To.ToString().Replace(',', ';')
                        .Replace("\"", ""));
                        // ID_emaila.Value throws if DodajEmaila returned null, and that ends in
                        // the ExitException below.
                        ProceduryWbudowane.DodajIntersekcje(glob, ID_emaila.Value, EmailDoWyslania.To.ToString().Replace(',', ';').Replace("\"", ""), "Do");
                    }
                    if (!String.IsNullOrEmpty((EmailDoWyslania.CC).ToString()))
                    {
                        ProceduryWbudowane.DodajAdresyEmail(glob, EmailDoWyslania.CC.ToString().Replace(',', ';')
                        .Replace("\"", ""));
                        ProceduryWbudowane.DodajIntersekcje(glob, ID_emaila.Value, EmailDoWyslania.CC.ToString().Replace(',', ';').Replace("\"", ""), "Dw");
                    }
                    if (!String.IsNullOrEmpty(EmailDoWyslania.Bcc.ToString()))
                    {
                        ProceduryWbudowane.DodajAdresyEmail(glob, EmailDoWyslania.Bcc.ToString().Replace(',', ';')
                        .Replace("\"", ""));
                        ProceduryWbudowane.DodajIntersekcje(glob, ID_emaila.Value, EmailDoWyslania.Bcc.ToString().Replace(',', ';').Replace("\"", ""), "Udw");
                    }
                }
            }
            catch (Exception e) { throw new ExitException(this.log, "Wysyłanie wiadomości", "Błąd zapisu do bazy. " + e.Message, Status.Error, Level.Details); }
        }

        /// <summary>
        /// Dequeues first, so a message that fails later, for instance one with no recipients, is
        /// already gone from glob.qKolejkaWysylajaca when the ExitException is thrown, and this
        /// failure is reported as CriticalError.
        /// </summary>
        public void ZapiszEmailDoNadawczej(ref int? ID_emaila)
        {
            try
            {
                MailKreator GotowyEmail = glob.qKolejkaWysylajaca.Dequeue();
                // The new MailMessage is replaced at once by the one returned by GetMailMessage.
                MailMessage EmailDoWyslania = new MailMessage();
                EmailDoWyslania = GotowyEmail.GetMailMessage();
                // At least one of To, CC or Bcc must be non-empty; if all three are empty, nothing
                // is written to the database.
                if (String.IsNullOrEmpty(EmailDoWyslania.To.ToString()) && String.IsNullOrEmpty(EmailDoWyslania.CC.ToString()) && String.IsNullOrEmpty(EmailDoWyslania.Bcc.ToString()))
                {
                    throw new Exception("Brak adresata.");
                }
                // Unlike ZapiszEmailDoBazy, this always inserts and never updates, and it ignores
                // glob.bKontoZmienione.
                ID_emaila = ProceduryWbudowane.DodajEmaila(glob, Library.Klasy.Utils.ObetnijAdresyEmailDo900Znakow(EmailDoWyslania.To.ToString()), Library.Klasy.Utils.ObetnijAdresyEmailDo900Znakow(EmailDoWyslania.CC.ToString()), EmailDoWyslania.From.ToString(), Library.Klasy.Utils.ObetnijAdresyEmailDo900Znakow(EmailDoWyslania.Bcc.ToString()), EmailDoWyslania.BodyHtml, DateTime.Parse(EmailDoWyslania.Date.ToString()), EmailDoWyslania.Attachments.Count, null, GotowyEmail.Potwierdzenie(), GotowyEmail.PobierzPriorytet(EmailDoWyslania), EmailDoWyslania.Subject, EmailDoWyslania.InReplyTo.ToString(), EmailDoWyslania.MessageId.Id.ToString(), null, null, true, false, false, Encoding.UTF8.GetString(EmailDoWyslania.ToByteArray(), 0, EmailDoWyslania.ToByteArray().Length), glob.dictIdKod["Outbox"]);

                if (!String.IsNullOrEmpty(EmailDoWyslania.To.ToString()))
                {
                    // As in ZapiszEmailDoBazy, the addresses are passed with ';' as the separator
                    // and with the quotes removed, and the To link is marked "Do".
                    ProceduryWbudowane.DodajAdresyEmail(glob, EmailDoWyslania.To.ToString().Replace(',', ';').Replace("\"", ""));
                    ProceduryWbudowane.DodajIntersekcje(glob, ID_emaila.Value, EmailDoWyslania.To.ToString().Replace(',', ';').Replace("\"", ""), "Do");
                }
                if (!String.IsNullOrEmpty((EmailDoWyslania.CC).ToString()))
                {
                    ProceduryWbudowane.DodajAdresyEmail(glob, EmailDoWyslania.CC.ToString().Replace(',', ';').Replace("\"", ""));
                    ProceduryWbudowane.DodajIntersekcje(glob, ID_emaila.Value, EmailDoWyslania.CC.ToString().Replace(',', ';').Replace("\"", ""), "Dw");
                }
                if (!String.IsNullOrEmpty(EmailDoWyslania.Bcc.ToString()))
                {
                    ProceduryWbudowane.DodajAdresyEmail(glob, EmailDoWyslania.Bcc.ToString().Replace(',', ';').Replace("\"", ""));
                    ProceduryWbudowane.DodajIntersekcje(glob, ID_emaila.Value, EmailDoWyslania.Bcc.ToString().Replace(',', ';').Replace("\"", ""), "Udw");
                }
            }
            catch (Exception e) { throw new ExitException(this.log, "Zapis do nadawczej", "Błąd zapisu do skrzynki nadawczej. " + e.Message, Status.CriticalError, Level.Details); }
        }
    }
}
