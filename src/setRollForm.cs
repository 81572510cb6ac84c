using System;
using System.Windows.Forms;

namespace ChouJiang
{
    /// <summary>
    /// Table draw settings (S): edits the [CHOUJIANG], [PLAN] and [TEMP] values of settings.ini and saves
    /// them. The table draw applies them on U.
    /// </summary>
    public partial class setRollForm : Form
    {
        private string iniPath = Application.StartupPath + @"\settings\settings.ini";

        public setRollForm()
        {
            InitializeComponent();
            fillIniGrid(dataGridView_ini, iniPath, "CHOUJIANG", "PLAN", "TEMP");
        }

        private void button_save_Click(object sender, EventArgs e)
        {
            saveIniGrid(dataGridView_ini, iniPath);
            this.Close();
        }

        /// <summary>
        /// One row a key: section, key, value. With no sections given, every section of the file is listed.
        /// </summary>
        internal static void fillIniGrid(DataGridView dgv, string path, params string[] sections)
        {
            normemex_class tc = new normemex_class();
            if (sections.Length == 0)
            {
                sections = tc.read_ini_by_sectionKeyFilePath(null, null, 32767, path).Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
            }

            foreach (string section in sections)
            {
                foreach (string key in tc.read_ini_by_sectionKeyFilePath(section, null, 32767, path).Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    dgv.Rows.Add(section, key, tc.read_ini_by_sectionKeyFilePath(section, key, 1000, path));
                }
            }
        }

        internal static void saveIniGrid(DataGridView dgv, string path)
        {
            normemex_class tc = new normemex_class();
            dgv.EndEdit();
            foreach (DataGridViewRow row in dgv.Rows)
            {
                tc.write_ini_by_sectionKeyValueFilePath(row.Cells[0].Value.ToString(), row.Cells[1].Value.ToString(), Convert.ToString(row.Cells[2].Value), path);
            }
        }
    }
}
