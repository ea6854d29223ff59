namespace PELSANIA.RALSAVEL.Common.Core.DBHelpers.Interfaces
{
    /// <summary>A piece of a WHERE clause (AND/OR/IN filters and their lists).</summary>
    public interface IFilter
    {
        string FilterString { get; }
    }
}
