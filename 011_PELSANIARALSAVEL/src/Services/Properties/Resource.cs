using System.Drawing;

namespace PELSANIA.RALSAVEL.Services.Properties
{
    /// <summary>
    ///     Piktogramy stanu usługi. The original art is missing: each is a blank 16x16 placeholder.
    /// </summary>
    internal static class Resource
    {
        static Icon blank;
        static Icon Blank => blank ?? (blank = Icon.FromHandle(new Bitmap(16, 16).GetHicon()));

        internal static Icon debug_start => Blank;
        internal static Icon debug_break_all => Blank;
        internal static Icon debug_stop => Blank;
        internal static Icon _event => Blank;
        internal static Icon process_debug_pause => Blank;
        internal static Icon process_debug_run => Blank;
        internal static Icon process_debug_stop => Blank;
    }
}
