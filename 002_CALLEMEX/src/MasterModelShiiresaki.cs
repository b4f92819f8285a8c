/*
 * Builds the supplier-master screen model. It maps 28 grid columns to supplier table fields and
 * attaches search dialogs to twelve of them. It also sends loading, duplicate checks, insert and
 * update through named DbAccess statements, writing an operation-log entry after each write.
 * GetParam turns the header filter boxes into parameters for GetMasterData, while CheckCd and
 * CheckExists hand the caller's parameters to their statements unchanged. Each lookup writes a
 * chosen code into whichever grid cell is current when its dialog calls back. The grid and
 * ReShowDlg are inherited from MasterModelTokuisaki.
 */
namespace CALLEMEX
{
    public class MasterModelShiiresaki : MasterModelTokuisaki
    {
        #region Properties

        private HeaderMstShiiresaki _header = new HeaderMstShiiresaki();

        /// <summary>
        /// Function code for this screen, also stamped on each operation-log entry from
        /// InsertRecord and UpdateRecord.
        /// </summary>
        public override string GetKinoCd() { return "X000000008"; }

        public override string Title { get { return "仕入先マスタ"; } }

        public override System.Windows.Forms.UserControl GetMasterHeaderLayout()
        {
            return _header;
        }

        public override FormMaster GetMasterDlg()
        {
            // Assumes the header sits exactly three containers below a FormMaster; a null Parent
            // or a failed cast throws otherwise.
            return (FormMaster)GetMasterHeaderLayout().Parent.Parent.Parent;
        }

