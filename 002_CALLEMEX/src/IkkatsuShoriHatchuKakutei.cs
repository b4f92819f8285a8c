using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 発注確定
    /// </summary>
    public class IkkatsuShoriHatchuKakutei : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public IkkatsuShoriHatchuKakutei() { throw new NotImplementedException("発注確定: 一括処理は未実装"); }

        #region -- バッチ処理共通
        public string GetKinoCd() { return "C000000004"; }
        public string Title { get { return "発注確定"; } }

        public UserControl GetHeaderLayout() { throw new NotImplementedException("発注確定: 一括処理は未実装"); }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader() { throw new NotImplementedException("発注確定: 一括処理は未実装"); }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { throw new NotImplementedException("発注確定: 一括処理は未実装"); }
        #endregion
    }
}
