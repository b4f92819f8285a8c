/*
 * Configures the merchandise ledger. Its constructor leaves the header untouched, and only the
 * columns are set: quantity and amount for receipts, issues and the remaining balance.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 商品有高帳: 品目ごとの繰越と期間の受払 (入庫・出庫の数量と金額)、残高
    /// </summary>
    public class ReportShohinAridakachoModel : ReportModelBase<HeaderReportZaiko>
    {
        public ReportShohinAridakachoModel() : base("L000000010", "商品有高帳")
        {
        }

        protected override string[,] Columns => new string[,] {
            { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" }, { "ukeharaibi", "受払日" }, { "ukeharaino", "受払No" }, { "gyono", "行No" },
            { "lotno", "ロットNo" }, { "tekiyo", "摘要" }, { "zaikotanka", "単価" }, { "nyukosuryo", "受入数" }, { "nyukokingaku", "受入金額" },
            { "shukkosuryo", "払出数" }, { "shukkokingaku", "払出金額" }, { "zaikosuryo", "残高数" }, { "zaikokingaku", "残高金額" } };
    }
}
