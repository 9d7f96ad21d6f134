using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Cynobex
{
    public class IconExtractor
    {
        [DllImport("Shell32.dll", EntryPoint = "ExtractIconExW", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int ExtractIconEx (
            string sFile, 
            int iIndex, 
            out IntPtr piLargeVersion, 
            out IntPtr piSmallVersion, 
            int amountIcons );

        [DllImport("user32.dll")]
        static extern bool DestroyIcon(IntPtr handle);

        /// <summary>
        /// Asks for one icon at the given index and returns a copy of it, so both handles are
        /// destroyed; a zero handle throws in FromHandle, which is caught and turned into null.
        /// </summary>
        public static Icon Extract (string file, int number, bool largeIcon)
        {
            try
            {
                IntPtr large;
                IntPtr small;
                ExtractIconEx(file, number, out large, out small, 1);
                Icon icon = (Icon)Icon.FromHandle(largeIcon ? large : small).Clone();
                DestroyIcon(large);
                DestroyIcon(small);
                return icon;
            }
            catch
            {
                return null;
            }
        }
    }
}
