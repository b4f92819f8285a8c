namespace CALLEMEX
{
    /// <summary>
    /// 請求明細表
    /// </summary>
    public class ReportSeikyuMeisaihyoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportSeikyuMeisaihyoModel() : base("J000000002", "請求明細表")
        {
        }
    }
}
