using System;
using System.Windows.Forms;

namespace ChouJiang
{
    static class Program
    {
        /// <summary>
        /// Opens the table draw, or the number tail beat when the first argument is numberTailBeatForm.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(args.Length > 0 && args[0] == "numberTailBeatForm" ? (Form)new numberTailBeatForm() : new rollForm());
        }
    }
}
