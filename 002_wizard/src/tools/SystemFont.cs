using System;
using System.Runtime.InteropServices;

namespace tools
{
    /// <summary>
    /// Reads screen text metrics once at type load and the screen DPI on every request.
    /// </summary>
    public static class SystemFont
    {
        /// <summary>
        /// MM_TEXT makes one logical unit equal one device pixel, so the metrics come out in
        /// pixels.
        /// </summary>
        private static int MM_TEXT = 1;
        /// <summary>
        /// GetDeviceCaps index for horizontal pixels per logical inch.
        /// </summary>
        private static int LOGPIXELSX = 88;

        #region Structures
        /// <summary>
        /// TEXTMETRIC  struct taken directly from API call
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct TEXTMETRIC
        {
            /// <summary>
            /// Field order must match the native TEXTMETRIC layout, because the struct is passed by
            /// ref to GetTextMetrics and C# structs are laid out sequentially by default.
            /// </summary>
            public int tmHeight;
            public int tmAscent;
            public int tmDescent;
            public int tmInternalLeading;
            public int tmExternalLeading;
            public int tmAveCharWidth;
            public int tmMaxCharWidth;
            public int tmWeight;
            public int tmOverhang;
            public int tmDigitizedAspectX;
            public int tmDigitizedAspectY;
            public char tmFirstChar;
            public char tmLastChar;
            public char tmDefaultChar;
            public char tmBreakChar;
            public byte tmItalic;
            public byte tmUnderlined;
            public byte tmStruckOut;
            public byte tmPitchAndFamily;
            public byte tmCharSet;
        }
        #endregion

        #region DLL Imports

        /// <summary>
        /// The GetTextMetrics function fills the specified buffer with the metrics for the currently selected font.
        /// </summary>
        /// <param name="hdc">Handle of the device context.</param>
        /// <param name="lptm">Pointer to the buffer that receives the metrics.</param>
        /// <returns>
        /// If the function succeeds, the return value is nonzero.
        /// If the function fails, the return value is zero.
        /// </returns>
        [DllImport("gdi32.dll", CharSet=CharSet.Unicode)]
        private static extern bool GetTextMetrics(IntPtr hdc, ref TEXTMETRIC lptm);

        /// <summary>
        /// The GetDesktopWindow function returns a handle to the desktop window. 
        /// The desktop window covers the entire screen. The desktop window is 
        /// the area on top of which other windows are painted.
        /// </summary>
        /// <returns>
        /// The return value is a handle to the reference window.
        /// </returns>
        [DllImport("user32.dll")]
        private static extern IntPtr GetDesktopWindow();

        /// <summary>
        /// The GetWindowDC function retrieves the device context (DC) for the entire window, including title bar, menus, and scroll bars. 
        /// A window device context permits painting anywhere in a window, because the origin of the device context is the upper-left corner of the window 
        /// instead of the client area.
        /// GetWindowDC assigns default attributes to the window device context each time it retrieves the device context. 
        /// Previous attributes are lost.
        /// </summary>
        /// <param name="hWnd">Handle to the window with a device context that is to be retrieved. 
        /// If this value is NULL, GetWindowDC retrieves the device context for the entire screen.
        /// </param>
        /// <returns>
        /// If the function succeeds, the return value is a handle to a device context for the specified window.
        /// If the function fails, the return value is NULL, indicating an error or an invalid hWnd parameter. 
        /// </returns>
        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        /// <summary>
        /// The GetDC function retrieves a handle to a display device context (DC) for the client area of a specified window or for the entire screen. 
        /// You can use the returned handle in subsequent GDI functions to draw in the DC. 
        /// The device context is an opaque data structure, whose values are used internally by GDI.
        /// </summary>
        /// <param name="hWnd">Handle to the window whose DC is to be retrieved. 
        /// If this value is NULL, GetDC retrieves the DC for the entire screen.
        /// </param>
        /// <returns>
        /// If the function succeeds, the return value is a handle to the DC for the specified window's client area.
        /// If the function fails, the return value is NULL.
        /// </returns>
        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        /// <summary>
        /// The GetDeviceCaps function retrieves device-specific information about a specified device.
        /// </summary>
        /// <param name="hDC">Handle to the device context.</param>
        /// <param name="nIndex">Windows.enum</param>
        /// <returns>The return value specifies the value of the desired item.</returns>
        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hDC, int nIndex);

