// 001 (J22): a host form with two grids and a GridSelectionHub, placed as the form designer writes them; the
// status line and the console show the grid, view and row the hub reports as the user moves between the grids.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using PELSANIA.RALSAVEL.RD.Extras;

namespace Examples
{
    static class Grids
    {
        /// <summary>
        /// Row object for both grids; Lp numbers the rows from 1.
        /// </summary>
        public class Pozycja { public string Nazwa { get; set; } public int Lp { get; set; } }

        class HostForm : DevExpress.XtraEditors.XtraForm
        {
            /// <summary>
            /// The hub is created with this container, so disposing the container in Dispose also
            /// disposes the hub.
            /// </summary>
            readonly IContainer components = new Container();
            readonly GridSelectionHub gridSelectionHub1;
            readonly Label status = new Label { Dock = DockStyle.Bottom, Height = 40 };

            public HostForm(string[] lewa, string[] prawa)
            {
                Text = "GridSelectionHub"; ClientSize = new Size(520, 300);
                gridSelectionHub1 = new GridSelectionHub(components);
                AddGrid("gridLewa", lewa, new Point(10, 10));
                AddGrid("gridPrawa", prawa, new Point(265, 10));
                Controls.Add(status);
                // Set once both grids and the status label have been added to the form.
                gridSelectionHub1.TopControl = this;
                gridSelectionHub1.GridControlFocusChanged += (s, e) => Report();
                gridSelectionHub1.GridViewFocusedRowObjectChanged += (s, e) => Report();
                // The first call fills the status line before any hub event fires.
                Report();
            }

            void AddGrid(string name, string[] rows, Point location)
            {
                var grid = new GridControl { Name = name, Location = location, Size = new Size(245, 240) };
                var view = new GridView(grid) { Name = name + "View" };
                grid.MainView = view;
                // Each string becomes a row numbered by its position; for example "a,b" gives {a,
                // 1} and {b, 2}.
                grid.DataSource = rows.Select((r, i) => new Pozycja { Nazwa = r, Lp = i + 1 }).ToList();
                Controls.Add(grid);
            }

            void Report()
            {
                // Each part falls back to "-" when the hub reports no grid, view or row.
                string text = $"Siatka: {gridSelectionHub1.SelectedGridControl?.Name ?? "-"}, widok: {gridSelectionHub1.SelectedGridView?.Name ?? "-"}, "
                    + $"wiersz: {gridSelectionHub1.SelectedRow<Pozycja>()?.Nazwa ?? "-"}, zaznaczonych: {gridSelectionHub1.SelectedRowsCount}";
                status.Text = text;
                Console.WriteLine(text);
            }

            protected override void Dispose(bool disposing)
            {
                // components is disposed only on an explicit dispose, not when called from a
                // finalizer.
                if (disposing) components.Dispose();
                base.Dispose(disposing);
            }
        }

        public static int Run(string[] args)
        {
            if (args.Length < 2) { Console.Error.WriteLine("grids <rows,...> <rows,...>"); return 2; }
            // Each argument is split on commas into the rows of one grid.
            Application.Run(new HostForm(args[0].Split(','), args[1].Split(',')));
            return 0;
        }
    }
}
