/*
 * Backs the fixed-asset entry screen: a header user control holds the asset's attributes, and a
 * grid holds its schedule rows (acquisition, start of use, yearly depreciation), which are saved,
 * loaded, deleted and navigated through named DbAccess queries. InitHeader wires the header
 * controls and the shared dialog's menus and loads saved column widths. InitMeisai defines the
 * grid columns and applies those widths, and ClearDenpyo resets both parts and sizes the grid to
 * MaxMeisaiGyo rows, which the loaders and calculators write into by index. The book-value menu
 * checks the header inputs and fills the grid through CalcTeigakuho or CalcTeiritsuho.
 * Registration goes through DenpyoUpdateFunc, which inserts when GetDenpyoNo yields 0 and
 * otherwise updates under a lock row; GetHeaderData and GetMeisaiData turn the screen into the
 * DataTables those inserts and updates read column by column.
 */
using Npgsql;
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
    /// 固定資産入力モデルクラス
    /// </summary>
    public class NyuryokuModelKoteiShisan : NyuryokuModelJuchu
    {
        #region 定数
        /// <summary>
        /// 伝票種類：固定資産
        /// </summary>
        public const string DenpyoShuruiCd = "KOTEISHISAN";
        #endregion

        #region フィールド
        /// <summary>
        /// 列幅情報
        /// </summary>
        private CommonFuncs.RetsuhabaInfo _retsuhaba;

        /// <summary>
        /// ヘッダ
        /// </summary>
        private HeaderNyuryokuKoteiShisan _header = new HeaderNyuryokuKoteiShisan();

        /// <summary>
        /// 帳簿価額計算メニュー
        /// </summary>
        private ToolStripMenuItem _toolStripMenuItemChoboKagakuKeisan = new ToolStripMenuItem("帳簿価額計算");
        #endregion

        #region プロパティ
        /// <summary>
        /// 機能コード
        /// </summary>
        /// <returns>機能コード</returns>
        public override string GetKinoCd()
        {
            // The function code keys the saved column widths, the lock row written on update and
            // the operation log entries that this class writes.
            return "L000000011";
        }

        /// <summary>
        /// タイトル
        /// </summary>
        public override string Title
        {
            get
            {
                // Title is the caption used by every message box this class shows.
                return "固定資産入力";
            }
        }
        protected override string DenpyoMei => "固定資産";
        #endregion

        #region public メソッド

        /// <summary>
        /// 伝票ヘッダレイアウトオブジェクトを返す
        /// </summary>
        /// <returns></returns>
        public override UserControl GetDenpyoHeaderLayout()
        {
            // Returns the one header control created with the model, so all header state lives in
            // _header for the life of this object.
            return _header;
        }

        /// <summary>
        /// ヘッダの初期化を行います。
        /// </summary>
        public override void InitHeader()
        {
            // ヘッダ初期化
            CommonInfo ci = CommonInfo.GetInstance();
            // The person and department fields are filled from the logged-in user here, and
            // ClearHeader at the end of this method sets them again from the same source.
            _header.textBoxtantoshaid.Text = ci.LoginUserId;
            _header.textBoxTantoshaMei.Text = ci.LoginUserMei;
            _header.textBoxBushoCd.Text = ci.LoginUserBushoCd;
            _header.textBoxBushomei.Text = ci.LoginUserBushoMei;

            // Double-click or F3 on the asset number opens the shared search dialog; the project,
            // person and department boxes get their own key and double-click handlers in the same
            // way.
            _header.textBoxKoteiShisanNo.KeyDown += new KeyEventHandler(TextBoxKoteiShisanNo_KeyDown);
            _header.textBoxKoteiShisanNo.DoubleClick += new EventHandler(TextBoxKoteiShisanNo_DoubleClick);
            // Both combos bind to rows from CommonDbFunc.GetKbnTyp, storing kbcd as the value and
            // showing hyojimei; SelectedIndex -1 leaves nothing chosen, so SelectedValue stays
            // null until the user picks an item.
            _header.comboBoxShisanShurui.DataSource = CommonDbFunc.GetKbnTyp("SHISANSHURUIKB");
            _header.comboBoxShisanShurui.ValueMember = "kbcd";
            _header.comboBoxShisanShurui.DisplayMember = "hyojimei";
            _header.comboBoxShisanShurui.SelectedIndex = -1;
            _header.textBoxProjectCd.KeyDown += new KeyEventHandler(TextBoxProjectCd_KeyDown);
            _header.textBoxProjectCd.DoubleClick += new EventHandler(TextBoxProjectCd_DoubleClick);
            _header.textBoxtantoshaid.KeyDown += new KeyEventHandler(TextBoxtantoshaid_KeyDown);
            _header.textBoxtantoshaid.DoubleClick += new EventHandler(TextBoxtantoshaid_DoubleClick);
            _header.textBoxBushoCd.KeyDown += new KeyEventHandler(TextBoxBushoCd_KeyDown);
            _header.textBoxBushoCd.DoubleClick += new EventHandler(TextBoxBushoCd_DoubleClick);
            // The kbcd of the depreciation-method combo is what the book-value menu compares with
            // "1" and "2" to choose CalcTeigakuho or CalcTeiritsuho.
            _header.comboBoxShokyakuHoho.DataSource = CommonDbFunc.GetKbnTyp("SHOKYAKUHOHOKB");
            _header.comboBoxShokyakuHoho.ValueMember = "kbcd";
            _header.comboBoxShokyakuHoho.DisplayMember = "hyojimei";
            _header.comboBoxShokyakuHoho.SelectedIndex = -1;

            // メニュー初期化
            var dlg = GetDenpyoNyuryokuDlg();

            // Menu items of the shared entry dialog are routed to this model's handlers; search
            // and copy use the ..._Click1 variants defined in this class.
            dlg.ToolStripMenuItemErrorCheck.Click += new EventHandler(ToolStripMenuItemErrorCheck_Click);
            dlg.ToolStripMenuItemToroku.Click += new EventHandler(ToolStripMenuItemToroku_Click);
            dlg.ToolStripMenuItemDenpyoKensaku.Click += new EventHandler(ToolStripMenuItemDenpyoKensaku_Click1);
            dlg.ToolStripMenuItemHenshuKaishi.Click += new EventHandler(ToolStripMenuItemHenshuKaishi_Click);
            dlg.ToolStripMenuItemInsertRow.Click += new EventHandler(ToolStripMenuItemInsertRow_Click);
            dlg.ToolStripMenuItemSansho.Click += new EventHandler(ToolStripMenuItemSansho_Click);
            dlg.ToolStripMenuItemShinki.Click += new EventHandler(ToolStripMenuItemShinki_Click);
            dlg.ToolStripMenuItemFukusha.Click += new EventHandler(ToolStripMenuItemFukusha_Click1);
            dlg.ToolStripMenuItemSakujo.Click += new EventHandler(ToolStripMenuItemSakujo_Click);
            dlg.ToolStripMenuItemShonin.Click += new EventHandler(ToolStripMenuItemShonin_Click);
            dlg.ToolStripMenuItemShoninTorikeshi.Click += new EventHandler(ToolStripMenuItemShoninTorikeshi_Click);
            dlg.ToolStripMenuItemInsatsu.Click += new EventHandler(ToolStripMenuItemInsatsu_Click);

            dlg.ToolStripMenuItemHyojiMaeDenpyo.Click += new EventHandler(ToolStripMenuItemHyojiMaeDenpyo_Click);
            dlg.ToolStripMenuItemHyojiAtoDenpyo.Click += new EventHandler(ToolStripMenuItemHyojiAtoDenpyo_Click);
            dlg.ToolStripMenuItemIdoKijunRiyoshaID.Click += new EventHandler(ToolStripMenuItemIdoKijunRiyoshaID_Click);
            // The item named IdoKijunTorihikisakiCd is relabelled to the asset-number basis;
            // GetNextDenpyo and GetPrevDenpyo read only IdoKijunRiyoshaID.Checked to choose
            // between the filtered and unfiltered queries.
            dlg.ToolStripMenuItemIdoKijunTorihikisakiCd.Text = "固定資産No基準";
            dlg.ToolStripMenuItemIdoKijunTorihikisakiCd.Click += new EventHandler(ToolStripMenuItemIdoKijunTorihikisakiCd_Click);

            // Lets the user record the grid's current column widths; see
            // ToolStripMenuItemRetsuhaba_Click.
            dlg.toolStripMenuItemRetsuhaba.Click += ToolStripMenuItemRetsuhaba_Click;

            // 関連付け
            dlg.ToolStripMenuItemKanrenHozon.Click += new EventHandler(ToolStripMenuItemKanrenHozon_Click);
            // The relation save and recall items start disabled; LoadDenpyo enables them once a
            // stored asset is shown and ClearDenpyo disables them again.
            dlg.ToolStripMenuItemKanrenHozon.Enabled = false;
            dlg.ToolStripMenuItemKanrenYobidashi.Click += new EventHandler(ToolStripMenuItemKanrenYobidashi_Click);
            dlg.ToolStripMenuItemKanrenYobidashi.Enabled = false;
            // The JuchuTenki item is hidden on this screen.
            dlg.ToolStripMenuItemJuchuTenki.Visible = false;

            dlg.KeyDown += NyuryokuDlg_KeyDown;
            dlg.FormClosed += NyuryokuDlg_FormClosed;

            // 固定資産メニュー
            dlg.toolStripDropDownButtonSosa.DropDownItems.Add(_toolStripMenuItemChoboKagakuKeisan);
            // The book-value item is added to the Sosa drop-down, and its click runs the input
            // checks and schedule calculation in _toolStripMenuItemChoboKagakuKeisan_Click.
            _toolStripMenuItemChoboKagakuKeisan.Click += new EventHandler(_toolStripMenuItemChoboKagakuKeisan_Click);

            // ClearHeader resets every header field to its new-entry defaults, including a
            // residual value of 1. The widths loaded afterwards are applied to the grid by
            // InitMeisai through ApplyGridRetsuhaba.
            ClearHeader();
            _retsuhaba = CommonFuncs.LoadGridRetsuhaba(this.GetKinoCd(), ci.LoginUserId, "koteishisan");
        }

        /// <summary>
        /// Reads the current widths from _grid under this function code, the login user and the
        /// "koteishisan" key, saves them, and keeps them in _retsuhaba so that the next InitMeisai,
        /// which ClearDenpyo calls, applies them again; any failure is shown with its stack trace
        /// instead of being thrown.
        /// </summary>
        private void ToolStripMenuItemRetsuhaba_Click(object sender, EventArgs e)
        {
            try
            {
                var ci = CommonInfo.GetInstance();
                _retsuhaba = CommonFuncs.GetGridRetsuhaba(this.GetKinoCd(), ci.LoginUserId, "koteishisan", _grid);
                CommonFuncs.SaveGridRetsuhaba(_retsuhaba);
                MessageBox.Show("列幅を記録しました。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 複写
        /// </summary>
        private void ToolStripMenuItemFukusha_Click1(object sender, EventArgs e)
        {
            // Copy keeps every header and grid value but blanks the asset number and each row's
            // ColMeisaiCd. With the number empty, GetDenpyoNo returns 0, so the next registration
            // takes the insert branch of DenpyoUpdateFunc, and GetMeisaiData stores a single space
            // as meisaicd.
            if (MessageBox.Show("複写します。よろしいですか？", Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                _header.textBoxKoteiShisanNo.Text = string.Empty;
                // Every grid row is visited, including empty ones; setting a null code on an empty
                // row has no other effect.
                for (int i = 0; i < _grid.Rows.Count; ++i)
                {
                    _grid["ColMeisaiCd", i].Value = null;
                }
            }
        }

        /// <summary>
        /// 帳簿価額の計算処理
        /// </summary>
        private void _toolStripMenuItemChoboKagakuKeisan_Click(object sender, EventArgs e)
        {
            #region 入力チェック
            // All five common inputs are checked before anything changes. Each must be non-blank
            // and parse as decimal; tmp only receives the parsed value, because the calculators
            // parse the same text again.
            if (CommonFuncs.IsNull(_header.comboBoxShokyakuHoho.SelectedValue))
            {
                MessageBox.Show("償却方法を指定してください。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            decimal tmp;
            if (string.IsNullOrWhiteSpace(_header.textBoxZanzonKagaku.Text) || !Decimal.TryParse(_header.textBoxZanzonKagaku.Text, out tmp))
            {
                MessageBox.Show("残存価額を指定してください。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (string.IsNullOrWhiteSpace(_header.textBoxShokyakuritsu.Text) || !Decimal.TryParse(_header.textBoxShokyakuritsu.Text, out tmp))
            {
                MessageBox.Show("償却率を指定してください。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Any decimal is accepted as the life. CalcTeigakuho divides by it, so a value of 0
            // throws DivideByZeroException, and the try block around the calculators reports it in
            // a message box.
            if (string.IsNullOrWhiteSpace(_header.textBoxTaiyoNensu.Text) || !Decimal.TryParse(_header.textBoxTaiyoNensu.Text, out tmp))
            {
                MessageBox.Show("耐用年数を指定してください。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (string.IsNullOrWhiteSpace(_header.textBoxShutokuGenka.Text) || !Decimal.TryParse(_header.textBoxShutokuGenka.Text, out tmp))
            {
                MessageBox.Show("取得原価を指定してください。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            #endregion

            // Confirmation comes after the checks, so rejected input leaves the grid untouched.
            if (MessageBox.Show("原価償却を再計算します。入力されている内容はクリアされます。続行しますか？", Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
            {
                return;
            }

            // Setting RowCount to 0 and back to MaxMeisaiGyo discards every row and value, so the
            // calculators start from empty rows indexed from 0. This happens before the method-2
            // checks below, so a missing revised rate or guarantee rate still leaves the grid
            // empty.
            _grid.RowCount = 0;
            _grid.RowCount = MaxMeisaiGyo;

            // The first check guarantees that SelectedValue is non-null here; a code other than
            // "1" or "2" leaves the emptied grid as it is.
            string sel = _header.comboBoxShokyakuHoho.SelectedValue.ToString();
            try
            {
                if (sel == "1")
                {
                    CalcTeigakuho();
                }
                else if (sel == "2")
                {
                    // Only the method-2 calculation reads the revised rate and the guarantee rate,
                    // so they are checked here rather than with the common inputs.
                    if (string.IsNullOrWhiteSpace(_header.textBoxKaiteiShokyakuritsu.Text) || !Decimal.TryParse(_header.textBoxKaiteiShokyakuritsu.Text, out tmp))
                    {
                        MessageBox.Show("改訂償却率を指定してください。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (string.IsNullOrWhiteSpace(_header.textBoxHoshoritsu.Text) || !Decimal.TryParse(_header.textBoxHoshoritsu.Text, out tmp))
                    {
                        MessageBox.Show("保証率を指定してください。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    CalcTeiritsuho();
                }
            }
            catch (Exception ex)
            {
                // Parsing, division and row-index errors from either calculator end here. If a
                // schedule needs more rows than the grid's MaxMeisaiGyo, the grid indexer throws
                // and the error is reported in the same way.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 定額法計算
        /// </summary>
        private void CalcTeigakuho()
        {
            // Inputs are parsed without TryParse because the click handler has already confirmed
            // that they parse. Example: cost 1,000,000, residual 1 and life 5 give an annual
            // amount of Ceiling(999,999 / 5) = 200,000; rounding up lets the yearly charges
            // overshoot, which the adjustments at the end take back from the last row.
            decimal shutokuGenka = Decimal.Parse(_header.textBoxShutokuGenka.Text);
            decimal zanzonGenka = Decimal.Parse(_header.textBoxZanzonKagaku.Text);
            decimal taiyoNensu = Decimal.Parse(_header.textBoxTaiyoNensu.Text);
            // 1年ごとの償却額
            decimal yearCalc = Math.Ceiling((shutokuGenka - zanzonGenka) / taiyoNensu);
            // 帳簿価額
            decimal kagakuCalc = 0;
            // rowCnt is the next grid row to fill and only moves forward; the two fixed rows take
            // rows 0 and 1, so the first depreciation row is row 2.
            int rowCnt = 0;

            #region 新規取得行
            // Every generated row gets meisai code "1", the code that CalcKingaku adds into its
            // subtotals. Only this acquisition row sets ColShutokuKagaku, and the book value
            // starts at the cost.
            _grid["ColMeisaiKb", rowCnt].Value = "1";
            _grid["ColHasseibi", rowCnt].Value = _header.dateTimePickerShutokubi.Value;
            _grid["ColTekiyo", rowCnt].Value = "新規取得";
            _grid["ColShutokuKagaku", rowCnt].Value = shutokuGenka;
            kagakuCalc += shutokuGenka;
            _grid["ColChoboKagaku", rowCnt].Value = kagakuCalc;
            rowCnt++;
            #endregion

            #region 供用開始行
            // The in-service row changes no value: it repeats the book value and leaves the
            // acquisition and expense cells empty.
            _grid["ColMeisaiKb", rowCnt].Value = "1";
            _grid["ColHasseibi", rowCnt].Value = _header.dateTimePickerKyoyobi.Value;
            _grid["ColTekiyo", rowCnt].Value = "供用開始";
            _grid["ColChoboKagaku", rowCnt].Value = kagakuCalc;
            rowCnt++;
            #endregion

            // kitsuki is the month count that CommonFuncs.GetKitsuki returns for the span from the
            // in-service date to one day before the first anniversary of the date GetKishuDate
            // returns; it scales the first year's charge.
            DateTime firstKishuDate = CommonFuncs.GetKishuDate(_header.dateTimePickerKyoyobi.Value);
            int kitsuki = CommonFuncs.GetKitsuki(_header.dateTimePickerKyoyobi.Value, firstKishuDate.AddYears(1).AddDays(-1));

            #region 1年目(予定。供用開始の月数によって変動する)
            // gyoCounter numbers the years in the description and dates each row: lastGyoDate is
            // the day before the date from GetKishuDate, so year N is dated N years after that
            // day.
            int gyoCounter = 1;
            DateTime lastGyoDate = firstKishuDate.AddDays(-1);
            _grid["ColMeisaiKb", rowCnt].Value = "1";
            _grid["ColHasseibi", rowCnt].Value = lastGyoDate.AddYears(gyoCounter);
            _grid["ColTekiyo", rowCnt].Value = string.Format("原価償却({0}年目)", gyoCounter);
            // The first year is prorated. With the 200,000 annual amount and kitsuki 6,
            // Ceiling(200,000 * 6 / 12) = 100,000 is charged and the book value falls to 900,000;
            // with kitsuki 12 the full amount is charged. The same expression is computed twice,
            // for the deduction and for the displayed cell.
            kagakuCalc -= Math.Ceiling(yearCalc * kitsuki / 12);
            _grid["ColGenkaShokyakuhi", rowCnt].Value = Math.Ceiling(yearCalc * kitsuki / 12);
            _grid["ColChoboKagaku", rowCnt].Value = kagakuCalc;
            rowCnt++;
            #endregion

            #region 2年目以降
            gyoCounter++;
            // Later years charge the full annual amount while the book value is still above the
            // residual, so the last charge can push it below. Continuing the example: 700,000,
            // 500,000, 300,000 and 100,000 for years 2 to 5, then -100,000 in year 6, where the
            // loop stops.
            while (kagakuCalc > zanzonGenka)
            {
                _grid["ColMeisaiKb", rowCnt].Value = "1";
                _grid["ColHasseibi", rowCnt].Value = lastGyoDate.AddYears(gyoCounter);
                _grid["ColTekiyo", rowCnt].Value = string.Format("原価償却({0}年目)", gyoCounter);
                _grid["ColGenkaShokyakuhi", rowCnt].Value = yearCalc;
                kagakuCalc -= yearCalc;
                _grid["ColChoboKagaku", rowCnt].Value = kagakuCalc;
                rowCnt++;
                gyoCounter++;
            }

            // 残存価額を下回っていた場合の調整
            if (kagakuCalc < zanzonGenka)
            {
                // The overshoot is taken back from the last row only. In the example with residual
                // 1, year 6 becomes 200,000 - (1 - (-100,000)) = 99,999 with book value 1.
                // kagakuCalc keeps its unadjusted value, which the next check reads.
                _grid["ColGenkaShokyakuhi", (rowCnt - 1)].Value = yearCalc - (zanzonGenka - kagakuCalc);
                _grid["ColChoboKagaku", (rowCnt - 1)].Value = zanzonGenka;
            }
            // 残存価額と同じにならずにマイナスになっていた場合の調整
            // ※1 0になることを阻止し、1になるようにする。なぜなら、帳簿価額が0になると、以後計算しなくなるために再計算になったとき新規の法定償却費に影響が出る

            if (kagakuCalc < 0 && zanzonGenka < 1)
            {
                // This runs after the residual adjustment and uses the unadjusted kagakuCalc, so
                // it rewrites the same last row again. It applies only to a residual below 1,
                // so a residual of 1 or more keeps the residual adjustment above.
                _grid["ColGenkaShokyakuhi", (rowCnt - 1)].Value = yearCalc - (1 - kagakuCalc);
                // With residual 0 and the same figures, the adjustment above first writes 100,000
                // and 0, and then this line writes 200,000 - (1 + 100,000) = 99,999 and a book
                // value of 1.
                _grid["ColChoboKagaku", (rowCnt - 1)].Value = 1;
            }
            #endregion
        }

        /// <summary>
        /// 定率法計算
        /// </summary>
        private void CalcTeiritsuho()
        {
            decimal shutokuGenka = Decimal.Parse(_header.textBoxShutokuGenka.Text);
            decimal zanzonGenka = Decimal.Parse(_header.textBoxZanzonKagaku.Text);
            // hosho is the guarantee amount (cost times guarantee rate), and yearCalc starts as
            // Ceiling((cost - residual) * rate). Example: cost 1,000,000, residual 1, rate 0.4,
            // revised rate 0.5 and guarantee rate 0.1 give hosho 100,000 and yearCalc
            // Ceiling(399,999.6) = 400,000.
            decimal hosho = shutokuGenka * Decimal.Parse(_header.textBoxHoshoritsu.Text);
            decimal yearCalc = Math.Ceiling((shutokuGenka - zanzonGenka) * Decimal.Parse(_header.textBoxShokyakuritsu.Text));
            // 帳簿価額
            decimal kagakuCalc = 0;
            int rowCnt = 0;

            #region 新規取得行
            // Rows 0 and 1 are the same acquisition and in-service rows that CalcTeigakuho writes.
            _grid["ColMeisaiKb", rowCnt].Value = "1";
            _grid["ColHasseibi", rowCnt].Value = _header.dateTimePickerShutokubi.Value;
            _grid["ColTekiyo", rowCnt].Value = "新規取得";
            _grid["ColShutokuKagaku", rowCnt].Value = shutokuGenka;
            kagakuCalc += shutokuGenka;
            _grid["ColChoboKagaku", rowCnt].Value = kagakuCalc;
            rowCnt++;
            #endregion

            #region 供用開始行
            _grid["ColMeisaiKb", rowCnt].Value = "1";
            _grid["ColHasseibi", rowCnt].Value = _header.dateTimePickerKyoyobi.Value;
            _grid["ColTekiyo", rowCnt].Value = "供用開始";
            _grid["ColChoboKagaku", rowCnt].Value = kagakuCalc;
            rowCnt++;
            #endregion

            DateTime firstKishuDate = CommonFuncs.GetKishuDate(_header.dateTimePickerKyoyobi.Value);
            int kitsuki = CommonFuncs.GetKitsuki(_header.dateTimePickerKyoyobi.Value, firstKishuDate.AddYears(1).AddDays(-1));

            #region 1年目(予定。供用開始の月数によって変動する)
            int gyoCounter = 1;
            DateTime lastGyoDate = firstKishuDate.AddDays(-1);
            _grid["ColMeisaiKb", rowCnt].Value = "1";
            _grid["ColHasseibi", rowCnt].Value = lastGyoDate.AddYears(gyoCounter);
            _grid["ColTekiyo", rowCnt].Value = string.Format("原価償却({0}年目)", gyoCounter);
            // Year 1 is prorated from the starting amount as in CalcTeigakuho; with kitsuki 12 the
            // example charges 400,000 and leaves 600,000.
            kagakuCalc -= Math.Ceiling(yearCalc * kitsuki / 12);
            _grid["ColGenkaShokyakuhi", rowCnt].Value = Math.Ceiling(yearCalc * kitsuki / 12);
            _grid["ColChoboKagaku", rowCnt].Value = kagakuCalc;
            rowCnt++;
            #endregion

            gyoCounter++;
            #region 2年目以降
            // Each later year recomputes the charge from the current book value at the normal
            // rate. If that charge would take the book value below hosho, yearCalc becomes a
            // charge at the revised rate on the current book value, and the loop breaks without
            // writing a row. Example: 600,000 → 360,000 → 216,000 → 129,600; the next charge,
            // 51,840, would leave 77,760 < 100,000, so yearCalc becomes Ceiling(129,600 * 0.5) =
            // 64,800.
            while (kagakuCalc > hosho)
            {
                //計算途中結果が保証額を下回った場合、改訂償却率で1年分の予定を計算し保証額を上回るかチェック
                yearCalc = Math.Ceiling(kagakuCalc * Decimal.Parse(_header.textBoxShokyakuritsu.Text));
                if (kagakuCalc - yearCalc < hosho)
                {
                    yearCalc = Math.Ceiling(kagakuCalc * Decimal.Parse(_header.textBoxKaiteiShokyakuritsu.Text));
                    break;
                }

                #region 2年目以降の償却行
                _grid["ColMeisaiKb", rowCnt].Value = "1";
                _grid["ColHasseibi", rowCnt].Value = lastGyoDate.AddYears(gyoCounter);
                _grid["ColTekiyo", rowCnt].Value = string.Format("原価償却({0}年目)", gyoCounter);
                _grid["ColGenkaShokyakuhi", rowCnt].Value = yearCalc;
                kagakuCalc -= yearCalc;
                _grid["ColChoboKagaku", rowCnt].Value = kagakuCalc;
                rowCnt++;
                gyoCounter++;

                #endregion
            }

            #region 改訂償却率での償却行
            // The remaining years repeat the one yearCalc left by the loop above until the book
            // value is at or below the residual; in the example, 64,800 for years 5 and 6 leaves
            // 64,800 and then 0. If the loop above ended on its condition instead of the break,
            // yearCalc keeps the last value it held there.
            while (kagakuCalc > zanzonGenka)
            {
                _grid["ColMeisaiKb", rowCnt].Value = "1";
                _grid["ColHasseibi", rowCnt].Value = lastGyoDate.AddYears(gyoCounter);
                _grid["ColTekiyo", rowCnt].Value = string.Format("原価償却({0}年目)", gyoCounter);
                _grid["ColGenkaShokyakuhi", rowCnt].Value = yearCalc;
                kagakuCalc -= yearCalc;
                _grid["ColChoboKagaku", rowCnt].Value = kagakuCalc;
                rowCnt++;
                gyoCounter++;
            }
            #endregion

            // 残存価額を下回っていた場合の調整
            if (kagakuCalc < zanzonGenka)
            {
                // In the example the year-6 book value of 0 is below the residual of 1, so that
                // row becomes 64,800 - 1 = 64,799 with book value 1; the negative-value rewrite
                // below does not apply because 0 is not below 0.
                _grid["ColGenkaShokyakuhi", (rowCnt - 1)].Value = yearCalc - (zanzonGenka - kagakuCalc);
                _grid["ColChoboKagaku", (rowCnt - 1)].Value = zanzonGenka;
            }
            // 残存価額と同じにならずにマイナスになっていた場合の調整
            // ※1 0になることを阻止し、1になるようにする。なぜなら、帳簿価額が0になると、以後計算しなくなるために再計算になったとき新規の法定償却費に影響が出る
            if (kagakuCalc < 0 && zanzonGenka < 1)
            {
                // As in the straight-line method, this overrides the residual adjustment only for
                // a residual below 1 when the book value went negative, forcing the final book value to 1.
                _grid["ColGenkaShokyakuhi", (rowCnt - 1)].Value = yearCalc - (1 - kagakuCalc);
                _grid["ColChoboKagaku", (rowCnt - 1)].Value = 1;
            }

            #endregion
        }

        /// <summary>
        /// 伝票検索
        /// </summary>
        private void ToolStripMenuItemDenpyoKensaku_Click1(object sender, EventArgs e)
        {
            // The search dialog is shared through CallemexMainDlg, so its callback is reassigned
            // each time it is opened. Choosing a result calls LoadDenpyo(DataSet), and
            // LoadDenpyo(decimal) clears the callback again.
            CallemexMainDlg.DlgKoteiShisanKensaku.KetteiFunc = this.LoadDenpyo;
            ReShowDlg(CallemexMainDlg.DlgKoteiShisanKensaku);
        }

        /// <summary>
        /// 固定資産ダブルクリック
        /// </summary>
        private void TextBoxKoteiShisanNo_DoubleClick(object sender, EventArgs e)
        {
            // Same search opening as the menu item, started by double-clicking the number box.
            CallemexMainDlg.DlgKoteiShisanKensaku.KetteiFunc = this.LoadDenpyo;
            ReShowDlg(CallemexMainDlg.DlgKoteiShisanKensaku);
        }

        /// <summary>
        /// 固定資産キーダウン
        /// </summary>
        private void TextBoxKoteiShisanNo_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must equal F3 exactly, so F3 pressed with Shift, Ctrl or Alt is ignored; the
            // key is then marked handled.
            if (e.KeyData == Keys.F3)
            {
                CallemexMainDlg.DlgKoteiShisanKensaku.KetteiFunc = this.LoadDenpyo;
                ReShowDlg(CallemexMainDlg.DlgKoteiShisanKensaku);
                e.Handled = true;
            }
        }

        /// <summary>
        /// 帳票No取得
        /// </summary>
        /// <returns></returns>
        protected override decimal GetChohyoNo()
        {
            // Returns the first cell of the first row of KoteiShisan.GetKoteiShisanDaichoNo, which
            // runs with no parameters; an empty result throws on Rows[0].
            DbAccess da = DbAccess.GetInstance();
            Dictionary<string, object> paramData = new Dictionary<string, object>();
            DataTable dtu = da.ExecuteQuery("KoteiShisan.GetKoteiShisanDaichoNo", paramData);
            return Convert.ToDecimal(dtu.Rows[0][0]);
        }

        /// <summary>
        /// 伝票種類Cd取得
        /// </summary>
        protected override string GetDenpyoShuruiCd()
        {
            // The slip kind also tags the lock rows written by DenpyoUpdateFunc and DeleteDenpyo.
            return DenpyoShuruiCd;
        }

        /// <summary>
        /// 伝票情報読込
        /// </summary>
        protected override void LoadDenpyo(DataSet srcDs)
        {
            // A null or empty search result is ignored; otherwise only the first row's
            // koteishisanno is used, and it must hold a boxed decimal for the unboxing cast to
            // succeed.
            if (srcDs == null || srcDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }

            this.LoadDenpyo((decimal)srcDs.Tables[0].Rows[0]["koteishisanno"]);
        }
        #endregion

        #region virtual
        /// <summary>
        /// 部署検索コールバック
        /// </summary>
        /// <param name="selDs"></param>
        protected override void BushoSelectCallback(System.Data.DataSet selDs)
        {
            // The selection callbacks copy the first selected row into the header and ignore a
            // null or empty result; the string casts need non-null text in these columns.
            if (selDs == null || selDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            var dr = selDs.Tables[0].Rows[0];
            _header.textBoxBushoCd.Text = (string)dr["bushocd"];
            _header.textBoxBushomei.Text = (string)dr["bushomei"];
        }

        /// <summary>
        /// 担当者コールバック
        /// </summary>
        /// <param name="selDs"></param>
        protected override void TantoshaSelectCallback(System.Data.DataSet selDs)
        {
            if (selDs == null || selDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            var dr = selDs.Tables[0].Rows[0];
            // Choosing a person also replaces the department with that person's department from
            // the same row.
            _header.textBoxtantoshaid.Text = (string)dr["userid"];
            _header.textBoxTantoshaMei.Text = (string)dr["usermei"];
            _header.textBoxBushoCd.Text = (string)dr["bushocd"];
            _header.textBoxBushomei.Text = (string)dr["bushomei"];
        }

        /// <summary>
        /// プロジェクトコールバック
        /// </summary>
        /// <param name="selDs"></param>
        protected override void ProjectSelectCallback(System.Data.DataSet selDs)
        {
            if (selDs == null || selDs.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            var dr = selDs.Tables[0].Rows[0];
            _header.textBoxProjectCd.Text = (string)dr["projectcd"];
            _header.textBoxProjectMei.Text = (string)dr["projectmei"];
        }

        /// <summary>
        /// 借方科目検索コールバック
        /// </summary>
        /// <param name="kamokuDs"></param>
        protected virtual void KarikataKamokuSentakuCallBack(DataSet kamokuDs)
        {
            SetSentakuchi("ColGenkaKarikataKamokuCd", "kamokucd", kamokuDs);
        }

        /// <summary>
        /// 貸方科目検索コールバック
        /// </summary>
        /// <param name="kamokuDs"></param>
        protected virtual void KashikataKamokuSentakuCallBack(DataSet kamokuDs)
        {
            SetSentakuchi("ColGenkaKashikataKamokuCd", "kamokucd", kamokuDs);
        }
        #endregion

        #region protected メソッド

        /// <summary>
        /// 伝票情報読込
        /// </summary>
        /// <param name="genkaNo">固定資産No</param>
        protected override void LoadDenpyo(decimal genkaNo)
        {
            // Clearing first rebuilds the grid with MaxMeisaiGyo empty rows, which SetMeisaiData
            // needs because it writes each row at its stored gyono.
            this.ClearDenpyo();
            // Detaching the callback stops later selections in the shared search dialog from
            // reloading into this model until a search is opened again; the dialog is hidden
            // unless its dock state is Unknown.
            CallemexMainDlg.DlgKoteiShisanKensaku.KetteiFunc = null;
            if (CallemexMainDlg.DlgKoteiShisanKensaku.DockState != DockState.Unknown)
            {
                CallemexMainDlg.DlgKoteiShisanKensaku.DockState = DockState.Hidden;
            }


            // パラメータ設定
            Dictionary<string, object> paramData = new Dictionary<string, object>();
            paramData.Add("koteishisanno", genkaNo);

            // ヘッダー部を取得、セット
            DbAccess da = DbAccess.GetInstance();
            DataTable dth = da.ExecuteQuery("KoteiShisan.GetDenpyo", paramData);
            // Copy gives snapshots that stay independent of dth and dtm, and ClearDenpyo sets them
            // back to null.
            this._loadDenpyoDt = dth.Copy();    // 未更新チェック
            DataTable dtm = da.ExecuteQuery("KoteiShisan.GetMeisai", paramData);
            this._loadMeisaiDt = dtm.Copy();    // 未更新チェック

            // The header is set before the details; both read only the first table returned by
            // each query.
            SetHeaderData(dth);
            SetMeisaiData(dtm);

            var dlg = GetDenpyoNyuryokuDlg();
            dlg.ToolStripMenuItemKanrenHozon.Enabled = true;
            dlg.ToolStripMenuItemKanrenYobidashi.Enabled = true;

            // The state text changes to registered here, and ClearHeader sets it back to
            // new-entry.
            _header.textBoxJotai.Text = "登録済み";
        }

        /// <summary>
        /// 明細のデフォルト設定を行います。
        /// </summary>
        public override void InitMeisai(DataGridView dv)
        {
            // The grid passed in is kept in _grid, which every other method here reads and writes.
            // Its columns are then defined by name, and those names are what every _grid["Col...",
            // row] lookup in this class depends on.
            _grid = dv;
            NyuryokuModelCommon.ClearGridRowColumn(dv);
            dv.Columns.Add("ColOyaMeisaiCd", "親明細CD");
            dv.Columns["ColOyaMeisaiCd"].Width = 55;
            dv.Columns.Add("ColMeisaiCd", "明細CD");
            dv.Columns["ColMeisaiCd"].Width = 55;
            dv.Columns.Add("ColMeisaiKb", "明細区分");
            dv.Columns["ColMeisaiKb"].Width = 60;

            dv.Columns.Add("ColHasseibi", "発生日");
            dv.Columns["ColHasseibi"].Width = 100;
            // Typed columns let the calculators store DateTime and decimal values directly. The
            // amount columns display whole numbers with thousands separators, while
            // InsertKoteiShisanDenpyo stores the amounts rounded to two decimal places.
            dv.Columns["ColHasseibi"].ValueType = typeof(DateTime);
            dv.Columns["ColHasseibi"].DefaultCellStyle.Format = "yyyy/MM/dd";
            dv.Columns.Add("ColTekiyo", "摘要");
            dv.Columns["ColTekiyo"].Width = 200;
            dv.Columns.Add("ColShutokuKagaku", "取得価額");
            dv.Columns["ColShutokuKagaku"].Width = 100;
            dv.Columns["ColShutokuKagaku"].ValueType = typeof(decimal);
            dv.Columns["ColShutokuKagaku"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColShutokuKagaku"].DefaultCellStyle.Format = "#,0";
            dv.Columns.Add("ColGenkaShokyakuhi", "原価償却費");
            dv.Columns["ColGenkaShokyakuhi"].Width = 100;
            dv.Columns["ColGenkaShokyakuhi"].ValueType = typeof(decimal);
            dv.Columns["ColGenkaShokyakuhi"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColGenkaShokyakuhi"].DefaultCellStyle.Format = "#,0";
            dv.Columns.Add("ColChoboKagaku", "帳簿価額");
            dv.Columns["ColChoboKagaku"].Width = 100;
            dv.Columns["ColChoboKagaku"].ValueType = typeof(decimal);
            dv.Columns["ColChoboKagaku"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColChoboKagaku"].DefaultCellStyle.Format = "#,0";

            // Users cannot add or delete rows, so the row count stays at whatever ClearDenpyo or
            // the book-value calculation last set.
            dv.AllowUserToAddRows = false;
            dv.AllowUserToDeleteRows = false;
            dv.AllowUserToResizeRows = false;
            dv.AutoGenerateColumns = false;
            dv.RowsDefaultCellStyle.BackColor = Color.Snow;
            dv.AlternatingRowsDefaultCellStyle.BackColor = Color.Ivory;
            // 微妙に違う列ヘッダ色を使用するため、見た目優先で
            dv.EnableHeadersVisualStyles = false;

            // 列ヘッダの色を通常色と同じ白に設定
            var hs = new DataGridViewCellStyle { BackColor = Color.White };
            // These four header cells get an explicit white style; this only shows because
            // EnableHeadersVisualStyles was turned off above.
            dv.Columns["ColMeisaiKb"].HeaderCell.Style = hs;
            dv.Columns["ColHasseibi"].HeaderCell.Style = hs;
            dv.Columns["ColTekiyo"].HeaderCell.Style = hs;
            dv.Columns["ColShutokuKagaku"].HeaderCell.Style = hs;

            NyuryokuModelCommon.SetGridStyle(dv);

            // Each handler is removed before it is added, so calling InitMeisai again, as
            // ClearDenpyo does, leaves one subscription per event instead of stacking duplicates.
            dv.KeyPress -= Dv_KeyPress;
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

            // The saved widths in _retsuhaba are applied last, after all columns exist.
            CommonFuncs.ApplyGridRetsuhaba(_grid, _retsuhaba);
        }

        /// <summary>
        /// 列に入った時の動作を定義します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dv_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A negative column index means the row header was entered, so the IME is left as it
            // is.
            if (e.ColumnIndex < 0)
            {
                return;
            }

            // 日本語入力対象
            if (new string[] { "ColTekiyo" }.Contains(_grid.Columns[e.ColumnIndex].Name))
            {
                // Japanese input is turned on only for the description column; every other column
                // gets the IME disabled.
                _grid.ImeMode = ImeMode.Hiragana;
            }
            else
            {
                _grid.ImeMode = ImeMode.Disable;
            }

            NyuryokuModelCommon.DisplayLastColumn(_grid);
        }

        /// <summary>
        /// グリッドエラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// グリッド書式設定
        /// </summary>
        protected override void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            base.Dv_CellFormatting(sender, e);
        }

        /// <summary>
        /// キー押下時
        /// </summary>
        protected override void Dv_KeyDown(object sender, KeyEventArgs e)
        {
            // The base handler runs first. Ctrl+V then pastes into _grid through PastGrid with an
            // empty column-delegate map, so no column gets its own paste conversion, and the key
            // is marked handled.
            base.Dv_KeyDown(sender, e);

            if (e.Control && e.KeyCode == Keys.V)
            {
                var pastColumnDelegateDic = new Dictionary<string, Action<DataGridViewCell, string>>();
                NyuryokuModelCommon.PastGrid(_grid, pastColumnDelegateDic, false);
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// ヘッダのマスタ名称を補完します。
        /// 補完により値が変わった項目は赤字で表示します。
        /// </summary>
        /// <param name="denpyoMapDt">伝票情報のDataTable</param>
        /// <param name="meisaiMapDt">明細情報のDataTable</param>
        /// <param name="hinmokuDt">品目情報のDataTable</param>
        /// <param name="forceComplete">コードが入力されていない項目も補完する場合はtrue</param>
        public override void SetCodeHokan(DataTable denpyoMapDt, DataTable meisaiMapDt, DataTable hinmokuDt, bool forceComplete)
        {
            // Only the first row of denpyoMapDt is read. Each name box is overwritten and turned
            // red when the name looked up there differs from the one shown, and set back to black
            // when it matches, so a repeat call clears earlier red marks.
            var dr = denpyoMapDt.Rows[0];

            string val = dr["projectmei"].ToString();
            if (_header.textBoxProjectMei.Text != val)
            {
                _header.textBoxProjectMei.Text = val;
                _header.textBoxProjectMei.ForeColor = Color.Red;
            }
            else
            {
                _header.textBoxProjectMei.ForeColor = Color.Black;
            }

            val = dr["usermei"].ToString();
            if (_header.textBoxTantoshaMei.Text != val)
            {
                _header.textBoxTantoshaMei.Text = val;
                _header.textBoxTantoshaMei.ForeColor = Color.Red;
            }
            else
            {
                _header.textBoxTantoshaMei.ForeColor = Color.Black;
            }

            val = dr["bushomei"].ToString();
            if (_header.textBoxBushomei.Text != val)
            {
                _header.textBoxBushomei.Text = val;
                _header.textBoxBushomei.ForeColor = Color.Red;
            }
            else
            {
                _header.textBoxBushomei.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// 帳簿価額を計算し合計を表示する
        /// </summary>
        public override void CalcKingaku()
        {
            #region 帳簿価額の計算
            #region 変数定義
            // Rows with meisai code "1" add their acquisition and depreciation amounts to running
            // totals. A row with code "3" receives the totals as a subtotal, and the totals
            // restart from zero, so each "3" row covers the "1" rows since the previous "3" row;
            // rows with other or empty codes are skipped. Example: "1" rows with cost 1,000,000
            // and depreciation 100,000 and 200,000, followed by a "3" row, give that row 1,000,000
            // and 300,000.
            decimal shutokuKagaku = 0;
            decimal genkaShokyakuhi = 0;
            #endregion
            for (int rowCnt = 0; rowCnt < _grid.Rows.Count; rowCnt++)
            {


                #region 親行
                if (!CommonFuncs.IsNull(_grid["ColMeisaiKb", rowCnt].Value))
                {

                    if (_grid["ColMeisaiKb", rowCnt].Value.ToString() == "1")
                    {
                        if (!CommonFuncs.IsNull(_grid["ColShutokuKagaku", rowCnt].Value))
                        {
                            shutokuKagaku += Convert.ToDecimal(_grid["ColShutokuKagaku", rowCnt].Value);
                        }


                        if (!CommonFuncs.IsNull(_grid["ColGenkaShokyakuhi", rowCnt].Value))
                        {
                            genkaShokyakuhi += Convert.ToDecimal(_grid["ColGenkaShokyakuhi", rowCnt].Value);
                        }
                    }

                    if ((string)_grid["ColMeisaiKb", rowCnt].Value == "3")
                    {
                        // A subtotal cell is rewritten and shown red when it is empty or differs.
                        // Equals compares the cell's boxed value with the decimal total, so only a
                        // decimal of the same value counts as a match; a matching cell turns
                        // black.
                        if (CommonFuncs.IsNull(_grid["ColShutokuKagaku", rowCnt].Value) || !_grid["ColShutokuKagaku", rowCnt].Value.Equals(shutokuKagaku))
                        {
                            _grid["ColShutokuKagaku", rowCnt].Value = shutokuKagaku;
                            _grid["ColShutokuKagaku", rowCnt].Style.ForeColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            _grid["ColShutokuKagaku", rowCnt].Style.ForeColor = System.Drawing.Color.Black;
                        }
                        shutokuKagaku = 0;

                        if (CommonFuncs.IsNull(_grid["ColGenkaShokyakuhi", rowCnt].Value) || !_grid["ColGenkaShokyakuhi", rowCnt].Value.Equals(genkaShokyakuhi))
                        {
                            _grid["ColGenkaShokyakuhi", rowCnt].Value = genkaShokyakuhi;
                            _grid["ColGenkaShokyakuhi", rowCnt].Style.ForeColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            _grid["ColGenkaShokyakuhi", rowCnt].Style.ForeColor = System.Drawing.Color.Black;
                        }
                        genkaShokyakuhi = 0;

                    }
                }


                #endregion



            }
            #endregion


        }

        /// <summary>
        /// 品目情報から明細行の項目を補完します。
        /// </summary>
        /// <param name="tokDr">取引先情報のDataRow</param>
        /// <param name="hin">品目情報のDataRow</param>
        /// <param name="rowIdx">処理対象行IDX</param>
        /// <param name="forceComplete">コードが入力されていない場合にも内容を空で補完する場合はtrue</param>
        public override void SetCodeHokanHinmoku(DataRow tokDr, DataRow hin, int rowIdx, bool forceComplete)
        {
            // Copies the item fields of hin into the named grid columns through
            // SetGridCodeComplete, passing forceComplete through.
            SetGridCodeComplete<string>("ColHinmei", rowIdx, "hinmokumei", forceComplete, hin);
            SetGridCodeComplete<string>("ColKikaku", rowIdx, "kikaku", forceComplete, hin);
            SetGridCodeComplete<string>("ColKataban", rowIdx, "kataban", forceComplete, hin);
            SetGridCodeComplete<string>("ColNisugata", rowIdx, "nisugatacd", forceComplete, hin);
            SetGridCodeComplete<string>("ColTani", rowIdx, "tanicd", forceComplete, hin);
        }
        /// <summary>
        /// エラー表示
        /// </summary>
        /// <param name="errDt">エラー情報</param>
        public override void DispError(DataTable errDt)
        {

        }
        /// <summary>
        /// 警告表示
        /// </summary>
        /// <param name="srcHinmokuDt">品目情報</param>
        /// <param name="altDt">警告情報</param>
        public override void DispAlert(DataTable srcHinmokuDt, DataTable altDt)
        {

        }

        /// <summary>
        /// ヘッダ行情報をクリアします。
        /// </summary>
        protected override void ClearHeader()
        {
            // The residual value defaults to 1 and both dates to today. The person and department
            // are first blanked and then refilled with the logged-in user's values, and the header
            // control is enabled again.
            CommonInfo ci = CommonInfo.GetInstance();

            _header.textBoxKoteiShisanNo.Text = string.Empty;
            _header.textBoxShisanmei.Text = string.Empty;
            _header.comboBoxShisanShurui.SelectedIndex = -1;
            _header.textBoxSuryo.Text = string.Empty;
            _header.textBoxTanimei.Text = string.Empty;
            _header.textBoxSecchibasho.Text = string.Empty;
            _header.textBoxProjectCd.Text = string.Empty;
            _header.textBoxProjectMei.Text = string.Empty;
            _header.textBoxBiko.Text = string.Empty;
            _header.textBoxShanaiBiko.Text = string.Empty;
            _header.dateTimePickerShutokubi.Value = DateTime.Today;
            _header.dateTimePickerKyoyobi.Value = DateTime.Today;
            _header.textBoxTaiyoNensu.Text = string.Empty;
            _header.comboBoxShokyakuHoho.SelectedIndex = -1;
            _header.textBoxShokyakuritsu.Text = string.Empty;
            _header.textBoxKaiteiShokyakuritsu.Text = string.Empty;
            _header.textBoxHoshoritsu.Text = string.Empty;
            _header.textBoxZanzonKagaku.Text = "1";
            _header.textBoxtantoshaid.Text = string.Empty;
            _header.textBoxTantoshaMei.Text = string.Empty;
            _header.textBoxBushoCd.Text = string.Empty;
            _header.textBoxShoninNichiji.Text = string.Empty;
            _header.textBoxShoninshamei.Text = string.Empty;
            _header.textBoxtantoshaid.Text = ci.LoginUserId;
            _header.textBoxTantoshaMei.Text = ci.LoginUserMei;
            _header.textBoxBushoCd.Text = ci.LoginUserBushoCd;
            _header.textBoxBushomei.Text = ci.LoginUserBushoMei;
            _header.textBoxShutokuGenka.Text = string.Empty;

            _header.textBoxJotai.Text = "新規登録中";
            _header.Enabled = true;
        }

        /// <summary>
        /// 表示中の伝票をクリアします。
        /// </summary>
        protected override void ClearDenpyo()
        {
            // The order matters: the header is reset, the grid's data source is cleared and its
            // columns are rebuilt by InitMeisai, and RowCount is then set to MaxMeisaiGyo so that
            // later writes by index have rows to land in.
            ClearHeader();
            NyuryokuModelCommon.ClearDataSource(_grid);
            InitMeisai(_grid);
            _grid.RowCount = MaxMeisaiGyo;
            // The approval flags that UpdateKoteiShisanDenpyo reads and the snapshots that
            // LoadDenpyo takes are reset, so a cleared screen carries none of them into the next
            // registration.
            this._ShoninFlg = false;
            this._ShoninCancelFlg = false;
            this._KinoKyoka = string.Empty;
            this._loadDenpyoDt = null;
            this._loadMeisaiDt = null;
            var dlg = GetDenpyoNyuryokuDlg();
            dlg.ToolStripMenuItemKanrenHozon.Enabled = false;
            dlg.ToolStripMenuItemKanrenYobidashi.Enabled = false;
        }

        /// <summary>
        /// ヘッダー情報取得
        /// </summary>
        /// <returns></returns>
        public override DataTable GetHeaderData()
        {
            // データテーブル作成
            DataTable dt = new DataTable("dat_d_koteishisan");
            // Builds a one-row table whose column names become the query parameter names, because
            // the insert and update copy every column into paramData by name. The approval,
            // creator and updater columns are never filled here and stay DBNull.
            dt.Columns.Add("koteishisanno", typeof(decimal));
            dt.Columns.Add("shutokubi", typeof(DateTime));
            dt.Columns.Add("kyoyobi", typeof(DateTime));
            dt.Columns.Add("koteishisanmei", typeof(string));
            dt.Columns.Add("projectcd", typeof(string));
            dt.Columns.Add("tantoshaid", typeof(string));
            dt.Columns.Add("bushocd", typeof(string));
            dt.Columns.Add("shisanshuruicd", typeof(string));
            dt.Columns.Add("suryo", typeof(decimal));
            dt.Columns.Add("tanimei", typeof(string));
            dt.Columns.Add("taiyonensu", typeof(decimal));
            dt.Columns.Add("shokyakuhohokb", typeof(string));
            dt.Columns.Add("shokyakuritsu", typeof(decimal));
            dt.Columns.Add("kaiteishokyakuritsu", typeof(decimal));
            dt.Columns.Add("hoshoritsu", typeof(decimal));
            dt.Columns.Add("secchibasho", typeof(string));
            dt.Columns.Add("zanzonkagaku", typeof(decimal));
            dt.Columns.Add("biko", typeof(string));
            dt.Columns.Add("shanaibiko", typeof(string));
            dt.Columns.Add("shoninnichiji", typeof(DateTime));
            dt.Columns.Add("shoninshaid", typeof(string));
            dt.Columns.Add("sakuseiuserid", typeof(string));
            dt.Columns.Add("sakuseinichiji", typeof(DateTime));
            dt.Columns.Add("koshinuserid", typeof(string));
            dt.Columns.Add("koshinnichiji", typeof(DateTime));
            dt.Columns.Add("torihikisakicd", typeof(string));

            DataRow dr = dt.NewRow();

            // A number that does not parse, as on a new or copied entry, is stored as DBNull.
            decimal no = 0;
            if (Decimal.TryParse(_header.textBoxKoteiShisanNo.Text, out no))
            {
                dr["koteishisanno"] = no;
            }
            else
            {
                dr["koteishisanno"] = DBNull.Value;
            }
            dr["shutokubi"] = _header.dateTimePickerShutokubi.Value;
            dr["kyoyobi"] = _header.dateTimePickerKyoyobi.Value;
            dr["koteishisanmei"] = _header.textBoxShisanmei.Text.Trim();
            dr["projectcd"] = _header.textBoxProjectCd.Text.Trim();
            dr["tantoshaid"] = _header.textBoxtantoshaid.Text.Trim();
            dr["bushocd"] = _header.textBoxBushoCd.Text.Trim();
            // A combo value is written only when an item is selected; otherwise the column stays
            // DBNull.
            if (_header.comboBoxShisanShurui.SelectedValue != null)
            {
                dr["shisanshuruicd"] = _header.comboBoxShisanShurui.SelectedValue.ToString();
            }

            decimal tmp;
            // Numeric text that does not parse, including empty text, becomes DBNull instead of 0.
            if (Decimal.TryParse(_header.textBoxSuryo.Text.Trim(), out tmp))
            {
                dr["suryo"] = tmp;
            }
            else
            {
                dr["suryo"] = DBNull.Value;
            }

            dr["tanimei"] = _header.textBoxTanimei.Text.Trim();

            if (Decimal.TryParse(_header.textBoxTaiyoNensu.Text.Trim(), out tmp))
            {
                dr["taiyonensu"] = tmp;
            }
            else
            {
                dr["taiyonensu"] = DBNull.Value;
            }

            if (_header.comboBoxShokyakuHoho.SelectedValue != null)
            {
                dr["shokyakuhohokb"] = _header.comboBoxShokyakuHoho.SelectedValue.ToString();
            }

            if (Decimal.TryParse(_header.textBoxShokyakuritsu.Text.Trim(), out tmp))
            {
                dr["shokyakuritsu"] = tmp;
            }
            else
            {
                dr["shokyakuritsu"] = DBNull.Value;
            }

            if (Decimal.TryParse(_header.textBoxKaiteiShokyakuritsu.Text.Trim(), out tmp))
            {
                dr["kaiteishokyakuritsu"] = tmp;
            }
            else
            {
                dr["kaiteishokyakuritsu"] = DBNull.Value;
            }

            if (Decimal.TryParse(_header.textBoxHoshoritsu.Text.Trim(), out tmp))
            {
                dr["hoshoritsu"] = tmp;
            }
            else
            {
                dr["hoshoritsu"] = DBNull.Value;
            }

            // Placement, notes and internal notes are stored untrimmed, unlike the name and code
            // fields.
            dr["secchibasho"] = _header.textBoxSecchibasho.Text;

            if (Decimal.TryParse(_header.textBoxZanzonKagaku.Text.Trim(), out tmp))
            {
                dr["zanzonkagaku"] = tmp;
            }
            else
            {
                dr["zanzonkagaku"] = DBNull.Value;
            }



            dr["biko"] = _header.textBoxBiko.Text;
            dr["shanaibiko"] = _header.textBoxShanaiBiko.Text;
            // A single space is stored as torihikisakicd; GetTorihikisakiCd likewise reports no
            // code for this screen.
            dr["torihikisakicd"] = " ";

            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// ヘッダー情報セット
        /// </summary>
        /// <param name="srcDt"></param>
        public override void SetHeaderData(DataTable srcDt)
        {
            // Reads the first row only. suryo, taiyonensu, shokyakuritsu and zanzonkagaku are
            // unboxed as decimal with no null check, so the row must carry values there; the
            // revised rate and guarantee rate are optional, and when null their boxes keep what
            // ClearDenpyo left.
            DataRow dr = srcDt.Rows[0];

            _header.textBoxKoteiShisanNo.Text = dr["koteishisanno"].ToString();
            _header.dateTimePickerShutokubi.Value = (DateTime)dr["shutokubi"];
            _header.dateTimePickerKyoyobi.Value = (DateTime)dr["kyoyobi"];
            _header.textBoxShisanmei.Text = dr["koteishisanmei"].ToString();
            _header.textBoxProjectCd.Text = dr["projectcd"].ToString();
            _header.textBoxtantoshaid.Text = dr["tantoshaid"].ToString();
            _header.textBoxBushoCd.Text = dr["bushocd"].ToString();
            // Setting SelectedValue selects the combo item whose kbcd equals the stored code.
            _header.comboBoxShisanShurui.SelectedValue = dr["shisanshuruicd"].ToString();
            _header.textBoxSuryo.Text = ((decimal)dr["suryo"]).ToString("#,0.000");
            _header.textBoxTanimei.Text = dr["tanimei"].ToString();
            // Life and residual are shown as whole numbers with separators, so a fractional
            // residual is displayed rounded, and the book-value calculation later parses that
            // displayed text; Decimal.Parse and TryParse with default styles accept the
            // separators.
            _header.textBoxTaiyoNensu.Text = ((decimal)dr["taiyonensu"]).ToString("#,0");
            _header.comboBoxShokyakuHoho.SelectedValue = dr["shokyakuhohokb"].ToString();
            _header.textBoxShokyakuritsu.Text = ((decimal)dr["shokyakuritsu"]).ToString("#,0.000");

            if (!CommonFuncs.IsNull(dr["kaiteishokyakuritsu"]))
            {
                _header.textBoxKaiteiShokyakuritsu.Text = ((decimal)dr["kaiteishokyakuritsu"]).ToString("#,0.000");
            }

            if (!CommonFuncs.IsNull(dr["hoshoritsu"]))
            {
                // The guarantee rate is shown with five decimals, while quantity and the other
                // rates use three.
                _header.textBoxHoshoritsu.Text = ((decimal)dr["hoshoritsu"]).ToString("#,0.00000");
            }

            _header.textBoxSecchibasho.Text = dr["secchibasho"].ToString();
            _header.textBoxZanzonKagaku.Text = ((decimal)dr["zanzonkagaku"]).ToString("#,0");
            _header.textBoxBiko.Text = dr["biko"].ToString();
            _header.textBoxShanaiBiko.Text = dr["shanaibiko"].ToString();

            if (CommonFuncs.IsNull(dr["shoninnichiji"]))
            {
                _header.textBoxShoninNichiji.Text = string.Empty;
            }
            else
            {
                _header.textBoxShoninNichiji.Text = ((DateTime)dr["shoninnichiji"]).ToString("yyyy/MM/dd HH:mm:ss");
            }

            // The approver name is read from shoninshamei whenever shoninshaid is set, so the
            // source table must include both columns.
            if (dr["shoninshaid"] == DBNull.Value)
            {
                _header.textBoxShoninshamei.Text = string.Empty;
            }
            else
            {
                _header.textBoxShoninshamei.Text = dr["shoninshamei"].ToString();
            }
        }

        /// <summary>
        /// 明細情報取得
        /// </summary>
        /// <returns></returns>
        public override DataTable GetMeisaiData()
        {
            // データテーブル作成
            DataTable dt = new DataTable("dat_m_koteishisan");
            // Grid rows whose meisai code is empty or blank are skipped. Every other row becomes a
            // DataRow whose gyono is its grid index plus one, which SetMeisaiData turns back into
            // the same grid position; for example, a row at grid index 4 is saved as gyono 5.
            dt.Columns.Add("koteishisanno", typeof(decimal));
            dt.Columns.Add("gyono", typeof(decimal));
            dt.Columns.Add("oyameisaicd", typeof(string));
            dt.Columns.Add("meisaicd", typeof(string));
            dt.Columns.Add("meisaikb", typeof(string));

            dt.Columns.Add("hasseibi", typeof(DateTime));
            dt.Columns.Add("tekiyo", typeof(string));
            dt.Columns.Add("shutokukagaku", typeof(decimal));
            dt.Columns.Add("genkashokyakuhi", typeof(decimal));
            dt.Columns.Add("chobokagaku", typeof(decimal));
            dt.Columns.Add("sakuseiuserid", typeof(string));
            dt.Columns.Add("sakuseinichiji", typeof(DateTime));
            dt.Columns.Add("koshinuserid", typeof(string));
            dt.Columns.Add("koshinnichiji", typeof(DateTime));


            for (int rowCnt = 0; rowCnt < _grid.Rows.Count; rowCnt++)
            {
                if (!CommonFuncs.IsNull(_grid["ColMeisaiKb", rowCnt].Value)
                 && !string.IsNullOrWhiteSpace(_grid["ColMeisaiKb", rowCnt].Value.ToString()))
                {
                    DataRow dr = dt.NewRow();

                    decimal no = 0;
                    // Each row gets the header's asset number, or DBNull on an unsaved entry;
                    // InsertKoteiShisanDenpyo overwrites it with the newly issued number.
                    if (Decimal.TryParse(_header.textBoxKoteiShisanNo.Text, out no))
                    {
                        dr["koteishisanno"] = no;
                    }
                    else
                    {
                        dr["koteishisanno"] = DBNull.Value;
                    }

                    dr["gyono"] = rowCnt + 1;
                    if (CommonFuncs.IsNull(_grid["ColOyaMeisaiCd", rowCnt].Value))
                    {
                        // Empty parent and detail codes are saved as a single space instead of
                        // null.
                        dr["oyameisaicd"] = " ";
                    }
                    else
                    {
                        dr["oyameisaicd"] = _grid["ColOyaMeisaiCd", rowCnt].Value;
                    }
                    
                    if (CommonFuncs.IsNull(_grid["ColMeisaiCd", rowCnt].Value))
                    {
                        dr["meisaicd"] = " ";
                    }
                    else
                    {
                        dr["meisaicd"] = _grid["ColMeisaiCd", rowCnt].Value;
                    }

                    dr["meisaikb"] = _grid["ColMeisaiKb", rowCnt].Value;

                    // Date, description and amount columns are written only when the cell has a
                    // value, so empty cells stay DBNull.
                    if (!CommonFuncs.IsNull(_grid["ColHasseibi", rowCnt].Value))
                    {
                        dr["hasseibi"] = _grid["ColHasseibi", rowCnt].Value;
                    }

                    if (!CommonFuncs.IsNull(_grid["ColTekiyo", rowCnt].Value))
                    {
                        dr["tekiyo"] = _grid["ColTekiyo", rowCnt].Value;
                    }

                    if (!CommonFuncs.IsNull(_grid["ColShutokuKagaku", rowCnt].Value))
                    {
                        dr["shutokukagaku"] = Convert.ToDecimal(_grid["ColShutokuKagaku", rowCnt].Value);
                    }

                    if (!CommonFuncs.IsNull(_grid["ColGenkaShokyakuhi", rowCnt].Value))
                    {
                        dr["genkashokyakuhi"] = Convert.ToDecimal(_grid["ColGenkaShokyakuhi", rowCnt].Value);
                    }

                    if (!CommonFuncs.IsNull(_grid["ColChoboKagaku", rowCnt].Value))
                    {
                        dr["chobokagaku"] = Convert.ToDecimal(_grid["ColChoboKagaku", rowCnt].Value);
                    }
                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }

        /// <summary>
        /// 明細情報セット
        /// </summary>
        /// <param name="srcDt"></param>
        public override void SetMeisaiData(DataTable srcDt)
        {
            foreach (DataRow dr in srcDt.Rows)
            {
                // Rows are placed by gyono - 1 rather than by their order in srcDt, so every gyono
                // must lie between 1 and the grid's row count. Null codes come back as a single
                // space, matching how GetMeisaiData saves them.
                int gyono = Convert.ToInt32(dr["gyono"]) - 1;

                _grid["ColOyaMeisaiCd", gyono].Value = CommonFuncs.IsNull(dr["oyameisaicd"]) ? " " : dr["oyameisaicd"];
                _grid["ColMeisaiCd", gyono].Value = CommonFuncs.IsNull(dr["meisaicd"]) ? " " : dr["meisaicd"];
                _grid["ColMeisaiKb", gyono].Value = dr["meisaikb"];
                _grid["ColHasseibi", gyono].Value = CommonFuncs.IsNull(dr["hasseibi"]) ? null : dr["hasseibi"];
                _grid["ColTekiyo", gyono].Value = CommonFuncs.IsNull(dr["tekiyo"]) ? null : dr["tekiyo"];
                _grid["ColShutokuKagaku", gyono].Value = CommonFuncs.IsNull(dr["shutokukagaku"]) ? null : dr["shutokukagaku"];
                _grid["ColGenkaShokyakuhi", gyono].Value = CommonFuncs.IsNull(dr["genkashokyakuhi"]) ? null : dr["genkashokyakuhi"];
                _grid["ColChoboKagaku", gyono].Value = CommonFuncs.IsNull(dr["chobokagaku"]) ? null : dr["chobokagaku"];
            }
            NyuryokuModelCommon.SetDefaultStyleColumn(_grid);
        }

        /// <summary>
        /// エラーチェック
        /// </summary>
        public override IErrorCheck GetCheckModel()
        {
            // A new check object bound to this model is created on each call.
            return new CheckModelDenpyoKoteiShisan(this);
        }

        /// <summary>
        /// 得意先コード取得
        /// </summary>
        public override string GetTokuisakiCd()
        {
            return string.Empty;
        }

        /// <summary>
        /// 取引先コード取得
        /// </summary>
        public override string GetTorihikisakiCd()
        {
            return string.Empty;
        }

        /// <summary>
        /// 固定資産NO取得
        /// </summary>
        public override decimal GetDenpyoNo()
        {
            decimal no;
            // Returns 0 whenever the number box does not parse, for example when it is empty on a
            // new or copied entry. DenpyoUpdateFunc treats 0 as a new slip, and navigation passes
            // it as the current number.
            if (Decimal.TryParse(_header.textBoxKoteiShisanNo.Text, out no))
            {
                return no;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 伝票基準日フィールド取得
        /// </summary>
        public override string GetDenpyoKijunbiField()
        {
            // Names the GetHeaderData column that serves as this slip's reference date.
            return "shutokubi";
        }

        /// <summary>
        /// 取得価額と償却額を取得
        /// </summary>
        public override void GetKingakuGokei(out decimal shutokuKagaku, out decimal shokyakugaku)
        {
            // Both totals are reported as zero for this slip type.
            shutokuKagaku = 0;
            shokyakugaku = 0;
        }

        /// <summary>
        /// DataTableから固定資産No取得
        /// </summary> 
        public override decimal GetDenpyoNoFromDataTable(DataTable srcDt)
        {
            // An empty table yields 0, the same value GetDenpyoNo uses for an unsaved entry;
            // otherwise the first row's koteishisanno must be a boxed decimal.
            if (srcDt.Rows.Count <= 0)
            {
                return 0;
            }
            else
            {
                return (decimal)srcDt.Rows[0]["koteishisanno"];
            }
        }

        /// <summary>
        /// 次伝票取得
        /// </summary>
        /// <returns></returns>
        protected override DataTable GetNextDenpyo()
        {
            CommonInfo ci = CommonInfo.GetInstance();
            var nyuryokuDlg = this.GetDenpyoNyuryokuDlg();
            DbAccess da = DbAccess.GetInstance();
            Dictionary<string, object> paramData = new Dictionary<string, object>();
            // With the user-ID basis checked, the query also receives koshinuserid set to the
            // logged-in user; otherwise only the current number is passed. On an unsaved entry
            // that number is 0.
            if (nyuryokuDlg.ToolStripMenuItemIdoKijunRiyoshaID.Checked)  // 自分が起票した伝票単位にのみ移動
            {
                paramData.Add("koteishisanno", this.GetDenpyoNo());
                paramData.Add("koshinuserid", ci.LoginUserId);
                return da.ExecuteQuery("KoteiShisan.GetAtoDenpyo", paramData);
            }
            else　 // 登録されている伝票すべてを使用し移動
            {
                paramData.Add("koteishisanno", this.GetDenpyoNo());
                return da.ExecuteQuery("KoteiShisan.GetAtoDenpyoNoDenpyo", paramData);
            }
        }

        /// <summary>
        /// 前伝票取得
        /// </summary>
        /// <returns></returns>
        protected override DataTable GetPrevDenpyo()
        {
            CommonInfo ci = CommonInfo.GetInstance();
            var nyuryokuDlg = this.GetDenpyoNyuryokuDlg();
            DbAccess da = DbAccess.GetInstance();
            Dictionary<string, object> paramData = new Dictionary<string, object>();
            // Same choice as GetNextDenpyo, using the Mae queries.
            if (nyuryokuDlg.ToolStripMenuItemIdoKijunRiyoshaID.Checked)  // 自分が起票した伝票単位にのみ移動
            {
                paramData.Add("koteishisanno", this.GetDenpyoNo());
                paramData.Add("koshinuserid", ci.LoginUserId);
                return da.ExecuteQuery("KoteiShisan.GetMaeDenpyo", paramData);
            }
            else　 // 登録されている伝票すべてを使用し移動
            {
                paramData.Add("koteishisanno", this.GetDenpyoNo());
                return da.ExecuteQuery("KoteiShisan.GetMaeDenpyoNoDenpyo", paramData);
            }
        }

        /// <summary>
        /// 伝票更新処理(実際の実行は親クラスで実施)
        /// </summary>
        protected override int DenpyoUpdateFunc(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            DbAccess da = DbAccess.GetInstance();
            CommonInfo ci = CommonInfo.GetInstance();
            // GetDenpyoNo splits the two paths: 0 inserts a new slip and anything else updates it.
            // Both run on the execQuery and execNonQuery delegates supplied by the caller, any
            // ApplicationException thrown here passes up to it, and both successful paths return
            // 0.
            decimal denpyoNo = GetDenpyoNo();
            if (denpyoNo == 0)  // 新規作成の場合
            {
                // InsertKoteiShisanDenpyo returns 1 when it completes and throws on its own
                // failures, so this check only guards against a non-positive return.
                if (InsertKoteiShisanDenpyo(execQuery, execNonQuery) <= 0)
                {
                    throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                }

                MessageBox.Show("固定資産を新規作成しました。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else  // 更新の場合
            {
                // The lock row is identified by lock kind, slip kind, slip number, a single-space
                // customer code and this function code.
                CommonDbFunc.HaitaInfo haita = new CommonDbFunc.HaitaInfo();
                haita.HaitaKb = CommonDbFunc.EnumHaitaKb.DenpyoNyuryoku;
                haita.DenpyoShuruiCd = DenpyoShuruiCd;
                haita.DenpyoNo = new decimal[] { denpyoNo };
                haita.TokuisakiCd = " ";
                haita.KinoCd = this.GetKinoCd();
                // 排他開始
                if (da.TransactionExecute((execq, execnonq) => CommonDbFunc.InsertHaita(execq, execnonq, haita)) <= 0)
                {
                    // Taking the lock runs in its own TransactionExecute call, separate from the
                    // update delegates; a non-positive result stops here before any update is
                    // attempted.
                    throw new ApplicationException("他のユーザーが更新中です。伝票の内容が変更されているかもしれないため、本伝票を再度読み込みなおしてください。");
                }

                // The finally block attempts the release in another separate transaction whether
                // the update succeeds or throws.
                try
                {
                    if (UpdateKoteiShisanDenpyo(execQuery, execNonQuery) <= 0)
                    {
                        throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                    }
                }
                finally
                {
                    // 排他解除
                    da.TransactionExecute((execq, execnonq) => CommonDbFunc.DeleteHaita(execq, execnonq, haita));
                }
                // The operation log is written only on the update path, after the lock release.
                CommonDbFunc.InsertSosaLog(this.GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("固定資産No.{0}", denpyoNo), 1);
                MessageBox.Show("固定資産を更新しました。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return 0;
        }

        /// <summary>
        /// 伝票削除処理
        /// </summary>
        public override DataSet DeleteDenpyo()
        {
            // Returns null both when the user cancels and when the delete completes; failures
            // surface as exceptions.
            if (MessageBox.Show("固定資産を削除してもよろしいですか？", Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return null;
            }

            DbAccess da = DbAccess.GetInstance();

            CommonInfo ci = CommonInfo.GetInstance();

            decimal denpyoNo = GetDenpyoNo();
            // The lock info is built from the number read before deletion, so the finally block
            // still releases the matching lock after ClearDenpyo has blanked the header.
            CommonDbFunc.HaitaInfo haita = new CommonDbFunc.HaitaInfo();
            haita.HaitaKb = CommonDbFunc.EnumHaitaKb.DenpyoNyuryoku;
            haita.DenpyoShuruiCd = DenpyoShuruiCd;
            haita.DenpyoNo = new decimal[] { denpyoNo };
            haita.TokuisakiCd = " ";

            // 排他開始
            if (da.TransactionExecute((execq, execnonq) => CommonDbFunc.InsertHaita(execq, execnonq, haita)) <= 0)
            {
                throw new ApplicationException("他のユーザーが更新中です。伝票の内容が変更されているかもしれないため、本伝票を再度読み込みなおしてください。");
            }

            try
            {
                // The delete runs as its own transaction through DeleteKoteiShisanDenpyo. It must
                // come before ClearDenpyo because it reads the number from the header.
                if (da.TransactionExecute(DeleteKoteiShisanDenpyo) <= 0)
                {
                    throw new ApplicationException("他のユーザーが先に同じ伝票Noの伝票を起票しました。再度登録を行ってください。");
                }

                // The log entry and the screen reset happen only after the delete returns a
                // positive count.
                CommonDbFunc.InsertSosaLog(this.GetKinoCd(), CommonDbFunc.EnumSosaKb.Sakujo, string.Format("固定資産No.{0}", denpyoNo), 1);
                ClearDenpyo();
                MessageBox.Show("固定資産を削除しました。", this.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // 排他解除
                da.TransactionExecute((execq, execnonq) => CommonDbFunc.DeleteHaita(execq, execnonq, haita));
            }
            return null;

        }

        /// <summary>
        /// 固定資産伝票の登録処理
        /// </summary>
        private int InsertKoteiShisanDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // The header and detail tables are rebuilt from the screen, and the new number comes
            // from KoteiShisan.GetKoteiShisanNo through the same execQuery delegate that the
            // inserts use.
            Dictionary<string, object> paramData = new Dictionary<string, object>();
            DataTable dtu, dthd, dtdt;

            dthd = GetHeaderData();
            dtdt = GetMeisaiData();

            //-------固定資産no取得
            dtu = execQuery.Invoke("KoteiShisan.GetKoteiShisanNo", paramData);
            // The first cell of the result is the issued number; the detail rows are inserted
            // before the header.
            decimal _hyoujiNo = Convert.ToDecimal((dtu.Rows[0])[0]);


            //-------明細登録
            foreach (DataRow dr in dtdt.Rows)
            {
                dr["koteishisanno"] = _hyoujiNo;
                // paramData is cleared for each detail row; rows with meisai code "9" are skipped,
                // and rows with an empty code never reach the switch.
                paramData.Clear();

                if (!CommonFuncs.IsNull(dr["meisaikb"]) && !string.IsNullOrEmpty(dr["meisaikb"].ToString()))
                {
                    switch (dr["meisaikb"].ToString())
                    {
                        //削除行
                        case "9":
                            break;
                        default:
                            {
                                foreach (DataColumn col in dtdt.Columns)
                                {
                                    // The three amount columns are rounded to two places with
                                    // Decimal.Round, which rounds half to even: 1.005 becomes 1.00
                                    // and 1.015 becomes 1.02. Null amounts are passed as they are.
                                    if (col.ColumnName == "shutokukagaku" || col.ColumnName == "genkashokyakuhi" || col.ColumnName == "chobokagaku")
                                    {
                                        if (CommonFuncs.IsNull(dr[col.ColumnName]))
                                        {
                                            paramData.Add(col.ColumnName, dr[col.ColumnName]);
                                        }
                                        else
                                        {
                                            paramData.Add(col.ColumnName, Decimal.Round((decimal)dr[col.ColumnName], 2));
                                        }
                                    }
                                    else
                                    {
                                        paramData.Add(col.ColumnName, dr[col.ColumnName]);
                                    }

                                }
                                NyuryokuModelCommon.SetParameterLoginUser(paramData);

                                // 登録実行
                                if (execNonQuery.Invoke("KoteiShisan.InsertMeisai", paramData) <= 0)
                                {
                                    // A non-positive insert count aborts the registration with an
                                    // exception before the header insert is reached.
                                    throw new ApplicationException("他のユーザーと原価明細の追加が競合しました。再度登録してください。");
                                }
                            }
                            break;
                    }

                }


            }
            //-------ヘッダー登録
            paramData.Clear();
            // Every header column is passed as a parameter, koteishisanno included, with the value
            // GetHeaderData left in it.
            foreach (DataColumn col in dthd.Columns)
            {
                paramData.Add(col.ColumnName, dthd.Rows[0][col.ColumnName]);
            }
            NyuryokuModelCommon.SetParameterLoginUser(paramData);

            // 登録実行
            if (execNonQuery.Invoke("KoteiShisan.InsertDenpyo", paramData) <= 0)
            {
                throw new ApplicationException("他のユーザーと固定資産の追加が競合しました。再度登録してください。");
            }

            // The issued number is shown only after both inserts succeed; from then on GetDenpyoNo
            // returns it, so later registrations take the update path.
            _header.textBoxKoteiShisanNo.Text = _hyoujiNo.ToString();
            return 1;
        }

        /// <summary>
        /// 固定資産の更新処理
        /// </summary>
        private int UpdateKoteiShisanDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            CommonInfo ci = CommonInfo.GetInstance();
            Dictionary<string, object> paramData = new Dictionary<string, object>();
            DataTable dthd, dtdt;


            dthd = GetHeaderData();
            dtdt = GetMeisaiData();


            // The approval flags decide the approval columns: approve stamps the current time and
            // the login user, cancel writes DBNull, and with neither flag the DBNull values that
            // GetHeaderData left are passed on.
            if (_ShoninFlg)
            {
                // 承認
                dthd.Rows[0]["shoninnichiji"] = DateTime.Now;
                dthd.Rows[0]["shoninshaid"] = ci.LoginUserId;
            }
            else if (_ShoninCancelFlg)
            {
                // 承認取消
                dthd.Rows[0]["shoninnichiji"] = DBNull.Value;
                dthd.Rows[0]["shoninshaid"] = DBNull.Value;
            }

            //-------明細更新
            foreach (DataRow dr in dtdt.Rows)
            {
                // Every column of a detail row is copied into paramData, and null parent and
                // detail codes are replaced by a single space; the amounts are passed without the
                // two-place rounding used on insert.
                if (!CommonFuncs.IsNull(dr["meisaikb"]) && !string.IsNullOrEmpty(dr["meisaikb"].ToString()))
                {
                    paramData.Clear();

                    foreach (DataColumn col in dtdt.Columns)
                    {
                        paramData.Add(col.ColumnName, dr[col.ColumnName]);
                    }
                    paramData["oyameisaicd"] = CommonFuncs.IsNull(paramData["oyameisaicd"]) ? " " : paramData["oyameisaicd"];
                    paramData["meisaicd"] = CommonFuncs.IsNull(paramData["meisaicd"]) ? " " : paramData["meisaicd"];
                    NyuryokuModelCommon.SetParameterLoginUser(paramData);

                    if (!CommonFuncs.IsNull(dr["meisaikb"]) && !string.IsNullOrEmpty(dr["meisaikb"].ToString()))
                    {
                        switch (dr["meisaikb"].ToString())
                        {
                            //削除行
                            case "9":
                            //原価明細の削除
                            {
                                // Rows with code "9" are deleted, and the affected count is not
                                // checked.
                                execNonQuery.Invoke("KoteiShisan.DeleteMeisai", paramData);
                            }
                            break;
                            default:
                            {
                                // 更新実行
                                if (execNonQuery.Invoke("KoteiShisan.UpdateMeisai", paramData) <= 0)
                                {
                                    // 更新対象レコードが0だった場合はまだ存在していない可能性があるのでInsert実行
                                    if (execNonQuery.Invoke("KoteiShisan.InsertMeisai", paramData) <= 0)
                                    {
                                        // An update that touches no row falls back to an insert,
                                        // so detail rows added since loading are created; only
                                        // when both report no rows is the registration aborted.
                                        throw new ApplicationException("他のユーザーと原価明細の更新が競合しました。再度登録してください。");
                                    }
                                }
                            }
                            break;
                        }
                    }
                }

            }
            //-------ヘッダー更新
            paramData.Clear();
            // The header update runs after all detail rows, and a non-positive count aborts with
            // an exception.
            foreach (DataColumn col in dthd.Columns)
            {
                paramData.Add(col.ColumnName, dthd.Rows[0][col.ColumnName]);
            }
            NyuryokuModelCommon.SetParameterLoginUser(paramData);

            // 更新実行
            if (execNonQuery.Invoke("KoteiShisan.UpdateDenpyo", paramData) <= 0)
            {
                throw new ApplicationException("他のユーザーと固定資産の更新が競合しました。再度登録してください。");
            }

            return 1;
        }

        /// <summary>
        /// 固定資産伝票の削除処理（物理削除）
        /// </summary>
        private int DeleteKoteiShisanDenpyo(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // パラメータ設定
            Dictionary<string, object> paramData = new Dictionary<string, object>();
            // The number is read from the header, so this must run before ClearDenpyo. The header
            // row is deleted first, and a non-positive count throws; the count from the detail
            // delete is not checked, and the two history updates then run on the same parameters
            // with koshinuserid added.
            paramData.Add("koteishisanno", this.GetDenpyoNo());

            // ヘッダー削除（※データ自体削除）
            if (execNonQuery.Invoke("KoteiShisan.DeleteDenpyo", paramData) <= 0)
            {
                throw new ApplicationException("他のユーザーによりすでに削除済みです。");
            }

            // 明細削除
            execNonQuery.Invoke("KoteiShisan.DeleteAllMeisai", paramData);

            CommonInfo ci = CommonInfo.GetInstance();
            // データ削除履歴登録
            paramData.Add("koshinuserid", ci.LoginUserId);
            execNonQuery.Invoke("KoteiShisan.UpdateSakujoDRireki", paramData);
            execNonQuery.Invoke("KoteiShisan.UpdateSakujoMRireki", paramData);

            return 1;
        }
        #endregion

        protected override void HinmokuSentakuCallBack(DataSet hinmokuDs)
        {

        }
    }
}
