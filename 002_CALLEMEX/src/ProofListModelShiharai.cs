/*
 * Configures the payment proof list. Only the header column set is overridden; the rest keeps the
 * ProofListModelBase defaults. The columns mirror the billing list on the supplier side: previous
 * paid amount, disbursements, carry-over, purchases, tax, current payment, scheduled payment date
 * and cleared amount.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 支払プルーフリスト
    /// </summary>
    public class ProofListModelShiharai : ProofListModelBase<HeaderProofListShiharai>
    {
        public ProofListModelShiharai() : base("K000000002", "支払プルーフリスト")
        {
        }

        protected override string[,] DenpyoColumns => new string[,] {
            { "shiharaino", "支払No" }, { "shiharaishimebi", "支払締日" }, { "shiiresakicd", "仕入先CD" }, { "shiiresakimei", "仕入先名" }, { "zenkaishiharaigaku", "前回支払額" }, { "shukkingaku", "出金額" }, { "kurikoshigaku", "繰越額" }, { "shiiregaku", "仕入額" }, { "shohizeigaku", "消費税額" }, { "konkaishiharaigaku", "今回支払額" }, { "shiharaiyoteibi", "支払予定日" }, { "keshikomigaku", "消込額" }, { "shoninshaid", "承認者" }, { "shoninnichiji", "承認日時" }, { "biko", "備考" }, { "shanaibiko", "社内備考" } };
    }
}
