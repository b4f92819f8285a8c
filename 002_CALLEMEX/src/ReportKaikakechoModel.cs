/*
 * Accounts payable book: the same %買掛% accounts as the subledger, but with TorihikisakiBetsu left
 * false, so balances run per account only.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 買掛帳: 科目名に「買掛」を含む科目の繰越と期間の仕訳、残高
    /// </summary>
    public class ReportKaikakechoModel : ReportMotochoModelBase
    {
        public ReportKaikakechoModel() : base("L000000005", "買掛帳")
        {
        }

        protected override string KamokuMei => "%買掛%";
    }
}
