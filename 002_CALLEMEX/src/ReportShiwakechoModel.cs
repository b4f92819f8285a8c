/*
 * Configures the journal on the accounting base with the accounting header. An empty ShokeiKeys
 * array gives no subtotal grouping, kingaku is the only field listed for totals, and each row
 * shows a detail line with its debit and credit accounts.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 仕訳帳: 期間の伝票の明細ごとの借方・貸方科目と金額
    /// </summary>
    public class ReportShiwakechoModel : ReportKaikeiModelBase<HeaderReportKaikei>
    {
        public ReportShiwakechoModel() : base("L000000001", "仕訳帳")
        {
        }

        protected override string[] ShokeiKeys => new string[0];

        protected override string[] GokeiFields => new string[] { "kingaku" };

        protected override string[,] Columns => new string[,] {
            { "kubun", "" }, { "denpyobi", "日付" }, { "denpyokb", "伝票" }, { "denpyono", "伝票No" }, { "gyono", "行No" },
            { "karikatakamokucd", "借方科目CD" }, { "karikatakamokumei", "借方科目" }, { "kashikatakamokucd", "貸方科目CD" }, { "kashikatakamokumei", "貸方科目" },
            { "kingaku", "金額" }, { "torihikisakicd", "取引先CD" }, { "torihikisakimei", "取引先名" }, { "tekiyo", "摘要" } };
    }
}
