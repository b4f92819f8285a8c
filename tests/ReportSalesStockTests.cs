/*
 * Drives the sales, stock and receivables reports from start to finish. Each test inserts 2001
 * fixture rows with psql. Open then starts a report from its menu row and fills the header's
 * period and text boxes. Show presses F10 and takes the grid's DataTable, and Rows flattens chosen
 * columns into one string for a single equality check. Print copies Excel templates beside the
 * executable, clicks the report's print item and reads the written paths from the completion
 * message. Answers makes printing possible by pressing the output button on the report-choice
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CALLEMEX;
using ClosedXML.Excel;
using Xunit;
using static Tests.DialogAnswerer;

namespace Tests
{
    /// <summary>
    /// Sales and stock reports through their models as FormReport joins them (opened from the menu; F10 fills the grid
    /// from the header's criteria; printed forms write their template through the report master's choice).
    /// Fixtures lie in 2001 so that the other classes' slips of today stay out of the periods.
    /// </summary>
    [Collection("CallemexDb")]
    public class ReportSalesStockTests
    {
        /// <summary>
        /// Shared database from the collection fixture; here it is used only to run fixture SQL
        /// through Psql.
        /// </summary>
        private readonly TestDb _db;

        public ReportSalesStockTests(CallemexDb fixture)
        {
            _db = fixture.Db;
            // xUnit builds a new instance for each test, so the admin login row from CheckLogin is
            // put into CommonInfo before every test.
            CommonInfo.GetInstance().LoginUserDr = FormLogin.CheckLogin("admin", "admin");
        }

        /// <summary>
        /// Opens a report as the menu does and returns the new main window, the report form and its
        /// header, so a test can change criteria later and close the window.
        /// </summary>
        private static (FormCallemexMain, FormReport, UserControl) Open(string kinoCd, string fr, string to, params string[] textBoxes)
        {
            var main = new FormCallemexMain();
            main.Show();
            // Menu rows of permission group 1 are read; First throws when the function code has no
            // row there.
            DataRow row = DbAccess.GetInstance().ExecuteQuery("MenuMaster.GetMenu", new Dictionary<string, object> { { "kengengrp", "1" } })
                .AsEnumerable().First(r => (string)r["kinocd"] == kinoCd);
            Call(Field<FormMainMenu>(main, "_menuDlg"), "StartKino", row);
            // Single fails unless starting the function put exactly one FormReport into this new
            // main window's document panel.
            var frm = main.dockPanel2.Documents.OfType<FormReport>().Single();
            // The header comes from the report model held in the form's _report field, and
            // criteria are typed straight into its controls.
            var header = Field<IReport>(frm, "_report").GetHeaderLayout();
            // Both pickers are set, so a report can be rerun over another period without reopening
            // it.
            Period(header, fr, to);
            // textBoxes holds name/value pairs: the name is appended to "textBox" and the control
            // found anywhere under the header gets the value, so ("TorihikisakiCd", "RK1") sets
            // textBoxTorihikisakiCd to RK1. An odd count throws on the missing value, and an
            // unknown name throws on the empty Find result.
            for (int i = 0; i < textBoxes.Length; i += 2) header.Controls.Find("textBox" + textBoxes[i], true)[0].Text = textBoxes[i + 1];
            return (main, frm, header);
        }

        private static void Period(UserControl header, string fr, string to)
        {
            ((DateTimePicker)header.Controls.Find("dateTimePickerKikanFr", true)[0]).Value = DateTime.Parse(fr);
            ((DateTimePicker)header.Controls.Find("dateTimePickerKikanTo", true)[0]).Value = DateTime.Parse(to);
        }

        private static DataTable Show(FormReport frm)
        {
            // F10 is delivered by calling the form's KeyDown handler directly, and the grid's
            // DataSource is read as soon as that handler returns.
            Call(frm, "FormReport_KeyDown", frm, new KeyEventArgs(Keys.F10));
            return (DataTable)Field<DataGridView>(frm, "dataGridViewMain").DataSource;
        }

        /// <summary>
        /// Flattens rows into "a:b|c:d" form. Decimals use "0.##", so 10.00 becomes "10" and 0.50
        /// becomes "0.5". Dates become MMdd, so 2001-03-01 becomes "0301". DBNull and empty strings
        /// become "", which is why some expected rows hold empty fields.
        /// </summary>
        private static string Rows(DataTable dt, params string[] cols) =>
            string.Join("|", dt.AsEnumerable().Select(r => string.Join(":", cols.Select(c => r[c] is decimal d ? d.ToString("0.##") : r[c] is DateTime t ? t.ToString("MMdd") : r[c].ToString()))));

        /// <summary>Answers the dialogs as a user: message boxes with OK, the report choice with its first layout.</summary>
        private static DialogAnswerer Answers()
        {
            // Remembers dialogs already answered, so a FormSelectChohyo that is still visible on a
            // later callback is not clicked twice.
            var seen = new HashSet<Form>();
            return new DialogAnswerer(f =>
            {
                if (!f.Visible || !(f is FormSelectChohyo) || !seen.Add(f)) return false;
                // The output click is posted with BeginInvoke, so it runs from the dialog's own
                // message loop after this callback returns.
                f.BeginInvoke((Action)(() => Call(f, "buttonShutsuryoku_Click", null, EventArgs.Empty)));
                return true;
            });
        }

        /// <summary>Print from the report's 操作 menu; returns the written files.</summary>
        private static List<string> Print(DialogAnswerer answers, FormReport frm, params string[] templates)
        {
            // The print step is given its templates in a template folder beside the executable.
            // Each named file is copied there from the repository's 002_CALLEMEX/template,
            // overwriting earlier copies.
            string exeDir = Path.GetDirectoryName(Application.ExecutablePath);
            Directory.CreateDirectory(Path.Combine(exeDir, "template"));
            foreach (string t in templates) File.Copy(Path.Combine(TestDb.Root, "002_CALLEMEX", "template", t), Path.Combine(exeDir, "template", t), true);
            // The print item is looked up among the siblings of ToolStripMenuItemHyoji in its
            // owner item's drop-down, and its OnClick is invoked as a click would.
            Call(((ToolStripDropDownItem)frm.ToolStripMenuItemHyoji.OwnerItem).DropDownItems["ToolStripMenuItemInsatsu"], "OnClick", EventArgs.Empty);
            // The last completion message is used, so an earlier print under the same answerer
            // does not supply the paths. When none is found, the assertion text lists every
            // message seen.
            string msg = answers.Messages.LastOrDefault(m => m.StartsWith("ファイル出力が完了しました。"));
            Assert.True(msg != null, string.Join("/", answers.Messages));
            // The text after the completion prefix holds one written path per CRLF-separated line.
            return msg.Substring("ファイル出力が完了しました。".Length).Split(new[] { "\r\n" }, StringSplitOptions.None).ToList();
        }

        [Fact]
        public void PickingLists_ListUnshippedOrderLinesByOrderAndInTotal_WithStockLocations_AndPrint()
        {
            // Order lines are in shipping states 1, 2 and 3. The expected rows keep rp1, rp2 and
            // rp4, so the state 3 line rp3 is left out. The receipt puts 10 of RP1, lot LT1, into
            // warehouse RS1 location L1, which is the stock shown beside RP1.
            _db.Psql("insert into dat_d_juchu (juchuno, juchubi, tokuisakicd, tokuisakimei, tantoshaid, bushocd) values (9401, '2001-01-10', 'RK1', '帳票得意先', 'admin', '001'), (9402, '2001-01-11', 'RK1', '帳票得意先', 'admin', '001');" +
                "insert into dat_m_juchu (juchuno, meisaicd, gyono, meisaikb, hinmokucd, hinmokumei, suryo, tanicd, shukkosokocd, shukkajotai) values" +
                " (9401, 'rp1', 1, '1', 'RP1', '品目一', 3, 'KO', 'RS1', '1'), (9401, 'rp2', 2, '1', 'RP2', '品目二', 1, 'KO', 'RS1', '2'), (9401, 'rp3', 3, '1', 'RP1', '品目一', 9, 'KO', 'RS1', '3')," +
                " (9402, 'rp4', 1, '1', 'RP1', '品目一', 2, 'KO', 'RS1', '1');" +
                "insert into dat_d_ukeharai (ukeharaino, ukeharaibi, tantoshaid, bushocd) values (9401, '2001-01-01', 'admin', '001');" +
                "insert into dat_m_ukeharai (ukeharaino, meisaicd, gyono, meisaikb, hinmokucd, lotno, suryo, nyukosokocd, nyukolocationcd) values (9401, 'ru1', 1, '1', 'RP1', 'LT1', 10, 'RS1', 'L1')");
            using (var answers = Answers())
            {
                var (main, frm, header) = Open("B000000003", "2001-01-01", "2001-01-31", "TorihikisakiCd", "RK1");
                // RP2 has no receipt, so its location column is empty, while both RP1 lines show
                // the same L1/LT1 stock of 10.
                Assert.Equal("9401:1:RP1:3:L1:LT1=10|9401:2:RP2:1:|9402:1:RP1:2:L1:LT1=10", Rows(Show(frm), "juchuno", "gyono", "hinmokucd", "suryo", "zaikolocation"));
                List<string> files = Print(answers, frm, "PickingList.xlsx");
                // The picking list writes one file per order, 9401 and 9402, and files[0] is order
                // 9401.
                Assert.Equal(2, files.Count);
                using (var wb = new XLWorkbook(files[0]))
                {
                    IXLWorksheet ws = wb.Worksheet("ピッキングリスト");
                    // B3 holds the order number and C5 the customer name; rows 10 and 11 hold the
                    // order's lines, with the quantity in column D.
                    Assert.Equal("9401|帳票得意先|RP1|3|RP2", ws.Cell("B3").GetString() + "|" + ws.Cell("C5").GetString() + "|" + ws.Cell("B10").GetString() + "|" + ws.Cell("D10").GetString() + "|" + ws.Cell("B11").GetString());
                }
                main.Close();

                (main, frm, header) = Open("B000000004", "2001-01-01", "2001-01-31", "TorihikisakiCd", "RK1");
                // Totals per item over unshipped lines: RP1 is 3 + 2 = 5 from 2 orders, and RP2 is
                // 1 from 1 order.
                Assert.Equal("RP1:5:2|RP2:1:1", Rows(Show(frm), "hinmokucd", "suryo", "juchukensu"));
                using (var wb = new XLWorkbook(Print(answers, frm, "PickingListTotal.xlsx").Single()))
                {
                    Assert.Equal("RP1|5", wb.Worksheet("ピッキングリスト").Cell("A10").GetString() + "|" + wb.Worksheet("ピッキングリスト").Cell("C10").GetString());
                }
                // Only the period changes; the customer filter typed in by Open stays in the
                // header.
                Period(header, "2000-01-01", "2000-12-31");
                Assert.Empty(Show(frm).Rows);
                main.Close();
            }
        }

        [Fact]
        public void Hatchusho_ListsSupplierOrderLinesAndPrintsOneFormPerOrder()
        {
            _db.Psql("insert into dat_d_hatchu (hatchuno, hatchubi, shiiresakicd, tantoshaid, bushocd) values (9411, '2001-02-01', 'RS9', 'admin', '001');" +
                "insert into dat_m_hatchu (hatchuno, meisaicd, gyono, meisaikb, hinmokucd, hinmokumei, suryo, tanka, kingaku, shohizeigaku, kazeikb) values" +
                " (9411, 'rh1', 1, '1', 'RP1', '品目一', 4, 100, 400, 40, '1'), (9411, 'rh2', 2, '1', 'RP2', '品目二', 1, 50, 50, 5, '1')");
            using (var answers = Answers())
            {
                var (main, frm, header) = Open("C000000005", "2001-02-01", "2001-02-28", "TorihikisakiCd", "RS9");
                // The amounts match quantity times unit price: 4 × 100 = 400 and 1 × 50 = 50.
                Assert.Equal("9411:1:400|9411:2:50", Rows(Show(frm), "hatchuno", "gyono", "kingaku"));
                // The purchase-order form is printed once per order, so the single order 9411
                // yields one path.
                string file = Print(answers, frm, "Hatchusho.xlsx").Single();
                Assert.True(File.Exists(file));
                Assert.Contains(new XLWorkbook(file).Worksheets.First().CellsUsed(), c => c.GetString() == "9411");
                // the print is recorded, so 発注書プルーフリスト by 明細内訳単位 lists the lines of the printed form
                var (pmain, plist) = OpenMenu<FormProofList>("C000000007");
                // The proof list's header comes from its model's _ploofList field. Only the
                // order-date start, the supplier and the detail-breakdown option are set before
                // F10.
                UserControl pheader = Field<IProofList>(plist, "_ploofList").GetHeaderLayout();
                ((DateTimePicker)pheader.Controls.Find("dateTimePickerHatchubiFr", true)[0]).Value = DateTime.Parse("2001-01-01");
                pheader.Controls.Find("textBoxShiiresakiCd", true)[0].Text = "RS9";
                ((RadioButton)pheader.Controls.Find("radioButtonMeisaiUchiwake", true)[0]).Checked = true;
                Call(plist, "FormProofList_KeyDown", plist, new KeyEventArgs(Keys.F10));
                Assert.Equal("9411:1|9411:2", Rows((DataTable)Field<DataGridView>(plist, "dataGridViewMain").DataSource, "hatchuno", "gyono"));
                pmain.Close();
                Period(header, "2000-01-01", "2000-12-31");
                Assert.Empty(Show(frm).Rows);
                main.Close();
            }
        }

        [Fact]
        public void SalesDetailLists_SubtotalByDateItemStaffAndCustomer()
        {
            _db.Psql("insert into dat_d_uriage (uriageno, uriagebi, tokuisakicd, tokuisakimei, tantoshaid, bushocd) values (9421, '2001-03-01', 'RU1', 'u1', 'admin', '001'), (9422, '2001-03-02', 'RU2', 'u2', 'admin', '001');" +
                "insert into dat_m_uriage (uriageno, meisaicd, gyono, meisaikb, hinmokucd, suryo, tanka, kingaku, shohizeigaku, kazeikb, genkatanka) values" +
                " (9421, 'ru1', 1, '1', 'RA', 2, 100, 200, 20, '1', 60), (9421, 'ru2', 2, '1', 'RB', 1, 300, 300, 30, '1', 100), (9422, 'ru3', 1, '1', 'RA', 5, 100, 500, 50, '1', 60)");
            using (new DialogAnswerer())
            {
                // The filter "RU" has to bring in both RU1 and RU2 for the rows expected below.
                var (main, frm, header) = Open("E000000003", "2001-03-01", "2001-03-31", "TorihikisakiCd", "RU");
                // Gross profit is the amount less cost price times quantity: 200 − 60 × 2 = 80,
                // 300 − 100 × 1 = 200 and 500 − 60 × 5 = 200. 小計 rows close each date (500:280 and
                // 500:200), and 合計 closes the report (1000:480).
                Assert.Equal(":0301:200:80|:0301:300:200|小計:0301:500:280|:0302:500:200|小計:0302:500:200|合計::1000:480", Rows(Show(frm), "kubun", "uriagebi", "kingaku", "arari"));
                main.Close();
                (main, frm, header) = Open("E000000004", "2001-03-01", "2001-03-31", "TorihikisakiCd", "RU");
                // Grouped by item: RA is 200 + 500 = 700 and RB is 300, each followed by its
                // subtotal.
                Assert.Equal(":RA:200|:RA:500|小計:RA:700|:RB:300|小計:RB:300|合計::1000", Rows(Show(frm), "kubun", "hinmokucd", "kingaku"));
                main.Close();
                (main, frm, header) = Open("E000000005", "2001-03-01", "2001-03-31", "TorihikisakiCd", "RU");
                // Detail rows have an empty kubun and are dropped. What remains is the staff
                // subtotal of 2 + 1 + 5 = 8 pieces and amount 1000, then the total.
                Assert.Equal("小計:admin:8:1000|合計::8:1000", Rows(Show(frm).AsEnumerable().Where(r => (string)r["kubun"] != "").CopyToDataTable(), "kubun", "tantoshaid", "suryo", "kingaku"));
                main.Close();
                (main, frm, header) = Open("E000000006", "2001-03-01", "2001-03-31", "TorihikisakiCd", "RU");
                // Per customer: RU1 is 200 + 300 = 500 with tax 20 + 30 = 50, and RU2 is 500 with
                // 50, for a total of 1000 and 100.
                Assert.Equal("小計:RU1:500:50|小計:RU2:500:50|合計::1000:100", Rows(Show(frm).AsEnumerable().Where(r => (string)r["kubun"] != "").CopyToDataTable(), "kubun", "tokuisakicd", "kingaku", "shohizeigaku"));
                Period(header, "2000-01-01", "2000-12-31");
                Assert.Empty(Show(frm).Rows);
                main.Close();
            }
        }

        [Fact]
        public void StockReports_LedgerListStocktakingAnalysisAndLotTrace()
        {
            // Receipt 9431 brings 10 of lot RZL and 5 of lot RZM into RZS/L1 on 04-01 and is tied
            // to purchase 9431. Issue 9432 takes 4 of RZL out on 04-15 and is tied to sale 9432
            // for RZ1. A single space fills the warehouse and location columns a movement does not
            // use.
            _db.Psql("insert into dat_d_ukeharai (ukeharaino, ukeharaibi, shiireno, uriageno, tantoshaid, bushocd) values (9431, '2001-04-01', 9431, 0, 'admin', '001'), (9432, '2001-04-15', 0, 9432, 'admin', '001');" +
                "insert into dat_d_uriage (uriageno, uriagebi, tokuisakicd, tokuisakimei, tantoshaid, bushocd) values (9432, '2001-04-15', 'RZ1', 'z1', 'admin', '001');" +
                "insert into dat_m_ukeharai (ukeharaino, meisaicd, gyono, meisaikb, hinmokucd, lotno, suryo, nyukosokocd, nyukolocationcd, shukkosokocd, shukkolocationcd) values" +
                " (9431, 'rz1', 1, '1', 'RZP', 'RZL', 10, 'RZS', 'L1', ' ', ' '), (9431, 'rz3', 2, '1', 'RZP', 'RZM', 5, 'RZS', 'L1', ' ', ' '), (9432, 'rz2', 1, '1', 'RZP', 'RZL', 4, ' ', ' ', 'RZS', 'L1')");
            using (new DialogAnswerer())
            {
                var (main, frm, header) = Open("F000000003", "2001-04-10", "2001-04-30", "HinmokuCd", "RZP", "LotNo", "RZL");
                // The 04-01 receipt falls before the period, so it shows as an opening row with no
                // slip number and balance 10. The issue then leaves 10 − 4 = 6, and lot RZM stays
                // outside the lot filter.
                Assert.Equal(":0:0:10|9432:0:4:6", Rows(Show(frm), "ukeharaino", "nyukosuryo", "shukkosuryo", "zaikosuryo"));
                main.Close();
                (main, frm, header) = Open("F000000007", "2001-04-30", "2001-04-30", "HinmokuCd", "RZP", "LotNo", "RZL");
                // Stock on 04-30 for lot RZL is 6 at RZS/L1; 小計 rows are dropped before comparing.
                Assert.Equal(":RZS:L1:RZL:6|合計::::6", Rows(Show(frm).AsEnumerable().Where(r => (string)r["kubun"] != "小計").CopyToDataTable(), "kubun", "sokocd", "locationcd", "lotno", "zaikosuryo"));
                main.Close();
                (main, frm, header) = Open("F000000008", "2001-04-10", "2001-04-10", "SokoCd", "RZS", "LotNo", "RZL");
                // The book quantity on 04-10 is the 10 received, since the issue of 04-15 comes
                // later.
                Assert.Equal("RZP:RZL:10", Rows(Show(frm), "hinmokucd", "lotno", "chobosuryo"));
                main.Close();
                (main, frm, header) = Open("F000000009", "2001-04-10", "2001-04-30", "HinmokuCd", "RZP", "LotNo", "RZL");
                // Opening stock is 10, nothing comes in during the period, 4 goes out and 6
                // remains; the turnover column is expected to read 0.5.
                Assert.Equal("RZS:10:0:4:6:0.5", Rows(Show(frm), "sokocd", "zenzan", "nyukosuryo", "shukkosuryo", "zaikosuryo", "kaitenritsu"));
                main.Close();
                (main, frm, header) = Open("F000000010", "2001-04-01", "2001-04-30", "LotNo", "RZL");
                // In the lot trace, the receipt carries its purchase number and the issue carries
                // the customer of sale 9432.
                Assert.Equal("RZL:入庫:10:9431:|RZL:出庫:4::RZ1", Rows(Show(frm), "lotno", "ukeharaikbmei", "suryo", "shiireno", "tokuisakicd"));
                Period(header, "2000-01-01", "2000-12-31");
                Assert.Empty(Show(frm).Rows);
                main.Close();
            }
        }

        [Fact]
        public void CollectionSchedulesAndReceivables_FollowTheCustomersClosingAndCollectionSettings()
        {
            _db.Psql("insert into mst_tokuisaki (tokuisakicd, torihikisakicd, tokuisakimei, tokuisakikanamei, tantobushocd, shanaitantoshacd, kingakuhasushorikb, shohizeihasushorikb," +
                " tokuisakishimebi, nyukinyoteikb, nyukinyoteitsuki, nyukinyoteibi, nyukinyoteinissu, tokuisakishimegroupno, kaikeibunruicd) values" +
                " ('RJ1', 'RJT', '回収一', 'k', '001', 'admin', '1', '1', 20, '1', 1, 10, 0, 1, '01'), ('RJ2', 'RJT', '回収二', 'k', '001', 'admin', '1', '1', 99, '2', 0, 0, 30, 1, '01');" +
                "insert into dat_d_uriage (uriageno, uriagebi, tokuisakicd, tantoshaid, bushocd) values (9441, '2001-01-05', 'RJ1', 'admin', '001'), (9442, '2001-02-15', 'RJ1', 'admin', '001'), (9443, '2001-02-15', 'RJ2', 'admin', '001');" +
                "insert into dat_m_uriage (uriageno, meisaicd, gyono, meisaikb, suryo, kingaku, shohizeigaku, kazeikb) values" +
                " (9441, 'rj1', 1, '1', 1, 1000, 100, '1'), (9442, 'rj2', 1, '1', 1, 2000, 200, '1'), (9443, 'rj3', 1, '1', 1, 3000, 300, '1');" +
                "insert into dat_d_nyukin (nyukinno, nyukinbi, tokuisakicd, tantoshaid, bushocd) values (9441, '2001-01-20', 'RJ1', 'admin', '001'), (9442, '2001-02-20', 'RJ1', 'admin', '001');" +
                "insert into dat_m_nyukin (nyukinno, meisaicd, gyono, meisaikb, nyukinkingaku) values (9441, 'rn1', 1, '1', 500), (9442, 'rn2', 1, '1', 600)");
            using (new DialogAnswerer())
            {
                // RJ1 closes on the 20th and collects on the 10th of the next month; RJ2 closes at month end and collects 30 days later
                var (main, frm, header) = Open("J000000004", "2001-03-01", "2001-03-31", "TorihikisakiCd", "RJ");
                // RJ1's sale of 02-15 falls in the period closing 02-20 and is due 03-10 as 2000 +
                // 200 = 2200. RJ2's sale of 02-15 closes 02-28 and is due 30 days later, on 03-30,
                // as 3300. Receipts do not reduce these amounts.
                Assert.Equal(":0310:RJ1:0220:2200|小計:0310:::2200|:0330:RJ2:0228:3300|小計:0330:::3300|合計::::5500", Rows(Show(frm), "kubun", "kaishuyoteibi", "tokuisakicd", "shimebi", "kaishuyoteigaku"));
                main.Close();
                (main, frm, header) = Open("J000000005", "2001-01-01", "2001-03-31", "TorihikisakiCd", "RJ");
                // Over January to March, RJ1's sale of 01-05 closes 01-20 and is due 02-10 as
                // 1100. The label is the due date for detail rows and kubun for the others.
                Assert.Equal("0210:1100|0310:2200|0330:3300|小計:6600|合計:6600", string.Join("|", Show(frm).AsEnumerable().Select(r => ((string)r["kubun"] == "" ? ((DateTime)r["kaishuyoteibi"]).ToString("MMdd") : (string)r["kubun"]) + ":" + ((decimal)r["kaishuyoteigaku"]).ToString("0"))));
                Period(header, "2000-01-01", "2000-12-31");
                Assert.Empty(Show(frm).Rows);
                main.Close();
                // before February: 1100 sold less 500 received; in February 2000 + 200 and 3000 + 300 sold, 600 received
                (main, frm, header) = Open("J000000006", "2001-02-01", "2001-02-28", "TorihikisakiCd", "RJ");
                // The receivables header hides the item code box.
                Assert.False(header.Controls.Find("textBoxHinmokuCd", true)[0].Visible);
                // Balance is opening plus amount plus tax less receipts: RJ1 is 600 + 2000 + 200 −
                // 600 = 2200 and RJ2 is 0 + 3000 + 300 − 0 = 3300, giving a total of 5500.
                Assert.Equal(":RJ1:600:2000:200:600:2200|:RJ2:0:3000:300:0:3300|合計::600:5000:500:600:5500", Rows(Show(frm), "kubun", "tokuisakicd", "zenzan", "zeinukikingaku", "shohizeigaku", "nyukingaku", "zandaka"));
                main.Close();
            }
        }

        [Fact]
        public void InvoiceDetailList_ListsTheSlipsOfEachInvoiceWithItsSubtotal()
        {
            _db.Psql("insert into dat_d_seikyu (seikyuno, seikyushimebi, tokuisakicd, tokuisakimei, konkaiseikyugaku) values (9451, '2001-05-31', 'RV1', '請求得意先', 1650);" +
                "insert into dat_m_seikyu (seikyuno, gyono, denpyokb, denpyono, denpyobi, kingaku, shohizeigaku) values (9451, 1, 'U', 9451, '2001-05-10', 1000, 100), (9451, 2, 'U', 9452, '2001-05-20', 500, 50)");
            using (new DialogAnswerer())
            {
                var (main, frm, header) = Open("J000000002", "2001-05-01", "2001-05-31", "TorihikisakiCd", "RV1");
                // Slip kind U is shown as 売上. kingaku excludes tax, so the subtotal is 1000 + 500
                // = 1500 while the invoice's own stored total is 1650.
                Assert.Equal(":9451:売上:1000|:9451:売上:500|小計:9451::1500|合計:::1500", Rows(Show(frm), "kubun", "seikyuno", "denpyokbmei", "kingaku"));
                Period(header, "2000-01-01", "2000-12-31");
                Assert.Empty(Show(frm).Rows);
                main.Close();
            }
        }
    }
}
