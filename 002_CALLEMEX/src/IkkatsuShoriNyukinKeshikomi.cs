using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 入金消込
    /// </summary>
    public class IkkatsuShoriNyukinKeshikomi : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public IkkatsuShoriNyukinKeshikomi() { throw new NotImplementedException("入金消込: 一括処理は未実装"); }

        private HeaderNyukinKeshikomi _header = new HeaderNyukinKeshikomi();

        #region -- バッチ処理共通
        public string GetKinoCd() { return "G000000002"; }
        public string Title { get { return "入金消込"; } }

        public UserControl GetHeaderLayout() { return _header; }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader() { throw new NotImplementedException("入金消込: 一括処理は未実装"); }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { throw new NotImplementedException("入金消込: 一括処理は未実装"); }
        #endregion
    }
}
