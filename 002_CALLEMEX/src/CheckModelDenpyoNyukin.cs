/*
 * Runs the error check for a deposit slip held by the IDenpyoNyuryoku model given to the
 * constructor. CheckError and CodeComplete both go through ErrorCheck. ErrorCheck reads the header
 * and detail tables from the model, packs their codes into delimited strings with GetParameter,
 * and runs the CheckMaster.HeaderNyukin and CheckMaster.MeisaiNyukin queries through DbAccess.
 * CheckCode turns any non-blank result value into an error row; if there are none, amounts are
 * recalculated and CheckInput adds required-field errors. The outcome sets the header status text,
 * the register menu item on ErrorCheckDlg and the grid prepared by InitMeisai.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Linq;

namespace CALLEMEX
{
    /// <summary>
    /// 入金伝票入力チェッククラス
    /// </summary>
    public class CheckModelDenpyoNyukin : IErrorCheck
    {
        /// <summary>エラーチェック機能</summary>
        protected IDenpyoNyuryoku _nyuryokuModel;

        /// <summary>タイトルテキスト</summary>
        public string Text
        {
            get { return "入金伝票エラーチェック"; }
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
        public CheckModelDenpyoNyukin(IDenpyoNyuryoku nyuryokuModel)
        {
            // Every read of slip data, and every completion, amount calculation, display and
            // update call in this class, goes through this model.
            _nyuryokuModel = nyuryokuModel;
        }

        /// <summary>
        /// エラーチェック画面ヘッダー部を取得
        /// </summary>
        /// <returns>エラーチェック画面のヘッダー部レイアウト</returns>
        public UserControl GetDenpyoHeaderLayout()
        {
            // Returns the one header instance created with the class, so the status and amount
            // boxes that ErrorCheck writes are the ones the dialog shows.
            return this._header;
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
            // Binds to the gyono column of the errDisp table that ErrorCheck later assigns as
            // DataSource. The error text column below binds to errornaiyo the same way, while col
            // is not shown.
            dv.Columns["ColGyoNo"].DataPropertyName = "gyono";

            // エラー内容
            dv.Columns.Add("ColErrorNaiyo", "エラー内容");
            dv.Columns["ColErrorNaiyo"].Width = 300;
            dv.Columns["ColErrorNaiyo"].DataPropertyName = "errornaiyo";

            KensakuModelCommon.SetGridStyle(dv);


            // キーダウンイベントセット
            dv.KeyPress -= new KeyPressEventHandler(Dv_KeyPress);
            // Removing before adding keeps a single KeyPress subscription when InitMeisai runs
            // more than once on the same grid.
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
            // Focus moves into the header and its child controls are validated before the
            // parameter strings are built.
            _header.Focus();
            _header.ValidateChildren();
            Dictionary<string, object> parameter = new Dictionary<string, object>();

            // 存在チェック用のSQLパラメータを入力値から作成
            DataRow dr = denpyoDt.Rows[0];
            // ヘッダ項目のコード検索生成
            StringBuilder sb = new StringBuilder();
            // After a fixed leading 0, header codes are joined with "_,"; for example tokuisakicd
            // T01, projectcd P1, tantoshaid 5 and bushocd B2 give "0_,T01_,P1_,5_,B2". Only the
            // first header row is read, so denpyoDt must hold at least one row.
            sb.AppendFormat("{0}_,{1}_,{2}_,{3}_,{4}", new object[]
            {
                0,
                dr["tokuisakicd"].ToString(),
                dr["projectcd"].ToString(),
                dr["tantoshaid"].ToString(),
                dr["bushocd"].ToString()
            });
            parameter.Add("header_srclist", sb.ToString());
            sb.Clear();

            // 明細項目のコード検索生成
            foreach (DataRow checkRow in meisaiDt.Rows)
            {
                // Only rows whose meisaikb is exactly "1" go into meisai_srclist. If none qualify,
                // the list stays empty and ErrorCheck stops before querying.
                if (string.IsNullOrWhiteSpace(checkRow["meisaikb"].ToString()) ||
                    checkRow["meisaikb"].ToString() != "1")
                {
                    // 空行もしくは金額の場合は飛ばす
                    continue;
                }

                // Each qualifying row becomes nine fields separated by "_," and ending with "_:",
                // with projectcd taken from the header row rather than the detail row. Two rows
                // give "1_,P1_,...,K2_:2_,P1_,...,K3_:".
                sb.AppendFormat("{0}_,{1}_,{2}_,{3}_,{4}_,{5}_,{6}_,{7}_,{8}_:",
                    new object[]
                {
                    checkRow["gyono"].ToString(),
                    dr["projectcd"].ToString(),
                    checkRow["oyameisaicd"].ToString(),
                    checkRow["meisaikb"].ToString(),
                    checkRow["kessaikb"].ToString(),
                    checkRow["kazeikb"].ToString(),
                    checkRow["kozacd"].ToString(),
                    checkRow["nyukinkarikatakamokucd"].ToString(),
                    checkRow["nyukinkashikatakamokucd"].ToString()
                });
            }
            if (sb.Length == 0)
            {
                parameter.Add("meisai_srclist", string.Empty);
            }
            else
            {
                // Dropping the last two characters removes the trailing "_:" of the final row, so
                // the example above ends in "...,K3" and "_:" appears only between rows.
                parameter.Add("meisai_srclist", sb.ToString().Remove(sb.ToString().Length - 2));
            }

            return parameter;
        }

        /// <summary>
        /// 入力チェックを行います
        /// </summary>
        /// <param name="dv">入力の際に使われた元のDataGridView</param>
        public void CheckError(DataGridView dv)
        {
            // Same check as CodeComplete, except that isComplete is false, and that value is
            // passed on to SetCodeHokan.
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
            // Each detail row gets two passes. The first decides whether the row counts as filled
            // in; the second adds a message for each required column that is still empty. Rows
            // that never set checkFlg, blank rows included, produce no errors.
            foreach (DataRow dr in meisaiDt.Rows)
            {
                bool checkFlg = false;
                foreach (DataColumn dc in meisaiDt.Columns)
                {
                    // The 2/3/9 exemption only applies if meisaikb is reached before another
                    // filled column sets checkFlg, so it depends on the column order of meisaiDt.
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
                            checkFlg = false;
                            break;
                        }
                    }

                    // Line number and identifier columns do not make a row count as filled, so a
                    // row holding only these values is skipped.
                    if (dc.ColumnName == "gyono" ||
                        dc.ColumnName == "nyukinno" ||
                        dc.ColumnName == "oyameisaicd" ||
                        dc.ColumnName == "meisaicd")
                    {
                        // 行Noは飛ばす
                        continue;
                    }

                    // 明細1行に一つでも入力されていれば必須チェック対象とする
                    if (!CommonFuncs.IsNull(dr[dc]))
                    {
                        // One filled column is enough: for example, a row with only meisaikb "1"
                        // is checked for every required column.
                        checkFlg = true;
                        break;
                    }
                }

                if (checkFlg)
                {
                    foreach (DataColumn dc in meisaiDt.Columns)
                    {
                        // The switch only runs for cells that CommonFuncs.IsNull reports as empty,
                        // so each case below handles a missing value.
                        if (CommonFuncs.IsNull(dr[dc]))
                        {
                            switch (dc.ColumnName)
                            {
                                // Every message here uses (decimal)dr["gyono"], an unboxing cast
                                // that throws InvalidCastException unless gyono holds a boxed
                                // decimal.
                                case "meisaikb":
                                    {
                                        // No error is raised when another row has the same
                                        // non-blank meisaikb text; other blank rows do not count.
                                        if (meisaiDt.AsEnumerable().Where(x => !object.ReferenceEquals(x, dr) && !string.IsNullOrWhiteSpace(x["meisaikb"].ToString()) && x["meisaikb"].ToString() == dr["meisaikb"].ToString()).Any())
                                        {
                                            // 他にその区分を入力した行があれば何もしない
                                            continue;
                                        }

                                        // 明細区分
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "meisaikb", "明細区分を指定してください。");
                                        continue;
                                    }
                                // kozacd is required only when kessaikb is "2"; with any other
                                // kessaikb an empty kozacd is accepted.
                                case "kozacd":
                                    {
                                        if (dr["kessaikb"].ToString() != "2" ||
                                            !string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                                        {
                                            // 口座区分が口座以外、もしくは口座CDが入力されていれば何もしない
                                            continue;
                                        }
                                        // 口座CD
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "kozacd", "口座CDを指定してください。");
                                        continue;
                                    }
                                // The debit account is required for every checked row, whatever
                                // kessaikb holds.
                                case "nyukinkarikatakamokucd":
                                    {
                                        if (!string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                                        {
                                            // 借方科目が入力されていれば何もしない
                                            continue;
                                        }
                                        // 借方科目
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "nyukinkarikatakamokucd", "借方科目を指定してください。");
                                        continue;
                                    }
                                case "nyukinkashikatakamokucd":
                                    {
                                        // 貸方科目
                                        if (string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                                        {
                                            // 貸方科目が入力されていなければエラー
                                            AddErrorDisp(errDisp, (decimal)dr["gyono"], "nyukinkashikatakamokucd", "貸方科目を指定してください。");
                                            continue;
                                        }
                                        break;
                                    }
                                default:
                                    {
                                        break;
                                    }
                            }
                        }
                    }
                }
            }

            // Counts every row in errDisp, including rows added before this call, not only those
            // added here.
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
            // The starting count lets the return value report only the rows this call adds.
            int errDataNum = errDisp.Rows.Count;
            // ヘッダ項目
            foreach (DataRow dr in resHeaderDt.Rows)
            {
                foreach (DataColumn dc in resHeaderDt.Columns)
                {
                    if (dc.ColumnName == "gyono"
                        || dc.ColumnName == "tokuisakimei"
                        || dc.ColumnName == "projectmei"
                        || dc.ColumnName == "usermei"
                        || dc.ColumnName == "bushomei")
                    {
                        // 行No,もしくは名称は飛ばす
                        continue;
                    }

                    // A non-blank value in any result column other than gyono and the name columns
                    // is copied as it stands into errornaiyo as the message text.
                    if (!string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                    {
                        // Header results belong to no detail row, so they are recorded with line
                        // number 0; a value in column bushocd becomes row (0, "bushocd", value).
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
                        // Detail results carry their own gyono, so a value in column kozacd on
                        // result row 3 becomes errDisp row (3, "kozacd", value). gyono must be a
                        // boxed decimal for the cast.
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
            // Returns null when no row is selected. Otherwise it returns a new DataSet with one
            // table holding a copy of the first selected row.
            if (dv.SelectedRows.Count <= 0)
            {
                return null;
            }
            else
            {
                DataSet dSet = new DataSet();
                // Clone copies only the schema. The cast requires the grid's DataSource to be a
                // DataTable, as errDisp is once ErrorCheck assigns it.
                DataTable dt = ((DataTable)dv.DataSource).Clone();
                // ImportRow copies the bound row's values, so changes to the returned table do not
                // reach the grid's source.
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
            // In the tables ErrorCheck builds, columns are added without a type, so DataColumn
            // defaults to string and this decimal is stored as text; 3 becomes "3".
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
            // Order matters here. Codes are checked and completed against the database, the
            // completed data is read and queried again, and only when no code errors remain are
            // amounts calculated and required fields checked. errDisp and alertDisp are new on
            // every call, so earlier results never carry over.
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
            // With no detail row of meisaikb "1", the register item is disabled and the method
            // returns before any query, leaving the grid's DataSource as it was.
            if (string.IsNullOrWhiteSpace(prms["meisai_srclist"].ToString()))
            {
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "明細が入力されていません。";
                return;
            }
            // コード存在チェック、名称補完
            // ヘッダ結果
            DataTable resHeaderDt = da.ExecuteQuery("CheckMaster.HeaderNyukin", prms);
            // The first query results feed SetCodeHokan, which receives isComplete to decide
            // whether codes are filled in. No item table is passed for this slip type.
            DataTable resMeisaiDt;
            if (string.IsNullOrWhiteSpace(prms["meisai_srclist"].ToString()))
            {
                resMeisaiDt = new DataTable();
            }
            else
            {
                // 明細結果
                resMeisaiDt = da.ExecuteQuery("CheckMaster.MeisaiNyukin", prms);
            }

            // コード補完
            this._nyuryokuModel.SetCodeHokan(resHeaderDt, resMeisaiDt, null, isComplete);

            // 再格納
            denpyoDt = _nyuryokuModel.GetHeaderData();
            // The slip is read again after completion, and the parameters and both queries are
            // rebuilt from it, so CheckCode judges the values as they stand after SetCodeHokan.
            meisaiDt = _nyuryokuModel.GetMeisaiData();
            prms = GetParameter(denpyoDt, meisaiDt);
            resHeaderDt = da.ExecuteQuery("CheckMaster.HeaderNyukin", prms);
            resMeisaiDt = da.ExecuteQuery("CheckMaster.MeisaiNyukin", prms);

            // コードチェック
            this.CheckCode(denpyoDt, meisaiDt, errDisp, resHeaderDt, resMeisaiDt);

            // Code errors end the check here, before amounts are calculated or required fields
            // checked, so the grid shows only the code errors.
            if (errDisp.Rows.Count > 0)
            {
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";
                // エラーデータテーブルをデータソースに追加
                dv.DataSource = errDisp;
                return;
            }

            // 金額計算
            _nyuryokuModel.CalcKingaku();

            // 再格納
            denpyoDt = _nyuryokuModel.GetHeaderData();
            // Read again after CalcKingaku so that CheckInput sees the recalculated detail rows.
            meisaiDt = _nyuryokuModel.GetMeisaiData();

            // Required-field errors go into the same errDisp, and the outcome is read from
            // errDisp.Rows.Count below.
            this.CheckInput(denpyoDt, meisaiDt, errDisp);

            // エラー表示
            this._nyuryokuModel.DispError(errDisp);
            // アラート表示
            this._nyuryokuModel.DispAlert(null, alertDisp);

            // 金額
            decimal zeinukiKingaku;
            decimal zeikomiKingakuGokei;
            // Only the tax-exclusive total is shown, under the deposit total label; the tax
            // adjustment box and the tax-included total label are hidden for this slip type.
            _nyuryokuModel.GetKingakuGokei(out zeinukiKingaku, out zeikomiKingakuGokei);
            _header.labelZeinukiKingaku.Text = "入金金額合計";
            // "#,0" adds thousands separators and no decimals, so 1234567 shows as "1,234,567".
            _header.textBoxZeinukiKingaku.Text = zeinukiKingaku.ToString("#,0");
            _header.textBoxChoseiShohizeiKingaku.Visible = false;
            _header.labelZeikomiKingakuGokei.Visible = false;

            // 伝票No
            decimal denNo = _nyuryokuModel.GetDenpyoNo();
            // A slip number of 0 is shown as an empty box.
            _header.textBoxDenpyoNo.Text = denNo == 0 ? string.Empty : denNo.ToString();

            // alertDisp is passed only to DispAlert and nothing else in this class adds to it, so
            // any alert rows come from there.
            if (alertDisp.Rows.Count > 0)
            {
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = true;
                _header.textBoxCheckKekka.Text = "警告があります。内容を確認し問題なければF10キーで登録してください";
            }

            // Errors are tested after alerts, so when both are present the register item ends
            // disabled and the error message replaces the warning.
            if (errDisp.Rows.Count > 0)
            {
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";
            }

            // With neither alerts nor errors, the register item is enabled and the status text is
            // built from two parts.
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
            // Reads the menu item state left by the last ErrorCheck. ErrorCheckDlg must be
            // assigned before this property or ErrorCheck is used, or a NullReferenceException
            // occurs.
            get { return this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled; }
        }
        /// <summary>
        /// 伝票の更新
        /// </summary>
        public void UpdateDenpyo()
        {
            // Registration is left entirely to the model; the check is not run again first.
            _nyuryokuModel.UpdateDenpyo();
        }
    }
}
