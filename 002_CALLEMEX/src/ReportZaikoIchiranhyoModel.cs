namespace CALLEMEX
{
    /// <summary>
    /// 在庫一覧表
    /// </summary>
    public class ReportZaikoIchiranhyoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportZaikoIchiranhyoModel() : base("F000000007", "在庫一覧表")
        {
        }
    }
}
