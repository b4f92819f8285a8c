using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 仕入作成
    /// </summary>
    public class IkkatsuShoriShiireSakusei : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public IkkatsuShoriShiireSakusei() { throw new NotImplementedException("仕入作成: 一括処理は未実装"); }

        #region -- バッチ処理共通
        public string GetKinoCd() { return "D000000002"; }
        public string Title { get { return "仕入作成"; } }

        public UserControl GetHeaderLayout() { throw new NotImplementedException("仕入作成: 一括処理は未実装"); }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader() { throw new NotImplementedException("仕入作成: 一括処理は未実装"); }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { throw new NotImplementedException("仕入作成: 一括処理は未実装"); }
        #endregion
    }
}
