namespace CALLEMEX
{
    /// <summary>
    /// 在庫元帳
    /// </summary>
    public class ReportZaikoMotochoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportZaikoMotochoModel() : base("F000000003", "在庫元帳")
        {
        }
    }
}
