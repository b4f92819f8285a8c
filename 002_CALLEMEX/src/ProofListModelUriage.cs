/*
 * Configures the sales proof list for ProofListModelBase: uriageno is the key, and there are
 * column sets for sales headers and sales lines, with customers as the counterparty.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 売上プルーフリスト
    /// </summary>
    public class ProofListModelUriage : ProofListModelBase<HeaderProofListUriage>
    {
        public ProofListModelUriage() : base("E000000007", "売上プルーフリスト")
        {
        }

        protected override string DenpyoNoField => "uriageno";

        protected override string[,] DenpyoColumns => new string[,] {
            { "uriageno", "売上No" }, { "uriagebi", "売上日" }, { "tokuisakicd", "得意先CD" }, { "aitemei", "得意先名" }, { "projectcd", "プロジェクトCD" }, { "kingaku", "金額" }, { "shohizeigaku", "消費税額" }, { "tantoshaid", "担当者" }, { "bushocd", "部署" }, { "shoninshaid", "承認者" }, { "shoninnichiji", "承認日時" }, { "biko", "備考" }, { "shanaibiko", "社内備考" } };

        /// <summary>
        /// Like purchase lines, sales lines include a lot number before the quantity.
        /// </summary>
        protected override string[,] MeisaiColumns => new string[,] {
            { "uriageno", "売上No" }, { "uriagebi", "売上日" }, { "tokuisakicd", "得意先CD" }, { "aitemei", "得意先名" }, { "gyono", "行No" }, { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" }, { "lotno", "ロットNo" }, { "suryo", "数量" }, { "tanicd", "単位" }, { "tanka", "単価" }, { "kingaku", "金額" }, { "shohizeigaku", "消費税額" }, { "meisaibiko", "明細備考" } };
    }
}
