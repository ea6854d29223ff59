/*
 * Builds preconfigured JSON HTTP requests to the update web API. The static constructor registers
 * a certificate check before the first use of the class. utworz picks the base URL from
 * Polaczenie.srodowiskoTestowe and places the payload in the query string, the body, or both,
 * depending on the verb. It then sets the headers and returns the request without sending it, so
 * the caller obtains and reads the response.
 */
using System;
using System.Net;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Text.RegularExpressions;
using AlmeVik;

namespace WaproUpdateMain
{
    public static class Zapytanie
    {
        static Zapytanie()
        {
            // The callback is added to the process-wide ServicePointManager, so it applies to
            // every HTTPS request in the process, not only these.
            ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
        }

        /// <summary>
        /// tworzy połączenie
        /// </summary>
        /// <param name="typ">typ wysyłanego żądania. mogą to być GET, PUT. </param>
        public static HttpWebRequest utworz(string metoda, string zadanie, string typ)
        {
            string url = @"https://updates-dev.example/api/waproUpdate/" + metoda;
            if (!Polaczenie.srodowiskoTestowe)
                url = @"https://updates.example/api/waproUpdate/" + metoda;

            string params2 = "";
            // For example, zadanie {"id":5} is URL-encoded and appended after ?_filter=; an empty
            // payload adds no query string.
            if (typ.ToUpper() == "GET" && !string.IsNullOrEmpty(zadanie))
            {
                var escaped = System.Web.HttpUtility.UrlEncode(zadanie);
                params2 = "?_filter=" + escaped;
            }
            // DEL appends the payload unencoded, so it must already be in key=value form, and the
            // verb is renamed to DELETE. Because DELETE is not GET, the same payload is also
            // written to the body below.
            if (typ.ToUpper() == "DEL" && !string.IsNullOrEmpty(zadanie))
            {
                params2 = "?" + zadanie;
                typ = "DELETE";
            }
            HttpWebRequest ret = (HttpWebRequest)System.Net.WebRequest.Create(
                url + params2);

            Regex.Replace(zadanie ?? "", @"(""(?:[^""\\]|\\.)*"")|\s+", "$1");

            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            ret.ContentType = "application/json";
            ret.Method = typ;
            ret.UserAgent = "WAPRO";
            ret.PreAuthenticate = false;
            ret.Accept = "application/json";
            ret.Headers.Add("accept-encoding", "gzip, deflate");
            ret.UseDefaultCredentials = false;
            ret.Headers.Add("cache-control", "no-cache");
            ret.ProtocolVersion = System.Net.HttpVersion.Version11;
            ret.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

            // Getting the request stream starts the request, so the method and headers must be set
            // before this point; GET writes no body.
            if (typ.ToUpper() != "GET")
                using (var sw = new StreamWriter(ret.GetRequestStream()))
                {
                    sw.Write(zadanie);
                    sw.Flush();
                }

            return ret;
        }

        static bool RemoteCertificateValidate(
   object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            // A certificate is accepted only when no SSL policy error was reported.
            return error == SslPolicyErrors.None;
        }
    }
}
