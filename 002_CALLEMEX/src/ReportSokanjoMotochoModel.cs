namespace CALLEMEX
{
    /// <summary>
    /// 総勘定元帳
    /// </summary>
    public class ReportSokanjoMotochoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportSokanjoMotochoModel() : base("L000000003", "総勘定元帳")
        {
        }
    }
}
