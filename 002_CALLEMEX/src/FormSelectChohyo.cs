/*
 * Shows the report layouts registered in the report master and returns the report file name the
 * user picks. The caller sets KinoCd, ChohyoKb and TorihikisakiCd before showing the dialog. Load
 * sends these as query parameters and binds the result table to the grid. The output button, or a
 * double-click on a data row, stores that row's reportfilemei in SelectedFileName and closes the
 * dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 帳票選択画面 (帳票マスタに登録されたレイアウトから出力する帳票を選ぶ)
    /// </summary>
    public partial class FormSelectChohyo : Form
    {
        #region プロパティ

        /// <summary>機能コード</summary>
        public string KinoCd { get; set; }

        /// <summary>帳票区分</summary>
        public CommonDbFunc.EnumChohyoKb ChohyoKb { get; set; }

        /// <summary>取引先コード (半角スペースは取引先指定なし)</summary>
        public string TorihikisakiCd { get; set; }

        /// <summary>選択されたレポートファイル名</summary>
        public string SelectedFileName { get; private set; }

        #endregion

        public FormSelectChohyo()
        {
            InitializeComponent();
        }

        private void FormSelectChohyo_Load(object sender, EventArgs e)
        {
            try
            {
                // 機能・帳票区分・取引先(共通分を含む)の帳票を取得
                var param = new Dictionary<string, object>
                {
                    { "kinocd", KinoCd },
                    { "chohyokb", ((int)ChohyoKb).ToString() },
                    { "torihikisakicd", TorihikisakiCd },
                };
                DataTable dt = DbAccess.GetInstance().ExecuteQuery("ReportMaster.GetChohyoSentaku", param);
                dataGridViewChohyo.DataSource = dt;

                // An empty result is still bound, and the dialog stays open after the warning.
                if (dt.Rows.Count <= 0)
                {
                    MessageBox.Show("帳票マスタに出力できる帳票が登録されていません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // On a query failure the grid stays unbound, so the output button has no row to
                // use.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 出力ボタン: 選択行のレポートファイル名を確定する
        /// </summary>
        private void buttonShutsuryoku_Click(object sender, EventArgs e)
        {
            // With no current row, for example on an empty grid, nothing happens and
            // SelectedFileName keeps its old value.
            if (dataGridViewChohyo.CurrentRow == null)
            {
                return;
            }
            // The grid is bound to the DataTable from Load, so each row's bound item is a
            // DataRowView.
            DataRowView drv = (DataRowView)dataGridViewChohyo.CurrentRow.DataBoundItem;
            SelectedFileName = drv["reportfilemei"].ToString();
            this.DialogResult = DialogResult.OK;
        }

        private void dataGridViewChohyo_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header cell double-click gives a RowIndex of -1 and is ignored.
            if (e.RowIndex >= 0)
            {
                buttonShutsuryoku_Click(sender, e);
            }
        }
    }
}
