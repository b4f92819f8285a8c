/*
 * Runs the error check for a slip being entered. It reads the header and detail tables from the
 * entry model and turns them into comma-joined code lists. It runs the existence-check queries
 * before and after the model's code completion, recalculates amounts, and collects master and
 * required-field errors into one table that is bound to the grid. The shared header control
 * receives totals, the slip number and a result message, and the dialog's register menu item is
 * enabled or disabled from the error and warning counts. ErrorCheckDlg must be assigned before
 * CheckError or CodeComplete runs, and InitMeisai should come first so the grid columns bind to
 * the error table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class CheckModelDenpyo : IErrorCheck
    {
        /// <summary>
        /// Entry model that supplies the header and detail tables and performs code completion,
        /// amount calculation, error and alert display, totals and saving; every check reads its
        /// data through it.
        /// </summary>
        protected IDenpyoNyuryoku _nyuryokuModel;

        /// <summary>
        /// メニュー名
        /// </summary>
        public string Text
        {
            get
            {
                return "伝票エラーチェック";
            }
        }

        /// <summary>
        /// Dialog whose register menu item ErrorCheck enables or disables and EnableToroku reads;
        /// it is not set in this class, so it must be assigned before any check runs.
        /// </summary>
        public FormErrorCheck ErrorCheckDlg { get; set; }

        public CheckModelDenpyo(IDenpyoNyuryoku nyuryokuModel)
        {
            _nyuryokuModel = nyuryokuModel;
        }

        /// <summary>
        /// ヘッダーレイアウトを取得
        /// </summary>
        /// <returns></returns>
        protected HeaderErrorCheck _header = new HeaderErrorCheck();
        /// <summary>
        /// Returns the same control instance each time, so the text boxes ErrorCheck writes to are
        /// the ones placed on screen.
        /// </summary>
        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        /// <summary>
        /// Uses the header's Parent, so the control must already sit in a container; focus goes to
        /// the container first and then to the slip number box.
        /// </summary>
        public void InitHeader()
        {
            _header.Parent.Select();
            _header.Parent.Focus();
            _header.textBoxDenpyoNo.Select();
        }

        /// <summary>
        /// The two columns are bound by DataPropertyName to the gyono and errornaiyo columns of the
        /// error table that ErrorCheck later assigns as DataSource.
        /// </summary>
        public void InitMeisai(DataGridView dv)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);

            dv.Columns.Add("ColGyoNo", "行No");
            dv.Columns["ColGyoNo"].DataPropertyName = "gyono";

            dv.Columns.Add("ColErrorNaiyo", "エラー内容");
            dv.Columns["ColErrorNaiyo"].Width = 300;
            dv.Columns["ColErrorNaiyo"].DataPropertyName = "errornaiyo";

            KensakuModelCommon.SetGridStyle(dv);

            // Removing the handler before adding it keeps a single KeyPress subscription when
            // InitMeisai is called more than once on the same grid.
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
        /// DbAccessクラスに渡す引数リストを生成する
        /// </summary>
        /// <returns>Dictionary</returns>
        protected Dictionary<string, object> GetParameter(DataTable denpyoDt, DataTable meisaiDt)
        {
            // Focusing the header and calling ValidateChildren fires the Validating handlers of
            // its controls before the tables are read.
            _header.Focus();

            // Validatingを実行
            _header.ValidateChildren();

            Dictionary<string, object> dic = new Dictionary<string, object>();

            // Header values come from the first row only, so denpyoDt must contain at least one
            // row.
            DataRow denpyoDr = denpyoDt.Rows[0];
            dic.Add("tokuisakilist", denpyoDr["tokuisakicd"].ToString());
            dic.Add("shiiresakilist", string.Empty);
            dic.Add("projectlist", denpyoDr["projectcd"].ToString());
            dic.Add("tankaranklist", denpyoDr["tankarankcd"].ToString());
            dic.Add("tantoshalist", denpyoDr["tantoshaid"].ToString());
            dic.Add("busholist", denpyoDr["bushocd"].ToString());

            // Each list below is built the same way: values are appended with a trailing comma,
            // which TrimEnd then strips. For oyameisaicd, blank values are skipped, so rows with
            // A, blank and B give "A,B".
            StringBuilder sb = new StringBuilder();
            foreach (DataRow dr in meisaiDt.Rows)
            {
                string _oyameisaicd = dr["oyameisaicd"].ToString();
                if (!string.IsNullOrWhiteSpace(_oyameisaicd))
                {
                    sb.AppendFormat("{0},", _oyameisaicd);
                }
            }
            dic.Add("oyameisailist", sb.ToString().TrimEnd(','));

            sb.Clear();
            foreach (DataRow dr in meisaiDt.Rows)
            {
                // meisaikblist takes every non-blank kubun, whatever its value.
                if (!string.IsNullOrWhiteSpace(dr["meisaikb"].ToString()))
                {
                    sb.AppendFormat("{0},", dr["meisaikb"].ToString());
                }
            }
            dic.Add("meisaikblist", sb.ToString().TrimEnd(','));

            sb.Clear();
            foreach (DataRow dr in meisaiDt.Rows)
            {
                // From here on, only rows whose meisaikb is "1" contribute, and blank codes are
                // kept. For example, hinmokucd H1, blank and H3 on three such rows gives "H1,,H3".
                if (dr["meisaikb"].ToString() == "1")
                {
                    sb.AppendFormat("{0},", dr["hinmokucd"].ToString());
                }
            }
            dic.Add("hinmokulist", sb.ToString().TrimEnd(','));

            sb.Clear();
            foreach (DataRow dr in meisaiDt.Rows)
            {
                if (dr["meisaikb"].ToString() == "1")
                {
                    sb.AppendFormat("{0},", dr["nisugatacd"].ToString());
                }
            }
            dic.Add("nisugatalist", sb.ToString().TrimEnd(','));

            sb.Clear();
            foreach (DataRow dr in meisaiDt.Rows)
            {
                if (dr["meisaikb"].ToString() == "1")
                {
                    sb.AppendFormat("{0},", dr["tanicd"].ToString());
                }
            }
            dic.Add("tanilist", sb.ToString().TrimEnd(','));

            sb.Clear();
            foreach (DataRow dr in meisaiDt.Rows)
            {
                if (dr["meisaikb"].ToString() == "1")
                {
                    sb.AppendFormat("{0},", dr["kazeikb"].ToString());
                }
            }
            dic.Add("kazeikblist", sb.ToString().TrimEnd(','));

            // When the column is absent, the key is still added with an empty string, as with the
            // warehouse and shiwake lists, so the dictionary holds the same keys in both branches.
            if (meisaiDt.Columns.Contains("lotno"))
            {
                sb.Clear();
                foreach (DataRow dr in meisaiDt.Rows)
                {
                    if (dr["meisaikb"].ToString() == "1")
                    {
                        // Each qualifying row adds "hinmokucd,lotno:", so H1/L1 and H2/L2 give
                        // "H1,L1:H2,L2:".
                        sb.AppendFormat("{0},{1}:", dr["hinmokucd"].ToString(), dr["lotno"].ToString());
                    }
                }
                dic.Add("lotlist", sb.ToString().TrimEnd(','));
            }
            else
            {
                dic.Add("lotlist", string.Empty);
            }

            if (meisaiDt.Columns.Contains("shukkosoko"))
            {
                sb.Clear();
                foreach (DataRow dr in meisaiDt.Rows)
                {
                    if (dr["meisaikb"].ToString() == "1")
                    {
                        sb.AppendFormat("{0},", dr["shukkosokocd"].ToString());
                    }
                }
                dic.Add("shukkosokolist", sb.ToString().TrimEnd(','));
            }
            else
            {
                dic.Add("shukkosokolist", string.Empty);
            }

            if (meisaiDt.Columns.Contains("nyukosoko"))
            {
                sb.Clear();
                foreach (DataRow dr in meisaiDt.Rows)
                {
                    if (dr["meisaikb"].ToString() == "1")
                    {
                        sb.AppendFormat("{0},", dr["nyukosokocd"].ToString());
                    }
                }
                dic.Add("nyukosokolist", sb.ToString().TrimEnd(','));
            }
            else
            {
                dic.Add("nyukosokolist", string.Empty);
            }

            if (meisaiDt.Columns.Contains("shiwakecd"))
            {
                sb.Clear();
                foreach (DataRow dr in meisaiDt.Rows)
                {
                    if (dr["meisaikb"].ToString() == "1")
                    {
                        sb.AppendFormat("{0},", dr["shiwakecd"].ToString());
                    }
                }
                dic.Add("shiwakelist", sb.ToString().TrimEnd(','));
            }
            else
            {
                dic.Add("shiwakelist", string.Empty);
            }

            // torihikisakicd comes from the entry model rather than from the tables.
            dic.Add("torihikisakicd", _nyuryokuModel.GetTorihikisakiCd());

            return dic;
        }

        /// <summary>
        /// エラーチェック
        /// </summary>
        /// <param name="dv">明細グリッド</param>
        public void CheckError(DataGridView dv)
        {
            // Runs the full check with code completion switched off.
            ErrorCheck(dv, false);
        }

        /// <summary>
        /// 入力データチェック
        /// </summary>
        /// <param name="denpyoDt">伝票データ</param>
        /// <param name="meisaiDt">明細データ</param>
        /// <param name="errDisp">エラー明細</param>
        /// <returns>true：エラー有り</returns>
        protected bool CheckInput(DataTable denpyoDt, DataTable meisaiDt, DataTable errDisp)
        {
            // Header errors use row number 0, and errDisp may already hold rows added by
            // CheckCode.
            DataRow denpyoRow = denpyoDt.Rows[0];

            // ヘッダ部で入力必須チェックを実施
            if (string.IsNullOrWhiteSpace(denpyoRow["tokuisakicd"].ToString()))
            {
                AddErrorDisp(errDisp, 0, "tokuisakicd", "得意先を指定してください。");
            }
            if (string.IsNullOrWhiteSpace(denpyoRow["tantoshaid"].ToString()))
            {
                AddErrorDisp(errDisp, 0, "tantoshaid", "担当者を指定してください。");
            }
            if (string.IsNullOrWhiteSpace(denpyoRow["bushocd"].ToString()))
            {
                AddErrorDisp(errDisp, 0, "bushocd", "部署を指定してください。");
            }

            // 明細部で入力必須チェックを実施
            foreach (DataRow dr in meisaiDt.Rows)
            {
                bool haveData = false;

                foreach (DataColumn dc in meisaiDt.Columns)
                {
                    // The skip for kubun 2, 3 and 9 stops the scan only when meisaikb is reached
                    // before any other filled column, so the column order of meisaiDt decides
                    // whether it applies.
                    if (dc.ColumnName == "meisaikb")
                    {
                        if (dr["meisaikb"].ToString() == "2" || dr["meisaikb"].ToString() == "3")
                        {
                            // 2(コメント),3(小計)は入力チェックを行わない
                            break;
                        }
                        else if (dr["meisaikb"].ToString() == "9")
                        {
                            // 削除明細
                            break;
                        }
                    }

                    // meisaikb is not excluded here, so a kubun other than 2, 3 or 9 can by itself
                    // mark the row as filled, depending on CommonFuncs.IsNull.
                    if (dc.ColumnName != "gyono"
                        && dc.ColumnName != "mitsumorino"
                        && dc.ColumnName != "juchuno"
                        && dc.ColumnName != "uriageno"
                        && dc.ColumnName != "hatchuno"
                        && dc.ColumnName != "shiireno"
                        && dc.ColumnName != "nyukinno"
                        && dc.ColumnName != "shukkinno"
                        && dc.ColumnName != "ukeharaino"
                        && dc.ColumnName != "oyameisaicd"
                        && dc.ColumnName != "meisaicd")
                    {
                        if (!CommonFuncs.IsNull(dr[dc]))
                        {
                            // 入力必須項目以外で入力があったら
                            haveData = true;
                            break;
                        }
                    }

                }
                if (haveData)
                {
                    // Every empty column of a filled row is visited, but only the four names in
                    // the switch produce errors.
                    foreach (DataColumn dc in meisaiDt.Columns)
                    {
                        if (CommonFuncs.IsNull(dr[dc]))
                        {
                            switch (dc.ColumnName)
                            {
                                case "meisaikb":
                                    // The cast requires gyono to hold a boxed decimal; any other
                                    // type throws InvalidCastException.
                                    AddErrorDisp(errDisp, (decimal)dr["gyono"], "meisaikb", "明細区分を指定してください。");
                                    break;
                                case "hinmokucd":
                                    AddErrorDisp(errDisp, (decimal)dr["gyono"], "hinmokucd", "品目を指定してください。");
                                    break;
                                case "suryo":
                                    // suryo and kingaku are reported only when the cell is also
                                    // null or DBNull itself, on top of the IsNull test.
                                    if (dr["suryo"] == null || dr["suryo"] == DBNull.Value)
                                    {
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "suryo", "数量を指定してください。");
                                    }
                                    break;
                                case "kingaku":
                                    if (dr["kingaku"] == null || dr["kingaku"] == DBNull.Value)
                                    {
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "kingaku", "金額を指定してください。");
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            // Counts every row in errDisp, including rows CheckCode added earlier, not only the
            // ones from this call.
            return errDisp.Rows.Count > 0;
        }

        /// <summary>
        /// マスタチェック
        /// </summary>
        /// <param name="denpyoDt">伝票データテーブル</param>
        /// <param name="meisaiDt">明細データテーブル</param>
        /// <param name="errDisp">エラー明細Tbl</param>
        /// <param name="resHeaderDt">存在チェック結果（ヘッダ分）</param>
        /// <param name="resMeisaiDt">存在チェック結果（明細分）</param>
        /// <returns>必須エラー有無 true:エラー有り</returns>
        protected bool CheckCode(DataTable denpyoDt, DataTable meisaiDt, DataTable errDisp, DataTable resHeaderDt, DataTable resMeisaiDt)
        {
            // Taking the count before the loops lets the result reflect only the errors this call
            // adds.
            int befErrCnt = errDisp.Rows.Count;

            foreach (DataRow dr in resHeaderDt.Rows)
            {
                // umu must be a boxed int, and 0 marks a code that was not found; komokukb values
                // without a case add nothing.
                if ((int)dr["umu"] == 0)
                {
                    switch (dr["komokukb"].ToString())
                    {
                        case "tokuisakicd":
                            AddErrorDisp(errDisp, 0, "tokuisakicd", "得意先がマスタにありません。");
                            break;
                        case "projectcd":
                            AddErrorDisp(errDisp, 0, "projectcd", "プロジェクトがマスタにありません。");
                            break;
                        case "tantoshaid":
                            AddErrorDisp(errDisp, 0, "tantoshaid", "担当者がマスタにありません。");
                            break;
                        case "bushocd":
                            AddErrorDisp(errDisp, 0, "bushocd", "部署がマスタにありません。");
                            break;
                    }
                }
            }

            // All detail master errors are filed under row number 0, so they are not tied to a
            // grid row; for oyameisaicd and hinmokucd, the code from cd is placed into the
            // message.
            foreach (DataRow dr in resMeisaiDt.Rows)
            {
                if ((int)dr["umu"] == 0)
                {
                    switch (dr["komokukb"].ToString())
                    {
                        case "oyameisaicd":
                            AddErrorDisp(errDisp, 0, "oyameisaicd", string.Format("親明細CD {0} は紐づくプロジェクトの明細CDにありません。", dr["cd"].ToString()));
                            break;
                        case "meisaikb":
                            AddErrorDisp(errDisp, 0, "meisaikb", "明細区分の指定が誤っています。1：通常 2:コメント 9:削除　で指定してください。");
                            break;
                        case "hinmokucd":
                            AddErrorDisp(errDisp, 0, "hinmokucd", string.Format("品目CD {0} がマスタにありません。マスタにある品目CDを指定してください。", dr["cd"].ToString()));
                            break;
                        case "nisugatacd":
                            AddErrorDisp(errDisp, 0, "nisugatacd", "荷姿の指定が誤っています。");
                            break;
                        case "tanicd":
                            AddErrorDisp(errDisp, 0, "tanicd", "単位の指定が誤っています。");
                            break;
                        case "shiwakecd":
                            AddErrorDisp(errDisp, 0, "shiwakecd", "仕訳CDの指定が誤っています。");
                            break;
                    }
                }
            }

            // True when this call added at least one row; for example, 2 rows before and 3 after
            // gives true.
            return befErrCnt != errDisp.Rows.Count;
        }

        /// <summary>
        /// 一覧で選択された行の情報をDataSetで返す
        /// </summary>
        /// <param name="dv">選択行</param>
        /// <returns>選択行のDataRow</returns>
        public DataSet GetSelectedItem(DataGridView dv)
        {
            // dv.SelectItemがnullは起こり得ないこと。
            if (dv.SelectedRows.Count <= 0)
            {
                // With no selected row, the result is null, so callers must test for it.
                return null;
            }

            DataSet ds = new DataSet();
            // Clone copies only the schema, and ImportRow then copies the first selected row into
            // it. DataSource must be a DataTable and the bound item a DataRowView, or the casts
            // throw; here the source is the error table that ErrorCheck assigns.
            DataTable dt = ((DataTable)dv.DataSource).Clone();
            dt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            ds.Tables.Add(dt);

            return ds;
        }

        /// <summary>
        /// エラー明細にエラー情報を追加
        /// </summary>
        /// <param name="srcErrDt"></param>
        /// <param name="gyoNo"></param>
        /// <param name="col"></param>
        /// <param name="errorStr"></param>
        public static void AddErrorDisp(DataTable srcErrDt, decimal gyoNo, string col, string errorStr)
        {
            // The table needs gyono, col and errornaiyo columns. The columns ErrorCheck creates
            // are untyped and default to string, so the decimal row number is stored as text; for
            // example, 0 becomes "0".
            DataRow newDr = (srcErrDt as DataTable).NewRow();
            newDr["gyono"] = gyoNo;
            newDr["col"] = col;
            newDr["errornaiyo"] = errorStr;
            (srcErrDt as DataTable).Rows.Add(newDr);
        }

        /// <summary>
        /// アラート明細にアラート情報を追加
        /// </summary>
        /// <param name="srcAltDt"></param>
        /// <param name="gyoNo"></param>
        /// <param name="col"></param>
        /// <param name="alertStr"></param>
        public static void AddAlertDisp(DataTable srcAltDt, decimal gyoNo, string col, string alertStr)
        {
            // Works like AddErrorDisp but writes alertnaiyo, matching the alertDisp columns built
            // in ErrorCheck.
            DataRow newDr = (srcAltDt as DataTable).NewRow();
            newDr["gyono"] = gyoNo;
            newDr["col"] = col;
            newDr["alertnaiyo"] = alertStr;
            (srcAltDt as DataTable).Rows.Add(newDr);
        }

        /// <summary>
        /// isComplete is only passed on to SetCodeHokan.
        /// </summary>
        protected void ErrorCheck(DataGridView dv, bool isComplete)
        {
            DataTable denpyoDt = _nyuryokuModel.GetHeaderData();
            DataTable meisaiDt = _nyuryokuModel.GetMeisaiData();
            // エラー明細
            DataTable errDisp = new DataTable();
            // These names must match what AddErrorDisp writes and what the grid's DataPropertyName
            // settings read.
            errDisp.Columns.Add("gyono");      // 行No
            errDisp.Columns.Add("col");        // カラム
            errDisp.Columns.Add("errornaiyo"); // エラー内容

            DataTable alertDisp = new DataTable();
            alertDisp.Columns.Add("gyono");      // 行No
            alertDisp.Columns.Add("col");        // カラム
            alertDisp.Columns.Add("alertnaiyo"); // 警告内容

            // マスタチェック
            DbAccess db = DbAccess.GetInstance();


            // First pass: parameters built from the tables as entered feed the existence queries
            // and the item list used for code completion.
            Dictionary<string, object> dic = GetParameter(denpyoDt, meisaiDt);

            // エラー1：存在チェック
            DataTable resHeaderDt = db.ExecuteQuery("CheckMaster.HeaderCommon", dic);
            DataTable resMeisaiDt = db.ExecuteQuery("CheckMaster.MeisaiCommon", dic);

            DataTable resHtDt = db.ExecuteQuery("HinmokuMaster.GetHinmokuCdList", dic);
            _nyuryokuModel.SetCodeHokan(resHeaderDt, resMeisaiDt, resHtDt, isComplete);
            // The tables are fetched again after SetCodeHokan, so the second parameter build and
            // the existence queries use the model's current data.
            denpyoDt = _nyuryokuModel.GetHeaderData();
            meisaiDt = _nyuryokuModel.GetMeisaiData();

            dic = GetParameter(denpyoDt, meisaiDt);
            resHeaderDt = db.ExecuteQuery("CheckMaster.HeaderCommon", dic);
            resMeisaiDt = db.ExecuteQuery("CheckMaster.MeisaiCommon", dic);

            //金額はシステム計算のためエラーチェック前に計算する
            CheckCode(denpyoDt, meisaiDt, errDisp, resHeaderDt, resMeisaiDt);

            // Amounts are calculated after the master check and before CheckInput, and the tables
            // are read again so the required-field test runs on the data after calculation.
            _nyuryokuModel.CalcKingaku();

            denpyoDt = _nyuryokuModel.GetHeaderData();
            meisaiDt = _nyuryokuModel.GetMeisaiData();
            // エラー2：入力チェック
            CheckInput(denpyoDt, meisaiDt, errDisp);

            _nyuryokuModel.DispError(errDisp);

            // 警告チェック
            _nyuryokuModel.DispAlert(resHtDt, alertDisp);


            decimal shokei, shokeiZei;
            // Totals are formatted with "#,0"; for example, 1234567 shows as 1,234,567 under a
            // culture that groups with commas. A slip number of 0 shows as an empty box.
            _nyuryokuModel.GetKingakuGokei(out shokei, out shokeiZei);
            _header.textBoxZeinukiKingaku.Text = shokei.ToString("#,0");
            _header.textBoxChoseiShohizeiKingaku.Text = shokeiZei.ToString("#,0");

            decimal denpyoNo = _nyuryokuModel.GetDenpyoNo();
            _header.textBoxDenpyoNo.Text = denpyoNo == 0 ? string.Empty : denpyoNo.ToString();

            // The blocks run in order, so errors override warnings: with 2 warnings and 1 error,
            // the menu ends disabled and the error text shows. Nothing in this method adds to
            // alertDisp, so this branch depends on DispAlert filling it.
            if (alertDisp.Rows.Count > 0)
            {
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = true;
                _header.textBoxCheckKekka.Text = "警告があります。内容を確認し問題なければF10キーで登録してください";
            }

            if (errDisp.Rows.Count > 0)
            {
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";
            }

            // Only when both tables are empty is the menu enabled, with the OK text followed by
            // the F10 prompt.
            if (alertDisp.Rows.Count <= 0 && errDisp.Rows.Count <= 0)
            {
                _header.textBoxCheckKekka.Text = "入力内容にエラーはありません。";
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = true;
                _header.textBoxCheckKekka.Text += "登録してよければF10キーで登録してください";
            }

            // Binding the error table last fills the columns set up in InitMeisai.
            dv.DataSource = errDisp;
        }

        public bool EnableToroku
        {
            get
            {
                // Reads the menu state left by the last ErrorCheck, so ErrorCheckDlg must be set.
                return ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled;
            }
        }

        public void UpdateDenpyo()
        {
            _nyuryokuModel.UpdateDenpyo();
        }

        public void CodeComplete(DataGridView dv)
        {
            // Same pass as CheckError, but SetCodeHokan receives true so codes are completed.
            ErrorCheck(dv, true);
        }
    }
}
