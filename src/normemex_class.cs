using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ChouJiang
{
    /// <summary>
    /// Helpers shared by both windows: ini reading and writing, the action log, the background picture, OEM text and the user identity.
    /// </summary>
    public class normemex_class
    {
        /// <summary>
        /// Reads the way Windows profile strings do: section and key names ignore case, the value loses
        /// surrounding white space and matching quotes, a missing file, section or key gives "", and at most
        /// size-1 characters come back. A null key gives the section's key names and a null section gives the
        /// section names, separated by '\0'.
        /// </summary>
        public string read_ini_by_sectionKeyFilePath(string section, string key, int size, string path)
        {
            if (!File.Exists(path))
            {
                return "";
            }

            List<string> names = new List<string>();
            string result = null;
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    inSection = section != null && string.Equals(name, section, StringComparison.OrdinalIgnoreCase);
                    if (section == null)
                    {
                        names.Add(name);
                    }
                    continue;
                }

                int eq = line.IndexOf('=');
                if (!inSection || line.StartsWith(";") || eq < 0)
                {
                    continue;
                }

                string k = line.Substring(0, eq).Trim();
                if (key == null)
                {
                    names.Add(k);
                }
                else if (result == null && string.Equals(k, key, StringComparison.OrdinalIgnoreCase))
                {
                    result = line.Substring(eq + 1).Trim();
                    if (result.Length >= 2 && (result[0] == '"' || result[0] == '\'') && result[result.Length - 1] == result[0])
                    {
                        result = result.Substring(1, result.Length - 2);
                    }
                }
            }

            if (section == null || key == null)
            {
                result = string.Join("\0", names);
            }
            result = result ?? "";
            return result.Length < size ? result : result.Substring(0, Math.Max(size - 1, 0));
        }

        /// <summary>
        /// Writes the way Windows profile strings do: an existing key is replaced, a new key goes to the end
        /// of its section, and a missing section or file is created.
        /// </summary>
        public void write_ini_by_sectionKeyValueFilePath(string section, string key, string value, string path)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
            int sectionAt = -1;
            int insertAt = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    if (sectionAt >= 0)
                    {
                        break;
                    }
                    if (string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase))
                    {
                        sectionAt = i;
                        insertAt = i + 1;
                    }
                    continue;
                }

                if (sectionAt < 0 || line == "")
                {
                    continue;
                }

                insertAt = i + 1;
                int eq = line.IndexOf('=');
                if (!line.StartsWith(";") && eq >= 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    lines[i] = key + "=" + value;
                    File.WriteAllLines(path, lines);
                    return;
                }
            }

            if (sectionAt < 0)
            {
                lines.Add("[" + section + "]");
                insertAt = lines.Count;
            }
            lines.Insert(insertAt, key + "=" + value);
            File.WriteAllLines(path, lines);
        }

        /// <summary>
        /// Anything that is not an integer gives 0.
        /// </summary>
        public int get_int_by_str(string s)
        {
            int i;
            return int.TryParse(s, out i) ? i : 0;
        }

        /// <summary>
        /// The info line text: the current time followed by the message.
        /// </summary>
        public string getRunTimeLog(string info)
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + info;
        }

        /// <summary>
        /// Appends an action to the log file beside the program.
        /// </summary>
        public void write_normemex_class_action_info(string action, string info)
        {
            File.AppendAllText(Application.StartupPath + @"\normemex_class_action_info.log",
                getRunTimeLog("[" + action + "] " + info) + Environment.NewLine);
        }

        /// <summary>
        /// Shows the picture file when it exists and keeps the current picture otherwise.
        /// </summary>
        public void set_PictureBox_pic(PictureBox pictureBox, string path)
        {
            if (File.Exists(path))
            {
                pictureBox.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
            }
        }

        /// <summary>
        /// OEM text such as the window title, from settings\oem.ini.
        /// </summary>
        public string read_oem_string(string section, string key)
        {
            return read_ini_by_sectionKeyFilePath(section, key, 1000, Application.StartupPath + @"\settings\oem.ini");
        }

        /// <summary>
        /// The user identity ID, NAME, VER, LR and RF from the [CALBEVIK] section of settings.ini. ID is the suffix of every table name.
        /// </summary>
        public string GET_CALBEVIK_ID_NAME_VER_LR_RF(string which)
        {
            return read_ini_by_sectionKeyFilePath("CALBEVIK", which, 1000, Application.StartupPath + @"\settings\settings.ini");
        }
    }

    /// <summary>
    /// Reads one ini file the same way as normemex_class, with values of up to 500 characters.
    /// </summary>
    public class normemex_ini500
    {
        private string path;
        private normemex_class tc = new normemex_class();

        public normemex_ini500(string iniPath)
        {
            path = iniPath;
        }

        public string IniReadValue(string section, string key)
        {
            return tc.read_ini_by_sectionKeyFilePath(section, key, 500, path);
        }
    }

    /// <summary>
    /// Both windows construct it; neither calls a member.
    /// </summary>
    public class normemex_class_calbevik
    {
    }
}
