/*
 * Lists estimate lines for a date range and lets the user edit a cost plan for each line in a
 * separate document window, then creates purchase orders from the plans of the selected lines.
 * Double-clicking a grid row opens FormGenkaKeikaku. Its callbacks read values and move between
 * rows through the single field _curIdx, which every dialog opened from this instance shares.
 * Saving a plan deletes and reinserts that line's plan rows in one transaction and updates the
 * grid's plan count. On execution, Shori gathers plan rows for each selected line and hands them
 * to InsertHatchu, which calls back to stamp each plan row with its order number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 発注一括原価計画: 見積日の期間の見積明細を一覧し、行のダブルクリックで原価計画 (FormGenkaKeikaku) を開いて登録する。
    /// 実行すると選択した見積明細の原価計画のうち未発注の通常行から、仕入先ごとに発注伝票を作る
    /// </summary>
    public class IkkatsuShoriHatchuIkkatsuGenkaKeikaku : IkkatsuShoriModel
    {
        private HeaderIkkatsuKikan _header = new HeaderIkkatsuKikan();

        /// <summary>原価計画を開いている見積明細 (明細の行)</summary>
        private int _curIdx;

        #region -- バッチ処理共通
        public override string GetKinoCd() { return "C000000008"; }
        protected override UserControl Header => _header;
        public override string Title { get { return "発注一括原価計画"; } }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public override void InitHeader()
        {
            base.InitHeader();
            _header.labelKikan.Text = "見積日";
            _header.labelShoribi.Text = "発注日";
            GetParentDlg().ToolStripMenuItemShori.Text = "原価計画から発注を作成";
        }

        public override void InitMeisai(DataGridView dv)
        {
            base.InitMeisai(dv);
            // RowIndex is -1 when the header row is double-clicked, and that case is ignored.
            dv.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) OpenGenkaKeikaku(e.RowIndex); };
        }
        #endregion

        protected override string[][] GetColumns()
        {
            return new[] { new[] { "Colmitsumorino", "見積No", "mitsumorino" }, new[] { "Colmitsumoribi", "見積日", "mitsumoribi", "yyyy/MM/dd" },
                new[] { "Colmitsumorikenmei", "件名", "mitsumorikenmei" }, new[] { "Colgyono", "行", "gyono" }, new[] { "Colhinmokucd", "品目CD", "hinmokucd" },
                new[] { "Colhinmokumei", "品名", "hinmokumei" }, new[] { "Colsuryo", "数量", "suryo", "#,0.###" }, new[] { "Coltanimei", "単位", "tanimei" },
                new[] { "Coltanka", "見積単価", "tanka", "#,0.##" }, new[] { "Colkeikakusu", "原価計画行", "keikakusu" }, new[] { "Colhatchusu", "発注済行", "hatchusu" } };
        }

        protected override string KanryoMessage { get { return "{0}件の発注伝票を作成しました。"; } }

        protected override DataTable GetTaisho()
        {
            return DbAccess.GetInstance().ExecuteQuery("IkkatsuShori.GetGenkaKeikakuTaisho", _header.KikanParam());
        }

        protected override int Shori(DataRow[] rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // One query runs per selected line through the transaction's execQuery. ToList
            // collects every plan row before any order is inserted.
            var keikakuRows = rows.SelectMany(dr => execQuery("IkkatsuShori.GetGenkaKeikakuHatchuTaisho",
                new Dictionary<string, object> { { "mitsumorino", dr["mitsumorino"] }, { "oyameisaicd", dr["meisaicd"] } }).AsEnumerable()).ToList();
            // The callback writes the new order number back to the plan row by estimate, parent
            // line and plan line keys. The result is the size of the list InsertHatchu returns.
            return InsertHatchu(keikakuRows, _header.dateTimePickerShoribi.Value.Date, "1", execQuery, execNonQuery, (dr, hatchuNo) =>
                execNonQuery("IkkatsuShori.UpdateGenkaKeikakuHatchuNo", new Dictionary<string, object>
                {
                    { "hatchuno", hatchuNo }, { "mitsumorino", dr["mitsumorino"] }, { "oyameisaicd", dr["oyameisaicd"] },
                    { "genkakeikakugyono", dr["genkakeikakugyono"] }, { "userid", UserId }
                })).Count;
        }

        #region -- 原価計画
        /// <summary>明細の行の見積明細</summary>
        private DataRow MeisaiRow(int rowIdx)
        {
            // Maps a grid row index to its bound DataRow, so the index follows the grid's current
            // display order.
            return ((DataRowView)_grid.Rows[rowIdx].DataBoundItem).Row;
        }

        /// <summary>見積の原価計画 (見積明細CDごと)</summary>
        private Dictionary<string, DataTable> GetGenkaKeikaku(object mitsumoriNo)
        {
            DataTable dt = DbAccess.GetInstance().ExecuteQuery("IkkatsuShori.GetGenkaKeikaku", new Dictionary<string, object> { { "mitsumorino", mitsumoriNo } });
            // Rows are grouped by parent line code as a string, and each group is copied into its
            // own table. The database is read on every call, so a plan saved a moment ago is seen.
            return dt.AsEnumerable().GroupBy(x => x["oyameisaicd"].ToString()).ToDictionary(g => g.Key, g => g.CopyToDataTable());
        }

        /// <summary>見積の同じ見積明細の値</summary>
        private decimal MeisaiValue(DataRow cur, string meisaiCd, string col)
        {
            // Searches the whole grid table for the line with the same estimate number and the
            // given line code. It returns 0 when no such line is listed or the column is null.
            DataRow dr = ((DataTable)_grid.DataSource).AsEnumerable().FirstOrDefault(x => x["mitsumorino"].Equals(cur["mitsumorino"]) && x["meisaicd"].ToString() == meisaiCd);
            return dr == null || dr[col].IsNull() ? 0 : Convert.ToDecimal(dr[col]);
        }

        /// <summary>行の見積明細を原価計画画面に渡し、その原価計画 (未登録なら空の行) を返す。行が無ければ null</summary>
        private DataTable SetGyo(FormGenkaKeikaku dlg, int rowIdx)
        {
            // An out-of-range index returns null and leaves _curIdx unchanged, so Prev on the
            // first row or Next on the last row moves nowhere.
            if (rowIdx < 0 || rowIdx >= _grid.Rows.Count)
            {
                return null;
            }
            _curIdx = rowIdx;
            // Moves the grid's current cell to this row so the grid follows the dialog.
            _grid.CurrentCell = _grid[1, rowIdx];
            DataRow dr = MeisaiRow(rowIdx);
            dlg.MitsumoriNo = Convert.ToDecimal(dr["mitsumorino"]);
            dlg.MitsumoriKenmei = dr["mitsumorikenmei"].ToString();
            dlg.ProjectCd = dr["projectcd"].ToString();
            dlg.OyaMeisaiCd = dr["meisaicd"].ToString();
            dlg.Hinmei = dr["hinmokumei"].ToString();
            dlg.OyaHinmokuCd = dr["hinmokucd"].ToString();
            dlg.OyaSuryo = dr["suryo"].IsNull() ? 0 : Convert.ToDecimal(dr["suryo"]);
            dlg.OyaNisugataCd = dr["nisugatacd"].ToString();
            dlg.OyaTaniCd = dr["tanicd"].ToString();
            // A null rank is passed to the dialog as a single space.
            dlg.TankaRank = dr["tankarankcd"].IsNull() ? " " : dr["tankarankcd"].ToString();
            DataTable keikaku;
            // A line with no saved plan gets an empty plan table tagged with its parent line code,
            // so the dialog can start a new plan.
            if (!GetGenkaKeikaku(dr["mitsumorino"]).TryGetValue(dr["meisaicd"].ToString(), out keikaku))
            {
                keikaku = FormGenkaKeikaku.GenerateMeisaiTable();
                FormGenkaKeikaku.SetTableValueOyaMeisaiCd(keikaku, dr["meisaicd"].ToString());
            }
            return keikaku;
        }

        /// <summary>原価計画画面を開く (登録すると原価計画が保存される)</summary>
        public FormGenkaKeikaku OpenGenkaKeikaku(int rowIdx)
        {
            var dlg = new FormGenkaKeikaku() { CallemexMainDlg = this.CallemexMainDlg, KinoCd = GetKinoCd() };
            DataTable first = SetGyo(dlg, rowIdx);
            // The variable first holds the plan loaded at open, so the first current-row request
            // needs no second query. Prev and Next clear it, and after that the current row is
            // read again from the database.
            dlg.CurGyoCallback = () => first ?? SetGyo(dlg, _curIdx);
            dlg.PrevGyoCallback = () => { first = null; return SetGyo(dlg, _curIdx - 1); };
            dlg.NextGyoCallback = () => { first = null; return SetGyo(dlg, _curIdx + 1); };
            // Quantity and price lookups are made within the estimate of the row the dialog
            // currently shows.
            dlg.ReqestSuryoCallback = cd => MeisaiValue(MeisaiRow(_curIdx), cd, "suryo");
            dlg.ReqestTankaCallback = cd => MeisaiValue(MeisaiRow(_curIdx), cd, "tanka");
            dlg.ReqestMitsumoriKingakuCallback = () => ((DataTable)_grid.DataSource).AsEnumerable().Where(x => x["mitsumorino"].Equals(MeisaiRow(_curIdx)["mitsumorino"]))
                .Sum(x => (x["suryo"].IsNull() ? 0 : Convert.ToDecimal(x["suryo"])) * (x["tanka"].IsNull() ? 0 : Convert.ToDecimal(x["tanka"])));
            dlg.ReqestGenkaKeikakuCallback = () => GetGenkaKeikaku(MeisaiRow(_curIdx)["mitsumorino"]);
            dlg.ModifyGenkaKeikaku = dt => SaveGenkaKeikaku(dt);
            // The dialog is added as a document rather than shown modally, so the grid stays
            // usable and _curIdx can change while it is open.
            CallemexMainDlg.AddDocument(dlg);
            return dlg;
        }

        /// <summary>見積明細の原価計画を登録し直す (発注済の行はそのまま)</summary>
        private void SaveGenkaKeikaku(DataTable dt)
        {
            // The current row is read once before the transaction, so every statement uses the
            // same estimate and line.
            DataRow cur = MeisaiRow(_curIdx);
            DbAccess.GetInstance().TransactionExecute((execQuery, execNonQuery) =>
            {
                // Every existing plan row for this line is deleted first, and then each row of dt
                // is inserted.
                execNonQuery("IkkatsuShori.DeleteGenkaKeikaku", new Dictionary<string, object> { { "mitsumorino", cur["mitsumorino"] }, { "oyameisaicd", cur["meisaicd"] } });
                foreach (DataRow dr in dt.Rows)
                {
                    // Each column of dt becomes a parameter. Estimate number, parent line code and
                    // user are then overwritten, so the inserted rows belong to the current line
                    // whatever dt holds.
                    var bindParams = dt.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => dr[c]);
                    bindParams["mitsumorino"] = cur["mitsumorino"];
                    bindParams["oyameisaicd"] = cur["meisaicd"];
                    bindParams["userid"] = UserId;
                    execNonQuery("IkkatsuShori.InsertGenkaKeikaku", bindParams);
                }
                return dt.Rows.Count;
            });
            // Sets the grid cell directly so the plan count shows without a new query. Only rows
            // whose meisaikb is "1" are counted.
            cur["keikakusu"] = dt.AsEnumerable().Count(x => x["meisaikb"].ToString() == "1");
        }
        #endregion
    }
}
