/*
 * Sets up the class-code master screen on the MasterModelTokuisaki hooks, using "KbnMaster.*"
 * statements. A row is keyed by the type and code columns together. The search sends a fixed
 * retirement flag plus wildcard filters on type and code taken from the header. One lookup column,
 * the retirement flag, fills the grid's current cell from the class-code search. Insert and update
 * run through caller-supplied delegates and then write an operation log entry under this screen's
 * function code.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 区分マスタ登録確認ダイアログ
    /// </summary>
    public class MasterModelKbn : MasterModelTokuisaki
    {

        #region Variables, Properties

        public override string GetKinoCd()
        {
            // Tags the operation log entries written by InsertRecord and UpdateRecord.
            return "X000000015";
        }

        public override string Title
        {
            get
            {
                return "区分マスタ";
            }
        }

        private HeaderMstKbn _header = new HeaderMstKbn();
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
            // Requires the header to already be hosted three Parent levels below a FormMaster;
            // otherwise this yields null or throws InvalidCastException.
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
        /// 1.2.9.17	区分cd	半角数字	3	○ Pkey
        /// 1.2.9.18	区分名	全角	20	○
        /// 1.2.9.19	備考	全角文字	255	
        /// 1.2.9.20	廃止ﾌﾗｸﾞ	半角数字	1	○ default:0 入力チェック:0or1
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<string, ColMapping> GetColMap()
        {
            // 区分タイプ and 区分cd both carry Pkey, so a record is identified by the pair. The captions
            // must match the lookup in the SelectAction assignment below.
            Dictionary<string, ColMapping> colMap = new Dictionary<string, ColMapping>()
            {
                { "区分タイプ", new ColMapping{FieldName ="kbtype", IsMust = true, Pkey=true }},
                { "区分cd", new ColMapping{FieldName ="kbcd", IsMust = true, Pkey=true }},
                { "区分名", new ColMapping{FieldName ="kbmei", IsMust = true, Width=20}},
                { "表示順", new ColMapping{FieldName ="hyojijun", IsMust = true, Width=4}},
                { "表示名", new ColMapping{FieldName ="hyojimei", IsMust = true, Width=40}},
                { "備考", new ColMapping{FieldName ="biko", IsMust = false}},
                { "廃止ﾌﾗｸﾞ", new ColMapping{FieldName ="haishifg", IsMust = true, Width=1}}
            };

            // KbnType "HAISHIFG" is set just before the shared search is shown; the kbcd of its
            // first result row goes into the cell current at callback time.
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
            return dba.ExecuteQuery("KbnMaster.GetKbnMaster", dbParam);
        }

        /// <summary>
        /// 抽出条件をディクショナリに変換する
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<string, object> GetParam()
        {
            // Validates the header's controls after focusing it, so pending edits are processed
            // before the filters are read.
            _header.Focus();
            _header.ValidateChildren();

            Dictionary<string, object> search = new Dictionary<string, object>();
            // The flag is always 1 here. The type and code filters are wrapped in %, e.g. "TAX"
            // becomes "%TAX%", and empty boxes become "%%".
            search.Add("haishifg", 1);
            search.Add("kbtype", "%" + _header.textBoxKbnType.Text + "%");
            search.Add("kbcd", "%" + _header.textBoxKbnCd.Text + "%");
            return search;
        }

        protected override DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            return DbAccess.GetInstance().ExecuteQuery("KbnMaster.CheckCd", dbParam);
        }

        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            return DbAccess.GetInstance().ExecuteQuery("KbnMaster.CheckExist", dbParam);
        }

        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, Dictionary<string, object> dbParam, Dictionary<int, string> repStr)
        {
            int i = execNonQuery("KbnMaster.InsertKbn", dbParam, repStr);
            // Writes the log entry with the insert count only after the statement returns
            // successfully.
            CommonDbFunc.InsertSosaLog(this.GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("追加件数 {0}", i), 1);
            return i;
        }

        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, Dictionary<string, object> dbParam)
        {
            int i = execNonQuery("KbnMaster.UpdateKbn", dbParam);
            // dbParam must include "koshinuserid", or the indexer throws KeyNotFoundException; a
            // null value would fail on ToString.
            CommonDbFunc.InsertSosaLog(this.GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("ユーザーID {0}", dbParam["koshinuserid"].ToString()), 1);
            return i;
        }
        #endregion
    }
}
