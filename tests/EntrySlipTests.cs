/*
 * Drives the estimate, supplier order, purchase, sales and sales-list entry screens end to end
 * against the shared test database, as a user would through the menu. The constructor logs in and
 * seeds the partner, item, price, account and journal masters that every slip here refers to. Each
 * screen is described by a Screen record, and RegisterRecallDelete runs one slip of it from
 * registration to deletion. CheckOf enters a single faulty line and returns the error text. Both
 * rely on the DialogAnswerer from Answers being alive, because registration and printing only
 * finish when their dialogs are answered, and each check dialog appends its errors to
 * _checkResults.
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
    /// Estimate A000000001, supplier order C000000001, purchase D000000001, sales E000000001 and the sales list entry
    /// E000000008, each through its model as FormDenpyoNyuryoku joins it (opened from the menu's StartKino).
    /// </summary>
    [Collection("CallemexDb")]
    public class EntrySlipTests
    {
        private readonly TestDb _db;
        /// <summary>
        /// One entry per error check dialog answered, holding its messages joined with "|"; an
        /// empty string means the check found no errors. Tests read the last entry right after
        /// Register.
        /// </summary>
        private readonly List<string> _checkResults = new List<string>();

        public EntrySlipTests(CallemexDb fixture)
        {
            _db = fixture.Db;
            // Screens read the logged-in user from CommonInfo, so the login has to be set before
            // any screen opens.
            CommonInfo.GetInstance().LoginUserDr = FormLogin.CheckLogin("admin", "admin");
            // Every statement ends with on conflict do nothing, so the seed can run again for each
            // test instance without failing on rows that already exist. Item EH1 has no mst_tanka
            // row and gets its price typed in; EH2 takes its sales price 40 or purchase price 30
            // from mst_tanka. Both items are taxed at 10.
            _db.Psql("insert into mst_torihikisaki (torihikisakicd, torihikisakimei, torihikisakikanamei) values ('ET1', 't', 't') on conflict do nothing;" +
                "insert into mst_tokuisaki (tokuisakicd, torihikisakicd, tokuisakimei, tokuisakikanamei, tantobushocd, shanaitantoshacd, kingakuhasushorikb, shohizeihasushorikb," +
                " tokuisakishimebi, nyukinyoteikb, nyukinyoteitsuki, nyukinyoteibi, nyukinyoteinissu, tokuisakishimegroupno, kaikeibunruicd)" +
                " values ('EK1', 'ET1', '伝票得意先', 'ﾃﾞﾝ', '001', 'admin', '1', '1', 31, '1', 1, 31, 0, 1, '01') on conflict do nothing;" +
                "insert into mst_shiiresaki (shiiresakicd, torihikisakicd, shiiresakimei, shiiresakikanamei, tantobushocd, shanaitantoshacd, kingakuhasushorikb, shohizeihasushorikb," +
                " shiiresakishimebi, shukkinyoteikb, shukkinyoteitsuki, shukkinyoteibi, shukkinyoteinissu, shiiresakishimegroupno, kaikeibunruicd)" +
                " values ('ES1', 'ET1', '伝票仕入先', 'ﾃﾞﾝ', '001', 'admin', '1', '1', 31, '1', 1, 31, 0, 1, '01') on conflict do nothing;" +
                "insert into mst_nisugata (nisugatacd, nisugatamei) values ('EN1', 'n') on conflict do nothing;" +
                "insert into mst_tani (tanicd, tanimei) values ('EU1', '個') on conflict do nothing;" +
                "insert into mst_soko (sokocd, sokomei, sokomeikana) values ('EW1', 'w', 'w') on conflict do nothing;" +
                "insert into mst_hinmoku (hinmokucd, hinmokumei, kanamei, nisugatacd, tanicd, tanicdzaiko, shukkosokocd, nyukosokocd, shiiresakicd, kaikeibunruicd," +
                " hyojungenkatanka, kazeikb, shohizeiritsu, zaikokanrifg, zaikotankakeisankb) values" +
                " ('EH1', '品目一', 'h', 'EN1', 'EU1', 'EU1', 'EW1', 'EW1', 'ES1', '01', 80, '1', 10, '1', '1')," +
                " ('EH2', '品目二', 'h', 'EN1', 'EU1', 'EU1', 'EW1', 'EW1', 'ES1', '01', 30, '1', 10, '1', '1') on conflict do nothing;" +
                "insert into mst_tanka (hinmokucd, nisugatacd, tanicd, uriagetanka, shiiretanka, uriagekazeikb) values ('EH2', 'EN1', 'EU1', 40, 30, '1') on conflict do nothing;" +
                "insert into mst_kamoku (kamokucd, kamokumei, hojokamokufield, kamokubunruicd, bushofield, shohizeiritsufield, tekiyofield, projectfield, kozafield, torihikisakifield, hyojijun)" +
                " values ('E11', '仕入', '0', '1', '0', '0', '0', '0', '0', '0', 1), ('E21', '買掛金', '0', '2', '0', '0', '0', '0', '0', '0', 2)," +
                " ('E12', '売掛金', '0', '1', '0', '0', '0', '0', '0', '0', 3), ('E41', '売上', '0', '2', '0', '0', '0', '0', '0', '0', 4) on conflict do nothing;" +
                "insert into mst_denpyoshiwake (denpyoshuruicd, hinmokubunruicd, karikatakamokucd, kashikatakamokucd) values" +
                " ('SHIIRE', '01', 'E11', 'E21'), ('URIAGE', '01', 'E12', 'E41') on conflict do nothing");
        }

        /// <summary>One entry screen: its menu code, table stem, partner field and search dialog.</summary>
        private sealed class Screen
        {
            /// <summary>
            /// AiteBox is the header text box for the partner code and AiteCd the seeded code typed
            /// into it. SearchCol is the slip number column of the search grid. When Template is
            /// null, the printing step is skipped.
            /// </summary>
            public string KinoCd, Table, AiteBox, AiteCd, SearchCol, Template, AiteMei;
            public Func<FormCallemexMain, FormKensaku> Search;
            /// <summary>
            /// The slip number column name, built from the table stem, for example mitsumori gives
            /// mitsumorino; the SQL in this class uses it.
            /// </summary>
            public string No => Table + "no";
        }

        private static readonly Screen Mitsumori = new Screen { KinoCd = "A000000001", Table = "mitsumori", AiteBox = "textBoxTokuisakiCd", AiteCd = "EK1", SearchCol = "ColMitsumoriNo", Template = "Mitsumorisho.xlsx", AiteMei = "伝票得意先", Search = m => m.DlgMitsumoriKensaku };
        private static readonly Screen Hatchu = new Screen { KinoCd = "C000000001", Table = "hatchu", AiteBox = "textBoxShiiresakiCd", AiteCd = "ES1", SearchCol = "ColHatchuNo", Template = "Hatchusho.xlsx", AiteMei = "伝票仕入先", Search = m => m.DlgHatchuKensaku };
        private static readonly Screen Shiire = new Screen { KinoCd = "D000000001", Table = "shiire", AiteBox = "textBoxShiiresakiCd", AiteCd = "ES1", SearchCol = "ColShiireNo", Search = m => m.DlgShiireKensaku };
        private static readonly Screen Uriage = new Screen { KinoCd = "E000000001", Table = "uriage", AiteBox = "textBoxTokuisakiCd", AiteCd = "EK1", SearchCol = "ColUriageNo", Template = "Nohinsho.xlsx", AiteMei = "伝票得意先", Search = m => m.DlgUriageKensaku };

        /// <summary>Answers the error check dialog as a user: reads its errors, registers (F10) when it may.</summary>
        private DialogAnswerer Answers()
        {
            // Remembers the dialogs already answered, so a dialog that stays visible is not
            // answered twice.
            var seen = new HashSet<Form>();
            return new DialogAnswerer(f =>
            {
                if (!f.Visible || !(f is FormErrorCheck || f is FormSelectChohyo) || !seen.Add(f)) return false;
                // BeginInvoke posts the answer to the dialog's own message queue, so it runs after
                // this callback has returned true rather than inside it.
                f.BeginInvoke((Action)(() =>
                {
                    if (f is FormSelectChohyo)
                    {
                        // A report choice dialog is answered by pressing its output button.
                        Call(f, "buttonShutsuryoku_Click", null, EventArgs.Empty);
                        return;
                    }
                    var ec = (FormErrorCheck)f;
                    var errors = Field<DataGridView>(ec, "dataGridViewMain").DataSource as DataTable;
                    // A null DataSource counts as no errors, which gives an empty entry.
                    _checkResults.Add(string.Join("|", errors == null ? new string[0] : errors.AsEnumerable().Select(r => r["errornaiyo"].ToString()).ToArray()));
                    // Registers only when the dialog allows it; otherwise the dialog closes and
                    // the slip stays unregistered, so its number remains 0.
                    if (ec.ToolStripMenuItemDenpyoToroku.Enabled) Call(ec, "ToolStripMenuItemDenpyoToroku_Click", null, EventArgs.Empty); else ec.Close();
                }));
                return true;
            });
        }

        private static (FormCallemexMain, NyuryokuModelJuchu, Control, DataGridView) Open(string kinoCd)
        {
            // Opens the screen from the menu and reaches into its private model, header control
            // and detail grid, which the steps below fill in directly.
            var (main, frm) = OpenMenu<FormDenpyoNyuryoku>(kinoCd);
            var model = Field<NyuryokuModelJuchu>(frm, "_denpyoNyuryoku");
            return (main, model, Field<Control>(model, "_header"), Field<DataGridView>(frm, "dataGridViewMain"));
        }

        private static void Line(DataGridView g, int i, string hinmokuCd, object suryo)
        {
            // Detail kind "1" marks an item line. The error checks report a line that has an item
            // but no kind.
            g["ColMeisaiKb", i].Value = "1";
            g["ColHinmokuCd", i].Value = hinmokuCd;
            g["ColSuryo", i].Value = suryo;
        }

        /// <summary>
        /// Starts the error check. With Answers active, this also registers the slip when the check
        /// passes.
        /// </summary>
        private static void Register(NyuryokuModelJuchu model) => Call(model, "ToolStripMenuItemErrorCheck_Click", null, EventArgs.Empty);

        /// <summary>
        /// A slip with two lines is registered (items completed from the master), found again with the screen's search
        /// and loaded, printed on its template, and deleted; history rows follow it. Returns the slip number when it is kept.
        /// </summary>
        private decimal RegisterRecallDelete(Screen s, DialogAnswerer answers, bool delete = true)
        {
            var (main, model, header, grid) = Open(s.KinoCd);
            Field<TextBox>(header, s.AiteBox).Text = s.AiteCd;
            // The supplier order screen alone gets a value for comboBoxKessaiKb before it is
            // registered.
            if (s.Table == "hatchu") Field<ComboBox>(header, "comboBoxKessaiKb").SelectedValue = "2";
            Line(grid, 0, "EH1", 2m);
            // EH1 has no price master row, so its price is typed in; EH2 is left for the screen to
            // fill in from mst_tanka.
            grid["ColTanka", 0].Value = 150m;
            Line(grid, 1, "EH2", 3m);
            Register(model);
            Assert.Equal("", _checkResults.Last());
            decimal no = model.GetDenpyoNo();
            Assert.True(no > 0);
            // EH1 gives 2 × 150 = 300 with tax 30. EH2 gives 3 × 30 = 90 with tax 9 on supplier
            // order and purchase, which use the purchase price, and 3 × 40 = 120 with tax 12 on
            // estimate and sales, which use the sales price.
            Assert.Equal("1:EH1:品目一:2:300:30|2:EH2:品目二:3:" + (s.Table == "hatchu" || s.Table == "shiire" ? "90:9" : "120:12"),
                _db.Psql($"select string_agg(concat_ws(':', gyono, hinmokucd, hinmokumei, suryo::int, kingaku::int, shohizeigaku::int), '|' order by gyono) from dat_m_{s.Table} where {s.No} = {no}"));
            // One header history row and one history row per detail line, which makes 1|2 after
            // the first registration.
            Assert.Equal("1|2", _db.Psql($"select (select count(*) from dat_rd_{s.Table} where {s.No} = {no}) || '|' || (select count(*) from dat_rm_{s.Table} where {s.No} = {no})"));
            // the typed partner code brought its 取引先 with it
            Assert.Equal("ET1", _db.Psql($"select torihikisakicd from dat_d_{s.Table} where {s.No} = {no}"));

            // the screen's slip search finds it; its choice loads the slip
            Call(model, "ClearDenpyo");
            // The search dialog comes from the main form before the slip number box is
            // double-clicked. The steps below then fill and choose from it directly.
            FormKensaku search = s.Search(main);
            Call(model, "TextBoxDenpyoNo_DoubleClick", null, EventArgs.Empty);
            var hits = Field<DataGridView>(search, "dataGridViewMain");
            search.Model.SearchDisplay(hits);
            // First throws when the new slip is not among the hits, so a missing search result
            // fails the test here.
            hits.Rows.Cast<DataGridViewRow>().First(r => Convert.ToDecimal(r.Cells[s.SearchCol].Value) == no).Selected = true;
            search.KetteiFunc(search.Model.GetSelectedItem(hits));
            Assert.Equal(no, model.GetDenpyoNo());
            Assert.Equal("EH2", grid["ColHinmokuCd", 1].Value);
            Assert.Equal(s.AiteCd, Field<TextBox>(header, s.AiteBox).Text);

            // the loaded slip prints on its template (beside the running exe, as the build puts them beside CALLEMEX.exe)
            if (s.Template != null)
            {
                string exeDir = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(exeDir, "template"));
                // Overwrites any copy left by an earlier test, so the template in the source tree
                // always wins.
                System.IO.File.Copy(System.IO.Path.Combine(TestDb.Root, "002_CALLEMEX", "template", s.Template), System.IO.Path.Combine(exeDir, "template", s.Template), true);
                Call(model, "ToolStripMenuItemInsatsu_Click", null, EventArgs.Empty);
                // The output path is the text that follows the completion message, which the
                // answerer captured.
                string path = answers.Messages.Last(m => m.StartsWith("ファイル出力が完了しました。")).Substring("ファイル出力が完了しました。".Length);
                using (var wb = new ClosedXML.Excel.XLWorkbook(path))
                {
                    var ws = wb.Worksheet(1);
                    Assert.Equal(no, ws.Cell("B3").GetValue<decimal>());
                    Assert.Equal(s.AiteMei, ws.Cell("B5").GetString());
                    Assert.Equal("EH1|品目一|300", ws.Cell("B10").GetString() + "|" + ws.Cell("C10").GetString() + "|" + ws.Cell("G10").GetString());
                    Assert.Equal("EH2", ws.Cell("B11").GetString());
                    // The total row is the net amount plus 10% tax: 300 + 90 + 39 = 429 for a
                    // supplier order, and 300 + 120 + 42 = 462 for estimate and sales.
                    Assert.Equal(s.Table == "hatchu" ? 429m : 462m, ws.Cell("G28").GetValue<decimal>());
                }
                // Printing also records exactly one row for this slip kind and number in
                // dat_chohyouchiwake.
                Assert.Equal("1", _db.Psql($"select count(*) from dat_chohyouchiwake where denpyoshuruicd = '{s.Table.ToUpper()}' and denpyono = {no}"));
            }

            if (delete)
            {
                Call(model, "ToolStripMenuItemSakujo_Click", null, EventArgs.Empty);
                // Deletion removes the header and line rows but keeps their history: min(sakujofg)
                // of 1 means every history row is flagged deleted.
                Assert.Equal("0|0|1|1", _db.Psql($"select (select count(*) from dat_d_{s.Table} where {s.No} = {no}) || '|' || (select count(*) from dat_m_{s.Table} where {s.No} = {no})" +
                    $" || '|' || (select min(sakujofg) from dat_rd_{s.Table} where {s.No} = {no}) || '|' || (select min(sakujofg) from dat_rm_{s.Table} where {s.No} = {no})"));
                // After deletion the screen shows a new slip, whose number is 0.
                Assert.Equal(0m, model.GetDenpyoNo());
            }
            main.Close();
            return no;
        }

        [Fact]
        public void Estimate_RegisteredRecalledDeleted()
        {
            // The answerer is disposed when the using block ends, which stops it answering dialogs
            // for later tests.
            using (var a = Answers()) RegisterRecallDelete(Mitsumori, a);
        }

        [Fact]
        public void SupplierOrder_RegisteredRecalledDeleted()
        {
            using (var a = Answers()) RegisterRecallDelete(Hatchu, a);
        }

        [Fact]
        public void Purchase_RegisteredRecalledDeleted()
        {
            using (var a = Answers()) RegisterRecallDelete(Shiire, a);
        }

        [Fact]
        public void Sales_RegisteredRecalledDeleted()
        {
            using (var a = Answers()) RegisterRecallDelete(Uriage, a);
        }

        /// <summary>Enters one line on a new slip of the screen and returns what its error check reported.</summary>
        private string CheckOf(Screen s, string aiteCd, string hinmokuCd, Action<DataGridView> edit = null)
        {
            var (main, model, header, grid) = Open(s.KinoCd);
            Field<TextBox>(header, s.AiteBox).Text = aiteCd;
            Line(grid, 0, hinmokuCd, 1m);
            edit?.Invoke(grid);
            Register(model);
            // A number of 0 proves the check refused registration, so CheckOf returns only refused
            // slips' messages.
            Assert.Equal(0m, model.GetDenpyoNo());
            main.Close();
            return _checkResults.Last();
        }

        [Fact]
        public void ErrorChecks_RefuseUnknownCodes()
        {
            using (Answers())
            {
                // An empty customer and an unknown item are both reported, in that order, in a
                // single check.
                Assert.Equal("得意先を指定してください。|品目CD EX9 がマスタにありません。", CheckOf(Mitsumori, "", "EX9"));
                Assert.Equal("仕入先がマスタにありません。", CheckOf(Hatchu, "XX9", "EH1"));
                Assert.Equal("仕入先CD XX9 がマスタにありません。", CheckOf(Shiire, "XX9", "EH2"));
                // Lot number L9 is not seeded, so a sales line that names it is refused.
                Assert.Equal("ロットNo L9 がマスタにありません。", CheckOf(Uriage, "EK1", "EH1", g => g["ColLotNo", 0].Value = "L9"));
                // a line without its kind is reported, though the grid's empty lines have no kind either
                Action<DataGridView> lineWithoutKind = g => { g["ColHinmokuCd", 1].Value = "EH2"; g["ColSuryo", 1].Value = 1m; };
                // Row 1 has an item and a quantity but no kind. Contains is used because other
                // messages may come with it.
                Assert.Contains("明細区分を指定してください。", CheckOf(Uriage, "EK1", "EH1", lineWithoutKind).Split('|'));
                Assert.Contains("明細区分を指定してください。", CheckOf(Shiire, "ES1", "EH1", lineWithoutKind).Split('|'));
            }
        }

        [Fact]
        public void SalesList_UpdatesTheLinesItLists_AndRefusesAnEmptyItem()
        {
            using (var a = Answers())
            {
                // The sales slip is kept, with delete false, so the list screen has lines to show.
                decimal no = RegisterRecallDelete(Uriage, a, false);
                var (main, model, header, grid) = Open("E000000008");
                Field<TextBox>(header, "textBoxTokuisakiCd").Text = "EK1";
                model.LoadShiteiDenpyo(0);
                int row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ColUriageNo"].Value != null && Convert.ToDecimal(r.Cells["ColUriageNo"].Value) == no && Convert.ToDecimal(r.Cells["ColGyoNo"].Value) == 2).Index;
                Assert.Equal("EH2", grid["ColHinmokuCd", row].Value);

                // a line without an item is refused
                grid["ColHinmokuCd", row].Value = null;
                Register(model);
                Assert.Equal("品目を指定してください。", _checkResults.Last());

                // quantity and price changed in the list: amount and tax recalculated and written to the sales line, with a new history
                model.LoadShiteiDenpyo(0);
                grid["ColSuryo", row].Value = 5m;
                grid["ColTanka", row].Value = 50m;
                Register(model);
                Assert.Equal("", _checkResults.Last());
                // 5 × 50 = 250 with 10% tax of 25. The header history count rises from 1 to 2,
                // because the update writes a new history.
                Assert.Equal("5:50:250:25|2", _db.Psql($"select concat_ws(':', suryo::int, tanka::int, kingaku::int, shohizeigaku::int) || '|' || (select count(*) from dat_rd_uriage where uriageno = {no}) from dat_m_uriage where uriageno = {no} and gyono = 2"));
                Assert.Equal("5", grid["ColSuryo", row].Value.ToString());
                main.Close();
            }
        }
    }
}
