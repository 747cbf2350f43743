using System;
using System.Runtime.InteropServices;
using System.IO;

namespace tools
{
    public static class AeroGlass
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct MARGINS
        {
            public int Left;
            public int Right; 
            public int Top;
            public int Bottom;
        }

        /// <summary>
        /// PreserveSig = false turns a failing HRESULT into an exception, and the bool is the
        /// call's output value.
        /// </summary>
        [DllImport("dwmapi.dll", PreserveSig = false)]
        public static extern void DwmExtendFrameIntoClientArea(IntPtr hwnd, ref MARGINS margins);
        [DllImport("dwmapi.dll", PreserveSig = false)]
        private static extern bool DwmIsCompositionEnabled();

        /// <summary>
        /// Checks to see if Aero Glass mode is available. It isn't if
        /// dwmapi.dll doesn't exist (for example on XP) or if composition is disabled.
        /// </summary>
        public static bool IsCompositionEnabled()
        {
            // The file check comes first and && short-circuits. Where dwmapi.dll is absent, the
            // import is never called and no DllNotFoundException occurs.
            string dwmPath = Path.Combine(Environment.SystemDirectory, "dwmapi.dll");
            return (File.Exists(dwmPath) && DwmIsCompositionEnabled());
        }
    }
}
