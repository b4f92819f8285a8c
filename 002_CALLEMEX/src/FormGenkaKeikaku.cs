/*
 * Docked WinForms window for editing a cost plan of up to four lines under one estimate line, or
 * under the project as a whole when IsMeisai is false. On load it caches name masters from the
 * database and builds the grid columns. It then pulls the current estimate line's rows through
 * CurGyoCallback and places each row by its line number. F3 opens a search dialog whose choice is
 * written back into the current row, and edits to prices, rate or quantity recompute the
 * gross-profit labels for this line and the whole estimate through the host's request callbacks.
 * The reflect button checks every row against the cached masters and passes GetMeisaiData's table
 * to ModifyGenkaKeikaku.
 */
using Npgsql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using static CALLEMEX.CommonFuncs;

namespace CALLEMEX
{
    public partial class FormGenkaKeikaku : DockContent
    {
        /// <summary>
        /// 表示するメインダイアログ
        /// </summary>
        public FormCallemexMain CallemexMainDlg { get; set; }

        /// <summary>
        /// 機能CD
        /// </summary>
        public string KinoCd { get; set; }

        // 明細モード/コメント明細モード
        private bool _isMeisai = true;
        
        /// <summary>
        /// 見積作成時に原価計画を作成する場合はfalse
        /// </summary>
        public bool IsMeisai
        {
            get
            {
                return _isMeisai;
            }
            set
            {
                // Turning this off hides the previous/next buttons, the parent-line caption and
                // the item-name labels, so the form shows only header data and the grid.
                _isMeisai = value;
                this.buttonMaeGyo.Visible = _isMeisai;
                this.buttonTsugiGyo.Visible = _isMeisai;
                this.labelOyameisaiCdLabel.Visible = _isMeisai;
                // The parent-code label gets the project-cost caption whichever value is set.
                // OyaMeisaiCd must therefore be assigned after IsMeisai for its code to stay
                // visible.
                this.labelOyaMeisaiCd.Text = "プロジェクト原価";
                this.labelHinmeiLabel.Visible = _isMeisai;
                this.labelHinmei.Visible = _isMeisai;
            }
        }

        /// <summary>
        /// Backing value for MitsumoriNo. GetMeisaiData stamps it into the mitsumorino column of
        /// every row it returns.
        /// </summary>
        private decimal _mitsumoriNo;
        /// <summary>
        /// 見積No
        /// </summary>
        public decimal MitsumoriNo
        {
            get { return _mitsumoriNo; }
            set
            {
                _mitsumoriNo = value;
                this.labelMitsumoriNo.Text = _mitsumoriNo.ToString();
            }
        }

        /// <summary>
        /// Display-only value: the setter copies it to the header label and nothing else in this
        /// form reads it.
        /// </summary>
        private string _mitsumoriKenmei = string.Empty;
        /// <summary>
        /// 見積件名
        /// </summary>
        public string MitsumoriKenmei
        {
            get { return _mitsumoriKenmei; }
            set
            {
                _mitsumoriKenmei = value;
                this.labelMitsumoriKenmei.Text = _mitsumoriKenmei;
            }
        }

        /// <summary>
        /// _projectCd is only shown in the header label. No query or output table in this form uses
        /// it.
        /// </summary>
        public string _projectCd = string.Empty;
        /// <summary>
        /// プロジェクトCd
        /// </summary>
        public string ProjectCd
        {
            get { return _projectCd; }
            set { 
                _projectCd = value;
                this.labelProjectCd.Text = _projectCd;
            }
        }

        /// <summary>
        /// _oyaMeisaiCd ties this form's rows to one estimate line. GetMeisaiData writes it into
        /// every row, and the profit methods pass it to the host's quantity and price callbacks.
        /// DispAllArariArariritsu also skips the host's saved plan stored under the same key.
        /// </summary>
        public string _oyaMeisaiCd = string.Empty;
        /// <summary>
        /// 親見積明細CD
        /// </summary>
        public string OyaMeisaiCd
        {
            get { return _oyaMeisaiCd; }
            set { 
                _oyaMeisaiCd = value;
                this.labelOyaMeisaiCd.Text = _oyaMeisaiCd;
            }
        }

        /// <summary>
        /// _Hinmei is shown in the header and is also copied into the item-name cell of grid row 0
        /// when SetMeisaiShokichi fills default values.
        /// </summary>
        public string _Hinmei = string.Empty;
        /// <summary>
        /// 品名
        /// </summary>
        public string Hinmei
        {
            get { return _Hinmei; }
            set { 
                _Hinmei = value;
                this.labelHinmei.Text = _Hinmei;
            }
        }

        // 親品目情報のファサード
        public string OyaHinmokuCd { get; set; }
        /// <summary>
        /// OyaSuryo, OyaNisugataCd and OyaTaniCd are read only by SetMeisaiShokichi, which copies
        /// them into the quantity, packing and unit cells of row 0.
        /// </summary>
        public decimal OyaSuryo { get; set; }
        public string OyaNisugataCd { get; set; }
        public string OyaTaniCd { get; set; }
        /// <summary>
        /// TankaRank is passed as tankarankcd to the default price query in SetMeisaiShokichi. The
        /// F3 item search sends a single space as its rank instead.
        /// </summary>
        public string TankaRank { get; set; }

        // 荷姿、単位、科目、仕訳、仕入先のマスタ
        private Dictionary<string, string> _nisugataDict = new Dictionary<string, string>();
        /// <summary>
        /// The packing and unit caches map codes straight to display names, while the subject,
        /// journal and supplier caches keep whole rows so other columns can be read later. InitGrid
        /// fills each one only while it is still empty.
        /// </summary>
        private Dictionary<string, string> _taniDict = new Dictionary<string, string>();
        private Dictionary<string, DataRow> _kamokuDict = new Dictionary<string, DataRow>();
        /// <summary>
        /// _shiwakeDict is keyed by the composite string from GetDenpyoShiwakeKey and holds journal
        /// rows for both the SHIIRE and GENKA slip types.
        /// </summary>
        private Dictionary<string, DataRow> _shiwakeDict = new Dictionary<string, DataRow>();
        /// <summary>
        /// Supplier rows supply the display name (shiiresakimei), the trading-partner code
        /// (torihikisakicd) and the accounting class (kaikeibunruicd). These feed cell formatting,
        /// the price key and the journal lookup.
        /// </summary>
        private Dictionary<string, DataRow> _shiiresakiDict = new Dictionary<string, DataRow>();

        // コンストラクタ
        public FormGenkaKeikaku()
        {
            // Creates the designer controls only. Columns, master caches and grid rows are built
            // later by the Load handler.
            InitializeComponent();
        }

