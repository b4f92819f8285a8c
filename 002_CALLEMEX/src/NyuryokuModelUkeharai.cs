/*
 * Drives the 受払 voucher entry screen: it fills and reads a header control and a detail grid, moves
 * their contents to and from DataTables, and saves, deletes and browses vouchers through named
 * "Ukeharai.*" queries. InitHeader wires the dialog's menus and loads saved column widths, and
 * InitMeisai builds the grid columns, the lookup dictionaries and the event handlers. ClearDenpyo
 * calls InitMeisai again, so every clear rebuilds the grid from scratch. Loading goes LoadDenpyo →
 * ClearDenpyo → SetHeaderData/SetMeisaiData. Saving goes DenpyoUpdateFunc →
 * GetHeaderData/GetMeisaiData → insert or update. Update and delete first insert a lock record,
 * and a finally block removes it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Text;

using WeifenLuo.WinFormsUI.Docking;

namespace CALLEMEX
{
    /// <summary>
    /// 受払入力モデル
    /// </summary>
    public class NyuryokuModelUkeharai : NyuryokuModelJuchu
    {
        // 伝票種類CD
        public const string DenpyoShuruiCd = "UKEHARAI";

        /// <summary>
        /// Saved column widths for this function code, the login user and the "nyuryoku" key.
        /// InitHeader loads them and the width menu replaces them. InitMeisai applies them at its
        /// end, so if InitMeisai runs before InitHeader the value it passes is still null.
        /// </summary>
        private CommonFuncs.RetsuhabaInfo _retsuhaba = null;

        // ヘッダ
        private HeaderNyuryokuUkeharai _header = new HeaderNyuryokuUkeharai();

        // セット品合成メニュー
        private ToolStripMenuItem _ToolStripMenuItemSethinGosei = new ToolStripMenuItem("セット品合成");

        /// <summary>
        /// The 入庫倉庫 and 出庫倉庫 criterion items are created in InitHeader and are null until then.
        /// GetNextDenpyo and GetPrevDenpyo read their Checked state, so browsing depends on
        /// InitHeader having run.
        /// </summary>
        private ToolStripMenuItem _toolBarNyukoKijun = null;
        private ToolStripMenuItem _toolBarShukkoKijun = null;

        #region フォーム制御
        /// <summary>
        /// 機能の機能CDを返す
        /// </summary>
        /// <returns></returns>
        public override string GetKinoCd()
        {
            // The same function code keys the column-width storage, the lock record built in
            // DenpyoUpdateFunc and every operation-log entry written here.
            return "F000000001";
        }

        /// <summary>
        /// 伝票種類CDを返す
        /// </summary>
        /// <returns></returns>
        protected override string GetDenpyoShuruiCd()
        {
            // Returns the shared constant, so the lock records for update and delete carry the
            // same type code as this override.
            return NyuryokuModelUkeharai.DenpyoShuruiCd;
        }

        /// <summary>
        /// 画面のタイトル名を返す
        /// </summary>
        public override string Title
        {
            get
            {
                return "受払入力";
            }
        }
        protected override string DenpyoMei => "受払";

        /// <summary>
        /// ヘッダコントロールを返す
        /// </summary>
        /// <returns></returns>
        public override UserControl GetDenpyoHeaderLayout()
        {
            // Returns the one header instance held in the field, so the control the caller places
            // on screen is the same one every Get/Set method here reads and writes.
            return _header;
        }

        /// <summary>
        /// ヘッダを初期化  デザイナで作ったヘッダに対するイベント登録など
        /// </summary>
        public override void InitHeader()
        {
            // The header starts with the login user and that user's department; ClearDenpyo
            // restores the same four values.
            CommonInfo commonInfo = CommonInfo.GetInstance();
            _header.textBoxtantoshaid.Text = commonInfo.LoginUserId;
            _header.textBoxTantoshaMei.Text = commonInfo.LoginUserMei;
            _header.textBoxBushoCd.Text = commonInfo.LoginUserBushoCd;
            _header.textBoxBushomei.Text = commonInfo.LoginUserBushoMei;


            // F3 and double-click on the 受払 number both open the 受払 search. Each path sets
            // LoadDenpyo as the decision callback before the dialog is shown.
            _header.textBoxUkeharaiNo.KeyDown += new KeyEventHandler(TextBoxUkeharaiNo_KeyDown);
            _header.textBoxUkeharaiNo.DoubleClick += new EventHandler(TextBoxUkeharaiNo_DoubleClick);

            _header.textBoxProjectCd.KeyDown += TextBoxProjectCd_KeyDown;
            _header.textBoxProjectCd.DoubleClick += TextBoxProjectCd_DoubleClick;

            _header.textBoxtantoshaid.KeyDown += TextBoxtantoshaid_KeyDown;
            _header.textBoxtantoshaid.DoubleClick += TextBoxtantoshaid_DoubleClick;

            _header.textBoxBushoCd.KeyDown += TextBoxBushoCd_KeyDown;
            _header.textBoxBushoCd.DoubleClick += TextBoxBushoCd_DoubleClick;

            // 伝票入力ダイアログのメニュー+イベント登録
            FormDenpyoNyuryoku denpyoNyuryokuDlg = GetDenpyoNyuryokuDlg();
            // These subscriptions are added without first removing them, unlike the ones in
            // InitMeisai, so InitHeader is expected to run once per dialog; a second call would
            // make each handler fire twice.
            denpyoNyuryokuDlg.ToolStripMenuItemErrorCheck.Click += ToolStripMenuItemErrorCheck_Click;
            denpyoNyuryokuDlg.ToolStripMenuItemToroku.Click += ToolStripMenuItemToroku_Click;
            denpyoNyuryokuDlg.ToolStripMenuItemDenpyoKensaku.Click += ToolStripMenuItemDenpyoKensaku_Click1;
            denpyoNyuryokuDlg.ToolStripMenuItemHenshuKaishi.Click += ToolStripMenuItemHenshuKaishi_Click;
            denpyoNyuryokuDlg.ToolStripMenuItemInsertRow.Click += ToolStripMenuItemInsertRow_Click;
            denpyoNyuryokuDlg.ToolStripMenuItemSansho.Click += ToolStripMenuItemSansho_Click;
            denpyoNyuryokuDlg.ToolStripMenuItemShinki.Click += ToolStripMenuItemShinki_Click;
            denpyoNyuryokuDlg.ToolStripMenuItemFukusha.Click += ToolStripMenuItemFukusha_Click1;
            denpyoNyuryokuDlg.ToolStripMenuItemSakujo.Click += ToolStripMenuItemSakujo_Click;
            denpyoNyuryokuDlg.ToolStripMenuItemShonin.Click += ToolStripMenuItemShonin_Click;
            denpyoNyuryokuDlg.ToolStripMenuItemShoninTorikeshi.Click += ToolStripMenuItemShoninTorikeshi_Click;
            denpyoNyuryokuDlg.ToolStripMenuItemInsatsu.Click += ToolStripMenuItemInsatsu_Click;
            denpyoNyuryokuDlg.ToolStripMenuItemHyojiMaeDenpyo.Click += ToolStripMenuItemHyojiMaeDenpyo_Click;
            denpyoNyuryokuDlg.ToolStripMenuItemHyojiAtoDenpyo.Click += ToolStripMenuItemHyojiAtoDenpyo_Click;
            denpyoNyuryokuDlg.ToolStripMenuItemIdoKijunRiyoshaID.Click += ToolStripMenuItemIdoKijunRiyoshaID_Click;
            denpyoNyuryokuDlg.ToolStripMenuItemIdoKijunTorihikisakiCd.Click += ToolStripMenuItemIdoKijunTorihikisakiCd_Click;
            denpyoNyuryokuDlg.toolStripMenuItemRetsuhaba.Click += ToolStripMenuItemRetsuhaba_Click;
            denpyoNyuryokuDlg.ToolStripMenuItemKanrenHozon.Click += ToolStripMenuItemKanrenHozon_Click;
            // The related save and recall items start disabled. Only LoadDenpyo(decimal) enables
            // them and ClearDenpyo disables them again, so they are usable only while a stored
            // voucher is on screen.
            denpyoNyuryokuDlg.ToolStripMenuItemKanrenHozon.Enabled = false;
            denpyoNyuryokuDlg.ToolStripMenuItemKanrenYobidashi.Click += ToolStripMenuItemKanrenYobidashi_Click;
            denpyoNyuryokuDlg.ToolStripMenuItemKanrenYobidashi.Enabled = false;
            denpyoNyuryokuDlg.ToolStripMenuItemJuchuTenki.Visible = false;
            // The set-item composition item is created by this class and added to the operation
            // drop-down. The 受注 transfer item is hidden for this screen.
            _ToolStripMenuItemSethinGosei.Click += _ToolStripMenuItemSethinGosei_Click;
            denpyoNyuryokuDlg.toolStripDropDownButtonSosa.DropDownItems.Add(_ToolStripMenuItemSethinGosei);
            denpyoNyuryokuDlg.KeyDown += NyuryokuDlg_KeyDown;
            denpyoNyuryokuDlg.FormClosed += NyuryokuDlg_FormClosed;
            // ツールバー ヘッダ部品
            _toolBarNyukoKijun = new ToolStripMenuItem();
            _toolBarNyukoKijun.Checked = false;
            _toolBarNyukoKijun.CheckOnClick = true;
            _toolBarNyukoKijun.CheckState = CheckState.Unchecked;
            _toolBarNyukoKijun.Name = "ToolStripMenuItemIdoKijunNyukoSoko";
            _toolBarNyukoKijun.Size = new System.Drawing.Size(125, 22);
            _toolBarNyukoKijun.Text = "入庫倉庫";
            denpyoNyuryokuDlg.ToolStripMenuItemIdoKijun.DropDownItems.Add(_toolBarNyukoKijun);
            _toolBarNyukoKijun.Click += _toolBarNyukoKijun_Click;

            _toolBarShukkoKijun = new ToolStripMenuItem();
            _toolBarShukkoKijun.Checked = false;
            _toolBarShukkoKijun.CheckOnClick = true;
            _toolBarShukkoKijun.CheckState = CheckState.Unchecked;
            _toolBarShukkoKijun.Name = "ToolStripMenuItemIdoKijunShukkoSoko";
            _toolBarShukkoKijun.Size = new System.Drawing.Size(125, 22);
            _toolBarShukkoKijun.Text = "出庫倉庫";
            denpyoNyuryokuDlg.ToolStripMenuItemIdoKijun.DropDownItems.Add(_toolBarShukkoKijun);
            _toolBarShukkoKijun.Click += _toolBarShukkoKijun_Click;
            // The partner-code criterion is removed from the drop-down, leaving user ID, 入庫倉庫 and
            // 出庫倉庫 as the browse criteria. GetTokuisakiCd likewise returns an empty string for
            // this screen.
            denpyoNyuryokuDlg.ToolStripMenuItemIdoKijun.DropDownItems.Remove(denpyoNyuryokuDlg.ToolStripMenuItemIdoKijunTorihikisakiCd);

            // This is a second handler on the user-ID item, added next to
            // ToolStripMenuItemIdoKijunRiyoshaID_Click above. On each click both run, and this one
            // unchecks the two warehouse items.
            denpyoNyuryokuDlg.ToolStripMenuItemIdoKijunRiyoshaID.Click += ToolStripMenuItemIdoKijunRiyoshaID_Click1;

            // Loaded last in InitHeader, after the function code and login user are known. The
            // value waits in _retsuhaba until InitMeisai applies it.
            _retsuhaba = CommonFuncs.LoadGridRetsuhaba(GetKinoCd(), commonInfo.LoginUserId, "nyuryoku");
        }

        /// <summary>
        /// Set-item composition: after two confirmations it clears the screen and writes one issue
        /// row per component, then one receipt row for the composed item below them. Example:
        /// components with suryo 3 and 0.5 and GoseiSuryo 4 give rows 0 and 1 quantities 12 and 2,
        /// each with a 出庫倉庫. Row 2 then gets quantity 4, an 入庫倉庫 and today's manufacture date.
        /// </summary>
        private void _ToolStripMenuItemSethinGosei_Click(object sender, EventArgs e)
        {
            //セット品合成機能
            //処理区分
            DialogResult dr = MessageBox.Show("表示している内容はクリアされます。セット品合成を続行しますか？", Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            // Cancelling either the warning or the condition dialog returns before ClearDenpyo, so
            // the screen is only cleared once both have been accepted.
            if (dr != DialogResult.OK)
            {
                return;
            }

            //条件入力画面を呼び出しセット品のデータを返す
            FormSethinGosei f = new FormSethinGosei();
            DialogResult dialogResult = f.ShowDialog();
            if (dialogResult != DialogResult.OK)
            {
                return;
            }
            try
            {
                //表示している入力明細をクリアする

                ClearDenpyo();

                //品目置換チェックONに変更する
                _header.checkBoxHinmokuHenkan.Checked = true;
                // Row indices start at 0 on the freshly cleared grid, which ClearDenpyo sized to
                // MaxMeisaiGyo rows. If SetHinDt holds MaxMeisaiGyo rows or more, the grid indexer
                // throws and the catch below reports it, leaving the rows already written in
                // place.
                int i = 0;
                //セット品所属の部品を出庫で表示させる
                foreach (DataRow row in f.SetHinDt.Rows)
                {
                    // "1" is the detail-type value that SetCodeHokan checks before it pads empty
                    // warehouse, location and lot cells with a space.
                    _grid["ColMeisaiKb", i].Value = "1";
                    _grid["ColHinmokuCd", i].Value = row["sethinmokucd"].ToString();
                    _grid["ColHinmei", i].Value = row["sethinmokumei"].ToString();
                    // The component quantity per set times the number of sets composed.
                    // Convert.ToDecimal throws if suryo is DBNull, and the catch below then shows
                    // the error.
                    _grid["ColSuryo", i].Value = Convert.ToDecimal(row["suryo"]) * f.GoseiSuryo;
                    _grid["ColTani", i].Value = row["tanicdzaiko"].ToString();
                    // The component's warehouse is read from the nyukosokocd column but written to
                    // the issue-side cell, so the materials are issued from the warehouse where
                    // they are held.
                    _grid["ColShukkoSoko", i].Value = row["nyukosokocd"].ToString();
                    _grid["ColBiko", i].Value = "セット品合成(材料)";

                    i++;
                }
                // With an empty result the loop writes nothing and this block is skipped. The
                // screen is left cleared with only the item-conversion box checked.
                if (f.SetHinDt.Rows.Count > 0)
                {
                    DataRow dataRow = f.SetHinDt.Rows[0];
                    //合成対象の品目を入庫で表示させる
                    _grid["ColMeisaiKb", i].Value = "1";
                    // The composed item's code, name, stock unit and 入庫倉庫 come from the first row
                    // of SetHinDt. After the loop, i is the row just below the last component.
                    _grid["ColHinmokuCd", i].Value = dataRow["hinmokucd"].ToString();
                    _grid["ColHinmei", i].Value = dataRow["hinmokumei"].ToString();
                    _grid["ColSeizobi", i].Value = DateTime.Today;
                    // The receipt quantity is the number of sets itself, not multiplied by any
                    // component quantity.
                    _grid["ColSuryo", i].Value = f.GoseiSuryo;
                    _grid["ColTani", i].Value = dataRow["tanicdzaiko"].ToString();
                    _grid["ColNyukoSoko", i].Value = dataRow["nyukosokocd"].ToString();
                    _grid["ColBiko", i].Value = "セット品合成(合成品目)";
                }

                //ユーザーインプットを標準に戻す
                NyuryokuModelCommon.SetDefaultStyleColumn(_grid);

            }
            catch (Exception ex)
            {
                // Any failure while filling the grid is shown with its stack trace. Rows written
                // before the failure stay on screen.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return;
        }

        /// <summary>
        ///  メニュー[列幅移動+サイズ変更]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemRetsuhaba_Click(object sender, EventArgs e)
        {
            // Reads the current widths from _grid and saves them. It also replaces _retsuhaba, so
            // the next InitMeisai (for example from ClearDenpyo) applies the new widths.
            try
            {
                CommonInfo commonInfo = CommonInfo.GetInstance();

                _retsuhaba = CommonFuncs.GetGridRetsuhaba(GetKinoCd(), commonInfo.LoginUserId, "nyuryoku", _grid);
                CommonFuncs.SaveGridRetsuhaba(_retsuhaba);

                MessageBox.Show("列幅を記録しました。", Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 伝票複写
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemFukusha_Click1(object sender, EventArgs e)
        {
            // Copying clears the 受払, 売上 and 仕入 numbers and each row's detail code. The next save
            // then takes the insert path, because GetDenpyoNo returns 0 for the empty text, and
            // GetMeisaiData writes " " for the cleared detail codes. Approval fields, status text
            // and parent detail codes are left as shown.
            DialogResult dr = MessageBox.Show("複写します。よろしいですか？", Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dr != DialogResult.OK)
            {
                return;
            }

            _header.textBoxUkeharaiNo.Text = string.Empty;
            _header.textBoxUriageNo.Text = string.Empty;
            _header.textBoxShiireNo.Text = string.Empty;

            for (int rowIdx = 0; rowIdx < _grid.Rows.Count; rowIdx++)
            {
                _grid["ColMeisaiCd", rowIdx].Value = null;
            }
        }

        /// <summary>
        /// Runs after the user-ID item's CheckOnClick toggle. Turning off both warehouse items
        /// makes GetNextDenpyo and GetPrevDenpyo take the user-ID branch whenever that item is
        /// checked.
        /// </summary>
        private void ToolStripMenuItemIdoKijunRiyoshaID_Click1(object sender, EventArgs e)
        {
            _toolBarNyukoKijun.Checked = false;
            _toolBarShukkoKijun.Checked = false;
        }

        /// <summary>
        /// When this runs, CheckOnClick has already toggled 出庫倉庫, and the handler clears the other
        /// two criteria. A second click turns 出庫倉庫 off, leaving nothing checked, and browsing then
        /// falls to the last else branch of GetNextDenpyo and GetPrevDenpyo.
        /// </summary>
        private void _toolBarShukkoKijun_Click(object sender, EventArgs e)
        {
            FormDenpyoNyuryoku denpyoNyuryokuDlg = GetDenpyoNyuryokuDlg();
            //ツールバー■利用者IDをコンテキストメニューにそろえる
            denpyoNyuryokuDlg.ToolStripMenuItemIdoKijunRiyoshaID.Checked = false;
            _toolBarNyukoKijun.Checked = false;
        }

        /// <summary>
        /// This mirrors the 出庫倉庫 handler: it clears the user-ID and 出庫倉庫 criteria so that 入庫倉庫
        /// alone decides browsing.
        /// </summary>
        private void _toolBarNyukoKijun_Click(object sender, EventArgs e)
        {
            FormDenpyoNyuryoku denpyoNyuryokuDlg = GetDenpyoNyuryokuDlg();
            denpyoNyuryokuDlg.ToolStripMenuItemIdoKijunRiyoshaID.Checked = false;
            _toolBarShukkoKijun.Checked = false;
        }
        /// <summary>
        /// メニュー[受払検索]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemDenpyoKensaku_Click1(object sender, EventArgs e)
        {
            // Menu route to the 受払 search. The decision callback is reattached on every open
            // because LoadDenpyo(decimal) sets it back to null after a load.
            try
            {
                CallemexMainDlg.DlgUkeharaiKensaku.KetteiFunc = new FormKensaku.KetteiFuncDelegate(LoadDenpyo);
                ReShowDlg(CallemexMainDlg.DlgUkeharaiKensaku);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 受払No ダブルクリックイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxUkeharaiNo_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                CallemexMainDlg.DlgUkeharaiKensaku.KetteiFunc = new FormKensaku.KetteiFuncDelegate(LoadDenpyo);
                ReShowDlg(CallemexMainDlg.DlgUkeharaiKensaku);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 受払No F3キー押下で受払検索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxUkeharaiNo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyData must equal F3 exactly, so F3 pressed with Shift or Ctrl does not match.
                // Handled is set only on the F3 path, so other keys reach the text box as usual.
                if (e.KeyData == Keys.F3)
                {
                    CallemexMainDlg.DlgUkeharaiKensaku.KetteiFunc = new FormKensaku.KetteiFuncDelegate(LoadDenpyo);
                    ReShowDlg(CallemexMainDlg.DlgUkeharaiKensaku);
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        #region 照会イベントハンドラ
        /// <summary>
        /// A null set or an empty first table is ignored, and only the first selected row is used.
        /// The direct string casts throw if bushocd or bushomei comes back as DBNull.
        /// </summary>
        protected override void BushoSelectCallback(DataSet selDs)
        {
            if (selDs == null) { return; }
            if (selDs.Tables[0].Rows.Count <= 0) { return; }

            DataRow selDr = selDs.Tables[0].Rows[0];

            _header.textBoxBushoCd.Text = (string)selDr["bushocd"];
            _header.textBoxBushomei.Text = (string)selDr["bushomei"];
        }
        /// <summary>
        /// Choosing a staff member also overwrites the department with that person's department,
        /// replacing any department picked earlier.
        /// </summary>
        protected override void TantoshaSelectCallback(DataSet selDs)
        {
            if (selDs == null) { return; }
            if (selDs.Tables[0].Rows.Count <= 0) { return; }

            DataRow selDr = selDs.Tables[0].Rows[0];

            _header.textBoxtantoshaid.Text = (string)selDr["userid"];
            _header.textBoxTantoshaMei.Text = (string)selDr["usermei"];
            _header.textBoxBushoCd.Text = (string)selDr["bushocd"];
            _header.textBoxBushomei.Text = (string)selDr["bushomei"];
        }
        /// <summary>
        /// As with the other lookups, only the first row of the first table is read, and a null or
        /// empty selection leaves the project fields unchanged.
        /// </summary>
        protected override void ProjectSelectCallback(DataSet selDs)
        {
            if (selDs == null) { return; }
            if (selDs.Tables[0].Rows.Count <= 0) { return; }

            DataRow selDr = selDs.Tables[0].Rows[0];

            _header.textBoxProjectCd.Text = (string)selDr["projectcd"];
            _header.textBoxProjectMei.Text = (string)selDr["projectmei"];
        }
        #endregion


        /// <summary>
        /// 受払読込
        /// </summary>
        /// <param name="srcDs">表示対象の伝票のDataSet[0]はヘッダ[1]は明細</param>
        protected override void LoadDenpyo(DataSet srcDs)
        {
            // Takes the number from the first header row and reloads from the database rather than
            // using the passed rows. The unboxing cast needs ukeharaino to be a decimal column.
            if (srcDs == null) { return; }
            if (srcDs.Tables[0].Rows.Count <= 0) { return; }

            LoadDenpyo((decimal)srcDs.Tables[0].Rows[0]["ukeharaino"]);
        }

        /// <summary>
        /// 受払読込
        /// </summary>
        /// <param name="ukeharaiNo">受払No</param>
        protected override void LoadDenpyo(decimal ukeharaiNo)
        {
            // Clearing first matters because SetMeisaiData only writes the rows present in the
            // loaded detail table. Without the clear, rows from the previous voucher beyond those
            // would stay on screen.
            ClearDenpyo();
            // Removing the callback and hiding the search pane stops a later decision in that pane
            // from loading again until a search is reopened. Hidden is set only when the pane has
            // a known dock state.
            CallemexMainDlg.DlgUkeharaiKensaku.KetteiFunc = null;
            if (CallemexMainDlg.DlgUkeharaiKensaku.DockState != DockState.Unknown)
            {
                CallemexMainDlg.DlgUkeharaiKensaku.DockState = DockState.Hidden;
            }

            Dictionary<string, object> dicParam = new Dictionary<string, object>();
            dicParam.Add("ukeharaino", ukeharaiNo);

            DbAccess dbAccess = DbAccess.GetInstance();
            // 画面ロード開始
            DataTable loadHeaderDt = dbAccess.ExecuteQuery("Ukeharai.GetDenpyo", dicParam);
            // Copies are kept as the loaded snapshot, separate from the tables handed to
            // SetHeaderData and SetMeisaiData below.
            _loadDenpyoDt = loadHeaderDt.Copy();

            DataTable loadMeisaiDt = dbAccess.ExecuteQuery("Ukeharai.GetMeisai", dicParam);
            _loadMeisaiDt = loadMeisaiDt.Copy();

            // 画面への値の反映
            SetHeaderData(loadHeaderDt);
            SetMeisaiData(loadMeisaiDt);

            // 機能メニュー更新
            FormDenpyoNyuryoku frmDenpyoNyuryoku = GetDenpyoNyuryokuDlg();
            frmDenpyoNyuryoku.ToolStripMenuItemKanrenHozon.Enabled = true;
            frmDenpyoNyuryoku.ToolStripMenuItemKanrenYobidashi.Enabled = true;
        }

        #endregion
        #region 明細入力に関するメソッド
        /// <summary>
        /// 明細入力用のグリッドを初期化
        /// </summary>
        public override void InitMeisai(DataGridView dv)
        {
            // Holds the grid for every other method, then removes all rows and columns and adds
            // the 22 detail columns. The column names must match those used by GetMeisaiData,
            // SetMeisaiData, SetCodeHokan and the set-item composition.
            this._grid = dv;

            NyuryokuModelCommon.ClearGridRowColumn(dv);
            // カラム初期化
            dv.Columns.Add("ColOyaMeisaiCd", "親明細CD");
            dv.Columns.Add("ColMeisaiCd", "明細CD");
            dv.Columns.Add("ColMeisaiKb", "明細区分");
            dv.Columns.Add("ColHinmokuCd", "品目CD");
            dv.Columns.Add("ColHinmei", "品名");
            dv.Columns.Add("ColKikaku", "規格");
            dv.Columns.Add("ColKataban", "型番");
            dv.Columns.Add("ColLotNo", "ロットNo");
            dv.Columns.Add("ColSeizobi", "製造日");
            // Typed columns make the grid parse input into DateTime or decimal. A value that fails
            // to parse raises DataError, which goes to Dv_DataError below instead of the grid's
            // default error dialog.
            dv.Columns["ColSeizobi"].ValueType = typeof(DateTime);
            dv.Columns.Add("ColShohiKigen", "消費期限");
            dv.Columns["ColShohiKigen"].ValueType = typeof(DateTime);
            dv.Columns.Add("ColSuryo", "数量");
            dv.Columns["ColSuryo"].ValueType = typeof(decimal);
            dv.Columns["ColSuryo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Quantity and stock unit price show three decimals with thousands separators, so
            // 1234.5 displays as "1,234.500". Stock amount below uses "#,0", so 1234.4 displays as
            // "1,234".
            dv.Columns["ColSuryo"].DefaultCellStyle.Format = "#,0.000";
            dv.Columns.Add("ColTani", "単位");
            dv.Columns.Add("ColZaikoTanka", "在庫単価");
            dv.Columns["ColZaikoTanka"].ValueType = typeof(decimal);
            dv.Columns["ColZaikoTanka"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColZaikoTanka"].DefaultCellStyle.Format = "#,0.000";
            dv.Columns.Add("ColZaikoKingaku", "在庫金額");
            dv.Columns["ColZaikoKingaku"].ValueType = typeof(decimal);
            dv.Columns["ColZaikoKingaku"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColZaikoKingaku"].DefaultCellStyle.Format = "#,0";
            dv.Columns.Add("ColBiko", "備考");
            dv.Columns.Add("ColShanaiBiko", "社内備考");
            dv.Columns.Add("ColShukkoSoko", "出庫倉庫");
            dv.Columns.Add("ColShukkoLocationCd", "出庫ロケーションCD");
            dv.Columns.Add("ColNyukoSoko", "入庫倉庫");
            dv.Columns.Add("ColNyukoLocationCd", "入庫ロケーションCD");
            dv.Columns.Add("ColUkeharaiKarikataKamokuCd", "受払借方科目");
            dv.Columns.Add("ColUkeharaiKashikataKamokuCd", "受払貸方科目");



            //グリッド設定
            dv.AllowUserToAddRows = false;
            dv.AllowUserToDeleteRows = false;
            dv.AllowUserToResizeRows = false;
            dv.AutoGenerateColumns = false;
            dv.RowsDefaultCellStyle.BackColor = Color.Snow;
            dv.AlternatingRowsDefaultCellStyle.BackColor = Color.Ivory;
            NyuryokuModelCommon.SetGridStyle(dv);
            // イベント設定
            dv.KeyPress -= new KeyPressEventHandler(Dv_KeyPress);
            dv.KeyPress += new KeyPressEventHandler(Dv_KeyPress);
            dv.KeyDown -= new KeyEventHandler(Dv_KeyDown);
            dv.KeyDown += new KeyEventHandler(Dv_KeyDown);
            dv.CellFormatting -= new DataGridViewCellFormattingEventHandler(Dv_CellFormatting);
            dv.CellFormatting += new DataGridViewCellFormattingEventHandler(Dv_CellFormatting);
            dv.CellBeginEdit -= new DataGridViewCellCancelEventHandler(Dv_CellBeginEdit);
            dv.CellBeginEdit += new DataGridViewCellCancelEventHandler(Dv_CellBeginEdit);
            dv.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(Dv_EditingControlShowing);
            dv.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(Dv_EditingControlShowing);
            dv.Validating -= new System.ComponentModel.CancelEventHandler(Dv_Validating);
            dv.Validating += new System.ComponentModel.CancelEventHandler(Dv_Validating);
            dv.DataError -= Dv_DataError;
            dv.DataError += Dv_DataError;
            dv.CellEnter -= Dv_CellEnter;
            dv.CellEnter += Dv_CellEnter;
            // 変換用辞書作成
            DbAccess dba = DbAccess.GetInstance();
            Dictionary<string, object> paramDic = new Dictionary<string, object>();

            // Each lookup dictionary is filled only while it is empty, so later InitMeisai calls
            // do no queries. If a code appears twice, the first name read is kept.
            if (!_nisugataDict.Any())
            {
                // 荷姿辞書作成  将来的にマスタ化するかも
                DataTable nisugataDataTable = dba.ExecuteQuery("NisugataMaster.GetNisugata", paramDic);
                foreach (DataRow dr in nisugataDataTable.Rows)
                {
                    string cd = dr["nisugatacd"].ToString();
                    string meisho = dr["nisugatamei"].ToString();
                    if (!_nisugataDict.ContainsKey(cd))
                    {
                        _nisugataDict.Add(cd, meisho);
                    }
                }
            }

            if (!_kazeiDict.Any())
            {
                // 課税区分辞書   将来的にマスタ化するかも
                DataTable dt = CommonDbFunc.GetKbnTyp("KAZEIKB");
                foreach (DataRow dr in dt.Rows)
                {
                    string cd = dr["kbcd"].ToString();
                    string meisho = dr["hyojimei"].ToString();
                    if (!_kazeiDict.ContainsKey(cd))
                    {
                        _kazeiDict.Add(cd, meisho);
                    }
                }
            }

            if (!_taniDict.Any())
            {
                // 単位区分辞書   将来的にマスタ化するかも
                DataTable taniDataTable = dba.ExecuteQuery("TaniMaster.GetTani", paramDic);
                foreach (DataRow dr in taniDataTable.Rows)
                {
                    string cd = dr["tanicd"].ToString();
                    string meisho = dr["tanimei"].ToString();
                    if (!_taniDict.ContainsKey(cd))
                    {
                        _taniDict.Add(cd, meisho);
                    }
                }
            }

            if (!_sokoDict.Any())
            {
                // 倉庫辞書
                paramDic.Clear();
                paramDic.Add("sokocd", "%%");
                paramDic.Add("sokomei", "%%");
                DataTable sokoDataTable = dba.ExecuteQuery("SokoMaster.GetSoko", paramDic);
                foreach (DataRow dr in sokoDataTable.Rows)
                {
                    string cd = dr["sokocd"].ToString();
                    string meisho = dr["sokomei"].ToString();
                    if (!_sokoDict.ContainsKey(cd))
                    {
                        _sokoDict.Add(cd, meisho);
                    }
                }
            }
            // For accounts the whole DataRow is stored, not just a name. Dv_CellFormatting later
            // reads its kamokumei column.
            if (!_kamokuDict.Any())
            {
                DataTable kamokuDataTable = dba.ExecuteQuery("Shiwake.GetKamoku", paramDic);
                foreach (DataRow dr in kamokuDataTable.Rows)
                {
                    string cd = dr["kamokucd"].ToString();
                    if (!_kamokuDict.ContainsKey(cd))
                    {
                        _kamokuDict.Add(cd, dr);
                    }
                }
            }

            // Widths are applied last because the columns they refer to exist only after the
            // Columns.Add calls above.
            CommonFuncs.ApplyGridRetsuhaba(_grid, _retsuhaba);
        }

        /// <summary>
        /// Header and row-header cells give a negative column index and are ignored. Free-text
        /// columns switch the IME to hiragana and all other columns disable it, so codes and
        /// numbers are typed as plain characters.
        /// </summary>
        private void Dv_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0) { return; }
            if (new string[] { "ColHinmei", "ColKikaku", "ColKataban", "ColBiko", "ColShanaiBiko" }.Contains(_grid.Columns[e.ColumnIndex].Name))
            {
                _grid.ImeMode = ImeMode.Hiragana;
            }
            else
            {
                _grid.ImeMode = ImeMode.Disable;
            }

            NyuryokuModelCommon.DisplayLastColumn(_grid);
        }

        private void Dv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// DataGridのセルフォーマット  主にセルへの値の保持値→IDを表示値への変換を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The base formatter runs first, and if it has already set FormattingApplied, its
            // result stands. Only string values in the two account columns are mapped. A code not
            // found in _kamokuDict displays as blank while the cell keeps the code, so
            // GetMeisaiData still saves it.
            base.Dv_CellFormatting(sender, e);
            if (e.FormattingApplied == true) { return; } // すでに別イベントでフォーマットされている場合は処理を抜ける(重要！)
            DataGridView dvw = (DataGridView)sender;
            if (dvw.Columns[e.ColumnIndex].Name == "ColUkeharaiKarikataKamokuCd" && e.Value is string)
            {
                string cd = e.Value.ToString();
                if (_kamokuDict.ContainsKey(cd))
                {
                    e.Value = _kamokuDict[cd]["kamokumei"].ToString();
                }
                else
                {
                    e.Value = null;
                }
                e.FormattingApplied = true;
            }
            else if (dvw.Columns[e.ColumnIndex].Name == "ColUkeharaiKashikataKamokuCd" && e.Value is string)
            {
                string cd = e.Value.ToString();
                if (_kamokuDict.ContainsKey(cd))
                {
                    e.Value = _kamokuDict[cd]["kamokumei"].ToString();
                }
                else
                {
                    e.Value = null;
                }
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// KeyDownイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void Dv_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+V pastes through the shared paste routine with no per-column actions and with
            // the same-row insert flag off, then returns before the F3 check. F3 on either account
            // column opens the account search, with a callback that writes into that same column.
            base.Dv_KeyDown(sender, e);

            DataGridView dvw = (DataGridView)sender;
            if (e.Control && e.KeyCode == Keys.V)
            {
                Dictionary<string, Action<DataGridViewCell, string>> dicColAction = new Dictionary<string, Action<DataGridViewCell, string>>();
                //ペースト時は自動で同一行への挿入を抑制
                NyuryokuModelCommon.PastGrid(_grid, dicColAction, false);
                e.Handled = true;
                return;
            }
            if (e.KeyData == Keys.F3)
            {
                if (dvw.CurrentCell != null && dvw.CurrentCell.OwningColumn.Name == "ColUkeharaiKarikataKamokuCd")
                {
                    FormKensaku kensakuDlg = CallemexMainDlg.DlgKamokuKensaku;
                    kensakuDlg.KetteiFunc = new FormKensaku.KetteiFuncDelegate(KarikataKamokuSentakuCallBack);
                    ReShowDlg(kensakuDlg);
                }
                else if (dvw.CurrentCell != null && dvw.CurrentCell.OwningColumn.Name == "ColUkeharaiKashikataKamokuCd")
                {
                    FormKensaku kensakuDlg = CallemexMainDlg.DlgKamokuKensaku;
                    kensakuDlg.KetteiFunc = new FormKensaku.KetteiFuncDelegate(KashikataKamokuSentakuCallBack);
                    ReShowDlg(kensakuDlg);
                }
                // Handled is set for F3 in any column, including columns with no search here; the
                // base handler has already run for those keys by this point.
                e.Handled = true;
            }
        }
        /// <summary>
        /// 借方科目コード入力用
        /// </summary>
        /// <param name="kamokuDs"></param>
        protected virtual void KarikataKamokuSentakuCallBack(DataSet kamokuDs)
        {
            // The chosen account's kamokucd goes into the debit column; the credit callback below
            // does the same for the credit column.
            SetSentakuchi("ColUkeharaiKarikataKamokuCd", "kamokucd", kamokuDs);
        }
        /// <summary>
        /// 貸方科目コード入力用
        /// </summary>
        /// <param name="kamokuDs"></param>
        protected virtual void KashikataKamokuSentakuCallBack(DataSet kamokuDs)
        {
            SetSentakuchi("ColUkeharaiKashikataKamokuCd", "kamokucd", kamokuDs);
        }

        /// <summary>
        /// 科目表示処理
        /// </summary>
        /// <param name="c">表示先</param>
        /// <param name="clpStr">検索値</param>
        protected void DispShiwakeMeisho(DataGridViewCell c, string clpStr)
        {
            DataGridView dvw = c.DataGridView;
        }
        /// <summary>
        /// コード補完
        /// </summary>
        /// <param name="denpyoMapDt"></param>
        /// <param name="meisaiMapDt"></param>
        /// <param name="hinmokuDt"></param>
        /// <param name="forceComplete"></param>
        public override void SetCodeHokan(DataTable denpyoMapDt, DataTable meisaiMapDt, DataTable hinmokuDt, bool forceComplete)
        {
            // Compares each header display name with the name in the first row of denpyoMapDt. A
            // changed name is overwritten and shown in red, and an unchanged one returns to black.
            // For example, a project name typed as "A" with "B" in the map becomes "B" in red.
            DataRow datDr = denpyoMapDt.Rows[0];
            // 案件表示名
            string koshinbashomei = datDr["projectmei"].ToString();
            if (_header.textBoxProjectMei.Text != koshinbashomei)
            {
                _header.textBoxProjectMei.Text = koshinbashomei;
                _header.textBoxProjectMei.ForeColor = Color.Red;
            }
            else
            {
                _header.textBoxProjectMei.ForeColor = Color.Black;
            }
            // 担当者表示名
            koshinbashomei = datDr["usermei"].ToString();
            if (_header.textBoxTantoshaMei.Text != koshinbashomei)
            {
                _header.textBoxTantoshaMei.Text = koshinbashomei;
                _header.textBoxTantoshaMei.ForeColor = Color.Red;
            }
            else
            {
                _header.textBoxTantoshaMei.ForeColor = Color.Black;
            }
            // 部署表示名
            koshinbashomei = datDr["bushomei"].ToString();
            if (_header.textBoxBushomei.Text != koshinbashomei)
            {
                _header.textBoxBushomei.Text = koshinbashomei;
                _header.textBoxBushomei.ForeColor = Color.Red;
            }
            else
            {
                _header.textBoxBushomei.ForeColor = Color.Black;
            }

            StringBuilder memoBuilder = new StringBuilder();
            for (int rowIndex = 0; rowIndex < _grid.Rows.Count; rowIndex++)
            {
                // 品目コードが変更された場合に品目コードに関連したコードの補完と表示名を入力内容と合わせる
                EnumerableRowCollection<DataRow> rows = hinmokuDt.AsEnumerable().Where(x => _grid["ColHinmokuCd", rowIndex].Value != null && x["hinmokucd"].ToString() == _grid["ColHinmokuCd", rowIndex].Value.ToString());
                if (rows.Any())
                {
                    // SetGridCodeComplete fills the name, spec, model number and unit from the
                    // matched item row, with forceComplete passed through unchanged for each
                    // column.
                    SetGridCodeComplete<string>("ColHinmei", rowIndex, "hinmokumei", forceComplete, rows.First());
                    SetGridCodeComplete<string>("ColKikaku", rowIndex, "kikaku", forceComplete, rows.First());
                    SetGridCodeComplete<string>("ColKataban", rowIndex, "kataban", forceComplete, rows.First());
                    SetGridCodeComplete<string>("ColTani", rowIndex, "tanicd", forceComplete, rows.First());
                }
                // 明細区分が1の場合のみ
                if (!CommonFuncs.IsNull(_grid["ColMeisaiKb", rowIndex].Value) && _grid["ColMeisaiKb", rowIndex].Value.ToString() == "1")
                {
                    // 未入力の倉庫、ロケーション、ロットNoには" "を設定する
                    if (CommonFuncs.IsNull(_grid["ColShukkoSoko", rowIndex].Value) || string.IsNullOrEmpty(_grid["ColShukkoSoko", rowIndex].Value.ToString()))
                    {
                        _grid["ColShukkoSoko", rowIndex].Value = " ";
                        _grid["ColShukkoLocationCd", rowIndex].Value = " ";
                    }
                    if (CommonFuncs.IsNull(_grid["ColNyukoSoko", rowIndex].Value) || string.IsNullOrEmpty(_grid["ColNyukoSoko", rowIndex].Value.ToString()))
                    {
                        _grid["ColNyukoSoko", rowIndex].Value = " ";
                        _grid["ColNyukoLocationCd", rowIndex].Value = " ";
                    }
                    if (CommonFuncs.IsNull(_grid["ColShukkoLocationCd", rowIndex].Value) || string.IsNullOrEmpty(_grid["ColShukkoLocationCd", rowIndex].Value.ToString()))
                    {
                        _grid["ColShukkoLocationCd", rowIndex].Value = " ";
                    }
                    if (CommonFuncs.IsNull(_grid["ColNyukoLocationCd", rowIndex].Value) || string.IsNullOrEmpty(_grid["ColNyukoLocationCd", rowIndex].Value.ToString()))
                    {
                        _grid["ColNyukoLocationCd", rowIndex].Value = " ";
                    }
                    if (CommonFuncs.IsNull(_grid["ColLotNo", rowIndex].Value) || string.IsNullOrEmpty(_grid["ColLotNo", rowIndex].Value.ToString()))
                    {
                        _grid["ColLotNo", rowIndex].Value = " ";
                    }

                }
            }
        }

        /// <summary>
        /// 画面クリア
        /// </summary>
        protected override void ClearDenpyo()
        {
            // Resets every header field to an empty new voucher with the login user as staff. The
            // 受払 number becomes empty, so GetDenpyoNo returns 0 and the next save inserts.
            CommonInfo commonInfo = CommonInfo.GetInstance();
            // ヘッダ部  基本コントロール
            _header.textBoxUkeharaiNo.Text = string.Empty;
            _header.textBoxUriageNo.Text = string.Empty;
            _header.textBoxShiireNo.Text = string.Empty;
            _header.dateTimePickerUkeharaibi.Value = DateTime.Today;
            _header.textBoxProjectCd.Text = string.Empty;
            _header.textBoxProjectMei.Text = string.Empty;
            _header.textBoxBiko.Text = string.Empty;
            _header.textBoxShanaiBiko.Text = string.Empty;
            _header.textBoxtantoshaid.Text = commonInfo.LoginUserId;
            _header.textBoxTantoshaMei.Text = commonInfo.LoginUserMei;
            _header.textBoxBushoCd.Text = commonInfo.LoginUserBushoCd;
            _header.textBoxBushomei.Text = commonInfo.LoginUserBushoMei;
            _header.textBoxShoninNichiji.Text = string.Empty;
            _header.textBoxShoninshamei.Text = string.Empty;
            _header.textBoxJotai.Text = "新規登録中";
            _header.checkBoxHinmokuHenkan.Checked = false;

            _header.Enabled = true;

            // 明細クリア
            NyuryokuModelCommon.ClearDataSource(_grid);
            // Re-running InitMeisai removes and re-adds every column, so all cell values are gone.
            // RowCount has to be set after that, because the rows need the new columns.
            InitMeisai(_grid);
            _grid.RowCount = MaxMeisaiGyo;

            // フラグクリア
            _ShoninFlg = false;
            _ShoninCancelFlg = false;

            // 機能から利用
            _KinoKyoka = string.Empty;

            // 前伝票後伝票検索用
            // 抽出した読込み時の内容
            _loadDenpyoDt = null;
            _loadMeisaiDt = null;

            // メニュー
            FormDenpyoNyuryoku frmDenpyoNyuryoku = GetDenpyoNyuryokuDlg();
            frmDenpyoNyuryoku.ToolStripMenuItemKanrenHozon.Enabled = false;
            frmDenpyoNyuryoku.ToolStripMenuItemKanrenYobidashi.Enabled = false;

        }

        /// <summary>
        /// ヘッダ部のデータを返す
        /// </summary>
        /// <returns></returns>
        public override DataTable GetHeaderData()
        {
            // Builds a one-row header table whose column names become the insert and update
            // parameters. The approval, creator and updater columns are left DBNull here;
            // UpdateUkeharaiDenpyo sets the approval ones when a flag is on.
            DataTable headerDt = new DataTable("dat_d_ukeharai")
            {
                Columns =
                {
                    { "ukeharaino",typeof(decimal) },
                    { "uriageno",typeof(decimal) },
                    { "shiireno",typeof(decimal) },
                    { "ukeharaibi",typeof(DateTime) },
                    { "projectcd",typeof(string) },
                    { "biko",typeof(string) },
                    { "shanaibiko",typeof(string) },
                    { "tantoshaid",typeof(string) },
                    { "bushocd",typeof(string) },
                    { "shoninnichiji",typeof(DateTime) },
                    { "shoninshaid",typeof(string) },
                    { "hinmokuhenkan",typeof(decimal) },
                    { "sakuseiuserid",typeof(string) },
                    { "sakuseinichiji",typeof(DateTime)},
                    { "koshinuserid",typeof(string) },
                    { "koshinnichiji",typeof(DateTime)}
                }
            };

            DataRow dr = headerDt.NewRow();

            decimal ukeharaiNo;
            // A non-numeric or empty 受払 number becomes DBNull, while empty 売上 and 仕入 numbers
            // become 0. For example, all three boxes empty give ukeharaino DBNull, uriageno 0 and
            // shiireno 0.
            if (decimal.TryParse(_header.textBoxUkeharaiNo.Text, out ukeharaiNo))
            {
                dr["ukeharaino"] = ukeharaiNo;
            }
            else
            {
                dr["ukeharaino"] = DBNull.Value;
            }
            decimal result;
            if (decimal.TryParse(_header.textBoxUriageNo.Text, out result))
            {
                dr["uriageno"] = result;
            }
            else
            {
                dr["uriageno"] = 0;
            }

            if (decimal.TryParse(_header.textBoxShiireNo.Text, out result))
            {
                dr["shiireno"] = result;
            }
            else
            {
                dr["shiireno"] = 0;
            }

            dr["ukeharaibi"] = _header.dateTimePickerUkeharaibi.Value;
            dr["projectcd"] = _header.textBoxProjectCd.Text.Trim();
            dr["biko"] = _header.textBoxBiko.Text;
            dr["shanaibiko"] = _header.textBoxShanaiBiko.Text;
            dr["tantoshaid"] = _header.textBoxtantoshaid.Text.Trim();
            dr["bushocd"] = _header.textBoxBushoCd.Text.Trim();
            // The checkbox is stored as 1 or 0. SetHeaderData treats exactly 1 as checked.
            dr["hinmokuhenkan"] = _header.checkBoxHinmokuHenkan.Checked ? 1 : 0;

            headerDt.Rows.Add(dr);

            return headerDt;
        }

        /// <summary>
        /// ヘッダの表示を行う用のデータセットを返す
        /// </summary>
        /// <param name="srcDt">元となるデータ</param>
        public override void SetHeaderData(DataTable srcDt)
        {
            // Expects a row that also carries the display columns projectmei, tantoshamei,
            // bushomei, shoninshamei and jotai, which GetHeaderData does not produce. The DateTime
            // cast on ukeharaibi throws if it is DBNull.
            DataRow dr = srcDt.Rows[0];

            _header.textBoxUkeharaiNo.Text = dr["ukeharaino"].ToString();
            _header.textBoxUriageNo.Text = dr["uriageno"].ToString();
            _header.textBoxShiireNo.Text = dr["shiireno"].ToString();
            _header.dateTimePickerUkeharaibi.Value = (DateTime)dr["ukeharaibi"];
            _header.textBoxProjectCd.Text = dr["projectcd"].ToString();
            _header.textBoxProjectMei.Text = dr["projectmei"].ToString();
            _header.textBoxBiko.Text = dr["biko"].ToString();
            _header.textBoxShanaiBiko.Text = dr["shanaibiko"].ToString();
            _header.textBoxtantoshaid.Text = dr["tantoshaid"].ToString();
            _header.textBoxTantoshaMei.Text = dr["tantoshamei"].ToString();
            _header.textBoxBushoCd.Text = dr["bushocd"].ToString();
            _header.textBoxBushomei.Text = dr["bushomei"].ToString();
            // The approval time is formatted as "yyyy/MM/dd HH:mm:ss", for example "2020/01/02
            // 03:04:05". The approver name is shown only when the approver ID is present.
            if (CommonFuncs.IsNull(dr["shoninnichiji"]))
            {
                _header.textBoxShoninNichiji.Text = string.Empty;
            }
            else
            {
                _header.textBoxShoninNichiji.Text = ((DateTime)dr["shoninnichiji"]).ToString("yyyy/MM/dd HH:mm:ss");
            }
            if (dr["shoninshaid"] == DBNull.Value)
            {
                _header.textBoxShoninshamei.Text = string.Empty;
            }
            else
            {
                _header.textBoxShoninshamei.Text = dr["shoninshamei"].ToString();

            }
            _header.textBoxJotai.Text = dr["jotai"].ToString();
            _header.checkBoxHinmokuHenkan.Checked = (Convert.ToDecimal(dr["hinmokuhenkan"]) == 1);
        }

        /// <summary>
        /// 明細画面のグリッドからDataTableを生成して返す
        /// </summary>
        /// <returns></returns>
        public override DataTable GetMeisaiData()
        {
            // Produces one DataRow for every grid row, blank ones included, with gyono set to
            // index + 1. The insert and update routines skip rows whose detail type is empty, so
            // padding rows never reach the database.
            DataTable meisaiDt = new DataTable("dat_m_ukeharai");
            meisaiDt.Columns.Add("ukeharaino", typeof(decimal));
            meisaiDt.Columns.Add("gyono", typeof(decimal));
            meisaiDt.Columns.Add("oyameisaicd", typeof(string));
            meisaiDt.Columns.Add("meisaicd", typeof(string));
            meisaiDt.Columns.Add("meisaikb", typeof(string));
            meisaiDt.Columns.Add("hinmokucd", typeof(string));
            meisaiDt.Columns.Add("hinmokumei", typeof(string));
            meisaiDt.Columns.Add("kikaku", typeof(string));
            meisaiDt.Columns.Add("kataban", typeof(string));
            meisaiDt.Columns.Add("lotno", typeof(string));
            meisaiDt.Columns.Add("seizobi", typeof(DateTime));
            meisaiDt.Columns.Add("shohikigen", typeof(DateTime));
            meisaiDt.Columns.Add("suryo", typeof(decimal));
            meisaiDt.Columns.Add("tanicd", typeof(string));
            meisaiDt.Columns.Add("zaikotanka", typeof(decimal));
            meisaiDt.Columns.Add("zaikokingaku", typeof(decimal));
            meisaiDt.Columns.Add("biko", typeof(string));
            meisaiDt.Columns.Add("shanaibiko", typeof(string));
            meisaiDt.Columns.Add("shukkosokocd", typeof(string));
            meisaiDt.Columns.Add("shukkolocationcd", typeof(string));
            meisaiDt.Columns.Add("nyukosokocd", typeof(string));
            meisaiDt.Columns.Add("nyukolocationcd", typeof(string));
            meisaiDt.Columns.Add("ukeharaikarikatakamokucd", typeof(string));
            meisaiDt.Columns.Add("ukeharaikashikatakamokucd", typeof(string));
            meisaiDt.Columns.Add("sakuseiuserid", typeof(string));
            meisaiDt.Columns.Add("sakuseinichiji", typeof(DateTime));
            meisaiDt.Columns.Add("koshinuserid", typeof(string));
            meisaiDt.Columns.Add("koshinnichiji", typeof(DateTime));

            for (int rowIdx = 0; rowIdx < _grid.Rows.Count; rowIdx++)
            {
                DataRow dr = meisaiDt.NewRow();
                decimal meisaiNo;
                // Every detail row takes the header's 受払 number, or DBNull while it is empty.
                // InsertUkeharaiDenpyo then overwrites it with the newly issued number.
                if (decimal.TryParse(_header.textBoxUkeharaiNo.Text, out meisaiNo))
                {
                    dr["ukeharaino"] = meisaiNo;
                }
                else
                {
                    dr["ukeharaino"] = DBNull.Value;
                }
                dr["gyono"] = rowIdx + 1;
                // Empty parent and detail codes are stored as a single space, not DBNull.
                // SetMeisaiData and UpdateUkeharaiDenpyo use the same convention.
                if (CommonFuncs.IsNull(_grid["ColOyaMeisaiCd", rowIdx].Value))
                {
                    dr["oyameisaicd"] = " ";
                }
                else
                {
                    dr["oyameisaicd"] = _grid["ColOyaMeisaiCd", rowIdx].Value;
                }
                if (CommonFuncs.IsNull(_grid["ColMeisaiCd", rowIdx].Value))
                {
                    dr["meisaicd"] = " ";
                }
                else
                {
                    dr["meisaicd"] = _grid["ColMeisaiCd", rowIdx].Value;
                }
                dr["meisaikb"] = _grid["ColMeisaiKb", rowIdx].Value;
                dr["hinmokucd"] = _grid["ColHinmokuCd", rowIdx].Value;
                dr["hinmokumei"] = _grid["ColHinmei", rowIdx].Value;
                dr["kikaku"] = _grid["ColKikaku", rowIdx].Value;
                dr["kataban"] = _grid["ColKataban", rowIdx].Value;
                dr["lotno"] = _grid["ColLotNo", rowIdx].Value;
                // The date columns are assigned only when a value is present. Otherwise they keep
                // the DataTable default of DBNull.
                if (!CommonFuncs.IsNull(_grid["ColSeizobi", rowIdx].Value)) { dr["seizobi"] = _grid["ColSeizobi", rowIdx].Value; }
                if (!CommonFuncs.IsNull(_grid["ColShohiKigen", rowIdx].Value)) { dr["shohikigen"] = _grid["ColShohiKigen", rowIdx].Value; }
                if (CommonFuncs.IsNull(_grid["ColSuryo", rowIdx].Value))
                {
                    dr["suryo"] = DBNull.Value;
                }
                else
                {
                    decimal result;
                    // The value is turned back into text and parsed again. A cell holding 12.5
                    // gives "12.5" and then 12.5, and text that does not parse becomes DBNull.
                    if (decimal.TryParse(_grid["ColSuryo", rowIdx].Value.ToString(), out result))
                    {
                        dr["suryo"] = result;
                    }
                    else
                    {
                        dr["suryo"] = DBNull.Value;
                    }
                }
                dr["tanicd"] = _grid["ColTani", rowIdx].Value;
                if (CommonFuncs.IsNull(_grid["ColZaikoTanka", rowIdx].Value))
                {
                    dr["zaikotanka"] = DBNull.Value;
                }
                else
                {
                    decimal result;
                    if (decimal.TryParse(_grid["ColZaikoTanka", rowIdx].Value.ToString(), out result))
                    {
                        dr["zaikotanka"] = result;
                    }
                    else
                    {
                        dr["zaikotanka"] = DBNull.Value;
                    }
                }

                if (CommonFuncs.IsNull(_grid["ColZaikoKingaku", rowIdx].Value))
                {
                    dr["zaikokingaku"] = DBNull.Value;
                }
                else
                {
                    decimal result;
                    if (decimal.TryParse(_grid["ColZaikoKingaku", rowIdx].Value.ToString(), out result))
                    {
                        dr["zaikokingaku"] = result;
                    }
                    else
                    {
                        dr["zaikokingaku"] = DBNull.Value;
                    }
                }

                dr["biko"] = _grid["ColBiko", rowIdx].Value;
                dr["shanaibiko"] = _grid["ColShanaiBiko", rowIdx].Value;
                dr["shukkosokocd"] = _grid["ColShukkoSoko", rowIdx].Value;
                dr["shukkolocationcd"] = _grid["ColShukkoLocationCd", rowIdx].Value;
                dr["nyukosokocd"] = _grid["ColNyukoSoko", rowIdx].Value;
                dr["nyukolocationcd"] = _grid["ColNyukoLocationCd", rowIdx].Value;
                // Unlike the parent and detail codes, an account cell that is null, empty or only
                // whitespace is stored as DBNull. A " " account code therefore becomes DBNull.
                if (CommonFuncs.IsNull(_grid["ColUkeharaiKarikataKamokuCd", rowIdx].Value))
                {
                    dr["ukeharaikarikatakamokucd"] = DBNull.Value;
                }
                else if (string.IsNullOrWhiteSpace(_grid["ColUkeharaiKarikataKamokuCd", rowIdx].Value.ToString()))
                {
                    dr["ukeharaikarikatakamokucd"] = DBNull.Value;
                }
                else
                {
                    dr["ukeharaikarikatakamokucd"] = _grid["ColUkeharaiKarikataKamokuCd", rowIdx].Value;
                }
                if (CommonFuncs.IsNull(_grid["ColUkeharaiKashikataKamokuCd", rowIdx].Value))
                {
                    dr["ukeharaikashikatakamokucd"] = DBNull.Value;
                }
                else if (string.IsNullOrWhiteSpace(_grid["ColUkeharaiKashikataKamokuCd", rowIdx].Value.ToString()))
                {
                    dr["ukeharaikashikatakamokucd"] = DBNull.Value;
                }
                else
                {
                    dr["ukeharaikashikatakamokucd"] = _grid["ColUkeharaiKashikataKamokuCd", rowIdx].Value;
                }
                meisaiDt.Rows.Add(dr);
            }

            return meisaiDt;
        }

        /// <summary>
        /// 明細のグリッド明細にデータを設定する
        /// </summary>
        /// <param name="srcDt"></param>
        public override void SetMeisaiData(DataTable srcDt)
        {
            // Each row is placed by its gyono, not by its order in the table, so gyono 5 goes to
            // grid row 4. A gyono of 0 or one beyond RowCount makes the indexer throw, and grid
            // rows with no matching record keep what ClearDenpyo left.
            foreach (DataRow dr in srcDt.Rows)
            {
                int rowIndex = Convert.ToInt32(dr["gyono"]) - 1;
                // Null parent and detail codes become " ", matching what GetMeisaiData writes,
                // while other empty fields become null cells.
                _grid["ColOyaMeisaiCd", rowIndex].Value = (CommonFuncs.IsNull(dr["oyameisaicd"])) ? " " : dr["oyameisaicd"];
                _grid["ColMeisaiCd", rowIndex].Value = (CommonFuncs.IsNull(dr["meisaicd"])) ? " " : dr["meisaicd"];
                _grid["ColMeisaiKb", rowIndex].Value = dr["meisaikb"];
                _grid["ColHinmokuCd", rowIndex].Value = (CommonFuncs.IsNull(dr["hinmokucd"])) ? null : dr["hinmokucd"];
                _grid["ColHinmei", rowIndex].Value = (CommonFuncs.IsNull(dr["hinmokumei"])) ? null : dr["hinmokumei"];
                _grid["ColKikaku", rowIndex].Value = (CommonFuncs.IsNull(dr["kikaku"])) ? null : dr["kikaku"];
                _grid["ColKataban", rowIndex].Value = (CommonFuncs.IsNull(dr["kataban"])) ? null : dr["kataban"];
                _grid["ColLotNo", rowIndex].Value = (CommonFuncs.IsNull(dr["lotno"])) ? null : dr["lotno"];
                _grid["ColSeizobi", rowIndex].Value = (CommonFuncs.IsNull(dr["seizobi"])) ? null : dr["seizobi"];
                _grid["ColShohiKigen", rowIndex].Value = (CommonFuncs.IsNull(dr["shohikigen"])) ? null : dr["shohikigen"];
                _grid["ColSuryo", rowIndex].Value = (CommonFuncs.IsNull(dr["suryo"])) ? null : dr["suryo"];
                _grid["ColTani", rowIndex].Value = (CommonFuncs.IsNull(dr["tanicd"])) ? null : dr["tanicd"];
                _grid["ColZaikoTanka", rowIndex].Value = (CommonFuncs.IsNull(dr["zaikotanka"])) ? null : dr["zaikotanka"];
                _grid["ColZaikoKingaku", rowIndex].Value = (CommonFuncs.IsNull(dr["zaikokingaku"])) ? null : dr["zaikokingaku"];
                _grid["ColBiko", rowIndex].Value = (CommonFuncs.IsNull(dr["biko"])) ? null : dr["biko"];
                _grid["ColShanaiBiko", rowIndex].Value = (CommonFuncs.IsNull(dr["shanaibiko"])) ? null : dr["shanaibiko"];
                _grid["ColShukkoSoko", rowIndex].Value = (CommonFuncs.IsNull(dr["shukkosokocd"])) ? null : dr["shukkosokocd"];
                _grid["ColShukkoLocationCd", rowIndex].Value = (CommonFuncs.IsNull(dr["shukkolocationcd"])) ? null : dr["shukkolocationcd"];
                _grid["ColNyukoSoko", rowIndex].Value = (CommonFuncs.IsNull(dr["nyukosokocd"])) ? null : dr["nyukosokocd"];
                _grid["ColNyukoLocationCd", rowIndex].Value = (CommonFuncs.IsNull(dr["nyukolocationcd"])) ? null : dr["nyukolocationcd"];
                _grid["ColUkeharaiKarikataKamokuCd", rowIndex].Value = (CommonFuncs.IsNull(dr["ukeharaikarikatakamokucd"])) ? null : dr["ukeharaikarikatakamokucd"];
                _grid["ColUkeharaiKashikataKamokuCd", rowIndex].Value = (CommonFuncs.IsNull(dr["ukeharaikashikatakamokucd"])) ? null : dr["ukeharaikashikatakamokucd"];
            }
            //ユーザインプットのスタイルをデフォルトのスタイルに戻す
            NyuryokuModelCommon.SetDefaultStyleColumn(_grid);
        }
        #endregion

        #region 各種取得系抽象メソッドの実装
        /// <summary>
        /// 入力画面から得意先コードを取得する
        /// </summary>
        public override string GetTokuisakiCd()
        {
            // This screen has no partner field, so an empty code is returned to callers that ask
            // for one.
            return string.Empty;
        }

        /// <summary>
        /// 受払Noを取得
        /// </summary>
        /// <returns></returns>
        public override decimal GetDenpyoNo()
        {
            // Returns 0 for an empty or non-numeric 受払 number. DenpyoUpdateFunc uses that 0 to
            // choose insert over update.
            decimal result;
            if (decimal.TryParse(_header.textBoxUkeharaiNo.Text, out result))
            {
                return result;
            }
            return 0;
        }

        /// <summary>
        /// テーブルから受払Noを取得
        /// </summary>
        /// <param name="srcDt"></param>
        /// <returns></returns>
        public override decimal GetDenpyoNoFromDataTable(DataTable srcDt)
        {
            // An empty table gives 0. Otherwise the unboxing cast requires the first row's
            // ukeharaino to be a decimal.
            if (srcDt.Rows.Count <= 0) { return 0; }
            return (decimal)srcDt.Rows[0]["ukeharaino"];
        }

        /// <summary>
        /// 次の受払を取得する
        /// </summary>
        /// <returns></returns>
        protected override DataTable GetNextDenpyo()
        {
            // Picks the query by criterion, checked in order: user ID, then 出庫倉庫, then 入庫倉庫. The
            // warehouse criteria use the warehouse on the row of the first selected cell. If that
            // cell is null, a message is shown and an empty table is returned. With nothing
            // selected, an empty warehouse code is passed.
            CommonInfo commonInfo = CommonInfo.GetInstance();
            FormDenpyoNyuryoku formDenpyoNyuryoku = GetDenpyoNyuryokuDlg();
            DbAccess dbAccess = DbAccess.GetInstance();

            Dictionary<string, object> dicParam = new Dictionary<string, object>();

            // 最初に利用者IDを調べる
            if (formDenpyoNyuryoku.ToolStripMenuItemIdoKijunRiyoshaID.Checked)
            {
                dicParam.Add("ukeharaino", GetDenpyoNo());
                dicParam.Add("koshinuserid", commonInfo.LoginUserId);
                return dbAccess.ExecuteQuery("Ukeharai.GetAtoDenpyo", dicParam);
            }
            else if (_toolBarShukkoKijun.Checked)
            {
                dicParam.Add("ukeharaino", GetDenpyoNo());
                if (_grid.SelectedCells.Count > 0)
                {
                    if (!CommonFuncs.IsNull(_grid["ColShukkoSoko", _grid.SelectedCells[0].RowIndex].Value))
                    {
                        dicParam.Add("shukkosokocd", _grid["ColShukkoSoko", _grid.SelectedCells[0].RowIndex].Value.ToString());
                        return dbAccess.ExecuteQuery("Ukeharai.GetAtoShukkoSokoDenpyo", dicParam);
                    }
                    else
                    {
                        MessageBox.Show("検索対象の出庫倉庫を含む行を選択してください。", Title, MessageBoxButtons.OK);
                        return new DataTable();
                    }
                }
                else
                {
                    dicParam.Add("shukkosokocd", string.Empty);
                    return dbAccess.ExecuteQuery("Ukeharai.GetAtoShukkoSokoDenpyo", dicParam);
                }
            }
            else if (_toolBarNyukoKijun.Checked)
            {
                dicParam.Add("ukeharaino", GetDenpyoNo());
                if (_grid.SelectedCells.Count > 0)
                {
                    if (!CommonFuncs.IsNull(_grid["ColNyukoSoko", _grid.SelectedCells[0].RowIndex].Value))
                    {
                        dicParam.Add("nyukosokocd", _grid["ColNyukoSoko", _grid.SelectedCells[0].RowIndex].Value.ToString());
                        return dbAccess.ExecuteQuery("Ukeharai.GetAtoNyukoSokoDenpyo", dicParam);
                    }
                    else
                    {
                        MessageBox.Show("検索対象の入庫倉庫を含む行を選択してください。", Title, MessageBoxButtons.OK);
                        return new DataTable();
                    }
                }
                else
                {
                    dicParam.Add("nyukosokocd", string.Empty);
                    return dbAccess.ExecuteQuery("Ukeharai.GetAtoNyukoSokoDenpyo", dicParam);
                }
            }
            else
            {
                // With no criterion checked, the 入庫倉庫 query runs with number 0 and an empty
                // warehouse code, whatever voucher is on screen.
                dicParam.Add("ukeharaino", 0);
                dicParam.Add("nyukosokocd", string.Empty);
                return dbAccess.ExecuteQuery("Ukeharai.GetAtoNyukoSokoDenpyo", dicParam);
            }

        }

        /// <summary>
        /// 前の受払を取得する
        /// </summary>
        /// <returns></returns>
        protected override DataTable GetPrevDenpyo()
        {
            // Mirrors GetNextDenpyo with the "Mae" queries, using the same criterion order, the
            // same selected-row warehouse rule and the same fallback when nothing is checked.
            CommonInfo commonInfo = CommonInfo.GetInstance();
            FormDenpyoNyuryoku formDenpyoNyuryoku = GetDenpyoNyuryokuDlg();
            DbAccess dbAccess = DbAccess.GetInstance();

            Dictionary<string, object> dicParam = new Dictionary<string, object>();

            // 最初に利用者IDを調べる
            if (formDenpyoNyuryoku.ToolStripMenuItemIdoKijunRiyoshaID.Checked)
            {
                dicParam.Add("ukeharaino", GetDenpyoNo());
                dicParam.Add("koshinuserid", commonInfo.LoginUserId);
                return dbAccess.ExecuteQuery("Ukeharai.GetMaeDenpyo", dicParam);
            }
            else if (_toolBarShukkoKijun.Checked)
            {
                dicParam.Add("ukeharaino", GetDenpyoNo());
                if (_grid.SelectedCells.Count > 0)
                {
                    if (!CommonFuncs.IsNull(_grid["ColShukkoSoko", _grid.SelectedCells[0].RowIndex].Value))
                    {
                        dicParam.Add("shukkosokocd", _grid["ColShukkoSoko", _grid.SelectedCells[0].RowIndex].Value.ToString());
                        return dbAccess.ExecuteQuery("Ukeharai.GetMaeShukkoSokoDenpyo", dicParam);
                    }
                    else
                    {
                        MessageBox.Show("検索対象の出庫倉庫を含む行を選択してください。", Title, MessageBoxButtons.OK);
                        return new DataTable();
                    }
                }
                else
                {
                    dicParam.Add("shukkosokocd", string.Empty);
                    return dbAccess.ExecuteQuery("Ukeharai.GetMaeShukkoSokoDenpyo", dicParam);
                }
            }
            else if (_toolBarNyukoKijun.Checked)
            {
                dicParam.Add("ukeharaino", GetDenpyoNo());
                if (_grid.SelectedCells.Count > 0)
                {
                    if (!CommonFuncs.IsNull(_grid["ColNyukoSoko", _grid.SelectedCells[0].RowIndex].Value))
                    {
                        dicParam.Add("nyukosokocd", _grid["ColNyukoSoko", _grid.SelectedCells[0].RowIndex].Value.ToString());
                        return dbAccess.ExecuteQuery("Ukeharai.GetMaeNyukoSokoDenpyo", dicParam);
                    }
                    else
                    {
                        MessageBox.Show("検索対象の入庫倉庫を含む行を選択してください。", Title, MessageBoxButtons.OK);
                        return new DataTable();
                    }
                }
                else
                {
                    dicParam.Add("nyukosokocd", string.Empty);
                    return dbAccess.ExecuteQuery("Ukeharai.GetMaeNyukoSokoDenpyo", dicParam);
                }
            }
            else
            {
                dicParam.Add("ukeharaino", 0);
                dicParam.Add("nyukosokocd", string.Empty);
                return dbAccess.ExecuteQuery("Ukeharai.GetMaeNyukoSokoDenpyo", dicParam);
            }
        }
        #endregion

        #region DB系抽象メソッドの実装
        /// <summary>
        /// 登録処理
        /// </summary>
        /// <returns>常に0</returns>
        protected override int DenpyoUpdateFunc(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // A number of 0 means a new voucher, and the insert runs through the caller's
            // delegates. Otherwise a lock record is inserted in its own transaction, the update
            // runs, and the finally block removes the lock even when the update throws. The
            // operation log is written only on the update path, and the method returns 0 in every
            // case that does not throw.
            DbAccess dba = DbAccess.GetInstance();
            CommonInfo commonInfo = CommonInfo.GetInstance();

            decimal ukeharaiNo = GetDenpyoNo();
            if (ukeharaiNo == 0)
            {
                // 新規登録時
                int xc = InsertUkeharaiDenpyo(execQuery, execNonQuery);
                if (xc <= 0)
                {
                    throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                }
                MessageBox.Show("受払を新規作成しました。", Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                //更新時  + 伝票排他対応入れておきます。
                CommonDbFunc.HaitaInfo haitaInfo = new CommonDbFunc.HaitaInfo();
                haitaInfo.HaitaKb = CommonDbFunc.EnumHaitaKb.DenpyoNyuryoku;
                haitaInfo.DenpyoShuruiCd = NyuryokuModelUkeharai.DenpyoShuruiCd;
                haitaInfo.DenpyoNo = new decimal[] { (decimal)ukeharaiNo };
                haitaInfo.TokuisakiCd = " ";
                haitaInfo.KinoCd = GetKinoCd();

                int numberHaita = dba.TransactionExecute((execq, execnonq) =>
                {
                    return CommonDbFunc.InsertHaita(execq, execnonq, haitaInfo);
                });
                // A lock count of 0 or less means another session already holds the lock for this
                // voucher. The method throws before touching any data, and no finally block has
                // been entered yet, so no lock is deleted.
                if (numberHaita <= 0)
                {
                    throw new ApplicationException("他のユーザーが更新中です。伝票の内容が変更されているかもしれないため、本伝票を再度読み込みなおしてください。");
                }
                try
                {
                    int x = UpdateUkeharaiDenpyo(execQuery, execNonQuery);
                    if (x <= 0)
                    {
                        throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                    }
                }
                finally
                {
                    int haitaResult = dba.TransactionExecute((execq, execnonq) =>
                    {
                        return CommonDbFunc.DeleteHaita(execq, execnonq, haitaInfo);
                    });

                }
                // 操作ログ
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("受払No.{0}", ukeharaiNo), 1);
                MessageBox.Show("受払を更新しました。", Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return 0;
        }

        /// <summary>
        /// 伝票削除処理 
        /// 戻り値がnullならば呼び出し元で画面操作を行わない
        /// </summary>
        public override DataSet DeleteDenpyo()
        {
            // Cancelling returns null before any lock is taken. The number is read before
            // ClearDenpyo runs further down, and DeleteUkeharaiDenpyo itself runs before that
            // clear, so both the delete and the lock release use the voucher that was on screen.
            if (MessageBox.Show("受払を削除してもよろしいですか？", Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return null;
            }
            DbAccess dba = DbAccess.GetInstance();
            CommonInfo commonInfo = CommonInfo.GetInstance();

            decimal ukeharaiNo = GetDenpyoNo();

            CommonDbFunc.HaitaInfo haitaInfo = new CommonDbFunc.HaitaInfo();
            haitaInfo.HaitaKb = CommonDbFunc.EnumHaitaKb.DenpyoNyuryoku;
            haitaInfo.DenpyoShuruiCd = NyuryokuModelUkeharai.DenpyoShuruiCd;
            haitaInfo.DenpyoNo = new decimal[] { ukeharaiNo };
            haitaInfo.TokuisakiCd = " ";

            int numberHaita = dba.TransactionExecute((execq, execnonq) =>
            {
                return CommonDbFunc.InsertHaita(execq, execnonq, haitaInfo);
            });
            if (numberHaita <= 0)
            {
                throw new ApplicationException("他のユーザーが更新中です。伝票の内容が変更されているかもしれないため、本伝票を再度読み込みなおしてください。");
            }
            try
            {
                // The delete runs in its own transaction through TransactionExecute, and any
                // exception it throws still reaches the finally block that removes the lock.
                int numExcuted = dba.TransactionExecute(DeleteUkeharaiDenpyo);
                if (numExcuted <= 0)
                {
                    throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                }

                // 操作ログ
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Sakujo, string.Format("受払No.{0}", ukeharaiNo), 1);
                ClearDenpyo();
                MessageBox.Show("受払を削除しました。", Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                int haitaResult = dba.TransactionExecute((execq, execnonq) =>
                {
                    return CommonDbFunc.DeleteHaita(execq, execnonq, haitaInfo);
                });

            }
            return null;
        }
        #endregion
        #region 受払個別DB処理
        /// <summary>
        /// 受払新規登録
        /// </summary>
        /// <param name="execQuery">トランザクション済みのエンジンをやりとりするデリゲート</param>
        /// <param name="execNonQuery">トランザクション済みのエンジンをやりとりするデリゲート</param>
        /// <returns></returns>
        private int InsertUkeharaiDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {

            // Issues a new number from the first cell of Ukeharai.GetUkeharaiNo, inserts the
            // detail rows, then the header. Rows with an empty or deleted detail type are skipped.
            // For example, if the query returns 105, every inserted row and the header get 105,
            // and the header box then shows "105", so the next save updates.
            Dictionary<string, object> tehaiParamDic = new Dictionary<string, object>();

            DataTable headerDt = GetHeaderData();
            DataTable detailDt = GetMeisaiData();
            DataTable maxMeisairDt = execQuery("Ukeharai.GetUkeharaiNo", tehaiParamDic);
            decimal ukeharaiNo = Convert.ToDecimal(maxMeisairDt.Rows[0][0]);
            headerDt.Rows[0]["ukeharaino"] = ukeharaiNo;

            foreach (DataRow dr in detailDt.Rows)
            {
                dr["ukeharaino"] = ukeharaiNo;
                tehaiParamDic.Clear();
                // 明細区分が実数値
                if (!CommonFuncs.IsNull(dr["meisaikb"]) && !string.IsNullOrEmpty(dr["meisaikb"].ToString()))
                {
                    // 明細区分が削除以外
                    if (dr["meisaikb"].ToString() != ((int)DenpyoModelUkeharai.EnumMeisaiKb.Deleted).ToString())
                    {
                        // Every detail column becomes a parameter of the same name, and
                        // SetParameterLoginUser adds the login-user values before each insert.
                        foreach (DataColumn col in detailDt.Columns)
                        {
                            tehaiParamDic.Add(col.ColumnName, dr[col.ColumnName]);
                        }
                        NyuryokuModelCommon.SetParameterLoginUser(tehaiParamDic);
                        int xm = execNonQuery("Ukeharai.InsertMeisai", tehaiParamDic);
                        if (xm <= 0)
                        {
                            throw new ApplicationException("他のユーザーと受払明細の追加が競合しました。再度登録してください。");
                        }
                    }
                }
            }
            // ヘッダはTableそのままパラメータに
            tehaiParamDic.Clear();
            foreach (DataColumn col in headerDt.Columns)
            {
                tehaiParamDic.Add(col.ColumnName, headerDt.Rows[0][col.ColumnName]);
            }

            NyuryokuModelCommon.SetParameterLoginUser(tehaiParamDic);
            int x = execNonQuery("Ukeharai.InsertDenpyo", tehaiParamDic);

            if (x <= 0)
            {
                throw new ApplicationException("他のユーザーと受払伝票の追加が競合しました。再度登録してください。");
            }

            // 起票した番号をセット
            _header.textBoxUkeharaiNo.Text = ukeharaiNo.ToString();
            return 1;
        }

        /// <summary>
        /// 受払更新登録
        /// </summary>
        /// <param name="execQuery">トランザクション済みのエンジンをやりとりするデリゲート</param>
        /// <param name="execNonQuery">トランザクション済みのエンジンをやりとりするデリゲート</param>
        /// <returns></returns>
        private int UpdateUkeharaiDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // When the approve flag is set, the approval time and approver are stamped with now
            // and the login user. When the cancel flag is set, both are cleared. With neither flag
            // they stay DBNull as GetHeaderData left them.
            CommonInfo commonInfo = CommonInfo.GetInstance();
            Dictionary<string, object> tehaiParamDic = new Dictionary<string, object>();

            DataTable headerDt = GetHeaderData();
            DataTable detailDt = GetMeisaiData();

            // 承認フラグONORCancelFlgONなら
            if (_ShoninFlg)
            {
                headerDt.Rows[0]["shoninnichiji"] = DateTime.Now;
                headerDt.Rows[0]["shoninshaid"] = commonInfo.LoginUserId;
            }
            else if (_ShoninCancelFlg)
            {
                headerDt.Rows[0]["shoninnichiji"] = DBNull.Value;
                headerDt.Rows[0]["shoninshaid"] = DBNull.Value;
            }

            // 明細更新
            foreach (DataRow dr in detailDt.Rows)
            {
                // 明細区分が実数値
                if (!CommonFuncs.IsNull(dr["meisaikb"]) && !string.IsNullOrEmpty(dr["meisaikb"].ToString()))
                {
                    // Each detail row with a detail type gets a new parameter set. Empty parent
                    // and detail codes become " ", and the voucher number is added as the text
                    // "ukeharainolist".
                    tehaiParamDic.Clear();
                    foreach (DataColumn col in detailDt.Columns)
                    {
                        tehaiParamDic.Add(col.ColumnName, dr[col.ColumnName]);
                    }
                    tehaiParamDic["oyameisaicd"] = (CommonFuncs.IsNull(tehaiParamDic["oyameisaicd"])) ? " " : tehaiParamDic["oyameisaicd"];
                    tehaiParamDic["meisaicd"] = (CommonFuncs.IsNull(tehaiParamDic["meisaicd"])) ? " " : tehaiParamDic["meisaicd"];
                    tehaiParamDic["ukeharainolist"] = GetDenpyoNo().ToString();

                    NyuryokuModelCommon.SetParameterLoginUser(tehaiParamDic);
                    // 明細区分がdeleted
                    if (!CommonFuncs.IsNull(dr["meisaikb"]) && !string.IsNullOrEmpty(dr["meisaikb"].ToString()))
                    {
                        // Rows of the deleted detail type are deleted and the affected count is
                        // not checked. Other rows are updated, and if no row is affected they are
                        // inserted. An insert that also affects nothing throws, and the caller's
                        // transaction receives the exception.
                        if (dr["meisaikb"].ToString() == ((int)DenpyoModelUkeharai.EnumMeisaiKb.Deleted).ToString())
                        {
                            execNonQuery("Ukeharai.DeleteMeisai", tehaiParamDic);
                        }
                        else
                        {
                            // Updateする
                            if (execNonQuery("Ukeharai.UpdateMeisai", tehaiParamDic) <= 0)
                            {
                                // updateできない場合insertする
                                if (execNonQuery("Ukeharai.InsertMeisai", tehaiParamDic) <= 0)
                                {
                                    throw new ApplicationException("他のユーザーと受払明細の更新が競合しました。再度登録してください。");
                                }
                            }
                        }
                    }
                }
            }

            // ヘッダ更新
            tehaiParamDic.Clear();
            foreach (DataColumn col in headerDt.Columns)
            {
                tehaiParamDic.Add(col.ColumnName, headerDt.Rows[0][col.ColumnName]);
            }
            NyuryokuModelCommon.SetParameterLoginUser(tehaiParamDic);
            // The header is written last, after all detail rows. Zero affected rows throws.
            if (execNonQuery("Ukeharai.UpdateDenpyo", tehaiParamDic) <= 0)
            {
                throw new ApplicationException("他のユーザーと受払伝票の更新が競合しました。再度登録してください。");
            }

            return 1;
        }

        /// <summary>
        /// 受払削除処理
        /// </summary>
        /// <param name="execQuery"></param>
        /// <param name="execNonQuery"></param>
        /// <returns></returns>
        private int DeleteUkeharaiDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {

            // The header delete must affect a row, or the voucher counts as already deleted and
            // the method throws. Then all detail rows are deleted, and both history updates run
            // with the login user added as koshinuserid.
            Dictionary<string, object> tehaiParamDic = new Dictionary<string, object>();

            tehaiParamDic.Add("ukeharaino", GetDenpyoNo());

            if (execNonQuery("Ukeharai.DeleteDenpyo", tehaiParamDic) <= 0)
            {
                throw new ApplicationException("他のユーザーによりすでに削除済みです。");
            }
            execNonQuery("Ukeharai.DeleteAllMeisai", tehaiParamDic);

            // 受払履歴削除情報更新
            CommonInfo commonInfo = CommonInfo.GetInstance();
            tehaiParamDic.Add("koshinuserid", commonInfo.LoginUserId);

            execNonQuery("Ukeharai.UpdateSakujoDRireki", tehaiParamDic);
            execNonQuery("Ukeharai.UpdateSakujoMRireki", tehaiParamDic);

            return 1;
        }
        #endregion

        #region 品目選択機能
        /// <summary>
        /// Writes the first selected item into the current row: code, name, spec, model number,
        /// unit and both warehouses. It resets their text colour to black and moves the current
        /// cell to the next row's item-code cell when that row exists. A negative row index or an
        /// empty selection changes nothing.
        /// </summary>
        protected override void HinmokuSentakuCallBack(DataSet hinmokuDs)
        {
            int rowIndex = _grid.CurrentCell.RowIndex;
            if (rowIndex < 0)
            {
                return;
            }
            if (CommonFuncs.IsNull(hinmokuDs) || hinmokuDs.Tables[0].Rows.Count <= 0) { return; }
            DataRow dr = hinmokuDs.Tables[0].Rows[0];

            // 画面への値の反映
            DataGridViewRow dvr = _grid.Rows[rowIndex];

            // 入力コントロールに帳票変名に合致する値があれば代入
            dvr.Cells["ColHinmokuCd"].Value = dr["hinmokucd"];
            dvr.Cells["ColHinmei"].Value = dr["hinmokumei"];
            dvr.Cells["ColKikaku"].Value = dr["kikaku"];
            dvr.Cells["ColKataban"].Value = dr["kataban"];
            dvr.Cells["ColTani"].Value = dr["tanicd"];
            dvr.Cells["ColShukkoSoko"].Value = dr["shukkosokocd"];
            dvr.Cells["ColNyukoSoko"].Value = dr["nyukosokocd"];

            dvr.Cells["ColHinmokuCd"].Style.ForeColor = Color.Black;
            dvr.Cells["ColHinmei"].Style.ForeColor = Color.Black;
            dvr.Cells["ColKikaku"].Style.ForeColor = Color.Black;
            dvr.Cells["ColKataban"].Style.ForeColor = Color.Black;
            dvr.Cells["ColTani"].Style.ForeColor = Color.Black;
            dvr.Cells["ColShukkoSoko"].Style.ForeColor = Color.Black;
            dvr.Cells["ColNyukoSoko"].Style.ForeColor = Color.Black;

            // 次の行へ
            if (_grid.Rows.Count > rowIndex + 1)
            {
                _grid.CurrentCell = _grid["ColHinmokuCd", rowIndex + 1];
            }
        }

        #endregion
        public override void DispError(DataTable errDt)
        {
            DataTable meisaiDt = GetMeisaiData();
            Dictionary<string, decimal> dic = new Dictionary<string, decimal>();
            foreach (DataRow dr in meisaiDt.Rows)
            {
                if (!CommonFuncs.IsNull(dr["suryo"]))
                {
                    string key = string.Format("{0},{1}", dr["hinmokucd"].ToString(), dr["lotno"].ToString());
                    if (dic.ContainsKey(key))
                    {
                        dic[key] += (decimal)dr["suryo"];
                    }
                    else
                    {
                        dic.Add(key, (decimal)dr["suryo"]);
                    }
                }
            }
        }

        public override void DispAlert(DataTable srcHinmokuDt, DataTable altDt)
        {

        }
        /// <summary>
        /// Returns a new check model bound to this instance on each call, so checks read the
        /// current header and grid.
        /// </summary>
        public override IErrorCheck GetCheckModel()
        {
            return new CheckModelDenpyoUkeharai(this);
        }
    }
}
