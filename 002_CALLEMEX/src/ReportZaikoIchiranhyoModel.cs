/*
 * Configures the stock list as a one-date report, subtotalled per item code and name, with stock
 * quantity and value totalled. Rows are broken down to warehouse, location and lot.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 在庫一覧表 (getzaikolocation: 基準日時点の品目・倉庫・ロケーション・ロット別の在庫と標準原価での金額)
    /// </summary>
    public class ReportZaikoIchiranhyoModel : ReportModelBase<HeaderReportZaiko>
    {
        public ReportZaikoIchiranhyoModel() : base("F000000007", "在庫一覧表")
        {
            this._header.labelKikan.Text = "基準日";
            // Uses the same header reshaping as the stocktaking sheet: the from-date picker and
            // its separator vanish, and the to-date picker takes their place as the single 基準日
            // box.
            this._header.dateTimePickerKikanFr.Visible = this._header.labelKara.Visible = false;
            this._header.dateTimePickerKikanTo.Left = this._header.dateTimePickerKikanFr.Left;
        }

        protected override string[] ShokeiKeys => new string[] { "hinmokucd", "hinmokumei" };

        protected override string[] GokeiFields => new string[] { "zaikosuryo", "zaikokingaku" };

        protected override string[,] Columns => new string[,] {
            { "kubun", "" }, { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" }, { "kikaku", "規格" }, { "sokocd", "倉庫CD" }, { "sokomei", "倉庫名" },
            { "locationcd", "ロケーション" }, { "lotno", "ロットNo" }, { "zaikosuryo", "在庫数" }, { "tanimei", "単位" },
            { "tanka", "標準原価" }, { "zaikokingaku", "在庫金額" } };
    }
}
