/*
 * Sets up the common master-maintenance screen for the 荷姿 master by overriding the hooks of
 * MasterModelTokuisaki with its own header control, grid column map, search parameters and named
 * database statements. GetMasterData reads the header's code and name boxes through GetParam and
 * runs the list query with them. The 廃止ﾌﾗｸﾞ column opens the shared code-search dialog and copies
 * the chosen code into the current grid cell. CheckCd, CheckExists, InsertRecord and UpdateRecord
 * each run one named statement with the caller's parameters, and both writes also add an operation
 * log entry.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 荷姿マスタ設作成画面
    /// </summary>
    public class MasterModelNisugata : MasterModelTokuisaki
    {
        /// <summary>
        /// Created once per model instance. GetMasterHeaderLayout returns this same object every
        /// time, and GetParam reads its text boxes, so the filters come from whatever is typed in
        /// the header on screen.
        /// </summary>
        private HeaderMstNisugata _header = new HeaderMstNisugata();

        public override string GetKinoCd()
        {
            return "X000000010";
        }

        public override string Title => "荷姿マスタ";

        public override UserControl GetMasterHeaderLayout()
        {
            return _header;
        }

        public override FormMaster GetMasterDlg()
        {
            // Goes up exactly three container levels from the header to reach the owning form. If
            // the header is nested at a different depth, the cast throws InvalidCastException; if
            // a parent is missing, a NullReferenceException follows.
            return (FormMaster)GetMasterHeaderLayout().Parent.Parent.Parent;
        }

        public override IErrorCheckMaster GetCheckModel()
        {
            // A new checker bound to this model is built on every call, so nothing is kept from
            // one call to the next.
            return new CheckModelMaster(this);
        }

        /// <summary>
        /// ColumnName-列定義情報Dictionaryを生成
        /// </summary>
        protected override Dictionary<string, ColMapping> GetColMap()
        {
            // Only 荷姿cd is marked Pkey, so it alone identifies a row, and all three columns are
            // required.
            Dictionary<string, ColMapping> retDictionary = new Dictionary<string, ColMapping>
            {
                { "荷姿cd", new ColMapping { FieldName = "nisugatacd", IsMust = true, Pkey = true, Width = 4 } },
                { "荷姿名", new ColMapping { FieldName = "nisugatamei", IsMust = true, Width = 10 } },
                { "廃止ﾌﾗｸﾞ", new ColMapping { FieldName = "haishifg", IsMust = true, Width = 1 } }
            };

            // 廃止フラグ
            retDictionary["廃止ﾌﾗｸﾞ"].SelectAction = () =>
            {
                FormKensaku ksk = CallemexMainDlg.DlgKbnKensaku;
                KensakuModelKbn kmk = (KensakuModelKbn)ksk.Model;
                // The code-search dialog comes from a property shared with other flag columns, so
                // its type is set here each time, just before the dialog is shown.
                kmk.KbnType = "HAISHIFG";
                // Assigning with = replaces any callback left over from an earlier use of the
                // dialog. Only the first row of the first table is read, so the result handed back
                // must have at least one row, or Rows[0] throws.
                ksk.KetteiFunc = srcDs =>
                {
                    // The value goes into whichever grid cell is current at the moment the choice
                    // is confirmed.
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

            // The parameters are rebuilt from the header on every load, so a reload uses the
            // filter boxes as they are now.
            return dba.ExecuteQuery("NisugataMaster.GetNisugataMaster", dbParam);
        }

        /// <summary>
        /// パラメーターを取得
        /// </summary>
        /// <returns>パラメーター</returns>
        protected override Dictionary<string, object> GetParam()
        {
            // Moving focus to the header and then calling ValidateChildren raises validation on
            // the header's controls before their Text is read below.
            _header.Focus();
            _header.ValidateChildren();

            // Each box is wrapped in % on both sides: typing 01 gives "%01%", and an empty box
            // gives "%%". haishifg is always passed as 1, whatever the header shows.
            Dictionary<string, object> retDictionary = new Dictionary<string, object>
            {
                { "haishifg", 1 },
                { "nisugatacd", "%" + _header.textBoxNisugataCd.Text + "%" },
                { "nisugatamei", "%" + _header.textBoxNisugataMei.Text + "%" }
            };

            return retDictionary;
        }

        protected override DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            DbAccess dba = DbAccess.GetInstance();

            return dba.ExecuteQuery("NisugataMaster.CheckCd", dbParam);
        }

        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            DbAccess dba = DbAccess.GetInstance();

            return dba.ExecuteQuery("NisugataMaster.CheckExist", dbParam);
        }

        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, Dictionary<string, object> dbParam, Dictionary<int, string> repStr)
        {
            int ret = execNonQuery("NisugataMaster.InsertNisugata", dbParam, repStr);
            // The log entry is written only after the insert returns; if execNonQuery throws,
            // nothing is logged. The row count goes into the text, so 2 rows gives "追加件数 2".
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("追加件数 {0}", ret), 1);
            return ret;
        }

        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, Dictionary<string, object> dbParam)
        {
            int ret = execNonQuery("NisugataMaster.UpdateNisugata", dbParam);
            // dbParam must contain koshinuserid, or the indexer throws KeyNotFoundException after
            // the update has already run. The log uses the same Toroku kind as the insert.
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("ユーザーID {0}", dbParam["koshinuserid"].ToString()), 1);
            return ret;
        }
    }
}
