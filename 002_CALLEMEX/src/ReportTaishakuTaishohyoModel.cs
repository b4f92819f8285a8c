namespace CALLEMEX
{
    /// <summary>
    /// 貸借対照表
    /// </summary>
    public class ReportTaishakuTaishohyoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportTaishakuTaishohyoModel() : base("L000000016", "貸借対照表")
        {
        }
    }
}
