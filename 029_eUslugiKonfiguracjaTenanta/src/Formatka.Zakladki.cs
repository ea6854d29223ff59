/*
 * Keeps the tab headers of the Formatka window in step with the selected tab of tc, loads a tab's
 * data when it becomes active, and handles a Ctrl+Delete shortcut and a reload button.
 * TabControl_SelectionChanged maps tc.SelectedIndex 0–10 to aktywnytab 1–11. It marks the chosen
 * header red and bold and the other ten black and normal, then usually calls that tab's loader.
 * Two fields carry state between calls: aktywnytab stops repeat work while the same tab stays
 * selected, and pobieranie is raised around each loader call so a selection change raised during
 * loading skips its own load. The key handler works through the polaczenie object, and the button
 * calls the users loader directly, outside both guards.
 */
using PELSANIAConfigZarzadzaj;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using WAPROBusinesslink;
using static WAPROBusinesslink.Polaczenie;

namespace eUslugiKonfiguracjaTenanta
{
    public partial class Formatka : Window
    {
        /// <summary>
        /// Decides from tc.SelectedIndex alone, not from the event arguments. Each of the eleven
        /// branches follows one pattern. If aktywnytab already equals index + 1 it skips; otherwise
        /// it records the new value, restyles all eleven headers, normally calls a loader under the
        /// pobieranie flag, reasserts the index and clears the flag. An index outside 0–10, such as
        /// -1 when nothing is selected, matches no branch and leaves aktywnytab and the headers as
        /// they were. Example: moving from index 1 (aktywnytab 2) to index 3 sets aktywnytab to 4,
        /// highlights tabUserst and calls zaladujUzytkownikow("").
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 belongs to the tabJSTt header; aktywnytab always stores index + 1, so its
            // value for this tab is 1.
            if (tc.SelectedIndex == 0)
            {
                // Guard: while this tab stays selected, any further SelectionChanged that reaches
                // the handler does nothing and the loader does not rerun. That includes events
                // bubbling up from selectors inside the tab content, since SelectionChanged is a
                // routed event.
                if (aktywnytab != 1)
                {
                    // Recorded before the load, so a re-entrant call for the same index during
                    // loading hits the guard above and returns at once.
                    aktywnytab = 1;
                    // The active header gets a new RGB(207, 20, 20) red brush and the other ten
                    // get new black brushes. All eleven are set on every switch, so a header
                    // highlighted by an earlier branch does not stay red; the brushes are created
                    // fresh on each pass rather than shared.
                    tabJSTt.Foreground = new SolidColorBrush(Color.FromRgb(207, 20, 20));
                    tabFirmst.Foreground = new SolidColorBrush(Colors.Black);
                    tabUsersTokent.Foreground = new SolidColorBrush(Colors.Black);
                    tabUserst.Foreground = new SolidColorBrush(Colors.Black);
                    tabcontactst.Foreground = new SolidColorBrush(Colors.Black);
                    tabstatt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamFKt.Foreground = new SolidColorBrush(Colors.Black);
                    tabHistoriast.Foreground = new SolidColorBrush(Colors.Black);
                    tabBledyst.Foreground = new SolidColorBrush(Colors.Black);
                    tabDziennik.Foreground = new SolidColorBrush(Colors.Black);
                    // Weight follows the same rule as colour: bold only for the active header and
                    // normal for the other ten, so a maintainer adding a tab must add a line to
                    // every branch.
                    tabJSTt.FontWeight = FontWeights.Bold;
                    tabFirmst.FontWeight = FontWeights.Normal;
                    tabUsersTokent.FontWeight = FontWeights.Normal;
                    tabUserst.FontWeight = FontWeights.Normal;
                    tabcontactst.FontWeight = FontWeights.Normal;
                    tabstatt.FontWeight = FontWeights.Normal;
                    tabparamt.FontWeight = FontWeights.Normal;
                    tabparamFKt.FontWeight = FontWeights.Normal;
                    tabHistoriast.FontWeight = FontWeights.Normal;
                    tabBledyst.FontWeight = FontWeights.Normal;
                    tabDziennik.FontWeight = FontWeights.Normal;
                    // If pobieranie is already true on entry, the headers still change but this
                    // pass skips the load.
                    if (!pobieranie)
                    {
                        // Raised before the call, so a SelectionChanged that the loader itself
                        // triggers re-enters this handler with the flag set and only restyles
                        // headers there.
                        pobieranie = true;
                        // The argument 0 is passed unchanged; the index-1 and index-2 branches
                        // also pass 0 to their loaders, while index 3 and 4 pass an empty string.
                        zaladujFirmyJST(0);
                    }
                    // Puts the selection back on this tab in case the loader moved it. When the
                    // index is unchanged, the assignment raises no new SelectionChanged.
                    tc.SelectedIndex = 0;
                    // Cleared unconditionally, even when the flag was already set on entry and
                    // this pass skipped its load, so the next tab change loads normally.
                    pobieranie = false;
                }
            }
            else if (tc.SelectedIndex == 1)
            {
                // Index 1 → aktywnytab 2: highlights tabFirmst and loads through zaladujFirmy(0),
                // following the same guard, flag and reassert steps as index 0.
                if (aktywnytab != 2)
                {
                    aktywnytab = 2;
                    tabJSTt.Foreground = new SolidColorBrush(Colors.Black);
                    tabFirmst.Foreground = new SolidColorBrush(Color.FromRgb(207, 20, 20));
                    tabUsersTokent.Foreground = new SolidColorBrush(Colors.Black);
                    tabUserst.Foreground = new SolidColorBrush(Colors.Black);
                    tabcontactst.Foreground = new SolidColorBrush(Colors.Black);
                    tabstatt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamFKt.Foreground = new SolidColorBrush(Colors.Black);
                    tabHistoriast.Foreground = new SolidColorBrush(Colors.Black);
                    tabBledyst.Foreground = new SolidColorBrush(Colors.Black);
                    tabDziennik.Foreground = new SolidColorBrush(Colors.Black);
                    tabJSTt.FontWeight = FontWeights.Normal;
                    tabFirmst.FontWeight = FontWeights.Bold;
                    tabUsersTokent.FontWeight = FontWeights.Normal;
                    tabUserst.FontWeight = FontWeights.Normal;
                    tabcontactst.FontWeight = FontWeights.Normal;
                    tabstatt.FontWeight = FontWeights.Normal;
                    tabparamt.FontWeight = FontWeights.Normal;
                    tabparamFKt.FontWeight = FontWeights.Normal;
                    tabHistoriast.FontWeight = FontWeights.Normal;
                    tabBledyst.FontWeight = FontWeights.Normal;
                    tabDziennik.FontWeight = FontWeights.Normal;
                    if (!pobieranie)
                    {
                        pobieranie = true;
                        // Runs only when no load already holds pobieranie; the flag is cleared a
                        // few lines below whether or not this call ran.
                        zaladujFirmy(0);
                    }
                    tc.SelectedIndex = 1;
                    pobieranie = false;
                }
            }
            else if (tc.SelectedIndex == 2)
            {
                // Index 2 → aktywnytab 3: highlights tabUsersTokent and loads through
                // zaladujUzytkownikowPRG(0).
                if (aktywnytab != 3)
                {
                    aktywnytab = 3;
                    tabJSTt.Foreground = new SolidColorBrush(Colors.Black);
                    tabFirmst.Foreground = new SolidColorBrush(Colors.Black);
                    tabUsersTokent.Foreground = new SolidColorBrush(Color.FromRgb(207, 20, 20));
                    tabUserst.Foreground = new SolidColorBrush(Colors.Black);
                    tabcontactst.Foreground = new SolidColorBrush(Colors.Black);
                    tabstatt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamFKt.Foreground = new SolidColorBrush(Colors.Black);
                    tabHistoriast.Foreground = new SolidColorBrush(Colors.Black);
                    tabBledyst.Foreground = new SolidColorBrush(Colors.Black);
                    tabDziennik.Foreground = new SolidColorBrush(Colors.Black);
                    tabJSTt.FontWeight = FontWeights.Normal;
                    tabFirmst.FontWeight = FontWeights.Normal;
                    tabUsersTokent.FontWeight = FontWeights.Bold;
                    tabUserst.FontWeight = FontWeights.Normal;
                    tabcontactst.FontWeight = FontWeights.Normal;
                    tabstatt.FontWeight = FontWeights.Normal;
                    tabparamt.FontWeight = FontWeights.Normal;
                    tabparamFKt.FontWeight = FontWeights.Normal;
                    tabHistoriast.FontWeight = FontWeights.Normal;
                    tabBledyst.FontWeight = FontWeights.Normal;
                    tabDziennik.FontWeight = FontWeights.Normal;
                    if (!pobieranie)
                    {
                        pobieranie = true;
                        zaladujUzytkownikowPRG(0);
                    }
                    tc.SelectedIndex = 2;
                    pobieranie = false;
                }
            }
            else if (tc.SelectedIndex == 3)
            {
                // Index 3 → aktywnytab 4: highlights tabUserst and loads through
                // zaladujUzytkownikow(""), the same call bPobierzUz_Click makes.
                if (aktywnytab != 4)
                {
                    aktywnytab = 4;
                    tabJSTt.Foreground = new SolidColorBrush(Colors.Black);
                    tabFirmst.Foreground = new SolidColorBrush(Colors.Black);
                    tabUsersTokent.Foreground = new SolidColorBrush(Colors.Black);
                    tabUserst.Foreground = new SolidColorBrush(Color.FromRgb(207, 20, 20));
                    tabcontactst.Foreground = new SolidColorBrush(Colors.Black);
                    tabstatt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamFKt.Foreground = new SolidColorBrush(Colors.Black);
                    tabHistoriast.Foreground = new SolidColorBrush(Colors.Black);
                    tabBledyst.Foreground = new SolidColorBrush(Colors.Black);
                    tabDziennik.Foreground = new SolidColorBrush(Colors.Black);
                    tabJSTt.FontWeight = FontWeights.Normal;
                    tabFirmst.FontWeight = FontWeights.Normal;
                    tabUsersTokent.FontWeight = FontWeights.Normal;
                    tabUserst.FontWeight = FontWeights.Bold;
                    tabcontactst.FontWeight = FontWeights.Normal;
                    tabstatt.FontWeight = FontWeights.Normal;
                    tabparamt.FontWeight = FontWeights.Normal;
                    tabparamFKt.FontWeight = FontWeights.Normal;
                    tabHistoriast.FontWeight = FontWeights.Normal;
                    tabBledyst.FontWeight = FontWeights.Normal;
                    tabDziennik.FontWeight = FontWeights.Normal;
                    if (!pobieranie)
                    {
                        pobieranie = true;
                        zaladujUzytkownikow("");
                    }
                    tc.SelectedIndex = 3;
                    pobieranie = false;
                }
            }
            else if (tc.SelectedIndex == 4)
            {
                // Index 4 → aktywnytab 5: highlights tabcontactst and loads through
                // zaladujKontakty("").
                if (aktywnytab != 5)
                {
                    aktywnytab = 5;
                    tabJSTt.Foreground = new SolidColorBrush(Colors.Black);
                    tabFirmst.Foreground = new SolidColorBrush(Colors.Black);
                    tabUsersTokent.Foreground = new SolidColorBrush(Colors.Black);
                    tabUserst.Foreground = new SolidColorBrush(Colors.Black);
                    tabcontactst.Foreground = new SolidColorBrush(Color.FromRgb(207, 20, 20));
                    tabstatt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamFKt.Foreground = new SolidColorBrush(Colors.Black);
                    tabHistoriast.Foreground = new SolidColorBrush(Colors.Black);
                    tabBledyst.Foreground = new SolidColorBrush(Colors.Black);
                    tabDziennik.Foreground = new SolidColorBrush(Colors.Black);
                    tabJSTt.FontWeight = FontWeights.Normal;
                    tabFirmst.FontWeight = FontWeights.Normal;
                    tabUsersTokent.FontWeight = FontWeights.Normal;
                    tabUserst.FontWeight = FontWeights.Normal;
                    tabcontactst.FontWeight = FontWeights.Bold;
                    tabstatt.FontWeight = FontWeights.Normal;
                    tabparamt.FontWeight = FontWeights.Normal;
                    tabparamFKt.FontWeight = FontWeights.Normal;
                    tabHistoriast.FontWeight = FontWeights.Normal;
                    tabBledyst.FontWeight = FontWeights.Normal;
                    tabDziennik.FontWeight = FontWeights.Normal;
                    if (!pobieranie)
                    {
                        pobieranie = true;
                        zaladujKontakty("");
                    }
                    tc.SelectedIndex = 4;
                    pobieranie = false;
                }
            }
            else if (tc.SelectedIndex == 5)
            {
                // Index 5 → aktywnytab 6: highlights tabstatt, with the same guard and header
                // reset as the other branches.
                if (aktywnytab != 6)
                {
                    aktywnytab = 6;
                    tabJSTt.Foreground = new SolidColorBrush(Colors.Black);
                    tabFirmst.Foreground = new SolidColorBrush(Colors.Black);
                    tabUsersTokent.Foreground = new SolidColorBrush(Colors.Black);
                    tabUserst.Foreground = new SolidColorBrush(Colors.Black);
                    tabcontactst.Foreground = new SolidColorBrush(Colors.Black);
                    tabstatt.Foreground = new SolidColorBrush(Color.FromRgb(207, 20, 20));
                    tabparamt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamFKt.Foreground = new SolidColorBrush(Colors.Black);
                    tabHistoriast.Foreground = new SolidColorBrush(Colors.Black);
                    tabBledyst.Foreground = new SolidColorBrush(Colors.Black);
                    tabDziennik.Foreground = new SolidColorBrush(Colors.Black);
                    tabJSTt.FontWeight = FontWeights.Normal;
                    tabFirmst.FontWeight = FontWeights.Normal;
                    tabUsersTokent.FontWeight = FontWeights.Normal;
                    tabUserst.FontWeight = FontWeights.Normal;
                    tabcontactst.FontWeight = FontWeights.Normal;
                    tabstatt.FontWeight = FontWeights.Bold;
                    tabparamt.FontWeight = FontWeights.Normal;
                    tabparamFKt.FontWeight = FontWeights.Normal;
                    tabHistoriast.FontWeight = FontWeights.Normal;
                    tabBledyst.FontWeight = FontWeights.Normal;
                    tabDziennik.FontWeight = FontWeights.Normal;
                    if (!pobieranie)
                    {
                        pobieranie = true;
                    }
                    tc.SelectedIndex = 5;
                    pobieranie = false;
                }
            }
            else if (tc.SelectedIndex == 6)
            {
                // Index 6 → aktywnytab 7: highlights tabparamt and loads through
                // pobierzParametry(), the only loader here whose name starts with pobierz and that
                // takes no argument, like the three after it.
                if (aktywnytab != 7)
                {
                    aktywnytab = 7;
                    tabJSTt.Foreground = new SolidColorBrush(Colors.Black);
                    tabFirmst.Foreground = new SolidColorBrush(Colors.Black);
                    tabUsersTokent.Foreground = new SolidColorBrush(Colors.Black);
                    tabUserst.Foreground = new SolidColorBrush(Colors.Black);
                    tabcontactst.Foreground = new SolidColorBrush(Colors.Black);
                    tabstatt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamt.Foreground = new SolidColorBrush(Color.FromRgb(207, 20, 20));
                    tabparamFKt.Foreground = new SolidColorBrush(Colors.Black);
                    tabHistoriast.Foreground = new SolidColorBrush(Colors.Black);
                    tabBledyst.Foreground = new SolidColorBrush(Colors.Black);
                    tabDziennik.Foreground = new SolidColorBrush(Colors.Black);
                    tabJSTt.FontWeight = FontWeights.Normal;
                    tabFirmst.FontWeight = FontWeights.Normal;
                    tabUsersTokent.FontWeight = FontWeights.Normal;
                    tabUserst.FontWeight = FontWeights.Normal;
                    tabcontactst.FontWeight = FontWeights.Normal;
                    tabstatt.FontWeight = FontWeights.Normal;
                    tabparamt.FontWeight = FontWeights.Bold;
                    tabparamFKt.FontWeight = FontWeights.Normal;
                    tabHistoriast.FontWeight = FontWeights.Normal;
                    tabBledyst.FontWeight = FontWeights.Normal;
                    tabDziennik.FontWeight = FontWeights.Normal;
                    if (!pobieranie)
                    {
                        pobieranie = true;
                        pobierzParametry();
                    }
                    tc.SelectedIndex = 6;
                    pobieranie = false;
                }
            }
            else if (tc.SelectedIndex == 7)
            {
                // Index 7 → aktywnytab 8: highlights tabparamFKt. This branch has no pobieranie
                // check and calls no loader, so selecting it only restyles the headers.
                if (aktywnytab != 8)
                {
                    aktywnytab = 8;
                    tabJSTt.Foreground = new SolidColorBrush(Colors.Black);
                    tabFirmst.Foreground = new SolidColorBrush(Colors.Black);
                    tabUsersTokent.Foreground = new SolidColorBrush(Colors.Black);
                    tabUserst.Foreground = new SolidColorBrush(Colors.Black);
                    tabcontactst.Foreground = new SolidColorBrush(Colors.Black);
                    tabstatt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamFKt.Foreground = new SolidColorBrush(Color.FromRgb(207, 20, 20));
                    tabHistoriast.Foreground = new SolidColorBrush(Colors.Black);
                    tabBledyst.Foreground = new SolidColorBrush(Colors.Black);
                    tabDziennik.Foreground = new SolidColorBrush(Colors.Black);
                    tabJSTt.FontWeight = FontWeights.Normal;
                    tabFirmst.FontWeight = FontWeights.Normal;
                    tabUsersTokent.FontWeight = FontWeights.Normal;
                    tabUserst.FontWeight = FontWeights.Normal;
                    tabcontactst.FontWeight = FontWeights.Normal;
                    tabstatt.FontWeight = FontWeights.Normal;
                    tabparamt.FontWeight = FontWeights.Normal;
                    tabparamFKt.FontWeight = FontWeights.Bold;
                    tabHistoriast.FontWeight = FontWeights.Normal;
                    tabBledyst.FontWeight = FontWeights.Normal;
                    tabDziennik.FontWeight = FontWeights.Normal;
                    tc.SelectedIndex = 7;
                    // Clears pobieranie here too, although this branch never raised it, so
                    // switching to this tab also ends any raised flag.
                    pobieranie = false;
                }
            }
            else if (tc.SelectedIndex == 8)
            {
                // Index 8 → aktywnytab 9: highlights tabHistoriast and loads through
                // zaladujHistorie().
                if (aktywnytab != 9)
                {
                    aktywnytab = 9;
                    tabJSTt.Foreground = new SolidColorBrush(Colors.Black);
                    tabFirmst.Foreground = new SolidColorBrush(Colors.Black);
                    tabUsersTokent.Foreground = new SolidColorBrush(Colors.Black);
                    tabUserst.Foreground = new SolidColorBrush(Colors.Black);
                    tabcontactst.Foreground = new SolidColorBrush(Colors.Black);
                    tabstatt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamFKt.Foreground = new SolidColorBrush(Colors.Black);
                    tabHistoriast.Foreground = new SolidColorBrush(Color.FromRgb(207, 20, 20));
                    tabBledyst.Foreground = new SolidColorBrush(Colors.Black);
                    tabDziennik.Foreground = new SolidColorBrush(Colors.Black);
                    tabJSTt.FontWeight = FontWeights.Normal;
                    tabFirmst.FontWeight = FontWeights.Normal;
                    tabUsersTokent.FontWeight = FontWeights.Normal;
                    tabUserst.FontWeight = FontWeights.Normal;
                    tabcontactst.FontWeight = FontWeights.Normal;
                    tabstatt.FontWeight = FontWeights.Normal;
                    tabparamt.FontWeight = FontWeights.Normal;
                    tabparamFKt.FontWeight = FontWeights.Normal;
                    tabHistoriast.FontWeight = FontWeights.Bold;
                    tabBledyst.FontWeight = FontWeights.Normal;
                    tabDziennik.FontWeight = FontWeights.Normal;
                    if (!pobieranie)
                    {
                        pobieranie = true;
                        zaladujHistorie();
                    }
                    tc.SelectedIndex = 8;
                    pobieranie = false;
                }
            }
            else if (tc.SelectedIndex == 9)
            {
                // Index 9 → aktywnytab 10: highlights tabBledyst and loads through zaladujBledy().
                if (aktywnytab != 10)
                {
                    aktywnytab = 10;
                    tabJSTt.Foreground = new SolidColorBrush(Colors.Black);
                    tabFirmst.Foreground = new SolidColorBrush(Colors.Black);
                    tabUsersTokent.Foreground = new SolidColorBrush(Colors.Black);
                    tabUserst.Foreground = new SolidColorBrush(Colors.Black);
                    tabcontactst.Foreground = new SolidColorBrush(Colors.Black);
                    tabstatt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamFKt.Foreground = new SolidColorBrush(Colors.Black);
                    tabHistoriast.Foreground = new SolidColorBrush(Colors.Black);
                    tabBledyst.Foreground = new SolidColorBrush(Color.FromRgb(207, 20, 20));
                    tabDziennik.Foreground = new SolidColorBrush(Colors.Black);
                    tabJSTt.FontWeight = FontWeights.Normal;
                    tabFirmst.FontWeight = FontWeights.Normal;
                    tabUsersTokent.FontWeight = FontWeights.Normal;
                    tabUserst.FontWeight = FontWeights.Normal;
                    tabcontactst.FontWeight = FontWeights.Normal;
                    tabstatt.FontWeight = FontWeights.Normal;
                    tabparamt.FontWeight = FontWeights.Normal;
                    tabparamFKt.FontWeight = FontWeights.Normal;
                    tabHistoriast.FontWeight = FontWeights.Normal;
                    tabBledyst.FontWeight = FontWeights.Bold;
                    tabDziennik.FontWeight = FontWeights.Normal;
                    if (!pobieranie)
                    {
                        pobieranie = true;
                        zaladujBledy();
                    }
                    tc.SelectedIndex = 9;
                    pobieranie = false;
                }
            }
            else if (tc.SelectedIndex == 10)
            {
                // Index 10 → aktywnytab 11, the last branch: highlights tabDziennik and loads
                // through zaladujTryby(). Any higher index falls through every branch, so a tab
                // added to tc needs its own branch here and a header line in every other branch.
                if (aktywnytab != 11)
                {
                    aktywnytab = 11;
                    tabJSTt.Foreground = new SolidColorBrush(Colors.Black);
                    tabFirmst.Foreground = new SolidColorBrush(Colors.Black);
                    tabUsersTokent.Foreground = new SolidColorBrush(Colors.Black);
                    tabUserst.Foreground = new SolidColorBrush(Colors.Black);
                    tabcontactst.Foreground = new SolidColorBrush(Colors.Black);
                    tabstatt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamt.Foreground = new SolidColorBrush(Colors.Black);
                    tabparamFKt.Foreground = new SolidColorBrush(Colors.Black);
                    tabHistoriast.Foreground = new SolidColorBrush(Colors.Black);
                    tabBledyst.Foreground = new SolidColorBrush(Colors.Black);
                    tabDziennik.Foreground = new SolidColorBrush(Color.FromRgb(207, 20, 20));
                    tabJSTt.FontWeight = FontWeights.Normal;
                    tabFirmst.FontWeight = FontWeights.Normal;
                    tabUsersTokent.FontWeight = FontWeights.Normal;
                    tabUserst.FontWeight = FontWeights.Normal;
                    tabcontactst.FontWeight = FontWeights.Normal;
                    tabstatt.FontWeight = FontWeights.Normal;
                    tabparamt.FontWeight = FontWeights.Normal;
                    tabparamFKt.FontWeight = FontWeights.Normal;
                    tabHistoriast.FontWeight = FontWeights.Normal;
                    tabBledyst.FontWeight = FontWeights.Normal;
                    tabDziennik.FontWeight = FontWeights.Bold;
                    if (!pobieranie)
                    {
                        pobieranie = true;
                        zaladujTryby();
                    }
                    tc.SelectedIndex = 10;
                    pobieranie = false;
                }
            }
        }

