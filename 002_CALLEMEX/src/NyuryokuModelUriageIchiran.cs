/*
 * Edits the sales detail rows of one customer over a sales-date range as a single grid, instead of
 * one slip at a time. Choosing a customer or reloading runs LoadIchiran, which queries
 * UriageIchiran.GetMeisai and fills the grid from the top; CalcKingaku then recomputes amount and
 * tax for each row and the header totals. GetMeisaiData turns the grid rows that carry a sales
 * number back into a table whose columns are the Japanese aliases of the query. DenpyoUpdateFunc
 * sends each of those rows to UriageIchiran.UpdateMeisai, mapping aliases to parameter names
 * through ParamNames, and then writes history per sales number. After a save the list is read
 * again, and delete does nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 売上伝票一覧入力モデルクラス
    /// 得意先・売上日範囲の売上明細を一覧で修正する
    /// </summary>
    public class NyuryokuModelUriageIchiran : NyuryokuModelJuchu
    {
        //ヘッダ部Control
        private HeaderNyuryokuUriageIchiran _header = new HeaderNyuryokuUriageIchiran();

        /// <summary>
        /// 一覧の列名と登録パラメータ名
        /// </summary>
        private static readonly Dictionary<string, string> ParamNames = new Dictionary<string, string>
        {
            { "売上no", "uriageno" }, { "行no", "gyono" }, { "売上日", "uriagebi" }, { "得意先cd", "tokuisakicd" }, { "品目cd", "hinmokucd" },
            { "品名", "hinmokumei" }, { "数量", "suryo" }, { "単位cd", "tanicd" }, { "単価", "tanka" }, { "金額", "kingaku" },
            { "課税区分", "kazeikb" }, { "消費税率", "shohizeiritsu" }, { "消費税額", "shohizeigaku" }, { "備考", "biko" },
        };

        public override string GetKinoCd()
        {
            return "E000000008";
        }

        public override string Title => "売上伝票一覧入力";

        protected override string GetDenpyoShuruiCd()
        {
            // Shares the sales slip type code with the single-slip model, so both screens report
            // the same slip type.
            return NyuryokuModelUriage.DenpyoShuruiCd;
        }

        protected override string SqlArea => "UriageIchiran";
        protected override string DenpyoMei => "売上";
        protected override string DenpyoNoField => "uriageno";
        protected override string DenpyobiField => "uriagebi";
        /// <summary>
        /// The search dialog here is the customer search; its selection arrives through
        /// LoadDenpyo(DataSet).
        /// </summary>
        protected override FormKensaku DenpyoKensakuDlg => CallemexMainDlg.DlgTokuisakiKensaku;

        public override UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        /// <summary>
        /// 一覧入力で使わないメニューは隠す
        /// </summary>
        public override void InitHeader()
        {
            base.InitHeader();
            FormDenpyoNyuryoku dlg = GetDenpyoNyuryokuDlg();
            // The nine items are hidden only after base.InitHeader has run; DeleteDenpyo below
            // also returns null without doing anything.
            foreach (ToolStripItem item in new ToolStripItem[] { dlg.ToolStripMenuItemSakujo, dlg.ToolStripMenuItemInsatsu, dlg.ToolStripMenuItemFukusha,
                dlg.ToolStripMenuItemShonin, dlg.ToolStripMenuItemShoninTorikeshi, dlg.ToolStripMenuItemKanrenHozon, dlg.ToolStripMenuItemKanrenYobidashi,
                dlg.ToolStripMenuItemInsertRow, dlg.toolStripDropDownButtonHyoji })
            {
                item.Visible = false;
            }
            // Only the start date is set, to today with the time part removed; the end date keeps
            // whatever value the picker already has.
            _header.dateTimePickerUriagebiFr.Value = CommonFuncs.GetDateTruncDay(DateTime.Today);
        }

        protected override IEnumerable<HeaderBind> GetHeaderBinds()
        {
            // The header holds only the search conditions and the customer name, with no slip
            // number or slip date binding.
            return new HeaderBind[]
            {
                new HeaderBind("tokuisakicd", _header.textBoxTokuisakiCd, typeof(string)),
                new HeaderBind("uriagebifr", _header.dateTimePickerUriagebiFr, typeof(DateTime)),
                new HeaderBind("uriagebito", _header.dateTimePickerUriagebiTo, typeof(DateTime)),
                new HeaderBind("tokuisakimei", _header.textBoxTokuisakimei, typeof(string), false),
            };
        }

        protected override TextBox[] GetGokeiTextBoxes()
        {
            return new TextBox[] { _header.textBoxZeinukiKingaku, _header.textBoxShohizeiKingaku, _header.textBoxZeikomiKingaku };
        }

        protected override IEnumerable<MeisaiColumn> GetMeisaiColumns()
        {
            // The third argument is the field name used both to read query rows and to name the
            // columns of GetMeisaiData, so the query must return columns aliased exactly as 売上no,
            // 行no and so on, and ParamNames must use the same keys.
            return new MeisaiColumn[]
            {
                new MeisaiColumn("ColUriageNo", "売上No", "売上no", typeof(decimal), null, false),
                new MeisaiColumn("ColGyoNo", "行No", "行no", typeof(decimal), null, false),
                new MeisaiColumn("ColUriagebi", "売上日", "売上日", typeof(DateTime), "yyyy/MM/dd"),
                new MeisaiColumn("ColTokuisakiCd", "得意先CD", "得意先cd", null, null, false),
                new MeisaiColumn("ColHinmokuCd", "品目CD", "品目cd"),
                new MeisaiColumn("ColHinmei", "品名", "品名"),
                new MeisaiColumn("ColSuryo", "数量", "数量", typeof(decimal), "#,0.###"),
                new MeisaiColumn("ColTani", "単位", "単位cd"),
                new MeisaiColumn("ColTanka", "単価", "単価", typeof(decimal), "#,0.##"),
                new MeisaiColumn("ColKingaku", "金額", "金額", typeof(decimal), "#,0"),
                new MeisaiColumn("ColKazeiKb", "課税区分", "課税区分"),
                new MeisaiColumn("ColShohizeiritsu", "消費税率", "消費税率", typeof(decimal), "#,0"),
                new MeisaiColumn("ColShohizeigaku", "消費税額", "消費税額", typeof(decimal), "#,0"),
                new MeisaiColumn("ColBiko", "備考", "備考"),
            };
        }

        protected override IDictionary<string, string> GetKbnColumns()
        {
            // Only the tax classification column has a classification key in this list.
            return new Dictionary<string, string> { { "ColKazeiKb", "KAZEIKB" } };
        }

        public override decimal GetDenpyoNo()
        {
            // Always 0: the grid spans many sales numbers and has no single slip number.
            return 0;
        }

        public override IErrorCheck GetCheckModel()
        {
            return new CheckModelDenpyoUriageIchiran(this);
        }

        /// <summary>
        /// 得意先が選ばれたら一覧を読み込む
        /// </summary>
        protected override void TokuisakiSelectCallback(DataSet selDs)
        {
            // LoadIchiran runs after the base callback and reads whatever customer code the header
            // then holds.
            base.TokuisakiSelectCallback(selDs);
            LoadIchiran();
        }

        protected override void LoadDenpyo(DataSet srcDs)
        {
            // A selection from the customer search dialog is treated as choosing a customer, which
            // reloads the list.
            TokuisakiSelectCallback(srcDs);
        }

        protected override void LoadDenpyo(decimal denpyoNo)
        {
            // The number is ignored; the list is reloaded from the current header conditions.
            LoadIchiran();
        }

        /// <summary>
        /// 得意先・売上日範囲の売上明細を読み込む
        /// </summary>
        private void LoadIchiran()
        {
            // The conditions are read before ClearDenpyo and written back after it, so the same
            // customer and date range stay on screen and are the ones used for the query.
            string tokuisakiCd = GetHeaderValue("tokuisakicd");
            string tokuisakiMei = GetHeaderValue("tokuisakimei");
            DateTime fr = _header.dateTimePickerUriagebiFr.Value.Date;
            DateTime to = _header.dateTimePickerUriagebiTo.Value.Date;
            ClearDenpyo();
            SetHeaderValue("tokuisakicd", tokuisakiCd);
            SetHeaderValue("tokuisakimei", tokuisakiMei);
            _header.dateTimePickerUriagebiFr.Value = fr;
            _header.dateTimePickerUriagebiTo.Value = to;
            // With no customer code the grid is left cleared and no query runs.
            if (string.IsNullOrWhiteSpace(tokuisakiCd))
            {
                return;
            }
            Dictionary<string, object> bindParams = new Dictionary<string, object>();
            bindParams.Add("tokuisakicd", tokuisakiCd);
            bindParams.Add("uriagebifr", fr);
            bindParams.Add("uriagebito", to);
            DataTable dt = DbAccess.GetInstance().ExecuteQuery("UriageIchiran.GetMeisai", bindParams);
            // If the query returns more rows than MaxMeisaiGyo, nothing is shown and the user is
            // asked to narrow the date range; the grid stays cleared.
            if (dt.Rows.Count > MaxMeisaiGyo)
            {
                MessageBox.Show(string.Format("売上明細が{0}行を超えています。売上日の範囲を狭めてください。", MaxMeisaiGyo), Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // A separate copy of the loaded rows is kept in _loadMeisaiDt, apart from the table
            // written to the grid.
            _loadMeisaiDt = dt.Copy();
            SetMeisaiData(dt);
            // Recomputing right after loading turns any amount or tax that differs from the stored
            // value red (see SetValue).
            CalcKingaku();
        }

        /// <summary>
        /// 一覧の行を上から順に表示する
        /// </summary>
        public override void SetMeisaiData(DataTable srcDt)
        {
            // Source row i goes to grid row i from the top; only list columns whose field exists
            // in the source are written, and database nulls become null cell values.
            int gyo = 0;
            foreach (DataRow dr in srcDt.Rows)
            {
                foreach (MeisaiColumn mc in GetMeisaiColumns().Where(x => srcDt.Columns.Contains(x.Field)))
                {
                    _grid[mc.ColName, gyo].Value = CommonFuncs.IsNull(dr[mc.Field]) ? null : dr[mc.Field];
                }
                gyo++;
            }
            NyuryokuModelCommon.SetDefaultStyleColumn(_grid);
        }

        /// <summary>
        /// 読み込んだ売上明細の行(売上Noのある行)を返す
        /// </summary>
        public override DataTable GetMeisaiData()
        {
            // Columns follow GetMeisaiColumns, each named by its field and typed by its column
            // type.
            DataTable dt = new DataTable("dat_m_uriage");
            foreach (MeisaiColumn mc in GetMeisaiColumns())
            {
                dt.Columns.Add(mc.Field, mc.Type);
            }
            // Rows are taken from the top until the first row with no sales number, so filled rows
            // below an empty one are not returned.
            for (int i = 0; i < _grid.Rows.Count && !CommonFuncs.IsNull(_grid["ColUriageNo", i].Value); i++)
            {
                DataRow dr = dt.NewRow();
                foreach (MeisaiColumn mc in GetMeisaiColumns())
                {
                    object val = _grid[mc.ColName, i].Value;
                    decimal num;
                    DateTime date;
                    // Blank text becomes DBNull; decimal and date columns are parsed from the cell
                    // text, and an unparsable value also becomes DBNull, e.g. "1,200" gives 1200
                    // while "abc" gives DBNull.
                    if (CommonFuncs.IsNull(val) || string.IsNullOrWhiteSpace(val.ToString()))
                    {
                        dr[mc.Field] = DBNull.Value;
                    }
                    else if (mc.Type == typeof(decimal))
                    {
                        dr[mc.Field] = decimal.TryParse(val.ToString(), out num) ? (object)num : DBNull.Value;
                    }
                    else if (mc.Type == typeof(DateTime))
                    {
                        dr[mc.Field] = DateTime.TryParse(val.ToString(), out date) ? (object)date : DBNull.Value;
                    }
                    else
                    {
                        // Any other column is stored as the cell's text.
                        dr[mc.Field] = val.ToString();
                    }
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// チェック結果で名称などを補完する (結果の列のうち一覧にある列)
        /// </summary>
        public override void SetCodeHokan(DataTable denpyoMapDt, DataTable meisaiMapDt, DataTable hinmokuDt, bool forceComplete)
        {
            foreach (DataRow map in meisaiMapDt.Rows)
            {
                // gyono in the check result is 1-based: gyono 1 maps to grid row 0, and rows
                // outside the grid are skipped.
                int gyo = Convert.ToInt32(map["gyono"]) - 1;
                if (gyo < 0 || gyo >= _grid.Rows.Count)
                {
                    continue;
                }
                // Only columns with Save set that are also present in the result are completed;
                // decimal and string columns go to SetGridCodeComplete, while date columns such as
                // 売上日 are not touched.
                foreach (MeisaiColumn mc in GetMeisaiColumns().Where(x => x.Save && meisaiMapDt.Columns.Contains(x.Field)))
                {
                    if (mc.Type == typeof(decimal))
                    {
                        SetGridCodeComplete<decimal>(mc.ColName, gyo, mc.Field, forceComplete, map);
                    }
                    else if (mc.Type == typeof(string))
                    {
                        SetGridCodeComplete<string>(mc.ColName, gyo, mc.Field, forceComplete, map);
                    }
                }
            }
        }

        /// <summary>
        /// 金額=数量×単価、消費税額を計算する
        /// </summary>
        public override void CalcKingaku()
        {
            for (int i = 0; i < _grid.Rows.Count && !CommonFuncs.IsNull(_grid["ColUriageNo", i].Value); i++)
            {
                decimal suryo, tanka, ritsu;
                // The amount is recalculated, through Hasushori on quantity × unit price, only
                // when both values parse; otherwise the existing amount is kept and still used for
                // tax.
                if (decimal.TryParse(Convert.ToString(_grid["ColSuryo", i].Value), out suryo) && decimal.TryParse(Convert.ToString(_grid["ColTanka", i].Value), out tanka))
                {
                    SetValue("ColKingaku", i, CommonFuncs.Hasushori(suryo * tanka));
                }
                decimal kingaku;
                decimal.TryParse(Convert.ToString(_grid["ColKingaku", i].Value), out kingaku);
                decimal.TryParse(Convert.ToString(_grid["ColShohizeiritsu", i].Value), out ritsu);
                // The stored rate is a percentage, so 10 becomes 0.1; an empty or unparsable rate
                // gives 0 and hence zero tax.
                ritsu = ritsu / 100;
                string kazeiKb = Convert.ToString(_grid["ColKazeiKb", i].Value);
                // Class "1" adds tax on top and class "2" extracts tax from the amount, both
                // floored, and any other class gives 0; with amount 1100 and rate 10, class "1"
                // gives 110 and class "2" gives floor(1100 / 1.1 × 0.1) = 100.
                decimal shohizei = kazeiKb == "1" ? Math.Floor(kingaku * ritsu) : kazeiKb == "2" ? Math.Floor(kingaku / (ritsu + 1) * ritsu) : 0;
                SetValue("ColShohizeigaku", i, shohizei);
            }
            decimal zeinuki, zei;
            GetKingakuGokei(out zeinuki, out zei);
            // The header totals come from the rows just recomputed and are shown with thousands
            // separators and no decimals.
            _header.textBoxZeinukiKingaku.Text = zeinuki.ToString("#,0");
            _header.textBoxShohizeiKingaku.Text = zei.ToString("#,0");
            _header.textBoxZeikomiKingaku.Text = (zeinuki + zei).ToString("#,0");
        }

        private void SetValue(string colName, int i, decimal val)
        {
            DataGridViewCell cell = _grid[colName, i];
            // Red marks a cell that was empty or whose value differs from the new value, and an
            // equal value is shown black; Equals compares against the boxed decimal, so a cell
            // holding the text "100" counts as different from 100.
            cell.Style.ForeColor = CommonFuncs.IsNull(cell.Value) || !cell.Value.Equals(val) ? Color.Red : Color.Black;
            cell.Value = val;
        }

        public override void GetKingakuGokei(out decimal zeinukiKingaku, out decimal shohizeiKingaku)
        {
            zeinukiKingaku = 0;
            shohizeiKingaku = 0;
            // Totals come from GetMeisaiData, so only the rows down to the first empty sales
            // number count.
            foreach (DataRow dr in GetMeisaiData().Rows)
            {
                decimal kingaku = CommonFuncs.IsNull(dr["金額"]) ? 0 : (decimal)dr["金額"];
                decimal shohizei = CommonFuncs.IsNull(dr["消費税額"]) ? 0 : (decimal)dr["消費税額"];
                // For class "2" the tax is taken out of the amount: an amount of 1100 with tax of
                // 100 adds 1000 to the tax-excluded total and 100 to the tax total.
                zeinukiKingaku += dr["課税区分"].ToString() == "2" ? kingaku - shohizei : kingaku;
                shohizeiKingaku += shohizei;
            }
        }

        /// <summary>
        /// 警告明細を表示用の警告に移す
        /// </summary>
        public override void DispAlert(DataTable srcHinmokuDt, DataTable altDt)
        {
            foreach (DataRow dr in srcHinmokuDt.Rows)
            {
                // Each check row passes its own gyono, column name and alert text unchanged to
                // AddAlertDisp.
                CheckModelDenpyo.AddAlertDisp(altDt, Convert.ToDecimal(dr["gyono"]), dr["col"].ToString(), dr["alertnaiyo"].ToString());
            }
        }

        /// <summary>
        /// 一覧の変更を売上明細に登録する
        /// </summary>
        protected override int DenpyoUpdateFunc(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // Only rows returned by GetMeisaiData are saved, each by one
            // UriageIchiran.UpdateMeisai call.
            DataTable dt = GetMeisaiData();
            foreach (DataRow dr in dt.Rows)
            {
                Dictionary<string, object> bindParams = new Dictionary<string, object>();
                foreach (var kv in ParamNames)
                {
                    // ParamNames keys must match the field names from GetMeisaiColumns: a key
                    // missing from the row makes the indexer throw, and a column without a
                    // ParamNames entry is not sent.
                    bindParams.Add(kv.Value, dr[kv.Key]);
                }
                NyuryokuModelCommon.SetParameterLoginUser(bindParams);
                // Zero affected rows is treated as a conflict with another user; the exception
                // stops the remaining rows, the history inserts and the log.
                if (execNonQuery("UriageIchiran.UpdateMeisai", bindParams) <= 0)
                {
                    throw new ApplicationException("他のユーザーと売上明細の更新が競合しました。再度読み込んでから登録してください。");
                }
            }
            // History is written once per distinct sales number: rows for 10, 10 and 12 give two
            // Uriage.InsertRireki calls.
            foreach (decimal uriageNo in dt.AsEnumerable().Select(x => (decimal)x["売上no"]).Distinct())
            {
                Dictionary<string, object> bindParams = new Dictionary<string, object>();
                bindParams.Add("uriageno", uriageNo);
                bindParams.Add("koshinuserid", CommonInfo.GetInstance().LoginUserId);
                execQuery("Uriage.InsertRireki", bindParams);
            }
            // The operation log records the customer code from the header and the number of rows
            // sent.
            CommonDbFunc.InsertSosaLog(execQuery, execNonQuery, GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("得意先CD {0}", GetHeaderValue("tokuisakicd")), dt.Rows.Count);
            MessageBox.Show("売上明細を更新しました。", Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return dt.Rows.Count;
        }

        public override DataSet UpdateDenpyo()
        {
            // After the base save the list is read again from the database, and null is returned
            // instead of a slip data set.
            base.UpdateDenpyo();
            LoadIchiran();
            return null;
        }

        public override DataSet DeleteDenpyo()
        {
            // Deleting does nothing here and returns null.
            return null;
        }
    }
}
