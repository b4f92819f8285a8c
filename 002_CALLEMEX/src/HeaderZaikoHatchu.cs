/*
 * Header control for bulk order creation; the constructor only builds the designer layout, whose
 * controls are public.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 在庫発注一括作成のヘッダ: 仕入先CD (空はすべて)、発注日、実行ボタン
    /// </summary>
    public partial class HeaderZaikoHatchu : UserControl
    {
        public HeaderZaikoHatchu()
        {
            InitializeComponent();
        }
    }
}
