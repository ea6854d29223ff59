/*
 * Builds and sends an email in the background from message parameters that are read from the
 * database for the session, without opening an edit window. WyslijEMailBezWolaniaOkna drives a
 * fixed order of steps. It reads the parameters into fields, merges the body with the default
 * signature, optionally creates an ICS event, and builds the Rebex MailMessage through the shared
 * MailKreator. It then connects, sends, saves the message to the database and to the server's sent
 * folder, and closes the connections. If connecting fails, the message is stored in the outbox
 * instead. The outcome is reported by throwing ExitException, including on success, and error
 * exits are rethrown as one final Info-level log entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Rebex.Mail;
using Global = PELSANIA.RALSAVEL.DMS.Library.Klasy.Global;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy
{
    // Wysyłka wiadomości e-mail.
    public class WysylkaWTle : WysylkaEmaila
    {
        // Słownik załączników: nazwa pliku -> ścieżka pliku.
        private IDictionary<string, string> dictZalacznik = new Dictionary<string, string>();
        /// <summary>
        /// Binary attachment ids, one for each parameter row whose "zalacznikId" is positive;
        /// UtworzEMail later loads each one through UtworzZalacznikZBinary.
        /// </summary>
        private List<int> listaIdZalacznikow = new List<int>();

        // Tworzenie nowej wiadomości i potomne zmienne.
        private MailKreator NowyEmail = null;
        /// <summary>
        /// UtworzEMail sets the body, attachments and ICS view only while this is null.
        /// </summary>
        private int? iEmailId = null;
        /// <summary>
        /// Set by UtworzZdarzenieICS only when a "rodzajICS" parameter is present; the catch in
        /// WyslijEMailBezWolaniaOkna uses it to delete the saved ICS file.
        /// </summary>
        private Klasy.ObslugaICS.ICSZdarzenie ZdarzenieICS = null;

        //unikalne
        private string EmailDo = "";
        /// <summary>
        /// The string fields are filled row by row with case-insensitive code matching, so if
        /// several rows carry the same code, the last one wins.
        /// </summary>
        private string Temat = "";
        private string Tresc = "";
        private string Zalacznik = "";
        private int IdZalacznika = 0;
        private string Priorytet = "";
        private string Robocze = "";
        private string RodzajICS = "";
        private bool WyslijWtle = false; // tryb wysyłki w tle, wpływa na sposób dodania podpisu


        /// <summary>
        /// One MailKreator per instance is shared by every later step, so one instance builds one
        /// message.
        /// </summary>
        public WysylkaWTle(Global glob, string IdGrupy, string IdSesji) : base(glob, IdGrupy, IdSesji)
        {
            NowyEmail = new MailKreator(this.glob, IdSesji);
        }

        //pobierz wartosc parametru
        private void pobierzWartoscParametru(DataRow wierszKodWartosc, string kodParametru, ref string toWartosc)
        {
            // If the row's code differs, the target is left untouched; this lets every row be
            // offered to every parameter.
            if (wierszKodWartosc["kod"].ToString().ToLower() == kodParametru.ToLower())
                toWartosc = wierszKodWartosc["wartosc"].ToString();
        }

        private void pobierzWartoscParametru(DataRow wierszKodWartosc, string kodParametru, ref int toWartosc)
        {
            // Convert.ToInt32 throws on a non-numeric value, which PobierzParametry turns into a
            // critical error.
            if (wierszKodWartosc["kod"].ToString().ToLower() == kodParametru.ToLower())
                toWartosc = Convert.ToInt32(wierszKodWartosc["wartosc"]);
        }

        private void dodajZalacznikDoListy(string nazwaPlikuZeSciezka)
        {
            // Null or empty paths are ignored, so callers can pass the field without checking it.
            if (!string.IsNullOrEmpty(nazwaPlikuZeSciezka))
            {
                try
                {
                    string fileName = Utils.ZwrocNazwePliku(nazwaPlikuZeSciezka);
                    // The key is the bare file name, so two paths with the same file name make
                    // Dictionary.Add throw, and the error is rethrown with the attachment message.
                    dictZalacznik.Add(fileName, nazwaPlikuZeSciezka);

                }
                catch (Exception ex)
                {
                    throw new Exception("Wystąpił błąd w trakcie dodawania załącznika: " + ex.Message);
                }
            }
        }

        // Pobierz parametry wiadomości.
        private void PobierzParametry()
        {
            try
            {
                // Parametry wiadomości.
                DataTable dtParams = ProceduryWbudowane.PobierzParametry(glob, IdSesji);
                // With no parameters, a details entry and a terminating Info entry are logged
                // before exiting, so the operator sees the failure even though the exception is
                // raised here.
                if (dtParams == null || dtParams.Rows.Count == 0)
                {
                    log.Add("Parametry wiadomości", "Brak parametrów wiadomości.", Log.Status.TechnicalError, Log.Level.Details);
                    log.Add("Wysyłanie wiadomości", "Błąd wysyłania wiadomości.", Log.Status.TechnicalError, Log.Level.Info, null, true);
                    throw new ExitException("-23");
                }

                // Pobranie parametrów.
                for (int i = 0; i < dtParams.Rows.Count; i++)
                {
                    // Wiersz danych.
                    DataRow drParam = dtParams.Rows[i];

                    // Ustawienie parametrów wiadomości.
                    pobierzWartoscParametru(drParam, "do", ref EmailDo);
                    pobierzWartoscParametru(drParam, "temat", ref Temat);
                    pobierzWartoscParametru(drParam, "tresc", ref Tresc);

                    pobierzWartoscParametru(drParam, "priorytet", ref Priorytet);

                    pobierzWartoscParametru(drParam, "zalacznik", ref Zalacznik);
                    pobierzWartoscParametru(drParam, "zalacznikId", ref IdZalacznika);

                    pobierzWartoscParametru(drParam, "robocze", ref Robocze);
                    pobierzWartoscParametru(drParam, "rodzajICS", ref RodzajICS);

                    //Zalacznik -ścieżka while parsing if the Zalacznik is not empty add it to the list
                    if (!string.IsNullOrEmpty(Zalacznik))
                    {
                        // Cleared after use so a later row that carries another code does not add
                        // the same path again; each "zalacznik" row thus yields one attachment.
                        dodajZalacznikDoListy(Zalacznik);
                        Zalacznik = "";
                    }

                    //IdZaalcznika - id załącznika binarnego
                    if (IdZalacznika > 0)
                    {
                        // Reset for the same reason as Zalacznik, so only rows that actually carry
                        // an id add to the list.
                        listaIdZalacznikow.Add(IdZalacznika);
                        IdZalacznika = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                //przepuszcza wyjątki Exit z oryginalnym powodem
                Utils.throwIfExitException(ex);

                // Any other failure, including a bad integer value or a duplicate attachment name,
                // becomes a critical error logged at details level.
                throw new ExitException(log, "Parametry wiadomości", "Błąd pobierania parametrów wiadomości. " + ex.Message,
                    Log.Status.CriticalError, Log.Level.Details);
            }
        }

        // Pobranie aktualnego podpisu.
        private void PobierzPodpis()
        {
            // Pobranie podpisu.
            try
            {
                // A null id means there is no default signature, and Tresc stays as read from the
                // parameters.
                int? iPodpis = ProceduryWbudowane.PobierzPodpisDomyslny(glob);
                if (iPodpis != null)
                {
                    DataTable dtSignature = ProceduryWbudowane.PobierzSzczegolyPodpisu(glob, (int)iPodpis);
                    if (dtSignature != null)
                    {
                        string PodpisWtle = dtSignature.Rows[0]["Podpis"].ToString();
                        // IndexOf gives -1 when the tag is missing, and Math.Max turns that into
                        // 0. Example: for "Hi<p class=s>X", index 2 gives "Hi<p>body<br></p><p
                        // class=s>X".
                        int indexOfPcalss = dtSignature.Rows[0]["Podpis"].ToString().IndexOf("<p class=");
                        // The body is placed right before that tag, or at the start when the
                        // signature has no "<p class=".
                        PodpisWtle = PodpisWtle.Insert(Math.Max(indexOfPcalss, 0), "<p>" + Tresc + "<br></p>");
                        // In this file WyslijWtle is set to true only in
                        // WyslijEMailBezWolaniaOkna, just before this runs, so that path uses the
                        // inserted body; any other path uses Utils.DodajDomyslnyPodpis.
                        if (WyslijWtle)
                            Tresc = PodpisWtle;
                        else
                            Tresc = Utils.DodajDomyslnyPodpis(dtSignature.Rows[0]["Podpis"].ToString(), Tresc);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading or merging the signature stops the send as a critical
                // error.
                throw new ExitException(log, "Pobieranie podpisu", "Błąd pobierania podpisu. " + ex.Message,
                    Log.Status.CriticalError, Log.Level.Details);
            }

        }

        // Utworzenie nowego maila.
        // Użycie z ICS.
        private void UtworzEMail(Klasy.ObslugaICS.ICSZdarzenie ZdarzenieICS, out MailMessage Email)
        {
            // Needs PobierzParametry and PobierzPodpis to have run first, because it reads
            // EmailDo, Temat, Tresc, Priorytet and the attachment collections they fill.
            try
            {
                // Sprawdzenie czy podano wymagane wartości.
                if (string.IsNullOrEmpty(EmailDo.ToString()))
                    throw new Exception("Należy podać co najmniej jeden adres odbiorcy wiadomości.");

                // A missing recipient or subject is thrown as a plain exception, and the catch
                // below turns it into a critical ExitException.
                if (string.IsNullOrEmpty(Temat))
                    throw new Exception("Nie podano tematu wiadomości.");

                // Utworzenie wiadomości.
                NowyEmail.UstawTemat(Temat);
                // Celem uniknięcia problemu pustych adresów, sprawdzamy czy ostatnim znakiem nie jest średnik,
                // czyli np. "xyz@wp.pl;" -> "xyz@wp.pl"
                if (EmailDo.Length > 0 && EmailDo[EmailDo.Length - 1] == ';')
                    EmailDo = EmailDo.Substring(0, EmailDo.Length - 1);

                // Ustawienie wielu adresatów zgodnie z przesłanym ciągiem.
                if (EmailDo.IndexOf(';') > 0)
                {
                    string[] Lista = EmailDo.Split(new char[] { ';' });
                    foreach (string item in Lista)
                        NowyEmail.UstawTo(item);
                }
                else
                    NowyEmail.UstawTo(EmailDo);

                NowyEmail.UstawFrom(glob.AdresEmail); // też ustawia detale dotyczące skrzynek

                // Załączniki.
                if (iEmailId == null)
                {
                    // Treść wiadomości.
                    NowyEmail.UstawBody(Tresc, true);

                    // Załączniki.
                    try
                    {
                        //dodawanie załączników stream
                        if (dictZalacznik.Count > 0)//załaczniki stream
                            foreach (var item in dictZalacznik)
                                NowyEmail.UtworzZalacznikStream(item.Value, true, false);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Wystąpił błąd podczas dodawania załącznika: " + ex.Message);
                    }

                    // Each attachment kind is wrapped with its own message first, so the final
                    // critical log entry tells file attachments apart from binary ones.
                    try
                    {
                        //jeżeli są załączniki binarne
                        if (listaIdZalacznikow.Count > 0)
                            foreach (int lista in listaIdZalacznikow)
                                NowyEmail.UtworzZalacznikZBinary(lista);//załączniki binarne
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Wystąpił błąd podczas dodawania załącznika binarnego: " + ex.Message);
                    }

                    // Zdarzenie ICS.
                    if (ZdarzenieICS != null && ZdarzenieICS.utworzonoICS() && RodzajICS.Contains("Zdarzenie"))
                    {
                        // A "Plik" kind alone adds only the saved file as an attachment; the event
                        // view is added only for kinds containing "Zdarzenie".
                        NowyEmail.UstawWidokZdarzenia(ZdarzenieICS.getICS());
                    }
                }

                // Parametry wiadomości.
                if (Priorytet.ToLower() == "niski")
                    NowyEmail.UstawEmailPriority(MailKreator.enumPriorytet.Niski);
                else if (Priorytet.ToLower() == "wysoki")
                    NowyEmail.UstawEmailPriority(MailKreator.enumPriorytet.Wysoki);
                else
                    NowyEmail.UstawEmailPriority(MailKreator.enumPriorytet.Normalny);

                // Utworzenie wiadomości.
                Email = NowyEmail.GetMailMessage();
            }
            catch (Exception ex)
            {
                // Every failure while building the message, including the attachment errors above,
                // ends here as a critical error.
                throw new ExitException(log, "Tworzenie wiadomości", "Błąd tworzenia wiadomości. " + ex.Message,
                    Log.Status.CriticalError, Log.Level.Details);
            }
        }

        //zapisanie do tabeli dbo.tbl_ml_emaile
        public void ZapiszDoBazy(MailMessage Email, out int? ID_emaila)
        {
            try
            {
                // Expects the MailKreator to have no email id yet; otherwise it throws before
                // anything is written.
                if (NowyEmail.IdEmaila != null)
                {
                    throw new Exception("Blad zalozen: Zapisz do bazy() - NowyEmail.IdEmaila.HasValue == true");
                }

                // Stores the sent message in the "Sent" folder, with the full raw message kept as
                // UTF-8 text. ZapiszDoNadawczej makes the same call but targets "Outbox" and
                // passes false as the third boolean.
                ID_emaila = ProceduryWbudowane.DodajEmaila(
                    glob,
                    Email.To.ToString(), //To
                    Email.CC.ToString(), // CC
                    Email.From.ToString(), // From
                    Email.Bcc.ToString(), // UDW
                    Email.BodyHtml, //TRESC
                    DateTime.Parse(Email.Date.ToString()), // DATA
                    Email.Attachments.Count, // ATTACHMENTS
                    null,
                    NowyEmail.Potwierdzenie(),
                    NowyEmail.PobierzPriorytet(Email),
                    Email.Subject,
                    Email.InReplyTo.ToString(),
                    Email.MessageId.Id.ToString(),
                    null,
                    null,
                    true,
                    false,
                    true,
                    Encoding.UTF8.GetString(Email.ToByteArray(), 0, Email.ToByteArray().Length),
                    glob.dictIdKod["Sent"]);

                // Object links are written only when the insert returned an id.
                if (ID_emaila != null)
                {
                    UzupelnijObiekt(ID_emaila);
                    UzupelnijObiektOAdresatowZKsiazkiSyvafen(ID_emaila);
                }
            }
            catch (Exception ex)
            {
                // The id is reset and the connections are closed with true, because the message
                // has already gone to the server when this runs. The status is Error rather than
                // CriticalError.
                ID_emaila = null;
                ZakonczPolaczenia(true);
                throw new ExitException(log, "Wysyłanie wiadomości", "Błąd zapisu do bazy. " + ex.Message,
                    Log.Status.Error, Log.Level.Details);
            }
        }

        // Zapisanie maila do skrzynki nadawczej.
        public void ZapiszDoNadawczej(MailMessage Email, out int? ID_emaila)
        {
            // Unlike ZapiszDoBazy, this does not check NowyEmail.IdEmaila before inserting.
            try
            {
                //dodawanie emaila do bazy
                ID_emaila = ProceduryWbudowane.DodajEmaila(glob,
                    Email.To.ToString(),
                    Email.CC.ToString(),
                    Email.From.ToString(),
                    Email.Bcc.ToString(),
                    Email.BodyHtml,
                    DateTime.Parse(Email.Date.ToString()),
                    Email.Attachments.Count,
                    null,
                    NowyEmail.Potwierdzenie(),
                    NowyEmail.PobierzPriorytet(Email),
                    Email.Subject,
                    Email.InReplyTo.ToString(),
                    Email.MessageId.Id.ToString(),
                    null,
                    null,
                    true,
                    false,
                    false,
                    Encoding.UTF8.GetString(Email.ToByteArray(), 0, Email.ToByteArray().Length),
                    glob.dictIdKod["Outbox"]);

                if (ID_emaila != null)
                {
                    // Uzupełnienie obiektu emaila.
                    UzupelnijObiekt(ID_emaila);
                    UzupelnijObiektOAdresatowZKsiazkiSyvafen(ID_emaila);
                }

                // Czyszczenie.
                glob.DictObiektKontekst.Clear();
                // Both shared dictionaries are cleared only after a successful outbox save;
                // ZapiszDoBazy leaves them filled.
                glob.DictObiektAdres.Clear();
            }
            catch (Exception ex)
            {
                throw new ExitException(log, "Zapis do nadawczej", "Błąd zapisu do skrzynki nadawczej. " + ex.Message,
                    Log.Status.CriticalError, Log.Level.Details);
            }
        }

        private void UzupelnijObiekt(int? id_maila)
        {
            // Both mailbox numbers make the same call, and any other number links nothing.
            if (glob.Nr_skrzynki == 1)
                ProceduryWbudowane.UzupelnijObiektyEmaila(glob, IdSesji, id_maila);
            else if (glob.Nr_skrzynki == 2)
                ProceduryWbudowane.UzupelnijObiektyEmaila(glob, IdSesji, id_maila);
        }

        // Uzupełnienie obiektów emaila o adresatów wybranych z książki adresowej.
        private void UzupelnijObiektOAdresatowZKsiazkiSyvafen(int? id_maila)
        {
            // Only mailbox 2 uses the address-book selections. Each key in DictObiektAdres must
            // also exist in DictObiektKontekst, or the dictionary indexer throws.
            if (glob.Nr_skrzynki == 2)
            {
                // Key - int, value - string
                foreach (var item in glob.DictObiektAdres)
                    ProceduryWbudowane.UzupelnijObiektyEmailaOWyborZKsiazki(glob,
                        glob.DictObiektKontekst[item.Key], item.Key, id_maila, item.Value);
            }
        }

        /// <summary>
        /// Accepts only "Zdarzenie", "Plik" and "ZdarzeniePlik". All three create the event, and
        /// the two containing "Plik" also save it to a file; any other kind is a critical error.
        /// </summary>
        private void UtworzZdarzenieICS(string rodzaj, out Klasy.ObslugaICS.ICSZdarzenie zdarzenie)
        {
            try
            {
                // Nowa wiadomość email, której zawartość powinna być odebrana w Outlook'u jako zdarzenie.
                zdarzenie = new Klasy.ObslugaICS.ICSZdarzenie(glob, IdSesji);

                // Utworzenie zdarzenia w zależności od rodzaju.
                if (rodzaj == "Zdarzenie" || rodzaj == "Plik" || rodzaj == "ZdarzeniePlik")
                    zdarzenie.utworz();
                else
                    throw new Exception("Nieznany rodzaj ICS: '" + RodzajICS + "'.");

                // Zapisanie do pliku, jeżeli taka opcja została przesłana.
                if (rodzaj.Contains("Plik")) zdarzenie.zapiszPlik();
            }
            catch (Exception ex)
            {
                throw new ExitException(log, "Tworzenie zdarzenia.", "Błąd tworzenia zdarzenia. " + ex.Message,
                    Log.Status.CriticalError, Log.Level.Details);
            }
        }

        // Wysłanie wiadomości bez wołania okna edycji.
        public void WyslijEMailBezWolaniaOkna()
        {
            // Declared outside the try so the catch can attach the email id, if one was saved, to
            // the final log entry.
            System.Nullable<int> ID_emaila = null;
            try
            {

                MailMessage Email = null;
                // Must be set before PobierzPodpis, which chooses how to merge the signature from
                // this flag.
                WyslijWtle = true;

                // Parameters come first because the signature step reads Tresc and every later
                // step reads the other fields.
                PobierzParametry();
                PobierzPodpis();

                //stworzenie zdarzenia ICS
                if (!string.IsNullOrEmpty(RodzajICS))
                {
                    // Utworzenie zdarzenia.
                    UtworzZdarzenieICS(RodzajICS, out ZdarzenieICS);

                    // Jeżeli udało się utworzyć i zapisano plik, to należy dodać go do załączników.
                    try
                    {
                        // The saved ICS file joins dictZalacznik before UtworzEMail reads it, so
                        // it is sent as a normal attachment.
                        if (ZdarzenieICS != null && ZdarzenieICS.zapisanoPlik())
                            dodajZalacznikDoListy(ZdarzenieICS.getPlik());
                    }
                    catch (Exception ex)
                    {
                        throw new ExitException(log, "Tworzenie zdarzenia.", "Błąd tworzenia zdarzenia. " + ex.Message,
                            Log.Status.CriticalError, Log.Level.Details);
                    }

                    // Logs informing about successful event creation.
                    log.Add("Tworzenie zdarzenia.", "Utworzono zdarzenie OK.", Log.Status.Processing, Log.Level.Details);
                }

                // Utworzenie wiadomości.
                UtworzEMail(ZdarzenieICS, out Email);

                //Nawiązanie połączenia z serwerem.
                try
                {
                    UtworzPolaczenia();
                }
                catch (Exception)//problem z połączeniem do skrzynki
                {
                    // If connecting fails, the built message is kept in the outbox, and the exit
                    // carries WaitsForRepeat, the email id and terminated false.
                    ZapiszDoNadawczej(Email, out ID_emaila);
                    throw new ExitException(log, "Zapis do nadawczej", "Zapisano do skrzynki nadawczej z powodu błędu połączenia.",
                    Log.Status.WaitsForRepeat, Log.Level.Details, ID_emaila, false);
                    
                }

                // The order after this point is to send, record the message under "Sent", copy it
                // to the server's sent folder, and close the connections without an error flag.
                WyslijNaSerwer(ref Email);
                ZapiszDoBazy(Email, out ID_emaila);
                ZapiszWyslaneNaSerwerze(Email);
                // The next statement reports success by throwing an Executed, Info-level
                // ExitException, which the catch below also receives.
                ZakonczPolaczenia(false);


            // Wyjście z komunikatem o wysłaniu wiadomości.
            throw new ExitException(log, "Wysyłanie wiadomości", "Wiadomość została wysłana.",
                Log.Status.Executed, Log.Level.Info, ID_emaila, true);
            }
            catch (Exception ex)
            {
                // Ewentualne usunięcie pliku ICS
                if (ZdarzenieICS != null && ZdarzenieICS.zapisanoPlik()) ZdarzenieICS.usunPlik();

                // Przechwycenie wyjścia.
                if (Utils.isExitException(ex))
                {
                    // Every path reaches this catch, including the success exit, so any saved ICS
                    // file is deleted on all outcomes.
                    ExitException exitEx = (ExitException)ex;
                    // For an exit that reports an error, the status is recovered from its code
                    // through Log.GetStatus. For example, -3 maps back to WaitsForRepeat. That
                    // status is then logged once more at Info level for the operator.
                    if (exitEx.errorOccurred(true))
                    {
                        // I teraz informacja dla operatora.
                        Log.Status status = Log.GetStatus(exitEx.getStatusCode());
                        // The email id goes with this entry, so an outbox copy saved after a
                        // connection failure stays traceable. Exits that are not errors are passed
                        // on below, and any other exception becomes an unexpected-error exit.
                        throw new ExitException(log, "Wysyłanie wiadomości", "Błąd wysyłania wiadomości.",
                            status, Log.Level.Info, ID_emaila, true);
                    }
                }

                // Jeżeli to inny wyjątek
                Utils.throwIfExitException(ex);

                // Nieoczekiwany błąd.
                throw new ExitException(log, "Zakończenie", "Nieoczekiwany błąd: " + ex.Message,
                    Log.Status.Error, Log.Level.Details, true); 
            }

        }



    }
}
