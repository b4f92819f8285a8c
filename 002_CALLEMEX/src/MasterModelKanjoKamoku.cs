/*
 * Adds the 勘定科目マスタ screen's own parts on top of MasterModelTokuisaki: a header control whose text
 * boxes filter the list, a column map from Japanese labels to database field names, and the
 * KanjoKamokuMaster named queries. GetMasterData reads the header through GetParam and runs the
 * list query. CheckCd and CheckExists pass parameters built by the caller straight to their own
 * queries. SelectAction callbacks on the column map open a search dialog and write the chosen code
 * into the grid's current cell. Insert and update run through a delegate the caller supplies, and
 * each then writes an operation log entry tagged with the GetKinoCd code.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;


using CALLEMEX;

namespace CALLEMEX
{
    public class MasterModelKanjoKamoku : MasterModelTokuisaki
    {
        /// <summary>
        /// One header control is built per model and kept for its lifetime. GetMasterHeaderLayout
        /// hands this same instance to the screen, and GetParam later reads its text boxes, so both
        /// always work on the same control.
        /// </summary>
        private HeaderMstKanjoKamoku _header = new HeaderMstKanjoKamoku();

        /// <summary>
        /// Fixed function code passed as the first argument of both InsertSosaLog calls below, so
        /// log entries from this screen carry it.
        /// </summary>
        public override string GetKinoCd()
        {
            return "X000000020";
        }

        public MasterModelKanjoKamoku()
        {
        }

        // 2009/05/01 No.1
        public override string Title
        {
            get
            {
                return "勘定科目マスタ";
            }
        }

        #region ヘッダレイアウト/明細カラムの設定

        public override UserControl GetMasterHeaderLayout()
        {
            return _header;
        }

        public override FormMaster GetMasterDlg()
        {
            // Climbs exactly three Parent levels from the header control and casts the result.
            // This works only once the header sits inside a FormMaster at that depth; otherwise a
            // null Parent throws NullReferenceException or the cast throws InvalidCastException.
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
            // Maps each Japanese column label to its database field name, and only 科目cd is marked
            // Pkey. Each of the seven …フィールド columns is paired with a …固定値 column: the first is
            // marked IsMust and the second is not. 親科目cd alone sets NullValue, to a single space,
            // and Width is given for some columns only.
            var storageColumns = new Dictionary<string, ColMapping>()
            {
                 { "科目cd", new ColMapping() { FieldName = "kamokucd", IsMust = true, Pkey = true } }
                ,{ "親科目cd", new ColMapping() { FieldName = "oyakamokucd", IsMust = false, NullValue = " " } }
                ,{ "科目名", new ColMapping() { FieldName = "kamokumei", IsMust = true, Width = 20 } } 
                ,{ "補助科目フィールド", new ColMapping() { FieldName = "hojokamokufield", IsMust = true } } 
                ,{ "科目分類cd", new ColMapping() { FieldName = "kamokubunruicd", IsMust = true } } 

                ,{ "補助科目固定値", new ColMapping() { FieldName = "hojokamoku", IsMust = false, Width = 30 } }
                ,{ "部署フィールド", new ColMapping() { FieldName = "bushofield", IsMust = true } }
                ,{ "部署固定値", new ColMapping() { FieldName = "busho", IsMust = false } } 
                ,{ "消費税率フィールド", new ColMapping() { FieldName = "shohizeiritsufield", IsMust = true } } 
                ,{ "消費税率固定値", new ColMapping() { FieldName = "shohizeiritsu", IsMust = false } } 

                ,{ "摘要フィールド", new ColMapping() { FieldName = "tekiyofield", IsMust = true } }
                ,{ "摘要固定値", new ColMapping() { FieldName = "tekiyo", IsMust = false } }
                ,{ "プロジェクトフィールド", new ColMapping() { FieldName = "projectfield", IsMust = true } } 
                ,{ "プロジェクト固定値", new ColMapping() { FieldName = "project", IsMust = false, Width = 40 } } 
                ,{ "口座フィールド", new ColMapping() { FieldName = "kozafield", IsMust = true } }

                ,{ "口座固定値", new ColMapping() { FieldName = "koza", IsMust = false, Width = 14 } }
                ,{ "取引先フィールド", new ColMapping() { FieldName = "torihikisakifield", IsMust = true } }
                ,{ "取引先固定値", new ColMapping() { FieldName = "torihikisaki", IsMust = false, Width = 20 } } 
                ,{ "メモ", new ColMapping() { FieldName = "memo", IsMust = false, Width = 50 } } 
                ,{ "表示順", new ColMapping() { FieldName = "hyojijun", IsMust = true, Width = 4 } }
                ,{ "廃止ﾌﾗｸﾞ", new ColMapping() { FieldName = "haishifg", IsMust = true, Width = 1 } }
            };

            // The parent code is picked from the subject search dialog rather than a category
            // list, and the kamokucd column of the chosen row is used.
            storageColumns["親科目cd"].SelectAction = delegate()
            {
                FormKensaku ken = CallemexMainDlg.DlgKamokuKensaku;
                ken.KetteiFunc = delegate(System.Data.DataSet srcDs)
                {
                    // Runs when the dialog confirms a choice and takes only the first row of the
                    // first table, so an empty result throws on Rows[0]. The value goes into
                    // whichever grid cell is current at that moment.
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kamokucd"];
                };
                ReShowDlg(ken);
            };

            // Each category-based column below follows one shape: take DlgKbnKensaku, set KbnType
            // on its model to this column's category string, then register the callback and show
            // the dialog. KbnType is reassigned on every click because the same dialog property
            // serves nine columns with different strings.
            storageColumns["科目分類cd"].SelectAction = delegate()
            {
                FormKensaku ken = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)ken.Model).KbnType = "KAMOKUBUNRUIKB";
                ken.KetteiFunc = delegate(System.Data.DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(ken);
            };

            storageColumns["補助科目フィールド"].SelectAction = delegate()
            {
                FormKensaku ken = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)ken.Model).KbnType = "HOJOKAMOKUFIELDKB";
                ken.KetteiFunc = delegate(System.Data.DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(ken);
            };

            storageColumns["部署フィールド"].SelectAction = delegate()
            {
                FormKensaku ken = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)ken.Model).KbnType = "BUSHOFIELDKB";
                ken.KetteiFunc = delegate(System.Data.DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(ken);
            };

            storageColumns["消費税率フィールド"].SelectAction = delegate()
            {
                FormKensaku ken = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)ken.Model).KbnType = "SHOHIZEIRITSUFIELDKB";
                ken.KetteiFunc = delegate(System.Data.DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(ken);
            };

            storageColumns["摘要フィールド"].SelectAction = delegate()
            {
                FormKensaku ken = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)ken.Model).KbnType = "TEKIYOFIELDKB";
                ken.KetteiFunc = delegate(System.Data.DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(ken);
            };

            storageColumns["プロジェクトフィールド"].SelectAction = delegate()
            {
                FormKensaku ken = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)ken.Model).KbnType = "PROJECTFIELDKB";
                ken.KetteiFunc = delegate(System.Data.DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(ken);
            };

            storageColumns["口座フィールド"].SelectAction = delegate()
            {
                FormKensaku ken = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)ken.Model).KbnType = "KOZAFIELDKB";
                ken.KetteiFunc = delegate(System.Data.DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(ken);
            };

            storageColumns["取引先フィールド"].SelectAction = delegate()
            {
                FormKensaku ken = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)ken.Model).KbnType = "TORIHIKISAKIFIELDKB";
                ken.KetteiFunc = delegate(System.Data.DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(ken);
            };

            // 廃止ﾌﾗｸﾞ is also chosen from the category search with HAISHIFG, the same string the
            // account and lot masters use for this column.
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
            // The parameters come from GetParam, which validates the header first, so the list
            // reflects what is currently typed in the header boxes.
            var paramList = GetParam();

            DataTable result = db.ExecuteQuery("KanjoKamokuMaster.GetKanjoKamokuMaster", paramList);

            return result;
        }

        protected override Dictionary<string, object> GetParam()
        {
            // 2026/04/09
            _header.Focus();
            // Focusing the header and calling ValidateChildren raises the Validating and Validated
            // events of its child controls, so any pending edit handling runs before their Text is
            // read below.
            _header.ValidateChildren();

            // Both text filters are wrapped in % on each side. Under a LIKE comparison they match
            // anywhere in the value, and an empty box becomes "%%", which matches every non-null
            // value. haishifg is always sent as 1.
            Dictionary<string, object> ret = new Dictionary<string, object>()
            {
                { "haishifg", 1 }
                ,{ "kamokucd", "%" + _header.textBoxKamokuCd.Text + "%" }
                ,{ "kamokumei", "%" + _header.textBoxKamokuMei.Text + "%" }
            }; 
            return ret;
        }

        protected override DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            DbAccess db = DbAccess.GetInstance();
            DataTable srcData = db.ExecuteQuery("KanjoKamokuMaster.CheckCd", dbParam);
            return srcData;
        }

        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            DbAccess db = DbAccess.GetInstance();
            DataTable srcData = db.ExecuteQuery("KanjoKamokuMaster.CheckExist", dbParam);
            return srcData;
        }

        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, Dictionary<string, object> dbParam, Dictionary<int, string> repStr)
        {
            int rec = execNonQuery("KanjoKamokuMaster.InsertKanjoKamoku", dbParam, repStr);
            // The log entry is written only after execNonQuery returns, so a throwing insert
            // leaves no entry. The message records the returned count, e.g. "追加件数 1" for one
            // inserted row.
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("追加件数 {0}", rec), 1);

            return rec;
        }

        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, Dictionary<string, object> dbParam)
        {
            int rec = execNonQuery("KanjoKamokuMaster.UpdateKanjoKamoku", dbParam);
            // Update is logged with the same Toroku kind as insert, but its message carries the
            // updating user ID. dbParam must therefore contain a koshinuserid key with a non-null
            // value, or this line throws after the update has already run.
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("ユーザーID {0}", dbParam["koshinuserid"].ToString()), 1);

            return rec;
        }
    }
}
