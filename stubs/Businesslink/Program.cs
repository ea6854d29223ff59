// Stand-in for the BusinessLink cloud service (not the vendor's service): a licence/billing service that answers unpaid.
// The tenant lookup finds no tenant and no bought licence; every other call is refused with 402 and the reason.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace BusinesslinkStandIn
{
    static class Program
    {
        const string Nieoplacona = "{\"komunikat\":\"Usługa BusinessLink nie jest opłacona. Skontaktuj się z działem handlowym WAPRO lub swoim Partnerem.\"}";

        static void Main(string[] args)
        {
            string conf = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Businesslink.conf");
            string port = File.ReadAllLines(conf).First(l => l.StartsWith("port=")).Substring(5).Trim();
            HttpListener http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            http.Start();
            Console.WriteLine("BusinessLink stand-in on 127.0.0.1:" + port);
            while (true)
            {
                HttpListenerContext c = http.GetContext();
                using (StreamReader r = new StreamReader(c.Request.InputStream)) r.ReadToEnd();
                bool szukaj = c.Request.Url.AbsolutePath.TrimEnd('/') == "/tenant/pobierz";
                byte[] odp = Encoding.UTF8.GetBytes(szukaj ? "{\"jest_tenant\":false,\"jest_licencja\":false,\"licencje\":[]}" : Nieoplacona);
                c.Response.StatusCode = szukaj ? 200 : 402;
                c.Response.ContentType = "application/json; charset=utf-8";
                c.Response.OutputStream.Write(odp, 0, odp.Length);
                c.Response.Close();
            }
        }
    }
}
