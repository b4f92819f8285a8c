/*
 * Sets up the department master screen by overriding the MasterModelTokuisaki members: a function
 * code, a title, a search header control, a grid column map, and the named statements for search,
 * key checks, insert and update. GetMasterData calls GetParam, which validates the header control
 * and turns its boxes into the parameters for "BushoMaster.GetBushoMaster". The column map ties
 * grid captions to database fields. It also attaches lookup dialogs whose callbacks write the
 * chosen code into the grid's current cell. Insert and update run their statement through a
 * delegate the caller supplies, then write an operation log entry tagged with GetKinoCd.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 部署マスタ登録確認ダイアログ
    /// </summary>
    public class MasterModelBusho : MasterModelTokuisaki
    {

        #region Variables, Properties

        public override string GetKinoCd()
        {
            // InsertRecord and UpdateRecord pass this code to CommonDbFunc.InsertSosaLog, so every
            // log entry from this screen carries it.
            return "X000000017";
        }

        public override string Title
        {
            get
            {
                return "部署マスタ";
            }
        }

        /// <summary>
        /// A single header instance lives as long as this model. GetParam reads its text boxes, and
        /// GetMasterDlg climbs from it to the owning form.
        /// </summary>
        private HeaderMstBusho _header = new HeaderMstBusho();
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
            // Walks three Parent levels up from the header and casts the result. This only works
            // once the header sits in the form's layout: an unparented header yields null, and an
            // ancestor of another type throws InvalidCastException.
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
        ///部署cd	半角英数字	4	○ Pkey
        ///親部署cd	半角英数字	4  初期値:半角スペース
        ///部署名	全角	30	○
        ///部署名カナ	半角カナ	30	
        ///社名	全角	25	
        ///部署郵便番号	半角英数	20	
        ///部署住所1	全角	255	
        ///部署住所2	全角	140	
        ///部署電話番号	半角英数	20	
        ///部署fax	半角英数	20	
        ///廃止ﾌﾗｸﾞ	半角数字	1	○ default:0 入力チェック:0or1
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<string, ColMapping> GetColMap()
        {
            // The keys are grid column captions, and the SelectAction assignments below look them
            // up by the same strings. Renaming a key here without changing them throws
            // KeyNotFoundException. Of these columns, only the parent department code gets a
            // single-space NullValue.
            Dictionary<string, ColMapping> colMap = new Dictionary<string, ColMapping>()
            {
                { "部署cd", new ColMapping{FieldName ="bushocd", IsMust = true, Pkey=true }},
                { "親部署cd", new ColMapping{FieldName ="oyabushocd", IsMust = false, NullValue=" "}},
                { "部署名", new ColMapping{FieldName ="bushomei", IsMust = true }},
                { "部署名カナ", new ColMapping{FieldName ="bushokanamei", IsMust = false}},
                { "社名", new ColMapping{FieldName ="bushoshamei", IsMust = false}},
                { "部署郵便番号", new ColMapping{FieldName ="bushoyubinbango", IsMust = false, Width=10}},
                { "部署住所1", new ColMapping{FieldName ="bushojusho1", IsMust = false}},
                { "部署住所2", new ColMapping{FieldName ="bushojusho2", IsMust = false}},
                { "部署電話番号", new ColMapping{FieldName ="bushodenwabango", IsMust = false, Width=20}},
                { "部署fax", new ColMapping{FieldName ="bushofax", IsMust = false, Width=20}},
                { "廃止ﾌﾗｸﾞ", new ColMapping{FieldName ="haishifg", IsMust = true, Width=1}}
            };

            // Opens the department search. On confirmation, the callback copies bushocd from the
            // first row of the first returned table into whichever grid cell is current when the
            // callback runs.
            colMap["親部署cd"].SelectAction = delegate ()
            {
                FormKensaku dlg = CallemexMainDlg.DlgBushoKensaku;
                dlg.KetteiFunc = delegate (DataSet srcDs)
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["bushocd"];
                };
                ReShowDlg(dlg);
            };
            colMap["廃止ﾌﾗｸﾞ"].SelectAction = delegate ()
            {
                // KbnType is set on the class-code search model inside the action, just before
                // showing it. That way this column's lookup asks for the "HAISHIFG" type; the kbcd
                // of the chosen row goes into the current cell.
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
            return dba.ExecuteQuery("BushoMaster.GetBushoMaster", dbParam);
        }

        /// <summary>
        /// 抽出条件をディクショナリに変換する
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<string, object> GetParam()
        {
            // Focusing the header and then calling ValidateChildren runs validation on its child
            // controls, so pending edits are processed before their Text is read below.
            _header.Focus();
            _header.ValidateChildren();

            Dictionary<string, object> search = new Dictionary<string, object>();
            // Here the retirement flag is always sent as 1. The delivery-destination and item
            // screens take it from a checkbox instead.
            search.Add("haishifg", 1);
            // Both texts are wrapped in %, the SQL wildcard, for partial matching. An entry of
            // "01" becomes "%01%", and an empty box becomes "%%".
            search.Add("bushocd", "%" + _header.textBoxBushoCd.Text + "%");
            search.Add("bushomei", "%" + _header.textBoxBushoMei.Text + "%");
            return search;
        }

        protected override DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            return DbAccess.GetInstance().ExecuteQuery("BushoMaster.CheckCd", dbParam);
        }

        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            return DbAccess.GetInstance().ExecuteQuery("BushoMaster.CheckExist", dbParam);
        }

        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, Dictionary<string, object> dbParam, Dictionary<int, string> repStr)
        {
            int i = execNonQuery("BushoMaster.InsertBusho", dbParam, repStr);
            // The log entry is written only after the statement returns, with the affected count,
            // e.g. "追加件数 1". If execNonQuery throws, nothing is logged.
            CommonDbFunc.InsertSosaLog(this.GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("追加件数 {0}", i), 1);
            return i;
        }

        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, Dictionary<string, object> dbParam)
        {
            int i = execNonQuery("BushoMaster.UpdateBusho", dbParam);
            // dbParam must hold a "koshinuserid" entry, or the Dictionary indexer throws
            // KeyNotFoundException. A null value there would fail on ToString.
            CommonDbFunc.InsertSosaLog(this.GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("ユーザーID {0}", dbParam["koshinuserid"].ToString()), 1);
            return i;
        }
        #endregion
    }
}
