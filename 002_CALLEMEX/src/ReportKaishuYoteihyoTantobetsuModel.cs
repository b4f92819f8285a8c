namespace CALLEMEX
{
    /// <summary>
    /// 回収予定表（担当別）
    /// </summary>
    public class ReportKaishuYoteihyoTantobetsuModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportKaishuYoteihyoTantobetsuModel() : base("J000000005", "回収予定表（担当別）")
        {
        }
    }
}
