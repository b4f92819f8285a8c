/*
 * Checks accounting reports against a fixed set of slips from 1999. The constructor logs in and
 * runs all the Fixture statements, each with on conflict do nothing, so the shared database keeps
 * one copy. Show opens a new main window and starts the report from the MenuMaster.GetMenu rows
 * for kengengrp "1". It then sets the period and any text boxes, presses F10 and returns the
 * grid's DataTable, closing the window in every case. Rows turns a table into a compact string to
 * compare. Sum totals a column over rows with no kubun label.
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
    /// Accounting reports through their models as FormReport joins them (opened from the menu; F10 fills the grid).
    /// The journal lines come from slips made by SQL fixtures in 1999 (fiscal year from April, the seeded 期首月):
    /// a sale of 110 in March (last year), a sale of 220, a purchase of 55, a receipt of 100 in cash and a payment of 55 from the bank and a transfer of 30 from cash to the bank in April.
    /// </summary>
    [Collection("CallemexDb")]
    public class ReportAccountingTests
    {
        private readonly TestDb _db;

        /// <summary>
        /// Six accounts (cash, bank, receivables, payables, sales, purchases), then sales,
        /// purchase, receipt, payment and transfer slips with their lines. The last two statements
        /// are stock movements of item KH1: 10 units at 5 into warehouse KS in March and 4 units at
        /// 5 out in April.
        /// </summary>
        private static readonly string[] Fixture = {
            "insert into mst_kamoku (kamokucd, kamokumei, hojokamokufield, kamokubunruicd, bushofield, shohizeiritsufield, tekiyofield, projectfield, kozafield, torihikisakifield, hyojijun) values ('K101', '現金', '0', '1', '0', '0', '0', '0', '0', '0', 1), ('K102', '普通預金', '0', '1', '0', '0', '0', '0', '1', '0', 2), ('K111', '売掛金', '0', '1', '0', '0', '0', '0', '0', '1', 3), ('K201', '買掛金', '0', '2', '0', '0', '0', '0', '0', '1', 4), ('K401', '売上高', '0', '4', '0', '0', '0', '0', '0', '0', 5), ('K501', '仕入高', '0', '5', '0', '0', '0', '0', '0', '0', 6) on conflict do nothing;",
            "insert into dat_d_uriage (uriageno, uriagebi, tokuisakicd, tokuisakimei, tantoshaid, bushocd) values (9901, '1999-03-15', 'KA1', '会計得意先', 'admin', '001'), (9902, '1999-04-10', 'KA1', '会計得意先', 'admin', '001') on conflict do nothing;",
            "insert into dat_m_uriage (uriageno, meisaicd, gyono, meisaikb, hinmokumei, kingaku, shohizeigaku, uriagekarikatakamokucd, uriagekashikatakamokucd) values (9901, 'ka1', 1, '1', '品目A', 100, 10, 'K111', 'K401'), (9902, 'ka2', 1, '1', '品目B', 200, 20, 'K111', 'K401') on conflict do nothing;",
            "insert into dat_d_shiire (shiireno, shiirebi, shiiresakicd, tantoshaid, bushocd) values (9901, '1999-04-12', 'KS1', 'admin', '001') on conflict do nothing;",
            "insert into dat_m_shiire (shiireno, meisaicd, gyono, meisaikb, hinmokumei, kingaku, shohizeigaku, shiirekarikatakamokucd, shiirekashikatakamokucd) values (9901, 'ks1', 1, '1', '品目C', 50, 5, 'K501', 'K201') on conflict do nothing;",
            "insert into dat_d_nyukin (nyukinno, nyukinbi, tokuisakicd, tokuisakimei, tantoshaid, bushocd) values (9901, '1999-04-20', 'KA1', '会計得意先', 'admin', '001') on conflict do nothing;",
            "insert into dat_m_nyukin (nyukinno, meisaicd, gyono, meisaikb, nyukinkingaku, nyukinkarikatakamokucd, nyukinkashikatakamokucd) values (9901, 'kn1', 1, '1', 100, 'K101', 'K111') on conflict do nothing;",
            "insert into dat_d_shukkin (shukkinno, shukkinbi, shiiresakicd, shiiresakimei, tantoshaid, bushocd) values (9901, '1999-04-25', 'KS1', '会計仕入先', 'admin', '001') on conflict do nothing;",
            "insert into dat_m_shukkin (shukkinno, meisaicd, gyono, meisaikb, shukkinkingaku, shukkinkarikatakamokucd, shukkinkashikatakamokucd) values (9901, 'kk1', 1, '1', 55, 'K201', 'K102') on conflict do nothing;",
            "insert into dat_m_furikae (furikaeno, meisaicd, gyono, meisaikb, furikaekingaku, furikaekarikatakamokucd, furikaekashikatakamokucd) values (9901, 'kf1', 1, '1', 30, 'K102', 'K101') on conflict do nothing;",
            "insert into dat_d_furikae (furikaeno, hasseibi, tantoshaid, bushocd) values (9901, '1999-04-28', 'admin', '001') on conflict do nothing;",
            "insert into dat_d_ukeharai (ukeharaino, ukeharaibi, tantoshaid, bushocd) values (9901, '1999-03-05', 'admin', '001'), (9902, '1999-04-15', 'admin', '001') on conflict do nothing;",
            "insert into dat_m_ukeharai (ukeharaino, meisaicd, gyono, meisaikb, hinmokucd, hinmokumei, suryo, zaikotanka, zaikokingaku, nyukosokocd, shukkosokocd) values" +
            " (9901, 'ku1', 1, '1', 'KH1', '会計品目', 10, 5, 50, 'KS', ' '), (9902, 'ku2', 1, '1', 'KH1', '会計品目', 4, 5, 20, ' ', 'KS') on conflict do nothing;"
        };

        public ReportAccountingTests(CallemexDb fixture)
        {
            _db = fixture.Db;
            CommonInfo.GetInstance().LoginUserDr = FormLogin.CheckLogin("admin", "admin");
            _db.Psql(string.Join(" ", Fixture));
        }

        private static DataTable Show(string kinoCd, string fr, string to, params string[] textBoxes)
        {
            // A fresh main window per call keeps the report's form the only FormReport among its
            // documents, as Single requires.
            var main = new FormCallemexMain();
            main.Show();
            try
            {
                // First throws if the function code is not among the menu rows for this group, so
                // a missing menu fails the test at once.
                DataRow row = DbAccess.GetInstance().ExecuteQuery("MenuMaster.GetMenu", new Dictionary<string, object> { { "kengengrp", "1" } })
                    .AsEnumerable().First(r => (string)r["kinocd"] == kinoCd);
                Call(Field<FormMainMenu>(main, "_menuDlg"), "StartKino", row);
                var frm = main.dockPanel2.Documents.OfType<FormReport>().Single();
                var header = Field<IReport>(frm, "_report").GetHeaderLayout();
                ((DateTimePicker)header.Controls.Find("dateTimePickerKikanFr", true)[0]).Value = DateTime.Parse(fr);
                ((DateTimePicker)header.Controls.Find("dateTimePickerKikanTo", true)[0]).Value = DateTime.Parse(to);
                // textBoxes holds name and value pairs: ("KamokuCd", "K111") sets textBoxKamokuCd
                // to K111; an odd count would throw at i + 1.
                for (int i = 0; i < textBoxes.Length; i += 2) header.Controls.Find("textBox" + textBoxes[i], true)[0].Text = textBoxes[i + 1];
                Call(frm, "FormReport_KeyDown", frm, new KeyEventArgs(Keys.F10));
                return (DataTable)Field<DataGridView>(frm, "dataGridViewMain").DataSource;
            }
            finally
            {
                // Closing in finally releases the window even when a lookup or cast in the try
                // block throws.
                main.Close();
            }
        }

        private static string Rows(DataTable dt, params string[] cols) =>
            string.Join("|", dt.AsEnumerable().Select(r => string.Join(":", cols.Select(c => r[c] is decimal d ? d.ToString("0.##") : r[c] is DateTime t ? t.ToString("MMdd") : r[c].ToString()))));

        /// <summary>
        /// Rows with a kubun label, such as the 合計 total row, are left out so a total is not
        /// counted on top of its lines.
        /// </summary>
        private static decimal Sum(DataTable dt, string col) => dt.AsEnumerable().Where(r => r["kubun"] is DBNull).Sum(r => (decimal)r[col]);

        [Fact]
        public void Ledgers_CarryLastBalanceAndRunTheBalanceOverThePeriodsLines()
        {
            // Receivables K111 in April: the March sale of 110 carries over, the sale of 220
            // raises the balance to 330, and the receipt of 100 lowers it to 230.
            Assert.Equal("0401::::110|0410:売上:220:0:330|0420:入金:0:100:230",
                Rows(Show("L000000003", "1999-04-01", "1999-04-30", "KamokuCd", "K111"), "denpyobi", "denpyokb", "karikatagaku", "kashikatagaku", "zandaka"));
            Assert.Equal("KA1:会計得意先:前期繰越:110|KA1:会計得意先:品目B:330|KA1:会計得意先::230",
                Rows(Show("L000000008", "1999-04-01", "1999-04-30", "TorihikisakiCd", "KA1"), "hojocd", "hojomei", "tekiyo", "zandaka"));
            // Payables for KS1 open at 0, the purchase credits 55, and the payment brings the
            // balance back to 0.
            Assert.Equal("::0|仕入:55:55|出金:0:0", Rows(Show("L000000009", "1999-04-01", "1999-04-30", "TorihikisakiCd", "KS1"), "denpyokb", "kashikatagaku", "zandaka"));
            // Cash with code K10: the receipt of 100 against 売掛金 gives 100, and the transfer of 30
            // to 普通預金 leaves 70.
            Assert.Equal("K101::0|K101:売掛金:100|K101:普通預金:70", Rows(Show("L000000006", "1999-04-01", "1999-04-30", "KamokuCd", "K10"), "kamokucd", "aitekamokumei", "zandaka"));
            // Bank with code K10: the payment of 55 to 買掛金 gives -55, and the transfer of 30 from
            // 現金 gives -25.
            Assert.Equal("K102::0|K102:買掛金:-55|K102:現金:-25", Rows(Show("L000000007", "1999-04-01", "1999-04-30", "KamokuCd", "K10"), "kamokucd", "aitekamokumei", "zandaka"));
            // Item KH1 carries 10 units worth 50 from March; April ships 4 units worth 20, leaving
            // 6 worth 30.
            Assert.Equal("KH1:繰越:::::10:50|KH1::0:0:4:20:6:30", Rows(Show("L000000010", "1999-04-01", "1999-04-30", "HinmokuCd", "KH1"),
                "hinmokucd", "tekiyo", "nyukosuryo", "nyukokingaku", "shukkosuryo", "shukkokingaku", "zaikosuryo", "zaikokingaku"));
            DataTable shiwake = Show("L000000001", "1999-04-01", "1999-04-30", "KamokuCd", "K");
            // April's journal lines in date order, then a total row of 220 + 55 + 100 + 55 + 30 =
            // 460; the March sale falls outside the period.
            Assert.Equal("0410:K111:K401:220|0412:K501:K201:55|0420:K101:K111:100|0425:K201:K102:55|0428:K102:K101:30|:::460",
                Rows(shiwake, "denpyobi", "karikatakamokucd", "kashikatakamokucd", "kingaku"));
        }

        [Fact]
        public void TrialBalance_DebitsEqualCredits_AndDebitBalancesEqualCreditBalances()
        {
            DataTable dt = Show("L000000012", "1999-04-01", "1999-04-30");
            // The debit total equals the journal's 460.
            Assert.Equal(460m, Sum(dt, "karikatagaku"));
            Assert.Equal(Sum(dt, "karikatagaku"), Sum(dt, "kashikatagaku"));
            Assert.Equal(Sum(dt, "karikatazandaka"), Sum(dt, "kashikatazandaka"));
            Assert.Equal("合計:460:460", Rows(dt.AsEnumerable().Where(r => r["kubun"].ToString() == "合計").CopyToDataTable(), "kubun", "karikatagaku", "kashikatagaku"));
        }

        [Fact]
        public void BalanceSheet_BalancesWithTheProfitOfTheStatement()
        {
            DataTable pl = Show("L000000017", "1999-04-01", "1999-04-30");
            // Profit is revenue 220 minus expense 55, which gives 165.
            Assert.Equal("収益:K401:220|収益合計::220|費用:K501:55|費用合計::55|当期純利益::165", Rows(pl, "kubun", "kamokucd", "kingaku"));
            DataTable bs = Show("L000000016", "1999-04-01", "1999-04-30");
            Func<string, string> kingaku = name => bs.AsEnumerable().Single(r => r["kamokumei"].ToString() == name || r["kubun"].ToString() == name)["kingaku"].ToString();
            // Assets are cash 70 + bank -25 + receivables 230 = 275. Liabilities and equity are
            // payables 0 + profit 165 + carried profit 110 from the March sale = 275.
            Assert.Equal("275|275|165|110", string.Join("|", kingaku("資産合計"), kingaku("負債・純資産合計"), kingaku("当期純利益"), kingaku("前期繰越損益")));
        }

        [Fact]
        public void EmptyPeriod_ShowsNoRows()
        {
            // 1990 lies before every fixture slip, so each report, the ledgers included, must come
            // back with no rows at all.
            foreach (string kinoCd in new[] { "L000000001", "L000000003", "L000000008", "L000000010", "L000000012", "L000000016", "L000000017" })
            {
                Assert.Empty(Show(kinoCd, "1990-04-01", "1990-04-30").Rows);
            }
        }
    }
}
