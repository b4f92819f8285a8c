/*
 * Customer-by-customer ledger of receivable accounts: the same KamokuMei filter as the receivables
 * book, with TorihikisakiBetsu switched on.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 売掛元帳: 科目名に「売掛」を含む科目の得意先ごとの繰越と期間の仕訳、残高
    /// </summary>
    public class ReportUrikakeMotochoModel : ReportMotochoModelBase
    {
        public ReportUrikakeMotochoModel() : base("L000000008", "売掛金元帳")
        {
        }

        protected override string KamokuMei => "%売掛%";

        protected override bool TorihikisakiBetsu => true;
    }
}
