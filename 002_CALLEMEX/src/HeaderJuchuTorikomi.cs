using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 受注取込のヘッダ: 取込ファイル (CSV)、参照ボタン、実行ボタン
    /// </summary>
    public partial class HeaderJuchuTorikomi : UserControl
    {
        public HeaderJuchuTorikomi()
        {
            InitializeComponent();
        }
    }
}
