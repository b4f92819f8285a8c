namespace CALLEMEX
{
    /// <summary>
    /// 発注書
    /// </summary>
    public class ReportHatchushoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportHatchushoModel() : base("C000000005", "発注書")
        {
        }
    }
}
