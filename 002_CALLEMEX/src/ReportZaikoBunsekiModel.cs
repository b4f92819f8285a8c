/*
 * Configures the stock analysis report by its columns alone. Per item and warehouse it shows the
 * opening balance, receipts, issues and stock, then the gap to target stock, the turnover and the
 * stock value.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 在庫分析 (getzaikomotocho を品目・倉庫ごとに集計: 前残・入庫・出庫・残高、適正在庫との差、回転率、在庫金額)
    /// </summary>
    public class ReportZaikoBunsekiModel : ReportModelBase<HeaderReportZaiko>
    {
        public ReportZaikoBunsekiModel() : base("F000000009", "在庫分析")
        {
        }

        protected override string[,] Columns => new string[,] {
            { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" }, { "sokocd", "倉庫CD" }, { "sokomei", "倉庫名" }, { "zenzan", "前残" },
            { "nyukosuryo", "入庫数" }, { "shukkosuryo", "出庫数" }, { "zaikosuryo", "在庫数" }, { "tanimei", "単位" },
            { "tekiseizaikosu", "適正在庫数" }, { "kabusoku", "過不足" }, { "kaitenritsu", "回転率" }, { "zaikokingaku", "在庫金額" } };
    }
}
