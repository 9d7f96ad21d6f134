/*
 * Derives a machine-bound key from the motherboard serial read through WMI, then checks the stored
 * pro key against it. GetMbSerial feeds GetSerial, and HasProKey compares the result with the
 * saved setting.
 */
using System;
using System.Linq;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using Cynobex.Properties;

namespace Cynobex
{
    public static class Security
    {

        public static string GetSerial()
        {
            var serial = GetMbSerial();
            var bytes = Encoding.UTF8.GetBytes(serial);
            // The Base64 text of the serial is split into single upper-cased characters. For
            // Base64 text ABCDEFGH, the format below gives BFCAE. Fewer than six characters, that
            // is a serial under four UTF-8 bytes, makes string.Format throw.
            var parts = Convert.ToBase64String(bytes).ToCharArray().Select(c => c.ToString().ToUpperInvariant()).ToArray();

            return string.Format("{1}{5}{2}{0}{4}", parts);
        }

        public static string GetMbSerial()
        {
            var wql = @"SELECT * FROM Win32_BaseBoard";
            var mc = new ManagementObjectSearcher(wql);

            // Only the first baseboard returned is used, keeping just ASCII letters, digits,
            // spaces and hyphens of its serial. An empty string comes back when WMI returns none.
            foreach (var o in mc.Get())
            {
                var mo = (ManagementObject)o;
                var regex = new Regex("[^a-zA-Z0-9 -]");
                return regex.Replace(mo.GetPropertyValue("SerialNumber").ToString(), "");
            }
            return "";
        }

        public static bool HasProKey()
        {
            var key = FooSettings.Default.ProKey;
            // A missing or empty stored key returns false without querying WMI.
            return !string.IsNullOrEmpty(key) && key == GetSerial();
        }
    }
}
