/*
 * Describes the 取引先 master grid to its base class in the same shape as MasterModelReport: its
 * column layout and lookups, the filter for loading rows, and the named queries that read, check,
 * insert and update rows. GetParam builds the filter from the header's two text boxes and its
 * checkbox, and GetMasterData sends that filter to the listing query. The lookups for 親取引先cd and
 * 廃止ﾌﾗｸﾞ reuse search dialogs from CallemexMainDlg and write the chosen value into the grid's
 * current cell.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 取引先マスタコントロールのモデルクラス
    /// </summary>
    public class MasterModelTorihikisaki : MasterModelTokuisaki
    {
        /// <summary>
        /// ヘッダコントロール
        /// </summary>
        private HeaderMstTorihikisaki _header = new HeaderMstTorihikisaki();

        #region MasterModel抽象メンバーの実装

        /// <summary>
        /// 機能コードを取得します
        /// </summary>
        /// <returns>機能コード</returns>
        public override string GetKinoCd()
        {
            // Used as the first argument of both operation log entries below.
            return "X000000003";
        }

        /// <summary>
        /// 画面タイトルを取得します
        /// </summary>
        public override string Title
        {
            get { return "取引先マスタ"; }
        }

        /// <summary>
        /// ヘッダコントロールを取得します
        /// マスタ条件指定画面のヘッダ部に表示されるコントロールです
        /// </summary>
        /// <returns>ヘッダコントロール</returns>
        public override UserControl GetMasterHeaderLayout()
        {
            return _header;
        }

        /// <summary>
        /// マスタ条件指定画面を取得します
        /// </summary>
        /// <returns>マスタ条件指定画面</returns>
        public override FormMaster GetMasterDlg()
        {
            // Same three-level Parent walk as in MasterModelReport; the header must already sit
            // inside a FormMaster at that depth.
            return (FormMaster)GetMasterHeaderLayout().Parent.Parent.Parent;
        }

        /// <summary>
        /// エラーチェック用のモデルを取得します
        /// </summary>
        /// <returns>エラーチェック用のモデルのインスタンス</returns>
        public override IErrorCheckMaster GetCheckModel()
        {
            return new CheckModelMaster(this);
        }

        /// <summary>
        /// カラムのマッピングとイベントハンドラの設定を行います
        /// </summary>
        /// <returns>カラムのマッピング</returns>
        protected override Dictionary<string, ColMapping> GetColMap()
        {
            var colMap = new Dictionary<string, ColMapping>();
            // Only this column is marked Pkey, so 取引先cd alone is the key here, unlike the
            // four-column key of the report master.
            colMap.Add("取引先cd", new ColMapping()
            {
                FieldName = "torihikisakicd"
                ,IsMust = true
                ,Pkey = true
                ,Width = 20
            });
            //親取引先
            colMap.Add("親取引先cd", new ColMapping()
            {
                FieldName = "oyatorihikisakicd"
                ,IsMust = false
                ,NullValue = " "  //null->空白文字に変換する場合
            });
            colMap.Add("取引先名", new ColMapping()
            {
                FieldName = "torihikisakimei",
                IsMust = true
                ,Width = 100
            });
            colMap.Add("カナ名", new ColMapping()
            {
                FieldName = "torihikisakikanamei",
                IsMust = true
                ,Width = 100
            });
            colMap.Add("廃止ﾌﾗｸﾞ", new ColMapping()
            {
                FieldName = "haishifg",
                IsMust = true
                ,Width = 1
            });

            // カラムのSelectActionを定義
            //
            //親取引先コード
            //
            colMap["親取引先cd"].SelectAction = () =>
            {
                //検索画面へ行く
                FormKensaku dlg = CallemexMainDlg.DlgTorihikisakiKensaku;
                // KetteiFunc is reassigned on each click and reads torihikisakicd from the first
                // result row, so the search must return at least one row.
                dlg.KetteiFunc = (DataSet srcDs) =>
                {
                    this._grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["torihikisakicd"];
                };
                ReShowDlg(dlg);
            };
            //
            //廃止フラグボタンをクリックしたときに選択区分検索を開く
            //
            colMap["廃止ﾌﾗｸﾞ"].SelectAction = () =>
            {
                //区分検索画面へ行く
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                // 検索対象の区分種別を検索画面に渡す
                KensakuModelKbn mdl = (KensakuModelKbn)dlg.Model;
                // Selects the category list the search shows; the chosen kbcd is written to the
                // current cell.
                mdl.KbnType = "HAISHIFG";
                //検索結果を現在の行に設定する
                dlg.KetteiFunc = (DataSet srcDs) =>
                {
                    this._grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                };
                ReShowDlg(dlg);
            };
            return colMap;
        }

        /// <summary>
        /// マスタ取得用のDataTableを生成します
        /// </summary>
        /// <returns>マスタ情報を持つDataTable</returns>
        protected override DataTable GetMasterData()
        {
            // 問い合わせパラメータ取得
            var dbAccess = DbAccess.GetInstance();
            // The filter comes from the header at the moment this runs, including the checkbox
            // state.
            var param = GetParam();
            // パラメータから問合せ結果を取得
            DataTable dt = dbAccess.ExecuteQuery("TorihikisakiMaster.GetTorihikisakiMaster", param);
            return dt;
        }

        /// <summary>
        /// 取引先情報に対するパラメータを生成します
        /// </summary>
        /// <returns>パラメータのDictionary</returns>
        protected override Dictionary<string, object> GetParam()
        {
            // Focus and ValidateChildren run validation on the header's child controls before
            // their Text and Checked values are read.
            _header.Focus();
            _header.ValidateChildren();

            //コントロール上の値からパラメータを生成
            var param = new Dictionary<string, object>
            {
                {
                "torihikisakicd"
                ,"%"+ this._header.textBoxTorihikisakiCd.Text + "%"
                },
                {"torihikisakimei"
                    ,"%"+ this._header.textBoxTorihikisakimei.Text + "%"
                },
                {"haishifg"
                    ,this._header.checkBoxHaishiHyoji.Checked
                    ?1
                    :0
                }
            };
            // Both text boxes become %text% patterns, e.g. AB gives %AB%; haishifg is the int 1
            // when checkBoxHaishiHyoji is checked and 0 otherwise, not a bool.
            return param;
        }

        /// <summary>
        /// マスタへの再チェック用、現在のマスタにパラメータに指定したコードが存在するかどうかを確認する
        /// </summary>
        /// <param name="dbParam">検索対象のコード</param>
        /// <returns>相当する値が見つかった場合は1行以上、見つからなかった場合は0行</returns>
        protected override DataTable CheckCd(Dictionary<string, object> dbParam)
        {
            // パラメータから問合せ結果を取得
            DataTable dt = DbAccess.GetInstance().ExecuteQuery("TorihikisakiMaster.CheckCd", dbParam);
            return dt;
        }
        /// <summary>
        /// 主キーが既に登録されているかどうかを確認します
        /// </summary>
        /// <param name="dbParam">チェック対象のデータ</param>
        /// <returns>チェック結果。1件以上なら重複がある</returns>
        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            DataTable dt = DbAccess.GetInstance().ExecuteQuery("TorihikisakiMaster.CheckExist", dbParam);
            return dt;
        }

        /// <summary>
        /// 新規レコードを登録します
        /// </summary>
        /// <param name="execNonQuery">SQLを実行する関数</param>
        /// <param name="dbParam">登録データ</param>
        /// <param name="repStr">SQL文内のパラメータを置き換えるための文言</param>
        /// <returns>追加件数</returns>
        protected override int InsertRecord(DbAccess.ExecNonQueryDelegateVarStatement execNonQuery, Dictionary<string, object> dbParam, Dictionary<int, string> repStr)
        {
            // If the insert delegate throws, no log entry is written; otherwise the returned count
            // is logged.
            var result = execNonQuery("TorihikisakiMaster.InsertTorihikisaki", dbParam, repStr);
            // ログ記録
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("追加件数 {0}", result), 1);
            return result;
        }

        /// <summary>
        /// 更新対象に対して更新を行うSQLを実行するメソッドです
        /// </summary>
        /// <param name="execNonQuery">DbAccessのExecNonQueryに相当する関数</param>
        /// <param name="dbParam">設定データ</param>
        /// <returns>更新件数</returns>
        protected override int UpdateRecord(DbAccess.ExecNonQueryDelegate execNonQuery, Dictionary<string, object> dbParam)
        {
            // The log text is taken from the header's 取引先 code and name boxes, not from dbParam,
            // so it records whatever was typed there when the update ran.
            var result = execNonQuery("TorihikisakiMaster.UpdateTorihikisaki", dbParam);
            // ログ記録
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("取引先 {0} {1}", _header.textBoxTorihikisakiCd.Text, _header.textBoxTorihikisakimei.Text), 1);
            return result;
        }
        #endregion
    }
}
