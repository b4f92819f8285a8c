/*
 * Sets up the item master screen on the MasterModelTokuisaki hooks, using "HinmokuMaster.*"
 * statements and a header with code, name and retirement-checkbox filters. Its column map is the
 * largest of these screens. Twelve columns get a SelectAction that opens a search dialog; the
 * dialog's KetteiFunc writes one column of the first result row into the grid's current cell. Five
 * of those use the shared class-code search with a different KbnType each time. GetMasterData
 * builds its parameters through GetParam. Insert and update each run through a caller-supplied
 * delegate and then write an operation log entry under this screen's function code.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 品目マスタ登録確認ダイアログ
    /// </summary>
    public class MasterModelHinmoku : MasterModelTokuisaki
    {

        #region Variables, Properties

        public override string GetKinoCd()
        {
            // InsertRecord and UpdateRecord pass this code to the operation log.
            return "X000000005";
        }

        public override string Title
        {
            get
            {
                return "品目マスタ";
            }
        }

        /// <summary>
        /// Held for the model's lifetime. GetParam reads its boxes, and GetMasterDlg walks up from
        /// it to the form.
        /// </summary>
        private HeaderMstHinmoku _header = new HeaderMstHinmoku();
        public override UserControl GetMasterHeaderLayout()
        {
            return _header;
        }

        /// <summary>
        /// マスタ画面を取得します
        /// </summary>
        /// <returns></returns>
        public override FormMaster GetMasterDlg()
        {
            // Expects the header to be hosted three Parent levels below a FormMaster. An unhosted
            // header yields null, and another ancestor type throws InvalidCastException.
            return (FormMaster)GetMasterHeaderLayout().Parent.Parent.Parent;
        }

        public override IErrorCheckMaster GetCheckModel()
        {
            return new CheckModelMaster(this);
        }

        #endregion

        #region Methods
        /// <summary>
        /// カラム情報マッピングファイルを定義する
        /// 品目cd	半角英数	15	○ Pkey
        /// 親品目cd	半角英数	10	
        /// 品目名	全角文字	40	○
        /// カナ名	全角文字	40	○
        /// 規格	全角英数文字	40
        /// 型番	全角英数文字	40  初期値:半角スペース
        /// 定価	数値	        9
        /// 備考	全角文字	200 初期値:半角スペース
        /// デフォルト荷姿cd	半角数字	2	
        /// デフォルト単位cd	半角数字	2	
        /// 在庫管理の単位cd	半角数字	2	
        /// デフォルト出庫倉庫cd	半角数字	2	
        /// デフォルト入庫倉庫cd	半角数字	2
        /// デフォルト仕入先cd	半角数字	4	
        /// 会計分類cd	半角数字	2	
        /// 適正在庫数量	数値	10	初期値:0
        /// 自動発注数量	数値	10	初期値:0
        /// 標準原価単価	数値	9
        /// 課税区分	半角数字	1	1
        /// 消費税率	半角数字	3	10
        /// 在庫管理フラグ	半角英数	1	        1
        /// 在庫単価計算区分	半角数字	1	1
        /// 粗利警告上限閾値％	半角数字	3	初期値:null
        /// 粗利警告下限閾値％	半角数字	3	初期値:null
        /// 廃止フラグ	半角数字	1	        0
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<string, ColMapping> GetColMap()
        {
            // Only 品目cd carries Pkey. A single-space NullValue is set on 親品目cd, 規格, 型番 and 備考, and
            // no entry here sets Width. The captions are reused as lookup keys in the SelectAction
            // assignments below, so a renamed caption must be renamed there too.
            Dictionary<string, ColMapping> colMap = new Dictionary<string, ColMapping>()
            {
                { "品目cd", new ColMapping{FieldName ="hinmokucd", IsMust = true, Pkey=true }},
                { "親品目cd", new ColMapping{FieldName ="oyahinmokucd", IsMust = false, NullValue=" "}},
                { "品目名", new ColMapping{FieldName ="hinmokumei", IsMust = true }},
                { "カナ名", new ColMapping{FieldName ="kanamei", IsMust = true }},
                { "規格", new ColMapping{FieldName ="kikaku", IsMust = false, NullValue=" "}},
                { "型番", new ColMapping{FieldName ="kataban", IsMust = false , NullValue=" "}},
                { "定価", new ColMapping{FieldName ="teika", IsMust = false }},
                { "備考", new ColMapping{FieldName ="biko", IsMust = false , NullValue=" "}},
                { "デフォルト荷姿cd", new ColMapping{FieldName ="nisugatacd", IsMust = true}},
                { "デフォルト単位cd", new ColMapping{FieldName ="tanicd", IsMust = true}},
                { "在庫管理の単位cd", new ColMapping{FieldName ="tanicdzaiko", IsMust = true}},
                { "デフォルト出庫倉庫cd", new ColMapping{FieldName ="shukkosokocd", IsMust = true}},
                { "デフォルト入庫倉庫cd", new ColMapping{FieldName ="nyukosokocd", IsMust = true}},
                { "デフォルト仕入先cd", new ColMapping{FieldName ="shiiresakicd", IsMust = true}},
                { "会計分類cd", new ColMapping{FieldName ="kaikeibunruicd", IsMust = true}},
                { "適正在庫数量", new ColMapping{FieldName ="tekiseizaikosu", IsMust = false}},
                { "自動発注数量", new ColMapping{FieldName ="jidohatchusuryo", IsMust = false}},
                { "標準原価単価", new ColMapping{FieldName ="hyojungenkatanka", IsMust = true}},
                { "課税区分", new ColMapping{FieldName ="kazeikb", IsMust = true}},
                { "消費税率", new ColMapping{FieldName ="shohizeiritsu", IsMust = true}},
                { "在庫管理フラグ", new ColMapping{FieldName ="zaikokanrifg", IsMust = true}},
                { "在庫単価計算区分", new ColMapping{FieldName ="zaikotankakeisankb", IsMust = true}},
                { "粗利警告上限閾値％", new ColMapping{FieldName ="ararijogen", IsMust = false}},
                { "粗利警告下限閾値％", new ColMapping{FieldName ="ararikagen", IsMust = false}},
                { "廃止ﾌﾗｸﾞ", new ColMapping{FieldName ="haishifg", IsMust = true}}
            };

            // The parent item is chosen from the item search itself. Its callback copies hinmokucd
            // from the first row into the cell that is current when the callback runs.
            colMap["親品目cd"].SelectAction = delegate ()
            {
                FormKensaku dlg = CallemexMainDlg.DlgHinmokuKensaku;
                dlg.KetteiFunc = delegate (DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["hinmokucd"];
                };
                ReShowDlg(dlg);
            };
            // The packing-style search returns nisugatacd for the current cell.
            colMap["デフォルト荷姿cd"].SelectAction = delegate ()
            {
                FormKensaku dlg = CallemexMainDlg.DlgNisugataKensaku;
                dlg.KetteiFunc = delegate (DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["nisugatacd"];
                };
                ReShowDlg(dlg);
            };

            // This column and 在庫管理の単位cd both open DlgTaniKensaku and read tanicd. They differ only
            // in which column's action is assigned, and each writes to whatever cell is current.
            colMap["デフォルト単位cd"].SelectAction = delegate ()
            {
                FormKensaku dlg = CallemexMainDlg.DlgTaniKensaku;
                dlg.KetteiFunc = delegate (DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["tanicd"];
                };
                ReShowDlg(dlg);
            };

            colMap["在庫管理の単位cd"].SelectAction = delegate ()
            {
                FormKensaku dlg = CallemexMainDlg.DlgTaniKensaku;
                dlg.KetteiFunc = delegate (DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["tanicd"];
                };
                ReShowDlg(dlg);
            };
            // The outgoing and incoming warehouse columns share DlgSokoKensaku and both read
            // sokocd.
            colMap["デフォルト出庫倉庫cd"].SelectAction = delegate ()
            {
                FormKensaku dlg = CallemexMainDlg.DlgSokoKensaku;
                dlg.KetteiFunc = delegate (DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["sokocd"];
                };
                ReShowDlg(dlg);
            };

            colMap["デフォルト入庫倉庫cd"].SelectAction = delegate ()
            {
                FormKensaku dlg = CallemexMainDlg.DlgSokoKensaku;
                dlg.KetteiFunc = delegate (DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["sokocd"];
                };
                ReShowDlg(dlg);
            };

            // The supplier search's callback puts shiiresakicd into the current cell.
            colMap["デフォルト仕入先cd"].SelectAction = delegate ()
            {
                FormKensaku dlg = CallemexMainDlg.DlgShiiresakiKensaku;
                dlg.KetteiFunc = delegate (DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["shiiresakicd"];
                };
                ReShowDlg(dlg);
            };

            // Each class-code column assigns its own KbnType just before showing the shared
            // dialog. This one uses "KAIKEIBUNRUIKB", and the kbcd of the chosen row goes into the
            // current cell.
            colMap["会計分類cd"].SelectAction = delegate ()
            {
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "KAIKEIBUNRUIKB";
                dlg.KetteiFunc = delegate (DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };

            // Same pattern as the column above, with KbnType "KAZEIKB".
            colMap["課税区分"].SelectAction = delegate ()
            {
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "KAZEIKB";
                dlg.KetteiFunc = delegate (DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };

            // Same pattern again, with KbnType "ZAIKOKANRIFG".
            colMap["在庫管理フラグ"].SelectAction = delegate ()
            {
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "ZAIKOKANRIFG";
                dlg.KetteiFunc = delegate (DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };

            // Same pattern again, with KbnType "ZAIKOTANKAKEISANKB".
            colMap["在庫単価計算区分"].SelectAction = delegate ()
            {
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "ZAIKOTANKAKEISANKB";
                dlg.KetteiFunc = delegate (DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };

            // Same pattern for the retirement flag, with KbnType "HAISHIFG".
            colMap["廃止ﾌﾗｸﾞ"].SelectAction = delegate ()
            {
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "HAISHIFG";
                dlg.KetteiFunc = delegate (DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };

            return colMap;
        }

        protected override DataTable GetMasterData()
        {
            DbAccess dba = DbAccess.GetInstance();
            Dictionary<string, object> dbParam = GetParam();
            return dba.ExecuteQuery("HinmokuMaster.GetHinmokuMaster", dbParam);
        }

        /// <summary>
        /// 抽出条件をディクショナリに変換する
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<string, object> GetParam()
        {
            // Focus and then ValidateChildren run validation on the header's controls, so pending
            // edits are processed before the filters are read.
            _header.Focus();
            _header.ValidateChildren();

            // The code and name filters are wrapped in the SQL wildcard %, so "A1" becomes "%A1%"
            // and an empty box becomes "%%". A checked retirement box sends 1, otherwise 0.
            Dictionary<string, object> dbParam = new Dictionary<string, object>
            {
                { "hinmokucd", "%" + _header.textBoxHinmokuCd.Text + "%" },
                { "hinmokumei", "%" + _header.textBoxHinmokumei.Text + "%" },
                { "haishifg", _header.checkBoxHaishiHyoji.Checked ? 1 : 0 }
            };

            return dbParam;
        }
        protected override DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            return DbAccess.GetInstance().ExecuteQuery("HinmokuMaster.CheckCd", dbParam);
        }

        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            return DbAccess.GetInstance().ExecuteQuery("HinmokuMaster.CheckExist", dbParam);
        }

        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, Dictionary<string, object> dbParam, Dictionary<int, string> repStr)
        {
            int i = execNonQuery("HinmokuMaster.InsertHinmoku", dbParam, repStr);
            // Logs the affected count after the insert returns; nothing is logged if execNonQuery
            // throws.
            CommonDbFunc.InsertSosaLog(this.GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("追加件数 {0}", i), 1);
            return i;
        }

        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, Dictionary<string, object> dbParam)
        {
            int i = execNonQuery("HinmokuMaster.UpdateHinmoku", dbParam);
            // dbParam must contain "hinmokucd" and "hinmokumei". For example, "H001" and "ボルト" log
            // as "品目 H001 ボルト". A null code throws on ToString, while a null name is formatted as
            // empty.
            CommonDbFunc.InsertSosaLog(this.GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("品目 {0} {1}", dbParam["hinmokucd"].ToString(), dbParam["hinmokumei"]), 1);
            return i;
        }
        #endregion
    }
}
