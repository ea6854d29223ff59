using System;
using System.Data;
using System.IO;
using Rebex.Mail;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy
{
    /// <summary>
    /// Budowanie wiadomości e-mail (Rebex MailMessage) krok po kroku: temat, adresy, treść,
    /// załączniki z plików i z bazy, widok zdarzenia ICS, priorytet.
    /// </summary>
    [Serializable]
    public class MailKreator
    {
        public enum enumPriorytet { Niski, Normalny, Wysoki }

        private Global glob = null;
        private string IdSesji = null;
        private MailMessage Email = new MailMessage();

        // Id wiadomości zapisanej w bazie (wersja robocza); null dla nowej.
        public int? IdEmaila = null;

        public MailKreator(Global glob, string IdSesji)
        {
            this.glob = glob;
            this.IdSesji = IdSesji;
        }

        public void UstawTemat(string temat)
        {
            Email.Subject = temat;
        }

        public void UstawTo(string adres)
        {
            if (!string.IsNullOrEmpty(adres.Trim()))
                Email.To.Add(adres.Trim());
        }

        // Nadawca konta; przy potwierdzeniu odbioru prośba o potwierdzenie trafia na ten adres.
        public void UstawFrom(string adres)
        {
            Email.From.Clear();
            Email.From.Add(adres);
            Email.NotificationTo.Clear();
            if (Potwierdzenie() == true)
                Email.NotificationTo.Add(adres);
        }

        public void UstawBody(string tresc, bool html)
        {
            if (html)
                Email.BodyHtml = tresc;
            else
                Email.BodyText = tresc;
        }

        /// <summary>
        /// Dołącza plik z dysku: jako załącznik albo (osadzony) jako część treści z ContentId
        /// równym nazwie pliku.
        /// </summary>
        public void UtworzZalacznikStream(string sciezkaPliku, bool zalacznik, bool osadzony)
        {
            string nazwa = Path.GetFileName(Utils.ZwrocNazwePliku(sciezkaPliku));
            using (FileStream fs = File.OpenRead(sciezkaPliku))
                DodajZalacznik(new Attachment(fs, nazwa), zalacznik && !osadzony);
        }

        /// <summary>
        /// Dołącza dokument binarny z bazy (zd_dokument_podstawowy) o podanym id.
        /// </summary>
        public void UtworzZalacznikZBinary(int idDokumentu)
        {
            DataTable dt = ProceduryWbudowane.PobierzZalacznikBin(glob, idDokumentu);
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0]["dokument"] == DBNull.Value)
                throw new Exception("Brak dokumentu o id " + idDokumentu + ".");
            string nazwa = ProceduryWbudowane.PobierzNazweZalacznikaBin(glob, idDokumentu);
            if (string.IsNullOrEmpty(nazwa))
                nazwa = "Dokument" + idDokumentu;
            using (MemoryStream ms = new MemoryStream((byte[])dt.Rows[0]["dokument"]))
                DodajZalacznik(new Attachment(ms, nazwa), true);
        }

        private void DodajZalacznik(Attachment zal, bool zalacznik)
        {
            if (!zalacznik)
            {
                zal.ContentDisposition = new Rebex.Mime.Headers.ContentDisposition("inline", zal.FileName);
                zal.ContentId = new Rebex.Mime.Headers.ContentId(zal.FileName);
            }
            Email.Attachments.Add(zal);
        }

        /// <summary>
        /// Dodaje zdarzenie jako widok text/calendar, który klient poczty pokazuje jako
        /// zaproszenie; metoda (REQUEST/CANCEL) jest brana z treści ICS.
        /// </summary>
        public void UstawWidokZdarzenia(string ics)
        {
            string metoda = "REQUEST";
            foreach (string linia in ics.Split('\n'))
                if (linia.StartsWith("METHOD:"))
                    metoda = linia.Substring(7).Trim();
            Email.AlternateViews.Add(new AlternateView(ics, "text/calendar; method=" + metoda));
        }

        public void UstawEmailPriority(enumPriorytet priorytet)
        {
            if (priorytet == enumPriorytet.Niski)
                Email.Priority = MailPriority.Low;
            else if (priorytet == enumPriorytet.Wysoki)
                Email.Priority = MailPriority.High;
            else
                Email.Priority = MailPriority.Normal;
        }

        public MailMessage GetMailMessage()
        {
            return Email;
        }

        // Potwierdzenie odbioru wg ustawień konta.
        public bool? Potwierdzenie()
        {
            return glob.PotwierdzenieOdbioru;
        }

        // Nazwa priorytetu wiadomości zapisywana w bazie.
        public string PobierzPriorytet(MailMessage email)
        {
            if (email.Priority == MailPriority.Low)
                return enumPriorytet.Niski.ToString();
            if (email.Priority == MailPriority.High)
                return enumPriorytet.Wysoki.ToString();
            return enumPriorytet.Normalny.ToString();
        }
    }
}
