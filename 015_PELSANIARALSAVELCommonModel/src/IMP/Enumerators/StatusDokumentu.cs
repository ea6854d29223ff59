namespace PELSANIA.RALSAVEL.Common.Model.IMP.Enumerators
{
    /// <summary>Status of an imported document header (IMP_NAG_DOK.STATUS), stored as its number.</summary>
    public enum StatusDokumentu { }
}
