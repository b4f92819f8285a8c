/*
 * Adds the ロットマスタ screen's own parts on top of MasterModelTokuisaki, with rows keyed by the pair
 * 品目cd and ロットno. GetParam turns the header's two text boxes and its checkbox into parameters for
 * LotMaster.GetLotMaster. The column map links 品目cd and 廃止ﾌﾗｸﾞ to search dialogs. Insert and
 * update run delegates the caller supplies and then log through CommonDbFunc.InsertSosaLog.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;


using CALLEMEX;

namespace CALLEMEX
{
    public class MasterModelLot : MasterModelTokuisaki
    {
        private HeaderMstLot _header = new HeaderMstLot();

        public override string GetKinoCd()
        {
            return "X000000018";
        }

        public MasterModelLot()
        {
        }

        // 2009/05/01 No.1
        public override string Title
        {
            get
            {
                return "ロットマスタ";
            }
        }

        #region ヘッダレイアウト/明細カラムの設定

        public override UserControl GetMasterHeaderLayout()
        {
            return _header;
        }

        public override FormMaster GetMasterDlg()
        {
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
            // Two columns carry Pkey, so a row is identified by 品目cd and ロットno together. Only
            // ロットno (50) and 廃止ﾌﾗｸﾞ (1) set a Width.
            var storageColumns = new Dictionary<string, ColMapping>()
            {
                 { "品目cd", new ColMapping() { FieldName = "hinmokucd", IsMust = true, Pkey = true } } 
                ,{ "ロットno", new ColMapping() { FieldName = "lotno", IsMust = true, Pkey = true, Width = 50 } } 
                ,{ "製造日", new ColMapping() { FieldName = "seizobi", IsMust = true } } 
                ,{ "消費期限", new ColMapping() { FieldName = "shohikigen", IsMust = true } } 
                ,{ "メモ", new ColMapping() { FieldName = "memo", IsMust = false } } 
                ,{ "廃止ﾌﾗｸﾞ", new ColMapping() { FieldName = "haishifg", IsMust = true, Width = 1 } }
            };

            // 品目cd uses DlgHinmokuKensaku, so no KbnType is assigned, and the callback takes the
            // hinmokucd column from the chosen row.
            storageColumns["品目cd"].SelectAction = delegate()
            {
                FormKensaku ken = CallemexMainDlg.DlgHinmokuKensaku;
                ken.KetteiFunc = delegate(System.Data.DataSet srcDs)
                {
                    // Takes only the first row of the first table, so an empty result throws on
                    // Rows[0]. The value goes into whichever grid cell is current when the dialog
                    // confirms.
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["hinmokucd"];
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

            DataTable result = db.ExecuteQuery("LotMaster.GetLotMaster", paramList);

            return result;
        }

        protected override Dictionary<string, object> GetParam()
        {
            // 2026/04/09
            _header.Focus();
            // ValidateChildren runs the header controls' validation events so their state is
            // settled before the checkbox and text boxes are read.
            _header.ValidateChildren();

            // haishifg is always 1, while haishihinmoku is 1 when the header checkbox is checked
            // and 0 otherwise. Both text filters are wrapped in %, so an empty box gives "%%",
            // which under LIKE matches every non-null value.
            Dictionary<string, object> ret = new Dictionary<string, object>()
            {
                 { "haishifg", 1 }
                ,{ "haishihinmoku", _header.checkBoxHaishiHinmoku.Checked ? 1 : 0 }
                ,{ "hinmokucd", "%" + _header.textBoxHinmokuCd.Text + "%" }
                ,{ "lotno", "%" + _header.textBoxLotNo.Text + "%" }
            }; 
            return ret;
        }

        protected override DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            DbAccess db = DbAccess.GetInstance();
            DataTable srcData = db.ExecuteQuery("LotMaster.CheckCd", dbParam);
            return srcData;
        }

        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            DbAccess db = DbAccess.GetInstance();
            DataTable srcData = db.ExecuteQuery("LotMaster.CheckExist", dbParam);
            return srcData;
        }

        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, Dictionary<string, object> dbParam, Dictionary<int, string> repStr)
        {
            int rec = execNonQuery("LotMaster.InsertLot", dbParam, repStr);
            // The log entry follows the insert and records its returned count, e.g. "追加件数 2" when
            // two rows are inserted.
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("追加件数 {0}", rec), 1);

            return rec;
        }

        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, Dictionary<string, object> dbParam)
        {
            int rec = execNonQuery("LotMaster.UpdateLot", dbParam);
            // Update logging needs a koshinuserid entry in dbParam. Without it the indexer throws
            // before the row count is returned, after the update itself has already run.
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("ユーザーID {0}", dbParam["koshinuserid"].ToString()), 1);

            return rec;
        }
    }
}
