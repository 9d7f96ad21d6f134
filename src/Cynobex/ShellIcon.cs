using System.Drawing;
using System.Windows.Forms;

namespace Cynobex
{
    /// <summary>
    /// A file's icon as the framework gives it (Icon.ExtractAssociatedIcon), at the system's small
    /// or large icon size. The file must exist.
    /// </summary>
    public static class ShellIcon
    {
        public static Icon GetSmallIcon(string FileName)
        {
            return GetIcon(FileName, SystemInformation.SmallIconSize);
        }

        public static Icon GetLargeIcon(string FileName)
        {
            return GetIcon(FileName, SystemInformation.IconSize);
        }

        private static Icon GetIcon(string FileName, Size size)
        {
            using (Icon icon = Icon.ExtractAssociatedIcon(FileName))
            using (Bitmap bitmap = new Bitmap(icon.ToBitmap(), size))
            {
                return Icon.FromHandle(bitmap.GetHicon());
            }
        }
    }
}
