/*
 * Opens the document buffer through the exported API and the buffer forms, drives their controls,
 * and checks the results in the FIRMA database with plain SQL. Helpers read the server's port and
 * login from a key=value configuration file, build the connection string and the
 * ApplicationParameters XML the API takes, insert companies, buffer documents and attachments
 * directly, and read private fields by walking base types. Dialogs runs an action while a Windows
 * Forms timer closes each modal form it finds, so code blocked in ShowDialog returns; it also
 * collects message-box texts and can fill a file dialog's path. Each test makes its own company,
 * so rows from other tests do not change its counts.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using PELSANIA.RALSAVEL;
using PELSANIA.RALSAVEL.Common.Model.BUF;
using PELSANIA.RALSAVEL.Common.UI.Buffer.Controls;
using PELSANIA.RALSAVEL.Common.UI.Buffer.Enumerators;
using PELSANIA.RALSAVEL.Common.UI.Buffer.Forms;
using PELSANIA.RALSAVEL.Common.UI.Buffer.ViewModel;
using PELSANIA.RALSAVEL.RD.Base;
using Xunit;
using Api = PELSANIA.RALSAVEL.Common.ExportedApi.ExportAPI.API;

namespace Tests.Buffer
{
    /// <summary>
    /// The document buffer (J12), attachment validation (J13) and sending (J14) as the ERP starts them (027/009 API,
    /// 016/013 forms), over stubs/SqlServer (company database FIRMA: 015/sql/buffer.sql, Businesslink/sql) and
    /// stubs/Businesslink, which answers unpaid.
    /// </summary>
    public class BufferTests : IClassFixture<BufferTests.Databases>
    {
        /// <summary>Closes the databases the entries opened, before the finaliser would.</summary>
        public class Databases : IDisposable
        {
            /// <summary>
            /// xUnit calls this once, after all tests of the class, closing MainDB of the two Data
            /// singletons that the API entries opened.
            /// </summary>
            public void Dispose()
            {
                Singleton<PELSANIA.RALSAVEL.Common.Core.XPODatabase.Data>.Instance.MainDB.Close();
                Singleton<PELSANIA.RALSAVEL.Fakturka.Core.Data>.Instance.MainDB.Close();
            }
        }

        /// <summary>
        /// STANDIN_CONF, when set, names the configuration file; otherwise Find searches upward
        /// from the test binaries.
        /// </summary>
        static readonly string[] Conf = File.ReadAllLines(Environment.GetEnvironmentVariable("STANDIN_CONF") ?? Find("stubs/SqlServer/SqlServerStandIn.conf"));
        /// <summary>
        /// Tries the base directory and then each parent in turn, returning the first full path
        /// that exists; after the root it throws FileNotFoundException.
        /// </summary>
        static string Find(string path)
        {
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, path))) return Path.Combine(d.FullName, path);
            throw new FileNotFoundException(path);
        }
        /// <summary>
        /// Takes the first line starting with the key and '=', the value being all text after the
        /// '=': a line "port=1433" gives "1433". A missing key makes First throw.
        /// </summary>
        static string Setting(string key) => Conf.First(l => l.StartsWith(key + "=")).Substring(key.Length + 1);
        static string Cs => $"data source=127.0.0.1,{Setting("port")}; initial catalog=FIRMA; user id={Setting("login")}; password={Setting("password")}";
        /// <summary>
        /// ProductCodeId 11 and UserId 1 are fixed, only the company varies; the connection string
        /// goes into the XML as it is, not escaped.
        /// </summary>
        static string Parameters(int firma) => $"<ApplicationParameters><ProductCodeId>11</ProductCodeId><ConnectionString>{Cs}</ConnectionString>" +
            $"<Parameters><CompanyId>{firma}</CompanyId><UserId>1</UserId></Parameters></ApplicationParameters>";
        /// <summary>
        /// The invoice file's bytes serve as attachment content and are compared with what the
        /// buffer stores.
        /// </summary>
        static readonly byte[] Fa2 = File.ReadAllBytes(Find("tests/Xml/data/fa2.xml"));

        /// <summary>
        /// kv alternates parameter names and values, so an odd count fails on kv[i + 1]. The first
        /// column of the first row is returned, DBNull turned into null.
        /// </summary>
        static object Sql(string sql, params object[] kv)
        {
            using (var cn = new SqlConnection(Cs))
            using (var cmd = new SqlCommand(sql, cn))
            {
                for (int i = 0; i < kv.Length; i += 2) cmd.Parameters.AddWithValue((string)kv[i], kv[i + 1]);
                cn.Open();
                var o = cmd.ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }
        /// <summary>
        /// SCOPE_IDENTITY returns a decimal, hence Convert.ToInt32 rather than a cast.
        /// </summary>
        static int NewFirma() => Convert.ToInt32(Sql("insert into FIRMA (NAZWA) values ('Test'); select SCOPE_IDENTITY()"));
        /// <summary>
        /// DATA_WYSTAWIENIA is stored as a whole number of days counted from the base date in the
        /// expression. Every row gets PRG_KOD 11, type FA, status B.
        /// </summary>
        static int NewDokument(int firma, string numer, string kierunek, int weWy, DateTime data) => Convert.ToInt32(Sql(
            "insert into BUF_DOKUMENT (ID_FIRMY, PRG_KOD, NUMER, KIERUNEK_SYS, WE_WY, TYP, ZRODLO_UTWORZENIA, DATA_WYSTAWIENIA, KOD_STATUSU, OptimisticLockField) " +
            "values (@F, 11, @N, @K, @W, 'FA', 'IMPORT', @D, 'B', 0); select SCOPE_IDENTITY()", "@F", firma, "@N", numer, "@K", kierunek, "@W", weWy, "@D", (data - new DateTime(1800, 12, 28)).Days));
        /// <summary>
        /// The attachment is always named fa.xml with every format flag zero; only its document and
        /// bytes vary.
        /// </summary>
        static int NewZalacznik(int dokument, byte[] plik) => Convert.ToInt32(Sql(
            "insert into BUF_ZALACZNIK (ID_BUF_DOKUMENT, NAZWA, PLIK, FORMAT_DANYCH, ROZSZERZENIE, OBRAZ_GRAFICZNY, CYFROWY, OptimisticLockField) " +
            "values (@D, 'fa.xml', @P, 0, 0, 0, 0, 0); select SCOPE_IDENTITY()", "@D", dokument, "@P", plik));

        /// <summary>
        /// Searches the type and then each base type for the field, because GetField does not
        /// return private fields declared on a base class; the first match wins, and a name found
        /// nowhere makes First throw.
        /// </summary>
        static T Field<T>(object o, string name) => (T)o.GetType().BaseTypeChain().Select(t => t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)).First(f => f != null).GetValue(o);

        /// <summary>Runs action and closes each dialog it shows, answering Yes to message boxes and choosing file in a file
        /// dialog, giving back the dialogs and the message boxes' texts.</summary>
        internal static List<Form> Dialogs(Action action, List<string> texts = null, string file = null)
        {
            var shown = new List<Form>();
            // A Windows Forms timer ticks on this thread and only while messages are pumped, which
            // the modal loop of any dialog the action shows does; so the closing runs inside the
            // action's own ShowDialog.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only modal forms not yet seen are taken, so a form whose closing is still
                    // pending is not handled twice; forms owned by another thread are left alone.
                    foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.InvokeRequired && !shown.Contains(f)).ToList())
                    {
                        shown.Add(f);
                        // The text is read from the private field msgbox_text before the box is
                        // answered.
                        if (f.GetType().Name == "MessageBoxForm")
                            texts?.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        if (f.GetType().Name == "DialogForm" && file != null)
                        {
                            // The editable combo box (DropDown style) holds the path; setting its
                            // text and clicking the accept button chooses the file.
                            f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                            ((Button)f.AcceptButton).PerformClick();
                        }
                        else f.DialogResult = DialogResult.Yes;
                    }
                };
                // Started before the action so ticks can come while it blocks; leaving the using
                // block stops it.
                timer.Start();
                action();
            }
            return shown;
        }

        [Fact]
        public void J12_BufferListsFiltersDeletesImportsAndSavesAttachment()
        {
            // A second company: its document must not show in the first company's buffer.
            int firma = NewFirma(), inna = NewFirma();
            NewDokument(firma, "S/1", "s", 1, new DateTime(2024, 3, 1));
            NewDokument(firma, "Z/1", "z", 0, new DateTime(2024, 4, 10));
            NewDokument(inna, "X/1", "z", 0, new DateTime(2024, 4, 10));

            // The automatic-activities service runs (its row), but the company has no KSeF token: the status is Failed.
            string update = Cs.Replace("initial catalog=FIRMA", "initial catalog=WAPRO_UPDATE");
            // The row is present only while DocumentBuffer opens the form and is deleted right
            // after, so other tests never see it.
            using (var cn = new SqlConnection(update)) { cn.Open(); new SqlCommand("insert into WAPROERP_US_SERVICE_INFO (info_1) values ('J12')", cn).ExecuteNonQuery(); }
            Assert.True(Api.DocumentBuffer(Parameters(firma)));
            using (var cn = new SqlConnection(update)) { cn.Open(); new SqlCommand("delete from WAPROERP_US_SERVICE_INFO where info_1 = 'J12'", cn).ExecuteNonQuery(); }
            // The newest buffer form is the one just opened; the finally closes it even when an
            // assertion fails.
            var form = Application.OpenForms.OfType<DocumentBufferForm>().Last();
            try
            {
                var control = Field<DocumentBufferControl>(form, "documentBufferControl1");
                Assert.Equal(PELSANIA.RALSAVEL.Common.UI.Businesslink.ViewModel.ServiceStatus.Failed, Field<PELSANIA.RALSAVEL.Common.UI.Businesslink.Controls.BusinesslinkStatusControl>(control, "businesslinkStatusControl").ViewModel.ServiceStatus);
                var documents = Field<XPCollection>(control, "xpCollection");
                // Reads the collection anew on each call, so filter changes made below show in the
                // next result.
                Func<string[]> numery = () => documents.Cast<BUF_DOKUMENT>().Select(d => d.NUMER).OrderBy(n => n).ToArray();
                Assert.Equal(new[] { "S/1", "Z/1" }, numery());

                var tree = Field<PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListBase>(control, "treeList");
                var items = (PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItemCollection)tree.DataSource;
                // The Zakup node keeps purchase documents only: Z/1 (direction z) stays, S/1
                // (direction s) goes.
                tree.FocusedNode = tree.FindNodeByTag(items.GetItemByName("Zakup"));
                Assert.Equal(new[] { "Z/1" }, numery());
                var daty = Field<DateControl>(control, "dateControl");
                // This range holds only S/1's issue date, and the Zakup filter is still on, so
                // nothing is left.
                daty.Range = new PELSANIA.RALSAVEL.Classes.SelectionRangeEx(new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
                Assert.Empty(numery());
                // null clears the range, so the deletion below sees Z/1 again.
                daty.Range = null;

                var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(control, "bandedGridViewDok");
                // Row 0 is Z/1, the only row under the Zakup filter; Usun deletes it from the
                // database.
                grid.FocusedRowHandle = 0;
                control.Usun();
                Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from BUF_DOKUMENT where ID_FIRMY = @F and NUMER = 'Z/1'", "@F", firma)));

                // The import button: a new row of the grid filled from the file chosen in its dialog. A file that is not
                // well-formed is refused with its XML error, one no parser knows is shown in the preview; neither is saved.
                var import = Field<Button>(Field<Control>(control, "btnImportFA"), "button");
                string broken = Path.Combine(Path.GetTempPath(), "broken.xml"), unknown = Path.Combine(Path.GetTempPath(), "rachunek.xml");
                File.WriteAllText(broken, "<Faktura><Fa>");
                File.WriteAllText(unknown, "<Rachunek><Numer>R/1</Numer></Rachunek>");
                var messages = new List<string>();
                // The unknown root is not an error: no message box, only the preview form.
                Assert.Contains(Dialogs(() => import.PerformClick(), messages, unknown), f => f is PELSANIA.RALSAVEL.Common.UI.Forms.XmlValidationAndHtmlViewForm);
                Assert.Empty(messages);
                Dialogs(() => import.PerformClick(), messages, broken);
                // The unclosed XML gives exactly one message box.
                Assert.Single(messages);
                Dialogs(() => import.PerformClick(), null, Find("tests/Xml/data/fa2.xml"));
                // S/1 plus the imported invoice make two (Z/1 was deleted), so neither refused
                // file created a document.
                Assert.Equal(2, Convert.ToInt32(Sql("select count(*) from BUF_DOKUMENT where ID_FIRMY = @F", "@F", firma)));
                Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from BUF_ZALACZNIK z join BUF_DOKUMENT d on d.ID_BUF_DOKUMENT = z.ID_BUF_DOKUMENT where d.ID_FIRMY = @F", "@F", firma)));
                var viewModel = (DocumentBufferViewModel)control.GetType().GetProperty("DocumentBufferViewModel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
                // The import took number, direction and gross value from the file's content.
                object id = Sql("select ID_BUF_DOKUMENT from BUF_DOKUMENT where ID_FIRMY = @F and NUMER = 'FV/2024/03/001' and KIERUNEK_SYS = 'z' and WARTOSC_BRUTTO = 246", "@F", firma);
                Assert.NotNull(id);
                Assert.Equal("Usługa serwisowa", Sql("select NAZWA from BUF_MAPA where ID_BUF_DOKUMENT = @D", "@D", id));
                // Net 200 at the 23 rate gives 200 × 1.23 = 246, the gross value matched above.
                Assert.Equal(200m, Convert.ToDecimal(Sql("select NETTO from BUF_VAT where ID_BUF_DOKUMENT = @D and KOD_VAT = '23'", "@D", id)));
                // The new document's detail tabs show its lines and its attachment at once.
                Assert.Equal(1, Field<DevExpress.XtraGrid.Views.Grid.GridView>(control, "gridViewPozDok").RowCount);
                Assert.Equal(1, Field<DevExpress.XtraGrid.Views.Grid.GridView>(control, "gridViewZalaczniki").RowCount);

                // "Pobierz plik" writes the attachment's stored file.
                int zal = Convert.ToInt32(Sql("select ID_BUF_ZALACZNIK from BUF_ZALACZNIK where ID_BUF_DOKUMENT = @D", "@D", id));
                // GetAttachment returns the stored bytes, which must equal the file imported byte
                // for byte.
                Assert.Equal(Fa2, viewModel.GetDokumentViewModel(zal).GetAttachment(zal).Plik);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void J13_AttachmentIsValidatedAndPreviewed()
        {
            int firma = NewFirma(), dok = NewDokument(firma, "FV/1", "z", 0, DateTime.Today);
            int dobry = NewZalacznik(dok, Fa2);
            // The same invoice with its P_2 element removed; the UTF-8 round trip keeps the other
            // bytes unchanged.
            int zly = NewZalacznik(dok, System.Text.Encoding.UTF8.GetBytes(System.Text.Encoding.UTF8.GetString(Fa2).Replace("<P_2>FV/2024/03/001</P_2>", "")));

            string info = "";
            var messages = new List<string>();
            // Run inside Dialogs so any message box is answered and its text kept; a valid
            // attachment shows none.
            Dialogs(() => Assert.Equal((short)ValidationStatus.Correct, Api.ValidateAttachment(Parameters(firma), dobry, ref info)), messages);
            Assert.Empty(messages);
            Assert.Equal("", info);
            // An invalid attachment fills info with XmlValidationResult XML that names the missing
            // P_2.
            Assert.Equal((short)ValidationStatus.Incorrect, Api.ValidateAttachment(Parameters(firma), zly, ref info));
            Assert.Contains("<XmlValidationResult", info);
            Assert.Contains("P_2", info);
            // A KSeF attachment that is not well-formed is not valid.
            Assert.False(Api.ValidateKsefAttachment(Parameters(firma), NewZalacznik(NewDokument(firma, "FV/2", "z", 0, DateTime.Today), System.Text.Encoding.UTF8.GetBytes("<Faktura>")), ref info));
            // The host shows the returned result in the validation result viewer.
            using (var viewer = new PELSANIA.RALSAVEL.Forms.ViewValidationResultForm(PELSANIA.RALSAVEL.Classes.XmlValidationCollector.DeserializeFromString(info)))
                Assert.NotEmpty((System.Collections.IEnumerable)Assert.IsType<PELSANIA.RALSAVEL.Controls.XmlValidationResultViewer>(viewer.Viewer).DataSourceErrors);

            // The preview over the host's window: the invoice as HTML (its XSL) in the browser.
            using (var host = new Form())
            {
                // Handle creates the host window; the preview is modal, so Dialogs catches exactly
                // one form.
                var preview = Dialogs(() => Assert.True(Api.PreviewAttachment(host.Handle.ToInt32(), Parameters(firma), dobry))).Single();
                Assert.Contains("FV/2024/03/001", Field<Microsoft.Web.WebView2.WinForms.WebView2>(preview, "browser").DocumentText);
                // The HTML string is shown as given, unchanged.
                var html = Dialogs(() => Api.ShowHtmlPreview(host.Handle.ToInt32(), "<html><body>Raport</body></html>")).Single();
                Assert.Equal("<html><body>Raport</body></html>", Field<Microsoft.Web.WebView2.WinForms.WebView2>(html, "browser").DocumentText);
            }
        }

        [Fact]
        public void J14_FakturkaBufferOpensAndSendingIsRefusedWhileTheServiceIsUnpaid()
        {
            int firma = NewFirma(), dok = NewDokument(firma, "S/2", "s", 1, DateTime.Today);
            NewZalacznik(dok, Fa2);
            string xml = Parameters(firma);
            var messages = new List<string>();
            List<Form> forms;
            bool closed = false;
            using (var host = new Form())
                forms = Dialogs(() => closed = PELSANIA.RALSAVEL.Fakturka.ExportedAPI.API.DocumentBuffer(host.Handle, xml), messages);
            Assert.True(closed);
            Assert.Empty(messages);
            Assert.IsType<PELSANIA.RALSAVEL.Fakturka.UI.Buffer.Forms.DocumentBufferForm>(forms.Single());

            // Opens the second Data singleton's database so a view model can run outside the form,
            // on a fresh unit of work.
            var db = Singleton<PELSANIA.RALSAVEL.Fakturka.Core.Data>.Instance.MainDB;
            db.Open();
            var viewModel = new PELSANIA.RALSAVEL.Fakturka.UI.Buffer.ViewModel.DocumentBufferViewModel(db.GetNewUnitOfWork());

            // Two selected documents: after Yes, each is sent as one.
            int dok2 = NewDokument(firma, "S/3", "s", 1, DateTime.Today);
            NewZalacznik(dok2, Fa2);
            // Both documents are loaded into the view model's session, as the send method needs
            // them.
            var selected = new[] { dok, dok2 }.Select(d => viewModel.Session.GetObjectByKey<BUF_DOKUMENT>(d)).ToList();
            // The first document is the focused one, both are selected; Dialogs answers Yes to the
            // question.
            Dialogs(() => viewModel.WyslijDoKSeF(selected[0], selected, 0), messages);

            // Five message boxes: the confirmation first, the unpaid notice fourth, the failure
            // last.
            Assert.Equal(5, messages.Count);
            Assert.StartsWith("Czy wysłać zaznaczone dokumenty?", messages[0]);
            Assert.Contains("nie jest opłacona", messages[3]);
            Assert.Contains("zakończyło się niepowodzeniem", messages[4]);
            foreach (int d in new[] { dok, dok2 })
            {
                // Each document gets its own send row recording the unpaid error, and its status
                // stays B.
                Assert.Contains("nie jest opłacona", (string)Sql("select BLAD from WAPROERP_PELSANIA_USLUGI_BLMT_DOCUMENT_SEND_IN where ID_BUF_DOKUMENT = @D", "@D", d));
                Assert.Equal("B", Sql("select KOD_STATUSU from BUF_DOKUMENT where ID_BUF_DOKUMENT = @D", "@D", d));
            }
        }

        [Fact]
        public void J24_LicenceDialogShowsTheLicenceOfTheParametersAndTheProductsName()
        {
            // Deserialize stores the parameters where the dialog reads them, so the license info
            // given here is what it shows; variant 2 appears as BIZNES.
            PELSANIA.RALSAVEL.Common.Core.BusinessLogic.ApplicationContext.ApplicationParameters.Deserialize(Parameters(1).Replace("</ApplicationParameters>",
                "<LicenseInfo><LicenseNumber>RLS-2026-000123</LicenseNumber><ComputersNumber>5</ComputersNumber><LicenseVariant>2</LicenseVariant><ProductVersion>9.10.1</ProductVersion></LicenseInfo></ApplicationParameters>"));
            using (var dialog = new PELSANIA.RALSAVEL.Common.UI.Forms.BusinesslinkServiceConfiguration())
            {
                var control = Field<Control>(dialog, "businesslinkServiceConfigurationControl1");
                Assert.Equal(new[] { "RLS-2026-000123", "5", "BIZNES", "9.10.1" },
                    new[] { "textEditNrLicencji", "textEditLiczbaStanowisk", "textEditWariantProgramu", "textEditNrWersji" }.Select(n => Field<Control>(control, n).Text));
                // The group title names the product of ProductCodeId 11 from the parameters.
                Assert.Equal("Dane licencji programu RALSAVEL Fakturka", Field<DevExpress.XtraLayout.LayoutControlGroup>(control, "layoutControlGroupDaneLicencji").Text);
            }
        }
    }

    /// <summary>
    /// Lists a type, then its base, and so on up to object; Field uses the order to find inherited
    /// private fields.
    /// </summary>
    static class TypeChain
    {
        /// <summary>
        /// t stays null-safe: a null type yields nothing.
        /// </summary>
        public static IEnumerable<Type> BaseTypeChain(this Type t) { for (; t != null; t = t.BaseType) yield return t; }
    }
}
