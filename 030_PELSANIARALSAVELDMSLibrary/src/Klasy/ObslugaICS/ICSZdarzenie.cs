/*
 * Builds an iCalendar event for one session and can write it to a .ics file. utworz must run
 * first: it gets an ICSObiekt from ICSParametry for the session and turns it into text with
 * ICSUtworz. zapiszPlik then writes that text to a file named "Zaproszenie" plus the session id,
 * or "Anulowanie" plus the session id when the object is a cancellation. usunPlik deletes the file
 * and clears the stored path, and utworzonoICS and zapisanoPlik report progress by testing for
 * empty strings.
 */
using PELSANIA.RALSAVEL.DMS.Library.Klasy.ParserICS;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy.ObslugaICS
{
    public class ICSZdarzenie : System.IDisposable
    {
        private Global glob = null;
        public string IdSesji = null;
        private string icsStr = "";
        private string icsPlik = "";
        private ICSObiekt icsObj = null;

        public ICSZdarzenie(Global glob, string IdSesji)
        {
            this.glob = glob;
            this.IdSesji = IdSesji;
            this.icsStr = "";
            this.icsPlik = "";
            this.icsObj = null;
        }

        public void Dispose()
        {
        }

        private string zapiszPlik(string nazwaBazowaPliku, string strICS)
        {
            string icsPath = "";
            try
            {
                // The base name has no folder, so the path is relative to the current working
                // directory; for example, base "Zaproszenie" and session "42" give
                // "Zaproszenie42.ics".
                icsPath = nazwaBazowaPliku + this.IdSesji + ".ics";
                System.IO.File.WriteAllText(icsPath, strICS);
            }
            catch (System.Exception e) { throw new System.Exception("Błąd zapisu pliku ICS (" + icsPath + "). " + e.Message); }

            return icsPath;
        }

        public void usunPlik()
        {
            if(!string.IsNullOrEmpty(this.icsPlik))
            {
                // Delete errors are swallowed and the path is cleared either way, so zapisanoPlik
                // returns false even if the file is still on disk.
                try { if (System.IO.File.Exists(this.icsPlik)) System.IO.File.Delete(this.icsPlik); }
                catch { }
            }
            this.icsPlik = "";
        }

        public void zapiszPlik()
        {
            if (this.icsStr == "")
                throw new System.Exception("Nie utworzono zdarzenia.");

            string nazwaPliku = "Zaproszenie";
            if (this.icsObj != null && this.icsObj.anulowanie == true)
                nazwaPliku = "Anulowanie";

            this.icsPlik = zapiszPlik(nazwaPliku, this.icsStr);
        }

        public bool utworzonoICS() => (this.icsStr != "") ? true : false;

        public bool zapisanoPlik() => (this.icsPlik != "") ? true : false;

        public string getICS() => this.icsStr;

        public string getPlik() => this.icsPlik;

        public void utworz()
        {
            this.icsObj = new ICSParametry(glob, IdSesji).Pobierz();
            this.icsStr = new ICSUtworz().getIcsStr(this.icsObj);
        }
    }
}
