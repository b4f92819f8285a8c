/*
 * Main window: it hosts a dock panel with the main menu docked on the left, and every other screen
 * is shown as a tabbed document through AddDocument. On load it binds the status bar labels to the
 * FormBase status properties and reads the system master into the CommonInfo singleton. It then
 * creates one FormKensaku per search model and exposes each through a property. ProcessCmdKey adds
 * keyboard commands: Ctrl+Tab and Ctrl+Shift+Tab step through the active pane, Ctrl+E closes the
 * active content, and F12 switches between menu and document. On exit it turns off validation on
 * the active content, closes the documents in the active pane and writes a logout entry.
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
    public partial class FormCallemexMain : FormBase
    {
        #region "プロパティ定義"

        /// <summary>
        /// Created and docked once in Form1_Load. On F12, ProcessCmdKey compares it with the first
        /// content of the active pane to decide which way to switch focus.
        /// </summary>
        private FormMainMenu _menuDlg;

        /// <summary> 品目検索画面 </summary>
        public FormKensaku DlgHinmokuKensaku { get; private set; }
        /// <summary> ロット検索画面 </summary>
        public FormKensaku DlgLotKensaku { get; private set; }
        /// <summary>
        /// Declared like the other search screens but not among those created in Form1_Load.
        /// </summary>
        public FormKensaku DlgSokobetsuHinmokuKensaku { get; private set; }
        /// <summary> 伝票検索画面 </summary>
        public FormKensaku DlgDenpyoKensaku { get; private set; }
        /// <summary> 取引先検索画面 </summary>
        public FormKensaku DlgTorihikisakiKensaku { get; private set; }
        /// <summary> 得意先検索画面 </summary>
        public FormKensaku DlgTokuisakiKensaku { get; private set; }
        /// <summary> 案件Ｎｏ検索画面 </summary>
        public FormKensaku DlgProjectKensaku { get; private set; }
        /// <summary> 担当者検索画面 </summary>
        public FormKensaku DlgTantoshaKensaku { get; private set; }
        /// <summary> 担当部署検索画面 </summary>
        public FormKensaku DlgBushoKensaku { get; private set; }
        /// <summary> 単価ランク検索画面 </summary>
        public FormKensaku DlgTankaRankKensaku { get; private set; }
        /// <summary> 倉庫検索画面 </summary>
        public FormKensaku DlgSokoKensaku { get; private set; }
        /// <summary> 配送先検索画面 </summary>
        public FormKensaku DlgHaisosakiKensaku { get; private set; }
        /// <summary> 配送業者検索画面 </summary>
        public FormKensaku DlgHaisogyoshaKensaku { get; private set; }
        /// <summary> 区分その他検索画面 </summary>
        public FormKensaku DlgKbnKensaku { get; private set; }
        /// <summary> 荷姿形態検索画面 </summary>
        public FormKensaku DlgNisugataKensaku { get; private set; }
        /// <summary> 単位検索画面 </summary>
        public FormKensaku DlgTaniKensaku { get; private set; }
        /// <summary> 口座検索画面 </summary>
        public FormKensaku DlgKozaKensaku { get; private set; }
        /// <summary> ユーザー検索画面 </summary>
        public FormKensaku DlgUserKensaku { get; private set; }
        /// <summary> 勘定科目検索画面 </summary>
        public FormKensaku DlgKamokuKensaku { get; private set; }
        /// <summary> 仕入先検索画面 </summary>
        public FormKensaku DlgShiiresakiKensaku { get; private set; }
        /// <summary> 見積書検索画面 </summary>
        public FormKensaku DlgMitsumoriKensaku { get; private set; }
        /// <summary> 受注書検索画面 </summary>
        public FormKensaku DlgJuchuKensaku { get; private set; }
        /// <summary> 売上書検索画面 </summary>
        public FormKensaku DlgUriageKensaku { get; private set; }
        /// <summary> 発注書検索画面 </summary>
        public FormKensaku DlgHatchuKensaku { get; private set; }
        /// <summary> 仕入検索画面 </summary>
        public FormKensaku DlgShiireKensaku { get; private set; }
        /// <summary> 原価検索画面 </summary>
        public FormKensaku DlgGenkaKensaku { get; private set; }
        /// <summary>
        /// These search screens have no summaries, but like the ones above they are created in
        /// Form1_Load, each with its own KensakuModel.
        /// </summary>
        public FormKensaku DlgUkeharaiKensaku { get; private set; }
        public FormKensaku DlgKinoKensaku { get; private set; }
        public FormKensaku DlgTanaoroshiKensaku { get; private set; }
        public FormKensaku DlgNyukinKensaku { get; private set; }
        public FormKensaku DlgKoteiShisanKensaku { get; private set; }
        public FormKensaku DlgFurikaeKensaku { get; private set; }
        public FormKensaku DlgShukkinKensaku { get; private set; }

        #endregion

        #region "イベント"
        /// <summary>
        /// InitializeComponent must run first because it creates dockPanel2. The theme is then set
        /// before Form1_Load shows any content in the panel.
        /// </summary>
        public FormCallemexMain()
        {
            this.InitializeComponent();
            this.dockPanel2.Theme = new DockTheme();
        }

        /// <summary>
        /// Order matters here: status bar labels are registered before UpdateStatusBar, and
        /// LoadCommonInfo runs before any screen is built. If a system master row is missing, its
        /// exception leaves Load before the menu and the search screens exist.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // ステータスバー登録
            this.RegistStatusBar();
            this.UpdateStatusBar();

            // Only used at the end of Load, for the version label. By then LoadCommonInfo has
            // filled the same singleton instance.
            CommonInfo c = CommonInfo.GetInstance();

            //共通情報を取得
            this.LoadCommonInfo();

            // ウインドウを描画
            this.IsMdiContainer = true;
            this._menuDlg = new FormMainMenu
            {
                CallemexMainDlg = this
            };
            // The menu is docked on the left of dockPanel2, while the screens added through
            // AddDocument fill the document area.
            this._menuDlg.Show(this.dockPanel2, DockState.DockLeft);
            // A value above 1 is taken by the dock panel as a width in pixels, so the menu column
            // is 250 pixels wide.
            this.dockPanel2.DockLeftPortion = 250;

            // Each search screen is built once here around its own model and reached afterwards
            // through the public property set here.
            this.DlgHinmokuKensaku = new FormKensaku(new KensakuModelHinmoku());
            this.DlgLotKensaku = new FormKensaku(new KensakuModelLot());
            this.DlgDenpyoKensaku = new FormKensaku(new KensakuModelDenpyo());
            this.DlgTorihikisakiKensaku = new FormKensaku(new KensakuModelTorihikisaki());
            this.DlgTokuisakiKensaku = new FormKensaku(new KensakuModelTokuisaki());
            this.DlgProjectKensaku = new FormKensaku(new KensakuModelProject());
            this.DlgTantoshaKensaku = new FormKensaku(new KensakuModelTantosha());
            this.DlgBushoKensaku = new FormKensaku(new KensakuModelBusho());
            this.DlgTankaRankKensaku = new FormKensaku(new KensakuModelTankaRank());
            this.DlgSokoKensaku = new FormKensaku(new KensakuModelSoko());
            this.DlgHaisosakiKensaku = new FormKensaku(new KensakuModelHaisosaki());
            this.DlgHaisogyoshaKensaku = new FormKensaku(new KensakuModelHaisogyosha());
            this.DlgKbnKensaku = new FormKensaku(new KensakuModelKbn());
            this.DlgNisugataKensaku = new FormKensaku(new KensakuModelNisugata());
            this.DlgTaniKensaku = new FormKensaku(new KensakuModelTani());
            this.DlgKozaKensaku = new FormKensaku(new KensakuModelKoza());
            this.DlgUserKensaku = new FormKensaku(new KensakuModelUser());
            this.DlgKamokuKensaku = new FormKensaku(new KensakuModelKamoku());
            this.DlgShiiresakiKensaku = new FormKensaku(new KensakuModelShiiresaki());
            this.DlgMitsumoriKensaku = new FormKensaku(new KensakuModelMitsumori());
            this.DlgJuchuKensaku = new FormKensaku(new KensakuModelJuchu());
            this.DlgUriageKensaku = new FormKensaku(new KensakuModelUriage());
            this.DlgHatchuKensaku = new FormKensaku(new KensakuModelHatchu());
            this.DlgShiireKensaku = new FormKensaku(new KensakuModelShiire());
            this.DlgGenkaKensaku = new FormKensaku(new KensakuModelGenka());
            this.DlgUkeharaiKensaku = new FormKensaku(new KensakuModelUkeharai());
            this.DlgNyukinKensaku = new FormKensaku(new KensakuModelNyukin());
            this.DlgKinoKensaku = new FormKensaku(new KensakuModelKino());
            this.DlgTanaoroshiKensaku = new FormKensaku(new KensakuModelTanaoroshi());
            this.DlgKoteiShisanKensaku = new FormKensaku(new KensakuModelKoteiShisan());
            this.DlgFurikaeKensaku = new FormKensaku(new KensakuModelFurikae());
            this.DlgShukkinKensaku = new FormKensaku(new KensakuModelShukkin());

            // Overrides the designer's 1284x661 client size with a 1200x600 outer size. It runs
            // after the menu is docked.
            Size = new Size(1200, 600);

            // フッタラベル制御
            this.toolFileVersion.Text = $"Ver.{c.ProgramVersion}";
        }

        #region "Ctrl + Tabキーメソッド"

        /// <summary>
        /// Ctrl + Tab 時に表示順で一つ前のドキュメント（タブ）を返す
        /// </summary>
        /// <returns name="前のドキュメント"></returns>
        private IDockContent GetPreviousDocument()
        {
            var foundCurrent = false;

            // Walks the active pane's contents from last to first. Once it passes the active
            // content, it returns the first one that is not hidden. Example: contents [Menu, A, B,
            // C] with C active: i=3 sets foundCurrent and i=2 returns B. If the active content is
            // first, nothing follows it in this direction and null is returned; there is no
            // wrap-around.
            for (var i = this.dockPanel2.ActivePane.Contents.Count - 1; i > -1; i--)
            {
                var pane = (DockContent)this.dockPanel2.ActivePane.Contents[i];
                if (pane == this.dockPanel2.ActivePane.ActiveContent)
                {
                    foundCurrent = true;
                }
                else
                {
                    // Contents seen before the active one are skipped, so only those on the far
                    // side of it in the walk direction can be returned.
                    if (!foundCurrent) continue;
                    if (pane.IsHidden) continue;
                    return pane;
                }
            }
            return null;
        }

        /// <summary>
        /// Ctrl + Tab 時に表示順で次のドキュメント（タブ）を返す
        /// </summary>
        /// <returns name="次のドキュメント"></returns>
        private IDockContent GetNextDocument()
        {
            var foundCurrent = false;

            // Mirror of GetPreviousDocument, walking first to last. With [Menu, A, B, C] and A
            // active, i=1 sets foundCurrent and i=2 returns B. With C active the loop ends and
            // null is returned.
            for (var i = 0; i < this.dockPanel2.ActivePane.Contents.Count; i++)
            {
                var pane = (DockContent)this.dockPanel2.ActivePane.Contents[i];
                if (pane == this.dockPanel2.ActivePane.ActiveContent)
                {
                    foundCurrent = true;
                }
                else
                {
                    if (!foundCurrent) continue;
                    if (pane.IsHidden) continue;
                    return pane;
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// フォーム上でのキー操作処理
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData packs modifier flags with the key code, so each modifier is tested by
            // masking.
            if ((keyData & Keys.Control) == Keys.Control)
            {
                // Keys.KeyCode strips the modifier bits, so Ctrl+Tab and Ctrl+Shift+Tab both reach
                // this branch. Shift then picks the direction.
                if ((keyData & Keys.KeyCode) == Keys.Tab)
                {
                    if ((keyData & Keys.Shift) == Keys.Shift)
                    {
                        IDockContent prevw = this.GetPreviousDocument();
                        if (prevw != null) ((DockContent)prevw).Activate();
                    }
                    else
                    {
                        IDockContent next = this.GetNextDocument();
                        if (next != null) ((DockContent)next).Activate();
                    }
                    // Returning true consumes the key even when no neighbour was found, so Tab
                    // never reaches the focused control as a focus move.
                    return true;
                }

                // Ctrl+E closes whatever content is active in the active pane, which can be the
                // menu itself. This branch does not return true, so the key still goes on to
                // base.ProcessCmdKey.
                if ((keyData & Keys.KeyCode) == Keys.E)
                {
                    if (this.dockPanel2.ActivePane != null && this.dockPanel2.ActivePane.ActiveContent != null)
                    {
                        ((DockContent)this.dockPanel2.ActivePane.ActiveContent).Close();
                    }
                }
            }
            else
            {
                //  「F12」キー押下時処理
                if ((keyData & Keys.F12) == Keys.F12)
                {
                    //メニューアクティブ化
                    if (this.dockPanel2.ActivePane.Contents.First() == this._menuDlg)
                    {
                        //前にアクティブだったフォームをアクティブ化
                        if (this.dockPanel2.ActiveDocument != null)
                        {
                            ((DockContent)this.dockPanel2.ActiveDocument).Activate();
                        }
                    }
                    else
                    {
                        //メニューをアクティブ化
                        this._menuDlg.Activate();
                        // Monoでは表示の切替だけでフォーカスが移らないため、メニューのツリーへ移す
                        this._menuDlg.ActiveControl?.Focus();
                    }
                    // F12 is consumed in both directions, so the focused screen never sees it.
                    return true;
                }
            }
            // Any key not handled above, and Ctrl+E after its close, go to the normal command key
            // handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region "メソッド"

        /// <summary>
        /// ステータスバー登録
        /// </summary>
        private void RegistStatusBar()
        {
            // These properties come from FormBase. They must be set before UpdateStatusBar is
            // called in Form1_Load.
            this.StatusBar = this.statusStripMain;
            this.StatusBarTanmatsumei = this.toolStripStatusTanmatsumei;
            this.StatusBarLoginUser = this.toolStripStatusLabelLoginUser;
            this.StatusBarJikoku = this.toolStripStatusLabelNow;
        }

        /// <summary>
        /// ドキュメントを追加
        /// </summary>
        /// <param name="dlg"></param>
        public void AddDocument(DockContent dlg)
        {
            //ペインに配置
            dlg.Show(this.dockPanel2, DockState.Document);
        }
        #endregion

        /// <summary>
        /// Loads three settings from one "Common.GetSystem" query, which takes an empty parameter
        /// set. Rows are picked by their paramkb value, and only the first matching row is read.
        /// For each key, a missing row or a null value raises an exception, and nothing after it is
        /// loaded. kishu's numparam1 is read as decimal and converted to int; Convert.ToInt32
        /// rounds to the nearest even integer, so 4.5 becomes 4. shohizeiritsu's numparam1 is kept
        /// as a decimal. StoreShokichiList runs only after all three settings are set.
        /// </summary>
        private void LoadCommonInfo()
        {
            // 共通情報クラスのインスタンスを取得
            CommonInfo c = CommonInfo.GetInstance();

            // DB操作用クラス
            DbAccess db = DbAccess.GetInstance();

            // 引数
            Dictionary<string, object> param = new Dictionary<string, object>();

            // SQL実行
            DataTable dt = db.ExecuteQuery("Common.GetSystem", param);


            // 「期首」を取得
            var rows = dt.AsEnumerable()
                .Where(x => x["paramkb"].ToString() == "kishu");

            // 期首(kishu)
            if (!rows.Any())
            {
                // データが取れなかつた時のエラー処理
                throw new ApplicationException("システムマスタに期首(kishu)のレコードがありません");
            }

            // NULLだった場合エラーメッセージ
            if (CommonFuncs.IsNull(rows.First()["numparam1"]))
            {
                // データが取れなかつた時のエラー処理
                throw new ApplicationException("システムマスタの期首(numparam1)が未指定です");
            }

            // 取得した情報をフィールドに設定
            c.KishuTsuki = Convert.ToInt32(rows.First().Field<decimal>("numparam1"));



            // 消費税率
            rows = dt.AsEnumerable()
                .Where(x => x["paramkb"].ToString() == "shohizeiritsu");

            // 消費税率(shohizeiritsu)
            if (!rows.Any())
            {
                // データが取れなかつた時のエラー処理
                throw new ApplicationException("システムマスタに消費税率(shohizeiritsu)のレコードがありません");
            }

            // NULLだった場合エラーメッセージ
            if (CommonFuncs.IsNull(rows.First()["numparam1"]))
            {
                // データが取れなかつた時のエラー処理
                throw new ApplicationException("システムマスタの消費税率(numparam1)が未指定です");
            }

            // 取得した情報をフィールドに設定
            c.Shohizeiritsu = rows.First().Field<decimal>("numparam1");

            // 端数処理区分
            rows = dt.AsEnumerable()
                .Where(x => x["paramkb"].ToString() == "zaikohasushorikb");

            // 在庫金額端数処理区分(zaikohasushorikb)
            if (!rows.Any())
            {
                // データが取れなかつた時のエラー処理
                throw new ApplicationException("システムマスタに在庫金額端数処理区分(zaikohasushorikb)のレコードがありません");
            }

            // NULLだった場合エラーメッセージ
            if (CommonFuncs.IsNull(rows.First()["strparam1"]))
            {
                // データが取れなかつた時のエラー処理
                throw new ApplicationException("システムマスタの在庫金額端数処理区分(strparam1)が未指定です");
            }

            // 取得した情報をフィールドに設定
            switch (rows.First().Field<string>("strparam1"))
            {
                // zaikohasushorikb's strparam1 is matched as an exact string: "1" selects
                // Kirisute, "2" Kiriage and "3" ShishaGonyu.
                case "1":
                    c.ZaikoKingakuHasuShoriKb = CommonInfo.EnumHasuShoriKb.Kirisute;
                    break;
                case "2":
                    c.ZaikoKingakuHasuShoriKb = CommonInfo.EnumHasuShoriKb.Kiriage;
                    break;
                case "3":
                    c.ZaikoKingakuHasuShoriKb = CommonInfo.EnumHasuShoriKb.ShishaGonyu;
                    break;
                // Any other text, such as "0" or " 1" with a leading space, throws.
                // StoreShokichiList is then never reached.
                default:
                    // 規定外の値を許してしまったとき
                    throw new NotImplementedException("システムマスタの在庫金額端数区分の指定値が未定義です");
            }


            // 初期値リスト登録処理
            CommonDbFunc.StoreShokichiList();

        }

        /// <summary>
        /// Turns off CausesValidation on the active content only, so its input checks do not run
        /// and cannot cancel the close. If nothing is active, it returns without changes.
        /// </summary>
        private void FormCallemexMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // DockPanelのアクティブフォーム取得
            if (this.dockPanel2.ActiveContent == null) return;
            //アプリ終了時、入力チェックを回避する
            ((Form)this.dockPanel2.ActiveContent).CausesValidation = false;
        }

        /// <summary>
        /// Runs after the window has closed. Only the contents of the active pane are closed, not
        /// those of other panes.
        /// </summary>
        private void FormCallemexMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any exception from closing a screen or from the log insert is swallowed, so the
            // shutdown still finishes. The logout entry is written only if every Close before it
            // succeeds.
            try
            {
                if (this.dockPanel2.ActivePane != null)
                {
                    // Iterates from the end, so that a content leaving the collection while it
                    // closes does not shift the positions still to be visited.
                    for (int i = this.dockPanel2.ActivePane.Contents.Count - 1; i >= 0; i--)
                    {
                        DockContent c = (DockContent)this.dockPanel2.ActivePane.Contents[i];
                        // The menu is matched by its Name and left open; everything else in the
                        // pane is closed.
                        if (c.Name == "FormMainMenu")
                        {
                            continue;
                        }
                        c.Close();
                    }
                }
                // 操作ログ　終了
                CommonDbFunc.InsertSosaLog("0000000001", CommonDbFunc.EnumSosaKb.Logout, string.Empty, 0);
            }
            catch (Exception)
            {
                // NOP
            }
        }
    }
}
