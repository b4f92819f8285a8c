namespace CALLEMEX
{
    /// <summary>
    /// 出金プルーフリスト
    /// </summary>
    public class ProofListModelShukkin : ProofListModelBase<HeaderProofListShukkin>
    {
        /// <summary>
        /// Configures the disbursement proof list for ProofListModelBase: shukkinno is the key, and
        /// there are column sets for disbursement headers and lines. It is the supplier-side
        /// counterpart of the receipt proof list.
        /// </summary>
        public ProofListModelShukkin() : base("H000000002", "出金プルーフリスト")
        {
        }

        protected override string DenpyoNoField => "shukkinno";

        protected override string[,] DenpyoColumns => new string[,] {
            { "shukkinno", "出金No" }, { "shukkinbi", "出金日" }, { "shiiresakicd", "仕入先CD" }, { "aitemei", "仕入先名" }, { "projectcd", "プロジェクトCD" }, { "kingaku", "金額" }, { "shohizeigaku", "消費税額" }, { "tantoshaid", "担当者" }, { "bushocd", "部署" }, { "shoninshaid", "承認者" }, { "shoninnichiji", "承認日時" }, { "biko", "備考" }, { "shanaibiko", "社内備考" } };

        /// <summary>
        /// Like receipt lines, each disbursement line has a settlement type, a type read from the
        /// generic field kb, the amount, the tax and the account code.
        /// </summary>
        protected override string[,] MeisaiColumns => new string[,] {
            { "shukkinno", "出金No" }, { "shukkinbi", "出金日" }, { "shiiresakicd", "仕入先CD" }, { "aitemei", "仕入先名" }, { "gyono", "行No" }, { "kessaikb", "決済区分" }, { "kb", "出金区分" }, { "kingaku", "出金金額" }, { "shohizeigaku", "消費税額" }, { "kozacd", "口座" }, { "meisaibiko", "明細備考" } };
    }
}
