/*
 * Sets up the common master-maintenance screen for the プロジェクト master by overriding the
 * MasterModelTokuisaki hooks with its own header, columns, parameters and named statements.
 * GetMasterData runs the list query with the code and name filters that GetParam reads from the
 * header. Two grid columns open search dialogs: the parent code uses the project search, and the
 * flag uses the shared code search. Each dialog's callback writes the chosen code into the current
 * cell. The check, insert and update methods each run one statement, and the writes add an
 * operation log entry.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// プロジェクトマスタ設作成画面
    /// </summary>
    public class MasterModelProject : MasterModelTokuisaki
    {
        /// <summary>
        /// One header per model instance. It is both the control returned by GetMasterHeaderLayout
        /// and the source of the search filters.
        /// </summary>
        private HeaderMstProject _header = new HeaderMstProject();

        public override string GetKinoCd()
        {
            return "X000000009";
        }

        public override string Title => "プロジェクトマスタ";

        public override UserControl GetMasterHeaderLayout()
        {
            return _header;
        }

        public override FormMaster GetMasterDlg()
        {
            // The header must sit exactly three parents below a FormMaster. Otherwise the cast
            // throws, or a missing parent throws NullReferenceException.
            return (FormMaster)GetMasterHeaderLayout().Parent.Parent.Parent;
        }

        public override IErrorCheckMaster GetCheckModel()
        {
            // A new checker is created on every call and bound to this model.
            return new CheckModelMaster(this);
        }

        /// <summary>
        /// ColumnName-列定義情報Dictionaryを生成
        /// </summary>
        protected override Dictionary<string, ColMapping> GetColMap()
        {
            // Only プロジェクトcd is the key. 親プロジェクトcd is the single optional column, carries NullValue
            // " ", and is explicitly left editable. Of the five columns, only ソート順 and 廃止ﾌﾗｸﾞ set
            // a Width.
            Dictionary<string, ColMapping> retDictionary = new Dictionary<string, ColMapping>
            {
                { "プロジェクトcd", new ColMapping { FieldName = "projectcd", IsMust = true, Pkey = true } },
                { "親プロジェクトcd", new ColMapping { FieldName = "oyaprojectcd", IsMust = false, ColumnReadOnly = false, NullValue = " " } },
                { "プロジェクト名", new ColMapping { FieldName = "projectmei", IsMust = true } },
                { "ソート順", new ColMapping { FieldName = "projectjun", IsMust = true, Width = 3 } },
                { "廃止ﾌﾗｸﾞ", new ColMapping { FieldName = "haishifg", IsMust = true, Width = 1 } }
            };

            // 親プロジェクト
            retDictionary["親プロジェクトcd"].SelectAction = () =>
            {
                FormKensaku ksk = CallemexMainDlg.DlgProjectKensaku;
                // The callback is assigned with =, so it replaces whatever the project search
                // dialog held before. It takes projectcd from the first row, so the returned set
                // must contain at least one row.
                ksk.KetteiFunc = srcDs =>
                {
                    // The chosen project code is written into the cell that is current when the
                    // choice is confirmed, normally the 親プロジェクトcd cell that opened the search.
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["projectcd"];
                };

                ReShowDlg(ksk);
            };

            // 廃止フラグ
            retDictionary["廃止ﾌﾗｸﾞ"].SelectAction = () =>
            {
                FormKensaku ksk = CallemexMainDlg.DlgKbnKensaku;
                KensakuModelKbn kmk = (KensakuModelKbn)ksk.Model;
                // The shared code-search dialog is switched to HAISHIFG each time, before the
                // callback is set and the dialog is shown again.
                kmk.KbnType = "HAISHIFG";
                ksk.KetteiFunc = srcDs =>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };

                ReShowDlg(ksk);
            };

            return retDictionary;
        }

        /// <summary>
        /// マスタ情報を取得
        /// </summary>
        /// <returns>マスタ情報</returns>
        protected override DataTable GetMasterData()
        {
            DbAccess dba = DbAccess.GetInstance();
            Dictionary<string, object> dbParam = GetParam();

            return dba.ExecuteQuery("ProjectMaster.GetProjectMaster", dbParam);
        }

        /// <summary>
        /// パラメーターを取得
        /// </summary>
        /// <returns>パラメーター</returns>
        protected override Dictionary<string, object> GetParam()
        {
            // Focus and ValidateChildren run the header controls' validation first, so the Text
            // values read below have already gone through it.
            _header.Focus();
            _header.ValidateChildren();

            // Each filter is wrapped in % on both sides, so "P1" becomes "%P1%" and an empty box
            // becomes "%%". haishifg is fixed at 1.
            Dictionary<string, object> retDictionary = new Dictionary<string, object>
            {
                { "haishifg", 1 },
                { "projectcd", "%" + _header.textBoxProjectCd.Text + "%" },
                { "projectmei", "%" + _header.textBoxProjectMei.Text + "%" }
            };

            return retDictionary;
        }

        protected override DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            DbAccess dba = DbAccess.GetInstance();

            return dba.ExecuteQuery("ProjectMaster.CheckCd", dbParam);
        }

        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            DbAccess dba = DbAccess.GetInstance();

            return dba.ExecuteQuery("ProjectMaster.CheckExist", dbParam);
        }

        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, Dictionary<string, object> dbParam, Dictionary<int, string> repStr)
        {
            int ret = execNonQuery("ProjectMaster.InsertProject", dbParam, repStr);
            // The insert's row count goes into the log text, for example "追加件数 1". The log is
            // written only if execNonQuery returns without throwing.
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("追加件数 {0}", ret), 1);
            return ret;
        }

        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, Dictionary<string, object> dbParam)
        {
            int ret = execNonQuery("ProjectMaster.UpdateProject", dbParam);
            // dbParam must contain koshinuserid. If it is missing, the lookup throws after the
            // update has run, and no log entry is written.
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("ユーザーID {0}", dbParam["koshinuserid"].ToString()), 1);
            return ret;
        }
    }
}
