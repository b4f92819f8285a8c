/*
 * Provides a MasterModelTokuisaki model for rows keyed by hinmokucd, kansanmaetanicd and
 * kansangotanicd, each carrying kansanenzankb and kansanchi values. GetParam turns three header
 * text boxes into %text% filters and checkBoxHaishiFg into 1 or 0, and GetMasterData sends these
 * to the TaniKansanMaster query. Four columns get SelectActions that open a lookup dialog and copy
 * the chosen code into the grid's current cell. Inserts and updates run through caller-supplied
 * delegates, and each is followed by an operation log entry.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 単位換算マスタ
    /// </summary>
    public class MasterModelTaniKansan : MasterModelTokuisaki
    {
        #region メンバ

        /// <summary>ヘッダ部のコントロールクラス</summary>
        private HeaderMstTaniKansan _header = new HeaderMstTaniKansan();

        #endregion

        #region オーバーライド

        /// <summary>
        /// 機能CDの取得
        /// </summary>
        /// <returns>機能CD</returns>
        public override string GetKinoCd()
        {
            // Used as the first InsertSosaLog argument in both InsertRecord and UpdateRecord.
            return "X000000016";
        }

        /// <summary>
        /// タイトルの取得
        /// </summary>
        /// <value></value>
        public override string Title
        {
            get
            {
                return "単位換算マスタ";
            }
        }

        /// <summary>ヘッダレイアウトの取得</summary>
        /// <returns>ヘッダレイアウト</returns>
        public override UserControl GetMasterHeaderLayout()
        {
            // Returns the one header instance made with the model; GetParam reads its controls.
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
            // The three Pkey columns are all IsMust. 廃止ﾌﾗｸﾞ is not IsMust, is ColumnReadOnly, and
            // sets NullValue to the integer 0 rather than a string; it has no SelectAction.
            var map = new Dictionary<string, ColMapping>() {
                { "品目cd", new ColMapping() {
                        FieldName = "hinmokucd",
                        IsMust = true,
                        Pkey = true,
                    } },
                { "換算前単位cd", new ColMapping() {
                        FieldName = "kansanmaetanicd",
                        IsMust = true,
                        Pkey = true,
                    } },
                { "換算後単位cd", new ColMapping() {
                        FieldName = "kansangotanicd",
                        IsMust = true,
                        Pkey = true,
                    } },
                { "換算演算区分", new ColMapping() {
                        FieldName = "kansanenzankb",
                        IsMust = true,
                    } },
                { "換算値", new ColMapping() {
                        FieldName = "kansanchi",
                        IsMust = true,
                    } },
                { "廃止ﾌﾗｸﾞ", new ColMapping() {
                        FieldName = "haishifg",
                        IsMust = false,
                        ColumnReadOnly = true,
                        NullValue = 0,
                        Width = 1
                    } },
             };

            // 品目CD
            map["品目cd"].SelectAction = () =>
            {
                // Each action sets KetteiFunc before ReShowDlg. The callback copies one column
                // from row 0 of the result's first table into _grid's current cell, so the result
                // must hold at least one row.
                FormKensaku dlg = CallemexMainDlg.DlgHinmokuKensaku;
                dlg.KetteiFunc = (srcDs) =>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["hinmokucd"];
                };
                ReShowDlg(dlg);
            };

            // 換算前単位CD
            map["換算前単位cd"].SelectAction = () =>
            {
                // Both unit columns use DlgTaniKensaku and copy tanicd; the cell that receives the
                // value is whichever one is current when the callback runs.
                FormKensaku dlg = CallemexMainDlg.DlgTaniKensaku;
                dlg.KetteiFunc = (srcDs) =>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["tanicd"];
                };
                ReShowDlg(dlg);
            };

            // 換算後単位CD
            map["換算後単位cd"].SelectAction = () =>
            {
                FormKensaku dlg = CallemexMainDlg.DlgTaniKensaku;
                dlg.KetteiFunc = (srcDs) =>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["tanicd"];
                };
                ReShowDlg(dlg);
            };

            // 換算演算区分
            map["換算演算区分"].SelectAction = () =>
            {
                // Only this column uses the Kbn lookup, with KbnType set to ENZANKB on each call
                // before the dialog is shown.
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "ENZANKB";
                dlg.KetteiFunc = (srcDs) =>
                {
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
                "TaniKansanMaster.GetTaniKansanMaster",
                dbParam
            );
        }

        /// <summary>
        /// ヘッダデータを取得する
        /// </summary>
        /// <returns>ヘッダデータ</returns>
        protected override Dictionary<string, object> GetParam()
        {
            // Focus plus ValidateChildren runs the header controls' validation before Text or
            // Checked is read, so an edit still in progress is included.
            _header.Focus();
            _header.ValidateChildren();

            // Text filters become %text%: 10 becomes %10% and an empty box becomes %%. haishifg
            // follows checkBoxHaishiFg, sending 1 when checked and 0 when unchecked.
            var dbParam = new Dictionary<string, object>()
            {
                { "hinmokucd", "%" + _header.textBoxHinmokuCd.Text + "%" },
                { "kansanmaetanicd", "%" + _header.textBoxKansanMaeTaniCd.Text + "%" },
                { "kansangotanicd", "%" + _header.textBoxKansanGoTaniCd.Text + "%" },
                { "haishifg", _header.checkBoxHaishiFg.Checked ? 1 : 0},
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
                "TaniKansanMaster.CheckCd",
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
                "TaniKansanMaster.CheckExist",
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
            int result = execNonQuery("TaniKansanMaster.InsertTaniKansan",
                                      dbParam,
                                      repStr);
            // The log is written only after the insert returns, so a failed insert leaves no
            // entry; for example, 4 rows give 追加件数 4.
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
            // The update delegate takes no repStr.
            int result = execNonQuery("TaniKansanMaster.UpdateTaniKansan",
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
