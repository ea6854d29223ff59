using System.Drawing;

namespace PELSANIA.RALSAVEL.Ikony
{
    /// <summary>
    /// The 12-pixel icons of the shared icon library, which is not in the tree: blank placeholders
    /// for the error-provider icons SkinManager sets.
    /// </summary>
    internal static class s12
    {
        internal static Image critical_error { get; } = new Bitmap(12, 12);
        internal static Image information { get; } = new Bitmap(12, 12);
        internal static Image warning { get; } = new Bitmap(12, 12);
    }
}
