/*
 * Defines the lot trace report by settings alone: a report code and title for the base, a header
 * whose period label reads 受払日, and the fields shown per row.
 */
namespace CALLEMEX
{
    /// <summary>
    /// ロットトレース (view_lot のロットごとに、期間の受払明細と元の仕入・売上伝票)
    /// </summary>
    public class ReportModelLotTrace : ReportModelBase<HeaderReportZaiko>
    {
        public ReportModelLotTrace() : base("F000000010", "ロットトレース")
        {
            this._header.labelKikan.Text = "受払日";
        }

        /// <summary>
        /// Each row pairs a result field with its heading, running from the lot through the
        /// movement line to the purchase and sales slips.
        /// </summary>
        protected override string[,] Columns => new string[,] {
            { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" }, { "lotno", "ロットNo" }, { "seizobi", "製造日" }, { "shohikigen", "消費期限" },
            { "lotzaikosuryo", "ロット在庫数" }, { "ukeharaibi", "受払日" }, { "ukeharaino", "受払No" }, { "gyono", "行No" },
            { "ukeharaikbmei", "受払" }, { "shukkosokocd", "出庫倉庫" }, { "nyukosokocd", "入庫倉庫" }, { "suryo", "数量" }, { "tanimei", "単位" },
            { "shiireno", "仕入No" }, { "shiiresakicd", "仕入先CD" }, { "uriageno", "売上No" }, { "tokuisakicd", "得意先CD" }, { "tokuisakimei", "得意先名" } };
    }
}
