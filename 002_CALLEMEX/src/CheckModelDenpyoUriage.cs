/*
 * Checks one header row and its detail rows: it packs the header codes and the detail rows whose
 * meisaikb is "1" into delimited parameter strings, sends them to check queries, and passes the
 * results to the input model so it can fill in codes. It then queries again and turns every
 * non-blank result cell into a row of an error table bound to the grid. Only when no code errors
 * remain does it recalculate amounts, run the blank-field check, hand errors and alerts to the
 * input model, and set the totals, the number box, the status text and the register menu item.
 * ErrorCheckDlg must be set, and the header must sit in a parent, before InitHeader or either
 * check runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class CheckModelDenpyoUriage : IErrorCheck
    {
        /// <summary>
        /// Supplies the header and detail tables and receives query results, recalculation, errors
        /// and alerts; its tables are read again after each step that may change them.
        /// </summary>
        protected IDenpyoNyuryoku _nyuryokuModel;

        public string Text
        {
            get
            {
                return "売上伝票エラーチェック";
            }
        }

        public FormErrorCheck ErrorCheckDlg
        {
            get; set;
        }

        /// <summary>
        /// Returned by GetDenpyoHeaderLayout; ErrorCheck writes the status text, totals and number
        /// into its text boxes.
        /// </summary>
        protected HeaderErrorCheck _header = new HeaderErrorCheck();

        public CheckModelDenpyoUriage(IDenpyoNyuryoku nyuryokuModel)
        {
            this._nyuryokuModel = nyuryokuModel;
        }

        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        public void InitHeader()
        {
            // Parent is used without a null check, so the header must already have been added to a
            // container.
            _header.Parent.Select();
            _header.Parent.Focus();
            _header.textBoxDenpyoNo.Select();
        }

        public void InitMeisai(DataGridView dv)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);
            dv.Columns.Add("ColGyoNo", "行No");
            dv.Columns["ColGyoNo"].DataPropertyName = "gyono";
            dv.Columns.Add("ColErrorNaiyo", "エラー内容");
            dv.Columns["ColErrorNaiyo"].Width = 400;
            dv.Columns["ColErrorNaiyo"].DataPropertyName = "errornaiyo";

            KensakuModelCommon.SetGridStyle(dv);
            // Removing before adding keeps repeated InitMeisai calls from attaching a second
            // KeyPress handler to the same grid.
            dv.KeyPress -= new KeyPressEventHandler(dv_KeyPress);
            dv.KeyPress += new KeyPressEventHandler(dv_KeyPress);
            dv.CellFormatting += new DataGridViewCellFormattingEventHandler(dv_CellFormatting);
        }

        void dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        void dv_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        protected Dictionary<string, object> GetParameter(DataTable denpyoDt, DataTable meisaiDt)
        {
            // Runs validation on the header's child controls before the tables are read.
            _header.Focus();
            _header.ValidateChildren();

            var parameters = new Dictionary<string, object>();

            //ヘッダー部
            var dr = denpyoDt.Rows[0];
            // Rows[0] is read without a count check, so the header table must hold at least one
            // row. The header string starts with a fixed 0 and joins five codes with "_,", e.g.
            // T1, P1, R1, U1, B1 give "0_,T1_,P1_,R1_,U1_,B1".
            var srclist = new StringBuilder();
            srclist.AppendFormat("0_,{0}_,{1}_,{2}_,{3}_,{4}", dr["tokuisakicd"].ToString(), dr["projectcd"].ToString(), dr["tankarankcd"].ToString(), dr["tantoshaid"].ToString(), dr["bushocd"].ToString());
            parameters.Add("header_srclist", srclist.ToString());

            //明細行
            srclist.Clear();
            var hinmokulist = new StringBuilder();
            foreach (DataRow row in meisaiDt.Rows)
            {
                // Only rows whose meisaikb is exactly "1" are sent; any other value or a blank
                // adds neither a detail entry nor a hinmokucd.
                if (string.IsNullOrWhiteSpace(row["meisaikb"].ToString()) || row["meisaikb"].ToString() != "1") continue;

                // Each entry is eleven fields joined by "_," and closed by "_:"; projectcd comes
                // from the header row, so every entry carries the header's value.
                srclist.AppendFormat("{0}_,{1}_,{2}_,{3}_,{4}_,{5}_,{6}_,{7}_,{8}_,{9}_,{10}_:" ,
                row["gyono"].ToString(), dr["projectcd"].ToString()
                , row["oyameisaicd"].ToString(), row["meisaikb"].ToString(), row["hinmokucd"].ToString()
                , row["lotno"].ToString(), row["nisugatacd"].ToString(), row["tanicd"].ToString(), row["kazeikb"].ToString(), row["uriagekarikatakamokucd"].ToString(), row["uriagekashikatakamokucd"].ToString());
                hinmokulist.AppendFormat("{0},",row["hinmokucd"]);
            }

            // Empty means no row had meisaikb "1"; ErrorCheck treats the empty string as having no
            // details and stops.
            if (srclist.Length == 0)
            {
                parameters.Add("meisai_srclist", string.Empty);
            }
            else
            {
                // Dropping the last two characters removes the final "_:", e.g. "1_,..._:2_,..._:"
                // becomes "1_,..._:2_,...", so entries are separated but the last is not closed.
                parameters.Add("meisai_srclist", srclist.ToString().Remove(srclist.ToString().Length - 2));
            }

            if (hinmokulist.Length == 0)
            {
                parameters.Add("hinmokulist", string.Empty);
            }
            else
            {
                // Codes are comma-joined with the trailing comma trimmed, e.g. A01 and B02 give
                // "A01,B02"; a repeated code is listed twice.
                parameters.Add("hinmokulist", hinmokulist.ToString().TrimEnd(new char[] { ',' }));
            }

            return parameters;
        }

        public void CheckError(DataGridView dv)
        {
            // Passes false as the completion flag that ErrorCheck hands to SetCodeHokan.
            ErrorCheck(dv, false);
        }

        protected bool CheckInput(DataTable denpyoDt, DataTable meisaiDt, DataTable errDisp)
        {
            // A row is checked only if some column other than the four numbering columns holds a
            // value, so wholly blank rows are ignored.
            foreach (DataRow dr in meisaiDt.Rows)
            {
                var anySet = false;
                foreach (DataColumn dc in meisaiDt.Columns)
                {
                    if (dc.ColumnName == "meisaikb")
                    {
                        // A meisaikb of 2, 3 or 9 ends the scan at that column, so such a row is
                        // checked only if a column placed earlier in the table already held a
                        // value.
                        if (dr["meisaikb"].ToString() == "2" || dr["meisaikb"].ToString() == "3") break;
                        if (dr["meisaikb"].ToString() == "9") break;
                    }

                    if (dc.ColumnName == "gyono"
                        || dc.ColumnName == "uriageno"
                        || dc.ColumnName == "oyameisaicd"
                        || dc.ColumnName == "meisaicd")
                    {
                        continue;
                    }

                    if (!CommonFuncs.IsNull(dr[dc]))
                    {
                        anySet = true;
                        break;
                    }
                }

                if (anySet)
                {
                    foreach (DataColumn dc in meisaiDt.Columns)
                    {
                        // Only empty columns reach the switch; columns not named in it are never
                        // reported.
                        if (!CommonFuncs.IsNull(dr[dc])) continue;

                        switch (dc.ColumnName)
                        {
                            case "meisaikb":
                                // A missing kind is not reported when another line has the same
                                // non-blank value; other lines without a kind do not count.
                                if (meisaiDt.AsEnumerable().Where(x => x != dr && !CommonFuncs.IsNull(x["meisaikb"]) && x["meisaikb"].ToString() == dr["meisaikb"].ToString()).Any())
                                {
                                    continue;
                                }
                                // gyono is unboxed as decimal, so the detail table's gyono column
                                // must be typed decimal or the cast throws.
                                AddErrorDisp(errDisp, (decimal)dr["gyono"], "meisaikb", "明細区分を指定してください。");
                                break;
                            case "hinmokucd":
                                AddErrorDisp(errDisp, (decimal)dr["gyono"], "hinmokucd", "品目を指定してください。");
                                break;
                            case "suryo":
                                if (dr["suryo"] != DBNull.Value) continue;
                                AddErrorDisp(errDisp, (decimal)dr["gyono"], "suryo", "数量を指定してください。");
                                break;
                            case "kingaku":
                                if (dr["kingaku"] != DBNull.Value) continue;
                                AddErrorDisp(errDisp, (decimal)dr["gyono"], "kingaku", "金額を指定してください。");
                                break;
                            case "uriagekarikatakamokucd":
                                if (!string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString())) continue;
                                AddErrorDisp(errDisp, (decimal)dr["gyono"], "uriagekarikatakamokucd", "借方科目を指定してください。");
                                break;
                            case "uriagekashikatakamokucd":
                                if (string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                                {
                                    AddErrorDisp(errDisp, (decimal)dr["gyono"], "uriagekashikatakamokucd", "貸方科目を指定してください。");
                                }
                                break;
                        }
                    }
                }
            }

            // True when errDisp holds any row, including rows it held before this call.
            return (errDisp.Rows.Count != 0);
        }

        protected bool CheckCode(DataTable denpyoDt, DataTable meisaiDt, DataTable errDisp, DataTable resHeaderDt, DataTable resMeisaiDt)
        {
            // Counting first lets the result report only errors added by this call.
            var cnt = errDisp.Rows.Count;

            // チェック結果　ヘッダー
            foreach (DataRow dr in resHeaderDt.Rows)
            {
                foreach (DataColumn dc in resHeaderDt.Columns)
                {
                    // These columns are skipped; every other non-blank header result cell is taken
                    // as an error message and reported with gyono 0.
                    if (dc.ColumnName == "gyono" || dc.ColumnName == "tokuisakimei" || dc.ColumnName == "projectmei" || dc.ColumnName == "tankarankmei" || dc.ColumnName == "bushomei" || dc.ColumnName == "usermei" || dc.ColumnName == "torihikisakicd" || dc.ColumnName == "torihikisakimei")
                    {
                        continue;
                    }
                    if (!string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                    {
                        AddErrorDisp(errDisp, 0, dc.ColumnName, dr[dc.ColumnName].ToString());
                    }
                }
            }

            // チェック結果　明細
            foreach (DataRow dr in resMeisaiDt.Rows)
            {
                foreach (DataColumn dc in resMeisaiDt.Columns)
                {
                    // Every non-blank detail result cell besides gyono becomes one error for that
                    // gyono, with the column name kept in col.
                    if (dc.ColumnName == "gyono") continue;
                    if (!string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                    {
                        AddErrorDisp(errDisp, (decimal)dr["gyono"], dc.ColumnName, dr[dc.ColumnName].ToString());
                    }
                }
            }
            return !(cnt == errDisp.Rows.Count);
        }

        public DataSet GetSelectedItem(DataGridView dv)
        {
            // No selection gives null; otherwise a table with the grid source's schema holding a
            // copy of the first selected row, which needs the grid bound to a DataTable.
            if (dv.SelectedRows.Count <= 0)
            {
                return null;
            }

            var returnDs = new DataSet();
            var returnDt = ((DataTable)dv.DataSource).Clone();
            returnDt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            returnDs.Tables.Add(returnDt);
            return returnDs;
        }

        public void CodeComplete(DataGridView dv)
        {
            ErrorCheck(dv, true);
        }

        /// <summary>
        /// The target table needs gyono, col and errornaiyo columns, as ErrorCheck builds errDt.
        /// </summary>
        public static void AddErrorDisp(DataTable srcErrDt, decimal gyoNo, string col, string errorStr)
        {
            DataRow newRow = srcErrDt.NewRow();
            newRow["gyono"] = gyoNo;
            newRow["col"] = col;
            newRow["errornaiyo"] = errorStr;
            srcErrDt.Rows.Add(newRow);
        }

        protected void ErrorCheck(DataGridView dv, bool isComplete)
        {
            var headerDt = _nyuryokuModel.GetHeaderData();
            var meisaiDt = _nyuryokuModel.GetMeisaiData();
            var errDt = new DataTable();
            errDt.Columns.Add("gyono");
            errDt.Columns.Add("col");
            errDt.Columns.Add("errornaiyo");

            // alertDt is handed empty to DispAlert, and its row count afterwards decides the
            // warning status.
            var alertDt = new DataTable();
            alertDt.Columns.Add("gyono");
            alertDt.Columns.Add("col");
            alertDt.Columns.Add("alertnaiyo");
            var db = DbAccess.GetInstance();

            var parameters = GetParameter(headerDt, meisaiDt);

            // 明細入力チェック
            if (string.IsNullOrWhiteSpace(parameters["meisai_srclist"].ToString()))
            {
                // Without any meisaikb "1" row no query runs, registration is disabled and the
                // grid keeps its previous source.
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "明細が入力されていません。";
                return;
            }

            // First pass: the header, detail and hinmoku results go to SetCodeHokan, which may
            // fill codes into the model's tables; dt3 is kept for the alert step.
            var dt = db.ExecuteQuery("CheckMaster.HeaderUriage", parameters);
            var dt2 = db.ExecuteQuery("CheckMaster.MeisaiUriage", parameters);
            var dt3 = db.ExecuteQuery("HinmokuMaster.GetHinmokuCdList", parameters);
            _nyuryokuModel.SetCodeHokan(dt, dt2, dt3, isComplete);

            // Tables and parameters are rebuilt and both checks queried again, so errors reflect
            // the codes just filled in rather than the original input.
            headerDt = _nyuryokuModel.GetHeaderData();
            meisaiDt = _nyuryokuModel.GetMeisaiData();
            parameters = GetParameter(headerDt, meisaiDt);
            dt = db.ExecuteQuery("CheckMaster.HeaderUriage", parameters);
            dt2 = db.ExecuteQuery("CheckMaster.MeisaiUriage", parameters);
            CheckCode(headerDt, meisaiDt, errDt, dt, dt2);
            // Code errors end the check before amounts are recalculated; totals and number are
            // left as they were.
            if (errDt.Rows.Count > 0)
            {
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";
                dv.DataSource = errDt;
                return;
            }

            // Amounts are recalculated first and the tables read again, so the blank-field check
            // and the totals see the new values.
            _nyuryokuModel.CalcKingaku();
            headerDt = _nyuryokuModel.GetHeaderData();
            meisaiDt = _nyuryokuModel.GetMeisaiData();
            CheckInput(headerDt, meisaiDt, errDt);
            _nyuryokuModel.DispError(errDt);
            _nyuryokuModel.DispAlert(dt3, alertDt);

            decimal zeinuki;
            decimal choseiShohizei;
            _nyuryokuModel.GetKingakuGokei(out zeinuki, out choseiShohizei);
            // "#,0" shows group separators and no decimals, e.g. 1234567.4 shows as "1,234,567".
            _header.textBoxZeinukiKingaku.Text = zeinuki.ToString("#,0");
            _header.textBoxChoseiShohizeiKingaku.Text = choseiShohizei.ToString("#,0");
            decimal val = _nyuryokuModel.GetDenpyoNo();
            // A number of 0 leaves the box empty.
            _header.textBoxDenpyoNo.Text = val == 0 ? string.Empty : val.ToString();

            // These three blocks run in order: alerts enable registration, errors then disable it
            // and overwrite the text, and only a run with neither gets the success text.
            if (alertDt.Rows.Count > 0)
            {
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = true;
                _header.textBoxCheckKekka.Text = "警告があります。内容を確認し問題なければF10キーで登録してください";
            }

            if (errDt.Rows.Count > 0)
            {
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";
            }

            if (alertDt.Rows.Count <= 0 && errDt.Rows.Count <= 0)
            {
                _header.textBoxCheckKekka.Text = "入力内容にエラーはありません。";
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = true;
                _header.textBoxCheckKekka.Text += "登録してよければF10キーで登録してください";
            }

            // Binding errDt even when empty clears earlier error rows from the grid.
            dv.DataSource = errDt;
        }

        public bool EnableToroku
        {
            // Reflects the last state ErrorCheck set; ErrorCheckDlg must be assigned before
            // reading.
            get { return ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled; }
        }

        public void UpdateDenpyo()
        {
            _nyuryokuModel.UpdateDenpyo();
        }
    }
}
