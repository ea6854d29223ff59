/*
 * Edits one job's schedule record in a modal dialog and saves it through the job's XPO session.
 * The constructor stamps the record and narrows the operation lookup to the job's category. It
 * then loads the record into the controls with odswiez_okno and builds the frequency unit list
 * with zmienOpisczestotliwosci. While the user edits, ukryjOdkryj enables or hides controls to
 * match the one-time box, the chosen unit and the end-date radio buttons, and
 * zmienOpisczestotliwosci rewords the units for the interval. zatwierdz runs from the OK button or
 * F10: it validates, copies the controls back, commits, sets zatwierdzono and closes, and any
 * failed check shows a warning and keeps the dialog open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.Classes;
using DevExpress;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using Quartz;
using Quartz.Impl;
using Quartz.Collection;
using Quartz.Listener;
using Quartz.Spi;
using Quartz.Simpl;

namespace zarzadzanieUslugamiBase {
    public partial class Harmonogram :DevExpress.XtraEditors.XtraForm {

        /// <summary>
        /// The job being scheduled. Its category decides whether a seconds unit is offered, and its
        /// Session supplies both the lookup data and the transaction that zatwierdz commits.
        /// </summary>
        private WAPRO_UPDATE.dbJOBS _zadanie;
        /// <summary>
        /// The schedule record the dialog edits in place. zatwierdz writes control values straight
        /// into it, so it keeps those changes even when a later check stops the save.
        /// </summary>
        private WAPRO_UPDATE.dbSCHEDULES _harmonogram;

        /// <summary>
        /// Becomes true only after a successful commit in zatwierdz. It stays false when the dialog
        /// is closed by Esc, Zamknij or a failed save, so the caller can read it after the dialog
        /// closes.
        /// </summary>
        public bool zatwierdzono { get; set; }

        /// <summary>
        /// Both arguments are dereferenced at once (job_id assignment, category_id, Session), so
        /// neither may be null.
        /// </summary>
        public Harmonogram( WAPRO_UPDATE.dbJOBS zadanie, WAPRO_UPDATE.dbSCHEDULES harmonogram ) {
            zatwierdzono = false;
            InitializeComponent();

            _zadanie = zadanie;
            _harmonogram = harmonogram;

            // Links the schedule to the job and refreshes both timestamps every time the dialog
            // opens, before anything is shown, so an existing record also gets a new date_created
            // in memory.
            _harmonogram.job_id = zadanie;
            _harmonogram.date_created = DateTime.Now;
            _harmonogram.date_modified = DateTime.Now;

            // Null input is blocked on these date and time editors because zatwierdz reads their
            // DateTime and Time values to build the start and end points.
            dateEditData.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            timeEditGodzina.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            timeEditRozpocznij.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            dateEditPoczatek.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            dateEditKoniec.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            ( spinEditKiedyMc.Properties as RepositoryItemSpinEdit ).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            ( comboBoxRodzaj.Properties as RepositoryItemComboBox ).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            // Must run before odswiez_okno, which reads xpCollection1 to choose a default
            // operation and to decide whether the lookup is hidden. The criteria keeps command
            // types of the job's category whose prg_kod equals the schedule's or is 0.
            xpCollection1.Session = _zadanie.Session;
            xpCollection1.CriteriaString = "category_id = " + _zadanie.category_id.category_id.ToString() + " and (prg_kod = " + ( (int) _harmonogram.prg_kod ).ToString() + " or prg_kod = 0)";

            // odswiez_okno sets comboBoxRodzaj.SelectedIndex first, and zmienOpisczestotliwosci
            // then relies on that index to rebuild the unit list with the matching wording.
            odswiez_okno();
            zmienOpisczestotliwosci();
        }

        private void odswiez_okno() {

            // Any exception while loading ends the load at that point and is shown as a warning.
            // This includes First() on an empty operation list. The dialog still opens with
            // whatever was filled in so far.
            try {

                //nazwa zadania
                text_nazwa.Text = _harmonogram.name;

                textOpis.Text = _harmonogram.description;

                check_aktywny.Checked = Convert.ToBoolean( _harmonogram.enabled );

                // One-time schedules are recognised by freq_type alone; for them the combo index
                // is left as it is.
                check_jednorazowo.Checked = _harmonogram.freq_type == Uslugi.Czestotliwosci.Jednorazowo;

                //widoczność wyboru czestotliwości
                if ( check_jednorazowo.Checked == false ) {

                    // Only these five categories get a seconds unit at index 0 of the combo. For
                    // them a non-seconds freq_type is used as the index itself, and Sekundy goes
                    // to 0. Other categories have no seconds entry, so their index is freq_type
                    // minus one. zatwierdz applies the inverse mapping, so both places must change
                    // together.
                    if ( _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinesslinkStan ||
                                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankSaldo ||
                                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankTrans ||
                                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankPrzelew ||
                                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessGenius ) {

                        if ( _harmonogram.freq_type != Uslugi.Czestotliwosci.Sekundy ) {

                            comboBoxRodzaj.SelectedIndex = (int) _harmonogram.freq_type;

                        } else {

                            comboBoxRodzaj.SelectedIndex = 0;
                        }


                    } else {

                        // Example: in a category without seconds, the freq_type whose integer
                        // value is 3 selects index 2, the third entry of the list.
                        comboBoxRodzaj.SelectedIndex = (int) _harmonogram.freq_type - 1;

                    }

                }


                // The designer limits spinCzestotliwosc to 1..200 and spinEditKiedyMc to 1..31.
                spinCzestotliwosc.Value = _harmonogram.freq_interval;
                spinEditKiedyMc.Value = _harmonogram.month_day;
                checkpon.Checked = Convert.ToBoolean( _harmonogram.mon );
                checkwt.Checked = Convert.ToBoolean( _harmonogram.tu );
                checksr.Checked = Convert.ToBoolean( _harmonogram.wen );
                checkczw.Checked = Convert.ToBoolean( _harmonogram.th );
                checkpt.Checked = Convert.ToBoolean( _harmonogram.fr );
                checksb.Checked = Convert.ToBoolean( _harmonogram.sat );
                checknd.Checked = Convert.ToBoolean( _harmonogram.sun );

                // Both radio buttons are set from never_ends as a pair, so exactly one of them is
                // checked.
                radioButtonNiekoncz.Checked = Convert.ToBoolean( _harmonogram.never_ends );
                radioButtonKoniec.Checked = !Convert.ToBoolean( _harmonogram.never_ends );

                ///aktywność od i do 
                timeEditRozpocznij.Time = _harmonogram.active_start_time;

                // The one-time date editor and the period start editor share active_start_date.
                // Only its date part goes into the date editors; the time editors below take the
                // time part.
                dateEditData.DateTime = _harmonogram.active_start_date.Date;

                dateEditPoczatek.DateTime = _harmonogram.active_start_date.Date;
                dateEditKoniec.DateTime = _harmonogram.active_end_date.Date;

                timeEditGodzina.Time = _harmonogram.active_start_date;

                timeEditpoczatek.Time = _harmonogram.active_start_date;
                timeEditkoniec.Time = _harmonogram.active_end_date;

                checkpowtarzaj.Checked = _harmonogram.do_skip;

                // A schedule without an operation gets the first command type that passes the
                // filter. First() throws when none match, and the catch below reports it.
                if (_harmonogram.command_type == null)
                    _harmonogram.command_type = xpCollection1.OfType<WAPRO_UPDATE.dbJOBCOMMANDTYPE>().ToList().First();

                if(_harmonogram.command_type != null)
                    lookUpEdit1.EditValue = _harmonogram.command_type.command_type;

                // With only one possible operation the choice is fixed, so the lookup and its
                // label are hidden. zatwierdz then takes that single item instead of reading the
                // lookup.
                if (xpCollection1.OfType<WAPRO_UPDATE.dbJOBCOMMANDTYPE>().ToList().Count == 1) {

                    labelControl1.Visible = false;
                    lookUpEdit1.Enabled = false;
                    lookUpEdit1.Visible = false;

                }

                // Called after all values are loaded because it reads check_jednorazowo, the combo
                // index and the radio buttons to set the control state.
                ukryjOdkryj();

                // Runs after ukryjOdkryj so that these disables are not re-enabled by it. A
                // specific schedule keeps its operation, type and timing, while name, description
                // and flags stay editable.
                if (_harmonogram.specific_schedule) {

                    lookUpEdit1.Enabled = false;
                    check_jednorazowo.Enabled = false;

                    groupBoxCzestotliwosc.Enabled = false;
                    groupBoxOkresTrwania.Enabled = false;
                }

            } catch ( Exception x ) {

                Ostrzezenie ostrzezenie = new Ostrzezenie("Wystąpił błąd podczas odświeżania okna. " + x.Message);
                ostrzezenie.ShowDialog();
            }

        }

        /// <summary>
        /// Validation and copying are interleaved: each check shows a warning and returns early,
        /// but the fields already assigned on _harmonogram keep their new values. Nothing is
        /// committed unless the final block runs.
        /// </summary>
        private void zatwierdz() {

            //tworzenie harmonogramu
            _harmonogram.name = text_nazwa.Text;

            if ( string.IsNullOrEmpty( _harmonogram.name ) ) {
                
                Ostrzezenie ostrzezenie = new Ostrzezenie("Nazwa harmonogramu nie może być pusta!");
                ostrzezenie.ShowDialog();
                return;
            }

            _harmonogram.description = textOpis.Text;

            _harmonogram.enabled = check_aktywny.Checked;

            // Inverse of the mapping in odswiez_okno. For the five categories with seconds, index
            // 0 becomes Sekundy and any other index is cast to the enum directly. Otherwise the
            // index is shifted by one, so index 0 (minutes) becomes the value 1.
            if ( check_jednorazowo.Checked ) {

                _harmonogram.freq_type = Uslugi.Czestotliwosci.Jednorazowo;

            } else if ( _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinesslinkStan ||
                                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankSaldo ||
                                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankTrans ||
                                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankPrzelew ||
                                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessGenius ) {

            
                if ( comboBoxRodzaj.SelectedIndex == 0 ) {

                    _harmonogram.freq_type = Uslugi.Czestotliwosci.Sekundy;

                } else {

                    _harmonogram.freq_type = (Uslugi.Czestotliwosci) comboBoxRodzaj.SelectedIndex;
                }

            } else {

                _harmonogram.freq_type = (Uslugi.Czestotliwosci) ( comboBoxRodzaj.SelectedIndex + 1 );
            }

            _harmonogram.freq_interval = Convert.ToInt32( spinCzestotliwosc.Value );

            _harmonogram.month_day = (int) spinEditKiedyMc.Value;


            _harmonogram.mon = checkpon.Checked;
            _harmonogram.tu = checkwt.Checked;
            _harmonogram.wen = checksr.Checked;
            _harmonogram.th = checkczw.Checked;
            _harmonogram.fr = checkpt.Checked;
            _harmonogram.sat = checksb.Checked;
            _harmonogram.sun = checknd.Checked;

            // A weekly schedule needs at least one weekday ticked. Days are stored for every unit
            // but are checked only for Tygodnie.
            if ( _harmonogram.freq_type == Uslugi.Czestotliwosci.Tygodnie
                        && _harmonogram.mon == false
                        && _harmonogram.tu == false
                        && _harmonogram.wen == false
                        && _harmonogram.th == false
                        && _harmonogram.fr == false
                        && _harmonogram.sat == false
                        && _harmonogram.sun == false ) {

                Ostrzezenie ostrzezenie = new Ostrzezenie("Należy wskazać dzień tygodnia!");
                ostrzezenie.ShowDialog();
                return;
            }

            // For Businesslink and Portal jobs, any seconds unit or a minutes interval below 15 is
            // refused. Example: every 10 minutes is rejected; every 15 minutes passes.
            if ( ( _harmonogram.freq_type == Uslugi.Czestotliwosci.Minuty && _harmonogram.freq_interval < 15 ) || _harmonogram.freq_type == Uslugi.Czestotliwosci.Sekundy ) {

                if ( _harmonogram.job_id.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.Businesslink ||
                    _harmonogram.job_id.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.Portal ) {

                    Ostrzezenie ostrzezenie = new Ostrzezenie("Częstotliwość nie może być mniejsza niż 15 minut!");
                    ostrzezenie.ShowDialog();
                    return;
                }
            }

            // Applies to every category. Since the seconds unit is listed only for the five
            // categories, in practice this limits those to 5 seconds or more.
            if ( _harmonogram.freq_type == Uslugi.Czestotliwosci.Sekundy && _harmonogram.freq_interval < 5 ) {

                Ostrzezenie ostrzezenie = new Ostrzezenie("Częstotliwość nie może być mniejsza niż 5 sekund!");
                ostrzezenie.ShowDialog();
                return;
            }

            _harmonogram.never_ends = radioButtonNiekoncz.Checked;

            if ( check_jednorazowo.Checked ) {

                // The timestamp is the date editor's ticks plus the time editor's time-of-day
                // ticks: a date at midnight plus a time of 14:30 gives that date at 14:30. For
                // one-time runs, start and end are the same instant.
                _harmonogram.active_start_date = new DateTime( dateEditData.DateTime.Ticks + timeEditGodzina.Time.TimeOfDay.Ticks );
                _harmonogram.active_end_date = new DateTime( dateEditData.DateTime.Ticks + timeEditGodzina.Time.TimeOfDay.Ticks );

                _harmonogram.active_start_time = timeEditGodzina.Time;

                // Example: at 10:00, a run set for 10:01 is refused, while one set for 10:02 or
                // later is accepted.
                if ( _harmonogram.active_start_date < DateTime.Now.AddMinutes(2) ){

                    Ostrzezenie ostrzezenie = new Ostrzezenie("Czas wykonania zadania musi być ustawiony przynajmniej dwie minuty od czasu aktualnego!");
                    ostrzezenie.ShowDialog();
                    return;
                }

            } else {

               

                    // For sub-daily units ukryjOdkryj hides the start-time editor, so
                    // active_start_time gets the start date at midnight. Daily, weekly and monthly
                    // units take the time from timeEditRozpocznij.
                    if ( _harmonogram.freq_type == Uslugi.Czestotliwosci.Sekundy || _harmonogram.freq_type == Uslugi.Czestotliwosci.Minuty || _harmonogram.freq_type == Uslugi.Czestotliwosci.Godziny ) {

                        _harmonogram.active_start_date = new DateTime( dateEditPoczatek.DateTime.Ticks + timeEditpoczatek.Time.TimeOfDay.Ticks );
                        _harmonogram.active_end_date = new DateTime( dateEditKoniec.DateTime.Ticks + timeEditkoniec.Time.TimeOfDay.Ticks );



                        _harmonogram.active_start_time = dateEditPoczatek.DateTime.Date;


                    } else {

                        _harmonogram.active_start_date = new DateTime( dateEditPoczatek.DateTime.Ticks + timeEditpoczatek.Time.TimeOfDay.Ticks );
                        _harmonogram.active_end_date = new DateTime( dateEditKoniec.DateTime.Ticks + timeEditkoniec.Time.TimeOfDay.Ticks );

                        _harmonogram.active_start_time = timeEditRozpocznij.Time;

                    }

                

             
            }

            // Checked after the dates, so the earlier fields are already written when an empty
            // operation stops the save.
            if ( lookUpEdit1.EditValue == null ) {

                Ostrzezenie ostrzezenie = new Ostrzezenie("Operacja nie może być pusta!");
                ostrzezenie.ShowDialog();
                return;
            }

            // When only one operation is allowed, it is taken from the collection directly,
            // because the lookup is hidden in that case. Otherwise the lookup's selected row
            // object becomes the command type.
            if ( xpCollection1.OfType<WAPRO_UPDATE.dbJOBCOMMANDTYPE>().ToList().Count == 1 )
                _harmonogram.command_type = xpCollection1.OfType<WAPRO_UPDATE.dbJOBCOMMANDTYPE>().ToList().First();
            else
                _harmonogram.command_type = (WAPRO_UPDATE.dbJOBCOMMANDTYPE) lookUpEdit1.GetSelectedDataRow();

            _harmonogram.do_skip = checkpowtarzaj.Checked;

            // edit is set before obsluz. The record is then added to the job's schedule
            // collection, and the transaction open on the job's Session is committed. zatwierdzono
            // is set and the form closed only after the commit succeeds; any exception keeps the
            // dialog open with a warning.
            try {
                _harmonogram.edit = true;

                _harmonogram.obsluz();

                _zadanie.dbSCHEDULESCollection.Add( _harmonogram );

                _zadanie.Session.CommitTransaction();

                zatwierdzono = true;
                Close();

            } catch ( Exception x ) {
                
                Ostrzezenie ostrzezenie = new Ostrzezenie("Wystąpił błąd podczas zapisu harmonogramu. " + x.Message);
                ostrzezenie.ShowDialog();
            }



        }

        private void bOk_Click( object sender, EventArgs e ) {

            zatwierdz();
        }

        /// <summary>
        /// Closes without saving, so zatwierdzono stays false.
        /// </summary>
        private void bExt_Click( object sender, EventArgs e ) {

            Close();
        }

        /// <summary>
        /// The form has KeyPreview enabled, so F10 reaches this handler from any focused control
        /// and submits like the OK button.
        /// </summary>
        private void Harmonogram_KeyDown( object sender, KeyEventArgs e ) {

            if ( e.KeyCode == Keys.F10 ) {

                e.Handled = true;
                zatwierdz();
            }
        }

        /// <summary>
        /// F1 is only marked as handled; Escape closes without saving.
        /// </summary>
        private void Harmonogram_KeyUp( object sender, KeyEventArgs e ) {

            if ( e.KeyCode == Keys.F1 ) {

                e.Handled = true;

            }

            if ( e.KeyCode == Keys.Escape ) {

                e.Handled = true;
                Close();
            }
        }

        /// <summary>
        /// Rebuilds the unit list so each entry uses the word form that fits the current interval:
        /// one form for 1, another for 2 to 4, another for 5 and above. The selected index is saved
        /// first and restored at the end, because clearing the items drops the selection.
        /// </summary>
        private void zmienOpisczestotliwosci() {

            int rodzajZaznaczony = comboBoxRodzaj.SelectedIndex;

            comboBoxRodzaj.Properties.Items.Clear();

            DevExpress.XtraEditors.Controls.ComboBoxItemCollection pola = this.comboBoxRodzaj.Properties.Items;

            pola.BeginUpdate();

            // progOffset turns the combo index into a unit number in which 0 means seconds.
            // Categories without a seconds entry shift by one, so the same cases serve both list
            // layouts.
            int progOffset = rodzajZaznaczony;

            if ( 
                _zadanie.category_id.kategoria != WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinesslinkStan &&
                _zadanie.category_id.kategoria != WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankSaldo &&
                _zadanie.category_id.kategoria != WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankPrzelew &&
                _zadanie.category_id.kategoria != WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankTrans &&
                _zadanie.category_id.kategoria != WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessGenius ) {

                progOffset=rodzajZaznaczony+1;
            }

            switch ( progOffset ) {

                case 0:

                    // Example: an interval of 3 with hours gives "godziny"; an interval of 7 gives
                    // "godzin".
                    if ( spinCzestotliwosc.Value == 1 ) {
                        comboBoxRodzaj.Text = "sekundę";
                    } else if ( spinCzestotliwosc.Value > 1 && spinCzestotliwosc.Value < 5 ) {
                        comboBoxRodzaj.Text = "sekundy";
                    } else {
                        comboBoxRodzaj.Text = "sekund";
                    }

                    spinCzestotliwosc.Enabled = true;

                    break;

                case 1:

                    if ( spinCzestotliwosc.Value == 1 ) {
                        comboBoxRodzaj.Text = "minutę";
                    } else if ( spinCzestotliwosc.Value > 1 && spinCzestotliwosc.Value < 5 ) {
                        comboBoxRodzaj.Text = "minuty";
                    } else {
                        comboBoxRodzaj.Text = "minut";
                    }

                    spinCzestotliwosc.Enabled = true;

                    break;

                case 2:

                    if ( spinCzestotliwosc.Value == 1 ) {
                        comboBoxRodzaj.Text = "godzinę";
                    } else if ( spinCzestotliwosc.Value > 1 && spinCzestotliwosc.Value < 5 ) {
                        comboBoxRodzaj.Text = "godziny";
                    } else {
                        comboBoxRodzaj.Text = "godzin";
                    }

                    spinCzestotliwosc.Enabled = true;

                    break;

                case 3:

                    if ( spinCzestotliwosc.Value == 1 ) {
                        comboBoxRodzaj.Text = "dzień";
                    } else {
                        comboBoxRodzaj.Text = "dni";
                    }

                    spinCzestotliwosc.Enabled = true;

                    break;

                // A weekly unit always has interval 1, so the value is forced and the spin locked.
                // The other cases re-enable the spin.
                case 4:

                    spinCzestotliwosc.Value = 1;

                    comboBoxRodzaj.Text = "tydzień";
                    spinCzestotliwosc.Enabled = false;

                    break;

                case 5:

                    if ( spinCzestotliwosc.Value == 1 ) {
                        comboBoxRodzaj.Text = "miesiąc";
                    } else if ( spinCzestotliwosc.Value > 1 && spinCzestotliwosc.Value < 5 ) {
                        comboBoxRodzaj.Text = "miesiące";
                    } else {
                        comboBoxRodzaj.Text = "miesięcy";
                    }

                    spinCzestotliwosc.Enabled = true;

                    break;

                default:
                    spinCzestotliwosc.Enabled = true;
                    break;


            }

            // The items are added in unit order, with the seconds entry only for the five
            // categories, so the restored index still points at the same unit.
            if ( spinCzestotliwosc.Value == 1 ) {

                if ( _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinesslinkStan ||
                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankSaldo ||
                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankTrans ||
                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankPrzelew ||
                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessGenius) {

                    pola.Add( "sekundę" );
                }

                pola.Add( "minutę" );
                pola.Add( "godzinę" );
                pola.Add( "dzień" );
                pola.Add( "tydzień" );
                pola.Add( "miesiąc" );


            } else if ( spinCzestotliwosc.Value > 1 && spinCzestotliwosc.Value < 5 ) {

                if ( _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinesslinkStan ||
                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankSaldo ||
                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankTrans ||
                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankPrzelew ||
                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessGenius) {

                    pola.Add( "sekundy" );
                }

                pola.Add( "minuty" );
                pola.Add( "godziny" );
                pola.Add( "dni" );
                pola.Add( "tydzień" );
                pola.Add( "miesiące" );


            } else {

                if ( _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinesslinkStan ||
                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankSaldo ||
                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankTrans ||
                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankPrzelew ||
                    _zadanie.category_id.kategoria == WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessGenius) {

                    pola.Add( "sekund" );
                }

                pola.Add( "minut" );
                pola.Add( "godzin" );
                pola.Add( "dni" );
                pola.Add( "tydzień" );
                pola.Add( "miesięcy" );
            }

            pola.EndUpdate();

            // Reselects the unit that was chosen before the list was cleared.
            comboBoxRodzaj.SelectedIndex = rodzajZaznaczony;

        }

        /// <summary>
        /// Sets which controls can be used. The one-time box disables the periodic and period
        /// groups. Otherwise the chosen unit decides the day-of-month and start-time fields, the
        /// weekday boxes and the missed-run option, and the end date is enabled only when Koniec is
        /// chosen.
        /// </summary>
        private void ukryjOdkryj() {

            int rodzajZaznaczony = comboBoxRodzaj.SelectedIndex;

            if ( _zadanie.category_id.kategoria != WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinesslinkStan &&
                 _zadanie.category_id.kategoria != WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankSaldo &&
                 _zadanie.category_id.kategoria != WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankPrzelew &&
                 _zadanie.category_id.kategoria != WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessBankTrans &&
                 _zadanie.category_id.kategoria != WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.BusinessGenius ) {

                    // Same shift as in zmienOpisczestotliwosci, so 0 means seconds in every
                    // category.
                    rodzajZaznaczony = rodzajZaznaczony + 1;
            }

            if ( check_jednorazowo.Checked ) {

                groupBoxJednorazowe.Enabled = true;
                groupBoxCzestotliwosc.Enabled = false;
                groupBoxOkresTrwania.Enabled = false;

            } else {

                groupBoxJednorazowe.Enabled = false;
                groupBoxCzestotliwosc.Enabled = true;
                groupBoxOkresTrwania.Enabled = true;

                if ( rodzajZaznaczony == 0 ) { //sekundy

                    spinEditKiedyMc.Enabled = false;
                    spinEditKiedyMc.Visible = false;
                    labelRozpocznijDzien.Enabled = false;
                    labelRozpocznijDzien.Visible = false;

                    labelRozpocznij.Enabled = false;
                    labelRozpocznij.Visible = false;
                    timeEditRozpocznij.Enabled = false;
                    timeEditRozpocznij.Visible = false;

                    checkpon.Enabled = false;
                    checkwt.Enabled = false;
                    checksr.Enabled = false;
                    checkczw.Enabled = false;
                    checkpt.Enabled = false;
                    checksb.Enabled = false;
                    checknd.Enabled = false;

                    // For seconds the missed-run option is cleared and locked, so zatwierdz stores
                    // do_skip as false.
                    checkpowtarzaj.Checked = false;
                    checkpowtarzaj.Enabled = false;

                } else if ( rodzajZaznaczony == 1 ) { // minuty

                    spinEditKiedyMc.Enabled = false;
                    spinEditKiedyMc.Visible = false;
                    labelRozpocznijDzien.Enabled = false;
                    labelRozpocznijDzien.Visible = false;

                    labelRozpocznij.Enabled = false;
                    labelRozpocznij.Visible = false;
                    timeEditRozpocznij.Enabled = false;
                    timeEditRozpocznij.Visible = false;

                    checkpon.Enabled = false;
                    checkwt.Enabled = false;
                    checksr.Enabled = false;
                    checkczw.Enabled = false;
                    checkpt.Enabled = false;
                    checksb.Enabled = false;
                    checknd.Enabled = false;

                    checkpowtarzaj.Enabled = true;


                } else if ( rodzajZaznaczony == 2 ) { // godzin

                    spinEditKiedyMc.Enabled = false;
                    spinEditKiedyMc.Visible = false;
                    labelRozpocznij.Enabled = false;
                    labelRozpocznij.Visible = false;
                    labelRozpocznijDzien.Enabled = false;
                    labelRozpocznijDzien.Visible = false;
                    timeEditRozpocznij.Enabled = false;
                    timeEditRozpocznij.Visible = false;

                    checkpon.Enabled = false;
                    checkwt.Enabled = false;
                    checksr.Enabled = false;
                    checkczw.Enabled = false;
                    checkpt.Enabled = false;
                    checksb.Enabled = false;
                    checknd.Enabled = false;

                    checkpowtarzaj.Enabled = true;

                } else if ( rodzajZaznaczony == 3 ) { // dni

                    spinEditKiedyMc.Enabled = false;
                    spinEditKiedyMc.Visible = false;
                    labelRozpocznijDzien.Enabled = false;
                    labelRozpocznijDzien.Visible = false;

                    labelRozpocznij.Enabled = true;
                    labelRozpocznij.Visible = true;
                    timeEditRozpocznij.Enabled = true;
                    timeEditRozpocznij.Visible = true;

                    checkpon.Enabled = false;
                    checkwt.Enabled = false;
                    checksr.Enabled = false;
                    checkczw.Enabled = false;
                    checkpt.Enabled = false;
                    checksb.Enabled = false;
                    checknd.Enabled = false;

                    checkpowtarzaj.Enabled = true;

                } else if ( rodzajZaznaczony == 4 ) { // tydzień

                    spinEditKiedyMc.Enabled = false;
                    spinEditKiedyMc.Visible = false;
                    labelRozpocznijDzien.Enabled = false;
                    labelRozpocznijDzien.Visible = false;

                    labelRozpocznij.Enabled = true;
                    labelRozpocznij.Visible = true;
                    timeEditRozpocznij.Enabled = true;
                    timeEditRozpocznij.Visible = true;

                    checkpon.Enabled = true;
                    checkwt.Enabled = true;
                    checksr.Enabled = true;
                    checkczw.Enabled = true;
                    checkpt.Enabled = true;
                    checksb.Enabled = true;
                    checknd.Enabled = true;

                    checkpowtarzaj.Enabled = true;

                    // Same lock as in zmienOpisczestotliwosci. It is repeated here because this
                    // method also runs from odswiez_okno before the list is rebuilt.
                    spinCzestotliwosc.Value = 1;

                    comboBoxRodzaj.Text = "tydzień";
                    spinCzestotliwosc.Enabled = false;

                } else {

                    // The remaining case is months: the day of month and start time are shown, and
                    // the weekdays are locked.
                    spinEditKiedyMc.Enabled = true;
                    spinEditKiedyMc.Visible = true;
                    labelRozpocznijDzien.Enabled = true;
                    labelRozpocznijDzien.Visible = true;

                    labelRozpocznij.Enabled = true;
                    labelRozpocznij.Visible = true;
                    timeEditRozpocznij.Enabled = true;
                    timeEditRozpocznij.Visible = true;

                    checkpon.Enabled = false;
                    checkwt.Enabled = false;
                    checksr.Enabled = false;
                    checkczw.Enabled = false;
                    checkpt.Enabled = false;
                    checksb.Enabled = false;
                    checknd.Enabled = false;

                    checkpowtarzaj.Enabled = true;
                }

                // Only one radio button can be checked, so one of these two blocks decides whether
                // the end date can be edited.
                if ( radioButtonKoniec.Checked ) {

                    dateEditKoniec.Enabled = true;
                    timeEditkoniec.Enabled = true;

                }

                if ( radioButtonNiekoncz.Checked ) {

                    dateEditKoniec.Enabled = false;
                    timeEditkoniec.Enabled = false;

                }
            }

        }

        /// <summary>
        /// ukryjOdkryj does not read the interval, so only the wording is refreshed here.
        /// </summary>
        private void spinCzestotliwosc_EditValueChanged( object sender, EventArgs e ) {

            zmienOpisczestotliwosci();
        }

        /// <summary>
        /// A unit change needs both the rewording and the update of the control state.
        /// </summary>
        private void comboBoxRodzaj_SelectedIndexChanged( object sender, EventArgs e ) {

            zmienOpisczestotliwosci();
            ukryjOdkryj();
        }

        /// <summary>
        /// Switching between one-time and periodic changes which groups are enabled.
        /// </summary>
        private void check_jednorazowo_CheckedChanged( object sender, EventArgs e ) {

            ukryjOdkryj();
        }

        private void c_raz_CheckedChanged( object sender, EventArgs e ) {

            ukryjOdkryj();
        }

        private void c_wiele_CheckedChanged( object sender, EventArgs e ) {

            ukryjOdkryj();


        }

        /// <summary>
        /// Both radio handlers re-run ukryjOdkryj so the end-date editors follow the choice. Each
        /// handler fires both for the button losing the check and for the one gaining it.
        /// </summary>
        private void radioButtonKoniec_CheckedChanged( object sender, EventArgs e ) {

            ukryjOdkryj();
        }

        private void radioButtonNiekoncz_CheckedChanged( object sender, EventArgs e ) {

            ukryjOdkryj();
        }

    }
}
