/*
 * Runs each master screen through its model the way FormMaster hosts it. An empty new row must
 * fail with a required-field error. A filled row must be added, and the same key again must be
 * refused. A change to an existing row must be saved. Row values are given as pipe-separated
 * header=value pairs and mapped to table columns through the model's private _colMap, so rows are
 * checked by SQL on the real table. Further tests cover the system master, which has no new rows,
 * and search buttons that fill a cell from a search dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CALLEMEX;
using Xunit;
using static Tests.DialogAnswerer;

namespace Tests
{
    /// <summary>
    /// The master screens X000000001-X000000027 (their error check and the searches they open), each through its model as FormMaster joins it.
    /// </summary>
    [Collection("CallemexDb")]
    public class MasterTests
    {
        /// <summary>
        /// Database of the CallemexDb collection fixture, shared with the other tests in that
        /// collection.
        /// </summary>
        private readonly TestDb _db;

        public MasterTests(CallemexDb fixture)
        {
            // Runs before each test, so the seed inserts use on conflict do nothing.
            _db = fixture.Db;
            // Masters read the logged-in user from CommonInfo, so admin is logged in before any
            // screen is built.
            CommonInfo.GetInstance().LoginUserDr = FormLogin.CheckLogin("admin", "admin");
            // rows the new rows refer to
            _db.Psql("insert into mst_torihikisaki (torihikisakicd, torihikisakimei, torihikisakikanamei) values ('MT0', 't', 't') on conflict do nothing;" +
                "insert into mst_koza (kozacd, kozamei, kozakanamei) values ('MK0', 'k', 'k') on conflict do nothing;" +
                "insert into mst_nisugata (nisugatacd, nisugatamei) values ('MN0', 'n') on conflict do nothing;" +
                "insert into mst_tani (tanicd, tanimei) values ('MU0', 'u') on conflict do nothing;" +
                "insert into mst_soko (sokocd, sokomei, sokomeikana) values ('MW0', 'w', 'w') on conflict do nothing;" +
                "insert into mst_shiiresaki (shiiresakicd, torihikisakicd, shiiresakimei, shiiresakikanamei, tantobushocd, shanaitantoshacd, kingakuhasushorikb, shohizeihasushorikb," +
                " shiiresakishimebi, shukkinyoteikb, shukkinyoteitsuki, shukkinyoteibi, shukkinyoteinissu, shiiresakishimegroupno, kaikeibunruicd)" +
                " values ('MS0', 'MT0', 's', 's', '001', 'admin', '1', '1', 31, '1', 1, 31, 0, 1, '01') on conflict do nothing;" +
                "insert into mst_hinmoku (hinmokucd, hinmokumei, kanamei, nisugatacd, tanicd, tanicdzaiko, shukkosokocd, nyukosokocd, shiiresakicd, kaikeibunruicd," +
                " hyojungenkatanka, kazeikb, shohizeiritsu, zaikokanrifg, zaikotankakeisankb) values ('MH0', 'h', 'h', 'MN0', 'MU0', 'MU0', 'MW0', 'MW0', 'MS0', '01', 1, '1', 10, '1', '1') on conflict do nothing;" +
                "insert into mst_kamoku (kamokucd, kamokumei, hojokamokufield, kamokubunruicd, bushofield, shohizeiritsufield, tekiyofield, projectfield, kozafield, torihikisakifield, hyojijun)" +
                " values ('M100', 'k', '0', '1', '0', '0', '0', '0', '0', '0', 1) on conflict do nothing");
        }

        /// <summary>
        /// Shared customer and supplier fields as header=value pairs; the keys are the grid's
        /// column headers, which are also the keys of _colMap.
        /// </summary>
        private const string Torihiki = "取引先cd=MT0|担当部署=001|社内担当者=admin|金額端数処理=1|消費税端数処理=1|会計分類=01|廃止ﾌﾗｸﾞ=0|";
        /// <summary>
        /// Ends with "得意先cd=" so each test row appends its own customer code, such as MC1.
        /// </summary>
        private const string Tokui = Torihiki + "得意先名=得意先|カナ名=ﾄｸｲ|得意先締日=31|入金予定区分=1|入金予定月数=1|入金予定日=31|入金予定指定日数=0|得意先締グループ=1|得意先cd=";

        /// <summary>
        /// The field is looked up on MasterModelTokuisaki itself: reflection on a derived type does
        /// not return a base class's private fields. Every model here is cast to that type.
        /// </summary>
        private static Dictionary<string, ColMapping> ColMap(object model) =>
            (Dictionary<string, ColMapping>)typeof(MasterModelTokuisaki).GetField("_colMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(model);

        /// <summary>
        /// "a=1|b=2" becomes [["a","1"],["b","2"]].
        /// </summary>
        private static string[][] Pairs(string spec) => spec.Split('|').Select(p => p.Split('=')).ToArray();

        private static (FormCallemexMain, MasterModelTokuisaki, DataGridView) Open(string model)
        {
            var main = new FormCallemexMain();
            main.Show();
            // The model type is found by name in the assembly that holds FormMaster.
            var m = (MasterModelTokuisaki)Activator.CreateInstance(typeof(FormMaster).Assembly.GetType("CALLEMEX." + model));
            // The main window is set before FormMaster is built from the model.
            m.CallemexMainDlg = main;
            var frm = new FormMaster(m);
            main.AddDocument(frm);
            // The master grid is the form's private dataGridViewMain.
            return (main, m, Field<DataGridView>(frm, "dataGridViewMain"));
        }

        [Theory]
        [InlineData("MasterModelTokuisakiTemplate", "mst_tokuisaki", Tokui + "MC2", "得意先名=変更")]
        [InlineData("MasterModelTokuisaki", "mst_tokuisaki", Tokui + "MC1", "得意先名=変更")]
        [InlineData("MasterModelTorihikisaki", "mst_torihikisaki", "取引先cd=MT1|取引先名=取引先|カナ名=ﾄﾘ|廃止ﾌﾗｸﾞ=0", "取引先名=変更")]
        [InlineData("MasterModelHaisosaki", "mst_haisosaki", "取引先cd=MT0|配送先no=5|配送先名=配送先|カナ名=ﾊｲｿｳ|廃止ﾌﾗｸﾞ=0", "配送先名=変更")]
        [InlineData("MasterModelHinmoku", "mst_hinmoku", "品目cd=MH1|品目名=品目|カナ名=ﾋﾝ|デフォルト荷姿cd=MN0|デフォルト単位cd=MU0|在庫管理の単位cd=MU0|デフォルト出庫倉庫cd=MW0|デフォルト入庫倉庫cd=MW0|デフォルト仕入先cd=MS0|会計分類cd=01|標準原価単価=100|課税区分=1|消費税率=10|在庫管理フラグ=1|在庫単価計算区分=1|廃止ﾌﾗｸﾞ=0", "品目名=変更")]
        [InlineData("MasterModelReport", "mst_report", "機能cd=E000000001|取引先cd=MT0|レポートファイル名=a.xlsx|帳票区分=9", "パラメータ=p")]
        [InlineData("MasterModelUser", "mst_user", "ユーザーid=muser|パスワード=x|ユーザー名=ユーザー|部署cd=001|権限グループ=2|廃止ﾌﾗｸﾞ=0", "メールアドレス=a@b")]
        [InlineData("MasterModelShiiresaki", "mst_shiiresaki", Torihiki + "仕入先名=仕入先|カナ名=ｼｲﾚ|仕入先締日=31|出金予定区分=1|出金予定月数=1|出金予定日=31|出金予定指定日数=0|仕入先締グループ=1|仕入先cd=MS1", "仕入先名=変更")]
        [InlineData("MasterModelProject", "mst_project", "プロジェクトcd=MP1|プロジェクト名=案件|ソート順=1|廃止ﾌﾗｸﾞ=0", "プロジェクト名=変更")]
        [InlineData("MasterModelNisugata", "mst_nisugata", "荷姿cd=MN1|荷姿名=箱|廃止ﾌﾗｸﾞ=0", "荷姿名=変更")]
        [InlineData("MasterModelTani", "mst_tani", "単位cd=MU1|単位名=個|廃止ﾌﾗｸﾞ=0", "単位名=変更")]
        [InlineData("MasterModelTankaRank", "mst_tankarank", "単価ランクcd=MR1|単価ランク名=A|廃止ﾌﾗｸﾞ=0", "単価ランク名=変更")]
        [InlineData("MasterModelTanka", "mst_tanka", "品目cd=MH0|荷姿cd=MN0|単位cd=MU0|売上単価=150|仕入単価=100|売上課税区分=1|廃止ﾌﾗｸﾞ=0", "売上単価=160")]
        [InlineData("MasterModelSoko", "mst_soko", "倉庫cd=MW1|倉庫名=倉庫|倉庫名カナ=ｿｳｺ|廃止ﾌﾗｸﾞ=0", "倉庫名=変更")]
        [InlineData("MasterModelKbn", "mst_kbn", "区分タイプ=MTEST|区分cd=1|区分名=テスト|表示順=1|表示名=テスト|廃止ﾌﾗｸﾞ=0", "区分名=変更")]
        [InlineData("MasterModelTaniKansan", "mst_tanikansan", "品目cd=MH0|換算前単位cd=MU0|換算後単位cd=MU0|換算演算区分=1|換算値=1|廃止ﾌﾗｸﾞ=0", "換算値=2")]
        [InlineData("MasterModelBusho", "mst_busho", "部署cd=M01|部署名=部署|廃止ﾌﾗｸﾞ=0", "部署名=変更")]
        [InlineData("MasterModelLot", "mst_lot", "品目cd=MH0|ロットno=L1|製造日=2024/01/01|消費期限=2025/01/01|廃止ﾌﾗｸﾞ=0", "メモ=m")]
        [InlineData("MasterModelKoza", "mst_koza", "口座cd=MK1|口座名=口座|口座名カナ=ｺｳｻﾞ|廃止ﾌﾗｸﾞ=0", "口座名=変更")]
        [InlineData("MasterModelKanjoKamoku", "mst_kamoku", "科目cd=M101|科目名=現金|補助科目フィールド=0|科目分類cd=1|部署フィールド=0|消費税率フィールド=0|摘要フィールド=1|プロジェクトフィールド=0|口座フィールド=0|取引先フィールド=0|表示順=1|廃止ﾌﾗｸﾞ=0", "科目名=変更")]
        [InlineData("MasterModelDenpyoShiwake", "mst_denpyoshiwake", "伝票種類cd=URIAGE|口座cd=MK0|借方科目cd=M100|貸方科目cd=M100|廃止ﾌﾗｸﾞ=0", "廃止ﾌﾗｸﾞ=1")]
        [InlineData("MasterModelMenu", "mst_menu", "権限グループ=2|メニューcd=M000|メニュー名=メニュー|表示区分=1|表示順=0|廃止ﾌﾗｸﾞ=0", "メニュー名=変更")]
        [InlineData("MasterModelSethin", "mst_sethin", "品目cd=MH0|セット品no=1|セット品目cd=MH0|数量=2|廃止ﾌﾗｸﾞ=0", "数量=3")]
        [InlineData("MasterModelShokichi", "mst_shokichi", "機能cd=B000000001|コントロールid=mctl|初期値=1", "初期値=2")]
        public void Master_ListsAddsChangesAndRefusesDuplicateAndEmptyRows(string model, string table, string row, string change)
        {
            using (var answers = new DialogAnswerer())
            {
                var (main, m, grid) = Open(model);
                using (main)
                {
                    Dictionary<string, ColMapping> map = ColMap(m);
                    string[][] values = Pairs(row);
                    // Builds the WHERE clause from the primary key columns. A key missing from the
                    // spec uses the column's NullValue, and comparing as text avoids typing the
                    // literals. Example: MasterModelTani gives tanicd::text = 'MU1' if tanicd is
                    // its field.
                    string where = string.Join(" and ", map.Where(c => c.Value.Pkey).Select(c =>
                        $"{c.Value.FieldName}::text = '{values.FirstOrDefault(v => v[0] == c.Key)?[1] ?? Convert.ToString(c.Value.NullValue)}'"));
                    // The grid lists every row of the table at the start.
                    Assert.Equal(_db.Psql($"select count(*) from {table}"), grid.Rows.Count.ToString());

                    // 空の新規行は必須項目のエラー
                    Call(m, "AddNewRow", 1);
                    // The new row is the last one; gyono in the error table is 1-based, hence r +
                    // 1.
                    int r = grid.Rows.Count - 1;
                    m.Validate(out DataTable err, out _);
                    // Validate lists errors without saving; some column of the empty row must
                    // report that it is required.
                    Assert.Contains(err.Rows.Cast<DataRow>(), e => (decimal)e["gyono"] == r + 1 && ((string)e["errornaiyo"]).EndsWith("の指定は必須です"));

                    // 入力して登録すると追加される
                    foreach (string[] v in values) grid[v[0], r].Value = v[1];
                    // With every spec value entered, the row must validate cleanly before saving.
                    m.Validate(out err, out _);
                    Assert.Empty(err.Rows);
                    m.UpdateMaster();
                    // Exactly one row with the new key exists.
                    Assert.Equal("1", _db.Psql($"select count(*) from {table} where {where}"));
                    // After saving, the grid is reloaded and matches the table's row count again.
                    Assert.Equal(_db.Psql($"select count(*) from {table}"), grid.Rows.Count.ToString());

                    // 同じキーの行は登録済みのエラー
                    Call(m, "AddNewRow", 1);
                    r = grid.Rows.Count - 1;
                    foreach (string[] v in values) grid[v[0], r].Value = v[1];
                    m.Validate(out err, out _);
                    // The same key entered again is refused as already registered; the row is then
                    // removed so it is not saved by the next update.
                    Assert.Contains(err.Rows.Cast<DataRow>(), e => (decimal)e["gyono"] == r + 1 && (string)e["errornaiyo"] == "既に登録されています");
                    ((DataTable)grid.DataSource).Rows.RemoveAt(r);

                    // 変更して登録すると更新される
                    string[] ch = change.Split('=');
                    // The change is given as header=value; map turns the header into the table
                    // column for the check below.
                    string field = map[ch[0]].FieldName;
                    // Finds the single grid row with the new key, using the same key values as the
                    // WHERE clause.
                    int u = Enumerable.Range(0, grid.Rows.Count).Single(i => map.Where(c => c.Value.Pkey).All(c =>
                        Convert.ToString(grid[c.Key, i].Value) == (values.FirstOrDefault(v => v[0] == c.Key)?[1] ?? Convert.ToString(c.Value.NullValue))));
                    grid[ch[0], u].Value = ch[1];
                    m.UpdateMaster();
                    // The column read back as text must equal the changed value.
                    Assert.Equal(ch[1], _db.Psql($"select {field}::text from {table} where {where}"));
                    // Only the two UpdateMaster calls show a message; each saved one row.
                    Assert.Equal(new[] { "1件登録しました。", "1件登録しました。" }, answers.Messages);
                }
            }
        }

        [Fact]
        public void SystemMaster_ChangesASettingButAddsNoRows()
        {
            using (new DialogAnswerer())
            {
                var (main, m, grid) = Open("MasterModelSystem");
                using (main)
                {
                    // The New menu item is disabled, so no rows can be added.
                    Assert.False(m.GetMasterDlg().ToolStripMenuItemShinki.Enabled);
                    // Exactly one row has the parameter kind kishu.
                    int r = Enumerable.Range(0, grid.Rows.Count).Single(i => (string)grid["パラメタ区分", i].Value == "kishu");
                    grid["数値設定1", r].Value = 5m;
                    m.UpdateMaster();
                    Assert.Equal("5", _db.Psql("select numparam1 from mst_system where paramkb = 'kishu'"));
                    // Sets numparam1 to 4 by SQL after the check, so later tests in the collection
                    // see that value.
                    _db.Psql("update mst_system set numparam1 = 4 where paramkb = 'kishu'");
                }
            }
        }

        [Theory]
        [InlineData("MasterModelTokuisaki", "取引先cd|DlgTorihikisakiKensaku|MT0,廃止ﾌﾗｸﾞ|DlgKbnKensaku|1")]
        // the user name is chosen from the user list (a function code was written before)
        [InlineData("MasterModelUser", "ユーザー名|DlgUserKensaku|管理者")]
        public void SearchButton_OpensItsDialogAndTheChoiceFillsTheCell(string model, string lookups)
        {
            using (new DialogAnswerer())
            {
                var (main, m, grid) = Open(model);
                using (main)
                {
                    // ExecSelectAction is private on MasterModelTokuisaki and is invoked as the
                    // search button would invoke it, on the current cell.
                    MethodInfo select = typeof(MasterModelTokuisaki).GetMethod("ExecSelectAction", BindingFlags.NonPublic | BindingFlags.Instance);
                    Call(m, "AddNewRow", 1);
                    int r = grid.Rows.Count - 1;
                    // Each lookup is column|dialog property on FormCallemexMain|value to pick;
                    // several lookups are separated by commas.
                    foreach (var (col, dlg, pick) in lookups.Split(',').Select(x => x.Split('|')).Select(x => (x[0], (FormKensaku)typeof(FormCallemexMain).GetProperty(x[1]).GetValue(main), x[2])))
                    {
                        // The current cell decides which search opens and which cell receives the
                        // choice.
                        grid.CurrentCell = grid[col, r];
                        select.Invoke(m, null);
                        DataGridView list = Field<DataGridView>(dlg, "dataGridViewMain");
                        // Exactly one row of the dialog's list must contain the value to pick in
                        // any cell.
                        DataGridViewRow hit = list.Rows.Cast<DataGridViewRow>().Single(x => x.Cells.Cast<DataGridViewCell>().Any(c => Equals(c.Value, pick)));
                        // A DataGridView's current cell must be visible, so the first visible cell
                        // of the row is used.
                        list.CurrentCell = hit.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                        hit.Selected = true;
                        // Kettei confirms the choice and writes it back to the master cell checked
                        // next.
                        Call(dlg, "Kettei");
                        Assert.Equal(pick, grid[col, r].Value);
                    }
                }
            }
        }
    }
}
