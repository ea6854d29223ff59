// Przestrzenie nazw importowane (using) przez pliki biblioteki, z których nic tu nie jest używane.
namespace PELSANIA.RALSAVEL.RD.EMAIL { }
namespace RalsavelSkin { }
namespace PELSANIA.RALSAVEL.DMS.Controls { }
namespace PELSANIA.RALSAVEL.DMS.Forms { }
namespace PELSANIA.RALSAVEL.DMS.Registries { }
namespace PELSANIA.RALSAVEL.DMS.Library.Klasy.Slowotoki.Pobieracze { }
// Imported by 002 (Harmonogram.cs) for this library's exports.
namespace PELSANIA.RALSAVEL.ePocztaLibraryExported { }
namespace PELSANIA.RALSAVEL.DMS.Library.Kontrolki
{
    // Tylko nazwa typu (alias MsgType w WysylkaZOkna); kontrolka nie jest częścią biblioteki.
    public class KontrolkaTW { public enum MsgType { } }
}
