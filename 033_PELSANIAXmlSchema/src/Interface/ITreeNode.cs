using System.Collections.Generic;

namespace PELSANIA.Xml.Schema.Interface
{
    /// <summary>
    /// Node of a tree whose children are listed in Items.
    /// </summary>
    public interface ITreeNode<TSource>
    {
        IEnumerable<TSource> Items { get; }
    }
}
