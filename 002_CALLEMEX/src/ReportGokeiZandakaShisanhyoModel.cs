/*
 * Trial balance over accounts. It uses the default SQL name, which comes from the class name:
 * ReportGokeiZandakaShisanhyoModel with "Report" and "Model" removed gives
 * Report.GokeiZandakaShisanhyo. It receives kishubi through ReportKaikeiModelBase.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 合計残高試算表: 勘定科目ごとの期間の借方・貸方合計と期間末の借方・貸方残高 (期首より前の損益は前期繰越損益)
    /// </summary>
    public class ReportGokeiZandakaShisanhyoModel : ReportKaikeiModelBase<HeaderReport>
    {
        public ReportGokeiZandakaShisanhyoModel() : base("L000000012", "合計残高試算表")
        {
        }

        /// <summary>
        /// An empty key array, rather than null, makes AddShokei skip subtotals but still append
        /// one 合計 row when any rows exist.
        /// </summary>
        protected override string[] ShokeiKeys => new string[0];

        protected override string[] GokeiFields => new string[] { "karikatazandaka", "karikatagaku", "kashikatagaku", "kashikatazandaka" };

        /// <summary>
        /// The kubun column with an empty heading is where AddShokei writes 合計, so the query has to
        /// return a kubun column.
        /// </summary>
        protected override string[,] Columns => new string[,] {
            { "kubun", "" }, { "kamokubunruimei", "分類" }, { "kamokucd", "科目CD" }, { "kamokumei", "勘定科目" },
            { "karikatazandaka", "借方残高" }, { "karikatagaku", "借方合計" }, { "kashikatagaku", "貸方合計" }, { "kashikatazandaka", "貸方残高" } };
    }
}
