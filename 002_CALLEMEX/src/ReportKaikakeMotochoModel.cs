namespace CALLEMEX
{
    /// <summary>
    /// 買掛金元帳
    /// </summary>
    public class ReportKaikakeMotochoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportKaikakeMotochoModel() : base("L000000009", "買掛金元帳")
        {
        }
    }
}
