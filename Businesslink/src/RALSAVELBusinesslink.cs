namespace RALSAVELBusinesslink
{
    /// <summary>
    /// RALSAVELBusinesslink is the older name of this library. The callers import it next to, or instead of,
    /// WAPROBusinesslink; their projects import WAPROBusinesslink for every file, so this namespace only has to exist.
    /// </summary>
    internal static class StaraNazwa { }
}
