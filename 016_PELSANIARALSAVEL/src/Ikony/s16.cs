using System.Drawing;

namespace PELSANIA.RALSAVEL.Ikony
{
    /// <summary>
    /// The 16-pixel icons of the shared icon library, which is not in the tree: blank placeholders.
    /// </summary>
    internal static class s16
    {
        internal static Image refresh { get; } = new Bitmap(16, 16);
        internal static Image Sprzedaz { get; } = new Bitmap(16, 16);
        internal static Image Zakup { get; } = new Bitmap(16, 16);
        internal static Image remove { get; } = new Bitmap(16, 16);
        internal static Image calendar_16x16 { get; } = new Bitmap(16, 16);
    }
}
