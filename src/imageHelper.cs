/*
 * Draws an image onto a new bitmap of the requested size, stretched with high-quality bicubic
 * interpolation; a zero or negative width or height becomes 1 pixel.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace POSRest
{
    static class imageHelper
    {
        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            Bitmap bitmap = new Bitmap(System.Math.Max(width, 1), System.Math.Max(height, 1));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, 0, 0, bitmap.Width, bitmap.Height);
            }
            return bitmap;
        }
    }
}
