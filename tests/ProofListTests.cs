/*
 * Runs proof lists through FormProofList. Open starts a menu function by its code and returns the
 * main window, the form, the header from the form's model and the grid. Show presses F10 through
 * the form's KeyDown handler and returns the grid's DataTable. The first test seeds two order
 * slips and filters by customer, by line, by amount and by slip number. The theory runs each
 * listed proof list with its default criteria, by slip and, where the header has a line option, by
 * line. The last test checks the operation log, slip history and report history lists against
 * seeded rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CALLEMEX;
using Xunit;
using static Tests.DialogAnswerer;

namespace Tests
{
    /// <summary>
    /// Proof lists through their models as FormProofList joins them (F10 fills the grid from the header's criteria).
    /// </summary>
    [Collection("CallemexDb")]
    public class ProofListTests
    {
        private readonly TestDb _db;

        public ProofListTests(CallemexDb fixture)
        {
            _db = fixture.Db;
            CommonInfo.GetInstance().LoginUserDr = FormLogin.CheckLogin("admin", "admin");
        }

        private static (FormCallemexMain, FormProofList, UserControl, DataGridView) Open(string kinoCd)
        {
            var (main, frm) = OpenMenu<FormProofList>(kinoCd);
            // The header comes from the model in the form's _ploofList field, so criteria go into
            // the controls that model reads.
            return (main, frm, (UserControl)Field<IProofList>(frm, "_ploofList").GetHeaderLayout(), Field<DataGridView>(frm, "dataGridViewMain"));
        }

        private static DataTable Show(FormProofList frm, DataGridView grid)
        {
            Call(frm, "FormProofList_KeyDown", frm, new KeyEventArgs(Keys.F10));
            // The result is the grid's DataSource cast to DataTable, which is null if F10 bound
            // nothing; the theory asserts against that.
            return (DataTable)grid.DataSource;
        }

        [Fact]
        public void JuchuProofList_ListsMatchingSlipsBySlipOrByLine()
        {
            // Slip 9001 has two kind 1 lines of 100 and 250 and one kind 2 line with no item or
            // amounts; slip 9002 has one line of 70.
            _db.Psql("insert into dat_d_juchu (juchuno, juchubi, tokuisakicd, tokuisakimei, tantoshaid, bushocd) values (9001, current_date, 'PK1', 'p1', 'admin', '001'), (9002, current_date, 'PK2', 'p2', 'admin', '001');" +
                "insert into dat_m_juchu (juchuno, meisaicd, gyono, meisaikb, hinmokucd, suryo, kingaku, shohizeigaku) values" +
                " (9001, 'p1', 1, '1', 'A', 1, 100, 10), (9001, 'p2', 2, '1', 'B', 2, 250, 25), (9001, 'p3', 3, '2', null, null, null, null), (9002, 'p4', 1, '1', 'A', 1, 70, 7)");
            using (new DialogAnswerer())
            {
                var (main, frm, header, grid) = Open("B000000002");
                header.Controls.Find("textBoxTokuisakiCd", true)[0].Text = "PK1";
                DataTable slips = Show(frm, grid);
                // By slip, 9001's lines are summed: 100 + 250 = 350 and tax 10 + 25 = 35.
                Assert.Equal("9001:350:35", string.Join("|", slips.AsEnumerable().Select(r => $"{r["juchuno"]}:{r["kingaku"]:0}:{r["shohizeigaku"]:0}")));
                Assert.Equal("金額", grid.Columns["Colkingaku"].HeaderText);

                ((RadioButton)header.Controls.Find("radioButtonMeisai", true)[0]).Checked = true;
                DataTable lines = Show(frm, grid);
                Assert.Equal("9001:1:A|9001:2:B", string.Join("|", lines.AsEnumerable().Select(r => $"{r["juchuno"]}:{r["gyono"]}:{r["hinmokucd"]}")));
                Assert.True(grid.Columns.Contains("Colhinmokucd"));

                header.Controls.Find("textBoxTokuisakiCd", true)[0].Text = "";
                header.Controls.Find("textBoxKingakuFr", true)[0].Text = "300";
                Assert.Equal(2, Show(frm, grid).Rows.Count);
                // Slip number from 9002, together with amount from 300, leaves no rows.
                header.Controls.Find("textBoxJuchuNoFr", true)[0].Text = "9002";
                Assert.Empty(Show(frm, grid).Rows);
                main.Close();
            }
        }

        [Theory]
        [InlineData("A000000002")]
        [InlineData("B000000006")]
        [InlineData("C000000006")]
        [InlineData("C000000007")]
        [InlineData("D000000003")]
        [InlineData("E000000007")]
        [InlineData("F000000006")]
        [InlineData("G000000003")]
        [InlineData("H000000002")]
        [InlineData("I000000002")]
        [InlineData("L000000014")]
        [InlineData("J000000007")]
        [InlineData("J000000008")]
        [InlineData("K000000002")]
        public void SlipProofLists_RunTheirCriteriaBySlipAndByLine(string kinoCd)
        {
            using (var answers = new DialogAnswerer())
            {
                var (main, frm, header, grid) = Open(kinoCd);
                // The answerer's recorded messages become the failure text, so an error shown in a
                // dialog appears in the test output.
                Assert.True(Show(frm, grid) != null, string.Join("\n", answers.Messages));
                // OfType with FirstOrDefault gives null when the header has no radioButtonMeisai,
                // and such lists are run by slip only.
                var meisai = header.Controls.Find("radioButtonMeisai", true).OfType<RadioButton>().FirstOrDefault();
                if (meisai != null)
                {
                    meisai.Checked = true;
                    Assert.NotNull(Show(frm, grid));
                    // The by-line grid must carry the line note column.
                    Assert.True(grid.Columns.Contains("Colmeisaibiko"));
                }
                // Neither view may have raised a dialog.
                Assert.Empty(answers.Messages);
                main.Close();
            }
        }

        [Fact]
        public void SystemProofLists_ShowTheOperationLogSlipHistoryAndReportHistory()
        {
            // Seeds a report issue for order slip 9100 and an order slip that gets insert_r_juchu
            // and delete_r_juchu before its row is removed. It also seeds an estimate slip 9100
            // with insert_r_mitsumori.
            _db.Psql("insert into dat_chohyohakkorireki (chohyokb, chohyono, hakkosha) values ('4', 9101, 'admin');" +
                "insert into dat_chohyouchiwake (chohyokb, chohyono, denpyoshuruicd, denpyono, rirekino) values ('4', 9101, 'JUCHU', 9100, 1);" +
                "insert into dat_d_juchu (juchuno, juchubi, tokuisakicd, tantoshaid, bushocd) values (9100, current_date, 'PK1', 'admin', '001');" +
                "select insert_r_juchu(9100, 'admin'); select delete_r_juchu(9100, 'admin'); delete from dat_d_juchu where juchuno = 9100;" +
                "insert into dat_d_mitsumori (mitsumorino, mitsumoribi, tokuisakicd, tantoshaid, bushocd) values (9100, current_date, 'PK1', 'admin', '001'); select insert_r_mitsumori(9100, 'admin')");
            using (new DialogAnswerer())
            {
                var (main, frm, header, grid) = Open("Z000000001");
                header.Controls.Find("textBoxKino", true)[0].Text = "Z000000001";
                // Opening the operation log is itself found among the rows it lists, as a
                // function-start row for 操作ログ.
                Assert.Contains(Show(frm, grid).AsEnumerable(), r => (string)r["sosakbmei"] == "機能開始" && (string)r["menumei"] == "操作ログ");
                header.Controls.Find("textBoxDenpyoRiyosha", true)[0].Text = "nobody";
                // A user name that no row carries leaves the list empty.
                Assert.Empty(Show(frm, grid).Rows);
                main.Close();

                (main, frm, header, grid) = Open("Z000000002");
                DataTable rireki = Show(frm, grid);
                // The order slip's history stays listed after the slip row was deleted and is
                // shown as 削除.
                Assert.Contains(rireki.AsEnumerable(), r => (string)r["denpyoshuruimei"] == "受注" && Convert.ToDecimal(r["denpyono"]) == 9100 && (string)r["sakujo"] == "削除");
                Assert.Contains(rireki.AsEnumerable(), r => (string)r["denpyoshuruimei"] == "見積" && Convert.ToDecimal(r["denpyono"]) == 9100);
                main.Close();

                (main, frm, header, grid) = Open("Z000000003");
                // The issue row seeded for slip 9100 appears with its report kind name 注文請書.
                Assert.Contains(Show(frm, grid).AsEnumerable(), r => (string)r["chohyokbmei"] == "注文請書" && Convert.ToDecimal(r["denpyono"]) == 9100);
                main.Close();
            }
        }
    }
}
