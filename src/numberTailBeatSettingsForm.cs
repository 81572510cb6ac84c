using System;
using System.Windows.Forms;

namespace ChouJiang
{
    /// <summary>
    /// Number tail beat settings (S): the upper grid edits [numberTailBeatSettings] in settings.ini, the
    /// lower one each round of numberTailBeat_round.ini. The window re-reads them when the dialog closes.
    /// </summary>
    public partial class numberTailBeatSettingsForm : Form
    {
        private string iniPath = Application.StartupPath + @"\settings\settings.ini";
        private string roundPath = Application.StartupPath + @"\settings\numberTailBeatSettings\numberTailBeat_round.ini";

        public numberTailBeatSettingsForm()
        {
            InitializeComponent();
            setRollForm.fillIniGrid(dataGridView_settings, iniPath, "numberTailBeatSettings");
            setRollForm.fillIniGrid(dataGridView_round, roundPath);
        }

        private void button_save_Click(object sender, EventArgs e)
        {
            setRollForm.saveIniGrid(dataGridView_settings, iniPath);
            setRollForm.saveIniGrid(dataGridView_round, roundPath);
            this.Close();
        }
    }
}
