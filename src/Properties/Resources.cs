/*
 * Each property builds a new empty Bitmap every time it is read: 32 by 32 pixels for _1 to _9 and
 * 16 by 16 for the others. Callers therefore get a fresh object on each read, not a shared one.
 */
using System.Drawing;

namespace TalneTor.Properties
{
    /// <summary>
    /// 功能区按钮和窗体的图片资源。原图缺失，这里都是空白的占位图片。
    /// </summary>
    internal class Resources
    {
        internal static Bitmap _1 => blank(32);
        internal static Bitmap _2 => blank(32);
        internal static Bitmap _3 => blank(32);
        internal static Bitmap _4 => blank(32);
        internal static Bitmap _5 => blank(32);
        internal static Bitmap _6 => blank(32);
        internal static Bitmap _7 => blank(32);
        internal static Bitmap _8 => blank(32);
        internal static Bitmap _9 => blank(32);
        internal static Bitmap zoomone => blank(16);
        internal static Bitmap zoomall => blank(16);
        internal static Bitmap close__5_1 => blank(16);
        internal static Bitmap m => blank(16);

        private static Bitmap blank(int size)
        {
            return new Bitmap(size, size);
        }
    }
}
