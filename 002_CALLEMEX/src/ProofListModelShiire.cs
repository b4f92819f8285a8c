/*
 * Configures the purchase proof list for ProofListModelBase: shiireno is the key, and there are
 * column sets for purchase headers and purchase lines, with suppliers as the counterparty.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 仕入プルーフリスト
    /// </summary>
    public class ProofListModelShiire : ProofListModelBase<HeaderProofListShiire>
    {
        public ProofListModelShiire() : base("D000000003", "仕入プルーフリスト")
        {
        }

        protected override string DenpyoNoField => "shiireno";

        protected override string[,] DenpyoColumns => new string[,] {
            { "shiireno", "仕入No" }, { "shiirebi", "仕入日" }, { "shiiresakicd", "仕入先CD" }, { "aitemei", "仕入先名" }, { "projectcd", "プロジェクトCD" }, { "kingaku", "金額" }, { "shohizeigaku", "消費税額" }, { "tantoshaid", "担当者" }, { "bushocd", "部署" }, { "shoninshaid", "承認者" }, { "shoninnichiji", "承認日時" }, { "biko", "備考" }, { "shanaibiko", "社内備考" } };

        /// <summary>
        /// Unlike the order-type lists, purchase lines carry a lot number (lotno) between the item
        /// name and the quantity.
        /// </summary>
        protected override string[,] MeisaiColumns => new string[,] {
            { "shiireno", "仕入No" }, { "shiirebi", "仕入日" }, { "shiiresakicd", "仕入先CD" }, { "aitemei", "仕入先名" }, { "gyono", "行No" }, { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" }, { "lotno", "ロットNo" }, { "suryo", "数量" }, { "tanicd", "単位" }, { "tanka", "単価" }, { "kingaku", "金額" }, { "shohizeigaku", "消費税額" }, { "meisaibiko", "明細備考" } };
    }
}
