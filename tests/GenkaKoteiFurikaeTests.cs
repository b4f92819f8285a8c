/*
 * Drives the cost, fixed asset and journal transfer entry screens end to end against the shared
 * test database, as a user would through the menu. The constructor logs in and seeds the accounts,
 * the cost journal master for item class 07, and two items of that class. Open starts the main
 * form, launches a screen from the menu rows and returns it in a Screen holder typed by its header
 * control. Lifecycle then takes one slip through register, search, previous slip, optional print,
 * change and delete, and checks the tables after each step. Every test keeps the DialogAnswerer
 * from Answers alive, because registration and printing only finish once their dialogs are
 * answered, and the check dialogs append their messages to _checkResults.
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
    /// Cost entry I000000001, fixed assets L000000011 and journal transfer L000000013 through their models as
    /// FormDenpyoNyuryoku joins them (opened via FormMainMenu.StartKino).
    /// </summary>
    [Collection("CallemexDb")]
    public class CostAssetJournalTests
    {
        private readonly TestDb _db;
        /// <summary>
        /// One entry per error check dialog answered, holding its messages joined with "|"; an
        /// empty string means no errors.
        /// </summary>
        private readonly List<string> _checkResults = new List<string>();

        public CostAssetJournalTests(CallemexDb fixture)
        {
            _db = fixture.Db;
            CommonInfo.GetInstance().LoginUserDr = FormLogin.CheckLogin("admin", "admin");
            // Format template for one account row: {0} is the code, {1} the name and {2} the
            // display order.
            string kamoku = "insert into mst_kamoku (kamokucd, kamokumei, hojokamokufield, kamokubunruicd, bushofield, shohizeiritsufield, tekiyofield, projectfield," +
                " kozafield, torihikisakifield, hyojijun) values ('{0}', '{1}', '0', '1', '0', '0', '0', '0', '0', '0', {2}) on conflict do nothing;";
            // The GENKA journal master maps item class 07 to debit GK1 and credit GK2. Both items
            // belong to class 07, so registered cost lines get these two accounts. Each insert
            // ignores rows that already exist, so the seed can repeat per test instance.
            _db.Psql(string.Format(kamoku, "GK1", "仕入高", 1) + string.Format(kamoku, "GK2", "買掛金", 2) + string.Format(kamoku, "GK3", "現金", 3) +
                "insert into mst_denpyoshiwake (denpyoshuruicd, hinmokubunruicd, karikatakamokucd, kashikatakamokucd) values ('GENKA', '07', 'GK1', 'GK2') on conflict do nothing;" +
                "insert into mst_nisugata (nisugatacd, nisugatamei) values ('GN1', 'n') on conflict do nothing;" +
                "insert into mst_tani (tanicd, tanimei) values ('GU1', '個') on conflict do nothing;" +
                "insert into mst_soko (sokocd, sokomei, sokomeikana) values ('GW1', 'w', 'w') on conflict do nothing;" +
                "insert into mst_hinmoku (hinmokucd, hinmokumei, kanamei, nisugatacd, tanicd, tanicdzaiko, shukkosokocd, nyukosokocd, shiiresakicd, kaikeibunruicd," +
                " hyojungenkatanka, kazeikb, shohizeiritsu, zaikokanrifg, zaikotankakeisankb) values" +
                " ('GH1', '原材料一', 'h', 'GN1', 'GU1', 'GU1', 'GW1', 'GW1', 'S', '07', 80, '1', 10, '1', '1')," +
                " ('GH2', '原材料二', 'h', 'GN1', 'GU1', 'GU1', 'GW1', 'GW1', 'S', '07', 30, '1', 10, '1', '1') on conflict do nothing");
        }

        /// <summary>Answers the error check and report choice dialogs as a user: reads the errors, registers (F10) when it may, outputs the report.</summary>
        private DialogAnswerer Answers()
        {
            // Dialogs already answered, so a dialog that stays visible is answered only once.
            var seen = new HashSet<Form>();
            return new DialogAnswerer(f =>
            {
                if (!f.Visible || !(f is FormErrorCheck || f is FormSelectChohyo) || !seen.Add(f)) return false;
                // Posted with BeginInvoke, so the answer runs on the dialog's message loop after
                // this callback has returned true.
                f.BeginInvoke((Action)(() =>
                {
                    if (f is FormErrorCheck ec)
                    {
                        var errors = Field<DataGridView>(ec, "dataGridViewMain").DataSource as DataTable;
                        // A null DataSource gives an empty entry, the same as a check with no
                        // errors.
                        _checkResults.Add(string.Join("|", errors == null ? new string[0] : errors.AsEnumerable().Select(r => r["errornaiyo"].ToString()).ToArray()));
                        // Registers when the dialog allows it and otherwise closes it, which
                        // leaves the slip number at 0.
                        if (ec.ToolStripMenuItemDenpyoToroku.Enabled) Call(ec, "ToolStripMenuItemDenpyoToroku_Click", null, EventArgs.Empty); else ec.Close();
                    }
                    else Call(f, "buttonShutsuryoku_Click", null, EventArgs.Empty);
                }));
                return true;
            });
        }

        /// <summary>One screen opened from the menu, its model, header and grid.</summary>
        private sealed class Screen<THeader>
        {
            /// <summary>
            /// The main form; closing it at the end of each test closes the screen with it.
            /// </summary>
            public FormCallemexMain Main;
            public NyuryokuModelJuchu Model;
            public THeader Header;
            public DataGridView Grid;
            /// <summary>
            /// Starts the error check. With Answers active, this also registers the slip when the
            /// check passes.
            /// </summary>
            public void Register() => Call(Model, "ToolStripMenuItemErrorCheck_Click", null, EventArgs.Empty);
            /// <summary>
            /// Invokes any private menu handler of the model by name, with no sender.
            /// </summary>
            public void Menu(string handler) => Call(Model, handler, null, EventArgs.Empty);
        }

        private static Screen<THeader> Open<THeader>(string kinoCd)
        {
            var main = new FormCallemexMain();
            main.Show();
            // Reads the menu rows for authority group "1" and picks the one for kinoCd. First
            // throws when the code is not on that menu.
            DataRow row = DbAccess.GetInstance().ExecuteQuery("MenuMaster.GetMenu", new Dictionary<string, object> { { "kengengrp", "1" } })
                .AsEnumerable().First(r => (string)r["kinocd"] == kinoCd);
            // Starts the menu entry the same way the menu dialog does, which docks an entry form
            // into the main form.
            Call(Field<FormMainMenu>(main, "_menuDlg"), "StartKino", row);
            // Single throws unless exactly one entry form is docked, so each test must open only
            // one screen.
            var frm = main.dockPanel2.Documents.OfType<FormDenpyoNyuryoku>().Single();
            var model = Field<NyuryokuModelJuchu>(frm, "_denpyoNyuryoku");
            // The header is read from the model's private field as THeader, so the type argument
            // must match the screen's header class.
            return new Screen<THeader> { Main = main, Model = model, Header = Field<THeader>(model, "_header"), Grid = Field<DataGridView>(frm, "dataGridViewMain") };
        }

        /// <summary>
        /// The slip's life as the screen leads it: registered (history 1), found by its search and recalled, printed when the
        /// screen prints, changed (history 2), deleted (history marked deleted).
        /// </summary>
        private decimal Lifecycle<THeader>(Screen<THeader> s, DialogAnswerer answers, string area, string noField, FormKensaku search, string searchNoCol,
            string searchOpener, Action change, string changedQuery, string changedValue, string template = null, Action<IXLWorksheet, decimal> checkPrint = null)
        {
            // Table names are built from the area, for example Genka gives dat_d_genka and
            // dat_m_genka; the history tables use the same stem with rd and rm.
            string d = "dat_d_" + area.ToLower(), m = "dat_m_" + area.ToLower();
            s.Register();
            Assert.Equal("", _checkResults.Last());
            decimal no = s.Model.GetDenpyoNo();
            // When registration fails, the assertion message lists every message the dialogs
            // showed.
            Assert.True(no > 0, string.Join("\n", answers.Messages));
            // One header and two lines, each with history: 1|2|1|2. The callers always enter
            // exactly two lines.
            Assert.Equal("1|2|1|2", _db.Psql($"select (select count(*) from {d} where {noField} = {no}) || '|' || (select count(*) from {m} where {noField} = {no})" +
                $" || '|' || (select count(*) from dat_rd_{area.ToLower()} where {noField} = {no}) || '|' || (select count(*) from dat_rm_{area.ToLower()} where {noField} = {no})"));

            // its search finds it; the choice loads the slip
            Call(s.Model, "ClearDenpyo");
            // The opener handler must show the search dialog that was passed in as search, because
            // the steps below drive that instance.
            s.Menu(searchOpener);
            var hits = Field<DataGridView>(search, "dataGridViewMain");
            search.Model.SearchDisplay(hits);
            // First throws when the registered slip is not among the hits.
            hits.Rows.Cast<DataGridViewRow>().First(r => Convert.ToDecimal(r.Cells[searchNoCol].Value) == no).Selected = true;
            search.KetteiFunc(search.Model.GetSelectedItem(hits));
            Assert.Equal(no, s.Model.GetDenpyoNo());

            // the previous slip of this user from a new slip is this one
            Call(s.Model, "ClearDenpyo");
            // From a cleared slip, showing the previous slip must bring back the one just
            // registered.
            s.Menu("ToolStripMenuItemHyojiMaeDenpyo_Click");
            Assert.Equal(no, s.Model.GetDenpyoNo());

            if (template != null)
            {
                string exeDir = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(exeDir, "template"));
                // Overwrites any copy from an earlier test so that the template in the source tree
                // is used.
                System.IO.File.Copy(System.IO.Path.Combine(TestDb.Root, "002_CALLEMEX", "template", template), System.IO.Path.Combine(exeDir, "template", template), true);
                s.Menu("ToolStripMenuItemInsatsu_Click");
                // The output path is the text after the completion message.
                string path = answers.Messages.Last(x => x.StartsWith("ファイル出力が完了しました。")).Substring("ファイル出力が完了しました。".Length);
                // checkPrint is required whenever a template is given, because it is called
                // without a null check.
                using (var wb = new XLWorkbook(path)) checkPrint(wb.Worksheets.First(), no);
                // The first print of the slip records report history number 1.
                Assert.Equal("1", _db.Psql($"select rirekino from dat_chohyouchiwake where denpyoshuruicd = '{area.ToUpper()}' and denpyono = {no}"));
            }

            // a change is registered under the slip's lock, which is released again; history 2 holds it
            change();
            s.Register();
            // changedQuery gets the slip number as {0}. The expected value is then followed by the
            // highest header history number, 2 after the change, and by the count of lock rows for
            // this slip kind, which must be 0 once the change is registered.
            Assert.Equal(changedValue + "|2|0", _db.Psql($"select ({string.Format(changedQuery, no)}) || '|' || (select max(rirekino) from dat_rd_{area.ToLower()} where {noField} = {no})" +
                $" || '|' || (select count(*) from dat_haita where denpyoshuruicd = '{area.ToUpper()}')"));

            s.Menu("ToolStripMenuItemSakujo_Click");
            // Header and lines are gone, and every history row is flagged deleted.
            Assert.Equal("0|0|1|1", _db.Psql($"select (select count(*) from {d} where {noField} = {no}) || '|' || (select count(*) from {m} where {noField} = {no})" +
                $" || '|' || (select min(sakujofg) from dat_rd_{area.ToLower()} where {noField} = {no}) || '|' || (select min(sakujofg) from dat_rm_{area.ToLower()} where {noField} = {no})"));
            Assert.Equal(0m, s.Model.GetDenpyoNo());
            return no;
        }

        private static void GenkaLine(DataGridView g, int i, string hinmokuCd, decimal suryo, decimal tanka)
        {
            g["ColMeisaiKb", i].Value = "1";
            g["ColHinmokuCd", i].Value = hinmokuCd;
            g["ColSuryo", i].Value = suryo;
            g["ColTanka", i].Value = tanka;
        }

        /// <summary>
        /// Fills every header field of a fixed asset: one unit costing 1,000,000, a 5-year life, a
        /// rate of 0.2, residual value 1, and the given acquisition and service dates.
        /// </summary>
        private static void Asset(HeaderNyuryokuKoteiShisan h, DateTime shutokubi, DateTime kyoyobi)
        {
            h.textBoxShisanmei.Text = "工作機械";
            h.comboBoxShisanShurui.SelectedValue = "4";
            h.textBoxSuryo.Text = "1";
            h.textBoxTanimei.Text = "台";
            h.textBoxSecchibasho.Text = "第一工場";
            h.comboBoxShokyakuHoho.SelectedValue = "1";
            h.textBoxTaiyoNensu.Text = "5";
            h.textBoxShokyakuritsu.Text = "0.2";
            h.textBoxShutokuGenka.Text = "1000000";
            h.textBoxZanzonKagaku.Text = "1";
            h.dateTimePickerShutokubi.Value = shutokubi;
            h.dateTimePickerKyoyobi.Value = kyoyobi;
        }

        /// <summary>
        /// A null amount leaves the cell empty, as on the acquisition line, which has no
        /// depreciation.
        /// </summary>
        private static void AssetLine(DataGridView g, int i, DateTime hasseibi, string tekiyo, object shutoku, object shokyaku, decimal chobo)
        {
            g["ColMeisaiKb", i].Value = "1";
            g["ColHasseibi", i].Value = hasseibi;
            g["ColTekiyo", i].Value = tekiyo;
            g["ColShutokuKagaku", i].Value = shutoku;
            g["ColGenkaShokyakuhi", i].Value = shokyaku;
            g["ColChoboKagaku", i].Value = chobo;
        }

        /// <summary>
        /// Kind "1" is a transfer line with both accounts. Kind "3" is a subtotal line, which the
        /// callers give no amount and no accounts.
        /// </summary>
        private static void FurikaeLine(DataGridView g, int i, string kb, object kingaku, string karikata = null, string kashikata = null)
        {
            g["ColMeisaiKb", i].Value = kb;
            g["ColFurikaeKingaku", i].Value = kingaku;
            g["ColFurikaeKarikataKamokuCd", i].Value = karikata;
            g["ColFurikaeKashikataKamokuCd", i].Value = kashikata;
        }

        [Fact]
        public void Cost_RegisteredFoundPrintedChangedAndDeleted_WithHistory()
        {
            using (var answers = Answers())
            {
                var s = Open<HeaderNyuryokuGenka>("I000000001");
                GenkaLine(s.Grid, 0, "GH1", 2m, 150m);
                GenkaLine(s.Grid, 1, "GH2", 3m, 40.5m);
                Lifecycle(s, answers, "Genka", "genkano", s.Main.DlgGenkaKensaku, "ColGenkaNo", "TextBoxGenkaNo_DoubleClick",
                    () => s.Grid["ColSuryo", 0].Value = 5m,
                    // item look-up filled the names, the journal master of the items' class the accounts; amounts are truncated
                    "select string_agg(concat_ws(':', gyono, hinmokumei, tanicd, kingaku::int, genkakarikatakamokucd, genkakashikatakamokucd), ',' order by gyono) from dat_m_genka where genkano = {0}",
                    "1:原材料一:GU1:750:GK1:GK2,2:原材料二:GU1:121:GK1:GK2",
                    "GenkaDenpyo.xlsx", (ws, no) =>
                    {
                        Assert.Equal("見積書", ws.Name);
                        Assert.Equal(no, ws.Cell("B3").GetValue<decimal>());
                        Assert.Equal("GH1|原材料一|300", ws.Cell("B10").GetString() + "|" + ws.Cell("C10").GetString() + "|" + ws.Cell("G10").GetString());
                        Assert.Equal("GH2", ws.Cell("B11").GetString());
                        // The printed total is 300 + 121 = 421. The print comes before the change,
                        // so it shows the first registration.
                        Assert.Equal(421m, ws.Cell("G26").GetValue<decimal>());
                    });
                s.Main.Close();
            }
        }

        [Fact]
        public void Cost_LinesAreQuantityTimesPriceTruncated_SubtotalAndTotal()
        {
            using (Answers())
            {
                var s = Open<HeaderNyuryokuGenka>("I000000001");
                GenkaLine(s.Grid, 0, "GH1", 2m, 150m);
                GenkaLine(s.Grid, 1, "GH2", 3m, 40.5m);
                // Row 2 is a subtotal line, and CalcKingaku fills it from the item lines above it.
                s.Grid["ColMeisaiKb", 2].Value = "3";
                GenkaLine(s.Grid, 3, "GH2", 1m, 9.99m);
                s.Model.CalcKingaku();
                // The subtotal shows quantity 2 + 3 = 5 and amount 300 + 121 = 421. Row 3 gives 1
                // × 9.99 = 9.99, stored as 9; ToString("0") would round 9.99 up to 10, so "9"
                // proves the truncation.
                Assert.Equal("300|121|5|421|9", string.Join("|", new[] { s.Grid["ColKingaku", 0].Value, s.Grid["ColKingaku", 1].Value, s.Grid["ColSuryo", 2].Value,
                    s.Grid["ColKingaku", 2].Value, s.Grid["ColKingaku", 3].Value }.Select(x => Convert.ToDecimal(x).ToString("0"))));
                s.Model.GetKingakuGokei(out decimal gokei, out decimal _);
                // The total is 421 + 9 = 430, so the subtotal line is not added a second time.
                Assert.Equal(430m, gokei);
                s.Main.Close();
            }
        }

        [Fact]
        public void Cost_CheckReportsUnknownItemAndTheAccountsItCouldNotComplete()
        {
            using (Answers())
            {
                var s = Open<HeaderNyuryokuGenka>("I000000001");
                GenkaLine(s.Grid, 0, "GX9", 1m, 10m);
                s.Register();
                // An unknown item has no item class, so no journal master row applies and both
                // accounts stay empty. All three messages come from one check, in this order.
                Assert.Equal("品目CD GX9 がマスタにありません。|借方科目を指定してください。|貸方科目を指定してください。", _checkResults.Last());
                Assert.Equal(0m, s.Model.GetDenpyoNo());
                s.Main.Close();
            }
        }

        [Fact]
        public void FixedAsset_RegisteredFoundPrintedChangedAndDeleted_WithHistory()
        {
            using (var answers = Answers())
            {
                var s = Open<HeaderNyuryokuKoteiShisan>("L000000011");
                Asset(s.Header, DateTime.Today, DateTime.Today);
                AssetLine(s.Grid, 0, DateTime.Today, "新規取得", 1000000m, null, 1000000m);
                AssetLine(s.Grid, 1, DateTime.Today.AddYears(1), "原価償却(1年目)", null, 100000m, 900000m);
                Lifecycle(s, answers, "KoteiShisan", "koteishisanno", s.Main.DlgKoteiShisanKensaku, "ColKoteiShisanNo", "TextBoxKoteiShisanNo_DoubleClick",
                    () => { s.Grid["ColGenkaShokyakuhi", 1].Value = 200000m; s.Grid["ColChoboKagaku", 1].Value = 800000m; },
                    "select string_agg(concat_ws(':', gyono, tekiyo, coalesce(genkashokyakuhi, 0)::int, chobokagaku::int), ',' order by gyono) from dat_m_koteishisan where koteishisanno = {0}",
                    "1:新規取得:0:1000000,2:原価償却(1年目):200000:800000",
                    "KoteiShisanDaicho.xlsx", (ws, no) =>
                    {
                        Assert.Equal("固定資産台帳", ws.Name);
                        Assert.Equal(no, ws.Cell("B3").GetValue<decimal>());
                        Assert.Equal("工作機械|機械装置|定額法", ws.Cell("B4").GetString() + "|" + ws.Cell("B5").GetString() + "|" + ws.Cell("D4").GetString());
                        Assert.Equal("新規取得|1000000", ws.Cell("C10").GetString() + "|" + ws.Cell("D10").GetString());
                        // The print comes before the change, so the book value is still the first
                        // 900,000.
                        Assert.Equal(900000m, ws.Cell("F11").GetValue<decimal>());
                        // Printing also writes an operation log row for this function, whose
                        // parameter names the slip number; the newest row is read.
                        Assert.Equal("固定資産No." + no, _db.Psql("select parameter from dat_sosalog where sosakb = '6' and kinocd = 'L000000011' order by sosalogno desc limit 1"));
                    });
                s.Main.Close();
            }
        }

        [Fact]
        public void FixedAsset_StraightLineSchedule_ProratesTheFirstPeriodAndEndsAtTheResidualValue()
        {
            using (Answers())
            {
                var s = Open<HeaderNyuryokuKoteiShisan>("L000000011");
                // fiscal year from April: service from December counts 4 months (December-March) of 600,000 - 1 over 5 years in the first period
                Asset(s.Header, new DateTime(2026, 12, 1), new DateTime(2026, 12, 14));
                s.Header.textBoxShutokuGenka.Text = "600000";
                // Recalculating the book values replaces the grid lines with a full schedule built
                // from the header.
                s.Menu("_toolStripMenuItemChoboKagakuKeisan_Click");
                // Nine rows are read, so the last one shows that the schedule stops after eight
                // lines; empty cells format as empty text.
                var rows = Enumerable.Range(0, 9).Select(i => string.Format("{0:yyyy/MM/dd}:{1}:{2}:{3}", s.Grid["ColHasseibi", i].Value, s.Grid["ColTekiyo", i].Value,
                    s.Grid["ColGenkaShokyakuhi", i].Value, s.Grid["ColChoboKagaku", i].Value));
                // The yearly charge is 120,000 (599,999 over 5 years); the first period takes 4/12
                // of it, which is 40,000. Four full years bring the book value to 80,000. The
                // sixth period then takes 79,999, which leaves the residual value of 1, so the
                // total written off is 599,999.
                Assert.Equal(new[] { "2026/12/01:新規取得::600000", "2026/12/14:供用開始::600000", "2027/03/31:原価償却(1年目):40000:560000",
                    "2028/03/31:原価償却(2年目):120000:440000", "2029/03/31:原価償却(3年目):120000:320000", "2030/03/31:原価償却(4年目):120000:200000",
                    "2031/03/31:原価償却(5年目):120000:80000", "2032/03/31:原価償却(6年目):79999:1", ":::" }, rows);
                // a residual value above 1 is where the last year stops, though that year went below zero
                s.Header.textBoxZanzonKagaku.Text = "1000";
                s.Menu("_toolStripMenuItemChoboKagakuKeisan_Click");
                // With a residual value of 1000, the sixth-period line still ends at exactly 1000,
                // with its charge set to match.
                Assert.Equal("79866:1000", s.Grid["ColGenkaShokyakuhi", 7].Value + ":" + s.Grid["ColChoboKagaku", 7].Value);
                s.Main.Close();
            }
        }

        [Fact]
        public void FixedAsset_CheckRequiresTheLocation()
        {
            using (Answers())
            {
                var s = Open<HeaderNyuryokuKoteiShisan>("L000000011");
                Asset(s.Header, DateTime.Today, DateTime.Today);
                // Every other header field is filled, so the missing location is the only error
                // expected.
                s.Header.textBoxSecchibasho.Text = "";
                AssetLine(s.Grid, 0, DateTime.Today, "新規取得", 1000000m, null, 1000000m);
                s.Register();
                Assert.Equal("設置場所を指定してください。", _checkResults.Last());
                Assert.Equal(0m, s.Model.GetDenpyoNo());
                s.Main.Close();
            }
        }

        [Fact]
        public void Transfer_RegisteredFoundChangedAndDeleted_WithHistory()
        {
            using (var answers = Answers())
            {
                var s = Open<HeaderNyuryokuFurikae>("L000000013");
                FurikaeLine(s.Grid, 0, "1", 1000m, "GK1", "GK3");
                FurikaeLine(s.Grid, 1, "1", 2000m, "GK2", "GK3");
                Lifecycle(s, answers, "Furikae", "furikaeno", s.Main.DlgFurikaeKensaku, "ColFurikaeNo", "TextBoxFurikaeNo_DoubleClick",
                    () => s.Grid["ColFurikaeKingaku", 1].Value = 2500m,
                    "select string_agg(concat_ws(':', gyono, furikaekingaku::int, furikaekarikatakamokucd, furikaekashikatakamokucd), ',' order by gyono) from dat_m_furikae where furikaeno = {0}",
                    "1:1000:GK1:GK3,2:2500:GK2:GK3");
                s.Main.Close();
            }
        }

        [Fact]
        public void Transfer_SubtotalsAndTotal_DebitSideEqualsCreditSide()
        {
            using (Answers())
            {
                var s = Open<HeaderNyuryokuFurikae>("L000000013");
                FurikaeLine(s.Grid, 0, "1", 1000m, "GK1", "GK3");
                FurikaeLine(s.Grid, 1, "1", 2000m, "GK2", "GK3");
                // A subtotal line with no amount; CalcKingaku fills it in.
                FurikaeLine(s.Grid, 2, "3", null);
                FurikaeLine(s.Grid, 3, "1", 500m, "GK3", "GK1");
                FurikaeLine(s.Grid, 4, "3", null);
                s.Model.CalcKingaku();
                // The first subtotal sums the two lines above it, 1000 + 2000 = 3000. The second
                // sums only the line after the first subtotal, which gives 500.
                Assert.Equal(3000m, s.Grid["ColFurikaeKingaku", 2].Value);
                Assert.Equal(500m, s.Grid["ColFurikaeKingaku", 4].Value);
                // every line books its amount once on each side, so the slip total is both the debit and the credit total
                s.Model.GetKingakuGokei(out decimal gokei, out decimal _);
                DataTable meisai = s.Model.GetMeisaiData();
                // Adds the amounts of kind 1 lines that name an account on the given side;
                // subtotal lines are excluded by kind.
                decimal Side(string col) => meisai.AsEnumerable().Where(r => (r["meisaikb"] as string) == "1" && !CommonFuncs.IsNull(r[col])).Sum(r => (decimal)r["furikaekingaku"]);
                // 1000 + 2000 + 500 = 3500 for the total, the debit side and the credit side
                // alike.
                Assert.Equal(new[] { 3500m, 3500m, 3500m }, new[] { gokei, Side("furikaekarikatakamokucd"), Side("furikaekashikatakamokucd") });
                s.Main.Close();
            }
        }

        [Fact]
        public void Transfer_CheckReportsUnknownAccountAndMissingAmount()
        {
            using (Answers())
            {
                var s = Open<HeaderNyuryokuFurikae>("L000000013");
                FurikaeLine(s.Grid, 0, "1", 100m, "ZZ9", "GK3");
                FurikaeLine(s.Grid, 1, "1", null, "GK1", "GK3");
                s.Register();
                // The unknown debit account and the empty amount are both reported in one check,
                // in line order.
                Assert.Equal("借方科目CD ZZ9 がマスタにありません。|振替金額を指定してください。", _checkResults.Last());
                Assert.Equal(0m, s.Model.GetDenpyoNo());
                s.Main.Close();
            }
        }
    }
}
