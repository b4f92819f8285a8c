/*
 * Runs the error check for a transfer slip (振替伝票) entry held by an IDenpyoNyuryoku model and shows
 * the result in a HeaderErrorCheck header and an error grid. ErrorCheck is reached through
 * CheckError or CodeComplete. It builds a parameter set from the header row and from the meisai
 * rows whose meisaikb is "1", runs the CheckMaster.HeaderFurikae and CheckMaster.MeisaiFurikae
 * queries, lets the model fill in codes, and then queries again on the updated data. Master-lookup
 * messages from CheckCode and missing-value errors from CheckInput collect in one error table,
 * which drives the registration menu item and the status text. ErrorCheckDlg must be assigned and
 * the header placed on a parent control before checks run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class CheckModelDenpyoFurikae : IErrorCheck
    {
        /// <summary>
        /// Source of the header and detail tables; ErrorCheck rereads from it after SetCodeHokan
        /// and after CalcKingaku, so each later check sees the data those calls leave behind.
        /// </summary>
        protected IDenpyoNyuryoku _nyuryokuModel;
        public string Text
        {
            get
            {
                return "振替伝票エラーチェック";
            }
        }

        /// <summary>
        /// エラーチェック画面
        /// </summary>
        public CALLEMEX.FormErrorCheck ErrorCheckDlg {get;set;}

        /// <summary>
        /// Header panel returned by GetDenpyoHeaderLayout; ErrorCheck writes the slip number, the
        /// tax-excluded total and the status text into it.
        /// </summary>
        protected HeaderErrorCheck _header = new HeaderErrorCheck();

        /// <summary>
        /// 振替伝票エラーチェックコンストラクタ
        /// </summary>
        /// <param name="nyuryokuModel"></param>
        public CheckModelDenpyoFurikae(IDenpyoNyuryoku nyuryokuModel)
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
            // 消費税調整額
            _header.labelChoseiShohizeigaku.Visible = false;
            // The adjusted-tax and tax-included fields are hidden for this slip; the tax-excluded
            // total stays visible because ErrorCheck fills it.
            _header.textBoxChoseiShohizeiKingaku.Visible = false;

            // 税込金額合計
            _header.labelZeikomiKingakuGokei.Visible = false;

            //カーソル位置
            _header.Parent.Select();
            // Needs _header to already sit inside a parent control, otherwise Parent is null and
            // this throws; focusing the parent first and then selecting textBoxDenpyoNo leaves the
            // cursor in the slip number box.
            _header.Parent.Focus();
            _header.textBoxDenpyoNo.Select();
        }

        /// <summary>
        /// 明細の初期化
        /// </summary>
        /// <param name="dv"></param>
        public void InitMeisai(DataGridView dv)
        {
            // Rebuilds the grid with two columns bound to the gyono and errornaiyo columns of the
            // error table that ErrorCheck assigns as DataSource; the col column of that table is
            // not shown.
            KensakuModelCommon.ClearGridRowColumn(dv);
            dv.Columns.Add("ColGyoNo", "行No");
            dv.Columns["ColGyoNo"].DataPropertyName = "gyono";
            dv.Columns.Add("ColErrorNaiyo", "エラー内容");
            dv.Columns["ColErrorNaiyo"].Width = 400;
            dv.Columns["ColErrorNaiyo"].DataPropertyName = "errornaiyo";
            KensakuModelCommon.SetGridStyle(dv);
            // Removing before adding keeps a single KeyPress subscription when InitMeisai is
            // called more than once.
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
            // ValidateChildren raises validation on the header's child controls before the tables
            // are read.
            _header.Focus();
            _header.ValidateChildren();

            Dictionary<string, object> parameter = new Dictionary<string, object>();
            // Needs at least one header row; an empty table throws here.
            DataRow drDenpyo = denpyoDt.Rows[0];
            StringBuilder sbSrc = new StringBuilder();

            // header_srclist puts a leading row number 0 before the project, tantosha and busho
            // codes, each field but the last ending in "_"; for example projectcd P1, tantoshaid 5
            // and bushocd B2 give "0_,P1_,5_,B2".
            parameter.Add("denpyoshuruicd", drDenpyo["denpyoshuruicd"].ToString());

            // 0_,1_,1_,1_:
            sbSrc.AppendFormat("0_,{0}_,{1}_,{2}", 
                drDenpyo["projectcd"].ToString(), 
                drDenpyo["tantoshaid"].ToString(),
                drDenpyo["bushocd"].ToString());
            parameter.Add("header_srclist", sbSrc.ToString());
            sbSrc.Clear();
            // Each meisai row whose meisaikb is exactly "1" adds
            // "gyono_,projectcd_,oyameisaicd_,meisaikb_,karikata_,kashikata_:", with the project
            // code taken from the header row; rows with any other or a blank meisaikb are left
            // out.
            foreach (DataRow dr in meisaiDt.Rows)
            {
                if (string.IsNullOrWhiteSpace(dr["meisaikb"].ToString()) ||
                   dr["meisaikb"].ToString() != "1")
                {
                    continue;
                }

                // 行番号_、プロジェクトコード_、科目コード_、明細区分_、借方科目コード_、貸方科目コード_:
                sbSrc.AppendFormat("{0}_,{1}_,{2}_,{3}_,{4}_,{5}_:",
                dr["gyono"].ToString(),
                drDenpyo["projectcd"].ToString(),
                dr["oyameisaicd"].ToString(),
                dr["meisaikb"].ToString(),
                dr["furikaekarikatakamokucd"].ToString(),
                dr["furikaekashikatakamokucd"].ToString()
                );
            }

            // With no qualifying rows meisai_srclist is empty and ErrorCheck stops before
            // querying. Otherwise the last two characters, the closing "_:", are cut: a single row
            // 3, P1, K1, 1, 100, 200 gives "3_,P1_,K1_,1_,100_,200".
            if(sbSrc.Length == 0)
            {
                parameter.Add("meisai_srclist", string.Empty);
            }
            else
            {
                parameter.Add("meisai_srclist", sbSrc.ToString().Remove(sbSrc.ToString().Length - 2));
            }

            return parameter;
        }

        /// <summary>
        /// エラーチェック
        /// </summary>
        public void CheckError(DataGridView dv)
        {
            // Same check as CodeComplete, except that isComplete false is passed on to
            // SetCodeHokan.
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
            // Flags missing values only on rows that have some input. It appends to errDisp and
            // returns true when errDisp holds any row, so errors added earlier by CheckCode also
            // make it return true.
            foreach (DataRow dr in meisaiDt.Rows)
            {
                // Despite its name, true means the row has input in a checked column.
                bool isAllEmpty = false;

                foreach (DataColumn dc in meisaiDt.Columns)
                {
                    // 実明細区分が「黒伝」or「相殺」の場合
                    if (dc.ColumnName == "meisaikb")
                    {
                        // Columns are scanned in table order; reaching meisaikb with "2", "3" or
                        // "9" stops the scan, so such a row is checked only if a column before
                        // meisaikb already had input.
                        if (dr["meisaikb"].ToString() == "2" ||
                            dr["meisaikb"].ToString() == "3")
                        {
                            break;
                        }
                        else if (dr["meisaikb"].ToString() == "9")
                        {
                            break;
                        }
                    }

                    // 入力チェック対象外の列以外に入力があったかどうか
                    if (dc.ColumnName != "gyono" &&
                        dc.ColumnName != "furikaeno" &&
                        dc.ColumnName != "motodenpyono" &&
                        dc.ColumnName != "oyameisaicd" &&
                        dc.ColumnName != "meisaicd" &&
                        !CommonFuncs.IsNull(dr[dc]))
                    {
                        // Input in any column other than gyono, furikaeno, motodenpyono,
                        // oyameisaicd and meisaicd marks the row for checking; one such column is
                        // enough.
                        isAllEmpty = true;
                        break;
                    }
                }

                // 入力があればチェック
                if (isAllEmpty)
                {
                    // The second pass reports only the four listed columns when CommonFuncs.IsNull
                    // holds for them; other empty columns fall to default and add nothing.
                    foreach (DataColumn dc in meisaiDt.Columns)
                    {
                        // NULLチェック
                        if (CommonFuncs.IsNull(dr[dc]))
                        {
                            switch (dc.ColumnName)
                            {
                                case "meisaikb":
                                    // The missing-kind error is skipped when another row has the
                                    // same non-blank meisaikb text.
                                    if (meisaiDt.AsEnumerable()
                                        .Where(x => x != dr && !string.IsNullOrWhiteSpace(x["meisaikb"].ToString()) && x["meisaikb"].ToString() == dr["meisaikb"].ToString())
                                        .Any())
                                    {
                                        break;
                                    }

                                    // The cast needs gyono to hold a boxed decimal; any other
                                    // type, or DBNull, throws InvalidCastException.
                                    AddErrorDisp(errDisp, (decimal)dr["gyono"], "meisaikb", "明細区分を指定してください。");
                                    break;
                                case "furikaekingaku":
                                    // The error is added only when the value is DBNull; a value
                                    // that IsNull flags but that is not DBNull adds nothing.
                                    if (dr["furikaekingaku"] != DBNull.Value)
                                    {
                                        break;
                                    }

                                    AddErrorDisp(errDisp, (decimal)dr["gyono"], "furikaekingaku", "振替金額を指定してください。");
                                    break;
                                case "furikaekarikatakamokucd":
                                    // Only blank or whitespace text is reported; a non-blank value
                                    // that IsNull still flagged adds nothing.
                                    if (!string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                                    {
                                        break;
                                    }

                                    AddErrorDisp(errDisp, (decimal)dr["gyono"], "furikaekarikatakamokucd", "借方科目を指定してください。");
                                    break;
                                case "furikaekashikatakamokucd":
                                    if (!string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                                    {
                                        break;
                                    }

                                    AddErrorDisp(errDisp, (decimal)dr["gyono"], "furikaekashikatakamokucd", "貸方科目を指定してください。");
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }
            }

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
        protected bool CheckCode(DataTable denpyoDt, DataTable meisaiDt, DataTable errDisp, DataTable resHeaderDt, DataTable resMeisaiDt)
        {
            // Counting rows first lets the return value report only messages this call adds, not
            // ones already in errDisp.
            int nCount = errDisp.Rows.Count;

            // ヘッダー入力チェック
            foreach (DataRow dr in resHeaderDt.Rows)
            {
                foreach (DataColumn dc in resHeaderDt.Columns)
                {
                    // Each non-blank cell in the header result is taken as a message for its
                    // column and reported with row number 0; the gyono and name columns are
                    // skipped.
                    if(dc.ColumnName == "gyono" || dc.ColumnName == "projectmei" ||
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

            // 明細入力チェック
            foreach (DataRow dr in resMeisaiDt.Rows)
            {
                foreach (DataColumn dc in resMeisaiDt.Columns)
                {
                    if (dc.ColumnName == "gyono")
                    {
                        continue;
                    }

                    // Detail result cells are reported against the row's gyono, which must be a
                    // decimal for the cast in the call to succeed.
                    if (!string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                    {
                        AddErrorDisp(errDisp, (decimal)dr["gyono"], dc.ColumnName, dr[dc.ColumnName].ToString());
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

            // Returns null when no row is selected; otherwise returns a DataSet with one table
            // that holds a copy of the first selected row.
            if (dv.SelectedRows.Count <= 0)
            {
                return ds;
            }

            ds = new System.Data.DataSet();
            // Clone copies only the schema of the grid's DataTable, so the DataSource must be a
            // DataTable and the selected row must be bound through a DataRowView; ImportRow then
            // adds that row's values.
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
            // Same as CheckError, but passes isComplete true to SetCodeHokan.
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
            // srcErrDt must have gyono, col and errornaiyo columns. The tables ErrorCheck builds
            // add these by name only, so they are string columns and gyoNo is stored as text; 0,
            // for example, becomes "0".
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
            // errDisp collects errors from CheckCode and CheckInput; alertDisp is handed only to
            // DispAlert, and any rows it gets come from there.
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
            // Without qualifying meisai rows the check ends here: registration is disabled, the
            // status text says no details were entered, and the grid's DataSource is left
            // unchanged.
            if (string.IsNullOrWhiteSpace(parameter["meisai_srclist"].ToString()))
            {
                // 明細リストが指定されていなければチェックは行わない
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "明細が入力されていません。";
                return;
            }
            // The first query results feed SetCodeHokan only; they are not checked for errors.
            System.Data.DataTable resHeaderDt = dba.ExecuteQuery("CheckMaster.HeaderFurikae", parameter);
            System.Data.DataTable resMeisaiDt = dba.ExecuteQuery("CheckMaster.MeisaiFurikae", parameter);
            _nyuryokuModel.SetCodeHokan(resHeaderDt, resMeisaiDt, null, isComplete);

            // The data is read again and the queries rerun so that CheckCode judges the codes as
            // SetCodeHokan left them.
            denpyoDt = _nyuryokuModel.GetHeaderData();
            meisaiDt = this._nyuryokuModel.GetMeisaiData();
            // コード値取得
            parameter = GetParameter(denpyoDt, meisaiDt);
            resHeaderDt = dba.ExecuteQuery("CheckMaster.HeaderFurikae", parameter);
            resMeisaiDt = dba.ExecuteQuery("CheckMaster.MeisaiFurikae", parameter);
            CheckCode(denpyoDt, meisaiDt, errDisp, resHeaderDt, resMeisaiDt);
            // CalcKingaku runs after the code check and before CheckInput, which reads the tables
            // again afterwards.
            _nyuryokuModel.CalcKingaku();

            denpyoDt = _nyuryokuModel.GetHeaderData();
            meisaiDt = this._nyuryokuModel.GetMeisaiData();

            // 入力チェック(Not Null等)
            CheckInput(denpyoDt, meisaiDt, errDisp);

            _nyuryokuModel.DispError(errDisp);
            _nyuryokuModel.DispAlert(null, alertDisp);
            decimal zeinukiKingaku;
            decimal tmp;
            // Only the first total is shown; the second out value is discarded.
            _nyuryokuModel.GetKingakuGokei(out zeinukiKingaku, out tmp);

            // "#,0" gives thousands separators and no decimals; for example 1234567.8 shows as
            // "1,234,568".
            _header.textBoxZeinukiKingaku.Text = zeinukiKingaku.ToString("#,0");
            decimal denpyoNo = _nyuryokuModel.GetDenpyoNo();
            // A slip number of zero is shown as an empty box.
            _header.textBoxDenpyoNo.Text = denpyoNo == decimal.Zero ? string.Empty : denpyoNo.ToString();

            // The three blocks run in order, so when there are both alerts and errors, the error
            // message and the disabled menu win; the last block applies only when both tables are
            // empty.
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
                // Appends to the message set just above, giving one combined line.
                _header.textBoxCheckKekka.Text += "登録してよければF10キーで登録してください";
            }
            
            // The grid is bound even when errDisp is empty, replacing any earlier result.
            dv.DataSource = errDisp;
        }

        /// <summary>
        /// 登録可能かどうか取得する
        /// </summary>
        public bool EnableToroku
        {
            get
            {
                // Reflects the state ErrorCheck left on the menu item; it throws if ErrorCheckDlg
                // has not been set.
                return this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled;
            }
        }

        /// <summary>
        /// 伝票を更新
        /// </summary>
        public void UpdateDenpyo()
        {
            // Delegates to the model; this class does not check EnableToroku first.
            this._nyuryokuModel.UpdateDenpyo();
        }
    }
}
