/*
 * Checks a slip held by the IDenpyoNyuryoku model given to the constructor, following the same
 * pattern as the deposit check but with its own queries and rules. ErrorCheck builds parameters
 * with GetParameter and runs CheckMaster.HeaderUkeharai and CheckMaster.MeisaiUkeharai once.
 * CheckCode turns non-blank result values into errors before any completion takes place. Only
 * without code errors does it load item data with HinmokuMaster.GetHinmokuCdList, pass that data
 * to SetCodeHokan and DispAlert, and run CheckInput, whose warehouse and account rules are
 * specific to this file. The outcome drives the status text, the register menu item on
 * ErrorCheckDlg and the error grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text;

namespace CALLEMEX
{
    /// <summary>
    /// 受払伝票入力チェッククラス
    /// </summary>
    public class CheckModelDenpyoUkeharai : IErrorCheck
    {
        /// <summary>エラーチェック機能</summary>
        protected IDenpyoNyuryoku _nyuryokuModel;

        /// <summary>タイトルテキスト</summary>
        public string Text
        {
            get { return "受払伝票エラーチェック"; }
        }


        /// <summary>エラーチェックウィンドウ</summary>
        public FormErrorCheck ErrorCheckDlg { get; set; }

        /// <summary>チェック画面ヘッダーコントロール</summary>
        protected HeaderErrorCheck _header = new HeaderErrorCheck();

        /// <summary>
        /// コンストラクタ
        /// 伝票エラーチェッククラスメンバを初期化します
        /// </summary>
        /// <param name="nyuryokuModel">元画面の制御</param>
        public CheckModelDenpyoUkeharai(IDenpyoNyuryoku nyuryokuModel)
        {
            // All slip reads, completion, display and update calls go through this model.
            _nyuryokuModel = nyuryokuModel;
        }

        /// <summary>
        /// エラーチェック画面ヘッダー部を取得
        /// </summary>
        /// <returns>エラーチェック画面のヘッダー部レイアウト</returns>
        public UserControl GetDenpyoHeaderLayout()
        {
            return this._header;
        }
        /// <summary>
        /// ヘッダーの初期化設定
        /// </summary>
        public void InitHeader()
        {
            // Selects the header's parent and then the slip number box. Parent must already be
            // set, since a null Parent would throw here.
            this._header.Parent.Select();
            this._header.Parent.Focus();
            this._header.textBoxDenpyoNo.Select();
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
            // Removing before adding keeps one KeyPress subscription when InitMeisai runs again on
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
        /// <param name="denpyoDt">伝票ヘッダ情報</param>
        /// <param name="meisaiDt">伝票明細情報</param>
        /// <returns>入力チェック用パラメータ</returns>
        protected Dictionary<string, object> GetParameter(DataTable denpyoDt, DataTable meisaiDt)
        {
            // The header is focused and its child controls are validated before the slip tables
            // are turned into strings.
            _header.Focus();
            _header.ValidateChildren();
            Dictionary<string, object> parameter = new Dictionary<string, object>();

            // 存在チェック用のSQLパラメータを入力値から作成
            DataRow dr = denpyoDt.Rows[0];
            // ヘッダ項目のコード検索生成
            StringBuilder sb = new StringBuilder();
            // Three header codes are joined by "_,"; projectcd P1, tantoshaid 5 and bushocd B2
            // give "P1_,5_,B2". Only the first header row is used, so denpyoDt must not be empty.
            sb.AppendFormat("{0}_,{1}_,{2}", dr["projectcd"].ToString(), dr["tantoshaid"].ToString(), dr["bushocd"].ToString());
            parameter.Add("header_srclist", sb.ToString());
            sb.Clear();

            // 明細項目のコード検索生成
            StringBuilder hinmokuSb = new StringBuilder();
            foreach (DataRow checkRow in meisaiDt.Rows)
            {
                // Rows other than meisaikb "1" are left out of both meisai_srclist and
                // hinmokulist.
                if (string.IsNullOrWhiteSpace(checkRow["meisaikb"].ToString()) ||
                    checkRow["meisaikb"].ToString() != "1")
                {
                    // 空行もしくは金額の場合は飛ばす
                    continue;
                }

                // Each row becomes fourteen fields separated by "_," and ending in "_:". uriageno
                // and shiireno come from the header row, and an empty zaikokingaku is sent as 0,
                // so the last field is never blank.
                sb.AppendFormat("{0}_,{1}_,{2}_,{3}_,{4}_,{5}_,{6}_,{7}_,{8}_,{9}_,{10}_,{11}_,{12}_,{13}_:",
                    new object[]
                    {
                        checkRow["gyono"].ToString(),
                        dr["uriageno"].ToString(),
                        dr["shiireno"].ToString(),
                        checkRow["oyameisaicd"].ToString(),
                        checkRow["meisaikb"].ToString(),
                        checkRow["hinmokucd"].ToString(),
                        checkRow["lotno"].ToString(),
                        checkRow["tanicd"].ToString(),
                        checkRow["shukkosokocd"].ToString(),
                        checkRow["nyukosokocd"].ToString(),
                        checkRow["ukeharaikarikatakamokucd"].ToString(),
                        checkRow["ukeharaikashikatakamokucd"].ToString(),
                        checkRow["meisaicd"].ToString(),
                        CommonFuncs.IsNull(checkRow["zaikokingaku"]) ? 0 : checkRow["zaikokingaku"]
                    });
                // Item codes are collected separately, one per qualifying row, each followed by a
                // comma; duplicates are kept.
                hinmokuSb.AppendFormat("{0},", checkRow["hinmokucd"]);
            }
            if (sb.Length == 0)
            {
                parameter.Add("meisai_srclist", string.Empty);
            }
            else
            {
                // Removes the final "_:", so "_:" only separates rows.
                parameter.Add("meisai_srclist", sb.ToString().Remove(sb.ToString().Length - 2));
            }

            if (hinmokuSb.Length == 0)
            {
                parameter.Add("hinmokulist", string.Empty);
            }
            else
            {
                // TrimEnd removes every trailing comma: A1 followed by an empty code gives "A1,,"
                // which becomes "A1", while empty codes between others stay as empty entries.
                parameter.Add("hinmokulist", hinmokuSb.ToString().TrimEnd(new char[] { ',' }));
            }

            return parameter;
        }

        /// <summary>
        /// 入力チェックを行います
        /// </summary>
        /// <param name="dv">入力の際に使われた元のDataGridView</param>
        public void CheckError(DataGridView dv)
        {
            // Passes isComplete false to SetCodeHokan, where CodeComplete passes true.
            ErrorCheck(dv, false);
        }

        /// <summary>
        /// 入力チェックを行います
        /// </summary>
        /// <param name="denpyoDt">伝票ヘッダ情報</param>
        /// <param name="meisaiDt">伝票明細情報</param>
        /// <param name="errDisp">エラー表示先</param>
        /// <returns>エラーもしくはボタンが存在しないとき</returns>
        protected bool CheckInput(DataTable denpyoDt, DataTable meisaiDt, DataTable errDisp)
        {
            // ヘッダ項目
            DataRow headerRow = denpyoDt.Rows[0];
            {
                // The header checks run for every call and record line number 0; tantoshaid and
                // bushocd are both required.
                if (string.IsNullOrWhiteSpace(headerRow["tantoshaid"].ToString()))
                {
                    // 担当者
                    AddErrorDisp(errDisp, 0, "tantoshaid", "担当者を指定してください。");
                }

                if (string.IsNullOrWhiteSpace(headerRow["bushocd"].ToString()))
                {
                    // 部署
                    AddErrorDisp(errDisp, 0, "bushocd", "部署を指定してください。");
                }
            }

            // 明細項目

            foreach (DataRow dr in meisaiDt.Rows)
            {
                // Each row is handled in two passes. The first finds whether the row has any
                // filled column outside the identifier list; only for such rows does the second
                // test the required columns and the warehouse rules.
                bool checkFlg = false;
                foreach (DataColumn dc in meisaiDt.Columns)
                {
                    // Breaking with checkFlg still false exempts 2, 3 and 9 rows, but only when
                    // meisaikb comes before every filled column in the column order of meisaiDt.
                    if (dc.ColumnName == "meisaikb")
                    {
                        if (dr["meisaikb"].ToString() == "2" || dr["meisaikb"].ToString() == "3")
                        {
                            // 値引の場合はチェックしない
                            break;
                        }
                        else if (dr["meisaikb"].ToString() == "9")
                        {
                            // 消費税の場合はチェックしない
                            break;
                        }
                    }

                    // Slip number and line identifier columns do not make a row count as filled.
                    if (dc.ColumnName == "gyono" ||
                        dc.ColumnName == "mitsumorino" ||
                        dc.ColumnName == "juchuno" ||
                        dc.ColumnName == "uriageno" ||
                        dc.ColumnName == "hatchuno" ||
                        dc.ColumnName == "shiireno" ||
                        dc.ColumnName == "nyukinno" ||
                        dc.ColumnName == "shukkinno" ||
                        dc.ColumnName == "ukeharaino" ||
                        dc.ColumnName == "oyameisaicd" ||
                        dc.ColumnName == "meisaicd")
                    {
                        // 行Noは飛ばす
                        continue;
                    }

                    // 明細1行に一つでも入力されていれば必須チェック対象とする
                    if (!CommonFuncs.IsNull(dr[dc]))
                    {
                        // For example, a row with only suryo filled counts as entered and then
                        // fails for a missing meisaikb and hinmokucd.
                        checkFlg = true;
                        break;
                    }
                }

                if (checkFlg)
                {
                    foreach (DataColumn dc in meisaiDt.Columns)
                    {
                        if (CommonFuncs.IsNull(dr[dc]))
                        {
                            switch (dc.ColumnName)
                            {
                                case "meisaikb":
                                    {
                                        // 明細区分
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "meisaikb", "明細区分を指定してください。");
                                        continue;
                                    }
                                case "hinmokucd":
                                    {
                                        // 品目
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "hinmokucd", "品目を指定してください。");
                                        continue;
                                    }
                                case "suryo":
                                    {
                                        // The extra test means a suryo message is added only when
                                        // the value is DBNull.
                                        if (dr["suryo"] == DBNull.Value)
                                        {
                                            // 数量
                                            AddErrorDisp(errDisp, (decimal)dr["gyono"], "suryo", "数量を指定してください。");
                                        }
                                        continue;
                                    }
                                default:
                                    {
                                        break;
                                    }
                            }
                        }
                    }

                    // At least one of nyukosokocd and shukkosokocd must be set. The error is
                    // recorded under the combined name sokocd rather than under either column.
                    if (string.IsNullOrWhiteSpace(dr["nyukosokocd"].ToString()) &&
                        string.IsNullOrWhiteSpace(dr["shukkosokocd"].ToString()))
                    {
                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "sokocd", "入庫倉庫もしくは出庫倉庫を指定してください。");
                    }
                    else if (!string.IsNullOrWhiteSpace(dr["nyukosokocd"].ToString()) &&
                            !string.IsNullOrWhiteSpace(dr["shukkosokocd"].ToString()))
                    {
                        // 倉庫間の移動の場合、借方科目、貸方科目は無い
                        if (!string.IsNullOrWhiteSpace(dr["ukeharaikarikatakamokucd"].ToString()))
                        {
                            // When both warehouses are set, any debit or credit account code is an
                            // error, and each is reported separately.
                            AddErrorDisp(errDisp, (decimal)dr["gyono"], "ukeharaikarikatakamokucd", "倉庫間の移動時は借方科目を指定しないでください");
                        }
                        if (!string.IsNullOrWhiteSpace(dr["ukeharaikashikatakamokucd"].ToString()))
                        {
                            AddErrorDisp(errDisp, (decimal)dr["gyono"], "ukeharaikashikatakamokucd", "倉庫間の移動時は貸方科目を指定しないでください");
                        }
                    }
                    else if (!CommonFuncs.IsNull(dr["zaikokingaku"]) && (decimal)dr["zaikokingaku"] != 0)
                    {
                        // This branch is reached when exactly one warehouse is set and
                        // zaikokingaku is present and non-zero; both account codes are then
                        // required. For example, nyukosokocd S1, no shukkosokocd, zaikokingaku
                        // 5000 and no debit code give the debit error. A zero or empty amount
                        // needs no accounts, and zaikokingaku must be a boxed decimal for the
                        // cast.
                        if (string.IsNullOrWhiteSpace(dr["ukeharaikarikatakamokucd"].ToString()))
                        {
                            AddErrorDisp(errDisp, (decimal)dr["gyono"], "ukeharaikarikatakamokucd", "借方科目を指定してください");
                        }
                        if (string.IsNullOrWhiteSpace(dr["ukeharaikashikatakamokucd"].ToString()))
                        {
                            AddErrorDisp(errDisp, (decimal)dr["gyono"], "ukeharaikashikatakamokucd", "貸方科目を指定してください");
                        }
                    }
                }
            }

            // True when errDisp holds any row, including rows present before the call.
            return errDisp.Rows.Count != 0;
        }

        /// <summary>
        /// コードの入力チェックを行います
        /// </summary>
        /// <param name="denpyoDt">伝票ヘッダ情報</param>
        /// <param name="meisaiDt">伝票明細情報</param>
        /// <param name="errDisp">エラー表示先</param>
        /// <param name="resHeaderDt">チェック結果ヘッダー</param>
        /// <param name="resMeisaiDt">チェック結果明細</param>
        /// <returns>エラー存在フラグ(true:エラー有り、false:エラー無し)</returns>
        protected bool CheckCode(DataTable denpyoDt, DataTable meisaiDt, DataTable errDisp, DataTable resHeaderDt, DataTable resMeisaiDt)
        {
            // Keeps the starting count so the return value reflects only the rows this call adds.
            int errDataNum = errDisp.Rows.Count;
            // ヘッダ項目
            foreach (DataRow dr in resHeaderDt.Rows)
            {
                foreach (DataColumn dc in resHeaderDt.Columns)
                {
                    if (dc.ColumnName == "gyono" || dc.ColumnName == "tokuisakimei" || dc.ColumnName == "projectmei" || dc.ColumnName == "bushomei" || dc.ColumnName == "usermei")
                    {
                        // 行No,もしくは名称は飛ばす
                        continue;
                    }

                    // A non-blank value in any result column other than gyono and the name columns
                    // is copied as the message text, with line number 0 for header results.
                    if (!string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                    {
                        AddErrorDisp(errDisp, 0, dc.ColumnName, dr[dc.ColumnName].ToString());
                        continue;
                    }
                }
            }

            // 明細
            foreach (DataRow dr in resMeisaiDt.Rows)
            {
                foreach (DataColumn dc in resMeisaiDt.Columns)
                {
                    if (dc.ColumnName == "gyono")
                    {
                        // 行Noは飛ばす
                        continue;
                    }

                    if (!string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                    {
                        // Detail results keep their own gyono, which must be a boxed decimal for
                        // the cast.
                        AddErrorDisp(errDisp, (decimal)dr["gyono"], dc.ColumnName, dr[dc.ColumnName].ToString());
                        continue;
                    }
                }
            }

            return errDataNum != errDisp.Rows.Count;
        }

        /// <summary>
        /// 選択項目のマスター情報データセットを取得
        /// </summary>
        /// <param name="dv">対象のDataGridView</param>
        /// <returns>選択項目のマスター情報データセット</returns>
        public DataSet GetSelectedItem(DataGridView dv)
        {
            // Returns null when nothing is selected. Otherwise it returns a one-table DataSet
            // holding a copy of the first selected row, with the schema cloned from the grid's
            // DataTable source.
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
        /// コード補完
        /// </summary>
        /// <param name="dv">入力の際に使われた元のDataGridView</param>
        public void CodeComplete(DataGridView dv)
        {
            ErrorCheck(dv, true);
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
            DataRow row = srcErrDt.NewRow();
            // ErrorCheck creates the gyono column without a type, so it is a string column and the
            // decimal is stored as its text.
            row["gyono"] = gyoNo;
            row["col"] = col;
            row["errornaiyo"] = errorStr;
            srcErrDt.Rows.Add(row);
        }

        /// <summary>
        /// エラーチェック表示領域制御
        /// </summary>
        /// <param name="dv">エラーチェック画面のdv1</param>
        /// <param name="isComplete">true：コード補完する / false：コード補完しない</param>
        protected void ErrorCheck(DataGridView dv, bool isComplete)
        {
            // 入力データ取得処理
            DataTable denpyoDt = _nyuryokuModel.GetHeaderData();
            // Unlike the deposit check, codes are checked once before completion and not queried
            // again, and no amount calculation or totals are shown. errDisp and alertDisp are new
            // on every call.
            DataTable meisaiDt = _nyuryokuModel.GetMeisaiData();

            // エラー表示データテーブル
            DataTable errDisp = new DataTable();
            errDisp.Columns.Add("gyono");
            errDisp.Columns.Add("col");
            errDisp.Columns.Add("errornaiyo");

            // アラート表示データテーブル
            DataTable alertDisp = new DataTable();
            alertDisp.Columns.Add("gyono");
            alertDisp.Columns.Add("col");
            alertDisp.Columns.Add("alertnaiyo");

            // 明細がない場合はチェック処理を行わない
            DbAccess da = DbAccess.GetInstance();
            Dictionary<string, object> prms = GetParameter(denpyoDt, meisaiDt);
            // Without any meisaikb "1" row, the register item is disabled and the method ends
            // before any query, leaving the grid unchanged.
            if (string.IsNullOrWhiteSpace(prms["meisai_srclist"].ToString()))
            {
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "明細が入力されていません。";
                return;
            }

            // コード存在チェック、名称補完
            // ヘッダ結果
            DataTable resHeaderDt = da.ExecuteQuery("CheckMaster.HeaderUkeharai", prms);
            // 明細結果
            DataTable resMeisaiDt = da.ExecuteQuery("CheckMaster.MeisaiUkeharai", prms);
            // コードチェック
            this.CheckCode(denpyoDt, meisaiDt, errDisp, resHeaderDt, resMeisaiDt);

            // Code errors stop the check before item data is loaded, before completion runs and
            // before CheckInput is called.
            if (errDisp.Rows.Count > 0)
            {
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";
                // エラーデータテーブルをデータソースに追加
                dv.DataSource = errDisp;
                return;
            }

            // 品目アラートチェック用のデータ取得
            DataTable hinmokuDt = da.ExecuteQuery("HinmokuMaster.GetHinmokuCdList", prms);

            // コード補完
            this._nyuryokuModel.SetCodeHokan(resHeaderDt, resMeisaiDt, hinmokuDt, isComplete);
            // 再格納
            denpyoDt = _nyuryokuModel.GetHeaderData();
            // hinmokuDt, loaded with the same parameter dictionary, goes to SetCodeHokan here and
            // to DispAlert below. The slip is then read again so CheckInput sees the completed
            // values.
            meisaiDt = _nyuryokuModel.GetMeisaiData();

            // 入力チェック
            this.CheckInput(denpyoDt, meisaiDt, errDisp);

            // エラー表示
            this._nyuryokuModel.DispError(errDisp);
            // アラート表示
            this._nyuryokuModel.DispAlert(hinmokuDt, alertDisp);

            // 伝票No
            decimal denNo = _nyuryokuModel.GetDenpyoNo();
            // A slip number of 0 leaves the box empty.
            _header.textBoxDenpyoNo.Text = denNo == 0 ? string.Empty : denNo.ToString();

            // Any rows in alertDisp come through DispAlert, since nothing else here writes to it.
            if (alertDisp.Rows.Count > 0)
            {
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = true;
                _header.textBoxCheckKekka.Text = "警告があります。内容を確認し問題なければF10キーで登録してください";
            }

            // Errors are tested after alerts so they take precedence: the item ends disabled and
            // the error text replaces the warning.
            if (errDisp.Rows.Count > 0)
            {
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";
            }

            // With no alerts and no errors, registration is enabled and the F10 hint is appended
            // to the status text.
            if (alertDisp.Rows.Count <= 0 && errDisp.Rows.Count <= 0)
            {
                _header.textBoxCheckKekka.Text = "入力内容にエラーはありません。";
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = true;
                _header.textBoxCheckKekka.Text += "登録してよければF10キーで登録してください";
            }

            // エラーデータテーブルをデータソースに追加
            dv.DataSource = errDisp;
        }
        /// <summary>
        /// 登録ボタンの可否状態
        /// </summary>
        public bool EnableToroku
        {
            // Reflects the last ErrorCheck result; ErrorCheckDlg must be assigned before this
            // property is read.
            get { return this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled; }
        }
        /// <summary>
        /// 伝票の更新
        /// </summary>
        public void UpdateDenpyo()
        {
            // Registration is delegated entirely to the model; the check is not run again here.
            _nyuryokuModel.UpdateDenpyo();
        }
    }
}
