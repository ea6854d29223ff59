/*
 * Lets the user register a new cloud user by typing first name, last name and email, or by filling
 * them from an employee picked in the WyborPracownika dialog. Registration runs from the button or
 * from F10. It first rejects an email already present in the users list passed in, then calls
 * MetodyFormatka.zarejestrujUseraChmura. On success the email is kept in mail and the window
 * closes; on any exception a warning dialog appears and the window stays open.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using WAPROBusinesslink;

namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Interaction logic for RejestracjaUsera.xaml
    /// </summary>
    public partial class RejestracjaUsera : Window
    {
        Uzytkownik user;
        /// <summary>
        /// Employee ID taken from the picker. It stays 0 when no employee was chosen, and editing
        /// the fields afterwards does not reset it.
        /// </summary>
        int id_prac;
        Polaczenie polaczenie;
        List<Uzytkownik> users;
        /// <summary>
        /// Stays empty unless registration succeeds, so a caller can read it after the window
        /// closes to see which email was registered.
        /// </summary>
        public string mail { get; set; }
        public RejestracjaUsera(Polaczenie _polaczenie, List<Uzytkownik> _users)
        {
            InitializeComponent();
            user = new Uzytkownik();
            mail = "";
            id_prac = 0;
            polaczenie = _polaczenie;
            users = _users;
        }

        private void bWybierz_Click(object sender, RoutedEventArgs e)
        {
            WyborPracownika w = new WyborPracownika(polaczenie);
            w.ShowDialog();
            // wybor is null when the picker closed without a choice, and then the fields are left
            // as they were.
            if (w.wybor != null)
            {
                imie.Text = w.wybor.Imie;
                nazwisko.Text = w.wybor.Nazwisko;
                email.Text = w.wybor.mail;
                id_prac = w.wybor.ID;
            }
        }
        void zarejestruj()
        {
            try
            {
                if (users.Find(en=>en.mail.ToUpper().Trim()==email.Text.ToUpper().Trim())!=null)
                    throw new Exception("Istnieje już użytkownik z podanym adresem email");
                MetodyFormatka.zarejestrujUseraChmura(polaczenie, imie.Text, nazwisko.Text, email.Text, id_prac);
                mail = email.Text;
                Informacja inf = new Informacja("Użytkownik został zarejestrowany.",polaczenie);
                inf.ShowDialog();
                Close();
            }
            catch (Exception e)
            {
                Ostrzezenie o = new Ostrzezenie(e.Message, polaczenie);
                o.ShowDialog();
            }
        }

        private void bRejestruj_Click(object sender, RoutedEventArgs e)
        {
            zarejestruj();
        }

        private void bAnuluj_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F10)
            {
                e.Handled = true;
                zarejestruj();
            }
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }
    }
}
