using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 在庫発注一括作成
    /// </summary>
    public class IkkatsuShoriZaikoHatchuIkkatsuSakusei : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public IkkatsuShoriZaikoHatchuIkkatsuSakusei() { throw new NotImplementedException("在庫発注一括作成: 一括処理は未実装"); }

        #region -- バッチ処理共通
        public string GetKinoCd() { return "C000000003"; }
        public string Title { get { return "在庫発注一括作成"; } }

        public UserControl GetHeaderLayout() { throw new NotImplementedException("在庫発注一括作成: 一括処理は未実装"); }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader() { throw new NotImplementedException("在庫発注一括作成: 一括処理は未実装"); }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { throw new NotImplementedException("在庫発注一括作成: 一括処理は未実装"); }
        #endregion
    }
}
