/*
 * Holds one sync target's connection settings, with defaults for a new entry: FTP to localhost on
 * port 21, root directory, and excluding *.cynobex files. Sync reads these values to build WinSCP
 * commands and URLs. The password is held only in encrypted form in SecurePassword, which Password
 * encrypts and decrypts on each access.
 */
using System;
using System.Windows.Forms;
namespace Cynobex
{
    [Serializable]
    public class SyncDestination
    {
        #region Members
        private decimal _Port = 21;
        private string _Directory = "/";
        private string _Hostname = "localhost";
        private string _Protocol = "FTP";
        private string _Exclude = "*.cynobex;";
        private string _Name = "Enter server name";
        public string SecurePassword = "";
        #endregion

        #region Properties
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Protocol { get { return _Protocol; } set { _Protocol = value; } }
        public string Hostname { get { return _Hostname; } set { _Hostname = value; } }
        public string Directory { get { return _Directory; } set { _Directory = value; } }
        public string Username { get; set; }
        /// <summary>
        /// XML serialization skips this property and writes the public SecurePassword field
        /// instead, so only the encrypted text is stored. An empty value maps to an empty string in
        /// both directions without calling Crypto.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Password { get { return string.IsNullOrEmpty(SecurePassword) ? "" : Crypto.Decrypt(SecurePassword, "CRYPTO_KEY_PLACEHOLDER"); } set { SecurePassword = string.IsNullOrEmpty(value) ? "" : Crypto.Encrypt(value, "CRYPTO_KEY_PLACEHOLDER"); } }
        public decimal Port { get { return _Port; } set { _Port = value; } }
        public string IncludeMask { get; set; }
        public string ExcludeMask { get { return _Exclude; } set { _Exclude = value; } }
        #endregion
    }
}
