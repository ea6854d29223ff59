using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.DPI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.EditForm.Helpers;

namespace PELSANIA.RALSAVEL.Controls.Grid.Views.GridView
{
    // This class is used to skip standard KeyDown events and call the code we need when the user presses a key.
    public class CusttomEditFormController : EditFormController
    {
        /// <summary>
        /// This function is called whenever EditFormController creates an EditForm. We set property KeyPreview
        /// on this form in order to receive KeyDown events.
        /// </summary>
        /// <param name="rowHandle"></param>
        /// <returns></returns>
        public override DevExpress.XtraEditors.XtraForm CreateEditForm(int rowHandle)
        {
            // KeyPreview lets the form see keys before the focused editor, so F10 and Esc work
            // from any field.
            XtraForm form = base.CreateEditForm(rowHandle);
            form.KeyPreview = true;
            form.KeyDown += Form_KeyDown;
            return form;
        }

        /// <summary>
        /// This function is called whenever user presses a key. Here we call the code we need to.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // The Save button matches the key against its configured shortcuts. It exists only
            // after CreateButtonsPanel has built the panel.
            operationButtonSave.HandleOnKeyDown(e);
        }


        OperationButton operationButtonSave = null;
        /// <summary>
        /// Scale helper of the owning view, used for button spacing and panel height.
        /// </summary>
        private DevExpress.Utils.DPI.ScaleHelper scaleDpi;
        // Here let's just remember the Scale factor of the view.
        // We will use this for correct button placement.
        public CusttomEditFormController(IEditFormOwner owner, ScaleHelper scaleDpi) : base(owner)
        {
            this.scaleDpi = scaleDpi;
        }

        protected override System.Windows.Forms.Control CreateButtonsPanel()
        {
            // This function is called whenever EditFormController needs to add standard OK and Cancel buttons
            // to the Detail Form. Here we just add our own buttons instead.
            PanelControl bp = new PanelControl();
            bp.Dock = DockStyle.Bottom;
            bp.Height = 40;
            bp.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

            // Panel Separator (border)
            LabelControl panelSeparator = new LabelControl();
            panelSeparator.LineLocation =  DevExpress.XtraEditors.LineLocation.Bottom;
            panelSeparator.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            panelSeparator.LineVisible = true;
            panelSeparator.Dock = DockStyle.Top;
            bp.Controls.Add(panelSeparator);

            

            // Buttons
            operationButtonSave = new OperationButton();
            operationButtonSave.Text = "";
            // These start positions are provisional. Below, the buttons are shifted left so they
            // sit near the panel's right edge.
            operationButtonSave.Left = 30;
            operationButtonSave.Top = panelSeparator.Height;
            operationButtonSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            operationButtonSave.Tag = "OkButton";
            // A read-only view keeps Save disabled, so the row cannot be committed from the form.
            operationButtonSave.Enabled = !this.View.OptionsBehavior.ReadOnly;
            // Save goes through the standard update path and is bound to F10.
            operationButtonSave.SetProperties(new Classes.MenuOperationItem() { ItemShortcutKey = System.Windows.Forms.Keys.F10, OperationName = "Zapisz", ItemShortcutDisplayText = "F10", OperationHandler = (s, e) => this.OnUpdateButtonClick() });
            bp.Controls.Add(operationButtonSave);

            OperationButton operationButtonCancel = new OperationButton();
            operationButtonCancel.Text = "Anuluj";
            operationButtonCancel.Left = 120;
            operationButtonCancel.Top = panelSeparator.Height;
            operationButtonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            operationButtonCancel.Tag = "CancelButton";
            // Cancel goes through the standard cancel path and is bound to Esc.
            operationButtonCancel.SetProperties(new Classes.MenuOperationItem() { ItemShortcutKey = Keys.Escape, OperationName = "Anuluj", ItemShortcutDisplayText = "Esc", OperationHandler = (s, e) => this.OnCancelButtonClick() });
            bp.Controls.Add(operationButtonCancel);

            // Adjust Form width & buttons left
            int spaceBetween = scaleDpi.ScaleHorizontal(10);
            // Cancel moves left until its right edge is spaceBetween from the panel edge. Example:
            // panel 400, Cancel right edge 500, spacing 10 gives a shift of 110. Save then keeps
            // spaceBetween to the left of Cancel. Buttons are only ever moved left, never right.
            if (operationButtonCancel.Right + spaceBetween > bp.Width)
                operationButtonCancel.Left -= operationButtonCancel.Right + spaceBetween - bp.Width;
            if (operationButtonSave.Right + spaceBetween > operationButtonCancel.Left)
                operationButtonSave.Left -= operationButtonSave.Right + spaceBetween - operationButtonCancel.Left;

            // Adjust panel height
            bp.Height = operationButtonSave.Height + panelSeparator.Height + scaleDpi.ScaleVertical(14);

            // Return the panel
            return bp;
        }
    }
}
