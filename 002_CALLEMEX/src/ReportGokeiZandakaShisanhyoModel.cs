namespace CALLEMEX
{
    /// <summary>
    /// 合計残高試算表
    /// </summary>
    public class ReportGokeiZandakaShisanhyoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportGokeiZandakaShisanhyoModel() : base("L000000012", "合計残高試算表")
        {
        }
    }
}
