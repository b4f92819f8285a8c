/*
 * Provides a header user control of filter inputs, mostly paired from/to fields for numbers, dates
 * and amounts plus free-text note fields, all created and placed by InitializeComponent.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 前受請求一覧ヘッダコントロールクラス
    /// </summary>
    public partial class HeaderProofListMaeukeSeikyu : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// CALLEMEX.HeaderProofListMaeukeSeikyu constructor
        /// </summary>
        public HeaderProofListMaeukeSeikyu()
        {
            // Must run first, because it creates every public control field.
            this.InitializeComponent();
        }

        /// <summary>
        /// Raised by the dateTimePickerDenpyoSakuseibiFr picker.
        /// </summary>
        private void dateTimePickerMaukeNyukinYoteibiFr_ValueChanged(object sender, System.EventArgs e)
        {

        }

        private void label8_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Raised by the dateTimePickerDenpyoSakuseibiTo picker.
        /// </summary>
        private void dateTimePickerMaukeNyukinYoteibiTo_ValueChanged(object sender, System.EventArgs e)
        {

        }

        private void HeaderProofListJuchu_Load(object sender, System.EventArgs e)
        {

        }
    }
}
