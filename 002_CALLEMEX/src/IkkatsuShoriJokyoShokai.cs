using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 状況照会
    /// </summary>
    public class IkkatsuShoriJokyoShokai : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public IkkatsuShoriJokyoShokai() { throw new NotImplementedException("状況照会: 一括処理は未実装"); }

        #region -- バッチ処理共通
        public string GetKinoCd() { return "Z000000006"; }
        public string Title { get { return "状況照会"; } }

        public UserControl GetHeaderLayout() { throw new NotImplementedException("状況照会: 一括処理は未実装"); }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader() { throw new NotImplementedException("状況照会: 一括処理は未実装"); }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { throw new NotImplementedException("状況照会: 一括処理は未実装"); }
        #endregion
    }
}
