/*
 * Sets up the delivery-destination master screen on the same MasterModelTokuisaki hooks as the
 * other master models, with "HaisosakiMaster.*" statements. A row is keyed by two columns
 * together, the customer code and the destination number. GetParam builds the search from the
 * header: wildcard texts, a number that is sent as an integer or as DBNull, and a retirement flag
 * taken from a checkbox. The column map attaches a user search and a class-code search whose
 * callbacks fill the grid's current cell. Insert and update each log an operation entry under this
 * screen's function code.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 配送先マスタ登録確認ダイアログ
    /// </summary>
    public class MasterModelHaisosaki : MasterModelTokuisaki
    {

        #region Variables, Properties

        public override string GetKinoCd()
        {
            // This code tags the operation log entries written by InsertRecord and UpdateRecord.
            return "X000000004";
        }

        public override string Title
        {
            get
            {
                return "配送先マスタ";
            }
        }

        /// <summary>
        /// GetParam reads this header's text boxes and checkbox, and GetMasterDlg starts its Parent
        /// walk from it.
        /// </summary>
        private HeaderMstHaisosaki _header = new HeaderMstHaisosaki();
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
            // Valid only after the header is hosted three levels deep inside a FormMaster. Before
            // that, Parent is null; under any other ancestor type, the cast throws.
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
        ///取引先cd	半角数字	5	○ Pkey FK_取引先マスタ
        ///配送先no	半角数字	4  ○ Pkey
        ///配送先名	全角	40	○
        ///カナ名	全角	40	○
        ///配送先郵便番号	半角英数	20	初期値:半角スペース
        ///配送先住所1	全角	255	初期値:半角スペース
        ///配送先住所2	全角	255	初期値:半角スペース
        ///配送先住所3	全角	255	初期値:半角スペース
        ///配送先電話番号	半角英数	20	初期値:半角スペース
        ///配送先fax	半角英数	20	初期値:半角スペース
        ///配送先担当者名	半角英数	15	初期値:半角スペース
        ///最終配送先名	全角	40	初期値:半角スペース
        ///社内の担当者ユーザid	半角英数	10	
        ///廃止ﾌﾗｸﾞ	半角数字	1	○ default:0 入力チェック:0or1
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<string, ColMapping> GetColMap()
        {
            // Both 取引先cd and 配送先no carry Pkey, so a record is identified by the pair. The captions
            // double as lookup keys for the SelectAction assignments below and must match them
            // exactly.
            Dictionary<string, ColMapping> colMap = new Dictionary<string, ColMapping>()
            {
                { "取引先cd", new ColMapping{FieldName ="torihikisakicd", IsMust = true, Pkey=true }},
                { "配送先no", new ColMapping{FieldName ="haisosakino", IsMust = true, Pkey=true }},
                { "配送先名", new ColMapping{FieldName ="haisosakiatena1", IsMust = true }},
                { "カナ名", new ColMapping{FieldName ="haisosakikanamei", IsMust = true }},
                { "配送先郵便番号", new ColMapping{FieldName ="haisosakiyubinbango", IsMust = false, Width=10}},
                { "配送先住所1", new ColMapping{FieldName ="haisosakijusho1", IsMust = false, Width=50}},
                { "配送先住所2", new ColMapping{FieldName ="haisosakijusho2", IsMust = false, Width=50}},
                { "配送先住所3", new ColMapping{FieldName ="haisosakijusho3", IsMust = false, Width=50}},
                { "配送先電話番号", new ColMapping{FieldName ="haisosakidenwabango", IsMust = false, Width=20}},
                { "配送先fax", new ColMapping{FieldName ="haisosakifax", IsMust = false, Width=20}},
                { "配送先担当者名", new ColMapping{FieldName ="haiosakitantosha", IsMust = false}},
                { "最終配送先名", new ColMapping{FieldName ="saishuhaisosakimei", IsMust = false }},
                { "社内の担当者ユーザid", new ColMapping{FieldName ="shanaitantoshacd", IsMust = false }},
                { "廃止ﾌﾗｸﾞ", new ColMapping{FieldName ="haishifg", IsMust = true, Width=1}}
            };

            // The user search's callback writes the chosen userid into whichever grid cell is
            // current when the callback runs. It reads only the first row of the first table.
            colMap["社内の担当者ユーザid"].SelectAction = delegate ()
            {
                FormKensaku dlg = CallemexMainDlg.DlgUserKensaku;
                dlg.KetteiFunc = delegate (DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["userid"];
                };
                ReShowDlg(dlg);
            };

            // KbnType "HAISHIFG" is assigned just before the shared class-code dialog is shown, so
            // this column's lookup works on that type and returns kbcd.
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
            return dba.ExecuteQuery("HaisosakiMaster.GetHaisosakiMaster", dbParam);
        }

        /// <summary>
        /// 抽出条件をディクショナリに変換する
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<string, object> GetParam()
        {
            // ValidateChildren runs validation on the header's controls after focus moves there,
            // so pending edits are processed before the values are read.
            _header.Focus();
            _header.ValidateChildren();

            Dictionary<string, object> search = new Dictionary<string, object>();
            search.Add("torihikisakicd", "%" + _header.textBoxTorihikisakiCd.Text + "%");
            int convTmp;
            // Only a fully numeric entry becomes an integer filter. "12" sends 12, while "" or
            // "1a" fails TryParse and sends DBNull.Value.
            if (int.TryParse(_header.textBoxHaisosakiNo.Text, out convTmp))
            {
                search.Add("haisosakino", convTmp);
            }
            else
            {
                search.Add("haisosakino", System.DBNull.Value);
            }
            search.Add("haisosakiatena1", "%" + _header.textBoxHaisosakimei.Text + "%");
            // A checked box sends 1, otherwise 0.
            search.Add("haishifg", _header.checkBoxHaishiHyoji.Checked ? 1 : 0);
            return search;
        }

        protected override DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            return DbAccess.GetInstance().ExecuteQuery("HaisosakiMaster.CheckCd", dbParam);
        }

        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            return DbAccess.GetInstance().ExecuteQuery("HaisosakiMaster.CheckExist", dbParam);
        }

        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, Dictionary<string, object> dbParam, Dictionary<int, string> repStr)
        {
            int i = execNonQuery("HaisosakiMaster.InsertHaisosaki", dbParam, repStr);
            // Logged after the insert returns, with its count; an exception from execNonQuery
            // skips the log entry.
            CommonDbFunc.InsertSosaLog(this.GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("追加件数 {0}", i), 1);
            return i;
        }

        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, Dictionary<string, object> dbParam)
        {
            int i = execNonQuery("HaisosakiMaster.UpdateHaisosaki", dbParam);
            // dbParam must contain both "torihikisakicd" and "haisosakino". For example, "00123"
            // and 5 produce "取引先 00123 5". Only the first value has ToString called on it, so a
            // null there throws, while string.Format renders a null second value as empty.
            CommonDbFunc.InsertSosaLog(this.GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("取引先 {0} {1}", dbParam["torihikisakicd"].ToString(), dbParam["haisosakino"]), 1);
            return i;
        }
        #endregion
    }
}
