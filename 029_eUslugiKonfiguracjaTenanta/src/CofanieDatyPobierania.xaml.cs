/*
 * Asks for a start date to move back to, plus a checkbox choice that is shown only when opened for
 * biura. The caller reads OK, data_od and dla_biura after the window closes. OK becomes true only
 * when wybierz accepts the date. Closing with Anuluj or Escape leaves OK false.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using WAPROBusinesslink;
using Ostrzezenie = eUslugiKonfiguracjaTenanta.Ostrzezenie;

namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Interaction logic for CofanieDatyPobierania.xaml
    /// </summary>
    public partial class CofanieDatyPobierania : Window
    {
        public bool dla_biura { get; private set; }
        public bool OK { get; private set; }
        public DateTime data_od { get; private set; }
        Polaczenie polaczenie;
        public CofanieDatyPobierania(Polaczenie _polaczenie, bool _dla_biura)
        {
            InitializeComponent();
            polaczenie = _polaczenie;
            if (!_dla_biura)
            {
                dlazazn.Visibility = Visibility.Collapsed;
                dlabiura.Visibility = Visibility.Collapsed;
            }
            // The default is the first day of the previous month; for example, opening on the 15th
            // of March gives the 1st of February.
            dataod.SelectedDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(-1);


        }


        private void wybierz()
        {
            try
            {
                if (!dataod.SelectedDate.HasValue)
                    throw new Exception("Nie wybrano daty");
                data_od = dataod.SelectedDate.Value;
                // The picker's date carries a midnight time, so today itself is earlier than Now
                // and passes; only later days are rejected.
                if (data_od >= DateTime.Now)
                    throw new Exception("Proszę wskazać datę wcześniejszą");
                // The lower bound is exclusive: a date exactly ten months before this moment or
                // earlier is refused.
                if (data_od <= DateTime.Now.AddMonths(-10))
                    throw new Exception("Proszę wskazać datę późniejszą");
                // An unchecked or indeterminate box counts as false; when the boxes are collapsed
                // the value is whatever their XAML state is.
                dla_biura = dlabiura.IsChecked.GetValueOrDefault();
                OK = true;
                this.Close();
            }
            catch (Exception e)
            {
                Ostrzezenie o = new Ostrzezenie(e.Message, polaczenie);
                o.ShowDialog();
            }
        }


        #region Przyciski
        private void bRejestruj_Click(object sender, RoutedEventArgs e)
        {
            wybierz();
        }

        private void bAnuluj_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion
        #region Klawiature
        private void Window_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // F10 confirms the same way as the Rejestruj button.
            if (e.Key == System.Windows.Input.Key.F10)
            {
                e.Handled = true;
                wybierz();
            }
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                e.Handled = true;
                this.Close();
            }
        }
        #endregion


    }
}