        /// <summary>
        /// Handles Ctrl+Delete on key release. After a confirming answer in the Pytanie dialog, it
        /// calls polaczenie.kasuj_konfiguracje() and closes the window. Any exception along the way
        /// is shown in an Ostrzezenie dialog instead of escaping the handler.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            // The mask test only requires Control to be among the held modifiers, so
            // Ctrl+Shift+Delete matches as well. Because this runs on KeyUp, Ctrl must still be
            // held when Delete is released; releasing Ctrl first leaves Keyboard.Modifiers without
            // Control and nothing happens.
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && e.Key == Key.Delete)
            {
                try
                {
                    // The question dialog receives the same polaczenie object the later delete
                    // call uses.
                    Pytanie pytanie = new Pytanie("Czy chcesz wykasować konfigurację businesslink?", polaczenie);
                    // ShowDialog blocks until the dialog closes, so tak is read only after the
                    // user has answered.
                    pytanie.ShowDialog();
                    // Only when tak is set does the delete run; otherwise the handler ends and the
                    // window stays open.
                    if (pytanie.tak)
                    {
                        // Close is reached only after kasuj_konfiguracje returns. If that call
                        // throws, control jumps to the catch and the window remains open.
                        polaczenie.kasuj_konfiguracje();
                        this.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Shows only the exception's message in a modal Ostrzezenie dialog. The
                    // exception is not rethrown, so the key event completes normally and the
                    // window keeps running.
                    Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polaczenie);
                    ostrzezenie.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Reloads with the same zaladujUzytkownikow("") call the index-3 tab uses, but outside the
        /// aktywnytab guard and without raising or clearing pobieranie. It therefore runs on every
        /// click, whichever tab is showing, and leaves the header styling and aktywnytab untouched.
        /// </summary>
        private void bPobierzUz_Click(object sender, RoutedEventArgs e)
        {
            if (true)
            {
                zaladujUzytkownikow("");
            }
        }
    }
}
