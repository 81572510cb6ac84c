// Stand-in for the CALBEVIK_REGISTRATION licence library, which can't be had here. It always refuses:
// the registration answer carries a marker word that initi_db tests, and it hands out no connection data.
namespace CALBEVIK_REGISTRATION
{
    public static class CALBEVIK_REGISTRATION
    {
        /// <summary>
        /// The local registration code.
        /// </summary>
        public static string GetLocalRegCode()
        {
            return System.Environment.MachineName;
        }

        /// <summary>
        /// Always refuses.
        /// </summary>
        public static string GET_CALBEVIK_REGISTRATION_INFO(string regCode, string activationCode)
        {
            return "无法验证授权信息，请联系软件开发人员！";
        }

        /// <summary>
        /// Hands out no connection data.
        /// </summary>
        public static string GET_CALBEVIK_DATABASECONN_INFO(string regCode, string encoded)
        {
            return "";
        }
    }
}
