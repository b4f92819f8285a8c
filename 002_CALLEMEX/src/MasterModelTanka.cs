/*
 * Sets up the common master-maintenance screen for the 単価 master, whose rows are identified by
 * five code columns together. Five of the ten columns open a dedicated search dialog. The other
 * two tax columns and the flag column reuse the shared code-search dialog, switched to KAZEIKB or
 * HAISHIFG. Every callback copies one field of the first returned row into the current grid cell.
 * GetParam builds pattern filters for the five key codes from the header, GetMasterData lists rows
 * with them, and the check, insert and update methods run TankaMaster statements, with inserts and
 * updates also writing an operation log entry.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class MasterModelTanka : MasterModelTokuisaki
    {
        /// <summary>
        /// Kept for the life of the model. It is the header shown on screen and the only source of
        /// the five code filters that GetParam reads.
        /// </summary>
        private HeaderMstTanka _header = new HeaderMstTanka();

        public override string GetKinoCd()
        {
            return "X000000013";
        }

        public override string Title => "単価マスタ";

        public override UserControl GetMasterHeaderLayout()
        {
            return _header;
        }

        public override FormMaster GetMasterDlg()
        {
            // Valid only while the header is nested exactly three parents below a FormMaster.
            // Otherwise the cast throws, or a null parent throws.
            return (FormMaster)GetMasterHeaderLayout().Parent.Parent.Parent;
        }

        public override IErrorCheckMaster GetCheckModel()
        {
            return new CheckModelMaster(this);
        }

        protected override Dictionary<string, ColMapping> GetColMap()
        {
            // 品目cd, 取引先cd, 荷姿cd, 単価ランクcd and 単位cd are all Pkey, so a row is identified by the five
            // together. Two of them, 取引先cd and 単価ランクcd, are not required and carry NullValue " ".
            // Of the non-key columns, only 仕入課税区分 is optional, and only 廃止ﾌﾗｸﾞ sets a Width.
            Dictionary<string, ColMapping> retDictionary = new Dictionary<string, ColMapping>
            {
                { "品目cd", new ColMapping { FieldName = "hinmokucd", IsMust = true, Pkey = true } },
                { "取引先cd", new ColMapping { FieldName = "torihikisakicd", IsMust = false, Pkey = true, NullValue = " " } },
                { "荷姿cd", new ColMapping { FieldName = "nisugatacd", IsMust = true, Pkey = true } },
                { "単価ランクcd", new ColMapping { FieldName = "tankarankcd", IsMust = false, Pkey = true, NullValue = " " } },
                { "単位cd", new ColMapping { FieldName = "tanicd", IsMust = true, Pkey = true } },
                { "売上単価", new ColMapping { FieldName = "uriagetanka", IsMust = true } },
                { "仕入単価", new ColMapping { FieldName = "shiiretanka", IsMust = true } },
                { "売上課税区分", new ColMapping { FieldName = "uriagekazeikb", IsMust = true } },
                { "仕入課税区分", new ColMapping { FieldName = "shiirekazeikb", IsMust = false } },
                { "廃止ﾌﾗｸﾞ", new ColMapping { FieldName = "haishifg", IsMust = true, Width = 1 } }
            };

            // 品目
            retDictionary["品目cd"].SelectAction = () =>
            {
                // Each code column below has its own search dialog. Its callback reads the column
                // of the same name from row 0, so the returned set needs at least one row.
                FormKensaku ksk = CallemexMainDlg.DlgHinmokuKensaku;
                // Assigning with = replaces any callback the 品目 search dialog still held from
                // earlier use. The code goes into whichever cell is current when the choice is
                // confirmed.
                ksk.KetteiFunc = srcDs =>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["hinmokucd"];
                };

                ReShowDlg(ksk);
            };

            // 取引先
            retDictionary["取引先cd"].SelectAction = () =>
            {
                // The 取引先 column is optional, but choosing from its search still writes
                // torihikisakicd from the first returned row into the current cell.
                FormKensaku ksk = CallemexMainDlg.DlgTorihikisakiKensaku;
                ksk.KetteiFunc = srcDs =>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["torihikisakicd"];
                };

                ReShowDlg(ksk);
            };

            // 荷姿
            retDictionary["荷姿cd"].SelectAction = () =>
            {
                // Same pattern for 荷姿: the first row's nisugatacd is copied into the current cell.
                FormKensaku ksk = CallemexMainDlg.DlgNisugataKensaku;
                ksk.KetteiFunc = srcDs =>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["nisugatacd"];
                };

                ReShowDlg(ksk);
            };

            // 単価ランク
            retDictionary["単価ランクcd"].SelectAction = () =>
            {
                // The 単価ランク search fills the second optional key column with tankarankcd from the
                // first returned row.
                FormKensaku ksk = CallemexMainDlg.DlgTankaRankKensaku;
                ksk.KetteiFunc = srcDs =>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["tankarankcd"];
                };

                ReShowDlg(ksk);
            };

            // 単位
            retDictionary["単位cd"].SelectAction = () =>
            {
                // The last key column, 単位cd, is filled from tanicd of the first returned row.
                FormKensaku ksk = CallemexMainDlg.DlgTaniKensaku;
                ksk.KetteiFunc = srcDs =>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["tanicd"];
                };

                ReShowDlg(ksk);
            };

            // 売上課税区分
            retDictionary["売上課税区分"].SelectAction = () =>
            {
                FormKensaku ksk = CallemexMainDlg.DlgKbnKensaku;
                KensakuModelKbn kmk = (KensakuModelKbn)ksk.Model;
                // 売上課税区分 and 仕入課税区分 both switch the shared code-search dialog to KAZEIKB, so both
                // columns offer the same list of codes.
                kmk.KbnType = "KAZEIKB";
                ksk.KetteiFunc = srcDs =>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };

                ReShowDlg(ksk);
            };

            // 仕入課税区分
            retDictionary["仕入課税区分"].SelectAction = () =>
            {
                FormKensaku ksk = CallemexMainDlg.DlgKbnKensaku;
                KensakuModelKbn kmk = (KensakuModelKbn)ksk.Model;
                // KbnType is set again here because the dialog object is shared: the 廃止ﾌﾗｸﾞ action
                // changes it to HAISHIFG.
                kmk.KbnType = "KAZEIKB";
                ksk.KetteiFunc = srcDs =>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };

                ReShowDlg(ksk);
            };

            // 廃止フラグ
            retDictionary["廃止ﾌﾗｸﾞ"].SelectAction = () =>
            {
                FormKensaku ksk = CallemexMainDlg.DlgKbnKensaku;
                KensakuModelKbn kmk = (KensakuModelKbn)ksk.Model;
                // Switches the shared dialog to HAISHIFG. Without this step, the tax type could
                // still be set from a previous tax-column search.
                kmk.KbnType = "HAISHIFG";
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

            // Uses the six parameters built by GetParam, which match on the five key codes but not
            // on prices or tax codes.
            return dba.ExecuteQuery("TankaMaster.GetTankaMaster", dbParam);
        }

        protected override Dictionary<string, object> GetParam()
        {
            _header.Focus();
            _header.ValidateChildren();

            // Each of the five code boxes is wrapped in %: "A1" becomes "%A1%", and an empty box
            // becomes "%%". haishifg is fixed at 1, and there is no name filter.
            Dictionary<string, object> retDictionary = new Dictionary<string, object>
            {
                { "haishifg", 1 },
                { "hinmokucd", "%" + _header.textBoxHinmokuCd.Text + "%" },
                { "torihikisakicd", "%" + _header.textBoxTorihikisakiCd.Text + "%" },
                { "nisugatacd", "%" + _header.textBoxNisugataCd.Text + "%" },
                { "tankarankcd", "%" + _header.textBoxTankaRankCd.Text + "%" },
                { "tanicd", "%" + _header.textBoxTaniCd.Text + "%" }
            };

            return retDictionary;
        }

        protected override DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            DbAccess dba = DbAccess.GetInstance();

            return dba.ExecuteQuery("TankaMaster.CheckCd", dbParam);
        }

        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            DbAccess dba = DbAccess.GetInstance();

            return dba.ExecuteQuery("TankaMaster.CheckExist", dbParam);
        }

        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, Dictionary<string, object> dbParam, Dictionary<int, string> repStr)
        {
            int ret = execNonQuery("TankaMaster.InsertTanka", dbParam, repStr);
            // The insert count is recorded, e.g. 4 rows gives "追加件数 4". Because the log call comes
            // after the insert, a thrown insert leaves no log entry.
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("追加件数 {0}", ret), 1);
            return ret;
        }

        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, Dictionary<string, object> dbParam)
        {
            int ret = execNonQuery("TankaMaster.UpdateTanka", dbParam);
            // dbParam must include koshinuserid, or KeyNotFoundException is thrown after the
            // update has already run, skipping the log.
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("ユーザーID {0}", dbParam["koshinuserid"].ToString()), 1);
            return ret;
        }
    }
}
