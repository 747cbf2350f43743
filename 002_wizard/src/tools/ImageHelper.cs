using System.Drawing;

namespace tools
{
    public static class ImageHelper
    {
        /// <summary>
        /// Draws the icon stretched to the given size over a solid background color; a null icon
        /// yields a plain colored square.
        /// </summary>
        public static Icon PrepareForDraw(Icon icon, Color color, Size size)
        {
            using (var ret = new Bitmap(size.Width, size.Height))
            {
                Graphics g = Graphics.FromImage(ret);
                g.Clear(color);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                if (icon != null)
                {
                    var rc = new Rectangle(0, 0, size.Width, size.Height);
                    g.DrawIcon(icon, rc);
                }
                // The returned Icon wraps an HICON created from the bitmap, and that handle is not
                // released here.
                return Icon.FromHandle(ret.GetHicon());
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
                using (var ret = new Bitmap(size.Width, size.Height))
                {
                    Graphics g = Graphics.FromImage(ret);
                    g.Clear(color);
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                    if (image != null)
                    {
                        var rc = new Rectangle(0, 0, size.Width, size.Height);
                        g.DrawImage(image, rc);
                    }
                    // FromHbitmap copies the pixels, so the result stays valid after the temporary
                    // bitmap is disposed.
                    retImage = Image.FromHbitmap(ret.GetHbitmap());
                }
            } else
                return image;

            return retImage;
        }
    }
}
