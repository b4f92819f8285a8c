/*
 * Configures the estimate proof list for ProofListModelBase: mitsumorino is the key, and there are
 * column sets for estimate headers and lines. The customer code comes from tokuisakicd, while the
 * customer name is read from the aitemei field.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 見積プルーフリスト
    /// </summary>
    public class ProofListModelMitsumori : ProofListModelBase<HeaderProofListMitsumori>
    {
        public ProofListModelMitsumori() : base("A000000002", "見積プルーフリスト")
        {
        }

        protected override string DenpyoNoField => "mitsumorino";

        protected override string[,] DenpyoColumns => new string[,] {
            { "mitsumorino", "見積No" }, { "mitsumoribi", "見積日" }, { "tokuisakicd", "得意先CD" }, { "aitemei", "得意先名" }, { "projectcd", "プロジェクトCD" }, { "kingaku", "金額" }, { "shohizeigaku", "消費税額" }, { "tantoshaid", "担当者" }, { "bushocd", "部署" }, { "shoninshaid", "承認者" }, { "shoninnichiji", "承認日時" }, { "biko", "備考" }, { "shanaibiko", "社内備考" } };

        /// <summary>
        /// The lines show item, quantity, unit, unit price, amount and tax, with no due date
        /// column.
        /// </summary>
        protected override string[,] MeisaiColumns => new string[,] {
            { "mitsumorino", "見積No" }, { "mitsumoribi", "見積日" }, { "tokuisakicd", "得意先CD" }, { "aitemei", "得意先名" }, { "gyono", "行No" }, { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" }, { "suryo", "数量" }, { "tanicd", "単位" }, { "tanka", "単価" }, { "kingaku", "金額" }, { "shohizeigaku", "消費税額" }, { "meisaibiko", "明細備考" } };
    }
}
