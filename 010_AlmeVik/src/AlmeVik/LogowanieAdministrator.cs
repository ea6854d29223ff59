/*
 * Dialog that checks a SQL Server login and password by opening a connection with them to the
 * update database on the server in Polaczenie.serwerWU. Zaloguj runs that check and records the
 * outcome in _zalogowano, which the caller reads through ZwrocStatusLogowania after the dialog
 * closes. The Zaloguj button and Enter both go through Zatwierdz, which closes the dialog with OK
 * on success and otherwise shows the error and leaves the dialog open for another try.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AlmeVik
{
    /// <summary>
    /// Asks for the SQL Server login of an administrator. The login is checked by the server itself:
    /// it must open a connection to WAPRO_UPDATE on the WAPRO Update server.
    /// </summary>
    public class LogowanieAdministrator : XtraForm
    {
        /// <summary>
        /// False until a connection opens; Zaloguj resets it at the start of each attempt, so a
        /// failed later call does not report an earlier success.
        /// </summary>
        private bool _zalogowano = false;
        private readonly TextEdit tuzytkownik = new TextEdit();
        private readonly TextEdit thaslo = new TextEdit();
        private readonly SimpleButton bzaloguj = new SimpleButton();
        private readonly SimpleButton bzamknij = new SimpleButton();

        public LogowanieAdministrator()
        {
            Text = "Logowanie administratora";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(340, 140);
            var l1 = new LabelControl { Text = "Użytkownik SQL", Location = new Point(15, 20) };
            var l2 = new LabelControl { Text = "Hasło", Location = new Point(15, 55) };
            tuzytkownik.Name = "tuzytkownik";
            tuzytkownik.Location = new Point(130, 17); tuzytkownik.Size = new Size(190, 22);
            thaslo.Name = "thaslo";
            thaslo.Location = new Point(130, 52); thaslo.Size = new Size(190, 22);
            thaslo.Properties.PasswordChar = '*';
            bzaloguj.Name = "bzaloguj"; bzaloguj.Text = "Zaloguj";
            bzaloguj.Location = new Point(130, 100); bzaloguj.Size = new Size(90, 23);
            bzaloguj.Click += (s, e) => Zatwierdz();
            bzamknij.Name = "bzamknij"; bzamknij.Text = "Zamknij";
            bzamknij.Location = new Point(230, 100); bzamknij.Size = new Size(90, 23);
            // When the dialog is shown with ShowDialog, this result closes it with no code of its
            // own and leaves _zalogowano false.
            bzamknij.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { l1, l2, tuzytkownik, thaslo, bzaloguj, bzamknij });
            AcceptButton = bzaloguj;
            CancelButton = bzamknij;
        }

        public bool ZwrocStatusLogowania()
        {
            return _zalogowano;
        }

        private void Zatwierdz()
        {
            try
            {
                // Zaloguj either returns true or throws, so every failure lands in the catch with
                // the server's own message.
                if (Zaloguj(tuzytkownik.Text, thaslo.Text))
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                Informacja.Pokaz("Logowanie nie powiodło się!\r\n" + ex.Message, Informacja.Typy.e);
            }
        }

        /// <summary>
        /// True when the login and password open a connection to the server; a refused login
        /// throws the server's error.
        /// </summary>
        public bool Zaloguj(string uzytkownik, string haslo)
        {
            _zalogowano = false;
            // An empty user name would make zwroc_polaczenie fall back to integrated Windows
            // login, so it is refused here.
            if (string.IsNullOrEmpty(uzytkownik)) throw new Exception("Nie podano użytkownika!");
            // Polaczenie.serwerWU must already hold the server name. The connection is closed
            // again at once, since it only tests the credentials; a null password is sent as an
            // empty one.
            using (var conn = new SqlConnection(Polaczenie.zwroc_polaczenie(Polaczenie.serwerWU, uzytkownik, haslo)))
            {
                conn.Open();
                _zalogowano = true;
            }
            return _zalogowano;
        }
    }
}
