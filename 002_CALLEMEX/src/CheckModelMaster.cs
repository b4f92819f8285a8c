/*
 * Shows the result of validating master data in the error check dialog, while the validation
 * itself is done by the IMasterNyuryoku model given to the constructor. CheckError calls
 * ErrorCheck, which takes an error table and an alert table from the model's Validate. It sets the
 * status text and the register menu item from their row counts and binds the error table to the
 * grid prepared by InitMeisai. UpdateMaster then leaves registration to the model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// マスターエラーチェッククラス
    /// </summary>
    public class CheckModelMaster : IErrorCheckMaster
    {
        /// <summary>エラーチェック機能</summary>
        protected IMasterNyuryoku _nyuryokuModel;

        /// <summary>タイトルテキスト</summary>
        public string Text
        {
            get { return "マスタエラーチェック"; }
        }


        /// <summary>エラーチェックウィンドウ</summary>
        public FormErrorCheckMaster ErrorCheckDlg { get; set; }

        /// <summary>チェック画面ヘッダーコントロール</summary>
        protected HeaderErrorCheckMaster _header = new HeaderErrorCheckMaster();

        /// <summary>
        /// コンストラクタ
        /// マスターエラーチェッククラスメンバを初期化します
        /// </summary>
        /// <param name="nyuryokuModel">元画面の制御</param>
        public CheckModelMaster(IMasterNyuryoku nyuryokuModel)
        {
            // Validation and update are both delegated to this model.
            _nyuryokuModel = nyuryokuModel;
        }

        /// <summary>
        /// エラーチェック画面ヘッダー部を取得
        /// </summary>
        /// <returns>エラーチェック画面のヘッダー部レイアウト</returns>
        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }
        /// <summary>
        /// ヘッダーの初期化設定
        /// </summary>
        public void InitHeader()
        {
        }

        /// <summary>
        /// 明細の初期設定
        /// </summary>
        /// <param name="dv">元画面のDataGridView</param>
        public void InitMeisai(DataGridView dv)
        {
            // グリッドの基盤作成を行う。
            KensakuModelCommon.ClearGridRowColumn(dv);

            // 行番号
            dv.Columns.Add("ColGyoNo", "行No");
            dv.Columns["ColGyoNo"].DataPropertyName = "gyono";

            // エラー内容
            dv.Columns.Add("ColErrorNaiyo", "エラー内容");
            dv.Columns["ColErrorNaiyo"].Width = 300;
            dv.Columns["ColErrorNaiyo"].DataPropertyName = "errornaiyo";

            KensakuModelCommon.SetGridStyle(dv);

            // キーダウンイベントセット
            dv.KeyPress -= new KeyPressEventHandler(Dv_KeyPress);
            // Removing first keeps one KeyPress subscription when InitMeisai is called again on
            // the same grid.
            dv.KeyPress += new KeyPressEventHandler(Dv_KeyPress);
            dv.CellFormatting += new DataGridViewCellFormattingEventHandler(Dv_CellFormatting);
        }

        /// <summary>
        /// CellFormattingイベントデリゲート
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト
        ///                      引数が指定されている場合は、親画面の検索に使われていたダイアログのDataGrisViewとなる
        /// </param>
        /// <param name="e">イベント発生時のパラメータ</param>
        private void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// KeyPressイベントデリゲート
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時のパラメータ</param>
        private void Dv_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// 入力チェック用パラメータを生成する
        /// </summary>
        /// <returns>入力チェック用パラメータ</returns>
        protected Dictionary<string, object> GetParameter()
        {
            // Only focuses the header and validates its child controls; the returned dictionary
            // has no entries.
            _header.Focus();
            _header.ValidateChildren();
            Dictionary<string, object> parameter = new Dictionary<string, object>();

            return parameter;
        }

        /// <summary>
        /// 入力チェックを行います
        /// </summary>
        /// <param name="dv">入力の際に使われた元のDataGridView</param>
        public void CheckError(DataGridView dv)
        {
            ErrorCheck(dv);
        }

        /// <summary>
        /// 選択項目のマスター情報データセットを取得
        /// </summary>
        /// <param name="dv">対象のDataGridView</param>
        /// <returns>選択項目のマスター情報データセット</returns>
        public DataSet GetSelectedItem(DataGridView dv)
        {
            // Returns null without a selection. Otherwise it returns a DataSet with a copy of the
            // first selected row, which requires the grid's DataSource to be a DataTable.
            if (dv.SelectedRows.Count <= 0)
            {
                return null;
            }
            else
            {
                DataSet dSet = new DataSet();
                DataTable dt = ((DataTable)dv.DataSource).Clone();
                dt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
                dSet.Tables.Add(dt);

                return dSet;
            }
        }
        /// <summary>
        /// 表示メッセージ追加
        /// </summary>
        /// <param name="srcErrDt">エラーチェック画面のDv_1DataSource</param>
        /// <param name="gyoNo">行No</param>
        /// <param name="col">列名</param>
        /// <param name="errorStr">エラー文字列</param>
        public static void AddErrorDisp(DataTable srcErrDt, decimal gyoNo, string col, string errorStr)
        {
            // Fills gyono, col and errornaiyo, so the target table must have those columns.
            DataRow row = srcErrDt.NewRow();
            row["gyono"] = gyoNo;
            row["col"] = col;
            row["errornaiyo"] = errorStr;
            srcErrDt.Rows.Add(row);
        }
        /// <summary>
        /// エラーチェック表示領域制御
        /// </summary>
        /// <param name="dv">エラーチェック画面のdv1</param>
        protected void ErrorCheck(DataGridView dv)
        {
            // マスタ入力データ取得処理
            _nyuryokuModel.Validate(out DataTable srcErrDt, out DataTable alertErrDt);

            // Validate supplies both tables. Alerts enable registration with a warning; errors are
            // tested next, so they disable it and replace the text. The grid is bound on every
            // path, since there is no early return.
            if (alertErrDt.Rows.Count > 0)
            {
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = true;
                _header.textBoxCheckKekka.Text = "警告があります。内容を確認し問題なければF10キーで登録してください";
            }

            if (srcErrDt.Rows.Count > 0)
            {
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";
            }

            // Only when both tables are empty does the status say there are no errors, and the F10
            // hint is appended.
            if (alertErrDt.Rows.Count <= 0 && srcErrDt.Rows.Count <= 0)
            {
                _header.textBoxCheckKekka.Text = "入力内容にエラーはありません。";
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = true;
                _header.textBoxCheckKekka.Text += "登録してよければF10キーで登録してください";
            }

            // エラーデータテーブルをデータソースに追加
            dv.DataSource = srcErrDt;
        }
        /// <summary>
        /// 登録ボタンの可否状態
        /// </summary>
        public bool EnableToroku
        {
            // ErrorCheckDlg must be assigned before CheckError runs or this property is read.
            get { return this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled; }
        }

        /// <summary>
        /// マスターの更新
        /// </summary>
        public void UpdateMaster()
        {
            // The model performs the update; the last check result is not consulted here.
            _nyuryokuModel.UpdateMaster();
        }
    }
}
