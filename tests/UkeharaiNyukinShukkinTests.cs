/*
 * Tests that open the slip entry screen from the main menu for stock receipts and issues, receipts
 * of money and payments, fill its grid and header the way a user would, and check the rows written
 * to the database. The constructor seeds master rows that every test shares. Answers() must wrap
 * each test, because Register only starts the error check and the slip is registered from inside
 * the FormErrorCheck handler that Answers installs. Stock figures are read before and after each
 * step, and assertions compare against those baselines rather than absolute totals.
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
    /// Stock receipts and issues F000000001, receipts of money G000000001 and payments H000000001
    /// through their models as FormDenpyoNyuryoku joins them; stock on hand after receipts and issues.
    /// </summary>
    [Collection("CallemexDb")]
    public class StockMoneyEntryTests
    {
        /// <summary>
        /// Database of the shared fixture. Psql returns the query's result as text, so numeric
        /// checks parse it with int.Parse.
        /// </summary>
        private readonly TestDb _db;
        /// <summary>
        /// One entry per error check dialog answered, holding its messages joined with "|". An
        /// empty string means the check found no errors, so tests read the last entry right after
        /// Register.
        /// </summary>
        private readonly List<string> _checkResults = new List<string>();

        public StockMoneyEntryTests(CallemexDb fixture)
        {
            _db = fixture.Db;
            // The screens are opened as admin, so the login row is stored before any form is
            // created.
            CommonInfo.GetInstance().LoginUserDr = FormLogin.CheckLogin("admin", "admin");
            // Seeds one business partner, one customer, one supplier, one account, two ledger
            // items, two warehouses and three items, where SSET is made of 2 SH1 and 1 SH2. "on
            // conflict do nothing" lets the constructor run again for each test without failing on
            // existing keys, and rows already present are left unchanged.
            _db.Psql("insert into mst_torihikisaki (torihikisakicd, torihikisakimei, torihikisakikanamei) values ('ST1', 't', 't') on conflict do nothing;" +
                "insert into mst_tokuisaki (tokuisakicd, torihikisakicd, tokuisakimei, tokuisakikanamei, tantobushocd, shanaitantoshacd, kingakuhasushorikb, shohizeihasushorikb," +
                " tokuisakishimebi, nyukinyoteikb, nyukinyoteitsuki, nyukinyoteibi, nyukinyoteinissu, tokuisakishimegroupno, kaikeibunruicd)" +
                " values ('SC1', 'ST1', '入金得意先', 'ﾆｭｳｷﾝ', '001', 'admin', '1', '1', 31, '1', 1, 31, 0, 1, '01') on conflict do nothing;" +
                "insert into mst_shiiresaki (shiiresakicd, torihikisakicd, shiiresakimei, shiiresakikanamei, tantobushocd, shanaitantoshacd, kingakuhasushorikb, shohizeihasushorikb," +
                " shiiresakishimebi, shukkinyoteikb, shukkinyoteitsuki, shukkinyoteibi, shukkinyoteinissu, shiiresakishimegroupno, kaikeibunruicd)" +
                " values ('SS1', 'ST1', '支払先', 'ｼﾊﾗｲ', '001', 'admin', '1', '1', 31, '1', 1, 31, 0, 1, '01') on conflict do nothing;" +
                "insert into mst_koza (kozacd, kozamei, kozakanamei, kozabango) values ('SZ1', '当座', 'ﾄｳｻﾞ', '1234567') on conflict do nothing;" +
                "insert into mst_kamoku (kamokucd, kamokumei, hojokamokufield, kamokubunruicd, bushofield, shohizeiritsufield, tekiyofield, projectfield, kozafield," +
                " torihikisakifield, hyojijun) values ('SK1', '現金', '0', '1', '0', '0', '0', '0', '0', '0', 1), ('SK2', '売掛金', '0', '1', '0', '0', '0', '0', '0', '0', 2) on conflict do nothing;" +
                "insert into mst_nisugata (nisugatacd, nisugatamei) values ('SN1', 'n') on conflict do nothing;" +
                "insert into mst_tani (tanicd, tanimei) values ('SU1', '個') on conflict do nothing;" +
                "insert into mst_soko (sokocd, sokomei, sokomeikana) values ('SW1', '本倉庫', 'w'), ('SW2', '第二倉庫', 'w') on conflict do nothing;" +
                "insert into mst_hinmoku (hinmokucd, hinmokumei, kanamei, nisugatacd, tanicd, tanicdzaiko, shukkosokocd, nyukosokocd, shiiresakicd, kaikeibunruicd," +
                " hyojungenkatanka, kazeikb, shohizeiritsu, zaikokanrifg, zaikotankakeisankb) values" +
                " ('SH1', '部品一', 'h', 'SN1', 'SU1', 'SU1', 'SW1', 'SW1', 'SS1', '01', 10, '1', 10, '1', '1')," +
                " ('SH2', '部品二', 'h', 'SN1', 'SU1', 'SU1', 'SW1', 'SW1', 'SS1', '01', 10, '1', 10, '1', '1')," +
                " ('SSET', 'セット品', 'h', 'SN1', 'SU1', 'SU1', 'SW1', 'SW2', 'SS1', '01', 30, '1', 10, '1', '1') on conflict do nothing;" +
                "insert into mst_sethin (hinmokucd, sethinno, sethinmokucd, suryo) values ('SSET', 1, 'SH1', 2), ('SSET', 2, 'SH2', 1) on conflict do nothing");
        }

        /// <summary>Answers the error check dialog (registers when it may), the slip printing choice and the set-item dialog.</summary>
        private DialogAnswerer Answers()
        {
            // Instances already answered, so a dialog that is still visible when the predicate
            // runs again is not answered twice.
            var seen = new HashSet<Form>();
            return new DialogAnswerer(f =>
            {
                // Declines hidden forms and any other dialog type.
                if (!f.Visible || !(f is FormErrorCheck || f is FormSelectChohyo || f is FormSethinGosei) || !seen.Add(f)) return false;
                // The answer is queued on the dialog's own UI thread with BeginInvoke, so it runs
                // after the predicate has returned.
                f.BeginInvoke((Action)(() =>
                {
                    if (f is FormErrorCheck ec)
                    {
                        // A null DataSource is recorded as an empty entry, the same as a check
                        // with no errors.
                        var errors = Field<DataGridView>(ec, "dataGridViewMain").DataSource as DataTable;
                        _checkResults.Add(string.Join("|", errors == null ? new string[0] : errors.AsEnumerable().Select(r => r["errornaiyo"].ToString()).ToArray()));
                        // The register menu item is enabled only when registration is allowed.
                        // Otherwise the dialog is just closed, and the slip number stays 0, which
                        // the error tests assert.
                        if (ec.ToolStripMenuItemDenpyoToroku.Enabled) Call(ec, "ToolStripMenuItemDenpyoToroku_Click", null, EventArgs.Empty); else ec.Close();
                    }
                    else if (f is FormSethinGosei sg)
                    {
                        // Picks set SSET with quantity 2. Composing it fills the grid with 2×2 = 4
                        // of SH1, 2×1 = 2 of SH2 and 2 of SSET.
                        Field<ComboBox>(sg, "comboBoxSethin").SelectedValue = "SSET";
                        Field<NumericUpDown>(sg, "numericUpDownGoseiSuryo").Value = 2;
                        Call(sg, "buttonGosei_Click", null, EventArgs.Empty);
                    }
                    else Call(f, "buttonShutsuryoku_Click", null, EventArgs.Empty);
                }));
                // True tells DialogAnswerer that this dialog has been taken care of.
                return true;
            });
        }

        /// <summary>Opens the screen of the kinocd from the menu as a user does.</summary>
        private static (FormCallemexMain, NyuryokuModelJuchu, DataGridView) Open(string kinocd)
        {
            // The model comes from the screen's private _denpyoNyuryoku field and is typed
            // NyuryokuModelJuchu for every kinocd, including the money screens.
            var (main, frm) = OpenMenu<FormDenpyoNyuryoku>(kinocd);
            return (main, Field<NyuryokuModelJuchu>(frm, "_denpyoNyuryoku"), Field<DataGridView>(frm, "dataGridViewMain"));
        }

        /// <summary>
        /// Starts only the error check. Rows reach the database when the Answers handler clicks
        /// register in FormErrorCheck.
        /// </summary>
        private static void Register(NyuryokuModelJuchu model) => Call(model, "ToolStripMenuItemErrorCheck_Click", null, EventArgs.Empty);

        /// <summary>Chooses the slip in the screen's own search dialog, as a double-click on the slip number does.</summary>
        private static void Recall(FormKensaku search, string noCol, decimal no)
        {
            // Grid of hits shown in the search dialog.
            var hits = Field<DataGridView>(search, "dataGridViewMain");
            // Fills the hits the way the dialog's own search does.
            search.Model.SearchDisplay(hits);
            // First throws if the slip number is not among the hits, which makes the test fail.
            hits.Rows.Cast<DataGridViewRow>().First(r => Convert.ToDecimal(r.Cells[noCol].Value) == no).Selected = true;
            // Loads the chosen slip into the entry screen through the dialog's decision callback.
            search.KetteiFunc(search.Model.GetSelectedItem(hits));
        }

        /// <summary>
        /// Fills one stock line. A null issue warehouse makes it a receipt, a null receipt
        /// warehouse makes it an issue, and both together make a move between warehouses.
        /// </summary>
        private static void StockLine(DataGridView g, int i, string hinmokuCd, decimal suryo, string shukko, string nyuko)
        {
            // Line kind "1" is set on every line the tests enter.
            g["ColMeisaiKb", i].Value = "1";
            g["ColHinmokuCd", i].Value = hinmokuCd;
            g["ColSuryo", i].Value = suryo;
            g["ColShukkoSoko", i].Value = shukko;
            g["ColNyukoSoko", i].Value = nyuko;
        }

        /// <summary>
        /// Today's stock of one item in one warehouse. coalesce turns an empty result into 0.
        /// </summary>
        private string Stock(string hinmokuCd, string sokoCd) =>
            _db.Psql($"select coalesce(sum(zaikosuryo), 0)::int from getzaikolocation(current_date, '{hinmokuCd}', '{sokoCd}')");

        [Fact]
        public void Ukeharai_SlipRegisteredRecalledChangedDeleted_StockMovesWithReceiptsAndIssues()
        {
            using (var answers = Answers())
            {
                var (main, model, grid) = Open("F000000001");
                // Baselines for SH1 in both warehouses, because the shared database can already
                // hold stock.
                string s0 = Stock("SH1", "SW1"), s0b = Stock("SH1", "SW2");
                // receipt of two items into SW1
                StockLine(grid, 0, "SH1", 10m, null, "SW1");
                // Second line with SH2. Only SH1 stock is checked afterwards.
                StockLine(grid, 1, "SH2", 4m, null, "SW1");
                // Runs the check and, when it finds nothing, registers the slip.
                Register(model);
                // Empty means the check reported no errors.
                Assert.Equal("", _checkResults.Last());
                // The slip number is above 0 only after registration. The failure message lists
                // every dialog message seen.
                decimal no = model.GetDenpyoNo();
                Assert.True(no > 0, string.Join("\n", answers.Messages));
                // concat_ws skips nulls, so ": :" shows that the receipt's empty issue warehouse
                // is stored as a single space.
                Assert.Equal("1:SH1:部品一:SU1:10: :SW1|2:SH2:部品二:SU1:4: :SW1", _db.Psql($"select string_agg(concat_ws(':', gyono, hinmokucd, hinmokumei, tanicd, suryo::int, shukkosokocd, nyukosokocd), '|' order by gyono) from dat_m_ukeharai where ukeharaino = {no}"));
                // One header history row and one line history row per line, so 1 and 2.
                Assert.Equal("1|2", _db.Psql($"select (select count(*) from dat_rd_ukeharai where ukeharaino = {no}) || '|' || (select count(*) from dat_rm_ukeharai where ukeharaino = {no})"));
                // The receipt of 10 SH1 raises SW1 by 10.
                Assert.Equal(int.Parse(s0) + 10, int.Parse(Stock("SH1", "SW1")));

                // an issue of 3 and a move of 2 to SW2 on a second slip
                Call(model, "ClearDenpyo");
                // Issue of 3 from SW1.
                StockLine(grid, 0, "SH1", 3m, "SW1", null);
                // Move of 2 from SW1 to SW2.
                StockLine(grid, 1, "SH1", 2m, "SW1", "SW2");
                Register(model);
                Assert.Equal("", _checkResults.Last());
                decimal no2 = model.GetDenpyoNo();
                // For SW1: s0 + 10 − 3 − 2 = s0 + 5. SW2 gains the 2 moved in.
                Assert.Equal(int.Parse(s0) + 5, int.Parse(Stock("SH1", "SW1")));
                Assert.Equal(int.Parse(s0b) + 2, int.Parse(Stock("SH1", "SW2")));
                // the stock ledger shows both slips with the running balance
                Assert.Equal($"{no}:10:0:{int.Parse(s0) + 10}|{no2}:0:3:{int.Parse(s0) + 7}|{no2}:0:2:{int.Parse(s0) + 5}",
                    _db.Psql($"select string_agg(concat_ws(':', ukeharaino, nyukosuryo::int, shukkosuryo::int, zaikosuryo::int), '|') from getzaikomotocho('SH1', 'SW1', current_date, current_date) where ukeharaino in ({no}, {no2})"));
                // stock by warehouse search
                var sokobetsu = DbAccess.GetInstance().ExecuteQuery("HinmokuMaster.GetSokobetsuHinmoku", new Dictionary<string, object> {
                    { "hinmokucd", "%SH1%" }, { "hinmokumei", "%%" }, { "kikaku", "%%" }, { "kataban", "%%" }, { "lotno", "%%" }, { "sokocd", "%SW2%" }, { "sokomei", "%%" }, { "kijunbi", DateTime.Today } });
                // The pattern arguments are LIKE patterns, with "%%" matching anything. The first
                // row is expected to be SH1 in SW2, at its baseline + 2.
                Assert.Equal(int.Parse(s0b) + 2, Convert.ToInt32(sokobetsu.Rows[0]["zaikosuryo"]));

                // recalled through the search, changed, and deleted
                Call(model, "ClearDenpyo");
                // Double-clicking the slip number box opens the screen's search dialog, which the
                // main form exposes.
                Call(model, "TextBoxUkeharaiNo_DoubleClick", null, EventArgs.Empty);
                Recall(main.DlgUkeharaiKensaku, "ColUkeharaiNo", no);
                // The recalled slip's second line is SH2, which shows the whole slip was loaded.
                Assert.Equal("SH2", grid["ColHinmokuCd", 1].Value);
                // The first line's receipt changes from 10 to 12, so SW1 becomes s0 + 5 + 2 = s0 +
                // 7.
                grid["ColSuryo", 0].Value = 12m;
                Register(model);
                Assert.Equal(int.Parse(s0) + 7, int.Parse(Stock("SH1", "SW1")));
                // Registering the change raises the header history number to 2, and no dat_haita
                // rows remain for 'UKEHARAI'.
                Assert.Equal("2|0", _db.Psql($"select (select max(rirekino) from dat_rd_ukeharai where ukeharaino = {no}) || '|' || (select count(*) from dat_haita where denpyoshuruicd = 'UKEHARAI')"));

                // Loads the slip by number before it is deleted.
                model.LoadShiteiDenpyo(no);
                Call(model, "ToolStripMenuItemSakujo_Click", null, EventArgs.Empty);
                // Deletion removes the header and line rows, and both history tables keep their
                // rows with sakujofg 1.
                Assert.Equal("0|0|1|1", _db.Psql($"select (select count(*) from dat_d_ukeharai where ukeharaino = {no}) || '|' || (select count(*) from dat_m_ukeharai where ukeharaino = {no}) || '|' || (select min(sakujofg) from dat_rd_ukeharai where ukeharaino = {no}) || '|' || (select min(sakujofg) from dat_rm_ukeharai where ukeharaino = {no})"));
                // Removing the 12 received leaves s0 + 7 − 12 = s0 − 5.
                Assert.Equal(int.Parse(s0) - 5, int.Parse(Stock("SH1", "SW1")));
                // The screen is cleared after deletion, so the slip number returns to 0.
                Assert.Equal(0m, model.GetDenpyoNo());
                main.Close();
            }
        }

        [Fact]
        public void SethinGosei_IssuesThePartsAndReceivesTheSetItem()
        {
            // Answers is needed here for the set dialog and the error check.
            using (Answers())
            {
                var (main, model, grid) = Open("F000000001");
                string set0 = Stock("SSET", "SW1"), part0 = Stock("SH1", "SW1");
                // Opens FormSethinGosei, which Answers fills with SSET and quantity 2.
                Call(model, "_ToolStripMenuItemSethinGosei_Click", null, EventArgs.Empty);
                // two sets: 2 x 2 of SH1 and 2 x 1 of SH2 issued from their warehouse, the set item received
                Assert.Equal("SH1:4:SW1:|SH2:2:SW1:|SSET:2::SW1", string.Join("|", Enumerable.Range(0, 3).Select(i =>
                    $"{grid["ColHinmokuCd", i].Value}:{Convert.ToInt32(grid["ColSuryo", i].Value)}:{grid["ColShukkoSoko", i].Value}:{grid["ColNyukoSoko", i].Value}")));
                // Registers the composed lines.
                Register(model);
                Assert.Equal("", _checkResults.Last());
                // 4 SH1 are issued from SW1.
                Assert.Equal(int.Parse(part0) - 4, int.Parse(Stock("SH1", "SW1")));
                // 2 SSET are received into SW1.
                Assert.Equal(int.Parse(set0) + 2, int.Parse(Stock("SSET", "SW1")));
                // The slip header is flagged hinmokuhenkan = 1 for a set composition.
                Assert.Equal("1", _db.Psql($"select hinmokuhenkan::int from dat_d_ukeharai where ukeharaino = {model.GetDenpyoNo()}"));
                main.Close();
            }
        }

        /// <summary>One slip of money with two lines: registered, recalled through its search, printed, changed and deleted.</summary>
        private void MoneySlip(string kinocd, string k, string aite, string aiteCd, string aiteMei, Func<FormCallemexMain, FormKensaku> search, string noCol,
            string searchFunc, string template, string sheet, string chohyoKb)
        {
            // The same steps serve receipts and payments. k is the table and column stem, aite the
            // header partner prefix and search picks the screen's search dialog from the main
            // form.
            using (var answers = Answers())
            {
                var (main, model, grid) = Open(kinocd);
                // Recursive lookup of the partner code box inside the header user control.
                TextBox aiteBox = Field<UserControl>(model, "_header").Controls.Find("textBox" + aite + "Cd", true).OfType<TextBox>().First();
                aiteBox.Text = aiteCd;
                // the name comes with the code when it is chosen in the search (TokuisakiSelectCallback / ShiiresakiKensakuCallback)
                Field<UserControl>(model, "_header").Controls.Find(aite == "Tokuisaki" ? "textBoxTokuisakiAtena" : "textBoxShiiresakimei", true)[0].Text = aiteMei;
                // k with a capital first letter, e.g. "nyukin" → "Nyukin", to build grid column
                // names such as ColNyukinKingaku.
                string kb = char.ToUpper(k[0]) + k.Substring(1);
                for (int i = 0; i < 2; i++)
                {
                    grid["ColMeisaiKb", i].Value = "1";
                    grid["ColKessaiKb", i].Value = i == 0 ? "1" : "2";
                    grid["Col" + kb + "Kb", i].Value = "1";
                    grid["Col" + kb + "Kingaku", i].Value = i == 0 ? 1000m : 500m;
                    grid["Col" + kb + "KarikataKamokuCd", i].Value = "SK1";
                    grid["Col" + kb + "KashikataKamokuCd", i].Value = "SK2";
                }
                // Account for the second line only.
                grid["ColKozaCd", 1].Value = "SZ1";
                Register(model);
                Assert.Equal("", _checkResults.Last());
                decimal no = model.GetDenpyoNo();
                Assert.True(no > 0);
                Assert.Equal($"{aiteMei}|1:1:1000: |2:2:500:SZ1|1|2", _db.Psql($"select d.{aite.ToLower()}mei || '|' || (select string_agg(concat_ws(':', gyono, kessaikb, {k}kingaku::int, coalesce(kozacd, ' ')), '|' order by gyono) from dat_m_{k} m where m.{k}no = d.{k}no)" +
                    $" || '|' || (select count(*) from dat_rd_{k} r where r.{k}no = d.{k}no) || '|' || (select count(*) from dat_rm_{k} r where r.{k}no = d.{k}no) from dat_d_{k} d where d.{k}no = {no}"));

                // recalled through the search dialog of the screen
                Call(model, "ClearDenpyo");
                // Opens the screen's search dialog by double-clicking the slip number box.
                Call(model, "TextBox" + kb + "No_DoubleClick", null, EventArgs.Empty);
                Recall(search(main), noCol, no);
                Assert.Equal("SZ1", grid["ColKozaCd", 1].Value);

                // printed with its template, with the issue history
                string exeDir = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
                // The template is copied beside the executable, overwriting any earlier copy, so
                // printing can find it.
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(exeDir, "template"));
                System.IO.File.Copy(System.IO.Path.Combine(TestDb.Root, "002_CALLEMEX", "template", template), System.IO.Path.Combine(exeDir, "template", template), true);
                // Printing shows FormSelectChohyo, which Answers answers by clicking its output
                // button.
                Call(model, "ToolStripMenuItemInsatsu_Click", null, EventArgs.Empty);
                // The output path follows the completion prefix of the newest matching message.
                string path = answers.Messages.Last(m => m.StartsWith("ファイル出力が完了しました。")).Substring("ファイル出力が完了しました。".Length);
                using (var wb = new XLWorkbook(path))
                {
                    IXLWorksheet ws = wb.Worksheet(sheet);
                    // Slip number, partner name and the two lines' cells on the printed sheet.
                    Assert.Equal(no, ws.Cell("B3").GetValue<decimal>());
                    Assert.Equal(aiteMei, ws.Cell("B5").GetString());
                    Assert.Equal("現金|1000", ws.Cell("B10").GetString() + "|" + ws.Cell("D10").GetString());
                    Assert.Equal("口座振込|当座", ws.Cell("B11").GetString() + "|" + ws.Cell("E11").GetString());
                    // Total 1000 + 500 = 1500.
                    Assert.Equal(1500m, ws.Cell("F28").GetValue<decimal>());
                }
                // The printing is recorded under the slip kind in upper case with the given form
                // kind and history number 1.
                Assert.Equal(chohyoKb + "|1", _db.Psql($"select chohyokb || '|' || rirekino from dat_chohyouchiwake where denpyoshuruicd = '{k.ToUpper()}' and denpyono = {no}"));
                // the operation log names the slip's own kind
                Assert.Equal((k == "nyukin" ? "入金No." : "出金No.") + no, _db.Psql($"select parameter from dat_sosalog where sosakb = '6' and kinocd = '{kinocd}' order by sosalogno desc limit 1"));

                // changed, then deleted
                grid["Col" + kb + "Kingaku", 0].Value = 1200m;
                // The amount 1000 → 1200 is saved as history number 2.
                Register(model);
                Assert.Equal("1200|2", _db.Psql($"select (select {k}kingaku::int from dat_m_{k} where {k}no = {no} and gyono = 1) || '|' || (select max(rirekino) from dat_rd_{k} where {k}no = {no})"));
                model.LoadShiteiDenpyo(no);
                Call(model, "ToolStripMenuItemSakujo_Click", null, EventArgs.Empty);
                // After deletion the header and lines are gone, and the header history rows are
                // flagged sakujofg 1.
                Assert.Equal("0|0|1", _db.Psql($"select (select count(*) from dat_d_{k} where {k}no = {no}) || '|' || (select count(*) from dat_m_{k} where {k}no = {no}) || '|' || (select min(sakujofg) from dat_rd_{k} where {k}no = {no})"));
                Assert.Equal(0m, model.GetDenpyoNo());
                main.Close();
            }
        }

        /// <summary>
        /// Receipt of money for customer SC1, printed on the Ryoshusho.xlsx template with form kind
        /// "11".
        /// </summary>
        [Fact]
        public void Nyukin_SlipRegisteredRecalledPrintedAsReceiptChangedDeleted() =>
            MoneySlip("G000000001", "nyukin", "Tokuisaki", "SC1", "入金得意先", m => m.DlgNyukinKensaku, "ColNyukinNo", "Nyukin", "Ryoshusho.xlsx", "領収書", "11");

        /// <summary>
        /// Payment to supplier SS1, printed on the Shiharaisho.xlsx template with form kind "2".
        /// </summary>
        [Fact]
        public void Shukkin_SlipRegisteredRecalledPrintedAsPaymentChangedDeleted() =>
            MoneySlip("H000000001", "shukkin", "Shiiresaki", "SS1", "支払先", m => m.DlgShukkinKensaku, "ColShukkinNo", "Shukkin", "Shiharaisho.xlsx", "支払書", "2");

        [Fact]
        public void ErrorChecks_RefuseUnknownItemMissingAccountAndUnknownAccount()
        {
            using (Answers())
            {
                var (main, model, grid) = Open("F000000001");
                // SX9 is not seeded, so the item check fails.
                StockLine(grid, 0, "SX9", 1m, null, "SW1");
                Register(model);
                Assert.Contains("品目CD SX9 がマスタにありません。", _checkResults.Last());
                // Registration was refused, so the number stays 0.
                Assert.Equal(0m, model.GetDenpyoNo());
                main.Close();

                (main, model, grid) = Open("G000000001");
                // The header is read as its concrete receipt type to reach the customer code box.
                Field<HeaderNyuryokuNyukin>(model, "_header").textBoxTokuisakiCd.Text = "SC1";
                grid["ColMeisaiKb", 0].Value = "1";
                // Settlement kind "2" with no account code gives the missing-account error.
                grid["ColKessaiKb", 0].Value = "2";
                grid["ColNyukinKingaku", 0].Value = 100m;
                grid["ColNyukinKarikataKamokuCd", 0].Value = "SK1";
                grid["ColNyukinKashikataKamokuCd", 0].Value = "SK2";
                Register(model);
                Assert.Contains("口座CDを指定してください。", _checkResults.Last());
                Assert.Equal(0m, model.GetDenpyoNo());
                main.Close();

                (main, model, grid) = Open("H000000001");
                // The payment header type exposes the supplier code box.
                Field<HeaderNyuryokuShukkin>(model, "_header").textBoxShiiresakiCd.Text = "SS1";
                grid["ColMeisaiKb", 0].Value = "1";
                grid["ColKessaiKb", 0].Value = "2";
                // SZ9 is not seeded, so the account code is unknown.
                grid["ColKozaCd", 0].Value = "SZ9";
                grid["ColShukkinKingaku", 0].Value = 100m;
                grid["ColShukkinKarikataKamokuCd", 0].Value = "SK1";
                grid["ColShukkinKashikataKamokuCd", 0].Value = "SK2";
                Register(model);
                Assert.Contains("口座CD SZ9 がマスタにありません。", _checkResults.Last());
                Assert.Equal(0m, model.GetDenpyoNo());
                main.Close();
            }
        }
    }
}
