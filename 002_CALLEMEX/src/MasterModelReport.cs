/*
 * Describes the report master grid to its base class: the columns it shows and their lookups, the
 * filter for loading rows, and the named queries that read, check, insert and update rows.
 * GetMasterData gets its filter from GetParam, which reads the search boxes of the header control
 * held in _header, and GetMasterDlg finds the owning FormMaster by climbing up from that same
 * control. Each lookup column reuses a search dialog from CallemexMainDlg and gives it a callback
 * that writes the chosen value into the grid's current cell. Insert and update each write one
 * operation log entry after their statement returns.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace CALLEMEX
{
    /// <summary>
    /// レポートマスタコントロールのモデルクラス
    /// </summary>
    public class MasterModelReport : MasterModelTokuisaki
    {
        /// <summary>
        /// ヘッダコントロール
        /// </summary>
        private HeaderMstReport _header = new HeaderMstReport();

        #region MasterModel抽象メンバーの実装

        /// <summary>
        /// 機能コードを取得します
        /// </summary>
        /// <returns>機能コード</returns>
        public override string GetKinoCd()
        {
            // Fixed code returned to callers and used as the first argument of both operation log
            // entries written below.
            return "X000000006";
        }

        /// <summary>
        /// 画面タイトルを取得します
        /// </summary>
        public override string Title
        {
            get { return "レポートマスタ"; }
        }

        /// <summary>
        /// ヘッダコントロールを取得します
        /// マスタ条件指定画面のヘッダ部に表示されるコントロールです
        /// </summary>
        /// <returns>ヘッダコントロール</returns>
        public override UserControl GetMasterHeaderLayout()
        {
            // Always returns the same _header instance, the one GetParam reads and GetMasterDlg
            // climbs from.
            return _header;
        }

        /// <summary>
        /// マスタ条件指定画面を取得します
        /// </summary>
        /// <returns>マスタ条件指定画面</returns>
        public override FormMaster GetMasterDlg()
        {
            // Walks three Parent levels up from the header, so this only works once the header
            // sits inside a FormMaster at exactly that depth; before that a null Parent throws,
            // and a different container makes the cast fail.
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
            // Keys are the grid column names; the four columns marked Pkey (機能cd, 取引先cd, 配送先no,
            // 帳票区分) together make up the key combination described for CheckExists.
            var colMap = new Dictionary<string, ColMapping>();
            colMap.Add("機能cd", new ColMapping()
            {
                FieldName = "kinocd"
                ,IsMust = true
                ,Pkey = true
                ,Width = 20
            });
            //取引先cdはnullのときに半角スペースで扱う
            colMap.Add("取引先cd", new ColMapping()
            {
                FieldName = "torihikisakicd"
                ,IsMust = false
                ,NullValue = " "    //null->空白文字に変換する場合
                ,Pkey = true
            });
            //配送先はnullのときに0で扱う
            colMap.Add("配送先no", new ColMapping()
            {
                FieldName = "haisosakino",
                IsMust = false,
                NullValue = 0        //null->ゼロに変換する場合
                ,Pkey = true
            });
            // Not part of the key; the lookup below fills it with a bare file name.
            colMap.Add("レポートファイル名", new ColMapping()
            {
                FieldName = "reportfilemei",
                IsMust = true
                ,Width = 100
            });
            colMap.Add("帳票区分", new ColMapping()
            {
                FieldName = "chohyokb",
                IsMust = true
                ,Pkey = true
            });
            colMap.Add("パラメータ", new ColMapping()
            {
                FieldName = "param",
                IsMust = false
                ,Width = 20
            });
            // カラムのSelectActionを定義

            //
            //機能コード
            //
            colMap["機能cd"].SelectAction = () =>
            {
                // KetteiFunc is assigned again on every click, so the dialog's callback always
                // targets this grid.
                FormKensaku dlg = CallemexMainDlg.DlgKinoKensaku;
                dlg.KetteiFunc = (DataSet srcDs) =>
                {
                    // Reads the first row of the first result table, so the search must return at
                    // least one row; the value goes into whichever cell is current when the
                    // callback runs.
                    this._grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kinocd"];
                };
                ReShowDlg(dlg);
            };
            //
            //取引先コード
            //
            colMap["取引先cd"].SelectAction = () =>
            {
                //検索画面へ行く
                FormKensaku dlg = CallemexMainDlg.DlgTorihikisakiKensaku;
                dlg.KetteiFunc = (DataSet srcDs) =>
                {
                    this._grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["torihikisakicd"];
                };
                ReShowDlg(dlg);
            };
            //
            //配送先No
            //
            colMap["配送先no"].SelectAction = () =>
            {
                //検索画面へ行く
                FormKensaku dlg = CallemexMainDlg.DlgHaisosakiKensaku;
                KensakuModelHaisosaki mdl = (KensakuModelHaisosaki)dlg.Model;
                //選択済の取引先コードを引き継ぐ
                var torihikisaki = System.Convert.ToString(this._grid["取引先cd", this._grid.CurrentCell.RowIndex].Value);
                // Hands the current row's 取引先cd to the search as its starting value;
                // Convert.ToString turns a null cell into an empty string.
                mdl.ShokiTorihikisakiCd = torihikisaki;
                dlg.KetteiFunc = (DataSet srcDs) =>
                {
                    // Unlike the other lookups, the result column read here is 配送先no, not the
                    // field name haisosakino.
                    this._grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["配送先no"];
                };
                ReShowDlg(dlg);
            };
            //
            //レポートファイル名
            //
            colMap["レポートファイル名"].SelectAction = () =>
            {
                //ひな形フォルダ下を開く
                var ofDlg = new OpenFileDialog();
                ofDlg.Filter = "エクセルファイル|*.xlsx";
                ofDlg.CheckFileExists = true;
                // Opens in the template folder beside the executable; with CheckFileExists set,
                // only an existing .xlsx file can be confirmed.
                ofDlg.InitialDirectory = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "template");
                ofDlg.Multiselect = false;
                ofDlg.Title = "帳票ひな形選択";
                // On cancel the cell keeps its old value; on OK the folder is dropped, e.g.
                // C:\app\template\a.xlsx is stored as a.xlsx.
                if (ofDlg.ShowDialog() == DialogResult.OK)
                {
                    //ファイル名のみ切り出して格納
                    this._grid.CurrentCell.Value = Path.GetFileName(ofDlg.FileName);
                }
            };
            //
            //帳票区分
            //
            colMap["帳票区分"].SelectAction = () =>
            {
                //区分検索画面へ行く
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                // 検索対象の区分種別を検索画面に渡す
                KensakuModelKbn mdl = (KensakuModelKbn)dlg.Model;
                // Selects which category list the search shows before it opens; the chosen row's
                // kbcd then goes into the cell.
                mdl.KbnType = "CHOHYOKB";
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
            // The rows loaded depend on whatever is typed in the header boxes at the moment this
            // runs.
            var param = GetParam();
            // パラメータから問合せ結果を取得
            DataTable dt = dbAccess.ExecuteQuery("ReportMaster.GetReportMaster", param);
            return dt;
        }

        /// <summary>
        /// レポート情報に対するパラメータを生成します
        /// </summary>
        /// <returns>パラメータのDictionary</returns>
        protected override Dictionary<string, object> GetParam()
        {
            // Focusing and validating the header first runs validation on its child controls
            // before their Text is read.
            _header.Focus();
            _header.ValidateChildren();

            //コントロール上の値からパラメータを生成
            var param = new Dictionary<string, object>
            {
                {
                "kinocd"
                ,"%"+ this._header.textBoxKinoCd.Text + "%"
                },
                {"torihikisakicd"
                    ,"%"+ this._header.textBoxTorihikisakiCd.Text + "%"
                }
            };
            // Each box's text is wrapped in % on both sides, e.g. AB becomes %AB% and an empty box
            // becomes %%, the wildcard form used by a SQL LIKE pattern.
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
            DataTable dt = DbAccess.GetInstance().ExecuteQuery("ReportMaster.CheckCd", dbParam);
            return dt;
        }
        /// <summary>
        /// 主キーの組合せが既に登録されているかどうかを確認します
        /// </summary>
        /// <param name="dbParam">チェック対象のデータ</param>
        /// <returns>チェック結果。1件以上なら重複がある</returns>
        protected override DataTable CheckExists(Dictionary<string, object> dbParam)
        {
            DataTable dt = DbAccess.GetInstance().ExecuteQuery("ReportMaster.CheckExist", dbParam);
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
            // repStr goes to the delegate together with the statement name; if the delegate
            // throws, the log entry below is never written.
            var result = execNonQuery("ReportMaster.InsertReport", dbParam, repStr);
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
            // The log text reads kinocd, torihikisakicd and haisosakino from dbParam, so all three
            // must be present and non-null or building the message throws after the update has
            // already run.
            var result = execNonQuery("ReportMaster.UpdateReport", dbParam);
            // ログ記録
            CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("機能CD {0} 取引先 {1} 配送先No {2}", dbParam["kinocd"].ToString(), dbParam["torihikisakicd"].ToString(), dbParam["haisosakino"].ToString()), 1);
            return result;
        }
        #endregion
    }
}
