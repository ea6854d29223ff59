namespace PELSANIA.RALSAVEL.Controls
{
    /// <summary>The Tag of each button of RepositoryItemDateEditFromTo.</summary>
    public enum ButtonKind { QuickAccessDate, Calendar, Clear }
}
