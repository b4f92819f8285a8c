/*
 * Receivables book: ReportMotochoModelBase narrowed by a %-wrapped KamokuMei to accounts whose
 * name contains 売掛.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 売掛帳: 科目名に「売掛」を含む科目の繰越と期間の仕訳、残高
    /// </summary>
    public class ReportUrikakechoModel : ReportMotochoModelBase
    {
        public ReportUrikakechoModel() : base("L000000004", "売掛帳")
        {
        }

        protected override string KamokuMei => "%売掛%";
    }
}
