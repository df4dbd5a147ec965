/*
 * Button backgrounds built in code: each property read creates a new 16 by 16 bitmap filled with
 * one color, either white or a fixed RGB value.
 */
using System.Drawing;

namespace JALVINO.GarnoNix.Properties
{
    /// <summary>
    /// 按钮背景图（纯色占位图）
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap btn_white
        {
            get { return Blank(Color.White); }
        }

        internal static Bitmap btn_blue
        {
            get { return Blank(Color.FromArgb(18, 141, 242)); }
        }

        /// <summary>
        /// The Graphics is disposed after Clear. The bitmap is returned, and the caller owns it and
        /// must dispose it.
        /// </summary>
        private static Bitmap Blank(Color color)
        {
            Bitmap image = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(color);
            }
            return image;
        }
    }
}
