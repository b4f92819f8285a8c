namespace CALLEMEX
{
    /// <summary>
    /// 買掛帳
    /// </summary>
    public class ReportKaikakechoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportKaikakechoModel() : base("L000000005", "買掛帳")
        {
        }
    }
}
