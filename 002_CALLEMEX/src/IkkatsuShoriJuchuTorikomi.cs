using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 受注取込
    /// </summary>
    public class IkkatsuShoriJuchuTorikomi : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public IkkatsuShoriJuchuTorikomi() { throw new NotImplementedException("受注取込: 一括処理は未実装"); }

        #region -- バッチ処理共通
        public string GetKinoCd() { return "B000000007"; }
        public string Title { get { return "受注取込"; } }

        public UserControl GetHeaderLayout() { throw new NotImplementedException("受注取込: 一括処理は未実装"); }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader() { throw new NotImplementedException("受注取込: 一括処理は未実装"); }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { throw new NotImplementedException("受注取込: 一括処理は未実装"); }
        #endregion
    }
}
