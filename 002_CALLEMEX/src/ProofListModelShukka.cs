/*
 * Configures the shipment proof list for ProofListModelBase. The rows are shipped sales order
 * lines, so both column sets begin with the shipment number and date, followed by the sales order
 * number.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 出荷プルーフリスト（出荷確定した受注明細）
    /// </summary>
    public class ProofListModelShukka : ProofListModelBase<HeaderProofListShukka>
    {
        public ProofListModelShukka() : base("B000000006", "出荷プルーフリスト")
        {
        }

        /// <summary>
        /// The key field is the sales order number juchuno, not shukkano, even though shukkano is
        /// the first column in both lists.
        /// </summary>
        protected override string DenpyoNoField => "juchuno";

        /// <summary>
        /// The header set shows both aitemei and tokuisakimei as names. The line set keeps only
        /// aitemei.
        /// </summary>
        protected override string[,] DenpyoColumns => new string[,] {
            { "shukkano", "出荷No" }, { "shukkabi", "出荷日" }, { "juchuno", "受注No" }, { "juchubi", "受注日" }, { "torihikisakicd", "取引先CD" },
            { "aitemei", "取引先名" }, { "tokuisakimei", "得意先名" }, { "kingaku", "金額" }, { "shohizeigaku", "消費税額" }, { "shoninshaid", "承認者" },
            { "shoninnichiji", "承認日時" }, { "biko", "備考" }, { "shanaibiko", "社内備考" } };

        protected override string[,] MeisaiColumns => new string[,] {
            { "shukkano", "出荷No" }, { "shukkabi", "出荷日" }, { "juchuno", "受注No" }, { "torihikisakicd", "取引先CD" }, { "aitemei", "取引先名" },
            { "gyono", "行No" }, { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" }, { "suryo", "数量" }, { "tanicd", "単位" }, { "tanka", "単価" },
            { "kingaku", "金額" }, { "shohizeigaku", "消費税額" }, { "shukkajotai", "出荷状態" }, { "meisaibiko", "明細備考" } };
    }
}
