/*
 * Configures the stocktaking sheet. The header is reshaped so that only one date is entered, and
 * the columns list stock per warehouse, location, item and lot.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 棚卸表 (tanaoroshihyo: 棚卸日時点の倉庫の帳簿在庫。実在庫数は記入欄)
    /// </summary>
    public class ReportTanaoroshihyoModel : ReportModelBase<HeaderReportZaiko>
    {
        public ReportTanaoroshihyoModel() : base("F000000008", "棚卸表")
        {
            this._header.labelKikan.Text = "棚卸日";
            // Hiding the from-date picker and its separator, then moving the to-date picker into
            // their place, leaves a single visible date box: the to-date picker.
            this._header.dateTimePickerKikanFr.Visible = this._header.labelKara.Visible = false;
            this._header.dateTimePickerKikanTo.Left = this._header.dateTimePickerKikanFr.Left;
        }

        protected override string[,] Columns => new string[,] {
            { "sokocd", "倉庫CD" }, { "sokomei", "倉庫名" }, { "locationcd", "ロケーション" }, { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" },
            { "kikaku", "規格" }, { "kataban", "型番" }, { "lotno", "ロットNo" }, { "tanimei", "単位" }, { "chobosuryo", "帳簿数" },
            { "jitsuzaikosuryo", "実在庫数" } };
    }
}
