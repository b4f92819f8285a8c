/*
 * Checks a table of detail rows with no separate header row. Every column of every row is
 * serialized into one delimited string and sent, with the model's 得意先cd, to one check query. The
 * input model uses the result to fill in codes; each detail column is then matched to a result
 * column with an "_error" suffix, and non-empty cells become error rows. With no errors the model
 * recalculates amounts, a second query supplies alerts, and the totals, the joined 売上no values,
 * the status text and the register menu item are updated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class CheckModelDenpyoUriageIchiran : IErrorCheck
    {
        /// <summary>
        /// Supplies the detail table and GetTokuisakiCd's value, and receives filled codes,
        /// recalculation and alerts.
        /// </summary>
        protected IDenpyoNyuryoku _nyuryokuModel;

        public string Text
        {
            get
            {
                return "売上伝票一覧入力エラーチェック";
            }
        }

        public FormErrorCheck ErrorCheckDlg
        {
            get; set;
        }

        protected HeaderErrorCheck _header = new HeaderErrorCheck();

        public CheckModelDenpyoUriageIchiran(IDenpyoNyuryoku nyuryokuModel)
        {
            this._nyuryokuModel = nyuryokuModel;
        }

        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        public void InitHeader()
        {
            _header.Parent.Select();
            _header.Parent.Focus();
            // The number label and box are hidden; ErrorCheck still writes the joined 売上no values
            // into the hidden box.
            _header.textBoxZeinukiKingaku.Select();
            _header.labelDenpyoNo.Visible = false;
            _header.textBoxDenpyoNo.Visible = false;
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
            // Removing before adding keeps repeated calls from attaching a second KeyPress
            // handler.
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

        protected Dictionary<string, object> GetParameter(DataTable meisaiDt)
        {
            _header.Focus();
            _header.ValidateChildren();

            var parameters = new Dictionary<string, object>();

            //明細行
            var meisai = new StringBuilder();
            // The leading number is a 1-based counter over all rows, independent of any numbering
            // column, followed by every column value in table order.
            var gyono = 1;
            foreach (DataRow row in meisaiDt.Rows)
            {
                meisai.AppendFormat("{0}_,", gyono);
                for (int i = 0; i < meisaiDt.Columns.Count; i++)
                {
                    if (CommonFuncs.IsNull(row[i]))
                    {
                        // A null is written as an empty field, so each row keeps one field per
                        // column.
                        meisai.AppendFormat("_,", row[i]);
                    }
                    else
                    {
                        if (row[i].GetType() == typeof(DateTime))
                        {
                            // DateTime values are sent in yyyy/MM/dd form with no time part.
                            meisai.AppendFormat("{0:yyyy/MM/dd}_,", row[i]);
                        }
                        else
                        {
                            meisai.AppendFormat("{0}_,", row[i]);
                        }
                    }
                }
                // 最後の','を削る
                meisai.Remove(meisai.ToString().Length - 1, 1);

                // After the trailing comma is cut, the row's last "_" plus this ":" closes it,
                // e.g. values A and null become "1_,A_,_:".
                meisai.Append(":");
                gyono++;
            }

            // Empty only when the table has no rows; ErrorCheck then stops without querying.
            if (meisai.Length == 0)
            {
                parameters.Add("meisai_srclist", string.Empty);
            }
            else
            {
                // Dropping the last two characters removes the final "_:", so that single row is
                // sent as "1_,A_,".
                parameters.Add("meisai_srclist", meisai.ToString().Remove(meisai.ToString().Length - 2));
            }

            // Taken from the model rather than the table and sent as its own parameter.
            parameters.Add("tokuisakicd", _nyuryokuModel.GetTokuisakiCd());

            return parameters;
        }

        public void CheckError(DataGridView dv)
        {
            ErrorCheck(dv, false);
        }

        protected bool CheckInput(DataTable denpyoDt, DataTable meisaiDt, DataTable errDisp)
        {
            return true;
        }

        protected bool CheckCode(DataTable denpyoDt, DataTable meisaiDt, DataTable errDisp, DataTable resHeaderDt, DataTable resMeisaiDt)
        {
            // Counting first lets the result report only errors added by this call.
            var cnt = errDisp.Rows.Count;

            // The 得意先cd error is read from the first result row only and reported once with gyono
            // 0.
            if (resMeisaiDt.Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(resMeisaiDt.Rows[0]["得意先cd_error"].ToString()))
                {
                    AddErrorDisp(errDisp, 0, "得意先cd", resMeisaiDt.Rows[0]["得意先cd_error"].ToString());
                }
            }

            // チェック結果　明細
            foreach (DataRow dr in resMeisaiDt.Rows)
            {
                // Columns are driven by the detail table: column X is reported only if the result
                // has X_error and that cell is non-empty; other result columns are ignored.
                foreach (DataColumn dc in meisaiDt.Columns)
                {
                    string dcs = dc.ColumnName + "_error";

                    if (resMeisaiDt.Columns.Contains(dcs))
                    {
                        if (!string.IsNullOrEmpty(dr[dcs].ToString()))
                        {
                            // The result's gyono is unboxed as decimal, so the query must return
                            // it typed decimal.
                            AddErrorDisp(errDisp, (decimal)dr["gyono"], dc.ColumnName, dr[dcs].ToString());
                        }
                    }
                }
            }

            return !(cnt == errDisp.Rows.Count);
        }

        public DataSet GetSelectedItem(DataGridView dv)
        {
            // No selection gives null; otherwise a table cloned from the grid's DataTable source
            // holding the first selected row.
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
            var meisaiDt = _nyuryokuModel.GetMeisaiData();
            var errDt = new DataTable();
            errDt.Columns.Add("gyono");
            errDt.Columns.Add("col");
            errDt.Columns.Add("errornaiyo");

            var alertDt = new DataTable();
            alertDt.Columns.Add("gyono");
            alertDt.Columns.Add("col");
            alertDt.Columns.Add("alertnaiyo");
            var db = DbAccess.GetInstance();

            var parameters = GetParameter(meisaiDt);

            // 明細入力チェック
            if (string.IsNullOrWhiteSpace(parameters["meisai_srclist"].ToString()))
            {
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "明細が入力されていません。";
                return;
            }

            // Any row with an empty 売上日 stops the check before a query runs, and the grid is not
            // rebound.
            if (meisaiDt.AsEnumerable().Any(x => CommonFuncs.IsNull(x["売上日"])))
            {
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "売上日が未入力の行があります。";
                return;
            }

            // One query serves both code filling and error checking; the header and hinmoku
            // arguments are passed as null.
            var dt = db.ExecuteQuery("CheckMaster.MeisaiUriageIchiran", parameters);
            _nyuryokuModel.SetCodeHokan(null, dt, null, isComplete);

            // Reread because SetCodeHokan may have changed the table; CheckCode uses its columns
            // to pick result columns.
            meisaiDt = _nyuryokuModel.GetMeisaiData();
            CheckCode(null, meisaiDt, errDt, null, dt);
            if (errDt.Rows.Count > 0)
            {
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";
                dv.DataSource = errDt;
                return;
            }

            // Reached only with an empty errDt, so DispError is handed no error rows.
            _nyuryokuModel.CalcKingaku();
            _nyuryokuModel.DispError(errDt);

            meisaiDt = _nyuryokuModel.GetMeisaiData();
            // Parameters are rebuilt from the recalculated table so the alert query sees the new
            // amounts.
            parameters = GetParameter(meisaiDt);
            var alertDt2 = db.ExecuteQuery("UriageIchiran.GetAlertMeisai", parameters);
            // alertDt starts empty; its row count after DispAlert decides the warning status.
            _nyuryokuModel.DispAlert(alertDt2, alertDt);

            if (errDt.Rows.Count > 0)
            {
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";
                dv.DataSource = errDt;
                return;
            }

            decimal zeinuki;
            decimal choseiShohizei;
            _nyuryokuModel.GetKingakuGokei(out zeinuki, out choseiShohizei);
            _header.textBoxZeinukiKingaku.Text = zeinuki.ToString("#,0");
            _header.textBoxChoseiShohizeiKingaku.Text = choseiShohizei.ToString("#,0");
            // Every row's 売上no is comma-joined, e.g. 101, 102 and a blank give "101,102,".
            _header.textBoxDenpyoNo.Text = string.Join(",", meisaiDt.AsEnumerable().Select(x => x["売上no"].ToString()));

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
            get { return ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled; }
        }

        public void UpdateDenpyo()
        {
            _nyuryokuModel.UpdateDenpyo();
        }
    }
}
