/*
 * A dialog that shows log messages for one session, read through Log.GetMessage with the
 * connection string from Global. On load it asks for the Info level first and falls back to the
 * Details level if Info returns nothing. Showing Details changes the title and hides the toggle
 * button. Shift+F2 and Esc are routed to the form's two buttons, and a static helper registers and
 * activates the RALSAVEL skin that both buttons name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.DMS.Library.Klasy;

namespace PELSANIA.RALSAVEL.DMS.Library.Formularze
{
    public class OperacjaSzczegoly : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.PanelControl panelGora;
        private DevExpress.XtraEditors.PanelControl panelDol;
        private DevExpress.XtraEditors.LabelControl lbZamknij;
        private DevExpress.XtraEditors.SimpleButton sBtnZamknij;
        private DevExpress.XtraEditors.LabelControl lbPokazSzczegoly;
        private DevExpress.XtraEditors.SimpleButton sBtnPokazSzczegoly;
        private DevExpress.XtraRichEdit.RichEditControl richEditControl;
        private System.ComponentModel.IContainer components = null;

        Global glob = null;
        String idSesji = null;
        /// <summary>
        /// Level of the text last requested; Pokaz sets it before fetching, and pokazWiecej reads
        /// it to choose the next level.
        /// </summary>
        Log.Level poziomInfo = Log.Level.Info;

        public OperacjaSzczegoly(Global glob, String idSesji)
        {
            InitializeComponent();
            this.glob = glob;
            this.idSesji = idSesji;

            poziomInfo = Log.Level.Info;
			// Replaces the bracketed caption set in InitializeComponent.
			sBtnPokazSzczegoly.Text = "Pokaż szczegóły";
			sBtnPokazSzczegoly.Width = 120;
        }

		/// <summary>
		/// Captures the skin assembly once so it can be registered again after a clear. It then
		/// makes RALSAVEL-Skin the default skin and turns on skinning for forms and MDI forms if
		/// either is off.
		/// </summary>
		public static void RejestrujSkorkeRalsavel()
		{
			var ralsavelAssembly = typeof(DevExpress.UserSkins.RALSAVELSkin).Assembly;

			DevExpress.UserSkins.BonusSkins.Register();
			DevExpress.XtraEditors.WindowsFormsSettings.DefaultSettingsCompatibilityMode = DevExpress.XtraEditors.SettingsCompatibilityMode.Default;
			DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.RALSAVELSkin).Assembly);

			// If the named skin is still missing after registration, all skins are cleared and
			// only the RALSAVEL assembly is registered again.
			if (DevExpress.Skins.SkinManager.Default.Skins["RALSAVEL-Skin"] == null)
			{
				DevExpress.Skins.SkinManager.Default.Skins.Clear();
				DevExpress.Skins.SkinManager.Default.RegisterAssembly(ralsavelAssembly);
			}

			if (DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName != "RALSAVEL-Skin")
				DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "RALSAVEL-Skin";

			if (!DevExpress.Skins.SkinManager.AllowFormSkins)
				DevExpress.Skins.SkinManager.EnableFormSkins();
			if (!DevExpress.Skins.SkinManager.AllowMdiFormSkins)
				DevExpress.Skins.SkinManager.EnableMdiFormSkins();
		}

        /// <summary>
        /// Shows the toggle button first, because Pokaz hides it only when Details text ends up
        /// displayed.
        /// </summary>
        private void OperacjaSzczegoly_Load(object sender, EventArgs e)
        {
            this.Text = "Informacje";
            przyciskPokazSzczegoly(true);
            Pokaz(Log.Level.Info);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //kombinacje klawiszowe
            //XtraForm nie umożliwia propagacji pojedynczych klawiszy do kontrolek

            // F1
            if (keyData == Keys.F1)
            {
                // F1 is consumed and does nothing, so it never reaches the base handler.
                return true;
            }
            //Shift+F2
            else if (keyData == (Keys.F2 | Keys.Shift))
            {
                // Checking Enabled keeps the shortcut inert once the button has been hidden after
                // Details are shown.
                if(sBtnPokazSzczegoly.Enabled) sBtnPokazSzczegoly.PerformClick();
                return true;
            }
            // Esc
            else if (keyData == (Keys.Escape))
            {
                sBtnZamknij.PerformClick();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Fetches the text for a level and shows it. For example, if Info returns "", it recurses
        /// once with Details; if that returns text, the title becomes "Informacje szczegółowe" and
        /// the button is hidden. An empty Details result changes nothing on screen.
        /// </summary>
        private void Pokaz(Log.Level poziom)
        {
            // Stored before the fetch, so a failed fetch still leaves the requested level
            // recorded.
            poziomInfo = poziom;
            String wiadomosc = "";
            try {
                wiadomosc = Log.GetMessage(glob.ConnectionString, idSesji, poziomInfo, true);
            }
            catch (Exception ex)
            {
                // On failure the dialog keeps its previous text and title.
                Utils.ErrorMessage("Błąd pobierania informacji. " + ex.Message); 
                return;
            }

            if (wiadomosc == "")
            {
                // Only the Info level falls back, which prevents endless recursion when Details is
                // also empty.
                if(poziom.Equals(Log.Level.Info)) Pokaz(Log.Level.Details);
            }
            else
            {
                richEditControl.Text = wiadomosc;

                if (poziomInfo.Equals(Log.Level.Details))
                {
                    this.Text = "Informacje szczegółowe";
                    przyciskPokazSzczegoly(false);
                }
                else if (poziomInfo.Equals(Log.Level.Info))
                {
                    this.Text = "Informacje";
                }
            }
        }

        private void sBtnPokazSzczegoly_Click(object sender, EventArgs e)
        {
            pokazWiecej();
        }

        /// <summary>
        /// Toggles between the two levels based on the level last requested.
        /// </summary>
        private void pokazWiecej()
        {
            if (poziomInfo.Equals(Log.Level.Info)) Pokaz(Log.Level.Details);
            else if (poziomInfo.Equals(Log.Level.Details)) Pokaz(Log.Level.Info);
        }

        /// <summary>
        /// One flag controls the button's Enabled and Visible state and the visibility of its
        /// shortcut label.
        /// </summary>
        private void przyciskPokazSzczegoly(Boolean dostepny)
        {
            sBtnPokazSzczegoly.Enabled = dostepny;
            sBtnPokazSzczegoly.Visible = dostepny;
            lbPokazSzczegoly.Visible = dostepny;
        }

        private void sBtnZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a read-only, non-wrapping text area above a bottom panel of two buttons with
        /// shortcut labels, and wires the Load and Click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelGora = new DevExpress.XtraEditors.PanelControl();
            this.richEditControl = new DevExpress.XtraRichEdit.RichEditControl();
            this.panelDol = new DevExpress.XtraEditors.PanelControl();
            this.lbZamknij = new DevExpress.XtraEditors.LabelControl();
            this.sBtnZamknij = new DevExpress.XtraEditors.SimpleButton();
            this.lbPokazSzczegoly = new DevExpress.XtraEditors.LabelControl();
            this.sBtnPokazSzczegoly = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelGora)).BeginInit();
            this.panelGora.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDol)).BeginInit();
            this.panelDol.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGora
            // 
            this.panelGora.Controls.Add(this.richEditControl);
            this.panelGora.Dock = DockStyle.Top;
            this.panelGora.Location = new Point(0, 0);
            this.panelGora.Name = "panelGora";
            this.panelGora.Size = new Size(484, 194);
            this.panelGora.TabIndex = 0;
            // 
            // richEditControl
            // 
            this.richEditControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditControl.Appearance.Text.Font = new Font("Segoe UI", 8.25F);
            this.richEditControl.Appearance.Text.Options.UseFont = true;
            this.richEditControl.Appearance.Text.Options.UseTextOptions = true;
            this.richEditControl.Appearance.Text.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.richEditControl.Dock = DockStyle.Fill;
            this.richEditControl.EnableToolTips = true;
            this.richEditControl.Location = new Point(2, 2);
            this.richEditControl.Name = "richEditControl";
            this.richEditControl.Options.Bookmarks.AllowNameResolution = false;
            this.richEditControl.Options.Export.PlainText.ExportFinalParagraphMark = DevExpress.XtraRichEdit.Export.PlainText.ExportFinalParagraphMark.Never;
            this.richEditControl.Options.Fields.UpdateFieldsInTextBoxes = false;
            this.richEditControl.ReadOnly = true;
            this.richEditControl.ShowCaretInReadOnly = false;
            this.richEditControl.Size = new Size(480, 190);
            this.richEditControl.TabIndex = 0;
            // 
            // panelDol
            // 
            this.panelDol.Controls.Add(this.lbZamknij);
            this.panelDol.Controls.Add(this.sBtnZamknij);
            this.panelDol.Controls.Add(this.lbPokazSzczegoly);
            this.panelDol.Controls.Add(this.sBtnPokazSzczegoly);
            this.panelDol.Dock = DockStyle.Bottom;
            this.panelDol.Location = new Point(0, 196);
            this.panelDol.Name = "panelDol";
            this.panelDol.Size = new Size(484, 65);
            this.panelDol.TabIndex = 1;
            // 
            // lbZamknij
            // 
            this.lbZamknij.Appearance.ForeColor = Color.FromArgb(102, 102, 102);
            this.lbZamknij.Location = new Point(395, 11);
            this.lbZamknij.Name = "lbZamknij";
            this.lbZamknij.Size = new Size(16, 13);
            this.lbZamknij.TabIndex = 59;
            this.lbZamknij.Text = "Esc";
            // 
            // sBtnZamknij
            // 
            this.sBtnZamknij.Location = new Point(395, 30);
            this.sBtnZamknij.LookAndFeel.SkinName = "RALSAVEL-Skin";
            this.sBtnZamknij.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnZamknij.Name = "sBtnZamknij";
            this.sBtnZamknij.Size = new Size(77, 23);
            this.sBtnZamknij.TabIndex = 58;
            this.sBtnZamknij.Text = "Zamknij";
            this.sBtnZamknij.Click += new EventHandler(this.sBtnZamknij_Click);
            // 
            // lbPokazSzczegoly
            // 
            this.lbPokazSzczegoly.Appearance.ForeColor = Color.FromArgb(102, 102, 102);
            this.lbPokazSzczegoly.Location = new Point(12, 11);
            this.lbPokazSzczegoly.Name = "lbPokazSzczegoly";
            this.lbPokazSzczegoly.Size = new Size(42, 13);
            this.lbPokazSzczegoly.TabIndex = 57;
            this.lbPokazSzczegoly.Text = "Shift+F2";
            // 
            // sBtnPokazSzczegoly
            // 
            this.sBtnPokazSzczegoly.Location = new Point(12, 30);
            this.sBtnPokazSzczegoly.LookAndFeel.SkinName = "RALSAVEL-Skin";
            this.sBtnPokazSzczegoly.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnPokazSzczegoly.Name = "sBtnPokazSzczegoly";
            this.sBtnPokazSzczegoly.Size = new Size(120, 23);
            this.sBtnPokazSzczegoly.TabIndex = 56;
            this.sBtnPokazSzczegoly.Text = "[Pokaż szczegóły]";
            this.sBtnPokazSzczegoly.Click += new EventHandler(this.sBtnPokazSzczegoly_Click);
            // 
            // OperacjaSzczegoly
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 261);
            this.Controls.Add(this.panelDol);
            this.Controls.Add(this.panelGora);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OperacjaSzczegoly";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Informacje";
            this.Load += new EventHandler(this.OperacjaSzczegoly_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelGora)).EndInit();
            this.panelGora.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelDol)).EndInit();
            this.panelDol.ResumeLayout(false);
            this.panelDol.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
