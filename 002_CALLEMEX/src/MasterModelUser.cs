/*
 * Builds the user-master screen model. It maps eight grid columns to user table fields and sets
 * passwords through their own entry dialog. It fills the user-name, department, permission-group
 * and discontinued-flag columns from search dialogs. Load, duplicate checks, insert and update all
 * go through named DbAccess statements. GetParam turns the user-ID and name boxes into '%'-wrapped
 * parameters for GetMasterData, and each write is followed by an operation-log entry.
 */
namespace CALLEMEX
{
    public class MasterModelUser : MasterModelTokuisaki
    {
        #region Properties

        private HeaderMstUser _header = new HeaderMstUser();

        /// <summary>
        /// Function code for this screen, also passed to each operation-log entry from InsertRecord
        /// and UpdateRecord.
        /// </summary>
        public override string GetKinoCd() {  return "X000000007"; }

        public override string Title { get { return "ユーザーマスタ"; } }

        public override System.Windows.Forms.UserControl GetMasterHeaderLayout()
        {
            return _header;
        }

        public override FormMaster GetMasterDlg()
        {
            // The header must sit exactly three containers below a FormMaster, or a null Parent or
            // the cast throws.
            return (FormMaster)GetMasterHeaderLayout().Parent.Parent.Parent;
        }

        public override IErrorCheckMaster GetCheckModel()
        {
            return new CheckModelMaster(this);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// ユーザーid is the only Pkey column, and パスワード is the only column marked ColumnReadOnly; it
        /// has its own SelectAction below.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<string, ColMapping> GetColMap()
        {
            var ret = new System.Collections.Generic.Dictionary<string, ColMapping>
            {
                { "ユーザーid", new ColMapping() { FieldName = "userid", IsMust = true, Pkey = true, Width = 40 } },
                { "パスワード", new ColMapping() { FieldName = "password", IsMust = true, ColumnReadOnly = true } },
                { "ユーザー名", new ColMapping() { FieldName = "usermei", IsMust = true, Width = 40 } },
                { "部署cd", new ColMapping() { FieldName = "bushocd", IsMust = true } },
                { "権限グループ", new ColMapping() { FieldName = "kengengrp", IsMust = true } },
                { "メールアドレス", new ColMapping() { FieldName = "mailaddress", IsMust = false } },
                { "電話番号", new ColMapping() { FieldName = "denwabango", IsMust = false } },
                { "廃止ﾌﾗｸﾞ", new ColMapping() { FieldName = "haishifg", IsMust = true, Width = 1 } },
            };
            ret["パスワード"].SelectAction = () =>
            {
                // A new FormPassword is shown modally on each click; only an OK result writes
                // dlg.Password into the current cell, so Cancel leaves the old value in place.
                var dlg = new FormPassword();
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    _grid.CurrentCell.Value = dlg.Password;
                }
            };
            // This lookup writes the chosen user's name into the user-name cell, replacing whatever
            // the user typed there.
            ret["ユーザー名"].SelectAction = () =>
            {
                var dlg = CallemexMainDlg.DlgUserKensaku;
                dlg.KetteiFunc = (srcDs) => {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["usermei"];
                };
                ReShowDlg(dlg);
            };
            ret["部署cd"].SelectAction = () =>
            {
                var dlg = CallemexMainDlg.DlgBushoKensaku;
                // CurrentCell is read when the dialog calls back, and bushocd comes from the first
                // row of the first returned table, which must therefore not be empty.
                dlg.KetteiFunc = (srcDs) => {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["bushocd"];
                };
                ReShowDlg(dlg);
            };
            ret["権限グループ"].SelectAction = () =>
            {
                // Permission groups come from the division search with type KENGEN, the same type
                // the menu master uses for its 権限グループ column.
                var dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "KENGEN";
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

        protected override System.Data.DataTable GetMasterData()
        {
            var dba = DbAccess.GetInstance();
            var dbParam = GetParam();
            return dba.ExecuteQuery("UserMaster.GetUserMaster", dbParam);
        }

        protected override System.Collections.Generic.Dictionary<string, object> GetParam()
        {
            // Header validation runs before the two filter texts are read; each text is wrapped in
            // '%', so an empty box gives '%%'.
            _header.Focus();
            _header.ValidateChildren();
            return new System.Collections.Generic.Dictionary<string, object>
            {
                { "userid", "%" + _header.textBoxUserId.Text + "%" },
                { "usermei", "%" + _header.textBoxUsermei.Text + "%" },
            };
        }

        protected override System.Data.DataTable CheckCd(System.Collections.Generic.Dictionary<string, object> dbParam)
        {
            // Passes the caller's parameters to the statement unchanged and returns its rows as-is
            // for the caller to judge.
            return DbAccess.GetInstance().ExecuteQuery("UserMaster.CheckCd", dbParam);
        }

        protected override System.Data.DataTable CheckExists(System.Collections.Generic.Dictionary<string, object> dbParam)
        {
            return DbAccess.GetInstance().ExecuteQuery("UserMaster.CheckExist", dbParam);
        }

        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, System.Collections.Generic.Dictionary<string, object> dbParam, System.Collections.Generic.Dictionary<int, string> repStr)
        {
            // The log records the inserted count after the statement runs; for example, 2 rows
            // gives '追加件数 2'.
            var count = execNonQuery("UserMaster.InsertUser", dbParam, repStr);
            CALLEMEX.CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, $"追加件数 {count}", 1);
            return count;
        }

        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, System.Collections.Generic.Dictionary<string, object> dbParam)
        {
            var count = execNonQuery("UserMaster.UpdateUser", dbParam);
            // The log names the updated user from dbParam["userid"], so the parameters must
            // contain that key; the update statement has already run when the key is read.
            CALLEMEX.CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, $"ユーザーID {dbParam["userid"].ToString()}", 1);
            return count;
        }

        #endregion

    }
}
