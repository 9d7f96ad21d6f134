/*
 * Turns text into Base64 AES ciphertext and back, with both the key and the IV derived from a
 * passphrase through PBKDF2 (Rfc2898DeriveBytes) and a fixed ASCII salt. Text is encoded as UTF-16
 * (Encoding.Unicode) before encryption and decoded the same way afterwards, so Decrypt only
 * restores what Encrypt produced when both calls use the same passphrase.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public static class Crypto
{
  public static string Encrypt(string clearText, string EncryptionKey)
  {
    byte[] bytes = Encoding.Unicode.GetBytes(clearText);
    using (Aes aes = Aes.Create())
    {
      Rfc2898DeriveBytes rfc2898DeriveBytes = new Rfc2898DeriveBytes(EncryptionKey, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
      // The key is the first 32 derived bytes and the IV the next 16, so a given passphrase always
      // yields the same key and IV pair, and Decrypt must take them in this same order.
      aes.Key = rfc2898DeriveBytes.GetBytes(32);
      aes.IV = rfc2898DeriveBytes.GetBytes(16);
      using (MemoryStream memoryStream = new MemoryStream())
      {
        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, aes.CreateEncryptor(), CryptoStreamMode.Write))
        {
          cryptoStream.Write(bytes, 0, bytes.Length);
          // Closing the CryptoStream writes the final padded block into the memory stream, so
          // ToArray then returns the complete ciphertext.
          cryptoStream.Close();
        }
        clearText = Convert.ToBase64String(memoryStream.ToArray());
      }
    }
    return clearText;
  }

  public static string Decrypt(string cipherText, string EncryptionKey)
  {
    // Base64 never contains spaces, so any space is taken to be a '+' that was changed on the way
    // in.
    cipherText = cipherText.Replace(" ", "+");
    byte[] buffer = Convert.FromBase64String(cipherText);
    using (Aes aes = Aes.Create())
    {
      Rfc2898DeriveBytes rfc2898DeriveBytes = new Rfc2898DeriveBytes(EncryptionKey, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
      aes.Key = rfc2898DeriveBytes.GetBytes(32);
      aes.IV = rfc2898DeriveBytes.GetBytes(16);
      using (MemoryStream memoryStream = new MemoryStream())
      {
        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, aes.CreateDecryptor(), CryptoStreamMode.Write))
        {
          cryptoStream.Write(buffer, 0, buffer.Length);
          cryptoStream.Close();
        }
        cipherText = Encoding.Unicode.GetString(memoryStream.ToArray());
      }
    }
    return cipherText;
  }
}
