/*
 * Runs the monthly accounting close for the month set in the header. The display command totals
 * debits, credits and balances per account for that month. The execute command first checks that
 * the month is not already closed, that its fiscal period is not settled, and that the previous
 * month is closed if any earlier month is. It then re-totals and stores each account row plus a
 * marker row in one transaction. GetShukei, GetShimezumi and InsertKessan are static and take the
 * close type and month as parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 会計月次締
    /// </summary>
    public class IkkatsuShoriKaikeiGetsujime : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        private HeaderIkkatsuShoriJoken _header = new HeaderIkkatsuShoriJoken("締年月", null, false);

        private DataGridView _dv;

        #region -- バッチ処理共通
        public string GetKinoCd() { return "L000000002"; }
        public string Title { get { return "会計月次締"; } }

        public UserControl GetHeaderLayout() { return _header; }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader()
        {
            _header.dateTimePickerKijunbi.Format = DateTimePickerFormat.Custom;
            _header.dateTimePickerKijunbi.CustomFormat = "yyyy/MM";
            // The default is the previous month, and the picker shows only year and month.
            _header.dateTimePickerKijunbi.Value = CommonFuncs.GetDateTruncDay(DateTime.Today).AddMonths(-1);
            HeaderIkkatsuShoriJoken.InitMenu(_header, "月次締を実行", (s, e) => Hyoji(), ToolStripMenuItemShori_Click);
        }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { _dv = dv; HeaderIkkatsuShoriJoken.InitGrid(dv); }
        #endregion

        /// <summary>
        /// Recomputed from the picker on each read.
        /// </summary>
        private DateTime Fr { get { return CommonFuncs.GetDateTruncDay(_header.dateTimePickerKijunbi.Value); } }

        /// <summary>
        /// 締年月の勘定科目ごとの借方・貸方と月末残高 (売上・仕入・入金・出金の仕訳) を表示する
        /// </summary>
        private DataTable Hyoji()
        {
            // Totals run from Fr to GetLastMonthDate(Fr). The table is returned so the close
            // stores exactly what was just shown.
            DataTable dt = GetShukei(Fr, CommonFuncs.GetLastMonthDate(Fr));
            HeaderIkkatsuShoriJoken.ShowGrid(_dv, dt, "勘定科目cd", "勘定科目", "借方", "貸方", "残高");
            return dt;
        }

        public static DataTable GetShukei(DateTime fr, DateTime to)
        {
            return DbAccess.GetInstance().ExecuteQuery("Kaikei.GetShiwakeShukei", new Dictionary<string, object> { { "fr", fr }, { "to", to } });
        }

        /// <summary>締区分 shimekb の締済みの年月 (fr から to まで)</summary>
        public static List<DateTime> GetShimezumi(string shimekb, DateTime fr, DateTime to)
        {
            // Rows are filtered by close type in memory after the query, and each shimenengetsu
            // must be a non-null date for the cast.
            return DbAccess.GetInstance().ExecuteQuery("Kaikei.GetShimezumi", new Dictionary<string, object> { { "fr", fr }, { "to", to } })
                .AsEnumerable().Where(r => r["shimekb"].ToString() == shimekb).Select(r => (DateTime)r["shimenengetsu"]).ToList();
        }

        /// <summary>
        /// 集計した行と締めた印の行 (勘定科目cd ' ') を締区分 shimekb・年月 fr で記録する
        /// </summary>
        public static int InsertKessan(string shimekb, DateTime fr, DataTable dt)
        {
            return DbAccess.GetInstance().TransactionExecute((execQuery, execNonQuery) =>
            {
                int n = 0;
                foreach (DataRow row in dt.Rows)
                {
                    n += execNonQuery("Kaikei.InsertKessan", new Dictionary<string, object> { { "shimekb", shimekb }, { "shimenengetsu", fr },
                        { "kamokucd", row["kamokucd"] }, { "karikatagaku", row["karikatagaku"] }, { "kashikatagaku", row["kashikatagaku"] },
                        { "zandaka", row["zandaka"] }, { "userid", CommonInfo.GetInstance().LoginUserId } });
                }
                // After the account rows, a marker row with account code " " and zero amounts
                // records the close, and it is not included in n. For example, 12 account rows
                // give 13 inserts and a result of 12 when each insert affects one row.
                execNonQuery("Kaikei.InsertKessan", new Dictionary<string, object> { { "shimekb", shimekb }, { "shimenengetsu", fr },
                    { "kamokucd", " " }, { "karikatagaku", 0m }, { "kashikatagaku", 0m }, { "zandaka", 0m }, { "userid", CommonInfo.GetInstance().LoginUserId } });
                return n;
            });
        }

        /// <summary>
        /// 締年月を締める。締済みの月、決算済みの期の月、前月が締まっていない月 (それより前に締めた月がある場合) は締めない
        /// </summary>
        private void ToolStripMenuItemShori_Click(object sender, EventArgs e)
        {
            try
            {
                // Copied once so every check and the insert use the same month.
                DateTime fr = Fr;
                DateTime kishu = CommonFuncs.GetKishuDate(fr);
                if (GetShimezumi("1", fr, fr).Count > 0)
                {
                    throw new ApplicationException(string.Format("{0:yyyy/MM}は月次締済みです。", fr));
                }
                // Settlement is checked at the period start month returned by GetKishuDate.
                if (GetShimezumi("2", kishu, kishu).Count > 0)
                {
                    throw new ApplicationException(string.Format("{0:yyyy/MM}は決算済みの期の月です。", fr));
                }
                // Collects every month closed with type "1" before fr.
                List<DateTime> mae = GetShimezumi("1", DateTime.MinValue, fr.AddDays(-1));
                // The first close may be any month, but after that months must be consecutive.
                // Contains compares DateTime values exactly, so the stored month must equal
                // fr.AddMonths(-1) exactly.
                if (mae.Count > 0 && !mae.Contains(fr.AddMonths(-1)))
                {
                    throw new ApplicationException(string.Format("{0:yyyy/MM}の月次締が済んでいません。", fr.AddMonths(-1)));
                }
                if (MessageBox.Show(string.Format("{0:yyyy/MM}の月次締を実行します。よろしいですか？", fr), Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                // Hyoji re-queries and refreshes the grid. The count is the number of account rows
                // stored, excluding the marker.
                int count = InsertKessan("1", fr, Hyoji());
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("会計月次締 {0:yyyy/MM}", fr), count);
                MessageBox.Show(string.Format("{0:yyyy/MM}の月次締が完了しました。（勘定科目{1}件）", fr, count), Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Check failures and database errors are both shown here as an error dialog.
                MessageBox.Show(ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
