/*
 * Sets up the common master-maintenance screen for the 単位 master. It fills the
 * MasterModelTokuisaki hooks with its header control, a three-column grid map keyed on 単位cd,
 * LIKE-style search parameters taken from the header, and the TaniMaster statements for listing,
 * checking, inserting and updating. Only the 廃止ﾌﾗｸﾞ column has a search action: it reuses the
 * shared code-search dialog and copies the chosen code into the current cell. Inserts and updates
 * each add an operation log entry after the statement runs.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class MasterModelTani : MasterModelTokuisaki
    {
        /// <summary>
        /// Created with the model and returned as the same object by GetMasterHeaderLayout.
        /// GetParam reads its code and name boxes.
        /// </summary>
        private HeaderMstTani _header = new HeaderMstTani();

        public override string GetKinoCd()
        {
            return "X000000011";
        }

        public override string Title => "単位マスタ";

        public override UserControl GetMasterHeaderLayout()
        {
            return _header;
        }

        public override FormMaster GetMasterDlg()
        {
            // Expects the header three container levels below a FormMaster. Any other nesting
            // makes the cast or a parent lookup throw.
            return (FormMaster)GetMasterHeaderLayout().Parent.Parent.Parent;
        }

        public override IErrorCheckMaster GetCheckModel()
        {
            return new CheckModelMaster(this);
        }

        protected override Dictionary<string, ColMapping> GetColMap()
        {
            // 単位cd is the only key column, and every column here is required.
            Dictionary<string, ColMapping> retDictionary = new Dictionary<string, ColMapping>
            {
                { "単位cd", new ColMapping { FieldName = "tanicd", IsMust = true, Pkey = true, Width = 4 } },
                { "単位名", new ColMapping { FieldName = "tanimei", IsMust = true, Width = 10 } },
                { "廃止ﾌﾗｸﾞ", new ColMapping { FieldName = "haishifg", IsMust = true, Width = 1 } }
            };

            // 廃止フラグ
            retDictionary["廃止ﾌﾗｸﾞ"].SelectAction = () =>
            {
                FormKensaku ksk = CallemexMainDlg.DlgKbnKensaku;
                KensakuModelKbn kmk = (KensakuModelKbn)ksk.Model;
                // The same code-search dialog serves other flag columns, so its type is reset to
                // HAISHIFG before each use.
                kmk.KbnType = "HAISHIFG";
                // This replaces the dialog's earlier callback. It reads kbcd from row 0 of table
                // 0, which throws if the result is empty.
                ksk.KetteiFunc = srcDs =>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };

                ReShowDlg(ksk);
            };

            return retDictionary;
        }

        protected override DataTable GetMasterData()
        {
            DbAccess dba = DbAccess.GetInstance();
            Dictionary<string, object> dbParam = GetParam();

            // GetParam is called inside this method, so every load reads the header boxes again.
            return dba.ExecuteQuery("TaniMaster.GetTaniMaster", dbParam);
        }

        protected override Dictionary<string, object> GetParam()
        {
            // Validation is raised on the header's controls before their Text is used.
            _header.Focus();
            _header.ValidateChildren();

            // "%" + text + "%" turns "KG" into "%KG%" and an empty box into "%%". haishifg is sent
            // as 1 no matter what the header holds.
            Dictionary<string, object> retDictionary = new Dictionary<string, object>
            {
                { "haishifg", 1 },
                { "tanicd", "%" + _header.textBoxTaniCd.Text + "%" },
                { "tanimei", "%" + _header.textBoxTaniMei.Text + "%" }
            };

            return retDictionary;
        }

        protected override DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            DbAccess dba = DbAccess.GetInstance();

            return dba.ExecuteQuery("TaniMaster.CheckCd", dbParam);
        }

        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            DbAccess dba = DbAccess.GetInstance();

            return dba.ExecuteQuery("TaniMaster.CheckExist", dbParam);
        }

        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, Dictionary<string, object> dbParam, Dictionary<int, string> repStr)
        {
            int ret = execNonQuery("TaniMaster.InsertTani", dbParam, repStr);
            // The count returned by the insert is written into the log, e.g. 3 rows gives "追加件数
            // 3". Nothing is logged if the insert throws.
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("追加件数 {0}", ret), 1);
            return ret;
        }

        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, Dictionary<string, object> dbParam)
        {
            int ret = execNonQuery("TaniMaster.UpdateTani", dbParam);
            // Requires koshinuserid in dbParam. If it is absent, the update has already executed
            // when the lookup throws.
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("ユーザーID {0}", dbParam["koshinuserid"].ToString()), 1);
            return ret;
        }
    }
}
