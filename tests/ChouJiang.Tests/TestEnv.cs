/*
 * Provides a test base that starts one SqlServerStandIn process per run and, before every test,
 * resets the settings files and the database rows. The first constructor calls Start, which picks
 * a port, finds the repository root and builds ConnStr; later tests reuse that process. Dispose
 * closes every open form and pumps messages so the next test starts clean. Execute, Query, Column
 * and Marked share ConnStr, while Open, Press, PumpUntil and WhenShown drive forms on the test
 * thread by pumping messages.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChouJiang.Tests
{
    /// <summary>
    /// Starts the SqlServerStandIn on a free port, and before each test restores the shipped settings and the
    /// test data. Windows are driven as a person does: keys go to the form's own KeyDown handler and timers tick.
    /// </summary>
    public abstract class TestEnv : IDisposable
    {
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string SettingsIni = Path.Combine(Dir, "settings", "settings.ini");
        public static string ConnStr;
        /// <summary>
        /// Path of src/settings, set by Start; the constructor must run Start before CopyDir reads
        /// it.
        /// </summary>
        static string pristine;
        static Process standIn;
        protected static normemex_class tc = new normemex_class();

        protected TestEnv()
        {
            // standIn is static, so only the first test's constructor starts the process.
            if (standIn == null)
            {
                Start();
            }
            // Overwrites every shipped settings file a previous test changed; files the shipped
            // folder lacks are not removed.
            CopyDir(pristine, Path.Combine(Dir, "settings"));
            File.WriteAllText(Path.Combine(Dir, "settings", "settings.json"),
                "{ \"SETTINGS_WHICH_DATABASE\": \"1\", \"SETTINGS_DATABASE\": \"" + ConnStr + "\" }");
            // Files 2 to 5 start as copies of rollFormSettings1.ini.
            for (int i = 2; i <= 5; i++)
            {
                File.Copy(Path.Combine(Dir, "settings", "rollFormSettings", "rollFormSettings1.ini"), Path.Combine(Dir, "settings", "rollFormSettings", "rollFormSettings" + i + ".ini"), true);
            }
            Set("CHOUJIANG", "uiComboBox_planNumber", "5");
            Set("CHOUJIANG", "uiComboBox_plan_L", "编码");
            // The whole script runs as one batch on every test, after the settings are in place.
            Execute(File.ReadAllText(Path.Combine(Dir, "data", "test_data.sql")));
        }

        static void Start()
        {
            Directory.SetCurrentDirectory(Dir);
            // Binding port 0 lets the OS choose a free loopback port; the listener stops at once
            // so the process can bind it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            string root = Dir;
            // Climbs from the output folder until a parent holds stubs; if none does, root becomes
            // null and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            pristine = Path.Combine(root, "src", "settings");
            // First throws if no SqlServerStandIn.dll was built under any bin subfolder.
            string dll = Directory.GetFiles(Path.Combine(root, "stubs", "SqlServerStandIn", "bin"), "SqlServerStandIn.dll", SearchOption.AllDirectories).First();
            // The port in the name gives each run on a different port its own database file.
            string db = Path.Combine(Path.GetTempPath(), "choujiang-test-" + port + ".db");
            standIn = Process.Start(new ProcessStartInfo("dotnet",
                "\"" + dll + "\" " + port + " \"" + db + "\" \"" + Path.Combine(Dir, "sql", "choujiang_schema.sql") + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the process writes its first line; null means its output closed before
            // it wrote anything.
            if (standIn.StandardOutput.ReadLine() == null)
            {
                throw new InvalidOperationException("SqlServerStandIn did not start");
            }
            ConnStr = "server=127.0.0.1," + port + ";uid=sa;pwd=standin;database=choujiang;";
        }

        public static void StopStandIn()
        {
            if (standIn != null)
            {
                standIn.Kill();
            }
        }

        static void CopyDir(string from, string to)
        {
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                // Strips from plus one separator, e.g. from .../settings and file
                // .../settings/a/b.ini gives a/b.ini.
                string target = Path.Combine(to, file.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }

        public void Dispose()
        {
            // ToList snapshots OpenForms, since disposing a form removes it from that collection
            // mid-loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Forms with a private Timers_Timer field have it disabled before disposal.
                FieldInfo beat = f.GetType().GetField("Timers_Timer", BindingFlags.NonPublic | BindingFlags.Instance);
                if (beat != null)
                {
                    ((System.Timers.Timer)beat.GetValue(f)).Enabled = false;
                }
                f.Dispose();
            }
            // Lets the messages queued by the disposals run before the next test.
            Pump(100);
        }

        protected static void Set(string section, string key, string value)
        {
            tc.write_ini_by_sectionKeyValueFilePath(section, key, value, SettingsIni);
        }

        protected static void Execute(string sql)
        {
            using (SqlConnection conn = new SqlConnection(ConnStr))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        protected static DataTable Query(string sql)
        {
            DataTable t = new DataTable();
            new SqlDataAdapter(sql, ConnStr).Fill(t);
            return t;
        }

        /// <summary>
        /// The first column of the query's rows.
        /// </summary>
        protected static string[] Column(string sql)
        {
            return Query(sql).Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        /// <summary>
        /// The column of every row whose state column holds state, sorted.
        /// </summary>
        protected static string[] Marked(string table, string stateColumn, string state, string column)
        {
            // E.g. Marked("t", "s", "1", "c") runs select c from t where s=N'1' order by c.
            return Column("select " + column + " from " + table + " where " + stateColumn + "=N'" + state + "' order by " + column);
        }

        protected static T Open<T>() where T : Form, new()
        {
            T f = new T();
            f.Show();
            // Gives load handlers and early timer ticks 200 ms to run before the test acts.
            Pump(200);
            return f;
        }

        protected static void Press(Form f, Keys key)
        {
            // Reflection reaches the protected OnKeyDown, which raises the form's KeyDown event as
            // a real key would; DoEvents then runs what it queued.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { new KeyEventArgs(key) });
            Application.DoEvents();
        }

        /// <summary>
        /// Space starts the draw and Esc leaves the window open; Space stops it and Esc closes the window.
        /// </summary>
        protected static void AssertEscClosesOnlyWhenStopped(Form f)
        {
            Press(f, Keys.Space);
            Press(f, Keys.Escape);
            Assert.False(f.IsDisposed);
            Press(f, Keys.Space);
            Press(f, Keys.Escape);
            // Closing can happen on a later message, so this waits up to 1000 ms.
            Assert.True(PumpUntil(() => f.IsDisposed, 1000));
        }

        protected static void Pump(int ms)
        {
            // The condition never holds, so this always pumps for the full ms.
            PumpUntil(() => false, ms);
        }

        protected static bool PumpUntil(Func<bool> done, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                if (done())
                {
                    return true;
                }
                Thread.Sleep(10);
            }
            // One last check after the timeout, so a condition met during the final sleep still
            // counts.
            return done();
        }

        protected static T Get<T>(object o, string field)
        {
            // Only non-public instance fields are found; a wrong name makes GetField return null
            // and GetValue throw.
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Runs act inside the modal dialog's own message loop once it shows.
        /// </summary>
        protected static void WhenShown<T>(Action<T> act) where T : Form
        {
            // A Forms timer ticks on the UI thread, so it also ticks inside a modal dialog's loop;
            // call this before the code that shows the dialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(d => d.Visible);
                if (dialog != null)
                {
                    // Stopping first makes act run only once.
                    timer.Stop();
                    act(dialog);
                }
            };
            timer.Start();
        }
    }
}
