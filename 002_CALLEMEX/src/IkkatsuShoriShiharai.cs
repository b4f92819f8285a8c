/*
 * Creates payment records for a cutoff date and an optional supplier code, and lists them in a
 * grid. InitHeader sets the default date and wires the display action to Hyoji and the run action
 * to ToolStripMenuItemShori_Click. InitMeisai must store the grid before Hyoji can fill it. A run
 * confirms, calls IkkatsuShoriSeikyu.ShimeShori with this class's own slip type and a
 * single-insert callback, logs the count and redisplays.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 支払締処理
    /// </summary>
    public class IkkatsuShoriShiharai : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        /// <summary>
        /// Public so it can be passed as the slip-type argument of ShimeShori, as the run does
        /// below.
        /// </summary>
        public const string DenpyoShuruiCd = "SHIHARAI";

        private HeaderIkkatsuShoriJoken _header = new HeaderIkkatsuShoriJoken("支払締日", "仕入先cd", false);

        private DataGridView _dv;

        #region -- バッチ処理共通
        public string GetKinoCd() { return "K000000001"; }
        public string Title { get { return "支払締処理"; } }

        public UserControl GetHeaderLayout() { return _header; }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader()
        {
            // Defaults the cutoff to the day before the date CommonFuncs.GetDateTruncDay returns
            // for today.
            _header.dateTimePickerKijunbi.Value = CommonFuncs.GetDateTruncDay(DateTime.Today).AddDays(-1);
            HeaderIkkatsuShoriJoken.InitMenu(_header, "支払締処理を実行", (s, e) => Hyoji(), ToolStripMenuItemShori_Click);
        }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { _dv = dv; HeaderIkkatsuShoriJoken.InitGrid(dv); }
        #endregion

        /// <summary>
        /// Rebuilt per call from the current header. Unlike the advance-billing parameters it has
        /// no kind code and uses shiiresakicd; a blank supplier box sends an empty string.
        /// </summary>
        private Dictionary<string, object> GetParam()
        {
            return new Dictionary<string, object> {
                { "shimebi", _header.dateTimePickerKijunbi.Value.Date },
                { "shiiresakicd", _header.textBoxCd.Text.Trim() },
                { "userid", CommonInfo.GetInstance().LoginUserId } };
        }

        /// <summary>
        /// 締日の支払を表示する
        /// </summary>
        private void Hyoji()
        {
            DataTable dt = DbAccess.GetInstance().ExecuteQuery("Shiharai.GetTaisho", GetParam());
            HeaderIkkatsuShoriJoken.ShowGrid(_dv, dt, "支払No", "仕入先cd", "仕入先", "支払締日", "前回支払額", "出金額", "繰越額", "仕入額", "消費税額", "今回支払額", "支払予定日");
        }

        /// <summary>
        /// 締日の支払を作成する (締処理の排他をかけて insertshiharai を実行)
        /// </summary>
        private void ToolStripMenuItemShori_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(string.Format("{0:yyyy/MM/dd}締の支払を作成します。よろしいですか？", _header.dateTimePickerKijunbi.Value), Title,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            try
            {
                // Null fills the customer slot and the trimmed supplier code the next. The
                // callback runs one insert, with no history step, and takes the first cell of its
                // first row as the count.
                int count = IkkatsuShoriSeikyu.ShimeShori(GetKinoCd(), DenpyoShuruiCd, null, _header.textBoxCd.Text.Trim(),
                    (execQuery, execNonQuery) => Convert.ToInt32(execQuery("Shiharai.InsertShiharai", GetParam()).Rows[0][0]));
                // The log entry records the cutoff date and the count returned above.
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("支払締 {0:yyyy/MM/dd}", _header.dateTimePickerKijunbi.Value), count);
                Hyoji();
                MessageBox.Show(string.Format("{0}件の支払を作成しました。", count), Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Every exception is shown as a message box and swallowed.
                MessageBox.Show(ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
