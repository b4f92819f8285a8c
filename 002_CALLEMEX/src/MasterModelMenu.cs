/*
 * Builds the menu-master screen model. It maps grid columns to menu table fields and attaches
 * division-search lookups to three of those columns. It also sends loading, duplicate checks,
 * insert and update through named DbAccess statements. GetParam turns the header filter boxes into
 * query parameters for GetMasterData. CheckEach and CheckInput add row-level error rows.
 * InsertRecord and UpdateRecord run their statement and then write an operation-log entry. The
 * grid and ReShowDlg are inherited from MasterModelTokuisaki, and CheckEach and CheckInput index
 * the grid by column header text, so those texts must match the keys declared in GetColMap.
 */
namespace CALLEMEX
{
    public class MasterModelMenu : MasterModelTokuisaki
    {
        #region Properties
        private HeaderMstMenu _header = new HeaderMstMenu();
        /// <summary>
        /// 表示区分 value, compared after Trim, for which CheckInput drops the required check on 機能cd
        /// and 概要.
        /// </summary>
        private string _hyojiKbn_Grp = "1";

        /// <summary>
        /// Function code for this screen; InsertRecord and UpdateRecord also pass it to each
        /// operation-log entry they write.
        /// </summary>
        public override string GetKinoCd() { return "X000000025"; }

        public override string Title { get { return "メニューマスタ"; } }

        public override System.Windows.Forms.UserControl GetMasterHeaderLayout()
        {
            return _header;
        }

        /// <summary>
        /// Walks three Parent levels up from the header control and casts the result, so the header
        /// must sit exactly three containers below a FormMaster; otherwise a null Parent or the
        /// cast throws.
        /// </summary>
        public override FormMaster GetMasterDlg()
        {
            return (FormMaster)GetMasterHeaderLayout().Parent.Parent.Parent;
        }

