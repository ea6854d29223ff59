using System.Drawing;

namespace PELSANIA.RALSAVEL.Common.UI.Properties
{
    /// <summary>The library's own images, not in the tree: a blank placeholder for the forms' icon.</summary>
    internal static class Resources
    {
        internal static Image erp_5 { get; } = new Bitmap(16, 16);
    }
}
