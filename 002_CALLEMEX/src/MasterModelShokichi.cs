/*
 * Provides a grid-editing model on MasterModelTokuisaki for rows keyed by kinocd and ctrlid, with
 * one value column, shokichi. GetParam turns the header's single text box into a wildcard filter
 * that GetMasterData passes to the query, and the kinocd column's SelectAction fills the current
 * cell from the DlgKinoKensaku dialog. Inserts and updates run through caller-supplied delegates
 * and are each followed by an operation log entry. UpdateMaster reloads a stored list through
 * CommonDbFunc after the base update returns.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 初期値マスタ
    /// </summary>
    public class MasterModelShokichi : MasterModelTokuisaki
    {
        #region メンバ
        /// <summary>
        /// ヘッダ部のコントロール
        /// </summary>
        private HeaderMstShokichi _header = new HeaderMstShokichi();

        #endregion

        #region オーバーライド

        /// <summary>
        /// 機能CDの取得
        /// </summary>
        /// <returns>機能CD</returns>
        public override string GetKinoCd()
        {
            // Used as the first InsertSosaLog argument in both InsertRecord and UpdateRecord.
            return "X000000027";
        }

        /// <summary>
        /// タイトルの取得
        /// </summary>
        /// <value></value>
        public override string Title
        {
            get
            {
                return "初期値マスタ";
            }
        }

        /// <summary>ヘッダレイアウトの取得</summary>
        /// <returns>ヘッダレイアウト</returns>
        public override UserControl GetMasterHeaderLayout()
        {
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
            return new CheckModelMaster(this);
        }

        /// <summary>カラム属性の取得</summary>
        /// <returns>カラム属性</returns>
        protected override Dictionary<string, ColMapping> GetColMap()
        {
            // Both key columns, 機能cd and コントロールid, are IsMust, and 初期値 is IsMust without being a
            // key. Only 機能cd gets a SelectAction; the other two are typed directly into the grid.
            var map = new Dictionary<string, ColMapping>() {
                { "機能cd", new ColMapping() {
                        FieldName = "kinocd",
                        IsMust = true,
                        Pkey = true,
                        Width = 10
                    } },
                { "コントロールid", new ColMapping() {
                        FieldName = "ctrlid",
                        IsMust = true,
                        Pkey = true,
                        Width = 50,
                    } },
                    { "初期値", new ColMapping() {
                        FieldName = "shokichi",
                        IsMust = true,
                        Width = 50
                    } }
             };

            // 機能cd
            map["機能cd"].SelectAction = () =>
            {
                // KetteiFunc copies kinocd from row 0 of the result's first table into the grid's
                // current cell, so the result must hold at least one row.
                FormKensaku dlg = CallemexMainDlg.DlgKinoKensaku;
                dlg.KetteiFunc = (srcDs) =>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kinocd"];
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
            // GetParam is evaluated first, which validates the header before the query runs.
            var dbParam = GetParam();
            return db.ExecuteQuery(
                "ShokichiMaster.GetShokichiMaster",
                dbParam
            );
        }

        /// <summary>
        /// ヘッダデータを取得する
        /// </summary>
        /// <returns>ヘッダデータ</returns>
        protected override Dictionary<string, object> GetParam()
        {
            _header.Focus();
            _header.ValidateChildren();
            // Only kinocd is filtered, wrapped as %text%; an empty box yields %%.
            var dbParam = new Dictionary<string, object>()
            {
                { "kinocd", "%" + _header.textBoxKinoCd.Text + "%" },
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
            // Runs the CheckCd statement and returns its table as is.
            return DbAccess.GetInstance().ExecuteQuery(
                "ShokichiMaster.CheckCd",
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
            return DbAccess.GetInstance().ExecuteQuery(
                "ShokichiMaster.CheckExist",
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
            int result = execNonQuery("ShokichiMaster.InsertShokichi",
                                      dbParam, repStr);
            // The log is written only after the delegate returns; for example, 2 inserted rows
            // give the message 追加件数 2.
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
            int result = execNonQuery("ShokichiMaster.UpdateShokichi",
                                      dbParam);
            // dbParam must contain koshinuserid; otherwise the log call throws after the update
            // has already run.
            CommonDbFunc.InsertSosaLog(GetKinoCd(),
                                       CommonDbFunc.EnumSosaKb.Toroku,
                                       string.Format("ユーザーID {0}", dbParam["koshinuserid"].ToString()), 1);
            return result;
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <remarks>
        /// 更新後に初期値のリストを再取得するため
        /// このクラスでオーバーライドしています。
        /// </remarks>
        /// <returns>変更のあったレコード</returns>
        public override DataSet UpdateMaster()
        {
            // The base update runs first, so StoreShokichiList reloads only after the rows are
            // written; if base.UpdateMaster throws, the reload is skipped.
            DataSet result = base.UpdateMaster();

            // 初期値マスタは保持している
            // 初期値のリストを再取得する
            CommonDbFunc.StoreShokichiList();

            // Returns the base result unchanged.
            return result;
        }

        #endregion
    }
}
