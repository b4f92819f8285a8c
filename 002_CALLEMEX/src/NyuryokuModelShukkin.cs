/*
 * Drives the cash-out (出金) slip entry screen. It fills a header control and a detail DataGridView,
 * shows codes as names using dictionaries loaded once per instance, recalculates tax and
 * subtotals, and converts between the screen and DataTables for the Shukkin.* database statements.
 * LoadDenpyo clears the screen, queries the header and details, keeps copies of both, then calls
 * SetHeaderData and SetMeisaiData. DenpyoUpdateFunc inserts when GetDenpyoNo returns 0; otherwise
 * it updates while holding a lock row, and a finally block removes that row. DeleteDenpyo uses the
 * same lock pattern, and every grid method reads _grid, which InitMeisai sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// Specializes the order-entry model for cash-out slips by overriding its header, grid, totals
    /// and storage hooks. The grid field _grid and the dictionaries _kazeiDict, _shiwakeDict and
    /// _kamokuDict are inherited and shared with the base class.
    /// </summary>
    public class NyuryokuModelShukkin : NyuryokuModelJuchu
    {
        /// <summary>
        /// Slip type code. It is sent as denpyoshuruicd when journal rules are loaded and as
        /// DenpyoShuruiCd in the lock info. GetDenpyoShiwakeKey and SetCodeHokan write the same
        /// text into their key prefix, so changing only one of them stops journal lookups from
        /// matching.
        /// </summary>
        public const string DenpyoShuruiCd = "SHUKKIN";

        // 列幅
        CommonFuncs.RetsuhabaInfo _retsuhaba = null;

        /// <summary>
        /// Function code that keys the stored column widths, the lock row and the operation-log
        /// entries written by this screen.
        /// </summary>
        public override string GetKinoCd()
        {
            return "H000000001";
        }
        protected override string GetDenpyoShuruiCd()
        {
            return DenpyoShuruiCd;
        }

        public override string Title
        {
            get
            {
                return "出金入力";
            }
        }
        protected override string DenpyoMei => "出金";
        /// <summary>
        /// Returns the one header control created with this instance, so every caller and every
        /// method here reads and writes the same text boxes.
        /// </summary>
        public override UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        private HeaderNyuryokuShukkin _header = new HeaderNyuryokuShukkin();

        // 決裁区分辞書
        protected Dictionary<string, string> _kessaiDict = new Dictionary<string, string>();
        // 出金区分辞書
        protected Dictionary<string, string> _shukkinKbDict = new Dictionary<string, string>();
        // 口座辞書
        protected Dictionary<string, DataRow> _kozaDict = new Dictionary<string, DataRow>();



        /// <summary>
        /// Sets the person and department boxes to the logged-in user, then connects the header
        /// lookups (double-click or F3) and the entry dialog's menu items to this instance's
        /// handlers. Each call adds another subscription with +=, because nothing is removed first.
        /// </summary>
        public override void InitHeader()
        {
            CommonInfo _commoninfo = CommonInfo.GetInstance();
            _header.textBoxtantoshaid.Text = _commoninfo.LoginUserId;
            _header.textBoxTantoshaMei.Text = _commoninfo.LoginUserMei;
            _header.textBoxBushoCd.Text = _commoninfo.LoginUserBushoCd;
            _header.textBoxBushomei.Text = _commoninfo.LoginUserBushoMei;
            _header.textBoxShukkinNo.KeyDown += new KeyEventHandler(TextBoxShukkinNo_KeyDown);
            _header.textBoxShukkinNo.DoubleClick += new EventHandler(TextBoxShukkinNo_DoubleClick);
            _header.textBoxShiiresakiCd.KeyDown += new KeyEventHandler(TextBoxShiiresakiCd_KeyDown);
            _header.textBoxShiiresakiCd.DoubleClick += new EventHandler(TextBoxShiiresakiCd_DoubleClick);

            _header.textBoxProjectCd.KeyDown += new KeyEventHandler(TextBoxProjectCd_KeyDown);
            _header.textBoxProjectCd.DoubleClick += new EventHandler(TextBoxProjectCd_DoubleClick);
            _header.textBoxtantoshaid.KeyDown += new KeyEventHandler(TextBoxtantoshaid_KeyDown);
            _header.textBoxtantoshaid.DoubleClick += new EventHandler(TextBoxtantoshaid_DoubleClick);
            _header.textBoxBushoCd.KeyDown += new KeyEventHandler(TextBoxBushoCd_KeyDown);
            _header.textBoxBushoCd.DoubleClick += new EventHandler(TextBoxBushoCd_DoubleClick);




            // The menu items wired below belong to the entry dialog that hosts this model.
            FormDenpyoNyuryoku nyuryokuDlg = GetDenpyoNyuryokuDlg();

            // イベント
            nyuryokuDlg.ToolStripMenuItemErrorCheck.Click += new EventHandler(ToolStripMenuItemErrorCheck_Click);
            nyuryokuDlg.ToolStripMenuItemToroku.Click += new EventHandler(ToolStripMenuItemToroku_Click);
            nyuryokuDlg.ToolStripMenuItemDenpyoKensaku.Click += new EventHandler(ToolStripMenuItemDenpyoKensaku_Click1);
            nyuryokuDlg.ToolStripMenuItemHenshuKaishi.Click += new EventHandler(ToolStripMenuItemHenshuKaishi_Click);
            nyuryokuDlg.ToolStripMenuItemInsertRow.Click += new EventHandler(ToolStripMenuItemInsertRow_Click);
            nyuryokuDlg.ToolStripMenuItemSansho.Click += new EventHandler(ToolStripMenuItemSansho_Click);
            nyuryokuDlg.ToolStripMenuItemShinki.Click += new EventHandler(ToolStripMenuItemShinki_Click);
            nyuryokuDlg.ToolStripMenuItemFukusha.Click += new EventHandler(ToolStripMenuItemFukusha_Click1);
            nyuryokuDlg.ToolStripMenuItemSakujo.Click += new EventHandler(ToolStripMenuItemSakujo_Click);
            nyuryokuDlg.ToolStripMenuItemShonin.Click += new EventHandler(ToolStripMenuItemShonin_Click);
            nyuryokuDlg.ToolStripMenuItemShoninTorikeshi.Click += new EventHandler(ToolStripMenuItemShoninTorikeshi_Click);
            nyuryokuDlg.ToolStripMenuItemInsatsu.Click += new EventHandler(ToolStripMenuItemInsatsu_Click);
            nyuryokuDlg.ToolStripMenuItemHyojiMaeDenpyo.Click += new EventHandler(ToolStripMenuItemHyojiMaeDenpyo_Click);
            nyuryokuDlg.ToolStripMenuItemHyojiAtoDenpyo.Click += new EventHandler(ToolStripMenuItemHyojiAtoDenpyo_Click);
            nyuryokuDlg.ToolStripMenuItemIdoKijunRiyoshaID.Click += new EventHandler(ToolStripMenuItemIdoKijunRiyoshaID_Click);
            nyuryokuDlg.ToolStripMenuItemIdoKijunTorihikisakiCd.Click += new EventHandler(ToolStripMenuItemIdoKijunTorihikisakiCd_Click);
            // 列幅記録
            nyuryokuDlg.toolStripMenuItemRetsuhaba.Click += new EventHandler(ToolStripMenuItemRetsuhaba_Click);

            // 連係
            nyuryokuDlg.ToolStripMenuItemKanrenHozon.Click += new EventHandler(ToolStripMenuItemKanrenHozon_Click);
            // Link save and link load start disabled. LoadDenpyo enables them and ClearDenpyo
            // disables them again, so they can only be used while a stored slip is on screen.
            nyuryokuDlg.ToolStripMenuItemKanrenHozon.Enabled = false;
            nyuryokuDlg.ToolStripMenuItemKanrenYobidashi.Click += new EventHandler(ToolStripMenuItemKanrenYobidashi_Click);
            nyuryokuDlg.ToolStripMenuItemKanrenYobidashi.Enabled = false;

            // Order transfer does not apply to cash-out slips, so the inherited menu item is
            // hidden.
            nyuryokuDlg.ToolStripMenuItemJuchuTenki.Visible = false;

            nyuryokuDlg.KeyDown += new KeyEventHandler(NyuryokuDlg_KeyDown);
            nyuryokuDlg.FormClosed += new FormClosedEventHandler(NyuryokuDlg_FormClosed);
            // Ends with ClearHeader so the number, date, approval and state fields start from the
            // new-slip defaults. The person and department boxes set above are set again to the
            // same login values there.
            ClearHeader();
        }

        // 出金列幅記録メニュークリック時
        private void ToolStripMenuItemRetsuhaba_Click(object sender, EventArgs e)
        {
            // Reads the current column widths of _grid, keyed by function code, login user and the
            // "nyuryoku" screen key, and saves them. The result is also kept in _retsuhaba, which
            // the next InitMeisai call passes to ApplyGridRetsuhaba.
            try
            {
                CommonInfo _commoninfo = CommonInfo.GetInstance();
                // 出金入力画面限定に変更
                _retsuhaba = CommonFuncs.GetGridRetsuhaba(this.GetKinoCd(), _commoninfo.LoginUserId, "nyuryoku", this._grid);
                CommonFuncs.SaveGridRetsuhaba(_retsuhaba);

                MessageBox.Show("列幅を記録しました。", Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Any failure is shown with its stack trace and not rethrown, so the entry screen
                // stays open.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Assigns ShiiresakiSelectCallback to the supplier search dialog before showing it. The
        /// dialog is reached through CallemexMainDlg and its KetteiFunc is reassigned on every
        /// open, so the selection comes back to this method.
        /// </summary>
        private void TextBoxShiiresakiCd_DoubleClick(object sender, EventArgs e)
        {
            // 仕入先検索
            CallemexMainDlg.DlgShiiresakiKensaku.KetteiFunc = new FormKensaku.KetteiFuncDelegate(ShiiresakiSelectCallback);
            ReShowDlg(CallemexMainDlg.DlgShiiresakiKensaku);
        }
        private void TextBoxShiiresakiCd_KeyDown(object sender, KeyEventArgs e)
        {
            // F3 opens the same search as double-click. Setting e.Handled stops further processing
            // of the key.
            if (e.KeyData == Keys.F3)
            {
                // 仕入先検索
                CallemexMainDlg.DlgShiiresakiKensaku.KetteiFunc = new FormKensaku.KetteiFuncDelegate(ShiiresakiSelectCallback);
                ReShowDlg(CallemexMainDlg.DlgShiiresakiKensaku);
                e.Handled = true;
            }
        }

        private void ToolStripMenuItemFukusha_Click1(object sender, EventArgs e)
        {
            // Copy keeps every header and grid value but blanks the slip number, so GetDenpyoNo
            // returns 0 and the next save inserts a new slip under a freshly allocated number. It
            // also blanks each detail code, so no copied row refers to a detail of the source
            // slip.
            if (MessageBox.Show("複写します。よろしいですか？", Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                _header.textBoxShukkinNo.Text = string.Empty;

                for (int i = 0; i < _grid.Rows.Count; i++)
                {
                    this._grid["ColMeisaiCd", i].Value = null;
                }
            }
        }
        private void ToolStripMenuItemDenpyoKensaku_Click1(object sender, EventArgs e)
        {
            // The menu search, the number box double-click and F3 all send the chosen row to
            // LoadDenpyo(DataSet).
            CallemexMainDlg.DlgShukkinKensaku.KetteiFunc = new FormKensaku.KetteiFuncDelegate(LoadDenpyo);
            ReShowDlg(CallemexMainDlg.DlgShukkinKensaku);
        }
        private void TextBoxShukkinNo_DoubleClick(object sender, EventArgs e)
        {
            // 出金検索
            CallemexMainDlg.DlgShukkinKensaku.KetteiFunc = new FormKensaku.KetteiFuncDelegate(LoadDenpyo);
            ReShowDlg(CallemexMainDlg.DlgShukkinKensaku);
        }

        private void TextBoxShukkinNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F3)
            {
                // 出金検索
                CallemexMainDlg.DlgShukkinKensaku.KetteiFunc = new FormKensaku.KetteiFuncDelegate(LoadDenpyo);
                ReShowDlg(CallemexMainDlg.DlgShukkinKensaku);
                e.Handled = true;
            }
        }

        /// <summary>
        /// 仕入先検索コールバック
        /// </summary>
        /// <param name="selDs"></param>
        protected virtual void ShiiresakiSelectCallback(DataSet selDs)
        {
            // A null set or an empty first table leaves the header untouched. Otherwise only the
            // first row of the first table is used.
            if (selDs == null || selDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            // 明細表示
            DataRow dr = selDs.Tables[0].Rows[0];

            // Fills code and name for both the supplier and the trading partner. The casts expect
            // non-null strings in these four columns.
            _header.textBoxShiiresakiCd.Text = (string)dr["shiiresakicd"];
            _header.textBoxShiiresakimei.Text = (string)dr["shiiresakimei"];
            _header.textBoxTorihikisakiCd.Text = (string)dr["torihikisakicd"];
            _header.textBoxTorihikisakimei.Text = (string)dr["torihikisakimei"];
        }
        /// <summary>
        /// 部署検索コールバック
        /// </summary>
        /// <param name="selDs"></param>
        protected override void BushoSelectCallback(DataSet selDs)
        {
            // Same empty check as the supplier callback.
            if (selDs == null || selDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            // 明細表示
            DataRow dr = selDs.Tables[0].Rows[0];

            // Sets only the department code and name; the person fields are left as they are.
            _header.textBoxBushoCd.Text = (string)dr["bushocd"];
            _header.textBoxBushomei.Text = (string)dr["bushomei"];
        }

        /// <summary>
        /// 担当者検索コールバック
        /// </summary>
        /// <param name="selDs"></param>
        protected override void TantoshaSelectCallback(DataSet selDs)
        {
            if (selDs == null || selDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            // 明細表示
            DataRow dr = selDs.Tables[0].Rows[0];

            // Choosing a person also replaces the department with that person's bushocd and
            // bushomei, so choose the department afterwards to override it.
            _header.textBoxtantoshaid.Text = (string)dr["userid"];
            _header.textBoxTantoshaMei.Text = (string)dr["usermei"];
            _header.textBoxBushoCd.Text = (string)dr["bushocd"];
            _header.textBoxBushomei.Text = (string)dr["bushomei"];
        }
        /// <summary>
        /// プロジェクト検索コールバック
        /// </summary>
        /// <param name="selDs"></param>
        protected override void ProjectSelectCallback(DataSet selDs)
        {
            if (selDs == null || selDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            // 明細表示
            DataRow dr = selDs.Tables[0].Rows[0];

            // Sets the project code and name from the first selected row.
            _header.textBoxProjectCd.Text = (string)dr["projectcd"];
            _header.textBoxProjectMei.Text = (string)dr["projectmei"];
        }
        /// <summary>
        /// 得意先検索コールバック
        /// </summary>
        /// <param name="selDs"></param>
        protected override void TokuisakiSelectCallback(DataSet selDs)
        {
            // Uses the same empty check and first-row rule as the other lookup callbacks.
            if (selDs == null || selDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            // 明細表示
            DataRow dr = selDs.Tables[0].Rows[0];

            // Customer results go into the supplier and trading-partner boxes, because this screen
            // has a single counterparty field set. GetTokuisakiCd reads the same supplier box
            // back.
            _header.textBoxShiiresakiCd.Text = (string)dr["tokuisakicd"];
            _header.textBoxShiiresakimei.Text = (string)dr["tokuisakimei"];
            _header.textBoxTorihikisakiCd.Text = (string)dr["torihikisakicd"];
            _header.textBoxTorihikisakimei.Text = (string)dr["torihikisakimei"];
        }

        /// <summary>
        /// 伝票読込
        /// </summary>
        /// <param name="srcDs"></param>
        protected override void LoadDenpyo(DataSet srcDs)
        {
            // Ignores an empty result. Otherwise it loads the slip whose shukkinno is in the first
            // row; that value must be a boxed decimal for the cast to succeed.
            if (srcDs == null || srcDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            // 出金Noで伝票読込
            this.LoadDenpyo((decimal)(srcDs.Tables[0].Rows[0]["shukkinno"]));
        }

        /// <summary>
        /// 出金Noを指定して出金を読み込みます。
        /// </summary>
        /// <param name="shukkinNo"></param>
        protected override void LoadDenpyo(decimal shukkinNo)
        {
            // Clearing first rebuilds the grid with MaxMeisaiGyo empty rows, so SetMeisaiData can
            // write each detail to the row given by its line number.
            ClearDenpyo();

            // Removes the load callback and hides the search pane when it has any dock state other
            // than Unknown. A later choice in that dialog then no longer reloads over this slip.
            CallemexMainDlg.DlgShukkinKensaku.KetteiFunc = null;
            // 表示中なら非表示にする
            if (CallemexMainDlg.DlgShukkinKensaku.DockState != WeifenLuo.WinFormsUI.Docking.DockState.Unknown)
            {
                CallemexMainDlg.DlgShukkinKensaku.DockState = WeifenLuo.WinFormsUI.Docking.DockState.Hidden;
            }

            // Both the header and detail queries take the single parameter shukkinno.
            Dictionary<string, object> paramList = new Dictionary<string, object>();
            paramList.Add("shukkinno", shukkinNo);

            DbAccess dba = DbAccess.GetInstance();
            // Copies of the header and detail tables are kept in _loadDenpyoDt and _loadMeisaiDt
            // so later change checks can compare against what was loaded. ClearDenpyo sets both
            // back to null.
            DataTable denpyoDt = dba.ExecuteQuery("Shukkin.GetDenpyo", paramList);
            // 変更チェック用に退避
            this._loadDenpyoDt = denpyoDt.Copy();
            // 明細を検索
            DataTable mDt = dba.ExecuteQuery("Shukkin.GetMeisai", paramList);
            // 変更チェック用に退避
            this._loadMeisaiDt = mDt.Copy();

            // The header is filled before the details. SetMeisaiData ends by resetting the grid
            // column styles.
            SetHeaderData(denpyoDt);
            SetMeisaiData(mDt);


            // 連係可に設定し直す
            FormDenpyoNyuryoku dlg = this.GetDenpyoNyuryokuDlg();

            // Link save and link load become available once a stored slip is shown. ClearDenpyo
            // turns them off again.
            dlg.ToolStripMenuItemKanrenHozon.Enabled = true;
            dlg.ToolStripMenuItemKanrenYobidashi.Enabled = true;
        }

        /// <summary>
        /// 明細グリッドの初期化
        /// </summary>
        /// <param name="dv"></param>
        public override void InitMeisai(DataGridView dv)
        {
            // Keeps the grid in _grid, which every other grid method here reads. ClearDenpyo calls
            // this method again, so each step below has to be safe to repeat.
            this._grid = dv;


            // カラムを初期化しないとコピペ、列移動が正常にできない
            NyuryokuModelCommon.ClearGridRowColumn(dv);

            // Columns are added in display order. Their names are the keys used by formatting, F3
            // lookups, tax calculation and the GetMeisaiData/SetMeisaiData mapping, so renaming
            // one means changing every one of those places.
            dv.Columns.Add("ColOyaMeisaiCd", "親明細CD");
            //親明細は入力でグレーアウトだが、非表示にしない

            dv.Columns.Add("ColMeisaiCd", "明細CD");
            dv.Columns.Add("ColMeisaiKb", "明細区分");
            dv.Columns.Add("ColKessaiKb", "決済");
            dv.Columns.Add("ColShukkinKb", "出金区分");
            dv.Columns.Add("ColShukkinKingaku", "出金額");
            // Typed as decimal so CalcKingaku and GetKingakuGokei can unbox the cell value
            // directly. The format "#,0" shows 1234567 as 1,234,567.
            dv.Columns["ColShukkinKingaku"].ValueType = typeof(decimal);
            dv.Columns["ColShukkinKingaku"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColShukkinKingaku"].DefaultCellStyle.Format = "#,0";
            dv.Columns.Add("ColKazeiKb", "課税区分");
            // Holds a percentage such as 10, which CalcKingaku divides by 100. It is typed and
            // formatted like the amount column.
            dv.Columns.Add("ColShohizeiritsu", "消費税率");
            dv.Columns["ColShohizeiritsu"].ValueType = typeof(decimal);
            dv.Columns["ColShohizeiritsu"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColShohizeiritsu"].DefaultCellStyle.Format = "#,0";
            dv.Columns.Add("ColShohizeigaku", "消費税額");
            dv.Columns["ColShohizeigaku"].ValueType = typeof(decimal);
            dv.Columns["ColShohizeigaku"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColShohizeigaku"].DefaultCellStyle.Format = "#,0";
            // Only the account code is entered here. The name and number columns are filled from
            // _kozaDict during cell formatting, or by the account search callback.
            dv.Columns.Add("ColKozaCd", "口座CD");
            dv.Columns.Add("ColKozamei", "口座名");
            dv.Columns.Add("ColKozaBango", "口座番号");
            dv.Columns.Add("ColTegataBango", "手形番号");
            // Bill dates are shown as yyyy/MM/dd. GetMeisaiData converts them with
            // Convert.ToDateTime.
            dv.Columns.Add("ColTegataFuridashibi", "手形振出日");
            dv.Columns["ColTegataFuridashibi"].DefaultCellStyle.Format = "yyyy/MM/dd";
            dv.Columns.Add("ColTegataFuridashiBasho", "手形振出場所");
            dv.Columns.Add("ColTegataMankibi", "手形満期日");
            dv.Columns["ColTegataMankibi"].DefaultCellStyle.Format = "yyyy/MM/dd";
            dv.Columns.Add("ColBiko", "備考");
            dv.Columns.Add("ColShanaiBiko", "社内備考");
            // 仕訳
            dv.Columns.Add("ColShukkinKarikataKamokuCd", "出金借方科目");
            dv.Columns.Add("ColShukkinKashikataKamokuCd", "出金貸方科目");



            // Users cannot add, delete or resize rows. The row count is fixed at MaxMeisaiGyo by
            // ClearDenpyo.
            dv.AllowUserToAddRows = false;
            dv.AllowUserToDeleteRows = false;
            dv.AllowUserToResizeRows = false;
            dv.AutoGenerateColumns = false;
            dv.RowsDefaultCellStyle.BackColor = Color.Snow;
            dv.AlternatingRowsDefaultCellStyle.BackColor = Color.Ivory;

            NyuryokuModelCommon.SetGridStyle(dv);

            // Each handler is removed before it is added, so repeated InitMeisai calls still leave
            // exactly one subscription per event. Removing a handler that is not subscribed does
            // nothing.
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
            dv.Validating -= new CancelEventHandler(Dv_Validating);
            dv.Validating += new CancelEventHandler(Dv_Validating);
            // エラー
            dv.DataError -= new DataGridViewDataErrorEventHandler(Dv_DataError);
            // The empty DataError handler stops the grid from showing its default error dialog
            // when a cell value cannot be converted.
            dv.DataError += new DataGridViewDataErrorEventHandler(Dv_DataError);
            // セルに入力可になったら呼ばれる
            dv.CellEnter -= new DataGridViewCellEventHandler(Dv_CellEnter);
            dv.CellEnter += new DataGridViewCellEventHandler(Dv_CellEnter);



            // コンボボックスデータ取得
            DbAccess dba = DbAccess.GetInstance();

            // One parameter list is shared by the account, journal and account-title queries. The
            // journal step adds denpyoshuruicd to it, so the account-title query also receives
            // that key whenever the journal dictionary was empty.
            Dictionary<string, object> paramList = new Dictionary<string, object>();

            // 決裁区分辞書取得
            if (!_kessaiDict.Any())
            {
                DataTable kbnTypDt = CommonDbFunc.GetKbnTyp("KESSAIKB");
                foreach (DataRow dr in kbnTypDt.Rows)
                {
                    string keyStr = dr["kbcd"].ToString();
                    string valuStr = dr["hyojimei"].ToString();
                    // Only the first row for each code is kept; later rows with the same code are
                    // ignored.
                    if (!_kessaiDict.ContainsKey(keyStr))
                    {
                        _kessaiDict.Add(keyStr, valuStr);
                    }
                }
            }

            // 出金区分辞書取得
            if (!_shukkinKbDict.Any())
            {
                DataTable kbnTypDt = CommonDbFunc.GetKbnTyp("NYUSHUKKINKB");
                foreach (DataRow dr in kbnTypDt.Rows)
                {
                    string keyStr = dr["kbcd"].ToString();
                    string valuStr = dr["hyojimei"].ToString();
                    if (!_shukkinKbDict.ContainsKey(keyStr))
                    {
                        _shukkinKbDict.Add(keyStr, valuStr);
                    }
                }
            }

            // 課税区分辞書取得
            if (!_kazeiDict.Any())
            {
                DataTable kbnTypDt = CommonDbFunc.GetKbnTyp("KAZEIKB");
                foreach (DataRow dr in kbnTypDt.Rows)
                {
                    string keyStr = dr["kbcd"].ToString();
                    string valuStr = dr["hyojimei"].ToString();
                    if (!_kazeiDict.ContainsKey(keyStr))
                    {
                        _kazeiDict.Add(keyStr, valuStr);
                    }
                }
            }

            // 口座辞書取得
            if (!_kozaDict.Any())
            {
                // Stores the whole account row so formatting and lookups can read kozamei and
                // kozabango without another query.
                DataTable kozaDt = dba.ExecuteQuery("KozaMaster.GetKozaList", paramList);
                foreach (DataRow dr in kozaDt.Rows)
                {
                    string keyStr = dr["kozacd"].ToString();
                    if (!_kozaDict.ContainsKey(keyStr))
                    {
                        _kozaDict.Add(keyStr, dr);
                    }
                }
            }
            // 仕訳辞書取得
            if (!_shiwakeDict.Any())
            {
                // Journal rules are filtered by this slip type and keyed by GetDenpyoShiwakeKey,
                // the same key layout SetCodeHokan builds when searching.
                paramList.Add("denpyoshuruicd", DenpyoShuruiCd);
                DataTable shiwakeDt = dba.ExecuteQuery("Shiwake.GetShiwake", paramList);
                foreach (DataRow dr in shiwakeDt.Rows)
                {
                    string keyStr = GetDenpyoShiwakeKey(dr);
                    if (!_shiwakeDict.ContainsKey(keyStr))
                    {
                        _shiwakeDict.Add(keyStr, dr);
                    }
                }
            }
            // 科目辞書取得
            if (!_kamokuDict.Any())
            {
                // Account titles are keyed by kamokucd. Formatting and the Disp* helpers read
                // kamokumei from the stored row.
                DataTable kamokuDt = dba.ExecuteQuery("Shiwake.GetKamoku", paramList);
                foreach (DataRow dr in kamokuDt.Rows)
                {
                    string keyStr = dr["kamokucd"].ToString();
                    if (!_kamokuDict.ContainsKey(keyStr))
                    {
                        _kamokuDict.Add(keyStr, dr);
                    }
                }
            }

            // 列幅が記憶されていたら列幅適用
            CommonFuncs.ApplyGridRetsuhaba(this._grid, _retsuhaba);
        }

        private void Dv_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report a ColumnIndex of -1 and are skipped.
            if (e.ColumnIndex < 0) return;

            // 日本語入力が必要なコントロールの場合、IMEを On にする
            if (new string[] { "ColTegataBango", "ColTegataFuridashiBasho", "ColBiko", "ColShanaiBiko" }.Contains(_grid.Columns[e.ColumnIndex].Name))
            {
                // Japanese input is switched on only for the free-text columns (bill number, issue
                // place, the two notes). Every other column has the IME disabled, so codes,
                // amounts and dates are typed directly.
                _grid.ImeMode = ImeMode.Hiragana;
            }
            else
            {
                _grid.ImeMode = ImeMode.Disable;
            }

            // 最終列が最後までスクロールされる様にする
            NyuryokuModelCommon.DisplayLastColumn(_grid);
        }

        /// <summary>
        /// 仕訳辞書のキーを作成する
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetDenpyoShiwakeKey(DataRow dr)
        {
            // Builds "SHUKKIN_" followed by five parts separated by underscores. The second part
            // is always a blank, and a single space stands in for any missing value. Example:
            // classification A, tax class 1, no account, settlement 2, kind 3 gives "SHUKKIN_A_
            // _1_ _2_3". A classification that is only whitespace also becomes a space.
            return string.Format("SHUKKIN_{0}_ _{1}_{2}_{3}_{4}",
                                       string.IsNullOrWhiteSpace(dr["torihikisakibunruicd"].ToString()) ?
                                           " " : dr["torihikisakibunruicd"].ToString(),
                                       CommonFuncs.IsNull(dr["kazeikb"]) ?
                                           " " : dr["kazeikb"].ToString(),
                                       CommonFuncs.IsNull(dr["kozacd"]) ?
                                           " " : dr["kozacd"].ToString(),
                                       CommonFuncs.IsNull(dr["kessaikb"]) ?
                                           " " : dr["kessaikb"].ToString(),
                                       CommonFuncs.IsNull(dr["nyushukkinkb"]) ?
                                           " " : dr["nyushukkinkb"].ToString());
        }

        /// <summary>
        /// データエラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // エラーは無視
        }

        protected override void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Base formatting runs first. If it already formatted the cell, this method leaves the
            // value as the base set it.
            base.Dv_CellFormatting(sender, e);
            if (e.FormattingApplied)
            {
                return;
            }
            DataGridView dgv = (DataGridView)sender;

            // Code columns store codes but show names. A known code is replaced by its display
            // name, an unknown code shows as blank, and FormattingApplied stops further
            // conversion. Only string values are mapped, so a cell holding another type keeps its
            // raw display.
            if (dgv.Columns[e.ColumnIndex].Name == "ColKessaiKb" && e.Value is string)
            {
                string keyStr = e.Value.ToString();
                if (_kessaiDict.ContainsKey(keyStr))
                {
                    e.Value = _kessaiDict[keyStr].ToString();
                }
                else
                {
                    e.Value = null;
                }
                e.FormattingApplied = true;
            }
            // Cash-out kind uses the NYUSHUKKINKB class list loaded into _shukkinKbDict.
            if (dgv.Columns[e.ColumnIndex].Name == "ColShukkinKb" && e.Value is string)
            {
                string keyStr = e.Value.ToString();
                if (_shukkinKbDict.ContainsKey(keyStr))
                {
                    e.Value = _shukkinKbDict[keyStr].ToString();
                }
                else
                {
                    e.Value = null;
                }
                e.FormattingApplied = true;
            }
            // The account column shows the code itself. Each time the cell is formatted, however,
            // the name and number cells in the same row are overwritten from _kozaDict, or cleared
            // when the code is unknown, so they follow pasted or typed codes.
            if (dgv.Columns[e.ColumnIndex].Name == "ColKozaCd" && e.Value is string)
            {
                string keyStr = e.Value.ToString();
                if (_kozaDict.ContainsKey(keyStr))
                {
                    dgv["ColKozamei", e.RowIndex].Value = _kozaDict[keyStr]["kozamei"].ToString();
                    dgv["ColKozaBango", e.RowIndex].Value = _kozaDict[keyStr]["kozabango"].ToString();
                }
                else
                {
                    dgv["ColKozamei", e.RowIndex].Value = null;
                    dgv["ColKozaBango", e.RowIndex].Value = null;
                }
                e.FormattingApplied = true;
            }
            // Tax class names come from the inherited _kazeiDict, which InitMeisai loads from
            // KAZEIKB when it is empty.
            if (dgv.Columns[e.ColumnIndex].Name == "ColKazeiKb" && e.Value is string)
            {
                string keyStr = e.Value.ToString();
                if (_kazeiDict.ContainsKey(keyStr))
                {
                    e.Value = _kazeiDict[keyStr];
                }
                else
                {
                    e.Value = null;
                }
                e.FormattingApplied = true;
            }
            // 借方勘定科目
            if (dgv.Columns[e.ColumnIndex].Name == "ColShukkinKarikataKamokuCd" && e.Value is string)
            {
                // Debit and credit code cells both show the account title from _kamokuDict, or
                // blank when the code is not in it.
                string keyStr = e.Value.ToString();
                if (_kamokuDict.ContainsKey(keyStr))
                {
                    e.Value = _kamokuDict[keyStr]["kamokumei"].ToString();
                }
                else
                {
                    e.Value = null;
                }
                e.FormattingApplied = true;
            }
            // 貸方勘定科目
            if (dgv.Columns[e.ColumnIndex].Name == "ColShukkinKashikataKamokuCd" && e.Value is string)
            {
                string keyStr = e.Value.ToString();
                if (_kamokuDict.ContainsKey(keyStr))
                {
                    e.Value = _kamokuDict[keyStr]["kamokumei"].ToString();
                }
                else
                {
                    e.Value = null;
                }
                e.FormattingApplied = true;
            }
        }


        protected override void Dv_KeyDown(object sender, KeyEventArgs e)
        {
            // Base key handling runs before the paste and F3 handling below.
            base.Dv_KeyDown(sender, e);

            DataGridView dv = (DataGridView)sender;
            // Ctrl+V pastes through the shared paste routine with an empty column-to-action map,
            // so no column runs extra work on paste. The key is marked handled so the grid's own
            // paste does not run as well.
            if (e.Control && e.KeyCode == Keys.V)
            {
                // カラム種別変更があった場合は対応が必要（コード、名称）
                Dictionary<string, Action<DataGridViewCell, string>> setDgvCol = new Dictionary<string, Action<DataGridViewCell, string>>();
                NyuryokuModelCommon.PastGrid(_grid, setDgvCol, false);
                e.Handled = true;
                return;
            }

            if (e.KeyData == Keys.F3)
            {
                // F3 is consumed even when the current column has no lookup.
                e.Handled = true;

                FormKensaku dlg = null;

                // Without a current cell there is nothing to look up.
                if (dv.CurrentCell == null)
                {
                    return;
                }
                // One class search dialog serves several columns. Its KbnType is switched and its
                // KetteiFunc replaced on every F3, so only the latest request receives the choice.
                if (dv.CurrentCell.OwningColumn.Name == "ColMeisaiKb")
                {
                    // 明細区分検索
                    dlg = CallemexMainDlg.DlgKbnKensaku;
                    ((KensakuModelKbn)dlg.Model).KbnType = "MEISAIKB";

                    // ポップアップ解除時に呼ばれるメソッドを指定する
                    dlg.KetteiFunc = delegate (DataSet srcDs)
                    {
                        // The callback writes kbcd from the first returned row into whatever cell
                        // is current when the choice is confirmed, not necessarily the cell that
                        // had focus when F3 was pressed.
                        _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                    };
                    ReShowDlg(dlg);
                }
                else if (dv.CurrentCell.OwningColumn.Name == "ColKessaiKb")
                {
                    // 決済区分検索
                    dlg = CallemexMainDlg.DlgKbnKensaku;
                    ((KensakuModelKbn)dlg.Model).KbnType = "KESSAIKB";

                    // ポップアップ解除時に呼ばれるメソッドを指定する
                    dlg.KetteiFunc = delegate (DataSet srcDs)
                    {
                        _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                    };
                    ReShowDlg(dlg);

                }
                else if (dv.CurrentCell.OwningColumn.Name == "ColShukkinKb")
                {
                    // 出金区分検索
                    dlg = CallemexMainDlg.DlgKbnKensaku;
                    ((KensakuModelKbn)dlg.Model).KbnType = "NYUSHUKKINKB";

                    // ポップアップ解除時に呼ばれるメソッドを指定する
                    dlg.KetteiFunc = delegate (DataSet srcDs)
                    {
                        _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                    };
                    ReShowDlg(dlg);
                }
                else if (dv.CurrentCell.OwningColumn.Name == "ColKazeiKb")
                {
                    // 課税区分検索
                    dlg = CallemexMainDlg.DlgKbnKensaku;
                    ((KensakuModelKbn)dlg.Model).KbnType = "KAZEIKB";

                    // ポップアップ解除時に呼ばれるメソッドを指定する
                    dlg.KetteiFunc = delegate (DataSet srcDs)
                    {
                        _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kbcd"];
                    };
                    ReShowDlg(dlg);
                }
                else if (dv.CurrentCell.OwningColumn.Name == "ColKozaCd")
                {
                    // 口座検索
                    dlg = CallemexMainDlg.DlgKozaKensaku;
                    // ポップアップ解除時に呼ばれるメソッドを指定する
                    dlg.KetteiFunc = delegate (DataSet srcDs)
                    {
                        // Choosing an account sets the code and also copies its name and number
                        // into the same row.
                        _grid.CurrentCell.Value = srcDs.Tables[0].Rows[0]["kozacd"];
                        _grid["ColKozamei", _grid.CurrentCell.RowIndex].Value = srcDs.Tables[0].Rows[0]["kozamei"];
                        _grid["ColKozaBango", _grid.CurrentCell.RowIndex].Value = srcDs.Tables[0].Rows[0]["kozabango"];
                    };
                    ReShowDlg(dlg);
                }
                else if (dv.CurrentCell.OwningColumn.Name == "ColShukkinKarikataKamokuCd")
                {
                    // 勘定科目検索
                    dlg = CallemexMainDlg.DlgKamokuKensaku;
                    // ポップアップ解除時に呼ばれるメソッドを指定する
                    dlg.KetteiFunc = KarikataKamokuSentakuCallBack;
                    // Debit and credit account searches share one dialog. Only the assigned
                    // callback decides which column receives the code.
                    ReShowDlg(dlg);
                }
                else if (dv.CurrentCell.OwningColumn.Name == "ColShukkinKashikataKamokuCd")
                {
                    // 勘定科目検索
                    dlg = CallemexMainDlg.DlgKamokuKensaku;
                    // ポップアップ解除時に呼ばれるメソッドを指定する
                    dlg.KetteiFunc = KashikataKamokuSentakuCallBack;
                    ReShowDlg(dlg);
                }
            }

        }
        /// <summary>
        /// 勘定科目表示
        /// </summary>
        /// <param name="c"></param>
        /// <param name="clpStr"></param>
        protected void DispShukkinKarikataKamokuMeisho(DataGridViewCell c, string clpStr)
        {
            // Looks up clpStr in _kamokuDict and writes the account name, or null for an unknown
            // code, into the debit column of the given cell's row.
            DataGridView dgv = c.DataGridView;
            if (_kamokuDict.ContainsKey(clpStr))
            {
                dgv["ColShukkinKarikataKamokuCd", c.RowIndex].Value = _kamokuDict[clpStr]["kamokumei"].ToString();
            }
            else
            {
                dgv["ColShukkinKarikataKamokuCd", c.RowIndex].Value = null;
            }
        }
        /// <summary>
        /// 勘定科目表示
        /// </summary>
        /// <param name="c"></param>
        /// <param name="clpStr"></param>
        protected void DispShukkinKashikataKamokuMeisho(DataGridViewCell c, string clpStr)
        {
            // Same lookup as the debit helper, writing to the credit column of the given cell's
            // row.
            DataGridView dgv = c.DataGridView;
            if (_kamokuDict.ContainsKey(clpStr))
            {
                dgv["ColShukkinKashikataKamokuCd", c.RowIndex].Value = _kamokuDict[clpStr]["kamokumei"].ToString();
            }
            else
            {
                dgv["ColShukkinKashikataKamokuCd", c.RowIndex].Value = null;
            }
        }

        /// <summary>
        /// コード補完
        /// </summary>
        /// <param name="denpyoMapDt"></param>
        /// <param name="meisaiMapDt"></param>
        /// <param name="hinmokuDt"></param>
        public override void SetCodeHokan(
                            DataTable denpyoMapDt, DataTable meisaiMapDt, DataTable hinmokuDt, bool forceComplete)
        {
            // Finds the supplier row for the header supplier code. Its kaikeibunruicd becomes the
            // first part of every search key built below.
            DataRow dr = GetShiiresakiInfo();

            Dictionary<string, DataRow> shiwakeDict = new Dictionary<string, DataRow>();
            // Rebuilds a lookup keyed by GetDenpyoShiwakeKey from the cached rows. _shiwakeDict
            // was built with the same keys and without duplicates, so ToDictionary meets no
            // repeated key.
            shiwakeDict = _shiwakeDict.Values.ToDictionary(x => GetDenpyoShiwakeKey(x));

            // Every grid row is tried, including empty ones. Missing cell values become single
            // spaces so they line up with how the stored keys were built.
            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                // 課税区分
                string kazeiKb = CommonFuncs.IsNull(_grid["ColKazeiKb", i].Value) ? " " : _grid["ColKazeiKb", i].Value.ToString();
                // 口座
                string kozaCd = CommonFuncs.IsNull(_grid["ColKozaCd", i].Value) ? " " : _grid["ColKozaCd", i].Value.ToString();
                // 決済区分
                string kessaiKb = CommonFuncs.IsNull(_grid["ColKessaiKb", i].Value) ? " " : _grid["ColKessaiKb", i].Value.ToString();
                // 出金区分
                string nyushukinKb = CommonFuncs.IsNull(_grid["ColShukkinKb", i].Value) ? " " : _grid["ColShukkinKb", i].Value.ToString();


                // 仕訳検索（1回目）
                string searchStr = string.Format("SHUKKIN_{0}_ _{1}_{2}_{3}_{4}",
                                            string.IsNullOrWhiteSpace(dr["kaikeibunruicd"].ToString()) ? " " : dr["kaikeibunruicd"].ToString(),
                                            kazeiKb,
                                            kozaCd,
                                            kessaiKb,
                                            nyushukinKb);
                // The first search matches the row's account. When it hits, SetGridCodeComplete
                // fills the debit and credit codes from the rule's karikatakamokucd and
                // kashikatakamokucd, and passes forceComplete through.
                if (shiwakeDict.ContainsKey(searchStr))
                {
                    //借方科目
                    this.SetGridCodeComplete<string>("ColShukkinKarikataKamokuCd", i, "karikatakamokucd", forceComplete, shiwakeDict[searchStr]);
                    //貸方科目
                    this.SetGridCodeComplete<string>("ColShukkinKashikataKamokuCd", i, "kashikatakamokucd", forceComplete, shiwakeDict[searchStr]);
                }
                else
                {
                    // 仕訳検索（2回目）口座なし
                    searchStr = string.Format("SHUKKIN_{0}_ _{1}_{2}_{3}_{4}",
                                                string.IsNullOrWhiteSpace(dr["kaikeibunruicd"].ToString()) ? " " : dr["kaikeibunruicd"].ToString(),
                                                kazeiKb,
                                                " ",
                                                kessaiKb,
                                                nyushukinKb);
                    // The fallback puts a space in the account slot, so a rule stored without an
                    // account applies to any account. Example: a row with account K001 and no rule
                    // for K001 uses the rule whose account part is blank. When neither key exists,
                    // the row is left unchanged.
                    if (shiwakeDict.ContainsKey(searchStr))
                    {
                        //借方科目
                        this.SetGridCodeComplete<string>("ColShukkinKarikataKamokuCd", i, "karikatakamokucd", forceComplete, shiwakeDict[searchStr]);
                        //貸方科目
                        this.SetGridCodeComplete<string>("ColShukkinKashikataKamokuCd", i, "kashikatakamokucd", forceComplete, shiwakeDict[searchStr]);
                    }
                }
            }
        }

        /// <summary>
        /// エラーと警報のDataSourceにより表示しなおす。
        /// </summary>
        public override void DispError(DataTable errDt)
        {
            // 出金はエラー、警報の持ち方により対策
        }
        /// <summary>
        /// エラーと警報のDataSourceにより表示しなおす。
        /// </summary>
        public override void DispAlert(DataTable srcHinmokuDt, DataTable altDt)
        {
            // 出金は未使用機能対策
        }

        /// <summary>
        /// 金額計算
        /// </summary>
        public override void CalcKingaku()
        {
            // 出金額合計
            decimal kingakuGokei = 0;
            // Running totals since the last subtotal row. Both are reset to zero after each
            // subtotal row is written.
            decimal shohizeigakuGokei = 0;

            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                decimal kingaku = 0;
                decimal shohizeigaku = 0;

                // Rows with no detail class are skipped entirely and add nothing to either total.
                if (CommonFuncs.IsNull(_grid["ColMeisaiKb", i].Value))
                {
                    continue;
                }

                // 明細区分が明細の場合のみ金額を取得
                if (_grid["ColMeisaiKb", i].Value.ToString() == ((int)MeisaiKbType.Meisai).ToString())
                {
                    // 消費税率取得
                    decimal shohizeiritsu = 0;

                    if (!CommonFuncs.IsNull(_grid["ColShohizeiritsu", i].Value))
                    {
                        // The rate cell holds a percentage such as 10 and is divided by 100 here.
                        // The column read here is "ColShohizeiritsu", while InitMeisai adds
                        // "ColShohizeiritsu". The cast to decimal assumes the cell holds a boxed
                        // decimal, so any other boxed type throws.
                        shohizeiritsu = (decimal)_grid["ColShohizeiritsu", i].Value / 100;
                    }

                    // 出金額取得
                    if (_grid["ColMeisaiKb", i].Value.ToString() == ((int)MeisaiKbType.Meisai).ToString())
                    {
                        if (!CommonFuncs.IsNull(_grid["ColShukkinKingaku", i].Value))
                        {
                            // The amount is unboxed as decimal, which the column's decimal
                            // ValueType normally provides.
                            kingaku = (decimal)_grid["ColShukkinKingaku", i].Value;
                        }
                    }

                    // 消費税計算
                    // 課税区分があれば消費税計算する
                    if (_grid["ColMeisaiKb", i].Value.ToString() == ((int)MeisaiKbType.Meisai).ToString())
                    {
                        if (!CommonFuncs.IsNull(_grid["ColKazeiKb", i].Value))
                        {
                            // Tax is computed only for tax classes "1" and "2". Rows with any
                            // other class keep their tax cell as it is and add zero tax.
                            if (_grid["ColKazeiKb", i].Value.ToString() == "1"
                             || _grid["ColKazeiKb", i].Value.ToString() == "2")
                            {
                                // Treats the amount as including tax and extracts the tax, rounded
                                // down. Example: 1100 at rate 10 gives 1100 / 1.1 × 0.1 = 100;
                                // 1000 at rate 8 gives 74.07…, floored to 74.
                                shohizeigaku = Math.Floor(kingaku / (shohizeiritsu + 1) * shohizeiritsu);

                                // An empty tax cell is filled with the computed value first, so
                                // the comparison below always has a value to compare.
                                if (CommonFuncs.IsNull(_grid["ColShohizeigaku", i].Value))
                                {
                                    _grid["ColShohizeigaku", i].Value = shohizeigaku;
                                    _grid["ColShohizeigaku", i].Style.ForeColor = Color.Red;
                                }

                                // Compares the stored tax with the computed value. A different
                                // value is overwritten and shown in red; a matching value is shown
                                // in black. Equals compares boxed values, so only an equal decimal
                                // counts as a match.
                                if (!_grid["ColShohizeigaku", i].Value.Equals(shohizeigaku))
                                {
                                    // 明細を再計算
                                    _grid["ColShohizeigaku", i].Value = shohizeigaku;
                                    _grid["ColShohizeigaku", i].Style.ForeColor = Color.Red;
                                }
                                else
                                {
                                    _grid["ColShohizeigaku", i].Style.ForeColor = Color.Black;
                                }
                            }
                        }
                    }
                }

                // 伝票合計を積み上げる
                kingakuGokei = kingakuGokei + kingaku;
                // Rows that are not detail rows add zero, because kingaku and shohizeigaku keep
                // their initial 0 unless the row is a detail row.
                shohizeigakuGokei = shohizeigakuGokei + shohizeigaku;

                // 明細区分が明細以外の場合は、
                // 明細区分が小計以外の場合はグリッドに書き込まない
                if ((string)_grid["ColMeisaiKb", i].Value == ((int)MeisaiKbType.Shokei).ToString())
                {
                    // A subtotal row receives the sums of the detail rows since the previous
                    // subtotal, or since the top of the grid. Example: details of 1000 and 2000
                    // followed by a subtotal put 3000 on that row; red marks a changed value and
                    // black an unchanged one.
                    if (CommonFuncs.IsNull(_grid["ColShukkinKingaku", i].Value)
                        || !_grid["ColShukkinKingaku", i].Value.Equals(kingakuGokei))
                    {
                        _grid["ColShukkinKingaku", i].Value = kingakuGokei;
                        _grid["ColShukkinKingaku", i].Style.ForeColor = Color.Red;
                    }
                    else
                    {
                        _grid["ColShukkinKingaku", i].Style.ForeColor = Color.Black;
                    }



                    // The tax subtotal follows the same compare, overwrite and colour rule as the
                    // amount subtotal.
                    if (CommonFuncs.IsNull(_grid["ColShohizeigaku", i].Value)
                        || !_grid["ColShohizeigaku", i].Value.Equals(shohizeigakuGokei))
                    {
                        _grid["ColShohizeigaku", i].Value = shohizeigakuGokei;
                        _grid["ColShohizeigaku", i].Style.ForeColor = Color.Red;
                    }
                    else
                    {
                        _grid["ColShohizeigaku", i].Style.ForeColor = Color.Black;
                    }

                    // Resetting makes each subtotal cover only its own block. Detail rows after
                    // the last subtotal row are summed but not written anywhere by this method.
                    kingakuGokei = 0;
                    shohizeigakuGokei = 0;
                }
            }
        }


        /// <summary>
        /// コード補完に使用する仕入先情報を取得します。
        /// </summary>
        /// <returns></returns>
        protected virtual string GetShiiresakiCd()
        {
            // Code completion reads the supplier code straight from the header box, without
            // trimming.
            return _header.textBoxShiiresakiCd.Text;
        }
        protected DataRow GetShiiresakiInfo()
        {
            // Supplier lookup is delegated to the order model's static helper.
            return NyuryokuModelHatchu.GetShiiresakiInfoByCd(GetShiiresakiCd());
        }

        /// <summary>
        /// 金額合計を取得します。
        /// （伝票から直計算した金額を返却します）
        /// </summary>
        /// <param name="nyukinKingaku">出金金額</param>
        /// <param name="shohizeiKingaku">消費税金額</param>
        public override void GetKingakuGokei(out decimal nyukinKingaku, out decimal shohizeiKingaku)
        {
            // Both outputs start at zero, so an empty grid returns 0 and 0.
            nyukinKingaku = 0;
            shohizeiKingaku = 0;

            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                if (CommonFuncs.IsNull(_grid["ColMeisaiKb", i].Value))
                {
                    continue;
                }

                // 明細区分が明細以外
                if (_grid["ColMeisaiKb", i].Value.ToString() != ((int)MeisaiKbType.Meisai).ToString())
                {
                    // Only detail rows are counted. Subtotal rows are skipped so their copies of
                    // the sums are not counted twice.
                    continue;
                }



                // 出金金額取得
                if (!CommonFuncs.IsNull(_grid["ColShukkinKingaku", i].Value))
                {
                    // Sums the cell values as stored, without recalculating. The tax cells hold
                    // whatever the last CalcKingaku run or the loaded slip put there.
                    nyukinKingaku = nyukinKingaku + (decimal)_grid["ColShukkinKingaku", i].Value;
                }
                // 消費税金額取得
                if (!CommonFuncs.IsNull(_grid["ColShohizeigaku", i].Value))
                {
                    shohizeiKingaku = shohizeiKingaku + (decimal)_grid["ColShohizeigaku", i].Value;
                }


            }
        }

        /// <summary>
        /// ヘッダを初期化します。
        /// </summary>
        protected override void ClearHeader()
        {
            // Returns the header to a new slip: empty number, counterparty, project, note and
            // approval fields, today's date, the login user as person and department, and the
            // new-registration state text.
            CommonInfo _commoninfo = CommonInfo.GetInstance();
            _header.textBoxShukkinNo.Text = string.Empty;
            _header.dateTimePickerShukkinbi.Value = DateTime.Today;
            _header.textBoxShiiresakiCd.Text = string.Empty;
            _header.textBoxShiiresakimei.Text = string.Empty;
            _header.textBoxTorihikisakiCd.Text = string.Empty;
            _header.textBoxTorihikisakimei.Text = string.Empty;


            _header.textBoxProjectCd.Text = string.Empty;
            _header.textBoxProjectMei.Text = string.Empty;
            _header.textBoxBiko.Text = string.Empty;
            _header.textBoxShanaiBiko.Text = string.Empty;

            _header.textBoxShoninNichiji.Text = string.Empty;
            _header.textBoxShoninshamei.Text = string.Empty;

            _header.textBoxtantoshaid.Text = _commoninfo.LoginUserId;
            _header.textBoxTantoshaMei.Text = _commoninfo.LoginUserMei;
            _header.textBoxBushoCd.Text = _commoninfo.LoginUserBushoCd;
            _header.textBoxBushomei.Text = _commoninfo.LoginUserBushoMei;
            _header.textBoxJotai.Text = "新規登録中";

            // The header is enabled so the new slip can be edited.
            _header.Enabled = true;
        }

        /// <summary>
        /// 画面上の伝票データを破棄する。
        /// </summary>
        protected override void ClearDenpyo()
        {
            // The order matters. The header is reset, the grid's data source is dropped,
            // InitMeisai rebuilds the columns, and only then is RowCount set, giving MaxMeisaiGyo
            // empty rows for SetMeisaiData to index into.
            ClearHeader();

            NyuryokuModelCommon.ClearDataSource(_grid);
            this.InitMeisai(_grid);

            _grid.RowCount = MaxMeisaiGyo;


            // Clears the approval and approval-cancel flags so the next update writes no approval
            // change.
            _ShoninFlg = false;
            _ShoninCancelFlg = false;

            _KinoKyoka = string.Empty;
            // Dropping the saved copies means no loaded slip is held for change checks until
            // LoadDenpyo runs again.
            _loadDenpyoDt = null;
            _loadMeisaiDt = null;

            // 連係不可に設定し直す
            FormDenpyoNyuryoku dlg = this.GetDenpyoNyuryokuDlg();

            dlg.ToolStripMenuItemKanrenHozon.Enabled = false;
            dlg.ToolStripMenuItemKanrenYobidashi.Enabled = false;
        }

        /// <summary>
        /// 画面から伝票のヘッダ情報を取得し、テーブルに格納して返却する。
        /// </summary>
        /// <returns></returns>
        public override DataTable GetHeaderData()
        {
            // Builds a one-row table named after the header table. The approval and audit columns
            // are declared but left DBNull here; UpdateShukkinDenpyo fills the approval pair when
            // a flag is set.
            var dt = new DataTable("dat_d_shukkin")
            {
                Columns = 
                {
                    { "shukkinno", typeof(decimal) },
                    { "shukkinbi", typeof(DateTime) },
                    { "shiiresakicd", typeof(string) },
                    { "shiiresakimei", typeof(string) },
                    { "torihikisakicd", typeof(string) },
                    { "projectcd", typeof(string) },
                    { "biko", typeof(string) },
                    { "shanaibiko", typeof(string) },
                    { "tantoshaid", typeof(string) },
                    { "bushocd", typeof(string) },
                    { "shoninnichiji", typeof(DateTime) },
                    { "shoninshaid", typeof(string) },
                    { "sakuseiuserid", typeof(string) },
                    { "sakuseinichiji", typeof(DateTime) },
                    { "koshinuserid", typeof(string) },
                    { "koshinnichiji", typeof(DateTime) }
                }
            };

            var row = dt.NewRow();

            decimal shukkinNo = 0;
            // A blank or non-numeric number box gives DBNull. That is how a new slip is
            // represented until InsertShukkinDenpyo assigns a number.
            if (decimal.TryParse(_header.textBoxShukkinNo.Text, out shukkinNo))
            {
                row["shukkinno"] = shukkinNo;
            }
            else
            {
                row["shukkinno"] = DBNull.Value;
            }
            row["shukkinbi"] = _header.dateTimePickerShukkinbi.Value;
            // Code fields are trimmed, while the two note fields keep their leading and trailing
            // spaces.
            row["shiiresakicd"] = _header.textBoxShiiresakiCd.Text.Trim();
            row["shiiresakimei"] = _header.textBoxShiiresakimei.Text.Trim();
            row["torihikisakicd"] = _header.textBoxTorihikisakiCd.Text.Trim();
            row["projectcd"] = _header.textBoxProjectCd.Text.Trim();
            row["biko"] = _header.textBoxBiko.Text;
            row["shanaibiko"] = _header.textBoxShanaiBiko.Text;
            row["tantoshaid"] = _header.textBoxtantoshaid.Text.Trim();
            row["bushocd"] = _header.textBoxBushoCd.Text.Trim();

            dt.Rows.Add(row);
            return dt;
        }

        /// <summary>
        /// ヘッダに伝票データを表示する。
        /// </summary>
        /// <param name="srcDt"></param>
        public override void SetHeaderData(DataTable srcDt)
        {
            // Reads only the first row, so a table with no rows throws here. Name columns such as
            // torihikisakimei and projectmei must be present in the query result even though
            // GetHeaderData does not produce them.
            DataRow dr = srcDt.Rows[0];

            _header.textBoxShukkinNo.Text = dr["shukkinno"].ToString();
            // The date cast expects a non-null DateTime in shukkinbi.
            _header.dateTimePickerShukkinbi.Value = (DateTime)dr["shukkinbi"];
            _header.textBoxShiiresakiCd.Text = dr["shiiresakicd"].ToString();
            _header.textBoxShiiresakimei.Text = dr["shiiresakimei"].ToString();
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

            // The approval time is shown as yyyy/MM/dd HH:mm:ss, or left blank when it is not set.
            if (CommonFuncs.IsNull(dr["shoninnichiji"]))
            {
                _header.textBoxShoninNichiji.Text = string.Empty;
            }
            else
            {
                _header.textBoxShoninNichiji.Text = ((DateTime)dr["shoninnichiji"]).ToString("yyyy/MM/dd HH:mm:ss");
            }
            // The approver name is shown only when shoninshaid is set.
            if (dr["shoninshaid"] == DBNull.Value)
            {
                _header.textBoxShoninshamei.Text = string.Empty;
            }
            else
            {
                _header.textBoxShoninshamei.Text = dr["shoninshamei"].ToString();
            }
            // The state text comes from the query's jotai column; ClearHeader puts the
            // new-registration text here instead.
            _header.textBoxJotai.Text = dr["jotai"].ToString();
        }

        /// <summary>
        /// 画面から伝票の明細情報を取得し、テーブルに格納して返却する。
        /// </summary>
        /// <returns></returns>
        public override DataTable GetMeisaiData()
        {
            // Produces one row per grid row, including empty ones. The save methods skip rows
            // whose meisaikb is empty.
            DataTable dt = new DataTable("dat_m_shukkin");

            dt.Columns.Add("shukkinno", typeof(decimal));
            dt.Columns.Add("gyono", typeof(decimal));
            dt.Columns.Add("oyameisaicd", typeof(string));
            dt.Columns.Add("meisaicd", typeof(string));
            dt.Columns.Add("meisaikb", typeof(string));
            dt.Columns.Add("kessaikb", typeof(string));
            dt.Columns.Add("shukkinkb", typeof(string));
            dt.Columns.Add("shukkinkingaku", typeof(decimal));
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
            dt.Columns.Add("shukkinkarikatakamokucd", typeof(string));
            dt.Columns.Add("shukkinkashikatakamokucd", typeof(string));
            dt.Columns.Add("sakuseiuserid", typeof(string));
            dt.Columns.Add("sakuseinichiji", typeof(DateTime));
            dt.Columns.Add("koshinuserid", typeof(string));
            dt.Columns.Add("koshinnichiji", typeof(DateTime));

            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                DataRow dr = dt.NewRow();

                decimal shukkinNo = 0;
                // Every row gets the header number, or DBNull for a new slip. InsertShukkinDenpyo
                // overwrites it with the allocated number.
                if (decimal.TryParse(_header.textBoxShukkinNo.Text, out shukkinNo))
                {
                    dr["shukkinno"] = shukkinNo;
                }
                else
                {
                    dr["shukkinno"] = DBNull.Value;
                }

                // The line number is the 1-based grid position. SetMeisaiData uses gyono - 1 to
                // put each row back in the same place.
                dr["gyono"] = i + 1;
                if (CommonFuncs.IsNull(_grid["ColOyaMeisaiCd", i].Value))
                {
                    // A missing parent or detail code is stored as a single space instead of null.
                    // UpdateShukkinDenpyo applies the same substitution before using these as
                    // conditions.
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

                // The detail class is copied as is. An empty value marks the row as a blank line
                // for the save methods.
                dr["meisaikb"] = _grid["ColMeisaiKb", i].Value;

                if (!CommonFuncs.IsNull(_grid["ColKessaiKb", i].Value))
                {
                    dr["kessaikb"] = _grid["ColKessaiKb", i].Value;
                }

                if (!CommonFuncs.IsNull(_grid["ColShukkinKb", i].Value))
                {
                    dr["shukkinkb"] = _grid["ColShukkinKb", i].Value;
                }

                if (!CommonFuncs.IsNull(_grid["ColShukkinKingaku", i].Value))
                {
                    // Convert.ToDecimal accepts numbers held as strings, for example after a
                    // paste, as well as decimals.
                    dr["shukkinkingaku"] = Convert.ToDecimal(_grid["ColShukkinKingaku", i].Value);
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
                    // Bill dates go through Convert.ToDateTime, so text dates from a paste are
                    // parsed with the current culture.
                    dr["tegatafuridashibi"] = Convert.ToDateTime(_grid["ColTegataFuridashibi", i].Value);
                }

                if (!CommonFuncs.IsNull(_grid["ColTegataMankibi", i].Value))
                {
                    dr["tegatamankibi"] = Convert.ToDateTime(_grid["ColTegataMankibi", i].Value);
                }

                // The note and journal code cells are copied without a null check.
                dr["biko"] = _grid["ColBiko", i].Value;
                dr["shanaibiko"] = _grid["ColShanaiBiko", i].Value;

                dr["shukkinkarikatakamokucd"] = _grid["ColShukkinKarikataKamokuCd", i].Value;
                dr["shukkinkashikatakamokucd"] = _grid["ColShukkinKashikataKamokuCd", i].Value;

                dt.Rows.Add(dr);
            }

            return dt;
        }

        /// <summary>
        /// グリッドに伝票の明細情報を表示する。
        /// </summary>
        /// <param name="srcDt"></param>
        public override void SetMeisaiData(DataTable srcDt)
        {

            // Rows are placed by their gyono, not by their order in srcDt; gyono 3 goes to grid
            // row 2. ClearDenpyo sets the row count to MaxMeisaiGyo, so gyono must not exceed it.
            foreach (DataRow dr in srcDt.Rows)
            {
                int i = Convert.ToInt32(dr["gyono"]) - 1;
                // A missing parent or detail code becomes a space, matching GetMeisaiData. Other
                // missing values become null so their cells show empty.
                _grid["ColOyaMeisaiCd", i].Value = CommonFuncs.IsNull(dr["oyameisaicd"]) ? " " : dr["oyameisaicd"];
                _grid["ColMeisaiCd", i].Value = CommonFuncs.IsNull(dr["meisaicd"]) ? " " : dr["meisaicd"];
                _grid["ColMeisaiKb", i].Value = dr["meisaikb"];
                _grid["ColKessaiKb", i].Value = CommonFuncs.IsNull(dr["kessaikb"]) ? null : dr["kessaikb"];
                _grid["ColShukkinKb", i].Value = CommonFuncs.IsNull(dr["shukkinkb"]) ? null : dr["shukkinkb"];
                _grid["ColShukkinKingaku", i].Value = CommonFuncs.IsNull(dr["shukkinkingaku"]) ? null : dr["shukkinkingaku"];
                _grid["ColKazeiKb", i].Value = CommonFuncs.IsNull(dr["kazeikb"]) ? null : dr["kazeikb"];
                _grid["ColShohizeiritsu", i].Value = CommonFuncs.IsNull(dr["shohizeiritsu"]) ? null : dr["shohizeiritsu"];
                _grid["ColShohizeigaku", i].Value = CommonFuncs.IsNull(dr["shohizeigaku"]) ? null : dr["shohizeigaku"];
                _grid["ColKozaCd", i].Value = CommonFuncs.IsNull(dr["kozacd"]) ? null : dr["kozacd"];
                _grid["ColTegataBango", i].Value = CommonFuncs.IsNull(dr["tegatabango"]) ? null : dr["tegatabango"];
                _grid["ColTegataFuridashiBasho", i].Value = CommonFuncs.IsNull(dr["tegatafuridashibasho"]) ? null : dr["tegatafuridashibasho"];
                _grid["ColTegataFuridashibi", i].Value = CommonFuncs.IsNull(dr["tegatafuridashibi"]) ? null : dr["tegatafuridashibi"];
                _grid["ColTegataMankibi", i].Value = CommonFuncs.IsNull(dr["tegatamankibi"]) ? null : dr["tegatamankibi"];
                _grid["ColBiko", i].Value = CommonFuncs.IsNull(dr["biko"]) ? null : dr["biko"];
                _grid["ColShanaiBiko", i].Value = CommonFuncs.IsNull(dr["shanaibiko"]) ? null : dr["shanaibiko"];
                _grid["ColShukkinKarikataKamokuCd", i].Value = CommonFuncs.IsNull(dr["shukkinkarikatakamokucd"]) ? null : dr["shukkinkarikatakamokucd"];
                _grid["ColShukkinKashikataKamokuCd", i].Value = CommonFuncs.IsNull(dr["shukkinkashikatakamokucd"]) ? null : dr["shukkinkashikatakamokucd"];
            }


            // 汎用的に使用されるようにセルスタイルを標準にする。
            NyuryokuModelCommon.SetDefaultStyleColumn(_grid);
        }

        /// <summary>
        /// 伝票整合性チェック
        /// </summary>
        /// <returns></returns>
        public override IErrorCheck GetCheckModel()
        {
            // Each call returns a new checker bound to this model.
            return new CheckModelDenpyoShukkin(this);
        }

        /// <summary>
        /// 伝票内のコード類から代表の相手先コードを取得する。
        /// </summary>
        /// <returns></returns>
        public override string GetTokuisakiCd()
        {
            // Returns the supplier box, which this screen uses as the counterparty code for shared
            // logic.
            return _header.textBoxShiiresakiCd.Text;
        }

        /// <summary>
        /// 伝票番号を取得する。
        /// </summary>
        /// <returns></returns>
        public override decimal GetDenpyoNo()
        {
            // Returns 0 for a blank or non-numeric number box. DenpyoUpdateFunc treats 0 as a new
            // slip.
            decimal denpyoNo = 0;
            if (decimal.TryParse(_header.textBoxShukkinNo.Text, out denpyoNo))
            {
                return denpyoNo;
            }
            return 0;
        }
        /// <summary>
        /// 伝票の基準日フィールド名を取得
        /// </summary>
        /// <returns></returns>
        public override string GetDenpyoKijunbiField()
        {
            // Name of the header date column used as the slip's reference date.
            return "shukkinbi";
        }
        public override decimal GetDenpyoNoFromDataTable(DataTable srcDt)
        {
            // Returns 0 when the table is empty. Otherwise it returns the first row's shukkinno,
            // which must be a boxed decimal.
            if (srcDt.Rows.Count <= 0)
            {
                return 0;
            }

            return (decimal)(srcDt.Rows[0]["shukkinno"]);
        }


        /// <summary>
        /// 指定した仕入先の後の伝票を読み込む。
        /// </summary>
        /// <returns></returns>
        protected override DataTable GetNextDenpyo()
        {
            // The checked state of the by-user menu item picks the navigation mode. When checked,
            // it finds slips after the current number updated by the login user; otherwise, slips
            // after it for the header supplier.
            CommonInfo _commonInfo = CommonInfo.GetInstance();
            FormDenpyoNyuryoku dlg = this.GetDenpyoNyuryokuDlg();

            DbAccess dba = DbAccess.GetInstance();

            Dictionary<string, object> paramList = new Dictionary<string, object>();
            if (dlg.ToolStripMenuItemIdoKijunRiyoshaID.Checked)
            {
                // GetDenpyoNo gives 0 for a new slip, so navigation then starts from number 0.
                paramList.Add("shukkinno", GetDenpyoNo());
                paramList.Add("koshinuserid", _commonInfo.LoginUserId);
                return dba.ExecuteQuery("Shukkin.GetAtoDenpyo", paramList);
            }
            else
            {
                paramList.Add("shukkinno", GetDenpyoNo());
                paramList.Add("shiiresakicd", _header.textBoxShiiresakiCd.Text);
                return dba.ExecuteQuery("Shukkin.GetAtoShiiresakiDenpyo", paramList);
            }
        }
        /// <summary>
        /// 指定した仕入先の前の伝票を読み込む。
        /// </summary>
        /// <returns></returns>
        protected override DataTable GetPrevDenpyo()
        {
            // Mirror of GetNextDenpyo, using the Mae statements to find the previous slip in the
            // same mode.
            CommonInfo _commonInfo = CommonInfo.GetInstance();
            FormDenpyoNyuryoku dlg = this.GetDenpyoNyuryokuDlg();

            DbAccess dba = DbAccess.GetInstance();

            Dictionary<string, object> paramList = new Dictionary<string, object>();
            if (dlg.ToolStripMenuItemIdoKijunRiyoshaID.Checked)
            {
                paramList.Add("shukkinno", GetDenpyoNo());
                paramList.Add("koshinuserid", _commonInfo.LoginUserId);
                return dba.ExecuteQuery("Shukkin.GetMaeDenpyo", paramList);
            }
            else
            {
                paramList.Add("shukkinno", GetDenpyoNo());
                paramList.Add("shiiresakicd", _header.textBoxShiiresakiCd.Text);
                return dba.ExecuteQuery("Shukkin.GetMaeShiiresakiDenpyo", paramList);
            }
        }

        /// <summary>
        /// 伝票の更新処理を行います。
        /// </summary>
        /// <param name="execQuery"></param>
        /// <param name="execNonQuery"></param>
        /// <returns></returns>
        protected override int DenpyoUpdateFunc(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // Insert and update both run through the delegates supplied by the caller. The lock
            // row is written and removed by separate TransactionExecute calls of their own.
            DbAccess dba = DbAccess.GetInstance();
            CommonInfo _commonInfo = CommonInfo.GetInstance();

            decimal denpyoNo = this.GetDenpyoNo();

            // A number of 0 (blank or non-numeric box) means a new slip.
            if (denpyoNo == 0)
            {
                // 新規登録の場合

                // 出金伝票を新規登録する。
                if (this.InsertShukkinDenpyo(execQuery, execNonQuery) <= 0)
                {
                    // A zero result from the insert is turned into an exception, so the caller
                    // never reports success for it.
                    throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                }
                // 処理完了メッセージ
                MessageBox.Show("出金を新規作成しました。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // 更新の場合

                // 伝票排他チェック
                CommonDbFunc.HaitaInfo haitaInfo = new CommonDbFunc.HaitaInfo();
                // The lock info names this screen kind, slip type, slip number and function code.
                // A single space is passed as the supplier code.
                haitaInfo.HaitaKb = CommonDbFunc.EnumHaitaKb.DenpyoNyuryoku;
                haitaInfo.DenpyoShuruiCd = DenpyoShuruiCd;
                haitaInfo.DenpyoNo = new decimal[] { denpyoNo };
                haitaInfo.ShiiresakiCd = " "; // 仕入先CDは不要。明細の値を適当に使用
                haitaInfo.KinoCd = this.GetKinoCd();
                // If the lock row cannot be inserted, another user holds the slip, and the save
                // stops before any data is touched.
                if (dba.TransactionExecute(delegate (DbAccess.ExecQueryDelegate execq, DbAccess.ExecNonQueryDelegate execnonq)
                {
                    return CommonDbFunc.InsertHaita(execq, execnonq, haitaInfo);
                }) <= 0)
                {
                    throw new ApplicationException("他のユーザーが更新中です。伝票の内容が変更されているかもしれないため、本伝票を再度読み込みなおしてください。");
                }
                // The finally block deletes the lock row whether the update succeeds or throws.
                try
                {

                    // 出金伝票を更新する。
                    if (this.UpdateShukkinDenpyo(execQuery, execNonQuery) <= 0)
                    {
                        throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                    }
                }
                finally
                {
                    dba.TransactionExecute(delegate (DbAccess.ExecQueryDelegate execq, DbAccess.ExecNonQueryDelegate execnonq)
                    {
                        return CommonDbFunc.DeleteHaita(execq, execnonq, haitaInfo);
                    });
                }
                //操作ログ記録
                CommonDbFunc.InsertSosaLog(this.GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku,
                    String.Format("出金No.{0}", denpyoNo), 1);

                // 処理完了メッセージ
                MessageBox.Show("出金を更新しました。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Returns 0 on both paths. Failures come back as exceptions, not as return values.
            return 0;
        }

        /// <summary>
        /// 伝票削除
        /// </summary>
        /// <returns></returns>
        public override DataSet DeleteDenpyo()
        {
            // Cancel returns null with nothing changed. A completed delete also returns null.
            if (MessageBox.Show("出金を削除してもよろしいですか？", this.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                // 処理選択メッセージ
                return null;
            }

            DbAccess dba = DbAccess.GetInstance();
            CommonInfo _commonInfo = CommonInfo.GetInstance();

            // The number on screen keys both the lock row and the delete.
            decimal denpyoNo = this.GetDenpyoNo();
            // 伝票排他チェック
            CommonDbFunc.HaitaInfo haitaInfo = new CommonDbFunc.HaitaInfo();
            haitaInfo.HaitaKb = CommonDbFunc.EnumHaitaKb.DenpyoNyuryoku;
            haitaInfo.DenpyoShuruiCd = DenpyoShuruiCd;
            haitaInfo.DenpyoNo = new decimal[] { denpyoNo };
            haitaInfo.ShiiresakiCd = " "; // 仕入先CDは不要。明細の値を適当に使用
            // Same lock step as the update path: if no lock row is inserted, deletion stops before
            // any data is removed.
            if (dba.TransactionExecute(delegate (DbAccess.ExecQueryDelegate execq, DbAccess.ExecNonQueryDelegate execnonq)
            {
                return CommonDbFunc.InsertHaita(execq, execnonq, haitaInfo);
            }) <= 0)
            {
                throw new ApplicationException("他のユーザーが更新中です。伝票の内容が変更されているかもしれないため、本伝票を再度読み込みなおしてください。");
            }
            try
            {


                // 出金伝票を削除する。
                if (dba.TransactionExecute(this.DeleteShukkinDenpyo) <= 0)
                {
                    throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                }

                //操作ログ記録
                CommonDbFunc.InsertSosaLog(this.GetKinoCd(), CommonDbFunc.EnumSosaKb.Sakujo, String.Format("出金No.{0}", denpyoNo), 1);

                // 画面内のクリア
                ClearDenpyo();

                // 処理完了メッセージ
                MessageBox.Show("出金を削除しました。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // The lock row is removed even when the delete or the logging throws.
                dba.TransactionExecute(delegate (DbAccess.ExecQueryDelegate execq, DbAccess.ExecNonQueryDelegate execnonq)
                {
                    return CommonDbFunc.DeleteHaita(execq, execnonq, haitaInfo);
                });
            }

            return null;
        }

        /// <summary>
        /// 出金伝票の新規登録を行う。
        /// </summary>
        /// <param name="execQuery"></param>
        /// <param name="execNonQuery"></param>
        /// <returns></returns>
        private int InsertShukkinDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // Header and details are read from the screen before the number is allocated, so all
            // rows come from one snapshot.
            Dictionary<string, object> paramList = new Dictionary<string, object>();

            DataTable txtHeaderDt = this.GetHeaderData();
            DataTable txtDetailDt = this.GetMeisaiData();

            // 出金Noを採番する。
            decimal shukkinNo = Convert.ToDecimal(execQuery("Shukkin.GetShukkinNo", paramList).Rows[0][0]);
            //ヘッダ出金Noに採番した出金Noをセットする。
            txtHeaderDt.Rows[0]["shukkinno"] = shukkinNo;

            //明細ループ
            foreach (DataRow dr in txtDetailDt.Rows)
            {
                //明細出金Noに採番した出金Noをセットする。
                dr["shukkinno"] = shukkinNo;

                // Each detail row starts from an empty parameter set.
                paramList.Clear();
                

                // Rows with an empty detail class are blank grid lines and are not stored.
                if (CommonFuncs.IsNull(dr["meisaikb"]) || string.IsNullOrEmpty(dr["meisaikb"].ToString()))
                {
                    // 明細区分がnull、空白なら削除された行なのでデータを取得しない
                    continue;
                }

                // 明細区分取得
                string chkStr = dr["meisaikb"].ToString();

                // 明細区分が削除以外なら明細を保存する
                if (chkStr != ((int)MeisaiKbType.Sakujo).ToString())
                {
                    // 明細情報を取得する
                    foreach (System.Data.DataColumn dc in txtDetailDt.Columns)
                    {
                        if (dc.ColumnName == "kingaku")
                        {
                            // 項目が小数点計算精度あふれで定義長エラーにならないように丸める
                            if (CommonFuncs.IsNull(dr[dc.ColumnName]))
                            {
                                paramList.Add(dc.ColumnName, dr[dc.ColumnName]);
                            }
                            else
                            {
                                paramList.Add(dc.ColumnName, decimal.Round((decimal)dr[dc.ColumnName], 2));
                            }
                        }
                        else
                        {
                            paramList.Add(dc.ColumnName, dr[dc.ColumnName]);
                        }
                    }

                    // Adds the login user parameters to each detail insert.
                    NyuryokuModelCommon.SetParameterLoginUser(paramList);
                    
                    //明細テーブルインサート
                    if (execNonQuery("Shukkin.InsertMeisai", paramList) <= 0)
                    {
                        // Any detail insert that affects no row aborts the whole save with an
                        // exception.
                        throw new ApplicationException("他のユーザーと出金明細の追加が競合しました。再度登録してください。");
                    }


                }
            }

            // The header is inserted after all details, using the columns of its single row.
            paramList.Clear();
            foreach (System.Data.DataColumn dc in txtHeaderDt.Columns)
            {
                paramList.Add(dc.ColumnName, txtHeaderDt.Rows[0][dc.ColumnName]);
            }
            NyuryokuModelCommon.SetParameterLoginUser(paramList);

            //ヘッダテーブルインサート
            if (execNonQuery("Shukkin.InsertDenpyo", paramList) <= 0)
            {
                throw new ApplicationException("他のユーザーと出金伝票の追加が競合しました。再度登録してください。");
            }
            // The allocated number is written back to the screen only after the header insert
            // succeeds. GetDenpyoNo then returns it, and the next save updates instead of
            // inserting.
            _header.textBoxShukkinNo.Text = shukkinNo.ToString();

            return 1;
        }
        /// <summary>
        /// 出金伝票の更新を行う。
        /// </summary>
        /// <param name="execQuery"></param>
        /// <param name="execNonQuery"></param>
        /// <returns></returns>
        private int UpdateShukkinDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            CommonInfo _commoninfo = CommonInfo.GetInstance();

            Dictionary<string, object> paramList = new Dictionary<string, object>();

            DataTable txtHeaderDt = this.GetHeaderData();
            DataTable txtDetailDt = this.GetMeisaiData();


            // Approval sets the time to now and the approver to the login user. Approval cancel
            // sets both to DBNull. With neither flag set, the header keeps the DBNull values from
            // GetHeaderData.
            if (_ShoninFlg)
            {
                // 承認フラグONの場合は確認者IDと確認日時をセットする
                txtHeaderDt.Rows[0]["shoninnichiji"] = DateTime.Now;
                txtHeaderDt.Rows[0]["shoninshaid"] = _commoninfo.LoginUserId;
            }
            else if (_ShoninCancelFlg)
            {
                // 承認取消フラグONの場合は確認者IDと確認日時をクリアする
                txtHeaderDt.Rows[0]["shoninnichiji"] = DBNull.Value;
                txtHeaderDt.Rows[0]["shoninshaid"] = DBNull.Value;
            }

            //明細登録ループ
            foreach (DataRow dr in txtDetailDt.Rows)
            {
                // Blank grid lines are skipped before any parameters are built.
                if (CommonFuncs.IsNull(dr["meisaikb"]) || string.IsNullOrEmpty(dr["meisaikb"].ToString()))
                {
                    // 明細区分がnull、空白なら存在しない行なのでデータ登録しない
                    continue;
                }

                // 明細データディクショナリ初期化
                paramList.Clear();

                // 明細データをテーブルから取得する。
                foreach (System.Data.DataColumn dc in txtDetailDt.Columns)
                {
                    // Every detail column becomes a parameter with the same name.
                    paramList.Add(dc.ColumnName, dr[dc.ColumnName]);
                }

                // nullは検索条件に影響するため空白文字に置き換えておく。
                paramList["oyameisaicd"] = CommonFuncs.IsNull(paramList["oyameisaicd"]) ? " " : paramList["oyameisaicd"];
                paramList["meisaicd"] = CommonFuncs.IsNull(paramList["meisaicd"]) ? " " : paramList["meisaicd"];
                // Login user parameters are added after the substitution, so they are present for
                // whichever statement runs.
                NyuryokuModelCommon.SetParameterLoginUser(paramList);

                // 明細区分取得
                string strMeisaiKb = dr["meisaikb"].ToString();

                if (CommonFuncs.IsNull(dr["meisaikb"]) || string.IsNullOrEmpty(dr["meisaikb"].ToString()))
                {
                    // 明細区分がnull、空白なら存在しない行なのでデータ登録しない
                    continue;
                }
                else if (strMeisaiKb == ((int)MeisaiKbType.Sakujo).ToString())
                {
                    // 削除なら物理削除
                    execNonQuery("Shukkin.DeleteMeisai", paramList);
                }
                else
                {
                    // 明細情報を更新する。
                    if (execNonQuery("Shukkin.UpdateMeisai", paramList) <= 0)
                    {
                        // 更新対象行がない場合は新規登録
                        if (execNonQuery("Shukkin.InsertMeisai", paramList) <= 0)
                        {
                            // Detail rows are upserted: an update that affects no row falls back
                            // to an insert, and only a failed insert raises the conflict error.
                            throw new ApplicationException("他のユーザーと出金明細の更新が競合しました。再度登録してください。");
                        }
                    }
                }
            }


            // The header update runs last, after every detail change.
            paramList.Clear();
            foreach (System.Data.DataColumn dc in txtHeaderDt.Columns)
            {
                paramList.Add(dc.ColumnName, txtHeaderDt.Rows[0][dc.ColumnName]);
            }

            NyuryokuModelCommon.SetParameterLoginUser(paramList);

            //ヘッダテーブル更新
            if (execNonQuery("Shukkin.UpdateDenpyo", paramList) <= 0)
            {
                throw new ApplicationException("他のユーザーと出金伝票の更新が競合しました。再度登録してください。");
            }

            return 1;
        }

        /// <summary>
        /// 出金伝票の削除を行う。
        /// </summary>
        /// <param name="execQuery"></param>
        /// <param name="execNonQuery"></param>
        /// <returns></returns>
        private int DeleteShukkinDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {

            // The header is deleted first. If no header row was removed, the slip is already gone
            // and the exception stops the remaining statements.
            Dictionary<string, object> paramList = new Dictionary<string, object>();
            paramList.Add("shukkinno", GetDenpyoNo());

            //ヘッダテーブルから削除
            if (execNonQuery("Shukkin.DeleteDenpyo", paramList) <= 0)
            {
                throw new ApplicationException("他のユーザーによりすでに削除済みです。");
            }
            // 明細テーブル削除
            execNonQuery("Shukkin.DeleteAllMeisai", paramList);

            //履歴削除 //新たに出金履歴を作成する事も出来るが出金で履歴残す目的は特に無しで削除
            CommonInfo _commoninfo = CommonInfo.GetInstance();
            // The login user is added only for the two history statements, after both deletes have
            // run.
            paramList.Add("koshinuserid", _commoninfo.LoginUserId);
            execNonQuery("Shukkin.UpdateSakujoDRireki", paramList);
            execNonQuery("Shukkin.UpdateSakujoMRireki", paramList);

            // Returns 1 whenever the header delete removed a row.
            return 1;
        }




        /// <summary>
        /// 品目選択コールバック
        /// </summary>
        /// <param name="hinmokuDs"></param>
        protected override void HinmokuSentakuCallBack(DataSet hinmokuDs)
        {
            // 商品化要素が無いので空動作
        }

        /// <summary>
        /// 借方科目選択コールバック
        /// </summary>
        /// <param name="sokoDs"></param>
        protected virtual void KarikataKamokuSentakuCallBack(DataSet sokoDs)
        {
            // Writes the chosen kamokucd into the debit column through the inherited
            // SetSentakuchi.
            SetSentakuchi("ColShukkinKarikataKamokuCd", "kamokucd", sokoDs);
        }

        /// <summary>
        /// 貸方科目選択コールバック
        /// </summary>
        /// <param name="sokoDs"></param>
        protected virtual void KashikataKamokuSentakuCallBack(DataSet sokoDs)
        {
            // Writes the chosen kamokucd into the credit column through the inherited
            // SetSentakuchi.
            SetSentakuchi("ColShukkinKashikataKamokuCd", "kamokucd", sokoDs);
        }
    }
}
