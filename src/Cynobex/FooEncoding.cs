/*
 * Maps an encoding name to a .NET Encoding together with a numeric code, which is the same code
 * that Helpers.DetectEncoding reads back from its external tool. The interface exposes the same
 * three settable properties.
 */
using System.Text;

namespace Cynobex
{
    public class FooEncoding : IFooEncoding
    {
        /// <summary>
        /// The name must match exactly, including case. Any other name, including null, falls to
        /// the default branch and yields ASCII with Number 0. Because every setter is public,
        /// callers can overwrite all three values after construction, as DetectEncoding does.
        /// </summary>
        public FooEncoding(string EncodingName)
        {
            switch (EncodingName)
            {
                case "UTF8 BOM":
                    // The true argument makes the encoding emit a UTF-8 byte order mark. The
                    // "UTF8" case below passes false, so it writes none.
                    Encoding = new UTF8Encoding(true);
                    Name = "UTF8 BOM";
                    Number = 128;
                    break;
                     
                case "UTF8":
                    Encoding = new UTF8Encoding(false);
                    Name = "UTF8";
                    Number = 256;
                    break;

                case "ANSI":
                    Encoding = System.Text.Encoding.Default;
                    Name = "ANSI";
                    Number = 512;
                    break;

                case "UNICODE":
                    Encoding = System.Text.Encoding.Unicode;
                    Name = "UNICODE";
                    Number = 32;
                    break;

                case "UTF8 BE":
                    Encoding = System.Text.Encoding.BigEndianUnicode;
                    Name = "UTF8 BE";
                    Number = 64;
                    break;


                default:
                    Encoding = System.Text.Encoding.ASCII;
                    Name = "ASCII";
                    Number = 0;
                    break;
            }
        }
        public string Name { get; set; }
        public int Number { get; set; }
        public System.Text.Encoding Encoding { get; set; }
    }

    public interface IFooEncoding
    {
        string Name { get; set; }
        int Number { get; set; }
        System.Text.Encoding Encoding { get; set; }
    }
}
