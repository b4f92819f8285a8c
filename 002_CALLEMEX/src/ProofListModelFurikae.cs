/*
 * Configures the transfer proof list for ProofListModelBase to use. It names the field that
 * identifies a transfer and lists the columns for transfer headers and for their detail lines;
 * fetching and showing the rows happens in the base class.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 振替プルーフリスト
    /// </summary>
    public class ProofListModelFurikae : ProofListModelBase<HeaderProofListFurikae>
    {
        public ProofListModelFurikae() : base("L000000014", "振替プルーフリスト")
        {
        }

        /// <summary>
        /// furikaeno identifies a transfer and is the first column in both lists.
        /// </summary>
        protected override string DenpyoNoField => "furikaeno";

        protected override string[,] DenpyoColumns => new string[,] {
            { "furikaeno", "振替No" }, { "hasseibi", "発生日" }, { "denpyoshuruicd", "伝票種類" }, { "motodenpyono", "元伝票No" }, { "projectcd", "プロジェクトCD" }, { "kingaku", "金額" }, { "tantoshaid", "担当者" }, { "bushocd", "部署" }, { "shoninshaid", "承認者" }, { "shoninnichiji", "承認日時" }, { "biko", "備考" }, { "shanaibiko", "社内備考" } };

        /// <summary>
        /// Each detail row repeats the header's number, date, type and source document number,
        /// followed by the line number, transfer amount and the debit and credit account codes.
        /// </summary>
        protected override string[,] MeisaiColumns => new string[,] {
            { "furikaeno", "振替No" }, { "hasseibi", "発生日" }, { "denpyoshuruicd", "伝票種類" }, { "motodenpyono", "元伝票No" }, { "gyono", "行No" }, { "kingaku", "振替金額" }, { "furikaekarikatakamokucd", "借方科目" }, { "furikaekashikatakamokucd", "貸方科目" }, { "meisaibiko", "明細備考" } };
    }
}
