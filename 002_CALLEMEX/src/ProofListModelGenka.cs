/*
 * Configures the cost proof list for ProofListModelBase: genkano is the key, and there are
 * separate column sets for cost headers and for their item lines. Both sets carry the linked sales
 * number uriageno.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 原価プルーフリスト
    /// </summary>
    public class ProofListModelGenka : ProofListModelBase<HeaderProofListGenka>
    {
        public ProofListModelGenka() : base("I000000002", "原価プルーフリスト")
        {
        }

        protected override string DenpyoNoField => "genkano";

        protected override string[,] DenpyoColumns => new string[,] {
            { "genkano", "原価No" }, { "keijobi", "計上日" }, { "uriageno", "売上No" }, { "projectcd", "プロジェクトCD" }, { "kingaku", "金額" }, { "tantoshaid", "担当者" }, { "bushocd", "部署" }, { "shoninshaid", "承認者" }, { "shoninnichiji", "承認日時" }, { "biko", "備考" }, { "shanaibiko", "社内備考" } };

        /// <summary>
        /// Each item line repeats the header's key, date and sales number, then gives item,
        /// quantity, unit, price and amount, followed by the debit and credit account codes of the
        /// line.
        /// </summary>
        protected override string[,] MeisaiColumns => new string[,] {
            { "genkano", "原価No" }, { "keijobi", "計上日" }, { "uriageno", "売上No" }, { "gyono", "行No" }, { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" }, { "suryo", "数量" }, { "tanicd", "単位" }, { "tanka", "単価" }, { "kingaku", "金額" }, { "genkakarikatakamokucd", "借方科目" }, { "genkakashikatakamokucd", "貸方科目" }, { "meisaibiko", "明細備考" } };
    }
}
