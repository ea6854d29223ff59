/*
 * Shows an e-mail address book in a read-only DevExpress grid and lets the user append the
 * selected entry to one of three recipient text boxes, labelled "Do", "DW" and "UDW" on their
 * buttons. Each append writes "NAZWA <E_MAIL>;" into the chosen box. It also records the entry's
 * address and context in two dictionaries on the shared Global object, keyed by the parsed
 * ID_OBIEKTU, and keeps the first value stored for a key. bDodajDo remembers the box chosen by the
 * last button or box click, and a grid double-click appends to that box. The grid layout, form
 * size and form position are restored on Load and saved on FormClosed through ProceduryWbudowane.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using PELSANIA.RALSAVEL.DMS.Library.Klasy;
using PELSANIA.RALSAVEL.EMAIL.OAuthGoogle;
using DevExpress.XtraRichEdit.API.Native;


namespace PELSANIA.RALSAVEL.DMS.Library.Formularze
{
    public class KsiazkaAdresowEMail : Form
    {


        /// <summary>
        /// Set by the constructor and passed to every ProceduryWbudowane call. It also holds
        /// DictObiektAdres and DictObiektKontekst, which this form only adds to, so additions stay
        /// there even if the dialog is cancelled.
        /// </summary>
        Global glob = null;      

        /// <summary>
        /// Target box for double-click: 2 is textEdit_adresyDo, 1 is textEdit_adresyDW, 0 is
        /// textEditUDW. Any other value makes a double-click do nothing. It is public, so a caller
        /// can preset it before showing the form.
        /// </summary>
        public short bDodajDo = 2;

        public KsiazkaAdresowEMail(Global glob)
        {
            // Must run before PobierzListeAdresowEMail, which uses the grid control it creates.
            InitializeComponent();
            this.glob = glob;
           
            // The data is bound here in the constructor, before the Load handler restores the
            // saved grid layout.
            PobierzListeAdresowEMail();
           

        }

        private void PobierzListeAdresowEMail()
        {
            // The code below styles columns by index, so the returned table must have at least
            // four columns in this order: context, a hidden column, name, e-mail. The click
            // handlers separately read the NAZWA, E_MAIL, ID_OBIEKTU and KONTEKST columns by name.
            DataTable centrum = ProceduryWbudowane.PobierzListeAdresowEMail(glob);
          
            // Binding the table generates the grid columns, so the index-based caption and
            // visibility settings must come after this assignment.
            gridControl_listaAdresatowRALSAVEL.DataSource = centrum;
            (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).Columns[1].Visible = false;
            (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).Columns[0].Caption = "Kontekst";
            (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).Columns[2].Caption = "Nazwa";
            (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).Columns[3].Caption = "E-mail";
            (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsBehavior.ReadOnly = true;
            (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).FocusRectStyle = DrawFocusRectStyle.CellFocus;
            (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsView.GroupFooterShowMode = GroupFooterShowMode.Hidden;

            (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsBehavior.Editable = false;
            (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsCustomization.AllowGroup = false;
            (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsSelection.EnableAppearanceFocusedCell = false;
            (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsView.ShowGroupPanel = false;
            (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            
        }



        /// <summary>
        /// Appends only the first selected row even if several are selected. It also makes the "Do"
        /// box the double-click target, whether or not a row was appended.
        /// </summary>
        private void simpleButton_do_Click(object sender, EventArgs e)
        {

            //Pobranie danego kontrahenta              
            int[] listaAdresatow = (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).GetSelectedRows();

            // With no selected row, nothing is appended and only the target changes.
            if (listaAdresatow.Count() > 0)
            {
                DataRowView dr = (DataRowView)(gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).GetRow(listaAdresatow[0]);
                // Each entry ends with ";" and nothing else. Appending the same row twice adds it
                // twice to the text, while the dictionaries below keep their single entry.
                this.textEdit_adresyDo.Text = textEdit_adresyDo.Text + dr["NAZWA"].ToString() + " <" + dr["E_MAIL"].ToString() + ">;";

                // Int32.Parse throws if ID_OBIEKTU is not an integer string; a DBNull value
                // becomes "" and also throws. The ContainsKey check keeps the first address stored
                // for an object.
                if (!glob.DictObiektAdres.ContainsKey(Int32.Parse(dr["ID_OBIEKTU"].ToString())))
                    glob.DictObiektAdres.Add(Int32.Parse(dr["ID_OBIEKTU"].ToString()), "<"+dr["E_MAIL"].ToString() + ">");

                if (!glob.DictObiektKontekst.ContainsKey(Int32.Parse(dr["ID_OBIEKTU"].ToString())))
                    glob.DictObiektKontekst.Add(Int32.Parse(dr["ID_OBIEKTU"].ToString()),  dr["KONTEKST"].ToString());
            }

            // Makes later grid double-clicks append to the "Do" box.
            bDodajDo = 2;



           
          
        }

        /// <summary>
        /// Same steps as simpleButton_do_Click, but it targets the DW box and sets bDodajDo to 1.
        /// </summary>
        private void simpleButton_doWiadomosci_Click(object sender, EventArgs e)
        {
            //Pobranie danego kontrahenta              
            int[] listaAdresatow = (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).GetSelectedRows();

            if (listaAdresatow.Count() > 0)
            {
                DataRowView dr = (DataRowView)(gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).GetRow(listaAdresatow[0]);
                this.textEdit_adresyDW.Text = textEdit_adresyDW.Text + dr["NAZWA"].ToString() + " <" + dr["E_MAIL"].ToString() + ">;";

                if (!glob.DictObiektAdres.ContainsKey(Int32.Parse(dr["ID_OBIEKTU"].ToString())))
                    glob.DictObiektAdres.Add(Int32.Parse(dr["ID_OBIEKTU"].ToString()), "<" + dr["E_MAIL"].ToString() + ">");

                if (!glob.DictObiektKontekst.ContainsKey(Int32.Parse(dr["ID_OBIEKTU"].ToString())))
                    glob.DictObiektKontekst.Add(Int32.Parse(dr["ID_OBIEKTU"].ToString()), dr["KONTEKST"].ToString());
            }

            bDodajDo = 1;
        }

        /// <summary>
        /// Same steps as simpleButton_do_Click, but it targets the UDW box and sets bDodajDo to 0.
        /// </summary>
        private void simpleButtonUDW_Click(object sender, EventArgs e)
        {
            //Pobranie danego kontrahenta              
            int[] listaAdresatow = (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).GetSelectedRows();

            if (listaAdresatow.Count() > 0)
            {
                DataRowView dr = (DataRowView)(gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).GetRow(listaAdresatow[0]);
                this.textEditUDW.Text = textEditUDW.Text + dr["NAZWA"].ToString() + " <" + dr["E_MAIL"].ToString() + ">;";

                if (!glob.DictObiektAdres.ContainsKey(Int32.Parse(dr["ID_OBIEKTU"].ToString())))
                    glob.DictObiektAdres.Add(Int32.Parse(dr["ID_OBIEKTU"].ToString()), "<" + dr["E_MAIL"].ToString() + ">");

                if (!glob.DictObiektKontekst.ContainsKey(Int32.Parse(dr["ID_OBIEKTU"].ToString())))
                    glob.DictObiektKontekst.Add(Int32.Parse(dr["ID_OBIEKTU"].ToString()), dr["KONTEKST"].ToString());
            }

            bDodajDo = 0;
        }




        /// <summary>
        /// ProcessCmdKey runs before the focused control sees the key, so F10 and Escape work even
        /// while a text box has focus. The buttons carry DialogResult OK and Cancel, so
        /// PerformClick gives the form that result; the "F10" and "Esc" labels advertise these
        /// shortcuts.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F10)
            {
                simpleButton_zapisz.PerformClick();
                return true;
            }
            else if (keyData == Keys.Escape)
            {
                simpleButton_anuluj.PerformClick();
                return true;
            }
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Appends the first selected row to the box chosen by bDodajDo. Unlike the buttons, it
        /// does not change the target.
        /// </summary>
        private void gridControl_listaAdresatowRALSAVEL_DoubleClick(object sender, EventArgs e)
        {
            //Pobranie danego kontrahenta              
            int[] listaAdresatow = (gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).GetSelectedRows();

            // A double-click with no selected row does nothing.
            if (listaAdresatow.Count() == 0)
                return;

            DataRowView dr = (DataRowView)(gridControl_listaAdresatowRALSAVEL.MainView as DevExpress.XtraGrid.Views.Grid.GridView).GetRow(listaAdresatow[0]);

            // Each branch repeats the body of the matching button handler.
            if (bDodajDo == 2)
            {
                this.textEdit_adresyDo.Text = textEdit_adresyDo.Text + dr["NAZWA"].ToString() + " <" + dr["E_MAIL"].ToString() + ">;";
                if (!glob.DictObiektAdres.ContainsKey(Int32.Parse(dr["ID_OBIEKTU"].ToString())))
                    glob.DictObiektAdres.Add(Int32.Parse(dr["ID_OBIEKTU"].ToString()), "<" + dr["E_MAIL"].ToString() + ">");
                if (!glob.DictObiektKontekst.ContainsKey(Int32.Parse(dr["ID_OBIEKTU"].ToString())))
                    glob.DictObiektKontekst.Add(Int32.Parse(dr["ID_OBIEKTU"].ToString()), dr["KONTEKST"].ToString());
            }
            else if (bDodajDo == 1)
            {
                this.textEdit_adresyDW.Text = textEdit_adresyDW.Text + dr["NAZWA"].ToString() + " <" + dr["E_MAIL"].ToString() + ">;";
                if (!glob.DictObiektAdres.ContainsKey(Int32.Parse(dr["ID_OBIEKTU"].ToString())))
                    glob.DictObiektAdres.Add(Int32.Parse(dr["ID_OBIEKTU"].ToString()), "<" + dr["E_MAIL"].ToString() + ">");
                if (!glob.DictObiektKontekst.ContainsKey(Int32.Parse(dr["ID_OBIEKTU"].ToString())))
                    glob.DictObiektKontekst.Add(Int32.Parse(dr["ID_OBIEKTU"].ToString()), dr["KONTEKST"].ToString());
            }
            else if (bDodajDo == 0)
            {
                this.textEditUDW.Text = textEditUDW.Text + dr["NAZWA"].ToString() + " <" + dr["E_MAIL"].ToString() + ">;";
                if (!glob.DictObiektAdres.ContainsKey(Int32.Parse(dr["ID_OBIEKTU"].ToString())))
                    glob.DictObiektAdres.Add(Int32.Parse(dr["ID_OBIEKTU"].ToString()), "<" + dr["E_MAIL"].ToString() + ">");
                if (!glob.DictObiektKontekst.ContainsKey(Int32.Parse(dr["ID_OBIEKTU"].ToString())))
                    glob.DictObiektKontekst.Add(Int32.Parse(dr["ID_OBIEKTU"].ToString()), dr["KONTEKST"].ToString());
            }
        }

        /// <summary>
        /// Clicking a box only chooses it as the target and appends nothing; the DW and UDW boxes
        /// below work the same way.
        /// </summary>
        private void textEdit_adresyDo_Click(object sender, EventArgs e)
        {
            bDodajDo = 2;
        }

        private void textEdit_adresyDW_Click(object sender, EventArgs e)
        {
            bDodajDo = 1;
        }

        private void textEditUDW_Click(object sender, EventArgs e)
        {
            bDodajDo = 0;
        }


        /// <summary>
        /// Saves three settings under fixed keys: the grid layout as a stream, the form width and
        /// height, and the form location. OdczytajUstawieniaKontrolek reads them back under the
        /// same keys.
        /// </summary>
        public void ZapiszUstawieniaKontrolek()
        {
            Stream str = new MemoryStream();

            gridView1.SaveLayoutToStream(str);
            // The stream is closed only after this call, so the callee must consume it during the
            // call.
            ProceduryWbudowane.ZapiszUstawieniaKontrolek(glob, str, "GridViewKsiazkaAdresowa");
            str.Flush();
            str.Close();
            ProceduryWbudowane.ZapiszUstawieniaKontrolek(glob, "FormKsiazkaAdresowa", this.Width, this.Height);
            // The overload with two integers stores X and Y in the same slots as width and height.
            // The read side takes them from the szerokosc and wysokosc columns.
            ProceduryWbudowane.ZapiszUstawieniaKontrolek(glob, "FormKsiazkaAdresowaLocation", this.Location.X, this.Location.Y);
        }

        /// <summary>
        /// A null stream or an empty result table means nothing was saved, and the designer
        /// defaults stay in effect. The (int) casts require the szerokosc and wysokosc columns to
        /// hold boxed Int32 values.
        /// </summary>
        public void OdczytajUstawieniaKontrolek()
        {
            Stream strom = ProceduryWbudowane.PobierzUstawieniaKontrolekStream(glob, "GridViewKsiazkaAdresowa");
            if (strom != null)
            {
                gridView1.RestoreLayoutFromStream(strom);
                strom.Flush();
                strom.Close();
            }

            DataTable dtSzer = ProceduryWbudowane.PobierzUstawieniaKontrolek(glob, "FormKsiazkaAdresowa");
            if (dtSzer.Rows.Count > 0)
            {
                this.Width = (int)dtSzer.Rows[0]["szerokosc"];
                this.Height = (int)dtSzer.Rows[0]["wysokosc"];
            }


            DataTable dtLoc = ProceduryWbudowane.PobierzUstawieniaKontrolek(glob, "FormKsiazkaAdresowaLocation");
            if (dtLoc.Rows.Count > 0)
            {
                // X comes from szerokosc and Y from wysokosc, mirroring how the location was
                // saved.
                this.Location = new System.Drawing.Point((int)dtLoc.Rows[0]["szerokosc"], (int)dtLoc.Rows[0]["wysokosc"]);
            }

        }

       

        
        private void KsiazkaAdresowEMail_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor has bound the data, so the restored layout applies
            // to columns that already exist.
            OdczytajUstawieniaKontrolek();
        }

        private void KsiazkaAdresowEMail_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, including Cancel and Escape, so size, position and grid layout
            // are always saved.
            ZapiszUstawieniaKontrolek();
        }


        #region Designer generated code
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        DevExpress.XtraEditors.PanelControl panelControl2;
        DevExpress.XtraGrid.GridControl gridControl_listaAdresatowRALSAVEL;
        DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SimpleButton simpleButton_do;
        /// <summary>
        /// Public, like textEdit_adresyDo and textEditUDW, so the caller can read the collected
        /// recipients after the dialog closes.
        /// </summary>
        public DevExpress.XtraEditors.TextEdit textEdit_adresyDW;
        public DevExpress.XtraEditors.TextEdit textEdit_adresyDo;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.SimpleButton simpleButton_anuluj;
        private DevExpress.XtraEditors.SimpleButton simpleButton_zapisz;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SimpleButton simpleButton_doWiadomosci;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUDW;
        public DevExpress.XtraEditors.TextEdit textEditUDW;

        /// <summary>
        /// Builds three panels: the grid filling the top, the recipient buttons and boxes docked at
        /// the bottom, and the Zapisz/Anuluj bar below them. It wires the click, double-click, Load
        /// and FormClosed handlers and starts the form maximized.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.gridControl_listaAdresatowRALSAVEL = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonUDW = new DevExpress.XtraEditors.SimpleButton();
            this.textEditUDW = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton_doWiadomosci = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_do = new DevExpress.XtraEditors.SimpleButton();
            this.textEdit_adresyDW = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_adresyDo = new DevExpress.XtraEditors.TextEdit();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_anuluj = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_zapisz = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_listaAdresatowRALSAVEL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUDW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_adresyDW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_adresyDo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.gridControl_listaAdresatowRALSAVEL);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(647, 284);
            this.panelControl2.TabIndex = 1;
            // 
            // gridControl_listaAdresatowRALSAVEL
            // 
            this.gridControl_listaAdresatowRALSAVEL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_listaAdresatowRALSAVEL.Location = new System.Drawing.Point(2, 2);
            this.gridControl_listaAdresatowRALSAVEL.MainView = this.gridView1;
            this.gridControl_listaAdresatowRALSAVEL.Name = "gridControl_listaAdresatowRALSAVEL";
            this.gridControl_listaAdresatowRALSAVEL.Size = new System.Drawing.Size(643, 280);
            this.gridControl_listaAdresatowRALSAVEL.TabIndex = 0;
            this.gridControl_listaAdresatowRALSAVEL.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl_listaAdresatowRALSAVEL.DoubleClick += new System.EventHandler(this.gridControl_listaAdresatowRALSAVEL_DoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.gridView1.Appearance.GroupRow.Options.UseFont = true;
            this.gridView1.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.gridView1.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridView1.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.gridView1.Appearance.Row.Options.UseFont = true;
            this.gridView1.GridControl = this.gridControl_listaAdresatowRALSAVEL;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsLayout.StoreDataSettings = false;
            this.gridView1.OptionsView.ShowAutoFilterRow = true;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.simpleButtonUDW);
            this.panelControl3.Controls.Add(this.textEditUDW);
            this.panelControl3.Controls.Add(this.simpleButton_doWiadomosci);
            this.panelControl3.Controls.Add(this.simpleButton_do);
            this.panelControl3.Controls.Add(this.textEdit_adresyDW);
            this.panelControl3.Controls.Add(this.textEdit_adresyDo);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl3.Location = new System.Drawing.Point(0, 284);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(647, 99);
            this.panelControl3.TabIndex = 2;
            // 
            // simpleButtonUDW
            // 
            this.simpleButtonUDW.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.simpleButtonUDW.Appearance.Options.UseFont = true;
            this.simpleButtonUDW.Location = new System.Drawing.Point(5, 60);
            this.simpleButtonUDW.Name = "simpleButtonUDW";
            this.simpleButtonUDW.Size = new System.Drawing.Size(85, 23);
            this.simpleButtonUDW.TabIndex = 7;
            this.simpleButtonUDW.Text = "UDW ->";
            this.simpleButtonUDW.Click += new System.EventHandler(this.simpleButtonUDW_Click);
            // 
            // textEditUDW
            // 
            this.textEditUDW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditUDW.Location = new System.Drawing.Point(96, 62);
            this.textEditUDW.Name = "textEditUDW";
            this.textEditUDW.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textEditUDW.Properties.Appearance.Options.UseFont = true;
            this.textEditUDW.Size = new System.Drawing.Size(539, 20);
            this.textEditUDW.TabIndex = 6;
            this.textEditUDW.Click += new System.EventHandler(this.textEditUDW_Click);
            // 
            // simpleButton_doWiadomosci
            // 
            this.simpleButton_doWiadomosci.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.simpleButton_doWiadomosci.Appearance.Options.UseFont = true;
            this.simpleButton_doWiadomosci.Location = new System.Drawing.Point(5, 32);
            this.simpleButton_doWiadomosci.Name = "simpleButton_doWiadomosci";
            this.simpleButton_doWiadomosci.Size = new System.Drawing.Size(85, 23);
            this.simpleButton_doWiadomosci.TabIndex = 5;
            this.simpleButton_doWiadomosci.Text = "DW ->";
            this.simpleButton_doWiadomosci.Click += new System.EventHandler(this.simpleButton_doWiadomosci_Click);
            // 
            // simpleButton_do
            // 
            this.simpleButton_do.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.simpleButton_do.Appearance.Options.UseFont = true;
            this.simpleButton_do.Location = new System.Drawing.Point(5, 4);
            this.simpleButton_do.Name = "simpleButton_do";
            this.simpleButton_do.Size = new System.Drawing.Size(85, 23);
            this.simpleButton_do.TabIndex = 4;
            this.simpleButton_do.Text = "Do ->";
            this.simpleButton_do.Click += new System.EventHandler(this.simpleButton_do_Click);
            // 
            // textEdit_adresyDW
            // 
            this.textEdit_adresyDW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEdit_adresyDW.Location = new System.Drawing.Point(96, 35);
            this.textEdit_adresyDW.Name = "textEdit_adresyDW";
            this.textEdit_adresyDW.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textEdit_adresyDW.Properties.Appearance.Options.UseFont = true;
            this.textEdit_adresyDW.Size = new System.Drawing.Size(539, 20);
            this.textEdit_adresyDW.TabIndex = 1;
            this.textEdit_adresyDW.Click += new System.EventHandler(this.textEdit_adresyDW_Click);
            // 
            // textEdit_adresyDo
            // 
            this.textEdit_adresyDo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEdit_adresyDo.Location = new System.Drawing.Point(96, 6);
            this.textEdit_adresyDo.Name = "textEdit_adresyDo";
            this.textEdit_adresyDo.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textEdit_adresyDo.Properties.Appearance.Options.UseFont = true;
            this.textEdit_adresyDo.Size = new System.Drawing.Size(539, 20);
            this.textEdit_adresyDo.TabIndex = 0;
            this.textEdit_adresyDo.Click += new System.EventHandler(this.textEdit_adresyDo_Click);
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.labelControl7);
            this.panelControl4.Controls.Add(this.labelControl5);
            this.panelControl4.Controls.Add(this.simpleButton_anuluj);
            this.panelControl4.Controls.Add(this.simpleButton_zapisz);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl4.Location = new System.Drawing.Point(0, 383);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(647, 74);
            this.panelControl4.TabIndex = 3;
            // 
            // labelControl7
            // 
            this.labelControl7.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControl7.Location = new System.Drawing.Point(546, 16);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(16, 13);
            this.labelControl7.TabIndex = 21;
            this.labelControl7.Text = "Esc";
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControl5.Location = new System.Drawing.Point(465, 16);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(18, 13);
            this.labelControl5.TabIndex = 20;
            this.labelControl5.Text = "F10";
            // 
            // simpleButton_anuluj
            // 
            this.simpleButton_anuluj.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.simpleButton_anuluj.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.simpleButton_anuluj.Appearance.Options.UseFont = true;
            this.simpleButton_anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton_anuluj.Location = new System.Drawing.Point(542, 31);
            this.simpleButton_anuluj.Name = "simpleButton_anuluj";
            this.simpleButton_anuluj.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_anuluj.TabIndex = 1;
            this.simpleButton_anuluj.Text = "Anuluj";
            // 
            // simpleButton_zapisz
            // 
            this.simpleButton_zapisz.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.simpleButton_zapisz.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.simpleButton_zapisz.Appearance.Options.UseFont = true;
            this.simpleButton_zapisz.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton_zapisz.Location = new System.Drawing.Point(461, 31);
            this.simpleButton_zapisz.Name = "simpleButton_zapisz";
            this.simpleButton_zapisz.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_zapisz.TabIndex = 0;
            this.simpleButton_zapisz.Text = "Zapisz";
            // 
            // KsiazkaAdresowEMail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(647, 457);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl4);
            this.Name = "KsiazkaAdresowEMail";
            this.Text = "Książka adresowa - RALSAVEL e-Poczta";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.KsiazkaAdresowEMail_FormClosed);
            this.Load += new System.EventHandler(this.KsiazkaAdresowEMail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_listaAdresatowRALSAVEL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditUDW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_adresyDW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_adresyDo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
