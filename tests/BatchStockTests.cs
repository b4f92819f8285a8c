/*
 * Drives the batch screens end to end against a shared database. Each test seeds slips by SQL,
 * opens the screen through the menu, and fills the header. It then calls the private Hyoji_Click
 * to list the targets and Jikko_Click to process them, and checks the rows that result by SQL. The
 * helpers reach private fields and handlers by reflection through DialogAnswerer. That class's
 * timer clicks OK on message boxes and keeps their texts so the tests can assert on them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CALLEMEX;
using Xunit;
using static Tests.DialogAnswerer;

namespace Tests
{
    /// <summary>
    /// The purchase/sales/stock batch jobs D000000002, D000000004, E000000002, F000000002, F000000004 and F000000005,
    /// each opened from the menu's StartKino in FormIkkatsuShori, run on slips made by SQL fixtures; each test has its own dates and items.
    /// </summary>
    [Collection("CallemexDb")]
    public class BatchStockTests
    {
        /// <summary>
        /// Database of the CallemexDb collection fixture; tests in that collection share it and do
        /// not run in parallel with each other.
        /// </summary>
        private readonly TestDb _db;

        /// <summary>
        /// xUnit builds a new instance for each test, so the login and the seeding below run before
        /// every test; on conflict do nothing lets the repeated inserts pass.
        /// </summary>
        public BatchStockTests(CallemexDb fixture)
        {
            _db = fixture.Db;
            // The screens below read the logged-in user from CommonInfo, so admin is logged in
            // before any screen opens.
            CommonInfo.GetInstance().LoginUserDr = FormLogin.CheckLogin("admin", "admin");
            // Seeds the masters every slip refers to: one trading partner, customer, supplier,
            // packing, unit, two warehouses, and items BH1 to BH8 from generate_series.
            // zaikotankakeisankb is '2' for BH7, '3' for BH8 and '1' for the others, which the
            // unit price test relies on.
            _db.Psql("insert into mst_torihikisaki (torihikisakicd, torihikisakimei, torihikisakikanamei) values ('BT1', 't', 't') on conflict do nothing;" +
                "insert into mst_tokuisaki (tokuisakicd, torihikisakicd, tokuisakimei, tokuisakikanamei, tantobushocd, shanaitantoshacd, kingakuhasushorikb, shohizeihasushorikb," +
                " tokuisakishimebi, nyukinyoteikb, nyukinyoteitsuki, nyukinyoteibi, nyukinyoteinissu, tokuisakishimegroupno, kaikeibunruicd)" +
                " values ('BK1', 'BT1', '一括得意先', 'ｲｯｶﾂ', '001', 'admin', '1', '1', 31, '1', 1, 31, 0, 1, '01') on conflict do nothing;" +
                "insert into mst_shiiresaki (shiiresakicd, torihikisakicd, shiiresakimei, shiiresakikanamei, tantobushocd, shanaitantoshacd, kingakuhasushorikb, shohizeihasushorikb," +
                " shiiresakishimebi, shukkinyoteikb, shukkinyoteitsuki, shukkinyoteibi, shukkinyoteinissu, shiiresakishimegroupno, kaikeibunruicd)" +
                " values ('BS1', 'BT1', '一括仕入先', 'ｲｯｶﾂ', '001', 'admin', '1', '1', 31, '1', 1, 31, 0, 1, '01') on conflict do nothing;" +
                "insert into mst_nisugata (nisugatacd, nisugatamei) values ('BN1', 'n') on conflict do nothing;" +
                "insert into mst_tani (tanicd, tanimei) values ('BU1', '個') on conflict do nothing;" +
                "insert into mst_soko (sokocd, sokomei, sokomeikana) values ('BW1', '一括倉庫', 'w'), ('BW2', '棚卸倉庫', 'w') on conflict do nothing;" +
                "insert into mst_hinmoku (hinmokucd, hinmokumei, kanamei, nisugatacd, tanicd, tanicdzaiko, shukkosokocd, nyukosokocd, shiiresakicd, kaikeibunruicd," +
                " hyojungenkatanka, kazeikb, shohizeiritsu, zaikokanrifg, zaikotankakeisankb) select 'BH' || i, '一括品目' || i, 'h', 'BN1', 'BU1', 'BU1', 'BW1', 'BW1', 'BS1', '01'," +
                " 50, '1', 10, '1', case when i = 7 then '2' when i = 8 then '3' else '1' end from generate_series(1, 8) i on conflict do nothing");
        }

        /// <summary>Opens the batch screen of the kinocd from the menu as a user does.</summary>
        private static (FormCallemexMain, FormIkkatsuShori, IkkatsuShoriModel) Open(string kinocd)
        {
            // OpenMenu goes through the menu's StartKino, so the screen is built exactly as a user
            // would get it; the model is then read from the form's private _ikkatsuShori field.
            var (main, frm) = OpenMenu<FormIkkatsuShori>(kinocd);
            return (main, frm, Field<IkkatsuShoriModel>(frm, "_ikkatsuShori"));
        }

        private static HeaderIkkatsuKikan Kikan(IkkatsuShoriModel model, string fr, string to, string keijobi = null)
        {
            // Only screens whose header is a HeaderIkkatsuKikan may use this helper, otherwise the
            // cast throws.
            var h = (HeaderIkkatsuKikan)model.GetHeaderLayout();
            h.dateTimePickerFr.Value = DateTime.Parse(fr);
            h.dateTimePickerTo.Value = DateTime.Parse(to);
            // The posting date is set only when one is given, so screens without a meaningful
            // posting date keep the picker's default.
            if (keijobi != null) h.dateTimePickerShoribi.Value = DateTime.Parse(keijobi);
            return h;
        }

        private static DataTable Hyoji(FormIkkatsuShori frm, IkkatsuShoriModel model)
        {
            // The click handler is invoked with a null sender; it fills the form's
            // dataGridViewMain, whose DataSource is then read back as the listed targets.
            Call(model, "Hyoji_Click", null, EventArgs.Empty);
            return (DataTable)Field<DataGridView>(frm, "dataGridViewMain").DataSource;
        }

        private static void Jikko(IkkatsuShoriModel model) => Call(model, "Jikko_Click", null, EventArgs.Empty);

        /// <summary>
        /// Sums zaikosuryo returned by getzaikolocation for the date, item and warehouse; coalesce
        /// turns an empty result into 0, and the int cast gives text such as "6" rather than
        /// "6.000".
        /// </summary>
        private string Stock(string hinmokuCd, string sokoCd, string date) =>
            _db.Psql($"select coalesce(sum(zaikosuryo), 0)::int from getzaikolocation('{date}', '{hinmokuCd}', '{sokoCd}')");

        [Fact]
        public void ShiireSakusei_PurchaseFromSupplierOrderLines_ThenNothingLeft()
        {
            // One supplier order with two lines; the second line has no receiving warehouse
            // (nyukosokocd null).
            _db.Psql("insert into dat_d_hatchu (hatchuno, hatchubi, shiiresakicd, torihikisakicd, tantoshaid, bushocd) values (910001, '2031-01-10', 'BS1', 'BT1', 'admin', '001');" +
                "insert into dat_m_hatchu (hatchuno, meisaicd, gyono, meisaikb, hinmokucd, hinmokumei, suryo, tanicd, tanka, kingaku, kazeikb, shohizeiritsu, shohizeigaku, nyukosokocd) values" +
                " (910001, 'H1', 1, '1', 'BH1', '一括品目1', 5, 'BU1', 100, 500, '1', 10, 50, 'BW1'), (910001, 'H2', 2, '1', 'BH2', '一括品目2', 2, 'BU1', 30, 60, '1', 10, 6, null)");
            using (var answers = new DialogAnswerer())
            {
                var (main, frm, model) = Open("D000000002");
                // Order dates 2031-01-10 to 2031-01-10, posting date 2031-01-15, which the
                // purchase header must carry as its shiirebi.
                Kikan(model, "2031-01-10", "2031-01-10", "2031-01-15");
                // Hyoji must list only order 910001; Convert.ToDecimal makes the comparison
                // independent of the column's CLR type.
                Assert.Equal(new[] { 910001m }, Hyoji(frm, model).AsEnumerable().Select(r => Convert.ToDecimal(r["hatchuno"])));
                Jikko(model);
                // The purchase number is found through the order number on its lines; group by
                // yields one value as long as the order went into a single purchase.
                string no = _db.Psql("select shiireno from dat_m_shiire where hatchuno = 910001 group by shiireno");
                // Expected: shiirebi equals the posting date, supplier and user come from the
                // order, and one dat_rd_shiire history row exists for the new purchase.
                Assert.Equal("2031-01-15|BS1|admin|1", _db.Psql($"select d.shiirebi || '|' || d.shiiresakicd || '|' || d.tantoshaid || '|' || (select count(*) from dat_rd_shiire r where r.shiireno = d.shiireno) from dat_d_shiire d where d.shiireno = {no}"));
                // Both lines keep their order line code in hatchumeisaicd. The line with no
                // warehouse is expected with BW1, which is the seeded item's nyukosokocd. Amounts
                // copy the order: 5 × 100 = 500 and 2 × 30 = 60.
                Assert.Equal("1|BH1|5|500|BW1|H1\n2|BH2|2|60|BW1|H2", _db.Psql($"select gyono || '|' || hinmokucd || '|' || suryo || '|' || kingaku || '|' || nyukosokocd || '|' || hatchumeisaicd from dat_m_shiire where shiireno = {no} order by gyono"));
                // Once the order is purchased it no longer qualifies, so listing again returns no
                // rows.
                Assert.Empty(Hyoji(frm, model).Rows);
                Jikko(model);
                // Running with nothing listed shows the "no targets" message instead of creating a
                // slip.
                Assert.Equal("処理対象がありません。", answers.Messages.Last());
                // The second run added no purchase, so the order still maps to exactly one
                // shiireno.
                Assert.Equal("1", _db.Psql("select count(distinct shiireno) from dat_m_shiire where hatchuno = 910001"));
                main.Close();
            }
        }

        [Fact]
        public void ShiireTorikomi_CsvLinesBecomeOnePurchasePerDateAndSupplier()
        {
            string file = Path.Combine(Path.GetTempPath(), "shiire_torikomi.csv");
            // Two lines with the same date and supplier. The first line omits warehouse and lot.
            // The second has a fractional price of 20.5, a warehouse BW2 and a lot L1.
            File.WriteAllText(file, "2031/02/10,BS1,BH1,5,100\n2031/02/10,BS1,BH2,3,20.5,BW2,L1\n");
            using (var answers = new DialogAnswerer())
            {
                var (main, frm, model) = Open("D000000004");
                ((HeaderIkkatsuTorikomi)model.GetHeaderLayout()).textBoxFile.Text = file;
                // Hyoji on an import screen reads the file given in textBoxFile, one grid row per
                // CSV line.
                Assert.Equal(2, Hyoji(frm, model).Rows.Count);
                Jikko(model);
                // The query expects a single header for date and supplier; Psql would return more
                // than one value if the lines were split.
                string no = _db.Psql("select shiireno from dat_d_shiire where shiirebi = '2031-02-10' and shiiresakicd = 'BS1'");
                // torihikisakicd is not in the CSV; BT1 is the supplier BS1's trading partner in
                // the seed.
                Assert.Equal("BT1|1", _db.Psql($"select d.torihikisakicd || '|' || (select count(*) from dat_rd_shiire r where r.shiireno = d.shiireno) from dat_d_shiire d where d.shiireno = {no}"));
                Assert.Equal("1|BH1|5|100|500|50|BW1|\n2|BH2|3|20.5|61|6|BW2|L1", _db.Psql($"select gyono || '|' || hinmokucd || '|' || suryo || '|' || tanka || '|' || kingaku || '|' || shohizeigaku || '|' || nyukosokocd || '|' || coalesce(lotno, '') from dat_m_shiire where shiireno = {no} order by gyono"));
                main.Close();
            }
        }

        [Fact]
        public void ShiireTorikomi_BadLine_NothingImported()
        {
            string file = Path.Combine(Path.GetTempPath(), "shiire_torikomi_bad.csv");
            // The first line is valid; the second names an item code that is not in mst_hinmoku.
            File.WriteAllText(file, "2031/02/11,BS1,BH1,5,100\n2031/02/11,BS1,NOITEM,1,10\n");
            using (var answers = new DialogAnswerer())
            {
                var (main, frm, model) = Open("D000000004");
                ((HeaderIkkatsuTorikomi)model.GetHeaderLayout()).textBoxFile.Text = file;
                // The error is shown in the grid's error column on the row of the bad line (index
                // 1, the second line).
                Assert.Equal("品目CDが品目マスタにありません。", Hyoji(frm, model).Rows[1]["error"]);
                Jikko(model);
                // The message prefixes the error with its 1-based CSV line number, "2行目".
                Assert.StartsWith("2行目: 品目CDが品目マスタにありません。", answers.Messages.Last());
                // Even the valid first line was not imported, so one bad line stops the whole
                // file.
                Assert.Equal("0", _db.Psql("select count(*) from dat_d_shiire where shiirebi = '2031-02-11'"));
                main.Close();
            }
        }

        [Fact]
        public void UriageIkkatsuSakusei_ShippedUnsoldLinesBecomeSales_OrderLinesSold()
        {
            // Order lines J1 and J2 differ in shukkajotai ('3' and '1'); only J1 is expected to be
            // turned into a sale.
            _db.Psql("insert into dat_d_juchu (juchuno, juchubi, tokuisakicd, tokuisakimei, torihikisakicd, tantoshaid, bushocd) values (920001, '2031-03-10', 'BK1', '一括得意先', 'BT1', 'admin', '001');" +
                "insert into dat_m_juchu (juchuno, meisaicd, gyono, meisaikb, hinmokucd, hinmokumei, suryo, tanicd, tanka, kingaku, kazeikb, shohizeiritsu, shohizeigaku, genkatanka, shukkosokocd, juchujotai, hatchujotai, shukkajotai) values" +
                " (920001, 'J1', 1, '1', 'BH3', '一括品目3', 4, 'BU1', 200, 800, '1', 10, 80, 50, 'BW1', '1', '1', '3'), (920001, 'J2', 2, '1', 'BH3', '一括品目3', 1, 'BU1', 200, 200, '1', 10, 20, 50, 'BW1', '1', '1', '1')");
            using (var answers = new DialogAnswerer())
            {
                var (main, frm, model) = Open("E000000002");
                Kikan(model, "2031-03-01", "2031-03-31", "2031-03-20");
                // kensu of the first listed row is 1: one qualifying line.
                Assert.Equal("1", Hyoji(frm, model).Rows[0]["kensu"].ToString());
                Jikko(model);
                string no = _db.Psql("select uriageno from dat_d_uriage where juchuno = 920001");
                // The sale is dated with the posting date 2031-03-20 and gets one dat_rd_uriage
                // history row.
                Assert.Equal("2031-03-20|BK1|1", _db.Psql($"select d.uriagebi || '|' || d.tokuisakicd || '|' || (select count(*) from dat_rd_uriage r where r.uriageno = d.uriageno) from dat_d_uriage d where d.uriageno = {no}"));
                // The sales line copies J1: quantity 4, amount 800, tax 80, cost price 50 and
                // warehouse BW1.
                Assert.Equal("BH3|4|800|80|50|BW1", _db.Psql($"select hinmokucd || '|' || suryo || '|' || kingaku || '|' || shohizeigaku || '|' || genkatanka || '|' || shukkosokocd from dat_m_uriage where uriageno = {no}"));
                // Processing sets J1's juchujotai to 2 and leaves J2 at 1.
                Assert.Equal("J1|2\nJ2|1", _db.Psql("select meisaicd || '|' || juchujotai from dat_m_juchu where juchuno = 920001 order by meisaicd"));
                // The changed order gets one history row in dat_rd_juchu.
                Assert.Equal("1", _db.Psql("select count(*) from dat_rd_juchu where juchuno = 920001"));
                main.Close();
            }
        }

        [Fact]
        public void UkeharaiIkkatsuSakusei_PurchaseInSalesOut_StockMoves()
        {
            // A purchase of 10 BH4 into BW1 on 04-10 and a sale of 4 from BW1 on 04-11, both
            // without stock slips yet.
            _db.Psql("insert into dat_d_shiire (shiireno, shiirebi, shiiresakicd, tantoshaid, bushocd) values (930001, '2031-04-10', 'BS1', 'admin', '001');" +
                "insert into dat_m_shiire (shiireno, meisaicd, gyono, meisaikb, hinmokucd, hinmokumei, suryo, tanicd, tanka, kingaku, nyukosokocd) values (930001, 'S1', 1, '1', 'BH4', '一括品目4', 10, 'BU1', 120, 1200, 'BW1');" +
                "insert into dat_d_uriage (uriageno, uriagebi, tokuisakicd, tantoshaid, bushocd) values (930002, '2031-04-11', 'BK1', 'admin', '001');" +
                "insert into dat_m_uriage (uriageno, meisaicd, gyono, meisaikb, hinmokucd, hinmokumei, suryo, tanicd, tanka, kingaku, genkatanka, shukkosokocd) values (930002, 'U1', 1, '1', 'BH4', '一括品目4', 4, 'BU1', 300, 1200, 120, 'BW1')");
            using (var answers = new DialogAnswerer())
            {
                var (main, frm, model) = Open("F000000004");
                Kikan(model, "2031-04-10", "2031-04-11");
                // Both slips are listed, one row each.
                Assert.Equal(2, Hyoji(frm, model).Rows.Count);
                Jikko(model);
                Assert.Equal("10", Stock("BH4", "BW1", "2031-04-10"));
                // Stock is 10 after the receipt and 10 − 4 = 6 after the issue.
                Assert.Equal("6", Stock("BH4", "BW1", "2031-04-11"));
                // Each stock slip points back to its source slip, with 0 for the other number. A
                // receipt has the nyukosokocd filled and a blank shukkosokocd, and an issue the
                // reverse. Both carry a unit price of 120.
                Assert.Equal("930001|0|2031-04-10|BW1| |120\n0|930002|2031-04-11| |BW1|120",
                    _db.Psql("select d.shiireno || '|' || d.uriageno || '|' || d.ukeharaibi || '|' || m.nyukosokocd || '|' || m.shukkosokocd || '|' || m.zaikotanka from dat_d_ukeharai d join dat_m_ukeharai m on m.ukeharaino = d.ukeharaino where d.shiireno = 930001 or d.uriageno = 930002 order by d.ukeharaibi"));
                // Slips that already have a stock slip are no longer listed.
                Assert.Empty(Hyoji(frm, model).Rows);
                main.Close();
            }
        }

        [Fact]
        public void Tanaoroshi_CountedStockReplacesBookStock()
        {
            // Puts a receipt of 10 BH5 into warehouse BW2 on 05-01, giving book stock to count.
            _db.Psql("select insertukeharai(0, '2031-05-01', 0, 0, 'BH5', ' ', 10, 'BU1', '', 'BW2', 50, 'x', 'admin')");
            using (var answers = new DialogAnswerer())
            {
                var (main, frm, model) = Open("F000000002");
                var h = (HeaderIkkatsuTanaoroshi)model.GetHeaderLayout();
                h.textBoxSokoCd.Text = "BW2";
                h.dateTimePickerTanaoroshibi.Value = new DateTime(2031, 5, 10);
                // Listing starts a count; its new number is read from the header's
                // textBoxTanaoroshiNo afterwards.
                DataTable dt = Hyoji(frm, model);
                string no = h.textBoxTanaoroshiNo.Text;
                Assert.Equal("棚卸中", h.textBoxJotai.Text);
                DataRow line = dt.AsEnumerable().Single(r => (string)r["hinmokucd"] == "BH5");
                // chobosuryo is the book stock from the receipt above: 10.
                Assert.Equal(10m, line["chobosuryo"]);
                // The counted quantity is entered directly into the listed DataTable, as an edit
                // in the grid would do.
                line["jitsuzaikosuryo"] = 7m;
                Jikko(model);
                // After the run, stock as of the count date equals the counted 7 rather than the
                // book 10.
                Assert.Equal("7", Stock("BH5", "BW2", "2031-05-10"));
                // The count header is now in state 2 and the line keeps the counted 7.
                Assert.Equal("2|7", _db.Psql($"select d.tanaoroshijotai || '|' || m.jitsuzaikosuryo from dat_d_tanaoroshi d join dat_m_tanaoroshi m using (tanaoroshino) where tanaoroshino = {no} and m.hinmokucd = 'BH5'"));
                Assert.Equal("確定", h.textBoxJotai.Text);
                // The difference 10 − 7 = 3 is booked as an issue from BW2, with remarks 棚卸No. and
                // the count number, which is how the slip is found here.
                Assert.Equal($"3|BW2|棚卸No.{no}", _db.Psql($"select m.suryo::int || '|' || m.shukkosokocd || '|' || d.biko from dat_d_ukeharai d join dat_m_ukeharai m using (ukeharaino) where d.biko = '棚卸No.{no}'"));
                // the inventory search: a numeric part of the warehouse code, then the inventory number alone
                var search = (HeaderKensakuTanaoroshi)main.DlgTanaoroshiKensaku.Model.GetDenpyoHeaderLayout();
                // Both pickers are set to the count date so the range covers exactly that day.
                search.dateTimePickerTanaoroshibiFr.Value = search.dateTimePickerTanaoroshibiTo.Value = new DateTime(2031, 5, 10);
                foreach (var (soko, tanaoroshiNo) in new[] { ("2", ""), ("", no) })
                {
                    // Each pass fills only one criterion and clears the other; each must return
                    // exactly one hit, the count just made.
                    search.textBoxSokoCd.Text = soko;
                    search.textBoxTanaoroshiNo.Text = tanaoroshiNo;
                    // A fresh grid receives the search result through its DataSource.
                    var hits = new DataGridView();
                    main.DlgTanaoroshiKensaku.Model.SearchDisplay(hits);
                    Assert.Equal(no, ((DataTable)hits.DataSource).AsEnumerable().Single()["tanaoroshino"].ToString());
                }
                // a warehouse with no stock has nothing to count
                h.textBoxTanaoroshiNo.Text = "";
                // The number is cleared first so listing starts a new count for the unknown
                // warehouse.
                h.textBoxSokoCd.Text = "NOSOKO";
                Assert.Empty(Hyoji(frm, model).Rows);
                // With no stock there are no lines, and the "no targets" message is shown.
                Assert.Equal("処理対象がありません。", answers.Messages.Last());
                main.Close();
            }
        }

        /// <summary>
        /// Three items with different unit price methods (kb 1 for BH6, kb 2 for BH7, kb 3 for BH8)
        /// go through one run over June.
        /// </summary>
        [Fact]
        public void ZaikoTankaKeisan_AverageMovingAverageLastPurchase_AmountsRoundedDown()
        {
            // purchases (shiireno set) are priced; issues get the item's method's price; the seed's zaikohasushorikb is 1 (切捨)
            _db.Psql("select insertukeharai(0, '2031-06-01', 0, 940001, 'BH6', ' ', 3, 'BU1', '', 'BW1', 100, 'x', 'admin');" +
                "select insertukeharai(0, '2031-06-02', 0, 940002, 'BH6', ' ', 4, 'BU1', '', 'BW1', 101, 'x', 'admin');" +
                "select insertukeharai(0, '2031-06-03', 0, 0, 'BH6', ' ', 2, 'BU1', 'BW1', '', 0, 'x', 'admin');" +
                "select insertukeharai(0, '2031-06-01', 0, 940003, 'BH7', ' ', 10, 'BU1', '', 'BW1', 100, 'x', 'admin');" +
                "select insertukeharai(0, '2031-06-02', 0, 0, 'BH7', ' ', 5, 'BU1', 'BW1', '', 0, 'x', 'admin');" +
                "select insertukeharai(0, '2031-06-03', 0, 940004, 'BH7', ' ', 5, 'BU1', '', 'BW1', 400, 'x', 'admin');" +
                "select insertukeharai(0, '2031-06-04', 0, 0, 'BH7', ' ', 5, 'BU1', 'BW1', '', 0, 'x', 'admin');" +
                "select insertukeharai(0, '2031-06-01', 0, 940005, 'BH8', ' ', 10, 'BU1', '', 'BW1', 100, 'x', 'admin');" +
                "select insertukeharai(0, '2031-06-02', 0, 940006, 'BH8', ' ', 10, 'BU1', '', 'BW1', 130, 'x', 'admin');" +
                "select insertukeharai(0, '2031-06-03', 0, 0, 'BH8', ' ', 5, 'BU1', 'BW1', '', 0, 'x', 'admin')");
            // Issues are inserted with a unit price of 0, so every price in the result comes from
            // the batch.
            using (var answers = new DialogAnswerer())
            {
                var (main, frm, model) = Open("F000000005");
                Kikan(model, "2031-06-01", "2031-06-30");
                // Items are listed one row each, in item code order.
                Assert.Equal(new[] { "BH6", "BH7", "BH8" }, Hyoji(frm, model).AsEnumerable().Select(r => (string)r["hinmokucd"]));
                Jikko(model);
                // BH6: (3 × 100 + 4 × 101) / 7 = 704 / 7 = 100.571..., stored as 100.57, and 2 ×
                // 100.57 = 201.14 is rounded down to 201. BH7: the first issue is priced at 100;
                // the remaining 5 × 100 plus 5 × 400 = 2500 over 10 gives 250, and 5 × 250 = 1250.
                // BH8: the last purchase price, 130, with 5 × 130 = 650.
                Assert.Equal("BH6|2031-06-03|100.57|201\nBH7|2031-06-02|100.00|500\nBH7|2031-06-04|250.00|1250\nBH8|2031-06-03|130.00|650",
                    _db.Psql("select m.hinmokucd || '|' || d.ukeharaibi || '|' || to_char(m.zaikotanka, 'FM999990.00') || '|' || m.zaikokingaku from dat_d_ukeharai d join dat_m_ukeharai m using (ukeharaino)" +
                        " where m.hinmokucd in ('BH6', 'BH7', 'BH8') and d.ukeharaibi between '2031-06-01' and '2031-06-30' and d.shiireno = 0 order by m.hinmokucd, d.ukeharaibi"));
                // the changed stock slips got a history row
                Assert.Equal("1", _db.Psql("select count(*) from dat_rm_ukeharai where hinmokucd = 'BH6' and suryo = 2 and zaikotanka = 100.57"));
                // Closing the main window ends the test's screens.
                main.Close();
            }
        }
    }
}
