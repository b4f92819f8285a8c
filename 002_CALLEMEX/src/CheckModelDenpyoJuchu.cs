/*
 * Checks the slip held by an IDenpyoNyuryoku model before it can be registered. ErrorCheck reads
 * the header and detail tables from the model and packs them into delimited SQL parameters with
 * GetParameter. It queries the database for code problems, lets the model fill codes in with
 * SetCodeHokan, then rebuilds the parameters and queries again. If code errors remain, only those
 * are shown. Otherwise amounts are recalculated, CheckInput adds required-field errors, and the
 * model adds its own display and alerts; the grid built by InitMeisai, the header status text and
 * the register menu item on ErrorCheckDlg are then set from the result.
 */
namespace CALLEMEX
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// 受注伝票エラーチェッククラス
    /// </summary>
    public class CheckModelDenpyoJuchu : IErrorCheck
    {
        /// <summary>
        /// 受注入力用インターフェース
        /// </summary>
        protected IDenpyoNyuryoku _nyuryokuModel;

        #region プロパティ

        /// <summary>
        /// 検索モデルの名称
        /// </summary>
        public string Text
        {
            get
            {
                return "受注伝票エラーチェック";
            }
        }

        /// <summary>
        /// 親ダイアログの有効化用プロパティ
        /// </summary>
        public FormErrorCheck ErrorCheckDlg
        {
            // Must be assigned before ErrorCheck or EnableToroku run, because both reach its
            // ToolStripMenuItemDenpyoToroku without checking for null.
            get;
            set;
        }

        /// <summary>
        /// ヘッダコントロール
        /// </summary>
        protected HeaderErrorCheck _header = new HeaderErrorCheck();

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="nyuryokuModel">受注入力用インターフェース</param>
        public CheckModelDenpyoJuchu(IDenpyoNyuryoku nyuryokuModel)
        {
            this._nyuryokuModel = nyuryokuModel;
        }

        /// <summary>
        /// 検索ヘッダレイアウトの取得
        /// </summary>
        public UserControl GetDenpyoHeaderLayout()
        {
            // The same control instance is returned on every call, and InitHeader, GetParameter
            // and ErrorCheck all act on it, so the caller has to host this control for its focus
            // and text changes to be seen.
            return this._header;
        }

        /// <summary>
        /// ヘッダの初期化メソッド
        /// </summary>
        public void InitHeader()
        {
            // The header must already sit in a container: Parent is null until then and this line
            // would throw.
            _header.Parent.Select();
            _header.Parent.Focus();
            _header.textBoxDenpyoNo.Select();
        }

        /// <summary>
        /// 明細の初期化メソッド
        /// </summary>
        public void InitMeisai(DataGridView dv)
        {
            //すでに表示されている列を消す
            KensakuModelCommon.ClearGridRowColumn(dv);

            //行Noの列を作り、バインドカラム名を定義する
            dv.Columns.Add("ColGyoNo", "行No");

            // Binds to the "gyono" field of whatever table ErrorCheck later assigns as DataSource;
            // both errDisp and the merged table carry that name.
            dv.Columns["ColGyoNo"].DataPropertyName = "gyono";


            //エラー文の列を作り、バインドカラム名を定義する
            dv.Columns.Add("ColErrorNaiyo", "エラー内容");
            dv.Columns["ColErrorNaiyo"].Width = 400;

            // ErrorCheck renames the alert text column to "errornaiyo" before merging, so errors
            // and alerts both appear in this one column.
            dv.Columns["ColErrorNaiyo"].DataPropertyName = "errornaiyo";

            KensakuModelCommon.SetGridStyle(dv);

            // Removing before adding leaves exactly one KeyPress subscription from this instance,
            // even when InitMeisai runs several times on the same grid.
            dv.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(dv_KeyPress);
            dv.KeyPress += new System.Windows.Forms.KeyPressEventHandler(dv_KeyPress);

            dv.CellFormatting += dv_CellFormatting;
        }

        /// <summary>
        /// 明細部の書式設定
        /// </summary>
        void dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

        }

        /// <summary>
        /// キーイベント
        /// </summary>
        void dv_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// SQLパラメータ取得
        /// </summary>
        /// <param name="denpyoDt">受注ヘッダ</param>
        /// <param name="meisaiDt">受注明細</param>
        /// <returns>SQLパラメータ</returns>
        protected Dictionary<string, object> GetParameter(DataTable denpyoDt, DataTable meisaiDt)
        {
            // The header control takes focus and validates its child controls before any table
            // value is read.
            _header.Focus();
            _header.ValidateChildren();

            Dictionary<string, object> paramDic = new Dictionary<string, object>();

            // The header table needs at least one row; only the first is used, and an empty table
            // makes this index throw.
            DataRow drH = denpyoDt.Rows[0];

            StringBuilder headerStr = new StringBuilder();

            // A leading 0 and five header codes joined by "_,"; codes T1, P1, R1, U1, B1 give
            // "0_,T1_,P1_,R1_,U1_,B1". A DBNull value becomes an empty field, since its ToString
            // is empty.
            headerStr.AppendFormat("0_,{0}_," +
                "{1}_," +
                "{2}_," +
                "{3}_," +
                "{4}",
                drH["tokuisakicd"].ToString(),
                drH["projectcd"].ToString(),
                drH["tankarankcd"].ToString(),
                drH["tantoshaid"].ToString(),
                drH["bushocd"].ToString());

            paramDic.Add("header_srclist",
                headerStr.ToString());

            // The builder is cleared and reused for the detail list.
            headerStr.Clear();

            StringBuilder hinmokuStr = new StringBuilder();

            foreach (DataRow dr in meisaiDt.Rows)
            {
                // Only rows whose meisaikb is exactly "1" are sent to the checks and the hinmokucd
                // list; a slip with no such row yields an empty list, which ErrorCheck treats as
                // nothing entered.
                if (!string.IsNullOrWhiteSpace(dr["meisaikb"].ToString()) &&
                    dr["meisaikb"].ToString() == "1")
                {
                    // Each row becomes sixteen fields separated by "_,", mixing its own values
                    // with the header's projectcd and torihikisakicd, and is closed by "_:"; two
                    // rows give "1_,…_:2_,…_:".
                    headerStr.AppendFormat("{0}_,{1}_,{2}_,{3}_,{4}_,{5}_,{6}_,{7}_,{8}_,{9}_,{10}_,{11}_,{12}_,{13}_,{14}_,{15}_:",
                        dr["gyono"].ToString(),
                        drH["projectcd"].ToString(),
                        drH["torihikisakicd"].ToString(),
                        dr["oyameisaicd"].ToString(),
                        dr["meisaikb"].ToString(),
                        dr["hinmokucd"].ToString(),
                        dr["lotno"].ToString(),
                        dr["nisugatacd"].ToString(),
                        dr["tanicd"].ToString(),
                        dr["kazeikb"].ToString(),
                        dr["shukkosokocd"].ToString(),
                        dr["nyukosokocd"].ToString(),
                        dr["haisosakino"].ToString(),
                        dr["juchujotai"].ToString(),
                        dr["hatchujotai"].ToString(),
                        dr["shukkajotai"].ToString());

                    hinmokuStr.AppendFormat("{0},", dr["hinmokucd"]);
                }
            }

            if (headerStr.Length == 0)
            {
                paramDic.Add("meisai_srclist", string.Empty);
            }
            else
            {
                // Removing the last two characters drops only the final "_:", so rows stay
                // separated by "_:" with no terminator after the last one.
                paramDic.Add("meisai_srclist", headerStr.ToString().Remove(headerStr.ToString().Length - 2));
            }

            if (hinmokuStr.Length == 0)
            {
                paramDic.Add("hinmokulist", string.Empty);
            }
            else
            {
                // TrimEnd strips every trailing comma: codes A and B give "A,B," and then "A,B"; a
                // last row with a blank code gives "A,," and also ends as "A". Duplicate codes are
                // kept.
                paramDic.Add("hinmokulist", hinmokuStr.ToString().TrimEnd(','));
            }

            return paramDic;
        }

        /// <summary>
        /// エラーチェックメソッド
        /// </summary>
        /// <param name="dv">表示dgv</param>
        public void CheckError(DataGridView dv)
        {
            // Runs the full check with code filling turned off in SetCodeHokan.
            ErrorCheck(dv, false);
        }

        /// <summary>
        /// 必須チェック
        /// </summary>
        /// <param name="denpyoDt">受注ヘッダ</param>
        /// <param name="meisaiDt">受注明細</param>
        /// <returns>結果</returns>
        protected bool CheckInput(DataTable denpyoDt, DataTable meisaiDt, DataTable errDisp)
        {
            // Each row is first scanned for any value outside gyono, juchuno, oyameisaicd and
            // meisaicd; only rows where one is found get the required-field checks further down.
            foreach (DataRow dr in meisaiDt.Rows)
            {

                bool hasInput = false;
                foreach (DataColumn dc in meisaiDt.Columns)
                {
                    // The scan follows column order, so a meisaikb of 2, 3 or 9 ends it and skips
                    // the row only if no earlier column already held a value.
                    if (dc.ColumnName == "meisaikb")
                    {
                        if (dr["meisaikb"].ToString() == "2" || dr["meisaikb"].ToString() == "3")
                        {
                            break;
                        }
                        else if (dr["meisaikb"].ToString() == "9")
                        {
                            break;
                        }
                        else if (dc.ColumnName == "meisaikb" &&
                            !string.IsNullOrWhiteSpace(dr["meisaicd"].ToString()) &&
                            string.IsNullOrWhiteSpace(dr["meisaikb"].ToString()))
                        {
                            // At this point hasInput is still false, so after this error the scan
                            // stops and the row gets no further required-field checks.
                            AddErrorDisp(errDisp,
                                (decimal)dr["gyono"],
                                "meisaikb",
                                "明細区分を指定してください。");

                            break;
                        }
                    }

                    if (dc.ColumnName == "gyono" ||
                        dc.ColumnName == "juchuno" ||
                        dc.ColumnName == "oyameisaicd" ||
                        dc.ColumnName == "meisaicd")
                    {
                        continue;
                    }

                    // CommonFuncs.IsNull decides what counts as empty, both here and in the second
                    // loop.
                    if (!CommonFuncs.IsNull(dr[dc]))
                    {
                        hasInput = true;
                        break;
                    }
                }

                if (hasInput)
                {
                    foreach (DataColumn dc in meisaiDt.Columns)
                    {
                        // Only columns that IsNull treats as empty reach the switch, and columns
                        // not named in it are never required.
                        if (CommonFuncs.IsNull(dr[dc]))
                        {
                            switch (dc.ColumnName)
                            {
                                case "meisaikb":
                                    // A blank kind is not reported again if this line already has
                                    // the same error.
                                    if (errDisp.AsEnumerable().Where(x =>
                                        x["gyono"].ToString() == dr["gyono"].ToString() &&
                                        x["col"].ToString() == "meisaikb").Any())
                                    {
                                        continue;
                                    }

                                    AddErrorDisp(errDisp,
                                        (decimal)dr["gyono"],
                                        "meisaikb",
                                        "明細区分を指定してください。");

                                    continue;

                                // An empty hinmokucd is always reported once IsNull treats it as
                                // empty.
                                case "hinmokucd":
                                    AddErrorDisp(errDisp,
                                        (decimal)dr["gyono"],
                                        "hinmokucd",
                                        "品目を指定してください。");

                                    continue;
                                case "suryo":
                                    // Among values IsNull treats as empty, only a real DBNull is
                                    // reported here; the kingaku case below follows the same rule.
                                    if (dr["suryo"] != DBNull.Value)
                                    {
                                        continue;
                                    }

                                    AddErrorDisp(errDisp,
                                        (decimal)dr["gyono"],
                                        "suryo",
                                        "数量を指定してください。");

                                    continue;

                                case "kingaku":

                                    if (dr["kingaku"] != DBNull.Value)
                                    {
                                        continue;
                                    }

                                    AddErrorDisp(errDisp,
                                        (decimal)dr["gyono"],
                                        "kingaku",
                                        "金額を指定してください。");

                                    continue;

                                case "kazeikb":

                                    // After IsNull, only text that is blank or whitespace is
                                    // reported. The same test is used for haisosakino and the
                                    // three jotai columns.
                                    if (!string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                                    {
                                        continue;
                                    }

                                    AddErrorDisp(errDisp,
                                        (decimal)dr["gyono"],
                                        "kazeikb",
                                        "課税区分を指定してください。");

                                    continue;

                                case "haisosakino":

                                    if (!string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                                    {
                                        continue;
                                    }

                                    AddErrorDisp(errDisp,
                                        (decimal)dr["gyono"],
                                        "haisosakino",
                                        "配送先を指定してください。");

                                    continue;

                                case "juchujotai":

                                    if (!string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                                    {
                                        continue;
                                    }

                                    AddErrorDisp(errDisp,
                                        (decimal)dr["gyono"],
                                        "juchujotai",
                                        "受注状態を指定してください。");

                                    continue;

                                case "hatchujotai":

                                    if (!string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                                    {
                                        continue;
                                    }

                                    AddErrorDisp(errDisp,
                                        (decimal)dr["gyono"],
                                        "hatchujotai",
                                        "発注状態を指定してください。");

                                    continue;

                                case "shukkajotai":

                                    if (string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                                    {
                                        AddErrorDisp(errDisp,
                                            (decimal)dr["gyono"],
                                            "shukkajotai",
                                            "出荷状態を指定してください。");
                                    }

                                    continue;
                            }
                        }
                    }
                }
            }

            // Counts every row in errDisp, including rows added before this call, not just the
            // ones added here.
            return errDisp.Rows.Count != 0;
        }

        /// <summary>
        /// 存在チェック
        /// </summary>
        /// <returns>結果</returns>
        protected bool CheckCode(DataTable denpyoDt, 
            DataTable meisaiDt, 
            DataTable errDisp, 
            DataTable resHeaderDt,
            DataTable resMeisaiDt)
        {
            // Every non-blank value in a result row, outside the skipped columns, is taken as an
            // error text. Header problems are filed under row number 0; detail problems use the
            // result row's gyono, which must hold a decimal for the cast.
            foreach (DataRow dr in resHeaderDt.Rows)
            {
                foreach (DataColumn dc in resHeaderDt.Columns)
                {
                    // These columns are never reported, even when filled.
                    if (dc.ColumnName == "gyono" ||
                        dc.ColumnName == "tokuisakimei" ||
                        dc.ColumnName == "projectmei" ||
                        dc.ColumnName == "tankarankmei" ||
                        dc.ColumnName == "bushomei" ||
                        dc.ColumnName == "usermei" ||
                        dc.ColumnName == "torihikisakicd" || 
                        dc.ColumnName == "torihikisakimei"
                        )
                    {
                        continue;
                    }

                    if (!string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                    {
                        AddErrorDisp(errDisp, 
                            0, 
                            dc.ColumnName, 
                            dr[dc.ColumnName].ToString());
                    }
                }
            }

            foreach (DataRow dr in resMeisaiDt.Rows)
            {
                foreach (DataColumn dc in resMeisaiDt.Columns)
                {
                    // Besides gyono, these two columns of the detail result are never reported.
                    if (dc.ColumnName == "gyono" ||
                        dc.ColumnName == "haisosakijusho1" ||
                        dc.ColumnName == "haisosakiatena1")
                    {
                        continue;
                    }

                    if (!string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                    {
                        AddErrorDisp(errDisp,
                            (decimal)dr["gyono"],
                            dc.ColumnName, 
                            dr[dc.ColumnName].ToString());
                    }
                }
            }
            // Like CheckInput, this counts rows in errDisp that were already there before the
            // call.
            return errDisp.Rows.Count > 0;
        }

        /// <summary>
        /// 選択行列の取得
        /// </summary>
        /// <param name="dv">検索結果dgv</param>
        /// <returns>選択行</returns>
        public DataSet GetSelectedItem(DataGridView dv)
        {
            // Returns null with no selection; otherwise the grid's DataSource must be a DataTable
            // for the cast to work.
            if (dv.SelectedRows.Count <= 0)
            {
                return null;
            }

            var rtnSt = new DataSet();
            // Clone copies only the schema and ImportRow copies the first selected row into it, so
            // the returned set holds one single-row table.
            var serchDt = ((DataTable)dv.DataSource).Clone();

            serchDt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);

            rtnSt.Tables.Add(serchDt);

            return rtnSt;
        }

        /// <summary>
        /// コードの入力補完メソッド
        /// </summary>
        public void CodeComplete(DataGridView dv)
        {
            // Same check, but SetCodeHokan is told to fill in codes.
            ErrorCheck(dv, true);
        }

        /// <summary>
        /// エラー追加メソッド
        /// </summary>
        /// <param name="srcErrDt">エラー用Dt</param>
        public static void AddErrorDisp(DataTable srcErrDt, decimal gyoNo, string col, string errorStr)
        {
            // The target table needs gyono, col and errornaiyo columns. ErrorCheck creates them
            // without a type, so they are strings and gyoNo is stored as its text.
            DataRow errDispDr = srcErrDt.NewRow();

            errDispDr["gyono"] = gyoNo;
            errDispDr["col"] = col;
            errDispDr["errornaiyo"] = errorStr;

            srcErrDt.Rows.Add(errDispDr);
        }

        /// <summary>
        /// エラーチェックメソッド
        /// </summary>
        /// <param name="dv">表示dgv</param>
        /// <param name="isComplete">コード補完有無</param>
        protected void ErrorCheck(DataGridView dv, bool isComplete)
        {
            DataTable denpyoDt = _nyuryokuModel.GetHeaderData();
            DataTable meisaiDt = _nyuryokuModel.GetMeisaiData();

            // The error and alert tables are created anew on each run, so results never carry over
            // from an earlier check.
            DataTable errDisp = new DataTable();
            errDisp.Columns.Add("gyono");
            errDisp.Columns.Add("col");
            errDisp.Columns.Add("errornaiyo");

            DataTable alertDisp = new DataTable();
            alertDisp.Columns.Add("gyono");
            alertDisp.Columns.Add("col");
            alertDisp.Columns.Add("alertnaiyo");

            DbAccess dba = DbAccess.GetInstance();

            Dictionary<string, object> sqlParams = this.GetParameter(
                denpyoDt,
                meisaiDt
                );

            // With no row of meisaikb "1" there is nothing to check: registration is disabled and
            // the method returns before any query, leaving the grid's earlier contents in place.
            if (string.IsNullOrWhiteSpace(sqlParams["meisai_srclist"].ToString()))
            {
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "明細が入力されていません。";
                return;
            }

            // Each query receives the whole parameter dictionary, header list, detail list and
            // hinmokulist together.
            DataTable resHeaderDt = dba.ExecuteQuery("CheckMaster.HeaderJuchu", sqlParams);
            DataTable resMeisaiDt = dba.ExecuteQuery("CheckMaster.MeisaiJuchu", sqlParams);

            DataTable hinmokuDt = dba.ExecuteQuery("HinmokuMaster.GetHinmokuCdList", sqlParams);

            // Code filling can change the model's tables, so they are read again, the parameters
            // rebuilt and the check queries rerun on the new values. hinmokuDt is not queried
            // again and still reflects the first parameters.
            _nyuryokuModel.SetCodeHokan(resHeaderDt, 
                resMeisaiDt,
                hinmokuDt,
                isComplete);

            denpyoDt = _nyuryokuModel.GetHeaderData();
            meisaiDt = _nyuryokuModel.GetMeisaiData();

            sqlParams = this.GetParameter(
                    denpyoDt,
                    meisaiDt
                );

            resHeaderDt = dba.ExecuteQuery("CheckMaster.HeaderJuchu", sqlParams);
            resMeisaiDt = dba.ExecuteQuery("CheckMaster.MeisaiJuchu", sqlParams);

            // At this stage only code errors from the query results are collected.
            CheckCode(denpyoDt,
                meisaiDt,
                errDisp,
                resHeaderDt,
                resMeisaiDt);

            //エラーチェック
            if (errDisp.Rows.Count > 0)
            {
                // When any code error exists, only those rows are shown: amounts are not
                // recalculated and the required-field check and alerts are skipped.
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";

                dv.DataSource = errDisp;
                return;
            }

            // Amounts are recalculated and the tables reread before CheckInput, so the
            // required-field check sees the calculated values.
            _nyuryokuModel.CalcKingaku();

            denpyoDt = _nyuryokuModel.GetHeaderData();
            meisaiDt = _nyuryokuModel.GetMeisaiData();

            CheckInput(denpyoDt,
                meisaiDt,
                errDisp);
            
            // errDisp goes to the model only after CheckInput has added to it; the status checks
            // below count its rows after this call and DispAlert have returned.
            _nyuryokuModel.DispError(errDisp);

            // alertDisp starts empty and is filled only by the model here, using the hinmokucd
            // list from the first query.
            _nyuryokuModel.DispAlert(hinmokuDt, alertDisp);

            decimal zeinukiKingakuGokei;
            decimal chosei;

            _nyuryokuModel.GetKingakuGokei(out zeinukiKingakuGokei, out chosei);

            // "#,0" groups thousands and shows no decimals: 1234567 gives "1,234,567" (separator
            // per current culture).
            _header.textBoxZeinukiKingaku.Text = zeinukiKingakuGokei.ToString("#,0");
            _header.textBoxChoseiShohizeiKingaku.Text = chosei.ToString("#,0");

            decimal denpyoNo = _nyuryokuModel.GetDenpyoNo();
            // A slip number of 0 is shown as an empty box.
            _header.textBoxDenpyoNo.Text = denpyoNo == 0 ? string.Empty : denpyoNo.ToString();

            // The three blocks run in order, so errors override alerts: one alert and one error
            // leave registration disabled with the error message. Alerts alone, or nothing at all,
            // leave it enabled.
            if (alertDisp.Rows.Count > 0)
            {
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = true;
                _header.textBoxCheckKekka.Text = "警告があります。内容を確認し問題なければF10キーで登録してください";
            }
            if (errDisp.Rows.Count > 0)
            {
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";
            }
            if (alertDisp.Rows.Count <= 0 && errDisp.Rows.Count <= 0)
            {
                _header.textBoxCheckKekka.Text = "入力内容にエラーはありません。";
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = true;
                _header.textBoxCheckKekka.Text += "登録してよければF10キーで登録してください";
            }
            
            // Copy leaves errDisp untouched. Renaming the alert column lets Merge match it to
            // errornaiyo by name, so alerts are appended under the errors in the same grid column.
            DataTable alertAndErrorDisp = errDisp.Copy();
            alertDisp.Columns["alertnaiyo"].ColumnName = "errornaiyo";
            alertAndErrorDisp.Merge(alertDisp);

            dv.DataSource = alertAndErrorDisp;
        }

        public bool EnableToroku
        {
            get {
                // Reports whatever state the last ErrorCheck left on the register menu item.
                return this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled;
            }
        }

        /// <summary>
        /// IDenpyoNyuryoku.UpdateDenpyoをそのまま呼び出す
        /// </summary>
        public void UpdateDenpyo()
        {
            _nyuryokuModel.UpdateDenpyo();
        }
    }
}
