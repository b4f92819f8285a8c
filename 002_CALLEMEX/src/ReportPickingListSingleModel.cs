namespace CALLEMEX
{
    /// <summary>
    /// シングルピッキングリスト
    /// </summary>
    public class ReportPickingListSingleModel : ReportModelBase<System.Windows.Forms.UserControl>
    {
        public ReportPickingListSingleModel() : base("B000000003", "シングルピッキングリスト")
        {
        }
    }
}
