/*
 * Adds the 口座マスタ screen's own parts on top of MasterModelTokuisaki: a header control, a column map
 * from Japanese labels to database field names, and the KozaMaster named queries. Data flows from
 * the header's bank-code and branch-code boxes through GetParam into KozaMaster.GetKozaMaster. Two
 * columns get search-dialog callbacks that write a chosen code into the grid's current cell.
 * Inserts and updates run through delegates the caller supplies, and each is followed by an
 * operation log entry carrying the GetKinoCd code.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;


using CALLEMEX;

namespace CALLEMEX
{
    public class MasterModelKoza : MasterModelTokuisaki
    {
        /// <summary>
        /// Created once with the model. GetMasterHeaderLayout returns this instance, and GetParam
        /// reads its textBoxGinkoCd and textBoxShitenCd.
        /// </summary>
        private HeaderMstKoza _header = new HeaderMstKoza();

        public override string GetKinoCd()
        {
            return "X000000019";
        }

        public MasterModelKoza()
        {
        }

        // 2009/05/01 No.1
        public override string Title
        {
            get
            {
                return "口座マスタ";
            }
        }

        #region ヘッダレイアウト/明細カラムの設定

        public override UserControl GetMasterHeaderLayout()
        {
            return _header;
        }

        public override FormMaster GetMasterDlg()
        {
            // Same three-level Parent walk and cast as the other masters, so it is valid only
            // after the header sits inside a FormMaster three containers up.
            return (FormMaster)GetMasterHeaderLayout().Parent.Parent.Parent;
        }

        public override IErrorCheckMaster GetCheckModel()
        {
            return new CheckModelMaster(this);
        }

        /// <summary>
        /// カラムマッピングデータの作成
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<string, ColMapping> GetColMap()
        {
            // Only 口座cd is a key, and the mandatory columns are 口座cd, 口座名, 口座名カナ and 廃止ﾌﾗｸﾞ. Most
            // columns set a Width, e.g. 銀行cd 4, 支店cd 3 and 口座番号 7, while 口座区分 and コメント set none.
            var storageColumns = new Dictionary<string, ColMapping>()
            {
                 { "口座cd", new ColMapping() { FieldName = "kozacd", IsMust = true, Pkey = true } }
                ,{ "口座名", new ColMapping() { FieldName = "kozamei", IsMust = true, Width = 40 } } 
                ,{ "口座名カナ", new ColMapping() { FieldName = "kozakanamei", IsMust = true, Width = 40 } }
                ,{ "銀行cd", new ColMapping() { FieldName = "ginkocd", IsMust = false, Width = 4 } }
                ,{ "支店cd", new ColMapping() { FieldName = "shitencd", IsMust = false, Width = 3 } }
                ,{ "口座番号", new ColMapping() { FieldName = "kozabango", IsMust = false, Width = 7 } }
                ,{ "口座区分", new ColMapping() { FieldName = "kozakb", IsMust = false } }
                ,{ "口座名義人", new ColMapping() { FieldName = "kozameiginin", IsMust = false, Width = 20 } } 
                ,{ "依頼人cd", new ColMapping() { FieldName = "irainincd", IsMust = false, Width = 30 } }
                ,{ "依頼人名", new ColMapping() { FieldName = "iraininmei", IsMust = false, Width = 100 } } 

                ,{ "顧客cd1", new ColMapping() { FieldName = "kokyakucd1", IsMust = false, Width = 20 } }
                ,{ "顧客cd2", new ColMapping() { FieldName = "kokyakucd2", IsMust = false, Width = 20 } }
                ,{ "振込区分", new ColMapping() { FieldName = "fbfurikomikb", IsMust = false, Width = 1 } }
                ,{ "識別表示", new ColMapping() { FieldName = "fbshikibetsuhyoji", IsMust = false, Width = 1 } }
                ,{ "コメント", new ColMapping() { FieldName = "comment", IsMust = false } }

                ,{ "廃止ﾌﾗｸﾞ", new ColMapping() { FieldName = "haishifg", IsMust = true, Width = 1 } }
            };

            // 口座区分 is picked from the category search with KOZAKB. KbnType is set right before
            // ReShowDlg because the same DlgKbnKensaku property is also used for 廃止ﾌﾗｸﾞ with a
            // different category.
            storageColumns["口座区分"].SelectAction = delegate()
            {
                FormKensaku ken = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)ken.Model).KbnType = "KOZAKB";
                ken.KetteiFunc = delegate(System.Data.DataSet srcDs)
                {
                    // Copies the kbcd column of the first returned row into the grid cell that is
                    // current when the choice is confirmed. An empty result table makes Rows[0]
                    // throw.
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(ken);
            };

            storageColumns["廃止ﾌﾗｸﾞ"].SelectAction = delegate()
            {
                FormKensaku ken = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)ken.Model).KbnType = "HAISHIFG";
                ken.KetteiFunc = delegate(System.Data.DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(ken);
            };

            return storageColumns;
        }
        #endregion

        protected override DataTable GetMasterData()
        {
            DbAccess db = DbAccess.GetInstance();
            var paramList = GetParam();

            DataTable result = db.ExecuteQuery("KozaMaster.GetKozaMaster", paramList);

            return result;
        }

        protected override Dictionary<string, object> GetParam()
        {
            // 2026/04/09
            _header.Focus();
            // Validating the header's children before reading their Text lets any Validating or
            // Validated handlers on the boxes run first.
            _header.ValidateChildren();

            // Filters on the bank and branch codes, each wrapped in %. An empty box gives "%%",
            // which under LIKE matches every non-null value, so leaving both boxes blank lists
            // every row the query otherwise allows. haishifg is always 1.
            Dictionary<string, object> ret = new Dictionary<string, object>()
            {
                 { "haishifg", 1 }
                ,{ "ginkocd", "%" + _header.textBoxGinkoCd.Text + "%" }
                ,{ "shitencd", "%" + _header.textBoxShitenCd.Text + "%" }
            }; 
            return ret;
        }

        protected override DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            DbAccess db = DbAccess.GetInstance();
            DataTable srcData = db.ExecuteQuery("KozaMaster.CheckCd", dbParam);
            return srcData;
        }

        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            DbAccess db = DbAccess.GetInstance();
            DataTable srcData = db.ExecuteQuery("KozaMaster.CheckExist", dbParam);
            return srcData;
        }

        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, Dictionary<string, object> dbParam, Dictionary<int, string> repStr)
        {
            int rec = execNonQuery("KozaMaster.InsertKoza", dbParam, repStr);
            // Logged after the insert returns, with the returned count in the message, e.g. "追加件数
            // 1".
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("追加件数 {0}", rec), 1);
            
            return rec;
        }

        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, Dictionary<string, object> dbParam)
        {
            int rec = execNonQuery("KozaMaster.UpdateKoza", dbParam);
            // Reads dbParam["koshinuserid"] for the log text. A missing key throws
            // KeyNotFoundException and a null value throws on ToString, after the update has
            // already run.
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("ユーザーID {0}", dbParam["koshinuserid"].ToString()), 1);

            return rec;
        }
    }
}
