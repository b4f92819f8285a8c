/*
 * Provides a grid-editing model on MasterModelTokuisaki for rows keyed by sokocd, with six further
 * columns. GetParam builds a filter from two header text boxes plus a constant haishifg, and
 * GetMasterData hands it to the SokoMaster query. Only the 廃止ﾌﾗｸﾞ column has a lookup action,
 * which copies the chosen code into the grid's current cell. Check queries go through DbAccess,
 * while inserts and updates go through caller-supplied delegates and each add an operation log
 * entry.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 倉庫マスタ
    /// </summary>
    public class MasterModelSoko : MasterModelTokuisaki
    {
        #region メンバ
        /// <summary>
        /// ヘッダ部のコントロール
        /// </summary>
        private HeaderMstSoko _header = new HeaderMstSoko();

        #endregion

        #region オーバーライド

        /// <summary>
        /// 機能CDの取得
        /// </summary>
        /// <returns>機能CD</returns>
        public override string GetKinoCd()
        {
            // Used as the first InsertSosaLog argument in both InsertRecord and UpdateRecord.
            return "X000000014";
        }

        /// <summary>
        /// タイトルの取得
        /// </summary>
        /// <value></value>
        public override string Title
        {
            get
            {
                return "倉庫マスタ";
            }
        }

        /// <summary>ヘッダレイアウトの取得</summary>
        /// <returns>ヘッダレイアウト</returns>
        public override UserControl GetMasterHeaderLayout()
        {
            // Returns the one header instance made with the model; GetParam reads its text boxes.
            return _header;
        }

        /// <summary>
        /// マスタダイアログの取得
        /// </summary>
        /// <returns></returns>
        public override FormMaster GetMasterDlg()
        {
            // Requires the header to sit three containers below a FormMaster; otherwise this
            // throws NullReferenceException or InvalidCastException.
            return (FormMaster)GetMasterHeaderLayout().Parent.Parent.Parent;
        }

        /// <summary>エラーチェック用のモデルの取得</summary>
        /// <returns>CheckModelMaster</returns>
        public override IErrorCheckMaster GetCheckModel()
        {
            // A new CheckModelMaster around this model is created on each call.
            return new CheckModelMaster(this);
        }

        /// <summary>カラム属性の取得</summary>
        /// <returns>カラム属性</returns>
        /// <remarks>コード検索等呼び出しを設定</remarks>
        protected override Dictionary<string, ColMapping> GetColMap()
        {
            // Only 倉庫cd is Pkey. 倉庫名 and 倉庫名カナ are IsMust with Width 100, while 倉庫郵便番号, 倉庫住所 and
            // 倉庫担当者 are not IsMust.
            var map = new Dictionary<string, ColMapping>() {
                { "倉庫cd", new ColMapping() {
                        FieldName = "sokocd",
                        IsMust = true,
                        Pkey = true,
                        Width = 10
                    } },
                { "倉庫名", new ColMapping() {
                    FieldName = "sokomei",
                    IsMust = true,
                    Width = 100
                } },
                { "倉庫名カナ", new ColMapping() {
                    FieldName = "sokomeikana",
                    IsMust = true,
                    Width = 100
                } },
                { "倉庫郵便番号", new ColMapping() {
                    FieldName = "sokoyubinbango",
                    IsMust = false,
                    Width = 10
                } },
                { "倉庫住所", new ColMapping() {
                    FieldName = "sokojusho",
                    IsMust = false,
                    Width = 200
                } },
                { "倉庫担当者", new ColMapping() {
                    FieldName = "sokotantoshamei",
                    IsMust = false,
                    Width = 40
                } },
                { "廃止ﾌﾗｸﾞ", new ColMapping() {
                        FieldName = "haishifg",
                        IsMust = true,
                        Width = 1,
                    } },
             };


            // 廃止フラグ
            map["廃止ﾌﾗｸﾞ"].SelectAction = () =>
            {
                // KbnType is set to HAISHIFG on each call before ReShowDlg, so the Kbn lookup is
                // configured for this column at the moment it is shown.
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "HAISHIFG";
                // The callback reads row 0 of table 0, so the chosen result must contain a row;
                // its kbcd lands in whichever cell is current on _grid.
                dlg.KetteiFunc = (srcDs) =>{
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };

            return map;
        }

        /// <summary>
        /// マスタデータを取得する
        /// </summary>
        /// <returns>マスタデータ</returns>
        protected override DataTable GetMasterData()
        {
            var db = DbAccess.GetInstance();

            // GetParam forces header validation first.
            var dbParam = GetParam();

            return db.ExecuteQuery(
                "SokoMaster.GetSokoMaster",
                dbParam
            );
        }

        /// <summary>
        /// ヘッダデータを取得する
        /// </summary>
        /// <returns>ヘッダデータ</returns>
        protected override Dictionary<string, object> GetParam()
        {
            // Focus plus ValidateChildren runs the header controls' validation before Text is
            // read, so an edit still in progress is included.
            _header.Focus();
            _header.ValidateChildren();

            // sokocd and sokomei are wrapped as %text%: A1 becomes %A1% and an empty box becomes
            // %%. haishifg is the constant 1, independent of the header.
            var dbParam = new Dictionary<string, object>()
            {
                { "haishifg", 1 },
                { "sokocd", "%" + _header.textBoxSokoCd.Text + "%" },
                { "sokomei", "%" + _header.textBoxSokoMei.Text + "%" },
            };

            return dbParam;
        }

        /// <summary>
        /// CDの妥当性チェックを行うSQLの取得
        /// </summary>
        /// <param name="dbParam">パラメータ配列</param>
        /// <returns>チェック結果のデータテーブル</returns>
        protected override DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            // Passes the CheckCd statement name and the parameters through and returns the table
            // as is.
            return DbAccess.GetInstance().ExecuteQuery(
                "SokoMaster.CheckCd",
                dbParam
            );
        }

        /// <summary>
        /// 存在チェック、更新前チェックを行うSQLの取得
        /// </summary>
        /// <param name="dbParam">パラメータ配列</param>
        /// <returns>チェック結果のデータテーブル</returns>
        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            // Same shape as CheckCd, using the CheckExist statement.
            return DbAccess.GetInstance().ExecuteQuery(
                "SokoMaster.CheckExist",
                dbParam
            );
        }

        /// <summary>登録用SQLの実行</summary>
        /// <param name="execNonQuery">ExecNonQueryデリゲート</param>
        /// <param name="dbParam">パラメータ配列</param>
        /// <param name="repStr">SQLの埋め込み文字列</param>
        /// <returns>影響を受けた行数</returns>
        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery,
                                            Dictionary<string, object> dbParam,
                                            Dictionary<int, string> repStr)
        {
            // repStr is forwarded to the delegate untouched.
            int result = execNonQuery("SokoMaster.InsertSoko",
                                      dbParam, repStr);
            // The log is written after the insert returns, so a failed insert leaves no entry; for
            // example, 1 row gives 追加件数 1.
            CommonDbFunc.InsertSosaLog(GetKinoCd(),
                                       CommonDbFunc.EnumSosaKb.Toroku,
                                       string.Format("追加件数 {0}", result), 1);
            return result;
        }

        /// <summary>
        /// 更新用SQLの実行
        /// </summary>
        /// <param name="execNonQuery">ExecNonQueryデリゲート</param>
        /// <param name="dbParam">パラメータ配列</param>
        /// <returns>影響を受けた行数</returns>
        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery,
                                            Dictionary<string, object> dbParam)
        {
            int result = execNonQuery("SokoMaster.UpdateSoko",
                                      dbParam);
            // dbParam must contain a non-null koshinuserid, or this call throws after the update
            // has run.
            CommonDbFunc.InsertSosaLog(GetKinoCd(),
                                       CommonDbFunc.EnumSosaKb.Toroku,
                                       string.Format("ユーザーID {0}", dbParam["koshinuserid"].ToString()), 1);
            return result;
        }

        #endregion
    }
}
