/*
 * Configures the stock movement proof list for ProofListModelBase: ukeharaino is the key, and
 * there are column sets for movement headers and lines. There are no counterparty columns, and the
 * amounts are labelled as stock amounts.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 受払プルーフリスト
    /// </summary>
    public class ProofListModelUkeharai : ProofListModelBase<HeaderProofListUkeharai>
    {
        public ProofListModelUkeharai() : base("F000000006", "受払プルーフリスト")
        {
        }

        protected override string DenpyoNoField => "ukeharaino";

        protected override string[,] DenpyoColumns => new string[,] {
            { "ukeharaino", "受払No" }, { "ukeharaibi", "受払日" }, { "projectcd", "プロジェクトCD" }, { "kingaku", "在庫金額" }, { "tantoshaid", "担当者" }, { "bushocd", "部署" }, { "shoninshaid", "承認者" }, { "shoninnichiji", "承認日時" }, { "biko", "備考" }, { "shanaibiko", "社内備考" } };

        /// <summary>
        /// Each line names the warehouse the stock leaves (shukkosokocd) and the one it enters
        /// (nyukosokocd), along with the lot number.
        /// </summary>
        protected override string[,] MeisaiColumns => new string[,] {
            { "ukeharaino", "受払No" }, { "ukeharaibi", "受払日" }, { "gyono", "行No" }, { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" }, { "lotno", "ロットNo" }, { "suryo", "数量" }, { "tanicd", "単位" }, { "tanka", "在庫単価" }, { "kingaku", "在庫金額" }, { "shukkosokocd", "出庫倉庫" }, { "nyukosokocd", "入庫倉庫" }, { "meisaibiko", "明細備考" } };
    }
}
