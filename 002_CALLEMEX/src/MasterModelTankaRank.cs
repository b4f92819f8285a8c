/*
 * Sets up the common master-maintenance screen for the 単価ランク master by overriding
 * MasterModelTokuisaki with its own header, grid columns, filters and TankaRankMaster statements.
 * GetMasterData calls GetParam, which validates the header and turns its code and name boxes into
 * pattern parameters before the list query runs. The 廃止ﾌﾗｸﾞ column reuses the shared code-search
 * dialog and writes the chosen code into the current cell. Inserts and updates log an operation
 * entry once their statement has returned.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 単価ランクマスタ設作成画面
    /// </summary>
    public class MasterModelTankaRank : MasterModelTokuisaki
    {
        /// <summary>
        /// One instance per model. It is handed out by GetMasterHeaderLayout and read by GetParam,
        /// so both work on the same controls.
        /// </summary>
        private HeaderMstTankaRank _header = new HeaderMstTankaRank();

        public override string GetKinoCd()
        {
            return "X000000012";
        }

        public override string Title => "単価ランクマスタ";

        public override UserControl GetMasterHeaderLayout()
        {
            return _header;
        }

        public override FormMaster GetMasterDlg()
        {
            // Relies on the header being exactly three container levels inside a FormMaster. A
            // different layout makes the cast or the parent chain throw.
            return (FormMaster)GetMasterHeaderLayout().Parent.Parent.Parent;
        }

        public override IErrorCheckMaster GetCheckModel()
        {
            // A fresh CheckModelMaster tied to this model is returned on each call.
            return new CheckModelMaster(this);
        }

        /// <summary>
        /// ColumnName-列定義情報Dictionaryを生成
        /// </summary>
        /// <returns>ColumnName-列定義情報Dictionaryを生成</returns>
        protected override Dictionary<string, ColMapping> GetColMap()
        {
            // 単価ランクcd alone is the key, and all three columns are required. The name column is
            // given a wider Width, 20, than the 荷姿 and 単位 name columns, which use 10.
            Dictionary<string, ColMapping> retDictionary = new Dictionary<string, ColMapping>
            {
                { "単価ランクcd", new ColMapping { FieldName = "tankarankcd", IsMust = true, Pkey = true, Width = 4 } },
                { "単価ランク名", new ColMapping { FieldName = "tankarankmei", IsMust = true, Width = 20 } },
                { "廃止ﾌﾗｸﾞ", new ColMapping { FieldName = "haishifg", IsMust = true, Width = 1 } }
            };

            // 廃止フラグ
            retDictionary["廃止ﾌﾗｸﾞ"].SelectAction = () =>
            {
                FormKensaku ksk = CallemexMainDlg.DlgKbnKensaku;
                KensakuModelKbn kmk = (KensakuModelKbn)ksk.Model;
                // The shared code-search dialog is set to HAISHIFG on every use, because other
                // columns may have left it on another type.
                kmk.KbnType = "HAISHIFG";
                // This replaces the earlier callback. It copies kbcd from the first row, so an
                // empty result would throw at Rows[0].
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

            // The filter is rebuilt from the header on each load through GetParam.
            return dba.ExecuteQuery("TankaRankMaster.GetTankaRankMaster", dbParam);
        }

        /// <summary>
        /// パラメーターを取得
        /// </summary>
        /// <returns>パラメーター</returns>
        protected override Dictionary<string, object> GetParam()
        {
            // ValidateChildren raises validation on the header's controls before the two text
            // boxes are read.
            _header.Focus();
            _header.ValidateChildren();

            // For example, code box "R" gives "%R%", and an empty name box gives "%%". haishifg is
            // always 1.
            Dictionary<string, object> retDictionary = new Dictionary<string, object>
            {
                { "haishifg", 1 },
                { "tankarankcd", "%" + _header.textBoxTankaRankCd.Text + "%" },
                { "tankarankmei", "%" + _header.textBoxTankaRankMei.Text + "%" }
            };

            return retDictionary;
        }

        protected override DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            DbAccess dba = DbAccess.GetInstance();

            return dba.ExecuteQuery("TankaRankMaster.CheckCd", dbParam);
        }

        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            DbAccess dba = DbAccess.GetInstance();

            return dba.ExecuteQuery("TankaRankMaster.CheckExist", dbParam);
        }

        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, Dictionary<string, object> dbParam, Dictionary<int, string> repStr)
        {
            int ret = execNonQuery("TankaRankMaster.InsertTankaRank", dbParam, repStr);
            // Logs the number of inserted rows, e.g. "追加件数 1". The entry is written only when
            // execNonQuery returns normally.
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("追加件数 {0}", ret), 1);
            return ret;
        }

        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, Dictionary<string, object> dbParam)
        {
            int ret = execNonQuery("TankaRankMaster.UpdateTankaRank", dbParam);
            // Reads koshinuserid from dbParam after the update. A missing key throws at this
            // point, after the update has run, and no log entry is written.
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("ユーザーID {0}", dbParam["koshinuserid"].ToString()), 1);
            return ret;
        }
    }
}
