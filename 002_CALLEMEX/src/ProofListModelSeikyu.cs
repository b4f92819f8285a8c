/*
 * Configures the billing proof list. Only the header column set is overridden, with the same
 * balance fields as the advance billing list (previous billed, receipts, carry-over, sales, tax,
 * current billed). The key field and the line columns keep the ProofListModelBase defaults.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 請求プルーフリスト
    /// </summary>
    public class ProofListModelSeikyu : ProofListModelBase<HeaderProofListSeikyu>
    {
        public ProofListModelSeikyu() : base("J000000007", "請求プルーフリスト")
        {
        }

        protected override string[,] DenpyoColumns => new string[,] {
            { "seikyuno", "請求No" }, { "seikyushimebi", "請求締日" }, { "tokuisakicd", "得意先CD" }, { "tokuisakimei", "得意先名" }, { "zenkaiseikyugaku", "前回請求額" }, { "nyukingaku", "入金額" }, { "kurikoshigaku", "繰越額" }, { "uriagegaku", "売上額" }, { "shohizeigaku", "消費税額" }, { "konkaiseikyugaku", "今回請求額" }, { "nyukinyoteibi", "入金予定日" }, { "keshikomigaku", "消込額" }, { "shoninshaid", "承認者" }, { "shoninnichiji", "承認日時" }, { "biko", "備考" }, { "shanaibiko", "社内備考" } };
    }
}
