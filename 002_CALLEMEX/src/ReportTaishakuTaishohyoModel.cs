/*
 * Configures the balance sheet like the profit and loss statement, with the plain header and
 * columns only. It adds a classification column between the kubun marker and the account code.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 貸借対照表: 期間末の資産と負債・純資産 (前期繰越損益と期首からの当期純利益を含む) の科目ごとの残高と合計
    /// </summary>
    public class ReportTaishakuTaishohyoModel : ReportKaikeiModelBase<HeaderReport>
    {
        public ReportTaishakuTaishohyoModel() : base("L000000016", "貸借対照表")
        {
        }

        protected override string[,] Columns => new string[,] {
            { "kubun", "" }, { "kamokubunruimei", "分類" }, { "kamokucd", "科目CD" }, { "kamokumei", "勘定科目" }, { "kingaku", "金額" } };
    }
}
