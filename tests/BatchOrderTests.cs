/*
 * Runs the order and supplier-order batch screens against the shared restored database and checks
 * the rows they write. The constructor logs in and seeds a fixed set of masters: one trading
 * partner, one customer, two suppliers and three items, each insert guarded by on conflict do
 * nothing. Tests seed their own slips through Order or raw SQL, or write a CSV file. They open the
 * screen from the menu with Open and set its header with Kikan or its own fields. They then call
 * Hyoji to fill the grid and Jikko to run it, and read the results back as one joined string per
 * psql query. A DialogAnswerer stays alive while each screen is open, so its message boxes are
 * answered and their texts collected in order.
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
    /// Order and supplier-order batch jobs (B000000005, B000000007, C000000002, C000000003, C000000004, C000000008)
    /// through their models as FormIkkatsuShori joins them (opened with the menu's StartKino).
    /// </summary>
    [Collection("CallemexDb")]
    public class BatchOrderTests
    {
        /// <summary>
        /// Shared database from the collection fixture; Psql runs SQL text and returns its output
        /// as a string, which tests parse or compare directly.
        /// </summary>
        private readonly TestDb _db;

        /// <summary>
        /// xUnit builds a new instance for every test, so the login and the seeding run before each
        /// one; the on conflict guards turn every repeat into a no-op.
        /// </summary>
        public BatchOrderTests(CallemexDb fixture)
        {
            _db = fixture.Db;
            CommonInfo.GetInstance().LoginUserDr = FormLogin.CheckLogin("admin", "admin");
            // The seeded values drive the expected numbers below. BH1 is supplied by BS1 at
            // standard cost 80, BH2 and BH3 by BS2 at 30 and 50, all at tax rate 10. Only BH3 has
            // a stock level (10) and an automatic order quantity (25).
            _db.Psql("insert into mst_torihikisaki (torihikisakicd, torihikisakimei, torihikisakikanamei) values ('BT1', 't', 't') on conflict do nothing;" +
                "insert into mst_tokuisaki (tokuisakicd, torihikisakicd, tokuisakimei, tokuisakikanamei, tantobushocd, shanaitantoshacd, kingakuhasushorikb, shohizeihasushorikb," +
                " tokuisakishimebi, nyukinyoteikb, nyukinyoteitsuki, nyukinyoteibi, nyukinyoteinissu, tokuisakishimegroupno, kaikeibunruicd)" +
                " values ('BK1', 'BT1', '一括得意先', 'ｲｯ', '001', 'admin', '1', '1', 31, '1', 1, 31, 0, 1, '01') on conflict do nothing;" +
                "insert into mst_shiiresaki (shiiresakicd, torihikisakicd, shiiresakimei, shiiresakikanamei, tantobushocd, shanaitantoshacd, kingakuhasushorikb, shohizeihasushorikb," +
                " shiiresakishimebi, shukkinyoteikb, shukkinyoteitsuki, shukkinyoteibi, shukkinyoteinissu, shiiresakishimegroupno, kaikeibunruicd)" +
                " values ('BS1', 'BT1', '一括仕入先一', 'ｲｯ', '001', 'admin', '1', '1', 31, '1', 1, 31, 0, 1, '01'), ('BS2', 'BT1', '一括仕入先二', 'ｲｯ', '001', 'admin', '1', '1', 31, '1', 1, 31, 0, 1, '01') on conflict do nothing;" +
                "insert into mst_nisugata (nisugatacd, nisugatamei) values ('BN1', 'n') on conflict do nothing;" +
                "insert into mst_tani (tanicd, tanimei) values ('BU1', '個') on conflict do nothing;" +
                "insert into mst_soko (sokocd, sokomei, sokomeikana) values ('BW1', 'w', 'w') on conflict do nothing;" +
                "insert into mst_hinmoku (hinmokucd, hinmokumei, kanamei, nisugatacd, tanicd, tanicdzaiko, shukkosokocd, nyukosokocd, shiiresakicd, kaikeibunruicd," +
                " hyojungenkatanka, kazeikb, shohizeiritsu, zaikokanrifg, zaikotankakeisankb, tekiseizaikosu, jidohatchusuryo) values" +
                " ('BH1', '一括品目一', 'h', 'BN1', 'BU1', 'BU1', 'BW1', 'BW1', 'BS1', '01', 80, '1', 10, '1', '1', null, null)," +
                " ('BH2', '一括品目二', 'h', 'BN1', 'BU1', 'BU1', 'BW1', 'BW1', 'BS2', '01', 30, '1', 10, '1', '1', null, null)," +
                " ('BH3', '一括品目三', 'h', 'BN1', 'BU1', 'BU1', 'BW1', 'BW1', 'BS2', '01', 50, '1', 10, '1', '1', 10, 25) on conflict do nothing");
        }

        /// <summary>An order slip of the given date, one line per (item, quantity), with the given order and shipment states.</summary>
        private decimal Order(string juchubi, string hatchujotai, params (string, int)[] lines)
        {
            // Taking the slip number from seq_juchuno keeps it distinct from other slips, so every
            // query can filter on it.
            decimal no = decimal.Parse(_db.Psql("select nextval('seq_juchuno')"));
            // One header, then one detail per (item, quantity) with gyono 1, 2, … by position and
            // a fixed unit price of 100. For example ("BH2", 3) becomes gyono 2, suryo 3, kingaku
            // 300. Order and shipment states are '1' except hatchujotai, which the caller passes.
            // insert_r_juchu runs last, after the header and lines are in place.
            _db.Psql($"insert into dat_d_juchu (juchuno, juchubi, tokuisakicd, tokuisakimei, torihikisakicd, tantoshaid, bushocd) values ({no}, '{juchubi}', 'BK1', '一括得意先', 'BT1', 'admin', '001');" +
                string.Concat(lines.Select((l, i) => $"insert into dat_m_juchu (juchuno, meisaicd, gyono, meisaikb, hinmokucd, hinmokumei, suryo, tanicd, tanka, kingaku, juchujotai, hatchujotai, shukkajotai)" +
                $" values ({no}, nextval('seq_juchumeisaicd')::text, {i + 1}, '1', '{l.Item1}', 'h', {l.Item2}, 'BU1', 100, {l.Item2 * 100}, '1', '{hatchujotai}', '1');")) +
                $"select insert_r_juchu({no}, 'admin')");
            return no;
        }

        /// <summary>
        /// The batch model and grid are private fields of the form, read by reflection. The cast to
        /// T throws at once if the kino code opens a different batch model.
        /// </summary>
        private static (FormCallemexMain, T, DataGridView) Open<T>(string kinoCd) where T : IkkatsuShoriModel
        {
            var (main, frm) = OpenMenu<FormIkkatsuShori>(kinoCd);
            return (main, (T)Field<IIkkatsuShori>(frm, "_ikkatsuShori"), Field<DataGridView>(frm, "dataGridViewMain"));
        }

        private static void Kikan(IkkatsuShoriModel model, string day, string shoribi)
        {
            var header = (HeaderIkkatsuKikan)model.GetHeaderLayout();
            // From and to are set to the same day, so the period covers exactly that date; the
            // processing date is set separately and becomes the date written by the batch.
            header.dateTimePickerFr.Value = header.dateTimePickerTo.Value = DateTime.Parse(day);
            header.dateTimePickerShoribi.Value = DateTime.Parse(shoribi);
        }

        [Fact]
        public void ShukkaKakutei_ShipsTheOrderLinesAndIssuesTheirStock()
        {
            // Two lines, BH1×2 and BH2×3, with hatchujotai "1".
            decimal no = Order("2001-02-03", "1", ("BH1", 2), ("BH2", 3));
            using (var answers = new DialogAnswerer())
            {
                var (main, model, grid) = Open<IkkatsuShoriShukkaKakutei>("B000000005");
                Kikan(model, "2001-02-03", "2001-02-05");
                model.Hyoji();
                Assert.Equal(2, grid.Rows.Count);
                // The grid shows both lines, but Jikko is expected to return 1, one per slip.
                Assert.Equal(1, model.Jikko());
                // Both lines' shukkajotai must read "3", and the slip's latest history number must
                // be 2.
                Assert.Equal("3|3|2", _db.Psql($"select string_agg(shukkajotai, '|' order by gyono) || '|' || (select max(rirekino) from dat_rd_juchu where juchuno = {no}) from dat_m_juchu where juchuno = {no}"));
                // One stock movement dated on the processing date (02-05), not the order date
                // (02-03), is expected. Its lines carry item, BW1 (the items' issue warehouse) and
                // quantity, and it is found through the biko text that embeds the slip number.
                Assert.Equal("2001-02-05|BH1:BW1:2|BH2:BW1:3", _db.Psql($"select d.ukeharaibi || '|' || string_agg(concat_ws(':', m.hinmokucd, m.shukkosokocd, m.suryo::int), '|' order by m.gyono) from dat_d_ukeharai d join dat_m_ukeharai m on m.ukeharaino = d.ukeharaino where m.biko = '出荷 受注No {no}' group by d.ukeharaibi"));
                // shipped lines are no longer offered
                model.Hyoji();
                Assert.Equal(0, grid.Rows.Count);
                // The main window is closed before the answerer is disposed, so any message raised
                // while closing is still answered.
                main.Close();
            }
        }

        [Fact]
        public void NothingToProcess_SaysSoAndChangesNothing()
        {
            using (var answers = new DialogAnswerer())
            {
                var (main, model, grid) = Open<IkkatsuShoriShukkaKakutei>("B000000005");
                // A day chosen so that the grid comes back empty.
                Kikan(model, "1990-01-01", "1990-01-01");
                model.Hyoji();
                Assert.Equal(0, model.Jikko());
                // Hyoji's message comes first with exactly this text; Jikko's comes second, only
                // starting with it, and Jikko returns 0.
                Assert.Equal("処理対象がありません。", answers.Messages[0]);
                Assert.StartsWith("処理対象がありません。", answers.Messages[1]);
                main.Close();
            }
        }

        [Fact]
        public void JuchuTorikomi_RegistersOrderSlipsFromTheCsv()
        {
            // A fixed file name in the temp folder, overwritten on every run.
            string file = Path.Combine(Path.GetTempPath(), "batchorder_torikomi.csv");
            // The first two data lines share date, customer and PO-1; the third has another date
            // and no PO. The test therefore expects three grid rows but two registered slips.
            File.WriteAllLines(file, new[] { "受注日,得意先CD,客先注文No,品目CD,数量,単価,納期",
                "2002-04-01,BK1,PO-1,BH1,2,150,2002-04-10", "2002-04-01,BK1,PO-1,BH2,3,40,", "2002-04-02,BK1,,BH1,1,200," });
            using (var answers = new DialogAnswerer())
            {
                var (main, model, grid) = Open<IkkatsuShoriJuchuTorikomi>("B000000007");
                ((HeaderIkkatsuTorikomi)model.GetHeaderLayout()).textBoxFile.Text = file;
                model.Hyoji();
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal(2, model.Jikko());
                // Customer name and trading partner come from the BK1 master, since the CSV gives
                // only the code. The empty PO stays empty, and each slip has exactly one history
                // row.
                Assert.Equal("2002-04-01:一括得意先:BT1:PO-1:1|2002-04-02:一括得意先:BT1::1", _db.Psql("select string_agg(concat_ws(':', juchubi, tokuisakimei, torihikisakicd, coalesce(kyakusakichumonno, ''), (select count(*) from dat_rd_juchu r where r.juchuno = d.juchuno)), '|' order by juchuno) from dat_d_juchu d where juchubi between '2002-04-01' and '2002-04-02'"));
                // min picks a single slip if PO-1 appears more than once.
                decimal no = decimal.Parse(_db.Psql("select min(juchuno) from dat_d_juchu where kyakusakichumonno = 'PO-1'"));
                // Amounts use the CSV price: BH1 2×150 = 300 with tax 30, and BH2 3×40 = 120 with
                // tax 12, both at the item rate of 10. The delivery date is copied when given and
                // left empty when the column is blank.
                Assert.Equal("1:BH1:一括品目一:300:30:2002-04-10:1|2:BH2:一括品目二:120:12::1", _db.Psql($"select string_agg(concat_ws(':', gyono, hinmokucd, hinmokumei, kingaku::int, shohizeigaku::int, coalesce(nokibi::text, ''), shukkajotai), '|' order by gyono) from dat_m_juchu where juchuno = {no}"));
                main.Close();
            }
            // the order entry shows the imported slip
            using (new DialogAnswerer())
            {
                var (main, frm) = OpenMenu<FormDenpyoNyuryoku>("B000000001");
                var entry = Field<NyuryokuModelJuchu>(frm, "_denpyoNyuryoku");
                // Loading the imported slip in the order entry screen proves that it reads back
                // there. Its second grid row holds BH2, so the line order follows the CSV order.
                entry.LoadShiteiDenpyo(decimal.Parse(_db.Psql("select min(juchuno) from dat_d_juchu where kyakusakichumonno = 'PO-1'")));
                Assert.Equal("BH2", Field<DataGridView>(frm, "dataGridViewMain")["ColHinmokuCd", 1].Value);
                main.Close();
            }
        }

        [Fact]
        public void JuchuTorikomi_BadLine_IsNamedAndNothingIsRegistered()
        {
            string file = Path.Combine(Path.GetTempPath(), "batchorder_bad.csv");
            // The second data line names BX9, which the masters do not have.
            File.WriteAllLines(file, new[] { "受注日,得意先CD,客先注文No,品目CD,数量,単価,納期", "2002-05-01,BK1,,BH1,2,150,", "2002-05-01,BK1,,BX9,1,10," });
            using (var answers = new DialogAnswerer())
            {
                var (main, model, grid) = Open<IkkatsuShoriJuchuTorikomi>("B000000007");
                ((HeaderIkkatsuTorikomi)model.GetHeaderLayout()).textBoxFile.Text = file;
                model.Hyoji();
                Assert.Contains("3行目: 品目CD BX9 がマスタにありません。", answers.Messages[0]);
                Assert.Equal(0, model.Jikko());
                // Even the valid first line is not registered: one bad line stops the whole file.
                Assert.Equal("0", _db.Psql("select count(*) from dat_d_juchu where juchubi = '2002-05-01'"));
                main.Close();
            }
        }

        [Fact]
        public void HatchuIkkatsuSakusei_MakesOneSupplierOrderPerSupplierFromRequestedLines()
        {
            // Three lines with hatchujotai "2": BH1 from supplier BS1, and BH2 and BH3 both from
            // BS2.
            decimal no = Order("2001-03-03", "2", ("BH1", 2), ("BH2", 3), ("BH3", 4));
            using (var answers = new DialogAnswerer())
            {
                var (main, model, grid) = Open<IkkatsuShoriHatchuIkkatsuSakusei>("C000000002");
                Kikan(model, "2001-03-03", "2001-03-04");
                model.Hyoji();
                Assert.Equal(3, grid.Rows.Count);
                // Three grid lines, but 2 supplier orders, one per supplier.
                Assert.Equal(2, model.Jikko());
                // Prices come from the items' standard cost, not the order's 100. BH1 gives 2×80 =
                // 160 with tax 16, BH2 3×30 = 90 with tax 9, and BH3 4×50 = 200 with tax 20. Only
                // orders with a history row are counted, and each one links back to the order
                // through juchuno.
                Assert.Equal($"BS1:1:{no}:BH1:2:80:160:16|BS2:1:{no}:BH2:3:30:90:9,BH3:4:50:200:20", _db.Psql($"select string_agg(d.shiiresakicd || ':' || d.hatchushubetsukb || ':' || d.juchuno || ':' || (select string_agg(concat_ws(':', m.hinmokucd, m.suryo::int, m.tanka::int, m.kingaku::int, m.shohizeigaku::int), ',' order by m.gyono) from dat_m_hatchu m where m.hatchuno = d.hatchuno), '|' order by d.shiiresakicd) from dat_d_hatchu d where d.juchuno = {no} and exists (select 1 from dat_rd_hatchu r where r.hatchuno = d.hatchuno)"));
                // All three lines move from hatchujotai "2" to "3", and the order's history
                // reaches number 2.
                Assert.Equal("3|3|3|2", _db.Psql($"select string_agg(hatchujotai, '|' order by gyono) || '|' || (select max(rirekino) from dat_rd_juchu where juchuno = {no}) from dat_m_juchu where juchuno = {no}"));
                main.Close();
            }
        }

        [Fact]
        public void ZaikoHatchu_OrdersTheAutomaticQuantityOfItemsBelowTheirStockLevel()
        {
            using (var answers = new DialogAnswerer())
            {
                var (main, model, grid) = Open<IkkatsuShoriZaikoHatchuIkkatsuSakusei>("C000000003");
                var header = (HeaderZaikoHatchu)model.GetHeaderLayout();
                // Filtering on BS2 limits the list to BH2 and BH3. Only BH3 has a stock level, so
                // BH2 with its null level is not expected in the grid.
                header.textBoxShiiresakiCd.Text = "BS2";
                header.dateTimePickerShoribi.Value = new DateTime(2001, 6, 1);
                model.Hyoji();
                // BH3 shows stock 0, below its level of 10, and is offered at its automatic
                // quantity of 25.
                Assert.Equal("BH3:0:25", string.Join(",", ((DataTable)grid.DataSource).AsEnumerable().Select(r => $"{r["hinmokucd"]}:{r["zaikosu"]:0}:{r["suryo"]:0}")));
                Assert.Equal(1, model.Jikko());
                // The supplier order carries hatchushubetsukb "2" and is dated on the processing
                // date. Its price is BH3's standard cost, 50.
                Assert.Equal("BS2:2|BH3:25:50", _db.Psql("select d.shiiresakicd || ':' || d.hatchushubetsukb || '|' || m.hinmokucd || ':' || m.suryo::int || ':' || m.tanka::int from dat_d_hatchu d join dat_m_hatchu m on m.hatchuno = d.hatchuno where d.hatchubi = '2001-06-01' and d.hatchushubetsukb = '2'"));
                main.Close();
            }
        }

        [Fact]
        public void HatchuKakutei_SetsTheConfirmedDatesOfSupplierOrderLines()
        {
            // This test inserts its supplier order directly, numbered from seq_hatchuno; meisaicd
            // is built from that number so that reruns do not collide.
            decimal no = decimal.Parse(_db.Psql("select nextval('seq_hatchuno')"));
            _db.Psql($"insert into dat_d_hatchu (hatchuno, hatchubi, shiiresakicd, tantoshaid, bushocd) values ({no}, '2001-07-01', 'BS1', 'admin', '001');" +
                $"insert into dat_m_hatchu (hatchuno, meisaicd, gyono, meisaikb, hinmokucd, suryo, nokibi) values ({no}, 'B{no}a', 1, '1', 'BH1', 5, '2001-07-20'), ({no}, 'B{no}b', 2, '1', 'BH1', 1, null)");
            using (var answers = new DialogAnswerer())
            {
                var (main, model, grid) = Open<IkkatsuShoriHatchuKakutei>("C000000004");
                Kikan(model, "2001-07-01", "2001-07-05");
                model.Hyoji();
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(1, model.Jikko());
                // Both lines get the processing date (07-05) as confirmed dispatch date. The
                // confirmed arrival date keeps 07-20 where a delivery date exists and falls back
                // to 07-05 where it is null. The first history row is written.
                Assert.Equal("2001-07-05:2001-07-20|2001-07-05:2001-07-05|1", _db.Psql($"select string_agg(kakuteihaisobi || ':' || kakuteichakubi, '|' order by gyono) || '|' || (select max(rirekino) from dat_rd_hatchu where hatchuno = {no}) from dat_m_hatchu where hatchuno = {no}"));
                main.Close();
            }
        }

        [Fact]
        public void GenkaKeikaku_PlanEnteredInTheCostPlanBecomesSupplierOrders()
        {
            decimal no = decimal.Parse(_db.Psql("select nextval('seq_mitsumorino')"));
            // An estimate with one line, BH1×2 at 500. The account masters GK1 and GK2 exist so
            // that the plan's debit and credit columns can name them.
            _db.Psql($"insert into dat_d_mitsumori (mitsumorino, mitsumoribi, tokuisakicd, mitsumorikenmei, tantoshaid, bushocd) values ({no}, '2001-08-01', 'BK1', '一括件名', 'admin', '001');" +
                $"insert into dat_m_mitsumori (mitsumorino, meisaicd, gyono, meisaikb, hinmokucd, hinmokumei, suryo, nisugatacd, tanicd, tanka) values ({no}, 'BM{no}', 1, '1', 'BH1', '見積品目', 2, 'BN1', 'BU1', 500);" +
                "insert into mst_kamoku (kamokucd, kamokumei, hojokamokufield, kamokubunruicd, bushofield, shohizeiritsufield, tekiyofield, projectfield, kozafield, torihikisakifield, hyojijun)" +
                " values ('GK1', '仕入高', '0', '1', '0', '0', '0', '0', '0', '0', 1), ('GK2', '買掛金', '0', '1', '0', '0', '0', '0', '0', '0', 2) on conflict do nothing");
            using (var answers = new DialogAnswerer())
            {
                var (main, model, grid) = Open<IkkatsuShoriHatchuIkkatsuGenkaKeikaku>("C000000008");
                Kikan(model, "2001-08-01", "2001-08-02");
                model.Hyoji();
                Assert.Equal(1, grid.Rows.Count);
                // the cost plan screen opens on the estimate line with its initial values (OK), is edited and registered with 原価計画内容を反映
                FormGenkaKeikaku dlg = model.OpenGenkaKeikaku(0);
                Assert.Equal("BM" + no, dlg.OyaMeisaiCd);
                var dv = Field<DataGridView>(dlg, "dataGridViewMeisaiGenka");
                // The initial plan line takes BS1, BH1's supplier, and the item BH1.
                Assert.Equal("1|BS1|BH1", $"{dv["ColMeisaiKb", 0].Value}|{dv["ColShiiresaki", 0].Value}|{dv["ColHinmokuCd", 0].Value}");
                foreach (var (col, v) in new (string, object)[] { ("ColShiiresaki", "BS2"), ("ColHinmokuCd", "BH2"), ("ColSuryo", 4m), ("ColGenkaTanka", 35m),
                    ("ColKakeritsu", 1m), ("ColMitsumoriTanka", 35m), ("ColKarikataKamokuCd", "GK1"), ("ColKashikataKamokuCd", "GK2") })
                    dv[col, 0].Value = v;
                // Call rethrows the handler's own exception rather than the reflection wrapper.
                Call(dlg, "buttonModifyGenkaKeikaku_Click", null, EventArgs.Empty);
                // All texts are joined into the failure message, so a wrong count shows what was
                // said.
                Assert.True(answers.Messages.Count == 2 && answers.Messages[1].StartsWith("原価計画を仮登録しました"), string.Join("\n", answers.Messages));
                dlg.Close();
                Assert.Equal(1, model.Jikko());
                // The order comes from the edited plan, not the estimate: supplier BS2 and item
                // BH2, with 4×35 = 140. The row is found through the plan's hatchuno.
                Assert.Equal("BS2|BH2:4:35:140", _db.Psql($"select d.shiiresakicd || '|' || m.hinmokucd || ':' || m.suryo::int || ':' || m.tanka::int || ':' || m.kingaku::int from dat_m_genkakeikaku g join dat_d_hatchu d on d.hatchuno = g.hatchuno join dat_m_hatchu m on m.hatchuno = d.hatchuno where g.mitsumorino = {no}"));
                // an ordered plan is not ordered again
                model.Hyoji();
                // A second pass offers nothing to order, and Jikko returns 0.
                Assert.Equal(0, model.Jikko());
                main.Close();
            }
        }
    }
}
