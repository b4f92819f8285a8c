/*
 * Cash book: runs the shared ledger logic of ReportMotochoModelBase for accounts whose name
 * matches the pattern %現金%, with one balance per account.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 現金出納帳: 科目名に「現金」を含む科目の繰越と期間の入金・出金、残高
    /// </summary>
    public class ReportGenkinSuitochoModel : ReportMotochoModelBase
    {
        public ReportGenkinSuitochoModel() : base("L000000006", "現金出納帳")
        {
        }

        protected override string KamokuMei => "%現金%";
    }
}
