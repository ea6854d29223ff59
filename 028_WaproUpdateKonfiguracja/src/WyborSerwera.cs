/*
 * Dialog in which the user types or picks a SQL Server name, prefilled with the local machine
 * name. Opening the dropdown while it is empty starts a background scan of SQL Server instances on
 * the network and fills the sorted list. The Połącz button or Enter stores the text and closes the
 * dialog. zwroc_serwer then returns that text, and it stays empty if the dialog was closed any
 * other way.
 */
using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Data.Sql;
using System.Threading.Tasks;
using System.Windows.Forms;
using AlmeVik;
using static zarzadzanieUslugamiBase.ControlExtensions;
using WaproUpdateMain;

namespace WaproUpdateKonfiguracja
{
    public partial class WyborSerwera : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set only by Polacz, so an empty string tells the caller that no server was chosen.
        /// </summary>
        private string _wartosc { get; set; } = "";
        /// <summary>
        /// Ensures only one scan runs while the list is still empty; ZaladujSerwery clears it when
        /// it finishes.
        /// </summary>
        private bool _byloKlikniete { get; set; } = false;
        public WyborSerwera()
        {
            InitializeComponent();
            _byloKlikniete = false;
            comboBoxServers.Text = System.Environment.MachineName;

            _wartosc = "";
        }

        /// <summary>
        /// Called by the owner after ShowDialog returns.
        /// </summary>
        public string zwroc_serwer()
        {
            return _wartosc;
        }

        /// <summary>
        /// Runs on a background task because GetDataSources blocks while it queries the network, so
        /// each change to a control is marshalled to the UI thread.
        /// </summary>
        private void ZaladujSerwery()
        {
            labelwait.InvokeIfRequired(value => labelwait.Visible = value, true);

            SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
            DevExpress.XtraEditors.Controls.ComboBoxItemCollection items = comboBoxServers.Properties.Items;

            DataTable dataSources = SqlDataSourceEnumerator.Instance.GetDataSources();
            for (int i = 0; i < dataSources.Rows.Count; i++)
            {
                // For a default instance InstanceName is not a string, so only ServerName is
                // added, e.g. "SRV", while a named instance gives "SRV\SQLEXPRESS".
                if (dataSources.Rows[i]["InstanceName"] is string)
                {
                    string nazwa = dataSources.Rows[i]["ServerName"]?.ToString() + "\\" + dataSources.Rows[i]["InstanceName"]?.ToString();
                    comboBoxServers.Invoke((MethodInvoker)(() => items.Add(nazwa)));
                }
                else
                {
                    object serwer = dataSources.Rows[i]["ServerName"];
                    comboBoxServers.Invoke((MethodInvoker)(() => items.Add(serwer)));
                }
            }
            comboBoxServers.Invoke((MethodInvoker)(() => items.EndUpdate()));
            comboBoxServers.InvokeIfRequired(value => comboBoxServers.SelectedIndex = value, 0);
            labelwait.InvokeIfRequired(value => labelwait.Visible = value, false);
            // If the scan found nothing, the item count stays 0, so the next button press starts
            // another scan.
            this.InvokeIfRequired(value => _byloKlikniete = value, false);
        }

        private void bpolacz_Click(object sender, EventArgs e)
        {
            Polacz();
        }

        /// <summary>
        /// Only empty text is rejected; the dialog then stays open after the message.
        /// </summary>
        private void Polacz()
        {
            if (String.IsNullOrEmpty(comboBoxServers.Text))
            {
                Informacja.Pokaz("Nie podano serwera!", Informacja.Typy.Informacja);
                return;
            }

            _wartosc = comboBoxServers.Text;
            this.Close();
        }

        /// <summary>
        /// KeyPreview is on, so these keys arrive even while the combo box has focus; F1 opens help
        /// in the installer context.
        /// </summary>
        private void logowanie_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                if (bpolacz.Visible)
                {
                    e.Handled = true;
                    Polacz();
                }
            }

            if (e.KeyCode == Keys.F1)
            {
                BtnhlpUruchom();
                e.Handled = true;
            }
        }

        private void WyborSerwera_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Starts a scan only when the list is empty and no scan is already running.
        /// </summary>
        private void comboBoxServers_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (comboBoxServers.Properties.Items.Count == 0)
            {
                if (!_byloKlikniete)
                {
                    _byloKlikniete = true;

                    Task.Factory.StartNew(() =>
                    {
                        ZaladujSerwery();
                    });
                }
            }
        }

        private void comboBoxServers_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void BtnhlpUruchom()
        {
            Pomoc.Show(this, Pomoc.Kontekst.Instalator);
        }

        private void btnhlp_Click(object sender, EventArgs e)
        {
            BtnhlpUruchom();
        }
    }
}
