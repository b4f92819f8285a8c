/*
 * Collection schedule by person in charge. It reuses the parent's query and totals, but sorts by
 * tantoshaid first and subtotals per tantoshaid. tantoshamei is copied from the first row of each
 * group into the subtotal row.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 回収予定表（担当別）: 回収予定表を得意先の社内担当者ごとに小計
    /// </summary>
    public class ReportKaishuYoteihyoTantobetsuModel : ReportKaishuYoteihyoModel
    {
        public ReportKaishuYoteihyoTantobetsuModel() : base("J000000005", "回収予定表（担当別）")
        {
        }

        protected override string Replace1 => "tantoshaid, kaishuyoteibi, tokuisakicd, shimebi";

        protected override string[] ShokeiKeys => new string[] { "tantoshaid", "tantoshamei" };
    }
}
