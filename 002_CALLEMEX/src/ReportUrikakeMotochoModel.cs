namespace CALLEMEX
{
    /// <summary>
    /// 売掛金元帳
    /// </summary>
    public class ReportUrikakeMotochoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportUrikakeMotochoModel() : base("L000000008", "売掛金元帳")
        {
        }
    }
}
