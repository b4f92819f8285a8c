/*
 * Provides a MasterModelTokuisaki model for a parameter table whose rows are updated but not
 * inserted: InitHeader disables ToolStripMenuItemShinki and ToolStripMenuItemErrorCheck on the
 * hosting FormMaster, and InsertRecord and CheckExists throw ApplicationException if called.
 * GetMasterData runs the SystemMaster.GetSystem query with an empty parameter set, so the header
 * contributes no filters. CheckCd reports nothing. UpdateRecord is the only write path; it runs
 * the update through the caller's delegate and then writes an operation log entry.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// システムマスタ
    /// </summary>
    public class MasterModelSystem : MasterModelTokuisaki
    {
        #region メンバ

        /// <summary>ヘッダ部のコントロール</summary>
        private HeaderMstSystem _header = new HeaderMstSystem();

        #endregion

        #region オーバーライド

        /// <summary>
        /// 機能CDの取得
        /// </summary>
        /// <returns>機能CD</returns>
        public override string GetKinoCd()
        {
            // Used as the first InsertSosaLog argument in UpdateRecord.
            return "X000000024";
        }

        /// <summary>
        /// タイトルの取得
        /// </summary>
        /// <value></value>
        public override string Title
        {
            get
            {
                return "システムマスタ";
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
        protected override Dictionary<string, ColMapping> GetColMap()
        {
            // paramkb is the only Pkey and, like 設定内容, is ColumnReadOnly, while the six 設定 columns
            // stay editable. No SelectAction is attached to any column.
            var map = new Dictionary<string, ColMapping>()
            {
                { "パラメタ区分", new ColMapping()
                    {
                        FieldName = "paramkb",
                        IsMust = false,
                        Pkey = true,
                        ColumnReadOnly = true,
                    }},
                { "文字列設定1", new ColMapping()
                    {
                        FieldName = "strparam1",
                        IsMust = false,
                        NullValue = "",
                        Width = 300,
                    }},
                { "文字列設定2", new ColMapping()
                    {
                        FieldName = "strparam2",
                        IsMust = false,
                        NullValue = "",
                        Width = 10,
                    }},
                { "数値設定1", new ColMapping()
                    {
                        FieldName = "numparam1",
                        IsMust = false,
                        NullValue = "",
                    }},
                { "数値設定2", new ColMapping()
                    {
                        FieldName = "numparam2",
                        IsMust = false,
                        NullValue = "",
                    }},
                { "日付設定1", new ColMapping()
                    {
                        FieldName = "dateparam1",
                        IsMust = false,
                        NullValue = "",
                    }},
                { "日付設定2", new ColMapping()
                    {
                        FieldName = "dateparam2",
                        IsMust = false,
                        NullValue = "",
                    }},
                { "設定内容", new ColMapping()
                    {
                        FieldName = "naiyo",
                        IsMust = false,
                        ColumnReadOnly = true,
                    }}
            };

            return map;
        }

        /// <summary>
        /// 初期処理
        /// </summary>
        public override void InitHeader()
        {
            // base.InitHeader runs first, so the Enabled = false settings below are applied after
            // the base setup.
            base.InitHeader();

            // GetMasterDlg walks the header's Parent chain, so InitHeader must be called only
            // after the header has been placed in its FormMaster.
            var dlg = GetMasterDlg();
            dlg.ToolStripMenuItemShinki.Enabled = false;
            dlg.ToolStripMenuItemErrorCheck.Enabled = false;
        }

        /// <summary>
        /// マスタデータを取得する
        /// </summary>
        /// <returns>マスタデータ</returns>
        protected override DataTable GetMasterData()
        {
            var db = DbAccess.GetInstance();

            // The parameter dictionary is empty, but GetParam still focuses and validates the
            // header.
            var dbParam = GetParam();

            return db.ExecuteQuery(
                "SystemMaster.GetSystem",
                dbParam
            );
        }

        /// <summary>
        /// ヘッダデータを取得する
        /// </summary>
        /// <returns>ヘッダデータ</returns>
        protected override Dictionary<string, object> GetParam()
        {
            // Validation runs even though no header value is read.
            _header.Focus();
            _header.ValidateChildren();

            var dbParam = new Dictionary<string, object>()
            {
            };

            return dbParam;
        }

        /// <summary>
        /// CDの妥当性チェック
        /// </summary>
        /// <param name="dbParam">パラメータ配列</param>
        /// <returns>チェック結果のデータテーブル</returns>
        protected override DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            // dbParam is ignored; the returned table has no columns and no rows.
            return new DataTable();//コードのチェックは行いません
        }

        /// <summary>
        /// 存在チェック、更新前チェックを行うSQLの取得
        /// </summary>
        /// <param name="dbParam">パラメータ配列</param>
        /// <returns>チェック結果のデータテーブル</returns>
        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            // Throws whenever called; the parameters are not examined.
            throw new System.ApplicationException();
        }

        /// <summary>登録の実行</summary>
        /// <param name="execNonQuery">ExecNonQueryデリゲート</param>
        /// <param name="dbParam">パラメータ配列</param>
        /// <param name="repStr">SQLの埋め込み文字列</param>
        /// <returns>影響を受けた行数</returns>
        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery,
                                            Dictionary<string, object> dbParam,
                                            Dictionary<int, string> repStr)
        {
            // Throws before the delegate runs, so nothing is inserted or logged.
            throw new System.ApplicationException();
        }

        /// <summary>
        /// 更新の実行
        /// </summary>
        /// <param name="execNonQuery">ExecNonQueryデリゲート</param>
        /// <param name="dbParam">パラメータ配列</param>
        /// <returns>影響を受けた行数</returns>
        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery,
                                            Dictionary<string, object> dbParam)
        {
            // Runs SystemMaster.UpdateSystem through the caller's delegate; the affected-row count
            // is returned after logging.
            int result = execNonQuery("SystemMaster.UpdateSystem", dbParam);
            // dbParam must contain koshinuserid; a missing key throws KeyNotFoundException and a
            // null value throws NullReferenceException, in both cases after the update has already
            // executed.
            CommonDbFunc.InsertSosaLog(GetKinoCd(),
                                       CommonDbFunc.EnumSosaKb.Toroku,
                                       string.Format("ユーザーID {0}", dbParam["koshinuserid"].ToString()), 1);
            return result;
        }

        #endregion
    }
}
