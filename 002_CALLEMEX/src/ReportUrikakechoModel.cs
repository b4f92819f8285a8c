namespace CALLEMEX
{
    /// <summary>
    /// 売掛帳
    /// </summary>
    public class ReportUrikakechoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportUrikakechoModel() : base("L000000004", "売掛帳")
        {
        }
    }
}
