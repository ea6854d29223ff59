/*
 * Edits one dbJOBMAILCONFIG row in a two-column form. The constructor builds the label and field
 * rows, fills them from the row (decrypting the stored password) and adds three buttons. Test and
 * Zapisz both run Przepisz first, which copies every field back into the row, so Test sends with
 * the values on screen even before they are saved. Zapisz then saves the row and commits its
 * Session. Any exception from a button action is shown in Ostrzezenie instead of leaving the click
 * handler.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using zarzadzanieUslugamiBase.WAPRO_UPDATE;

namespace zarzadzanieUslugamiBase
{
    /// <summary>
    /// The operator's report-mail settings (dbJOBMAILCONFIG): SMTP server, sign-in, sender, recipients, subject,
    /// text and when the report goes (sendoption: 1 after every run, otherwise only when a step failed).
    /// Zapisz stores them (the password encrypted as wyslijEmail reads it), Test sends the control message.
    /// </summary>
    public class Konfiguracja : XtraForm
    {
        /// <summary>
        /// The row being edited, kept for the form's lifetime: Przepisz writes into it, and Zapisz
        /// commits the transaction of its Session.
        /// </summary>
        private readonly dbJOBMAILCONFIG konfiguracja;
        /// <summary>
        /// Each Wiersz call adds a label and then a field, so with two columns every call fills
        /// exactly one row; AutoScroll keeps the lower rows reachable in the fixed 460-pixel
        /// window.
        /// </summary>
        private readonly TableLayoutPanel tabela = new TableLayoutPanel() { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        private readonly TextEdit serwer = new TextEdit(), port = new TextEdit(), uzytkownik = new TextEdit(), haslo = new TextEdit(),
            adres = new TextEdit(), odbiorcy = new TextEdit(), temat = new TextEdit();
        private readonly MemoEdit tresc = new MemoEdit() { Height = 80 };
        private readonly ComboBoxEdit ssl = new ComboBoxEdit(), autoryzacja = new ComboBoxEdit(), wysylka = new ComboBoxEdit();
        private readonly CheckEdit etapy = new CheckEdit() { Text = "Dołącz etapy zadania" }, aktywna = new CheckEdit() { Text = "Wysyłaj raport" };

        public Konfiguracja(dbJOBMAILCONFIG _konfiguracja)
        {
            konfiguracja = _konfiguracja;
            Text = "Konfiguracja powiadomień e-mail";
            Width = 520; Height = 460;
            StartPosition = FormStartPosition.CenterScreen;
            // The combo items are the enum member names, so the text set from smtpmode.ToString()
            // matches an item and Enum.Parse in Przepisz can read it back.
            ssl.Properties.Items.AddRange(Enum.GetNames(typeof(Rebex.Net.SslMode)));
            autoryzacja.Properties.Items.AddRange(Enum.GetNames(typeof(Rebex.Net.SmtpAuthentication)));
            // The item order matters: index 0 means "when a step fails" and index 1 "after every
            // run", and sendoption is mapped to and from SelectedIndex 1 in both directions.
            wysylka.Properties.Items.AddRange(new[] { "Gdy etap zakończy się błędem", "Po każdym wykonaniu" });
            haslo.Properties.PasswordChar = '*';
            Wiersz("Serwer SMTP", serwer); Wiersz("Port", port); Wiersz("Szyfrowanie", ssl); Wiersz("Autoryzacja", autoryzacja);
            Wiersz("Użytkownik", uzytkownik); Wiersz("Hasło", haslo); Wiersz("Nadawca", adres); Wiersz("Odbiorcy", odbiorcy);
            Wiersz("Temat", temat); Wiersz("Treść", tresc); Wiersz("Wysyłka raportu", wysylka); Wiersz("", etapy); Wiersz("", aktywna);
            serwer.Text = konfiguracja.servername; port.Text = konfiguracja.port.ToString(); ssl.Text = konfiguracja.smtpmode.ToString();
            autoryzacja.Text = konfiguracja.authenticationsmtp.ToString(); uzytkownik.Text = konfiguracja.username;
            // An empty stored password stays empty and is not decrypted; otherwise the same key
            // string as in Przepisz is used, so a saved password reads back as typed.
            haslo.Text = string.IsNullOrEmpty(konfiguracja.pass) ? "" : Cryptography.Decrypt(konfiguracja.pass, "testpass");
            adres.Text = konfiguracja.adres; odbiorcy.Text = konfiguracja.sendto; temat.Text = konfiguracja.mailsubject; tresc.Text = konfiguracja.email;
            // Any sendoption other than 1 (for example 0 or 2) selects index 0, "when a step
            // fails".
            etapy.Checked = konfiguracja.sendjobsteps; aktywna.Checked = konfiguracja.enabled; wysylka.SelectedIndex = konfiguracja.sendoption == 1 ? 1 : 0;

            PanelControl panel = new PanelControl() { Dock = DockStyle.Bottom, Height = 36 };
            Przycisk(panel, "Zamknij", Close);
            Przycisk(panel, "Test", () => { Przepisz(); konfiguracja.wyslijEmail(true); });
            // Close runs only after both Save and CommitTransaction succeed; if either throws,
            // Ostrzezenie shows the message and the form stays open with its values.
            Przycisk(panel, "Zapisz", () => { Przepisz(); konfiguracja.Save(); konfiguracja.Session.CommitTransaction(); Close(); });
            Controls.Add(tabela);
            Controls.Add(panel);
        }

        private void Wiersz(string _etykieta, Control _pole)
        {
            _pole.Dock = DockStyle.Fill;
            tabela.Controls.Add(new LabelControl() { Text = _etykieta, AutoSize = true });
            tabela.Controls.Add(_pole);
        }

        private void Przycisk(PanelControl _panel, string _tekst, Action _akcja)
        {
            SimpleButton b = new SimpleButton() { Text = _tekst, Dock = DockStyle.Right, Width = 100 };
            // The catch keeps a failed action (a bad port, an unknown enum text, a send error)
            // from reaching WinForms as an unhandled exception.
            b.Click += (s, e) => { try { _akcja(); } catch (Exception ex) { new Ostrzezenie(ex.Message).ShowDialog(); } };
            _panel.Controls.Add(b);
        }

        private void Przepisz()
        {
            konfiguracja.servername = serwer.Text;
            // Convert.ToInt32 throws on non-numeric text such as "25a"; servername has already
            // been copied by then, but the later fields are not.
            konfiguracja.port = Convert.ToInt32(port.Text);
            konfiguracja.smtpmode = (Rebex.Net.SslMode)Enum.Parse(typeof(Rebex.Net.SslMode), ssl.Text);
            konfiguracja.authenticationsmtp = (Rebex.Net.SmtpAuthentication)Enum.Parse(typeof(Rebex.Net.SmtpAuthentication), autoryzacja.Text);
            konfiguracja.username = uzytkownik.Text;
            // The password is encrypted again on every copy, with the same key string the
            // constructor decrypts with.
            konfiguracja.pass = Cryptography.Encrypt(haslo.Text, "testpass");
            konfiguracja.adres = adres.Text; konfiguracja.sendto = odbiorcy.Text; konfiguracja.mailsubject = temat.Text; konfiguracja.email = tresc.Text;
            // SelectedIndex 1 stores 1; index 0 or no selection (-1) stores 0.
            konfiguracja.sendjobsteps = etapy.Checked; konfiguracja.enabled = aktywna.Checked; konfiguracja.sendoption = wysylka.SelectedIndex == 1 ? 1 : 0;
        }
    }
}
