using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace WAPROBusinesslink
{
    /// <summary>
    /// Calls to the BusinessLink service: a JSON object is POSTed to adres + path and a JSON object comes back.
    /// The address is the BusinesslinkUrl setting of WAPROBusinesslink.dll.config.
    /// </summary>
    public static class Chmura
    {
        /// <summary>
        /// One serializer is shared by all calls here; it writes request bodies and converts
        /// replies and list entries.
        /// </summary>
        static readonly JavaScriptSerializer json = new JavaScriptSerializer();

        public static string adres
        {
            get
            {
                // The setting is first looked up in the config file next to this assembly's own
                // file. When that file or its key is missing, the host program's appSettings are
                // used. The value is read again on every access.
                string plik = typeof(Chmura).Assembly.Location;
                KeyValueConfigurationElement e = File.Exists(plik + ".config") ? ConfigurationManager.OpenExeConfiguration(plik).AppSettings.Settings["BusinesslinkUrl"] : null;
                return e != null ? e.Value : ConfigurationManager.AppSettings["BusinesslinkUrl"];
            }
        }

        /// <summary>
        /// Sends dane with the tenant's identity. An answer other than 2xx throws its "komunikat" and is left in
        /// polaczenie.czy_blad_zapytania / blad_zapytania.
        /// </summary>
        public static Dictionary<string, object> Wyslij(Polaczenie p, string sciezka, Dictionary<string, object> dane = null)
        {
            // Identity fields go in first, so every request carries them; prg_kod is sent as the
            // number behind the enum.
            Dictionary<string, object> zapytanie = new Dictionary<string, object>
            {
                { "kod_uslugi", p.kod_uslugi }, { "tenant_id", p.tenant_id }, { "nip", p.dzierzawca_nip }, { "id_wewnetrzne", p.id_wewnetrzne },
                { "prg_kod", (int)p.aplikacja_prgkod }, { "numer_licencji_aplikacji", p.aplikacja_numer_licencji }, { "numer_licencji_uslugi", p.usluga_numer_licencji }
            };
            // Caller data is written with the indexer, so a key that repeats an identity field
            // replaces it instead of throwing.
            if (dane != null)
                foreach (var d in dane) zapytanie[d.Key] = d.Value;
            // The error fields are cleared before each call, so they describe only the latest
            // request.
            p.czy_blad_zapytania = false;
            p.blad_zapytania = "";
            // sciezka is resolved as a relative URI against adres. A base ending in a slash keeps
            // its last segment; a base without the slash has that segment replaced by sciezka.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(adres), sciezka));
            req.Method = "POST";
            req.ContentType = "application/json; charset=utf-8";
            byte[] tresc = Encoding.UTF8.GetBytes(json.Serialize(zapytanie));
            string odp;
            int kod;
            try
            {
                using (Stream s = req.GetRequestStream()) s.Write(tresc, 0, tresc.Length);
                using (HttpWebResponse r = (HttpWebResponse)req.GetResponse())
                using (StreamReader sr = new StreamReader(r.GetResponseStream(), Encoding.UTF8)) { odp = sr.ReadToEnd(); kod = (int)r.StatusCode; }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse r)
            {
                // An HTTP error status still has a body. Reading it here lets the service's
                // komunikat reach the user instead of the bare exception text.
                using (StreamReader sr = new StreamReader(r.GetResponseStream(), Encoding.UTF8)) odp = sr.ReadToEnd();
                kod = (int)r.StatusCode;
            }
            catch (WebException ex)
            {
                // Ends here when no HTTP response came back at all; the message names the service
                // by kod_uslugi.
                return Blad(p, "Brak połączenia z usługą " + (p.kod_uslugi == "portalhr" ? "PortalHR" : "BusinessLink") + ": " + ex.Message);
            }
            Dictionary<string, object> wynik = String.IsNullOrWhiteSpace(odp) ? new Dictionary<string, object>() : json.Deserialize<Dictionary<string, object>>(odp);
            // Only codes 200 to 299 count as success. Otherwise komunikat is used when present, or
            // a text with the code; for example, 503 gives a message ending in 503.
            if (kod < 200 || kod > 299)
                return Blad(p, wynik.ContainsKey("komunikat") ? Convert.ToString(wynik["komunikat"]) : "Usługa odpowiedziała kodem " + kod);
            return wynik;
        }

        /// <summary>
        /// Always throws. The return type only lets callers write return Blad(...) where a
        /// dictionary must be returned.
        /// </summary>
        static Dictionary<string, object> Blad(Polaczenie p, string komunikat)
        {
            p.czy_blad_zapytania = true;
            p.blad_zapytania = komunikat;
            throw new Exception(komunikat);
        }

        /// <summary>The list under klucz in the answer, as rows of T numbered for striping.</summary>
        internal static List<T> Lista<T>(Polaczenie p, string sciezka, string klucz, Dictionary<string, object> dane = null) where T : class
        {
            Dictionary<string, object> w = Wyslij(p, sciezka, dane);
            // A reply without klucz yields an empty list, not an error.
            List<T> l = w.ContainsKey(klucz) ? json.ConvertToType<List<T>>(w[klucz]) : new List<T>();
            for (int i = 0; i < l.Count; i++)
            {
                // When T has a kolor property, rows get 0, 1, 0, 1 by position; for example, three
                // rows receive 0, 1, 0. Types without the property are left untouched.
                var k = typeof(T).GetProperty("kolor");
                if (k != null) k.SetValue(l[i], i % 2);
            }
            return l;
        }

        internal static Dictionary<string, object> D(params object[] kv)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            // Arguments are read as key, value pairs, and each key must be a string. An odd last
            // argument is dropped and a repeated key keeps its later value, so D("a", 1, "b")
            // gives only a = 1.
            for (int i = 0; i + 1 < kv.Length; i += 2) d[(string)kv[i]] = kv[i + 1];
            return d;
        }

        internal static string S(Dictionary<string, object> w, string k) { return w.ContainsKey(k) && w[k] != null ? Convert.ToString(w[k]) : ""; }
        internal static bool B(Dictionary<string, object> w, string k) { return w.ContainsKey(k) && w[k] != null && Convert.ToBoolean(w[k]); }
        internal static int I(Dictionary<string, object> w, string k) { return w.ContainsKey(k) && w[k] != null ? Convert.ToInt32(w[k]) : 0; }
        /// <summary>
        /// Parses the text form from S. A missing or unparsable value gives DateTime.MinValue,
        /// which MetodyFormatka treats as no date.
        /// </summary>
        internal static DateTime T(Dictionary<string, object> w, string k) { DateTime d; return DateTime.TryParse(S(w, k), out d) ? d : DateTime.MinValue; }
    }
}
