namespace CALLEMEX
{
    /// <summary>
    /// 売上明細表（品目別）
    /// </summary>
    public class ReportUriageMeisaihyoHinmokuModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportUriageMeisaihyoHinmokuModel() : base("E000000004", "売上明細表（品目別）")
        {
        }
    }
}
