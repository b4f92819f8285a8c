using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 受払一括作成
    /// </summary>
    public class IkkatsuShoriUkeharaiIkkatsuSakusei : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public IkkatsuShoriUkeharaiIkkatsuSakusei() { throw new NotImplementedException("受払一括作成: 一括処理は未実装"); }

        #region -- バッチ処理共通
        public string GetKinoCd() { return "F000000004"; }
        public string Title { get { return "受払一括作成"; } }

        public UserControl GetHeaderLayout() { throw new NotImplementedException("受払一括作成: 一括処理は未実装"); }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader() { throw new NotImplementedException("受払一括作成: 一括処理は未実装"); }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { throw new NotImplementedException("受払一括作成: 一括処理は未実装"); }
        #endregion
    }
}
