/*
 * Prints purchase orders, one sheet per order whose lines fall in the displayed period, using the
 * same header and line data as order entry. Setting ChohyoKb makes the base add a print menu item.
 * During Insatsu, GetInsatsuData yields each order lazily, and InsertHakkoRireki records the issue
 * right after that order's file is written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CALLEMEX
{
    /// <summary>
    /// 発注書 (発注日が期間内の発注明細。発注ごとに発注入力と同じ伝票・明細で1枚印刷)
    /// </summary>
    public class ReportHatchushoModel : ReportModelBase<HeaderReportDenpyo>
    {
        public ReportHatchushoModel() : base("C000000005", "発注書")
        {
            // _header is created by the base field initializer, so it already exists when this
            // constructor body runs.
            this._header.labelKikan.Text = "発注日";
        }

        protected override string[,] Columns => new string[,] {
            { "hatchuno", "発注No" }, { "hatchubi", "発注日" }, { "shiiresakicd", "仕入先CD" }, { "shiiresakimei", "仕入先名" },
            { "gyono", "行No" }, { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" }, { "suryo", "数量" }, { "tanimei", "単位" },
            { "tanka", "単価" }, { "kingaku", "金額" }, { "shohizeigaku", "消費税額" }, { "nokibi", "納期" }, { "tantoshaid", "担当者" } };

        protected override CommonDbFunc.EnumChohyoKb? ChohyoKb => CommonDbFunc.EnumChohyoKb.Hatchusho;

        protected override IEnumerable<Tuple<DataRow, DataTable>> GetInsatsuData(DataTable dt)
        {
            // ShokeiKeys is left null, so the displayed table has no subtotal rows and every
            // hatchuno value is a real order. Distinct gives one sheet per order even when the
            // order has many lines.
            foreach (object hatchuNo in dt.AsEnumerable().Select(x => x["hatchuno"]).Distinct())
            {
                var param = new Dictionary<string, object> { { "hatchuno", hatchuNo } };
                // Both queries run only when Insatsu asks for the next sheet. Rows[0] requires
                // Hatchu.GetDenpyo to return at least one row for each order number; otherwise an
                // exception is thrown and Insatsu's handler shows it.
                yield return Tuple.Create(DbAccess.GetInstance().ExecuteQuery("Hatchu.GetDenpyo", param).Rows[0], DbAccess.GetInstance().ExecuteQuery("Hatchu.GetMeisai", param));
            }
        }

        /// <summary>
        /// 発注書1枚ごとに、発注入力の印刷と同じく帳票発行履歴とその内訳 (発注伝票) を登録する
        /// </summary>
        protected override void InsertHakkoRireki(DataRow denpyoDr)
        {
            // Each call fetches a new report number from ChohyoHakkoRireki.GetChohyoNo, so every
            // printed sheet gets its own number. The order date is the base date, and the order
            // number and order document type identify the covered document.
            NyuryokuModelJuchu.InsertChohyoHakkoRireki(denpyoDr, CommonDbFunc.EnumChohyoKb.Hatchusho,
                Convert.ToDecimal(DbAccess.GetInstance().ExecuteQuery("ChohyoHakkoRireki.GetChohyoNo", new Dictionary<string, object>()).Rows[0][0]),
                Convert.ToDateTime(denpyoDr["hatchubi"]), Convert.ToDecimal(denpyoDr["hatchuno"]), NyuryokuModelHatchu.DenpyoShuruiCd);
        }
    }
}
