/*
 * Hosts a report screen as a docking tab driven by the IReport given to the constructor. On Load
 * it writes a start log entry, mounts the report's header control, sets the titles and initialises
 * header and grid. FormClosed writes the end log entry. The show command, from the menu or F10,
 * fetches the data, binds it to the grid and logs a view with the row count. CSV output writes the
 * grid's visible columns to a user-chosen file. Hyoji and WriteCsv are static and take the grid,
 * data source and dialog as arguments, so they depend on no instance state.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace CALLEMEX
{
    /// <summary>
    /// 帳票出力フォーム
    /// </summary>
    public partial class FormReport : DockContent
    {
        #region 帳票出力固有メンバ

        private IReport _report;

        #endregion

        #region コンストラクタ

        public FormReport(IReport report)
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            InitializeComponent();

            // Every handler below uses _report, so it must be set before the form is shown.
            _report = report;
        }

        #endregion

        #region イベントハンドラ

        private void FormReport_Load(object sender, EventArgs e)
        {
            try
            {
                //起動ログ書き込み
                CommonDbFunc.InsertSosaLog(_report.GetKinoCd(), CommonDbFunc.EnumSosaKb.KinoKaishi, string.Empty, 0);

                //ヘッダレイアウトの splitContainerMain.Panel1 への配置
                var uc = _report.GetHeaderLayout();
                // The header control fills Panel1 above the result grid.
                uc.Parent = splitContainerMain.Panel1;
                uc.Dock = System.Windows.Forms.DockStyle.Fill;

                //ウィンドウタイトル設定
                this.Text = _report.Title;
                this.TabText = _report.Title;

                //ヘッダフィールド初期値設定
                _report.InitHeader();

                //明細グリッドビュー初期値設定
                _report.InitMeisai(this.dataGridViewMain);
            }
            catch (Exception ex)
            {
                // An exception stops the remaining Load steps, and the message includes the stack
                // trace.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FormReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                //終了ログ書き込み
                CommonDbFunc.InsertSosaLog(_report.GetKinoCd(), CommonDbFunc.EnumSosaKb.KinoShuryo, string.Empty, 0);
            }
            catch (Exception ex)
            {
                // The form is already closed, so a failed end log is only reported.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FormReport_KeyDown(object sender, KeyEventArgs e)
        {
            // Only plain F10 matches; KeyData with Shift or Ctrl differs.
            if (e.KeyData == Keys.F10)
            {
                e.Handled = true;
                this.ToolStripMenuItemHyoji.PerformClick();
            }
        }

        /// <summary>
        /// 表示：帳票データを明細に表示
        /// </summary>
        private void ToolStripMenuItemHyoji_Click(object sender, EventArgs e)
        {
            // GetData is passed as a delegate, so the query itself runs inside Hyoji's try block.
            Hyoji(this.dataGridViewMain, _report.GetData, _report.GetKinoCd(), this.Text);
        }

        /// <summary>
        /// 表示：データを明細に表示し閲覧を記録する (プルーフリストと共通)
        /// </summary>
        internal static void Hyoji(DataGridView dv, Func<DataTable> getData, string kinoCd, string title)
        {
            try
            {
                // If getData throws, the grid keeps its previous data and no view log is written.
                DataTable dt = getData();
                // Rebinding replaces whatever table was shown before.
                dv.DataSource = dt;
                // The logged count is the number of rows fetched. A null table clears the grid and
                // then fails here, which the catch reports.
                CommonDbFunc.InsertSosaLog(kinoCd, CommonDbFunc.EnumSosaKb.Etsuran, string.Empty, dt.Rows.Count);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// CSV出力：表示中の明細を見出し付きで出力
        /// </summary>
        private void ToolStripMenuItemCsv_Click(object sender, EventArgs e)
        {
            WriteCsv(this.dataGridViewMain, this.saveFileDialogCsv, _report.Title);
        }

        /// <summary>
        /// CSV出力：表示中の明細を見出し付きで出力 (プルーフリストと共通)
        /// </summary>
        internal static void WriteCsv(DataGridView dv, SaveFileDialog saveFileDialogCsv, string title)
        {
            // The default name is the title plus the current time as yyyyMMdd_HHmmss, so outputs
            // taken a second apart get different names.
            saveFileDialogCsv.FileName = string.Format("{0}_{1:yyyyMMdd_HHmmss}.csv", title, DateTime.Now);
            // Cancelling the dialog writes nothing.
            if (saveFileDialogCsv.ShowDialog() != DialogResult.OK) return;
            try
            {
                // Hidden columns are skipped, and columns are ordered by DisplayIndex so the file
                // matches the on-screen order even after the user drags columns.
                var cols = dv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
                // Every field is quoted and embedded quotes are doubled, so ab"c becomes "ab""c";
                // null becomes "".
                Func<object, string> q = v => "\"" + (v ?? string.Empty).ToString().Replace("\"", "\"\"") + "\"";
                var sb = new StringBuilder();
                // The first line holds the column header texts.
                sb.AppendLine(string.Join(",", cols.Select(c => q(c.HeaderText))));
                foreach (DataGridViewRow row in dv.Rows)
                {
                    // FormattedValue writes values as the grid displays them, and c.Index
                    // addresses the cell by collection position, not display position.
                    sb.AppendLine(string.Join(",", cols.Select(c => q(row.Cells[c.Index].FormattedValue))));
                }
                // UTF8Encoding(true) writes a byte order mark first, and WriteAllText overwrites
                // any existing file.
                File.WriteAllText(saveFileDialogCsv.FileName, sb.ToString(), new UTF8Encoding(true));
            }
            catch (Exception ex)
            {
                // Write errors, such as a file already locked, are reported and nothing else is
                // retried.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
