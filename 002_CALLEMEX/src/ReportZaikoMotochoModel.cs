/*
 * Configures the stock ledger with the period label reading 受払日. Each row is one receipt or issue
 * line per item and warehouse, showing the lot, quantities in and out, resulting stock, unit cost
 * and remarks.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 在庫元帳 (getzaikomotocho: 品目・倉庫ごとの前残、期間の入庫・出庫と残高)
    /// </summary>
    public class ReportZaikoMotochoModel : ReportModelBase<HeaderReportZaiko>
    {
        public ReportZaikoMotochoModel() : base("F000000003", "在庫元帳")
        {
            this._header.labelKikan.Text = "受払日";
        }

        protected override string[,] Columns => new string[,] {
            { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" }, { "sokocd", "倉庫CD" }, { "sokomei", "倉庫名" }, { "ukeharaibi", "受払日" },
            { "ukeharaino", "受払No" }, { "gyono", "行No" }, { "lotno", "ロットNo" }, { "nyukosuryo", "入庫数" }, { "shukkosuryo", "出庫数" },
            { "zaikosuryo", "在庫数" }, { "tanimei", "単位" }, { "zaikotanka", "在庫単価" }, { "biko", "備考" } };
    }
}
