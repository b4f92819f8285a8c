namespace CALLEMEX
{
    /// <summary>
    /// 売上明細表（得意先別）
    /// </summary>
    public class ReportUriageMeisaihyoTokuisakiModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportUriageMeisaihyoTokuisakiModel() : base("E000000006", "売上明細表（得意先別）")
        {
        }
    }
}
