using System.Resources;

namespace PELSANIA.RALSAVEL.Ikony
{
    /// <summary>
    /// The 16-pixel icons of the shared icon library, which is not in the tree: blank placeholders in s16.resx,
    /// found by ImageNameEx through the resource base name PELSANIA.RALSAVEL.Ikony.s16.
    /// </summary>
    internal static class s16
    {
        internal static ResourceManager ResourceManager { get; } = new ResourceManager(typeof(s16).FullName, typeof(s16).Assembly);
    }
}
