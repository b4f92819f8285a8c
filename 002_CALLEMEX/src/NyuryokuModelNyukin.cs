/*
 * Backs a slip-entry screen for NYUKIN slips. It fills a header control and a DataGridView of
 * detail rows, loads a stored slip by its nyukinno into both, and writes them back to the database
 * as a new or an updated slip. InitHeader wires the header boxes and menu items. InitMeisai builds
 * the grid columns, hooks the grid events and fills code-to-name lookup dictionaries once, so
 * CellFormatting can show names for stored codes. CalcKingaku and SetCodeHokan derive tax amounts,
 * subtotal rows and account codes from row values. Saving branches on GetDenpyoNo: 0 inserts under
 * a freshly queried number, and any other number updates under a haita record that is inserted
 * first and removed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace CALLEMEX
{
    /// <summary>
    /// 入金入力モデルクラス
    /// </summary>
    public class NyuryokuModelNyukin : NyuryokuModelJuchu
    {
        /// <summary>
        /// 伝票種類CD
        /// </summary>
        public const string DenpyoShuruiCd = "NYUKIN";

        //ヘッダ部Control
        private HeaderNyuryokuNyukin _header = new HeaderNyuryokuNyukin();

        /// <summary>
        /// 決済Dic
        /// </summary>
        protected Dictionary<string, string> _kessaiDict = new Dictionary<string, string>();
        /// <summary>
        /// 入金区分Dic
        /// </summary>
        protected Dictionary<string, string> _nyukinKbDict = new Dictionary<string, string>();
        /// <summary>
        /// 口座Dic
        /// </summary>
        protected Dictionary<string, DataRow> _kozaDict = new Dictionary<string, DataRow>();

        /// <summary>
        /// 列幅情報
        /// </summary>
        private CommonFuncs.RetsuhabaInfo _retsuhaba;

        /// <summary>
        /// 機能コードを取得します
        /// </summary>
        /// <returns></returns>
        public override string GetKinoCd()
        {
            // Fixed code for this screen. It keys the saved column widths, the haita record taken
            // before an update, and the operation log entries written after an update or a delete.
            return "G000000001";
        }

        /// <summary>
        /// 入力画面のタイトルを返します
        /// </summary>
        public override string Title => "入金入力";
        protected override string DenpyoMei => "入金";

        /// <summary>
        /// ヘッダ部のパネルを返します
        /// </summary>
        /// <returns></returns>
        public override UserControl GetDenpyoHeaderLayout()
        {
            // The same _header instance is returned on every call, so the host form shows the
            // values that InitHeader, ClearHeader and SetHeaderData write into it.
            return _header;
        }

        /// <summary>
        /// ヘッダ部を初期化します
        /// </summary>
        public override void InitHeader()
        {
            // Seeds the person and department boxes from the login user before any handler is
            // hooked. ClearHeader at the end of this method writes the same four values again
            // along with the rest of the header.
            CommonInfo cmnInfo = CommonInfo.GetInstance();
            _header.textBoxtantoshaid.Text = cmnInfo.LoginUserId;
            _header.textBoxTantoshaMei.Text = cmnInfo.LoginUserMei;
            _header.textBoxBushoCd.Text = cmnInfo.LoginUserBushoCd;
            _header.textBoxBushomei.Text = cmnInfo.LoginUserBushoMei;

            // Each lookup box gets both a KeyDown and a DoubleClick handler. These are added with
            // += only, so each further call of InitHeader on the same instance would add another
            // subscription of every handler.
            _header.textBoxNyukinNo.KeyDown += TextBoxNyukinNo_KeyDown;
            _header.textBoxNyukinNo.DoubleClick += TextBoxNyukinNo_DoubleClick;
            _header.textBoxTokuisakiCd.KeyDown += TextBoxTokuisakiCd_KeyDown;
            _header.textBoxTokuisakiCd.DoubleClick += TextBoxTokuisakiCd_DoubleClick;
            _header.textBoxProjectCd.KeyDown += TextBoxProjectCd_KeyDown;
            _header.textBoxProjectCd.DoubleClick += TextBoxProjectCd_DoubleClick;
            _header.textBoxtantoshaid.KeyDown += TextBoxtantoshaid_KeyDown;
            _header.textBoxtantoshaid.DoubleClick += TextBoxtantoshaid_DoubleClick;
            _header.textBoxBushoCd.KeyDown += TextBoxBushoCd_KeyDown;
            _header.textBoxBushoCd.DoubleClick += TextBoxBushoCd_DoubleClick;

            //関連メニューにイベントハンドラをセット
            FormDenpyoNyuryoku dlgNyuryoku = base.GetDenpyoNyuryokuDlg();
            // Binds the host form's menu items to handlers. The column-width, copy and slip-search
            // handlers are defined in this class, and the others are inherited.
            dlgNyuryoku.ToolStripMenuItemErrorCheck.Click += ToolStripMenuItemErrorCheck_Click;
            dlgNyuryoku.ToolStripMenuItemToroku.Click += ToolStripMenuItemToroku_Click;
            dlgNyuryoku.ToolStripMenuItemDenpyoKensaku.Click += ToolStripMenuItemDenpyoKensaku_Click1;
            dlgNyuryoku.ToolStripMenuItemHenshuKaishi.Click += ToolStripMenuItemHenshuKaishi_Click;
            dlgNyuryoku.ToolStripMenuItemInsertRow.Click += ToolStripMenuItemInsertRow_Click;
            dlgNyuryoku.ToolStripMenuItemSansho.Click += ToolStripMenuItemSansho_Click;
            dlgNyuryoku.ToolStripMenuItemShinki.Click += ToolStripMenuItemShinki_Click;
            dlgNyuryoku.ToolStripMenuItemFukusha.Click += ToolStripMenuItemFukusha_Click1;
            dlgNyuryoku.ToolStripMenuItemSakujo.Click += ToolStripMenuItemSakujo_Click;
            dlgNyuryoku.ToolStripMenuItemShonin.Click += ToolStripMenuItemShonin_Click;
            dlgNyuryoku.ToolStripMenuItemShoninTorikeshi.Click += ToolStripMenuItemShoninTorikeshi_Click;
            dlgNyuryoku.ToolStripMenuItemInsatsu.Click += ToolStripMenuItemInsatsu_Click;
            dlgNyuryoku.ToolStripMenuItemHyojiMaeDenpyo.Click += ToolStripMenuItemHyojiMaeDenpyo_Click;
            dlgNyuryoku.ToolStripMenuItemHyojiAtoDenpyo.Click += ToolStripMenuItemHyojiAtoDenpyo_Click;
            dlgNyuryoku.ToolStripMenuItemIdoKijunRiyoshaID.Click += ToolStripMenuItemIdoKijunRiyoshaID_Click;
            dlgNyuryoku.ToolStripMenuItemIdoKijunTorihikisakiCd.Click += ToolStripMenuItemIdoKijunTorihikisakiCd_Click;
            dlgNyuryoku.toolStripMenuItemRetsuhaba.Click += ToolStripMenuItemRetsuhaba_Click;
            dlgNyuryoku.ToolStripMenuItemKanrenHozon.Click += ToolStripMenuItemKanrenHozon_Click;
            // Both Kanren items start disabled. LoadDenpyo enables them once a stored slip is on
            // screen, and ClearDenpyo disables them again.
            dlgNyuryoku.ToolStripMenuItemKanrenHozon.Enabled = false;
            dlgNyuryoku.ToolStripMenuItemKanrenYobidashi.Click += ToolStripMenuItemKanrenYobidashi_Click;
            dlgNyuryoku.ToolStripMenuItemKanrenYobidashi.Enabled = false;

            // Hides the JuchuTenki item, so that action cannot be reached from the menu on this
            // screen.
            dlgNyuryoku.ToolStripMenuItemJuchuTenki.Visible = false;

            dlgNyuryoku.KeyDown += NyuryokuDlg_KeyDown;
            dlgNyuryoku.FormClosed += NyuryokuDlg_FormClosed;

            //ヘッダ部クリア
            ClearHeader();

            // 列幅の読込
            _retsuhaba = CommonFuncs.LoadGridRetsuhaba(GetKinoCd(), cmnInfo.LoginUserId, "nyuryoku");
        }

        /// <summary>
        /// 列幅を記録します
        /// </summary>
        private void ToolStripMenuItemRetsuhaba_Click(object sender, EventArgs e)
        {
            // Reads the current widths from _grid under this screen's code, the login user and the
            // "nyuryoku" key, replaces the cached _retsuhaba with them and saves them. Any
            // exception is shown with its stack trace instead of propagating. InitMeisai applies
            // the cached value, so the next rebuild of the grid uses these widths.
            try
            {
                CommonInfo cmnInfo = CommonInfo.GetInstance();
                _retsuhaba = CommonFuncs.GetGridRetsuhaba(this.GetKinoCd(), cmnInfo.LoginUserId, "nyuryoku", _grid);
                CommonFuncs.SaveGridRetsuhaba(_retsuhaba);

                MessageBox.Show("列幅を記録しました。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, this.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 複写メニュー押下
        /// </summary>
        private void ToolStripMenuItemFukusha_Click1(object sender, EventArgs e)
        {
            // Copy keeps every header and grid value but blanks the slip number. GetDenpyoNo then
            // returns 0, so the next save takes the insert path and gets a new number.
            if (MessageBox.Show("複写します。よろしいですか？", Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            _header.textBoxNyukinNo.Text = string.Empty;

            //「ColMeisaiCd」列の値をクリア
            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                // ColMeisaiCd is cleared on every row so the copied rows carry no detail code.
                // GetMeisaiData turns the empty value into a single space when the slip is saved.
                _grid["ColMeisaiCd", i].Value = null;
            }
        }
        /// <summary>
        /// 伝票を読み込む
        /// </summary>
        /// <param name="srcDs">伝票検索画面から戻された伝票データセット</param>
        protected override void LoadDenpyo(DataSet srcDs)
        {
            // Only the nyukinno of the first returned row is used. A null set or an empty first
            // table leaves the screen untouched. The value is unboxed as decimal, so that column
            // must hold a decimal.
            if (srcDs != null && srcDs.Tables[0].Rows.Count > 0)
            {
                LoadDenpyo((decimal)srcDs.Tables[0].Rows[0]["nyukinno"]);
            }
        }

        /// <summary>
        /// 伝票検索メニュー押下
        /// </summary>
        private void ToolStripMenuItemDenpyoKensaku_Click1(object sender, EventArgs e)
        {
            //伝票検索画面から呼ばれた時のコールバックデリゲートをセット
            CallemexMainDlg.DlgNyukinKensaku.KetteiFunc = LoadDenpyo;
            // The menu item, a double-click on the number box and F3 in that box all set the same
            // callback and reshow the same search dialog, so a choice made there always ends in
            // LoadDenpyo(decimal).
            this.ReShowDlg(CallemexMainDlg.DlgNyukinKensaku);
        }

        /// <summary>
        /// 入金Noダブルクリック
        /// </summary>
        private void TextBoxNyukinNo_DoubleClick(object sender, EventArgs e)
        {
            //伝票検索画面から呼ばれた時のコールバックデリゲートをセット
            CallemexMainDlg.DlgNyukinKensaku.KetteiFunc = LoadDenpyo;
            this.ReShowDlg(CallemexMainDlg.DlgNyukinKensaku);
        }

        /// <summary>
        /// 入金NoにフォーカスあるときのKeydownイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void TextBoxNyukinNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F3)
            {
                //伝票検索画面から呼ばれた時のコールバックデリゲートをセット
                CallemexMainDlg.DlgNyukinKensaku.KetteiFunc = LoadDenpyo;
                this.ReShowDlg(CallemexMainDlg.DlgNyukinKensaku);
                // F3 is marked handled once the search has been opened. Any other key passes
                // through untouched.
                e.Handled = true;
            }
        }

        /// <summary>
        /// 部署選択画面から戻された時に項目をセットするデリゲート
        /// </summary>
        /// <param name="selDs">部署選択画面から戻されたデータセット</param>
        protected override void BushoSelectCallback(DataSet selDs)
        {
            // Takes the code and name from the first row of the selection. The casts to string
            // throw if either column holds DBNull.
            if (selDs != null && selDs.Tables[0].Rows.Count > 0)
            {
                DataRow dr = selDs.Tables[0].Rows[0];
                _header.textBoxBushoCd.Text = (string)dr["bushocd"];
                _header.textBoxBushomei.Text = (string)dr["bushomei"];
            }
        }

        /// <summary>
        /// 担当者選択画面から戻された時に項目をセットするデリゲート
        /// </summary>
        /// <param name="selDs">担当者選択画面から戻されたデータセット</param>
        protected override void TantoshaSelectCallback(DataSet selDs)
        {
            if (selDs != null && selDs.Tables[0].Rows.Count > 0)
            {
                DataRow dr = selDs.Tables[0].Rows[0];
                // Choosing a person also overwrites the department code and name, so a person
                // chosen after a department replaces that department.
                _header.textBoxtantoshaid.Text = (string)dr["userid"];
                _header.textBoxTantoshaMei.Text = (string)dr["usermei"];
                _header.textBoxBushoCd.Text = (string)dr["bushocd"];
                _header.textBoxBushomei.Text = (string)dr["bushomei"];
            }
        }

        /// <summary>
        /// 案件選択画面から戻された時に項目をセットするデリゲート
        /// </summary>
        /// <param name="selDs">案件選択画面から戻されたデータセット</param>
        protected override void ProjectSelectCallback(DataSet selDs)
        {
            if (selDs != null && selDs.Tables[0].Rows.Count > 0)
            {
                DataRow dr = selDs.Tables[0].Rows[0];
                // Only the first selected row is applied. A null or empty set leaves both project
                // boxes unchanged.
                _header.textBoxProjectCd.Text = (string)dr["projectcd"];
                _header.textBoxProjectMei.Text = (string)dr["projectmei"];
            }
        }

        /// <summary>
        /// 得意先選択画面から戻された時に項目をセットするデリゲート
        /// </summary>
        /// <param name="selDs">得意先選択画面から戻されたデータセット</param>
        protected override void TokuisakiSelectCallback(DataSet selDs)
        {
            if (selDs != null && selDs.Tables[0].Rows.Count > 0)
            {
                DataRow dr = selDs.Tables[0].Rows[0];
                // One selected row fills the tokuisaki and torihikisaki boxes and then the two
                // yoshin amounts.
                _header.textBoxTokuisakiCd.Text = (string)dr["tokuisakicd"];
                _header.textBoxTokuisakiAtena.Text = (string)dr["tokuisakimei"];
                _header.textBoxTorihikisakiCd.Text = (string)dr["torihikisakicd"];
                _header.textBoxTorihikisakimei.Text = (string)dr["torihikisakimei"];
                //与信限度額掲示対応
                _header.textBoxYoshinGendogaku.Text = CommonFuncs.IsNull(dr["yosingendogaku"]) ? string.Empty : ((decimal)dr["yosingendogaku"]).ToString("#,0"); ;
                _header.textBoxYoshinZandaka.Text = CommonFuncs.IsNull(dr["yoshinzandaka"]) ? string.Empty : ((decimal)dr["yoshinzandaka"]).ToString("#,0"); ;
            }
        }

        /// <summary>
        /// 帳票ナンバーを取得 
        /// </summary>
        protected override decimal GetChohyoNo()
        {
            // Runs Nyukin.GetRyoshushoNo with no parameters and returns the first cell of the
            // first row. An empty result throws when row 0 is read.
            DbAccess dba = DbAccess.GetInstance();
            Dictionary<string, object> bindParams = new Dictionary<string, object>();
            DataTable dt = dba.ExecuteQuery("Nyukin.GetRyoshushoNo", bindParams);
            return Convert.ToDecimal(dt.Rows[0][0]);
        }

        /// <summary>
        /// 伝票種類コードを取得 
        /// </summary>
        protected override string GetDenpyoShuruiCd()
        {
            // The same constant also goes into the haita records and is the denpyoshuruicd
            // parameter of the Shiwake.GetShiwake query in InitMeisai.
            return DenpyoShuruiCd;
        }

        /// <summary>
        /// 伝票を読み込む
        /// </summary>
        /// <param name="nyukinNo">入金No</param>
        protected override void LoadDenpyo(decimal nyukinNo)
        {
            // Clears the whole screen first, so grid rows that the new slip does not fill stay
            // empty instead of keeping values from the previous slip.
            try
            {
                //伝票を削除
                ClearDenpyo();

                //検索画面に戻す時のデリゲートクリア
                CallemexMainDlg.DlgNyukinKensaku.KetteiFunc = null;
                //検索画面を隠す
                if (CallemexMainDlg.DlgNyukinKensaku.DockState != DockState.Unknown)
                {
                    CallemexMainDlg.DlgNyukinKensaku.DockState = DockState.Hidden;
                }

                Dictionary<string, object> bindParams = new Dictionary<string, object>();
                bindParams.Add("nyukinno", nyukinNo);

                //伝票ヘッダー情報を読み込む
                DbAccess dba = DbAccess.GetInstance();
                // The header and the details are read with the same single nyukinno parameter.
                // Copies of both tables are kept in _loadDenpyoDt and _loadMeisaiDt, and
                // ClearDenpyo resets those to null.
                DataTable dtHeader = dba.ExecuteQuery("Nyukin.GetDenpyo", bindParams);
                _loadDenpyoDt = dtHeader.Copy();

                //伝票明細情報を読み込む
                DataTable dtMeisai = dba.ExecuteQuery("Nyukin.GetMeisai", bindParams);
                _loadMeisaiDt = dtMeisai.Copy();

                //ヘッダ部データをセットする
                SetHeaderData(dtHeader);

                //明細部データをセットする
                SetMeisaiData(dtMeisai);

                // This line is reached only after both tables have loaded and been placed on
                // screen without an exception, so the Kanren items are enabled only while a stored
                // slip is shown.
                FormDenpyoNyuryoku dlgNyuryoku = base.GetDenpyoNyuryokuDlg();
                dlgNyuryoku.ToolStripMenuItemKanrenHozon.Enabled = true;
                dlgNyuryoku.ToolStripMenuItemKanrenYobidashi.Enabled = true;
            }
            catch
            {
                // Rethrows the original exception unchanged. A failed load leaves whatever
                // ClearDenpyo and any completed step put on screen, and the error goes to the
                // caller.
                throw;
            }
        }
        /// <summary>
        /// グリッドを初期化
        /// </summary>
        /// <param name="dv">入力画面のデータグリッド</param>
        public override void InitMeisai(DataGridView dv)
        {
            //イベントセット前にコントロールを設定
            _grid = dv;

            //行、列設定クリア
            NyuryokuModelCommon.ClearGridRowColumn(dv);

            #region 列の追加

            // These column names are the keys used by CellFormatting, KeyDown, CalcKingaku,
            // SetCodeHokan, GetMeisaiData and SetMeisaiData. Renaming one means changing every
            // use.
            dv.Columns.Add("ColOyaMeisaiCd", "親明細CD");
            dv.Columns.Add("ColMeisaiCd", "明細CD");
            dv.Columns.Add("ColMeisaiKb", "明細区分");
            dv.Columns.Add("ColKessaiKb", "決済");
            dv.Columns.Add("ColNyukinKb", "入金区分");
            dv.Columns.Add("ColNyukinKingaku", "入金額");
            // The three numeric columns are typed decimal, which lets CalcKingaku and
            // GetKingakuGokei unbox cell values directly. The "#,0" format shows 16500 as "16,500"
            // and rounds any fraction for display only.
            dv.Columns["ColNyukinKingaku"].ValueType = typeof(decimal);
            dv.Columns["ColNyukinKingaku"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColNyukinKingaku"].DefaultCellStyle.Format = "#,0";
            dv.Columns.Add("ColKazeiKb", "課税区分");
            dv.Columns.Add("ColShohizeiritsu", "消費税率");
            dv.Columns["ColShohizeiritsu"].ValueType = typeof(decimal);
            dv.Columns["ColShohizeiritsu"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColShohizeiritsu"].DefaultCellStyle.Format = "#,0";
            dv.Columns.Add("ColShohizeigaku", "消費税額");
            dv.Columns["ColShohizeigaku"].ValueType = typeof(decimal);
            dv.Columns["ColShohizeigaku"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColShohizeigaku"].DefaultCellStyle.Format = "#,0";
            dv.Columns.Add("ColKozaCd", "口座CD");
            dv.Columns.Add("ColKozamei", "口座名");
            dv.Columns.Add("ColKozaBango", "口座番号");
            dv.Columns.Add("ColTegataBango", "手形番号");
            dv.Columns.Add("ColTegataFuridashibi", "手形振出日");
            dv.Columns.Add("ColTegataFuridashiBasho", "手形振出場所");
            dv.Columns.Add("ColTegataMankibi", "手形満期日");
            dv.Columns.Add("ColBiko", "備考");
            dv.Columns.Add("ColShanaiBiko", "社内備考");
            dv.Columns.Add("ColNyukinKarikataKamokuCd", "入金借方科目");
            dv.Columns.Add("ColNyukinKashikataKamokuCd", "入金貸方科目");
            #endregion

            #region グリッドの設定
            // 行追加を禁止
            dv.AllowUserToAddRows = false;
            // 行削除を禁止
            dv.AllowUserToDeleteRows = false;
            // 行サイズ変更を禁止
            dv.AllowUserToResizeRows = false;
            //列に項目定義、行追加時にセルが作成されてしまう事への対策
            dv.AutoGenerateColumns = false;
            // 背景色
            dv.RowsDefaultCellStyle.BackColor = Color.Snow;
            // Row colors are set before SetGridStyle is called, so any color that call sets takes
            // precedence.
            dv.AlternatingRowsDefaultCellStyle.BackColor = Color.Ivory;
            #endregion

            //グリッドStyle設定
            NyuryokuModelCommon.SetGridStyle(dv);

            //イベントセット
            dv.KeyPress -= Dv_KeyPress;
            // Each handler is removed before it is added because ClearDenpyo calls InitMeisai
            // again on the same grid. Without the removal, every clear would add another
            // subscription and each key or paint would run the handler several times.
            dv.KeyPress += Dv_KeyPress;
            dv.KeyDown -= Dv_KeyDown;
            dv.KeyDown += Dv_KeyDown;
            dv.CellFormatting -= Dv_CellFormatting;
            dv.CellFormatting += Dv_CellFormatting;
            dv.CellBeginEdit -= Dv_CellBeginEdit;
            dv.CellBeginEdit += Dv_CellBeginEdit;
            dv.EditingControlShowing -= Dv_EditingControlShowing;
            dv.EditingControlShowing += Dv_EditingControlShowing;
            dv.Validating -= Dv_Validating;
            dv.Validating += Dv_Validating;
            dv.DataError -= Dv_DataError;
            dv.DataError += Dv_DataError;
            dv.CellEnter -= Dv_CellEnter;
            dv.CellEnter += Dv_CellEnter;

            //**************************************************
            // コードで表示させるハッシュの初期化
            //**************************************************
            DbAccess dba = DbAccess.GetInstance();
            // One parameter dictionary is shared by the koza, shiwake and kamoku queries.
            // denpyoshuruicd is added only inside the shiwake branch, so Shiwake.GetKamoku
            // receives it only when that branch ran in the same call.
            Dictionary<string, object> bindParams = new Dictionary<string, object>();
            //決済辞書
            if (!_kessaiDict.Any())
            {
                // Each lookup table is loaded only while its dictionary is empty, so repeated
                // InitMeisai calls reuse the cached entries. A query that returns no rows leaves
                // the dictionary empty, and it is queried again on the next call. For a duplicate
                // kbcd the first hyojimei is kept.
                DataTable dtKessai = CommonDbFunc.GetKbnTyp("KESSAIKB");
                foreach (DataRow dr in dtKessai.Rows)
                {
                    string key = dr["kbcd"].ToString();
                    string value = dr["hyojimei"].ToString();
                    if (!_kessaiDict.ContainsKey(key))
                    {
                        _kessaiDict.Add(key, value);
                    }
                }
            }
            //入金区分辞書
            if (!_nyukinKbDict.Any())
            {
                DataTable dtNyukin = CommonDbFunc.GetKbnTyp("NYUSHUKKINKB");
                foreach (DataRow dr in dtNyukin.Rows)
                {
                    string key = dr["kbcd"].ToString();
                    string value = dr["hyojimei"].ToString();
                    if (!_nyukinKbDict.ContainsKey(key))
                    {
                        _nyukinKbDict.Add(key, value);
                    }
                }
            }
            //課税区分辞書
            if (!_kazeiDict.Any())
            {
                // _kazeiDict, _shiwakeDict and _kamokuDict are inherited, and they are filled with
                // the same load-once and first-wins rules as the two dictionaries above.
                DataTable dtKazei = CommonDbFunc.GetKbnTyp("KAZEIKB");
                foreach (DataRow dr in dtKazei.Rows)
                {
                    string key = dr["kbcd"].ToString();
                    string value = dr["hyojimei"].ToString();
                    if (!_kazeiDict.ContainsKey(key))
                    {
                        _kazeiDict.Add(key, value);
                    }
                }
            }
            //口座辞書
            if (!_kozaDict.Any())
            {
                // Each koza entry keeps the whole DataRow, so CellFormatting can fill both kozamei
                // and kozabango from one code lookup.
                DataTable dtKoza = dba.ExecuteQuery("KozaMaster.GetKozaList", bindParams);
                foreach (DataRow dr in dtKoza.Rows)
                {
                    string key = dr["kozacd"].ToString();
                    if (!_kozaDict.ContainsKey(key))
                    {
                        _kozaDict.Add(key, dr);
                    }
                }
            }
            //仕訳辞書
            if (!_shiwakeDict.Any())
            {
                bindParams.Add("denpyoshuruicd", DenpyoShuruiCd);
                DataTable dtShiwake = dba.ExecuteQuery("Shiwake.GetShiwake", bindParams);
                foreach (DataRow dr in dtShiwake.Rows)
                {
                    // Shiwake rows are keyed by GetDenpyoShiwakeKey, and for a duplicate key the
                    // first row wins. This keeps the keys unique, so the ToDictionary call in
                    // SetCodeHokan, which derives the same keys, cannot meet a duplicate.
                    string key = GetDenpyoShiwakeKey(dr);
                    if (!_shiwakeDict.ContainsKey(key))
                    {
                        _shiwakeDict.Add(key, dr);
                    }
                }
            }
			//科目辞書
            if (!_kamokuDict.Any())
            {
                DataTable dtKamoku = dba.ExecuteQuery("Shiwake.GetKamoku", bindParams);
                foreach (DataRow dr in dtKamoku.Rows)
                {
                    // Kamoku rows are keyed by kamokucd. Their kamokumei is what the two account
                    // columns display.
                    string key = dr["kamokucd"].ToString();
                    if (!_kamokuDict.ContainsKey(key))
                    {
                        _kamokuDict.Add(key, dr);
                    }
                }
            }

            // 列幅の適用
            CommonFuncs.ApplyGridRetsuhaba(_grid, _retsuhaba);
        }

        /// <summary>
        /// 列へ移動したときの処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void Dv_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A negative column index, as on the row header, changes nothing.
            if (e.ColumnIndex < 0)
            {
                return;
            }

            // The free-text columns switch the grid's IME to Hiragana. Every other column, codes
            // and amounts included, disables the IME.
            var imes = new string[] { "ColTegataBango", "ColTegataFuridashiBasho", "ColTegataMankibi", "ColBiko", "ColShanaiBiko" };
            if (imes.Contains(_grid.Columns[e.ColumnIndex].Name))
            {
                _grid.ImeMode = ImeMode.Hiragana;
            }
            else
            {
                _grid.ImeMode = ImeMode.Disable;
            }

            // After the IME mode is chosen, the grid is handed to DisplayLastColumn on each cell
            // entry.
            NyuryokuModelCommon.DisplayLastColumn(_grid);
        }

        /// <summary>
        /// 仕訳辞書キーを取得します
        /// <param name="dr">伝票ヘッダーデータ</param>
        /// </summary>
        private string GetDenpyoShiwakeKey(DataRow dr)
        {
            // Builds the shiwake key from a shiwake row: the NYUKIN prefix, torihikisakibunruicd,
            // a fixed blank slot, then kazeikb, kozacd, kessaikb and nyushukkinkb. A missing part
            // becomes one space, and for torihikisakibunruicd a blank one does too. For example
            // the values A, 2, null, 1 and 3 give "NYUKIN_A_ _2_ _1_3". SetCodeHokan builds keys
            // in the same layout from grid values, so both formats must stay identical.
            return string.Format("NYUKIN_{0}_ _{1}_{2}_{3}_{4}",
                                 string.IsNullOrWhiteSpace(dr["torihikisakibunruicd"].ToString()) ? " " : dr["torihikisakibunruicd"].ToString(),
                                 CommonFuncs.IsNull(dr["kazeikb"]) ? " " : dr["kazeikb"].ToString(),
                                 CommonFuncs.IsNull(dr["kozacd"]) ? " " : dr["kozacd"].ToString(),
                                 CommonFuncs.IsNull(dr["kessaikb"]) ? " " : dr["kessaikb"].ToString(),
                                 CommonFuncs.IsNull(dr["nyushukkinkb"]) ? " " : dr["nyushukkinkb"].ToString());
        }

        /// <summary>
        /// DataGridView_DataError
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void Dv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
        #region イベント関連
        /// <summary>
        /// CellFormattingイベント
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">DataGridViewCellFormattingEventArgs</param>
        protected override void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The base formatter runs first, and a cell it has already formatted is left alone.
            // Each branch below acts only when the cell holds a string and changes only the
            // displayed value, so the stored codes that GetMeisaiData reads stay intact.
            base.Dv_CellFormatting(sender, e);
            if (e.FormattingApplied == true)
            {
                return;
            }

            DataGridView dv = (DataGridView)sender;

            //決済区分列
            if (dv.Columns[e.ColumnIndex].Name == "ColKessaiKb" && e.Value is string)
            {
                string kessaiKb = e.Value.ToString();
                if (_kessaiDict.ContainsKey(kessaiKb))
                {
                    // A known kessai code is displayed as its hyojimei. An unknown code is
                    // displayed blank, not as the raw code, although the cell still holds it.
                    e.Value = _kessaiDict[kessaiKb].ToString();
                }
                else
                {
                    e.Value = null;
                }
                e.FormattingApplied = true;
            }
            //入金区分列
            if (dv.Columns[e.ColumnIndex].Name == "ColNyukinKb" && e.Value is string)
            {
                string nyukinKb = e.Value.ToString();
                if (_nyukinKbDict.ContainsKey(nyukinKb))
                {
                    // Same rule for the nyukin class: a known code shows its name, and an unknown
                    // one shows blank.
                    e.Value = _nyukinKbDict[nyukinKb].ToString();
                }
                else
                {
                    e.Value = null;
                }
                e.FormattingApplied = true;
            }
            //口座列
            if (dv.Columns[e.ColumnIndex].Name == "ColKozaCd" && e.Value is string)
            {
                string kozaCd = e.Value.ToString();
                if (_kozaDict.ContainsKey(kozaCd))
                {
                    DataRow drKoza = _kozaDict[kozaCd];
                    // Unlike the other branches, the koza branch keeps the displayed code and
                    // writes the koza name and number into the neighbouring cells of the same row.
                    // Those two cells therefore follow whatever code is in ColKozaCd each time it
                    // is painted, and an unknown code clears them.
                    dv["ColKozamei", e.RowIndex].Value = drKoza["kozamei"].ToString();
                    dv["ColKozaBango", e.RowIndex].Value = drKoza["kozabango"].ToString();
                }
                else
                {
                    dv["ColKozamei", e.RowIndex].Value = null;
                    dv["ColKozaBango", e.RowIndex].Value = null;
                }
                e.FormattingApplied = true;
            }
            //課税区分
            if (dv.Columns[e.ColumnIndex].Name == "ColKazeiKb" && e.Value is string)
            {
                string kazeiKb = e.Value.ToString();
                if (_kazeiDict.ContainsKey(kazeiKb))
                {
                    e.Value = _kazeiDict[kazeiKb];
                }
                else
                {
                    e.Value = null;
                }
                e.FormattingApplied = true;
            }
            //入金借方科目
            if (dv.Columns[e.ColumnIndex].Name == "ColNyukinKarikataKamokuCd" && e.Value is string)
            {
                // Both account columns store a kamokucd and display its kamokumei. A code missing
                // from _kamokuDict displays blank.
                string karikataKamokuCd = e.Value.ToString();
                if (_kamokuDict.ContainsKey(karikataKamokuCd))
                {
                    e.Value = _kamokuDict[karikataKamokuCd]["kamokumei"].ToString();
                }
                else
                {
                    e.Value = null;
                }
                e.FormattingApplied = true;
            }
            //入金貸方科目
            if (dv.Columns[e.ColumnIndex].Name == "ColNyukinKashikataKamokuCd" && e.Value is string)
            {
                string kashikataKamokuCd = e.Value.ToString();
                if (_kamokuDict.ContainsKey(kashikataKamokuCd))
                {
                    e.Value = _kamokuDict[kashikataKamokuCd]["kamokumei"].ToString();
                }
                else
                {
                    e.Value = null;
                }
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// KeyDownイベント
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">KeyEventArgs</param>
        protected override void Dv_KeyDown(object sender, KeyEventArgs e)
        {
            // The base handler runs first for every key. The checks below add paste and F3 lookups
            // on top of it.
            base.Dv_KeyDown(sender, e);
            DataGridView dv = (DataGridView)sender;

            // 貼り付け
            if (e.Control && e.KeyCode == Keys.V)
            {
                // Ctrl+V pastes clipboard data into _grid with an empty map of auto-set column
                // actions, so pasted codes are not expanded into other columns. The key is then
                // marked handled and nothing else in this method runs.
                var autoSetColumnValues = new Dictionary<string, Action<DataGridViewCell, string>>();
                NyuryokuModelCommon.PastGrid(_grid, autoSetColumnValues, false);
                e.Handled = true;
                return;
            }
            /******************************/
            #region 明細部共通i
            if (e.KeyData == Keys.F3)
            {
                // F3 is marked handled before the current-cell check, so it is consumed even when
                // no cell is selected.
                e.Handled = true;
                if (dv.CurrentCell == null)
                {
                    return;
                }
                //明細区分列
                if (dv.CurrentCell.OwningColumn.Name == "ColMeisaiKb")
                {
                    // The shared class-search dialog serves four columns. KbnType is set each time
                    // to choose the class list it searches, and the callback writes the chosen
                    // kbcd into whatever cell is current when the choice is made.
                    FormKensaku dlgKensaku = CallemexMainDlg.DlgKbnKensaku;
                    KensakuModelKbn kensakuModel = (KensakuModelKbn)dlgKensaku.Model;
                    //明細区分
                    kensakuModel.KbnType = "MEISAIKB";
                    dlgKensaku.KetteiFunc = (sokoDs) =>
                    {
                        _grid.CurrentCell.Value = sokoDs.Tables[0].Rows[0]["kbcd"];
                    };
                    this.ReShowDlg(dlgKensaku);
                }
                //決済区分列
                if (dv.CurrentCell.OwningColumn.Name == "ColKessaiKb")
                {
                    FormKensaku dlgKensaku = CallemexMainDlg.DlgKbnKensaku;
                    KensakuModelKbn kensakuModel = (KensakuModelKbn)dlgKensaku.Model;
                    //決済区分
                    kensakuModel.KbnType = "KESSAIKB";
                    dlgKensaku.KetteiFunc = (sokoDs) =>
                    {
                        _grid.CurrentCell.Value = sokoDs.Tables[0].Rows[0]["kbcd"];
                    };
                    this.ReShowDlg(dlgKensaku);
                }
                //入金区分列
                if (dv.CurrentCell.OwningColumn.Name == "ColNyukinKb")
                {
                    FormKensaku dlgKensaku = CallemexMainDlg.DlgKbnKensaku;
                    KensakuModelKbn kensakuModel = (KensakuModelKbn)dlgKensaku.Model;
                    //入金区分
                    kensakuModel.KbnType = "NYUSHUKKINKB";
                    dlgKensaku.KetteiFunc = (sokoDs) =>
                    {
                        _grid.CurrentCell.Value = sokoDs.Tables[0].Rows[0]["kbcd"];
                    };
                    this.ReShowDlg(dlgKensaku);
                }
                //課税区分列
                if (dv.CurrentCell.OwningColumn.Name == "ColKazeiKb")
                {
                    FormKensaku dlgKensaku = CallemexMainDlg.DlgKbnKensaku;
                    KensakuModelKbn kensakuModel = (KensakuModelKbn)dlgKensaku.Model;
                    //課税区分
                    kensakuModel.KbnType = "KAZEIKB";
                    dlgKensaku.KetteiFunc = (sokoDs) =>
                    {
                        _grid.CurrentCell.Value = sokoDs.Tables[0].Rows[0]["kbcd"];
                    };
                    this.ReShowDlg(dlgKensaku);
                }
                //入金科目検索カラム
                if (dv.CurrentCell.OwningColumn.Name == "ColNyukinKarikataKamokuCd")
                {
                    // Both account columns open the same kamoku search dialog. They differ only in
                    // the callback, which decides the column that receives the choice.
                    FormKensaku dlg = CallemexMainDlg.DlgKamokuKensaku;
                    dlg.KetteiFunc = this.KarikataKamokuSentakuCallBack;
                    this.ReShowDlg(dlg);
                }
                //入金科目検索カラム
                if (dv.CurrentCell.OwningColumn.Name == "ColNyukinKashikataKamokuCd")
                {
                    FormKensaku dlg = CallemexMainDlg.DlgKamokuKensaku;
                    dlg.KetteiFunc = this.KashikataKamokuSentakuCallBack;
                    this.ReShowDlg(dlg);
                }
                //口座列
                if (dv.CurrentCell.OwningColumn.Name == "ColKozaCd")
                {
                    // The koza search writes the chosen kozacd into the current cell.
                    // CellFormatting then fills kozamei and kozabango from _kozaDict the next time
                    // that cell is painted.
                    FormKensaku dlgKensaku = CallemexMainDlg.DlgKozaKensaku;
                    dlgKensaku.KetteiFunc = (sokoDs) =>
                    {
                        _grid.CurrentCell.Value = sokoDs.Tables[0].Rows[0]["kozacd"];
                    };
                    this.ReShowDlg(dlgKensaku);
                }
            }
            #endregion
            /******************************/
        }

        /// <summary>
        /// 入金借方科目をセット
        /// </summary>
        /// <param name="c">Cell</param>
        /// <param name="clpStr">クリップID</param>
        protected void DispNyukinKarikataKamokuMeisho(DataGridViewCell c, string clpStr)
        {
            // Looks up the given string as a kamokucd and writes its kamokumei, not the code, into
            // ColNyukinKarikataKamokuCd of the passed cell's row. An unknown string clears that
            // cell. The passed cell may belong to any column, because only its row is used.
            DataGridView dv = c.DataGridView;
            if (_kamokuDict.ContainsKey(clpStr))
            {
                dv["ColNyukinKarikataKamokuCd", c.RowIndex].Value = _kamokuDict[clpStr]["kamokumei"].ToString();
            }
            else
            {
                dv["ColNyukinKarikataKamokuCd", c.RowIndex].Value = null;
            }
        }
        /// <summary>
        /// 入金貸方科目をセット
        /// </summary>
        /// <param name="c">Cell</param>
        /// <param name="clpStr">クリップID</param>
        protected void DispNyukinKashikataKamokuMeisho(DataGridViewCell c, string clpStr)
        {
            // Same lookup as the karikata version, but it writes into ColNyukinKashikataKamokuCd.
            DataGridView dv = c.DataGridView;
            if (_kamokuDict.ContainsKey(clpStr))
            {
                dv["ColNyukinKashikataKamokuCd", c.RowIndex].Value = _kamokuDict[clpStr]["kamokumei"].ToString();
            }
            else
            {
                dv["ColNyukinKashikataKamokuCd", c.RowIndex].Value = null;
            }
        }
        #endregion

        /// <summary>
        /// コードで入力された項目を名称ベースに再取得します
        /// </summary>
        /// <param name="denpyoMapDt">伝票項目マップ</param>
        /// <param name="meisaiMapDt">明細項目マップ</param>
        /// <param name="hinmokuDt">品目検索Dt</param>
        /// <param name="forceComplete">強制的に補完する場合true</param>
        public override void SetCodeHokan(DataTable denpyoMapDt, DataTable meisaiMapDt, DataTable hinmokuDt, bool forceComplete)
        {
            // Tokuisaki data supplies kaikeibunruicd for the per-row shiwake key. The one-row
            // table carries the login's shohizeiritsu and kazeikb "2" as the fill-in values for
            // the two tax columns.
            DataRow dr = this.GetTokuisakiInfo();
            CommonInfo cmnInfo = CommonInfo.GetInstance();
            DataTable kazeiDt = new DataTable
            {
                Columns = { { "shohizeiritsu", typeof(decimal) }, { "kazeikb", typeof(string) } }
            };
            DataRow drKazei = kazeiDt.NewRow();
            drKazei["shohizeiritsu"] = cmnInfo.Shohizeiritsu;
            drKazei["kazeikb"] = "2";
            kazeiDt.Rows.Add(drKazei);

            Dictionary<string, DataRow> dicShiwakeKey = new Dictionary<string, DataRow>();
            // Re-keys the cached shiwake rows with GetDenpyoShiwakeKey. Because _shiwakeDict was
            // filled under the same keys, they are unique and ToDictionary does not throw.
            dicShiwakeKey = _shiwakeDict.Values.ToDictionary(x => GetDenpyoShiwakeKey(x));

            //明細行数分ループ
            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                //明細区分取得
                if (!CommonFuncs.IsNull(_grid["ColMeisaiKb", i].Value))
                {
                    // Only rows whose meisaikb equals the Ippan value and that already have a
                    // non-blank ColKazeiKb get a rate and kazeikb filled in. forceComplete is
                    // passed through unchanged.
                    if (_grid["ColMeisaiKb", i].Value.ToString() == ((int)CommonDbFunc.EnumMeisaiKb.Ippan).ToString())
                    {
                        //課税区分列あり
                        if (!CommonFuncs.IsNull(_grid["ColKazeiKb", i].Value) && !string.IsNullOrWhiteSpace(_grid["ColKazeiKb", i].Value.ToString()))
                        {
                            this.SetGridCodeComplete<decimal>("ColShohizeiritsu", i, "shohizeiritsu", forceComplete, drKazei);
                            this.SetGridCodeComplete<decimal>("ColKazeiKb", i, "kazeikb", forceComplete, drKazei);
                        }
                    }
                }


                // Each key part defaults to a single space when its cell is null, matching the
                // blanks that GetDenpyoShiwakeKey writes. For example kaikeibunruicd A, kazeikb 2,
                // no koza, kessai 1 and nyukin 3 give "NYUKIN_A_ _2_ _1_3". Only an exact match
                // fills the two account columns, and a row with no match keeps its codes.
                string kazeiKb = CommonFuncs.IsNull(_grid["ColKazeiKb", i].Value) ? " " : _grid["ColKazeiKb", i].Value.ToString();
                string kozaCd = CommonFuncs.IsNull(_grid["ColKozaCd", i].Value) ? " " : _grid["ColKozaCd", i].Value.ToString();
                string kessaiKb = CommonFuncs.IsNull(_grid["ColKessaiKb", i].Value) ? " " : _grid["ColKessaiKb", i].Value.ToString();
                string nyukinKb = CommonFuncs.IsNull(_grid["ColNyukinKb", i].Value) ? " " : _grid["ColNyukinKb", i].Value.ToString();
                string shanaiKeyWord = string.Format("NYUKIN_{0}_ _{1}_{2}_{3}_{4}", string.IsNullOrWhiteSpace(dr["kaikeibunruicd"].ToString()) ? " " : dr["kaikeibunruicd"].ToString(), kazeiKb, kozaCd, kessaiKb, nyukinKb);
                if (dicShiwakeKey.ContainsKey(shanaiKeyWord))
                {
                    this.SetGridCodeComplete<string>("ColNyukinKarikataKamokuCd", i, "karikatakamokucd", forceComplete, dicShiwakeKey[shanaiKeyWord]);
                    this.SetGridCodeComplete<string>("ColNyukinKashikataKamokuCd", i, "kashikatakamokucd", forceComplete, dicShiwakeKey[shanaiKeyWord]);
                }
            }
        }
        /// <summary>
        /// エラーの表示を行う
        /// </summary>
        /// <param name="errDt">
        /// エラーが格納されたデータテーブル
        /// 形式は以下の通り
        /// columns Type		 Projection
        /// "ctrl"	string	 コントロールの名称
        /// "row"	integer	 明細行番号 -1ならヘッダ部や行非依存エラー
        /// "col"	string	 "ColHinmoku","ColHinmei"などのGrid.Column名 nullならエラー
        /// "err"	string	 エラーメッセージ
        /// </param>
        public override void DispError(DataTable errDt)
        {

        }
        /// <summary>
        /// 現在入力された値を元に計算などを行う
        /// </summary>
        /// <param name="srcHinmokuDt"></param>
        /// <param name="altDt">アラートの戻り値を格納するDt</param>
        public override void DispAlert(DataTable srcHinmokuDt, DataTable altDt)
        {

        }
        /// <summary>
        /// 現在入力された値を元に計算などを行う
        /// </summary>
        public override void CalcKingaku()
        {
            // Walks the rows from top to bottom, keeping running totals of amount and tax since
            // the last subtotal row. Each subtotal row receives those totals and resets them, so
            // several subtotal rows split the slip into sections.
            decimal juchuKingakuGokei = 0;
            decimal shohizeiGokei = 0;
            //処理中の明細行の数量と単価
            decimal juchuKingaku = 0;
            decimal shohizei = 0;

            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                //初期化
                juchuKingaku = 0;
                shohizei = 0;
                //ヘッダ部チェックは上記でおこなうが今からの処理に必要なので再取得
                if (!CommonFuncs.IsNull(_grid["ColMeisaiKb", i].Value)) //明細区分取得
                {
                    if (_grid["ColMeisaiKb", i].Value.ToString() == ((int)(CommonDbFunc.EnumMeisaiKb.Ippan)).ToString())
                    {
                        // The stored rate is a percentage and is divided by 100, so 10 becomes
                        // 0.1. A blank rate gives 0 and therefore zero tax.
                        decimal shohizeiritsu = 0;                             //消費税率は行毎に違うので行毎に初期化
                        if (!CommonFuncs.IsNull(_grid["ColShohizeiritsu", i].Value))
                        {
                            shohizeiritsu = (decimal)_grid["ColShohizeiritsu", i].Value / 100;
                        }
                        //入金額取得
                        if (_grid["ColMeisaiKb", i].Value.ToString() == ((int)(CommonDbFunc.EnumMeisaiKb.Ippan)).ToString() && !CommonFuncs.IsNull(_grid["ColNyukinKingaku", i].Value))
                        {
                            juchuKingaku = (decimal)_grid["ColNyukinKingaku", i].Value;
                        }

                        //消費税額を計算
                        if (_grid["ColMeisaiKb", i].Value.ToString() == ((int)(CommonDbFunc.EnumMeisaiKb.Ippan)).ToString() && !CommonFuncs.IsNull(_grid["ColKazeiKb", i].Value))
                        {
                            if (_grid["ColKazeiKb", i].Value.ToString() == "1" || _grid["ColKazeiKb", i].Value.ToString() == "2")//課税区分が内税or外税
                            {
                                //入金額÷(消費税率＋1)×消費税率
                                shohizei = Math.Floor((juchuKingaku / (shohizeiritsu + 1) * shohizeiritsu));
                                // An empty cell is filled here first. That makes the comparison
                                // below equal, so the cell ends up painted black.
                                if (CommonFuncs.IsNull(_grid["ColShohizeigaku", i].Value))
                                {
                                    _grid["ColShohizeigaku", i].Value = shohizei; //消費税額設定
                                    _grid["ColShohizeigaku", i].Style.ForeColor = Color.Red; //文字色赤
                                }
                                // A computed tax that differs from the stored one overwrites it
                                // and is painted red. An equal value is painted black.
                                if (!_grid["ColShohizeigaku", i].Value.Equals(shohizei))
                                {
                                    _grid["ColShohizeigaku", i].Value = shohizei; //消費税額設定
                                    _grid["ColShohizeigaku", i].Style.ForeColor = Color.Red; //文字色赤
                                }
                                else
                                {
                                    _grid["ColShohizeigaku", i].Style.ForeColor = Color.Black; //文字色黒
                                }
                            }
                        }
                    }

                    //入金額を計算
                    juchuKingakuGokei += juchuKingaku;
                    //消費税額を計算
                    shohizeiGokei += shohizei;
                    //小計の場合
                    if ((string)_grid["ColMeisaiKb", i].Value == ((int)(CommonDbFunc.EnumMeisaiKb.Shokei)).ToString())
                    {
                        // For example, rows of 11000 (tax 1000) and 5500 (tax 500) followed by a
                        // subtotal row give 16500 and 1500 on that row, painted red if they
                        // changed. Rows with any other meisaikb add 0 to both totals.
                        if (CommonFuncs.IsNull(_grid["ColNyukinKingaku", i].Value) || !_grid["ColNyukinKingaku", i].Value.Equals(juchuKingakuGokei))
                        {
                            _grid["ColNyukinKingaku", i].Value = juchuKingakuGokei;
                            _grid["ColNyukinKingaku", i].Style.ForeColor = Color.Red;   //文字色赤
                        }
                        else
                        {
                            _grid["ColNyukinKingaku", i].Style.ForeColor = Color.Black;     //文字色黒
                        }


                        if (CommonFuncs.IsNull(_grid["ColShohizeigaku", i].Value) || !_grid["ColShohizeigaku", i].Value.Equals(shohizeiGokei))
                        {
                            _grid["ColShohizeigaku", i].Value = shohizeiGokei;
                            _grid["ColShohizeigaku", i].Style.ForeColor = Color.Red; //文字色赤
                        }
                        else
                        {
                            _grid["ColShohizeigaku", i].Style.ForeColor = Color.Black; //文字色黒
                        }

                        //初期化
                        juchuKingakuGokei = 0;
                        shohizeiGokei = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 入金額合計金額、消費税合計金額取得
        /// </summary>
        public override void GetKingakuGokei(out decimal nyukinKingaku, out decimal shohizeiKingaku)
        {
            // Sums amount and tax over Ippan rows only, so the subtotal rows written by
            // CalcKingaku are not counted twice. For the rows in the CalcKingaku example the
            // result is 16500 and 1500. Empty cells are skipped, and a grid with no Ippan rows
            // yields 0 and 0.
            nyukinKingaku = 0;
            shohizeiKingaku = 0;
            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                if (!CommonFuncs.IsNull(_grid["ColMeisaiKb", i].Value))
                {
                    if ((string)_grid["ColMeisaiKb", i].Value == ((int)(CommonDbFunc.EnumMeisaiKb.Ippan)).ToString())
                    {//明細の入金額のみ加算
                        if (!CommonFuncs.IsNull(_grid["ColNyukinKingaku", i].Value))
                        {
                            nyukinKingaku = nyukinKingaku + (decimal)_grid["ColNyukinKingaku", i].Value;
                        }
                        if (!CommonFuncs.IsNull(_grid["ColShohizeigaku", i].Value))
                        {
                            shohizeiKingaku = shohizeiKingaku + (decimal)_grid["ColShohizeigaku", i].Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ヘッダ部をクリアする
        /// </summary>
        protected override void ClearHeader()
        {
            // Resets the header to a new-slip state: an empty number, so GetDenpyoNo returns 0,
            // today's date, the login user and department, a fixed state text and an enabled
            // panel.
            CommonInfo cmnInfo = CommonInfo.GetInstance();
            _header.textBoxNyukinNo.Text = string.Empty;
            _header.dateTimePickerNyukinbi.Value = DateTime.Today;
            _header.textBoxTokuisakiCd.Text = string.Empty;
            _header.textBoxTokuisakiAtena.Text = string.Empty;
            _header.textBoxTorihikisakiCd.Text = string.Empty;
            _header.textBoxTorihikisakimei.Text = string.Empty;
            _header.textBoxProjectCd.Text = string.Empty;
            _header.textBoxProjectMei.Text = string.Empty;
            _header.textBoxBiko.Text = string.Empty;
            _header.textBoxShanaiBiko.Text = string.Empty;
            _header.textBoxShoninNichiji.Text = string.Empty;
            _header.textBoxShoninshamei.Text = string.Empty;
            //与信限度額掲示対応
            _header.textBoxYoshinGendogaku.Text = string.Empty;
            _header.textBoxYoshinZandaka.Text = string.Empty;
            _header.textBoxtantoshaid.Text = cmnInfo.LoginUserId;
            _header.textBoxTantoshaMei.Text = cmnInfo.LoginUserMei;
            _header.textBoxBushoCd.Text = cmnInfo.LoginUserBushoCd;
            _header.textBoxBushomei.Text = cmnInfo.LoginUserBushoMei;
            _header.textBoxJotai.Text = "新規登録中";
            _header.Enabled = true;
        }

        /// <summary>
        /// 伝票画面を削除する
        /// </summary>
        protected override void ClearDenpyo()
        {
            // The order matters. The header is reset and the grid's data source cleared, then
            // InitMeisai rebuilds the columns and handlers before RowCount is set, so
            // SetMeisaiData can address rows up to MaxMeisaiGyo by gyono.
            ClearHeader();
            NyuryokuModelCommon.ClearDataSource(_grid);
            InitMeisai(_grid);
            _grid.RowCount = MaxMeisaiGyo;
            // The approval flags, the permission string and the loaded tables are reset, so
            // UpdateNyukinDenpyo neither sets nor clears approval fields for the next slip unless
            // a flag is raised again.
            _ShoninFlg = false;
            _ShoninCancelFlg = false;
            _KinoKyoka = string.Empty;
            _loadDenpyoDt = null;
            _loadMeisaiDt = null;
            FormDenpyoNyuryoku dlgDenpyo = GetDenpyoNyuryokuDlg();
            dlgDenpyo.ToolStripMenuItemKanrenHozon.Enabled = false;
            dlgDenpyo.ToolStripMenuItemKanrenYobidashi.Enabled = false;
        }

        /// <summary>
        /// ヘッダ部情報を取得する
        /// </summary>
        /// <returns></returns>
        public override DataTable GetHeaderData()
        {
            // Builds a one-row table whose column names match the bind parameter names of the
            // Nyukin insert and update queries. The approval, creator and updater columns stay
            // DBNull here, and only UpdateNyukinDenpyo fills the approval pair.
            DataTable dt = new DataTable("dat_d_nyukin")
            {
                Columns =
                {
                    { "nyukinno",         typeof(decimal) }
                  , { "nyukinbi",         typeof(DateTime) }
                  , { "tokuisakicd",      typeof(string) }
                  , { "tokuisakimei",     typeof(string) }
                  , { "torihikisakicd",   typeof(string) }
                  , { "projectcd",       typeof(string) }
                  , { "biko",             typeof(string) }
                  , { "shanaibiko",       typeof(string) }
                  , { "tantoshaid",       typeof(string) }
                  , { "bushocd",          typeof(string) }
                  , { "shoninnichiji",    typeof(DateTime) }
                  , { "shoninshaid",      typeof(string) }
                  , { "sakuseiuserid",    typeof(string) }
                  , { "sakuseinichiji",   typeof(DateTime) }
                  , { "koshinuserid",     typeof(string) }
                  , { "koshinnichiji",    typeof(DateTime) }
                }
            };
            DataRow dr = dt.NewRow();

            decimal tmpNo;
            // A number that does not parse, including the empty text of a new slip, becomes
            // DBNull. InsertNyukinDenpyo later overwrites it with the new number.
            if (decimal.TryParse(_header.textBoxNyukinNo.Text, out tmpNo))
            {
                dr["nyukinno"] = tmpNo;
            }
            else
            {
                dr["nyukinno"] = DBNull.Value;
            }
            dr["nyukinbi"] = _header.dateTimePickerNyukinbi.Value;
            // Code fields are trimmed, while biko and shanaibiko keep their spacing as typed.
            dr["tokuisakicd"] = _header.textBoxTokuisakiCd.Text.Trim();
            dr["tokuisakimei"] = _header.textBoxTokuisakiAtena.Text.Trim();
            dr["torihikisakicd"] = _header.textBoxTorihikisakiCd.Text.Trim();
            dr["projectcd"] = _header.textBoxProjectCd.Text.Trim();
            dr["biko"] = _header.textBoxBiko.Text;
            dr["shanaibiko"] = _header.textBoxShanaiBiko.Text;
            dr["tantoshaid"] = _header.textBoxtantoshaid.Text.Trim();
            dr["bushocd"] = _header.textBoxBushoCd.Text.Trim();

            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// ヘッダ部へデータを設定する
        /// </summary>
        /// <returns></returns>
        public override void SetHeaderData(DataTable srcDt)
        {
            // Reads row 0 only, so an empty table throws. nyukinbi is cast to DateTime and must
            // not be null, while the approval and yoshin fields tolerate nulls.
            DataRow dr = srcDt.Rows[0];

            _header.textBoxNyukinNo.Text = dr["nyukinno"].ToString();
            _header.dateTimePickerNyukinbi.Value = (DateTime)dr["nyukinbi"];
            _header.textBoxTokuisakiCd.Text = dr["tokuisakicd"].ToString();
            _header.textBoxTokuisakiAtena.Text = dr["tokuisakimei"].ToString();
            _header.textBoxTorihikisakiCd.Text = dr["torihikisakicd"].ToString();
            _header.textBoxTorihikisakimei.Text = dr["torihikisakimei"].ToString();
            _header.textBoxProjectCd.Text = dr["projectcd"].ToString();
            _header.textBoxProjectMei.Text = dr["projectmei"].ToString();
            _header.textBoxBiko.Text = dr["biko"].ToString();
            _header.textBoxShanaiBiko.Text = dr["shanaibiko"].ToString();
            _header.textBoxtantoshaid.Text = dr["tantoshaid"].ToString();
            _header.textBoxTantoshaMei.Text = dr["tantoshamei"].ToString();
            _header.textBoxBushoCd.Text = dr["bushocd"].ToString();
            _header.textBoxBushomei.Text = dr["bushomei"].ToString();
            if (CommonFuncs.IsNull(dr["shoninnichiji"]))
            {
                _header.textBoxShoninNichiji.Text = string.Empty;
            }
            else
            {
                _header.textBoxShoninNichiji.Text = ((DateTime)dr["shoninnichiji"]).ToString("yyyy/MM/dd HH:mm:ss");
            }
            // The approver name is shown only when shoninshaid is set, so a name stored without an
            // id stays hidden.
            if (dr["shoninshaid"] == DBNull.Value)
            {
                _header.textBoxShoninshamei.Text = string.Empty;
            }
            else
            {
                _header.textBoxShoninshamei.Text = dr["shoninshamei"].ToString();
            }
            if (!CommonFuncs.IsNull(dr["yosingendogaku"]))
            {
                _header.textBoxYoshinGendogaku.Text = ((decimal)dr["yosingendogaku"]).ToString("#,0");
            }
            else
            {
                _header.textBoxYoshinGendogaku.Text = string.Empty;
            }
            if (!CommonFuncs.IsNull(dr["yoshinzandaka"]))
            {
                _header.textBoxYoshinZandaka.Text = ((decimal)dr["yoshinzandaka"]).ToString("#,0");
            }
            else
            {
                _header.textBoxYoshinZandaka.Text = string.Empty;
            }
            // The jotai text from the query replaces the fixed new-slip text that ClearHeader put
            // in the state box.
            _header.textBoxJotai.Text = dr["jotai"].ToString();
        }

        /// <summary>
        /// 明細行情報を取得する
        /// </summary>
        /// <returns></returns>
        public override DataTable GetMeisaiData()
        {
            // Builds one table row per grid row, empty rows included, with column names equal to
            // the bind parameter names. The insert and update loops skip rows whose meisaikb is
            // blank.
            DataTable dt = new DataTable("dat_m_nyukin");
            dt.Columns.Add("nyukinno", typeof(decimal));
            dt.Columns.Add("gyono", typeof(decimal));
            dt.Columns.Add("oyameisaicd", typeof(string));
            dt.Columns.Add("meisaicd", typeof(string));
            dt.Columns.Add("meisaikb", typeof(string));
            dt.Columns.Add("kessaikb", typeof(string));
            dt.Columns.Add("nyukinkb", typeof(string));
            dt.Columns.Add("nyukinkingaku", typeof(decimal));
            dt.Columns.Add("kazeikb", typeof(string));
            dt.Columns.Add("shohizeiritsu", typeof(decimal));
            dt.Columns.Add("shohizeigaku", typeof(decimal));
            dt.Columns.Add("kozacd", typeof(string));
            dt.Columns.Add("tegatabango", typeof(string));
            dt.Columns.Add("tegatafuridashibasho", typeof(string));
            dt.Columns.Add("tegatafuridashibi", typeof(DateTime));
            dt.Columns.Add("tegatamankibi", typeof(DateTime));
            dt.Columns.Add("biko", typeof(string));
            dt.Columns.Add("shanaibiko", typeof(string));
            dt.Columns.Add("nyukinkarikatakamokucd", typeof(string));
            dt.Columns.Add("nyukinkashikatakamokucd", typeof(string));
            dt.Columns.Add("sakuseiuserid", typeof(string));
            dt.Columns.Add("sakuseinichiji", typeof(DateTime));
            dt.Columns.Add("koshinuserid", typeof(string));
            dt.Columns.Add("koshinnichiji", typeof(DateTime));

            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                DataRow dr = dt.NewRow();
                decimal tmpNo;
                // Every detail row carries the header number, or DBNull while the slip is new.
                if (decimal.TryParse(_header.textBoxNyukinNo.Text, out tmpNo))
                {
                    dr["nyukinno"] = tmpNo;
                }
                else
                {
                    dr["nyukinno"] = DBNull.Value;
                }
                //行Noはindex+1で設定
                dr["gyono"] = i + 1;
                // gyono has just been set to the grid index plus one, so row 0 becomes gyono 1,
                // and SetMeisaiData subtracts one to go back. Empty parent and detail codes are
                // stored as a single space, not null.
                if (CommonFuncs.IsNull(_grid["ColOyaMeisaiCd", i].Value))
                {
                    dr["oyameisaicd"] = " ";
                }
                else
                {
                    dr["oyameisaicd"] = _grid["ColOyaMeisaiCd", i].Value;
                }
                if (CommonFuncs.IsNull(_grid["ColMeisaiCd", i].Value))
                {
                    dr["meisaicd"] = " ";
                }
                else
                {
                    dr["meisaicd"] = _grid["ColMeisaiCd", i].Value;
                }
                // meisaikb is copied as it is, null included. A blank value here is what marks the
                // row as unused for the insert and update loops.
                dr["meisaikb"] = _grid["ColMeisaiKb", i].Value;
                if (!CommonFuncs.IsNull(_grid["ColKessaiKb", i].Value))
                {
                    dr["kessaikb"] = _grid["ColKessaiKb", i].Value;
                }
                if (!CommonFuncs.IsNull(_grid["ColNyukinKb", i].Value))
                {
                    dr["nyukinkb"] = _grid["ColNyukinKb", i].Value;
                }
                if (!CommonFuncs.IsNull(_grid["ColNyukinKingaku", i].Value))
                {
                    // Numeric and date cells go through Convert, so a value held as text still
                    // lands as decimal or DateTime. Convert throws on text it cannot parse.
                    dr["nyukinkingaku"] = Convert.ToDecimal(_grid["ColNyukinKingaku", i].Value);
                }
                if (!CommonFuncs.IsNull(_grid["ColKazeiKb", i].Value))
                {
                    dr["kazeikb"] = _grid["ColKazeiKb", i].Value;
                }
                if (!CommonFuncs.IsNull(_grid["ColShohizeiritsu", i].Value))
                {
                    dr["shohizeiritsu"] = Convert.ToDecimal(_grid["ColShohizeiritsu", i].Value);
                }
                if (!CommonFuncs.IsNull(_grid["ColShohizeigaku", i].Value))
                {
                    dr["shohizeigaku"] = Convert.ToDecimal(_grid["ColShohizeigaku", i].Value);
                }
                if (!CommonFuncs.IsNull(_grid["ColKozaCd", i].Value))
                {
                    dr["kozacd"] = _grid["ColKozaCd", i].Value;
                }
                if (!CommonFuncs.IsNull(_grid["ColTegataBango", i].Value))
                {
                    dr["tegatabango"] = _grid["ColTegataBango", i].Value;
                }
                if (!CommonFuncs.IsNull(_grid["ColTegataFuridashiBasho", i].Value))
                {
                    dr["tegatafuridashibasho"] = _grid["ColTegataFuridashiBasho", i].Value;
                }
                if (!CommonFuncs.IsNull(_grid["ColTegataFuridashibi", i].Value))
                {
                    dr["tegatafuridashibi"] = Convert.ToDateTime(_grid["ColTegataFuridashibi", i].Value);
                }
                if (!CommonFuncs.IsNull(_grid["ColTegataMankibi", i].Value))
                {
                    dr["tegatamankibi"] = Convert.ToDateTime(_grid["ColTegataMankibi", i].Value);
                }
                dr["biko"] = _grid["ColBiko", i].Value;
                dr["shanaibiko"] = _grid["ColShanaiBiko", i].Value;
                dr["nyukinkarikatakamokucd"] = _grid["ColNyukinKarikataKamokuCd", i].Value;
                dr["nyukinkashikatakamokucd"] = _grid["ColNyukinKashikataKamokuCd", i].Value;

                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// 明細行へデータを設定する
        /// </summary>
        /// <returns></returns>
        public override void SetMeisaiData(DataTable srcDt)
        {
            // Each source row goes to grid index gyono − 1, so gyono 3 fills row 2. A gyono beyond
            // the grid's RowCount throws, which is why ClearDenpyo sets RowCount before a load.
            foreach (DataRow dr in srcDt.Rows)
            {
                //行Noは1始まりのため、index0がNo1に対応
                int gyo = Convert.ToInt32(dr["gyono"]) - 1;
                // Null codes become a single space, as in GetMeisaiData, while other null fields
                // become empty cells.
                _grid["ColOyaMeisaiCd", gyo].Value = CommonFuncs.IsNull(dr["oyameisaicd"]) ? " " : dr["oyameisaicd"];
                _grid["ColMeisaiCd", gyo].Value = CommonFuncs.IsNull(dr["meisaicd"]) ? " " : dr["meisaicd"];
                _grid["ColMeisaiKb", gyo].Value = dr["meisaikb"];
                _grid["ColKessaiKb", gyo].Value = CommonFuncs.IsNull(dr["kessaikb"]) ? null : dr["kessaikb"];
                _grid["ColNyukinKb", gyo].Value = CommonFuncs.IsNull(dr["nyukinkb"]) ? null : dr["nyukinkb"];
                _grid["ColNyukinKingaku", gyo].Value = CommonFuncs.IsNull(dr["nyukinkingaku"]) ? null : dr["nyukinkingaku"];
                _grid["ColKazeiKb", gyo].Value = CommonFuncs.IsNull(dr["kazeikb"]) ? null : dr["kazeikb"];
                _grid["ColShohizeiritsu", gyo].Value = CommonFuncs.IsNull(dr["shohizeiritsu"]) ? null : dr["shohizeiritsu"];
                _grid["ColShohizeigaku", gyo].Value = CommonFuncs.IsNull(dr["shohizeigaku"]) ? null : dr["shohizeigaku"];
                _grid["ColKozaCd", gyo].Value = CommonFuncs.IsNull(dr["kozacd"]) ? null : dr["kozacd"];
                _grid["ColTegataBango", gyo].Value = CommonFuncs.IsNull(dr["tegatabango"]) ? null : dr["tegatabango"];
                _grid["ColTegataFuridashiBasho", gyo].Value = CommonFuncs.IsNull(dr["tegatafuridashibasho"]) ? null : dr["tegatafuridashibasho"];
                _grid["ColTegataFuridashibi", gyo].Value = CommonFuncs.IsNull(dr["tegatafuridashibi"]) ? null : dr["tegatafuridashibi"];
                _grid["ColTegataMankibi", gyo].Value = CommonFuncs.IsNull(dr["tegatamankibi"]) ? null : dr["tegatamankibi"];
                _grid["ColBiko", gyo].Value = CommonFuncs.IsNull(dr["biko"]) ? null : dr["biko"];
                _grid["ColShanaiBiko", gyo].Value = CommonFuncs.IsNull(dr["shanaibiko"]) ? null : dr["shanaibiko"];
                _grid["ColNyukinKarikataKamokuCd", gyo].Value = CommonFuncs.IsNull(dr["nyukinkarikatakamokucd"]) ? null : dr["nyukinkarikatakamokucd"];
                _grid["ColNyukinKashikataKamokuCd", gyo].Value = CommonFuncs.IsNull(dr["nyukinkashikatakamokucd"]) ? null : dr["nyukinkashikatakamokucd"];
            }
            // Column styles are reset once, after every row has been filled.
            NyuryokuModelCommon.SetDefaultStyleColumn(_grid);
        }

        /// <summary>
        /// 入力モデルのバリデーションチェック用モデルクラスを取得する
        /// </summary>
        /// <returns></returns>
        public override IErrorCheck GetCheckModel()
        {
            // A new checker is created on every call and is given this model, so it works on the
            // current screen state.
            return new CheckModelDenpyoNyukin(this);
        }

        /// <summary>
        /// 得意先コードを返します。
        /// </summary>
        /// <returns>得意先コード</returns>
        public override string GetTokuisakiCd()
        {
            // Returns the text untrimmed, unlike GetHeaderData, which trims the same box.
            return _header.textBoxTokuisakiCd.Text;
        }

        /// <summary>
        /// 入金No.を返します。
        /// </summary>
        /// <returns>入金No.</returns>
        public override decimal GetDenpyoNo()
        {
            decimal ret;
            // 0 stands for a slip that has not been saved. An empty or non-numeric number box
            // gives 0, and DenpyoUpdateFunc uses that to choose insert over update.
            if (decimal.TryParse(_header.textBoxNyukinNo.Text, out ret))
            {
                return ret;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 共通関数でdt使用時の基準日項目名を返します。
        /// 基準日基準の場合は左記以外で基準日列を返却してください。例：伝票基準⇒受注日 完納基準⇒納品予定日など
        /// </summary>
        public override string GetDenpyoKijunbiField()
        {
            // Names the header date column. It matches the nyukinbi column that GetHeaderData
            // produces and SetHeaderData reads.
            return "nyukinbi";
        }

        /// <summary>
        /// DataTableから伝票番号を取得して返します
        /// </summary>
        public override decimal GetDenpyoNoFromDataTable(DataTable srcDt)
        {
            // An empty table gives 0, the same value GetDenpyoNo uses for an unsaved slip.
            // Otherwise row 0's nyukinno is unboxed as decimal.
            if (srcDt.Rows.Count <= 0)
            {
                return 0;
            }
            return (decimal)srcDt.Rows[0]["nyukinno"];
        }

        /// <summary>
        /// 次伝票の検索
        /// </summary>
        protected override DataTable GetNextDenpyo()
        {
            CommonInfo cmnInfo = CommonInfo.GetInstance();
            FormDenpyoNyuryoku dlgDenpyo = GetDenpyoNyuryokuDlg();
            DbAccess dba = DbAccess.GetInstance();
            Dictionary<string, object> bindParams = new Dictionary<string, object>();
            // The checked state of the ID-based move menu picks the query. Checked passes the
            // current number and the login user as koshinuserid, and unchecked passes the current
            // number and the header's tokuisaki code. For an unsaved slip the number passed is 0.
            if (dlgDenpyo.ToolStripMenuItemIdoKijunRiyoshaID.Checked)
            {
                bindParams.Add("nyukinno", GetDenpyoNo());
                bindParams.Add("koshinuserid", cmnInfo.LoginUserId);
                //次の伝票
                return dba.ExecuteQuery("Nyukin.GetAtoDenpyo", bindParams);
            }
            else
            {
                bindParams.Add("nyukinno", GetDenpyoNo());
                bindParams.Add("tokuisakicd", _header.textBoxTokuisakiCd.Text);
                //次の伝票
                return dba.ExecuteQuery("Nyukin.GetAtoTokuisakiDenpyo", bindParams);
            }
        }

        /// <summary>
        /// 前伝票の検索
        /// </summary>
        protected override DataTable GetPrevDenpyo()
        {
            CommonInfo cmnInfo = CommonInfo.GetInstance();
            FormDenpyoNyuryoku dlgDenpyo = GetDenpyoNyuryokuDlg();
            DbAccess dba = DbAccess.GetInstance();
            Dictionary<string, object> bindParams = new Dictionary<string, object>();
            // Mirror of GetNextDenpyo, using the Mae queries with the same two parameter sets.
            if (dlgDenpyo.ToolStripMenuItemIdoKijunRiyoshaID.Checked)
            {
                bindParams.Add("nyukinno", GetDenpyoNo());
                bindParams.Add("koshinuserid", cmnInfo.LoginUserId);
                //前の伝票
                return dba.ExecuteQuery("Nyukin.GetMaeDenpyo", bindParams);
            }
            else
            {
                bindParams.Add("nyukinno", GetDenpyoNo());
                bindParams.Add("tokuisakicd", _header.textBoxTokuisakiCd.Text);
                //前の伝票
                return dba.ExecuteQuery("Nyukin.GetMaeTokuisakiDenpyo", bindParams);
            }
        }

        /// <summary>
        /// 伝票登録用関数
        /// 伝票を新規登録もしくは更新を行う。
        /// </summary>
        /// <param name="execQuery">Select文実行用デリゲート</param>
        /// <param name="execNonQuery">Insert、Update、Delete文実行用デリゲート</param>
        protected override int DenpyoUpdateFunc(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            DbAccess dba = DbAccess.GetInstance();
            CommonInfo cmnInfo = CommonInfo.GetInstance();
            // The number box decides the path. 0 inserts inside a transaction opened here, while
            // any other number updates through the delegates the caller passed in.
            decimal denpyoNo = GetDenpyoNo();
            if (denpyoNo == 0)
            {
                //入金No=0のため、登録処理
                int ret = dba.TransactionExecute((execq, execnonq) => InsertNyukinDenpyo(execq, execnonq));
                // A result of 0 or less is reported as a numbering clash. InsertNyukinDenpyo
                // throws on a failed row insert and returns 1 otherwise.
                if (ret <= 0)
                {
                    throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                }
                MessageBox.Show("入金を新規作成しました。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                //入金No>0のため、更新処理
                //排他Insert
                CommonDbFunc.HaitaInfo haita = new CommonDbFunc.HaitaInfo();
                // Before the update, a haita record for this slip type, number and screen code is
                // inserted in its own transaction. A count of 0 or less is reported as another
                // user updating this slip, and nothing is written.
                haita.HaitaKb = CommonDbFunc.EnumHaitaKb.DenpyoNyuryoku;
                haita.DenpyoShuruiCd = DenpyoShuruiCd;
                haita.DenpyoNo = new decimal[] { denpyoNo };
                haita.TokuisakiCd = " ";
                haita.KinoCd = GetKinoCd();
                int retht = dba.TransactionExecute((execq, execnonq) => CommonDbFunc.InsertHaita(execq, execnonq, haita));
                if (retht <= 0)
                {
                    throw new ApplicationException("他のユーザーが更新中です。伝票の内容が変更されているかもしれないため、本伝票を再度読み込みなおしてください。");
                }
                // The haita record is deleted in finally, so it is removed whether the update
                // succeeds or throws. The operation log and the message follow only on success.
                try
                {
                    int ret = UpdateNyukinDenpyo(execQuery, execNonQuery);
                    if (ret <= 0)
                    {
                        throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                    }
                }
                finally
                {
                    dba.TransactionExecute((execq, execnonq) => CommonDbFunc.DeleteHaita(execq, execnonq, haita));
                }
                //操作ログ
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("入金No.{0}", denpyoNo), 1);
                MessageBox.Show("入金を更新しました。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Returns 0 on both paths. Failures surface as exceptions, not as return values.
            return 0;
        }

        public override DataSet DeleteDenpyo()
        {
            // Cancelling returns null before anything is touched, and every other path through
            // this method also returns null.
            if (MessageBox.Show("入金を削除してもよろしいですか？", Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return null;
            }

            DbAccess dba = DbAccess.GetInstance();
            CommonInfo cmnInfo = CommonInfo.GetInstance();
            decimal denpyoNo = GetDenpyoNo();

            //排他Insert
            CommonDbFunc.HaitaInfo haita = new CommonDbFunc.HaitaInfo();
            // The same haita record as on the update path, without KinoCd set, is taken before the
            // delete and released in finally.
            haita.HaitaKb = CommonDbFunc.EnumHaitaKb.DenpyoNyuryoku;
            haita.DenpyoShuruiCd = DenpyoShuruiCd;
            haita.DenpyoNo = new decimal[] { denpyoNo };
            haita.TokuisakiCd = " ";
            int retht = dba.TransactionExecute((execq, execnonq) => CommonDbFunc.InsertHaita(execq, execnonq, haita));
            if (retht <= 0)
            {
                throw new ApplicationException("他のユーザーが更新中です。伝票の内容が変更されているかもしれないため、本伝票を再度読み込みなおしてください。");
            }
            //伝票削除
            try
            {
                // The delete runs in its own transaction. On success the log is written, the
                // screen is cleared to a new slip and a message is shown, all before the haita
                // record is released.
                int ret = dba.TransactionExecute((execQuery, execnonquery) => DeleteNyukinDenpyo(execQuery, execnonquery));
                if (ret <= 0)
                {
                    throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                }
                //操作ログ
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Sakujo, string.Format("入金No.{0}", denpyoNo), 1);
                ClearDenpyo();
                MessageBox.Show("入金を削除しました。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                dba.TransactionExecute((execq, execnonquery) => CommonDbFunc.DeleteHaita(execq, execnonquery, haita));
            }
            return null;
        }


        /// <summary>
        /// 入金を新規登録する
        /// </summary>
        private int InsertNyukinDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            Dictionary<string, object> bindParams = new Dictionary<string, object>();

            // Header and detail tables are taken from the screen. A new number from
            // Nyukin.GetNyukinNo is then stamped on the header and on every detail row inside the
            // same transaction.
            DataTable dtHead = GetHeaderData();
            DataTable dtMeisai = GetMeisaiData();
            decimal nyukinno = Convert.ToDecimal(execQuery("Nyukin.GetNyukinNo", bindParams).Rows[0][0]);

            dtHead.Rows[0]["nyukinno"] = nyukinno;
            //明細部
            foreach (DataRow drm in dtMeisai.Rows)
            {
                drm["nyukinno"] = nyukinno;
                bindParams.Clear();
                // Rows with a blank meisaikb and rows whose meisaikb equals Chokkin are not
                // inserted. Every other row binds all detail columns and then goes through
                // SetParameterLoginUser.
                if (!CommonFuncs.IsNull(drm["meisaikb"]) && !string.IsNullOrEmpty(drm["meisaikb"].ToString()))
                {
                    if (drm["meisaikb"].ToString() != ((int)(CommonDbFunc.EnumMeisaiKb.Chokkin)).ToString())
                    {
                        foreach (DataColumn dcm in dtMeisai.Columns)
                        {
                            if (dcm.ColumnName == "kingaku")
                            {
                                if (CommonFuncs.IsNull(drm[dcm.ColumnName]))
                                {
                                    bindParams.Add(dcm.ColumnName, drm[dcm.ColumnName]);
                                }
                                else
                                {
                                    bindParams.Add(dcm.ColumnName, decimal.Round((decimal)drm[dcm.ColumnName], 2));
                                }

                            }
                            else
                            {
                                //Insert文で使用しない項目はbindしてもExceptionにならない
                                bindParams.Add(dcm.ColumnName, drm[dcm.ColumnName]);
                            }
                        }
                        NyuryokuModelCommon.SetParameterLoginUser(bindParams);
                        // Detail rows are inserted before the header. An insert that affects no
                        // rows throws, which ends the method before the header is written.
                        if (execNonQuery("Nyukin.InsertMeisai", bindParams) <= 0)
                        {
                            throw new ApplicationException("他のユーザーと入金明細の追加が競合しました。再度登録してください。");
                        }
                    }
                }
            }

            //ヘッダ部
            bindParams.Clear();
            foreach (DataColumn dc in dtHead.Columns)
            {
                bindParams.Add(dc.ColumnName, dtHead.Rows[0][dc.ColumnName]);
            }
            NyuryokuModelCommon.SetParameterLoginUser(bindParams);
            if (execNonQuery("Nyukin.InsertDenpyo", bindParams) <= 0)
            {
                throw new ApplicationException("他のユーザーと入金伝票の追加が競合しました。再度登録してください。");
            }
            // The new number is shown only after both inserts succeed. GetDenpyoNo then returns
            // it, so the next save updates instead of inserting again.
            _header.textBoxNyukinNo.Text = nyukinno.ToString();
            return 1;
        }
        /// <summary>
        /// 入金を更新する
        /// </summary>
        private int UpdateNyukinDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            CommonInfo cmnInfo = CommonInfo.GetInstance();
            Dictionary<string, object> bindParams = new Dictionary<string, object>();

            DataTable dtHead = GetHeaderData();
            DataTable dtMeisai = GetMeisaiData();
            //承認チェック
            if (_ShoninFlg)
            {
                // _ShoninFlg stamps the current time and the login user as approver, and
                // _ShoninCancelFlg writes DBNull to both. When neither flag is set, the pair stays
                // DBNull as GetHeaderData built it.
                dtHead.Rows[0]["shoninnichiji"] = DateTime.Now;
                dtHead.Rows[0]["shoninshaid"] = cmnInfo.LoginUserId;
            }
            else if (_ShoninCancelFlg)
            {
                dtHead.Rows[0]["shoninnichiji"] = DBNull.Value;
                dtHead.Rows[0]["shoninshaid"] = DBNull.Value;
            }
            //明細部
            foreach (DataRow dr in dtMeisai.Rows)
            {
                // Rows with a blank meisaikb are skipped. Every other row binds all detail
                // columns, with null parent and detail codes replaced by a single space.
                if (!CommonFuncs.IsNull(dr["meisaikb"]) && !string.IsNullOrEmpty(dr["meisaikb"].ToString()))
                {
                    bindParams.Clear();
                    foreach (DataColumn dc in dtMeisai.Columns)
                    {
                        bindParams.Add(dc.ColumnName, dr[dc.ColumnName]);
                    }
                    bindParams["oyameisaicd"] = CommonFuncs.IsNull(bindParams["oyameisaicd"]) ? " " : bindParams["oyameisaicd"];
                    bindParams["meisaicd"] = CommonFuncs.IsNull(bindParams["meisaicd"]) ? " " : bindParams["meisaicd"];
                    NyuryokuModelCommon.SetParameterLoginUser(bindParams);

                    if (!CommonFuncs.IsNull(dr["meisaikb"]) && !string.IsNullOrEmpty(dr["meisaikb"].ToString()))
                    {
                        // A row whose meisaikb equals Chokkin is deleted. Any other row is
                        // updated, and when the update touches no row it is inserted instead. Only
                        // a failed insert throws, and the delete's count is not checked.
                        if (dr["meisaikb"].ToString() == ((int)(CommonDbFunc.EnumMeisaiKb.Chokkin)).ToString())
                        {
                            execNonQuery("Nyukin.DeleteMeisai", bindParams);
                        }
                        else
                        {   //更新行数０の時、INSERTする。
                            if (execNonQuery("Nyukin.UpdateMeisai", bindParams) <= 0)
                            {
                                if (execNonQuery("Nyukin.InsertMeisai", bindParams) <= 0)
                                {
                                    throw new ApplicationException("他のユーザーと入金明細の更新が競合しました。再度登録してください。");
                                }
                            }
                        }
                    }
                }
            }
            //ヘッダ部
            bindParams.Clear();
            foreach (DataColumn dc in dtHead.Columns)
            {
                bindParams.Add(dc.ColumnName, dtHead.Rows[0][dc.ColumnName]);
            }
            NyuryokuModelCommon.SetParameterLoginUser(bindParams);
            // The header is updated last, after all detail rows, and zero affected rows throws.
            if (execNonQuery("Nyukin.UpdateDenpyo", bindParams) <= 0)
            {
                throw new ApplicationException("他のユーザーと入金伝票の更新が競合しました。再度登録してください。");
            }
            return 1;
        }
        /// <summary>
        /// 入金を削除する
        /// </summary>
        private int DeleteNyukinDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            Dictionary<string, object> bindParams = new Dictionary<string, object>();
            // Uses the number from the header box. The header delete must affect a row or the
            // method throws, while the detail delete's count is not checked.
            bindParams.Add("nyukinno", GetDenpyoNo());
            //入金から削除
            if (execNonQuery("Nyukin.DeleteDenpyo", bindParams) <= 0)
            {
                throw new ApplicationException("他のユーザーによりすでに削除済みです。");
            }
            //入金明細から削除
            execNonQuery("Nyukin.DeleteAllMeisai", bindParams);

            //伝票削除時の削除者id追加
            CommonInfo cmnInfo = CommonInfo.GetInstance();
            // koshinuserid is added to the same parameters after the deletes, so the two Rireki
            // updates receive both the number and the login user.
            bindParams.Add("koshinuserid", cmnInfo.LoginUserId);
            execNonQuery("Nyukin.UpdateSakujoDRireki", bindParams);
            execNonQuery("Nyukin.UpdateSakujoMRireki", bindParams);
            return 1;
        }

        /// <summary>
        /// 品目選択画面のコールバック
        /// </summary>
        /// <param name="hinmokuDs">品目選択画面から戻されたデータセット</param>
        protected override void HinmokuSentakuCallBack(DataSet hinmokuDs)
        {
        }

        /// <summary>
        /// 入金借方科目検索画面から戻された時に項目をセットするデリゲート
        /// </summary>
        /// <param name="sokoDs">入金科目検索画面から戻されたデータセット</param>
        protected virtual void KarikataKamokuSentakuCallBack(DataSet sokoDs)
        {
            // Hands the target column, the kamokucd field and the returned set to SetSentakuchi.
            // CellFormatting then displays the matching kamokumei for the stored code.
            this.SetSentakuchi("ColNyukinKarikataKamokuCd", "kamokucd", sokoDs);
        }
        /// <summary>
        /// 入金貸方科目検索画面から戻された時に項目をセットするデリゲート
        /// </summary>
        /// <param name="sokoDs">入金科目検索画面から戻されたデータセット</param>
        protected virtual void KashikataKamokuSentakuCallBack(DataSet sokoDs)
        {
            // Same as the karikata callback, but it targets ColNyukinKashikataKamokuCd.
            this.SetSentakuchi("ColNyukinKashikataKamokuCd", "kamokucd", sokoDs);
        }
    }
}
