namespace PELSANIA.RALSAVEL.Common.UI.Buffer.Controls
{
    partial class DocumentFilter
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioGroupZaksiegowanie = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupZaksiegowanie.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // radioGroupZaksiegowanie
            // 
            this.radioGroupZaksiegowanie.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioGroupZaksiegowanie.Location = new System.Drawing.Point(0, 0);
            this.radioGroupZaksiegowanie.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.radioGroupZaksiegowanie.Name = "radioGroupZaksiegowanie";
            this.radioGroupZaksiegowanie.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Niezaksięgowane"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Zaksięgowane")});
            this.radioGroupZaksiegowanie.Size = new System.Drawing.Size(233, 89);
            this.radioGroupZaksiegowanie.TabIndex = 0;
            // 
            // DocumentFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioGroupZaksiegowanie);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "DocumentFilter";
            this.Size = new System.Drawing.Size(233, 764);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupZaksiegowanie.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.RadioGroup radioGroupZaksiegowanie;
    }
}
