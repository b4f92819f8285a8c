/*
 * Configures the billing detail report. The period label reads 請求締日, subtotals are keyed on bill
 * number, closing date and customer, and kingaku and shohizeigaku are the fields listed for
 * totals. Both of these fields are also among the printed columns.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 請求明細表: 締日が期間内の請求ごとに、含めた伝票 (売上・入金・受注) の明細と請求の小計
    /// </summary>
    public class ReportSeikyuMeisaihyoModel : ReportModelBase<HeaderReportDenpyo>
    {
        public ReportSeikyuMeisaihyoModel() : base("J000000002", "請求明細表")
        {
            this._header.labelKikan.Text = "請求締日";
        }

        protected override string[] ShokeiKeys => new string[] { "seikyuno", "seikyushimebi", "tokuisakicd", "tokuisakimei" };

        protected override string[] GokeiFields => new string[] { "kingaku", "shohizeigaku" };

        protected override string[,] Columns => new string[,] {
            { "kubun", "" }, { "seikyuno", "請求No" }, { "seikyushimebi", "締日" }, { "tokuisakicd", "得意先CD" }, { "tokuisakimei", "得意先名" },
            { "gyono", "行No" }, { "denpyokbmei", "伝票" }, { "denpyono", "伝票No" }, { "denpyobi", "伝票日付" }, { "kingaku", "金額" },
            { "shohizeigaku", "消費税額" }, { "konkaiseikyugaku", "今回請求額" }, { "nyukinyoteibi", "入金予定日" } };
    }
}
