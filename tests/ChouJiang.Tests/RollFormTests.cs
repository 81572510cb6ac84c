/*
 * Drives rollForm by key presses on the test database and checks its labels, its result grid,
 * timer1 and the rows written to choujiang_people. Draw is the shared cycle: Space must start
 * timer1, 300 ms of rolling follow, Space must stop it, and the grid's non-empty cells are the
 * result. Settings are changed with Set, either before Open or after it followed by U.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ChouJiang.Tests
{
    /// <summary>
    /// Table draw: Space starts and stops, N saves, arrows change round, U reloads, S and F1 dialogs, Esc closes.
    /// </summary>
    public class RollFormTests : TestEnv
    {
        static string Text(Form f, string label)
        {
            return Get<Label>(f, label).Text;
        }

        /// <summary>
        /// Cells are read row by row, left to right, so in pair mode each A value is directly
        /// followed by its B value.
        /// </summary>
        static string[] Grid(Form f)
        {
            return Get<DataGridView>(f, "dataGridView1").Rows.Cast<DataGridViewRow>()
                .SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => (string)c.Value).Where(v => v != "").ToArray();
        }

        static bool Rolling(Form f)
        {
            return Get<Timer>(f, "timer1").Enabled;
        }

        static string[] Draw(Form f)
        {
            Press(f, Keys.Space);
            Assert.True(Rolling(f));
            Pump(300);
            Press(f, Keys.Space);
            Assert.False(Rolling(f));
            return Grid(f);
        }

        [Fact]
        public void Opens_on_round_1_with_title_and_pool_from_the_database()
        {
            rollForm f = Open<rollForm>();

            Assert.Equal("表格抽签", f.Text);
            Assert.Equal("三等奖", Text(f, "label_title"));
            // label_NO shows the current round over the round count, and the info line ends with
            // my_AB_strArr_failureCounter, here 7 for the keys 1001 to 1007.
            Assert.Equal("01/05", Text(f, "label_NO"));
            Assert.EndsWith("my_AB_strArr_failureCounter:7", Text(f, "labelINFO"));
        }

        [Fact]
        public void Space_draws_need_count_distinct_people_and_N_saves_exactly_them_once()
        {
            rollForm f = Open<rollForm>();

            string[] drawn = Draw(f);
            Assert.Equal(3, drawn.Distinct().Count());
            Assert.Subset(new[] { "1001", "1002", "1003", "1004", "1005", "1006", "1007" }.ToHashSet(), drawn.ToHashSet());

            Press(f, Keys.N);
            Assert.Equal(drawn.OrderBy(k => k), Marked("choujiang_people", "choujiang_people_markPlanState", "三等奖", "choujiang_people_key"));
            Assert.True(Get<Label>(f, "label_title").Font.Underline);
            string[] times = Marked("choujiang_people", "choujiang_people_markPlanState", "三等奖", "choujiang_people_selectedTime");
            // Each saved winner gets a non-empty choujiang_people_selectedTime, and a second N
            // leaves those times unchanged, so a round is saved only once.
            Assert.DoesNotContain("", times);

            Press(f, Keys.N);
            Assert.Equal(times, Marked("choujiang_people", "choujiang_people_markPlanState", "三等奖", "choujiang_people_selectedTime"));
        }

        [Fact]
        public void Auto_save_mode_saves_about_three_seconds_after_the_stop()
        {
            Set("CHOUJIANG", "uiComboBox_result_saveMode", "自动保存");
            rollForm f = Open<rollForm>();

            string[] drawn = Draw(f);
            // Nothing is saved at the stop or 1.5 s later, and the three winners appear within the
            // next 4 s, which puts the save about three seconds after the stop.
            Assert.Empty(Marked("choujiang_people", "choujiang_people_markPlanState", "三等奖", "choujiang_people_key"));
            Pump(1500);
            Assert.Empty(Marked("choujiang_people", "choujiang_people_markPlanState", "三等奖", "choujiang_people_key"));
            Assert.True(PumpUntil(() => Marked("choujiang_people", "choujiang_people_markPlanState", "三等奖", "choujiang_people_key").Length == 3, 4000));
            Assert.Equal(drawn.OrderBy(k => k), Marked("choujiang_people", "choujiang_people_markPlanState", "三等奖", "choujiang_people_key"));
        }

        [Fact]
        public void Arrows_wrap_and_a_saved_round_shows_its_winners_and_refuses_a_new_draw()
        {
            rollForm f = Open<rollForm>();
            // Left from round 1 wraps to round 5, and Right wraps back.
            Press(f, Keys.Left);
            Assert.Equal("05/05", Text(f, "label_NO"));
            Assert.Equal("特等奖", Text(f, "label_title"));
            Press(f, Keys.Right);
            Assert.Equal("01/05", Text(f, "label_NO"));

            string[] drawn = Draw(f);
            Press(f, Keys.N);
            Press(f, Keys.Right);
            // Round 2 has no winners. Back on round 1 its saved winners show without the
            // underline, and Space neither rolls nor changes them.
            Assert.Empty(Grid(f));
            Press(f, Keys.Left);
            Assert.Equal(drawn.OrderBy(k => k), Grid(f).OrderBy(k => k));
            Assert.False(Get<Label>(f, "label_title").Font.Underline);

            Press(f, Keys.Space);
            Assert.False(Rolling(f));
            Assert.Equal(drawn.OrderBy(k => k), Grid(f).OrderBy(k => k));
        }

        [Fact]
        public void Rounds_without_title_count_or_pool_start_nothing()
        {
            rollForm f = Open<rollForm>();

            // Round 3 has no title, round 4 has a need count of 0 and round 5 has an empty pool.
            // Each of them refuses Space, and the info line names the reason for the last two.
            Press(f, Keys.Right);
            Press(f, Keys.Right);
            Assert.Equal("", Text(f, "label_title"));
            Press(f, Keys.Space);
            Assert.False(Rolling(f));

            Press(f, Keys.Right);
            Press(f, Keys.Space);
            Assert.False(Rolling(f));
            Assert.Contains("need_count==0", Text(f, "labelINFO"));

            Press(f, Keys.Right);
            Assert.Equal("特等奖", Text(f, "label_title"));
            Press(f, Keys.Space);
            Assert.False(Rolling(f));
            Assert.Contains("my_AB_strArr_failureCounter <= 0", Text(f, "labelINFO"));
        }

        [Fact]
        public void A_plan_data_sheet_round_draws_and_saves_only_in_its_sheet()
        {
            Set("CHOUJIANG", "uiComboBox_plan_L", "姓名");
            rollForm f = Open<rollForm>();
            Press(f, Keys.Right);
            Assert.Equal("一等奖", Text(f, "label_title"));

            // With uiComboBox_plan_L set to 姓名, round 2 draws all three names of its own sheet,
            // and N marks the keys 1001 to 1003.
            Assert.Equal(new[] { "张三", "李四", "王五" }.OrderBy(k => k), Draw(f).OrderBy(k => k));
            Press(f, Keys.N);
            Assert.Equal(new[] { "1001", "1002", "1003" }, Marked("choujiang_people", "choujiang_people_markPlanState", "一等奖", "choujiang_people_key"));
        }

        [Fact]
        public void U_reloads_settings_and_a_checked_plan_condition_narrows_the_pool()
        {
            rollForm f = Open<rollForm>();
            // Checking plan condition 01 with the pattern 技术% and pressing U narrows the pool to
            // three people without reopening the form.
            Set("PLAN", "checkBoxPLAN01", "Checked");
            Set("PLAN", "comboBoxPLAN_wildcard01", "技术%");
            Press(f, Keys.U);

            Assert.Equal(3, Get<int>(f, "my_AB_strArr_failureCounter"));
            Assert.Equal(new[] { "1001", "1002", "1007" }, Draw(f).OrderBy(k => k));
        }

        [Fact]
        public void Pair_mode_3_shows_A_and_B_side_by_side_and_saves_by_both()
        {
            Set("CHOUJIANG", "uiComboBox_plan_L", "姓名");
            Set("CHOUJIANG", "uiComboBox_plan_123", "3");
            Execute("update choujiang_round set choujiang_round_planNumber=N'4' where choujiang_round_no1=N'1'");
            rollForm f = Open<rollForm>();

            string[] cells = Draw(f);
            Assert.Equal(8, cells.Length);
            // Each pair is an A cell and the B cell after it, joined as name/department to match
            // the query below. The four pairs must be distinct and must all come from the pool.
            string[] pairs = Enumerable.Range(0, 4).Select(i => cells[2 * i] + "/" + cells[2 * i + 1]).ToArray();
            string[] pool = Column("select choujiang_people_name + '/' + choujiang_people_department from choujiang_people where choujiang_people_invalid=1");
            Assert.Subset(pool.ToHashSet(), pairs.ToHashSet());
            Assert.Equal(4, pairs.Distinct().Count());

            Press(f, Keys.N);
            // Saving by both means the marked rows are exactly those whose name and department
            // together match a drawn pair.
            string[] saved = Column("select choujiang_people_name + '/' + choujiang_people_department from choujiang_people where choujiang_people_markPlanState=N'三等奖'");
            Assert.Equal(pairs.OrderBy(p => p), saved.OrderBy(p => p));
        }

        [Fact]
        public void S_dialog_saves_the_edited_setting_that_U_then_applies()
        {
            rollForm f = Open<rollForm>();
            WhenShown<setRollForm>(d =>
            {
                DataGridView grid = Get<DataGridView>(d, "dataGridView_ini");
                // Setting uiComboBox_planNumber to 4 gives four rounds after U, so label_NO reads
                // 01/04 and Left wraps to round 4.
                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "uiComboBox_planNumber").Cells[2].Value = "4";
                Get<Button>(d, "button_save").PerformClick();
            });
            Press(f, Keys.S);
            Press(f, Keys.U);

            Assert.Equal("01/04", Text(f, "label_NO"));
            Press(f, Keys.Left);
            Assert.Equal("二等奖", Text(f, "label_title"));
        }

        [Fact]
        public void F1_opens_the_key_help_and_Esc_closes_the_window_unless_rolling()
        {
            rollForm f = Open<rollForm>();
            string help = null;
            WhenShown<helpForm>(h =>
            {
                help = Get<Label>(h, "label_help").Text;
                h.Close();
            });
            Press(f, Keys.F1);
            // The help label must name both the Space and the Esc keys.
            Assert.Contains("空格", help);
            Assert.Contains("Esc", help);

            AssertEscClosesOnlyWhenStopped(f);
        }
    }
}
