/*
 * Configures the sales order proof list for ProofListModelBase: juchuno is the key, and there are
 * column sets for order headers and order lines. Customer code and name appear in both sets.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 受注プルーフリスト
    /// </summary>
    public class ProofListModelJuchu : ProofListModelBase<HeaderProofListJuchu>
    {
        public ProofListModelJuchu() : base("B000000002", "受注プルーフリスト")
        {
        }

        protected override string DenpyoNoField => "juchuno";

        protected override string[,] DenpyoColumns => new string[,] {
            { "juchuno", "受注No" }, { "juchubi", "受注日" }, { "tokuisakicd", "得意先CD" }, { "tokuisakimei", "得意先名" },
            { "projectcd", "プロジェクトCD" }, { "kingaku", "金額" }, { "shohizeigaku", "消費税額" }, { "tantoshaid", "担当者" },
            { "bushocd", "部署" }, { "shoninshaid", "承認者" }, { "shoninnichiji", "承認日時" }, { "biko", "備考" }, { "shanaibiko", "社内備考" } };

        /// <summary>
        /// Besides item, quantity, price, amount, tax and due date, each order line shows three
        /// separate status fields: order state, purchase state and shipping state.
        /// </summary>
        protected override string[,] MeisaiColumns => new string[,] {
            { "juchuno", "受注No" }, { "juchubi", "受注日" }, { "tokuisakicd", "得意先CD" }, { "tokuisakimei", "得意先名" },
            { "gyono", "行No" }, { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" }, { "suryo", "数量" }, { "tanicd", "単位" },
            { "tanka", "単価" }, { "kingaku", "金額" }, { "shohizeigaku", "消費税額" }, { "nokibi", "納期" },
            { "juchujotai", "受注状態" }, { "hatchujotai", "発注状態" }, { "shukkajotai", "出荷状態" }, { "meisaibiko", "明細備考" } };
    }
}
