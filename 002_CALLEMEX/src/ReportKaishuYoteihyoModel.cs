namespace CALLEMEX
{
    /// <summary>
    /// 回収予定表
    /// </summary>
    public class ReportKaishuYoteihyoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportKaishuYoteihyoModel() : base("J000000004", "回収予定表")
        {
        }
    }
}
