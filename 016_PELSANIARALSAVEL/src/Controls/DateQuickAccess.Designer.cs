namespace PELSANIA.RALSAVEL.Controls
{
    partial class DateQuickAccess
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listDateQuickAccess = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.listDateQuickAccess)).BeginInit();
            this.SuspendLayout();
            // 
            // listDateQuickAccess
            // 
            this.listDateQuickAccess.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.listDateQuickAccess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listDateQuickAccess.HotTrackItems = true;
            this.listDateQuickAccess.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.listDateQuickAccess.Location = new System.Drawing.Point(0, 0);
            this.listDateQuickAccess.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.listDateQuickAccess.Name = "listDateQuickAccess";
            this.listDateQuickAccess.Size = new System.Drawing.Size(230, 337);
            this.listDateQuickAccess.TabIndex = 0;
            this.listDateQuickAccess.SelectedIndexChanged += new System.EventHandler(this.listDateQuickAccess_SelectedIndexChanged);
            this.listDateQuickAccess.Click += new System.EventHandler(this.listDateQuickAccess_SelectedIndexChanged);
            // 
            // DateQuickAccess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.listDateQuickAccess);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.MinimumSize = new System.Drawing.Size(230, 337);
            this.Name = "DateQuickAccess";
            this.Size = new System.Drawing.Size(230, 337);
            this.Load += new System.EventHandler(this.DateQuickAccess_Load);
            this.Enter += new System.EventHandler(this.DateQuickAccess_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.listDateQuickAccess)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.ListBoxControl listDateQuickAccess;
    }
}
