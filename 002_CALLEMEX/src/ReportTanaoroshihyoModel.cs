namespace CALLEMEX
{
    /// <summary>
    /// 棚卸表
    /// </summary>
    public class ReportTanaoroshihyoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportTanaoroshihyoModel() : base("F000000008", "棚卸表")
        {
        }
    }
}
