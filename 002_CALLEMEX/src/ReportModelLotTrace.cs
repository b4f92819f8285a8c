namespace CALLEMEX
{
    /// <summary>
    /// ロットトレース
    /// </summary>
    public class ReportModelLotTrace : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportModelLotTrace() : base("F000000010", "ロットトレース")
        {
        }
    }
}
