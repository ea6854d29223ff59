/*
 * A modal yes/no dialog that shows the text in a read-only memo. tak starts false and only the Tak
 * button sets it, so closing with Nie, Escape or the window's close button leaves it false. The
 * caller reads tak after ShowDialog returns.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace zarzadzanieUslugamiBase
{
    /// <summary>
    /// A yes/no question; tak is true when the user answered "Tak".
    /// </summary>
    public class Pytanie : XtraForm
    {
        public bool tak { get; private set; }

        public Pytanie(string _text)
        {
            MemoEdit memo = new MemoEdit() { Dock = DockStyle.Fill, Text = _text };
            memo.Properties.ReadOnly = true;
            SimpleButton btnTak = new SimpleButton() { Text = "Tak", Dock = DockStyle.Right, Width = 90 };
            SimpleButton btnNie = new SimpleButton() { Text = "Nie", Dock = DockStyle.Right, Width = 90 };
            btnTak.Click += (s, e) => { tak = true; Close(); };
            btnNie.Click += (s, e) => Close();
            PanelControl panel = new PanelControl() { Dock = DockStyle.Bottom, Height = 36 };
            panel.Controls.Add(btnTak);
            panel.Controls.Add(btnNie);
            Controls.Add(memo);
            Controls.Add(panel);
            Text = "Pytanie";
            StartPosition = FormStartPosition.CenterScreen;
            Width = 460; Height = 220;
            // Escape clicks Nie through CancelButton, so tak stays false.
            CancelButton = btnNie;
        }
    }
}
