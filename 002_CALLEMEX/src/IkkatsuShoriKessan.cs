/*
 * Closes an accounting period. The header date picks any day in the period, Kishu turns it into
 * the period start, and Hyoji shows per-account totals for the twelve months from there. Executing
 * checks the closing records through IkkatsuShoriKaikeiGetsujime and then writes freshly computed
 * totals with InsertKessan.
 */
using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 決算処理
    /// </summary>
    public class IkkatsuShoriKessan : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        private HeaderIkkatsuShoriJoken _header = new HeaderIkkatsuShoriJoken("決算期 (期中の日)", null, false);

        private DataGridView _dv;

        #region -- バッチ処理共通
        public string GetKinoCd() { return "L000000015"; }
        public string Title { get { return "決算処理"; } }

        public UserControl GetHeaderLayout() { return _header; }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader()
        {
            _header.dateTimePickerKijunbi.Value = DateTime.Today.AddYears(-1);
            HeaderIkkatsuShoriJoken.InitMenu(_header, "決算を実行", (s, e) => Hyoji(), ToolStripMenuItemShori_Click);
        }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { _dv = dv; HeaderIkkatsuShoriJoken.InitGrid(dv); }
        #endregion

        /// <summary>
        /// This is recomputed from the picker on every read, so display and execute both use the
        /// period of the current header date.
        /// </summary>
        private DateTime Kishu { get { return CommonFuncs.GetKishuDate(_header.dateTimePickerKijunbi.Value); } }

        /// <summary>
        /// 期の勘定科目ごとの借方・貸方と期末残高を表示する
        /// </summary>
        private System.Data.DataTable Hyoji()
        {
            // The range runs from the period start to one year later minus a day, i.e. the last
            // day of the twelfth month.
            var dt = IkkatsuShoriKaikeiGetsujime.GetShukei(Kishu, Kishu.AddYears(1).AddDays(-1));
            HeaderIkkatsuShoriJoken.ShowGrid(_dv, dt, "勘定科目cd", "勘定科目", "期中借方", "期中貸方", "期末残高");
            return dt;
        }

        /// <summary>
        /// 期を締める。決算済みの期、月次締の済んでいない月のある期は締めない
        /// </summary>
        private void ToolStripMenuItemShori_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime kishu = Kishu;
                // A non-empty result for kind "2" at the period start means this period has
                // already been closed, so it is not closed again.
                if (IkkatsuShoriKaikeiGetsujime.GetShimezumi("2", kishu, kishu).Count > 0)
                {
                    throw new ApplicationException(string.Format("{0:yyyy/MM}期首の期は決算済みです。", kishu));
                }
                // Kind "1" must return 12 entries for the start through start plus 11 months, one
                // per month; any fewer means a month is still open.
                int shimezumi = IkkatsuShoriKaikeiGetsujime.GetShimezumi("1", kishu, kishu.AddMonths(11)).Count;
                if (shimezumi < 12)
                {
                    throw new ApplicationException(string.Format("月次締の済んでいない月があります。（12か月中{0}か月締済み）", shimezumi));
                }
                if (MessageBox.Show(string.Format("{0:yyyy/MM}期首の期の決算を実行します。よろしいですか？", kishu), Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                // Hyoji runs again here, so the totals written are recomputed at execution time
                // and the grid shows exactly what was stored.
                int count = IkkatsuShoriKaikeiGetsujime.InsertKessan("2", kishu, Hyoji());
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("決算 {0:yyyy/MM}期首", kishu), count);
                MessageBox.Show(string.Format("{0:yyyy/MM}期首の期の決算が完了しました。（勘定科目{1}件）", kishu, count), Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
