/*
 * Maintains set-item master records by overriding the customer-master model it derives from. It
 * supplies the function code and title, the map from grid captions to database fields, and the
 * named queries for loading, checking, inserting and updating rows. Each write also adds an
 * operation-log entry. GetMasterData reads its filters through GetParam, while the column map
 * attaches lookup actions that open a shared search dialog and write the chosen code into the
 * grid's current cell.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// セット品マスタ
    /// </summary>
    public class MasterModelSethin : MasterModelTokuisaki
    {
        #region パブリックメソッド & プロパティー
        /// <summary>
        /// Both write methods pass this code to InsertSosaLog, so their log entries are recorded
        /// under this function.
        /// </summary>
        public override string GetKinoCd()
        {
            return "X000000026";
        }

        public override string Title
        {
            get { return "セット品マスタ"; }
        }

        public override UserControl GetMasterHeaderLayout()
        {
            return _header;
        }

        /// <summary>
        /// モデル専用のメンテナンスダイアログを返す
        /// </summary>
        /// <returns></returns>
        public override FormMaster GetMasterDlg()
        {
            // Walks three Parent links up from the header control and casts the result. The header
            // must be hosted exactly that deep inside a FormMaster; otherwise a null parent or a
            // different form type throws.
            return (FormMaster)(GetMasterHeaderLayout().Parent.Parent.Parent);
        }
        #endregion

        public override IErrorCheckMaster GetCheckModel()
        {
            // Creates a new check object on every call, bound to this model instance.
            return new CheckModelMaster(this);
        }

        #region プロテクテッドメソッド

        protected override Dictionary<string, ColMapping> GetColMap()
        {
            // Keys are the grid column captions. The two entries with Pkey set, hinmokucd and
            // sethinno, together identify a record, and all five entries are marked IsMust.
            Dictionary<string, ColMapping> dic = new Dictionary<string, ColMapping>()
            {
                {
                    "品目cd",
                    new ColMapping()
                    {
                        FieldName = "hinmokucd",
                        IsMust = true,
                        Pkey = true,
                    }
                },
                {
                    "セット品no",
                    new ColMapping()
                    {
                        FieldName = "sethinno",
                        IsMust = true,
                        Pkey = true,
                    }
                },
                {
                    "セット品目cd",
                    new ColMapping()
                    {
                        FieldName = "sethinmokucd",
                        IsMust = true,
                    }
                },
                {
                    "数量",
                    new ColMapping()
                    {
                        FieldName = "suryo",
                        IsMust = true,
                    }
                },
                {
                    "廃止ﾌﾗｸﾞ",
                    new ColMapping()
                    {
                        FieldName = "haishifg",
                        IsMust = true,
                    }
                },
            };

            //--------------------------------
            // 品目cd
            dic["品目cd"].SelectAction = new Action(() =>
            {
                // DlgHinmokuKensaku is one shared dialog, so KetteiFunc is reassigned each time an
                // action runs; the handler from the last action to run is the one that fires.
                FormKensaku dlg = CallemexMainDlg.DlgHinmokuKensaku;

                dlg.KetteiFunc = delegate (DataSet srcDs)
                {
                    // Reads row 0 of the first table, so the dialog must pass back at least one
                    // row or the indexer throws.
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["hinmokucd"];
                };

                ReShowDlg(dlg);
            });
            //--------------------------------
            // セット品目cd
            dic["セット品目cd"].SelectAction = new Action(() =>
            {
                FormKensaku dlg = CallemexMainDlg.DlgHinmokuKensaku;

                dlg.KetteiFunc = delegate (DataSet srcDs)
                {
                    // The same item search as the first action, but the chosen code lands in
                    // whichever cell is current, normally the set-item code column.
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["hinmokucd"];
                };

                ReShowDlg(dlg);
            });
            //--------------------------------
            // 廃止ﾌﾗｸﾞ
            dic["廃止ﾌﾗｸﾞ"].SelectAction = new Action(() =>
            {
                // The shared class-search dialog is narrowed to the HAISHIFG class type before it
                // is shown. Its Model must be a KensakuModelKbn, or the cast throws.
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "HAISHIFG";

                dlg.KetteiFunc = delegate (DataSet srcDs)
                {
                    // Writes the kbcd field of the chosen class row into the current cell.
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };

                ReShowDlg(dlg);
            });

            return dic;
        }

        protected override DataTable GetMasterData()
        {
            DbAccess dba = DbAccess.GetInstance();
            Dictionary<string, object> param = GetParam();
            // The query takes the three filters from GetParam, which validates the header before
            // reading it.
            return dba.ExecuteQuery("SethinMaster.GetSethinMaster", param);
        }

        protected override Dictionary<string, object> GetParam()
        {
            _header.Focus();
            _header.ValidateChildren();
            // The text is used as typed, not trimmed, so surrounding spaces become part of the
            // pattern. The checkbox maps to 1 when checked and 0 otherwise.
            Dictionary<string, object> dic = new Dictionary<string, object>() { 
                {"hinmokucd", "%" + _header.textBoxHinmokuCd.Text + "%"},
                {"hinmokumei", "%" + _header.textBoxHinmokumei.Text + "%"},
                {"haishifg", _header.checkBoxHaishiHyoji.Checked?1:0},
            };
            return dic;
        }

        protected override DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            return DbAccess.GetInstance().ExecuteQuery("SetHinMaster.CheckCd", dbParam);
        }

        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            return DbAccess.GetInstance().ExecuteQuery("SetHinMaster.CheckExist", dbParam);
        }

        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, Dictionary<string, object> dbParam, Dictionary<int, string> repStr)
        {
            // The insert is given the replacement strings in repStr as well as dbParam. The
            // returned count is then logged, so three inserted rows produce "追加件数 3".
            int retVal = execNonQuery("SetHinMaster.InsertHinmoku", dbParam, repStr);
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("追加件数 {0}", retVal), 1);
            return retVal;
        }

        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, Dictionary<string, object> dbParam)
        {
            // dbParam must contain hinmokucd and sethinno, because the log message indexes both.
            // For item A1 and number 2, the message reads "品目 A1 品目no 2".
            int retVal = execNonQuery("SetHinMaster.UpdateHinmoku", dbParam);
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku,
                string.Format("品目 {0} 品目no {1}", dbParam["hinmokucd"].ToString(),
                    dbParam["sethinno"]), 1);
            return retVal;
        }
        #endregion

        #region プライベートプロパティ

        /// <summary>
        /// 画面レイアウト
        /// </summary>
        private HeaderMstSethin _header = new HeaderMstSethin();
        #endregion
    }
}
