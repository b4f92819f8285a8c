namespace CALLEMEX
{
    /// <summary>
    /// 損益計算書
    /// </summary>
    public class ReportSonekiKeisanshoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportSonekiKeisanshoModel() : base("L000000017", "損益計算書")
        {
        }
    }
}
