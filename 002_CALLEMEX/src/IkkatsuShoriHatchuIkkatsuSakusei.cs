using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 発注一括作成
    /// </summary>
    public class IkkatsuShoriHatchuIkkatsuSakusei : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public IkkatsuShoriHatchuIkkatsuSakusei() { throw new NotImplementedException("発注一括作成: 一括処理は未実装"); }

        #region -- バッチ処理共通
        public string GetKinoCd() { return "C000000002"; }
        public string Title { get { return "発注一括作成"; } }

        public UserControl GetHeaderLayout() { throw new NotImplementedException("発注一括作成: 一括処理は未実装"); }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader() { throw new NotImplementedException("発注一括作成: 一括処理は未実装"); }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { throw new NotImplementedException("発注一括作成: 一括処理は未実装"); }
        #endregion
    }
}
