using System;
using System.Windows.Forms;

namespace CALLEMEX
{

    /// <summary>
    /// 売上プルーフリスト用ヘッダー
    /// </summary>
    public partial class HeaderProofListUriage : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HeaderProofListUriage()
        {
            // Creates every search control and hooks Load; the public fields stay null until this
            // call, so it must come first.
            InitializeComponent();
        }

        /// <summary>
        /// コントロールロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HeaderProofListJuchu_Load(object sender, EventArgs e)
        {

        }

    }
}
