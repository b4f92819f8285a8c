/*
 * Editable grid for maintaining the customer master, also used as an overridable base for other
 * master screens. GetColMap defines the columns, their database fields, key and required flags,
 * and lookup actions; InitMeisai builds the grid from that map and loads data through Search.
 * Editing a cell ticks the row's 対象 box, and F3 or a double-click opens a lookup for the current
 * cell. The register command validates the ticked rows and, if clean, UpdateMaster saves them in
 * one transaction under a master lock. GetMasterHeaderLayout must run before InitHeader and before
 * any search, since both depend on the header.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace CALLEMEX
{
    /// <summary>
    /// 得意先マスタ(各マスタ画面の基底クラス)
    /// </summary>
    public class MasterModelTokuisaki : IMasterNyuryoku
    {
        #region Variables, Properties

        /// <summary>対象列の列名</summary>
        protected const string ColTaisho = "対象";

        /// <summary>メイン画面</summary>
        public FormCallemexMain CallemexMainDlg { get; set; }

        /// <summary>明細グリッド</summary>
        protected DataGridView _grid;

        /// <summary>カラム情報(キーはグリッドの列名)</summary>
        private Dictionary<string, ColMapping> _colMap;

        /// <summary>ヘッダコントロール</summary>
        private HeaderMstTokuisaki _header;

        /// <summary>
        /// Also used as the master and function code of the lock in UpdateMaster, and as the
        /// function code in the operation log.
        /// </summary>
        public virtual string GetKinoCd()
        {
            return "X000000002";
        }

        public virtual string Title
        {
            get { return "得意先マスタ"; }
        }

        public virtual UserControl GetMasterHeaderLayout()
        {
            // Created on first call and reused afterwards; GetParam reads this header, so it has
            // to exist before any search.
            return _header ?? (_header = new HeaderMstTokuisaki());
        }

        /// <summary>
        /// マスタ画面を取得します
        /// </summary>
        public virtual FormMaster GetMasterDlg()
        {
            // Walks three Parent levels up from the header. If the header is not hosted at that
            // depth inside a FormMaster, the cast or a null parent throws.
            return (FormMaster)GetMasterHeaderLayout().Parent.Parent.Parent;
        }

        /// <summary>
        /// エラーチェック用のモデルを取得します
        /// </summary>
        public virtual IErrorCheckMaster GetCheckModel()
        {
            // A new check model on each call, built around this model.
            return new CheckModelMaster(this);
        }

        #endregion

        #region 画面の初期化

        /// <summary>
        /// ヘッダの初期化(マスタ画面のメニューにイベントハンドラをセット)
        /// </summary>
        public virtual void InitHeader()
        {
            // Each menu command runs through Execute, so exceptions show as error messages.
            // Handlers are added without being removed first, so each call adds one more handler.
            FormMaster dlg = GetMasterDlg();
            dlg.ToolStripMenuItemKensaku.Click += (s, e) => Execute(Search);
            // Column 1 is the first mapped column, since column 0 is the 対象 checkbox.
            dlg.ToolStripMenuItemShinki.Click += (s, e) => Execute(() => AddNewRow(1));
            dlg.ToolStripMenuItemErrorCheck.Click += (s, e) => Execute(ShowErrorCheck);
            dlg.ToolStripMenuItemToroku.Click += (s, e) => Execute(Toroku);
        }

        /// <summary>
        /// 明細の初期化(カラム情報から列を作成して検索)
        /// </summary>
        public virtual void InitMeisai(DataGridView dv)
        {
            // Search, the checks and the save all read these two fields, so InitMeisai has to run
            // before any of them.
            _grid = dv;
            _colMap = GetColMap();

            dv.DataSource = null;
            KensakuModelCommon.ClearGridRowColumn(dv);
            // Only mapped columns appear; any extra fields returned by the query stay hidden.
            dv.AutoGenerateColumns = false;
            // New rows come only from AddNewRow, and rows cannot be deleted from the grid.
            dv.AllowUserToAddRows = false;
            dv.AllowUserToDeleteRows = false;
            dv.SelectionMode = DataGridViewSelectionMode.CellSelect;

            // The checkbox is column 0 and binds to a column that Search adds to the table.
            dv.Columns.Add(new DataGridViewCheckBoxColumn() { Name = ColTaisho, HeaderText = ColTaisho, DataPropertyName = ColTaisho, Width = 40 });
            foreach (var kv in _colMap)
            {
                // The map key serves as both column name and header text, and the field name is
                // the binding.
                var col = new DataGridViewTextBoxColumn() { Name = kv.Key, HeaderText = kv.Key, DataPropertyName = kv.Value.FieldName, ReadOnly = kv.Value.ColumnReadOnly };
                // A positive Width caps input length, e.g. 20 characters for 得意先cd; otherwise the
                // grid default stays.
                if (kv.Value.Width > 0)
                {
                    col.MaxInputLength = kv.Value.Width;
                }
                dv.Columns.Add(col);
            }
            foreach (DataGridViewColumn c in dv.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Removing each handler before adding it keeps a single subscription even if
            // InitMeisai runs again.
            dv.CellBeginEdit -= Grid_CellBeginEdit;
            dv.CellBeginEdit += Grid_CellBeginEdit;
            dv.CellValueChanged -= Grid_CellValueChanged;
            dv.CellValueChanged += Grid_CellValueChanged;
            dv.KeyDown -= Grid_KeyDown;
            dv.KeyDown += Grid_KeyDown;
            dv.CellDoubleClick -= Grid_CellDoubleClick;
            dv.CellDoubleClick += Grid_CellDoubleClick;
            dv.DataError -= Grid_DataError;
            dv.DataError += Grid_DataError;

            // Loads data right away using the header's current filters.
            Search();
        }

        #endregion

        #region 得意先マスタの定義(各マスタでオーバーライド)

        /// <summary>
        /// カラム情報マッピングを定義する
        /// </summary>
        protected virtual Dictionary<string, ColMapping> GetColMap()
        {
            // Only 得意先cd is a key, and Validate takes the first key entry as its key column, so a
            // map without one makes it throw. IsMust entries are checked for input, and NullValue
            // is what an empty cell sends instead of DBNull.
            var colMap = new Dictionary<string, ColMapping>()
            {
                { "得意先cd", new ColMapping() { FieldName = "tokuisakicd", IsMust = true, Pkey = true, Width = 20 } },
                { "親得意先cd", new ColMapping() { FieldName = "oyatokuisakicd", IsMust = false, NullValue = " ", Width = 20 } },
                { "取引先cd", new ColMapping() { FieldName = "torihikisakicd", IsMust = true } },
                { "得意先名", new ColMapping() { FieldName = "tokuisakimei", IsMust = true } },
                { "得意先宛名", new ColMapping() { FieldName = "tokuisakiatena", IsMust = false } },
                { "カナ名", new ColMapping() { FieldName = "tokuisakikanamei", IsMust = true } },
                { "郵便番号", new ColMapping() { FieldName = "tokuisakiyubinbango", IsMust = false, Width = 10 } },
                { "住所", new ColMapping() { FieldName = "tokuisakijusho", IsMust = false, Width = 200 } },
                { "電話番号", new ColMapping() { FieldName = "tokuisakidenwabango", IsMust = false, Width = 20 } },
                { "fax", new ColMapping() { FieldName = "tokuisakifax", IsMust = false, Width = 20 } },
                { "担当部署", new ColMapping() { FieldName = "tantobushocd", IsMust = true } },
                { "担当者名", new ColMapping() { FieldName = "tantoshamei", IsMust = false, Width = 40 } },
                { "決済", new ColMapping() { FieldName = "kessaikb", IsMust = false } },
                { "入金口座", new ColMapping() { FieldName = "nyukinkozacd", IsMust = false } },
                { "単価ランク", new ColMapping() { FieldName = "tankarankcd", IsMust = false, NullValue = " " } },
                { "コメント", new ColMapping() { FieldName = "tokuisakicomment", IsMust = false } },
                { "社内担当者", new ColMapping() { FieldName = "shanaitantoshacd", IsMust = true } },
                { "金額端数処理", new ColMapping() { FieldName = "kingakuhasushorikb", IsMust = true } },
                { "消費税端数処理", new ColMapping() { FieldName = "shohizeihasushorikb", IsMust = true } },
                { "前受入金予定日", new ColMapping() { FieldName = "maeukenyukinyoteibi", IsMust = false } },
                { "前受入金割合", new ColMapping() { FieldName = "maeukenyukinwariai", IsMust = false } },
                { "得意先締日", new ColMapping() { FieldName = "tokuisakishimebi", IsMust = true } },
                { "入金予定区分", new ColMapping() { FieldName = "nyukinyoteikb", IsMust = true } },
                { "入金予定月数", new ColMapping() { FieldName = "nyukinyoteitsuki", IsMust = true } },
                { "入金予定日", new ColMapping() { FieldName = "nyukinyoteibi", IsMust = true } },
                { "入金予定指定日数", new ColMapping() { FieldName = "nyukinyoteinissu", IsMust = true } },
                { "得意先締グループ", new ColMapping() { FieldName = "tokuisakishimegroupno", IsMust = true } },
                { "会計分類", new ColMapping() { FieldName = "kaikeibunruicd", IsMust = true } },
                { "廃止ﾌﾗｸﾞ", new ColMapping() { FieldName = "haishifg", IsMust = true, Width = 1 } },
            };

            // Lookups read CallemexMainDlg only when invoked, so it must be set before the user
            // opens one. The second argument names the result field copied into the cell.
            colMap["親得意先cd"].SelectAction = () => SelectKensaku(CallemexMainDlg.DlgTokuisakiKensaku, "tokuisakicd");
            colMap["取引先cd"].SelectAction = () => SelectKensaku(CallemexMainDlg.DlgTorihikisakiKensaku, "torihikisakicd");
            colMap["担当部署"].SelectAction = () => SelectKensaku(CallemexMainDlg.DlgBushoKensaku, "bushocd");
            // Division columns share one division dialog and differ only in the division type
            // passed.
            colMap["決済"].SelectAction = () => SelectKbn("KESSAIKB");
            colMap["入金口座"].SelectAction = () => SelectKensaku(CallemexMainDlg.DlgKozaKensaku, "kozacd");
            colMap["単価ランク"].SelectAction = () => SelectKensaku(CallemexMainDlg.DlgTankaRankKensaku, "tankarankcd");
            colMap["社内担当者"].SelectAction = () => SelectKensaku(CallemexMainDlg.DlgUserKensaku, "userid");
            colMap["金額端数処理"].SelectAction = () => SelectKbn("HASUSHORIKB");
            colMap["消費税端数処理"].SelectAction = () => SelectKbn("HASUSHORIKB");
            colMap["入金予定区分"].SelectAction = () => SelectKbn("NYUKINYOTEIKB");
            colMap["会計分類"].SelectAction = () => SelectKbn("KAIKEIBUNRUIKB");
            colMap["廃止ﾌﾗｸﾞ"].SelectAction = () => SelectKbn("HAISHIFG");
            return colMap;
        }

        /// <summary>
        /// 検索ダイアログを開き、選択値を現在のセルに設定する
        /// </summary>
        private void SelectKensaku(FormKensaku dlg, string field)
        {
            // Replaces any earlier callback on the shared dialog. The value goes to whichever cell
            // is current when the choice is confirmed, and that change ticks the row through
            // Grid_CellValueChanged.
            dlg.KetteiFunc = (srcDs) =>
            {
                _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0][field];
            };
            ReShowDlg(dlg);
        }

        /// <summary>
        /// 区分検索ダイアログを開き、選択値を現在のセルに設定する
        /// </summary>
        private void SelectKbn(string kbnType)
        {
            ((KensakuModelKbn)CallemexMainDlg.DlgKbnKensaku.Model).KbnType = kbnType;
            // The type is set on every call because the same dialog serves every division column.
            SelectKensaku(CallemexMainDlg.DlgKbnKensaku, "kbcd");
        }

        /// <summary>
        /// マスタデータを取得する
        /// </summary>
        protected virtual DataTable GetMasterData()
        {
            // Search treats a null result as an empty table.
            return DbAccess.GetInstance().ExecuteQuery("TokuisakiMaster.GetTokuisakiMaster", GetParam());
        }

        /// <summary>
        /// 抽出条件をディクショナリに変換する
        /// </summary>
        protected virtual Dictionary<string, object> GetParam()
        {
            // Focus and validation commit pending header input before the boxes are read.
            _header.Focus();
            _header.ValidateChildren();

            // Text filters are wrapped in % without trimming. The discontinued box sends 1 when
            // checked and 0 otherwise.
            return new Dictionary<string, object>()
            {
                { "haishifg", _header.checkBoxHaishiHyoji.Checked ? 1 : 0 },
                { "tokuisakicd", "%" + _header.textBoxTokuisakiCd.Text + "%" },
                { "tokuisakimei", "%" + _header.textBoxTokuisakimei.Text + "%" },
                { "tokuisakidenwabango", "%" + _header.textBoxTel.Text + "%" },
                { "tokuisakiatena", "%" },
                { "tokuisakikanamei", "%" },
            };
        }

        /// <summary>
        /// 行のコードの妥当性チェック。エラー1件につき1行(col:列名, errornaiyo:エラー内容)を返す
        /// </summary>
        protected virtual DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            // Called for every ticked row, new or existing, with the row's values keyed by field
            // name.
            return DbAccess.GetInstance().ExecuteQuery("TokuisakiMaster.CheckCd", dbParam);
        }

        /// <summary>
        /// 主キーが既に登録されているかどうかを確認する。1件以上なら重複
        /// </summary>
        protected virtual DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            // Called only for new rows whose key is unique within the current batch.
            return DbAccess.GetInstance().ExecuteQuery("TokuisakiMaster.CheckExist", dbParam);
        }

        /// <summary>
        /// 新規レコードを登録する(★1★:項目名の並び、★2★:パラメータの並び)
        /// </summary>
        protected virtual int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, Dictionary<string, object> dbParam, Dictionary<int, string> repStr)
        {
            // repStr supplies the field list and the @parameter list for the statement's
            // placeholders. An operation log entry with the affected count is written for each
            // inserted row.
            int i = execNonQuery("TokuisakiMaster.InsertTokuisaki", dbParam, repStr);
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("追加件数 {0}", i), 1);
            return i;
        }

        /// <summary>
        /// レコードを更新する
        /// </summary>
        protected virtual int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, Dictionary<string, object> dbParam)
        {
            // Logs the code and name of each updated row.
            int i = execNonQuery("TokuisakiMaster.UpdateTokuisaki", dbParam);
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("得意先 {0} {1}", dbParam["tokuisakicd"], dbParam["tokuisakimei"]), 1);
            return i;
        }

        /// <summary>
        /// 行をまたぐ入力チェック。エラー1件につき1行(gyono, col, errornaiyo)を返す
        /// </summary>
        protected virtual DataTable CheckEach(Dictionary<string, object> dbParam)
        {
            // No cross-row checks here, so the table is empty.
            return CreateErrorTable();
        }

        /// <summary>
        /// 必須項目のセルの入力チェック
        /// </summary>
        protected virtual void CheckInput(int rowIdx, string colName, DataTable errDt)
        {
            // Null, empty and whitespace-only values count as missing; the stored row number is
            // 1-based.
            if (string.IsNullOrWhiteSpace(Convert.ToString(_grid[colName, rowIdx].Value)))
            {
                errDt.Rows.Add(rowIdx + 1, colName, colName + "の指定は必須です");
            }
        }

        #endregion

        #region 検索・新規・チェック・登録

        /// <summary>
        /// ヘッダの条件で検索してグリッドに表示する
        /// </summary>
        protected void Search()
        {
            // Ends an open cell edit before the grid is rebound; unsaved edits are replaced by the
            // reloaded data.
            _grid.EndEdit();
            DataTable dt = GetMasterData() ?? new DataTable();
            foreach (ColMapping map in _colMap.Values)
            {
                // Adds any mapped field the query did not return, so every grid column still has a
                // binding.
                if (!dt.Columns.Contains(map.FieldName))
                {
                    dt.Columns.Add(map.FieldName);
                }
            }
            // Defaults to false, so later rows start unticked unless set otherwise.
            dt.Columns.Add(new DataColumn(ColTaisho, typeof(bool)) { DefaultValue = false });
            foreach (DataRow dr in dt.Rows)
            {
                dr[ColTaisho] = false;
            }
            // Marks all loaded rows Unchanged, so only rows added afterwards are in the Added
            // state that IsNewRecord treats as new.
            dt.AcceptChanges();

            _grid.DataSource = dt;
            _grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            foreach (DataGridViewColumn c in _grid.Columns)
            {
                // Auto-sized widths are capped at 300 pixels.
                c.Width = Math.Min(c.Width, 300);
            }
        }

        /// <summary>
        /// 新規行(対象)を追加して指定列に移動する
        /// </summary>
        protected void AddNewRow(int colIdx)
        {
            // Commits a pending edit before the table changes.
            CommitEdit();
            // Rows.Add puts the row in the Added state, so it is saved as an insert and its key
            // stays editable.
            DataRow dr = ((DataTable)_grid.DataSource).NewRow();
            dr[ColTaisho] = true;
            ((DataTable)_grid.DataSource).Rows.Add(dr);
            // Finds the grid row bound to the new DataRow instead of assuming it is last; First
            // throws if there is none.
            DataGridViewRow row = _grid.Rows.Cast<DataGridViewRow>().First(r => r.DataBoundItem is DataRowView drv && drv.Row == dr);
            _grid.CurrentCell = row.Cells[colIdx];
            _grid.Focus();
        }

        /// <summary>
        /// エラーチェック画面を表示する
        /// </summary>
        protected void ShowErrorCheck()
        {
            CommitEdit();
            IErrorCheckMaster chk = GetCheckModel();
            using (FormErrorCheckMaster dlg = new FormErrorCheckMaster(chk))
            {
                // The check model receives the dialog before it is shown modally over the master
                // dialog.
                chk.ErrorCheckDlg = dlg;
                dlg.ShowDialog(GetMasterDlg());
            }
            _grid.Focus();
        }

        /// <summary>
        /// 登録。エラー・警告があればエラーチェック画面を表示する
        /// </summary>
        protected void Toroku()
        {
            Validate(out DataTable errDt, out DataTable altDt);
            // Any error or warning row sends the user to the check screen instead of saving.
            if (errDt.Rows.Count > 0 || altDt.Rows.Count > 0)
            {
                ShowErrorCheck();
                return;
            }
            UpdateMaster();
        }

        /// <summary>
        /// 対象行の入力チェック
        /// </summary>
        public void Validate(out DataTable errDt, out DataTable altDt)
        {
            errDt = CreateErrorTable();
            altDt = CreateErrorTable();
            // Commits pending edits so the checks see current values and row states.
            CommitEdit();

            // Column name used in duplicate-key messages; First throws if no column is a key.
            string keyCol = _colMap.First(x => x.Value.Pkey).Key;
            HashSet<string> newKeys = new HashSet<string>();
            // Only ticked rows are checked, in grid order.
            foreach (int i in GetTaishoRows())
            {
                foreach (var kv in _colMap.Where(x => x.Value.IsMust))
                {
                    CheckInput(i, kv.Key, errDt);
                }
                Dictionary<string, object> dbParam = GetRowParam(i);
                if (IsNewRecord(i))
                {
                    // Key values are joined with tabs. If two new rows both use the key A01, the
                    // later one is reported as a duplicate with no database lookup; only a key
                    // unique in the batch is checked against the database.
                    string key = string.Join("\t", _colMap.Values.Where(m => m.Pkey).Select(m => Convert.ToString(dbParam[m.FieldName])));
                    if (!newKeys.Add(key))
                    {
                        errDt.Rows.Add(i + 1, keyCol, "同じキーの行が入力されています");
                    }
                    else if (CheckExists(dbParam).Rows.Count > 0)
                    {
                        errDt.Rows.Add(i + 1, keyCol, "既に登録されています");
                    }
                }
                // Code errors are collected for existing rows too.
                foreach (DataRow dr in CheckCd(dbParam).Rows)
                {
                    errDt.Rows.Add(i + 1, dr["col"], dr["errornaiyo"]);
                }
            }
            // Cross-row errors keep the row numbers they came with.
            foreach (DataRow dr in CheckEach(new Dictionary<string, object>()).Rows)
            {
                errDt.Rows.Add(dr["gyono"], dr["col"], dr["errornaiyo"]);
            }
        }

        /// <summary>
        /// 対象行を一つのトランザクションで登録(新規行は追加、既存行は更新)する
        /// </summary>
        /// <returns>登録したレコード</returns>
        public virtual DataSet UpdateMaster()
        {
            CommitEdit();
            // Saving works from the ticked rows only and does not re-run Validate; Toroku does
            // that first.
            List<int> rows = GetTaishoRows();
            if (rows.Count == 0)
            {
                MessageBox.Show("登録対象の行がありません。", Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }

            DbAccess dba = DbAccess.GetInstance();
            // A master-level lock keyed by this function code, with no slip kind and no slip
            // numbers.
            CommonDbFunc.HaitaInfo haita = new CommonDbFunc.HaitaInfo
            {
                HaitaKb = CommonDbFunc.EnumHaitaKb.Master,
                DenpyoShuruiCd = " ",
                DenpyoNo = new decimal[0],
                MasterCd = GetKinoCd(),
                KinoCd = GetKinoCd()
            };
            // The lock is taken in its own transaction. A result of 0 or less means it is held
            // elsewhere, and the exception is shown by Execute.
            if (dba.TransactionExecute((execq, execnonq) => CommonDbFunc.InsertHaita(execq, execnonq, haita)) <= 0)
            {
                throw new ApplicationException("他のユーザーがこのマスタを更新中です。しばらくしてから再度登録してください。");
            }

            // Same schema as the grid's table; collects the rows that were saved.
            DataTable regDt = ((DataTable)_grid.DataSource).Clone();
            try
            {
                // All rows go through one call of TransactionExecuteVarStatement, and the first
                // failing row throws out of it.
                dba.TransactionExecuteVarStatement((execQuery, execNonQuery) =>
                {
                    // Adapts the variable-statement delegate to the plain one with no
                    // replacements, so UpdateRecord runs in the same transaction.
                    DbAccess.ExecNonQueryDelegate execUpdate = (sqlName, prm) => execNonQuery(sqlName, prm, new Dictionary<int, string>());
                    int cnt = 0;
                    foreach (int i in rows)
                    {
                        Dictionary<string, object> dbParam = GetRowParam(i);
                        NyuryokuModelCommon.SetParameterLoginUser(dbParam);
                        int ret;
                        if (IsNewRecord(i))
                        {
                            // 値のある項目だけを追加する(未入力の項目はDBの既定値)
                            List<string> fields = _colMap.Values.Select(m => m.FieldName).Where(f => dbParam[f] != DBNull.Value).ToList();
                            // Only fields with a value are listed, and a NullValue of a single
                            // space counts as a value. If only tokuisakicd and tokuisakimei are
                            // set, the lists read tokuisakicd,tokuisakimei and
                            // @tokuisakicd,@tokuisakimei.
                            Dictionary<int, string> repStr = new Dictionary<int, string>()
                            {
                                { 1, string.Join(",", fields) },
                                { 2, string.Join(",", fields.Select(f => "@" + f)) },
                            };
                            ret = InsertRecord(execNonQuery, dbParam, repStr);
                        }
                        else
                        {
                            ret = UpdateRecord(execUpdate, dbParam);
                        }
                        // Zero affected rows stops the whole save, with the 1-based row number in
                        // the message.
                        if (ret <= 0)
                        {
                            throw new ApplicationException(string.Format("{0}行目を登録できませんでした。他のユーザーが変更した可能性があります。再度検索してください。", i + 1));
                        }
                        // Copies the saved grid row into the result table.
                        regDt.ImportRow(((DataRowView)_grid.Rows[i].DataBoundItem).Row);
                        cnt += ret;
                    }
                    return cnt;
                });
            }
            finally
            {
                // Runs whether the save succeeded or threw, so the lock is released even after a
                // failure; this also uses its own transaction.
                dba.TransactionExecute((execq, execnonq) => CommonDbFunc.DeleteHaita(execq, execnonq, haita));
            }

            // The count is of saved rows, not of affected records.
            MessageBox.Show(string.Format("{0}件登録しました。", regDt.Rows.Count), Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Reloads, which clears the ticks and turns new rows into loaded ones.
            Search();

            DataSet ds = new DataSet();
            ds.Tables.Add(regDt);
            return ds;
        }

        #endregion

        #region 共通処理

        /// <summary>
        /// ダイアログのDock状態に応じた再表示処理
        /// </summary>
        protected void ReShowDlg(FormKensaku kensakuDlg)
        {
            // A dialog that has never been shown is docked right in auto-hide mode. The checks
            // below run in sequence, so the same call then slides it out and activates it.
            if (kensakuDlg.DockState == DockState.Unknown)
            {
                kensakuDlg.Show(this.CallemexMainDlg.dockPanel2, DockState.DockRightAutoHide);
            }
            // A hidden dialog is shown again.
            if (kensakuDlg.DockState == DockState.Hidden)
            {
                kensakuDlg.Show();
            }
            if ((kensakuDlg.DockState == DockState.DockLeftAutoHide) ||
                (kensakuDlg.DockState == DockState.DockBottomAutoHide) ||
                (kensakuDlg.DockState == DockState.DockRightAutoHide) ||
                (kensakuDlg.DockState == DockState.DockTopAutoHide))
            {
                // Makes it the panel's active auto-hide content and activates it, unless it is
                // already active.
                if (!kensakuDlg.IsActivated)
                {
                    kensakuDlg.DockPanel.ActiveAutoHideContent = kensakuDlg;
                    kensakuDlg.Activate();
                }
            }
        }

        /// <summary>
        /// エラー表示用テーブル(gyono, col, errornaiyo)を作成
        /// </summary>
        protected static DataTable CreateErrorTable()
        {
            DataTable dt = new DataTable();
            // Row number is decimal; column and message are strings.
            dt.Columns.Add("gyono", typeof(decimal));
            dt.Columns.Add("col");
            dt.Columns.Add("errornaiyo");
            return dt;
        }

        /// <summary>
        /// 行の値をフィールド名をキーにしたパラメータに変換する(未入力はNullValue)
        /// </summary>
        protected Dictionary<string, object> GetRowParam(int rowIdx)
        {
            Dictionary<string, object> dbParam = new Dictionary<string, object>();
            foreach (var kv in _colMap)
            {
                // Reads each cell by column name and stores the value under its field name.
                object val = _grid[kv.Key, rowIdx].Value;
                // Cells that CommonFuncs.IsNull reports as null become the column's NullValue, or
                // DBNull when it has none; e.g. an empty 親得意先cd sends a single space.
                dbParam[kv.Value.FieldName] = CommonFuncs.IsNull(val) ? (kv.Value.NullValue ?? DBNull.Value) : val;
            }
            return dbParam;
        }

        /// <summary>
        /// 対象にチェックのある行
        /// </summary>
        private List<int> GetTaishoRows()
        {
            // true.Equals treats null or DBNull as unticked.
            return _grid.Rows.Cast<DataGridViewRow>().Where(r => true.Equals(r.Cells[ColTaisho].Value)).Select(r => r.Index).ToList();
        }

        /// <summary>
        /// 未登録の行ならtrue
        /// </summary>
        private bool IsNewRecord(int rowIdx)
        {
            DataRowView drv = _grid.Rows[rowIdx].DataBoundItem as DataRowView;
            // Unbound rows, pending new rows and Added rows are new; Unchanged and Modified rows
            // are existing.
            return drv == null || drv.IsNew || drv.Row.RowState == DataRowState.Added;
        }

        /// <summary>
        /// 編集中のセル・行を確定する
        /// </summary>
        private void CommitEdit()
        {
            _grid.EndEdit();
            if (_grid.DataSource != null)
            {
                // Ends the current row edit so a pending row reaches the DataTable with its
                // values.
                _grid.BindingContext[_grid.DataSource].EndCurrentEdit();
            }
        }

        /// <summary>
        /// 現在のセルの選択処理を実行する
        /// </summary>
        private void ExecSelectAction()
        {
            DataGridViewCell cell = _grid.CurrentCell;
            // Does nothing without a current cell, in an unmapped column such as 対象, or in a
            // column with no lookup.
            if (cell == null || !_colMap.TryGetValue(cell.OwningColumn.Name, out ColMapping map) || map.SelectAction == null)
            {
                return;
            }
            // The key of an existing row cannot be looked up, in line with the edit block in
            // Grid_CellBeginEdit.
            if (map.Pkey && !IsNewRecord(cell.RowIndex))
            {
                return;
            }
            map.SelectAction();
            // モーダル画面を閉じた後はフォーカスが戻らないことがあるので明細へ戻す
            if (!CallemexMainDlg.ContainsFocus)
            {
                _grid.Focus();
            }
        }

        /// <summary>
        /// 例外をメッセージで表示して処理を実行する
        /// </summary>
        private void Execute(Action action)
        {
            // Catches every exception, so errors from the menu commands and lookups appear as a
            // message and the screen stays open.
            try
            {
                action();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region グリッドのイベント

        /// <summary>
        /// New rows pass IsNewRecord, so their key stays editable, and columns outside the map are
        /// never blocked.
        /// </summary>
        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // 既存行の主キーは変更不可
            if (_colMap.TryGetValue(_grid.Columns[e.ColumnIndex].Name, out ColMapping map) && map.Pkey && !IsNewRecord(e.RowIndex))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Skips the 対象 column so that ticking does not trigger itself again and the user can still
        /// untick a row.
        /// </summary>
        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // 変更した行を対象にする
            if (e.RowIndex >= 0 && _grid.Columns[e.ColumnIndex].Name != ColTaisho)
            {
                // Also fires for values written by lookup dialogs, so those rows are ticked too.
                _grid[ColTaisho, e.RowIndex].Value = true;
            }
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F3)
            {
                Execute(ExecSelectAction);
                // Marks F3 handled so the grid does not process the key further.
                e.Handled = true;
            }
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header clicks, whose indexes are -1.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                Execute(ExecSelectAction);
            }
        }

        private void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Names the column of the rejected value by its header text.
            MessageBox.Show(string.Format("{0}の入力値が正しくありません。", _grid.Columns[e.ColumnIndex].HeaderText), Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #endregion
    }
}