        /// <summary>
        /// The ReleaseDC function releases a device context (DC), freeing it for use by other applications. 
        /// The effect of the ReleaseDC function depends on the type of DC. It frees only common and window DCs. 
        /// It has no effect on class or private DCs.
        /// </summary>
        /// <param name="hWnd">Handle to the window whose device context is to be released. </param>
        /// <param name="hDC">Handle to the device context to be released.</param>
        /// <returns>
        /// The return value indicates whether the DC was released. If the DC was released, the return value is 1.
        /// If the DC was not released, the return value is zero. 
        /// </returns>
        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// The SetMapMode function sets the mapping mode of the specified device context. 
        /// The mapping mode defines the unit of measure used to transform page-space units into device-space units, 
        /// and also defines the orientation of the device's x and y axes.
        /// </summary>
        /// <param name="hDC">Handle to the device context.</param>
        /// <param name="mapMode">Windows.enum</param>
        /// <returns>
        /// If the function succeeds, the return value is the previous mapping mode.
        /// If the function fails, the return value is zero. 
        /// </returns>
        [DllImport("gdi32.dll")]
        private static extern int SetMapMode(IntPtr hDC, int mapMode);
        #endregion

        /// <summary>
        /// Static constructor.
        /// </summary>
        static SystemFont()
        {
            // Gets a handle to the desktop window.
            IntPtr hDeskTopWindow = GetDesktopWindow();

            // Gets a handle to the device context for the window.
            IntPtr hWindowDC = GetWindowDC(hDeskTopWindow);

            // If a handle to the device context was returned, continue.
            if (hWindowDC != IntPtr.Zero)
            {

                // Sets the mapping mode of the device context to text units.
                int prevMapMode = SetMapMode(hWindowDC, MM_TEXT);

                // Creates an instance of the TEXTMETRIC structure.
                textMetrics = new TEXTMETRIC();

                /* Retrieves metrics for current font by passing the window device 
				   contet and a reference to the TEXTMETRIC structure. */
                GetTextMetrics(hWindowDC, ref textMetrics);

                // Restores the device context to its previous mapping mode.
                SetMapMode(hWindowDC, prevMapMode);

                // Releases the device context.
                ReleaseDC(hDeskTopWindow, hWindowDC);
            }
        }

        /// <summary>
        /// Determines if the font is a large font or not.
        /// </summary>
        public static bool LargeFontUsed
        {
            // 96 DPI is the 100% setting. For example, 120 DPI (125%) returns true. If the DC
            // could not be obtained, ScreenDPI is -1 and this returns false.
            get { return (ScreenDPI > 96); }
        }

        /// <summary>
        /// Gets the text metrics of the font.
        /// </summary>
        public static TEXTMETRIC TextMetrics
        {
            // Returns a copy of the struct. If the desktop DC could not be obtained in the static
            // constructor, every field stays zero.
            get { return textMetrics; }
        }

        /// <summary>
        /// Gets the DPI of the current screen.
        /// </summary>
        public static int ScreenDPI
        {
            // Not cached: each read takes and releases a screen DC, so a DPI change is picked up
            // on the next read.
            get
            {
                // Gets a handle to the device context.
                IntPtr hDC = GetDC(IntPtr.Zero);
                // -1 marks the case where no DC was obtained. Callers comparing against a DPI see
                // it as smaller than any real value.
                int nDPI = -1;

                // The DC is released only when it was obtained, and before returning, so none is
                // left held.
                if (hDC != IntPtr.Zero)
                {
                    // Gets device-specific information about the specified device.
                    nDPI = GetDeviceCaps(hDC, LOGPIXELSX);

                    // Releases the device context.
                    ReleaseDC(IntPtr.Zero, hDC);
                }

                return nDPI;
            }
        }

        /// <summary>
        /// Filled only by the static constructor and never written afterwards.
        /// </summary>
        static SystemFont.TEXTMETRIC textMetrics;
    }
}
