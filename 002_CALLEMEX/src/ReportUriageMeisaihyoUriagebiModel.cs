namespace CALLEMEX
{
    /// <summary>
    /// 売上明細表（売上日別）
    /// </summary>
    public class ReportUriageMeisaihyoUriagebiModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportUriageMeisaihyoUriagebiModel() : base("E000000003", "売上明細表（売上日別）")
        {
        }
    }
}
