/*
 * Accounts payable subledger: ledger rows for accounts matching %買掛%. TorihikisakiBetsu is true,
 * so balances are built per account and supplier, and the partner columns come first.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 買掛元帳: 科目名に「買掛」を含む科目の仕入先ごとの繰越と期間の仕訳、残高
    /// </summary>
    public class ReportKaikakeMotochoModel : ReportMotochoModelBase
    {
        public ReportKaikakeMotochoModel() : base("L000000009", "買掛金元帳")
        {
        }

        protected override string KamokuMei => "%買掛%";

        protected override bool TorihikisakiBetsu => true;
    }
}
