/*
 * Billing close screen. Hyoji lists the billings for the header close date and customer code, and
 * executing creates them by running Seikyu.InsertSeikyu under a close lock. ShimeShori is public
 * and static so other close screens can reuse it. It takes a lock by document type and customer or
 * supplier code, runs the given delegate in one TransactionExecute call and releases the lock
 * afterwards in every case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 請求締処理
    /// </summary>
    public class IkkatsuShoriSeikyu : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public const string DenpyoShuruiCd = "SEIKYU";

        private HeaderIkkatsuShoriJoken _header = new HeaderIkkatsuShoriJoken("請求締日", "得意先cd", false);

        private DataGridView _dv;

        #region -- バッチ処理共通
        public string GetKinoCd() { return "J000000001"; }
        public string Title { get { return "請求締処理"; } }

        public UserControl GetHeaderLayout() { return _header; }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader()
        {
            // 前月末締を初期値にする
            _header.dateTimePickerKijunbi.Value = CommonFuncs.GetDateTruncDay(DateTime.Today).AddDays(-1);
            HeaderIkkatsuShoriJoken.InitMenu(_header, "請求締処理を実行", (s, e) => Hyoji(), ToolStripMenuItemShori_Click);
        }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { _dv = dv; HeaderIkkatsuShoriJoken.InitGrid(dv); }
        #endregion

        /// <summary>
        /// One parameter set serves both listing and creation, so both use the same close date,
        /// customer code and seikyukb "1".
        /// </summary>
        private Dictionary<string, object> GetParam()
        {
            return new Dictionary<string, object> {
                { "seikyukb", "1" },
                { "shimebi", _header.dateTimePickerKijunbi.Value.Date },
                { "tokuisakicd", _header.textBoxCd.Text.Trim() },
                { "userid", CommonInfo.GetInstance().LoginUserId } };
        }

        /// <summary>
        /// 締日の請求を表示する
        /// </summary>
        private void Hyoji()
        {
            DataTable dt = DbAccess.GetInstance().ExecuteQuery("Seikyu.GetTaisho", GetParam());
            HeaderIkkatsuShoriJoken.ShowGrid(_dv, dt, "請求No", "得意先cd", "得意先", "請求締日", "前回請求額", "入金額", "繰越額", "売上額", "消費税額", "今回請求額", "入金予定日");
        }

        /// <summary>
        /// 締日の請求を作成する (締処理の排他をかけて insertseikyu を実行)
        /// </summary>
        private void ToolStripMenuItemShori_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(string.Format("{0:yyyy/MM/dd}締の請求を作成します。よろしいですか？", _header.dateTimePickerKijunbi.Value), Title,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            try
            {
                // The created count is the first column of the first row returned by the insert
                // query, converted to int.
                int count = IkkatsuShoriSeikyu.ShimeShori(GetKinoCd(), DenpyoShuruiCd, _header.textBoxCd.Text.Trim(), null,
                    (execQuery, execNonQuery) => Convert.ToInt32(execQuery("Seikyu.InsertSeikyu", GetParam()).Rows[0][0]));
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("請求締 {0:yyyy/MM/dd}", _header.dateTimePickerKijunbi.Value), count);
                Hyoji();
                MessageBox.Show(string.Format("{0}件の請求を作成しました。", count), Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 締処理の排他 (得意先・仕入先ごと、空白は全件) をかけて shori を一つのトランザクションで実行し、その戻り値を返す
        /// </summary>
        public static int ShimeShori(string kinoCd, string denpyoShuruiCd, string tokuisakiCd, string shiiresakiCd, DbAccess.ExequteNonQueryCallBackDelegate shori)
        {
            DbAccess dba = DbAccess.GetInstance();
            CommonDbFunc.HaitaInfo haita = new CommonDbFunc.HaitaInfo();
            haita.HaitaKb = CommonDbFunc.EnumHaitaKb.Shimeshori;
            haita.DenpyoShuruiCd = denpyoShuruiCd;
            // DenpyoNo is empty because this lock covers a close run, not particular documents.
            haita.DenpyoNo = new decimal[0];
            // Null or empty codes become a single space, which the summary calls all; this screen
            // passes supplier null, so ShiiresakiCd is " ".
            haita.TokuisakiCd = string.IsNullOrEmpty(tokuisakiCd) ? " " : tokuisakiCd;
            haita.ShiiresakiCd = string.IsNullOrEmpty(shiiresakiCd) ? " " : shiiresakiCd;
            haita.KinoCd = kinoCd;
            // If the lock row is not inserted, another close is running, and shori is never
            // called.
            if (dba.TransactionExecute((execq, execnonq) => CommonDbFunc.InsertHaita(execq, execnonq, haita)) <= 0)
            {
                throw new ApplicationException("他のユーザーが締処理中です。しばらくしてから再度実行してください。");
            }
            try
            {
                // shori runs in its own TransactionExecute call, and its return value is passed
                // straight back to the caller.
                return dba.TransactionExecute(shori);
            }
            finally
            {
                // This runs in finally, so a failing shori still frees the lock for the next run.
                dba.TransactionExecute((execq, execnonq) => CommonDbFunc.DeleteHaita(execq, execnonq, haita));
            }
        }
    }
}
