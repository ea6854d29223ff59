// Stand-in for the ERP host of the document buffer (not the product's code). The host's part of each exported entry:
// it owns a main window whose handle it passes, reads the ApplicationParameters XML it would build for the session
// from a file, calls the entry and prints what it returns. The native host calls these through unmanaged exports;
// here the static methods are called directly.
// Usage: mono BufferHost.exe <entry> <parameters.xml> [bufIdZalacznika | page.html]
//   DocumentBuffer params.xml               (027: the buffer window, modeless; the host runs until it closes)
//   FakturkaDocumentBuffer params.xml       (009: the Fakturka buffer window, modal over the host window)
//   PreviewAttachment params.xml 12         ValidateAttachment params.xml 12         ValidateKsefAttachment params.xml 12
//   ShowHtmlPreview - page.html
//   BusinesslinkServiceConfiguration params.xml   (016: the licence data dialog, modal over the host window; reads <LicenseInfo>)
// params.xml: <ApplicationParameters><ProductCodeId>11</ProductCodeId><ConnectionString>data source=127.0.0.1,1433;
//   initial catalog=FIRMA; user id=sa; password=StandIn.2026</ConnectionString><Parameters><CompanyId>1</CompanyId>
//   <UserId>1</UserId></Parameters></ApplicationParameters>
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common = PELSANIA.RALSAVEL.Common.ExportedApi.ExportAPI.API;
using Fakturka = PELSANIA.RALSAVEL.Fakturka.ExportedAPI.API;

namespace BufferHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 2) { Console.Error.WriteLine("BufferHost <entry> <parameters.xml> [bufIdZalacznika | page.html]"); return 2; }
            string xml = args[1] == "-" ? "" : File.ReadAllText(args[1]);
            int id = args.Length > 2 && int.TryParse(args[2], out var n) ? n : 0;
            // The host window is hidden but has the place of a main window (the screen's working area), so forms centred on it open on the screen.
            using (var host = new Form { Text = "ERP", ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Bounds = Screen.PrimaryScreen.WorkingArea })
            {
                int handle = host.Handle.ToInt32();
                string info = "";
                switch (args[0])
                {
                    case "DocumentBuffer":
                        Console.WriteLine(Common.DocumentBuffer(xml));
                        var buffer = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != host);
                        if (buffer != null) { buffer.FormClosed += (s, e) => Application.ExitThread(); Application.Run(); }
                        break;
                    case "FakturkaDocumentBuffer": Console.WriteLine(Fakturka.DocumentBuffer(host.Handle, xml)); break;
                    case "PreviewAttachment": Console.WriteLine(Common.PreviewAttachment(handle, xml, id)); break;
                    case "ValidateAttachment": Console.WriteLine(Common.ValidateAttachment(xml, id, ref info)); Console.WriteLine(info); break;
#pragma warning disable CS0618
                    case "ValidateKsefAttachment": Console.WriteLine(Common.ValidateKsefAttachment(xml, id, ref info)); Console.WriteLine(info); break;
#pragma warning restore CS0618
                    case "ShowHtmlPreview": Common.ShowHtmlPreview(handle, File.ReadAllText(args[2])); break;
                    case "BusinesslinkServiceConfiguration":
                        PELSANIA.RALSAVEL.Common.Core.BusinessLogic.ApplicationContext.ApplicationParameters.Deserialize(xml);
                        using (var dialog = new PELSANIA.RALSAVEL.Common.UI.Forms.BusinesslinkServiceConfiguration()) dialog.ShowDialog(host);
                        break;
                    default: Console.Error.WriteLine("entries: DocumentBuffer, FakturkaDocumentBuffer, PreviewAttachment, ValidateAttachment, ValidateKsefAttachment, ShowHtmlPreview, BusinesslinkServiceConfiguration"); return 2;
                }
            }
            return 0;
        }
    }
}
