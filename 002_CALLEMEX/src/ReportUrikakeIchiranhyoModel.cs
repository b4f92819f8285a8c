/*
 * Configures the receivables balance list, with one row per customer. It has no subtotal keys, and
 * all five money columns are listed for totals. The item code filter is taken out of the header.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 売掛残高一覧表: 得意先ごとに期首の前残 (期間前の売上-入金)、期間の売上・消費税・入金と残高
    /// </summary>
    public class ReportUrikakeIchiranhyoModel : ReportModelBase<HeaderReportDenpyo>
    {
        public ReportUrikakeIchiranhyoModel() : base("J000000006", "売掛残高一覧表")
        {
            // 入金は品目を持たず残高を品目で分けられないので、品目CDの条件は出さない
            this._header.textBoxHinmokuCd.Visible = this._header.Controls["labelHinmokuCd"].Visible = false;
        }

        protected override string[] ShokeiKeys => new string[0];

        protected override string[] GokeiFields => new string[] { "zenzan", "zeinukikingaku", "shohizeigaku", "nyukingaku", "zandaka" };

        protected override string[,] Columns => new string[,] {
            { "kubun", "" }, { "tokuisakicd", "得意先CD" }, { "tokuisakimei", "得意先名" }, { "tantoshaid", "担当者ID" }, { "tantoshamei", "担当者" },
            { "zenzan", "前残" }, { "zeinukikingaku", "売上金額" }, { "shohizeigaku", "消費税額" }, { "nyukingaku", "入金額" }, { "zandaka", "残高" } };
    }
}
