/*
 * Configures the receipt proof list for ProofListModelBase: nyukinno is the key, and there are
 * column sets for receipt headers and receipt lines, with customers as the counterparty.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 入金プルーフリスト
    /// </summary>
    public class ProofListModelNyukin : ProofListModelBase<HeaderProofListNyukin>
    {
        public ProofListModelNyukin() : base("G000000003", "入金プルーフリスト")
        {
        }

        protected override string DenpyoNoField => "nyukinno";

        protected override string[,] DenpyoColumns => new string[,] {
            { "nyukinno", "入金No" }, { "nyukinbi", "入金日" }, { "tokuisakicd", "得意先CD" }, { "aitemei", "得意先名" }, { "projectcd", "プロジェクトCD" }, { "kingaku", "金額" }, { "shohizeigaku", "消費税額" }, { "tantoshaid", "担当者" }, { "bushocd", "部署" }, { "shoninshaid", "承認者" }, { "shoninnichiji", "承認日時" }, { "biko", "備考" }, { "shanaibiko", "社内備考" } };

        /// <summary>
        /// Each receipt line carries a settlement type, a receipt type read from the generic field
        /// kb, the amount, the tax and the bank account code kozacd.
        /// </summary>
        protected override string[,] MeisaiColumns => new string[,] {
            { "nyukinno", "入金No" }, { "nyukinbi", "入金日" }, { "tokuisakicd", "得意先CD" }, { "aitemei", "得意先名" }, { "gyono", "行No" }, { "kessaikb", "決済区分" }, { "kb", "入金区分" }, { "kingaku", "入金金額" }, { "shohizeigaku", "消費税額" }, { "kozacd", "口座" }, { "meisaibiko", "明細備考" } };
    }
}
