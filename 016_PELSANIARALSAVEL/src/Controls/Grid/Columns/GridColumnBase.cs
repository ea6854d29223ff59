/*
 * Grid column subclass with two designer-editable options that are saved with the layout, plus its
 * designer. Setting CustomColumnMode rewrites the cell and header alignment and the display and
 * group formats for the preset modes. Setting FillEmptySpace stores a flag; once the column
 * belongs to a view and is not loading, it either widens itself and clears the flag on another
 * column, or best-fits itself. The designer builds a smart-tag action list once and caches it. The
 * RalsavelCategory attribute places both options on the RalsavelPropertyTab tab.
 */
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.XtraGrid.Columns;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;


namespace PELSANIA.RALSAVEL.Controls.Grid.Columns
{
    /// <summary>
    /// Klasa rozszerzająca natywną DevExpressową klasę GridColumn.
    /// </summary>
    [Designer(typeof(GridColumnBaseDesigner)), System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    [PropertyTab(typeof(RalsavelPropertyTab), PropertyTabScope.Component)]
    public class GridColumnBase : GridColumn
    {
        public GridColumnBase()
        {
        }

        private bool fillEmptySpace = false;
        private CustomColumnMode customColumnMode = CustomColumnMode.None;

        /// <summary>
        /// XtraSerializableProperty makes the value part of the saved and restored grid layout.
        /// </summary>
        [XtraSerializableProperty]
        [Browsable(true),
        RalsavelCategory,
        DisplayName("Tryb kolumny"),
        Description("TODO: w trakcie budowy")]
        public CustomColumnMode CustomColumnMode
        {
            get
            {
                return customColumnMode;
            }
            set
            {
                // The mode is stored before the switch, so the getter returns it even for modes
                // that change nothing.
                customColumnMode = value;

                switch (customColumnMode)
                {
                    // None keeps the current appearance and formats; switching from Kwota to None
                    // leaves right alignment and the "N" format in place, and only Default resets
                    // them.
                    case CustomColumnMode.None:
                        break;
                    case CustomColumnMode.Default:
                        this.AppearanceCell.Options.UseTextOptions = false;
                        this.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
                        this.AppearanceHeader.Options.UseTextOptions = false;
                        this.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
                        this.DisplayFormat.FormatString = "";
                        this.DisplayFormat.FormatType = DevExpress.Utils.FormatType.None;
                        this.GroupFormat.FormatString = "";
                        this.GroupFormat.FormatType = DevExpress.Utils.FormatType.None;
                        break;
                    // Right-aligns cells and header and formats values with "N". For example,
                    // 1234.5 is shown with group separators and the culture's default number of
                    // decimal digits, and group rows use the same format.
                    case CustomColumnMode.Kwota:
                        this.AppearanceCell.Options.UseTextOptions = true;
                        this.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        this.AppearanceHeader.Options.UseTextOptions = true;
                        this.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        this.DisplayFormat.FormatString = "N";
                        this.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        this.GroupFormat.FormatString = "N";
                        this.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        break;
                    // Tekst, like None, leaves the appearance unchanged.
                    case CustomColumnMode.Tekst:
                        break;
                    default:
                        break;
                }
            }
        }

        [XtraSerializableProperty]
        [Browsable(true),
        RalsavelCategory,
        DisplayName("Wypełnij pustą przestrzeń"),
        Description("Do prawidłowego działania opcja wymaga przestawienia ColumnAutoWidth na False oraz ustawienie MaxWidth")]
        public bool FillEmptySpace
        {
            get
            {
                return fillEmptySpace;
            }
            set
            {
                SetFillEmptySpace(value);
            }
        }

        protected virtual void SetFillEmptySpace(bool value)
        {
            fillEmptySpace = value;

            // While loading, or before the column is added to a view, only the flag is stored and
            // the layout is left alone.
            if (IsLoading || View == null)
                return;

            if (fillEmptySpace)
            {
                // Changes the width by one pixel when the option is switched on.
                this.Width = this.Width + 1;
                // Stops after the first other column that has the flag set. Clearing that flag
                // runs its own setter and best-fits it, so at most one other column is reset per
                // call.
                for (int i = 0; i < View.Columns.Count; i++)
                {
                    if (View.Columns[i] != this)
                    {
                        // Expects every column in the view to be a GridColumnBase, as
                        // GridColumnCollectionBase creates them.
                        GridColumnBase column = (GridColumnBase)View.Columns[i];
                        if (column.FillEmptySpace)
                        {
                            column.FillEmptySpace = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                // Switching the option off resizes the column to fit its content.
                BestFit();
            }
        }
    }

    /// <summary>
    /// Designer dla GridColumnBase.
    /// </summary>
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public class GridColumnBaseDesigner : ComponentDesigner
    {
        private DesignerActionListCollection actionLists = null;

        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Built on first access; later reads return the same cached collection.
                if (actionLists == null)
                {
                    actionLists = new DesignerActionListCollection();
                    actionLists.Add(new GridColumnBaseActionList(this.Component));
                }
                return actionLists;
            }
        }



        public GridColumnBaseDesigner()
        {

        }

        internal class GridColumnBaseActionList : DesignerActionList
        {
            private DesignerActionUIService designerActionUISvc = null;

            public GridColumnBaseActionList(IComponent component) : base(component)
            {
                // The "as" cast leaves the field null when the designer host does not provide this
                // service.
                this.designerActionUISvc = GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
            }

            public override DesignerActionItemCollection GetSortedActionItems()
            {
                DesignerActionItemCollection items = new DesignerActionItemCollection();
                // The item finds its method by the name "AboutAuthor" through reflection, so
                // renaming that private method breaks the item without any compile error.
                items.Add(new DesignerActionMethodItem(this, "AboutAuthor", "Author", true));
                return items;
            }

            private void AboutAuthor()
            {
                System.Windows.Forms.MessageBox.Show("GridColumnBase is written by Jan Nowak");
            }
        }
    }
}
