/*
 * Deposit cash book: the ledger base with KamokuMei set to %預金%, which picks accounts whose names
 * contain 預金.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 預金出納帳: 科目名に「預金」を含む科目の繰越と期間の預入・引出、残高
    /// </summary>
    public class ReportYokinSuitochoModel : ReportMotochoModelBase
    {
        public ReportYokinSuitochoModel() : base("L000000007", "預金出納帳")
        {
        }

        protected override string KamokuMei => "%預金%";
    }
}
