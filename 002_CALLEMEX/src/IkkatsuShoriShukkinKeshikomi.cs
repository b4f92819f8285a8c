using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 出金消込
    /// </summary>
    public class IkkatsuShoriShukkinKeshikomi : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public IkkatsuShoriShukkinKeshikomi() { throw new NotImplementedException("出金消込: 一括処理は未実装"); }

        private HeaderShukkinKeshikomi _header = new HeaderShukkinKeshikomi();

        #region -- バッチ処理共通
        public string GetKinoCd() { return "H000000003"; }
        public string Title { get { return "出金消込"; } }

        public UserControl GetHeaderLayout() { return _header; }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader() { throw new NotImplementedException("出金消込: 一括処理は未実装"); }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { throw new NotImplementedException("出金消込: 一括処理は未実装"); }
        #endregion
    }
}
