/*
 * Exercises order entry end to end through the B000000001 screen. The constructor logs in as admin
 * and seeds master rows: a business partner, customer JK1, a delivery address, packing, unit,
 * warehouse, items JH1 and JH2, and a price for JH2. Each insert uses on conflict do nothing, so
 * every test instance can rerun them on the shared database. Open starts the menu entry and
 * returns the model, its header and the grid; Line fills one detail row; Register starts the error
 * check. Answers handles the error check and report choice dialogs and records each check's error
 * texts in _checkResults, so assertions read the latest one with Last().
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CALLEMEX;
using ClosedXML.Excel;
using Xunit;
using static Tests.DialogAnswerer;

namespace Tests
{
    /// <summary>
    /// Order entry B000000001 (its searches, error check and printing) through NyuryokuModelJuchu as FormDenpyoNyuryoku joins it.
    /// </summary>
    [Collection("CallemexDb")]
    public class JuchuTests
    {
        private readonly TestDb _db;
        /// <summary>
        /// One entry per error check, holding the check's error texts joined by '|'; a check with
        /// no errors adds an empty entry.
        /// </summary>
        private readonly List<string> _checkResults = new List<string>();

        public JuchuTests(CallemexDb fixture)
        {
            _db = fixture.Db;
            CommonInfo.GetInstance().LoginUserDr = FormLogin.CheckLogin("admin", "admin");
            _db.Psql("insert into mst_torihikisaki (torihikisakicd, torihikisakimei, torihikisakikanamei) values ('JT1', 't', 't') on conflict do nothing;" +
                "insert into mst_tokuisaki (tokuisakicd, torihikisakicd, tokuisakimei, tokuisakikanamei, tantobushocd, shanaitantoshacd, kingakuhasushorikb, shohizeihasushorikb," +
                " tokuisakishimebi, nyukinyoteikb, nyukinyoteitsuki, nyukinyoteibi, nyukinyoteinissu, tokuisakishimegroupno, kaikeibunruicd)" +
                " values ('JK1', 'JT1', '受注得意先', 'ｼﾞｭ', '001', 'admin', '1', '1', 31, '1', 1, 31, 0, 1, '01') on conflict do nothing;" +
                "insert into mst_haisosaki (torihikisakicd, haisosakino, haisosakiatena1, haisosakikanamei) values ('JT1', 1, '本店', 'ﾎ') on conflict do nothing;" +
                "insert into mst_nisugata (nisugatacd, nisugatamei) values ('JN1', 'n') on conflict do nothing;" +
                "insert into mst_tani (tanicd, tanimei) values ('JU1', '個') on conflict do nothing;" +
                "insert into mst_soko (sokocd, sokomei, sokomeikana) values ('JW1', 'w', 'w') on conflict do nothing;" +
                "insert into mst_hinmoku (hinmokucd, hinmokumei, kanamei, nisugatacd, tanicd, tanicdzaiko, shukkosokocd, nyukosokocd, shiiresakicd, kaikeibunruicd," +
                " hyojungenkatanka, kazeikb, shohizeiritsu, zaikokanrifg, zaikotankakeisankb) values" +
                " ('JH1', '品目一', 'h', 'JN1', 'JU1', 'JU1', 'JW1', 'JW1', 'S', '01', 80, '1', 10, '1', '1')," +
                " ('JH2', '品目二', 'h', 'JN1', 'JU1', 'JU1', 'JW1', 'JW1', 'S', '01', 30, '1', 10, '1', '1') on conflict do nothing;" +
                "insert into mst_tanka (hinmokucd, nisugatacd, tanicd, uriagetanka, shiiretanka, uriagekazeikb) values ('JH2', 'JN1', 'JU1', 40, 30, '1') on conflict do nothing");
        }

        /// <summary>Answers the error check dialog as a user: reads its result and errors, registers (F10) when it may.</summary>
        private DialogAnswerer Answers()
        {
            // Each dialog instance is answered once: seen.Add returns false for a form already
            // handled, so later calls for it return false.
            var seen = new HashSet<Form>();
            return new DialogAnswerer(f =>
            {
                // Hidden forms and forms of other types are not handled by this callback.
                if (!f.Visible || !(f is FormErrorCheck || f is FormSelectChohyo) || !seen.Add(f)) return false;
                // posted, so that the message boxes the answer opens are answered in turn
                f.BeginInvoke((Action)(() =>
                {
                    if (f is FormErrorCheck ec)
                    {
                        var errors = Field<DataGridView>(ec, "dataGridViewMain").DataSource as DataTable;
                        // A grid with no DataTable behind it is recorded the same way as a check
                        // that found no errors.
                        _checkResults.Add(string.Join("|", errors == null ? new string[0] : errors.AsEnumerable().Select(r => r["errornaiyo"].ToString()).ToArray()));
                        // Registration is pressed only while its menu item is enabled; otherwise
                        // the dialog is closed and nothing is saved.
                        if (ec.ToolStripMenuItemDenpyoToroku.Enabled) Call(ec, "ToolStripMenuItemDenpyoToroku_Click", null, EventArgs.Empty); else ec.Close();
                    }
                    else Call(f, "buttonShutsuryoku_Click", null, EventArgs.Empty);
                }));
                // True is returned at once, before the posted action runs on the form's message
                // loop.
                return true;
            });
        }

        private static (FormCallemexMain, NyuryokuModelJuchu, HeaderNyuryokuJuchu, DataGridView) Open()
        {
            var (main, frm) = OpenMenu<FormDenpyoNyuryoku>("B000000001");
            // The model, header and grid are taken from the form's fields by name, and the tests
            // act on them as the screen would.
            var model = Field<NyuryokuModelJuchu>(frm, "_denpyoNyuryoku");
            return (main, model, Field<HeaderNyuryokuJuchu>(model, "_header"), Field<DataGridView>(frm, "dataGridViewMain"));
        }

        private static void Line(DataGridView g, int i, string hinmokuCd, object suryo)
        {
            // Each line gets kind "1" with an item code and a quantity; item name, unit and price
            // come from the item look-up, as the first test's assertion on dat_m_juchu shows.
            g["ColMeisaiKb", i].Value = "1";
            g["ColHinmokuCd", i].Value = hinmokuCd;
            g["ColSuryo", i].Value = suryo;
        }

        /// <summary>
        /// With Answers active, a check that finds no errors goes on to register the slip through
        /// the dialog.
        /// </summary>
        private static void Register(NyuryokuModelJuchu model) => Call(model, "ToolStripMenuItemErrorCheck_Click", null, EventArgs.Empty);

        [Fact]
        public void Order_RegisteredFoundPrintedChangedAndDeleted_WithHistory()
        {
            using (var answers = Answers())
            {
                var (main, model, header, grid) = Open();
                header.textBoxTokuisakiCd.Text = "JK1";
                Line(grid, 0, "JH1", 2m);
                grid["ColTanka", 0].Value = 150m;
                Line(grid, 1, "JH2", 3m);
                Register(model);
                Assert.Equal("", _checkResults.Last());
                // A registered slip has a number above zero; a new or cleared slip reports 0.
                decimal no = model.GetDenpyoNo();
                Assert.True(no > 0);
                // The expected string is the customer name and partner code copied onto the slip,
                // then one header history row and two line history rows.
                Assert.Equal("受注得意先|JT1|1|2", _db.Psql($"select d.tokuisakimei || '|' || d.torihikisakicd || '|' || (select count(*) from dat_rd_juchu r where r.juchuno = d.juchuno) || '|' || (select count(*) from dat_rm_juchu r where r.juchuno = d.juchuno) from dat_d_juchu d where juchuno = {no}"));
                // item look-up filled the rest of each line; amounts are quantity x price, tax at 10%
                Assert.Equal("1:JH1:品目一:JU1:2:150:300:30:1|2:JH2:品目二:JU1:3:40:120:12:1", _db.Psql($"select string_agg(concat_ws(':', gyono, hinmokucd, hinmokumei, tanicd, suryo::int, tanka::int, kingaku::int, shohizeigaku::int, haisosakino), '|' order by gyono) from dat_m_juchu where juchuno = {no}"));
                // The tax-included total is 300 + 30 + 120 + 12 = 462; the thousands separator is
                // removed from the displayed text before comparing.
                Assert.Equal("462", header.textBoxZeikomiKingaku.Text.Replace(",", ""));

                // the order search finds it; its choice loads the slip
                Call(model, "ClearDenpyo");
                FormKensaku search = main.DlgJuchuKensaku;
                // Double-clicking the slip number opens the order search; the test then runs the
                // search and selects this slip's row as a user would.
                Call(model, "TextBoxDenpyoNo_DoubleClick", null, EventArgs.Empty);
                var hits = Field<DataGridView>(search, "dataGridViewMain");
                search.Model.SearchDisplay(hits);
                hits.Rows.Cast<DataGridViewRow>().First(r => Convert.ToDecimal(r.Cells["ColJuchuNo"].Value) == no).Selected = true;
                search.KetteiFunc(search.Model.GetSelectedItem(hits));
                Assert.Equal("JH2", grid["ColHinmokuCd", 1].Value);

                // previous slip of this user from a new slip
                Call(model, "ClearDenpyo");
                // On a cleared slip, the previous-slip item loads this user's last slip, which is
                // the one just registered.
                Call(model, "ToolStripMenuItemHyojiMaeDenpyo_Click", null, EventArgs.Empty);
                Assert.Equal(no, model.GetDenpyoNo());

                // printing writes the template's sheet with the header and both lines, and its issue history
                // (templates lie beside the running exe, here the test runner, as the build puts them beside CALLEMEX.exe)
                string exeDir = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(exeDir, "template"));
                System.IO.File.Copy(System.IO.Path.Combine(TestDb.Root, "002_CALLEMEX", "template", "ChumonUkesho.xlsx"), System.IO.Path.Combine(exeDir, "template", "ChumonUkesho.xlsx"), true);
                Call(model, "ToolStripMenuItemInsatsu_Click", null, EventArgs.Empty);
                // The output path is the text that follows the completion message's fixed prefix.
                string path = answers.Messages.Last(m => m.StartsWith("ファイル出力が完了しました。")).Substring("ファイル出力が完了しました。".Length);
                using (var wb = new XLWorkbook(path))
                {
                    IXLWorksheet ws = wb.Worksheet("注文請書");
                    // B3 holds the slip number, B5 the customer, rows 10 and 11 the two lines, and
                    // G28 the tax-included total of 462.
                    Assert.Equal(no, ws.Cell("B3").GetValue<decimal>());
                    Assert.Equal("受注得意先", ws.Cell("B5").GetString());
                    Assert.Equal("JH1|品目一|300", ws.Cell("B10").GetString() + "|" + ws.Cell("C10").GetString() + "|" + ws.Cell("G10").GetString());
                    Assert.Equal("JH2", ws.Cell("B11").GetString());
                    Assert.Equal(462m, ws.Cell("G28").GetValue<decimal>());
                }
                // Printing writes one issue row for this slip, with history number 1.
                Assert.Equal("4|1", _db.Psql($"select chohyokb || '|' || rirekino from dat_chohyouchiwake where denpyoshuruicd = 'JUCHU' and denpyono = {no}"));

                // a change is registered under the slip's lock, which is released again
                grid["ColSuryo", 0].Value = 5m;
                Register(model);
                Assert.Equal("750|2|0", _db.Psql($"select (select kingaku::int from dat_m_juchu where juchuno = {no} and gyono = 1) || '|' || (select max(rirekino) from dat_rd_juchu where juchuno = {no}) || '|' || (select count(*) from dat_haita where denpyoshuruicd = 'JUCHU')"));

                // a slip another user holds is not changed
                var haita = (CommonDbFunc.HaitaInfo)Call(model, "GetHaitaInfo", no);
                DbAccess.GetInstance().TransactionExecute((q, n) => CommonDbFunc.InsertHaita(q, n, haita));
                grid["ColSuryo", 0].Value = 6m;
                Register(model);
                Assert.Contains(answers.Messages, m => m.StartsWith("他のユーザーが更新中です。"));
                // The lock is removed again so the later delete is not blocked; the quantity is
                // still 5 rather than the 6 typed.
                DbAccess.GetInstance().TransactionExecute((q, n) => CommonDbFunc.DeleteHaita(q, n, haita));
                Assert.Equal("5", _db.Psql($"select suryo::int from dat_m_juchu where juchuno = {no} and gyono = 1"));

                // Reloading puts the saved slip back on the screen after the refused change,
                // before it is deleted.
                model.LoadShiteiDenpyo(no);
                Call(model, "ToolStripMenuItemSakujo_Click", null, EventArgs.Empty);
                // Deletion removes the header and lines, but the history rows stay, and the
                // smallest sakujofg among them is 1.
                Assert.Equal("0|0|1", _db.Psql($"select (select count(*) from dat_d_juchu where juchuno = {no}) || '|' || (select count(*) from dat_m_juchu where juchuno = {no}) || '|' || (select min(sakujofg) from dat_rd_juchu where juchuno = {no})"));
                Assert.Equal(0m, model.GetDenpyoNo());
                main.Close();
            }
        }

        [Fact]
        public void TypedAmount_IsKeptAsTheColumnsTypeForTheModelsCasts()
        {
            using (new DialogAnswerer())
            {
                // G000000001 opens another slip screen of the same form type, whose grid has the
                // ColNyukinKingaku column.
                var (main, frm) = OpenMenu<FormDenpyoNyuryoku>("G000000001");
                var grid = Field<DataGridView>(frm, "dataGridViewMain");
                grid.CurrentCell = grid["ColNyukinKingaku", 0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "1,528";
                grid.EndEdit();
                // Equality with 1528m holds only if the cell holds a decimal; the text "1,528" or
                // another numeric type would fail.
                Assert.Equal(1528m, grid["ColNyukinKingaku", 0].Value);
                main.Close();
            }
        }

        [Fact]
        public void ErrorCheck_ReportsUnknownCodesFirstThenEmptyRequiredFields()
        {
            using (Answers())
            {
                var (main, model, header, grid) = Open();
                // The slip has no customer and an item code JX9 that mst_hinmoku does not hold.
                Line(grid, 0, "JX9", 1m);
                Register(model);
                // The recorded order is the missing-customer message first, then the unknown item
                // code.
                Assert.Equal("得意先を指定してください。|品目CD JX9 がマスタにありません。", _checkResults.Last());
                header.textBoxTokuisakiCd.Text = "JK1";
                grid["ColHinmokuCd", 0].Value = "JH1";
                // An emptied quantity brings two messages, one for quantity and one for amount,
                // and the slip stays unregistered with number 0.
                grid["ColSuryo", 0].Value = null;
                Register(model);
                Assert.Equal("数量を指定してください。|金額を指定してください。", _checkResults.Last());
                Assert.Equal(0m, model.GetDenpyoNo());
                main.Close();
            }
        }
    }
}
