// Stand-in for the licence files' AES decryption. By the owner's rule it decodes nothing, so database
// modes "2" and "3" always end in the windows' own message and exit.
namespace ChouJiang
{
    public class CALBEVIK_AES
    {
        public CALBEVIK_AES(string key, string iv)
        {
        }

        public string AESDecrypt(string encrypted)
        {
            return "";
        }
    }
}
