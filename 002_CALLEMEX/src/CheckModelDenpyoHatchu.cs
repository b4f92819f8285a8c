/*
 * Runs the error check for a purchase order slip held by an IDenpyoNyuryoku model and shows the
 * result in a header control and an error grid. ErrorCheck does the work. It reads the header and
 * detail tables, builds comma-joined code lists in GetParameter and queries the master checks. It
 * then lets the model complete codes, re-reads the tables and queries again, and runs CheckCode,
 * then CheckInput only if CheckCode found nothing. Messages collect in one three-column table
 * through AddErrorDisp, and that table becomes the grid's data source. The outcome enables or
 * disables the registration menu item of ErrorCheckDlg, which EnableToroku reads back, so
 * ErrorCheckDlg must be set before any check runs.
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
    /// チェック用発注データ作成
    /// </summary>
    public class CheckModelDenpyoHatchu : IErrorCheck
    {

        /// <summary>
        /// Input model that supplies the header and detail tables and performs code completion,
        /// amount calculation, error display and registration for the slip being checked.
        /// </summary>
        protected IDenpyoNyuryoku _nyuryokuModel;

        public string Text
        {
            get
            {
                return "伝票エラーチェック";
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
        /// Header panel handed out by GetDenpyoHeaderLayout; ErrorCheck writes the check message,
        /// the totals and the slip number into its text boxes.
        /// </summary>
        protected HeaderErrorCheck _header = new HeaderErrorCheck();

        public CheckModelDenpyoHatchu(IDenpyoNyuryoku nyuryokuModel)
        {
            _nyuryokuModel = nyuryokuModel;
        }

        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        public void InitHeader()
        {
            // Uses the header's Parent, so the header must already sit in a container; the
            // container is selected and focused first, then the slip number box gets the
            // selection.
            this._header.Parent.Select();
            this._header.Parent.Focus();
            this._header.textBoxDenpyoNo.Select();
        }

        /// <summary>
        /// エラー一覧の列設定
        /// </summary>
        public void InitMeisai(DataGridView dv)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);
            // The two columns bind by DataPropertyName to the gyono and errornaiyo columns of the
            // table that ErrorCheck assigns as DataSource.
            dv.Columns.Add("ColGyoNo", "行No");
            dv.Columns["ColGyoNo"].DataPropertyName = "gyono";

            dv.Columns.Add("ColErrorNaiyo", "エラー内容");
            dv.Columns["ColErrorNaiyo"].Width = 300;
            dv.Columns["ColErrorNaiyo"].DataPropertyName = "errornaiyo";

            KensakuModelCommon.SetGridStyle(dv);
            // Removing before adding keeps repeated InitMeisai calls from attaching the key
            // handler more than once.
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
            // Focus and ValidateChildren run the Validating handlers of the header's child
            // controls before the header table is read below.
            this._header.Focus();
            this._header.ValidateChildren();

            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Only the first header row is read, so denpyoDt needs at least one row; the four
            // header codes go in as single values under the list keys.
            DataRow drHeader = denpyoDt.Rows[0];
            dic.Add("shiiresakilist", drHeader["shiiresakicd"].ToString());
            dic.Add("projectlist", drHeader["projectcd"].ToString());
            dic.Add("tantoshalist", drHeader["tantoshaid"].ToString());
            dic.Add("busholist", drHeader["bushocd"].ToString());

            StringBuilder sb = new StringBuilder();
            // Parent detail codes come from every row with a non-blank value, joined by commas,
            // and the trailing comma is trimmed; values A1, blank, B2 give "A1,B2".
            foreach (DataRow dr in meisaiDt.Rows)
            {
                string kotsuSagyoCd = dr["oyameisaicd"].ToString();
                if (!string.IsNullOrWhiteSpace(kotsuSagyoCd))
                {
                    sb.AppendFormat("{0},", kotsuSagyoCd);
                }
            }
            dic.Add("oyameisailist", sb.ToString().TrimEnd(','));

            sb.Clear();
            foreach (DataRow dr in meisaiDt.Rows)
            {
                if (!string.IsNullOrWhiteSpace(dr["meisaikb"].ToString()))
                {
                    sb.AppendFormat("{0},", dr["meisaikb"].ToString());
                }
            }
            dic.Add("meisaikblist", sb.ToString().TrimEnd(','));

            // The item, packing, unit and tax lists below take only rows whose category is "1" and
            // keep blank values, so item codes X, blank, Y give "X,,Y". A single category 1 row
            // with a blank item gives ",", which trims to an empty string.
            sb.Clear();
            foreach (DataRow dr in meisaiDt.Rows)
            {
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

            // When the detail table has no nyukosoko column, the warehouse list is sent as an
            // empty string, so the key is present in every parameter set.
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

            // The trading partner code from the model is added as a single value, not a list.
            dic.Add("torihikisakicd", _nyuryokuModel.GetTorihikisakiCd());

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
            // Header checks come first and report with row number 0; each of the four required
            // header fields that is blank adds one message.
            DataRow drHeader = denpyoDt.Rows[0];
            if (string.IsNullOrWhiteSpace(drHeader["shiiresakicd"].ToString()))
            {
                AddErrorDisp(errDisp, 0, "shiiresakicd", "仕入先を指定してください。");
            }
            if (string.IsNullOrWhiteSpace(drHeader["tantoshaid"].ToString()))
            {
                AddErrorDisp(errDisp, 0, "tantoshaid", "担当者を指定してください。");
            }
            if (string.IsNullOrWhiteSpace(drHeader["bushocd"].ToString()))
            {
                AddErrorDisp(errDisp, 0, "bushocd", "部署を指定してください。");
            }
            if (string.IsNullOrWhiteSpace(drHeader["kessaikb"].ToString()))
            {
                AddErrorDisp(errDisp, 0, "kessaikb", "決済方法を指定してください。");
            }
            // A detail row is checked only if it has some entered value outside the number columns
            // skipped below. Columns are scanned in table order, so reaching meisaikb with
            // category 2, 3 or 9 ends the scan and leaves the row unchecked, but a non-empty
            // column placed before meisaikb would already mark the row as entered.
            foreach (DataRow dr in meisaiDt.Rows)
            {
                bool isExist = false;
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
                        dc.ColumnName == "mitsumorino" ||
                        dc.ColumnName == "juchuno" ||
                        dc.ColumnName == "uriageno" || dc.ColumnName == "hatchuno" || dc.ColumnName == "shiireno"
                        || dc.ColumnName == "nyukinno" || dc.ColumnName == "shukkinno" || dc.ColumnName == "ukeharaino"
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
                // Every empty column of an entered row is matched against the required list, and
                // other columns are ignored; the (decimal) cast needs gyono to be a decimal
                // column.
                if (isExist)
                {
                    foreach (DataColumn dc in meisaiDt.Columns)
                    {
                        if (CommonFuncs.IsNull(dr[dc]))
                        {
                            switch (dc.ColumnName)
                            {
                                case "meisaikb":
                                    AddErrorDisp(errDisp, (decimal)dr["gyono"], "meisaikb", "明細区分を指定してください。");
                                    break;
                                case "hinmokucd":
                                    AddErrorDisp(errDisp, (decimal)dr["gyono"], "hinmokucd", "品目を指定してください。");
                                    break;
                                // For quantity, amount and warehouse the message is added only
                                // when the value is exactly DBNull, not for every value that
                                // CommonFuncs.IsNull treats as empty.
                                case "suryo":
                                    if (dr["suryo"] == DBNull.Value)
                                    {
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "suryo", "数量を指定してください。");
                                    }
                                    break;
                                case "kingaku":
                                    if (dr["kingaku"] == DBNull.Value)
                                    {
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "kingaku", "金額を指定してください。");
                                    }
                                    break;
                                case "nyukosokocd":
                                    if (dr["nyukosokocd"] == DBNull.Value)
                                    {
                                        AddErrorDisp(errDisp, (decimal)dr["gyono"], "nyukosokocd", "入庫倉庫を指定してください。");
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }

            // Returns true whenever errDisp holds any row, including rows added before this call.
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
            // The row counts before and after are compared, so the return value reports only
            // messages added by this call.
            int checkCntOld = errDisp.Rows.Count;

            foreach (DataRow resDr in resHeaderDt.Rows)
            {
                // A result row whose umu is 0 marks a code that was not found, and the cast needs
                // umu to be an int column; komokukb picks the message, and any other item name
                // adds nothing.
                if ((int)resDr["umu"] == 0)
                {
                    string kmkCd = resDr["komokukb"].ToString();
                    if (kmkCd == "shiiresakicd")
                    {
                        AddErrorDisp(errDisp, 0, "shiiresakicd", "仕入先がマスタにありません。");
                    }
                    else if (kmkCd == "projectcd")
                    {
                        AddErrorDisp(errDisp, 0, "projectcd", "プロジェクトがマスタにありません。");
                    }
                    else if (kmkCd == "tantoshaid")
                    {
                        AddErrorDisp(errDisp, 0, "tantoshaid", "担当者がマスタにありません。");
                    }
                    else if (kmkCd == "bushocd")
                    {
                        AddErrorDisp(errDisp, 0, "bushocd", "部署がマスタにありません。");
                    }
                }
            }

            // Detail results are also reported with row number 0; the cd column supplies the
            // missing code shown in the parent detail and item messages.
            foreach (DataRow resDr in resMeisaiDt.Rows)
            {
                if ((int)resDr["umu"] == 0)
                {
                    string kmkCd = resDr["komokukb"].ToString();

                    if (kmkCd == "oyameisaicd")
                    {
                        AddErrorDisp(errDisp, 0, "oyameisaicd", $"親明細CD {resDr["cd"].ToString()} は紐づくプロジェクトの明細CDにありません。");
                    }
                    else if (kmkCd == "meisaikb")
                    {
                        AddErrorDisp(errDisp, 0, "meisaikb", "明細区分の指定が誤っています。1：通常 2:コメント 9:削除　で指定してください。");
                    }
                    else if (kmkCd == "hinmokucd")
                    {
                        AddErrorDisp(errDisp, 0, "hinmokucd", $"品目CD {resDr["cd"].ToString()} がマスタにありません。マスタにある品目CDを指定してください。");
                    }
                    else if (kmkCd == "nisugatacd")
                    {
                        AddErrorDisp(errDisp, 0, "nisugatacd", "荷姿の指定が誤っています。");
                    }
                    else if (kmkCd == "tanicd")
                    {
                        AddErrorDisp(errDisp, 0, "tanicd", "単位の指定が誤っています。");
                    }
                }
            }
            return checkCntOld != errDisp.Rows.Count;
        }


        public DataSet GetSelectedItem(DataGridView dv)
        {
            // Returns null with no selection; otherwise a DataSet holding one table with the
            // DataSource's schema and a copy of the first selected row, so the DataSource must be
            // a DataTable.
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
            // Same check as CheckError, but with isComplete true, which is passed on to
            // SetCodeHokan.
            ErrorCheck(dv, true);
        }

        /// <summary>
        /// The errDisp columns are created without a type, so they are string columns and a row
        /// number of 0 is stored as "0".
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
            // isComplete is used only by SetCodeHokan: CheckError sends false and CodeComplete
            // sends true.
            DataTable denpyoTable = _nyuryokuModel.GetHeaderData();
            DataTable meisaiTable = _nyuryokuModel.GetMeisaiData();

            DataTable errDisp = new DataTable();
            errDisp.Columns.Add("gyono");
            errDisp.Columns.Add("col");
            errDisp.Columns.Add("errornaiyo");

            // alertDisp is filled only through DispAlert below, and its row count drives the
            // warning message.
            DataTable alertDisp = new DataTable();
            alertDisp.Columns.Add("gyono");
            alertDisp.Columns.Add("col");
            alertDisp.Columns.Add("alertnaiyo");

            //行削除＆コード正規化
            DbAccess dba = DbAccess.GetInstance();
            Dictionary<string, object> prm = GetParameter(denpyoTable, meisaiTable);

            // With no category 1 row that has an item code, hinmokulist is empty, so registration
            // is disabled and the check stops before any query.
            if (string.IsNullOrWhiteSpace(prm["hinmokulist"].ToString()))
            {
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "明細が入力されていません。";
                return;
            }
            // First round of master lookups, whose results feed code completion; the item list
            // result is kept for DispAlert.
            DataTable resHeaderDt = dba.ExecuteQuery("CheckMaster.HeaderHatchu", prm);
            DataTable resMeisaiDt = dba.ExecuteQuery("CheckMaster.MeisaiHatchu", prm);
            DataTable resHinmokuDt = dba.ExecuteQuery("HinmokuMaster.GetHinmokuCdList", prm);
            _nyuryokuModel.SetCodeHokan(resHeaderDt, resMeisaiDt, resHinmokuDt, isComplete);

            // 再取得
            denpyoTable = _nyuryokuModel.GetHeaderData();
            meisaiTable = _nyuryokuModel.GetMeisaiData();
            // Tables and parameters are rebuilt after SetCodeHokan, so the second lookups and
            // CheckCode see the values the model holds now.
            prm = GetParameter(denpyoTable, meisaiTable);

            // The header and detail checks are queried again with the new parameters, while the
            // item list from the first round is reused.
            resHeaderDt = dba.ExecuteQuery("CheckMaster.HeaderHatchu", prm);
            resMeisaiDt = dba.ExecuteQuery("CheckMaster.MeisaiHatchu", prm);

            // マスタ存在チェック
            CheckCode(denpyoTable, meisaiTable, errDisp, resHeaderDt, resMeisaiDt);

            // Master errors end the check here, before CalcKingaku and CheckInput run, so input
            // messages appear only once all codes resolve.
            if (errDisp.Rows.Count > 0)
            {
                // エラー内容を明細に表示
                ErrorCheckDlg.ToolStripMenuItemDenpyoToroku.Enabled = false;
                _header.textBoxCheckKekka.Text = "エラーがあります。内容を確認してください。";
                dv.DataSource = errDisp;
                return;
            }

            // Amounts are calculated and the tables re-read so that CheckInput sees the calculated
            // values.
            _nyuryokuModel.CalcKingaku();
            // 再取得
            denpyoTable = _nyuryokuModel.GetHeaderData();
            meisaiTable = _nyuryokuModel.GetMeisaiData();

            // 入力＆ロジック処理チェック
            CheckInput(denpyoTable, meisaiTable, errDisp);

            //DataTableあれば画面にメマスタ未登録アイテムを反映しておく
            _nyuryokuModel.DispError(errDisp);

            //ワーニング表示
            _nyuryokuModel.DispAlert(resHinmokuDt, alertDisp);

            //合計金額計算
            _nyuryokuModel.GetKingakuGokei(out decimal zeinukiKingakuTotal, out decimal syohizeiKingakuTotal);

            //合計金額を表示。
            this._header.textBoxZeinukiKingaku.Text = zeinukiKingakuTotal.ToString("#,0");
            // Totals show with thousands separators and no decimals; 1234567.8 shows as
            // "1,234,568".
            this._header.textBoxChoseiShohizeiKingaku.Text = syohizeiKingakuTotal.ToString("#,0");

            //伝票No追加
            decimal denpyoNo = _nyuryokuModel.GetDenpyoNo();
            // A slip number of 0 shows as an empty box.
            this._header.textBoxDenpyoNo.Text = denpyoNo == 0 ? string.Empty : denpyoNo.ToString();

            //アラートが発生しているか。チェックメッセージ更新
            if (alertDisp.Rows.Count > 0)
            {
                // A warning enables registration, an error then disables it again and replaces the
                // message, and only with neither is the success text set and extended.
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
        /// Reads the menu item state, so the value reflects the last ErrorCheck run and needs
        /// ErrorCheckDlg set.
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
            // Registration is left entirely to the model, and EnableToroku is not consulted here.
            _nyuryokuModel.UpdateDenpyo();
        }
    }
}
