/*
 * Tests of the money batch jobs, driven the way a user drives them. Each test first inserts slips
 * or statements with SQL into the shared database. It then opens FormIkkatsuShori for a function
 * code from the menu, fills the header conditions and clicks the display (Hyoji) or process
 * (Shori) menu item. Finally it checks the messages caught by DialogAnswerer, the grid rows and
 * the rows read back with psql. Tests in the CallemexDb collection share one database, so each
 * test uses its own slip numbers and its own customer, supplier and account codes to keep its rows
 * apart. The last test instead builds a separate database and install folder to run initCALLEMEX's
 * definition update twice.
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
    /// The money batch jobs (clearing, transfer file, invoice/payment closing, month-end and year-end, status inquiry)
    /// opened from the menu as FormIkkatsuShori joins them, on slips made by SQL fixtures; initCALLEMEX's definition update.
    /// </summary>
    [Collection("CallemexDb")]
    public class BatchMoneyTests
    {
        /// <summary>
        /// The collection fixture's database; every test in this class reads and writes through it.
        /// </summary>
        private readonly TestDb _db;

        public BatchMoneyTests(CallemexDb fixture)
        {
            _db = fixture.Db;
            // The admin login is set before any screen opens; the seeded masters and slips also
            // name 'admin' as the person in charge.
            CommonInfo.GetInstance().LoginUserDr = FormLogin.CheckLogin("admin", "admin");
            // xUnit builds this class once per test, so every insert ends with on conflict do
            // nothing. Customers BMC1-3 close on day 31 and are due on day 31 of the next month,
            // so the 2030-01-31 closing is due 2030-02-28. Suppliers BMS1-3 close on day 20 and
            // are paid on day 10 of the next month, with BMZ2 as the account paid into. BMZ1
            // carries the requester code and name that the transfer file header needs.
            _db.Psql("insert into mst_torihikisaki (torihikisakicd, torihikisakimei, torihikisakikanamei) values ('BMT', 't', 't') on conflict do nothing;" +
                "insert into mst_tokuisaki (tokuisakicd, torihikisakicd, tokuisakimei, tokuisakikanamei, tantobushocd, shanaitantoshacd, kingakuhasushorikb, shohizeihasushorikb," +
                " maeukenyukinyoteibi, maeukenyukinwariai, tokuisakishimebi, nyukinyoteikb, nyukinyoteitsuki, nyukinyoteibi, nyukinyoteinissu, tokuisakishimegroupno, kaikeibunruicd)" +
                " select c, 'BMT', '得意先' || c, 'ﾄｸｲ', '001', 'admin', '1', '1', 10, 30, 31, '1', 1, 31, 0, 1, '01' from unnest(array['BMC1', 'BMC2', 'BMC3']) c on conflict do nothing;" +
                "insert into mst_koza (kozacd, kozamei, kozakanamei, ginkocd, shitencd, kozabango, kozakb, irainincd, iraininmei) values" +
                " ('BMZ1', '自社口座', 'ｼﾞｼｬ', '0001', '001', '1111111', '1', '1234567890', 'ｶ)ｺｰﾙｴﾒｯｸｽ')," +
                " ('BMZ2', '仕入先口座', 'ｼｲﾚｻｷ', '0005', '123', '7654321', '2', null, null) on conflict do nothing;" +
                "insert into mst_shiiresaki (shiiresakicd, torihikisakicd, shiiresakimei, shiiresakikanamei, tantobushocd, shanaitantoshacd, kingakuhasushorikb, shohizeihasushorikb," +
                " shiiresakishimebi, shukkinyoteikb, shukkinyoteitsuki, shukkinyoteibi, shukkinyoteinissu, shiiresakishimegroupno, kaikeibunruicd, furikomikozacd)" +
                " select c, 'BMT', '仕入先' || c, 'ｼｲﾚ', '001', 'admin', '1', '1', 20, '1', 1, 10, 0, 1, '01', 'BMZ2' from unnest(array['BMS1', 'BMS2', 'BMS3']) c on conflict do nothing");
        }

        /// <summary>Opens the batch screen of the kinocd from the menu as a user does.</summary>
        private static (FormCallemexMain, FormIkkatsuShori, T, DataGridView) Open<T>(string kinocd)
        {
            // The cast to T throws InvalidCastException if the kinocd opens a screen with a
            // different model, so a wrong code fails here rather than in the assertions.
            var (main, frm) = OpenMenu<FormIkkatsuShori>(kinocd);
            return (main, frm, (T)Field<IIkkatsuShori>(frm, "_ikkatsuShori"), Field<DataGridView>(frm, "dataGridViewMain"));
        }

        private static HeaderIkkatsuShoriJoken Joken(IIkkatsuShori model, DateTime kijunbi, string cd)
        {
            // The cast assumes the model's header is the shared date-and-code layout; the clearing
            // screens use their own headers and are filled directly instead.
            var h = (HeaderIkkatsuShoriJoken)model.GetHeaderLayout();
            h.dateTimePickerKijunbi.Value = kijunbi;
            // Passing null leaves the box empty, which is how the month-end and year-end tests
            // give no code.
            h.textBoxCd.Text = cd;
            return h;
        }

        /// <summary>
        /// Writes one sales header and one detail line. A null debit or credit account becomes SQL
        /// null; otherwise it is quoted. For example, Uriage(913401, "BMC1", "2041-05-10", 1000,
        /// 100, "BMK1", "BMK2") books 1000 plus 100 tax with BMK1 as debit and BMK2 as credit.
        /// </summary>
        private void Uriage(int no, string tokuisakicd, string date, int kingaku, int zei, string kari = null, string kashi = null) =>
            _db.Psql($"insert into dat_d_uriage (uriageno, uriagebi, tokuisakicd, tantoshaid, bushocd) values ({no}, '{date}', '{tokuisakicd}', 'admin', '001');" +
                $"insert into dat_m_uriage (uriageno, meisaicd, gyono, meisaikb, kingaku, shohizeigaku, uriagekarikatakamokucd, uriagekashikatakamokucd)" +
                $" values ({no}, '1', 1, '1', {kingaku}, {zei}, {(kari == null ? "null" : "'" + kari + "'")}, {(kashi == null ? "null" : "'" + kashi + "'")})");

        [Fact]
        public void Seikyu_ClosingDateMakesTheInvoiceOfSalesTaxAndReceipts_HeldLockRefuses()
        {
            // The two January sales fall on or before the 2030-01-31 closing. The 2030-02-01 sale
            // falls after it and belongs to February.
            Uriage(913001, "BMC1", "2030-01-05", 1000, 100);
            Uriage(913002, "BMC1", "2030-01-31", 2000, 200);
            Uriage(913003, "BMC1", "2030-02-01", 9000, 900);
            _db.Psql("insert into dat_d_nyukin (nyukinno, nyukinbi, tokuisakicd, tantoshaid, bushocd) values (913001, '2030-01-20', 'BMC1', 'admin', '001');" +
                "insert into dat_m_nyukin (nyukinno, meisaicd, gyono, meisaikb, nyukinkingaku) values (913001, '1', 1, '1', 500)");
            using (var answers = new DialogAnswerer())
            {
                var (main, frm, model, grid) = Open<IkkatsuShoriSeikyu>("J000000001");
                Joken(model, new DateTime(2030, 1, 31), "BMC1");
                frm.ToolStripMenuItemShori.PerformClick();
                Assert.Contains("1件の請求を作成しました。", answers.Messages);
                // Traced: previous 0, receipt 500, carry-over 0 - 500 = -500, sales 1000 + 2000 =
                // 3000 with tax 300. The total is -500 + 3000 + 300 = 2800, due on the last day of
                // February.
                Assert.Equal("0|500|-500|3000|300|2800|2030-02-28", _db.Psql("select zenkaiseikyugaku||'|'||nyukingaku||'|'||kurikoshigaku||'|'||uriagegaku||'|'||shohizeigaku||'|'||konkaiseikyugaku||'|'||nyukinyoteibi from dat_d_seikyu where tokuisakicd = 'BMC1'"));
                // The lines follow slip dates: the sale of Jan 5, the receipt of Jan 20, then the
                // sale of Jan 31.
                Assert.Equal("U913001,N913001,U913002", _db.Psql("select string_agg(denpyokb || denpyono, ',' order by gyono) from dat_m_seikyu m join dat_d_seikyu d using (seikyuno) where d.tokuisakicd = 'BMC1'"));
                Assert.Equal("1", _db.Psql("select count(*) from dat_rd_seikyu where tokuisakicd = 'BMC1'"));
                Assert.Equal(1, grid.Rows.Count);
                // Column 9 of the result grid holds this invoice total.
                Assert.Equal(2800m, grid.Rows[0].Cells[9].Value);

                // the next month carries the balance over; while another closing holds the lock, nothing is made
                _db.Psql("insert into dat_haita (haitakb, denpyoshuruicd, srclist, mastercd, tokuisakicd, shiiresakicd, tanaoroshibi, tanaoroshisokocd) values ('2', 'SEIKYU', '', ' ', 'BMC1', ' ', '-infinity', ' ')");
                Joken(model, new DateTime(2030, 2, 28), "BMC1");
                frm.ToolStripMenuItemShori.PerformClick();
                Assert.Contains(answers.Messages, m => m.StartsWith("他のユーザーが締処理中です。"));
                _db.Psql("delete from dat_haita where tokuisakicd = 'BMC1'");
                // With the lock removed, the same February conditions run again.
                frm.ToolStripMenuItemShori.PerformClick();
                // February: the 2800 carried in plus the Feb 1 sale of 9000 + 900 tax gives 12700,
                // with no receipts in between.
                Assert.Equal("2800|12700", _db.Psql("select zenkaiseikyugaku||'|'||konkaiseikyugaku from dat_d_seikyu where tokuisakicd = 'BMC1' and seikyushimebi = '2030-02-28'"));
                main.Close();
            }
        }

        [Fact]
        public void SeikyuMaeuke_AdvanceInvoiceIsTheCustomersShareOfTheOrder()
        {
            _db.Psql("insert into dat_d_juchu (juchuno, juchubi, tokuisakicd, tantoshaid, bushocd) values (913001, '2030-05-15', 'BMC3', 'admin', '001');" +
                "insert into dat_m_juchu (juchuno, meisaicd, gyono, meisaikb, kingaku, shohizeigaku) values (913001, '1', 1, '1', 10000, 1000)");
            using (var answers = new DialogAnswerer())
            {
                var (main, frm, model, grid) = Open<IkkatsuShoriSeikyuMaeuke>("J000000003");
                Joken(model, new DateTime(2030, 5, 20), "BMC3");
                frm.ToolStripMenuItemShori.PerformClick();
                Assert.Contains("1件の前受請求を作成しました。", answers.Messages);
                Assert.Equal("2|3000|300|3300|2030-06-10", _db.Psql("select seikyukb||'|'||uriagegaku||'|'||shohizeigaku||'|'||konkaiseikyugaku||'|'||nyukinyoteibi from dat_d_seikyu where tokuisakicd = 'BMC3'"));
                Assert.Equal(1, grid.Rows.Count);
                // the order is invoiced once
                frm.ToolStripMenuItemShori.PerformClick();
                Assert.Contains("0件の前受請求を作成しました。", answers.Messages);
                main.Close();
            }
        }

        [Fact]
        public void NyukinKeshikomi_ReceiptClearsInvoicesOldestFirst_NothingLeftRefuses()
        {
            // The second invoice's total of 3300 includes the first invoice's 1100 carried over.
            // Its own sales plus tax are 2000 + 200 = 2200.
            _db.Psql("insert into dat_d_seikyu (seikyuno, seikyushimebi, tokuisakicd, uriagegaku, shohizeigaku, konkaiseikyugaku, nyukinyoteibi) values" +
                " (913101, '2030-03-31', 'BMC2', 1000, 100, 1100, '2030-04-30'), (913102, '2030-04-30', 'BMC2', 2000, 200, 3300, '2030-05-31');" +
                "insert into dat_d_nyukin (nyukinno, nyukinbi, tokuisakicd, tantoshaid, bushocd, biko) values (913101, '2030-05-10', 'BMC2', 'admin', '001', '振込');" +
                "insert into dat_m_nyukin (nyukinno, meisaicd, gyono, meisaikb, nyukinkingaku) values (913101, '1', 1, '1', 1500)");
            using (var answers = new DialogAnswerer())
            {
                var (main, frm, model, grid) = Open<IkkatsuShoriNyukinKeshikomi>("G000000002");
                var h = (HeaderNyukinKeshikomi)model.GetHeaderLayout();
                h.dateTimePickerNyukinYoteibiFr.Value = new DateTime(2030, 1, 1);
                h.dateTimePickerNyukinYoteibiTo.Value = new DateTime(2030, 12, 31);
                h.textBoxNyukinNoFr.Text = "913101";
                frm.ToolStripMenuItemHyoji.PerformClick();
                // The unapplied receipt amount is shown with a thousands separator.
                Assert.Equal("1,500", h.textBoxLoadNkMitorokukin.Text);
                Assert.Equal("振込", h.textBoxLoadNkBiko.Text);
                Assert.Equal(2, grid.Rows.Count);
                frm.ToolStripMenuItemShori.PerformClick();
                // Traced: the 1500 receipt first clears the older invoice's 1000 + 100 = 1100 in
                // full. The remaining 400 goes to the newer invoice, leaving nothing unapplied.
                Assert.Contains("2件の請求に消し込みました。未消込額は0円です。", answers.Messages);
                Assert.Equal("913101:1100,913102:400", _db.Psql("select string_agg(seikyuno || ':' || keshikomigaku, ',' order by seikyuno) from dat_nyukinkeshikomi where nyukinno = 913101"));
                Assert.Equal("1100,400", _db.Psql("select string_agg(keshikomigaku::text, ',' order by seikyuno) from dat_d_seikyu where tokuisakicd = 'BMC2'"));
                Assert.Equal("0", h.textBoxLoadNkMitorokukin.Text);
                // The fully cleared invoice drops out of the grid, leaving only the newer one.
                Assert.Equal(1, grid.Rows.Count);
                // 2000 + 200 - 400 = 1800 remains: the outstanding amount is counted on the
                // invoice's own sales and tax, not on its 3300 total.
                Assert.Equal(1800m, grid.Rows[0].Cells["mikeshikomigaku"].Value);

                // With nothing unapplied left, a second run is refused.
                frm.ToolStripMenuItemShori.PerformClick();
                Assert.Contains("未消込の入金額がありません。", answers.Messages);
                // An empty receipt number is refused at display time.
                h.textBoxNyukinNoFr.Text = "";
                frm.ToolStripMenuItemHyoji.PerformClick();
                Assert.Contains("入金Noを入力してください。", answers.Messages);
                main.Close();
            }
        }

        [Fact]
        public void Shiharai_ClosingMakesThePaymentStatementAndMarksThePurchases_ThenPaymentClearsIt()
        {
            // The June 3 purchase falls before the June 20 closing; the June 25 purchase falls
            // after it. The 5000 payment on July 5 is cleared later on the payment-clearing
            // screen.
            _db.Psql("insert into dat_d_shiire (shiireno, shiirebi, shiiresakicd, tantoshaid, bushocd) values (913201, '2030-06-03', 'BMS2', 'admin', '001'), (913202, '2030-06-25', 'BMS2', 'admin', '001');" +
                "insert into dat_m_shiire (shiireno, meisaicd, gyono, meisaikb, kingaku, shohizeigaku) values (913201, '1', 1, '1', 3000, 300), (913202, '1', 1, '1', 5000, 500);" +
                "insert into dat_d_shukkin (shukkinno, shukkinbi, shiiresakicd, tantoshaid, bushocd) values (913201, '2030-07-05', 'BMS2', 'admin', '001');" +
                "insert into dat_m_shukkin (shukkinno, meisaicd, gyono, meisaikb, shukkinkingaku) values (913201, '1', 1, '1', 5000)");
            using (var answers = new DialogAnswerer())
            {
                var (main, frm, model, grid) = Open<IkkatsuShoriShiharai>("K000000001");
                Joken(model, new DateTime(2030, 6, 20), "BMS2");
                frm.ToolStripMenuItemShori.PerformClick();
                Assert.Contains("1件の支払を作成しました。", answers.Messages);
                // Only the first purchase is closed: 3000 + 300 = 3300, due on day 10 of the next
                // month.
                Assert.Equal("3000|300|3300|2030-07-10", _db.Psql("select shiiregaku||'|'||shohizeigaku||'|'||konkaishiharaigaku||'|'||shiharaiyoteibi from dat_d_shiharai where shiiresakicd = 'BMS2'"));
                string no = _db.Psql("select shiharaino from dat_d_shiharai where shiiresakicd = 'BMS2'");
                // The closed purchase carries the statement number and closing date; the later one
                // has both fields empty, shown as '|'.
                Assert.Equal(no + "|2030-06-20,|", _db.Psql("select string_agg(coalesce(shiharaino::text, '') || '|' || coalesce(shiharaishimebi::text, ''), ',' order by shiireno) from dat_d_shiire where shiiresakicd = 'BMS2'"));
                Assert.Equal(1, grid.Rows.Count);
                // The closing screen is closed before the clearing screen opens from the menu.
                main.Close();

                var (main2, frm2, model2, grid2) = Open<IkkatsuShoriShukkinKeshikomi>("H000000003");
                var h = (HeaderShukkinKeshikomi)model2.GetHeaderLayout();
                h.dateTimePickerShukkinYoteibiFr.Value = new DateTime(2030, 1, 1);
                h.dateTimePickerShukkinYoteibiTo.Value = new DateTime(2030, 12, 31);
                h.textBoxShukkinNoFr.Text = "913201";
                // Processing before the payment has been displayed is refused.
                frm2.ToolStripMenuItemShori.PerformClick();
                Assert.Contains("消し込む出金を表示してください。", answers.Messages);
                frm2.ToolStripMenuItemHyoji.PerformClick();
                frm2.ToolStripMenuItemShori.PerformClick();
                // 5000 - 3300 = 1700 of the payment is left unapplied.
                Assert.Contains("1件の支払に消し込みました。未消込額は1,700円です。", answers.Messages);
                Assert.Equal("3300", _db.Psql($"select keshikomigaku from dat_d_shiharai where shiharaino = {no}"));
                Assert.Equal("1,700", h.textBoxLoadSkMitorokukin.Text);
                // The only open statement is now cleared, so the grid is empty.
                Assert.Equal(0, grid2.Rows.Count);
                main2.Close();
            }
        }

        [Fact]
        public void FurikomiFb_WritesHeaderDataTrailerEndOf120Columns_UnknownAccountRefuses()
        {
            // The second statement has 100 already cleared, so only 1100 - 100 = 1000 should be
            // transferred for it.
            _db.Psql("insert into dat_d_shiharai (shiharaino, shiharaishimebi, shiiresakicd, shiiresakimei, shiiregaku, shohizeigaku, konkaishiharaigaku, shiharaiyoteibi, keshikomigaku) values" +
                " (913301, '2030-08-20', 'BMS3', '仕入先BMS3', 3000, 300, 3300, '2030-09-10', 0), (913302, '2030-08-20', 'BMS3', '仕入先BMS3', 1000, 100, 1100, '2030-09-10', 100)");
            using (var answers = new DialogAnswerer())
            {
                var (main, frm, model, grid) = Open<IkkatsuShoriFurikomiFbSakusei>("H000000004");
                // NOKOZA is not in mst_koza, so the first run is refused.
                var h = Joken(model, new DateTime(2030, 9, 10), "NOKOZA");
                // A unique file name per run keeps results from earlier runs from being read.
                string file = Path.Combine(Path.GetTempPath(), "callemex_fb_" + Guid.NewGuid().ToString("N") + ".txt");
                frm.ToolStripMenuItemShori.PerformClick();
                Assert.Contains("振込元口座cdに口座マスタの口座を入力してください。", answers.Messages);
                h.textBoxCd.Text = "BMZ1";
                h.textBoxFile.Text = file;
                frm.ToolStripMenuItemShori.PerformClick();
                // The file is read as code page 932, so each half-width kana counts as one
                // character in the 120-column check.
                var lines = File.ReadAllLines(file, System.Text.Encoding.GetEncoding(932));
                // Expected records: one header, one data record per statement, one trailer and one
                // end record, each padded to 120 columns.
                Assert.Equal(new[] { 120, 120, 120, 120, 120 }, lines.Select(l => l.Length).ToArray());
                // Header: the requester code and name come from BMZ1, the transfer date is 0910,
                // and 15-space gaps follow the bank and branch codes.
                Assert.Equal("1210" + "1234567890" + "ｶ)ｺｰﾙｴﾒｯｸｽ".PadRight(40) + "0910" + "0001" + new string(' ', 15) + "001" + new string(' ', 15) + "1" + "1111111", lines[0].TrimEnd());
                // Data record: bank, branch, account kind and number come from BMZ2. The kana name
                // is padded to 30, the amount 3300 is zero-filled to ten digits, and the statement
                // number is left-aligned in twenty.
                Assert.Equal("2" + "0005" + new string(' ', 15) + "123" + new string(' ', 15) + "    " + "2" + "7654321" + "ｼｲﾚｻｷ".PadRight(30) + "0000003300" + "0" + "913301".PadRight(20) + "7", lines[1].TrimEnd());
                // In a data record the amount starts at index 80 (1 + 4 + 15 + 3 + 15 + 4 + 1 + 7
                // + 30). For the second statement it reads 1100 - 100 = 1000.
                Assert.Equal("0000001000", lines[2].Substring(80, 10));
                // Trailer: record count 2 and total 3300 + 1000 = 4300.
                Assert.Equal("8" + "000002" + "000000004300", lines[3].TrimEnd());
                Assert.Equal("9", lines[4].TrimEnd());
                Assert.Equal(2, grid.Rows.Count);
                main.Close();
            }
        }

        [Fact]
        public void Getsujime_ClosesTheMonthByAccount_ClosedMonthAndGapRefused_KessanNeedsTwelveMonths()
        {
            // Both sales debit BMK1 and credit BMK2: 1000 + 100 in May and 500 + 0 in June.
            Uriage(913401, "BMC1", "2041-05-10", 1000, 100, "BMK1", "BMK2");
            Uriage(913402, "BMC1", "2041-06-10", 500, 0, "BMK1", "BMK2");
            using (var answers = new DialogAnswerer())
            {
                var (main, frm, model, grid) = Open<IkkatsuShoriKaikeiGetsujime>("L000000002");
                Joken(model, new DateTime(2041, 5, 1), null);
                frm.ToolStripMenuItemHyoji.PerformClick();
                var bmk1 = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["kamokucd"].Value == "BMK1");
                // May's debit for BMK1 is the sale plus its tax, 1000 + 100.
                Assert.Equal(1100m, bmk1.Cells["karikatagaku"].Value);
                frm.ToolStripMenuItemShori.PerformClick();
                Assert.Contains(answers.Messages, m => m.StartsWith("2041/05の月次締が完了しました。"));
                // The balance is debit minus credit: BMK1 ends at 1100 - 0 = 1100 and BMK2 at 0 -
                // 1100 = -1100.
                Assert.Equal("1100|0|1100,0|1100|-1100", _db.Psql("select string_agg(karikatagaku||'|'||kashikatagaku||'|'||zandaka, ',' order by kamokucd) from dat_m_kessan where shimekb = '1' and shimenengetsu = '2041-05-01' and kamokucd like 'BMK%'"));
                // Besides the account rows, a row with a blank account code is written for the
                // closed month; the year-end part below inserts such rows to mark months closed.
                Assert.Equal("1", _db.Psql("select count(*) from dat_m_kessan where shimekb = '1' and shimenengetsu = '2041-05-01' and kamokucd = ' '"));

                frm.ToolStripMenuItemShori.PerformClick();
                Assert.Contains("2041/05は月次締済みです。", answers.Messages);
                // July cannot be closed while June is still open.
                Joken(model, new DateTime(2041, 7, 1), null);
                frm.ToolStripMenuItemShori.PerformClick();
                Assert.Contains("2041/06の月次締が済んでいません。", answers.Messages);
                Joken(model, new DateTime(2041, 6, 1), null);
                frm.ToolStripMenuItemShori.PerformClick();
                // June carries May's balance: 1100 + 500 = 1600.
                Assert.Equal("500|1600", _db.Psql("select karikatagaku||'|'||zandaka from dat_m_kessan where shimekb = '1' and shimenengetsu = '2041-06-01' and kamokucd = 'BMK1'"));
                main.Close();

                // the year from April 2041: ten months closed by SQL, one still open
                _db.Psql("insert into dat_m_kessan (shimekb, shimenengetsu, kamokucd) select '1', d::date, ' ' from generate_series('2041-04-01'::date, '2042-03-01', interval '1 month') d where d::date not in ('2041-05-01', '2041-06-01', '2042-03-01')");
                var (main2, frm2, model2, grid2) = Open<IkkatsuShoriKessan>("L000000015");
                // December 2041 falls in the year that starts in April 2041.
                Joken(model2, new DateTime(2041, 12, 1), null);
                frm2.ToolStripMenuItemShori.PerformClick();
                Assert.Contains("月次締の済んでいない月があります。（12か月中11か月締済み）", answers.Messages);
                _db.Psql("insert into dat_m_kessan (shimekb, shimenengetsu, kamokucd) values ('1', '2042-03-01', ' ')");
                frm2.ToolStripMenuItemShori.PerformClick();
                Assert.Contains(answers.Messages, m => m.StartsWith("2041/04期首の期の決算が完了しました。"));
                // The year-end row has kind '2' and is dated at the year's start. BMK1's debit is
                // 1100 + 500 = 1600.
                Assert.Equal("1600|1600", _db.Psql("select karikatagaku||'|'||zandaka from dat_m_kessan where shimekb = '2' and shimenengetsu = '2041-04-01' and kamokucd = 'BMK1'"));
                frm2.ToolStripMenuItemShori.PerformClick();
                Assert.Contains("2041/04期首の期は決算済みです。", answers.Messages);
                main2.Close();

                // a month of a settled year is not closed again
                var (main3, frm3, model3, grid3) = Open<IkkatsuShoriKaikeiGetsujime>("L000000002");
                // Removing September's closing row reopens that month, yet closing it is still
                // refused because its year is settled.
                _db.Psql("delete from dat_m_kessan where shimekb = '1' and shimenengetsu = '2041-09-01'");
                Joken(model3, new DateTime(2041, 9, 1), null);
                frm3.ToolStripMenuItemShori.PerformClick();
                Assert.Contains("2041/09は決算済みの期の月です。", answers.Messages);
                main3.Close();
            }
        }

        [Fact]
        public void JokyoShokai_ShowsHeldLocksAndDoneClosings()
        {
            // A lock held by bmuser on bmpc for receipt slip 913999, plus one closed payment
            // statement, give the inquiry one row of each kind.
            _db.Psql("insert into dat_haita (haitakb, denpyoshuruicd, srclist, mastercd, tokuisakicd, shiiresakicd, tanaoroshibi, tanaoroshisokocd, kinocd, riyosha, tanmatsumei)" +
                " values ('1', 'NYUKIN', '913999', ' ', ' ', ' ', '0001-01-01', ' ', 'G000000001', 'bmuser', 'bmpc');" +
                "insert into dat_d_shiharai (shiharaino, shiharaishimebi, shiiresakicd) values (913501, '2035-01-20', 'BMS1')");
            using (var answers = new DialogAnswerer())
            {
                var (main, frm, model, grid) = Open<IkkatsuShoriJokyoShokai>("Z000000006");
                // Each row is reduced to its first five cell values joined with '|'; an empty cell
                // becomes an empty string.
                var rows = grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Take(5).Select(c => c.Value?.ToString()))).ToList();
                Assert.Contains("排他|伝票入力 入金入力|NYUKIN 913999|bmuser|bmpc", rows);
                // A finished closing row shows a count and leaves the user and terminal cells
                // empty.
                Assert.Contains("支払締|支払締処理 2035/01/20|1件||", rows);
                // The inquiry screen hides the process item.
                Assert.False(frm.ToolStripMenuItemShori.Visible);
                _db.Psql("delete from dat_haita where riyosha = 'bmuser'");
                // Redisplaying rereads the table, so the deleted lock no longer shows in the user
                // column.
                frm.ToolStripMenuItemHyoji.PerformClick();
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => r.Cells[3].Value?.ToString() == "bmuser");
                main.Close();
            }
        }

        [Fact]
        public void DefinitionUpdate_RunsEveryStepOnARestoredDatabase()
        {
            // A separate database is used because this test drops tables, columns and constraints,
            // which the shared one must keep.
            using (var db = new TestDb(true))
            using (var answers = new DialogAnswerer())
            {
                // A fresh folder mimics an install: the app config is copied under the
                // executable's config name, next to a ddl folder holding the definition files.
                string dir = Path.Combine(Path.GetTempPath(), "callemex_dir_" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.Combine(dir, "ddl"));
                File.Copy(Path.Combine(TestDb.Root, "002_CALLEMEX", "App.config"), Path.Combine(dir, "CALLEMEX.exe.config"), true);
                foreach (var f in Directory.GetFiles(Path.Combine(TestDb.Root, "002_CALLEMEX", "ddl")))
                {
                    File.Copy(f, Path.Combine(dir, "ddl", Path.GetFileName(f)), true);
                }
                var form = new initCALLEMEX.FormMain();
                form.Show();
                Field<TextBox>(form, "textBoxPgPath").Text = TestDb.PgStubDir;
                Field<TextBox>(form, "textBoxCallemex").Text = dir;
                Field<TextBox>(form, "textBoxPassword").Text = "secret";
                // The port points the update at the separate database, not the shared one.
                Field<NumericUpDown>(form, "numericUpDownPort").Value = db.Port;

                // take the database back to before each detected step (what the step looks for is missing), so that every step runs its files
                db.Psql("alter table dat_rd_juchu drop column denpyosakuseikb; drop table dat_m_kessan; alter table mst_koza drop column irainincd, drop column iraininmei;" +
                    " alter table mst_denpyoshiwake drop constraint mst_denpyoshiwake_pkey, drop column nyushukkinkb," +
                    " add constraint mst_denpyoshiwake_pkey primary key (denpyoshuruicd, torihikisakibunruicd, hinmokubunruicd, kazeikb, kozacd, kessaikb); delete from mst_menu where menucd in ('1059', '1153');" +
                    " insert into mst_system (paramkb, numparam1, naiyo) values ('saibankb', 1, '採番区分'); drop table mst_shokichi; alter table mst_user drop column mailaddress");
                // The private click handler is invoked directly with a null sender.
                Call(form, "buttonDbTeigiKoshin_Click", null, EventArgs.Empty);
                Assert.Equal("データベース定義の更新が完了しました。", answers.Messages.Last());
                // Expected after the update: denpyosakuseikb is back, dat_m_kessan is recreated
                // empty, irainincd and nyushukkinkb are back, both menu rows exist, the saibankb
                // row is gone, and mst_shokichi and mailaddress exist again.
                Assert.Equal("1|0|1|1|2|0|1|1", db.Psql("select (select count(*) from information_schema.columns where table_name = 'dat_rd_juchu' and column_name = 'denpyosakuseikb')" +
                    " ||'|'|| (select count(*) from dat_m_kessan) ||'|'|| (select count(*) from information_schema.columns where table_name = 'mst_koza' and column_name = 'irainincd')" +
                    " ||'|'|| (select count(*) from information_schema.columns where table_name = 'mst_denpyoshiwake' and column_name = 'nyushukkinkb')" +
                    " ||'|'|| (select count(*) from mst_menu where menucd in ('1059', '1153')) ||'|'|| (select count(*) from mst_system where paramkb = 'saibankb')" +
                    " ||'|'|| (select count(*) from information_schema.tables where table_name = 'mst_shokichi')" +
                    " ||'|'|| (select count(*) from information_schema.columns where table_name = 'mst_user' and column_name = 'mailaddress')"));
                // The update also recreates the three stored functions.
                Assert.Equal("3", db.Psql("select count(*) from pg_proc where proname in ('insertseikyu', 'insert_r_seikyu', 'delete_r_seikyu')"));

                // a current database: run again, every step skips or re-runs cleanly
                answers.Messages.Clear();
                Call(form, "buttonDbTeigiKoshin_Click", null, EventArgs.Empty);
                Assert.Equal("データベース定義の更新が完了しました。", answers.Messages.Last());
                form.Close();
            }
        }
    }
}
