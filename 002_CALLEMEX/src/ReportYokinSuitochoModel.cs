namespace CALLEMEX
{
    /// <summary>
    /// 預金出納帳
    /// </summary>
    public class ReportYokinSuitochoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportYokinSuitochoModel() : base("L000000007", "預金出納帳")
        {
        }
    }
}
