// Replaces tools\enc.exe, the encoding detector that Helpers.DetectEncoding runs on every file open.
// Prints only the code FooEncoding expects: 128 UTF-8 BOM, 32 UTF-16 LE BOM, 64 UTF-16 BE BOM,
// 256 valid UTF-8 (plain ASCII included), 512 anything else.
using System;
using System.IO;
using System.Text;

static class Program
{
	static void Main(string[] args)
	{
		byte[] b = File.ReadAllBytes(args[0]);
		string code;
		if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF)
			code = "128";
		else if (b.Length >= 2 && b[0] == 0xFF && b[1] == 0xFE)
			code = "32";
		else if (b.Length >= 2 && b[0] == 0xFE && b[1] == 0xFF)
			code = "64";
		else
		{
			try
			{
				new UTF8Encoding(false, true).GetString(b);
				code = "256";
			}
			catch (DecoderFallbackException)
			{
				code = "512";
			}
		}
		Console.Write(code);
	}
}
