using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELSANIA.RALSAVEL.DMS.Library.Klasy;
using Rebex.Mail;

namespace PELSANIA.RALSAVEL.DMS.Library.Formularze
{
    /// <summary>
    /// Okno wysyłki wiadomości. Adresaci, temat, treść (HTML), priorytet i załączniki przychodzą z
    /// parametrów sesji (ZD_sp_Pobierz_Parametry: do, dw, udw, temat, tresc, priorytet, zalacznik,
    /// zalacznikId). Wyślij (F10) wysyła i zapisuje w Wysłanych, gdy serwer jest nieosiągalny - w
    /// Nadawczej; Do nadawczej zapisuje bez wysyłania; Książka adresowa dopisuje adresatów.
    /// ID_Maila: "-2" dopóki okno pracuje, potem id zapisanej wiadomości albo "0" po anulowaniu.
    /// </summary>
    public class EdycjaEmaila : XtraForm
    {
        private Global glob = null;
        private Log log = null;
        private string IdSesji = null;
        public string ID_Maila = "-2";

        private string priorytet = "";
        private List<string> zalaczniki = new List<string>();
        private List<int> zalacznikiId = new List<int>();

        private TextEdit teDo = new TextEdit(), teDw = new TextEdit(), teUdw = new TextEdit(), teTemat = new TextEdit();
        private MemoEdit meTresc = new MemoEdit();
        private LabelControl lcZalaczniki = new LabelControl();
        private SimpleButton sBtnWyslij = new SimpleButton(), sBtnNadawcza = new SimpleButton(), sBtnKsiazka = new SimpleButton(), sBtnAnuluj = new SimpleButton();

        public EdycjaEmaila(Global glob, Log log, string IdSesji)
        {
            this.glob = glob;
            this.log = log;
            this.IdSesji = IdSesji;
            Text = "Nowa wiadomość - RALSAVEL e-Poczta";
            Width = 760; Height = 560;
            StartPosition = FormStartPosition.CenterScreen;
            sBtnWyslij.Text = "Wyślij (F10)";
            sBtnNadawcza.Text = "Do nadawczej";
            sBtnKsiazka.Text = "Książka adresowa";
            sBtnAnuluj.Text = "Anuluj (Esc)";
            CancelButton = sBtnAnuluj;
            sBtnWyslij.Click += (s, e) => Wyslij(true);
            sBtnNadawcza.Click += (s, e) => Wyslij(false);
            sBtnKsiazka.Click += (s, e) => KsiazkaAdresowa();
            sBtnAnuluj.Click += (s, e) => Close();

            TableLayoutPanel tl = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 7 };
            tl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            tl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            Dodaj(tl, "Do", teDo); Dodaj(tl, "DW", teDw); Dodaj(tl, "UDW", teUdw); Dodaj(tl, "Temat", teTemat);
            Dodaj(tl, "Treść", meTresc); Dodaj(tl, "Załączniki", lcZalaczniki);
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.AddRange(new Control[] { sBtnAnuluj, sBtnNadawcza, sBtnWyslij, sBtnKsiazka });
            foreach (Control przycisk in przyciski.Controls) przycisk.Width = 120;
            tl.Controls.Add(przyciski, 1, 6);
            for (int i = 0; i < 7; i++) tl.RowStyles.Add(i == 4 ? new RowStyle(SizeType.Percent, 100) : new RowStyle(SizeType.Absolute, 32));
            Controls.Add(tl);

            FormClosed += (s, e) => { if (ID_Maila == "-2") ID_Maila = "0"; };
            Load += (s, e) => WczytajParametry();
        }

        private static void Dodaj(TableLayoutPanel tl, string etykieta, Control kontrolka)
        {
            int wiersz = tl.Controls.Count / 2;
            tl.Controls.Add(new LabelControl { Text = etykieta }, 0, wiersz);
            kontrolka.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tl.Controls.Add(kontrolka, 1, wiersz);
        }

