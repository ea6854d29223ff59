/*
 * Shows the result of a validation run in a form. The constructor checks the concrete type of the
 * collector it receives and builds the matching viewer for it. Four collector types are
 * recognised. Each viewer gets that collector's Item type as its error and warning data source,
 * fills the whole client area, and is exposed through Viewer. Any other argument throws
 * ArgumentException, including null, because null matches no type test. InitializeComponent sets
 * the form's size, icon and skin before the viewer is added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PELSANIA.RALSAVEL.Classes;
using PELSANIA.RALSAVEL.Controls;
using PELSANIA.RALSAVEL.Interfaces;

namespace PELSANIA.RALSAVEL.Forms
{
    public class ViewValidationResultForm : DevExpress.XtraEditors.XtraForm
    {
        #region Properties

        SkinManager skinManager;

        public IValidationCollector Collector { get; private set; }
        public IValidationResultViewer Viewer { get; private set; }

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region constructors

        public ViewValidationResultForm(IValidationCollector validationCollector)
        {
            // Runs first so that the form's size, minimum size and skin are in place before the
            // viewer is docked into it.
            InitializeComponent();

            // The type tests run in order, so a collector that derives from one of the listed
            // types gets the viewer of the first type it matches.
            if (validationCollector is XmlValidationCollector)
            {
                // Fill docking makes the viewer cover the form. The as cast cannot give null here,
                // because the is test just succeeded.
                XmlValidationResultViewer viewer = new XmlValidationResultViewer()
                {
                    DataSourceErrors = typeof(XmlValidationCollector.Item),
                    DataSourceWarnings = typeof(XmlValidationCollector.Item),
                    Dock = DockStyle.Fill,
                    Location = new Point(0, 0),
                    TabIndex = 0,
                    Collector = validationCollector as XmlValidationCollector
                };
                this.Viewer = viewer;
            }
            else if(validationCollector is ProcessValidationCollector)
            {
                ProcessValidationResultViewer viewer = new ProcessValidationResultViewer()
                {
                    DataSourceErrors = typeof(ProcessValidationCollector.Item),
                    DataSourceWarnings = typeof(ProcessValidationCollector.Item),
                    Dock = DockStyle.Fill,
                    Location = new Point(0, 0),
                    TabIndex = 0,
                    Collector = validationCollector as ProcessValidationCollector
                };
                this.Viewer = viewer;
            }
            else if (validationCollector is UpoValidationCollector)
            {
                UpoValidationResultViewer viewer = new UpoValidationResultViewer()
                {
                    DataSourceErrors = typeof(UpoValidationCollector.Item),
                    DataSourceWarnings = typeof(UpoValidationCollector.Item),
                    Dock = DockStyle.Fill,
                    Location = new Point(0, 0),
                    TabIndex = 0,
                    Collector = validationCollector as UpoValidationCollector
                };
                this.Viewer = viewer;
            }
            else if (validationCollector is SendValidationCollector)
            {
                SendValidationResultViewer viewer = new SendValidationResultViewer()
                {
                    DataSourceErrors = typeof(SendValidationCollector.Item),
                    DataSourceWarnings = typeof(SendValidationCollector.Item),
                    Dock = DockStyle.Fill,
                    Location = new Point(0, 0),
                    TabIndex = 0,
                    Collector = validationCollector as SendValidationCollector
                };
                this.Viewer = viewer;
            }
            else
                throw new ArgumentException("Nieprawidłowy typ obiektu zbierającego dane z walidacji");

            // Suspending layout around the add batches the layout work. ResumeLayout(false) leaves
            // any pending layout for the next layout pass.
            this.SuspendLayout();
            this.Controls.Add(this.Viewer as Control);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal. base.Dispose also
            // disposes the form's child controls, including the added viewer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewValidationResultForm));
            this.skinManager = new PELSANIA.RALSAVEL.Classes.SkinManager();
            this.SuspendLayout();
            // 
            // ViewValidationResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1102, 555);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LookAndFeel.SkinName = "RALSAVEL-Skin-v2";
            this.MinimumSize = new System.Drawing.Size(800, 594);
            this.Name = "ViewValidationResultForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Podgląd wyniku walidacji";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