        public override IErrorCheckMaster GetCheckModel()
        {
            return new CheckModelMaster(this);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// 仕入先cd is the only Pkey column, so one supplier code identifies a row. 親仕入先cd is the only
        /// column given a NullValue (a single space) and an explicit ColumnReadOnly = false.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<string, ColMapping> GetColMap()
        {
            var ret = new System.Collections.Generic.Dictionary<string, ColMapping>
            {
                { "仕入先cd", new ColMapping() { FieldName = "shiiresakicd", IsMust = true, Pkey = true, Width = 20 } },
                { "親仕入先cd", new ColMapping() { FieldName = "oyashiiresakicd", IsMust = false, ColumnReadOnly = false, NullValue = " " , Width = 20} },
                { "取引先cd", new ColMapping() { FieldName = "torihikisakicd", IsMust = true } },
                { "仕入先名", new ColMapping() { FieldName = "shiiresakimei", IsMust = true } },
                { "カナ名", new ColMapping() { FieldName = "shiiresakikanamei", IsMust = true  } },
                { "郵便番号", new ColMapping() { FieldName = "shiiresakiyubinbango", IsMust = false, Width = 10 } },
                { "住所", new ColMapping() { FieldName = "shiiresakijusho", IsMust = false, Width = 200 } },
                { "電話番号", new ColMapping() { FieldName = "shiiresakidenwabango", IsMust = false, Width = 20 } },
                { "fax", new ColMapping() { FieldName = "shiiresakifax", IsMust = false, Width = 20 } },
                { "担当部署", new ColMapping() { FieldName = "tantobushocd", IsMust = true } },
                { "担当者名", new ColMapping() { FieldName = "tantoshamei", IsMust = false, Width = 40 } },
                { "決済", new ColMapping() { FieldName = "kessaikb", IsMust = false } },
                { "出金口座", new ColMapping() { FieldName = "shukkinkozacd", IsMust = false } },
                { "振込口座", new ColMapping() { FieldName = "furikomikozacd", IsMust = false } },
                { "コメント", new ColMapping() { FieldName = "comment", IsMust = false } },
                { "社内担当者", new ColMapping() { FieldName = "shanaitantoshacd", IsMust = true } },
                { "金額端数処理", new ColMapping() { FieldName = "kingakuhasushorikb", IsMust = true } },
                { "消費税端数処理", new ColMapping() { FieldName = "shohizeihasushorikb", IsMust = true } },
                { "前払出金予定日", new ColMapping() { FieldName = "maebaraishukkinyoteibi", IsMust = false } },
                { "前払出金割合", new ColMapping() { FieldName = "maebaraishukkinwariai", IsMust = false } },
                { "仕入先締日", new ColMapping() { FieldName = "shiiresakishimebi", IsMust = true } },
                { "出金予定区分", new ColMapping() { FieldName = "shukkinyoteikb", IsMust = true } },
                { "出金予定月数", new ColMapping() { FieldName = "shukkinyoteitsuki", IsMust = true } },
                { "出金予定日", new ColMapping() { FieldName = "shukkinyoteibi", IsMust = true } },
                { "出金予定指定日数", new ColMapping() { FieldName = "shukkinyoteinissu", IsMust = true } },
                { "仕入先締グループ", new ColMapping() { FieldName = "shiiresakishimegroupno", IsMust = true } },
                { "会計分類", new ColMapping() { FieldName = "kaikeibunruicd", IsMust = true } },
                { "廃止ﾌﾗｸﾞ", new ColMapping() { FieldName = "haishifg", IsMust = true, Width = 1 } },
            };

            // The parent supplier is picked from the supplier search itself, taking its
            // shiiresakicd column, so a parent is chosen from the same master being edited.
            ret["親仕入先cd"].SelectAction = () => {
                var dlg = CallemexMainDlg.DlgShiiresakiKensaku;
                dlg.KetteiFunc = (srcDs) => {
                    // Rows[0] of Tables[0] is read without a count check, so the dialog must hand
                    // back at least one row.
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["shiiresakicd"];
                };
                ReShowDlg(dlg);
            };
            // Each non-division lookup reads a different key column from the first result row:
            // torihikisakicd here, bushocd for departments, kozacd for accounts and userid for
            // in-house staff.
            ret["取引先cd"].SelectAction = () => {
                var dlg = CallemexMainDlg.DlgTorihikisakiKensaku;
                dlg.KetteiFunc = (srcDs) => {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["torihikisakicd"];
                };
                ReShowDlg(dlg);
            };
            ret["担当部署"].SelectAction = () =>
            {
                var dlg = CallemexMainDlg.DlgBushoKensaku;
                dlg.KetteiFunc = (srcDs) => {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["bushocd"];
                };
                ReShowDlg(dlg);
            };
            // Division lookups set KbnType on the dialog model before assigning the callback and
            // calling ReShowDlg, and their callback always writes kbcd.
            ret["決済"].SelectAction = () => {
                var dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "KESSAIKB";
                dlg.KetteiFunc = (srcDs) => {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };
            // 出金口座 and 振込口座 use the same account-search dialog and the same kozacd column; only
            // the cell that is current at callback time decides which one is filled.
            ret["出金口座"].SelectAction = () => {
                var dlg = CallemexMainDlg.DlgKozaKensaku;
                dlg.KetteiFunc = (srcDs) => {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kozacd"];
                };
                ReShowDlg(dlg);
            };
            ret["振込口座"].SelectAction = () =>
            {
                var dlg = CallemexMainDlg.DlgKozaKensaku;
                dlg.KetteiFunc = (srcDs) => {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kozacd"];
                };
                ReShowDlg(dlg);
            };
            ret["社内担当者"].SelectAction = () =>
            {
                var dlg = CallemexMainDlg.DlgUserKensaku;
                dlg.KetteiFunc = (srcDs) =>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["userid"];
                };
                ReShowDlg(dlg);
            };
            // 金額端数処理 and 消費税端数処理 both open the division search with type HASUSHORIKB, so both
            // offer the same set of choices.
            ret["金額端数処理"].SelectAction = () => {
                var dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "HASUSHORIKB";
                dlg.KetteiFunc = (srcDs) => {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };
            ret["消費税端数処理"].SelectAction = () => {
                var dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "HASUSHORIKB";
                dlg.KetteiFunc = (srcDs) => {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };
            ret["出金予定区分"].SelectAction = () => {
                var dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "SHUKKINYOTEIKB";
                dlg.KetteiFunc = (srcDs) => {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };
            ret["会計分類"].SelectAction = () => {
                var dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "KAIKEIBUNRUIKB";
                dlg.KetteiFunc = (srcDs) => {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };
            // The discontinued flag uses division type HAISHIFG, the same type the menu and user
            // masters use for their 廃止ﾌﾗｸﾞ columns.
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

        protected override System.Data.DataTable GetMasterData()
        {
            var dba = DbAccess.GetInstance();
            var dbParam = GetParam();
            return dba.ExecuteQuery("ShiiresakiMaster.GetShiiresakiMaster", dbParam);
        }

        /// <summary>
        /// Focus and ValidateChildren run header validation before the texts are read. haishifg is
        /// always sent as the integer 1 whatever the header holds, and each text filter is wrapped
        /// in '%'; for example, a phone entry '03' becomes '%03%'.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<string, object> GetParam()
        {
            _header.Focus();
            _header.ValidateChildren();
            return new System.Collections.Generic.Dictionary<string, object>
            {
                { "haishifg", 1 },
                { "shiiresakicd", "%" + _header.textBoxShiiresakiCd.Text + "%" },
                { "shiiresakimei", "%" + _header.textBoxShiiresakiMei.Text + "%" },
                { "shiiresakidenwabango", "%" + _header.textBoxShiiresakiTel.Text + "%" }
            };
        }

        /// <summary>
        /// Passes the caller's parameter dictionary through unchanged and returns the statement's
        /// rows as-is; how those rows are judged is left to the caller.
        /// </summary>
        protected override System.Data.DataTable CheckCd(System.Collections.Generic.Dictionary<string, object> dbParam)
        {
            return DbAccess.GetInstance().ExecuteQuery("ShiiresakiMaster.CheckCd", dbParam);
        }

        /// <summary>
        /// Same pass-through as CheckCd, only against the existence-check statement.
        /// </summary>
        protected override System.Data.DataTable CheckExists(System.Collections.Generic.Dictionary<string, object> dbParam)
        {
            return DbAccess.GetInstance().ExecuteQuery("ShiiresakiMaster.CheckExist", dbParam);
        }

        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, System.Collections.Generic.Dictionary<string, object> dbParam, System.Collections.Generic.Dictionary<int, string> repStr)
        {
            // The log entry follows the insert and records the returned count, even when it is 0.
            var count = execNonQuery("ShiiresakiMaster.InsertShiiresaki", dbParam, repStr);
            CALLEMEX.CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, $"追加件数 {count}", 1);
            return count;
        }

        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, System.Collections.Generic.Dictionary<string, object> dbParam)
        {
            var count = execNonQuery("ShiiresakiMaster.UpdateShiiresaki", dbParam);
            // dbParam must carry a koshinuserid entry. Without it the indexer throws
            // KeyNotFoundException after the update has already run, so the count is never
            // returned.
            CALLEMEX.CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, $"ユーザーID {dbParam["koshinuserid"].ToString()}", 1);
            return count;
        }

        #endregion
    }
}
