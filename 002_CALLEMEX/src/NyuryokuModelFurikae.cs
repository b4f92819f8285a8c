/*
 * Backs the 振替伝票入力 screen as a subclass of NyuryokuModelJuchu: it fills a header control and a
 * detail grid, turns them into DataTables, and reads and writes them through named queries
 * prefixed Furikae. InitHeader wires the header fields and the input form's menu items to
 * handlers, and InitMeisai rebuilds the grid's columns and events; ClearDenpyo runs InitMeisai
 * again on every clear and load. Loading goes LoadDenpyo → SetHeaderData/SetMeisaiData, and saving
 * goes DenpyoUpdateFunc → GetHeaderData/GetMeisaiData → insert or update, with the header number
 * box choosing the path. Updates and deletes first take a lock row (haita) in a separate
 * transaction and remove it in a finally block. Before a search dialog is shown, each handler
 * points the dialog's KetteiFunc at a method of this class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Data;
using System.Linq;
using System.Drawing;

namespace CALLEMEX
{
    public class NyuryokuModelFurikae : NyuryokuModelJuchu
    {
        public NyuryokuModelFurikae() : base()
        {
            
        }

        /// <summary>
        /// Slip type code returned by GetDenpyoShuruiCd and written into the lock record (haita)
        /// built by both DenpyoUpdateFunc and DeleteDenpyo.
        /// </summary>
        public const string DenpyoShuruiCd = "FURIKAE";

        /// <summary>
        /// Header user control handed to the form by GetDenpyoHeaderLayout; every header read and
        /// write in this class goes through it, and its textBoxFurikaeNo decides between insert and
        /// update on save.
        /// </summary>
        HeaderNyuryokuFurikae _header = new HeaderNyuryokuFurikae();
        /// <summary>
        /// Extra menu item that InitHeader appends to the form's Sosa drop-down; clicking it copies
        /// the detail lines of the source slip named in the header into the grid.
        /// </summary>
        ToolStripMenuItem _toolStripMenuItemDenpyoTenki = new ToolStripMenuItem("伝票から転記");

        /// <summary>
        /// Column widths for this screen and login user: loaded in InitHeader, replaced by the
        /// column-width menu handler, and applied at the end of each InitMeisai.
        /// </summary>
        private CommonFuncs.RetsuhabaInfo _retsuhaba;

        public override string GetKinoCd()
        {
            // Fixed function code; it keys the saved column widths, is set on the update lock
            // record, and tags the operation log entries written on update and delete.
            return "L000000013";
        }

        /// <summary>
        /// 伝票種類を取得する
        /// </summary>
        /// <returns></returns>
        protected override string GetDenpyoShuruiCd()
        {
            return DenpyoShuruiCd;
        }


        //--------------------------------------
        // 初期化
        //--------------------------------------
        public override string Title
        {
            get { return "振替伝票入力"; }
        }
        protected override string DenpyoMei => "振替";

        public override UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        /// <summary>
        /// ヘッダの初期化
        /// </summary>
        public override void InitHeader()
        {
            // One-time setup of the header: defaults from the login user, event wiring for the
            // header fields and the form's menu items, the slip-type combo, then ClearHeader and
            // the saved column widths.
            CommonInfo ci = CommonInfo.GetInstance();

            _header.textBoxtantoshaid.Text = ci.LoginUserId;
            _header.textBoxTantoshaMei.Text = ci.LoginUserMei;
            _header.textBoxBushoCd.Text = ci.LoginUserBushoCd;
            _header.textBoxBushomei.Text = ci.LoginUserBushoMei;

            // F3 or a double-click on the number box opens the slip search, and on the
            // source-number box opens the search for the type chosen in the combo; the project,
            // user and department boxes get the inherited lookup handlers.
            _header.textBoxFurikaeNo.KeyDown += new KeyEventHandler(this.TextBoxFurikaeNo_KeyDown);
            _header.textBoxFurikaeNo.DoubleClick += new EventHandler(this.TextBoxFurikaeNo_DoubleClick);
            _header.textBoxMotoDenpyoNo.KeyDown += new KeyEventHandler(this.TextBoxMotoDenpyoNo_KeyDown);
            _header.textBoxMotoDenpyoNo.DoubleClick += new EventHandler(this.TextBoxMotoDenpyoNo_DoubleClick);
            _header.textBoxProjectCd.KeyDown += new KeyEventHandler(this.TextBoxProjectCd_KeyDown);
            _header.textBoxProjectCd.DoubleClick += new EventHandler(this.TextBoxProjectCd_DoubleClick);

            _header.textBoxtantoshaid.KeyDown += new KeyEventHandler(this.TextBoxtantoshaid_KeyDown);
            _header.textBoxtantoshaid.DoubleClick += new EventHandler(this.TextBoxtantoshaid_DoubleClick);
            _header.textBoxBushoCd.KeyDown += new KeyEventHandler(this.TextBoxBushoCd_KeyDown);
            _header.textBoxBushoCd.DoubleClick += new EventHandler(this.TextBoxBushoCd_DoubleClick);

            // The form's commands are bound to this model; error check, register, edit start,
            // approval and navigation use inherited handlers, while search, copy, print and column
            // width use the ones defined or overridden here.
            FormDenpyoNyuryoku dlg = (FormDenpyoNyuryoku)GetDenpyoNyuryokuDlg();
            dlg.ToolStripMenuItemErrorCheck.Click += new EventHandler(this.ToolStripMenuItemErrorCheck_Click);
            dlg.ToolStripMenuItemToroku.Click += new EventHandler(this.ToolStripMenuItemToroku_Click);
            dlg.ToolStripMenuItemDenpyoKensaku.Click += new EventHandler(this.ToolStripMenuItemDenpyoKensaku_Click1);
            dlg.ToolStripMenuItemHenshuKaishi.Click += new EventHandler(this.ToolStripMenuItemHenshuKaishi_Click);
            dlg.ToolStripMenuItemInsertRow.Click += new EventHandler(this.ToolStripMenuItemInsertRow_Click);
            dlg.ToolStripMenuItemSansho.Click += new EventHandler(this.ToolStripMenuItemSansho_Click);
            dlg.ToolStripMenuItemShinki.Click += new EventHandler(this.ToolStripMenuItemShinki_Click);
            dlg.ToolStripMenuItemFukusha.Click += new EventHandler(this.ToolStripMenuItemFukusha_Click1);
            dlg.ToolStripMenuItemSakujo.Click += new EventHandler(this.ToolStripMenuItemSakujo_Click);
            dlg.ToolStripMenuItemShonin.Click += new EventHandler(this.ToolStripMenuItemShonin_Click);
            dlg.ToolStripMenuItemShoninTorikeshi.Click += new EventHandler(this.ToolStripMenuItemShoninTorikeshi_Click);
            dlg.ToolStripMenuItemInsatsu.Click += new EventHandler(this.ToolStripMenuItemInsatsu_Click);
            dlg.ToolStripMenuItemHyojiMaeDenpyo.Click += new EventHandler(this.ToolStripMenuItemHyojiMaeDenpyo_Click);
            dlg.ToolStripMenuItemHyojiAtoDenpyo.Click += new EventHandler(this.ToolStripMenuItemHyojiAtoDenpyo_Click);
            dlg.ToolStripMenuItemIdoKijunRiyoshaID.Click += new EventHandler(this.ToolStripMenuItemIdoKijunRiyoshaID_Click);
            // The second navigation-basis item is relabelled 振替No; GetNextDenpyo and GetPrevDenpyo
            // test only the user-ID item, so any other state falls to the number-only queries.
            dlg.ToolStripMenuItemIdoKijunTorihikisakiCd.Text = "振替No";
            dlg.ToolStripMenuItemIdoKijunTorihikisakiCd.Click += new EventHandler(this.ToolStripMenuItemIdoKijunTorihikisakiCd_Click);
            dlg.toolStripMenuItemRetsuhaba.Click += new EventHandler(this.ToolStripMenuItemRetsuhaba_Click);
            dlg.ToolStripMenuItemKanrenHozon.Click += new EventHandler(this.ToolStripMenuItemKanrenHozon_Click);
            // Related-file save and recall stay disabled until LoadDenpyo loads a stored slip;
            // ClearDenpyo disables them again.
            dlg.ToolStripMenuItemKanrenHozon.Enabled = false;
            dlg.ToolStripMenuItemKanrenYobidashi.Click += new EventHandler(this.ToolStripMenuItemKanrenYobidashi_Click);
            dlg.ToolStripMenuItemKanrenYobidashi.Enabled = false;
            // The order-transcription item is hidden, and _toolStripMenuItemDenpyoTenki is
            // appended to the Sosa drop-down instead.
            dlg.ToolStripMenuItemJuchuTenki.Visible = false;
            this._toolStripMenuItemDenpyoTenki.Click += new EventHandler(this._toolStripMenuItemDenpyoTenki_Click);
            dlg.toolStripDropDownButtonSosa.DropDownItems.Add(this._toolStripMenuItemDenpyoTenki);

            dlg.KeyDown += new KeyEventHandler(this.NyuryokuDlg_KeyDown);
            dlg.FormClosed += new FormClosedEventHandler(this.NyuryokuDlg_FormClosed);

            // Slip types for the combo come from the DENPYOSHURUIKB code table, filtered through
            // its DataView to NYUKIN and SHUKKIN; binding the view rather than the table is what
            // keeps the filter in effect.
            DataTable dt = CommonDbFunc.GetKbnTyp("DENPYOSHURUIKB");
            dt.DefaultView.RowFilter = "kbcd in ('NYUKIN', 'SHUKKIN')";
            this._header.comboBoxDenpyoShurui.DataSource = dt.DefaultView;
            this._header.comboBoxDenpyoShurui.ValueMember = "kbcd";
            this._header.comboBoxDenpyoShurui.DisplayMember = "hyojimei";
            // SelectedIndex -1 leaves no type chosen, so the transcription command and the
            // source-number search both stop at their null check until the user picks one.
            this._header.comboBoxDenpyoShurui.SelectedIndex = -1;

            ClearHeader();

            // Widths are only loaded here; InitMeisai applies them when it builds the grid.
            this._retsuhaba = CommonFuncs.LoadGridRetsuhaba(GetKinoCd(), ci.LoginUserId, "nyuryoku");
        }
        /// <summary>
        /// 伝票の内容を貼り付ける
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _toolStripMenuItemDenpyoTenki_Click(object sender, EventArgs e)
        {

            // Copies the detail lines of an existing slip of the chosen type into the grid. The
            // source number goes through decimal.Parse, so an empty or non-numeric box throws and
            // ends in the catch below, which shows the message with its stack trace.
            if (CommonFuncs.IsNull(this._header.comboBoxDenpyoShurui.SelectedValue))
            {
                MessageBox.Show("伝票種類を選択してください。", Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Confirmation comes before any query because the grid is emptied below even when the
            // source slip returns no lines.
            if (MessageBox.Show("対象伝票の明細を転記します。現在の明細が上書きされます。よろしいですか？", Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
            {
                return;
            }

            DbAccess dba = DbAccess.GetInstance();

            try
            {
                Dictionary<string, object> para = new Dictionary<string, object>();
                para.Add("denpyoshuruicd", this._header.comboBoxDenpyoShurui.SelectedValue);
                // The source number is sent as a decimal together with the chosen type code to
                // Furikae.GetTenkiMeisai.
                para["denpyono"] = decimal.Parse(this._header.textBoxMotoDenpyoNo.Text.Trim());

                DataTable meisaiDt = dba.ExecuteQuery("Furikae.GetTenkiMeisai", para);

                // Dropping RowCount to 0 and back to MaxMeisaiGyo discards every current row and
                // recreates blank ones, so no earlier line survives at a gyono the source does not
                // supply.
                this._grid.RowCount = 0;
                this._grid.RowCount = MaxMeisaiGyo;

                this.SetMeisaiData(meisaiDt);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads the grid's current column widths under this screen's function code, the login user
        /// and the "nyuryoku" key, saves them, and keeps them in _retsuhaba so the next InitMeisai
        /// reapplies them.
        /// </summary>
        private void ToolStripMenuItemRetsuhaba_Click(object sender, EventArgs e)
        {
            try
            {
                CommonInfo ci = CommonInfo.GetInstance();

                this._retsuhaba = CommonFuncs.GetGridRetsuhaba(GetKinoCd(), ci.LoginUserId, "nyuryoku", this._grid);
                CommonFuncs.SaveGridRetsuhaba(this._retsuhaba);

                MessageBox.Show("列幅を記録しました。", Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 複写
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemFukusha_Click1(object sender, EventArgs e)
        {
            // 確認メッセージ
            if (MessageBox.Show("複写します。よろしいですか？", Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            // 振替No.クリア
            _header.textBoxFurikaeNo.Text = string.Empty;

            // 明細項目クリア
            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                // With the number box cleared above, GetDenpyoNo returns 0 and the next save takes
                // the insert path with a new number; each row's ColMeisaiCd is emptied too, which
                // GetMeisaiData then sends as a single space.
                _grid["ColMeisaiCd", i].Value = null;
            }
        }

        private void ToolStripMenuItemDenpyoKensaku_Click1(object sender, EventArgs e)
        {
            // KetteiFunc is replaced before showing, so picking a slip calls LoadDenpyo(DataSet)
            // here rather than a callback left from an earlier use of the dialog.
            CallemexMainDlg.DlgFurikaeKensaku.KetteiFunc = new FormKensaku.KetteiFuncDelegate(LoadDenpyo);

            // 検索伝票ダイアログを表示
            ReShowDlg(CallemexMainDlg.DlgFurikaeKensaku);
        }

        private void TextBoxFurikaeNo_DoubleClick(object sender, EventArgs e)
        {
            CallemexMainDlg.DlgFurikaeKensaku.KetteiFunc = new FormKensaku.KetteiFuncDelegate(LoadDenpyo);

            //検索ダイアログを再表示
            ReShowDlg(CallemexMainDlg.DlgFurikaeKensaku);
        }

        private void TextBoxFurikaeNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F3)
            {
                // Only F3 is acted on and marked handled; other keys pass through.
                CallemexMainDlg.DlgFurikaeKensaku.KetteiFunc = new FormKensaku.KetteiFuncDelegate(LoadDenpyo);

                //検索ダイアログを再表示
                ReShowDlg(CallemexMainDlg.DlgFurikaeKensaku);
                e.Handled = true;
            }
        }

        private void TextBoxMotoDenpyoNo_DoubleClick(object sender, EventArgs e)
        {
            // Without a chosen slip type there is no dialog to open, so the double-click does
            // nothing.
            if (CommonFuncs.IsNull(_header.comboBoxDenpyoShurui.SelectedValue))
            {
                return;
            }

            //伝票種類によって検索ダイアログ変更
            if (_header.comboBoxDenpyoShurui.SelectedValue.ToString() == "NYUKIN")
            {
                // For NYUKIN the chosen row's nyukinno is written into the source-number box; the
                // callback reads only the first row of the first table.
                CallemexMainDlg.DlgNyukinKensaku.KetteiFunc = delegate(DataSet ds)
                {
                    _header.textBoxMotoDenpyoNo.Text = ds.Tables[0].Rows[0]["nyukinno"].ToString();
                };

                //検索ダイアログを再表示
                ReShowDlg(CallemexMainDlg.DlgNyukinKensaku);
            }
            else if (_header.comboBoxDenpyoShurui.SelectedValue.ToString() == "SHUKKIN")
            {
                // SHUKKIN opens its own search dialog and copies shukkinno instead; any other
                // combo value opens nothing.
                CallemexMainDlg.DlgShukkinKensaku.KetteiFunc = delegate(DataSet ds)
                {
                    _header.textBoxMotoDenpyoNo.Text = ds.Tables[0].Rows[0]["shukkinno"].ToString();
                };

                //検索ダイアログを再表示
                ReShowDlg(CallemexMainDlg.DlgShukkinKensaku);
            }
        }

        private void TextBoxMotoDenpyoNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F3)
            {
                // Mirrors the double-click handler; when no type is selected it returns before
                // e.Handled is set, so the F3 key stays unhandled.
                if (CommonFuncs.IsNull(_header.comboBoxDenpyoShurui.SelectedValue))
                {
                    return;
                }

                //伝票種類によって検索ダイアログ変更
                if (_header.comboBoxDenpyoShurui.SelectedValue.ToString() == "NYUKIN")
                {
                    CallemexMainDlg.DlgNyukinKensaku.KetteiFunc = delegate(DataSet ds)
                    {
                        _header.textBoxMotoDenpyoNo.Text = ds.Tables[0].Rows[0]["nyukinno"].ToString();
                    };

                    //検索ダイアログを再表示
                    ReShowDlg(CallemexMainDlg.DlgNyukinKensaku);
                }
                else if (_header.comboBoxDenpyoShurui.SelectedValue.ToString() == "SHUKKIN")
                {
                    CallemexMainDlg.DlgShukkinKensaku.KetteiFunc = delegate(DataSet ds)
                    {
                        _header.textBoxMotoDenpyoNo.Text = ds.Tables[0].Rows[0]["shukkinno"].ToString();
                    };

                    //検索ダイアログを再表示
                    ReShowDlg(CallemexMainDlg.DlgShukkinKensaku);
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// 伝票を読み込んで画面に反映する
        /// </summary>
        protected override void LoadDenpyo(DataSet srcDs)
        {
            // Search callback: a null or empty result is ignored, otherwise the furikaeno of the
            // first row is loaded; the unboxing cast needs that value to be a decimal.
            if (srcDs == null || srcDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }

            LoadDenpyo((decimal)srcDs.Tables[0].Rows[0]["furikaeno"]);
        }

        /// <summary>
        /// ダイアログからの戻り値を取得し、コントロールに値を設定する
        /// </summary>
        /// <param name="selDs"></param>
        protected override void BushoSelectCallback(System.Data.DataSet selDs)
        {
            // DataRow取得
            if (selDs == null || selDs.Tables[0].Rows.Count <= 0)
            {
                // An empty selection leaves the department fields untouched; the string casts
                // below need bushocd and bushomei to be non-null.
                return;
            }
            DataRow row = selDs.Tables[0].Rows[0];
            _header.textBoxBushoCd.Text = (string)row["bushocd"];
            _header.textBoxBushomei.Text = (string)row["bushomei"];
        }

        /// <summary>
        /// ダイアログからの戻り値を取得し、コントロールに値を設定する
        /// </summary>
        /// <param name="selDs"></param>
        protected override void TantoshaSelectCallback(System.Data.DataSet selDs)
        {
            // DataRow取得
            if (selDs == null || selDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            DataRow row = selDs.Tables[0].Rows[0];
            // Choosing a user also overwrites the department code and name with that user's own,
            // replacing any department picked earlier.
            _header.textBoxtantoshaid.Text = (string)row["userid"];
            _header.textBoxTantoshaMei.Text = (string)row["usermei"];
            _header.textBoxBushoCd.Text = (string)row["bushocd"];
            _header.textBoxBushomei.Text = (string)row["bushomei"];
        }


        /// <summary>
        /// ダイアログからの戻り値を取得し、コントロールに値を設定する
        /// </summary>
        /// <param name="selDs"></param>
        protected override void ProjectSelectCallback(System.Data.DataSet selDs)
        {
            // DataRow取得
            if (selDs == null || selDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            DataRow row = selDs.Tables[0].Rows[0];
            _header.textBoxProjectCd.Text = (string)row["projectcd"];
            _header.textBoxProjectMei.Text = (string)row["projectmei"];
        }

        /// <summary>
        /// 科目検索ダイアログからの結果を設定する（借方科目）
        /// </summary>
        /// <param name="kamokuDs"></param>
        protected virtual void KarikataKamokuSentakuCallBack(System.Data.DataSet kamokuDs)
        {
            // Passes the chosen kamokucd to SetSentakuchi for ColFurikaeKarikataKamokuCd;
            // Dv_KeyDown installs this as the dialog callback when F3 is pressed in that column.
            this.SetSentakuchi("ColFurikaeKarikataKamokuCd", "kamokucd", kamokuDs);
        }

        /// <summary>
        /// 科目検索ダイアログからの結果を設定する（貸方科目）
        /// </summary>
        /// <param name="kamokuDs"></param>
        protected virtual void KashikataKamokuSentakuCallBack(System.Data.DataSet kamokuDs)
        {
            // Counterpart for ColFurikaeKashikataKamokuCd, installed by Dv_KeyDown for that
            // column.
            this.SetSentakuchi("ColFurikaeKashikataKamokuCd", "kamokucd", kamokuDs);
        }

        /// <summary>
        /// 伝票を読み込んで画面に反映する
        /// </summary>
        protected override void LoadDenpyo(decimal furikaeNo)
        {
            // Loads one stored slip by number. ClearDenpyo runs first; it rebuilds the grid,
            // resets the approval flags and drops the previously loaded tables, so nothing from
            // the old slip remains.
            this.ClearDenpyo();

            // コールバックを外す
            CallemexMainDlg.DlgFurikaeKensaku.KetteiFunc = null;
            // The search callback is detached and the dialog hidden, except when its DockState is
            // Unknown.
            if (CallemexMainDlg.DlgFurikaeKensaku.DockState != DockState.Unknown)
            {
                //非表示にする
                CallemexMainDlg.DlgFurikaeKensaku.DockState = DockState.Hidden;
            }

            // SQL実行
            Dictionary<string, object> para = new Dictionary<string, object>();
            para.Add("furikaeno", furikaeNo);

            DbAccess da = DbAccess.GetInstance();
            DataTable headerDt = da.ExecuteQuery("Furikae.GetDenpyo", para);
            // Copies of the raw header and detail results are kept in _loadDenpyoDt and
            // _loadMeisaiDt, apart from the tables handed to the Set methods; ClearDenpyo sets
            // both back to null.
            this._loadDenpyoDt = headerDt.Copy();

            DataTable meisaiDt = da.ExecuteQuery("Furikae.GetMeisai", para);
            this._loadMeisaiDt = meisaiDt.Copy();

            // ヘッダ部 画面設定
            this.SetHeaderData(headerDt);

            // 明細部 画面設定
            this.SetMeisaiData(meisaiDt);

            // 関連ファイルメニューを有効にする
            FormDenpyoNyuryoku dlg = (FormDenpyoNyuryoku)this.GetDenpyoNyuryokuDlg();
            // Related-file commands are enabled only once a stored slip is on screen.
            dlg.ToolStripMenuItemKanrenHozon.Enabled = true;
            dlg.ToolStripMenuItemKanrenYobidashi.Enabled = true;
            _header.textBoxJotai.Text = "登録済み";
        }

        /// <summary>
        /// グリッドビューの明細部を初期化する
        /// </summary>
        /// <param name="dv"></param>
        public override void InitMeisai(DataGridView dv)
        {
            // Rebuilds the grid from scratch: columns, grid flags and colors, event handlers, the
            // kamoku lookup and the saved widths. It also stores dv in _grid, which every other
            // grid method in this class uses.
            _grid = dv;
            NyuryokuModelCommon.ClearGridRowColumn(dv);

            // 親明細CD
            dv.Columns.Add("ColOyaMeisaiCd", "親明細CD");
            dv.Columns["ColOyaMeisaiCd"].Width = 55;

            // 明細CD
            dv.Columns.Add("ColMeisaiCd", "明細CD");
            dv.Columns["ColMeisaiCd"].Width = 55;

            // 区分
            dv.Columns.Add("ColMeisaiKb", "明細区分");
            dv.Columns["ColMeisaiKb"].Width = 60;

            // 振替金額
            dv.Columns.Add("ColFurikaeKingaku", "振替金額");
            dv.Columns["ColFurikaeKingaku"].Width = 100;
            // Decimal ValueType makes the cells hold decimals, which GetKingakuGokei unboxes
            // directly, and the "#,0" format shows 1234567 as 1,234,567 with no fraction.
            dv.Columns["ColFurikaeKingaku"].ValueType = typeof(decimal);
            dv.Columns["ColFurikaeKingaku"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColFurikaeKingaku"].DefaultCellStyle.Format = "#,0";

            // 借方科目
            dv.Columns.Add("ColFurikaeKarikataKamokuCd", "借方科目");
            dv.Columns["ColFurikaeKarikataKamokuCd"].Width = 70;
            // 貸方科目
            dv.Columns.Add("ColFurikaeKashikataKamokuCd", "貸方科目");
            dv.Columns["ColFurikaeKashikataKamokuCd"].Width = 70;

            // 備考
            dv.Columns.Add("ColBiko", "備考");
            dv.Columns["ColBiko"].Width = 100;

            // 社内備考
            dv.Columns.Add("ColShanaiBiko", "社内備考");
            dv.Columns["ColShanaiBiko"].Width = 100;

            // 元伝票金額
            dv.Columns.Add("ColMotoDenpyoKingaku", "元伝票金額");
            dv.Columns["ColMotoDenpyoKingaku"].Width = 100;
            dv.Columns["ColMotoDenpyoKingaku"].ValueType = typeof(decimal);
            dv.Columns["ColMotoDenpyoKingaku"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColMotoDenpyoKingaku"].DefaultCellStyle.Format = "#,0";
            // The read-only Moto* columns are filled only by SetMeisaiData from the source-slip
            // columns of the query result, and GetMeisaiData does not send them back.
            dv.Columns["ColMotoDenpyoKingaku"].ReadOnly = true;

            // 元伝票備考
            dv.Columns.Add("ColMotoDenpyoBiko", "元伝票備考");
            dv.Columns["ColMotoDenpyoBiko"].Width = 100;
            dv.Columns["ColMotoDenpyoBiko"].ReadOnly = true;

            // 元伝票社内備考
            dv.Columns.Add("ColMotoDenpyoShanaiBiko", "元伝票社内備考");
            dv.Columns["ColMotoDenpyoShanaiBiko"].Width = 100;
            dv.Columns["ColMotoDenpyoShanaiBiko"].ReadOnly = true;

            // 元伝票借方科目
            dv.Columns.Add("ColMotoDenpyoKarikataKamoku", "元伝票借方科目");
            dv.Columns["ColMotoDenpyoKarikataKamoku"].Width = 70;
            dv.Columns["ColMotoDenpyoKarikataKamoku"].ReadOnly = true;

            // 元伝票貸方科目
            dv.Columns.Add("ColMotoDenpyoKashikataKamoku", "元伝票貸方科目");
            dv.Columns["ColMotoDenpyoKashikataKamoku"].Width = 70;
            dv.Columns["ColMotoDenpyoKashikataKamoku"].ReadOnly = true;


            // Users can neither add nor delete rows; the row count is set in code to MaxMeisaiGyo.
            dv.AllowUserToAddRows = false;
            dv.AllowUserToDeleteRows = false;
            dv.AllowUserToResizeRows = false;
            dv.AutoGenerateColumns = false;
            dv.RowsDefaultCellStyle.BackColor = Color.Snow;
            dv.AlternatingRowsDefaultCellStyle.BackColor = Color.Ivory;
            dv.EnableHeadersVisualStyles = false;

            // 共通項目
            DataGridViewCellStyle watStyle = new DataGridViewCellStyle();
            // The detail-kind column and both kamoku columns get a white header style before
            // SetGridStyle is applied to the whole grid.
            watStyle.BackColor = Color.White;
            dv.Columns["ColMeisaiKb"].HeaderCell.Style = watStyle;
            dv.Columns["ColFurikaeKarikataKamokuCd"].HeaderCell.Style = watStyle;
            dv.Columns["ColFurikaeKashikataKamokuCd"].HeaderCell.Style = watStyle;
            NyuryokuModelCommon.SetGridStyle(dv);

            // イベントがダブってバグるので最初に外しておく

            dv.KeyPress -= new KeyPressEventHandler(this.Dv_KeyPress);
            // Each handler is removed before it is added: ClearDenpyo calls InitMeisai again on
            // every clear and load, and without the removal each call would attach another copy,
            // firing the handler several times per event.
            dv.KeyPress += new KeyPressEventHandler(this.Dv_KeyPress);

            dv.KeyDown -= new KeyEventHandler(this.Dv_KeyDown);
            dv.KeyDown += new KeyEventHandler(this.Dv_KeyDown);
            // CellFormattingイベントハンドラを追加
            dv.CellFormatting -= new DataGridViewCellFormattingEventHandler(this.Dv_CellFormatting);
            dv.CellFormatting += new DataGridViewCellFormattingEventHandler(this.Dv_CellFormatting);
            // CellBeginEditイベントハンドラを追加
            dv.CellBeginEdit -= new DataGridViewCellCancelEventHandler(this.Dv_CellBeginEdit);
            dv.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.Dv_CellBeginEdit);

            // EditingControlShowingイベントハンドラを追加
            dv.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(this.Dv_EditingControlShowing);
            dv.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.Dv_EditingControlShowing);

            dv.Validating -= new System.ComponentModel.CancelEventHandler(this.Dv_Validating);
            dv.Validating += new System.ComponentModel.CancelEventHandler(this.Dv_Validating);
            // DataErrorイベントハンドラを追加
            dv.DataError -= new DataGridViewDataErrorEventHandler(this.Dv_DataError);
            dv.DataError += new DataGridViewDataErrorEventHandler(this.Dv_DataError);

            dv.CellEnter -= new DataGridViewCellEventHandler(this.Dv_CellEnter);
            dv.CellEnter += new DataGridViewCellEventHandler(Dv_CellEnter);


            //科目マスタ
            DbAccess da = DbAccess.GetInstance();
            Dictionary<string, object> para = new Dictionary<string, object>();
            // The kamoku master is queried only while _kamokuDict is empty, so later InitMeisai
            // calls reuse it; if a kamokucd repeats in the result, the first row is kept and later
            // ones are skipped.
            if (!_kamokuDict.Any())
            {
                DataTable kamokuDt = da.ExecuteQuery("Shiwake.GetKamoku", para);
                foreach (DataRow drRow in kamokuDt.Rows)
                {
                    string kikanCd = drRow["kamokucd"].ToString();
                    if (!_kamokuDict.ContainsKey(kikanCd))
                    {
                        _kamokuDict.Add(kikanCd, drRow);
                    }
                }
            }

            // Widths are applied last, once every column exists.
            CommonFuncs.ApplyGridRetsuhaba(this._grid, this._retsuhaba);

        }

        void Dv_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Negative column indexes (the row header) are ignored.
            if (e.ColumnIndex < 0)
                return;

            // The free-text columns ColBiko and ColShanaiBiko switch the IME to hiragana; every
            // other column turns it off.
            if (new string[] { "ColBiko", "ColShanaiBiko" }.Contains(_grid.Columns[e.ColumnIndex].Name))
            {
                _grid.ImeMode = ImeMode.Hiragana;
            }
            else
            {
                _grid.ImeMode = ImeMode.Disable;
            }

            NyuryokuModelCommon.DisplayLastColumn(_grid);
        }

        protected override void ToolStripMenuItemInsatsu_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handling DataError at all, even with an empty body, stops the DataGridView from showing
        /// its default error dialog when a cell value fails conversion, such as text typed into a
        /// decimal column.
        /// </summary>
        private void Dv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            
        }
    

        /// <summary>
        /// 科目CDを科目名称で表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Base formatting runs first; if it has already applied a value, this handler leaves
            // the cell alone.
            base.Dv_CellFormatting(sender, e);
            if (e.FormattingApplied == true)
            {
                return;
            }

            DataGridView dgv = (DataGridView)sender;

            //----------------------
            // 科目CD→科目名称
            //----------------------
            if (dgv.Columns[e.ColumnIndex].Name == "ColFurikaeKarikataKamokuCd")
            {
                // Kamoku cells display the name from _kamokuDict instead of the code: a known code
                // shows its kamokumei and an unknown one shows blank. Only the display changes;
                // the cell keeps the code that GetMeisaiData sends. Non-string values such as null
                // fall through to default formatting.
                if (e.Value is string)
                {
                    string key = e.Value.ToString();

                    if (this._kamokuDict.ContainsKey(key))
                    {
                        e.Value = this._kamokuDict[key]["kamokumei"].ToString();
                    }
                    else
                    {
                        e.Value = null;
                    }
                    e.FormattingApplied = true;
                }
            }
            else if (dgv.Columns[e.ColumnIndex].Name == "ColFurikaeKashikataKamokuCd")
            {
                // Same lookup for the other kamoku column.
                if (e.Value is string)
                {
                    string key = e.Value.ToString();

                    if (this._kamokuDict.ContainsKey(key))
                    {
                        e.Value = this._kamokuDict[key]["kamokumei"].ToString();
                    }
                    else
                    {
                        e.Value = null;
                    }
                    e.FormattingApplied = true;
                }
            }
        }

        /// <summary>
        /// 明細のキーダウンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void Dv_KeyDown(object sender, KeyEventArgs e)
        {
            // Base key handling runs before the checks here.
            base.Dv_KeyDown(sender, e);

            DataGridView dgv = (DataGridView)sender;


            // 貼り付け
            if (e.Control && e.KeyCode == Keys.V)
            {
                // Ctrl+V pastes into the grid through PastGrid with an empty per-column action
                // table, and marking the key handled stops further processing; since only
                // e.Control and KeyCode are tested, Ctrl+Shift+V also takes this path.
                Dictionary<string, Action<DataGridViewCell, string>> dict = new Dictionary<string, Action<DataGridViewCell, string>>();
                NyuryokuModelCommon.PastGrid(this._grid, dict, false);
                e.Handled = true;
                return;
            }

            //----------------------
            // F3系キー
            //---------------------
            if (e.KeyData == Keys.F3)
            {

                // F3 opens the kamoku search dialog with the callback for the current column; in
                // any other column nothing opens, yet F3 is still marked handled below.
                if (dgv.CurrentCell != null && dgv.CurrentCell.OwningColumn.Name == "ColFurikaeKarikataKamokuCd")
                {
                    // 科目検索ダイアログ
                    FormKensaku dlg = CallemexMainDlg.DlgKamokuKensaku;
                    dlg.KetteiFunc = new FormKensaku.KetteiFuncDelegate(this.KarikataKamokuSentakuCallBack);

                    //検索ダイアログを再表示
                    ReShowDlg(dlg);

                }
                else if (dgv.CurrentCell != null && dgv.CurrentCell.OwningColumn.Name == "ColFurikaeKashikataKamokuCd")
                {

                    // 科目検索ダイアログ
                    FormKensaku dlg = CallemexMainDlg.DlgKamokuKensaku;
                    dlg.KetteiFunc = new FormKensaku.KetteiFuncDelegate(this.KashikataKamokuSentakuCallBack);

                    //検索ダイアログを再表示
                    ReShowDlg(dlg);

                }
                e.Handled = true;

            }
        }

        /// <summary>
        /// コードに対応する名称を補完して表示する（変わった名称は赤く表示）
        /// </summary>
        /// <param name="denpyoMapDt"></param>
        public override void SetCodeHokan(DataTable denpyoMapDt, DataTable meisaiMapDt, DataTable hinmokuDt, bool forceComplete)
        {
            // Refreshes display names from the first row of denpyoMapDt: a header name box that
            // differs is overwritten and turned red, one that matches is turned black. Only the
            // project, user and department names are compared.
            DataRow drMap = denpyoMapDt.Rows[0];

            string name;

            // プロジェクト名
            name = drMap["projectmei"].ToString();
            if (_header.textBoxProjectMei.Text != name)
            {
                _header.textBoxProjectMei.Text = name;
                _header.textBoxProjectMei.ForeColor = Color.Red;
            }
            else
            {
                _header.textBoxProjectMei.ForeColor = Color.Black;
            }

            // 担当者名称
            name = drMap["usermei"].ToString();
            if (_header.textBoxTantoshaMei.Text != name)
            {
                _header.textBoxTantoshaMei.Text = name;
                _header.textBoxTantoshaMei.ForeColor = Color.Red;
            }
            else
            {
                _header.textBoxTantoshaMei.ForeColor = Color.Black;
            }
            // 部署
            name = drMap["bushomei"].ToString();
            if (_header.textBoxBushomei.Text != name)
            {
                _header.textBoxBushomei.Text = name;
                _header.textBoxBushomei.ForeColor = Color.Red;
            }
            else
            {
                _header.textBoxBushomei.ForeColor = Color.Black;
            }
        }


        /// <summary>
        /// Recomputes subtotal rows. Amounts of kind "1" rows accumulate in grid order; each kind
        /// "3" row receives the running sum and resets it, so it covers only the lines since the
        /// previous subtotal. Example: 100 and 250 followed by a "3" row give 350; then 40 and
        /// another "3" row give 40. Rows with no kind are skipped, and other kinds add 0.
        /// </summary>
        public override void CalcKingaku()
        {
            CommonInfo ci = CommonInfo.GetInstance();

            //合計計算
            decimal kingaku = 0;

            for (int i = 0; i < this._grid.Rows.Count; i++)
            {
                decimal meisaiKingaku = 0;

                if (!CommonFuncs.IsNull(_grid["ColMeisaiKb", i].Value))
                {
                    // 1:通常明細を集計し、3:小計明細に反映する
                    if (_grid["ColMeisaiKb", i].Value.ToString() == "1")
                    {
                        // Convert.ToDecimal turns an empty (null) amount into 0.
                        meisaiKingaku = Convert.ToDecimal(_grid["ColFurikaeKingaku", i].Value);
                    }

                    kingaku += meisaiKingaku;

                    // A subtotal cell turns red when its value had to change and black when it
                    // already matched; Equals compares the boxed cell value with a decimal, so a
                    // value of any other type counts as a change.
                    if ((string)_grid["ColMeisaiKb", i].Value == "3")
                    {
                        //合計列を反映
                        if (CommonFuncs.IsNull(_grid["ColFurikaeKingaku", i].Value) || !_grid["ColFurikaeKingaku", i].Value.Equals(kingaku))
                        {
                            _grid["ColFurikaeKingaku", i].Value = kingaku;
                            _grid["ColFurikaeKingaku", i].Style.ForeColor = Color.Red;
                        }
                        else
                        {
                            _grid["ColFurikaeKingaku", i].Style.ForeColor = Color.Black;
                        }
                        kingaku = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 品目の変換後のID値を表示
        /// </summary>
        /// <param name="tokDr"></param>
        /// <param name="hin"></param>
        /// <param name="rowIdx"></param>
        public override void SetCodeHokanHinmoku(DataRow tokDr, DataRow hin, int rowIdx, bool forceComplete)
        {

        }

        /// <summary>
        /// 補完エラーを起こした項目を赤く表示する
        /// </summary>
        /// <param name="errDt"></param>
        public override void DispError(DataTable errDt)
        {
        }

        /// <summary>
        /// 伝票が見つからない商品等、補完が行われなかった行を赤くして、
        /// アラートを表示する
        /// </summary>
        /// <param name="srcHinmokuDt"></param>
        /// <param name="altDt"></param>
        public override void DispAlert(DataTable srcHinmokuDt, DataTable altDt)
        {

        }


        /// <summary>
        /// Puts the header into new-slip state: blank number, source number, project, notes and
        /// approval fields, today's date, the login user and department, and the status 新規登録中.
        /// </summary>
        protected override void ClearHeader()
        {
            CommonInfo ci = CommonInfo.GetInstance();

            _header.textBoxFurikaeNo.Text = string.Empty;
            _header.textBoxMotoDenpyoNo.Text = string.Empty;
            _header.dateTimePickerHasseibi.Value = DateTime.Today;
            _header.textBoxProjectCd.Text = string.Empty;
            _header.textBoxProjectMei.Text = string.Empty;
            _header.textBoxBiko.Text = string.Empty;
            _header.textBoxShanaiBiko.Text = string.Empty;
            _header.textBoxShoninNichiji.Text = string.Empty;
            _header.textBoxShoninshamei.Text = string.Empty;
            _header.textBoxtantoshaid.Text = ci.LoginUserId;
            _header.textBoxTantoshaMei.Text = ci.LoginUserMei;
            _header.textBoxBushoCd.Text = ci.LoginUserBushoCd;
            _header.textBoxBushomei.Text = ci.LoginUserBushoMei;
            _header.textBoxJotai.Text = "新規登録中";
            _header.Enabled = true;
        }

        /// <summary>
        /// 伝票部の項目をクリアする
        /// </summary>
        protected override void ClearDenpyo()
        {
            // Full reset used before loading and after deletion: header, grid data source, rebuilt
            // columns, MaxMeisaiGyo blank rows, approval flags, _KinoKyoka, the loaded tables and
            // the related-file menus. The row count is set only after InitMeisai has rebuilt the
            // columns.
            ClearHeader();

            NyuryokuModelCommon.ClearDataSource(_grid);

            // グリッドビュー初期化
            this.InitMeisai(this._grid);

            // 明細行数をデフォルトに
            this._grid.RowCount = MaxMeisaiGyo;

            this._ShoninFlg = false;
            this._ShoninCancelFlg = false;
            this._KinoKyoka = string.Empty;
            _loadDenpyoDt = null;
            _loadMeisaiDt = null;
            // 関連ファイルメニューを無効にする
            FormDenpyoNyuryoku dlg = (FormDenpyoNyuryoku)this.GetDenpyoNyuryokuDlg();
            dlg.ToolStripMenuItemKanrenHozon.Enabled = false;
            dlg.ToolStripMenuItemKanrenYobidashi.Enabled = false;

        }

        /// <summary>
        /// 伝票部の入力項目をデータテーブルに変換する
        /// </summary>
        /// <returns></returns>
        public override DataTable GetHeaderData()
        {
            // Builds a one-row table for dat_d_furikae. A number that does not parse, such as an
            // empty box, becomes DBNull; codes are trimmed but notes are not. The approval and
            // audit columns are declared but left unset; UpdateFurikaeDenpyo fills the approval
            // pair when a flag is set.
            DataTable dt = new DataTable("dat_d_furikae");
            dt.Columns.Add("furikaeno", typeof(decimal));
            dt.Columns.Add("denpyoshuruicd", typeof(string));
            dt.Columns.Add("motodenpyono", typeof(decimal));
            dt.Columns.Add("hasseibi", typeof(DateTime));
            dt.Columns.Add("projectcd", typeof(string));
            dt.Columns.Add("biko", typeof(string));
            dt.Columns.Add("shanaibiko", typeof(string));
            dt.Columns.Add("tantoshaid", typeof(string));
            dt.Columns.Add("bushocd", typeof(string));
            dt.Columns.Add("shoninnichiji", typeof(DateTime));
            dt.Columns.Add("shoninshaid", typeof(string));
            dt.Columns.Add("sakuseiuserid", typeof(string));
            dt.Columns.Add("sakuseinichiji", typeof(DateTime));
            dt.Columns.Add("koshinuserid", typeof(string));
            dt.Columns.Add("koshinnichiji", typeof(DateTime));

            DataRow dr = dt.NewRow();

            decimal dNum;
            if (decimal.TryParse(this._header.textBoxFurikaeNo.Text, out dNum))
            {
                dr["furikaeno"] = dNum;
            }
            else
            {
                dr["furikaeno"] = DBNull.Value;
            }

            // With no type chosen DBNull is stored, otherwise the combo's kbcd value.
            if (CommonFuncs.IsNull(this._header.comboBoxDenpyoShurui.SelectedValue))
            {
                dr["denpyoshuruicd"] = DBNull.Value;
            }
            else
            {
                dr["denpyoshuruicd"] = this._header.comboBoxDenpyoShurui.SelectedValue;
            }

            if (decimal.TryParse(this._header.textBoxMotoDenpyoNo.Text, out dNum))
            {
                dr["motodenpyono"] = dNum;
            }
            else
            {
                dr["motodenpyono"] = DBNull.Value;
            }
            dr["hasseibi"] = this._header.dateTimePickerHasseibi.Value;
            dr["projectcd"] = this._header.textBoxProjectCd.Text.Trim();
            dr["biko"] = this._header.textBoxBiko.Text;
            dr["shanaibiko"] = this._header.textBoxShanaiBiko.Text;
            dr["tantoshaid"] = this._header.textBoxtantoshaid.Text.Trim();
            dr["bushocd"] = this._header.textBoxBushoCd.Text.Trim();
            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// データテーブルから伝票部を設定する
        /// </summary>
        /// <param name="srcDt"></param>
        public override void SetHeaderData(DataTable srcDt)
        {
            // Fills the header from the first row, which must also carry the joined name columns
            // projectmei, tantoshamei, bushomei and shoninshamei; hasseibi must hold a DateTime
            // for the cast.
            DataRow dr = srcDt.Rows[0];

            _header.textBoxFurikaeNo.Text = dr["furikaeno"].ToString();
            _header.comboBoxDenpyoShurui.SelectedValue = dr["denpyoshuruicd"].ToString();
            _header.textBoxMotoDenpyoNo.Text = dr["motodenpyono"].ToString();
            _header.dateTimePickerHasseibi.Value = (DateTime)dr["hasseibi"];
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
                // Approval time is shown in the yyyy/MM/dd HH:mm:ss pattern.
                _header.textBoxShoninNichiji.Text = ((DateTime)dr["shoninnichiji"]).ToString("yyyy/MM/dd HH:mm:ss");
            }

            // The approver name is shown only when shoninshaid is present, though the text itself
            // comes from shoninshamei.
            if (dr["shoninshaid"] == DBNull.Value)
            {
                _header.textBoxShoninshamei.Text = string.Empty;
            }
            else
            {
                _header.textBoxShoninshamei.Text = dr["shoninshamei"].ToString();
            }

            _header.textBoxJotai.Text = "登録済み";
        }

        /// <summary>
        /// 明細部の入力項目をデータテーブルに変換する
        /// </summary>
        /// <returns></returns>
        public override DataTable GetMeisaiData()
        {
            DataTable dt = new DataTable("dat_m_furikae");
            dt.Columns.Add("furikaeno", typeof(decimal));
            dt.Columns.Add("gyono", typeof(decimal));
            dt.Columns.Add("oyameisaicd", typeof(string));
            dt.Columns.Add("meisaicd", typeof(string));
            dt.Columns.Add("meisaikb", typeof(string));
            dt.Columns.Add("furikaekingaku", typeof(decimal));
            dt.Columns.Add("biko", typeof(string));
            dt.Columns.Add("shanaibiko", typeof(string));
            dt.Columns.Add("furikaekarikatakamokucd", typeof(string));
            dt.Columns.Add("furikaekashikatakamokucd", typeof(string));
            dt.Columns.Add("sakuseiuserid", typeof(string));
            dt.Columns.Add("sakuseinichiji", typeof(DateTime));
            dt.Columns.Add("koshinuserid", typeof(string));
            dt.Columns.Add("koshinnichiji", typeof(DateTime));

            for (int i = 0; i < this._grid.Rows.Count; i++)
            {
                DataRow dr = dt.NewRow();

                decimal dNum;
                if (decimal.TryParse(_header.textBoxFurikaeNo.Text, out dNum))
                {
                    dr["furikaeno"] = dNum;
                }
                else
                {
                    dr["furikaeno"] = DBNull.Value;
                }
                dr["gyono"] = (i + 1);
                // Empty parent and detail codes are sent as a single space rather than null.
                if (CommonFuncs.IsNull(this._grid["ColOyaMeisaiCd", i].Value))
                {
                    dr["oyameisaicd"] = " ";
                }
                else
                {
                    dr["oyameisaicd"] = this._grid["ColOyaMeisaiCd", i].Value;
                }
                if (CommonFuncs.IsNull(this._grid["ColMeisaiCd", i].Value))
                {
                    dr["meisaicd"] = " ";
                }
                else
                {
                    dr["meisaicd"] = this._grid["ColMeisaiCd", i].Value;
                }
                // The kind is copied as is; the insert and update paths skip rows whose kind is
                // empty, which is how blank grid rows are left out.
                dr["meisaikb"] = this._grid["ColMeisaiKb", i].Value;
                // An empty amount stays DBNull instead of becoming 0.
                if (!CommonFuncs.IsNull(this._grid["ColFurikaeKingaku", i].Value))
                {
                    dr["furikaekingaku"] = Convert.ToDecimal(this._grid["ColFurikaeKingaku", i].Value);
                }
                dr["biko"] = this._grid["ColBiko", i].Value;
                dr["shanaibiko"] = this._grid["ColShanaiBiko", i].Value;

                // Kamoku columns send the codes held in the cells, not the names Dv_CellFormatting
                // displays.
                dr["furikaekarikatakamokucd"] = this._grid["ColFurikaeKarikataKamokuCd", i].Value;
                dr["furikaekashikatakamokucd"] = this._grid["ColFurikaeKashikataKamokuCd", i].Value;
                
                dt.Rows.Add(dr);
            }

            return dt;
        }

        /// <summary>
        /// データテーブルから明細部を設定する
        /// </summary>
        /// <param name="srcDt"></param>
        public override void SetMeisaiData(DataTable srcDt)
        {
            // Writes each source row into grid row gyono - 1; the grid must already have at least
            // that many rows, since the indexer throws for a row past the end. Grid rows with no
            // matching gyono keep their current contents.
            foreach (DataRow dr in srcDt.Rows)
            {
                int gyo = Convert.ToInt32(dr["gyono"]) - 1;

                // Null codes show as a single space, matching what GetMeisaiData sends for empty
                // codes.
                this._grid["ColOyaMeisaiCd", gyo].Value = (CommonFuncs.IsNull(dr["oyameisaicd"]) ? " " : dr["oyameisaicd"]);
                this._grid["ColMeisaiCd", gyo].Value = (CommonFuncs.IsNull(dr["meisaicd"]) ? " " : dr["meisaicd"]);
                this._grid["ColMeisaiKb", gyo].Value = dr["meisaikb"];
                this._grid["ColFurikaeKingaku", gyo].Value = (CommonFuncs.IsNull(dr["furikaekingaku"]) ? null : dr["furikaekingaku"]);
                this._grid["ColBiko", gyo].Value = (CommonFuncs.IsNull(dr["biko"]) ? null : dr["biko"]);
                this._grid["ColShanaiBiko", gyo].Value = (CommonFuncs.IsNull(dr["shanaibiko"]) ? null : dr["shanaibiko"]);

                this._grid["ColFurikaeKarikataKamokuCd", gyo].Value = (CommonFuncs.IsNull(dr["furikaekarikatakamokucd"]) ? null : dr["furikaekarikatakamokucd"]);
                this._grid["ColFurikaeKashikataKamokuCd", gyo].Value = (CommonFuncs.IsNull(dr["furikaekashikatakamokucd"]) ? null : dr["furikaekashikatakamokucd"]);

                // The motodenpyo* columns must exist in srcDt; both the Furikae.GetMeisai and
                // Furikae.GetTenkiMeisai results are passed in here.
                this._grid["ColMotoDenpyoKingaku", gyo].Value = (CommonFuncs.IsNull(dr["motodenpyokingaku"]) ? null : dr["motodenpyokingaku"]);
                this._grid["ColMotoDenpyoBiko", gyo].Value = (CommonFuncs.IsNull(dr["motodenpyobiko"]) ? null : dr["motodenpyobiko"]);
                this._grid["ColMotoDenpyoShanaiBiko", gyo].Value = (CommonFuncs.IsNull(dr["motodenpyoshanaibiko"]) ? null : dr["motodenpyoshanaibiko"]);
                this._grid["ColMotoDenpyoKarikataKamoku", gyo].Value = (CommonFuncs.IsNull(dr["motodenpyokarikatakamoku"]) ? null : dr["motodenpyokarikatakamoku"]);
                this._grid["ColMotoDenpyoKashikataKamoku", gyo].Value = (CommonFuncs.IsNull(dr["motodenpyokashikatakamoku"]) ? null : dr["motodenpyokashikatakamoku"]);
            }
            // Default column styles are applied once, after all rows are filled.
            NyuryokuModelCommon.SetDefaultStyleColumn(this._grid);
        }

        /// <summary>
        /// 更新・エラーチェックロジック実装クラスを取得する
        /// </summary>
        /// <returns></returns>
        public override IErrorCheck GetCheckModel()
        {
            return new CheckModelDenpyoFurikae(this);
        }

        /// <summary>
        /// 得意先CDを取得する
        /// </summary>
        /// <returns></returns>
        public override string GetTokuisakiCd()
        {
            return string.Empty;
        }

        /// <summary>
        /// 取引先CDを取得する
        /// </summary>
        /// <returns></returns>
        public override string GetTorihikisakiCd()
        {
            return string.Empty;
        }

        /// <summary>
        /// 伝票Noを取得する
        /// </summary>
        /// <returns></returns>
        public override decimal GetDenpyoNo()
        {
            decimal dNum;
            // An empty or non-numeric number box gives 0, which DenpyoUpdateFunc reads as a slip
            // not yet stored.
            if (decimal.TryParse(_header.textBoxFurikaeNo.Text, out dNum))
            {
                return dNum;
            }
            else
            {
                return 0;
            }
        }

        public override void GetKingakuGokei(out decimal zeinukiKingaku, out decimal shohizeiKingaku)
        {
            zeinukiKingaku = 0;
            shohizeiKingaku = 0;

            // 明細行
            for (int i = 0; i < this._grid.Rows.Count; i++)
            {
                if (!CommonFuncs.IsNull(_grid["ColMeisaiKb", i].Value))
                {
                    // 1:通常明細の時だけ
                    if ((string)_grid["ColMeisaiKb", i].Value == "1")
                    {
                        if (!CommonFuncs.IsNull(_grid["ColFurikaeKingaku", i].Value))
                        {
                            // The direct unboxing needs the cell to hold a decimal.
                            zeinukiKingaku += (decimal)_grid["ColFurikaeKingaku", i].Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// データテーブルから伝票Noを取得する
        /// </summary>
        /// <param name="srcDt"></param>
        /// <returns></returns>
        public override decimal GetDenpyoNoFromDataTable(DataTable srcDt)
        {
            // Returns 0 for an empty table, otherwise the first row's furikaeno, which must be a
            // decimal.
            if (srcDt.Rows.Count <= 0)
            {
                return 0;
            }
            else
            {
                return (decimal)srcDt.Rows[0]["furikaeno"];
            }
        }

        /// <summary>
        /// 移動基準モードチェック状態で次伝票を取得
        /// </summary>
        /// <returns></returns>
        protected override DataTable GetNextDenpyo()
        {
            // With the user-ID basis item checked, the next slip is looked up from the current
            // number with the login user as koshinuserid; otherwise only the current number is
            // sent. An unsaved slip sends number 0.
            CommonInfo ci = CommonInfo.GetInstance();
            FormDenpyoNyuryoku frm = this.GetDenpyoNyuryokuDlg();

            DbAccess da = DbAccess.GetInstance();
            Dictionary<string, object> para = new Dictionary<string, object>();
            if (frm.ToolStripMenuItemIdoKijunRiyoshaID.Checked)
            {
                para.Add("furikaeno", GetDenpyoNo());

                para.Add("koshinuserid", ci.LoginUserId);

                return da.ExecuteQuery("Furikae.GetAtoDenpyo", para);
            }
            else
            {
                para.Add("furikaeno", GetDenpyoNo());

                return da.ExecuteQuery("Furikae.GetAtoDenpyoNoDenpyo", para);
            }
        }

        /// <summary>
        /// 移動基準モードチェック状態で前伝票を取得
        /// </summary>
        /// <returns></returns>
        protected override DataTable GetPrevDenpyo()
        {
            // Same branching as GetNextDenpyo, using the previous-slip queries.
            CommonInfo ci = CommonInfo.GetInstance();
            FormDenpyoNyuryoku frm = this.GetDenpyoNyuryokuDlg();

            DbAccess da = DbAccess.GetInstance();
            Dictionary<string, object> para = new Dictionary<string, object>();
            if (frm.ToolStripMenuItemIdoKijunRiyoshaID.Checked)
            {
                para.Add("furikaeno", GetDenpyoNo());

                para.Add("koshinuserid", ci.LoginUserId);

                return da.ExecuteQuery("Furikae.GetMaeDenpyo", para);
            }
            else
            {
                para.Add("furikaeno", GetDenpyoNo());

                return da.ExecuteQuery("Furikae.GetMaeDenpyoNoDenpyo", para);
            }
        }

        //--------------------------------------
        // DB操作
        //--------------------------------------

        /// <summary>
        /// 登録ボタンクリック時の機能（伝票種類ごとに更新SQLを実行する）
        /// </summary>
        /// <returns></returns>
        protected override int DenpyoUpdateFunc(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // Saves the screen. Number 0 means not yet stored, so a new slip is inserted through
            // the caller's execQuery/execNonQuery; otherwise a lock row is taken, the update runs
            // and the lock is released. Returns 0 on both paths; failures surface as
            // ApplicationException.
            DbAccess dba = DbAccess.GetInstance();
            CommonInfo ci = CommonInfo.GetInstance();

            decimal denpyoNo = this.GetDenpyoNo();

            // 伝票Noが０の時は未登録。すでに登録済みの伝票Noの場合は更新
            if (denpyoNo == decimal.Zero)
            {
                // 登録
                int dpupdcnt = this.InsertFurikaeDenpyo(execQuery, execNonQuery);
                if (dpupdcnt <= 0)
                {
                    throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                }
                MessageBox.Show("振替伝票を新規作成しました。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                //更新

                // 排他テーブル登録
                CommonDbFunc.HaitaInfo haita = new CommonDbFunc.HaitaInfo();
                // The lock row identifies this slip by type, number and function code, with a
                // single space as TokuisakiCd.
                haita.HaitaKb = CommonDbFunc.EnumHaitaKb.DenpyoNyuryoku;
                haita.DenpyoShuruiCd = DenpyoShuruiCd;
                haita.DenpyoNo = new decimal[]{denpyoNo};
                haita.TokuisakiCd = " ";
                haita.KinoCd = GetKinoCd();

                // The lock is inserted through dba.TransactionExecute, so it does not share the
                // update's execQuery/execNonQuery; zero inserted rows means another user holds the
                // lock, and the save stops before anything is changed.
                int haitaCount = dba.TransactionExecute(
                       delegate(DbAccess.ExecQueryDelegate execq, DbAccess.ExecNonQueryDelegate execnonq)
                       {
                           return CommonDbFunc.InsertHaita(execq, execnonq, haita);
                       });

                if (haitaCount <= 0)
                {
                    throw new ApplicationException("他のユーザーが更新中です。伝票の内容が変更されているかもしれないため、本伝票を再度読み込みなおしてください。");
                }

                try
                {
                    // 更新処理
                    int count = this.UpdateFurikaeDenpyo(execQuery, execNonQuery);
                    // The finally block deletes the lock whether the update succeeds or throws, so
                    // a failed save does not leave the slip locked.
                    if (count <= 0)
                    {
                        throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                    }
                }
                finally
                {
                    // 排他解除
                    dba.TransactionExecute(
                           delegate(DbAccess.ExecQueryDelegate execq, DbAccess.ExecNonQueryDelegate execnonq)
                           {
                               return CommonDbFunc.DeleteHaita(execq, execnonq, haita);
                           });
                }

                // 操作ログ
                CommonDbFunc.InsertSosaLog(this.GetKinoCd(),
                    CommonDbFunc.EnumSosaKb.Toroku,
                    string.Format("振替No.{0}", denpyoNo),
                    1);

                // The operation log entry is written only on the update path, after the lock is
                // released.
                MessageBox.Show("振替伝票を更新しました。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);


            }
            return 0;
        }

        public override DataSet DeleteDenpyo()
        {
            // Deletes the current slip after confirmation; Cancel returns null without touching
            // the database, and the method also returns null after a delete.
            if (MessageBox.Show("振替伝票を削除してもよろしいですか？", this.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return null;
            }

            DbAccess dba = DbAccess.GetInstance();
            CommonInfo ci = CommonInfo.GetInstance();

            // 排他のために伝票Noを退避
            decimal denpyoNo = this.GetDenpyoNo();

            // 排他テーブル登録
            CommonDbFunc.HaitaInfo haita = new CommonDbFunc.HaitaInfo();
            haita.HaitaKb = CommonDbFunc.EnumHaitaKb.DenpyoNyuryoku;
            haita.DenpyoShuruiCd = DenpyoShuruiCd;
            haita.DenpyoNo = new decimal[] { denpyoNo };
            haita.TokuisakiCd = " ";

            int haitaCount = dba.TransactionExecute(
                   delegate(DbAccess.ExecQueryDelegate execq, DbAccess.ExecNonQueryDelegate execnonq)
                   {
                       return CommonDbFunc.InsertHaita(execq, execnonq, haita);
                   });

            // Zero inserted lock rows means someone else is editing the slip, so nothing is
            // deleted.
            if (haitaCount <= 0)
            {
                throw new ApplicationException("他のユーザーが更新中です。伝票の内容が変更されているかもしれないため、本伝票を再度読み込みなおしてください。");
            }

            try
            {
                // 伝票Noが取得できた場合は伝票を削除
                int dpdelcnt = dba.TransactionExecute(this.DeleteFurikaeDenpyo);
                // DeleteFurikaeDenpyo runs as one transaction through TransactionExecute and
                // throws on its own if the header row is already gone.
                if (dpdelcnt <= 0)
                {
                    throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                }

                // 操作ログ
                CommonDbFunc.InsertSosaLog(this.GetKinoCd(),
                    CommonDbFunc.EnumSosaKb.Sakujo,
                    string.Format("振替No.{0}", denpyoNo),
                    1);

                //画面クリア
                this.ClearDenpyo();

                //メッセージボックス

                MessageBox.Show("振替伝票を削除しました。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // 排他解除
                dba.TransactionExecute(
                       delegate(DbAccess.ExecQueryDelegate execq, DbAccess.ExecNonQueryDelegate execnonq)
                       {
                           // The lock is released even when the delete or the log write throws.
                           return CommonDbFunc.DeleteHaita(execq, execnonq, haita);
                       });
            }
            return null;
        }

        /// <summary>
        /// 振替伝票新規登録
        /// </summary>
        /// <returns></returns>
        private int InsertFurikaeDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // Inserts a new slip. The number comes from Furikae.GetFurikaeNo, is written into each
            // detail row, and reaches the number box only after the header insert succeeds, so a
            // failure leaves the screen in new-slip state.
            Dictionary<string, object> para = new Dictionary<string, object>();

            DataTable headerDt = GetHeaderData();

            DataTable meisaiDt = GetMeisaiData();

            // 振替伝票Noの採番
            decimal denpyono = Convert.ToDecimal(execQuery("Furikae.GetFurikaeNo", para).Rows[0][0]);

            // 明細データセット（ParameterのHashtableを作成する）
            foreach (DataRow dr in meisaiDt.Rows)
            {
                dr["furikaeno"] = denpyono;
                para.Clear();

                // Rows with an empty kind (blank grid rows) and kind "9" rows are not inserted;
                // each other row becomes one Furikae.InsertMeisai call with all columns as
                // parameters.
                if (!CommonFuncs.IsNull(dr["meisaikb"]) && !(string.IsNullOrEmpty(dr["meisaikb"].ToString())))
                {
                    string meisaiKb = dr["meisaikb"].ToString();
                    // 9:削除明細は登録しない
                    if (meisaiKb != "9")
                    {
                        foreach (DataColumn c in meisaiDt.Columns)
                        {
                            if (c.ColumnName == "furikaekingaku")
                            {
                                if (CommonFuncs.IsNull(dr[c.ColumnName]))
                                {
                                    para.Add(c.ColumnName, dr[c.ColumnName]);
                                }
                                else
                                {
                                    // Amounts are rounded to two decimals with decimal.Round,
                                    // which rounds halves to even: 10.125 becomes 10.12 and 10.135
                                    // becomes 10.14.
                                    para.Add(c.ColumnName, decimal.Round((Decimal)dr[c.ColumnName], 2));
                                }
                            }
                            else
                            {
                                para.Add(c.ColumnName, dr[c.ColumnName]);
                            }
                        }
                        // Login-user parameters are added by SetParameterLoginUser before each
                        // statement.
                        NyuryokuModelCommon.SetParameterLoginUser(para);
                        int dpupdcnt0 = execNonQuery("Furikae.InsertMeisai", para);
                        // A detail insert that affects no row aborts the whole save with an
                        // exception.
                        if (dpupdcnt0 <= 0)
                        {
                            throw new ApplicationException("他のユーザーと振替明細の追加が競合しました。再度登録してください。");
                        }
                    }
                }
            }

            // ヘッダデータセット（ParameterのHashtableを作成する）
            para.Clear();
            // Header parameters come unchanged from GetHeaderData's single row and are inserted
            // after all details.
            foreach (DataColumn c in headerDt.Columns)
            {
                para.Add(c.ColumnName, headerDt.Rows[0][c.ColumnName]);
            }
            NyuryokuModelCommon.SetParameterLoginUser(para);

            // 更新SQL
            int dpupdcnt = execNonQuery("Furikae.InsertDenpyo", para);
            if (dpupdcnt <= 0)
            {
                throw new ApplicationException("他のユーザーと振替伝票の追加が競合しました。再度登録してください。");
            }

            // Storing the new number makes GetDenpyoNo non-zero, so the next save on this screen
            // updates instead of inserting.
            _header.textBoxFurikaeNo.Text = denpyono.ToString();

            // Returns 1 on success; every failure throws instead.
            return 1;
        }

        /// <summary>
        /// 振替伝票更新
        /// </summary>
        /// <returns></returns>
        private int UpdateFurikaeDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // Updates a stored slip. The approval flags decide the approval columns: _ShoninFlg
            // stamps the current time and login user, _ShoninCancelFlg clears both, and _ShoninFlg
            // takes precedence if both are set.
            CommonInfo ci = CommonInfo.GetInstance();

            Dictionary<string, object> para = new Dictionary<string, object>();

            DataTable headerDt = GetHeaderData();

            DataTable meisaiDt = GetMeisaiData();

            //承認チェックが入っているとき
            if (_ShoninFlg)
            {
                headerDt.Rows[0]["shoninnichiji"] = DateTime.Now;
                headerDt.Rows[0]["shoninshaid"] = ci.LoginUserId;
            }
            // 承認取り消しチェックが入っているとき
            else if (_ShoninCancelFlg)
            {
                headerDt.Rows[0]["shoninnichiji"] = DBNull.Value;
                headerDt.Rows[0]["shoninshaid"] = DBNull.Value;
            }
            // 明細データセット（ParameterのHashtableを作成する）
            foreach (DataRow dr in meisaiDt.Rows)
            {
                // Each detail row with a kind is written separately: kind "9" is deleted, any
                // other kind is updated and inserted only if the update matched no row, and an
                // insert that also matches none aborts the save. Rows with an empty kind are
                // skipped.
                if (!CommonFuncs.IsNull(dr["meisaikb"]) && !(string.IsNullOrEmpty(dr["meisaikb"].ToString())))
                {
                    para.Clear();
                    foreach (DataColumn c in meisaiDt.Columns)
                    {
                        para.Add(c.ColumnName, dr[c.ColumnName]);
                    }

                    //NULLだったら半角スペースを入れる
                    para["oyameisaicd"] = (CommonFuncs.IsNull(para["oyameisaicd"]) ? " " : para["oyameisaicd"]);
                    // Null codes are replaced by a single space, matching how rows are stored on
                    // insert.
                    para["meisaicd"] = (CommonFuncs.IsNull(para["meisaicd"]) ? " " : para["meisaicd"]);

                    NyuryokuModelCommon.SetParameterLoginUser(para);

                    if (!CommonFuncs.IsNull(dr["meisaikb"]) && !(string.IsNullOrEmpty(dr["meisaikb"].ToString())))
                    {
                        // 更新SQL
                        if (dr["meisaikb"].ToString() == "9")
                        {
                            // The delete count is not checked, so deleting a kind "9" line that
                            // was never stored goes through without error.
                            execNonQuery("Furikae.DeleteMeisai", para);
                        }
                        else if (execNonQuery("Furikae.UpdateMeisai", para) <= 0
                            && execNonQuery("Furikae.InsertMeisai", para) <= 0)
                        {
                            throw new ApplicationException("他のユーザーと振替明細の更新が競合しました。再度登録してください。");
                        }
                    }
                }
            }

            // ヘッダデータセット（ParameterのHashtableを作成する）
            para.Clear();
            // The header is updated last, and zero affected rows throws.
            foreach (DataColumn c in headerDt.Columns)
            {
                para.Add(c.ColumnName, headerDt.Rows[0][c.ColumnName]);
            }
            NyuryokuModelCommon.SetParameterLoginUser(para);

            // 更新SQL
            int dpupdcnt = execNonQuery("Furikae.UpdateDenpyo", para);
            if (dpupdcnt <= 0)
            {
                throw new ApplicationException("他のユーザーと振替伝票の更新が競合しました。再度登録してください。");
            }

            return 1;
        }

        /// <summary>
        /// 振替伝票削除
        /// </summary>
        /// <returns></returns>
        private int DeleteFurikaeDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // Deletes by the current number: the header first (no row means already deleted, which
            // throws), then every detail line, then both data-linkage history tables stamped with
            // the login user.
            Dictionary<string, object> para = new Dictionary<string, object>();

            // 伝票No
            para.Add("furikaeno", GetDenpyoNo());

            //ヘッダ削除
            if (execNonQuery("Furikae.DeleteDenpyo", para) <= 0)
            {
                throw new ApplicationException("他のユーザーによりすでに削除済みです。");
            }

            // 明細削除
            execNonQuery("Furikae.DeleteAllMeisai", para);

            //ユーザーIDはログインユーザー
            CommonInfo ci = CommonInfo.GetInstance();
            // koshinuserid is added only after the deletes, so only the two history updates
            // receive it.
            para.Add("koshinuserid", ci.LoginUserId);

            //データ連携用履歴の更新
            execNonQuery("Furikae.UpdateSakujoDRireki", para);

            //データ連携用明細履歴の更新
            execNonQuery("Furikae.UpdateSakujoMRireki", para);

            return 1;
        }

        protected override void HinmokuSentakuCallBack(System.Data.DataSet hinmokuDs)
        {
            // 振替伝票では品目検索ダイアログから操作されることがないはず
        }
    }
}