        /// <summary>
        /// ダイアログロード時
        /// </summary>
        private void FormGenkaKeikaku_Load(object sender, EventArgs e)
        {
            try
            {
                // Masters must be cached before rows are filled, because CellFormatting turns
                // stored codes into names from these caches whenever cells are painted.
                InitGrid();

                // グリッド明細行の初期値として親見積明細行情報を入れる
                InitGridMeisai();
                // 表示時にカレントの見積明細行を表示する。
                if (this.CurGyoCallback != null)
                {
                    // The host returns the rows of the estimate line currently selected. A null
                    // result means no line is selected, and the grid is then emptied to zero rows
                    // instead of showing four blank rows.
                    DataTable curDt = this.CurGyoCallback();
                    if (curDt == null)
                    {
                        this.labelOyaMeisaiCd.Text = this._isMeisai ? "見積明細行が未選択" : "プロジェクト原価";
                        this.dataGridViewMeisaiGenka.RowCount = 0;
                    }
                    else
                    {
                        this.SetGridDataMeisai(this.dataGridViewMeisaiGenka, curDt.AsEnumerable());
                        // When none of the returned rows has a line type yet, the plan counts as
                        // unregistered and the user is offered default values built from the
                        // parent item.
                        if (this.IsMitoroku(curDt.AsEnumerable()) && this.AskSetShokichi())
                        {
                            this.SetMeisaiShokichi(this.dataGridViewMeisaiGenka, this.OyaHinmokuCd);
                        }
                    }
                }
                // 粗利、粗利率更新
                this.DispMeisaiArariArariritsu();
                // Both summary blocks call host callbacks. If one of them was not set, the
                // resulting exception reaches the catch below and is shown as a message while the
                // form stays open.
                this.DispAllArariArariritsu();
            }
            catch (Exception ex)
            {
                // Any failure during load, from a database query to a callback, is shown with its
                // stack trace. The form keeps whatever was set up before the failure.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, "原価計画", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the journal lookup key slipType_partnerClass_itemClass_taxType_account_settlement
        /// from a journal master row. GetDenpyoShiwake builds the same six-part shape from grid and
        /// item data, so the order here must match it. A NULL column becomes an empty part and a
        /// blank one a space, which is why rows differing only in that way get different keys.
        /// </summary>
        private string GetDenpyoShiwakeKey(string denpyoShuruiCd, DataRow dr)
        {
            return string.Format("{0}_{1}_{2}_{3}_{4}_{5}",
                denpyoShuruiCd,
                dr["torihikisakibunruicd"].ToString(), // 空白マスタあり
                dr["hinmokubunruicd"].ToString(),      // 空白マスタあり
                dr["kazeikb"].ToString(),              // NULLあり
                dr["kozacd"].ToString(),               // 空白マスタあり
                dr["kessaikb"].ToString());            // 空白マスタあり
        }

        /// <summary>
        /// 名称マスタ情報とデータグリッド列の初期化
        /// </summary>
        private void InitGrid()
        {
            // One argument dictionary is shared by all queries below, so it is cleared wherever an
            // earlier query left parameters in it.
            DbAccess db = DbAccess.GetInstance();

            Dictionary<string, object> args = new Dictionary<string, object>();

            //----
            // 荷姿マスタの一覧
            //----
            if (!this._nisugataDict.Any())
            {
                DataTable nisugataDt = db.ExecuteQuery("NisugataMaster.GetNisugata", args);
                foreach (DataRow dr in nisugataDt.Rows)
                {
                    string code = dr["nisugatacd"].ToString();
                    string text = dr["nisugatamei"].ToString();
                    // When the master returns the same code twice, the first row wins and later
                    // duplicates are ignored rather than throwing.
                    if (!this._nisugataDict.ContainsKey(code))
                    {
                        this._nisugataDict.Add(code, text);
                    }
                }
            }

            //----
            // 単位マスタの一覧
            //----
            if (!this._taniDict.Any())
            {
                // The unit list is loaded like the packing list. A non-empty cache skips the
                // query, so running InitGrid again does not reload any master.
                DataTable taniDt = db.ExecuteQuery("TaniMaster.GetTani", args);
                foreach (DataRow dr in taniDt.Rows)
                {
                    string code = dr["tanicd"].ToString();
                    string text = dr["tanimei"].ToString();
                    if (!this._taniDict.ContainsKey(code))
                    {
                        this._taniDict.Add(code, text);
                    }
                }
            }

            //----
            // 仕入先マスタの一覧
            //----
            if (!this._shiiresakiDict.Any())
            {
                args.Clear();
                // The same wildcard pattern is passed for code, name and phone number, so no
                // search parameter narrows the supplier list.
                args.Add("shiiresakicd", "%%");
                args.Add("shiiresakimei", "%%");
                args.Add("shiiresakidenwabango", "%%");

                var data = db.ExecuteQuery("ShiiresakiMaster.GetShiiresaki", args);
                foreach (DataRow dr in data.Rows)
                {
                    string code = dr["shiiresakicd"].ToString();
                    if (!this._shiiresakiDict.ContainsKey(code))
                    {
                        this._shiiresakiDict.Add(code, dr);
                    }
                }
                // Cleared so the subject query below runs without the supplier parameters.
                args.Clear();
            }

            //----
            // 科目マスタの一覧
            //----
            if (!this._kamokuDict.Any())
            {
                DataTable kamokuDt = db.ExecuteQuery("Shiwake.GetKamoku", args);
                foreach (DataRow dr in kamokuDt.Rows)
                {
                    string code = dr["kamokucd"].ToString();
                    if (!this._kamokuDict.ContainsKey(code))
                    {
                        this._kamokuDict.Add(code, dr);
                    }
                }
            }

            //----
            // 仕訳マスタの一覧
            //----
            if (!this._shiwakeDict.Any())
            {
                // Journal rows are loaded for both slip types. GetDenpyoShiwake later uses GENKA
                // when a grid row has no supplier and SHIIRE otherwise.
                foreach (string denpyoShuruiCd in new string[] { "SHIIRE", "GENKA" })
                {
                    args.Clear();
                    args.Add("denpyoshuruicd", denpyoShuruiCd);
                    DataTable shiwakeDt = db.ExecuteQuery("Shiwake.GetShiwake", args);
                    foreach (DataRow dr in shiwakeDt.Rows)
                    {
                        // When two journal rows produce the same key, the first one fetched is
                        // kept.
                        string key = GetDenpyoShiwakeKey(denpyoShuruiCd, dr);
                        if (!this._shiwakeDict.ContainsKey(key))
                        {
                            this._shiwakeDict.Add(key, dr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Column widths loaded for the login user under RetsuhabaID and applied once the columns
        /// exist.
        /// </summary>
        RetsuhabaInfo _retsuhaba_meisai;
        public const string RetsuhabaID = "genkakeikaku";
        /// <summary>
        /// The grid is sized to four rows whenever data is shown, and line numbers 1 to 4 map to
        /// row indexes 0 to 3.
        /// </summary>
        private const int MaxGridGyosu = 4;

        /// <summary>
        /// 明細に見積金額と原価と品名項目名を表示する。
        /// </summary>
        private void InitGridMeisai()
        {
            // グリッド見た目の初期化
            DataGridView dv = dataGridViewMeisaiGenka;

            // Existing rows and columns are cleared so a repeated load rebuilds the column set
            // from scratch instead of adding duplicates.
            NyuryokuModelCommon.ClearGridRowColumn(dv);

            // 列定義
            // 明細区分
            dv.Columns.Add("ColMeisaiKb", "明細区分");
            dv.Columns["ColMeisaiKb"].Width = 60;

            // 仕入先
            dv.Columns.Add("ColShiiresaki", "仕入先");
            dv.Columns["ColShiiresaki"].Width = 100;

            // 品目CD
            dv.Columns.Add("ColHinmokuCd", "品目CD");
            dv.Columns["ColHinmokuCd"].Width = 100;

            // 品名
            dv.Columns.Add("ColHinmei", "品名");
            dv.Columns["ColHinmei"].Width = 210;

            // 数量
            dv.Columns.Add("ColSuryo", "数量");
            dv.Columns["ColSuryo"].Width = 70;
            // Typed decimal columns let the grid parse typed text into decimals and show the
            // #,0.00 format. Text columns hold codes that CellFormatting replaces with names for
            // display.
            dv.Columns["ColSuryo"].ValueType = typeof(decimal);
            dv.Columns["ColSuryo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColSuryo"].DefaultCellStyle.Format = "#,0.00";

            // 荷姿
            dv.Columns.Add("ColNisugata", "荷姿");
            dv.Columns["ColNisugata"].Width = 40;

            // 単位
            dv.Columns.Add("ColTani", "単位");
            dv.Columns["ColTani"].Width = 40;

            // 原価単価
            dv.Columns.Add("ColGenkaTanka", "原価単価");
            dv.Columns["ColGenkaTanka"].Width = 100;
            dv.Columns["ColGenkaTanka"].ValueType = typeof(decimal);
            dv.Columns["ColGenkaTanka"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColGenkaTanka"].DefaultCellStyle.Format = "#,0.00";

            // 掛率
            dv.Columns.Add("ColKakeritsu", "掛率");
            dv.Columns["ColKakeritsu"].Width = 100;
            dv.Columns["ColKakeritsu"].ValueType = typeof(decimal);
            dv.Columns["ColKakeritsu"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColKakeritsu"].DefaultCellStyle.Format = "#,0.00";

            // 見積単価
            dv.Columns.Add("ColMitsumoriTanka", "見積単価");
            dv.Columns["ColMitsumoriTanka"].Width = 100;
            dv.Columns["ColMitsumoriTanka"].ValueType = typeof(decimal);
            dv.Columns["ColMitsumoriTanka"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColMitsumoriTanka"].DefaultCellStyle.Format = "#,0.00";

            // 備考
            dv.Columns.Add("ColBiko", "備考");
            dv.Columns["ColBiko"].Width = 100;

            // 社内備考
            dv.Columns.Add("ColShanaiBiko", "社内備考");
            dv.Columns["ColShanaiBiko"].Width = 100;

            // 借方科目CD
            dv.Columns.Add("ColKarikataKamokuCd", "借方科目");
            dv.Columns["ColKarikataKamokuCd"].Width = 80;

            // 貸方科目CD
            dv.Columns.Add("ColKashikataKamokuCd", "貸方科目");
            dv.Columns["ColKashikataKamokuCd"].Width = 80;


            // 行・列ヘッダの見た目の調整
            // データグリッドビューの設定
            dv.AllowUserToAddRows = false;
            dv.AllowUserToDeleteRows = false;
            dv.AllowUserToResizeRows = false;
            // Columns are defined by hand above, so automatic generation is turned off.
            dv.AutoGenerateColumns = false;
            dv.RowsDefaultCellStyle.BackColor = Color.Snow;
            dv.AlternatingRowsDefaultCellStyle.BackColor = Color.Ivory;
            dv.EnableHeadersVisualStyles = false;

            // 列ヘッダーの背景色
            DataGridViewCellStyle hulfHeaderBackStyle = new DataGridViewCellStyle { BackColor = Color.White };

            // The white header background marks line type, item code, quantity, cost price, rate,
            // estimate price and both subjects. The other columns keep the shared header style set
            // next.
            dv.Columns["ColMeisaiKb"].HeaderCell.Style = hulfHeaderBackStyle;
            dv.Columns["ColHinmokuCd"].HeaderCell.Style = hulfHeaderBackStyle;
            dv.Columns["ColSuryo"].HeaderCell.Style = hulfHeaderBackStyle;
            dv.Columns["ColGenkaTanka"].HeaderCell.Style = hulfHeaderBackStyle;
            dv.Columns["ColKakeritsu"].HeaderCell.Style = hulfHeaderBackStyle;
            dv.Columns["ColMitsumoriTanka"].HeaderCell.Style = hulfHeaderBackStyle;
            dv.Columns["ColKarikataKamokuCd"].HeaderCell.Style = hulfHeaderBackStyle;
            dv.Columns["ColKashikataKamokuCd"].HeaderCell.Style = hulfHeaderBackStyle;

            // 行ヘッダの背景色
            NyuryokuModelCommon.SetGridStyle(dv);

            // Four empty rows are created up front, and the settings above stop the user from
            // adding or deleting rows.
            dv.RowCount = MaxGridGyosu;

            // イベントの設定
            dv.KeyDown -= new KeyEventHandler(Dv_KeyDown);
            // Each handler in these pairs is removed before it is added, so running this method
            // again does not register it twice and fire it twice per event.
            dv.KeyDown += new KeyEventHandler(Dv_KeyDown);
            dv.CellFormatting -= new DataGridViewCellFormattingEventHandler(Dv_CellFormatting);
            dv.CellFormatting += new DataGridViewCellFormattingEventHandler(Dv_CellFormatting);
            dv.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(Dv_EditingControlShowing);
            dv.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(Dv_EditingControlShowing);
            dv.Validating -= new CancelEventHandler(Dv_Validating);
            dv.Validating += new CancelEventHandler(Dv_Validating);
            dv.CellValidating += new DataGridViewCellValidatingEventHandler(Dv_CellValidating);
            dv.DataError -= new DataGridViewDataErrorEventHandler(Dv_DataError);
            dv.DataError += new DataGridViewDataErrorEventHandler(Dv_DataError);
            dv.CellEnter -= new DataGridViewCellEventHandler(Dv_CellEnter);
            dv.CellEnter += new DataGridViewCellEventHandler(Dv_CellEnter);

            // 列幅情報を表示する
            CommonInfo ci = CommonInfo.GetInstance();
            // Saved widths are looked up by function code, login user and RetsuhabaID, then
            // applied over the widths set above.
            this._retsuhaba_meisai = CommonFuncs.LoadGridRetsuhaba(this.KinoCd, ci.LoginUserId, RetsuhabaID);
            CommonFuncs.ApplyGridRetsuhaba(dv, this._retsuhaba_meisai);
        }

        /// <summary>
        /// 列幅情報取得
        /// </summary>
        /// <returns></returns>
        public RetsuhabaInfo GetRetsuhaba()
        {
            CommonInfo ci = CommonInfo.GetInstance();
            // Reads the current column widths from the grid under the same function code, user and
            // grid id used when loading, and returns them to the caller.
            return CommonFuncs.GetGridRetsuhaba(this.KinoCd, ci.LoginUserId, RetsuhabaID, this.dataGridViewMeisaiGenka);
        }

        /// <summary>
        /// キー押下
        /// </summary>
        private void Dv_KeyDown(object sender, KeyEventArgs e)
        {
            DataGridView dv = (DataGridView)sender;

            // Delete clears every selected editable cell at once. Read-only cells keep their
            // values, and nothing happens when the whole grid is read-only.
            if (e.KeyData == Keys.Delete)
            {
                if (!dv.ReadOnly)
                {
                    // SelectedCellsがReadOnlyの時, セルを編集する方法が見つからないためReadOnlyのセルを無視.
                    foreach (DataGridViewCell cell in dv.SelectedCells)
                    {
                        if (cell.ReadOnly == false)
                        {
                            cell.Value = null;
                        }
                    }
                }
            }
            else if (e.KeyData == Keys.F3)
            {
                // F3 opens the search dialog that matches the current cell's column. The dialogs
                // belong to the main window and are shared, so each time its KetteiFunc is
                // replaced with a closure that writes the choice back into this grid.
                if ((dv.CurrentCell != null) &&
                    (dv.CurrentCell.OwningColumn.Name == "ColMeisaiKb"))
                {
                    // The shared code-search dialog is switched to line-type codes before it is
                    // shown.
                    FormKensaku dlgMeisaiKb = this.CallemexMainDlg.DlgKbnKensaku;
                    ((KensakuModelKbn)dlgMeisaiKb.Model).KbnType = "MEISAIKB";
                    dlgMeisaiKb.KetteiFunc =
                        delegate(DataSet kenDs)
                        {
                            this.MeisaiKbnSentakuCallBack(dv, kenDs);
                        };
                    ReShowDlg(dlgMeisaiKb);
                }
                else if ((dv.CurrentCell != null) &&
                    (dv.CurrentCell.OwningColumn.Name == "ColShiiresaki"))
                {
                    // 仕入先検索
                    FormKensaku dlgShiiresakiCd = this.CallemexMainDlg.DlgShiiresakiKensaku;
                    dlgShiiresakiCd.KetteiFunc =
                        delegate(DataSet kenDs)
                        {
                            this.ShiiresakiSelectCallback(dv, kenDs);
                        };
                    ReShowDlg(dlgShiiresakiCd);
                }
                else if ((dv.CurrentCell != null) &&
                        (dv.CurrentCell.OwningColumn.Name == "ColHinmokuCd"))
                {
                    // 品目検索
                    FormKensaku dlgHinmokuCd = this.CallemexMainDlg.DlgHinmokuKensaku;

                    int rowIdx = dv.CurrentCell.RowIndex;
                    // The item search is narrowed to the trading partner of the row's supplier. An
                    // empty string is sent when the row has no supplier, and a single space when
                    // the supplier code is not in the cache.
                    string torihikisakiCd = this.GetTorihikisakiCd(rowIdx);
                    ((KensakuModelHinmoku)dlgHinmokuCd.Model).TorihikisakiCd = torihikisakiCd;
                    ((KensakuModelHinmoku)dlgHinmokuCd.Model).TankaRankCd = " ";

                    dlgHinmokuCd.KetteiFunc =
                        delegate(DataSet kenDs)
                        {
                            this.HinmokuSelectCallback(dv, kenDs);
                        };
                    ReShowDlg(dlgHinmokuCd);
                }
                else if ((dv.CurrentCell != null) &&
                        (dv.CurrentCell.OwningColumn.Name == "ColTani"))
                {
                    // 単位検索
                    FormKensaku dlgTaniCd = this.CallemexMainDlg.DlgTaniKensaku;
                    dlgTaniCd.KetteiFunc =
                        delegate(DataSet kenDs)
                        {
                            this.TaniSelectCallback(dv, kenDs);
                        };
                    ReShowDlg(dlgTaniCd);
                }
                else if ((dv.CurrentCell != null) &&
                    (dv.CurrentCell.OwningColumn.Name == "ColKarikataKamokuCd"))
                {
                    FormKensaku dlgKamoku = this.CallemexMainDlg.DlgKamokuKensaku;
                    dlgKamoku.KetteiFunc =
                        delegate(DataSet kenDs)
                        {
                            this.KarikataKamokuSentakuCallBack(dv, kenDs);
                        };
                    ReShowDlg(dlgKamoku);
                }
                else if ((dv.CurrentCell != null) &&
                    (dv.CurrentCell.OwningColumn.Name == "ColKashikataKamokuCd"))
                {
                    // The debit and credit columns share one subject-search dialog. Only the
                    // callback assigned here decides which column receives the choice.
                    FormKensaku dlgKamoku = this.CallemexMainDlg.DlgKamokuKensaku;
                    dlgKamoku.KetteiFunc =
                        delegate(DataSet kenDs)
                        {
                            this.KashikataKamokuSentakuCallBack(dv, kenDs);
                        };
                    ReShowDlg(dlgKamoku);
                }
                // F3 is marked handled for every column, including those without a search, so the
                // grid does no default F3 handling.
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.V) // Ctrl+V
            {
                Dictionary<string, Action<DataGridViewCell, string>> delegateDict = new Dictionary<string, Action<DataGridViewCell, string>>();

                // No per-column paste handlers are registered, so pasted text goes through the
                // common paste routine with an empty handler dictionary.
                NyuryokuModelCommon.PastGrid(dv, delegateDict, false);

                e.Handled = true;
            }
        }

        /// <summary>
        /// セルにフォーカスが当たった時に呼ばれる。
        /// </summary>
        private void Dv_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dv = (DataGridView)sender;
            // Header cells report a negative column index and need no IME switch.
            if (e.ColumnIndex < 0)
            {
                return;
            }
            // 列ごとにImeModeを切り替える
            string[] hiraganaCols = { "ColHinmei", "ColBiko", "ColShanaiBiko" };
            // Free-text columns (item name and both remarks) get hiragana input. Code and number
            // columns have the IME disabled so typed characters go straight into the cell.
            if (hiraganaCols.Contains(dv.Columns[e.ColumnIndex].Name))
            {
                dv.ImeMode = ImeMode.Hiragana;
            }
            else
            {
                dv.ImeMode = ImeMode.Disable;
            }
            NyuryokuModelCommon.DisplayLastColumn(dv);
        }
       
        /// <summary>
        /// データグリッドでエラー発生時
        /// </summary>
        private void Dv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// グリッドビューの検証時
        /// </summary>
        protected void Dv_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// グリッドビューのフォーマット時
        /// </summary>
        private void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Another handler may already have formatted this cell. Skipping it keeps a name from
            // being looked up again as if it were a code.
            if (e.FormattingApplied) // 二重で処理されないようにする
            {
                return;
            }

            DataGridView dv = (DataGridView)sender;

            // 親見積明細CDは大文字に
            if (dv.Columns[e.ColumnIndex].Name == "ColOyaMeisaiCd" &&
                (e.Value is String))
            {
                string inCode = e.Value.ToString();
                e.Value = inCode.ToUpper();
                e.FormattingApplied = true;
            }
            else if (dv.Columns[e.ColumnIndex].Name == "ColMeisaiKb" &&
                (e.Value is String))
            {
                // Line-type codes 1, 2, 3 and 9 are shown with their captions. Any other code is
                // displayed as stored, and the value is marked formatted either way.
                string code = e.Value.ToString();

                if (code == "1")
                {
                    e.Value = "通常";
                }
                else if (code == "2")
                {
                    e.Value = "コメント";

                }
                else if (code == "3")
                {
                    e.Value = "小計";
                }
                else if (code == "9")
                {
                    e.Value = "削除";
                }
                e.FormattingApplied = true;
            }
            else if (dv.Columns[e.ColumnIndex].Name == "ColShiiresaki" &&
                (e.Value is String))
            {
                // 仕入先CD→仕入先名
                string shiiresakiCd = e.Value.ToString();
                // A code missing from the cache is displayed unchanged, so an unknown supplier
                // shows its raw code. Packing and unit cells below follow the same rule.
                if (this._shiiresakiDict.ContainsKey(shiiresakiCd))
                {
                    e.Value = this._shiiresakiDict[shiiresakiCd]["shiiresakimei"].ToString();
                }
                e.FormattingApplied = true;
            }
            else if (dv.Columns[e.ColumnIndex].Name == "ColNisugata" &&
                (e.Value is String))
            {
                // 荷姿
                string code = e.Value.ToString();
                if (this._nisugataDict.ContainsKey(code))
                {
                    e.Value = this._nisugataDict[code];
                }
                e.FormattingApplied = true;
            }
            else if (dv.Columns[e.ColumnIndex].Name == "ColTani" &&
                (e.Value is String))
            {
                // 単位
                string code = e.Value.ToString();
                if (this._taniDict.ContainsKey(code))
                {
                    e.Value = this._taniDict[code];
                }
                e.FormattingApplied = true;
            }
            else if (dv.Columns[e.ColumnIndex].Name == "ColKarikataKamokuCd" &&
                (e.Value is String))
            {
                string code = e.Value.ToString();
                // Debit and credit cells both take their display name from the kamokumei column of
                // the cached subject row.
                if (this._kamokuDict.ContainsKey(code))
                {
                    e.Value = this._kamokuDict[code]["kamokumei"].ToString();
                }
                e.FormattingApplied = true;
            }
            else if (dv.Columns[e.ColumnIndex].Name == "ColKashikataKamokuCd" &&
                (e.Value is String))
            {
                string code = e.Value.ToString();
                if (this._kamokuDict.ContainsKey(code))
                {
                    e.Value = this._kamokuDict[code]["kamokumei"].ToString();
                }
                e.FormattingApplied = true;
            }

        }

        /// <summary>
        /// 選択値を反映させる
        /// </summary>
        private void SetSentakuchi(DataGridView dv, string dvCol, string fieldName, DataSet srcDs)
        {
            // The target row comes from the current cell when the choice is made, not from the row
            // where F3 was pressed. Moving the cursor before choosing therefore writes to the new
            // row.
            int rowIdx = dv.CurrentCell.RowIndex;
            if (rowIdx < 0)
                return;

            // 選択されていなければ何もしない
            if (srcDs.IsNull() || (srcDs.Tables[0].Rows.Count <= 0))
                return;

            // Only the first row of the dialog's result table is used.
            DataRow selectedDr = srcDs.Tables[0].Rows[0];

            DataGridViewRow targetRow = dv.Rows[rowIdx];
            targetRow.Cells[dvCol].Value
                = selectedDr[fieldName];

            targetRow.Cells[dvCol].Style.ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// データグリッドコンボボックスを表示時
        /// </summary>
        protected void Dv_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text-box editors are adjusted; other editor types keep their default text.
            if (!(e.Control is DataGridViewTextBoxEditingControl))
            {
                return;
            }
            
            DataGridView dv = (DataGridView)sender;
            // CellFormatting shows names in place of codes, so the editor would start from the
            // displayed name. Loading the raw cell value makes the user edit the stored code. An
            // empty cell is left to the default.
            object val = dv.CurrentCell.Value;
            if (val.IsNull())
            {
                return;
            }

            ((TextBox)e.Control).Text = dv.CurrentCell.Value.ToString();
        }

        /// <summary>
        /// ダイアログのDock状態に応じた再表示処理
        /// </summary>
        /// <param name="kensakuDlg"></param>
        public void ReShowDlg(FormKensaku kensakuDlg)
        {
            // A dialog that was never shown is docked as an auto-hide pane on the right side of
            // the main window's dock panel.
            if (kensakuDlg.DockState == DockState.Unknown)
            {
                kensakuDlg.Show(this.CallemexMainDlg.dockPanel2, DockState.DockRightAutoHide);
            }
            // These checks do not exclude each other. After the first branch docks the dialog as
            // auto-hide, the last branch can run in the same call and slide it out.
            if (kensakuDlg.DockState == DockState.Hidden)
            {
                kensakuDlg.Show();
            }
            if ((kensakuDlg.DockState == DockState.DockLeftAutoHide) ||
                (kensakuDlg.DockState == DockState.DockBottomAutoHide) ||
                (kensakuDlg.DockState == DockState.DockRightAutoHide) ||
                (kensakuDlg.DockState == DockState.DockTopAutoHide))
            {
                if (!kensakuDlg.IsActivated)
                {
                    // An auto-hidden pane is slid out and activated only if it is not already
                    // active.
                    kensakuDlg.DockPanel.ActiveAutoHideContent =
                        kensakuDlg;
                    kensakuDlg.Activate();
                }
            }
        }

        /// <summary>
        /// 明細区分の選択値を反映
        /// </summary>
        private void MeisaiKbnSentakuCallBack(DataGridView dv, DataSet meisaiKbnDs)
        {
            // Like the other selection callbacks, this ignores its dv argument and writes to
            // dataGridViewMeisaiGenka.
            this.SetSentakuchi(this.dataGridViewMeisaiGenka, "ColMeisaiKb", "kbcd", meisaiKbnDs);
        }

        /// <summary>
        /// 仕入先CDの検索の選択値をグリッド出力する。
        /// </summary>
        private void ShiiresakiSelectCallback(DataGridView dv, DataSet srcDs)
        {
            this.SetSentakuchi(this.dataGridViewMeisaiGenka, "ColShiiresaki", "shiiresakicd", srcDs);
        }

        /// <summary>
        /// 品目CDの検索の選択値をグリッド出力する。
        /// </summary>
        private void HinmokuSelectCallback(DataGridView dv, DataSet srcDs)
        {
            // 情報を出力する。
            this.SetSentakuchi(this.dataGridViewMeisaiGenka, "ColHinmokuCd", "hinmokucd", srcDs);
            // Each field goes through SetSentakuchi, which returns early when nothing was chosen,
            // so an empty result leaves the row as it was.
            this.SetSentakuchi(this.dataGridViewMeisaiGenka, "ColHinmei", "hinmokumei", srcDs);
            this.SetSentakuchi(this.dataGridViewMeisaiGenka, "ColGenkaTanka", "shiiretanka", srcDs);
            this.SetSentakuchi(this.dataGridViewMeisaiGenka, "ColNisugata", "nisugatacd", srcDs);
            this.SetSentakuchi(this.dataGridViewMeisaiGenka, "ColTani", "tanicd", srcDs);

            // The steps below need a chosen row, so they stop here when the result table is empty.
            if (srcDs.Tables[0].Rows.Count <= 0)
                return;
            int rowIdx = this.dataGridViewMeisaiGenka.CurrentCell.RowIndex;
            DataRow selectedDr = srcDs.Tables[0].Rows[0];

            // The item's own supplier is filled in only when the row has none, so a supplier
            // chosen first is kept.
            if (this.dataGridViewMeisaiGenka["ColShiiresaki", rowIdx].Value.IsNull())
            {
                this.dataGridViewMeisaiGenka["ColShiiresaki", rowIdx].Value
                    = selectedDr["shiiresakicd"].ToString();
            }

            // Debit and credit subjects are filled only when a journal row matches the supplier
            // and item classes. Otherwise the existing subject cells stay as they are.
            DataRow selectedShiwake = this.GetDenpyoShiwake(rowIdx, selectedDr);
            if (selectedShiwake != null)
            {
                this.dataGridViewMeisaiGenka["ColKarikataKamokuCd", rowIdx].Value
                    = selectedShiwake["karikatakamokucd"].ToString();
                this.dataGridViewMeisaiGenka["ColKashikataKamokuCd", rowIdx].Value
                    = selectedShiwake["kashikatakamokucd"].ToString();
            }


            // 見積単価
            DbAccess db = DbAccess.GetInstance();
            Dictionary<string, object> tankaArgs = new Dictionary<string, object>();

            // The price key reads the item, partner, packing and unit now in the row, including a
            // supplier filled in just above. It must be built after those writes.
            string tanKey = this.GetTankaKey(rowIdx);

            tankaArgs.Add("tankakeylist", tanKey);

            DataTable tankaData_H = db.ExecuteQuery("TankaMaster.GetTankaList", tankaArgs);

            // When the price master returns a row, its purchase price replaces the cost price
            // copied from the search result, and a NULL price becomes 0. With no price row, the
            // search result's price stays.
            if (tankaData_H.Rows.Count > 0)
            {
                if (tankaData_H.Rows[0]["shiiretanka"].IsNull())
                {
                    this.dataGridViewMeisaiGenka["ColGenkaTanka", rowIdx].Value = 0;
                }
                else
                {
                    this.dataGridViewMeisaiGenka["ColGenkaTanka", rowIdx].Value = tankaData_H.Rows[0]["shiiretanka"];
                }
            }

        }

        /// <summary>
        /// 単位の検索の選択値をグリッド出力する。
        /// </summary>
        private void TaniSelectCallback(DataGridView dv, DataSet srcDs)
        {
            this.SetSentakuchi(this.dataGridViewMeisaiGenka, "ColTani", "tanicd", srcDs);
        }

        /// <summary>
        /// 借方科目CDの検索の選択値をグリッド出力する。
        /// </summary>
        private void KarikataKamokuSentakuCallBack(DataGridView dv, DataSet kamokuDs)
        {
            this.SetSentakuchi(this.dataGridViewMeisaiGenka, "ColKarikataKamokuCd", "kamokucd", kamokuDs);
        }

        /// <summary>
        /// 貸方科目CDの検索の選択値をグリッド出力する。
        /// </summary>
        private void KashikataKamokuSentakuCallBack(DataGridView dv, DataSet kamokuDs)
        {
            this.SetSentakuchi(this.dataGridViewMeisaiGenka, "ColKashikataKamokuCd", "kamokucd", kamokuDs);
        }

        /// <summary>
        /// 前行のデータを取得する
        /// </summary>
        public Func<DataTable> PrevGyoCallback { get; set; }

        /// <summary>
        /// 次行のデータを取得する
        /// </summary>
        public Func<DataTable> NextGyoCallback { get; set; }

        /// <summary>
        /// 現行のデータを取得する
        /// </summary>
        public Func<DataTable> CurGyoCallback { get; set; }

        /// <summary>
        /// 原価計画を更新する
        /// </summary>
        public Action<DataTable> ModifyGenkaKeikaku { get; set; }

        /// <summary>
        /// 見積明細の数量を取得する
        /// </summary>
        public Func<string, decimal> ReqestSuryoCallback { get; set; }

        /// <summary>
        /// 見積明細の見積単価を取得する
        /// </summary>
        public Func<string, decimal> ReqestTankaCallback { get; set; }

        /// <summary>
        /// 見積金額を取得する
        /// </summary>
        public Func<decimal> ReqestMitsumoriKingakuCallback { get; set; }

        /// <summary>
        /// 原価計画を取得する
        /// </summary>
        public Func<Dictionary<string, DataTable>> ReqestGenkaKeikakuCallback { get; set; }

        /// <summary>
        /// 前の行へ
        /// </summary>
        private void buttonMaeGyo_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a previous-row callback the button does nothing.
                if (this.PrevGyoCallback == null)
                {
                    return;
                }
                DataTable prevDt = this.PrevGyoCallback();
                if (prevDt == null)
                {
                    // When the host has no previous line it returns null, and the current line is
                    // shown again. Pressing the button on the first line therefore keeps the grid
                    // filled.
                    prevDt = this.CurGyoCallback();
                    if (prevDt == null)
                    {
                        this.labelOyaMeisaiCd.Text = "見積明細行が未選択";
                        this.dataGridViewMeisaiGenka.RowCount = 0;
                        return;
                    }
                }

                // The grid is rebuilt from the returned rows, and the same unregistered check as
                // on load offers default values.
                this.SetGridDataMeisai(this.dataGridViewMeisaiGenka, prevDt.AsEnumerable());

                if (IsMitoroku(prevDt.AsEnumerable())
                    && AskSetShokichi())
                {
                    SetMeisaiShokichi(this.dataGridViewMeisaiGenka, this.OyaHinmokuCd);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, "原価計画", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 次の行へ
        /// </summary>
        private void buttonTsugiGyo_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.NextGyoCallback == null)
                {
                    return;
                }
                DataTable nextDt = this.NextGyoCallback();
                // A null next line clears the grid to zero rows. Unlike the previous-row button,
                // there is no fallback to the current line.
                if (nextDt == null)
                {
                    this.labelOyaMeisaiCd.Text = "見積明細行が未選択";
                    this.dataGridViewMeisaiGenka.RowCount = 0;
                    return;
                }

                this.SetGridDataMeisai(this.dataGridViewMeisaiGenka, nextDt.AsEnumerable());

                if (IsMitoroku(nextDt.AsEnumerable())
                    && AskSetShokichi())
                {
                    SetMeisaiShokichi(this.dataGridViewMeisaiGenka, this.OyaHinmokuCd);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, "原価計画", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// グリッドデータのセットと行数設定
        /// </summary>
        /// <param name="dv"></param>
        /// <param name="srcRows"></param>
        private void SetGridDataMeisai(DataGridView dv, IEnumerable<DataRow> srcRows)
        {
            // Setting the count to zero and back to four discards every old value, so a row with
            // no matching source row comes out empty.
            dv.RowCount = 0;
            dv.RowCount = MaxGridGyosu;
            foreach (DataRow dr in srcRows)
            {
                int rowIdx = Convert.ToInt32(dr["genkakeikakugyono"]) - 1;

                // Line type and supplier are copied as stored, so a DBNull stays DBNull. Every
                // other column turns DBNull into null so the grid shows an empty cell.
                dv["ColMeisaiKb", rowIdx].Value = dr["meisaikb"];
                dv["ColShiiresaki", rowIdx].Value = dr["shiiresakicd"];
                dv["ColHinmokuCd", rowIdx].Value = dr["hinmokucd"].IsNull() ? null : dr["hinmokucd"];
                dv["ColHinmei", rowIdx].Value = dr["hinmokumei"].IsNull() ? null : dr["hinmokumei"];
                dv["ColNisugata", rowIdx].Value = dr["nisugatacd"].IsNull() ? null : dr["nisugatacd"];
                dv["ColTani", rowIdx].Value = dr["tanicd"].IsNull() ? null : dr["tanicd"];
                dv["ColSuryo", rowIdx].Value = dr["suryo"].IsNull() ? null : dr["suryo"];
                dv["ColGenkaTanka", rowIdx].Value = dr["genkatanka"].IsNull() ? null : dr["genkatanka"];
                dv["ColKakeritsu", rowIdx].Value = dr["kakeritsu"].IsNull() ? null : dr["kakeritsu"];
                dv["ColMitsumoriTanka", rowIdx].Value = dr["mitsumoritanka"].IsNull() ? null : dr["mitsumoritanka"];
                dv["ColBiko", rowIdx].Value = dr["biko"].IsNull() ? null : dr["biko"];
                dv["ColShanaiBiko", rowIdx].Value = dr["shanaibiko"].IsNull() ? null : dr["shanaibiko"];
                dv["ColKarikataKamokuCd", rowIdx].Value = dr["karikatakamokucd"].IsNull() ? null : dr["karikatakamokucd"];
                dv["ColKashikataKamokuCd", rowIdx].Value = dr["kashikatakamokucd"].IsNull() ? null : dr["kashikatakamokucd"];
            }

            NyuryokuModelCommon.SetDefaultStyleColumn(dv);
        }

        /// <summary>
        /// 原価計画内容を反映
        /// </summary>
        private void buttonModifyGenkaKeikaku_Click(object sender, EventArgs e)
        {
            try
            {
                string errMsg;
                // Validation runs first. If any row fails, the failing cells are coloured
                // orange-red, the messages are listed in a warning, and nothing is passed to the
                // host.
                if (!this.CheckInput(out errMsg))
                {
                    MessageBox.Show(errMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Without a host callback the input is checked but not sent, and no message
                // appears.
                if (this.ModifyGenkaKeikaku == null)
                {
                    return;
                }

                // Rows with a blank line type are left out of the table handed to the host.
                DataTable modifyData = this.GetMeisaiData();
                this.ModifyGenkaKeikaku(modifyData);

                string info = "原価計画を仮登録しました。";
                info += "\r\n見積入力画面から本登録してください。";
                // When editing an estimate line, a third sentence is added to the confirmation
                // message.
                if (this._isMeisai)
                {
                    info += "\r\n見積入力画面の見積単価を原価計画の見積単価で更新しました。";
                }
                MessageBox.Show(info, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, "原価計画", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks all grid rows in two passes and returns true only when no row produced a message.
        /// The first pass clears old highlights, checks line types and gathers item codes, so one
        /// database call can confirm which items exist. The second pass checks the other columns,
        /// but only on type-1 rows. errMsg gets one line per failing row, such as '2行目 ' followed
        /// by each message ending in ' : '.
        /// </summary>
        private bool CheckInput(out string errMsg)
        {
            errMsg = string.Empty;

            Dictionary<int, string> errMsgDict = new Dictionary<int, string>();

            Dictionary<int, string> hinCdDict = new Dictionary<int, string>();

            StringBuilder hinCdSb = new StringBuilder();

            foreach (int rowIdx in Enumerable.Range(0, this.dataGridViewMeisaiGenka.RowCount))
            {
                // Every row gets an entry, even an empty one, so the second pass can index
                // errMsgDict for any row.
                errMsgDict.Add(rowIdx, string.Empty);

                foreach (int colIdx in Enumerable.Range(0, this.dataGridViewMeisaiGenka.ColumnCount))
                {
                    // Colours from an earlier check are reset before new errors are marked.
                    this.dataGridViewMeisaiGenka[colIdx, rowIdx].Style.BackColor = Color.Empty;
                }

                // Rows with no line type are skipped in both passes and never reported.
                if (!dataGridViewMeisaiGenka["ColMeisaiKb", rowIdx].Value.IsNull())
                {
                    string[] validMeisaiKbList = {
                        "2",
                        "1",
                        "2",
                        "3",
                        "9" };

                    // A line type outside the list is an error whatever else the row holds. That
                    // row's item code is not collected for the existence check.
                    if (!validMeisaiKbList.Contains(dataGridViewMeisaiGenka["ColMeisaiKb", rowIdx].Value.ToString()))
                    {
                        errMsgDict[rowIdx] += "明細区分が不正です : ";
                        dataGridViewMeisaiGenka["ColMeisaiKb", rowIdx].Style.BackColor = System.Drawing.Color.OrangeRed;
                    }
                    else
                    {
                        // An empty item cell is recorded as an empty string, so a row with a valid
                        // type and no item code still goes to the existence query.
                        string hinmokuCd = this.dataGridViewMeisaiGenka["ColHinmokuCd", rowIdx].Value.IsNull() ? string.Empty
                            : this.dataGridViewMeisaiGenka["ColHinmokuCd", rowIdx].Value.ToString();

                        hinCdDict.Add(rowIdx, hinmokuCd);

                        // All rows are packed into one string for one query. For example, rows 0
                        // and 2 with codes A1 and B2 give '0_,A1_:2_,B2_:'.
                        hinCdSb.Append($"{rowIdx}_,{hinmokuCd}_:");
                    }
                }
            }

            Dictionary<int, DataRow> hinGyoDict = new Dictionary<int, DataRow>();

            if (hinCdSb.Length > 0)
            {
                DbAccess db = DbAccess.GetInstance();
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add("srclist", hinCdSb.ToString());

                var data = db.ExecuteQuery("HinmokuMaster.CheckExist", args);

                // The result holds one row per found item, carrying its grid row index in gyono. A
                // row missing from it means the item was not found, and a repeated gyono would
                // make ToDictionary throw.
                hinGyoDict = data.AsEnumerable()
                    .ToDictionary(x => Convert.ToInt32(x["gyono"]));
            }

            StringBuilder errSb = new StringBuilder();

            foreach(int rowIdx in Enumerable.Range(0, this.dataGridViewMeisaiGenka.RowCount))
            {
                // 通常行以外は入力チェック無し
                if (dataGridViewMeisaiGenka["ColMeisaiKb", rowIdx].Value.IsNull()
                    || dataGridViewMeisaiGenka["ColMeisaiKb", rowIdx].Value.ToString() != "1")
                {
                    if (!string.IsNullOrEmpty(errMsgDict[rowIdx]))
                    {
                        errSb.AppendLine($"{rowIdx + 1}行目 {errMsgDict[rowIdx]}");
                    }
                    continue;
                }

                // The supplier may be left blank. Only a non-blank code missing from the supplier
                // cache is an error.
                if (!dataGridViewMeisaiGenka["ColShiiresaki", rowIdx].Value.IsNull()
                    && !string.IsNullOrWhiteSpace(this.dataGridViewMeisaiGenka["ColShiiresaki", rowIdx].Value.ToString())
                    && !this._shiiresakiDict.ContainsKey(this.dataGridViewMeisaiGenka["ColShiiresaki", rowIdx].Value.ToString()))
                {
                    errMsgDict[rowIdx] += "仕入先が不正です。 : ";
                    this.dataGridViewMeisaiGenka["ColShiiresaki", rowIdx].Style.BackColor = Color.OrangeRed;
                }

                // hinCdDict holds every row with a valid line type, so each type-1 row's item code
                // is checked against the existence result.
                if (hinCdDict.ContainsKey(rowIdx) && !hinGyoDict.ContainsKey(rowIdx))
                {
                    errMsgDict[rowIdx] += "品目cdが不正です。 : ";
                    this.dataGridViewMeisaiGenka["ColHinmokuCd", rowIdx].Style.BackColor = Color.OrangeRed;
                }

                // Packing, unit and both subject codes must be present and known to the caches
                // that InitGrid loaded.
                if (dataGridViewMeisaiGenka["ColNisugata", rowIdx].Value.IsNull()
                    || !this._nisugataDict.ContainsKey(this.dataGridViewMeisaiGenka["ColNisugata", rowIdx].Value.ToString()))
                {
                    errMsgDict[rowIdx] += "荷姿が不正です。 : ";
                    this.dataGridViewMeisaiGenka["ColNisugata", rowIdx].Style.BackColor = Color.OrangeRed;
                }

                decimal num;

                // Numeric cells are checked by parsing their text, and a null cell also fails.
                // Quantity, both prices and the rate are therefore required on type-1 rows.
                if (dataGridViewMeisaiGenka["ColSuryo", rowIdx].Value.IsNull()
                    || !decimal.TryParse(this.dataGridViewMeisaiGenka["ColSuryo", rowIdx].Value.ToString(), out num))
                {
                    errMsgDict[rowIdx] += "数量が不正です。 : ";
                    this.dataGridViewMeisaiGenka["ColSuryo", rowIdx].Style.BackColor = Color.OrangeRed;
                }

                if (dataGridViewMeisaiGenka["ColTani", rowIdx].Value.IsNull()
                    || !this._taniDict.ContainsKey(this.dataGridViewMeisaiGenka["ColTani", rowIdx].Value.ToString()))
                {
                    errMsgDict[rowIdx] += "単位が不正です。 : ";
                    this.dataGridViewMeisaiGenka["ColTani", rowIdx].Style.BackColor = Color.OrangeRed;
                }

                if (dataGridViewMeisaiGenka["ColGenkaTanka", rowIdx].Value.IsNull()
                    || !decimal.TryParse(this.dataGridViewMeisaiGenka["ColGenkaTanka", rowIdx].Value.ToString(), out num))
                {
                    errMsgDict[rowIdx] += "原価単価が不正です。 : ";
                    this.dataGridViewMeisaiGenka["ColGenkaTanka", rowIdx].Style.BackColor = Color.OrangeRed;
                }

                if (dataGridViewMeisaiGenka["ColKakeritsu", rowIdx].Value.IsNull()
                    || !decimal.TryParse(this.dataGridViewMeisaiGenka["ColKakeritsu", rowIdx].Value.ToString(), out num))
                {
                    errMsgDict[rowIdx] += "掛率が不正です。 : ";
                    this.dataGridViewMeisaiGenka["ColKakeritsu", rowIdx].Style.BackColor = Color.OrangeRed;
                }

                if (dataGridViewMeisaiGenka["ColMitsumoriTanka", rowIdx].Value.IsNull()
                    || !decimal.TryParse(this.dataGridViewMeisaiGenka["ColMitsumoriTanka", rowIdx].Value.ToString(), out num))
                {
                    errMsgDict[rowIdx] += "見積単価が不正です。 : ";
                    this.dataGridViewMeisaiGenka["ColMitsumoriTanka", rowIdx].Style.BackColor = Color.OrangeRed;
                }

                if (dataGridViewMeisaiGenka["ColKarikataKamokuCd", rowIdx].Value.IsNull()
                    || !this._kamokuDict.ContainsKey(this.dataGridViewMeisaiGenka["ColKarikataKamokuCd", rowIdx].Value.ToString()))
                {
                    errMsgDict[rowIdx] += "借方科目が不正です。 : ";
                    this.dataGridViewMeisaiGenka["ColKarikataKamokuCd", rowIdx].Style.BackColor = Color.OrangeRed;
                }

                if (dataGridViewMeisaiGenka["ColKashikataKamokuCd", rowIdx].Value.IsNull()
                    || !this._kamokuDict.ContainsKey(this.dataGridViewMeisaiGenka["ColKashikataKamokuCd", rowIdx].Value.ToString()))
                {
                    errMsgDict[rowIdx] += "貸方科目が不正です。 : ";
                    this.dataGridViewMeisaiGenka["ColKashikataKamokuCd", rowIdx].Style.BackColor = Color.OrangeRed;
                }

                if(!string.IsNullOrEmpty(errMsgDict[rowIdx]))
                {
                    // A row with at least one message gets one output line, numbered from 1.
                    errSb.AppendLine($"{rowIdx + 1}行目 {errMsgDict[rowIdx]}");
                }
            }

            errMsg = errSb.ToString();

            // An empty message means every row passed.
            return string.IsNullOrEmpty(errMsg);
        }

        /// <summary>
        /// 空の原価計画用テーブルスキーマを取得する
        /// </summary>
        /// <returns></returns>
        public static DataTable CreateSchema()
        {
            // These column names match those SetGridDataMeisai reads and GetMeisaiData writes, so
            // renaming one means changing all three. The four creator and updater columns are not
            // filled anywhere in this form.
            return new DataTable("dat_m_genkakeikaku")
            {
                Columns =
                {
                    {"mitsumorino",           typeof(decimal) },
                    {"oyameisaicd",           typeof(string) },
                    {"genkakeikakugyono",     typeof(decimal) },

                    {"meisaikb",              typeof(string) },
                    {"shiiresakicd",          typeof(string) },
                    {"hinmokucd",             typeof(string) },
                    {"hinmokumei",            typeof(string) },
                    {"nisugatacd",            typeof(string) },
                    {"suryo",                 typeof(decimal) },
                    {"tanicd",                typeof(string) },
                    {"genkatanka",            typeof(decimal) },
                    {"kakeritsu",             typeof(decimal) },
                    {"mitsumoritanka",        typeof(decimal) },
                    {"biko",                  typeof(string) },
                    {"shanaibiko",            typeof(string) },
                    {"karikatakamokucd",      typeof(string) },
                    {"kashikatakamokucd",     typeof(string) },

                    // 共通
                    {"sakuseiuserid",         typeof(string) },
                    {"sakuseinichiji",        typeof(DateTime)},
                    {"koshinuserid",          typeof(string) },
                    {"koshinnichiji",         typeof(DateTime) }
                }
            };
        }

        /// <summary>
        /// 画面表示用の空明細行を追加する
        /// </summary>
        public static DataTable GenerateMeisaiTable()
        {
            // Produces four rows with only the line number set, 1 to 4. With no line type in any
            // row, IsMitoroku treats such a table as unregistered.
            DataTable newDt = CreateSchema();
            // 初期状態の4行をセットする
            for (int rowIdx = 0; rowIdx < MaxGridGyosu; rowIdx++)
            {
                DataRow newDr = newDt.NewRow();

                newDr["genkakeikakugyono"] = rowIdx + 1;

                newDt.Rows.Add(newDr);
            }

            return newDt;
        }

        /// <summary>
        /// 親見積明細CDを一括付与する
        /// </summary>
        public static void SetTableValueOyaMeisaiCd(DataTable srcDt, string oyaMeisaiCd)
        {
            // Overwrites oyameisaicd on every row of the given table in place; an empty table is
            // left unchanged.
            for (int rowIdx = 0; rowIdx < srcDt.Rows.Count; rowIdx++)
            {
                srcDt.Rows[rowIdx]["oyameisaicd"] = oyaMeisaiCd;
            }
        }


        /// <summary>
        /// 現在の入力状態のテーブルを取得
        /// </summary>
        /// <returns></returns>
        public DataTable GetMeisaiData()
        {
            // Copies grid rows that have a non-blank line type into a fresh table. Line numbers
            // come from the grid position, so filling rows 1 and 3 gives line numbers 1 and 3 with
            // no renumbering.
            DataTable newMeisaiDt = CreateSchema();

            for (int rowIdx = 0; rowIdx < this.dataGridViewMeisaiGenka.Rows.Count; rowIdx++)
            {
                DataRow newDr = newMeisaiDt.NewRow();

                // The estimate number and parent code come from this form's fields, not from the
                // grid, and are stamped into every row.
                newDr["mitsumorino"] = this._mitsumoriNo;
                newDr["oyameisaicd"] = this._oyaMeisaiCd;
                newDr["genkakeikakugyono"] = rowIdx + 1;

                if (!this.dataGridViewMeisaiGenka["ColMeisaiKb", rowIdx].Value.IsNull()
                    && this.dataGridViewMeisaiGenka["ColMeisaiKb", rowIdx].Value.ToString().Trim() != string.Empty)
                {
                    newDr["meisaikb"] = dataGridViewMeisaiGenka["ColMeisaiKb", rowIdx].Value;
                    // An empty supplier is stored as a single space, which GetDenpyoShiwake also
                    // treats as blank when choosing the slip type.
                    newDr["shiiresakicd"] = dataGridViewMeisaiGenka["ColShiiresaki", rowIdx].Value.IsNull() ? " " : dataGridViewMeisaiGenka["ColShiiresaki", rowIdx].Value;
                    newDr["hinmokucd"] = dataGridViewMeisaiGenka["ColHinmokuCd", rowIdx].Value;
                    newDr["hinmokumei"] = dataGridViewMeisaiGenka["ColHinmei", rowIdx].Value;
                    newDr["nisugatacd"] = dataGridViewMeisaiGenka["ColNisugata", rowIdx].Value;

                    // Quantity and cost price are converted to decimal only when present;
                    // otherwise the column keeps its default DBNull.
                    if (!this.dataGridViewMeisaiGenka["ColSuryo", rowIdx].Value.IsNull())
                    {
                        newDr["suryo"] = Convert.ToDecimal(dataGridViewMeisaiGenka["ColSuryo", rowIdx].Value);
                    }

                    newDr["tanicd"] = dataGridViewMeisaiGenka["ColTani", rowIdx].Value;

                    if (!this.dataGridViewMeisaiGenka["ColGenkaTanka", rowIdx].Value.IsNull())
                    {
                        newDr["genkatanka"] = Convert.ToDecimal(dataGridViewMeisaiGenka["ColGenkaTanka", rowIdx].Value);
                    }
                    // Rate and estimate price are first copied as they are. When present, they are
                    // then replaced by their decimal value.
                    newDr["kakeritsu"] = dataGridViewMeisaiGenka["ColKakeritsu", rowIdx].Value;
                    if (!this.dataGridViewMeisaiGenka["ColKakeritsu", rowIdx].Value.IsNull())
                    {
                        newDr["kakeritsu"] = Convert.ToDecimal(dataGridViewMeisaiGenka["ColKakeritsu", rowIdx].Value);
                    }
                    newDr["mitsumoritanka"] = dataGridViewMeisaiGenka["ColMitsumoriTanka", rowIdx].Value;
                    if (!this.dataGridViewMeisaiGenka["ColMitsumoriTanka", rowIdx].Value.IsNull())
                    {
                        newDr["mitsumoritanka"] = Convert.ToDecimal(dataGridViewMeisaiGenka["ColMitsumoriTanka", rowIdx].Value);
                    }
                    newDr["biko"] = dataGridViewMeisaiGenka["ColBiko", rowIdx].Value;
                    newDr["shanaibiko"] = dataGridViewMeisaiGenka["ColShanaiBiko", rowIdx].Value;
                    newDr["karikatakamokucd"] = dataGridViewMeisaiGenka["ColKarikataKamokuCd", rowIdx].Value;
                    newDr["kashikatakamokucd"] = dataGridViewMeisaiGenka["ColKashikataKamokuCd", rowIdx].Value;
                    newMeisaiDt.Rows.Add(newDr);
                }
            }

            return newMeisaiDt;
        }

        /// <summary>
        /// セルのバリデート
        /// </summary>
        private void Dv_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // 掛率の範囲チェック
            if (this.dataGridViewMeisaiGenka.Columns[e.ColumnIndex].Name == "ColKakeritsu")
            {
                // 値の取得
                object numVal = e.FormattedValue;
                // 文字列がNULLの場合以下の処理を行わない
                if (numVal.IsNull())
                {
                    return;
                }
                // Blank input is accepted so the rate can be cleared; the later cell-validated
                // step then clears the estimate price.
                if (string.IsNullOrWhiteSpace(numVal.ToString()))
                {
                    return;
                }
                decimal parsedVal;
                // Text that does not parse cancels validation, which keeps the cursor in the cell
                // until a number is entered.
                if (!decimal.TryParse(numVal.ToString(), out parsedVal))
                {
                    e.Cancel = true;
                    MessageBox.Show("掛率は数値で指定してください", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // ３桁以下の場合のチェック
                if (parsedVal >= 1000)
                {
                    // Values of 1000 and above are rejected, so 999.99 is the largest rate
                    // accepted.
                    e.Cancel = true;
                    MessageBox.Show("掛率が大きすぎます。整数999.99以内で指定してください", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Example: 12.345 × 100 = 1234.5, floored to 1234, then / 100 = 12.34. That
                    // differs from the input, so the entry is rejected; 12.34 passes.
                    // 小数点以下が２桁以下の場合のチェック
                    if ((parsedVal - Math.Floor(parsedVal * 100) / 100) != 0)
                    {
                        e.Cancel = true;
                        MessageBox.Show("小数点以下2桁以内で指定してください", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// After a cost price or rate is accepted, the estimate price is derived only if that cell
        /// is empty. For example, cost 1,000 with rate 120 gives 1,000 × (120 / 100) = 1,200, while
        /// a price already entered is kept. If either input is empty, the estimate price is
        /// cleared. Every branch refreshes both profit blocks.
        /// </summary>
        private void dataGridViewMeisaiGenka_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dataGridViewMeisaiGenka.Columns[e.ColumnIndex].Name == "ColGenkaTanka")
            {
                if (dataGridViewMeisaiGenka["ColGenkaTanka", e.RowIndex].Value.IsNull()
                    || dataGridViewMeisaiGenka["ColKakeritsu", e.RowIndex].Value.IsNull())
                {
                    // Clearing the cost or rate also clears the estimate price, even one typed by
                    // hand.
                    this.dataGridViewMeisaiGenka["ColMitsumoriTanka", e.RowIndex].Value = null;
                    DispMeisaiArariArariritsu();
                    this.DispAllArariArariritsu();
                    return;
                }
                decimal genkatanka = Convert.ToDecimal(this.dataGridViewMeisaiGenka["ColGenkaTanka", e.RowIndex].Value);
                decimal kakeritsu = Convert.ToDecimal(this.dataGridViewMeisaiGenka["ColKakeritsu", e.RowIndex].Value);
                if (this.dataGridViewMeisaiGenka["ColMitsumoriTanka", e.RowIndex].Value.IsNull())
                {
                    this.dataGridViewMeisaiGenka["ColMitsumoriTanka", e.RowIndex].Value = genkatanka * (kakeritsu / 100);
                }
                DispMeisaiArariArariritsu();
                DispAllArariArariritsu();
                return;
            }
            if (this.dataGridViewMeisaiGenka.Columns[e.ColumnIndex].Name == "ColKakeritsu")
            {
                if (dataGridViewMeisaiGenka["ColGenkaTanka", e.RowIndex].Value.IsNull()
                    || dataGridViewMeisaiGenka["ColKakeritsu", e.RowIndex].Value.IsNull())
                {
                    this.dataGridViewMeisaiGenka["ColMitsumoriTanka", e.RowIndex].Value = null;
                    DispMeisaiArariArariritsu();
                    this.DispAllArariArariritsu();
                    return;
                }
                decimal genkatanka = Convert.ToDecimal(this.dataGridViewMeisaiGenka["ColGenkaTanka", e.RowIndex].Value);
                decimal kakeritsu = Convert.ToDecimal(this.dataGridViewMeisaiGenka["ColKakeritsu", e.RowIndex].Value);
                if (this.dataGridViewMeisaiGenka["ColMitsumoriTanka", e.RowIndex].Value.IsNull())
                {
                    this.dataGridViewMeisaiGenka["ColMitsumoriTanka", e.RowIndex].Value = genkatanka * (kakeritsu / 100);
                }
                DispMeisaiArariArariritsu();
                DispAllArariArariritsu();
                return;
            }
            if (this.dataGridViewMeisaiGenka.Columns[e.ColumnIndex].Name == "ColSuryo")
            {
                // Changes to quantity and estimate price derive nothing; they only refresh both
                // profit blocks.
                DispMeisaiArariArariritsu();
                this.DispAllArariArariritsu();
                return;
            }
            if (this.dataGridViewMeisaiGenka.Columns[e.ColumnIndex].Name == "ColMitsumoriTanka")
            {
                DispMeisaiArariArariritsu();
                this.DispAllArariArariritsu();
                return;
            }
        }

        /// <summary>
        /// An empty cell counts as zero, so the sums below go on past missing values.
        /// </summary>
        private decimal GetDec(string colName, int rowIdx)
        {
            object val = this.dataGridViewMeisaiGenka[colName, rowIdx].Value;

            return val.IsNull() ? decimal.Zero : Convert.ToDecimal(val);
        }

        /// <summary>
        /// Returns this plan's cost, the sum of cost price × quantity over type-1 rows. It also
        /// outputs the line's estimate amount: the first type-1 row's estimate price × the parent
        /// line's quantity from the host. Example: rows 100 × 2 and 50 × 4 give 400; price 300 and
        /// quantity 3 give 900. With no type-1 row, both results are 0.
        /// </summary>
        private decimal SumMeisaiGenka(out decimal mitsumoriMeisaiKingaku)
        {
            decimal total = default(decimal);
            decimal? meisaiTanka = default(decimal?);
            foreach (int rowIdx in Enumerable.Range(0, this.dataGridViewMeisaiGenka.RowCount))
            {
                object kb = this.dataGridViewMeisaiGenka["ColMeisaiKb", rowIdx].Value;
                if (kb.IsNull() || string.IsNullOrWhiteSpace(kb.ToString()))
                {
                    continue;
                }
                if (kb.ToString() != "1")
                {
                    continue;
                }

                total += this.GetDec("ColGenkaTanka", rowIdx) * this.GetDec("ColSuryo", rowIdx);

                // Only the first type-1 row sets the estimate price. An empty price there counts
                // as 0 and still fixes the value, so later rows never change it.
                meisaiTanka = (meisaiTanka == null) ? this.GetDec("ColMitsumoriTanka", rowIdx)
                        : meisaiTanka;
            }
            // ReqestSuryoCallback is called even when no row contributes, so it must be set before
            // this runs.
            mitsumoriMeisaiKingaku = meisaiTanka.GetValueOrDefault()
                * this.ReqestSuryoCallback(this._oyaMeisaiCd);
            return total;
        }

        /// <summary>
        /// 選択明細の粗利、粗利率を表示する。
        /// </summary>
        private void DispMeisaiArariArariritsu()
        {
            decimal genka;
            decimal mitsumoriMeisaiKingaku;

            // Profit is amount minus cost. The rate is profit / amount × 100, rounded half away
            // from zero to one decimal, so 1,200 and 1,000 give 200 and 16.7%. A zero amount shows
            // 0.0% instead of dividing by zero.
            genka = this.SumMeisaiGenka(out mitsumoriMeisaiKingaku); // 選択明細の原価
            this.labelMitsumoriKingaku.Text = string.Format("{0, 11:#,0}", mitsumoriMeisaiKingaku);
            this.labelGenka.Text = string.Format("{0, 11:#,0}", genka);
            this.labelArari.Text = string.Format("{0, 11:#,0}", mitsumoriMeisaiKingaku - genka);
            if (mitsumoriMeisaiKingaku == 0)
            {
                this.labelArariritsu.Text = string.Format("{0, 4:0.0}%", 0);
            }
            else
            {
                this.labelArariritsu.Text = string.Format("{0, 4:0.0}%", Math.Round((mitsumoriMeisaiKingaku - genka) / mitsumoriMeisaiKingaku * 100, 1, MidpointRounding.AwayFromZero));
            }
        }

        /// <summary>
        /// 見積全体の粗利、粗利率を表示する。
        /// </summary>
        private void DispAllArariArariritsu()
        {
            decimal genka = 0;
            // Totals the whole estimate by replacing this line's saved values with the grid's.
            // Cost is the saved type-1 cost of every other parent line plus this grid's cost. The
            // amount is the host's estimate total minus this line's quantity × price, plus the
            // amount derived from the grid.
            decimal mitsumoriKingaku = this.ReqestMitsumoriKingakuCallback();
            foreach (KeyValuePair<string, DataTable> mitsumoriMeisaiArray in this.ReqestGenkaKeikakuCallback())
            {
                // This line's saved plan is skipped because its cost is taken from the grid
                // instead.
                if (mitsumoriMeisaiArray.Key == this._oyaMeisaiCd)
                {
                    continue;
                }

                // Saved rows count toward cost only when their line type is '1', each adding
                // quantity × cost price.
                genka += mitsumoriMeisaiArray.Value.AsEnumerable()
                    .Where(x => x["meisaikb"].ToString() == "1")
                    .Sum(x => Convert.ToDecimal(x["suryo"]) * Convert.ToDecimal(x["genkatanka"]));
            }

            decimal mitsumoriMitsumoriKingaku;

            genka += this.SumMeisaiGenka(out mitsumoriMitsumoriKingaku);

            // Example: total 10,000, with this line at 3 × 300 = 900 in the estimate and the grid
            // amount at 3 × 350 = 1,050. The displayed total is 10,000 − 900 + 1,050 = 10,150.
            mitsumoriKingaku -= this.ReqestSuryoCallback(this._oyaMeisaiCd)
                * this.ReqestTankaCallback(this._oyaMeisaiCd);

            mitsumoriKingaku += mitsumoriMitsumoriKingaku;

            this.labelMitsumoriKingakuAll.Text = string.Format("{0, 11:#,0}", mitsumoriKingaku);
            this.labelGenkaAll.Text = string.Format("{0, 11:#,0}", genka);
            this.labelArariAll.Text = string.Format("{0, 11:#,0}", mitsumoriKingaku - genka);
            // A zero total shows 0.0% instead of dividing by zero.
            if (mitsumoriKingaku == 0)
            {
                this.labelArariritsuAll.Text = string.Format("{0, 4:0.0}%", 0);
            }
            else
            {
                this.labelArariritsuAll.Text = string.Format("{0, 4:0.0}%", Math.Round((mitsumoriKingaku - genka) / mitsumoriKingaku * 100, 1, MidpointRounding.AwayFromZero));
            }
        }

        /// <summary>
        /// Builds the comma-separated key item,partner,packing,weight,unit for the price query.
        /// Weight is always a single space, and a null packing or unit also becomes a single space.
        /// A null item code is written as empty text, and the partner part follows
        /// GetTorihikisakiCd.
        /// </summary>
        private string GetTankaKey(int rowIdx)
        {
            // 見積での単価取得処理にあわせる
            object hinCd = this.dataGridViewMeisaiGenka["ColHinmokuCd", rowIdx].Value;
            string torihikisakiCd = this.GetTorihikisakiCd(rowIdx);
            object nisugata = this.dataGridViewMeisaiGenka["ColNisugata", rowIdx].Value;
            string jyuryo = " ";
            object tani = this.dataGridViewMeisaiGenka["ColTani", rowIdx].Value;

            return $"{hinCd},{torihikisakiCd},{nisugata ?? " "},{jyuryo},{tani ?? " "}";
        }

        /// <summary>
        /// Returns an empty string for a row with no supplier and a single space for a supplier
        /// code not in the cache. Otherwise it returns the cached supplier's torihikisakicd.
        /// </summary>
        private string GetTorihikisakiCd(int rowIdx)
        {
            string torihikisakiCd = string.Empty;
            if (!this.dataGridViewMeisaiGenka["ColShiiresaki", rowIdx].Value.IsNull())
            {
                string shiiresakiCd = this.dataGridViewMeisaiGenka["ColShiiresaki", rowIdx].Value.ToString();
                torihikisakiCd = this._shiiresakiDict.ContainsKey(shiiresakiCd)
                    ? this._shiiresakiDict[shiiresakiCd]["torihikisakicd"].ToString()
                    : " ";
            }

            return torihikisakiCd;
        }

        private bool IsMitoroku(IEnumerable<DataRow> srcRows)
        {
            // True when no row has a line type value, and also for an empty sequence of rows.
            return srcRows.Where(x => !x["meisaikb"].IsNull()).Any() == false;
        }

        private bool AskSetShokichi()
        {
            // OK fills in default values; Cancel leaves the grid as loaded for manual entry.
            return MessageBox.Show("原価計画に初期値をセットしますか？"
                , this.Text, MessageBoxButtons.OKCancel)
                == DialogResult.OK;
        }

        /// <summary>
        /// 原価計画の初期値を設定する
        /// </summary>
        private void SetMeisaiShokichi(DataGridView dv, string oyaHinmokuCd)
        {
            // Fills grid row 0 from the parent estimate line. The line type becomes '1'; item,
            // name, packing, unit and quantity come from the parent fields; supplier and cost
            // price come from the default-price query. Rate, estimate price and both remarks are
            // cleared, and rows 1 to 3 are untouched.
            DbAccess db = DbAccess.GetInstance();
            Dictionary<string, object> args = new Dictionary<string, object>();

            //---
            // 品目単価マスタ抽出
            //---
            args.Clear();
            args.Clear();
            args.Add("hinmokucd", oyaHinmokuCd);
            args.Add("tankarankcd", this.TankaRank);
            args.Add("nisugatacd", this.OyaNisugataCd);

            // Takes the first result row, so the query must return at least one row. An empty
            // result throws, and the caller's catch shows it.
            DataRow tankaData = db.ExecuteQuery("Mitsumori.GetDefaultTanka", args).Rows[0];

            //----
            // 初期値セット
            //----
            dv["ColMeisaiKb", 0].Value = "1";
            dv["ColShiiresaki", 0].Value = tankaData["shiiresakicd"].IsNull() ? null : tankaData["shiiresakicd"];
            dv["ColHinmokuCd", 0].Value = oyaHinmokuCd;
            dv["ColHinmei", 0].Value = this._Hinmei;
            dv["ColNisugata", 0].Value = this.OyaNisugataCd;
            dv["ColTani", 0].Value = this.OyaTaniCd;
            dv["ColSuryo", 0].Value = this.OyaSuryo;
            dv["ColGenkaTanka", 0].Value = tankaData["shiiretanka"].IsNull() ? null : tankaData["shiiretanka"];
            dv["ColKakeritsu", 0].Value = null;
            dv["ColMitsumoriTanka", 0].Value = null;
            dv["ColBiko", 0].Value = null;
            dv["ColShanaiBiko", 0].Value = null;

            // The price row also carries the item class and tax type that GetDenpyoShiwake reads.
            // The supplier was written to row 0 just above, so this lookup must come after that
            // write.
            DataRow selectedShiwake = this.GetDenpyoShiwake(0, tankaData);
            if (selectedShiwake != null)
            {
                this.dataGridViewMeisaiGenka["ColKarikataKamokuCd", 0].Value
                    = selectedShiwake["karikatakamokucd"].ToString();
                this.dataGridViewMeisaiGenka["ColKashikataKamokuCd", 0].Value
                    = selectedShiwake["kashikatakamokucd"].ToString();
            }
        }


        /// <summary>
        /// 表示している行の仕入先に対応する仕入伝票仕訳行を取得する
        /// </summary>
        private DataRow GetDenpyoShiwake(int rowIdx, DataRow hinDr)
        {
            // 原価計画 or 仕入 の判定
            string shiiresakiCd = this.dataGridViewMeisaiGenka["ColShiiresaki", rowIdx].Value == null 
                ? string.Empty : this.dataGridViewMeisaiGenka["ColShiiresaki", rowIdx].Value.ToString();

            // A row with a blank supplier uses slip type GENKA, otherwise SHIIRE. The partner
            // class comes from the cached supplier's kaikeibunruicd, or a space when the supplier
            // is blank or unknown; item class and tax type come from hinDr. Account and settlement
            // are fixed to a space, so only journal rows with blank kozacd and kessaikb can match.
            // Null is returned when nothing matches.
            string torihikisakiBunruiCd;
            // 空白マスタあり、0はマスタなし&NULLありで使っている項目
            if (this._shiiresakiDict.ContainsKey(shiiresakiCd))
            {
                torihikisakiBunruiCd = this._shiiresakiDict[shiiresakiCd]["kaikeibunruicd"].ToString();
            }
            else
            {
                torihikisakiBunruiCd = " ";
            }
            string shinaban = hinDr["kazeikb"].ToString();
            string kaikeibunrui = hinDr["kaikeibunruicd"].ToString();
            // 固定値
            string koza = " ";
            string kessai = " ";

            // For a blank supplier the key starts 'GENKA_ _', followed by the item's class, tax
            // type and two single spaces, in the same order GetDenpyoShiwakeKey uses.
            var key = $"{(string.IsNullOrWhiteSpace(shiiresakiCd) ? "GENKA" : "SHIIRE")}_{torihikisakiBunruiCd}_{kaikeibunrui}_{shinaban}_{koza}_{kessai}";

            return this._shiwakeDict.ContainsKey(key) ? this._shiwakeDict[key]
                : null;
        }

        /// <summary>
        /// Designer component container, released by Dispose together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGenkaKeikaku));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelMitsumoriNo = new System.Windows.Forms.Label();
            this.labelMitsumoriKenmei = new System.Windows.Forms.Label();
            this.labelProjectCd = new System.Windows.Forms.Label();
            this.labelHinmeiLabel = new System.Windows.Forms.Label();
            this.buttonModifyGenkaKeikaku = new System.Windows.Forms.Button();
            this.buttonMaeGyo = new System.Windows.Forms.Button();
            this.buttonTsugiGyo = new System.Windows.Forms.Button();
            this.dataGridViewMeisaiGenka = new System.Windows.Forms.DataGridView();
            this.labelOyaMeisaiCd = new System.Windows.Forms.Label();
            this.labelOyameisaiCdLabel = new System.Windows.Forms.Label();
            this.labelHinmei = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelArariTitle = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labelArariritsu = new System.Windows.Forms.Label();
            this.labelArari = new System.Windows.Forms.Label();
            this.labelGenka = new System.Windows.Forms.Label();
            this.labelMitsumoriKingaku = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.labelArariritsuAll = new System.Windows.Forms.Label();
            this.labelArariAll = new System.Windows.Forms.Label();
            this.labelGenkaAll = new System.Windows.Forms.Label();
            this.labelMitsumoriKingakuAll = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMeisaiGenka)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "見積No : ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(394, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 19);
            this.label2.TabIndex = 3;
            this.label2.Text = "見積件名 : ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(191, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 19);
            this.label3.TabIndex = 5;
            this.label3.Text = "プロジェクトCD : ";
            // 
            // labelMitsumoriNo
            // 
            this.labelMitsumoriNo.AutoSize = true;
            this.labelMitsumoriNo.Location = new System.Drawing.Point(109, 7);
            this.labelMitsumoriNo.Name = "labelMitsumoriNo";
            this.labelMitsumoriNo.Size = new System.Drawing.Size(16, 19);
            this.labelMitsumoriNo.TabIndex = 9;
            this.labelMitsumoriNo.Text = "-";
            // 
            // labelMitsumoriKenmei
            // 
            this.labelMitsumoriKenmei.AutoSize = true;
            this.labelMitsumoriKenmei.Location = new System.Drawing.Point(496, 7);
            this.labelMitsumoriKenmei.Name = "labelMitsumoriKenmei";
            this.labelMitsumoriKenmei.Size = new System.Drawing.Size(16, 19);
            this.labelMitsumoriKenmei.TabIndex = 10;
            this.labelMitsumoriKenmei.Text = "-";
            // 
            // labelProjectCd
            // 
            this.labelProjectCd.AutoSize = true;
            this.labelProjectCd.Location = new System.Drawing.Point(293, 9);
            this.labelProjectCd.Name = "labelProjectCd";
            this.labelProjectCd.Size = new System.Drawing.Size(16, 19);
            this.labelProjectCd.TabIndex = 11;
            this.labelProjectCd.Text = "-";
            // 
            // labelHinmeiLabel
            // 
            this.labelHinmeiLabel.AutoSize = true;
            this.labelHinmeiLabel.Location = new System.Drawing.Point(191, 35);
            this.labelHinmeiLabel.Name = "labelHinmeiLabel";
            this.labelHinmeiLabel.Size = new System.Drawing.Size(54, 19);
            this.labelHinmeiLabel.TabIndex = 12;
            this.labelHinmeiLabel.Text = "品名：";
            // 
            // buttonModifyGenkaKeikaku
            // 
            this.buttonModifyGenkaKeikaku.Location = new System.Drawing.Point(11, 68);
            this.buttonModifyGenkaKeikaku.Name = "buttonModifyGenkaKeikaku";
            this.buttonModifyGenkaKeikaku.Size = new System.Drawing.Size(151, 40);
            this.buttonModifyGenkaKeikaku.TabIndex = 13;
            this.buttonModifyGenkaKeikaku.Text = "原価計画内容を反映";
            this.buttonModifyGenkaKeikaku.UseVisualStyleBackColor = true;
            this.buttonModifyGenkaKeikaku.Click += new System.EventHandler(this.buttonModifyGenkaKeikaku_Click);
            // 
            // buttonMaeGyo
            // 
            this.buttonMaeGyo.Location = new System.Drawing.Point(234, 68);
            this.buttonMaeGyo.Name = "buttonMaeGyo";
            this.buttonMaeGyo.Size = new System.Drawing.Size(88, 40);
            this.buttonMaeGyo.TabIndex = 14;
            this.buttonMaeGyo.Text = "前の行";
            this.buttonMaeGyo.UseVisualStyleBackColor = true;
            this.buttonMaeGyo.Click += new System.EventHandler(this.buttonMaeGyo_Click);
            // 
            // buttonTsugiGyo
            // 
            this.buttonTsugiGyo.Location = new System.Drawing.Point(353, 68);
            this.buttonTsugiGyo.Name = "buttonTsugiGyo";
            this.buttonTsugiGyo.Size = new System.Drawing.Size(88, 40);
            this.buttonTsugiGyo.TabIndex = 15;
            this.buttonTsugiGyo.Text = "次の行";
            this.buttonTsugiGyo.UseVisualStyleBackColor = true;
            this.buttonTsugiGyo.Click += new System.EventHandler(this.buttonTsugiGyo_Click);
            // 
            // dataGridViewMeisaiGenka
            // 
            this.dataGridViewMeisaiGenka.AllowUserToAddRows = false;
            this.dataGridViewMeisaiGenka.AllowUserToDeleteRows = false;
            this.dataGridViewMeisaiGenka.AllowUserToResizeRows = false;
            this.dataGridViewMeisaiGenka.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewMeisaiGenka.ColumnHeadersHeight = 35;
            this.dataGridViewMeisaiGenka.Location = new System.Drawing.Point(11, 124);
            this.dataGridViewMeisaiGenka.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridViewMeisaiGenka.Name = "dataGridViewMeisaiGenka";
            this.dataGridViewMeisaiGenka.RowHeadersWidth = 50;
            this.dataGridViewMeisaiGenka.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewMeisaiGenka.RowTemplate.Height = 35;
            this.dataGridViewMeisaiGenka.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewMeisaiGenka.Size = new System.Drawing.Size(1316, 205);
            this.dataGridViewMeisaiGenka.TabIndex = 35;
            this.dataGridViewMeisaiGenka.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMeisaiGenka_CellValidated);
            // 
            // labelOyaMeisaiCd
            // 
            this.labelOyaMeisaiCd.AutoSize = true;
            this.labelOyaMeisaiCd.Location = new System.Drawing.Point(109, 35);
            this.labelOyaMeisaiCd.Name = "labelOyaMeisaiCd";
            this.labelOyaMeisaiCd.Size = new System.Drawing.Size(16, 19);
            this.labelOyaMeisaiCd.TabIndex = 37;
            this.labelOyaMeisaiCd.Text = "-";
            // 
            // labelOyameisaiCdLabel
            // 
            this.labelOyameisaiCdLabel.AutoSize = true;
            this.labelOyameisaiCdLabel.Location = new System.Drawing.Point(7, 35);
            this.labelOyameisaiCdLabel.Name = "labelOyameisaiCdLabel";
            this.labelOyameisaiCdLabel.Size = new System.Drawing.Size(91, 19);
            this.labelOyameisaiCdLabel.TabIndex = 36;
            this.labelOyameisaiCdLabel.Text = "親明細CD : ";
            // 
            // labelHinmei
            // 
            this.labelHinmei.AutoSize = true;
            this.labelHinmei.Location = new System.Drawing.Point(241, 35);
            this.labelHinmei.Name = "labelHinmei";
            this.labelHinmei.Size = new System.Drawing.Size(16, 19);
            this.labelHinmei.TabIndex = 38;
            this.labelHinmei.Text = "-";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(592, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 19);
            this.label4.TabIndex = 39;
            this.label4.Text = "見積金額";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(739, 47);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 19);
            this.label6.TabIndex = 40;
            this.label6.Text = "原価";
            // 
            // labelArariTitle
            // 
            this.labelArariTitle.AutoSize = true;
            this.labelArariTitle.Location = new System.Drawing.Point(847, 47);
            this.labelArariTitle.Name = "labelArariTitle";
            this.labelArariTitle.Size = new System.Drawing.Size(39, 19);
            this.labelArariTitle.TabIndex = 41;
            this.labelArariTitle.Text = "粗利";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(934, 47);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(54, 19);
            this.label8.TabIndex = 42;
            this.label8.Text = "粗利率";
            // 
            // labelArariritsu
            // 
            this.labelArariritsu.AutoSize = true;
            this.labelArariritsu.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelArariritsu.Location = new System.Drawing.Point(934, 89);
            this.labelArariritsu.Name = "labelArariritsu";
            this.labelArariritsu.Size = new System.Drawing.Size(16, 15);
            this.labelArariritsu.TabIndex = 46;
            this.labelArariritsu.Text = "-";
            // 
            // labelArari
            // 
            this.labelArari.AutoSize = true;
            this.labelArari.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelArari.Location = new System.Drawing.Point(791, 89);
            this.labelArari.Name = "labelArari";
            this.labelArari.Size = new System.Drawing.Size(16, 15);
            this.labelArari.TabIndex = 45;
            this.labelArari.Text = "-";
            // 
            // labelGenka
            // 
            this.labelGenka.AutoSize = true;
            this.labelGenka.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelGenka.Location = new System.Drawing.Point(683, 89);
            this.labelGenka.Name = "labelGenka";
            this.labelGenka.Size = new System.Drawing.Size(16, 15);
            this.labelGenka.TabIndex = 44;
            this.labelGenka.Text = "-";
            // 
            // labelMitsumoriKingaku
            // 
            this.labelMitsumoriKingaku.AutoSize = true;
            this.labelMitsumoriKingaku.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelMitsumoriKingaku.Location = new System.Drawing.Point(559, 89);
            this.labelMitsumoriKingaku.Name = "labelMitsumoriKingaku";
            this.labelMitsumoriKingaku.Size = new System.Drawing.Size(16, 15);
            this.labelMitsumoriKingaku.TabIndex = 43;
            this.labelMitsumoriKingaku.Text = "-";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(482, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 19);
            this.label7.TabIndex = 47;
            this.label7.Text = "見積全体";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(482, 89);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(69, 19);
            this.label9.TabIndex = 48;
            this.label9.Text = "選択明細";
            // 
            // labelArariritsuAll
            // 
            this.labelArariritsuAll.AutoSize = true;
            this.labelArariritsuAll.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelArariritsuAll.Location = new System.Drawing.Point(934, 68);
            this.labelArariritsuAll.Name = "labelArariritsuAll";
            this.labelArariritsuAll.Size = new System.Drawing.Size(16, 15);
            this.labelArariritsuAll.TabIndex = 52;
            this.labelArariritsuAll.Text = "-";
            // 
            // labelArariAll
            // 
            this.labelArariAll.AutoSize = true;
            this.labelArariAll.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelArariAll.Location = new System.Drawing.Point(791, 68);
            this.labelArariAll.Name = "labelArariAll";
            this.labelArariAll.Size = new System.Drawing.Size(16, 15);
            this.labelArariAll.TabIndex = 51;
            this.labelArariAll.Text = "-";
            // 
            // labelGenkaAll
            // 
            this.labelGenkaAll.AutoSize = true;
            this.labelGenkaAll.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelGenkaAll.Location = new System.Drawing.Point(683, 68);
            this.labelGenkaAll.Name = "labelGenkaAll";
            this.labelGenkaAll.Size = new System.Drawing.Size(16, 15);
            this.labelGenkaAll.TabIndex = 50;
            this.labelGenkaAll.Text = "-";
            // 
            // labelMitsumoriKingakuAll
            // 
            this.labelMitsumoriKingakuAll.AutoSize = true;
            this.labelMitsumoriKingakuAll.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelMitsumoriKingakuAll.Location = new System.Drawing.Point(559, 68);
            this.labelMitsumoriKingakuAll.Name = "labelMitsumoriKingakuAll";
            this.labelMitsumoriKingakuAll.Size = new System.Drawing.Size(16, 15);
            this.labelMitsumoriKingakuAll.TabIndex = 49;
            this.labelMitsumoriKingakuAll.Text = "-";
            // 
            // FormGenkaKeikaku
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1337, 342);
            this.Controls.Add(this.labelArariritsuAll);
            this.Controls.Add(this.labelArariAll);
            this.Controls.Add(this.labelGenkaAll);
            this.Controls.Add(this.labelMitsumoriKingakuAll);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.labelArariritsu);
            this.Controls.Add(this.labelArari);
            this.Controls.Add(this.labelGenka);
            this.Controls.Add(this.labelMitsumoriKingaku);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.labelArariTitle);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelHinmei);
            this.Controls.Add(this.labelOyaMeisaiCd);
            this.Controls.Add(this.labelOyameisaiCdLabel);
            this.Controls.Add(this.dataGridViewMeisaiGenka);
            this.Controls.Add(this.buttonTsugiGyo);
            this.Controls.Add(this.buttonMaeGyo);
            this.Controls.Add(this.buttonModifyGenkaKeikaku);
            this.Controls.Add(this.labelHinmeiLabel);
            this.Controls.Add(this.labelProjectCd);
            this.Controls.Add(this.labelMitsumoriKenmei);
            this.Controls.Add(this.labelMitsumoriNo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGenkaKeikaku";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "原価計画";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormGenkaKeikaku_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMeisaiGenka)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label1;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Header value labels set by the MitsumoriNo, MitsumoriKenmei and ProjectCd setters.
        /// </summary>
        private Label labelMitsumoriNo;
        private Label labelMitsumoriKenmei;
        private Label labelProjectCd;
        private Label labelHinmeiLabel;
        private Button buttonModifyGenkaKeikaku;
        /// <summary>
        /// The previous and next buttons are hidden when IsMeisai is false.
        /// </summary>
        private Button buttonMaeGyo;
        private Button buttonTsugiGyo;
        /// <summary>
        /// The cost-plan grid. The designer wires only CellValidated here; its columns and other
        /// handlers are added when the form loads.
        /// </summary>
        private DataGridView dataGridViewMeisaiGenka;
        private Label labelOyaMeisaiCd;
        private Label labelOyameisaiCdLabel;
        private Label labelHinmei;
        private Label label4;
        private Label label6;
        private Label labelArariTitle;
        private Label label8;
        /// <summary>
        /// Selected-line figures written by DispMeisaiArariArariritsu.
        /// </summary>
        private Label labelArariritsu;
        private Label labelArari;
        private Label labelGenka;
        private Label labelMitsumoriKingaku;
        private Label label7;
        private Label label9;
        /// <summary>
        /// Whole-estimate figures written by DispAllArariArariritsu.
        /// </summary>
        private Label labelArariritsuAll;
        private Label labelArariAll;
        private Label labelGenkaAll;
        private Label labelMitsumoriKingakuAll;
    }
}
