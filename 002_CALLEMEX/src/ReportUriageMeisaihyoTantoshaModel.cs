namespace CALLEMEX
{
    /// <summary>
    /// 売上明細表（担当者別）
    /// </summary>
    public class ReportUriageMeisaihyoTantoshaModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportUriageMeisaihyoTantoshaModel() : base("E000000005", "売上明細表（担当者別）")
        {
        }
    }
}
