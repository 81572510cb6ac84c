/*
 * Holds two independent, stateless helpers: a directory existence check and an MD5 digest of UTF-8
 * text written as hex. They share no state, so they can be called in any order.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ChouJiang
{
    public class CALBEVIK_COMMON_CLASS
    {
        public bool isDirExists(string path)
        {
            return Directory.Exists(path);
        }
    }

    public class CALBEVIK_MD5
    {
        /// <summary>
        /// MD5 of the UTF-8 text as 32 lower-case hex characters.
        /// </summary>
        public string ComputeMD5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(input)))
                {
                    // The x2 format pads each byte to two digits, so byte 10 becomes 0a rather
                    // than a.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
