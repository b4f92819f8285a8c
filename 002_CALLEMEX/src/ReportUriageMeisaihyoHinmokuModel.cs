/*
 * Reuses the sales-date detail report with its own code and title, putting the item code first in
 * Replace1 and subtotalling per item code and name.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 売上明細表（品目別）
    /// </summary>
    public class ReportUriageMeisaihyoHinmokuModel : ReportUriageMeisaihyoUriagebiModel
    {
        public ReportUriageMeisaihyoHinmokuModel() : base("E000000004", "売上明細表（品目別）")
        {
        }

        protected override string Replace1 => "m.hinmokucd, d.uriagebi, d.uriageno, m.gyono";

        protected override string[] ShokeiKeys => new string[] { "hinmokucd", "hinmokumei" };
    }
}
