/*
 * Runs the error check for the purchase slip (仕入伝票) screen. ErrorCheck reads the header and detail
 * tables from the IDenpyoNyuryoku model, and GetParameter packs them into delimited strings. The
 * HeaderShiire and MeisaiShiire queries run twice: first for code completion that SetCodeHokan
 * writes back, then on the re-read data to produce error rows through CheckCode. CheckInput adds
 * local required-field errors. If any error exists, the method shows the grid and stops. Otherwise
 * warnings, both totals and the slip number are shown and the registration menu item is enabled,
 * which EnableToroku reports.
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
    /// the constructor. Every read and write-back goes through that model.
    /// </summary>
    public class CheckModelDenpyoShiire : IErrorCheck
    {
        #region フィールド
        /// <summary>
        /// Source of the header and detail data, and target of code completion, amount calculation
        /// and error display. It is set once in the constructor.
        /// </summary>
        protected IDenpyoNyuryoku _nyuryokuModel;
        public string Text { get { return "仕入伝票エラーチェック"; } }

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
        public CheckModelDenpyoShiire(IDenpyoNyuryoku nyuryokuModel)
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
            // Returns the same control instance on every call, so the hosting form, InitHeader and
            // ErrorCheck all work on one control.
            return _header;
        }

        /// <summary>
        /// 伝票ヘッダー部の初期化を行います。
        /// </summary>
        public void InitHeader()
        {
            //画面を初期化
            _header.Parent.Select();
            // _header.Parent must already be set, so the control from GetDenpyoHeaderLayout has to
            // be added to a container first, or this throws a NullReferenceException. The tax
            // boxes stay visible here, and ErrorCheck fills textBoxChoseiShohizeiKingaku.
            _header.Parent.Focus();
            // Focus goes to the parent first, then lands on the slip number box.
            _header.textBoxDenpyoNo.Select();
        }

        /// <summary>
        /// 伝票明細部の初期化を行います。
        /// </summary>
        /// <param name="dv"></param>
        public void InitMeisai(DataGridView dv)
        {
            #region グリッド用列見出し

            // Clearing first keeps repeated calls from stacking columns. The columns bind to gyono
            // and errornaiyo of the table ErrorCheck assigns as DataSource; the col column is not
            // shown.
            KensakuModelCommon.ClearGridRowColumn(dv);
            dv.Columns.Add("ColGyoNo", "行No");
            dv.Columns["ColGyoNo"].DataPropertyName = "gyono";
            dv.Columns.Add("ColErrorNaiyo", "エラー内容");
            dv.Columns["ColErrorNaiyo"].Width = 300;
            dv.Columns["ColErrorNaiyo"].DataPropertyName = "errornaiyo";

            //スタイルの適用
            KensakuModelCommon.SetGridStyle(dv);

            #endregion グリッド用列見出し

            // Removing the handler before adding it keeps a single KeyPress subscription across
            // repeated InitMeisai calls.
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
        /// Builds header_srclist, meisai_srclist and hinmokulist. Fields are joined by "_," and
        /// detail records by "_:". Only rows whose meisaikb is exactly "1" are packed; blank and
        /// other values are skipped. denpyoDt must have at least one row, and only Rows[0] is read.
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
            // Five fields, the leading 0 filling the slot that detail records use for gyono.
            // Example: shiiresakicd S1, projectcd P1, tantoshaid 5, bushocd B give
            // "0_,S1_,P1_,5_,B".
            sbHeader.AppendFormat("0_,{0}_,{1}_,{2}_,{3}"
                , denpyoDr["shiiresakicd"].ToString()
                , denpyoDr["projectcd"].ToString()
                , denpyoDr["tantoshaid"].ToString()
                , denpyoDr["bushocd"].ToString()
                );
            paramDic.Add("header_srclist", sbHeader.ToString());
            // The builder is reused for detail records, so it must be emptied here or the header
            // text would prefix the first record.
            sbHeader.Clear();

            var sbHinmokuCds = new System.Text.StringBuilder();
            //明細分のパラメータ
            foreach (var dr in meisaiDt.Rows.Cast<DataRow>())
            {
                // A row with a blank meisaikb adds nothing, the same as a row whose value is not
                // "1".
                if (!string.IsNullOrWhiteSpace(dr["meisaikb"].ToString()))
                {
                    if (dr["meisaikb"].ToString() != "1")
                        continue;
                    // Twelve fields per row in fixed order, adding kazeikb and meisaicd to the
                    // cost-slip layout. The second field is always the header's projectcd.
                    sbHeader.AppendFormat("{0}_,{1}_,{2}_,{3}_,{4}_,{5}_,{6}_,{7}_,{8}_,{9}_,{10}_,{11}_:"
                    , dr["gyono"].ToString()
                    , denpyoDr["projectcd"].ToString()
                    , dr["oyameisaicd"].ToString()
                    , dr["meisaikb"].ToString()
                    , dr["hinmokucd"].ToString()
                    , dr["lotno"].ToString()
                    , dr["nisugatacd"].ToString()
                    , dr["tanicd"].ToString()
                    , dr["kazeikb"].ToString()
                    , dr["shiirekarikatakamokucd"].ToString()
                    , dr["shiirekashikatakamokucd"].ToString()
                    , dr["meisaicd"].ToString()
                    );
                    // Each packed row adds its item code and a comma, even when the code is empty.
                    sbHinmokuCds.AppendFormat("{0},", dr["hinmokucd"]);
                }
            }
            // ErrorCheck stops before any query when this list is empty. Otherwise Remove cuts the
            // final two characters "_:", so "...C9_:" becomes "...C9".
            if (sbHeader.Length == 0)
            {   //明細が入力されていない場合
                paramDic.Add("meisai_srclist", string.Empty);
            }
            else
            {
                //最後の":"を取り除いて登録
                paramDic.Add("meisai_srclist", sbHeader.ToString().Remove(sbHeader.ToString().Length - 2));
            }

            // TrimEnd strips all trailing commas: "A,B," becomes "A,B", and "A,," becomes "A".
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
                // Columns are scanned in table order. For meisaikb "2", "3" or "9", the break at
                // the meisaikb column means only columns placed before it can mark the row as
                // input.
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

                    // Row number, slip number and the parent and detail codes do not count as
                    // input, so a row holding only these gets no required-field errors.
                    if (col.ColumnName == "gyono" || col.ColumnName == "shiireno" || col.ColumnName == "oyameisaicd" || col.ColumnName == "meisaicd")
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
                    // All columns are checked again, and only empty ones reach the switch. Empty
                    // columns without a case, such as kazeikb, add no error.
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
                                        // gyono must hold a boxed decimal; any other type or
                                        // DBNull makes this and every later cast throw
                                        // InvalidCastException.
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "meisaikb", "明細区分を指定してください。");
                                    }
                                    break;

                                case "hinmokucd":
                                    // An empty hinmokucd on an input row is always reported.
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

                                case "shiirekarikatakamokucd":
                                    if (String.IsNullOrWhiteSpace(dr[col.ColumnName].ToString()))
                                    {
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "shiirekarikatakamokucd", "借方科目を指定してください。");
                                    }
                                    break;

                                case "shiirekashikatakamokucd":
                                    if (String.IsNullOrWhiteSpace(dr[col.ColumnName].ToString()))
                                    {
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "shiirekashikatakamokucd", "貸方科目を指定してください。");
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            // Counts all rows of errDisp, including those CheckCode added earlier in ErrorCheck.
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
            // The earlier count lets the return value reflect only rows added in this call.
            var rowCount = errDisp.Rows.Count;

            //ヘッダー部（名称）のエラー情報を出力
            foreach (var dr in resHeaderDt.Rows.Cast<DataRow>())
            {
                foreach (DataColumn col in resHeaderDt.Columns)
                {
                    // In header results, gyono, the name columns and the torihikisaki pair are
                    // skipped. Any other non-blank value is itself the error text, listed under
                    // row number 0.
                    if (col.ColumnName == "gyono")
                        continue;

                    if (col.ColumnName == "shiiresakimei")
                        continue;

                    if (col.ColumnName == "projectmei")
                        continue;

                    if (col.ColumnName == "bushomei")
                        continue;

                    if (col.ColumnName == "usermei")
                        continue;

                    if (col.ColumnName == "torihikisakicd" || col.ColumnName == "torihikisakimei")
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
                // Each non-gyono column of a detail result row is a separate error slot, so one
                // screen row can yield several messages tagged with its gyono.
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

            // True only when this call added at least one error row.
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

            // Clone copies the schema only, then ImportRow copies the selected row into a
            // single-row table apart from the grid. The grid's DataSource must be a DataTable, as
            // ErrorCheck sets it.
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
        /// Step order matters, because each step reads screen data that the previous step can
        /// change through the model.
        /// </summary>
        protected void ErrorCheck(DataGridView dv, bool isComplete)
        {
            //画面内容をセット
            var denpyoDt = _nyuryokuModel.GetHeaderData();
            var meisaiDt = _nyuryokuModel.GetMeisaiData();
            var errDisp = new DataTable();
            // Columns added by name only are string columns, so the decimal row numbers are stored
            // as text; for example, 0M becomes "0".
            errDisp.Columns.Add("gyono"); //行Ｎｏ
            errDisp.Columns.Add("col");           //Ｃｏｌ名
            errDisp.Columns.Add("errornaiyo");          //エラー内容

            //アラート用
            var alertDisp = new DataTable();
            // alertDisp starts empty and is passed to DispAlert. Its row count afterwards selects
            // the warning message.
            alertDisp.Columns.Add("gyono"); //行Ｎｏ
            alertDisp.Columns.Add("col");           //Ｃｏｌ名
            alertDisp.Columns.Add("alertnaiyo");          //エラー内容

            //DB接続オブジェクトを生成
            var dba = DbAccess.GetInstance();

            //サーバへチェックさせるパラメータを組み立てる
            var paramDic = GetParameter(denpyoDt, meisaiDt);
            // With no detail row of meisaikb "1", registration is disabled and the method returns
            // before any query, without touching the grid's DataSource.
            if (string.IsNullOrWhiteSpace(paramDic["meisai_srclist"].ToString()))
            {
                //メニューの制御を行います。
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;

                //結果を表示
                _header.textBoxCheckKekka.Text = "明細が入力されていません。";

                return;
            }

            //ストアドプロシージャに受け渡す実引数セット用DataTableの作成
            var srcHeaderDt = dba.ExecuteQuery("CheckMaster.HeaderShiire", paramDic);
            var srcMeisaiDt = dba.ExecuteQuery("CheckMaster.MeisaiShiire", paramDic);
            // The item-code list is fetched once and reused later by DispAlert; it is not fetched
            // again after completion.
            var hinmokuCdsDt = dba.ExecuteQuery("HinmokuMaster.GetHinmokuCdList", paramDic);

            //ストアドプロシージャの実行結果（コード補完を含む）の画面への反映
            _nyuryokuModel.SetCodeHokan(srcHeaderDt, srcMeisaiDt, hinmokuCdsDt, isComplete);

            //サーバへチェックさせるパラメータを組み立てる
            denpyoDt = _nyuryokuModel.GetHeaderData();
            meisaiDt = _nyuryokuModel.GetMeisaiData();
            // Read again after SetCodeHokan has written completion results to the screen, so the
            // second run of the same queries checks the updated codes.
            paramDic = GetParameter(denpyoDt, meisaiDt);

            //ストアドプロシージャに受け渡す実引数セット用DataTableの作成
            srcHeaderDt = dba.ExecuteQuery("CheckMaster.HeaderShiire", paramDic);
            // These second results replace the first ones and are the only ones turned into error
            // rows.
            srcMeisaiDt = dba.ExecuteQuery("CheckMaster.MeisaiShiire", paramDic);

            //ストアドプロシージャの実行結果（エラー情報）をエラーリストに出力
            CheckCode(denpyoDt, meisaiDt, errDisp, srcHeaderDt, srcMeisaiDt);

            //画面入力にて計算する項目の計算を行う
            _nyuryokuModel.CalcKingaku();

            //再セット
            denpyoDt = _nyuryokuModel.GetHeaderData();
            // Re-read after CalcKingaku so CheckInput sees the calculated values.
            meisaiDt = _nyuryokuModel.GetMeisaiData();

            //画面入力によるエラーチックを行いエラーをエラーリストに出力
            CheckInput(denpyoDt, meisaiDt, errDisp);
            // Any error at this point, from the server or from input, disables registration and
            // shows the grid at once. DispError, DispAlert, the totals and the slip number are
            // then skipped.
            if (errDisp.Rows.Count > 0)
            {
                //メニューの制御を行います。
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;

                //結果を表示
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";

                //エラーリストをグリッド画面に表示
                dv.DataSource = errDisp;
                return;
            }

            //エラーリストに取得したエラーをグリッドに出力
            _nyuryokuModel.DispError(errDisp);

            //警告を表示
            _nyuryokuModel.DispAlert(hinmokuCdsDt, alertDisp);

            //画面表示の金額を更新する
            decimal zeikomiKingakuGokeiValue, kazeiKingakuGokeiValue;
            _nyuryokuModel.GetKingakuGokei(out zeikomiKingakuGokeiValue, out kazeiKingakuGokeiValue);
            // Both totals use "#,0" grouping: 1234567 becomes "1,234,567". The second total fills
            // the adjustment-tax box.
            _header.textBoxZeinukiKingaku.Text = zeikomiKingakuGokeiValue.ToString("#,0");
            _header.textBoxChoseiShohizeiKingaku.Text = kazeiKingakuGokeiValue.ToString("#,0");

            //画面表示の伝票Ｎｏを表示する
            var denpyoNo = _nyuryokuModel.GetDenpyoNo();
            // A slip number of 0 is shown as an empty box.
            _header.textBoxDenpyoNo.Text = denpyoNo == 0 ? string.Empty : denpyoNo.ToString();

            // The status blocks run in order, so a later error block overrides the warning text
            // and the menu state.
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

            // Only with no warnings and no errors is the menu enabled, with the no-error text
            // built in two steps.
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
            // Delegates saving to the input model; no check runs here.
            _nyuryokuModel.UpdateDenpyo();
        }

        #endregion エラーチェック
    }
}
