using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 出荷確定
    /// </summary>
    public class IkkatsuShoriShukkaKakutei : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public IkkatsuShoriShukkaKakutei() { throw new NotImplementedException("出荷確定: 一括処理は未実装"); }

        #region -- バッチ処理共通
        public string GetKinoCd() { return "B000000005"; }
        public string Title { get { return "出荷確定"; } }

        public UserControl GetHeaderLayout() { throw new NotImplementedException("出荷確定: 一括処理は未実装"); }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader() { throw new NotImplementedException("出荷確定: 一括処理は未実装"); }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { throw new NotImplementedException("出荷確定: 一括処理は未実装"); }
        #endregion
    }
}
