/*
 * A user control showing two radio choices, not posted and posted.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.Common.UI.Buffer.Controls
{
    public partial class DocumentFilter : XtraUserControl
    {
        public DocumentFilter()
        {
            InitializeComponent();
        }
    }
}
