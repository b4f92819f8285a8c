namespace CALLEMEX
{
    /// <summary>
    /// 商品有高帳
    /// </summary>
    public class ReportShohinAridakachoModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportShohinAridakachoModel() : base("L000000010", "商品有高帳")
        {
        }
    }
}
