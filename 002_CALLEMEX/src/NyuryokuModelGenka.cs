/*
 * Drives the entry screen for GENKA documents, moving data between a header control, a detail grid
 * and database queries named under Genka. LoadDenpyo clears the screen, reads the header and
 * detail rows, keeps copies of both as the loaded snapshot and pushes them into the controls.
 * GetHeaderData and GetMeisaiData turn the controls back into tables for the insert, update and
 * print paths. Saving goes through DenpyoUpdateFunc, which inserts when the number box holds no
 * number and otherwise updates under a lock record released in a finally block; deleting follows
 * the same lock pattern. CalcKingaku and SetCodeHokan recompute amounts and fill names and account
 * codes, colouring changed cells red, using lookup dictionaries that InitMeisai fills once while
 * they are empty.
 */
using Zennetia;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace CALLEMEX
{

    public class NyuryokuModelGenka : NyuryokuModelJuchu
    {

        /// <summary>
        /// Document-type code used as the type in lock records, in the print history entry and as
        /// the denpyoshuruicd parameter of the journal query in InitMeisai; the journal keys built
        /// by GetDenpyoShiwakeKey carry the same GENKA_ prefix.
        /// </summary>
        public const string DenpyoShuruiCd = "GENKA";

        /// <summary>
        /// Header control shared by the header methods: GetDenpyoHeaderLayout hands it to the entry
        /// dialog, and ClearHeader, GetHeaderData, SetHeaderData, the selection callbacks and
        /// SetCodeHokan read or write its text boxes directly.
        /// </summary>
        HeaderNyuryokuGenka _header = new HeaderNyuryokuGenka();
        /// <summary>
        /// Saved column widths for this function code and login user: loaded in InitHeader,
        /// replaced when the user records widths, and applied at the end of InitMeisai so they
        /// override the fixed widths set there.
        /// </summary>
        private CommonFuncs.RetsuhabaInfo _retsuhaba;

        //機能コード Genka_機能名
        public override string GetKinoCd()
        {
            // Function code used as the key for saved column widths, for operation-log entries,
            // for the report choice dialog and for the lock record on update.
            return "I000000001";
        }

        protected override string GetDenpyoShuruiCd()
        {
            return DenpyoShuruiCd;
        }

        public override string Title
        {
            get { return "原価入力"; }
        }
        protected override string DenpyoMei => "原価";

        public override UserControl GetDenpyoHeaderLayout()
        {
            // Returns the same instance on every call, so the dialog hosts exactly the control
            // whose fields this class reads and writes.
            return this._header;
        }

        /// <summary>
        /// Fills the login user and department into the header, attaches key and double-click
        /// handlers to the number, project, staff and department boxes and click handlers to the
        /// shared dialog's menu, then clears the header and loads saved column widths.
        /// </summary>
        public override void InitHeader()
        {
            // ログインユーザーの取得
            CommonInfo commonInfo = CommonInfo.GetInstance();

            // ログインユーザー情報を設定
            _header.textBoxtantoshaid.Text = commonInfo.LoginUserId;
            _header.textBoxTantoshaMei.Text = commonInfo.LoginUserMei;
            _header.textBoxBushoCd.Text = commonInfo.LoginUserBushoCd;
            _header.textBoxBushomei.Text = commonInfo.LoginUserBushoMei;

            //TextBoxイベント登録
            _header.textBoxGenkaNo.KeyDown += TextBoxGenkaNo_KeyDown;
            _header.textBoxGenkaNo.DoubleClick += TextBoxGenkaNo_DoubleClick;
            _header.textBoxProjectCd.KeyDown += TextBoxProjectCd_KeyDown;
            _header.textBoxProjectCd.DoubleClick += TextBoxProjectCd_DoubleClick;
            _header.textBoxtantoshaid.KeyDown += TextBoxtantoshaid_KeyDown;
            _header.textBoxtantoshaid.DoubleClick += TextBoxtantoshaid_DoubleClick;
            _header.textBoxBushoCd.KeyDown += TextBoxBushoCd_KeyDown;
            _header.textBoxBushoCd.DoubleClick += TextBoxBushoCd_DoubleClick;
            // The menu belongs to the shared entry dialog returned by GetDenpyoNyuryokuDlg; in
            // this class the two link items start disabled, are enabled in LoadDenpyo and are
            // disabled again in ClearDenpyo, so they are usable only while a stored document is on
            // screen.
            FormDenpyoNyuryoku nyuryokuDlg = GetDenpyoNyuryokuDlg();
            nyuryokuDlg.ToolStripMenuItemErrorCheck.Click += ToolStripMenuItemErrorCheck_Click;
            nyuryokuDlg.ToolStripMenuItemToroku.Click += ToolStripMenuItemToroku_Click;
            nyuryokuDlg.ToolStripMenuItemDenpyoKensaku.Click += ToolStripMenuItemDenpyoKensaku_Click1;
            nyuryokuDlg.ToolStripMenuItemHenshuKaishi.Click += ToolStripMenuItemHenshuKaishi_Click;
            nyuryokuDlg.ToolStripMenuItemInsertRow.Click += ToolStripMenuItemInsertRow_Click;
            nyuryokuDlg.ToolStripMenuItemSansho.Click += ToolStripMenuItemSansho_Click;
            nyuryokuDlg.ToolStripMenuItemShinki.Click += ToolStripMenuItemShinki_Click;
            nyuryokuDlg.ToolStripMenuItemFukusha.Click += ToolStripMenuItemFukusha_Click1;
            nyuryokuDlg.ToolStripMenuItemSakujo.Click += ToolStripMenuItemSakujo_Click;
            nyuryokuDlg.ToolStripMenuItemShonin.Click += ToolStripMenuItemShonin_Click;
            nyuryokuDlg.ToolStripMenuItemShoninTorikeshi.Click += ToolStripMenuItemShoninTorikeshi_Click;
            nyuryokuDlg.ToolStripMenuItemInsatsu.Click += ToolStripMenuItemInsatsu_Click;
            nyuryokuDlg.ToolStripMenuItemHyojiMaeDenpyo.Click += ToolStripMenuItemHyojiMaeDenpyo_Click;
            nyuryokuDlg.ToolStripMenuItemHyojiAtoDenpyo.Click += ToolStripMenuItemHyojiAtoDenpyo_Click;
            nyuryokuDlg.ToolStripMenuItemIdoKijunRiyoshaID.Click += ToolStripMenuItemIdoKijunRiyoshaID_Click;
            nyuryokuDlg.ToolStripMenuItemIdoKijunTorihikisakiCd.Click += ToolStripMenuItemIdoKijunTorihikisakiCd_Click;
            nyuryokuDlg.toolStripMenuItemRetsuhaba.Click += ToolStripMenuItemRetsuhaba_Click;
            nyuryokuDlg.ToolStripMenuItemKanrenHozon.Click += ToolStripMenuItemKanrenHozon_Click;
            nyuryokuDlg.ToolStripMenuItemKanrenHozon.Enabled = false;
            nyuryokuDlg.ToolStripMenuItemKanrenYobidashi.Click += ToolStripMenuItemKanrenYobidashi_Click;
            nyuryokuDlg.ToolStripMenuItemKanrenYobidashi.Enabled = false;
            nyuryokuDlg.ToolStripMenuItemJuchuTenki.Visible = false;
            nyuryokuDlg.KeyDown += NyuryokuDlg_KeyDown;
            nyuryokuDlg.FormClosed += NyuryokuDlg_FormClosed;

            // ClearHeader rewrites the login user fields set above and also sets the posting date
            // and status text, so the header starts in the new-entry state.
            ClearHeader();

            {
                //列幅記録情報の読み込み
                CommonInfo commonInfo2 = CommonInfo.GetInstance();
                // Widths are read under this function code, the login user and the key "nyuryoku";
                // InitMeisai applies whatever _retsuhaba holds when it runs.
                _retsuhaba = CommonFuncs.LoadGridRetsuhaba(GetKinoCd(), commonInfo2.LoginUserId, "nyuryoku");
            }
        }

        /// <summary>
        /// Captures the current grid's widths under the same function code, user and key that
        /// InitHeader loads from, saves them and keeps them in _retsuhaba so the next InitMeisai,
        /// run by every ClearDenpyo, reapplies them. If reading the widths throws, _retsuhaba keeps
        /// its old value; if saving throws, it already holds the new widths.
        /// </summary>
        private void ToolStripMenuItemRetsuhaba_Click(object sender, EventArgs e)
        {
            try
            {
                // 列幅を記録する
                CommonInfo commonInfo = CommonInfo.GetInstance();
                _retsuhaba = CommonFuncs.GetGridRetsuhaba(GetKinoCd(), commonInfo.LoginUserId, "nyuryoku", _grid);
                CommonFuncs.SaveGridRetsuhaba(_retsuhaba);
                MessageBox.Show("列幅を記録しました。", Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Turns the document on screen into a new one after confirmation: the number box, the
        /// UriageNo box and every row's detail code are blanked while all other values stay. With
        /// the number blank GetDenpyoNo returns zero, so the next save takes the insert path and
        /// gets a fresh number.
        /// </summary>
        private void ToolStripMenuItemFukusha_Click1(object sender, EventArgs e)
        {
            // 伝票複写
            if (MessageBox.Show("複写します。よろしいですか？", Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // 原価情報のクリア
            HeaderNyuryokuGenka h = _header;
            h.textBoxGenkaNo.Text = string.Empty;
            h.textBoxUriageNo.Text = string.Empty;

            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                _grid["ColMeisaiCd", i].Value = null;
            }
        }

        /// <summary>
        /// Opens the shared document search with LoadDenpyo(DataSet) as its decision callback, the
        /// same as double-click and F3 on the number box.
        /// </summary>
        private void ToolStripMenuItemDenpyoKensaku_Click1(object sender, EventArgs e)
        {
            CallemexMainDlg.DlgGenkaKensaku.KetteiFunc = new FormKensaku.KetteiFuncDelegate(LoadDenpyo);
            ReShowDlg(CallemexMainDlg.DlgGenkaKensaku);
        }

        //印刷
        protected override void ToolStripMenuItemInsatsu_Click(object sender, EventArgs e)
        {
            // 画面上の原価伝票
            DataTable headerDt = GetHeaderData();
            // Printing compares the screen with the snapshot taken by LoadDenpyo and refuses when
            // there is no snapshot or when IsHenko reports a change, so the report, which is built
            // from the snapshot tables rather than the screen, matches what is stored.
            DataTable meisaiDt = GetMeisaiData();
            if (_loadDenpyoDt == null || _loadMeisaiDt == null)
            {
                MessageBox.Show("伝票を呼出し後に再度実行してください。", Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string henkoChk;
            if (IsHenko(headerDt, meisaiDt, out henkoChk))
            {
                MessageBox.Show("伝票が変更されています。保存後または再度呼出し後に再度実行してください。", Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Only the first header row is read; GetHeaderData builds exactly one.
            DataRow headerDr = headerDt.Rows[0];

            // The report choice dialog is opened for this function code and the report kind
            // Mitsumorisho with a single-space partner code; cancelling ends printing before
            // anything is written or logged.
            FormSelectChohyo selectChohyo = new FormSelectChohyo();
            selectChohyo.KinoCd = GetKinoCd();
            selectChohyo.ChohyoKb = CommonDbFunc.EnumChohyoKb.Mitsumorisho;
            selectChohyo.TorihikisakiCd = " ";
            if (selectChohyo.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            CommonInfo commonInfo = CommonInfo.GetInstance();

            //Excel起動
            ExcelCtrlClass2 xls = new ExcelCtrlClass2();
            try
            {
                //ファイル出力
                CALLEMEX.Print.OutputReportToExcel output = new CALLEMEX.Print.OutputReportToExcel();
                string outputPath;
                // The report is written from the snapshot header row and detail table, and the
                // written file's path comes back in outputPath for the completion message and for
                // opening the file at the end.
                output.OutputExcel(selectChohyo.SelectedFileName, selectChohyo.ChohyoKb, _loadDenpyoDt.Rows[0], _loadMeisaiDt, out outputPath, "");
                MessageBox.Show("ファイル出力が完了しました。" + outputPath, Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // SOSAログ出力
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Print, string.Format("伝票No.{0}", GetDenpyoNo()), 1);

                //帳票発行情報登録
                decimal chohyoNo = GetChohyoNo();
                // Department, staff, base date and approval values come from the screen row built
                // by GetHeaderData, which IsHenko has just found equal to the snapshot; the cast
                // to DateTime needs the field named by GetDenpyoKijunbiField to hold a date.
                CommonDbFunc.ChohyoHakkoInfo chInfo = new CommonDbFunc.ChohyoHakkoInfo()
                {
                    Bushocd = headerDr["bushocd"].ToString(),
                    Chohyokb = selectChohyo.ChohyoKb,
                    Chohyono = System.Convert.ToDecimal(chohyoNo),
                    Hakkonichiji = DateTime.Now,
                    Hakkoriyu = string.Empty,
                    Hakkosha = commonInfo.LoginUserId,
                    Kijunbi = (DateTime)headerDr[GetDenpyoKijunbiField()],
                    Shoninnichiji = CommonFuncs.IsNull(headerDr["shoninnichiji"]) ? (DateTime?)null : (DateTime)headerDr["shoninnichiji"]
                };
                chInfo.Shoninshaid = CommonFuncs.IsNull(headerDr["shoninshaid"]) ? null : headerDr["shoninshaid"].ToString();
                chInfo.Tantoshaid = headerDr["tantoshaid"].ToString();
                // Links the history entry to this document number, the snapshot's rirekino
                // converted to decimal and the GENKA type code.
                CommonDbFunc.InsertChohyoHakkoRirekiAndUchiwake(chInfo, GetDenpyoNo(), System.Convert.ToDecimal(_loadDenpyoDt.Rows[0]["rirekino"]), GetDenpyoShuruiCd());

                // 出力したファイルを開く
                CommonFuncs.StartUpShell(outputPath);
            }
            catch (Exception ex)
            {
                // A failure at any step after the report dialog, including logging or history
                // insertion after the file was written, is shown with its stack trace and the
                // remaining steps are skipped.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Excel is shut down in finally so it is closed whether output succeeded or
                // failed.
                if (xls != null)
                {
                    xls.Quit();
                    xls = null;
                }
            }
        }

        /// <summary>
        /// Double-click on the number box opens the same document search as F3 and the menu item.
        /// </summary>
        private void TextBoxGenkaNo_DoubleClick(object sender, EventArgs e)
        {
            CallemexMainDlg.DlgGenkaKensaku.KetteiFunc = new FormKensaku.KetteiFuncDelegate(LoadDenpyo);
            ReShowDlg(CallemexMainDlg.DlgGenkaKensaku);
        }

        //原価番号のキーダウンイベント
        private void TextBoxGenkaNo_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only F3 pressed alone opens the search; Shift+F3,
            // for example, does not.
            if (e.KeyData == Keys.F3)
            {
                // 原価検索
                CallemexMainDlg.DlgGenkaKensaku.KetteiFunc = new FormKensaku.KetteiFuncDelegate(LoadDenpyo);
                ReShowDlg(CallemexMainDlg.DlgGenkaKensaku);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Search callback: reads genkano from the first row of the first table and loads that
        /// document; a null set or an empty first table does nothing. The cast needs genkano to
        /// arrive as a decimal.
        /// </summary>
        protected override void LoadDenpyo(DataSet srcDs)
        {
            if (srcDs == null || srcDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            DataRow dr = srcDs.Tables[0].Rows[0];
            LoadDenpyo((decimal)dr["genkano"]);
        }

        /// <summary>
        /// Department callback: copies code and name from the first selected row into the header; a
        /// null or empty selection leaves the header unchanged.
        /// </summary>
        protected override void BushoSelectCallback(DataSet selDs)
        {
            if (selDs == null || selDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            DataRow dr = selDs.Tables[0].Rows[0];
            _header.textBoxBushoCd.Text = (string)dr["bushocd"];
            _header.textBoxBushomei.Text = (string)dr["bushomei"];
        }

        /// <summary>
        /// Choosing a staff member also overwrites the department code and name with that person's
        /// department from the same row.
        /// </summary>
        protected override void TantoshaSelectCallback(DataSet selDs)
        {
            if (selDs == null || selDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            DataRow dr = selDs.Tables[0].Rows[0];
            _header.textBoxtantoshaid.Text = (string)dr["userid"];
            _header.textBoxTantoshaMei.Text = (string)dr["usermei"];
            _header.textBoxBushoCd.Text = (string)dr["bushocd"];
            _header.textBoxBushomei.Text = (string)dr["bushomei"];
        }

        /// <summary>
        /// Project callback: copies projectcd and projectmei from the first selected row; an empty
        /// selection is ignored.
        /// </summary>
        protected override void ProjectSelectCallback(DataSet selDs)
        {
            if (selDs == null || selDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            DataRow dr = selDs.Tables[0].Rows[0];
            _header.textBoxProjectCd.Text = (string)dr["projectcd"];
            _header.textBoxProjectMei.Text = (string)dr["projectmei"];
        }

        //借方科目検索のコールバック
        protected virtual void KarikataKamokuSentakuCallBack(DataSet kamokuDs)
        {
            // Passes the debit-account column and the kamokucd field to the base SetSentakuchi;
            // Dv_KeyDown wires this as the account search callback when F3 is pressed in that
            // column.
            base.SetSentakuchi("ColGenkaKarikataKamokuCd", "kamokucd", kamokuDs);
        }

        //貸方科目検索のコールバック
        protected virtual void KashikataKamokuSentakuCallBack(DataSet kamokuDs)
        {
            // Counterpart for the credit-account column, wired by F3 in ColGenkaKashikataKamokuCd.
            base.SetSentakuchi("ColGenkaKashikataKamokuCd", "kamokucd", kamokuDs);
        }

        //ロード
        protected override void LoadDenpyo(decimal genkaNo)
        {
            // ClearDenpyo runs first so the grid is rebuilt with MaxMeisaiGyo blank rows before
            // SetMeisaiData writes rows by gyono, and the old snapshot and approval flags are
            // reset.
            ClearDenpyo();
            // The search's callback is dropped and its panel hidden if it has a dock state, so
            // further picks in it do nothing until a search handler assigns KetteiFunc again.
            CallemexMainDlg.DlgGenkaKensaku.KetteiFunc = null;
            if (CallemexMainDlg.DlgGenkaKensaku.DockState != DockState.Unknown)
            {
                CallemexMainDlg.DlgGenkaKensaku.DockState = DockState.Hidden;
            }

            Dictionary<string, object> dicParam = new Dictionary<string, object>();
            dicParam.Add("genkano", genkaNo);
            DbAccess daccess = DbAccess.GetInstance();
            DataTable headerDt = daccess.ExecuteQuery("Genka.GetDenpyo", dicParam);
            // Copies are kept as the loaded snapshot that printing and IsHenko compare against and
            // that the print history reads, separate from the tables the controls are filled from
            // below.
            _loadDenpyoDt = headerDt.Copy();
            DataTable meisaiDt = daccess.ExecuteQuery("Genka.GetMeisai", dicParam);
            _loadMeisaiDt = meisaiDt.Copy();
            SetHeaderData(headerDt);
            SetMeisaiData(meisaiDt);
            FormDenpyoNyuryoku dlg = GetDenpyoNyuryokuDlg();
            // Link save and link call become available once a stored document is on screen.
            dlg.ToolStripMenuItemKanrenHozon.Enabled = true;
            dlg.ToolStripMenuItemKanrenYobidashi.Enabled = true;
        }

        //明細のカラムを設定します
        public override void InitMeisai(DataGridView dv)
        {
            // Keeps the grid for every other method and rebuilds it from scratch: existing rows
            // and columns are removed and the detail columns are added under the names
            // GetMeisaiData, SetMeisaiData and CalcKingaku address. ClearDenpyo calls this on
            // every clear, so each step here has to tolerate repeated runs.
            _grid = dv;
            //既存の行と列を削除
            NyuryokuModelCommon.ClearGridRowColumn(dv);

            dv.Columns.Add("ColOyaMeisaiCd", "親明細CD");
            dv.Columns["ColOyaMeisaiCd"].Width = 55;

            dv.Columns.Add("ColMeisaiCd", "明細CD");
            dv.Columns["ColMeisaiCd"].Width = 55;

            dv.Columns.Add("ColMeisaiKb", "明細区分");
            dv.Columns["ColMeisaiKb"].Width = 60;

            dv.Columns.Add("ColHinmokuCd", "品目CD");
            dv.Columns["ColHinmokuCd"].Width = 100;

            dv.Columns.Add("ColHinmei", "品名");
            dv.Columns["ColHinmei"].Width = 210;

            dv.Columns.Add("ColKikaku", "規格");
            dv.Columns["ColKikaku"].Width = 120;

            dv.Columns.Add("ColKataban", "型番");
            dv.Columns["ColKataban"].Width = 100;

            dv.Columns.Add("ColLotNo", "ロットNo");
            dv.Columns["ColLotNo"].Width = 60;

            dv.Columns.Add("ColNisugata", "荷姿");
            dv.Columns["ColNisugata"].Width = 50;

            dv.Columns.Add("ColSuryo", "数量");
            dv.Columns["ColSuryo"].Width = 70;
            // Quantity, unit price and amount are typed decimal so edited cells hold decimals that
            // CalcKingaku can cast; quantity and price display two decimals, e.g. 1234.5 shows as
            // 1,234.50.
            dv.Columns["ColSuryo"].ValueType = typeof(decimal);
            dv.Columns["ColSuryo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColSuryo"].DefaultCellStyle.Format = "#,0.00";

            dv.Columns.Add("ColTani", "単位");
            dv.Columns["ColTani"].Width = 40;

            dv.Columns.Add("ColTanka", "単価");
            dv.Columns["ColTanka"].Width = 100;
            dv.Columns["ColTanka"].ValueType = typeof(decimal);
            dv.Columns["ColTanka"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColTanka"].DefaultCellStyle.Format = "#,0.00";

            dv.Columns.Add("ColKingaku", "金額");
            dv.Columns["ColKingaku"].Width = 100;
            dv.Columns["ColKingaku"].ValueType = typeof(decimal);
            dv.Columns["ColKingaku"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Amounts display with no decimals, so 1234.5 shows as 1,235 while the cell keeps
            // 1234.5.
            dv.Columns["ColKingaku"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColBiko", "備考");
            dv.Columns["ColBiko"].Width = 100;

            dv.Columns.Add("ColShanaiBiko", "社内備考");
            dv.Columns["ColShanaiBiko"].Width = 100;

            dv.Columns.Add("ColGenkaKarikataKamokuCd", "借方科目");
            dv.Columns["ColGenkaKarikataKamokuCd"].Width = 70;

            dv.Columns.Add("ColGenkaKashikataKamokuCd", "貸方科目");
            dv.Columns["ColGenkaKashikataKamokuCd"].Width = 70;

            // Users cannot add or delete rows, so the row count stays at what ClearDenpyo sets,
            // and blank rows are recognised by an empty detail kind.
            dv.AllowUserToAddRows = false;
            dv.AllowUserToDeleteRows = false;
            dv.AllowUserToResizeRows = false;
            dv.AutoGenerateColumns = false;

            dv.RowsDefaultCellStyle.BackColor = Color.Snow;
            dv.AlternatingRowsDefaultCellStyle.BackColor = Color.Ivory;
            dv.EnableHeadersVisualStyles = false;

            //ヘッダーに入力必須の背景色を指定
            DataGridViewCellStyle ss = new DataGridViewCellStyle() { BackColor = Color.White };
            // Required columns get a white header; EnableHeadersVisualStyles was turned off above,
            // otherwise header styles would not show.
            dv.Columns["ColMeisaiKb"].HeaderCell.Style = ss;
            dv.Columns["ColHinmokuCd"].HeaderCell.Style = ss;
            dv.Columns["ColSuryo"].HeaderCell.Style = ss;
            dv.Columns["ColTanka"].HeaderCell.Style = ss;
            dv.Columns["ColGenkaKarikataKamokuCd"].HeaderCell.Style = ss;
            dv.Columns["ColGenkaKashikataKamokuCd"].HeaderCell.Style = ss;
            NyuryokuModelCommon.SetGridStyle(dv);

            // Each handler is removed before it is added, so repeated InitMeisai calls leave
            // exactly one subscription per event.
            dv.KeyPress -= Dv_KeyPress;
            dv.KeyPress += Dv_KeyPress;
            dv.KeyDown -= Dv_KeyDown;
            dv.KeyDown += Dv_KeyDown;

            dv.CellFormatting -= new DataGridViewCellFormattingEventHandler(Dv_CellFormatting);
            dv.CellFormatting += new DataGridViewCellFormattingEventHandler(Dv_CellFormatting);
            dv.CellBeginEdit -= new DataGridViewCellCancelEventHandler(Dv_CellBeginEdit);
            dv.CellBeginEdit += new DataGridViewCellCancelEventHandler(Dv_CellBeginEdit);
            dv.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(Dv_EditingControlShowing);
            dv.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(Dv_EditingControlShowing);
            dv.Validating -= new System.ComponentModel.CancelEventHandler(Dv_Validating);
            dv.Validating += new System.ComponentModel.CancelEventHandler(Dv_Validating);
            dv.DataError -= new DataGridViewDataErrorEventHandler(Dv_DataError);
            dv.DataError += new DataGridViewDataErrorEventHandler(Dv_DataError);
            dv.CellEnter -= new DataGridViewCellEventHandler(Dv_CellEnter);
            dv.CellEnter += new DataGridViewCellEventHandler(Dv_CellEnter);

            DbAccess daccess = DbAccess.GetInstance();
            Dictionary<string, object> dicParam = new Dictionary<string, object>();
            // Lookup dictionaries are filled only while empty, so their queries run on the first
            // build and later rebuilds reuse them; when a code appears twice the first row wins.
            if (!_nisugataDict.Any())
            {
                foreach (System.Data.DataRow dr in daccess.ExecuteQuery("NisugataMaster.GetNisugata", dicParam).Rows)
                {
                    string cd = dr["nisugatacd"].ToString();
                    string mei = dr["nisugatamei"].ToString();
                    if (!_nisugataDict.ContainsKey(cd))
                    {
                        _nisugataDict.Add(cd, mei);
                    }
                }
            }
            if (!_taniDict.Any())
            {
                foreach (System.Data.DataRow dr in daccess.ExecuteQuery("TaniMaster.GetTani", dicParam).Rows)
                {
                    string cd = dr["tanicd"].ToString();
                    string mei = dr["tanimei"].ToString();
                    if (!_taniDict.ContainsKey(cd))
                    {
                        _taniDict.Add(cd, mei);
                    }
                }
            }
            if (!_shiwakeDict.Any())
            {
                // The journal query is filtered by this screen's document type; rows are keyed by
                // GetDenpyoShiwakeKey, so two rows with the same hinmokubunruicd keep only the
                // first.
                dicParam.Add("denpyoshuruicd", DenpyoShuruiCd);
                foreach (System.Data.DataRow dr in daccess.ExecuteQuery("Shiwake.GetShiwake", dicParam).Rows)
                {
                    string cd = GetDenpyoShiwakeKey(dr);
                    if (!_shiwakeDict.ContainsKey(cd))
                    {
                        _shiwakeDict.Add(cd, dr);
                    }
                }
            }
            if (!_kamokuDict.Any())
            {
                // The account query receives the same dicParam, which holds denpyoshuruicd only
                // when the journal branch above ran in this call; its rows, keyed by kamokucd,
                // give Dv_CellFormatting the account names.
                foreach (System.Data.DataRow dr in daccess.ExecuteQuery("Shiwake.GetKamoku", dicParam).Rows)
                {
                    string cd = dr["kamokucd"].ToString();
                    if (!_kamokuDict.ContainsKey(cd))
                    {
                        _kamokuDict.Add(cd, dr);
                    }
                }
            }

            //列幅設定を適用する
            CommonFuncs.ApplyGridRetsuhaba(_grid, _retsuhaba);
        }

        /// <summary>
        /// セルがフォーカスを受け取ったときに発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dv_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A negative column index has no column to look up, so it is ignored.
            if (e.ColumnIndex < 0)
            {
                return;
            }
            // Free-text columns switch the IME to Hiragana; every other column, codes and numbers,
            // disables it so typed keys arrive as plain characters.
            if (new string[] {"ColHinmei", "ColKikaku", "ColKataban", "ColLotNo"
                , "ColBiko", "ColShanaiBiko" }.Contains(_grid.Columns[e.ColumnIndex].Name))
            {
                _grid.ImeMode = ImeMode.Hiragana;
            }
            else
            {
                _grid.ImeMode = ImeMode.Disable;
            }
            NyuryokuModelCommon.DisplayLastColumn(_grid);
        }

        /// <summary>
        /// DataGridView内で例外が発生した場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //例外は無視
        }

        /// <summary>
        /// セルの値を表示用に書式設定するときに発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        //セル書式設定イベント
        protected override void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The base formatter runs first; when it has already set FormattingApplied, this
            // handler leaves its result alone.
            base.Dv_CellFormatting(sender, e);
            if (e.FormattingApplied)
            {
                return;
            }
            DataGridView dv = (DataGridView)sender;
            //表示内容指定時の処理
            if (dv.Columns[e.ColumnIndex].Name == "ColGenkaKarikataKamokuCd" && e.Value is string)
            {
                //借方科目コード
                string cd = e.Value.ToString();
                // The cell keeps the code as its value and only the displayed text becomes the
                // account's kamokumei from _kamokuDict; a code missing there displays blank, and
                // GetMeisaiData still reads the code. Non-string values such as null skip this
                // branch.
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
            else if (dv.Columns[e.ColumnIndex].Name == "ColGenkaKashikataKamokuCd" && e.Value is string)
            {
                //貸方科目コード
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

        protected override void Dv_KeyDown(object sender, KeyEventArgs e)
        {
            // The base key handling runs first; only Ctrl+V and F3 get extra handling here.
            base.Dv_KeyDown(sender, e);
            DataGridView dv = (DataGridView)sender;
            if (e.Control && e.KeyCode == Keys.V)
            {
                //クリップボードの貼り付け
                Dictionary<string, Action<DataGridViewCell, string>> dicColsAct = new Dictionary<string, Action<DataGridViewCell, string>>();
                // Pastes the clipboard into _grid with an empty per-column action map, so no
                // column gets a custom action during the paste.
                NyuryokuModelCommon.PastGrid(_grid, dicColsAct, false);
                e.Handled = true;
            }
            else if (e.KeyData == Keys.F3)
            {
                // F3 on the debit or credit account column opens the shared account search with
                // the matching callback, so the chosen code lands in the column F3 was pressed on.
                if (dv.CurrentCell != null && dv.CurrentCell.OwningColumn.Name == "ColGenkaKarikataKamokuCd")
                {
                    FormKensaku kensakuDlg = CallemexMainDlg.DlgKamokuKensaku;
                    kensakuDlg.KetteiFunc = new FormKensaku.KetteiFuncDelegate(KarikataKamokuSentakuCallBack);
                    ReShowDlg(kensakuDlg);
                }
                else if (dv.CurrentCell != null && dv.CurrentCell.OwningColumn.Name == "ColGenkaKashikataKamokuCd")
                {
                    FormKensaku kensakuDlg = CallemexMainDlg.DlgKamokuKensaku;
                    kensakuDlg.KetteiFunc = new FormKensaku.KetteiFuncDelegate(KashikataKamokuSentakuCallBack);
                    ReShowDlg(kensakuDlg);
                }
                // F3 is marked handled in every column, including those that open nothing here.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Completes header names from the first row of denpyoMapDt, then for each grid row whose
        /// item code matches a row in hinmokuDt fills item fields and the two account codes;
        /// forceComplete is passed on to each completion call.
        /// </summary>
        public override void SetCodeHokan(DataTable denpyoMapDt, DataTable meisaiMapDt, DataTable hinmokuDt, bool forceComplete)
        {
            DataRow mapDr = denpyoMapDt.Rows[0];

            //プロジェクト名
            string Clmcode = mapDr["projectmei"].ToString();
            // A map name that differs from the screen replaces it and turns red, while an equal
            // one turns black, so red marks the names completion changed.
            if (_header.textBoxProjectMei.Text != Clmcode)
            {
                _header.textBoxProjectMei.Text = Clmcode;
                _header.textBoxProjectMei.ForeColor = Color.Red;
            }
            else
            {
                _header.textBoxProjectMei.ForeColor = Color.Black;
            }

            //担当者名
            Clmcode = mapDr["usermei"].ToString();
            if (_header.textBoxTantoshaMei.Text != Clmcode)
            {
                _header.textBoxTantoshaMei.Text = Clmcode;
                _header.textBoxTantoshaMei.ForeColor = Color.Red;
            }
            else
            {
                _header.textBoxTantoshaMei.ForeColor = Color.Black;
            }

            //部署名
            Clmcode = mapDr["bushomei"].ToString();
            if (_header.textBoxBushomei.Text != Clmcode)
            {
                _header.textBoxBushomei.Text = Clmcode;
                _header.textBoxBushomei.ForeColor = Color.Red;
            }
            else
            {
                _header.textBoxBushomei.ForeColor = Color.Black;
            }

            // Rebuilds a journal dictionary keyed by GetDenpyoShiwakeKey of each stored row,
            // giving keys of the form GENKA_ plus hinmokubunruicd.
            Dictionary<string, DataRow> shiwakeDict = _shiwakeDict.Values.ToDictionary(x => GetDenpyoShiwakeKey(x));
            StringBuilder sb_errmsg = new StringBuilder();

            //明細入力欄コード補完
            for (int rowIdx = 0; rowIdx < _grid.Rows.Count; rowIdx++)
            {
                //品目コード
                var resultHinmoku = hinmokuDt.AsEnumerable().Where(x =>
                    _grid["ColHinmokuCd", rowIdx].Value != null
                    && x["hinmokucd"].ToString() == _grid["ColHinmokuCd", rowIdx].Value.ToString());
                // Rows with an empty item code or one missing from hinmokuDt are left untouched;
                // when several item rows match, only the first is used.
                if (resultHinmoku.Any())
                {
                    SetCodeHokanHinmoku(null, resultHinmoku.First(), rowIdx, forceComplete);
                    string tankaDictKey = GetTankaKey(rowIdx);
                    sb_errmsg.AppendFormat(tankaDictKey);
                    sb_errmsg.Append(":");

                    string hinmokubunrui = resultHinmoku.First()["kaikeibunruicd"].ToString();
                    // The journal key is GENKA_ followed by the item's kaikeibunruicd; when a
                    // journal row has that key, its karikatakamokucd and kashikatakamokucd fill
                    // the debit and credit columns.
                    string denpyoShuruiCd = string.Format("GENKA_{0}", resultHinmoku.First()["kaikeibunruicd"].ToString());

                    //借方科目補完
                    if (shiwakeDict.ContainsKey(denpyoShuruiCd) && shiwakeDict.ContainsKey(denpyoShuruiCd))
                    {
                        SetGridCodeComplete<string>("ColGenkaKarikataKamokuCd", rowIdx, "karikatakamokucd", forceComplete, shiwakeDict[denpyoShuruiCd]);

                        //貸方科目補完
                        SetGridCodeComplete<string>("ColGenkaKashikataKamokuCd", rowIdx, "kashikatakamokucd", forceComplete, shiwakeDict[denpyoShuruiCd]);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the grid top to bottom, recomputing each detail row's amount from quantity and
        /// price and writing running totals into each row whose kind equals EnumRokuroKubun.Biko,
        /// then resetting the totals. Example with rounding down: 2 × 100.4 = 200.8 gives 200, 1 ×
        /// 50 gives 50, and the following total row gets quantity 3 and amount 250.
        /// </summary>
        public override void CalcKingaku()
        {
            CommonInfo commonInfo = CommonInfo.GetInstance();
            decimal kingaku = 0;
            decimal suryo = 0;
            //明細欄の金額を取得
            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                decimal suryoGyo = 0;
                decimal kingakuGyo = 0;

                //明細区分が値がないときは処理をスキップ
                if (CommonFuncs.IsNull(_grid["ColMeisaiKb", i].Value))
                {
                    // Rows with no kind are blank; they neither add to nor reset the running
                    // totals.
                    continue;
                }
                //明細区分が明細
                if (_grid["ColMeisaiKb", i].Value.ToString() == ((int)CommonDbFunc.EnumRokuroKubun.Meisai).ToString())
                {
                    //数量・単価から金額を計算して、その値を設定
                    if (!CommonFuncs.IsNull(_grid["ColSuryo", i].Value))
                    {
                        // The cast needs the cell to hold a boxed decimal; a value of another type
                        // would throw.
                        suryoGyo = (decimal)_grid["ColSuryo", i].Value;
                    }

                    decimal tanka = 0;
                    if (!CommonFuncs.IsNull(_grid["ColTanka", i].Value))
                    {
                        tanka = (decimal)_grid["ColTanka", i].Value;
                    }

                    // An amount is computed only with both quantity and price present; with either
                    // missing, the row's quantity still counts toward the total but its amount
                    // adds zero even if the cell holds one.
                    if (!CommonFuncs.IsNull(_grid["ColTanka", i].Value) && !CommonFuncs.IsNull(_grid["ColSuryo", i].Value))
                    {
                        // The system-wide rounding kind turns quantity × price into a whole
                        // amount: for 3 × 1.5 = 4.5, Kirisute gives 4, Kiriage 5 and ShishaGonyu
                        // 5; for −4.5 they give −5, −4 and −5.
                        if (commonInfo.ZaikoKingakuHasuShoriKb == CommonInfo.EnumHasuShoriKb.Kirisute)
                        {
                            kingakuGyo = Math.Floor(suryoGyo * tanka);
                        }
                        else if (commonInfo.ZaikoKingakuHasuShoriKb == CommonInfo.EnumHasuShoriKb.Kiriage)
                        {
                            kingakuGyo = Math.Ceiling(suryoGyo * tanka);
                        }
                        else if (commonInfo.ZaikoKingakuHasuShoriKb == CommonInfo.EnumHasuShoriKb.ShishaGonyu)
                        {
                            kingakuGyo = Math.Round(suryoGyo * tanka, 0, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            // Any other setting stops the calculation with an exception, leaving
                            // rows above already updated.
                            throw new NotImplementedException("未定義の金額端数処理区分がシステムマスタにセットされています");
                        }

                        //値が変わっていたら再セットして赤色設定
                        if (CommonFuncs.IsNull(_grid["ColKingaku", i].Value))
                        {
                            // A new or changed amount is written and turned red and an unchanged
                            // one turns black, so red shows exactly which amounts this pass
                            // altered.
                            _grid["ColKingaku", i].Value = kingakuGyo;
                            _grid["ColKingaku", i].Style.ForeColor = Color.Red;
                        }
                        else if ((decimal)_grid["ColKingaku", i].Value != kingakuGyo)
                        {
                            _grid["ColKingaku", i].Value = kingakuGyo;
                            _grid["ColKingaku", i].Style.ForeColor = Color.Red;
                        }
                        else
                        {
                            _grid["ColKingaku", i].Style.ForeColor = Color.Black;
                        }
                    }
                    else
                    {
                        // Without both inputs, an existing amount turns black and an empty one
                        // keeps its colour.
                        if (CommonFuncs.IsNull(_grid["ColKingaku", i].Value))
                        {
                            //金額に値が入ってない場合は色を変更しない
                        }
                        else
                        {
                            _grid["ColKingaku", i].Style.ForeColor = Color.Black;
                        }
                    }
                }
                //伝票全体の金額を計算
                kingaku += kingakuGyo;
                // Rows that are not detail rows, including the total row itself, add zero here
                // because their row values stay 0.
                suryo += suryoGyo;

                //小計行に数量と金額を出力
                if ((string)_grid["ColMeisaiKb", i].Value == ((int)CommonDbFunc.EnumRokuroKubun.Biko).ToString())
                {
                    // Equals compares the boxed cell value with the decimal total, so a stored
                    // 250.00 equals 250 and turns black, while an empty or different cell is
                    // overwritten and turned red.
                    if (CommonFuncs.IsNull(_grid["ColSuryo", i].Value) || !_grid["ColSuryo", i].Value.Equals(suryo))
                    {
                        //値が変わっていたら再セットして赤色設定
                        _grid["ColSuryo", i].Value = suryo;
                        _grid["ColSuryo", i].Style.ForeColor = Color.Red;
                    }
                    else
                    {
                        _grid["ColSuryo", i].Style.ForeColor = Color.Black;
                    }

                    if (CommonFuncs.IsNull(_grid["ColKingaku", i].Value) || !_grid["ColKingaku", i].Value.Equals(kingaku))
                    {
                        //値が変わっていたら再セットして赤色設定
                        _grid["ColKingaku", i].Value = kingaku;
                        _grid["ColKingaku", i].Style.ForeColor = Color.Red;
                    }
                    else
                    {
                        _grid["ColKingaku", i].Style.ForeColor = Color.Black;
                    }
                    //小計をリセットする
                    kingaku = 0;
                    // Without this reset, a second total row would also include the rows counted
                    // by the first.
                    suryo = 0;
                }
            }
        }

        //原価伝票の仕訳マップ用のキーを取得
        private string GetDenpyoShiwakeKey(DataRow dr)
        {
            // Journal rows are keyed as GENKA_ plus hinmokubunruicd, e.g. class A1 gives GENKA_A1;
            // InitMeisai and SetCodeHokan both build their journal dictionaries with this key.
            return string.Format("GENKA_{0}", dr["hinmokubunruicd"].ToString());
        }

        /// <summary>
        /// Copies hinmokumei, kikaku, kataban, nisugatacd and tanicd from the item row into the
        /// given grid row through SetGridCodeComplete, passing forceComplete through; SetCodeHokan
        /// calls this with null for tokDr.
        /// </summary>
        public override void SetCodeHokanHinmoku(DataRow tokDr, DataRow hin, int rowIdx, bool forceComplete)
        {
            //品名
            SetGridCodeComplete<string>("ColHinmei", rowIdx, "hinmokumei", forceComplete, hin);
            //規格
            SetGridCodeComplete<string>("ColKikaku", rowIdx, "kikaku", forceComplete, hin);
            //型番
            SetGridCodeComplete<string>("ColKataban", rowIdx, "kataban", forceComplete, hin);
            //荷姿
            SetGridCodeComplete<string>("ColNisugata", rowIdx, "nisugatacd", forceComplete, hin);
            //単位
            SetGridCodeComplete<string>("ColTani", rowIdx, "tanicd", forceComplete, hin);
        }

        //エラー表示
        public override void DispError(DataTable errDt)
        {
            DataTable meisaiDt = GetMeisaiData();
            Dictionary<string, decimal> Recalculates = new Dictionary<string, decimal>();
            foreach (DataRow dr in meisaiDt.Rows)
            {
                if (!CommonFuncs.IsNull(dr["suryo"]))
                {
                    string createKey = string.Format("{0},{1}", dr["hinmokucd"].ToString(), dr["lotno"].ToString());
                    if (Recalculates.ContainsKey(createKey))
                    {
                        Recalculates[createKey] += (decimal)dr["suryo"];
                    }
                    else
                    {
                        Recalculates.Add(createKey, (decimal)dr["suryo"]);
                    }
                }
            }
        }

        //アラート表示
        public override void DispAlert(DataTable srcHinmokuDt, DataTable altDt)
        {
        }

        //ヘッダクリア
        protected override void ClearHeader()
        {
            // ログインユーザー情報を取得
            CommonInfo commonInfo = CommonInfo.GetInstance();
            // Returns the header to the new-entry state: number and text fields blanked, posting
            // date set to today, staff and department reset to the login user, status text set and
            // the control enabled. The empty number box makes GetDenpyoNo return zero, which
            // DenpyoUpdateFunc treats as a new document.
            HeaderNyuryokuGenka h = _header;

            h.textBoxGenkaNo.Text = string.Empty;
            h.textBoxUriageNo.Text = string.Empty;
            h.dateTimePickerKeijobi.Value = DateTime.Today;

            h.textBoxProjectCd.Text = string.Empty;
            h.textBoxProjectMei.Text = string.Empty;

            h.textBoxBiko.Text = string.Empty;
            h.textBoxShanaiBiko.Text = string.Empty;
            h.textBoxShoninNichiji.Text = string.Empty;
            h.textBoxShoninshamei.Text = string.Empty;
            h.textBoxtantoshaid.Text = commonInfo.LoginUserId;
            h.textBoxTantoshaMei.Text = commonInfo.LoginUserMei;
            h.textBoxBushoCd.Text = commonInfo.LoginUserBushoCd;
            h.textBoxBushomei.Text = commonInfo.LoginUserBushoMei;
            h.textBoxJotai.Text = "新規登録中";
            h.Enabled = true;
        }

        //伝票クリア
        protected override void ClearDenpyo()
        {
            // Order matters: the data source is cleared before InitMeisai rebuilds the columns,
            // and RowCount is set afterwards so the fresh grid has MaxMeisaiGyo blank rows for new
            // entry and for SetMeisaiData.
            ClearHeader();

            NyuryokuModelCommon.ClearDataSource(this._grid);
            InitMeisai(this._grid);
            this._grid.RowCount = MaxMeisaiGyo;

            // Clearing the approval flags makes the next save neither an approval nor a
            // cancellation, and clearing the snapshots makes printing refuse until a document is
            // loaded again.
            this._ShoninFlg = false;
            this._ShoninCancelFlg = false;
            this._KinoKyoka = string.Empty;
            this._loadDenpyoDt = null;
            this._loadMeisaiDt = null;

            //連携ボタン
            FormDenpyoNyuryoku dlg = GetDenpyoNyuryokuDlg();
            dlg.ToolStripMenuItemKanrenHozon.Enabled = false;
            dlg.ToolStripMenuItemKanrenYobidashi.Enabled = false;
        }

        //ヘッダ情報を取得
        public override DataTable GetHeaderData()
        {
            // Builds a one-row table from the header controls. Number text that does not parse
            // gives DBNull, e.g. the empty number box of a new document; codes are trimmed while
            // the two remark texts are kept as typed. The approval and creator/updater columns are
            // left DBNull here; UpdateGenkaDenpyo fills the approval pair when approving.
            DataTable retHeaderDt = new DataTable("dat_d_genka")
            {
                Columns ={
                    {"genkano", typeof(decimal)},
                    {"uriageno", typeof(decimal)},
                    {"keijobi", typeof(DateTime)},
                    {"projectcd", typeof(string)},
                    {"biko", typeof(string)},
                    {"shanaibiko", typeof(string)},
                    {"tantoshaid", typeof(string)},
                    {"bushocd", typeof(string)},
                    {"shoninnichiji", typeof(DateTime)},
                    {"shoninshaid", typeof(string)},
                    {"sakuseiuserid",typeof(string)} ,
                    {"sakuseinichiji",typeof(DateTime)},
                    {"koshinuserid", typeof(string)},
                    {"koshinnichiji",typeof(DateTime)}
                }
            };

            DataRow dr = retHeaderDt.NewRow();

            decimal genkaNo;
            if (decimal.TryParse(_header.textBoxGenkaNo.Text, out genkaNo))
            {
                dr["genkano"] = genkaNo;
            }
            else
            {
                dr["genkano"] = DBNull.Value;
            }
            //売上番号
            decimal uriageNo;
            if (decimal.TryParse(_header.textBoxUriageNo.Text, out uriageNo))
            {
                dr["uriageno"] = uriageNo;
            }
            else
            {
                dr["uriageno"] = DBNull.Value;
            }
            //計上日
            dr["keijobi"] = _header.dateTimePickerKeijobi.Value;
            //プロジェクトコード
            dr["projectcd"] = _header.textBoxProjectCd.Text.Trim();
            //原価全体の備考
            dr["biko"] = _header.textBoxBiko.Text;
            //原価全体の社内備考
            dr["shanaibiko"] = _header.textBoxShanaiBiko.Text;
            //担当者
            dr["tantoshaid"] = _header.textBoxtantoshaid.Text.Trim();
            //部署コード
            dr["bushocd"] = _header.textBoxBushoCd.Text.Trim();

            retHeaderDt.Rows.Add(dr);

            return retHeaderDt;
        }

        public override void SetHeaderData(DataTable srcDt)
        {
            // Reads only the first row, which must carry the joined columns projectmei,
            // tantoshamei, bushomei, shoninshamei and status as well as the stored fields; keijobi
            // is cast to DateTime, so a DBNull there throws.
            var dr = srcDt.Rows[0];

            //原価番号
            _header.textBoxGenkaNo.Text = dr["genkano"].ToString();
            //売上番号
            _header.textBoxUriageNo.Text = dr["uriageno"].ToString();
            //計上日
            _header.dateTimePickerKeijobi.Value = (DateTime)dr["keijobi"];
            //プロジェクトコード
            _header.textBoxProjectCd.Text = dr["projectcd"].ToString();
            //プロジェクト名
            _header.textBoxProjectMei.Text = dr["projectmei"].ToString();
            //原価全体の備考
            _header.textBoxBiko.Text = dr["biko"].ToString();
            //原価全体の社内備考
            _header.textBoxShanaiBiko.Text = dr["shanaibiko"].ToString();
            //担当者
            _header.textBoxtantoshaid.Text = dr["tantoshaid"].ToString();
            //担当者名
            _header.textBoxTantoshaMei.Text = dr["tantoshamei"].ToString();
            //部署コード
            _header.textBoxBushoCd.Text = dr["bushocd"].ToString();
            //部署名
            _header.textBoxBushomei.Text = dr["bushomei"].ToString();
            //承認日時
            if (CommonFuncs.IsNull(dr["shoninnichiji"]))
            {
                //承認日時がNULLのときは空欄
                _header.textBoxShoninNichiji.Text = string.Empty;
            }
            else
            {
                // The custom pattern gives year, month, day and 24-hour time; '/' and ':' are
                // replaced by the current culture's separators.
                _header.textBoxShoninNichiji.Text = ((DateTime)dr["shoninnichiji"]).ToString("yyyy/MM/dd HH:mm:ss");
            }

            // The approver's name is shown only when shoninshaid has a value, even if shoninshamei
            // is filled.
            if (dr["shoninshaid"] == DBNull.Value)
            {
                //承認者がNULLのときは空欄
                _header.textBoxShoninshamei.Text = string.Empty;
            }
            else
            {
                //承認者名を表示する
                _header.textBoxShoninshamei.Text = dr["shoninshamei"].ToString();
            }
            //ステータス
            _header.textBoxJotai.Text = dr["status"].ToString();
        }

        public override DataTable GetMeisaiData()
        {
            // Produces one row per grid row, blank rows included, and the writers skip rows by
            // their empty meisaikb. gyono is the 1-based grid position, so the fifth grid row gets
            // 5 even when rows 3 and 4 are blank, and SetMeisaiData later puts it back in the same
            // place.
            DataTable retMeisaiDt = new DataTable("dat_m_genka");
            retMeisaiDt.Columns.Add("genkano", typeof(decimal));
            retMeisaiDt.Columns.Add("gyono", typeof(decimal));
            retMeisaiDt.Columns.Add("oyameisaicd", typeof(string));
            retMeisaiDt.Columns.Add("meisaicd", typeof(string));
            retMeisaiDt.Columns.Add("meisaikb", typeof(string));
            retMeisaiDt.Columns.Add("hinmokucd", typeof(string));
            retMeisaiDt.Columns.Add("hinmokumei", typeof(string));
            retMeisaiDt.Columns.Add("kikaku", typeof(string));
            retMeisaiDt.Columns.Add("kataban", typeof(string));
            retMeisaiDt.Columns.Add("lotno", typeof(string));
            retMeisaiDt.Columns.Add("nisugatacd", typeof(string));
            retMeisaiDt.Columns.Add("suryo", typeof(decimal));
            retMeisaiDt.Columns.Add("tanicd", typeof(string));
            retMeisaiDt.Columns.Add("tanka", typeof(decimal));
            retMeisaiDt.Columns.Add("kingaku", typeof(decimal));
            retMeisaiDt.Columns.Add("biko", typeof(string));
            retMeisaiDt.Columns.Add("shanaibiko", typeof(string));
            retMeisaiDt.Columns.Add("genkakarikatakamokucd", typeof(string));
            retMeisaiDt.Columns.Add("genkakashikatakamokucd", typeof(string));
            retMeisaiDt.Columns.Add("sakuseiuserid", typeof(string)); 
            retMeisaiDt.Columns.Add("sakuseinichiji", typeof(DateTime)); 
            retMeisaiDt.Columns.Add("koshinuserid", typeof(string)); 
            retMeisaiDt.Columns.Add("koshinnichiji", typeof(DateTime));

            for (int rowIdx = 0; rowIdx < _grid.Rows.Count; rowIdx++)
            {
                DataRow dr = retMeisaiDt.NewRow();
                decimal genkaNo;
                // Each row gets the header number, or DBNull while the document is new;
                // InsertGenkaDenpyo overwrites it with the allocated number.
                if (decimal.TryParse(_header.textBoxGenkaNo.Text, out genkaNo))
                {
                    dr["genkano"] = genkaNo;
                }
                else
                {
                    dr["genkano"] = DBNull.Value;
                }

                //行番号
                dr["gyono"] = rowIdx + 1;
                //親明細コード
                if (CommonFuncs.IsNull(_grid["ColOyaMeisaiCd", rowIdx].Value))
                {
                    // Empty parent and detail codes become a single space rather than null, the
                    // same value SetMeisaiData and UpdateGenkaDenpyo use for them.
                    dr["oyameisaicd"] = " ";
                }
                else
                {
                    dr["oyameisaicd"] = _grid["ColOyaMeisaiCd", rowIdx].Value;
                }
                //明細コード
                if (CommonFuncs.IsNull(_grid["ColMeisaiCd", rowIdx].Value))
                {
                    dr["meisaicd"] = " ";
                }
                else
                {
                    dr["meisaicd"] = _grid["ColMeisaiCd", rowIdx].Value;
                }
                //明細区分
                dr["meisaikb"] = _grid["ColMeisaiKb", rowIdx].Value;
                //品目コード
                dr["hinmokucd"] = _grid["ColHinmokuCd", rowIdx].Value;
                //品名
                dr["hinmokumei"] = _grid["ColHinmei", rowIdx].Value;
                //規格
                dr["kikaku"] = _grid["ColKikaku", rowIdx].Value;
                //型番
                dr["kataban"] = _grid["ColKataban", rowIdx].Value;
                //ロットNo
                dr["lotno"] = _grid["ColLotNo", rowIdx].Value;
                //荷姿
                dr["nisugatacd"] = _grid["ColNisugata", rowIdx].Value;
                //数量
                if (!CommonFuncs.IsNull(_grid["ColSuryo", rowIdx].Value))
                {
                    // Numeric cells are converted only when present; otherwise the column stays
                    // DBNull from NewRow.
                    dr["suryo"] = System.Convert.ToDecimal(_grid["ColSuryo", rowIdx].Value);
                }
                //単位
                dr["tanicd"] = _grid["ColTani", rowIdx].Value;
                //単価
                if (!CommonFuncs.IsNull(_grid["ColTanka", rowIdx].Value))
                {
                    dr["tanka"] = System.Convert.ToDecimal(_grid["ColTanka", rowIdx].Value);
                }
                //金額
                if (!CommonFuncs.IsNull(_grid["ColKingaku", rowIdx].Value))
                {
                    dr["kingaku"] = System.Convert.ToDecimal(_grid["ColKingaku", rowIdx].Value);
                }
                //備考
                dr["biko"] = _grid["ColBiko", rowIdx].Value;
                //社内備考
                dr["shanaibiko"] = _grid["ColShanaiBiko", rowIdx].Value;
                //借方科目コード
                dr["genkakarikatakamokucd"] = _grid["ColGenkaKarikataKamokuCd", rowIdx].Value;
                //貸方科目コード
                dr["genkakashikatakamokucd"] = _grid["ColGenkaKashikataKamokuCd", rowIdx].Value;

                retMeisaiDt.Rows.Add(dr);
            }

            return retMeisaiDt;
        }

        public override void SetMeisaiData(DataTable srcDt)
        {
            foreach (DataRow dr in srcDt.Rows)
            {
                // Each source row goes to grid row gyono − 1, so gyono 1 lands in row 0;
                // ClearDenpyo sets RowCount to MaxMeisaiGyo, and a gyono beyond that throws. Grid
                // rows with no matching source row keep what they held.
                int index = System.Convert.ToInt32(dr["gyono"]) - 1;

                //親明細CD
                _grid["ColOyaMeisaiCd", index].Value = CommonFuncs.IsNull(dr["oyameisaicd"]) ? " " : dr["oyameisaicd"];
                //明細CD
                _grid["ColMeisaiCd", index].Value = CommonFuncs.IsNull(dr["meisaicd"]) ? " " : dr["meisaicd"];
                //明細区分コード
                _grid["ColMeisaiKb", index].Value = dr["meisaikb"];
                //品目コード
                _grid["ColHinmokuCd", index].Value = CommonFuncs.IsNull(dr["hinmokucd"]) ? null : dr["hinmokucd"];
                //品名
                _grid["ColHinmei", index].Value = CommonFuncs.IsNull(dr["hinmokumei"]) ? null : dr["hinmokumei"];
                //規格
                _grid["ColKikaku", index].Value = CommonFuncs.IsNull(dr["kikaku"]) ? null : dr["kikaku"];
                //型番  
                _grid["ColKataban", index].Value = CommonFuncs.IsNull(dr["kataban"]) ? null : dr["kataban"];
                //ロットNo
                _grid["ColLotNo", index].Value = CommonFuncs.IsNull(dr["lotno"]) ? null : dr["lotno"];
                //荷姿
                _grid["ColNisugata", index].Value = CommonFuncs.IsNull(dr["nisugatacd"]) ? null : dr["nisugatacd"];
                //数量
                _grid["ColSuryo", index].Value = CommonFuncs.IsNull(dr["suryo"]) ? null : dr["suryo"];
                //単位
                _grid["ColTani", index].Value = CommonFuncs.IsNull(dr["tanicd"]) ? null : dr["tanicd"];
                //単価
                _grid["ColTanka", index].Value = CommonFuncs.IsNull(dr["tanka"]) ? null : dr["tanka"];
                //金額
                _grid["ColKingaku", index].Value = CommonFuncs.IsNull(dr["kingaku"]) ? null : dr["kingaku"];
                //備考
                _grid["ColBiko", index].Value = CommonFuncs.IsNull(dr["biko"]) ? null : dr["biko"];
                //社内備考
                _grid["ColShanaiBiko", index].Value = CommonFuncs.IsNull(dr["shanaibiko"]) ? null : dr["shanaibiko"];
                //借方科目コード
                _grid["ColGenkaKarikataKamokuCd", index].Value = CommonFuncs.IsNull(dr["genkakarikatakamokucd"]) ? null : dr["genkakarikatakamokucd"];
                //貸方科目コード
                _grid["ColGenkaKashikataKamokuCd", index].Value = CommonFuncs.IsNull(dr["genkakashikatakamokucd"]) ? null : dr["genkakashikatakamokucd"];
            }
            NyuryokuModelCommon.SetDefaultStyleColumn(this._grid);
        }

        public override IErrorCheck GetCheckModel()
        {
            // Error checking is handed to a CheckModelDenpyoGenka built around this model
            // instance.
            return new CheckModelDenpyoGenka(this);
        }

        public override string GetTokuisakiCd()
        {
            // Both the customer and the partner code are returned empty for this screen.
            return string.Empty;
        }

        public override string GetTorihikisakiCd()
        {
            return string.Empty;
        }

        /// <summary>
        /// Zero stands for no number: an empty or non-numeric box returns 0, and DenpyoUpdateFunc
        /// uses that to choose insert over update.
        /// </summary>
        public override decimal GetDenpyoNo()
        {
            decimal genkaNo;
            if (decimal.TryParse(_header.textBoxGenkaNo.Text, out genkaNo))
            {
                return genkaNo;
            }
            return decimal.Zero;
        }

        //合計金額を取得
        public override void GetKingakuGokei(out decimal zeinukiKingaku, out decimal shohizeiKingaku)
        {
            // Sums ColKingaku over detail-kind rows only, so the totals CalcKingaku writes into
            // other rows are not counted again: details of 200 and 50 plus a total row of 250 give
            // 250, not 500. Blank kinds and empty amounts are skipped, and the tax output stays 0.
            zeinukiKingaku = 0;
            shohizeiKingaku = 0;
            //金額を取得
            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                if (CommonFuncs.IsNull(_grid["ColMeisaiKb", i].Value))
                {
                    continue;
                }
                //明細区分が明細以外のときは処理をスキップ
                if ((string)_grid["ColMeisaiKb", i].Value != ((int)CommonDbFunc.EnumRokuroKubun.Meisai).ToString())
                {
                    continue;
                }
                if (CommonFuncs.IsNull(_grid["ColKingaku", i].Value))
                {
                    continue;
                }
                zeinukiKingaku += (decimal)_grid["ColKingaku", i].Value;
            }
        }

        public override decimal GetDenpyoNoFromDataTable(DataTable srcDt)
        {
            // An empty result gives zero; otherwise the first row's genkano must be a boxed
            // decimal for the cast.
            if (srcDt.Rows.Count <= 0)
            {
                return decimal.Zero;
            }
            return (decimal)srcDt.Rows[0]["genkano"];
        }

        protected override DataTable GetNextDenpyo()
        {
            var commonInfo = CommonInfo.GetInstance();
            FormDenpyoNyuryoku nyuryokuDlg = GetDenpyoNyuryokuDlg();
            DbAccess daccess = DbAccess.GetInstance();
            var dicParam = new Dictionary<string, object>();
            // With moving by user ID checked, the next-document query also gets the login user as
            // koshinuserid; otherwise only the current number is passed, which is 0 for a new
            // document.
            if (nyuryokuDlg.ToolStripMenuItemIdoKijunRiyoshaID.Checked)
            {
                dicParam.Add("genkano", GetDenpyoNo());
                dicParam.Add("koshinuserid", commonInfo.LoginUserId);
                return daccess.ExecuteQuery("Genka.GetAtoDenpyo", dicParam);
            }
            else
            {
                // 移動条件 利用者ID以外は原価番号で次を検索
                dicParam.Add("genkano", GetDenpyoNo());
                return daccess.ExecuteQuery("Genka.GetAtoDenpyoNoDenpyo", dicParam);
            }
        }

        protected override DataTable GetPrevDenpyo()
        {
            var commonInfo = CommonInfo.GetInstance();
            FormDenpyoNyuryoku nyuryokuDlg = GetDenpyoNyuryokuDlg();
            DbAccess daccess = DbAccess.GetInstance();
            var dicParam = new Dictionary<string, object>();

            // Mirrors GetNextDenpyo with the previous-document queries: the login user is added
            // only when moving by user ID is checked.
            if (nyuryokuDlg.ToolStripMenuItemIdoKijunRiyoshaID.Checked)
            {
                dicParam.Add("genkano", GetDenpyoNo());
                dicParam.Add("koshinuserid", commonInfo.LoginUserId);
                return daccess.ExecuteQuery("Genka.GetMaeDenpyo", dicParam);
            }
            else
            {
                // 移動条件 利用者ID以外は原価番号で前を検索
                dicParam.Add("genkano", GetDenpyoNo());
                return daccess.ExecuteQuery("Genka.GetMaeDenpyoNoDenpyo", dicParam);
            }
        }

        protected override int DenpyoUpdateFunc(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            DbAccess daccess = DbAccess.GetInstance();

            CommonInfo commonInfo = CommonInfo.GetInstance();
            decimal nyuryokuDenpyoNo = GetDenpyoNo();

            // A zero number means the document was never stored, so it is inserted through the
            // caller's delegates; otherwise it is updated under a lock record. The method returns
            // 0 on success and signals failure by throwing ApplicationException.
            if (nyuryokuDenpyoNo == decimal.Zero)
            {
                //新規登録
                if (InsertGenkaDenpyo(execQuery, execNonQuery) <= 0)
                {
                    throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                }
                MessageBox.Show("原価を新規作成しました。", Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                //更新か削除
                //排他情報登録
                CommonDbFunc.HaitaInfo heitInfo = new CommonDbFunc.HaitaInfo
                {
                    HaitaKb = CommonDbFunc.EnumHaitaKb.DenpyoNyuryoku,
                    DenpyoShuruiCd = DenpyoShuruiCd,
                    DenpyoNo = new decimal[] { nyuryokuDenpyoNo },
                    TokuisakiCd = " ",
                    KinoCd = GetKinoCd()
                };
                // The lock is inserted in its own TransactionExecute call, apart from the
                // execQuery and execNonQuery delegates used for the update; a result of 0 or less
                // means another user holds it and nothing is written.
                if (daccess.TransactionExecute((execq, execnonq) => CommonDbFunc.InsertHaita(execq, execnonq, heitInfo)) <= 0)
                {
                    throw new ApplicationException("他のユーザーが更新中です。伝票の内容が変更されているかもしれないため、本伝票を再度読み込みなおしてください。");
                }
                try
                {
                    if (UpdateGenkaDenpyo(execQuery, execNonQuery) <= 0)
                    {
                        throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                    }
                }
                finally
                {
                    // Released in finally, so the lock is removed whether the update succeeds or
                    // throws.
                    daccess.TransactionExecute((execq, execnonq) => CommonDbFunc.DeleteHaita(execq, execnonq, heitInfo));
                }

                // SOSAログ出力
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("原価No.{0}", nyuryokuDenpyoNo), 1);

                MessageBox.Show("原価を更新しました。", Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return 0;
        }


        public override DataSet DeleteDenpyo()
        {
            // Returns null both when the user cancels and after a successful delete; errors are
            // thrown. It takes the same lock as DenpyoUpdateFunc, but the delete itself runs in
            // its own TransactionExecute call.
            if (MessageBox.Show("原価を削除してもよろしいですか？", Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return null;
            }
            DbAccess daccess = DbAccess.GetInstance();
            CommonInfo commonInfo = CommonInfo.GetInstance();
            decimal nyuryokuDenpyoNo = GetDenpyoNo();

            //排他情報登録
            CommonDbFunc.HaitaInfo heitInfo = new CommonDbFunc.HaitaInfo
            {
                HaitaKb = CommonDbFunc.EnumHaitaKb.DenpyoNyuryoku,
                DenpyoShuruiCd = DenpyoShuruiCd,
                DenpyoNo = new decimal[] { nyuryokuDenpyoNo },
                TokuisakiCd = " "
            };
            if (daccess.TransactionExecute((execq, execnonq) => CommonDbFunc.InsertHaita(execq, execnonq, heitInfo)) <= 0)
            {
                throw new ApplicationException("他のユーザーが更新中です。伝票の内容が変更されているかもしれないため、本伝票を再度読み込みなおしてください。");
            }
            try
            {
                //原価伝票削除
                if (daccess.TransactionExecute(DeleteGenkaDenpyo) <= 0)
                {
                    throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                }

                // SOSAログ出力
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Sakujo, string.Format("原価No.{0}", nyuryokuDenpyoNo), 1);

                // The screen is cleared only after the delete and the log entry succeed; on
                // failure the document stays on screen and the lock is still released below.
                ClearDenpyo();
                MessageBox.Show("原価を削除しました。", Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                //排他情報削除
                daccess.TransactionExecute((execq, execnonq) => CommonDbFunc.DeleteHaita(execq, execnonq, heitInfo));
            }
            return null;
        }

        /// <summary>
        /// Allocates a new number from the first cell of Genka.GetGenkaNo, inserts the detail rows
        /// and then the header through the caller's delegates, and only afterwards shows the number
        /// on screen, so a failure leaves the box empty and the next save tries an insert again.
        /// </summary>
        private int InsertGenkaDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            //原価伝票、原価伝票明細INSERT
            var prms = new Dictionary<string, object>();
            DataTable headerDt = GetHeaderData();
            DataTable meisaiDt = GetMeisaiData();
            //原価番号を採番する
            decimal genkaNo = System.Convert.ToDecimal(execQuery("Genka.GetGenkaNo", prms).Rows[0][0]);

            //原価明細
            foreach (DataRow dr in meisaiDt.Rows)
            {
                // Each row gets the new number, but only rows with a non-empty kind other than
                // Mass are inserted; gyono keeps the grid position, so stored rows can have gaps
                // such as 1, 2, 5.
                dr["genkano"] = genkaNo;
                prms.Clear();

                //明細区分が値ありかつ削除以外のデータを登録対象とする
                if (!CommonFuncs.IsNull(dr["meisaikb"]) && !string.IsNullOrEmpty(dr["meisaikb"].ToString()))
                {
                    //明細区分が抹消
                    if (dr["meisaikb"].ToString() == ((int)CommonDbFunc.EnumRokuroKubun.Mass).ToString())
                    { continue; }

                    //原価明細
                    foreach (DataColumn dc in meisaiDt.Columns)
                    {
                        //原価明細の金額を小数2桁に丸める
                        if (dc.ColumnName == "kingaku")
                        {
                            if (CommonFuncs.IsNull(dr[dc.ColumnName]))
                            {
                                //null値は補正できないので、元の値のままセットする
                                prms.Add(dc.ColumnName, dr[dc.ColumnName]);
                            }
                            else
                            {
                                // decimal.Round with two places rounds half to even: 12.345
                                // becomes 12.34 and 12.355 becomes 12.36.
                                prms.Add(dc.ColumnName, decimal.Round((decimal)dr[dc.ColumnName], 2));
                            }
                        }
                        else
                        {
                            prms.Add(dc.ColumnName, dr[dc.ColumnName]);
                        }
                    }
                    NyuryokuModelCommon.SetParameterLoginUser(prms);
                    if (execNonQuery("Genka.InsertMeisai", prms) <= 0)
                    {
                        throw new ApplicationException("他のユーザーと原価明細の追加が競合しました。再度登録してください。");
                    }
                }
            }

            //原価伝票
            prms.Clear();
            foreach (DataColumn dc in headerDt.Columns)
            {
                prms.Add(dc.ColumnName, headerDt.Rows[0][dc.ColumnName]);
            }
            NyuryokuModelCommon.SetParameterLoginUser(prms);
            if (execNonQuery("Genka.InsertDenpyo", prms) <= 0)
            {
                throw new ApplicationException("他のユーザーと原価伝票の追加が競合しました。再度登録してください。");
            }

            //原価番号を画面にセットする
            _header.textBoxGenkaNo.Text = genkaNo.ToString();

            return 1;
        }

        private int UpdateGenkaDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            CommonInfo commonInfo = CommonInfo.GetInstance();

            //原価伝票、原価伝票明細UPDATE
            Dictionary<string, object> prms = new Dictionary<string, object>();
            DataTable headerDt = GetHeaderData();
            DataTable meisaiDt = GetMeisaiData();
            // Approving stamps the current time and login user, cancelling writes DBNull; with
            // neither flag set the two columns keep the DBNull that GetHeaderData gives them.
            if (_ShoninFlg)
            {
                headerDt.Rows[0]["shoninnichiji"] = DateTime.Now;
                headerDt.Rows[0]["shoninshaid"] = commonInfo.LoginUserId;
            }
            else if (_ShoninCancelFlg)
            {
                headerDt.Rows[0]["shoninnichiji"] = System.DBNull.Value;
                headerDt.Rows[0]["shoninshaid"] = System.DBNull.Value;
            }

            // Detail rows are handled one at a time: Mass rows are deleted, others updated, and a
            // row the update did not touch is inserted, so rows typed into blank lines since
            // loading are added.
            foreach (DataRow dr in meisaiDt.Rows)
            {
                //明細区分が値ありのデータを更新対象とする
                if (!CommonFuncs.IsNull(dr["meisaikb"]) && !string.IsNullOrEmpty(dr["meisaikb"].ToString()))
                {
                    prms.Clear();
                    foreach (DataColumn dc in meisaiDt.Columns)
                    {
                        prms.Add(dc.ColumnName, dr[dc.ColumnName]);
                    }
                    prms["oyameisaicd"] = CommonFuncs.IsNull(prms["oyameisaicd"]) ? " " : prms["oyameisaicd"];
                    prms["meisaicd"] = CommonFuncs.IsNull(prms["meisaicd"]) ? " " : prms["meisaicd"];
                    NyuryokuModelCommon.SetParameterLoginUser(prms);
                    //原価明細
                    if (!CommonFuncs.IsNull(dr["meisaikb"]) && !string.IsNullOrEmpty(dr["meisaikb"].ToString()))
                    {
                        // A delete affecting no rows, as for a Mass row that was never stored,
                        // lets the loop move on to the next row.
                        if (dr["meisaikb"].ToString() == ((int)CommonDbFunc.EnumRokuroKubun.Mass).ToString())
                        {
                            //明細区分が抹消の場合は削除SQLで削除する
                            execNonQuery("Genka.DeleteMeisai", prms);
                            continue;
                        }
                        else if (execNonQuery("Genka.UpdateMeisai", prms) <= 0)
                        {
                            if (execNonQuery("Genka.InsertMeisai", prms) <= 0)
                            {
                                throw new ApplicationException("他のユーザーと原価明細の更新が競合しました。再度登録してください。");
                            }
                        }
                    }

                }
            }

            //原価伝票
            prms.Clear();
            foreach (DataColumn dc in headerDt.Columns)
            {
                prms.Add(dc.ColumnName, headerDt.Rows[0][dc.ColumnName]);
            }
            NyuryokuModelCommon.SetParameterLoginUser(prms);
            // The header update has to touch a row; otherwise the save stops with a conflict
            // message and the exception reaches the caller's transaction.
            if (execNonQuery("Genka.UpdateDenpyo", prms) <= 0)
            {
                throw new ApplicationException("他のユーザーと原価伝票の更新が競合しました。再度登録してください。");
            }

            return 1;
        }

        private int DeleteGenkaDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            //原価伝票、原価伝票明細DELETE
            Dictionary<string, object> prms = new Dictionary<string, object>();
            // The header goes first: no affected row means it is already gone and the whole delete
            // stops. Detail rows follow without a count check, then the history tables are marked,
            // with koshinuserid added only after the plain deletes so those receive genkano alone.
            prms.Add("genkano", GetDenpyoNo());
            if (execNonQuery("Genka.DeleteDenpyo", prms) <= 0)
            {
                throw new ApplicationException("他のユーザーによりすでに削除済みです。");
            }
            execNonQuery("Genka.DeleteAllMeisai", prms);

            //原価伝票履歴、原価伝票明細履歴更新
            var commonInfo = CommonInfo.GetInstance();
            //履歴テーブル用に更新ユーザーのパラメータを追加する
            prms.Add("koshinuserid", commonInfo.LoginUserId);
            execNonQuery("Genka.UpdateSakujoDRireki", prms);
            execNonQuery("Genka.UpdateSakujoMRireki", prms);

            return 1;
        }
        /// <summary>
        /// 品目検索のコールバック
        /// </summary>
        /// <param name="hinmokuDs"></param>
        protected override void HinmokuSentakuCallBack(DataSet hinmokuDs)
        {
            // Fills the current grid row from the first selected item row; a negative row index or
            // an empty result changes nothing.
            int gyo = _grid.CurrentCell.RowIndex;
            if (gyo < 0)
            {
                return;
            }
            if (CommonFuncs.IsNull(hinmokuDs) || hinmokuDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }

            DataRow hinmokuDr = hinmokuDs.Tables[0].Rows[0];

            DataGridViewRow row = _grid.Rows[gyo];
            row.Cells["ColHinmokuCd"].Value = hinmokuDr["hinmokucd"];
            row.Cells["ColHinmei"].Value = hinmokuDr["hinmokumei"];
            row.Cells["ColKikaku"].Value = hinmokuDr["kikaku"];
            row.Cells["ColKataban"].Value = hinmokuDr["kataban"];
            row.Cells["ColNisugata"].Value = hinmokuDr["nisugatacd"];
            row.Cells["ColTani"].Value = hinmokuDr["tanicd"];
            // Black clears any red left on these cells by code completion or calculation.
            row.Cells["ColHinmokuCd"].Style.ForeColor = Color.Black;
            row.Cells["ColHinmei"].Style.ForeColor = Color.Black;
            row.Cells["ColKikaku"].Style.ForeColor = Color.Black;
            row.Cells["ColKataban"].Style.ForeColor = Color.Black;
            row.Cells["ColLotNo"].Style.ForeColor = Color.Black;
            row.Cells["ColNisugata"].Style.ForeColor = Color.Black;
            row.Cells["ColTani"].Style.ForeColor = Color.Black;
            //売上単価 or 標準単価を設定する
            if ((HeaderKensakuHinmoku.EnumKensakuMode)hinmokuDs.Tables["param"].Rows[0]["SelectedKensakuMode"]
                == HeaderKensakuHinmoku.EnumKensakuMode.Uriage)
            {
                // The search result's param table decides the price: Uriage mode copies
                // uriagetanka, any other mode copies tanka.
                row.Cells["ColTanka"].Value = hinmokuDr["uriagetanka"];
                row.Cells["ColTanka"].Style.ForeColor = Color.Black;
            }
            else
            {
                row.Cells["ColTanka"].Value = hinmokuDr["tanka"];
                row.Cells["ColTanka"].Style.ForeColor = Color.Black;
            }

            // The cursor moves to the item-code cell of the next row when there is one, ready for
            // the next entry; on the last row it stays put.
            if (_grid.Rows.Count > gyo + 1)
            {
                _grid.CurrentCell = _grid["ColHinmokuCd", gyo + 1];
            }
        }

    }
}
