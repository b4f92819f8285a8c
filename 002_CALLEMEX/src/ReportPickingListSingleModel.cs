/*
 * Configures the single picking list and splits its data so that each order prints on its own. The
 * header period is the order date, and the report kind is the picking-list value that the total
 * list also uses. GetInsatsuData turns the flat result into one entry per order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CALLEMEX
{
    /// <summary>
    /// シングルピッキングリスト (受注日が期間内で未出荷の受注明細を受注ごとに、出庫倉庫の在庫のロケーション・ロットとともに。受注ごとに1枚印刷)
    /// </summary>
    public class ReportPickingListSingleModel : ReportModelBase<HeaderReportDenpyo>
    {
        public ReportPickingListSingleModel() : base("B000000003", "シングルピッキングリスト")
        {
            this._header.labelKikan.Text = "受注日";
        }

        protected override string[,] Columns => new string[,] {
            { "juchuno", "受注No" }, { "juchubi", "受注日" }, { "tokuisakicd", "得意先CD" }, { "tokuisakimei", "得意先名" },
            { "gyono", "行No" }, { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" }, { "kikaku", "規格" }, { "suryo", "数量" },
            { "tanimei", "単位" }, { "nokibi", "納期" }, { "shukkosokocd", "出庫倉庫" }, { "sokomei", "倉庫名" },
            { "zaikolocation", "ロケーション:ロット=在庫数" }, { "shukkajotaimei", "出荷状態" } };

        protected override CommonDbFunc.EnumChohyoKb? ChohyoKb => CommonDbFunc.EnumChohyoKb.PickkingList;

        protected override IEnumerable<Tuple<DataRow, DataTable>> GetInsatsuData(DataTable dt)
        {
            // Rows are grouped on juchuno in first-seen order, and each group yields its first row
            // and a copy of all its rows. Rows for orders 1, 1 and 2 therefore give two entries,
            // of two rows and one row.
            return dt.AsEnumerable().GroupBy(x => x["juchuno"]).Select(x => Tuple.Create(x.First(), x.CopyToDataTable()));
        }
    }
}