        private void WczytajParametry()
        {
            DataTable dt = ProceduryWbudowane.PobierzParametry(glob, IdSesji);
            foreach (DataRow r in dt.Rows)
            {
                string wartosc = r["wartosc"].ToString();
                switch (r["kod"].ToString().ToLower())
                {
                    case "do": teDo.Text = wartosc; break;
                    case "dw": teDw.Text = wartosc; break;
                    case "udw": teUdw.Text = wartosc; break;
                    case "temat": teTemat.Text = wartosc; break;
                    case "tresc": meTresc.Text = wartosc; break;
                    case "priorytet": priorytet = wartosc.ToLower(); break;
                    case "zalacznik": if (wartosc != "") zalaczniki.Add(wartosc); break;
                    case "zalacznikid": if (Utils.isGreaterThanZero(wartosc)) zalacznikiId.Add(int.Parse(wartosc)); break;
                }
            }
            List<string> nazwy = new List<string>();
            foreach (string z in zalaczniki) nazwy.Add(System.IO.Path.GetFileName(Utils.ZwrocNazwePliku(z)));
            foreach (int id in zalacznikiId) nazwy.Add(ProceduryWbudowane.PobierzNazweZalacznikaBin(glob, id));
            lcZalaczniki.Text = string.Join("; ", nazwy);
        }

        private void KsiazkaAdresowa()
        {
            using (KsiazkaAdresowEMail ksiazka = new KsiazkaAdresowEMail(glob))
            {
                ksiazka.textEdit_adresyDo.Text = teDo.Text;
                ksiazka.textEdit_adresyDW.Text = teDw.Text;
                ksiazka.textEditUDW.Text = teUdw.Text;
                if (ksiazka.ShowDialog(this) == DialogResult.OK)
                {
                    teDo.Text = ksiazka.textEdit_adresyDo.Text;
                    teDw.Text = ksiazka.textEdit_adresyDW.Text;
                    teUdw.Text = ksiazka.textEditUDW.Text;
                }
            }
        }

        private MailKreator UtworzWiadomosc()
        {
            MailKreator kreator = new MailKreator(glob, IdSesji);
            kreator.UstawTemat(teTemat.Text);
            foreach (string adres in teDo.Text.Split(';')) kreator.UstawTo(adres);
            kreator.UstawFrom(glob.AdresEmail);
            MailMessage email = kreator.GetMailMessage();
            foreach (string adres in teDw.Text.Split(';')) if (adres.Trim() != "") email.CC.Add(adres.Trim());
            foreach (string adres in teUdw.Text.Split(';')) if (adres.Trim() != "") email.Bcc.Add(adres.Trim());
            kreator.UstawBody(meTresc.Text, true);
            foreach (string z in zalaczniki) kreator.UtworzZalacznikStream(z, true, false);
            foreach (int id in zalacznikiId) kreator.UtworzZalacznikZBinary(id);
            kreator.UstawEmailPriority(priorytet == "niski" ? MailKreator.enumPriorytet.Niski
                : priorytet == "wysoki" ? MailKreator.enumPriorytet.Wysoki : MailKreator.enumPriorytet.Normalny);
            return kreator;
        }

        /// <summary>
        /// wyslij = false albo brak połączenia z serwerem: wiadomość trafia do skrzynki nadawczej.
        /// </summary>
        private void Wyslij(bool wyslij)
        {
            int? idEmaila = null;
            try
            {
                if (teDo.Text.Trim() == "" && teDw.Text.Trim() == "" && teUdw.Text.Trim() == "")
                    throw new Exception("Należy podać co najmniej jeden adres odbiorcy wiadomości.");
                MailKreator kreator = UtworzWiadomosc();
                WysylkaZOkna wysylka = new WysylkaZOkna(glob, log.GroupId, IdSesji);
                if (wyslij)
                {
                    try { wysylka.UtworzPolaczenia(); }
                    catch (Exception ex)
                    {
                        wyslij = false;
                        Utils.InfoMessage("Brak połączenia z serwerem poczty, wiadomość zostanie zapisana w skrzynce nadawczej. " + ex.Message);
                    }
                }
                if (wyslij)
                {
                    MailMessage email = kreator.GetMailMessage();
                    wysylka.WyslijNaSerwer(ref email);
                    wysylka.ZapiszEmailDoBazy(ref kreator, ref email, ref idEmaila);
                    wysylka.ZapiszWyslaneNaSerwerze(email);
                    wysylka.ZakonczPolaczenia(false);
                }
                else
                {
                    glob.qKolejkaWysylajaca.Enqueue(kreator);
                    wysylka.ZapiszEmailDoNadawczej(ref idEmaila);
                }
                ID_Maila = idEmaila.ToString();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                string opis = Utils.isExitException(ex) ? ((ExitException)ex).getDetails() : ex.Message;
                Utils.ErrorMessage("Błąd wysyłania wiadomości. " + opis);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F10)
            {
                sBtnWyslij.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
