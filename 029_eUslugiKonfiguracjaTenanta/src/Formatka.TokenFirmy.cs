/*
 * Refreshes the company-level KSeF panel of the Formatka window, with one area for the regular
 * credential and one for the offline-mode credential. After opening polaczenie and resetting both
 * areas to their "nothing registered" look, it reads either the token table or the certificate
 * table, depending on konfig.certyfikatKSeF. It then switches frames, buttons and texts to match
 * the status and expiry of the row it finds. Along the way it writes the form fields cert_firmy,
 * cert_firmy_off, cert_firmy_nazwa, cert_firmy_nazwa_off and dataksefstart, which other members of
 * the partial class can read. All queries share polaczenie.cn between polaczenie.otworz() and
 * polaczenie.zamknij(), and each reader is closed before the next command runs.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using WAPROBusinesslink;
using System.Windows.Forms;
using System.Data.SqlClient;
using WAPROERP_PELSANIA_Uslugi_KonfiguracjaTenanta;
using System.Windows.Markup;
using System.Windows.Threading;

namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Interaction logic for Formatka.xaml
    /// </summary>
    public partial class Formatka : Window
    { 
        /// <summary>
        /// Rebuilds the panel state from the database on every call. It starts from a fixed default
        /// and then overrides only what the found row requires, so a call with no matching rows
        /// leaves the defaults set at the top. If a query, int.Parse or a typed getter throws, the
        /// exception leaves the method before polaczenie.zamknij() at the end is reached.
        /// </summary>
        private void odswiezTokenFirmy()
        {
            // Must come before the first SqlCommand, because every command below runs on
            // polaczenie.cn.
            polaczenie.otworz();
            // Default for the regular area: the add and send buttons are shown, the delete button
            // is hidden, and only the "brak" frame is visible. The OK, error and warning frames
            // are hidden so that nothing from an earlier call stays on screen.
            bNadaj.Visibility = Visibility.Visible;
            bwyslij.Visibility = Visibility.Visible;
            bUsun.Visibility = Visibility.Hidden;
            tokenramka.Visibility = Visibility.Hidden;
            tokenramkabrak.Visibility = Visibility.Visible;
            tokenramkaerr.Visibility = Visibility.Hidden;
            tokenramkaost.Visibility = Visibility.Hidden;

            // The same default for the offline area. Only the certificate branch below changes
            // these controls, so in token mode they keep this state.
            tokenramkaoff.Visibility = Visibility.Hidden;
            tokenramkabrakoff.Visibility = Visibility.Visible;
            tokenramkaerroff.Visibility = Visibility.Hidden;
            tokenramkaostoff.Visibility = Visibility.Hidden;
            bNadajoff.Visibility = Visibility.Visible;
            bwyslijoff.Visibility = Visibility.Visible;
            bUsunoff.Visibility = Visibility.Hidden;

            // Token mode: reads the company's token row. The else branch reads certificate rows
            // instead.
            if (!konfig.certyfikatKSeF)
            {
                // Becomes true only when a token row was read, and then selects the "token
                // present" layout below.
                bool nie_ma_nie_czepiamsie = false;
                // Cleared first, so that without a row the name stays empty instead of keeping a
                // value from an earlier call.
                cert_firmy_nazwa = "";
                // Takes at most one token row for this company with TYP_TOKENU = 0 and the numeric
                // value of aplikacja_prgkod as PRG_KOD; the values are concatenated into the SQL
                // text. The isnull defaults mean RODZAJ_IDENT null reads as 1, missing flags read
                // as 0, and a null DATA_POCZATKOWA becomes the first day of the previous month.
                // For example, a call on 15 March gives 1 February, and a call in January gives 1
                // December of the previous year, because DATEADD rolls the year back as well.
                using (SqlCommand cmd = new SqlCommand("select top 1 isnull(RODZAJ_IDENT,1), isnull(WYSYLANIE,0), isnull(ODBIERANIE,0), isnull(LOGIN_KSEF,''), isnull(DATA_POCZATKOWA,datefromparts(year(DATEADD(MONTH, -1, getdate())),month(DATEADD(MONTH, -1, getdate())),1)) from WAPROERP_PELSANIA_USLUGI_BL_KSEF_TOKEN where ID_FIRMY=" + polaczenie.id_firmy.ToString() + " and TYP_TOKENU = 0 and PRG_KOD = " + ((int)(polaczenie.aplikacja_prgkod)).ToString(), polaczenie.cn))
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    using (SqlDataReader r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            // Column 0 goes through ToString and int.Parse. A value of 0 selects
                            // "Kwalifikowany podpis firmowy"; any other integer, including the
                            // default 1 for null, selects the "pieczęć" text.
                            if (int.Parse(r[0].ToString()) == 0)
                                ksefrodzajident.Text = "Kwalifikowany podpis firmowy";
                            else
                                ksefrodzajident.Text = "Kwalifikowana pieczęć firmowa";
                            // WYSYLANIE = 0 gives the receiving text whatever ODBIERANIE holds.
                            // Otherwise ODBIERANIE = 0 gives sending only, and both nonzero gives
                            // both. For example, WYSYLANIE 1 and ODBIERANIE 0 shows "Wysyłanie
                            // dokumentów".
                            if (int.Parse(r[1].ToString()) == 0)
                                ksefrodzajupr.Text = "Odbieranie dokumentów";
                            else if (int.Parse(r[2].ToString()) == 0)
                                ksefrodzajupr.Text = "Wysyłanie dokumentów";
                            else
                                ksefrodzajupr.Text = "Wysyłanie i odbieranie dokumentów";
                            // Thanks to isnull in the query this is never DBNull; it is an empty
                            // string when LOGIN_KSEF is null.
                            cert_firmy_nazwa = r.GetString(3);
                            // Stored as text in the short date format of the current culture, not
                            // as a DateTime.
                            dataksefstart = r.GetDateTime(4).ToShortDateString();
                            nie_ma_nie_czepiamsie = true;
                        }
                        // Closes the reader explicitly; the using block would also dispose it on
                        // exit.
                        r.Close();
                    }
                }
                // Row found: shows the token frame and the delete button and hides the add and
                // send buttons.
                if (nie_ma_nie_czepiamsie == true)
                {
                    bNadaj.Visibility = Visibility.Hidden;
                    bwyslij.Visibility = Visibility.Hidden;
                    bUsun.Visibility = Visibility.Visible;
                    tokenramka.Visibility = Visibility.Visible;
                    tokenramkabrak.Visibility = Visibility.Hidden;
                }
                else
                {
                    // No row: restates the defaults from the top of the method for the regular
                    // area.
                    bNadaj.Visibility = Visibility.Visible;
                    bwyslij.Visibility = Visibility.Visible;
                    bUsun.Visibility = Visibility.Hidden;
                    tokenramka.Visibility = Visibility.Hidden;
                    tokenramkabrak.Visibility = Visibility.Visible;
                }
                // In token mode the grid column coff gets zero width, so its contents take no
                // space.
                coff.Width = new GridLength(0);
                // The switch button is always visible in token mode. Its text offers the
                // certificate view.
                bprzelaczCert.Visibility = Visibility.Visible;
                tprzelaczCert.Text = "Pokaż certyfikaty KSeF";
            }
            else
            {
                // In certificate mode the coff column gets a 300-star width, but only for the
                // WAPROERP and ABSKLIENCI programs. For any other program it stays collapsed.
                if (polaczenie.aplikacja_prgkod == Polaczenie.programy.WAPROERP || polaczenie.aplikacja_prgkod == Polaczenie.programy.ABSKLIENCI)
                    coff.Width = new GridLength(300,GridUnitType.Star);
                else
                    coff.Width = new GridLength(0);
                // ksef20 is hidden in certificate mode. The token branch does not change its
                // visibility.
                ksef20.Visibility = Visibility.Hidden;
                if (konfig.certyfikatKSeF == false)
                    tprzelaczCert.Text = "Pokaż certyfikaty KSeF";
                else
                    tprzelaczCert.Text = "Pokaż tokeny KSeF";
                // Matches on ID_FIRMY_BIURO_KL, or on ID_FIRMY when that is null, and keeps only
                // active, non-offline rows with ODBIERANIE = 1 for this program. A null status
                // reads as 'PENDING'. DATA_WAZNOSCI has no isnull, so it can arrive as DBNull and
                // is checked before it is read.
                string sql = "select top 1 isnull(WYSYLANIE,0), isnull(ODBIERANIE,0), isnull(STATUS_CERTYFIKATU,\'PENDING\'), isnull(NUMER_SERYJNY,\'\'), DATA_WAZNOSCI, isnull(STATUS_OPIS,\'\'), isnull(PLANUJ,0), isnull(LOGIN_KSEF,\'\'), isnull(DATA_POCZATKOWA,datefromparts(year(DATEADD(MONTH, -1, getdate())),month(DATEADD(MONTH, -1, getdate())),1)) from WAPROERP_PELSANIA_USLUGI_BL_KSEF_CERTYFIKAT where isnull(ID_FIRMY_BIURO_KL,ID_FIRMY)=" + polaczenie.id_firmy.ToString() + " and TYP_TOKENU = 0 and TRYB_OFFLINE = 0 and AKTYWNY = 1 and ODBIERANIE = 1 and PRG_KOD = " + ((int)(polaczenie.aplikacja_prgkod)).ToString();
                // Both flags start false. They become true only when the row also allows sending
                // (WYSYLANIE nonzero), not merely when a row exists.
                cert_firmy = false;
                cert_firmy_nazwa = "";
                bool gitara = false;
                using (SqlCommand cmd = new SqlCommand(sql, polaczenie.cn))
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    using (SqlDataReader r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            // Columns 7 and 8 are the login and the start date, with the same
                            // defaults as in the token query. The date is also copied into
                            // tokendatapoczatkowa.
                            cert_firmy_nazwa = r.GetString(7);
                            dataksefstart = r.GetDateTime(8).ToShortDateString();
                            tokendatapoczatkowa.Text = dataksefstart;
                            // WYSYLANIE = 0 shows "Odbieranie" and leaves cert_firmy and gitara
                            // false. The other two outcomes both set them true.
                            if (int.Parse(r[0].ToString()) == 0)
                                ksefrodzajupr.Text = "Odbieranie";
                            else if (int.Parse(r[1].ToString()) == 0)
                            {
                                ksefrodzajupr.Text = "Wysyłanie";
                                cert_firmy = true;
                                gitara = true;
                            }
                            else
                            {
                                ksefrodzajupr.Text = "Wysyłanie i odbieranie";
                                cert_firmy = true;
                                gitara = true;
                            }
                            // Dispatches on the status text with exact, case-sensitive
                            // comparisons. PENDING (also used for null), INACTIVE and ERROR each
                            // have their own layout, and any other value is treated as a
                            // registered certificate and judged by its expiry date.
                            if (r.GetString(2) == "PENDING")
                            {
                                // Pending: shows the warning frame with the "oczekuje" message and
                                // hides every detail field, since no serial number or date is
                                // shown for a certificate that is not yet registered.
                                bNadaj.Visibility = Visibility.Hidden;
                                bwyslij.Visibility = Visibility.Hidden;
                                bUsun.Visibility = Visibility.Visible;
                                tokenramkabrak.Visibility = Visibility.Hidden;
                                tokenramkaerr.Visibility = Visibility.Hidden;
                                tokenramkaost.Visibility = Visibility.Visible;
                                tokenramka.Visibility = Visibility.Hidden;
                                tokengorainfoost.Text = "Ceryfikat oczekuje na rejestrację";
                                tokengorainfoOstNumerSeryjny.Visibility = Visibility.Hidden;
                                tokengorainfoOstData.Visibility = Visibility.Hidden;
                                tokengorainfoOst2.Visibility = Visibility.Hidden;
                                ksefrodzajidentost.Visibility = Visibility.Hidden;
                                ksefdatawaznost.Visibility = Visibility.Hidden;
                                ksefrodzajuprost.Visibility = Visibility.Hidden;
                            }
                            else if (r.GetString(2) == "INACTIVE")
                            {
                                // Inactive: shows the error frame with a fixed message and keeps
                                // the delete button available.
                                bNadaj.Visibility = Visibility.Hidden;
                                bwyslij.Visibility = Visibility.Hidden;
                                bUsun.Visibility = Visibility.Visible;
                                tokenramkabrak.Visibility = Visibility.Hidden;
                                tokenramkaerr.Visibility = Visibility.Visible;
                                tokengorainfoerr.Text = "Certyfikat nieaktywny";
                                tokenramkaost.Visibility = Visibility.Hidden;
                                tokenramka.Visibility = Visibility.Hidden;
                            }
                            else if (r.GetString(2) == "ERROR")
                            {
                                bNadaj.Visibility = Visibility.Hidden;
                                bwyslij.Visibility = Visibility.Hidden;
                                bUsun.Visibility = Visibility.Visible;
                                tokenramkabrak.Visibility = Visibility.Hidden;
                                tokenramkaerr.Visibility = Visibility.Visible;
                                // Appends STATUS_OPIS, which is an empty string when null, so an
                                // ERROR row without a description shows only the fixed text and
                                // the space.
                                tokengorainfoerr.Text = "Certyfikat nieaktywny. " + r.GetString(5);
                                tokenramkaost.Visibility = Visibility.Hidden;
                                tokenramka.Visibility = Visibility.Hidden;
                            }
                            else
                            { 
                                // A null expiry date takes the time of this call. The next
                                // comparison reads the clock again, so such a row normally lands
                                // in the "expired" case, and in the 10-day warning case only if
                                // the clock has not advanced between the two reads.
                                DateTime dt = DateTime.Now;
                                if (!r.IsDBNull(4))
                                    dt = r.GetDateTime(4);
                                // Expiry already passed: shows the error frame with the "minęła"
                                // text.
                                if (dt < DateTime.Now)
                                {
                                    bNadaj.Visibility = Visibility.Hidden;
                                    bwyslij.Visibility = Visibility.Hidden;
                                    bUsun.Visibility = Visibility.Visible;
                                    tokenramkabrak.Visibility = Visibility.Hidden;
                                    tokenramkaerr.Visibility = Visibility.Visible;
                                    tokengorainfoerr.Text = "Data ważności certyfikatu minęła";
                                    tokenramkaost.Visibility = Visibility.Hidden;
                                    tokenramka.Visibility = Visibility.Hidden;
                                }
                                else if (dt < DateTime.Now.AddDays(10))
                                {
                                    bNadaj.Visibility = Visibility.Hidden;
                                    bwyslij.Visibility = Visibility.Hidden;
                                    bUsun.Visibility = Visibility.Visible;
                                    tokenramkabrak.Visibility = Visibility.Hidden;
                                    tokenramkaerr.Visibility = Visibility.Hidden;
                                    tokenramkaost.Visibility = Visibility.Visible;
                                    tokenramka.Visibility = Visibility.Hidden;
                                    tokengorainfoost.Text = "Zbliża się koniec ważności certyfikatu";
                                    tokengorainfoOstNumerSeryjny.Visibility = Visibility.Visible;
                                    tokengorainfoOstData.Visibility = Visibility.Visible;
                                    tokengorainfoOst2.Visibility = Visibility.Visible;
                                    ksefrodzajidentost.Visibility = Visibility.Visible;
                                    ksefdatawaznost.Visibility = Visibility.Visible;
                                    ksefrodzajuprost.Visibility = Visibility.Visible;
                                    // Column 3 holds NUMER_SERYJNY, so in this layout
                                    // ksefrodzajidentost shows the serial number.
                                    ksefrodzajidentost.Text = r.GetString(3);
                                    ksefdatawaznost.Text = dt.ToShortDateString();
                                    // Copies the permission text chosen from WYSYLANIE and
                                    // ODBIERANIE above.
                                    ksefrodzajuprost.Text = ksefrodzajupr.Text;
                                }
                                else
                                {
                                    // More than 10 days of validity left: shows the OK frame with
                                    // its serial number and date fields and hides
                                    // tokengorainfoOK1.
                                    bNadaj.Visibility = Visibility.Hidden;
                                    bwyslij.Visibility = Visibility.Hidden;
                                    bUsun.Visibility = Visibility.Visible;
                                    tokenramkabrak.Visibility = Visibility.Hidden;
                                    tokenramkaerr.Visibility = Visibility.Hidden;
                                    tokenramkaost.Visibility = Visibility.Hidden;
                                    tokenramka.Visibility = Visibility.Visible;
                                    tokengorainfoOK1.Visibility = Visibility.Hidden;
                                    tokengorainfoOKNumerSeryjny.Visibility = Visibility.Visible;
                                    tokengorainfoOKData.Visibility = Visibility.Visible;
                                    tokengorainfoOK2.Visibility = Visibility.Visible;
                                    ksefdatawazn.Visibility = Visibility.Visible;
                                    // Here ksefrodzajident receives the serial number, while in
                                    // token mode the same control shows the identification type.
                                    ksefrodzajident.Text = r.GetString(3);
                                    ksefdatawazn.Text = dt.ToShortDateString();
                                }
                            }
                        }
                        r.Close();
                    }
                }

                // tabJST is hidden by default. It appears only when nip_wewnetrzny is non-empty,
                // no sending-capable regular certificate was found (gitara false), the program is
                // WAPROERP or ABSKLIENCI, and tryb_jst equals 1.
                tabJST.Visibility = Visibility.Hidden;
                if (!String.IsNullOrEmpty(polaczenie.nip_wewnetrzny) && gitara==false)
                    if (polaczenie.aplikacja_prgkod == Polaczenie.programy.WAPROERP || polaczenie.aplikacja_prgkod == Polaczenie.programy.ABSKLIENCI)
                        if (polaczenie.tryb_jst == 1)
                            tabJST.Visibility = Visibility.Visible;

                // Reads the offline certificate with the same company and program match but
                // TRYB_OFFLINE = 1. There is no ODBIERANIE filter and no start date column, so
                // login is column 7 and the date string from above is kept.
                string sqloff = "select top 1 isnull(WYSYLANIE,0), isnull(ODBIERANIE,0), isnull(STATUS_CERTYFIKATU,\'PENDING\'), isnull(NUMER_SERYJNY,\'\'), DATA_WAZNOSCI, isnull(STATUS_OPIS,\'\'), isnull(PLANUJ,0), isnull(LOGIN_KSEF,\'\') from WAPROERP_PELSANIA_USLUGI_BL_KSEF_CERTYFIKAT where isnull(ID_FIRMY_BIURO_KL,ID_FIRMY)=" + polaczenie.id_firmy.ToString() + " and TYP_TOKENU = 0 and AKTYWNY = 1 and TRYB_OFFLINE = 1 and PRG_KOD = " + ((int)(polaczenie.aplikacja_prgkod)).ToString();
                // Reset before the query, so without an offline row both stay cleared.
                cert_firmy_off = false;
                cert_firmy_nazwa_off = "";
                using (SqlCommand cmdoff = new SqlCommand(sqloff, polaczenie.cn))
                {
                    cmdoff.CommandType = System.Data.CommandType.Text;
                    using (SqlDataReader r = cmdoff.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            // Unlike cert_firmy, this flag is set for any active offline row,
                            // whatever its status or permissions.
                            cert_firmy_off = true;
                            cert_firmy_nazwa_off = r.GetString(7);
                            // The offline statuses follow the same order and rules as the regular
                            // ones, using the "off" controls. This area has no permission field
                            // and no start date.
                            if (r.GetString(2) == "PENDING")
                            {
                                bNadajoff.Visibility = Visibility.Hidden;
                                bwyslijoff.Visibility = Visibility.Hidden;
                                bUsunoff.Visibility = Visibility.Visible;
                                tokenramkabrakoff.Visibility = Visibility.Hidden;
                                tokenramkaerroff.Visibility = Visibility.Hidden;
                                tokenramkaostoff.Visibility = Visibility.Visible;
                                tokenramkaoff.Visibility = Visibility.Hidden;
                                tokengorainfoostoff.Text = "Ceryfikat oczekuje na rejestrację";
                                tokengorainfoOstNumerSeryjnyoff.Visibility = Visibility.Hidden;
                                tokengorainfoOstDataoff.Visibility = Visibility.Hidden;
                                ksefrodzajidentostoff.Visibility = Visibility.Hidden;
                                ksefdatawaznostoff.Visibility = Visibility.Hidden;
                            }
                            else if (r.GetString(2) == "INACTIVE")
                            {
                                bNadajoff.Visibility = Visibility.Hidden;
                                bwyslijoff.Visibility = Visibility.Hidden;
                                bUsunoff.Visibility = Visibility.Visible;
                                tokenramkabrakoff.Visibility = Visibility.Hidden;
                                tokenramkaerroff.Visibility = Visibility.Visible;
                                tokengorainfoerroff.Text = "Certyfikat nieaktywny";
                                tokenramkaostoff.Visibility = Visibility.Hidden;
                                tokenramkaoff.Visibility = Visibility.Hidden;
                            }
                            else if (r.GetString(2) == "ERROR")
                            {
                                // ERROR here also appends STATUS_OPIS, an empty string when null.
                                bNadajoff.Visibility = Visibility.Hidden;
                                bwyslijoff.Visibility = Visibility.Hidden;
                                bUsunoff.Visibility = Visibility.Visible;
                                tokenramkabrakoff.Visibility = Visibility.Hidden;
                                tokenramkaerroff.Visibility = Visibility.Visible;
                                tokengorainfoerroff.Text = "Certyfikat nieaktywny. " + r.GetString(5);
                                tokenramkaostoff.Visibility = Visibility.Hidden;
                                tokenramkaoff.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                // Same null-date handling as in the regular area: the re-read
                                // clock normally puts such a row in the expired case.
                                DateTime dt = DateTime.Now;
                                if (!r.IsDBNull(4))
                                    dt = r.GetDateTime(4);
                                if (dt < DateTime.Now)
                                {
                                    bNadajoff.Visibility = Visibility.Hidden;
                                    bwyslijoff.Visibility = Visibility.Hidden;
                                    bUsunoff.Visibility = Visibility.Visible;
                                    tokenramkabrakoff.Visibility = Visibility.Hidden;
                                    tokenramkaerroff.Visibility = Visibility.Visible;
                                    tokengorainfoerroff.Text = "Data ważności certyfikatu minęła";
                                    tokenramkaostoff.Visibility = Visibility.Hidden;
                                    tokenramkaoff.Visibility = Visibility.Hidden;
                                }
                                else if (dt < DateTime.Now.AddDays(10))
                                {
                                    bNadajoff.Visibility = Visibility.Hidden;
                                    bwyslijoff.Visibility = Visibility.Hidden;
                                    bUsunoff.Visibility = Visibility.Visible;
                                    tokenramkabrakoff.Visibility = Visibility.Hidden;
                                    tokenramkaerroff.Visibility = Visibility.Hidden;
                                    tokenramkaostoff.Visibility = Visibility.Visible;
                                    tokenramkaoff.Visibility = Visibility.Hidden;
                                    tokengorainfoostoff.Text = "Zbliża się koniec ważności certyfikatu";
                                    tokengorainfoOstNumerSeryjnyoff.Visibility = Visibility.Visible;
                                    tokengorainfoOstDataoff.Visibility = Visibility.Visible;
                                    ksefrodzajidentostoff.Visibility = Visibility.Visible;
                                    ksefdatawaznostoff.Visibility = Visibility.Visible;
                                    ksefrodzajidentostoff.Text = r.GetString(3);
                                    ksefdatawaznostoff.Text = dt.ToShortDateString();
                                }
                                else
                                {
                                    // Offline OK layout; ksefrodzajidentoff likewise shows the
                                    // serial number from column 3.
                                    bNadajoff.Visibility = Visibility.Hidden;
                                    bwyslijoff.Visibility = Visibility.Hidden;
                                    bUsunoff.Visibility = Visibility.Visible;
                                    tokenramkabrakoff.Visibility = Visibility.Hidden;
                                    tokenramkaerroff.Visibility = Visibility.Hidden;
                                    tokenramkaostoff.Visibility = Visibility.Hidden;
                                    tokenramkaoff.Visibility = Visibility.Visible;
                                    tokengorainfoOK1off.Visibility = Visibility.Hidden;
                                    tokengorainfoOKNumerSeryjnyoff.Visibility = Visibility.Visible;
                                    tokengorainfoOKDataoff.Visibility = Visibility.Visible;
                                    ksefdatawaznoff.Visibility = Visibility.Visible;
                                    ksefrodzajidentoff.Text = r.GetString(3);
                                    ksefdatawaznoff.Text = dt.ToShortDateString();
                                }
                            }
                        }
                        r.Close();
                    }
                }
                // The switch button is hidden once either a sending-capable regular certificate or
                // any offline certificate exists. Otherwise it stays available.
                if (cert_firmy || cert_firmy_off)
                {
                    bprzelaczCert.Visibility = Visibility.Hidden;
                }
                else
                {
                    bprzelaczCert.Visibility = Visibility.Visible;
                }
                // In certificate mode the label ends as "Pokaż tokeny KSeF", whatever was set
                // earlier in this branch.
                tprzelaczCert.Text = "Pokaż tokeny KSeF";
            }
            // Reached on both branches once every reader is closed. It pairs with the
            // polaczenie.otworz() call at the top.
            polaczenie.zamknij();
        }
    }
}
