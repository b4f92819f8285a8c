/*
 * Provides one grid-editing model on top of MasterModelTokuisaki by overriding its hooks: a fixed
 * title and function code, a header control whose text boxes become query parameters, a column map
 * for the grid, and statement names for reading, checking, inserting and updating rows.
 * GetMasterData calls GetParam, which reads the header after forcing validation, then runs the
 * query with those values. Each column's SelectAction opens a lookup dialog and writes the chosen
 * code back into the grid's current cell through _grid. InsertRecord and UpdateRecord run their
 * statement through the delegate the caller supplies and then write an operation log entry.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 伝票仕訳マスタ
    /// </summary>
    public class MasterModelDenpyoShiwake : MasterModelTokuisaki
    {
        #region メンバ

        /// <summary>ヘッダ部のコントロールクラス</summary>
        private HeaderMstDenpyoShiwake _header = new HeaderMstDenpyoShiwake();

        #endregion

        #region オーバーライド

        /// <summary>
        /// 機能CDの取得
        /// </summary>
        /// <returns>機能CD</returns>
        public override string GetKinoCd()
        {
            // InsertRecord and UpdateRecord pass this code as the first argument to InsertSosaLog,
            // so log entries from this screen carry it.
            return "X000000021";
        }

        /// <summary>
        /// タイトルの取得
        /// </summary>
        /// <value></value>
        public override string Title
        {
            get
            {
                return "伝票仕訳マスタ";
            }
        }

        /// <summary>ヘッダレイアウトの取得</summary>
        /// <returns>ヘッダレイアウト</returns>
        public override UserControl GetMasterHeaderLayout()
        {
            // Returns the single HeaderMstDenpyoShiwake created with this model, so GetParam reads
            // the same controls the user edits; a header built per call would start with empty
            // text boxes.
            return _header;
        }

        /// <summary>
        /// マスタダイアログの取得
        /// </summary>
        /// <returns></returns>
        public override FormMaster GetMasterDlg()
        {
            // Walks three Parent links up from the header and casts the result, so the header must
            // already sit exactly three containers below a FormMaster; before it is attached a
            // Parent is null and this throws NullReferenceException, and any other ancestor type
            // throws InvalidCastException.
            return (FormMaster)GetMasterHeaderLayout().Parent.Parent.Parent;
        }

        /// <summary>エラーチェック用のモデルの取得</summary>
        /// <returns>CheckModelMaster</returns>
        public override IErrorCheckMaster GetCheckModel()
        {
            // A new CheckModelMaster wrapping this model is built on every call.
            return new CheckModelMaster(this);
        }

        /// <summary>カラム属性の取得</summary>
        /// <returns>カラム属性</returns>
        protected override Dictionary<string, ColMapping> GetColMap()
        {
            // Keys are the grid column captions and FieldName ties each one to a result-set
            // column. Seven columns are flagged Pkey; only the first of them is IsMust, and the
            // other six set NullValue to a single space.
            var map = new Dictionary<string, ColMapping>() {
                { "伝票種類cd", new ColMapping() {
                        FieldName = "denpyoshuruicd",
                        IsMust = true,
                        Pkey = true,
                        Width = 20
                    } },
                { "取引先分類cd", new ColMapping() {
                        FieldName = "torihikisakibunruicd",
                        IsMust = false,
                        Pkey = true,
                        NullValue = " "
                    } },
                { "品目分類cd", new ColMapping() {
                        FieldName = "hinmokubunruicd",
                        IsMust = false,
                        Pkey = true,
                        NullValue = " "
                    } },
                { "課税区分", new ColMapping() {
                        FieldName = "kazeikb",
                        IsMust = false,
                        Pkey = true,
                        NullValue = " "
                    } },
                { "口座cd", new ColMapping() {
                        FieldName = "kozacd",
                        IsMust = false,
                        Pkey = true,
                        NullValue = " "
                    } },
                { "決済区分", new ColMapping() {
                        FieldName = "kessaikb",
                        IsMust = false,
                        Pkey = true,
                        NullValue = " "
                    } },
                { "入出金区分", new ColMapping() {
                        FieldName = "nyushukkinkb",
                        IsMust = false,
                        Pkey = true,
                        NullValue = " "
                    } },
                { "借方科目cd", new ColMapping() {
                        FieldName = "karikatakamokucd",
                        IsMust = true,
                    } },
                { "貸方科目cd", new ColMapping() {
                       FieldName = "kashikatakamokucd",
                       IsMust = true,
                    } },
                { "廃止ﾌﾗｸﾞ", new ColMapping() {
                        FieldName = "haishifg",
                        IsMust = true,
                        Width = 1,
                    } },
             };

            // 伝票種類CD
            map["伝票種類cd"].SelectAction = () =>
            {
                // Every SelectAction follows one pattern: take a lookup dialog from
                // CallemexMainDlg, set KbnType if it is a Kbn lookup, install a KetteiFunc, then
                // call ReShowDlg. KbnType and KetteiFunc are assigned on each call before
                // ReShowDlg, so the dialog carries this column's settings at the moment it is
                // shown.
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "DENPYOSHURUIKB";
                // KetteiFunc receives the dialog's result DataSet; only row 0 of table 0 is read,
                // so the result must hold at least one row.
                dlg.KetteiFunc = (srcDs)=>
                {
                    // Writes into whichever cell is current on _grid when the callback runs, not a
                    // cell captured when the action started.
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };

            // 取引先分類CD
            map["取引先分類cd"].SelectAction = () =>
            {
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "KAIKEIBUNRUIKB";
                dlg.KetteiFunc = (srcDs)=>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };

            // 品目分類CD
            map["品目分類cd"].SelectAction = () =>
            {
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "KAIKEIBUNRUIKB";
                dlg.KetteiFunc = (srcDs)=>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };

            // 課税区分
            map["課税区分"].SelectAction = () =>
            {
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "KAZEIKB";
                dlg.KetteiFunc = (srcDs)=>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };

            // 口座CD
            map["口座cd"].SelectAction = () =>
            {
                // The 口座cd lookup uses DlgKozaKensaku, which is not cast to KensakuModelKbn and
                // gets no KbnType; the value it copies is kozacd rather than kbcd.
                FormKensaku dlg = CallemexMainDlg.DlgKozaKensaku;
                dlg.KetteiFunc = (srcDs)=>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kozacd"];
                };
                ReShowDlg(dlg);
            };

            // 決済区分
            map["決済区分"].SelectAction = () =>
            {
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "KESSAIKB";
                dlg.KetteiFunc = (srcDs)=>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };

            // 入出金区分
            map["入出金区分"].SelectAction = () =>
            {
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "NYUSHUKKINKB";
                dlg.KetteiFunc = (srcDs)=>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };

            // 借方科目CD
            map["借方科目cd"].SelectAction = () =>
            {
                // 借方科目cd and 貸方科目cd both use DlgKamokuKensaku and copy kamokucd; only the cell
                // being edited tells them apart.
                FormKensaku dlg = CallemexMainDlg.DlgKamokuKensaku;
                dlg.KetteiFunc = (srcDs)=>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kamokucd"];
                };
                ReShowDlg(dlg);
            };

            // 貸方科目CD
            map["貸方科目cd"].SelectAction = () =>
            {
                FormKensaku dlg = CallemexMainDlg.DlgKamokuKensaku;
                dlg.KetteiFunc = (srcDs)=>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kamokucd"];
                };
                ReShowDlg(dlg);
            };

            // 廃止フラグ
            map["廃止ﾌﾗｸﾞ"].SelectAction = () =>
            {
                // The 廃止ﾌﾗｸﾞ column, declared with Width 1, is filled from the kbcd of the
                // HAISHIFG Kbn lookup.
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = "HAISHIFG";
                dlg.KetteiFunc = (srcDs)=>
                {
                    _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };

            // The actions are attached after the dictionary initializer, so every key indexed
            // above must match a caption in it exactly; a mismatch throws KeyNotFoundException.
            return map;
        }

        /// <summary>
        /// マスタデータを取得する
        /// </summary>
        /// <returns>マスタデータ</returns>
        protected override DataTable GetMasterData()
        {
            var db = DbAccess.GetInstance();

            // GetParam runs before the query, so header validation happens on every reload.
            var dbParam = GetParam();

            // Passes the statement name and the GetParam dictionary to ExecuteQuery and returns
            // its DataTable as is.
            return db.ExecuteQuery(
                "DenpyoShiwakeMaster.GetDenpyoShiwakeMaster",
                dbParam
            );
        }

        /// <summary>
        /// ヘッダデータを取得する
        /// </summary>
        /// <returns>ヘッダデータ</returns>
        protected override Dictionary<string, object> GetParam()
        {
            // Focus followed by ValidateChildren makes the header's child controls run their
            // validation before any Text is read, so an edit still in progress is taken into
            // account.
            _header.Focus();
            _header.ValidateChildren();

            // Each text filter is wrapped as %text%, the SQL LIKE wildcard form: for example 12
            // becomes %12% and an empty box becomes %%. haishifg is sent as the constant 1,
            // independent of the header.
            var dbParam = new Dictionary<string, object>()
            {
                { "haishifg", 1 },
                { "denpyoshuruicd", "%" + _header.textBoxDenpyoShuruiCd.Text + "%" },
                { "torihikisakibunruicd", "%" + _header.textBoxTorihikisakiBunruiCd.Text + "%" },
                { "hinmokubunruicd", "%" + _header.textBoxHinmokuBunruiCd.Text + "%" },
                { "kazeikb", "%" + _header.textBoxKazeiKb.Text + "%" },
                { "kozacd", "%" + _header.textBoxKoza.Text + "%" },
                { "kessaikb", "%" + _header.textBoxKessaiKb.Text + "%" },
            };

            return dbParam;
        }

        /// <summary>CDの妥当性チェックを行うSQLの取得</summary>
        /// <param name="dbParam">パラメータ配列</param>
        /// <returns>チェック結果のデータテーブル</returns>
        protected override DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            // Runs the CheckCd statement with the caller's parameters and returns its rows
            // unchanged.
            return DbAccess.GetInstance().ExecuteQuery(
                "DenpyoShiwakeMaster.CheckCd",
                dbParam
            );
        }

        /// <summary>存在チェック、更新前チェックを行うSQLの取得</summary>
        /// <param name="dbParam">パラメータ配列</param>
        /// <returns>チェック結果のデータテーブル</returns>
        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            // Same shape as CheckCd, using the CheckExist statement.
            return DbAccess.GetInstance().ExecuteQuery(
                "DenpyoShiwakeMaster.CheckExist",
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
            // The statement runs through the caller's delegate, with repStr passed through
            // untouched.
            int result = execNonQuery("DenpyoShiwakeMaster.InsertDenpyoShiwake",
                                      dbParam,
                                      repStr);
            // The log is written only after execNonQuery returns, so a failed insert leaves no
            // entry and the message holds the real count: 3 affected rows give 追加件数 3. The last
            // argument is the constant 1.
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
            // Unlike InsertRecord, the delegate type used here takes no substitution strings.
            int result = execNonQuery("DenpyoShiwakeMaster.UpdateDenpyoShiwake",
                                      dbParam);
            // Reads koshinuserid from dbParam, so the caller must supply that key; a missing key
            // throws KeyNotFoundException and a null value throws NullReferenceException, after
            // the update itself has already run.
            CommonDbFunc.InsertSosaLog(GetKinoCd(),
                                       CommonDbFunc.EnumSosaKb.Toroku,
                                       string.Format("ユーザーID {0}", dbParam["koshinuserid"].ToString()), 1);
            return result;
        }

        #endregion
    }
}
