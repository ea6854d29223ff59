namespace PELSANIA.RALSAVEL.Controls.Grid.Columns
{
    /// <summary>How GridColumnBase formats its column: Kwota = right-aligned amount, Tekst = text.</summary>
    public enum CustomColumnMode { None, Default, Kwota, Tekst }
}
