/*
 * Runs the error check for a payment slip held by an IDenpyoNyuryoku model, following the same
 * flow as the purchase order check but with its own parameter format and result handling.
 * GetParameter packs the header and the category 1 detail rows into delimited strings. ErrorCheck
 * sends them to the payment master checks, lets the model complete codes and queries again, then
 * runs CheckCode, CalcKingaku and CheckInput before judging errors. Messages collect in one table
 * bound to the grid, and the registration menu item of ErrorCheckDlg records the outcome that
 * EnableToroku returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// チェック用出金データ作成
    /// </summary>
    public class CheckModelDenpyoShukkin : IErrorCheck
    {

        /// <summary>
        /// Input model that supplies the header and detail tables and performs code completion,
        /// amount calculation, error display and registration.
        /// </summary>
        protected IDenpyoNyuryoku _nyuryokuModel;

        public string Text
        {
            get
            {
                return "出金伝票エラーチェック";
            }
        }
        /// <summary>
        /// 伝票エラーダイアログ
        /// </summary>
        public FormErrorCheck ErrorCheckDlg
        {
            get;
            set;
        }

        /// <summary>
        /// Header panel handed out by GetDenpyoHeaderLayout; ErrorCheck relabels its total box,
        /// hides the tax fields and writes the message and slip number.
        /// </summary>
        protected HeaderErrorCheck _header = new HeaderErrorCheck();


        public CheckModelDenpyoShukkin(IDenpyoNyuryoku nyuryokuModel)
        {
            _nyuryokuModel = nyuryokuModel;
        }

        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        public void InitHeader()
        {
        }


        /// <summary>
        /// エラー一覧の列設定
        /// </summary>
        public void InitMeisai(DataGridView dv)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);
            // Binds to the gyono and errornaiyo columns of the table that ErrorCheck assigns as
            // DataSource.
            dv.Columns.Add("ColGyoNo", "行No");
            dv.Columns["ColGyoNo"].DataPropertyName = "gyono";

            dv.Columns.Add("ColErrorNaiyo", "エラー内容");
            dv.Columns["ColErrorNaiyo"].Width = 300;
            dv.Columns["ColErrorNaiyo"].DataPropertyName = "errornaiyo";

            KensakuModelCommon.SetGridStyle(dv);
            // Removing before adding keeps repeated InitMeisai calls from attaching the key
            // handler twice.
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

        protected Dictionary<string, object> GetParameter(DataTable denpyoDt, DataTable meisaiDt)
        {
            // Runs the Validating handlers of the header's child controls before the header table
            // is read.
            this._header.Focus();
            this._header.ValidateChildren();

            Dictionary<string, object> dic = new Dictionary<string, object>();
            DataRow drHeader = denpyoDt.Rows[0];

            StringBuilder sb = new StringBuilder();
            // Fields are separated by "_," and the first field is 0; header codes S1, P1, T1 and
            // B1 give "0_,S1_,P1_,T1_,B1". At least one header row is needed.
            sb.AppendFormat("{0}_,{1}_,{2}_,{3}_,{4}",0,
                drHeader["shiiresakicd"].ToString(),
                drHeader["projectcd"].ToString(),
                drHeader["tantoshaid"].ToString(),
                drHeader["bushocd"].ToString());
            
            dic.Add("header_srclist", sb.ToString());


            sb.Clear();
            // Each category 1 row becomes nine "_,"-separated fields ending in "_:", with the
            // header project code in second place; rows of any other category are left out.
            foreach (DataRow dr in meisaiDt.Rows)
            {
                if (!string.IsNullOrWhiteSpace(dr["meisaikb"].ToString()))
                {
                    if (dr["meisaikb"].ToString() == "1")
                    {
                        sb.AppendFormat("{0}_,{1}_,{2}_,{3}_,{4}_,{5}_,{6}_,{7}_,{8}_:",
                            dr["gyono"].ToString(),
                            drHeader["projectcd"].ToString(),
                            dr["oyameisaicd"].ToString(),
                            dr["meisaikb"].ToString(),
                            dr["kessaikb"].ToString(),
                            dr["kazeikb"].ToString(),
                            dr["kozacd"].ToString(),
                            dr["shukkinkarikatakamokucd"].ToString(),
                            dr["shukkinkashikatakamokucd"].ToString()
                            );
                    }
                }
            }

            //末尾の"_:"削除
            if (sb.Length == 0)
            {
                // With no category 1 row the list is an empty string, which ErrorCheck treats as
                // no details entered.
                dic.Add("meisai_srclist", string.Empty);
            }
            else
            {
                // Remove drops only the final "_:"; one row with 1, P1, blank parent, 1, 2, 1, K1,
                // A, B gives "1_,P1_,_,1_,2_,1_,K1_,A_,B".
                dic.Add("meisai_srclist", sb.ToString().Remove(sb.ToString().Length - 2));
            }


            return dic;
        }

        /// <summary>
        /// エラーチェック
        /// </summary>
        public void CheckError(DataGridView dv)
        {
            ErrorCheck(dv, false);
        }

        /// <summary>
        /// 明細入力チェック（NULL許容カラムをチェック）
        /// </summary>
        /// <returns></returns>
        protected bool CheckInput(DataTable denpyoDt, DataTable meisaiDt, DataTable errDisp)
        {
            // Only detail rows are checked here; header fields get no input check in this method.
            foreach (DataRow dr in meisaiDt.Rows)
            {
                bool isExist = false;
                // A row counts as entered once any column outside the skipped number columns is
                // non-empty; reaching meisaikb with category 2, 3 or 9 first stops the scan and
                // leaves the row unchecked.
                foreach (DataColumn dc in meisaiDt.Columns)
                {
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

                    if (dc.ColumnName == "gyono" ||
                        dc.ColumnName == "shukkinno"
                        || dc.ColumnName == "oyameisaicd" || dc.ColumnName == "meisaicd")
                    {
                        //明細Noは無視
                        continue;
                    }
                    if (!CommonFuncs.IsNull(dr[dc]))
                    {
                        //入力済みカラム発見
                        isExist = true;
                        break;
                    }
                }
                if (isExist)
                {
                    // Only empty columns reach the switch, and the (decimal) cast on gyono needs
                    // it to be a decimal column.
                    foreach (DataColumn dc in meisaiDt.Columns)
                    {
                        if (CommonFuncs.IsNull(dr[dc]))
                        {
                            switch (dc.ColumnName)
                            {
                                case "meisaikb":
                                    // A missing category is reported only if no other row has the
                                    // same non-blank value. Two rows with a blank category each
                                    // produce a message.
                                    if ((from x in meisaiDt.AsEnumerable() where (x != dr) && !string.IsNullOrWhiteSpace(x["meisaikb"].ToString()) && x["meisaikb"].ToString() == dr["meisaikb"].ToString() select x).Any() is false)
                                    {
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "meisaikb", "明細区分を指定してください。");
                                    }
                                    break;
                                // An account code is required only when the payment method is "2";
                                // kessaikb "1" with an empty kozacd gives no message.
                                case "kozacd":
                                    if (dr["kessaikb"].ToString()=="2" && string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                                    {
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "kozacd", "口座CDを指定してください。");
                                    }
                                    break;
                                // Debit and credit codes are required for every row found entered.
                                case "shukkinkarikatakamokucd":
                                    if (string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                                    {
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "shukkinkarikatakamokucd", "借方科目を指定してください。");
                                    }
                                    break;
                                case "shukkinkashikatakamokucd":
                                    if (string.IsNullOrWhiteSpace(dr[dc.ColumnName].ToString()))
                                    {
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "shukkinkashikatakamokucd", "貸方科目を指定してください。");
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }
            }

            // True whenever errDisp holds rows, including those CheckCode added earlier.
            return errDisp.Rows.Count != 0;
        }

        /// <summary>
        /// マスタ存在チェック。
        /// </summary>
        /// <param name="denpyoDt"></param>
        /// <param name="meisaiDt"></param>
        /// <param name="errDisp"></param>
        /// <returns></returns>
        protected bool CheckCode(DataTable denpyoDt, DataTable meisaiDt, DataTable errDisp, DataTable resHeaderDt, DataTable resMeisaiDt)
        {
            // Counts before and after are compared, so the result tells only whether this call
            // added messages.
            int checkCntOld = errDisp.Rows.Count;

            foreach (DataRow resDr in resHeaderDt.Rows)
            {
                // The result columns carry message text: every non-blank column other than gyono
                // and the four name columns becomes one error at row number 0, with the column
                // name as col and the cell text as the message.
                foreach (DataColumn dc in resHeaderDt.Columns)
                {
                    if (dc.ColumnName!="gyono" &&
                        dc.ColumnName !="shiiresakimei" && dc.ColumnName !="projectmei" 
                        && dc.ColumnName != "usermei" && dc.ColumnName != "bushomei" 
                        && !string.IsNullOrWhiteSpace(resDr[dc.ColumnName].ToString()))
                    {
                        AddErrorDisp(errDisp, 0, dc.ColumnName, resDr[dc.ColumnName].ToString());
                    }
                }
            }

            foreach (DataRow resDr in resMeisaiDt.Rows)
            {
                // Detail result columns work the same way, but the row number comes from the
                // result's gyono, which must be a decimal column.
                foreach (DataColumn dc in resMeisaiDt.Columns)
                {
                    if (dc.ColumnName != "gyono"  && !string.IsNullOrWhiteSpace(resDr[dc.ColumnName].ToString()))
                    {
                        AddErrorDisp(errDisp, (decimal)resDr["gyono"], dc.ColumnName, resDr[dc.ColumnName].ToString());
                    }
                }
            }
            return checkCntOld != errDisp.Rows.Count;
        }


        public DataSet GetSelectedItem(DataGridView dv)
        {
            // Returns null without a selection; otherwise a DataSet with one table holding the
            // DataSource's schema and a copy of the first selected row.
            if (dv.SelectedRows.Count <= 0)
            {
                return null;
            }
            DataSet ds = new DataSet();
            DataTable dt = ((DataTable)dv.DataSource).Clone();
            dt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// コード補完
        /// </summary>
        public void CodeComplete(DataGridView dv)
        {
            // Same check as CheckError, with isComplete true passed on to SetCodeHokan.
            ErrorCheck(dv, true);
        }

        /// <summary>
        /// The errDisp columns are created without a type, so they hold strings and the row number
        /// is stored as text.
        /// </summary>
        public static void AddErrorDisp(DataTable srcErrDt, decimal gyoNo, string col, string errorStr)
        {
            DataRow dr = srcErrDt.NewRow();
            dr["gyono"] = gyoNo;
            dr["col"] = col;
            dr["errornaiyo"] = errorStr;
            srcErrDt.Rows.Add(dr);
        }

        /// <summary>
        /// スプレッド情報からエラーチェック
        /// </summary>
        protected void ErrorCheck(DataGridView dv, bool isComplete)
        {
            DataTable denpyoTable = _nyuryokuModel.GetHeaderData();
            DataTable meisaiTable = _nyuryokuModel.GetMeisaiData();

            DataTable errDisp = new DataTable();
            errDisp.Columns.Add("gyono");
            errDisp.Columns.Add("col");
            errDisp.Columns.Add("errornaiyo");

            DataTable alertDisp = new DataTable();
            alertDisp.Columns.Add("gyono");
            alertDisp.Columns.Add("col");
            alertDisp.Columns.Add("alertnaiyo");

            //行削除＆コード正規化
            DbAccess dba = DbAccess.GetInstance();
            Dictionary<string, object> prm = GetParameter(denpyoTable, meisaiTable);

            // With no category 1 detail row no query runs and registration is disabled.
            if (string.IsNullOrWhiteSpace(prm["meisai_srclist"].ToString()))
            {
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "明細が入力されていません。";
                return;
            }

            DataTable resHeaderDt = dba.ExecuteQuery("CheckMaster.HeaderShukkin", prm);
            DataTable resMeisaiDt;

            //パラメータ確認
            if (string.IsNullOrWhiteSpace(prm["meisai_srclist"].ToString()))
            {
                resMeisaiDt = new DataTable();
            }
            else
            {
                resMeisaiDt = dba.ExecuteQuery("CheckMaster.MeisaiShukkin", prm);
            }
            // No item list result is passed for payments, and DispAlert later gets null as well.
            _nyuryokuModel.SetCodeHokan(resHeaderDt, resMeisaiDt, null, isComplete);

            // 再取得
            denpyoTable = _nyuryokuModel.GetHeaderData();
            meisaiTable = _nyuryokuModel.GetMeisaiData();
            // Parameters are rebuilt from the tables as they stand after SetCodeHokan, and both
            // checks are queried again.
            prm = GetParameter(denpyoTable, meisaiTable);

            resHeaderDt = dba.ExecuteQuery("CheckMaster.HeaderShukkin", prm);
            resMeisaiDt = dba.ExecuteQuery("CheckMaster.MeisaiShukkin", prm);

            // マスタ存在チェック
            CheckCode(denpyoTable, meisaiTable, errDisp, resHeaderDt, resMeisaiDt);
            // Amounts are calculated and the input checked even when CheckCode found errors, so
            // both sets of messages are judged together below.
            _nyuryokuModel.CalcKingaku();
            // 再取得
            denpyoTable = _nyuryokuModel.GetHeaderData();
            meisaiTable = _nyuryokuModel.GetMeisaiData();

            // 入力＆ロジック処理チェック
            CheckInput(denpyoTable, meisaiTable, errDisp);

            // Any message from CheckCode or CheckInput ends the check here with registration
            // disabled, before DispError, the totals and the slip number are updated.
            if (errDisp.Rows.Count > 0)
            {
                // エラー内容を明細に表示
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";
                dv.DataSource = errDisp;
                return;
            }

            //DataTableあれば画面にメマスタ未登録アイテムを反映しておく
            _nyuryokuModel.DispError(errDisp);

            //ワーニング表示
            _nyuryokuModel.DispAlert(null, alertDisp);

            //合計金額計算
            _nyuryokuModel.GetKingakuGokei(out decimal kingakuTotal,out decimal dmy);

            //合計金額を表示。
            this._header.labelZeinukiKingaku.Text = "出金金額合計";
            // The label becomes the payment total, the second total from GetKingakuGokei is
            // discarded, and the tax box and its label are hidden.
            this._header.textBoxZeinukiKingaku.Text = kingakuTotal.ToString("#,0");
            this._header.textBoxChoseiShohizeiKingaku.Visible = false;
            this._header.labelZeikomiKingakuGokei.Visible = false;

            //伝票No追加
            decimal denpyoNo = _nyuryokuModel.GetDenpyoNo();
            // A slip number of 0 shows as an empty box.
            this._header.textBoxDenpyoNo.Text = denpyoNo == 0 ? string.Empty : denpyoNo.ToString();

            //アラートが発生しているか。チェックメッセージ更新
            if (alertDisp.Rows.Count > 0)
            {
                // A warning enables registration, an error overrides it, and the success text is
                // set only when neither table has rows.
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = true;
                _header.textBoxCheckKekka.Text = "警告があります。内容を確認し問題なければF10キーで登録してください";
            }

            //エラー発生しているか。チェックメッセージ更新
            if (errDisp.Rows.Count > 0)
            {
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";
            }

            if (alertDisp.Rows.Count <= 0 && errDisp.Rows.Count <= 0)
            {
                _header.textBoxCheckKekka.Text = "入力内容にエラーはありません。";

                //伝票登録可だったら、メッセージ返却
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = true;
                _header.textBoxCheckKekka.Text += "登録してよければF10キーで登録してください";
            }

            //明細-エラー情報を紐づけ
            dv.DataSource = errDisp;
        }

        /// <summary>
        /// Returns the menu item state from the last ErrorCheck run, so ErrorCheckDlg must be set.
        /// </summary>
        public bool EnableToroku
        {
            get
            {
                return ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled;
            }
        }

        /// <summary>
        /// 伝票登録処理
        /// </summary>
        public void UpdateDenpyo()
        {
            // Registration is left to the model without consulting EnableToroku.
            _nyuryokuModel.UpdateDenpyo();

        }
    }
}
