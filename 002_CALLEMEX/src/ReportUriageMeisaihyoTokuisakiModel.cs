/*
 * Reuses the sales-date detail report with its own code and title, putting the customer code first
 * in Replace1 and subtotalling per customer code and name.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 売上明細表（得意先別）
    /// </summary>
    public class ReportUriageMeisaihyoTokuisakiModel : ReportUriageMeisaihyoUriagebiModel
    {
        public ReportUriageMeisaihyoTokuisakiModel() : base("E000000006", "売上明細表（得意先別）")
        {
        }

        protected override string Replace1 => "d.tokuisakicd, d.uriagebi, d.uriageno, m.gyono";

        protected override string[] ShokeiKeys => new string[] { "tokuisakicd", "tokuisakimei" };
    }
}
