using System.Runtime.InteropServices;

namespace eUslugiKonfiguracjaTenanta
{
    public class FloatingPointReset
    {
        [DllImport("msvcr110.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int _fpreset();

        public static void Action() {
            _fpreset();
        }
    }

}
