/*
 * Creates advance billing for the header's date and customer code and lists the results in a grid.
 * InitHeader wires the display action to Hyoji and the run action to ToolStripMenuItemShori_Click.
 * InitMeisai stores the grid that Hyoji fills, so it must run before any display. Both actions
 * read the header afresh through GetParam. A run asks for confirmation, then passes
 * IkkatsuShoriSeikyu.ShimeShori a callback that inserts the billing rows and their history, logs
 * the count and redisplays.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 前受請求
    /// </summary>
    public class IkkatsuShoriSeikyuMaeuke : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        private HeaderIkkatsuShoriJoken _header = new HeaderIkkatsuShoriJoken("前受請求日", "得意先cd", false);

        /// <summary>
        /// Null until InitMeisai runs; Hyoji passes it straight to ShowGrid.
        /// </summary>
        private DataGridView _dv;

        #region -- バッチ処理共通
        public string GetKinoCd() { return "J000000003"; }
        public string Title { get { return "前受請求"; } }

        public UserControl GetHeaderLayout() { return _header; }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader()
        {
            _header.dateTimePickerKijunbi.Value = DateTime.Today;
            HeaderIkkatsuShoriJoken.InitMenu(_header, "前受請求を作成", (s, e) => Hyoji(), ToolStripMenuItemShori_Click);
        }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { _dv = dv; HeaderIkkatsuShoriJoken.InitGrid(dv); }
        #endregion

        /// <summary>
        /// Built anew on each call so every query sees the current header. seikyukb is fixed to
        /// "2", only the date part of the picker is sent, and an empty customer box gives an empty
        /// string.
        /// </summary>
        private Dictionary<string, object> GetParam()
        {
            return new Dictionary<string, object> {
                { "seikyukb", "2" },
                { "shimebi", _header.dateTimePickerKijunbi.Value.Date },
                { "tokuisakicd", _header.textBoxCd.Text.Trim() },
                { "userid", CommonInfo.GetInstance().LoginUserId } };
        }

        /// <summary>
        /// 前受請求日の前受請求を表示する
        /// </summary>
        private void Hyoji()
        {
            DataTable dt = DbAccess.GetInstance().ExecuteQuery("Seikyu.GetTaisho", GetParam());
            HeaderIkkatsuShoriJoken.ShowGrid(_dv, dt, "前受請求No", "得意先cd", "得意先", "前受請求日", "前回請求額", "入金額", "繰越額", "前受額", "消費税額", "請求額", "入金予定日");
        }

        /// <summary>
        /// 前受請求日までの受注のうち前受請求の済んでいないものから、得意先の前受入金割合で前受請求を作る
        /// </summary>
        private void ToolStripMenuItemShori_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(string.Format("{0:yyyy/MM/dd}までの受注の前受請求を作成します。よろしいですか？", _header.dateTimePickerKijunbi.Value), Title,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            try
            {
                // The customer code goes in the fourth argument and null in the fifth, the reverse
                // of the payment close. The callback inserts first, then writes history with a
                // fresh parameter set, and returns the first cell of the insert's result as the
                // count.
                int count = IkkatsuShoriSeikyu.ShimeShori(GetKinoCd(), IkkatsuShoriSeikyu.DenpyoShuruiCd, _header.textBoxCd.Text.Trim(), null, (execQuery, execNonQuery) =>
                {
                    int ret = Convert.ToInt32(execQuery("Seikyu.InsertMaeukeSeikyu", GetParam()).Rows[0][0]);
                    execQuery("Seikyu.InsertRireki", GetParam());
                    return ret;
                });
                // Reached only when ShimeShori returned without throwing, so failed runs are not
                // logged.
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("前受請求 {0:yyyy/MM/dd}", _header.dateTimePickerKijunbi.Value), count);
                Hyoji();
                MessageBox.Show(string.Format("{0}件の前受請求を作成しました。", count), Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Any failure from ShimeShori, the log or the refresh ends here as a message box;
                // nothing is rethrown.
                MessageBox.Show(ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
