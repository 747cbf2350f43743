using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace tools
{
    public static class ImageHelper
    {
        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Draws the icon stretched to the given size over a solid background color; a null icon
        /// yields a plain colored square.
        /// </summary>
        public static Icon PrepareForDraw(Icon icon, Color color, Size size)
        {
            using (var bitmap = new Bitmap(size.Width, size.Height))
            {
                Graphics g = Graphics.FromImage(bitmap);
                g.Clear(color);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                if (icon != null)
                {
                    var rc = new Rectangle(0, 0, size.Width, size.Height);
                    g.DrawIcon(icon, rc);
                }
                g.Dispose();
                // An Icon made from a handle does not own it, so the returned Icon is a copy that
                // owns its own handle, and the HICON made from the bitmap is destroyed here.
                IntPtr hIcon = bitmap.GetHicon();
                Icon result = (Icon)Icon.FromHandle(hIcon).Clone();
                DestroyIcon(hIcon);
                return result;
            }
        }

        /// <summary>
        /// Flattens the image onto a solid background only on Windows 2000; on every other system
        /// the same image is returned unchanged.
        /// </summary>
        public static Image PrepareForWin2k(Image image, Color color, Size size)
        {
            Image retImage = null;
            if (WinVer.IsWindows2k())
            {
                using (var bitmap = new Bitmap(size.Width, size.Height))
                {
                    Graphics g = Graphics.FromImage(bitmap);
                    g.Clear(color);
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                    if (image != null)
                    {
                        var rc = new Rectangle(0, 0, size.Width, size.Height);
                        g.DrawImage(image, rc);
                    }
                    g.Dispose();
                    // FromHbitmap copies the pixels, so the result stays valid after the temporary
                    // bitmap is disposed, and the HBITMAP is deleted here.
                    IntPtr hBitmap = bitmap.GetHbitmap();
                    retImage = Image.FromHbitmap(hBitmap);
                    DeleteObject(hBitmap);
                }
            } else
                return image;

            return retImage;
        }
    }
}
