namespace CALLEMEX
{
    /// <summary>
    /// 在庫分析
    /// </summary>
    public class ReportZaikoBunsekiModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportZaikoBunsekiModel() : base("F000000009", "在庫分析")
        {
        }
    }
}
