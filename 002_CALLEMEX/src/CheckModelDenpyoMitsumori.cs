/*
 * Checks a slip from an IDenpyoNyuryoku model before registration, by the same route as
 * CheckModelDenpyoJuchu: delimited SQL parameters, check queries, code filling through
 * SetCodeHokan, then the queries again. If no code errors are found, amounts are recalculated,
 * CheckInput adds required-field errors, the model displays errors and alerts, and totals and
 * status text are set. The detail parameter here carries ten fields per row. Fewer columns are
 * required, and the Mitsumori check queries are used. The grid is bound to errDisp alone:
 * alertDisp only drives the status text and the register menu item.
 */
namespace CALLEMEX
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    public class CheckModelDenpyoMitsumori : IErrorCheck
    {
        /// <summary>
        /// Every check reads the header and detail tables from this model afresh, so edits it makes
        /// between steps are seen by the later steps.
        /// </summary>
        protected IDenpyoNyuryoku _nyuryokuModel;

        #region プロパティ
        public string Text
        {
            get
            {
                return "伝票エラーチェック";
            }
        }

        /// <summary>
        /// Must be set before ErrorCheck or EnableToroku run; both use its menu item without a null
        /// check.
        /// </summary>
        public FormErrorCheck ErrorCheckDlg
        {
            get;
            set;
        }

        protected HeaderErrorCheck _header = new HeaderErrorCheck();

        #endregion

        public CheckModelDenpyoMitsumori(IDenpyoNyuryoku nyuryokuModel)
        {
            this._nyuryokuModel = nyuryokuModel;
        }

        public UserControl GetDenpyoHeaderLayout()
        {
            // The same control is returned every time, and focus, validation and status text
            // changes all go to it.
            return this._header;
        }

        public void InitHeader()
        {
            // Needs the header to have a parent; Parent is null before the control is placed.
            _header.Parent.Select();
            _header.Parent.Focus();
            _header.textBoxDenpyoNo.Select();
        }

        public void InitMeisai(DataGridView dv)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);
            
            dv.Columns.Add("ColGyoNo", "行No");

            // Binds to "gyono" in the errDisp table that ErrorCheck assigns.
            dv.Columns["ColGyoNo"].DataPropertyName = "gyono";

            dv.Columns.Add("ColErrorNaiyo", "エラー内容");
            dv.Columns["ColErrorNaiyo"].Width = 300;

            // Binds to errDisp's "errornaiyo" column, the only text column the grid shows.
            dv.Columns["ColErrorNaiyo"].DataPropertyName = "errornaiyo";

            KensakuModelCommon.SetGridStyle(dv);

            // Removing first keeps a single KeyPress subscription across repeated InitMeisai
            // calls.
            dv.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(dv_KeyPress);
            dv.KeyPress += new System.Windows.Forms.KeyPressEventHandler(dv_KeyPress);

            dv.CellFormatting += dv_CellFormatting;
        }

        void dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

        }

        void dv_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        protected Dictionary<string, object> GetParameter(DataTable denpyoDt, DataTable meisaiDt)
        {
            // The header validates its child controls before the tables are read.
            _header.Focus();
            _header.ValidateChildren();

            Dictionary<string, object> paramDic = new Dictionary<string, object>();

            // Needs at least one header row; only the first is used.
            DataRow drH = denpyoDt.Rows[0];

            StringBuilder headerStr = new StringBuilder();

            // A leading 0 and five header codes joined by "_,", for example
            // "0_,T1_,P1_,R1_,U1_,B1".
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

            headerStr.Clear();

            StringBuilder hinmokuStr = new StringBuilder();

            foreach (DataRow dr in meisaiDt.Rows)
            {
                // Only rows with meisaikb exactly "1" are sent; none at all leaves the detail list
                // empty and stops ErrorCheck early.
                if (!string.IsNullOrWhiteSpace(dr["meisaikb"].ToString()) &&
                    dr["meisaikb"].ToString() == "1")
                {
                    // Ten "_,"-separated fields per row, closed by "_:". The seventh field is
                    // always a single space, not a row value.
                    headerStr.AppendFormat("{0}_,{1}_,{2}_,{3}_,{4}_,{5}_,{6}_,{7}_,{8}_,{9}_:",
                        dr["gyono"].ToString(),
                        drH["projectcd"].ToString(),
                        drH["torihikisakicd"].ToString(),
                        dr["oyameisaicd"].ToString(),
                        dr["meisaikb"].ToString(),
                        dr["hinmokucd"].ToString(),
                        " ",
                        dr["nisugatacd"].ToString(),
                        dr["tanicd"].ToString(),
                        dr["kazeikb"].ToString());

                    hinmokuStr.AppendFormat("{0},", dr["hinmokucd"]);
                }
            }

            if (headerStr.Length == 0)
            {
                paramDic.Add("meisai_srclist", string.Empty);
            }
            else
            {
                // Drops only the final "_:", so rows remain separated by "_:".
                paramDic.Add("meisai_srclist", headerStr.ToString().Remove(headerStr.ToString().Length - 2));
            }

            if (hinmokuStr.Length == 0)
            {
                paramDic.Add("hinmokulist", string.Empty);
            }
            else
            {
                // Strips every trailing comma: "A,B," becomes "A,B".
                paramDic.Add("hinmokulist", hinmokuStr.ToString().TrimEnd(','));
            }

            return paramDic;
        }

        public void CheckError(DataGridView dv)
        {
            ErrorCheck(dv, false);
        }

        /// <summary>
        /// Returns whether errDisp holds any rows at all, including rows present before the call.
        /// </summary>
        protected bool CheckInput(DataTable denpyoDt, DataTable meisaiDt, DataTable errDisp)
        {
            foreach (DataRow dr in meisaiDt.Rows)
            {

                bool hasInput = false;
                foreach (DataColumn dc in meisaiDt.Columns)
                {
                    // The scan follows column order, so a meisaikb of 2, 3 or 9 skips the row only
                    // if no earlier column already held a value. A meisaicd without a meisaikb
                    // gets no separate error here.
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
                    }

                    // Besides gyono and the two detail-code columns, mitsumorino alone does not
                    // count as input.
                    if (dc.ColumnName == "gyono" ||
                        dc.ColumnName == "mitsumorino" ||
                        dc.ColumnName == "oyameisaicd" ||
                        dc.ColumnName == "meisaicd")
                    {
                        continue;
                    }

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
                        // Only columns that IsNull treats as empty reach the switch; other columns
                        // are never required.
                        if (CommonFuncs.IsNull(dr[dc]))
                        {
                            switch (dc.ColumnName)
                            {
                                case "meisaikb":
                                    // Another line's blank meisaikb does not count as the same
                                    // value, so every blank kind is reported.
                                    if (meisaiDt.AsEnumerable().Where(x =>
                                        x != dr &&
                                        !CommonFuncs.IsNull(x["meisaikb"]) &&
                                        x["meisaikb"].ToString() == dr["meisaikb"].ToString()).Any())
                                    {
                                        continue;
                                    }

                                    AddErrorDisp(errDisp,
                                        (decimal)dr["gyono"],
                                        "meisaikb",
                                        "明細区分を指定してください。");

                                    continue;

                                case "hinmokucd":
                                    AddErrorDisp(errDisp,
                                        (decimal)dr["gyono"],
                                        "hinmokucd",
                                        "品目を指定してください。");

                                    continue;
                                case "suryo":
                                    // Among values IsNull treats as empty, only a real DBNull
                                    // counts as missing, here and for kingaku.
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

                                    // kazeikb is reported only when its text is blank or
                                    // whitespace; no other text column is required in this check.
                                    if (string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                                    {
                                        AddErrorDisp(errDisp,
                                            (decimal)dr["gyono"],
                                            "kazeikb",
                                            "課税区分を指定してください。");
                                    }
                                    continue;
                            }
                        }
                    }
                }
            }

            return errDisp.Rows.Count != 0;
        }

        protected bool CheckCode(DataTable denpyoDt,
            DataTable meisaiDt,
            DataTable errDisp,
            DataTable resHeaderDt,
            DataTable resMeisaiDt)
        {
            // Each non-blank value outside the skipped columns is an error text. Header problems
            // use row number 0, and detail problems use the result's gyono, which must be a
            // decimal.
            foreach (DataRow dr in resHeaderDt.Rows)
            {
                foreach (DataColumn dc in resHeaderDt.Columns)
                {
                    if (dc.ColumnName == "gyono" ||
                        dc.ColumnName == "tokuisakimei" ||
                        dc.ColumnName == "projectmei" ||
                        dc.ColumnName == "tankarankmei" ||
                        dc.ColumnName == "bushomei" ||
                        dc.ColumnName == "usermei" ||
                        dc.ColumnName == "torihikisakicd" ||
                        dc.ColumnName == "torihikisakimei")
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
                    // Only gyono is skipped, so every other filled column of the detail result
                    // becomes an error.
                    if (dc.ColumnName == "gyono")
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
            return errDisp.Rows.Count > 0;
        }

        public DataSet GetSelectedItem(DataGridView dv)
        {
            // Returns null with no selection; the grid's DataSource must be a DataTable.
            if (dv.SelectedRows.Count <= 0)
            {
                return null;
            }

            var rtnSt = new DataSet();
            // Clone copies the schema only; ImportRow then copies the first selected row into it.
            var serchDt = ((DataTable)dv.DataSource).Clone();

            serchDt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);

            rtnSt.Tables.Add(serchDt);

            return rtnSt;
        }

        public void CodeComplete(DataGridView dv)
        {
            // Same check with code filling turned on in SetCodeHokan.
            ErrorCheck(dv, true);
        }

        public static void AddErrorDisp(DataTable srcErrDt, decimal gyoNo, string col, string errorStr)
        {
            // The target needs gyono, col and errornaiyo columns; ErrorCheck creates them untyped,
            // so gyoNo is stored as text.
            DataRow errDispDr = srcErrDt.NewRow();

            errDispDr["gyono"] = gyoNo;
            errDispDr["col"] = col;
            errDispDr["errornaiyo"] = errorStr;

            srcErrDt.Rows.Add(errDispDr);
        }

        protected void ErrorCheck(DataGridView dv, bool isComplete)
        {
            DataTable denpyoDt = _nyuryokuModel.GetHeaderData();
            DataTable meisaiDt = _nyuryokuModel.GetMeisaiData();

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
                meisaiDt);

            // No row of meisaikb "1" means nothing to check: registration is disabled and no query
            // runs.
            if (string.IsNullOrWhiteSpace(sqlParams["meisai_srclist"].ToString()))
            {
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "明細が入力されていません。";
                return;
            }

            DataTable resHeaderDt = dba.ExecuteQuery("CheckMaster.HeaderMitsumori", sqlParams);
            DataTable resMeisaiDt = dba.ExecuteQuery("CheckMaster.MeisaiMitsumori", sqlParams);

            DataTable hinmokuDt = dba.ExecuteQuery("HinmokuMaster.GetHinmokuCdList", sqlParams);

            // Code filling may change the tables, so they are reread, the parameters rebuilt and
            // the checks rerun; hinmokuDt keeps the first query's result.
            _nyuryokuModel.SetCodeHokan(resHeaderDt,
                resMeisaiDt,
                hinmokuDt,
                isComplete);

            denpyoDt = _nyuryokuModel.GetHeaderData();
            meisaiDt = _nyuryokuModel.GetMeisaiData();

            sqlParams = this.GetParameter(
                denpyoDt,
                meisaiDt);

            resHeaderDt = dba.ExecuteQuery("CheckMaster.HeaderMitsumori", sqlParams);
            resMeisaiDt = dba.ExecuteQuery("CheckMaster.MeisaiMitsumori", sqlParams);

            CheckCode(denpyoDt, meisaiDt, errDisp, resHeaderDt, resMeisaiDt);

            //エラーチェック
            if (errDisp.Rows.Count > 0)
            {
                // When any code error exists, only those rows are shown and the later steps are
                // skipped.
                this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";

                dv.DataSource = errDisp;
                return;
            }

            // Recalculated amounts are reread so that CheckInput checks the new values.
            _nyuryokuModel.CalcKingaku();

            denpyoDt = _nyuryokuModel.GetHeaderData();
            meisaiDt = _nyuryokuModel.GetMeisaiData();

            CheckInput(denpyoDt, meisaiDt, errDisp);

            _nyuryokuModel.DispError(errDisp);

            // The model fills alertDisp here. It sets the status text below but is never bound to
            // the grid.
            _nyuryokuModel.DispAlert(hinmokuDt, alertDisp);

            decimal zeinukiKingakuGokei;
            decimal chosei;

            _nyuryokuModel.GetKingakuGokei(out zeinukiKingakuGokei, out chosei);

            // "#,0" shows grouped whole numbers: 1234567 gives "1,234,567".
            _header.textBoxZeinukiKingaku.Text = zeinukiKingakuGokei.ToString("#,0");
            _header.textBoxChoseiShohizeiKingaku.Text = chosei.ToString("#,0");

            decimal denpyoNo = _nyuryokuModel.GetDenpyoNo();
            // A slip number of 0 leaves the box empty.
            _header.textBoxDenpyoNo.Text = denpyoNo == 0 ? string.Empty : denpyoNo.ToString();

            // Later blocks overwrite earlier ones, so any error leaves registration disabled even
            // when alerts exist.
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

            // Only errors reach the grid; alerts show up in the status message alone.
            dv.DataSource = errDisp;
        }

        public bool EnableToroku
        {
            get
            {
                // Reports the menu state left by the last ErrorCheck.
                return this.ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled;
            }
        }

        public void UpdateDenpyo()
        {
            _nyuryokuModel.UpdateDenpyo();
        }

    }
}
