/*
 * Reuses the sales-date detail report with its own code and title, putting the slip's staff ID
 * first in Replace1 and subtotalling per staff ID and name.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 売上明細表（担当者別）
    /// </summary>
    public class ReportUriageMeisaihyoTantoshaModel : ReportUriageMeisaihyoUriagebiModel
    {
        public ReportUriageMeisaihyoTantoshaModel() : base("E000000005", "売上明細表（担当者別）")
        {
        }

        protected override string Replace1 => "d.tantoshaid, d.uriagebi, d.uriageno, m.gyono";

        protected override string[] ShokeiKeys => new string[] { "tantoshaid", "tantoshamei" };
    }
}
