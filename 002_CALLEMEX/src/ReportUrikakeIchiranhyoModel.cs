namespace CALLEMEX
{
    /// <summary>
    /// 売掛残高一覧表
    /// </summary>
    public class ReportUrikakeIchiranhyoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportUrikakeIchiranhyoModel() : base("J000000006", "売掛残高一覧表")
        {
        }
    }
}
