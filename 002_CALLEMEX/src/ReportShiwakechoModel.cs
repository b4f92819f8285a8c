namespace CALLEMEX
{
    /// <summary>
    /// 仕訳帳
    /// </summary>
    public class ReportShiwakechoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportShiwakechoModel() : base("L000000001", "仕訳帳")
        {
        }
    }
}
