/*
 * Configures the profit and loss statement on the accounting base with the plain header, setting
 * only its columns: a kubun marker, account code, name and amount.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 損益計算書: 期間の収益・費用の科目ごとの金額と合計、当期純利益
    /// </summary>
    public class ReportSonekiKeisanshoModel : ReportKaikeiModelBase<HeaderReport>
    {
        public ReportSonekiKeisanshoModel() : base("L000000017", "損益計算書")
        {
        }

        protected override string[,] Columns => new string[,] {
            { "kubun", "" }, { "kamokucd", "科目CD" }, { "kamokumei", "勘定科目" }, { "kingaku", "金額" } };
    }
}
