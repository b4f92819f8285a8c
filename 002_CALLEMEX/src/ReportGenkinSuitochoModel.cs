namespace CALLEMEX
{
    /// <summary>
    /// 現金出納帳
    /// </summary>
    public class ReportGenkinSuitochoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportGenkinSuitochoModel() : base("L000000006", "現金出納帳")
        {
        }
    }
}
