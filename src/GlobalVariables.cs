using System.Windows.Forms;

namespace ChouJiang
{
    /// <summary>
    /// Globals shared by both draw windows.
    /// </summary>
    public static class GlobalVariables
    {
        public static string SharedVariable_softwareVER = " V1.0";

        /// <summary>
        /// In database modes "2" and "3", initi_db picks the connection source by this value.
        /// </summary>
        public static int SharedVariable_whichDatabase = 0;

        /// <summary>
        /// Cloud activation and database values. Blank unless set; blank values make initi_db read the licence files.
        /// </summary>
        public static string CALBEVIK_YUN_ACTIVATION = "";
        public static string CALBEVIK_YUN_USER = "";
        public static string CALBEVIK_YUN_PASSWORD = "";
        public static string CALBEVIK_YUN_SERVER = "";
        public static string CALBEVIK_YUN_DATABASE = "";

        /// <summary>
        /// The JSON settings file: database mode and connection string.
        /// </summary>
        public static string getSettingPath()
        {
            return Application.StartupPath + @"\settings\settings.json";
        }

        public static string getSoftwareName()
        {
            return "ChouJiang";
        }
    }
}
