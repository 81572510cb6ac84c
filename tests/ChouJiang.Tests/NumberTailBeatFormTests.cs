/*
 * Drives numberTailBeatForm by key presses and checks its labels and what it writes to the
 * database. A beat is Space to start, a wait until the ten tile labels show codes, then Space to
 * stop. Saved results are read back with Marked from choujiang_number and choujiang_people: from
 * the plan columns, or from the temp columns for temp rounds.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ChouJiang.Tests
{
    /// <summary>
    /// Number tail beat: arrows load rounds from numberTailBeat_round.ini, Space beats and stops, N or auto-save marks the codes and the people whose number ends with them.
    /// </summary>
    public class NumberTailBeatFormTests : TestEnv
    {
        static string[] Tiles(Form f)
        {
            return Enumerable.Range(1, 10).Select(i => Get<Label>(f, "label" + i.ToString("00")).Text).Where(t => t != "").ToArray();
        }

        static string Info(Form f)
        {
            return Get<Label>(f, "label_showINFO").Text;
        }

        static string[] Beat(Form f)
        {
            Press(f, Keys.Space);
            Assert.True(PumpUntil(() => Tiles(f).Length > 0, 2000));
            Pump(300);
            Press(f, Keys.Space);
            Pump(200);
            return Tiles(f);
        }

        [Fact]
        public void Arrows_load_rounds_from_the_round_file_with_plan_or_temp_columns()
        {
            numberTailBeatForm f = Open<numberTailBeatForm>();

            Press(f, Keys.Right);
            Assert.Equal("尾号三等奖", Get<Label>(f, "labelTITLE").Text);
            // The first round writes to the plan columns, so tempCanDo is false, and the info line
            // ends with my_int_arr_failureCounter at 10.
            Assert.False(Get<bool>(f, "tempCanDo"));
            Assert.EndsWith("my_int_arr_failureCounter:10", Info(f));

            Press(f, Keys.Right);
            Assert.Equal("尾号一等奖", Get<Label>(f, "labelTITLE").Text);
            Assert.True(Get<bool>(f, "tempCanDo"));
            // Right past the last round wraps back to the first.
            Press(f, Keys.Right);
            Assert.Equal("尾号三等奖", Get<Label>(f, "labelTITLE").Text);
        }

        [Fact]
        public void Space_beats_and_N_marks_the_codes_and_everyone_whose_phone_ends_with_them()
        {
            numberTailBeatForm f = Open<numberTailBeatForm>();
            Press(f, Keys.Right);

            string[] codes = Beat(f);
            Assert.Equal(3, codes.Distinct().Count());
            Press(f, Keys.N);

            Assert.Equal(codes.OrderBy(c => c), Marked("choujiang_number", "choujiang_number_markPlanState", "尾号三等奖", "choujiang_number_code"));
            // The expected people are the rows with choujiang_people_invalid=1 whose
            // choujiang_people_contact1 ends with any drawn code, taken as sorted keys.
            string[] people = Query("select choujiang_people_key, choujiang_people_contact1 from choujiang_people where choujiang_people_invalid=1")
                .Rows.Cast<System.Data.DataRow>().Where(r => codes.Any(c => r[1].ToString().EndsWith(c))).Select(r => r[0].ToString()).OrderBy(k => k).ToArray();
            Assert.Equal(people, Marked("choujiang_people", "choujiang_people_markPlanState", "尾号三等奖", "choujiang_people_key"));
            Assert.True(Get<Label>(f, "labelTITLE").Font.Underline);

            // A saved round refuses a new beat, and leaving and re-entering the round shows its
            // saved codes again.
            Press(f, Keys.Space);
            Assert.Equal("my_int_arr_successCounter != 0", Info(f));
            Press(f, Keys.Left);
            Press(f, Keys.Right);
            Assert.Equal(codes.OrderBy(c => c), Tiles(f).OrderBy(c => c));
        }

        [Fact]
        public void A_temp_round_saves_by_itself_into_the_temp_columns_in_auto_save_mode()
        {
            Set("CHOUJIANG", "uiComboBox_result_saveMode", "自动保存");
            numberTailBeatForm f = Open<numberTailBeatForm>();
            // Left with no round loaded wraps to the last round, a temp round that draws a single
            // code.
            Press(f, Keys.Left);
            Assert.Equal("尾号一等奖", Get<Label>(f, "labelTITLE").Text);

            string[] codes = Beat(f);
            Assert.Single(codes);
            Assert.True(PumpUntil(() => Marked("choujiang_number", "choujiang_number_markTempState", "尾号一等奖", "choujiang_number_code").Length == 1, 5000));
            Assert.Equal(codes, Marked("choujiang_number", "choujiang_number_markTempState", "尾号一等奖", "choujiang_number_code"));
            // No plan column holds anything but the value the query excludes, so the temp round
            // wrote only to the temp columns.
            Assert.Empty(Query("select 1 from choujiang_number where choujiang_number_markPlanState<>N'谢谢参与'").Rows);
        }

        [Fact]
        public void Space_and_N_before_a_round_is_loaded_are_refused()
        {
            numberTailBeatForm f = Open<numberTailBeatForm>();

            Press(f, Keys.Space);
            Assert.Equal("labelTITLE为空", Info(f));
            Press(f, Keys.N);
            Assert.EndsWith("this.labelTITLE.Text.Trim() == 空", Info(f));
            Assert.Empty(Tiles(f));
        }

        [Fact]
        public void S_dialog_saves_round_values_that_the_beat_reads_and_Esc_closes()
        {
            numberTailBeatForm f = Open<numberTailBeatForm>();
            WhenShown<numberTailBeatSettingsForm>(d =>
            {
                DataGridView grid = Get<DataGridView>(d, "dataGridView_round");
                // Row 1's textBoxTHEME value is the round's title. Once the dialog saves it, the
                // next arrow press that loads the round shows it.
                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "1" && (string)r.Cells[1].Value == "textBoxTHEME").Cells[2].Value = "尾号特别奖";
                Get<Button>(d, "button_save").PerformClick();
            });
            Press(f, Keys.S);
            Press(f, Keys.Right);
            Assert.Equal("尾号特别奖", Get<Label>(f, "labelTITLE").Text);

            AssertEscClosesOnlyWhenStopped(f);
        }
    }
}
