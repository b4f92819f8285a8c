using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 決算処理
    /// </summary>
    public class IkkatsuShoriKessan : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public IkkatsuShoriKessan() { throw new NotImplementedException("決算処理: 一括処理は未実装"); }

        #region -- バッチ処理共通
        public string GetKinoCd() { return "L000000015"; }
        public string Title { get { return "決算処理"; } }

        public UserControl GetHeaderLayout() { throw new NotImplementedException("決算処理: 一括処理は未実装"); }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader() { throw new NotImplementedException("決算処理: 一括処理は未実装"); }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { throw new NotImplementedException("決算処理: 一括処理は未実装"); }
        #endregion
    }
}
