/*
 * Shows a status list from a single query. There is no processing step: the grid is filled when
 * the detail area is initialized and again on the display command.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 状況照会
    /// </summary>
    public class IkkatsuShoriJokyoShokai : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        private HeaderIkkatsuShoriJoken _header = new HeaderIkkatsuShoriJoken(null, null, false);

        private DataGridView _dv;

        #region -- バッチ処理共通
        public string GetKinoCd() { return "Z000000006"; }
        public string Title { get { return "状況照会"; } }

        public UserControl GetHeaderLayout() { return _header; }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader()
        {
            // Null text and a null handler are passed for the execute command, so only display is
            // wired here.
            HeaderIkkatsuShoriJoken.InitMenu(_header, null, (s, e) => Hyoji(), null);
        }

        /// <summary>明細部DGV初期表示時処理 (開いたときに状況を表示する)</summary>
        public void InitMeisai(DataGridView dv) { _dv = dv; HeaderIkkatsuShoriJoken.InitGrid(dv); Hyoji(); }
        #endregion

        /// <summary>
        /// 処理中の排他と、済んだ締処理 (請求締・前受請求・支払締・会計月次締・決算) を表示する
        /// </summary>
        private void Hyoji()
        {
            // The query gets an empty parameter set, so nothing in the header affects it.
            HeaderIkkatsuShoriJoken.ShowGrid(_dv, DbAccess.GetInstance().ExecuteQuery("JokyoShokai.GetJokyo", new Dictionary<string, object>()),
                "種別", "内容", "対象", "利用者", "端末", "日時");
        }
    }
}
