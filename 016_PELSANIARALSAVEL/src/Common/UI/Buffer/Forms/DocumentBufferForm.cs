/*
 * A window that shows the document buffer control across its whole area, with a filter panel
 * docked to the left that starts hidden. The constructor stores the product code and company id
 * and registers the form with the given database. ConnectToDatabase gives the buffer control a new
 * unit of work from that database, together with the stored product code and company id.
 * DisconnectFromDatabase tells the control to disconnect. Key presses are offered to the buffer
 * control first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.ComponentModel;
using PELSANIA.RALSAVEL.Common.UI.Buffer.Controls;
using PELSANIA.RALSAVEL.Common.UI.Properties;
using PELSANIA.RALSAVEL.Administrator;
using PELSANIA.RALSAVEL.Common.Model;
using PELSANIA.RALSAVEL.Common.UI.Forms;
using DevExpress.XtraBars;
using PELSANIA.RALSAVEL.Classes;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using PELSANIA.RALSAVEL.Common.Model.BUF;
using PELSANIA.RALSAVEL.Common.UI.Buffer.ViewModel;
using PELSANIA.RALSAVEL.Common.UI.Buffer.Helpers;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.Data.SqlClient;

namespace PELSANIA.RALSAVEL.Common.UI.Buffer.Forms
{
    public class DocumentBufferForm : DevExpress.XtraEditors.XtraForm, IRalsavelXPDatabaseConnectable
    {
        private PELSANIA.RALSAVEL.Classes.SkinManager skinManager;
        private PELSANIA.RALSAVEL.Common.UI.Buffer.Controls.DocumentFilter documentFilter1;
        private PELSANIA.RALSAVEL.Common.UI.Buffer.Controls.DocumentBufferControl documentBufferControl1;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private ProductCodeId ProductCodeId { get; }
        private int IdFirmy { get; }

        private System.ComponentModel.IContainer components = null;

        public DocumentBufferForm(RalsavelXPDatabase ralsavelXPDatabase, ProductCodeId productCodeId, int idFirmy)
        {
            InitializeComponent();
            this.ProductCodeId = productCodeId;
            this.IdFirmy = idFirmy;
            // Registration comes after ProductCodeId and IdFirmy are assigned, because
            // ConnectToDatabase reads both; a connect made during registration therefore already
            // sees them.
            ralsavelXPDatabase.Register(this);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form sees keys before its child
            // controls do. The base handler runs only when the control's HandleOnKeyDown returns
            // true.
            if (documentBufferControl1.HandleOnKeyDown(e))
                base.OnKeyDown(e);
        }

        public void ConnectToDatabase(RalsavelXPDatabase db)
        {
            // Every connect asks the database for a fresh unit of work instead of reusing an
            // earlier one.
            documentBufferControl1.Connect(db.GetNewUnitOfWork(), ProductCodeId, IdFirmy);
        }

        public void DisconnectFromDatabase(RalsavelXPDatabase db)
        {
            documentBufferControl1.Disconnect();
        }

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
            components = new System.ComponentModel.Container();
            popupMenu = new PopupMenu(components);
            documentBufferControl1 = new DocumentBufferControl();
            documentFilter1 = new DocumentFilter();
            skinManager = new PELSANIA.RALSAVEL.Classes.SkinManager();
            ((System.ComponentModel.ISupportInitialize)popupMenu).BeginInit();
            SuspendLayout();
            // 
            // popupMenu
            // 
            popupMenu.Name = "popupMenu";
            // 
            // documentBufferControl1
            // 
            documentBufferControl1.Dock = DockStyle.Fill;
            documentBufferControl1.Location = new System.Drawing.Point(256, 0);
            documentBufferControl1.Margin = new Padding(3, 1, 3, 1);
            documentBufferControl1.Name = "documentBufferControl1";
            documentBufferControl1.Size = new Size(1029, 658);
            documentBufferControl1.TabIndex = 2;
            // 
            // documentFilter1
            // 
            documentFilter1.Dock = DockStyle.Left;
            documentFilter1.Location = new System.Drawing.Point(0, 0);
            documentFilter1.Margin = new Padding(3, 8, 3, 8);
            documentFilter1.Name = "documentFilter1";
            documentFilter1.Size = new Size(256, 658);
            documentFilter1.TabIndex = 1;
            documentFilter1.Visible = false;
            // 
            // DocumentBufferForm
            // 
            AutoScaleDimensions = new SizeF(8F, 19F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1285, 658);
            Controls.Add(documentBufferControl1);
            Controls.Add(documentFilter1);
            Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 238);
            ((DevExpress.Utils.ImageOptions)IconOptions).Image = (System.Drawing.Image)Resources.erp_5;
            KeyPreview = true;
            Margin = new Padding(3, 4, 3, 4);
            Name = "DocumentBufferForm";
            Text = "Bufor dokumentów";
            ((System.ComponentModel.ISupportInitialize)popupMenu).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