        /// <summary>
        /// A new checker bound to this model is created on every call.
        /// </summary>
        public override IErrorCheckMaster GetCheckModel()
        {
            return new CheckModelMaster(this);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Keys are grid column header texts and each ColMapping names the database field behind
        /// it; the two Pkey columns, 権限グループ and メニューcd, together identify a row. CheckEach and
        /// CheckInput look cells up by these same header texts, so renaming a key means changing
        /// them too.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<string, ColMapping> GetColMap()
        {
            var ret = new System.Collections.Generic.Dictionary<string, ColMapping>
            {
                { "権限グループ", new ColMapping() { FieldName = "kengengrp", IsMust = true, Pkey = true } },
                { "メニューcd", new ColMapping() { FieldName = "menucd", IsMust = true, Pkey = true } },
                { "親メニューcd", new ColMapping() { FieldName = "oyamenucd", IsMust = false, NullValue = " " } },
                { "メニュー名", new ColMapping() { FieldName = "menumei", IsMust = true, Width = 50 } },
                { "表示区分", new ColMapping() { FieldName = "hyojikb", IsMust = true } },
                { "機能cd", new ColMapping() { FieldName = "kinocd", IsMust = true, Width = 10 } },
                { "表示順", new ColMapping() { FieldName = "hyojijun", IsMust = true, Width = 4 } },
                { "概要", new ColMapping() { FieldName = "gaiyo", IsMust = true } },
                { "廃止ﾌﾗｸﾞ", new ColMapping() { FieldName = "haishifg", IsMust = true, Width = 1 } },
            };
            // Each division lookup sets KbnType on the dialog's model and assigns a fresh callback
            // on every call before ReShowDlg, so nothing left on the dialog by an earlier lookup
            // is reused.
            ret["権限グループ"].SelectAction = () => {
                var dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "KENGEN";
                dlg.KetteiFunc = (srcDs) => {
                    // CurrentCell is read when the dialog calls back, not when the lookup starts;
                    // kbcd comes from the first row of the first returned table, and an empty
                    // table makes Rows[0] throw.
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };
            ret["表示区分"].SelectAction = () =>
            {
                var dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "HYOJIKB";
                dlg.KetteiFunc = (srcDs) => {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };
            ret["廃止ﾌﾗｸﾞ"].SelectAction = () =>
            {
                var dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "HAISHIFG";
                dlg.KetteiFunc = (srcDs) => {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };

            return ret;
        }

        /// <summary>
        /// Reports ticked rows (対象 true) whose 権限グループ is "1", with a 1-based row number; for
        /// example, grid index 2 becomes gyono 3. An empty result table means no such row was
        /// found.
        /// </summary>
        protected override System.Data.DataTable CheckEach(System.Collections.Generic.Dictionary<string, object> dbParam)
        {
            var ret = new System.Data.DataTable();
            ret.Columns.Add("gyono");
            ret.Columns.Add("col");
            ret.Columns.Add("errornaiyo");

            for (var ii = 0; ii < _grid.Rows.Count; ii++)
            {
                // IsNull is tested first, and && short-circuits, so the bool cast never sees a
                // null 対象 cell.
                if (!CommonFuncs.IsNull(_grid["対象", ii].Value)
                    && (bool)_grid["対象", ii].Value
                    && _grid["権限グループ", ii].Value.ToString() == "1")
                {
                    var dr = ret.NewRow();
                    dr["gyono"] = ii + 1;
                    dr["col"] = "権限グループ";
                    dr["errornaiyo"] = "権限グループ1は編集できません。";
                    ret.Rows.Add(dr);
                }
            }
            return ret;
        }

        protected override System.Data.DataTable GetMasterData()
        {
            var dba = DbAccess.GetInstance();
            var dbParam = GetParam();
            return dba.ExecuteQuery("MenuMaster.GetMenuMaster", dbParam);
        }

        /// <summary>
        /// Focus plus ValidateChildren runs the header's validation before the box texts are read.
        /// Each text is wrapped in '%' on both sides, e.g. 'AB' becomes '%AB%' and an empty box
        /// gives '%%'.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<string, object> GetParam()
        {
            _header.Focus();
            _header.ValidateChildren();
            return new System.Collections.Generic.Dictionary<string, object>
            {
                { "kengengrp", "%" + _header.textBoxKengenGrp.Text + "%" },
                { "kinocd", "%" + _header.textBoxKinoCd.Text + "%" },
                { "menumei", "%" + _header.textBoxMenuMei.Text + "%" },
            };
        }

        protected override void CheckInput(int rowIdx, string colName, System.Data.DataTable errDt)
        {
            // Rows whose trimmed 表示区分 equals _hyojiKbn_Grp skip the required check only for 機能cd
            // and 概要; all other columns are still checked. Example: 表示区分 ' 1 ' with empty 概要 adds
            // nothing, while 表示区分 '2' adds (1, '概要', '概要の指定は必須です') for row index 0.
            if (_grid["表示区分", rowIdx].Value.ToString().Trim() == _hyojiKbn_Grp)
            {
                if (colName == "機能cd" || colName == "概要") return;
            }
            // errDt.Rows.Add fills columns by position, so errDt must hold row number, column name
            // and message as its first three columns.
            if (string.IsNullOrWhiteSpace(_grid[colName, rowIdx].Value.ToString()))
                errDt.Rows.Add(rowIdx + 1, colName, colName + "の指定は必須です");
        }

        protected override System.Data.DataTable CheckCd(System.Collections.Generic.Dictionary<string, object> dbParam)
        {
            return DbAccess.GetInstance().ExecuteQuery("MenuMaster.CheckCd", dbParam);
        }

        protected override System.Data.DataTable CheckExists(System.Collections.Generic.Dictionary<string, object> dbParam)
        {
            return DbAccess.GetInstance().ExecuteQuery("MenuMaster.CheckExist", dbParam);
        }

        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, System.Collections.Generic.Dictionary<string, object> dbParam, System.Collections.Generic.Dictionary<int, string> repStr)
        {
            // The log entry is written after the insert and records the returned count; for
            // example, 3 rows gives '追加件数 3', and a count of 0 is logged too.
            var count = execNonQuery("MenuMaster.InsertMenu", dbParam, repStr);
            CALLEMEX.CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, $"追加件数 {count}", 1);
            return count;
        }

        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, System.Collections.Generic.Dictionary<string, object> dbParam)
        {
            var count = execNonQuery("MenuMaster.UpdateMenu", dbParam);
            // The update log text is built from the three header filter boxes, not from the
            // updated row's values.
            CALLEMEX.CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, $"{_header.textBoxKengenGrp.Text} {_header.textBoxKinoCd.Text} {_header.textBoxMenuMei.Text}", 1);
            return count;
        }

        #endregion
    }
}
