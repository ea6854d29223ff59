/*
 * Shows a form with two grids on a separate STA thread and feeds clicks and key presses through
 * the controls' protected handlers. The hub is given only the form as TopControl and must report
 * the grid, view and row object of the latest user action.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using PELSANIA.RALSAVEL.RD.Extras;
using Xunit;

namespace Tests.DevExpressStandIn
{
    // J22: 001's GridSelectionHub on a form with two grids follows the grid and the row the user is on.
    public class GridSelectionHubTests
    {
        /// <summary>
        /// ToString returns Name so that assertion messages and grid cells show the row's name.
        /// </summary>
        public class Item { public string Name { get; set; } public override string ToString() => Name; }

        /// <summary>
        /// Windows Forms controls need a single-threaded apartment. An exception on the worker is
        /// captured and rethrown on the test thread, with the original as its inner exception, so
        /// xUnit reports it as a test failure.
        /// </summary>
        static void RunSta(Action body)
        {
            Exception error = null;
            var t = new Thread(() => { try { body(); } catch (Exception e) { error = e; } });
            t.SetApartmentState(ApartmentState.STA); t.Start(); t.Join();
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>
        /// Each grid gets three rows named prefix + "0" to "2", sized 200 by 200 at x. With the
        /// second grid at x 220 the two do not overlap.
        /// </summary>
        static (GridControl grid, GridView view, Item[] rows) AddGrid(Form form, string prefix, int x)
        {
            var rows = new[] { new Item { Name = prefix + "0" }, new Item { Name = prefix + "1" }, new Item { Name = prefix + "2" } };
            var grid = new GridControl { Location = new Point(x, 0), Size = new Size(200, 200) };
            var view = new GridView(grid);
            grid.MainView = view;
            grid.DataSource = rows;
            form.Controls.Add(grid);
            return (grid, view, rows);
        }

        // A left click on a row, the way the mouse reaches the grid.
        static void Click(GridControl grid, GridView view, int rowHandle)
        {
            // y is the top of the rows area plus rowHandle times an assumed row height (font
            // height + 6), plus 3 to land inside the row. With a font height of 13 and row 2, that
            // is top + 41.
            int y = view.ViewInfo.ViewRects.Rows.Top + rowHandle * (grid.Font.Height + 6) + 3;
            // OnMouseDown is protected, so it is reached through reflection. DoEvents then lets
            // the messages the click queued be handled before the hub is read.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 40, y, 0) });
            Application.DoEvents();
        }

        [Fact]
        public void HubFollowsFocusedGridAndRow()
        {
            RunSta(() =>
            {
                using (var form = new Form { Size = new Size(460, 260) })
                {
                    var a = AddGrid(form, "a", 0);
                    var b = AddGrid(form, "b", 220);
                    form.Show(); Application.DoEvents();
                    // The hub is created after the form is shown and before any click, so its
                    // first reading comes from the click on grid b.
                    var hub = new GridSelectionHub { TopControl = form };

                    Click(b.grid, b.view, 1);
                    Assert.Same(b.grid, hub.SelectedGridControl);
                    Assert.Same(b.view, hub.SelectedGridView);
                    Assert.Same(b.rows[1], hub.SelectedObject);

                    Click(a.grid, a.view, 2);
                    Assert.Same(a.grid, hub.SelectedGridControl);
                    Assert.Same(a.view, hub.SelectedGridView);
                    Assert.Same(a.rows[2], hub.SelectedRow<Item>());
                    Assert.Equal(new[] { a.rows[2] }, hub.GetSelectedRows<Item>());

                    // Keys move the row in the focused grid; rows moved in the other grid do not reach the hub.
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(a.grid, new object[] { new KeyEventArgs(Keys.Up) });
                    Assert.Same(a.rows[1], hub.SelectedObject);
                    // Moving grid b's focus row in code is not an action in the focused grid, so
                    // the hub keeps a's row.
                    b.view.FocusedRowHandle = 0;
                    Assert.Same(a.rows[1], hub.SelectedObject);
                }
            });
        }
    }
}
