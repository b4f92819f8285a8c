using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 在庫単価計算
    /// </summary>
    public class IkkatsuShoriZaikoTankaKeisan : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public IkkatsuShoriZaikoTankaKeisan() { throw new NotImplementedException("在庫単価計算: 一括処理は未実装"); }

        #region -- バッチ処理共通
        public string GetKinoCd() { return "F000000005"; }
        public string Title { get { return "在庫単価計算"; } }

        public UserControl GetHeaderLayout() { throw new NotImplementedException("在庫単価計算: 一括処理は未実装"); }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader() { throw new NotImplementedException("在庫単価計算: 一括処理は未実装"); }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { throw new NotImplementedException("在庫単価計算: 一括処理は未実装"); }
        #endregion
    }
}
