namespace PELSANIA.RALSAVEL.Controls
{
    partial class OperationButton
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.shortcuLabel = new DevExpress.XtraEditors.LabelControl();
            this.button = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // shortcuLabel
            // 
            this.shortcuLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.shortcuLabel.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.shortcuLabel.Appearance.Options.UseFont = true;
            this.shortcuLabel.Appearance.Options.UseForeColor = true;
            this.shortcuLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.shortcuLabel.Location = new System.Drawing.Point(0, 1);
            this.shortcuLabel.Name = "shortcuLabel";
            this.shortcuLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.shortcuLabel.Size = new System.Drawing.Size(73, 14);
            this.shortcuLabel.TabIndex = 2;
            this.shortcuLabel.Text = "shortcuLabel";
            // 
            // button
            // 
            this.button.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button.Location = new System.Drawing.Point(0, 15);
            this.button.Name = "button";
            this.button.Size = new System.Drawing.Size(75, 23);
            this.button.TabIndex = 3;
            this.button.Text = "actionButton";
            this.button.Click += new System.EventHandler(this.button_Click);
            // 
            // OperationButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shortcuLabel);
            this.Controls.Add(this.button);
            this.Name = "OperationButton";
            this.Size = new System.Drawing.Size(75, 38);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl shortcuLabel;
        private DevExpress.XtraEditors.SimpleButton button;
    }
}
