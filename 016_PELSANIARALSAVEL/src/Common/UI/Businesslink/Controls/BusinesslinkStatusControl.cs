/*
 * Shows the combined Businesslink status of one company in a label. Connect must run before
 * RefreshStatus, because RefreshStatus uses the ViewModel that Connect creates. The label keeps
 * its plain caption until the first refresh.
 */
using System;
using System.Windows.Forms;
using DevExpress.Xpo;
using PELSANIA.RALSAVEL.Common.UI.Businesslink.ViewModel;

namespace PELSANIA.RALSAVEL.Common.UI.Businesslink.Controls
{
    /// <summary>Shows the combined Businesslink status (BusinesslinkViewModel.ServiceStatus) of the company.</summary>
    public class BusinesslinkStatusControl : DevExpress.XtraEditors.XtraUserControl
    {
        private readonly DevExpress.XtraEditors.LabelControl label;
        public BusinesslinkViewModel ViewModel { get; private set; }

        public BusinesslinkStatusControl()
        {
            label = new DevExpress.XtraEditors.LabelControl { Dock = DockStyle.Fill, Text = "Businesslink" };
            Controls.Add(label);
        }

        /// <summary>
        /// Calling Connect again replaces the view model, so later refreshes use the new session
        /// and company.
        /// </summary>
        public void Connect(Session session, int idFirmy)
        {
            ViewModel = new BusinesslinkViewModel(session, idFirmy);
        }

        public void RefreshStatus()
        {
            // The view model is refreshed first so that the label shows the status just read.
            ViewModel.RefreshStatus();
            label.Text = "Businesslink:" + Environment.NewLine + ViewModel.ServiceStatus; // two lines: the status reads whole in its narrow slot
        }
    }
}
