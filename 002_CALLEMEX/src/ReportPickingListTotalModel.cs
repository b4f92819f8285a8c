/*
 * Configures the total picking list with the same order-date label and report kind as the single
 * list, but with columns for one line per item, warehouse and unit, carrying the order count and
 * earliest due date.
 */
namespace CALLEMEX
{
    /// <summary>
    /// トータルピッキングリスト (受注日が期間内で未出荷の受注明細の数量を品目・出庫倉庫・単位ごとに合計)
    /// </summary>
    public class ReportPickingListTotalModel : ReportModelBase<HeaderReportDenpyo>
    {
        public ReportPickingListTotalModel() : base("B000000004", "トータルピッキングリスト")
        {
            this._header.labelKikan.Text = "受注日";
        }

        protected override string[,] Columns => new string[,] {
            { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" }, { "kikaku", "規格" }, { "suryo", "数量" }, { "tanimei", "単位" },
            { "shukkosokocd", "出庫倉庫" }, { "sokomei", "倉庫名" }, { "juchukensu", "受注件数" }, { "nokibi", "最短納期" },
            { "zaikolocation", "ロケーション:ロット=在庫数" } };

        protected override CommonDbFunc.EnumChohyoKb? ChohyoKb => CommonDbFunc.EnumChohyoKb.PickkingList;
    }
}
