namespace CALLEMEX
{
    /// <summary>
    /// トータルピッキングリスト
    /// </summary>
    public class ReportPickingListTotalModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportPickingListTotalModel() : base("B000000004", "トータルピッキングリスト")
        {
        }
    }
}
