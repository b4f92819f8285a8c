/*
 * Runs the error check for a fixed-asset (固定資産) slip held by an IDenpyoNyuryoku model and shows
 * the result in a HeaderErrorCheck header and an error grid. ErrorCheck is reached through
 * CheckError or CodeComplete. It sends only header codes to CheckMaster.HeaderKoteiShisan, lets
 * the model fill in codes, queries again on the updated data, and records the non-blank result
 * cells as errors. CheckInput then adds missing header fields and missing detail values to the
 * same table, whose row count decides whether registration is enabled. ErrorCheckDlg must be
 * assigned and the header placed on a parent control before checks run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class CheckModelDenpyoKoteiShisan : IErrorCheck
    {
        /// <summary>
        /// Source of the header and detail tables; ErrorCheck rereads it after SetCodeHokan and
        /// after CalcKingaku, so each later step sees the data those calls leave behind.
        /// </summary>
        protected IDenpyoNyuryoku _nyuryokuModel;
        public string Text
        {
            get
            {
                return "固定資産エラーチェック";
            }
        }

        /// <summary>
        /// エラーチェック画面
        /// </summary>
        public CALLEMEX.FormErrorCheck ErrorCheckDlg { get; set; }

        /// <summary>
        /// Header panel returned by GetDenpyoHeaderLayout; ErrorCheck writes the slip number and
        /// the status text into it.
        /// </summary>
        protected HeaderErrorCheck _header = new HeaderErrorCheck();

        /// <summary>
        /// 固定資産エラーチェックコンストラクタ
        /// </summary>
        /// <param name="nyuryokuModel"></param>
        public CheckModelDenpyoKoteiShisan(IDenpyoNyuryoku nyuryokuModel)
        {
            _nyuryokuModel = nyuryokuModel;
        }

        /// <summary>
        /// ヘッダのレイアウトを取得
        /// </summary>
        /// <returns></returns>
        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        /// <summary>
        /// ヘッダの初期化
        /// </summary>
        public void InitHeader()
        {
            // Every amount field is hidden for this slip, matching ErrorCheck here, which shows no
            // total.
            _header.labelZeinukiKingaku.Visible = false;
            _header.labelChoseiShohizeigaku.Visible = false;
            _header.textBoxChoseiShohizeiKingaku.Visible = false;
            _header.labelZeikomiKingakuGokei.Visible = false;
            _header.textBoxZeinukiKingaku.Visible = false;

            //カーソル位置
            _header.Parent.Select();
            // Requires _header to have a parent control; the final Select leaves the cursor in
            // textBoxDenpyoNo.
            _header.Parent.Focus();
            _header.textBoxDenpyoNo.Select();
        }

        /// <summary>
        /// 明細の初期化
        /// </summary>
        /// <param name="dv"></param>
        public void InitMeisai(DataGridView dv)
        {
            // Binds the grid to the gyono and errornaiyo columns of the error table that
            // ErrorCheck assigns as DataSource.
            KensakuModelCommon.ClearGridRowColumn(dv);
            dv.Columns.Add("ColGyoNo", "行No");
            dv.Columns["ColGyoNo"].DataPropertyName = "gyono";
            dv.Columns.Add("ColErrorNaiyo", "エラー内容");
            dv.Columns["ColErrorNaiyo"].Width = 400;
            dv.Columns["ColErrorNaiyo"].DataPropertyName = "errornaiyo";
            KensakuModelCommon.SetGridStyle(dv);
            // Removing first keeps a single KeyPress subscription across repeated calls.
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


        /// <summary>
        /// 検索パラメータ取得
        /// </summary>
        /// <param name="denpyoDt"></param>
        /// <param name="meisaiDt"></param>
        /// <returns></returns>
        protected Dictionary<string, object> GetParameter(System.Data.DataTable denpyoDt, System.Data.DataTable meisaiDt)
        {
            // ValidateChildren raises validation on the header's child controls before the header
            // row is read.
            _header.Focus();
            _header.ValidateChildren();

            Dictionary<string, object> parameter = new Dictionary<string, object>();
            // Needs at least one header row; an empty table throws here.
            DataRow drDenpyo = denpyoDt.Rows[0];
            StringBuilder sbSrc = new StringBuilder();

            // 0_,1_,1_,1_:
            sbSrc.AppendFormat("0_,{0}_,{1}_,{2}",
                drDenpyo["projectcd"].ToString(),
                drDenpyo["tantoshaid"].ToString(),
                drDenpyo["bushocd"].ToString());
            // Only header_srclist is built: a leading 0 followed by the project, tantosha and
            // busho codes, so P1, 5 and B2 give "0_,P1_,5_,B2"; meisaiDt is not read.
            parameter.Add("header_srclist", sbSrc.ToString());

            return parameter;
        }

        /// <summary>
        /// エラーチェック
        /// </summary>
        public void CheckError(DataGridView dv)
        {
            // isComplete false is passed on to SetCodeHokan; CodeComplete passes true.
            ErrorCheck(dv, false);
        }

        /// <summary>
        /// 入力でのチェック
        /// </summary>
        /// <param name="denpyoDt"></param>
        /// <param name="meisaiDt"></param>
        /// <param name="errDisp"></param>
        /// <returns>エラーの有無</returns>
        protected bool CheckInput(DataTable denpyoDt, DataTable meisaiDt, DataTable errDisp)
        {
            // The header checks read only the first row of denpyoDt, and each failing field adds
            // one error with row number 0.
            DataRow dr = denpyoDt.Rows[0];

            // 入力チェック（ヘッダ部）
            if (CommonFuncs.IsNull(dr["koteishisanmei"]) ||
                string.IsNullOrWhiteSpace(dr["koteishisanmei"].ToString()))
            {
                AddErrorDisp(errDisp, decimal.Zero, "koteishisanmei", "資産名を指定してください。");
            }

            // suryo and shisanshuruicd are tested with CommonFuncs.IsNull only, without the
            // blank-text test that the text fields get.
            if (CommonFuncs.IsNull(dr["suryo"]))
            {
                AddErrorDisp(errDisp, decimal.Zero, "suryo", "数量を指定してください。");
            }

            if (CommonFuncs.IsNull(dr["tanimei"]) ||
                string.IsNullOrWhiteSpace(dr["tanimei"].ToString()))
            {
                AddErrorDisp(errDisp, decimal.Zero, "tanimei", "単位を指定してください。");
            }

            if (CommonFuncs.IsNull(dr["secchibasho"]) ||
                string.IsNullOrWhiteSpace(dr["secchibasho"].ToString()))
            {
                AddErrorDisp(errDisp, decimal.Zero, "secchibasho", "設置場所を指定してください。");
            }

            if (CommonFuncs.IsNull(dr["shisanshuruicd"]))
            {
                AddErrorDisp(errDisp, decimal.Zero, "suryo", "資産の種類を指定してください。");
            }

            // 入力チェック（明細部）
            foreach (DataRow drM in meisaiDt.Rows)
            {
                // True means the row has input in a checked column, not that it is empty.
                bool isAllEmpty = false;

                foreach (DataColumn dc in meisaiDt.Columns)
                {
                    // 実明細区分が「黒伝」or「相殺」の場合
                    if (dc.ColumnName == "meisaikb")
                    {
                        // Columns are scanned in table order; reaching meisaikb with "2", "3" or
                        // "9" stops the scan, so such a row is checked only if an earlier column
                        // already had input.
                        if (drM["meisaikb"].ToString() == "2" ||
                            drM["meisaikb"].ToString() == "3")
                        {
                            break;
                        }
                        else if (drM["meisaikb"].ToString() == "9")
                        {
                            break;
                        }
                    }

                    // 入力チェック対象外の列以外に入力があったかどうか
                    if (dc.ColumnName != "gyono" &&
                        dc.ColumnName != "genkano" &&
                        dc.ColumnName != "uriageno" &&
                        dc.ColumnName != "oyameisaicd" &&
                        dc.ColumnName != "meisaicd" &&
                        !CommonFuncs.IsNull(drM[dc]))
                    {
                        // Input in any column other than gyono, genkano, uriageno, oyameisaicd and
                        // meisaicd marks the row for checking; one such column is enough.
                        isAllEmpty = true;
                        break;
                    }
                }

                // 入力があればチェック
                if (isAllEmpty)
                {
                    // For a marked row, each column that CommonFuncs.IsNull flags is matched
                    // against the cases below; unlisted columns add nothing.
                    foreach (DataColumn dc in meisaiDt.Columns)
                    {
                        // NULLチェック
                        if (CommonFuncs.IsNull(drM[dc]))
                        {
                            switch (dc.ColumnName)
                            {
                                case "meisaikb":
                                    // The missing-kind error is skipped when another row has the
                                    // same non-blank meisaikb text.
                                    if (meisaiDt.AsEnumerable()
                                        .Where(x => x != drM && !string.IsNullOrWhiteSpace(x["meisaikb"].ToString()) && x["meisaikb"].ToString() == drM["meisaikb"].ToString())
                                        .Any())
                                    {
                                        break;
                                    }

                                    // The cast needs gyono to be a boxed decimal; any other type,
                                    // or DBNull, throws InvalidCastException.
                                    AddErrorDisp(errDisp, (decimal)drM["gyono"], "meisaikb", "明細区分を指定してください。");
                                    break;
                                // hasseibi and tekiyo are reported whenever IsNull flags them,
                                // with no further test.
                                case "hasseibi":
                                    AddErrorDisp(errDisp, (decimal)drM["gyono"], "hasseibi", "発生日を指定してください。");
                                    break;
                                case "tekiyo":
                                    AddErrorDisp(errDisp, (decimal)drM["gyono"], "tekiyo", "摘要を指定してください。");
                                    break;
                                case "chobokagaku":
                                    // chobokagaku is reported only when its value is DBNull.
                                    if (drM["chobokagaku"] != DBNull.Value)
                                    {
                                        break;
                                    }

                                    AddErrorDisp(errDisp, (decimal)drM["gyono"], "chobokagaku", "帳簿価額を指定してください。");
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }
            }

            // Returns true when errDisp holds any row, including rows CheckCode added before this
            // call.
            return errDisp.Rows.Count != 0;
        }


        /// <summary>
        /// コードでのチェック
        /// </summary>
        /// <param name="denpyoDt"></param>
        /// <param name="meisaiDt"></param>
        /// <param name="errDisp"></param>
        /// <param name="resHeaderDt"></param>
        /// <param name="resMeisaiDt"></param>
        /// <returns>エラーの有無</returns>
        protected bool CheckCode(DataTable denpyoDt, DataTable meisaiDt, DataTable errDisp,
            DataTable resHeaderDt, DataTable resMeisaiDt)
        {
            // Counting first makes the return value reflect only the messages added here.
            int nCount = errDisp.Rows.Count;

            // ヘッダー入力チェック
            foreach (DataRow dr in resHeaderDt.Rows)
            {
                foreach (DataColumn dc in resHeaderDt.Columns)
                {
                    // Each non-blank cell of the header result, except gyono and the name columns,
                    // is taken as a message for its column and reported with row number 0;
                    // resMeisaiDt is not read, and ErrorCheck passes null for it.
                    if (dc.ColumnName == "gyono" || dc.ColumnName == "projectmei" ||
                                        dc.ColumnName == "bushomei" || dc.ColumnName == "usermei")
                    {
                        continue;
                    }

                    if (!string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                    {
                        AddErrorDisp(errDisp, decimal.Zero, dc.ColumnName, dr[dc.ColumnName].ToString());
                    }
                }
            }

            return nCount != errDisp.Rows.Count;
        }

        /// <summary>
        /// 行選択状態取得
        /// </summary>
        /// <param name="dv">値セットするグリッド</param>
        /// <returns>選択状態</returns>
        public System.Data.DataSet GetSelectedItem(DataGridView dv)
        {
            System.Data.DataSet ds = null;

            // Returns null when nothing is selected; otherwise returns a DataSet with one table
            // that holds a copy of the first selected row.
            if (dv.SelectedRows.Count <= 0)
            {
                return ds;
            }

            ds = new System.Data.DataSet();
            // Clone takes the schema only; the DataSource must be a DataTable with rows bound
            // through DataRowView for the casts to hold.
            DataTable dt = ((DataTable)dv.DataSource).Clone();

            dt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);

            ds.Tables.Add(dt);

            return ds;
        }

        /// <summary>
        /// コード補完処理
        /// </summary>
        public void CodeComplete(DataGridView dv)
        {
            // isComplete true is handed on to SetCodeHokan.
            ErrorCheck(dv, true);
        }

        /// <summary>
        /// エラー表示に追加
        /// </summary>
        /// <param name="srcErrDt"></param>
        /// <param name="gyoNo"></param>
        /// <param name="col"></param>
        /// <param name="errorStr"></param>
        public static void AddErrorDisp(DataTable srcErrDt, decimal gyoNo, string col, string errorStr)
        {
            // The ErrorCheck tables add these columns by name only, so they are string columns and
            // gyoNo is stored as text.
            DataRow dr = srcErrDt.NewRow();
            dr["gyono"] = gyoNo;
            dr["col"] = col;
            dr["errornaiyo"] = errorStr;
            srcErrDt.Rows.Add(dr);
        }

        /// <summary>
        /// エラー調査
        /// </summary>
        protected void ErrorCheck(DataGridView dv, bool isComplete)
        {
            DataTable denpyoDt = _nyuryokuModel.GetHeaderData();
            System.Data.DataTable meisaiDt = this._nyuryokuModel.GetMeisaiData();
            // alertDisp is filled, if at all, only by DispAlert.
            System.Data.DataTable errDisp = new System.Data.DataTable();
            errDisp.Columns.Add("gyono");
            errDisp.Columns.Add("col");
            errDisp.Columns.Add("errornaiyo");
            System.Data.DataTable alertDisp = new System.Data.DataTable();
            alertDisp.Columns.Add("gyono");
            alertDisp.Columns.Add("col");
            alertDisp.Columns.Add("alertnaiyo");

            DbAccess dba = DbAccess.GetInstance();

            // コード値取得
            Dictionary<string, object> parameter = GetParameter(denpyoDt, meisaiDt);
            // Only the header is checked against the master; the meisai and schedule results stay
            // null and are passed as null to SetCodeHokan, CheckCode and DispAlert.
            var resHeaderDt = dba.ExecuteQuery("CheckMaster.HeaderKoteiShisan", parameter);
            System.Data.DataTable resMeisaiDt = null;
            System.Data.DataTable resScheduleDt = null;
            _nyuryokuModel.SetCodeHokan(resHeaderDt, resMeisaiDt, resScheduleDt, isComplete);

            // Rereading the data and querying again lets CheckCode judge the codes as SetCodeHokan
            // left them.
            denpyoDt = _nyuryokuModel.GetHeaderData();
            meisaiDt = this._nyuryokuModel.GetMeisaiData();
            // コード値取得
            parameter = GetParameter(denpyoDt, meisaiDt);
            resHeaderDt = dba.ExecuteQuery("CheckMaster.HeaderKoteiShisan", parameter);
            CheckCode(denpyoDt, meisaiDt, errDisp, resHeaderDt, resMeisaiDt);
            // CalcKingaku runs before CheckInput, which reads the tables afresh.
            _nyuryokuModel.CalcKingaku();

            //　入力チェック
            denpyoDt = _nyuryokuModel.GetHeaderData();
            meisaiDt = this._nyuryokuModel.GetMeisaiData();
            CheckInput(denpyoDt, meisaiDt, errDisp);

            _nyuryokuModel.DispError(errDisp);
            _nyuryokuModel.DispAlert(resScheduleDt, alertDisp);
            decimal denpyoNo = _nyuryokuModel.GetDenpyoNo();
            // A slip number of zero is shown as an empty box.
            _header.textBoxDenpyoNo.Text = denpyoNo == decimal.Zero ? string.Empty : denpyoNo.ToString();

            // The blocks run in order, so when there are both alerts and errors, the error message
            // and the disabled menu win.
            if (alertDisp.Rows.Count > 0)
            {
                // 警告はあるが登録可能
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = true;
                _header.textBoxCheckKekka.Text = "警告があります。内容を確認し問題なければF10キーで登録してください";
            }
            if (errDisp.Rows.Count > 0)
            {
                // エラーがあるので登録不可
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";
            }
            if (alertDisp.Rows.Count <= 0 && errDisp.Rows.Count <= 0)
            {
                _header.textBoxCheckKekka.Text = "入力内容にエラーはありません。";
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = true;
                // Appended to the line set just above, giving one combined message.
                _header.textBoxCheckKekka.Text += "登録してよければF10キーで登録してください";
            }

            // The grid is rebound on every run, even to an empty error table.
            dv.DataSource = errDisp;
        }

        /// <summary>
        /// 登録可能かどうか取得する
        /// </summary>
        public bool EnableToroku
        {
            get
            {
                // Throws if ErrorCheckDlg was never set; otherwise reports what the last
                // ErrorCheck left.
                return this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled;
            }
        }

        /// <summary>
        /// 伝票を更新
        /// </summary>
        public void UpdateDenpyo()
        {
            // Delegates to the model without checking EnableToroku.
            this._nyuryokuModel.UpdateDenpyo();
        }
    }
}
