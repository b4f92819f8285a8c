using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 前受請求
    /// </summary>
    public class IkkatsuShoriSeikyuMaeuke : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public IkkatsuShoriSeikyuMaeuke() { throw new NotImplementedException("前受請求: 一括処理は未実装"); }

        #region -- バッチ処理共通
        public string GetKinoCd() { return "J000000003"; }
        public string Title { get { return "前受請求"; } }

        public UserControl GetHeaderLayout() { throw new NotImplementedException("前受請求: 一括処理は未実装"); }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader() { throw new NotImplementedException("前受請求: 一括処理は未実装"); }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { throw new NotImplementedException("前受請求: 一括処理は未実装"); }
        #endregion
    }
}
