using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 会計月次締
    /// </summary>
    public class IkkatsuShoriKaikeiGetsujime : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public IkkatsuShoriKaikeiGetsujime() { throw new NotImplementedException("会計月次締: 一括処理は未実装"); }

        #region -- バッチ処理共通
        public string GetKinoCd() { return "L000000002"; }
        public string Title { get { return "会計月次締"; } }

        public UserControl GetHeaderLayout() { throw new NotImplementedException("会計月次締: 一括処理は未実装"); }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader() { throw new NotImplementedException("会計月次締: 一括処理は未実装"); }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { throw new NotImplementedException("会計月次締: 一括処理は未実装"); }
        #endregion
    }
}
