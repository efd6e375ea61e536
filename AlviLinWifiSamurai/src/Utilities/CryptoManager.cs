using System.Security.Cryptography;
using System.Text;

namespace AlviLin.WifiSamurai.Utilities
{
    public class CryptoManager
    {
        /// <summary>
        /// The SHA-1 of the string's bytes in the given encoding, as lowercase hex.
        /// </summary>
        public string GenerateSHA1Hash(string input, Encoding encoding)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                StringBuilder hex = new StringBuilder();
                foreach (byte b in sha1.ComputeHash(encoding.GetBytes(input)))
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }
    }
}
