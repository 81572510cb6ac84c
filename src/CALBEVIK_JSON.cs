/*
 * Maps four small JSON files onto plain objects whose public fields Newtonsoft fills by name. Each
 * class's load method ignores the instance it is called on and passes the path to the one generic
 * loader, which always builds a fresh object. Fields start as "" so that properties absent from
 * the JSON stay blank.
 */
using System.IO;
using Newtonsoft.Json;

namespace ChouJiang
{
    /// <summary>
    /// settings.json: with SETTINGS_WHICH_DATABASE "1" the windows use the SETTINGS_DATABASE connection string.
    /// </summary>
    public class CALBEVIK_JSON_SETTINGS
    {
        public string SETTINGS_WHICH_DATABASE = "";
        public string SETTINGS_DATABASE = "";
        public string SETTINGS_CAN_CONN_YUN = "";

        /// <summary>
        /// This returns a new object and leaves the fields of the instance it is called on
        /// untouched, so callers must keep the return value.
        /// </summary>
        public CALBEVIK_JSON_SETTINGS LOAD_SETTINGS_FROM_JSON(string path)
        {
            return CALBEVIK_JSON_FILE.Load<CALBEVIK_JSON_SETTINGS>(path);
        }
    }

    public class CALBEVIK_JSON_DATABASE
    {
        public string DATABASE_SERVER = "";
        public string DATABASE_USER = "";
        public string DATABASE_PWD = "";
        public string DATABASE_DB = "";

        public CALBEVIK_JSON_DATABASE LOAD_DATABASE_FROM_JSON(string path)
        {
            return CALBEVIK_JSON_FILE.Load<CALBEVIK_JSON_DATABASE>(path);
        }
    }

    public class CALBEVIK_JSON_DATABASE2
    {
        public string DATABASE = "";

        public CALBEVIK_JSON_DATABASE2 LOAD_DATABASE2_FROM_JSON(string path)
        {
            return CALBEVIK_JSON_FILE.Load<CALBEVIK_JSON_DATABASE2>(path);
        }
    }

    public class CALBEVIK_JSON_ACTIVATION_CODE
    {
        public string ACTIVATION_CODE_STR = "";

        public CALBEVIK_JSON_ACTIVATION_CODE LOAD_ACTIVATION_CODE_FROM_JSON(string path)
        {
            return CALBEVIK_JSON_FILE.Load<CALBEVIK_JSON_ACTIVATION_CODE>(path);
        }
    }

    static class CALBEVIK_JSON_FILE
    {
        /// <summary>
        /// A missing file gives an object with blank fields.
        /// </summary>
        public static T Load<T>(string path) where T : new()
        {
            if (!File.Exists(path))
            {
                return new T();
            }
            // JSON text that is the literal null makes the deserializer return null, so the
            // fallback still hands back a blank object. Malformed JSON throws instead of falling
            // back.
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path)) ?? new T();
        }
    }
}
