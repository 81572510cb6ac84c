/*
 * Starts the program under mono with database mode "2" in settings.json and waits up to 20 seconds
 * for its message-box window. It checks that the table-draw window's title never appeared, presses
 * Return on the message box, and expects exit code 0 within 10 seconds.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace ChouJiang.Tests
{
    /// <summary>
    /// Database mode "2" ends in the window's own message and exit, and never reaches the draw.
    /// </summary>
    public class LicenceTests : TestEnv
    {
        static string Run(string file, string args)
        {
            Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        /// <summary>
        /// Lists each visible X window as its id, a space and its title, so a window is found by
        /// how the line ends and its id is the first word.
        /// </summary>
        static string[] Windows()
        {
            return Run("xdotool", "search --onlyvisible --name .").Split('\n').Where(w => w != "")
                .Select(w => w + " " + Run("xdotool", "getwindowname " + w).Trim()).ToArray();
        }

        [Fact]
        public void Settings_mode_2_shows_the_refusal_and_exits_without_a_licence()
        {
            File.WriteAllText(Path.Combine(Dir, "settings", "settings.json"), "{ \"SETTINGS_WHICH_DATABASE\": \"2\", \"SETTINGS_DATABASE\": \"" + ConnStr + "\" }");
            Process app = Process.Start(new ProcessStartInfo("mono", "ChouJiang.exe") { UseShellExecute = false, WorkingDirectory = Dir });

            string refusal = null;
            Assert.True(PumpUntil(() => (refusal = Windows().FirstOrDefault(w => w.EndsWith(" 温馨提示"))) != null, 20000));
            Assert.DoesNotContain(Windows(), w => w.EndsWith(" 表格抽签"));
            Run("xdotool", "windowfocus --sync " + refusal.Split(' ')[0] + " key Return");

            Assert.True(app.WaitForExit(10000));
            Assert.Equal(0, app.ExitCode);
        }
    }
}
