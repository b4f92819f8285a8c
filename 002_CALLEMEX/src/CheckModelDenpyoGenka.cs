/*
 * Runs the error check for the cost slip (原価伝票) screen. ErrorCheck reads the header and detail
 * tables from the IDenpyoNyuryoku model, and GetParameter packs them into delimited strings for
 * the database queries. The first pair of queries feeds code completion, which SetCodeHokan writes
 * back to the screen. The updated data is packed again for a second pair of queries, whose
 * non-blank result columns become error rows, and CheckInput then adds local required-field
 * errors. The combined error table fills the grid and decides whether the registration menu item
 * is enabled, which EnableToroku later reports.
 */
using static CALLEMEX.CheckModelDenpyo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// One instance owns its own header control and works against the single input model given to
    /// the constructor. Every read, write-back, total and error display goes through that model.
    /// </summary>
    public class CheckModelDenpyoGenka : IErrorCheck
    {
        #region フィールド
        /// <summary>
        /// Source of the header and detail data, and target of code completion, amount calculation
        /// and error display. It is set once in the constructor and not replaced afterwards.
        /// </summary>
        protected IDenpyoNyuryoku _nyuryokuModel;
        public string Text { get { return "原価伝票エラーチェック"; } }

        /// <summary>
        /// ハンディ画面ハンドルクラスのオブジェクト
        /// </summary>
        public FormErrorCheck ErrorCheckDlg { get; set; }

        /// <summary>
        /// 伝票ヘッダー部のUserControl
        /// </summary>
        protected HeaderErrorCheck _header = new HeaderErrorCheck();

        #endregion フィールド
        #region 初期化処理

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CheckModelDenpyoGenka(IDenpyoNyuryoku nyuryokuModel)
        {
            // The model is stored as given. A null model fails only at its first use, such as in
            // ErrorCheck or UpdateDenpyo.
            _nyuryokuModel = nyuryokuModel;
        }

        /// <summary>
        /// 伝票ヘッダー部のUserControlを返す
        /// </summary>
        /// <returns></returns>
        public UserControl GetDenpyoHeaderLayout()
        {
            // Returns the same control instance on every call, created together with this object,
            // so the hosting form and InitHeader work on one control.
            return _header;
        }

        /// <summary>
        /// 伝票ヘッダー部の初期化を行います。
        /// </summary>
        public void InitHeader()
        {
            //消費税対象外のため消費税額は表示しない
            _header.labelChoseiShohizeigaku.Visible = false;
            // Only visibility changes here; the contents of the hidden boxes are left as they are.
            _header.textBoxChoseiShohizeiKingaku.Visible = false;

            //名称を変えています。
            _header.labelZeikomiKingakuGokei.Visible = false;

            //画面を初期化
            _header.Parent.Select();
            // _header.Parent must already be set, which means the control from
            // GetDenpyoHeaderLayout must have been added to a container, or this line throws a
            // NullReferenceException. Selecting the parent first moves focus into the header
            // before it lands on textBoxDenpyoNo.
            _header.Parent.Focus();
            _header.textBoxDenpyoNo.Select();
        }

        /// <summary>
        /// 伝票明細部の初期化を行います。
        /// </summary>
        /// <param name="dv"></param>
        public void InitMeisai(DataGridView dv)
        {
            #region グリッド用列見出し

            // Existing rows and columns are cleared first, so repeated calls do not stack columns.
            // The two columns bind by DataPropertyName to gyono and errornaiyo of the table that
            // ErrorCheck later assigns as DataSource; that table's col column is not shown.
            KensakuModelCommon.ClearGridRowColumn(dv);
            dv.Columns.Add("ColGyoNo", "行No");
            dv.Columns["ColGyoNo"].DataPropertyName = "gyono";
            dv.Columns.Add("ColErrorNaiyo", "エラー内容");
            dv.Columns["ColErrorNaiyo"].Width = 400;
            dv.Columns["ColErrorNaiyo"].DataPropertyName = "errornaiyo";

            //スタイルの適用
            KensakuModelCommon.SetGridStyle(dv);

            #endregion グリッド用列見出し

            // Removing the handler before adding it keeps a single KeyPress subscription, even
            // when InitMeisai runs more than once on the same grid.
            dv.KeyPress -= Dv_KeyPress;
            dv.KeyPress += Dv_KeyPress;
            dv.CellFormatting += Dv_CellFormatting;
        }

        private void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        private void Dv_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        #endregion 初期化処理
        #region エラーチェック

        /// <summary>
        /// Builds three entries: header_srclist, meisai_srclist and hinmokulist. Fields inside a
        /// record are joined by "_," and detail records by "_:". Only detail rows whose meisaikb is
        /// exactly "1" are packed. denpyoDt must have at least one row, and only Rows[0] is read.
        /// </summary>
        protected Dictionary<string, object> GetParameter(DataTable denpyoDt, DataTable meisaiDt)
        {
            //サーバへチェックさせるパラメータを組み立てる

            //フォーカスが伝票のヘッダー部のUserControl以外のコントロールのことが考えられるので、
            //ValidatingイベントをUserControl内のすべてのコントロールに発生させます
            _header.Focus();
            // Focus and validation run on every call, so one ErrorCheck triggers them twice.
            _header.ValidateChildren();

            var paramDic = new Dictionary<string, object>();

            //ヘッダー分のパラメータセット
            var denpyoDr = denpyoDt.Rows[0];
            var sbHeader = new System.Text.StringBuilder();
            // The leading 0 fills the slot that detail records use for gyono. Example: projectcd
            // P1, tantoshaid 5 and bushocd B give "0_,P1_,5_,B".
            sbHeader.AppendFormat("0_,{0}_,{1}_,{2}"
                , denpyoDr["projectcd"].ToString()
                , denpyoDr["tantoshaid"].ToString()
                , denpyoDr["bushocd"].ToString()
                );
            paramDic.Add("header_srclist", sbHeader.ToString());
            // The same builder is reused for the detail list. It must be cleared here, or the
            // header text would prefix the first detail record.
            sbHeader.Clear();

            //明細分のパラメータ  
            var sbHinmokuCds = new System.Text.StringBuilder();
            foreach (var dr in meisaiDt.Rows.Cast<DataRow>())
            {
                // A row with a blank meisaikb skips this block and adds nothing, just like a row
                // with any value other than "1".
                if (!string.IsNullOrWhiteSpace(dr["meisaikb"].ToString()))
                {
                    if (dr["meisaikb"].ToString() != "1")
                        continue;
                    // Ten fields per row in fixed order, each followed by "_,", with "_:" closing
                    // the record. The second field is the header's projectcd, not a detail column,
                    // so every record repeats it.
                    sbHeader.AppendFormat("{0}_,{1}_,{2}_,{3}_,{4}_,{5}_,{6}_,{7}_,{8}_,{9}_:"
                    , dr["gyono"].ToString()
                    , denpyoDr["projectcd"].ToString()
                    , dr["oyameisaicd"].ToString()
                    , dr["meisaikb"].ToString()
                    , dr["hinmokucd"].ToString()
                    , dr["lotno"].ToString()
                    , dr["nisugatacd"].ToString()
                    , dr["tanicd"].ToString()
                    , dr["genkakarikatakamokucd"].ToString()
                    , dr["genkakashikatakamokucd"].ToString()
                    );
                    // Each packed row adds its item code and a comma, even when the code is empty.
                    sbHinmokuCds.AppendFormat("{0},", dr["hinmokucd"]);
                }
            }
            // An empty detail list is the signal ErrorCheck uses to stop before any query runs.
            // Otherwise Remove cuts the last two characters, the final "_:" pair, so "...K2_:"
            // becomes "...K2".
            if (sbHeader.Length == 0)
            {   //明細が入力されていない場合
                paramDic.Add("meisai_srclist", string.Empty);
            }
            else
            {
                //最後の":"を取り除いて登録
                paramDic.Add("meisai_srclist", sbHeader.ToString().Remove(sbHeader.ToString().Length - 2));
            }

            // TrimEnd strips every trailing comma, not only one. "A,B," becomes "A,B", and "A,,"
            // (last code empty) becomes "A".
            if (sbHinmokuCds.Length == 0)
            {   //明細が入力されていない場合
                paramDic.Add("hinmokulist", string.Empty);
            }
            else
            {
                //最後の","を取り除いて登録
                paramDic.Add("hinmokulist", sbHinmokuCds.ToString().TrimEnd(','));
            }

            return paramDic;
        }

        /// <summary>
        /// エラー・警告の調査を行いエラーリストを作成します。
        /// </summary>
        /// <param name="dv"></param>
        public void CheckError(DataGridView dv)
        {
            // Same path as CodeComplete, but passes isComplete false on to SetCodeHokan.
            ErrorCheck(dv, false);
        }

        /// <summary>
        /// 入力値からエラーをチックしエラーメッセージを作成します。(サーバーサイドでも確認される項目)
        /// </summary>
        /// <param name="errDisp"></param>
        protected bool CheckInput(DataTable denpyoDt, DataTable meisaiDt, DataTable errDisp)
        {
            //明細全部チェック
            foreach (var dr in meisaiDt.Rows.Cast<DataRow>())
            {
                //空白行チェック
                var isInput = false;
                // Decides whether the row holds any input, visiting columns in table order. For
                // meisaikb "2", "3" or "9", the break at the meisaikb column means only columns
                // placed before it can mark the row as input.
                foreach (DataColumn col in meisaiDt.Columns)
                {
                    if (col.ColumnName == "meisaikb")
                    {   //明細区分がコメント行の場合は、明細区分以外は入力チェックを行わない
                        if (dr["meisaikb"].ToString() == "2" || dr["meisaikb"].ToString() == "3")
                            break;
                        //明細区分が対象外行の場合は行全体の入力チェックを行わない
                        if (dr["meisaikb"].ToString() == "9")
                            break;
                    }

                    // Row and slip numbers and the parent and detail codes do not count as input.
                    // A row holding only these is treated as blank and gets no required-field
                    // errors.
                    if (col.ColumnName == "gyono" || col.ColumnName == "genkano" || col.ColumnName == "uriageno" || col.ColumnName == "oyameisaicd" || col.ColumnName == "meisaicd")
                        continue;

                    if (CommonFuncs.IsNull(dr[col]) == false)
                    {
                        isInput = true;
                        break;
                    }
                }

                //入力行に対してチェックを行う
                if (isInput)
                {
                    // Every column is visited again, including those after meisaikb. Only empty
                    // ones reach the switch, and empty columns with no case below are ignored.
                    foreach (DataColumn col in meisaiDt.Columns)
                    {
                        if (CommonFuncs.IsNull(dr[col]))
                        {
                            switch (col.ColumnName)
                            {
                                case "meisaikb":
                                    // A blank meisaikb is reported unless another row has the
                                    // same non-blank value; other blank rows do not count.
                                    if (!meisaiDt.AsEnumerable().Where(x => x != dr && !string.IsNullOrWhiteSpace(x["meisaikb"].ToString()) && x["meisaikb"].ToString() == dr["meisaikb"].ToString()).Any())
                                    {   //明細区分が重複していない場合（重複していれば、明細区分マスタに存在しないエラーというかエラーとなるので）
                                        // The cast needs gyono to hold a boxed decimal; any other
                                        // type or DBNull throws InvalidCastException here and in
                                        // every case below.
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "meisaikb", "明細区分を指定してください。");
                                    }
                                    break;

                                case "hinmokucd":
                                    // Any empty hinmokucd on an input row is reported with no
                                    // further test.
                                    AddErrorDisp(errDisp, (decimal)dr["gyono"], "hinmokucd", "品目を指定してください。");
                                    break;

                                case "suryo":
                                    if (dr["suryo"] == DBNull.Value)    //数量が０の場合があるので、NullだけのCheckにしてます
                                    {
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "suryo", "数量を指定してください。");
                                    }
                                    break;

                                case "kingaku":
                                    if (dr["kingaku"] == DBNull.Value)  //金額が０の場合があるので、NullだけのCheckにしてます
                                    {
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "kingaku", "金額を指定してください。");
                                    }
                                    break;

                                case "genkakarikatakamokucd":
                                    if (String.IsNullOrWhiteSpace(dr[col.ColumnName].ToString()))
                                    {
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "genkakarikatakamokucd", "借方科目を指定してください。");
                                    }
                                    break;

                                case "genkakashikatakamokucd":
                                    if (String.IsNullOrWhiteSpace(dr[col.ColumnName].ToString()))
                                    {
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "genkakashikatakamokucd", "貸方科目を指定してください。");
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            // Counts every row in errDisp, including rows CheckCode added earlier in ErrorCheck,
            // so true does not mean this method itself found an error.
            return errDisp.Rows.Count != 0;
        }

        /// <summary>
        /// コードのヒットチェック
        /// </summary>
        /// <param name="denpyoDt"></param>
        /// <param name="meisaiDt"></param>
        /// <param name="errDisp"></param>
        /// <param name="resHeaderDt"></param>
        /// <param name="resMeisaiDt"></param>
        /// <returns></returns>
        protected bool CheckCode(DataTable denpyoDt, DataTable meisaiDt, DataTable errDisp, DataTable resHeaderDt, DataTable resMeisaiDt)
        {
            // The count before this call is kept so the return value reflects only rows added
            // here.
            var rowCount = errDisp.Rows.Count;

            //ヘッダー部（名称）のエラー情報を出力
            foreach (var dr in resHeaderDt.Rows.Cast<DataRow>())
            {
                foreach (DataColumn col in resHeaderDt.Columns)
                {
                    // In header results, gyono and the name columns projectmei, bushomei and
                    // usermei are skipped. Any other non-blank value is taken as the error text
                    // itself and listed with row number 0.
                    if (col.ColumnName == "gyono")
                        continue;

                    if (col.ColumnName == "projectmei")
                        continue;

                    if (col.ColumnName == "bushomei")
                        continue;

                    if (col.ColumnName == "usermei")
                        continue;

                    if (!String.IsNullOrWhiteSpace(dr[col.ColumnName].ToString()))
                    {
                        AddErrorDisp(errDisp, 0M, col.ColumnName, dr[col.ColumnName].ToString());
                    }
                }
            }

            //明細部（名称）のエラー情報を出力
            foreach (var dr in resMeisaiDt.Rows.Cast<DataRow>())
            {
                // Every non-gyono column of a detail result row is a separate error slot, so one
                // screen row can produce several messages, each tagged with that row's gyono.
                foreach (DataColumn col in resMeisaiDt.Columns)
                {
                    if (col.ColumnName == "gyono")
                        continue;

                    if (!String.IsNullOrWhiteSpace(dr[col.ColumnName].ToString()))
                    {
                        AddErrorDisp(errDisp, (decimal)dr["gyono"], col.ColumnName, dr[col.ColumnName].ToString());
                    }
                }
            }

            // True only when at least one header or detail error was added in this call.
            return rowCount != errDisp.Rows.Count;
        }

        /// <summary>
        /// 選択行の次行のスプレッドのデータソースを返す
        /// </summary>
        /// <param name="dv"></param>
        /// <returns>データソース</returns>
        public DataSet GetSelectedItem(DataGridView dv)
        {
            // With no selected row the result is null, not an empty DataSet.
            if (dv.SelectedRows.Count <= 0)
                return null;

            DataSet dstmp = new DataSet();
            DataRowView dr = (DataRowView)dv.SelectedRows[0].DataBoundItem;

            // Clone copies only the schema, then ImportRow copies the one selected row, giving a
            // single-row table apart from the grid. The cast needs the grid's DataSource to be a
            // DataTable, as ErrorCheck sets it.
            DataTable dttmp = ((DataTable)dv.DataSource).Clone();
            dttmp.ImportRow(dr.Row);
            dstmp.Tables.Add(dttmp);
            return dstmp;
        }

        /// <summary>
        /// エラー・警告の調査を行いエラーリストを作成します。
        /// </summary>
        /// <param name="dv"></param>
        public void CodeComplete(DataGridView dv)
        {
            // Passes isComplete true on to SetCodeHokan; every other step matches CheckError.
            ErrorCheck(dv, true);
        }

        /// <summary>
        /// エラーを表示するために必要な項目を作成します。
        /// </summary>
        /// <param name="srcErrDt">エラー明細(Source)</param>
        /// <param name="gyoNo">行Ｎｏ</param>
        /// <param name="col">対象Ｃｏｌ名</param>
        /// <param name="errorStr">エラー内容</param>
        /// <returns></returns>
        public static void AddErrorDisp(DataTable srcErrDt, decimal gyoNo, string col, string errorStr)
        {
            // The target table needs gyono, col and errornaiyo columns, as errDisp in ErrorCheck
            // has.
            var errRow = srcErrDt.NewRow();
            errRow["gyono"] = gyoNo;
            errRow["col"] = col;
            errRow["errornaiyo"] = errorStr;
            srcErrDt.Rows.Add(errRow);
        }

        #endregion エラーチェック
        #region エラーチェック

        /// <summary>
        /// The order of steps matters, because each step reads screen data that the previous step
        /// can change through the model.
        /// </summary>
        protected void ErrorCheck(DataGridView dv, bool isComplete)
        {
            //画面内容をセット
            var denpyoDt = _nyuryokuModel.GetHeaderData();
            var meisaiDt = _nyuryokuModel.GetMeisaiData();
            var errDisp = new DataTable();
            // Columns added by name only are string columns, so row numbers are stored as text;
            // for example, 0M becomes "0".
            errDisp.Columns.Add("gyono"); //行Ｎｏ
            errDisp.Columns.Add("col");           //Ｃｏｌ名
            errDisp.Columns.Add("errornaiyo");          //エラー内容

            //アラート用
            var alertDisp = new DataTable();
            // alertDisp starts empty and is passed to DispAlert. Its row count afterwards selects
            // the warning message below.
            alertDisp.Columns.Add("gyono"); //行Ｎｏ
            alertDisp.Columns.Add("col");           //Ｃｏｌ名
            alertDisp.Columns.Add("alertnaiyo");          //エラー内容

            //DB接続オブジェクトを生成
            var dba = DbAccess.GetInstance();

            //サーバへチェックさせるパラメータを組み立てる
            var paramDic = GetParameter(denpyoDt, meisaiDt);
            // With no detail row of meisaikb "1", registration is disabled and the method returns
            // before any query, leaving the grid's DataSource unchanged.
            if (string.IsNullOrWhiteSpace(paramDic["meisai_srclist"].ToString()))
            {
                //メニューの制御を行います。
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;

                //結果を表示
                _header.textBoxCheckKekka.Text = "明細が入力されていません。";

                return;
            }

            //ストアドプロシージャに受け渡す実引数セット用DataTableの作成
            var srcHeaderUriageDt = dba.ExecuteQuery("CheckMaster.HeaderUriage", paramDic);
            var srcMeisaiUriageDt = dba.ExecuteQuery("CheckMaster.MeisaiUriage", paramDic);
            var hinmokuCdsDt = dba.ExecuteQuery("HinmokuMaster.GetHinmokuCdList", paramDic);

            //ストアドプロシージャの実行結果（コード補完を含む）の画面への反映
            _nyuryokuModel.SetCodeHokan(srcHeaderUriageDt, srcMeisaiUriageDt, hinmokuCdsDt, isComplete);

            //サーバへチェックさせるパラメータを組み立てる
            denpyoDt = _nyuryokuModel.GetHeaderData();
            // The tables are read again after SetCodeHokan has written its results to the screen,
            // and the rebuilt parameters, not the first ones, go to the Genka checks.
            meisaiDt = _nyuryokuModel.GetMeisaiData();
            paramDic = GetParameter(denpyoDt, meisaiDt);

            //ストアドプロシージャに受け渡す実引数セット用DataTableの作成
            var srcHeaderDt = dba.ExecuteQuery("CheckMaster.HeaderGenka", paramDic);
            // Only these Genka results pass through CheckCode into errDisp.
            var srcMeisaiDt = dba.ExecuteQuery("CheckMaster.MeisaiGenka", paramDic);

            //ストアドプロシージャの実行結果（エラー情報）をエラーリストに出力
            CheckCode(denpyoDt, meisaiDt, errDisp, srcHeaderDt, srcMeisaiDt);

            //画面入力にて計算する項目の計算を行う
            _nyuryokuModel.CalcKingaku();

            //再セット
            denpyoDt = _nyuryokuModel.GetHeaderData();
            // Re-read after CalcKingaku so CheckInput sees the calculated values. Its errors are
            // appended to the same errDisp that already holds the server errors.
            meisaiDt = _nyuryokuModel.GetMeisaiData();

            //画面入力によるエラーチックを行いエラーをエラーリストに出力
            CheckInput(denpyoDt, meisaiDt, errDisp);

            //エラーリストに取得したエラーをグリッドに出力
            _nyuryokuModel.DispError(errDisp);

            //警告を表示
            _nyuryokuModel.DispAlert(hinmokuCdsDt, alertDisp);

            //画面表示の金額を更新する
            decimal zeikomiKingakuGokeiValue, kazeiKingakuGokeiValue;
            // The first total is shown with "#,0" grouping, so 1234567 becomes "1,234,567".
            _nyuryokuModel.GetKingakuGokei(out zeikomiKingakuGokeiValue, out kazeiKingakuGokeiValue);
            _header.textBoxZeinukiKingaku.Text = zeikomiKingakuGokeiValue.ToString("#,0");

            //画面表示の伝票Ｎｏを表示する
            var denpyoNo = _nyuryokuModel.GetDenpyoNo();
            // A slip number of 0 is shown as an empty box.
            _header.textBoxDenpyoNo.Text = denpyoNo == 0 ? string.Empty : denpyoNo.ToString();

            // The status blocks run in order, so errors override a warning. With 1 warning and 2
            // errors, the menu ends disabled and the error message is shown.
            if (alertDisp.Rows.Count > 0)
            {
                //メニューの制御を行います。
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = true;

                //結果を表示
                _header.textBoxCheckKekka.Text = "警告があります。内容を確認し問題なければF10キーで登録してください";
            }

            if (errDisp.Rows.Count > 0)
            {
                //メニューの制御を行います。
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;

                //結果を表示
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";
            }

            // Only when both tables are empty is the menu enabled, with the no-error text built in
            // two steps.
            if (alertDisp.Rows.Count <= 0 && errDisp.Rows.Count <= 0)
            {
                //結果を表示
                _header.textBoxCheckKekka.Text = "入力内容にエラーはありません。";

                //メニューの制御を行います。
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = true;

                //結果を表示
                _header.textBoxCheckKekka.Text += "登録してよければF10キーで登録してください";
            }

            //エラーリストをグリッド画面に表示
            dv.DataSource = errDisp;
        }

        /// <summary>
        /// Reports the menu state last set by ErrorCheck, so it follows the most recent check.
        /// </summary>
        public bool EnableToroku { get { return ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled; } }

        public void UpdateDenpyo()
        {
            // Delegates saving to the input model; no check is run here.
            _nyuryokuModel.UpdateDenpyo();
        }
        #endregion エラーチェック
    }
}
