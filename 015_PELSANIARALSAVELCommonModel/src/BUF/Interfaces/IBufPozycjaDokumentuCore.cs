using DevExpress.Xpo;
using PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators;

namespace PELSANIA.RALSAVEL.Common.Model.BUF.Interfaces
{
    /// <summary>A document line as the buffer UI edits it (BUF_MAPA).</summary>
    public interface IBufPozycjaDokumentuCore
    {
        RodzajArtykulu RODZAJ { get; set; }
        Session Session { get; }
    }
}
