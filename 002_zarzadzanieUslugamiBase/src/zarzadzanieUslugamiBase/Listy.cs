/*
 * ListaBase keeps two parallel lists: the entity objects and the rows projected from them, with
 * the grid bound to the rows. Wybrany maps the focused grid row back to its entity by its index in
 * the row list. The subclasses share one filter: with no database given everything is listed;
 * otherwise only general jobs, or items whose database guid, program code and company all match.
 * ListaZadan opens the other lists with the same filter arguments, so a company's windows stay
 * limited to that company.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using PELSANIA.RALSAVEL;
using zarzadzanieUslugamiBase.WAPRO_UPDATE;

namespace zarzadzanieUslugamiBase
{
    /// <summary>
    /// Common frame of the list windows the host opens (jobs, schedules, steps, log): a read-only grid of
    /// rows and a row of buttons. Each row is shown through a projection; the object behind the focused row is Wybrany.
    /// </summary>
    public class ListaBase<T> : XtraForm
    {
        protected readonly GridControl grid = new GridControl() { Dock = DockStyle.Fill };
        protected readonly GridView widok = new GridView();
        protected readonly PanelControl przyciski = new PanelControl() { Dock = DockStyle.Bottom, Height = 36 };
        /// <summary>
        /// obiekty and wiersze are index-aligned: wiersze[i] was projected from obiekty[i]. Pokaz
        /// replaces both together, and Wybrany depends on that alignment.
        /// </summary>
        private List<T> obiekty = new List<T>();
        private List<object> wiersze = new List<object>();

        public ListaBase(string _tytul)
        {
            Text = _tytul;
            Width = 900; Height = 500;
            StartPosition = FormStartPosition.CenterScreen;
            grid.MainView = widok;
            // The grid is read-only; changes are made only through the dialogs that the buttons
            // open.
            widok.OptionsBehavior.Editable = false;
            Controls.Add(grid);
            Controls.Add(przyciski);
            // Zamknij is added in the constructor, so every list has it before the subclass adds
            // its own buttons.
            Przycisk("Zamknij", Close);
            KeyPreview = true;
            // KeyPreview lets the form see Escape even while the grid has focus.
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        protected void Przycisk(string _tekst, Action _akcja)
        {
            SimpleButton b = new SimpleButton() { Text = _tekst, Dock = DockStyle.Right, Width = 110 };
            b.Click += (s, e) => { try { _akcja(); } catch (Exception ex) { new Ostrzezenie(ex.Message).ShowDialog(); } };
            przyciski.Controls.Add(b);
        }

        protected void Pokaz(IEnumerable<T> _obiekty, Func<T, object> _wiersz)
        {
            // The input is materialised once, so the filter is not run again and the indexes stay
            // fixed until the next Pokaz.
            obiekty = _obiekty.ToList();
            wiersze = obiekty.Select(_wiersz).ToList();
            // The grid takes its columns from the property names of the projected anonymous type.
            grid.DataSource = wiersze;
        }

        protected T Wybrany
        {
            get
            {
                // With nothing focused, GetFocusedRow gives no row, IndexOf returns -1, and the
                // exception is shown by the button wrapper.
                int i = wiersze.IndexOf(widok.GetFocusedRow());
                if (i < 0) throw new Exception("Nie wybrano pozycji");
                return obiekty[i];
            }
        }
    }

    /// <summary>The jobs of a company (or all jobs); opens their schedules, steps and log.</summary>
    public class ListaZadan : ListaBase<dbJOBS>
    {
        public ListaZadan(string serwer, bool win, Data dane) : this(serwer, null, win, 0, 0, null, dane) { }

        public ListaZadan(string serwer, string baza, bool win, int prg_kod, int firma, string uzytkownik, Data dane) : base("Czynności automatyczne")
        {
            // Each window reads through a new unit of work of the main database.
            DevExpress.Xpo.XPCollection<dbJOBS> jobs = new DevExpress.Xpo.XPCollection<dbJOBS>(dane.MainDB.GetNewUnitOfWork());
            dbDATABASE_GUIDS db = Data.pobierz_baze(baza, jobs.Session, serwer, win, false);
            // With db null every job is shown. Otherwise general jobs always pass, and others only
            // when guid, program code and company all match; for example, with firma 3 a matching
            // job of company 3 is shown, and one of company 4 only if it is general.
            Pokaz(jobs.ToList().Where(j => db == null || j.general || (j.database_guid == db && (int)j.prg_kod == prg_kod && j.company_id == firma)),
                j => new { Nazwa = j.job_name, Kategoria = j.category_id == null ? "" : j.category_id.name, Aktywne = j.enabled, Ostatnie = j.prev_run, Nastepne = j.next_run });
            // Each button picks the unfiltered or filtered constructor from db, so the child
            // window keeps the same company filter.
            Przycisk("Log", () => (db == null ? new Log(Wybrany, serwer, win, false) : new Log(Wybrany, db, (ProductCodeId)prg_kod, firma, uzytkownik, serwer, win)).ShowDialog());
            Przycisk("Etapy", () => (db == null ? new ListaEtapow(serwer, win, Wybrany, false) : new ListaEtapow(serwer, win, Wybrany, db, (ProductCodeId)prg_kod, firma, uzytkownik, false)).ShowDialog());
            Przycisk("Harmonogramy", () => (db == null ? new ListaHarmonogramow(serwer, win, Wybrany, false) : new ListaHarmonogramow(serwer, win, Wybrany, db, (ProductCodeId)prg_kod, firma, uzytkownik)).ShowDialog());
        }
    }

    /// <summary>The schedules of a job (of one company when given); Edytuj opens Harmonogram on the chosen one.</summary>
    public class ListaHarmonogramow : ListaBase<dbSCHEDULES>
    {
        /// <summary>
        /// Passing a null database turns off the company filter in the main constructor.
        /// </summary>
        public ListaHarmonogramow(string serwer, bool win, dbJOBS zadanie, bool wszystkie) : this(serwer, win, zadanie, null, ProductCodeId.None, 0, null) { }

        public ListaHarmonogramow(string serwer, bool win, dbJOBS zadanie, dbDATABASE_GUIDS baza, ProductCodeId prg_kod, int firma, string uzytkownik) : base("Harmonogramy: " + zadanie.job_name)
        {
            // odswiez reloads the schedules from the database before filtering, so changes saved
            // in Harmonogram appear after the dialog closes.
            Action odswiez = () =>
            {
                zadanie.dbSCHEDULESCollection.Reload();
                Pokaz(zadanie.dbSCHEDULESCollection.ToList().Where(s => baza == null || zadanie.general || (s.database_guid == baza && s.prg_kod == prg_kod && s.company_id == firma)),
                    s => new { Nazwa = s.name, Opis = s.description, Aktywny = s.enabled, Czestotliwosc = s.freq_type.ToString(), Nastepne = s.next_run });
            };
            odswiez();
            Przycisk("Edytuj", () => { new Harmonogram(zadanie, Wybrany).ShowDialog(); odswiez(); });
        }
    }

    /// <summary>The planned steps of a job (of one company when given).</summary>
    public class ListaEtapow : ListaBase<dbJOBSTEPS>
    {
        public ListaEtapow(string serwer, bool win, dbJOBS zadanie, bool wszystkie) : this(serwer, win, zadanie, null, ProductCodeId.None, 0, null, wszystkie) { }

        public ListaEtapow(string serwer, bool win, dbJOBS zadanie, dbDATABASE_GUIDS baza, ProductCodeId prg_kod, int firma, string uzytkownik, bool wszystkie) : base("Zaplanowane: " + zadanie.job_name)
        {
            // The same company filter is applied to the steps; the list is built once, with no
            // reload.
            Pokaz(zadanie.dbJOBSTEPSCollection.ToList().Where(s => baza == null || zadanie.general || (s.database_guid == baza && s.prg_kod == prg_kod && s.company_id == firma)),
                s => new { Rodzaj = s.command_type == null ? "" : s.command_type.name, Opis = s.description, Akcja = s.step_action, Status = s.status == null ? "" : s.status.name });
        }
    }

    /// <summary>The run history of a job's schedules with the messages of their steps.</summary>
    public class Log : ListaBase<dbJOBHISTORY>
    {
        public Log(dbJOBS zadanie, string serwer, bool win, bool wszystkie) : this(zadanie, null, ProductCodeId.None, 0, null, serwer, win) { }

        public Log(dbJOBS zadanie, dbDATABASE_GUIDS baza, ProductCodeId prg_kod, int firma, string uzytkownik, string serwer, bool win) : base("Log: " + zadanie.job_name)
        {
            // The history of every schedule that passes the filter, merged into one list with the
            // newest run first.
            Pokaz(zadanie.dbSCHEDULESCollection.ToList().Where(s => baza == null || zadanie.general || (s.database_guid == baza && s.prg_kod == prg_kod && s.company_id == firma))
                    .SelectMany(s => s.dbJOBHISTORYCollection).OrderByDescending(h => h.run_date),
                h => new { Data = h.run_date, Status = h.status_wyswietlany, Czas = h.run_duration, Etapy = h.step_count, Komputer = h.host, Opis = h.status_description });
            // Shows one line per step of the chosen run, as "date status: message"; a step with no
            // status shows an empty status.
            Przycisk("Etapy", () => new Ostrzezenie(string.Join(Environment.NewLine, Wybrany.JOBSTEPHISTORies.ToList()
                .Select(e => e.run_date + " " + (e.run_status == null ? "" : e.run_status.name) + ": " + e.message))).ShowDialog());
        }
    }
}
