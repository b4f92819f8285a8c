/*
 * Shared model behind the record-entry screens. It binds header controls to fields through
 * HeaderBind, builds the DataGridView detail grid from MeisaiColumn definitions, wires search
 * dialogs and menus, computes totals, prints, stores attached files, and saves or deletes through
 * named SQL. Subclasses change it mainly by overriding the virtual properties and definition
 * methods, which the rest of the class reads instead of naming tables or fields directly.
 * InitHeader must run before InitMeisai, because it wires the menus and loads the column widths
 * that InitMeisai applies. _loadDenpyoDt and _loadMeisaiDt hold the last loaded record for
 * approval carry-over, change detection and printing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace CALLEMEX
{
    /// <summary>
    /// 受注入力モデルクラス
    /// 伝票入力画面の共通処理(メニュー、検索画面の呼出し、明細グリッド、登録・削除)を持ち、各伝票入力モデルの基底となる
    /// </summary>
    public class NyuryokuModelJuchu : IDenpyoNyuryoku
    {
        #region 定数・内部クラス

        /// <summary>
        /// 明細のMAX行数
        /// </summary>
        public const int MaxMeisaiGyo = NyuryokuModelCommon.MaxMeisaiGyo;

        /// <summary>
        /// 明細区分
        /// </summary>
        public enum MeisaiKbType
        {
            /// <summary>
            /// These values are compared with the ColMeisaiKb cell as strings such as "1", "3" and
            /// "9". Sakujo lines are deleted on update and skipped on insert. Comment lines are
            /// neither summed nor subtotalled by CalcKingaku.
            /// </summary>
            Meisai = 1,
            Comment = 2,
            Shokei = 3,
            Sakujo = 9
        }

        /// <summary>
        /// ヘッダ項目とコントロールの対応
        /// </summary>
        protected class HeaderBind
        {
            /// <summary>
            /// Field is the column name used in both the saved and the loaded DataTables and by
            /// SetHeaderValue/GetHeaderValue lookups. Type sets the DataTable column type and how
            /// text is parsed and formatted.
            /// </summary>
            public string Field;
            public Control Ctrl;
            public Type Type;
            /// <summary>falseは表示のみ(登録しない)</summary>
            public bool Save;
            public HeaderBind(string field, Control ctrl, Type type, bool save = true)
            {
                Field = field;
                Ctrl = ctrl;
                Type = type;
                Save = save;
            }
        }

        /// <summary>
        /// 明細列定義
        /// </summary>
        protected class MeisaiColumn
        {
            /// <summary>
            /// ColName names the grid column and Field the DataTable column. A null type becomes
            /// string. Format becomes the grid column's display format, and save=false makes the
            /// column read-only and keeps it out of GetMeisaiData.
            /// </summary>
            public string ColName;
            public string HeaderText;
            public string Field;
            public Type Type;
            public string Format;
            /// <summary>falseは表示のみ(登録しない)</summary>
            public bool Save;
            public MeisaiColumn(string colName, string headerText, string field, Type type = null, string format = null, bool save = true)
            {
                ColName = colName;
                HeaderText = headerText;
                Field = field;
                Type = type ?? typeof(string);
                Format = format;
                Save = save;
            }
        }

        #endregion

        #region フィールド

        /// <summary>
        /// メイン画面
        /// </summary>
        public FormCallemexMain CallemexMainDlg { get; set; }

        //ヘッダ部Control
        private HeaderNyuryokuJuchu _header = new HeaderNyuryokuJuchu();

        /// <summary>
        /// 明細グリッド
        /// </summary>
        protected DataGridView _grid;

        /// <summary>
        /// 読込み時の伝票ヘッダ・明細
        /// </summary>
        protected DataTable _loadDenpyoDt;
        /// <summary>
        /// Both stay null for a new entry and after copy. Printing refuses in that state, IsHenko
        /// compares the screen against them, and GetHeaderData copies approval data from the header
        /// snapshot.
        /// </summary>
        protected DataTable _loadMeisaiDt;

        /// <summary>
        /// 承認・承認取消フラグ
        /// </summary>
        protected bool _ShoninFlg;
        /// <summary>
        /// Both are set only inside Shonin, for the duration of UpdateDenpyo, and are reset in its
        /// finally block. UpdateDenpyoData reads them to stamp or clear the approval columns.
        /// </summary>
        protected bool _ShoninCancelFlg;

        /// <summary>
        /// 承認権限のある機能CD
        /// </summary>
        protected string _KinoKyoka = string.Empty;

        /// <summary>
        /// コード→名称辞書
        /// </summary>
        protected Dictionary<string, string> _nisugataDict = new Dictionary<string, string>();
        /// <summary>
        /// InitMeisai fills these once per model instance, and Dv_CellFormatting uses them to show
        /// names in place of codes. When codes repeat, the first row wins.
        /// </summary>
        protected Dictionary<string, string> _kazeiDict = new Dictionary<string, string>();
        protected Dictionary<string, string> _taniDict = new Dictionary<string, string>();
        protected Dictionary<string, string> _sokoDict = new Dictionary<string, string>();
        /// <summary>
        /// Whole rows are kept because callers read kamokumei, or the karikata and kashikata
        /// account codes, from them. _shiwakeDict is loaded lazily by SetCodeHokanHinmoku.
        /// </summary>
        protected Dictionary<string, DataRow> _kamokuDict = new Dictionary<string, DataRow>();
        protected Dictionary<string, DataRow> _shiwakeDict = new Dictionary<string, DataRow>();

        /// <summary>
        /// 区分辞書(区分タイプ→コード→表示名)
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _kbnDict = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// 列幅情報
        /// </summary>
        private CommonFuncs.RetsuhabaInfo _retsuhaba;

        #endregion

        #region 伝票ごとの定義(派生クラスで上書き)

        /// <summary>
        /// 機能コードを取得します
        /// </summary>
        public virtual string GetKinoCd()
        {
            // This code keys the column widths, the approval permission lookup, the operation
            // logs, the print selection and the exclusion record. Subclasses return their own
            // code.
            return "B000000001";
        }

        /// <summary>
        /// 入力画面のタイトルを返します
        /// </summary>
        public virtual string Title => "受注入力";

        /// <summary>
        /// 伝票種類コードを取得
        /// </summary>
        protected virtual string GetDenpyoShuruiCd()
        {
            // Also names the attached-file folder, keys the exclusion record, filters the journal
            // rules and, through GetChohyoKb, picks the print kind.
            return "JUCHU";
        }

        /// <summary>
        /// 名前付きSQLの領域名
        /// </summary>
        protected virtual string SqlArea => "Juchu";

        /// <summary>
        /// 伝票名(メッセージ用)
        /// </summary>
        protected virtual string DenpyoMei => "受注";

        /// <summary>
        /// 伝票No・伝票日付の項目名
        /// </summary>
        protected virtual string DenpyoNoField => "juchuno";
        /// <summary>
        /// Only a fallback for GetDenpyoKijunbiField, used when the saved header has no other date
        /// column.
        /// </summary>
        protected virtual string DenpyobiField => "juchubi";

        /// <summary>
        /// 伝票ヘッダ・明細のテーブル名
        /// </summary>
        protected virtual string HeaderTableName => "dat_d_juchu";
        /// <summary>
        /// These names are used only for the DataTables built by GetHeaderData and GetMeisaiData.
        /// The SQL statement names come from SqlArea.
        /// </summary>
        protected virtual string MeisaiTableName => "dat_m_juchu";

        /// <summary>
        /// 相手先の項目名(得意先cd／仕入先cd)
        /// </summary>
        protected virtual string AiteCdField => "tokuisakicd";

        /// <summary>
        /// 品目選択時に単価として使う項目名
        /// </summary>
        protected virtual string TankaField => "uriagetanka";

        /// <summary>
        /// 伝票検索画面
        /// </summary>
        protected virtual FormKensaku DenpyoKensakuDlg => CallemexMainDlg.DlgJuchuKensaku;

        /// <summary>
        /// 印刷する帳票区分
        /// </summary>
        protected virtual CommonDbFunc.EnumChohyoKb GetChohyoKb()
        {
            // Switching on the type code lets a subclass that overrides only GetDenpyoShuruiCd
            // still get its print kind. Any other code, JUCHU included, falls through to
            // ChumonUkesho.
            switch (GetDenpyoShuruiCd())
            {
                case "NYUKIN":
                    return CommonDbFunc.EnumChohyoKb.Ryoshusho;
                case "SHUKKIN":
                    return CommonDbFunc.EnumChohyoKb.Shiharaisho;
                case "KOTEISHISAN":
                    return CommonDbFunc.EnumChohyoKb.KoteiShisanDaicho;
                default:
                    return CommonDbFunc.EnumChohyoKb.ChumonUkesho;
            }
        }

        /// <summary>
        /// ヘッダ項目の定義
        /// </summary>
        protected virtual IEnumerable<HeaderBind> GetHeaderBinds()
        {
            // The last ten binds pass save=false, so they are shown but left out of GetHeaderData.
            // Order matters: GetDenpyoKijunbiField takes the first saved DateTime column, which
            // here is juchubi. The tokuisakimei field is bound to the atena text box and is saved.
            return new HeaderBind[]
            {
                new HeaderBind("juchuno", _header.textBoxJuchuNo, typeof(decimal)),
                new HeaderBind("juchubi", _header.dateTimePickerJuchubi, typeof(DateTime)),
                new HeaderBind("tokuisakicd", _header.textBoxTokuisakiCd, typeof(string)),
                new HeaderBind("tokuisakimei", _header.textBoxTokuisakiAtena, typeof(string)),
                new HeaderBind("torihikisakicd", _header.textBoxTorihikisakiCd, typeof(string)),
                new HeaderBind("tankarankcd", _header.textBoxTankaRankCd, typeof(string)),
                new HeaderBind("projectcd", _header.textBoxProjectCd, typeof(string)),
                new HeaderBind("mitsumorino", _header.textBoxMitsumoriNo, typeof(decimal)),
                new HeaderBind("kyakusakichumonno", _header.textBoxKyakusakiChumonNo, typeof(string)),
                new HeaderBind("biko", _header.textBoxBiko, typeof(string)),
                new HeaderBind("shanaibiko", _header.textBoxShanaiBiko, typeof(string)),
                new HeaderBind("tantoshaid", _header.textBoxtantoshaid, typeof(string)),
                new HeaderBind("bushocd", _header.textBoxBushoCd, typeof(string)),
                new HeaderBind("torihikisakimei", _header.textBoxTorihikisakimei, typeof(string), false),
                new HeaderBind("tankarankmei", _header.textBoxTankaRankmei, typeof(string), false),
                new HeaderBind("projectmei", _header.textBoxProjectMei, typeof(string), false),
                new HeaderBind("tantoshamei", _header.textBoxTantoshaMei, typeof(string), false),
                new HeaderBind("bushomei", _header.textBoxBushomei, typeof(string), false),
                new HeaderBind("shoninnichiji", _header.textBoxShoninNichiji, typeof(DateTime), false),
                new HeaderBind("shoninshamei", _header.textBoxShoninshamei, typeof(string), false),
                new HeaderBind("yosingendogaku", _header.textBoxYoshinGendogaku, typeof(decimal), false),
                new HeaderBind("yoshinzandaka", _header.textBoxYoshinZandaka, typeof(decimal), false),
                new HeaderBind("jotai", _header.textBoxJotai, typeof(string), false),
            };
        }

        /// <summary>
        /// 合計金額表示欄(税抜、消費税、税込)
        /// </summary>
        protected virtual TextBox[] GetGokeiTextBoxes()
        {
            // CalcKingaku writes these in order: taxless, tax, tax-included. It writes them only
            // when at least three boxes are returned.
            return new TextBox[] { _header.textBoxZeinukiKingaku, _header.textBoxShohizeiKingaku, _header.textBoxZeikomiKingaku };
        }

        /// <summary>
        /// 明細列の定義
        /// </summary>
        protected virtual IEnumerable<MeisaiColumn> GetMeisaiColumns()
        {
            // The list order is the grid column order. Type and Format drive right alignment,
            // display format and parsing in GetMeisaiData. ColHaisosakiAtena is the one
            // display-only column; it is read-only and filled by SetCodeHokan from the detail map.
            return new MeisaiColumn[]
            {
                new MeisaiColumn("ColOyaMeisaiCd", "親明細CD", "oyameisaicd"),
                new MeisaiColumn("ColMeisaiCd", "明細CD", "meisaicd"),
                new MeisaiColumn("ColMeisaiKb", "明細区分", "meisaikb"),
                new MeisaiColumn("ColHinmokuCd", "品目CD", "hinmokucd"),
                new MeisaiColumn("ColHinmei", "品名", "hinmokumei"),
                new MeisaiColumn("ColKikaku", "規格", "kikaku"),
                new MeisaiColumn("ColKataban", "型番", "kataban"),
                new MeisaiColumn("ColLotNo", "ロットNo", "lotno"),
                new MeisaiColumn("ColSuryo", "数量", "suryo", typeof(decimal), "#,0.###"),
                new MeisaiColumn("ColNisugata", "荷姿", "nisugatacd"),
                new MeisaiColumn("ColTani", "単位", "tanicd"),
                new MeisaiColumn("ColTanka", "単価", "tanka", typeof(decimal), "#,0.##"),
                new MeisaiColumn("ColKingaku", "金額", "kingaku", typeof(decimal), "#,0"),
                new MeisaiColumn("ColKazeiKb", "課税区分", "kazeikb"),
                new MeisaiColumn("ColShohizeiritsu", "消費税率", "shohizeiritsu", typeof(decimal), "#,0"),
                new MeisaiColumn("ColShohizeigaku", "消費税額", "shohizeigaku", typeof(decimal), "#,0"),
                new MeisaiColumn("ColGenkaTanka", "原価単価", "genkatanka", typeof(decimal), "#,0.##"),
                new MeisaiColumn("ColNokibi", "納期", "nokibi", typeof(DateTime), "yyyy/MM/dd"),
                new MeisaiColumn("ColShukkoSoko", "出庫倉庫", "shukkosokocd"),
                new MeisaiColumn("ColNyukoSoko", "入庫倉庫", "nyukosokocd"),
                new MeisaiColumn("ColHaisosakiNo", "配送先No", "haisosakino"),
                new MeisaiColumn("ColHaisosakiAtena", "配送先", "haisosakiatena1", null, null, false),
                new MeisaiColumn("ColJuchuJotai", "受注状態", "juchujotai"),
                new MeisaiColumn("ColHatchuJotai", "発注状態", "hatchujotai"),
                new MeisaiColumn("ColShukkaJotai", "出荷状態", "shukkajotai"),
                new MeisaiColumn("ColBiko", "備考", "biko"),
                new MeisaiColumn("ColShanaiBiko", "社内備考", "shanaibiko"),
            };
        }

        /// <summary>
        /// 区分で表示する明細列(列名→区分タイプ)
        /// </summary>
        protected virtual IDictionary<string, string> GetKbnColumns()
        {
            // Columns listed here show names through GetKbnDict and open the kbn search with the
            // mapped type on F3. InitMeisai preloads each type.
            return new Dictionary<string, string>
            {
                { "ColMeisaiKb", "MEISAIKB" },
                { "ColKazeiKb", "KAZEIKB" },
                { "ColJuchuJotai", "JUCHUJOTAI" },
                { "ColHatchuJotai", "HATCHUJOTAI" },
                { "ColShukkaJotai", "SHUKKAJOTAI" },
            };
        }

        /// <summary>
        /// 入力画面のバリデーションチェック用モデルクラスを取得する
        /// </summary>
        public virtual IErrorCheck GetCheckModel()
        {
            // The check screen gets this model through ShowErrorCheck and can read the header and
            // grid through it.
            return new CheckModelDenpyoJuchu(this);
        }

        #endregion

        #region ヘッダ部

        /// <summary>
        /// ヘッダ部のパネルを返します
        /// </summary>
        public virtual UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        /// <summary>
        /// ヘッダ部を初期化します
        /// </summary>
        public virtual void InitHeader()
        {
            CommonInfo cmnInfo = CommonInfo.GetInstance();

            //ヘッダ項目にイベントハンドラをセット
            foreach (HeaderBind bind in GetHeaderBinds().Where(x => x.Ctrl is TextBox))
            {
                // Search handlers are attached only to TextBox binds whose field matches a case
                // here, so a subclass without that field gets no handler. Each call adds another
                // subscription with +=, so InitHeader runs once per model.
                if (bind.Field == DenpyoNoField)
                {
                    bind.Ctrl.KeyDown += TextBoxDenpyoNo_KeyDown;
                    bind.Ctrl.DoubleClick += TextBoxDenpyoNo_DoubleClick;
                }
                else if (bind.Field == "tokuisakicd")
                {
                    bind.Ctrl.KeyDown += TextBoxTokuisakiCd_KeyDown;
                    bind.Ctrl.DoubleClick += TextBoxTokuisakiCd_DoubleClick;
                }
                else if (bind.Field == "shiiresakicd")
                {
                    bind.Ctrl.KeyDown += TextBoxShiiresakiCd_KeyDown;
                    bind.Ctrl.DoubleClick += TextBoxShiiresakiCd_DoubleClick;
                }
                else if (bind.Field == "projectcd")
                {
                    bind.Ctrl.KeyDown += TextBoxProjectCd_KeyDown;
                    bind.Ctrl.DoubleClick += TextBoxProjectCd_DoubleClick;
                }
                else if (bind.Field == "tantoshaid")
                {
                    bind.Ctrl.KeyDown += TextBoxtantoshaid_KeyDown;
                    bind.Ctrl.DoubleClick += TextBoxtantoshaid_DoubleClick;
                }
                else if (bind.Field == "bushocd")
                {
                    bind.Ctrl.KeyDown += TextBoxBushoCd_KeyDown;
                    bind.Ctrl.DoubleClick += TextBoxBushoCd_DoubleClick;
                }
                else if (bind.Field == "tankarankcd")
                {
                    bind.Ctrl.KeyDown += TextBoxTankaRankCd_KeyDown;
                    bind.Ctrl.DoubleClick += TextBoxTankaRankCd_DoubleClick;
                }
            }

            //関連メニューにイベントハンドラをセット
            FormDenpyoNyuryoku dlgNyuryoku = GetDenpyoNyuryokuDlg();
            // The form is found through the header panel, so the panel must already sit on a
            // FormDenpyoNyuryoku when this runs; otherwise dlgNyuryoku is null.
            dlgNyuryoku.ToolStripMenuItemErrorCheck.Click += ToolStripMenuItemErrorCheck_Click;
            dlgNyuryoku.ToolStripMenuItemToroku.Click += ToolStripMenuItemToroku_Click;
            // The search menu reuses the number box's DoubleClick handler and so opens the record
            // search with LoadDenpyo as its callback.
            dlgNyuryoku.ToolStripMenuItemDenpyoKensaku.Click += TextBoxDenpyoNo_DoubleClick;
            dlgNyuryoku.ToolStripMenuItemHenshuKaishi.Click += ToolStripMenuItemHenshuKaishi_Click;
            dlgNyuryoku.ToolStripMenuItemInsertRow.Click += ToolStripMenuItemInsertRow_Click;
            dlgNyuryoku.ToolStripMenuItemSansho.Click += ToolStripMenuItemSansho_Click;
            dlgNyuryoku.ToolStripMenuItemShinki.Click += ToolStripMenuItemShinki_Click;
            dlgNyuryoku.ToolStripMenuItemFukusha.Click += ToolStripMenuItemFukushaJuchu_Click;
            dlgNyuryoku.ToolStripMenuItemSakujo.Click += ToolStripMenuItemSakujo_Click;
            dlgNyuryoku.ToolStripMenuItemShonin.Click += ToolStripMenuItemShonin_Click;
            dlgNyuryoku.ToolStripMenuItemShoninTorikeshi.Click += ToolStripMenuItemShoninTorikeshi_Click;
            dlgNyuryoku.ToolStripMenuItemInsatsu.Click += ToolStripMenuItemInsatsu_Click;
            dlgNyuryoku.ToolStripMenuItemHyojiMaeDenpyo.Click += ToolStripMenuItemHyojiMaeDenpyo_Click;
            dlgNyuryoku.ToolStripMenuItemHyojiAtoDenpyo.Click += ToolStripMenuItemHyojiAtoDenpyo_Click;
            dlgNyuryoku.ToolStripMenuItemIdoKijunRiyoshaID.Click += ToolStripMenuItemIdoKijunRiyoshaID_Click;
            dlgNyuryoku.ToolStripMenuItemIdoKijunTorihikisakiCd.Click += ToolStripMenuItemIdoKijunTorihikisakiCd_Click;
            dlgNyuryoku.toolStripMenuItemRetsuhaba.Click += ToolStripMenuItemRetsuhabaJuchu_Click;
            dlgNyuryoku.ToolStripMenuItemKanrenHozon.Click += ToolStripMenuItemKanrenHozon_Click;
            // The attached-file menus start disabled because the folder is keyed by the record
            // number. LoadDenpyo enables them and ClearDenpyo disables them again.
            dlgNyuryoku.ToolStripMenuItemKanrenHozon.Enabled = false;
            dlgNyuryoku.ToolStripMenuItemKanrenYobidashi.Click += ToolStripMenuItemKanrenYobidashi_Click;
            dlgNyuryoku.ToolStripMenuItemKanrenYobidashi.Enabled = false;
            dlgNyuryoku.ToolStripMenuItemJuchuTenki.Visible = false;
            // The form-level KeyDown maps F10, F6 and F7 to register, previous and next.
            // FormClosed detaches the search dialogs that still call back into this model.
            dlgNyuryoku.KeyDown += NyuryokuDlg_KeyDown;
            dlgNyuryoku.FormClosed += NyuryokuDlg_FormClosed;

            //ヘッダ部クリア
            ClearHeader();

            // 列幅の読込
            _retsuhaba = CommonFuncs.LoadGridRetsuhaba(GetKinoCd(), cmnInfo.LoginUserId, "nyuryoku");
        }

        /// <summary>
        /// ヘッダ部をクリアする
        /// </summary>
        protected virtual void ClearHeader()
        {
            CommonInfo cmnInfo = CommonInfo.GetInstance();
            foreach (HeaderBind bind in GetHeaderBinds())
            {
                // Date pickers reset to today, combos to no selection, check boxes to unchecked,
                // and all other controls to empty black text. This also removes the red marks left
                // by SetCodeHokan.
                if (bind.Ctrl is DateTimePicker)
                {
                    ((DateTimePicker)bind.Ctrl).Value = DateTime.Today;
                }
                else if (bind.Ctrl is ComboBox)
                {
                    ((ComboBox)bind.Ctrl).SelectedIndex = -1;
                }
                else if (bind.Ctrl is CheckBox)
                {
                    ((CheckBox)bind.Ctrl).Checked = false;
                }
                else
                {
                    bind.Ctrl.Text = string.Empty;
                    bind.Ctrl.ForeColor = Color.Black;
                }
            }
            // 担当者・部署はログインユーザー
            SetHeaderValue("tantoshaid", cmnInfo.LoginUserId);
            // The person and department default to the logged-in user. SetHeaderValue skips any
            // field a subclass does not bind.
            SetHeaderValue("tantoshamei", cmnInfo.LoginUserMei);
            SetHeaderValue("bushocd", cmnInfo.LoginUserBushoCd);
            SetHeaderValue("bushomei", cmnInfo.LoginUserBushoMei);
            // The state box shows the new-entry label until a loaded record's jotai replaces it.
            SetHeaderValue("jotai", "新規登録中");
            foreach (TextBox tb in GetGokeiTextBoxes())
            {
                tb.Text = string.Empty;
            }
            // Re-enables the header panel, which SetHenshuKa(false) may have disabled in reference
            // mode.
            GetDenpyoHeaderLayout().Enabled = true;
        }

        /// <summary>
        /// ヘッダ部情報を取得する
        /// </summary>
        public virtual DataTable GetHeaderData()
        {
            // Builds a one-row table with every saved bind plus approval and audit columns. The
            // audit columns are not filled here, and the table is named after HeaderTableName.
            DataTable dt = new DataTable(HeaderTableName);
            IEnumerable<HeaderBind> binds = GetHeaderBinds().Where(x => x.Save);
            foreach (HeaderBind bind in binds)
            {
                dt.Columns.Add(bind.Field, bind.Type);
            }
            // The approval time is added here because its bind has save=false. A subclass that
            // saved a bind named shoninnichiji would make Columns.Add throw a duplicate-name
            // exception.
            dt.Columns.Add("shoninnichiji", typeof(DateTime));
            dt.Columns.Add("shoninshaid", typeof(string));
            dt.Columns.Add("sakuseiuserid", typeof(string));
            dt.Columns.Add("sakuseinichiji", typeof(DateTime));
            dt.Columns.Add("koshinuserid", typeof(string));
            dt.Columns.Add("koshinnichiji", typeof(DateTime));

            DataRow dr = dt.NewRow();
            foreach (HeaderBind bind in binds)
            {
                // Values come from GetControlValue, so decimal fields already hold a decimal or
                // DBNull, and dates have their time part dropped.
                dr[bind.Field] = GetControlValue(bind);
            }
            // 承認情報は読込み時の内容を引き継ぐ
            if (_loadDenpyoDt != null && _loadDenpyoDt.Rows.Count > 0)
            {
                // Approval data is copied from the loaded snapshot so an ordinary save keeps it.
                // UpdateDenpyoData overwrites it only for approve or cancel. After copy or on a
                // new entry the snapshot is null and both columns stay DBNull.
                foreach (string col in new string[] { "shoninnichiji", "shoninshaid" })
                {
                    if (_loadDenpyoDt.Columns.Contains(col))
                    {
                        dr[col] = _loadDenpyoDt.Rows[0][col];
                    }
                }
            }
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// ヘッダ部へデータを設定する
        /// </summary>
        public virtual void SetHeaderData(DataTable srcDt)
        {
            // Only the first row is read, so an empty table throws.
            SetHeaderValues(srcDt.Rows[0]);
        }

        /// <summary>
        /// 行にある項目(指定時はその項目のみ)をヘッダ部に設定する
        /// </summary>
        protected void SetHeaderValues(DataRow dr, params string[] fields)
        {
            // With no field names, every bound field present in the row is set. With names, only
            // those that are also columns of the row are set. For example, TankaRankSelectCallback
            // names two fields, so other header boxes stay untouched even when the search row
            // carries matching columns.
            foreach (HeaderBind bind in GetHeaderBinds())
            {
                if (dr.Table.Columns.Contains(bind.Field) && (fields.Length == 0 || fields.Contains(bind.Field)))
                {
                    SetControlValue(bind, dr[bind.Field]);
                }
            }
        }

        /// <summary>
        /// ヘッダ項目に値を設定する
        /// </summary>
        protected void SetHeaderValue(string field, object value)
        {
            // Sets each bind with this field. When the subclass does not bind the field, nothing
            // happens, which lets shared code set tantoshaid or jotai without checking.
            foreach (HeaderBind bind in GetHeaderBinds().Where(x => x.Field == field))
            {
                SetControlValue(bind, value);
            }
        }

        /// <summary>
        /// ヘッダ項目の値を取得する(項目が無ければ空文字)
        /// </summary>
        protected string GetHeaderValue(string field)
        {
            // Unbound fields and DBNull both give an empty string, so callers can test with
            // IsNullOrWhiteSpace. A date picker's value comes back through DateTime.ToString.
            HeaderBind bind = GetHeaderBinds().FirstOrDefault(x => x.Field == field);
            if (bind == null)
            {
                return string.Empty;
            }
            object val = GetControlValue(bind);
            return CommonFuncs.IsNull(val) ? string.Empty : val.ToString();
        }

        /// <summary>
        /// コントロールから値を取得
        /// </summary>
        private object GetControlValue(HeaderBind bind)
        {
            // The control kind wins over bind.Type: a DateTimePicker gives its date without the
            // time, a ComboBox gives SelectedValue as a string or DBNull, and a CheckBox gives 1
            // or 0 as a decimal.
            if (bind.Ctrl is DateTimePicker)
            {
                return ((DateTimePicker)bind.Ctrl).Value.Date;
            }
            if (bind.Ctrl is ComboBox)
            {
                object val = ((ComboBox)bind.Ctrl).SelectedValue;
                return CommonFuncs.IsNull(val) ? (object)DBNull.Value : val.ToString();
            }
            if (bind.Ctrl is CheckBox)
            {
                return ((CheckBox)bind.Ctrl).Checked ? 1m : 0m;
            }
            // For decimal text boxes, commas are stripped before parsing, so "1,234" becomes 1234.
            // Empty or unparsable text becomes DBNull.
            if (bind.Type == typeof(decimal))
            {
                decimal tmp;
                return decimal.TryParse(bind.Ctrl.Text.Replace(",", string.Empty), out tmp) ? (object)tmp : DBNull.Value;
            }
            // Remarks keep their leading and trailing spaces; all other text is trimmed.
            if (bind.Field == "biko" || bind.Field == "shanaibiko")
            {
                return bind.Ctrl.Text;
            }
            return bind.Ctrl.Text.Trim();
        }

        /// <summary>
        /// コントロールへ値を設定
        /// </summary>
        private void SetControlValue(HeaderBind bind, object value)
        {
            // A null value leaves the date picker unchanged, because a DateTimePicker cannot show
            // an empty value.
            if (bind.Ctrl is DateTimePicker)
            {
                if (!CommonFuncs.IsNull(value))
                {
                    ((DateTimePicker)bind.Ctrl).Value = Convert.ToDateTime(value);
                }
            }
            else if (bind.Ctrl is ComboBox)
            {
                // A null value clears the combo selection. Otherwise SelectedValue is matched
                // against the kbcd list, and a code missing from the list shows nothing.
                if (CommonFuncs.IsNull(value))
                {
                    ((ComboBox)bind.Ctrl).SelectedIndex = -1;
                }
                else
                {
                    ((ComboBox)bind.Ctrl).SelectedValue = value.ToString();
                }
            }
            else if (bind.Ctrl is CheckBox)
            {
                ((CheckBox)bind.Ctrl).Checked = !CommonFuncs.IsNull(value) && Convert.ToDecimal(value) == 1;
            }
            else if (CommonFuncs.IsNull(value))
            {
                // The remaining branches handle text controls, starting with null values, which
                // clear the text.
                bind.Ctrl.Text = string.Empty;
            }
            else if (bind.Type == typeof(DateTime))
            {
                // DateTime text boxes, such as the approval time, show the value down to the
                // second.
                bind.Ctrl.Text = Convert.ToDateTime(value).ToString("yyyy/MM/dd HH:mm:ss");
            }
            else if (bind.Type == typeof(decimal) && !bind.Save)
            {
                // Display-only decimals get group separators, so 1234567 shows as 1,234,567. Saved
                // decimals such as the record number are written plain, and GetControlValue parses
                // them back.
                bind.Ctrl.Text = Convert.ToDecimal(value).ToString("#,0");
            }
            else
            {
                bind.Ctrl.Text = value.ToString();
            }
        }

        /// <summary>
        /// 伝票Noを返します
        /// </summary>
        public virtual decimal GetDenpyoNo()
        {
            // Zero means there is no number, and the class treats that as an unsaved record:
            // DenpyoUpdateFunc inserts, and delete and approval refuse.
            decimal ret;
            if (decimal.TryParse(GetHeaderValue(DenpyoNoField), out ret))
            {
                return ret;
            }
            return 0;
        }

        /// <summary>
        /// 得意先コードを返します
        /// </summary>
        public virtual string GetTokuisakiCd()
        {
            // Builds the whole header table to read one column. It returns empty when the subclass
            // has no saved tokuisakicd bind, and DBNull.ToString also gives an empty string.
            DataTable dt = GetHeaderData();
            return dt.Columns.Contains("tokuisakicd") ? dt.Rows[0]["tokuisakicd"].ToString() : string.Empty;
        }

        /// <summary>
        /// 取引先コードを返します
        /// </summary>
        public virtual string GetTorihikisakiCd()
        {
            DataTable dt = GetHeaderData();
            return dt.Columns.Contains("torihikisakicd") ? dt.Rows[0]["torihikisakicd"].ToString() : string.Empty;
        }

        /// <summary>
        /// 共通関数でdt使用時の基準日項目名を返します(伝票の最初の日付項目)
        /// </summary>
        public virtual string GetDenpyoKijunbiField()
        {
            // Takes the first saved DateTime column that is not an approval or audit column. In
            // the base header that is juchubi, because the binds come first in GetHeaderData. If
            // there is none, DenpyobiField is used.
            DataColumn col = GetHeaderData().Columns.Cast<DataColumn>().FirstOrDefault(x => x.DataType == typeof(DateTime)
                && x.ColumnName != "shoninnichiji" && x.ColumnName != "sakuseinichiji" && x.ColumnName != "koshinnichiji");
            return col == null ? DenpyobiField : col.ColumnName;
        }

        /// <summary>
        /// DataTableから伝票番号を取得して返します
        /// </summary>
        public virtual decimal GetDenpyoNoFromDataTable(DataTable srcDt)
        {
            // An empty table gives 0. A row whose number is DBNull makes Convert.ToDecimal throw.
            if (srcDt.Rows.Count <= 0)
            {
                return 0;
            }
            return Convert.ToDecimal(srcDt.Rows[0][DenpyoNoField]);
        }

        /// <summary>
        /// 得意先マスタの情報を取得します
        /// </summary>
        protected DataRow GetTokuisakiInfo()
        {
            // Queries with the code from GetHeaderData, so a subclass without a saved tokuisakicd
            // field queries with an empty code.
            Dictionary<string, object> bindParams = new Dictionary<string, object>();
            bindParams.Add("tokuisakicd", GetTokuisakiCd());
            DataTable dt = DbAccess.GetInstance().ExecuteQuery("TokuisakiMaster.GetTokuisakiInfo", bindParams);
            // 該当なしの場合は全項目nullの行
            return dt.Rows.Count > 0 ? dt.Rows[0] : dt.NewRow();
        }

        /// <summary>
        /// 伝票画面を呼び出したFormを取得する
        /// </summary>
        protected FormDenpyoNyuryoku GetDenpyoNyuryokuDlg()
        {
            // Returns null when the panel is not on a form, and throws InvalidCastException when
            // its form is another type.
            return (FormDenpyoNyuryoku)GetDenpyoHeaderLayout().FindForm();
        }

        #endregion

        #region 検索画面

        /// <summary>
        /// 検索画面を表示する
        /// </summary>
        protected void ReShowDlg(FormKensaku kensakuDlg)
        {
            // Unknown means the content was never shown, so it is first docked as an auto-hide
            // pane on the right of dockPanel2. Hidden means HideDlg hid it, so Show brings it
            // back. Any auto-hide state then has the pane slid out and activated unless it is
            // already active.
            if (kensakuDlg.DockState == DockState.Unknown)
            {
                kensakuDlg.Show(CallemexMainDlg.dockPanel2, DockState.DockRightAutoHide);
            }
            if (kensakuDlg.DockState == DockState.Hidden)
            {
                kensakuDlg.Show();
            }
            if (kensakuDlg.DockState == DockState.DockLeftAutoHide || kensakuDlg.DockState == DockState.DockRightAutoHide ||
                kensakuDlg.DockState == DockState.DockTopAutoHide || kensakuDlg.DockState == DockState.DockBottomAutoHide)
            {
                if (kensakuDlg.IsActivated == false)
                {
                    kensakuDlg.DockPanel.ActiveAutoHideContent = kensakuDlg;
                    kensakuDlg.Activate();
                }
            }
        }

        /// <summary>
        /// 検索画面を隠す
        /// </summary>
        private void HideDlg(FormKensaku kensakuDlg)
        {
            // Clearing KetteiFunc first stops a later selection in the shared dialog from calling
            // back into this model. A dialog still in the Unknown state is not docked, so its
            // state is left alone.
            kensakuDlg.KetteiFunc = null;
            if (kensakuDlg.DockState != DockState.Unknown)
            {
                kensakuDlg.DockState = DockState.Hidden;
            }
        }

        private void ShowDenpyoKensaku()
        {
            // A selection feeds LoadDenpyo(DataSet), which reads DenpyoNoField from the first
            // result row.
            DenpyoKensakuDlg.KetteiFunc = LoadDenpyo;
            ReShowDlg(DenpyoKensakuDlg);
        }

        protected void TextBoxDenpyoNo_DoubleClick(object sender, EventArgs e)
        {
            ShowDenpyoKensaku();
        }

        protected void TextBoxDenpyoNo_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only plain F3 matches. Handled stops the key from
            // being processed further.
            if (e.KeyData == Keys.F3)
            {
                ShowDenpyoKensaku();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Search dialogs are shared by the screens through CallemexMainDlg, and the last callback
        /// set wins. The callback is therefore assigned just before the dialog is shown.
        /// </summary>
        private void ShowKensaku(FormKensaku dlg, FormKensaku.KetteiFuncDelegate callback)
        {
            dlg.KetteiFunc = callback;
            ReShowDlg(dlg);
        }

        protected void TextBoxTokuisakiCd_DoubleClick(object sender, EventArgs e)
        {
            ShowKensaku(CallemexMainDlg.DlgTokuisakiKensaku, TokuisakiSelectCallback);
        }

        protected void TextBoxTokuisakiCd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F3)
            {
                ShowKensaku(CallemexMainDlg.DlgTokuisakiKensaku, TokuisakiSelectCallback);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The base header has no shiiresakicd bind. These handlers are reached only when a
        /// subclass binds that field, as Hatchu does.
        /// </summary>
        private void TextBoxShiiresakiCd_DoubleClick(object sender, EventArgs e)
        {
            ShowKensaku(CallemexMainDlg.DlgShiiresakiKensaku, ShiiresakiKensakuCallback);
        }

        private void TextBoxShiiresakiCd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F3)
            {
                ShowKensaku(CallemexMainDlg.DlgShiiresakiKensaku, ShiiresakiKensakuCallback);
                e.Handled = true;
            }
        }

        protected void TextBoxProjectCd_DoubleClick(object sender, EventArgs e)
        {
            ShowKensaku(CallemexMainDlg.DlgProjectKensaku, ProjectSelectCallback);
        }

        protected void TextBoxProjectCd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F3)
            {
                ShowKensaku(CallemexMainDlg.DlgProjectKensaku, ProjectSelectCallback);
                e.Handled = true;
            }
        }

        protected void TextBoxtantoshaid_DoubleClick(object sender, EventArgs e)
        {
            ShowKensaku(CallemexMainDlg.DlgTantoshaKensaku, TantoshaSelectCallback);
        }

        protected void TextBoxtantoshaid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F3)
            {
                ShowKensaku(CallemexMainDlg.DlgTantoshaKensaku, TantoshaSelectCallback);
                e.Handled = true;
            }
        }

        protected void TextBoxBushoCd_DoubleClick(object sender, EventArgs e)
        {
            ShowKensaku(CallemexMainDlg.DlgBushoKensaku, BushoSelectCallback);
        }

        protected void TextBoxBushoCd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F3)
            {
                ShowKensaku(CallemexMainDlg.DlgBushoKensaku, BushoSelectCallback);
                e.Handled = true;
            }
        }

        protected void TextBoxTankaRankCd_DoubleClick(object sender, EventArgs e)
        {
            ShowKensaku(CallemexMainDlg.DlgTankaRankKensaku, TankaRankSelectCallback);
        }

        protected void TextBoxTankaRankCd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F3)
            {
                ShowKensaku(CallemexMainDlg.DlgTankaRankKensaku, TankaRankSelectCallback);
                e.Handled = true;
            }
        }

        /// <summary>
        /// 部署選択画面から戻された時に項目をセットするデリゲート
        /// </summary>
        protected virtual void BushoSelectCallback(DataSet selDs)
        {
            // Only bushocd and bushomei are copied, and only when the result row has those
            // columns.
            if (selDs != null && selDs.Tables[0].Rows.Count > 0)
            {
                SetHeaderValues(selDs.Tables[0].Rows[0], "bushocd", "bushomei");
            }
        }

        /// <summary>
        /// 担当者選択画面から戻された時に項目をセットするデリゲート
        /// </summary>
        protected virtual void TantoshaSelectCallback(DataSet selDs)
        {
            // The user search returns userid and usermei, so the fields are mapped by hand.
            // Choosing a person also replaces the department.
            if (selDs != null && selDs.Tables[0].Rows.Count > 0)
            {
                DataRow dr = selDs.Tables[0].Rows[0];
                SetHeaderValue("tantoshaid", dr["userid"]);
                SetHeaderValue("tantoshamei", dr["usermei"]);
                SetHeaderValue("bushocd", dr["bushocd"]);
                SetHeaderValue("bushomei", dr["bushomei"]);
            }
        }

        /// <summary>
        /// プロジェクト選択画面から戻された時に項目をセットするデリゲート
        /// </summary>
        protected virtual void ProjectSelectCallback(DataSet selDs)
        {
            if (selDs != null && selDs.Tables[0].Rows.Count > 0)
            {
                DataRow dr = selDs.Tables[0].Rows[0];
                SetHeaderValue("projectcd", dr["projectcd"]);
                SetHeaderValue("projectmei", dr["projectmei"]);
            }
        }

        /// <summary>
        /// 得意先選択画面から戻された時に項目をセットするデリゲート
        /// </summary>
        protected virtual void TokuisakiSelectCallback(DataSet selDs)
        {
            if (selDs != null && selDs.Tables[0].Rows.Count > 0)
            {
                // Copies only the listed fields that the result row contains. In the base header,
                // tokuisakimei goes into the atena text box, and the two credit figures are shown
                // with group separators.
                SetHeaderValues(selDs.Tables[0].Rows[0], "tokuisakicd", "tokuisakimei", "torihikisakicd", "torihikisakimei", "tankarankcd", "tankarankmei", "yosingendogaku", "yoshinzandaka");
            }
        }

        /// <summary>
        /// 仕入先選択画面から戻された時に項目をセットするデリゲート
        /// </summary>
        protected virtual void ShiiresakiKensakuCallback(DataSet selDs)
        {
            if (selDs != null && selDs.Tables[0].Rows.Count > 0)
            {
                // kessaikb reaches the combo through SelectedValue, so it shows only if that code
                // is in the combo's list.
                SetHeaderValues(selDs.Tables[0].Rows[0], "shiiresakicd", "shiiresakimei", "torihikisakicd", "torihikisakimei", "kessaikb");
            }
        }

        /// <summary>
        /// 単価ランク選択画面から戻された時に項目をセットするデリゲート
        /// </summary>
        protected virtual void TankaRankSelectCallback(DataSet selDs)
        {
            if (selDs != null && selDs.Tables[0].Rows.Count > 0)
            {
                SetHeaderValues(selDs.Tables[0].Rows[0], "tankarankcd", "tankarankmei");
            }
        }

        #endregion

        #region 明細部

        /// <summary>
        /// グリッドを初期化
        /// </summary>
        public virtual void InitMeisai(DataGridView dv)
        {
            // Stores the grid for every other grid method. ClearDenpyo passes the same grid back
            // in, so columns and lookups are rebuilt on each clear.
            _grid = dv;
            NyuryokuModelCommon.ClearGridRowColumn(dv);

            foreach (MeisaiColumn mc in GetMeisaiColumns())
            {
                // Columns are added in the order of GetMeisaiColumns. ValueType lets the grid
                // parse typed input, and Format applies when cells are displayed.
                dv.Columns.Add(mc.ColName, mc.HeaderText);
                dv.Columns[mc.ColName].ValueType = mc.Type;
                if (mc.Type == typeof(decimal))
                {
                    dv.Columns[mc.ColName].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                if (mc.Format != null)
                {
                    dv.Columns[mc.ColName].DefaultCellStyle.Format = mc.Format;
                }
                if (!mc.Save)
                {
                    dv.Columns[mc.ColName].ReadOnly = true;
                }
            }

            NyuryokuModelCommon.SetGridStyle(dv);

            //イベントセット
            dv.KeyPress -= Dv_KeyPress;
            // Each handler is removed before it is added, so the repeated calls from ClearDenpyo
            // keep one subscription per event.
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
            dv.DataError -= Dv_DataErrorJuchu;
            dv.DataError += Dv_DataErrorJuchu;
            dv.CellEnter -= Dv_CellEnterJuchu;
            dv.CellEnter += Dv_CellEnterJuchu;

            // コードで表示させる辞書の初期化
            DbAccess dba = DbAccess.GetInstance();
            Dictionary<string, object> bindParams = new Dictionary<string, object>();
            // Each lookup loads only while it is empty. After the first load it is reused for the
            // model's lifetime, and an empty master result is queried again on the next call.
            if (!_taniDict.Any())
            {
                foreach (DataRow dr in dba.ExecuteQuery("TaniMaster.GetTani", bindParams).Rows)
                {
                    if (!_taniDict.ContainsKey(dr["tanicd"].ToString()))
                    {
                        _taniDict.Add(dr["tanicd"].ToString(), dr["tanimei"].ToString());
                    }
                }
            }
            if (!_nisugataDict.Any())
            {
                foreach (DataRow dr in dba.ExecuteQuery("NisugataMaster.GetNisugata", bindParams).Rows)
                {
                    if (!_nisugataDict.ContainsKey(dr["nisugatacd"].ToString()))
                    {
                        _nisugataDict.Add(dr["nisugatacd"].ToString(), dr["nisugatamei"].ToString());
                    }
                }
            }
            if (!_sokoDict.Any())
            {
                // bindParams is shared by all three queries. The warehouse filters are added only
                // here, after the unit and packing queries have already run.
                bindParams.Add("sokocd", "%%");
                bindParams.Add("sokomei", "%%");
                foreach (DataRow dr in dba.ExecuteQuery("SokoMaster.GetSoko", bindParams).Rows)
                {
                    if (!_sokoDict.ContainsKey(dr["sokocd"].ToString()))
                    {
                        _sokoDict.Add(dr["sokocd"].ToString(), dr["sokomei"].ToString());
                    }
                }
            }
            // Preloads each kbn type used by the grid. Loading KAZEIKB also fills _kazeiDict.
            foreach (string kbType in GetKbnColumns().Values)
            {
                GetKbnDict(kbType);
            }
            // Account names load only when some column name ends with KamokuCd. Neither the base
            // columns nor the Hatchu columns have one, so this serves subclasses that add such
            // columns.
            if (!_kamokuDict.Any() && GetMeisaiColumns().Any(x => x.ColName.EndsWith("KamokuCd")))
            {
                foreach (DataRow dr in dba.ExecuteQuery("Shiwake.GetKamoku", new Dictionary<string, object>()).Rows)
                {
                    if (!_kamokuDict.ContainsKey(dr["kamokucd"].ToString()))
                    {
                        _kamokuDict.Add(dr["kamokucd"].ToString(), dr);
                    }
                }
            }

            // 列幅の適用
            CommonFuncs.ApplyGridRetsuhaba(_grid, _retsuhaba);
        }

        /// <summary>
        /// 区分辞書を取得(初回のみ読込み)
        /// </summary>
        protected Dictionary<string, string> GetKbnDict(string kbType)
        {
            // Caches one dictionary per type, so CellFormatting does not query again. When codes
            // repeat, the first kbcd wins.
            if (!_kbnDict.ContainsKey(kbType))
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                foreach (DataRow dr in CommonDbFunc.GetKbnTyp(kbType).Rows)
                {
                    if (!dict.ContainsKey(dr["kbcd"].ToString()))
                    {
                        dict.Add(dr["kbcd"].ToString(), dr["hyojimei"].ToString());
                    }
                }
                _kbnDict.Add(kbType, dict);
                // The tax-type names are also copied into _kazeiDict, but only the first time and
                // only if it is still empty.
                if (kbType == "KAZEIKB" && !_kazeiDict.Any())
                {
                    foreach (var kv in dict)
                    {
                        _kazeiDict.Add(kv.Key, kv.Value);
                    }
                }
            }
            return _kbnDict[kbType];
        }

        /// <summary>
        /// 列へ移動したときの処理
        /// </summary>
        private void Dv_CellEnterJuchu(object sender, DataGridViewCellEventArgs e)
        {
            // Row-header cells report column index -1 and are ignored.
            if (e.ColumnIndex < 0)
            {
                return;
            }
            var imes = new string[] { "ColHinmei", "ColKikaku", "ColKataban", "ColBiko", "ColShanaiBiko" };
            // Free-text columns switch the IME to hiragana, and code and number columns disable
            // it. Dv_EditingControlShowing copies this mode to the editing text box.
            _grid.ImeMode = imes.Contains(_grid.Columns[e.ColumnIndex].Name) ? ImeMode.Hiragana : ImeMode.Disable;
            NyuryokuModelCommon.DisplayLastColumn(_grid);
        }

        /// <summary>
        /// An empty handler stops the grid from showing its default error dialog when a typed cell
        /// gets input it cannot parse.
        /// </summary>
        private void Dv_DataErrorJuchu(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// KeyPressイベント
        /// </summary>
        protected void Dv_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// 編集開始時は入力値として黒字に戻す
        /// </summary>
        protected void Dv_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Code completion marks changed cells red. Editing a cell turns it back to black, as
            // the user's own input.
            DataGridView dv = (DataGridView)sender;
            dv[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.Black;
        }

        /// <summary>
        /// 編集コントロールには名称ではなくコード値を表示する
        /// </summary>
        protected void Dv_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // CellFormatting shows names for code columns, so the editor would otherwise start
            // with the displayed name. Writing the raw string back lets the user edit the code.
            // Dates formatted yyyy/MM/dd are written in that form.
            DataGridView dv = (DataGridView)sender;
            TextBox tb = e.Control as TextBox;
            if (tb != null && dv.CurrentCell != null)
            {
                tb.ImeMode = dv.ImeMode;
                object val = dv.CurrentCell.Value;
                if (val is string || (val is DateTime && dv.CurrentCell.OwningColumn.DefaultCellStyle.Format == "yyyy/MM/dd"))
                {
                    tb.Text = val is DateTime ? ((DateTime)val).ToString("yyyy/MM/dd") : val.ToString();
                }
            }
        }

        /// <summary>
        /// グリッドを抜けるときは編集中の値を確定する
        /// </summary>
        protected void Dv_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ((DataGridView)sender).EndEdit();
        }

        /// <summary>
        /// CellFormattingイベント (コード→名称表示)
        /// </summary>
        protected virtual void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only string values are translated; decimals and dates keep their column Format. For
            // example, a ColTani cell holding code 01 shows the _taniDict name for 01.
            DataGridView dv = (DataGridView)sender;
            if (e.ColumnIndex < 0 || e.RowIndex < 0 || !(e.Value is string))
            {
                return;
            }
            string colName = dv.Columns[e.ColumnIndex].Name;
            string cd = e.Value.ToString();
            Dictionary<string, string> dict = null;
            IDictionary<string, string> kbnCols = GetKbnColumns();
            // Kbn columns are checked first, so a subclass's kbn mapping takes precedence over the
            // fixed unit, packing and warehouse branches.
            if (kbnCols.ContainsKey(colName))
            {
                dict = GetKbnDict(kbnCols[colName]);
            }
            else if (colName == "ColTani")
            {
                dict = _taniDict;
            }
            else if (colName == "ColNisugata")
            {
                dict = _nisugataDict;
            }
            else if (colName == "ColShukkoSoko" || colName == "ColNyukoSoko")
            {
                dict = _sokoDict;
            }
            else if (colName.EndsWith("KamokuCd") && _kamokuDict.Any())
            {
                // Account codes missing from _kamokuDict show as blank, unlike the other lookups,
                // which leave an unknown code visible.
                e.Value = _kamokuDict.ContainsKey(cd) ? _kamokuDict[cd]["kamokumei"].ToString() : null;
                e.FormattingApplied = true;
                return;
            }
            // With no lookup, or an empty one, the raw code is shown unchanged.
            if (dict == null || !dict.Any())
            {
                return;
            }
            // Known codes show their name and blank codes show nothing. An unknown non-blank code
            // is left as its own text but still marked as formatted.
            if (dict.ContainsKey(cd))
            {
                e.Value = dict[cd];
            }
            else if (string.IsNullOrWhiteSpace(cd))
            {
                e.Value = null;
            }
            e.FormattingApplied = true;
        }

        /// <summary>
        /// KeyDownイベント (F3で検索画面、Deleteで選択セルのクリア)
        /// </summary>
        protected virtual void Dv_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete clears each selected cell that is not read-only, but only outside edit mode.
            // A read-only grid, as in reference mode, blocks it.
            DataGridView dv = (DataGridView)sender;
            if (e.KeyData == Keys.Delete && !dv.IsCurrentCellInEditMode && !dv.ReadOnly)
            {
                foreach (DataGridViewCell c in dv.SelectedCells)
                {
                    if (!c.ReadOnly)
                    {
                        c.Value = null;
                    }
                }
                e.Handled = true;
                return;
            }
            if (e.KeyData != Keys.F3 || dv.CurrentCell == null)
            {
                return;
            }
            string colName = dv.CurrentCell.OwningColumn.Name;
            IDictionary<string, string> kbnCols = GetKbnColumns();
            // F3 picks the search by the current column. Each lambda captures colName, so the
            // result goes to that column in the row that is current when the selection comes back.
            if (kbnCols.ContainsKey(colName))
            {
                FormKensaku dlg = CallemexMainDlg.DlgKbnKensaku;
                ((KensakuModelKbn)dlg.Model).KbnType = kbnCols[colName];
                ShowKensaku(dlg, ds => SetSentakuchi(colName, "kbcd", ds));
            }
            else if (colName == "ColHinmokuCd")
            {
                FormKensaku dlg = CallemexMainDlg.DlgHinmokuKensaku;
                KensakuModelHinmoku model = (KensakuModelHinmoku)dlg.Model;
                // A blank torihikisaki or price-rank code is sent to the item search as a single
                // space instead of an empty string.
                model.TorihikisakiCd = string.IsNullOrWhiteSpace(GetTorihikisakiCd()) ? " " : GetTorihikisakiCd();
                string tankaRankCd = GetHeaderValue("tankarankcd");
                model.TankaRankCd = string.IsNullOrWhiteSpace(tankaRankCd) ? " " : tankaRankCd;
                ShowKensaku(dlg, HinmokuSentakuCallBack);
            }
            else if (colName == "ColTani")
            {
                ShowKensaku(CallemexMainDlg.DlgTaniKensaku, ds => SetSentakuchi(colName, "tanicd", ds));
            }
            else if (colName == "ColNisugata")
            {
                ShowKensaku(CallemexMainDlg.DlgNisugataKensaku, ds => SetSentakuchi(colName, "nisugatacd", ds));
            }
            else if (colName == "ColShukkoSoko" || colName == "ColNyukoSoko")
            {
                ShowKensaku(CallemexMainDlg.DlgSokoKensaku, ds => SetSentakuchi(colName, "sokocd", ds));
            }
            else if (colName == "ColLotNo")
            {
                FormKensaku dlg = CallemexMainDlg.DlgLotKensaku;
                // The lot search is narrowed to the item in the same row. A missing item column or
                // empty cell sends an empty code.
                object hinmokuCd = dv.Columns.Contains("ColHinmokuCd") ? dv["ColHinmokuCd", dv.CurrentCell.RowIndex].Value : null;
                ((KensakuModelLot)dlg.Model).HinmokuCd = CommonFuncs.IsNull(hinmokuCd) ? string.Empty : hinmokuCd.ToString();
                ShowKensaku(dlg, LotSentakuCallBack);
            }
            else if (colName.EndsWith("KamokuCd"))
            {
                ShowKensaku(CallemexMainDlg.DlgKamokuKensaku, ds => SetSentakuchi(colName, "kamokucd", ds));
            }
            else if (colName == "ColHaisosakiNo")
            {
                FormKensaku dlg = CallemexMainDlg.DlgHaisosakiKensaku;
                KensakuModelHaisosaki model = (KensakuModelHaisosaki)dlg.Model;
                model.ShokiTokuisakiCd = GetHeaderValue("tokuisakicd");
                model.ShokiTorihikisakiCd = GetTorihikisakiCd();
                // Reads the result column named 配送先no, which differs from the haisosakino field
                // name used elsewhere. The search starts from the header's tokuisaki and
                // torihikisaki codes.
                ShowKensaku(dlg, ds => SetSentakuchi(colName, "配送先no", ds));
            }
        }

        /// <summary>
        /// 検索画面で選択された値を現在行の列にセット
        /// </summary>
        protected void SetSentakuchi(string colName, string fieldName, DataSet ds)
        {
            // Cancelled or empty results and columns this subclass lacks are ignored. The value
            // lands in the row that is current when the callback runs and is shown black, as a
            // user choice.
            if (ds == null || ds.Tables[0].Rows.Count <= 0 || _grid.CurrentCell == null || !_grid.Columns.Contains(colName))
            {
                return;
            }
            DataGridViewCell cell = _grid[colName, _grid.CurrentCell.RowIndex];
            cell.Value = ds.Tables[0].Rows[0][fieldName];
            cell.Style.ForeColor = Color.Black;
        }

        /// <summary>
        /// ロット選択画面のコールバック
        /// </summary>
        protected virtual void LotSentakuCallBack(DataSet lotDs)
        {
            if (lotDs == null || lotDs.Tables[0].Rows.Count <= 0 || _grid.CurrentCell == null)
            {
                return;
            }
            // ColSeizobi and ColShohiKigen are not in the base column list, so SetCellFromRow
            // skips them unless a subclass adds those columns.
            DataRow dr = lotDs.Tables[0].Rows[0];
            int rowIdx = _grid.CurrentCell.RowIndex;
            SetCellFromRow(rowIdx, "ColLotNo", dr, "lotno");
            SetCellFromRow(rowIdx, "ColSeizobi", dr, "seizobi");
            SetCellFromRow(rowIdx, "ColShohiKigen", dr, "shohikigen");
        }

        /// <summary>
        /// 品目選択画面のコールバック
        /// </summary>
        protected virtual void HinmokuSentakuCallBack(DataSet hinmokuDs)
        {
            if (hinmokuDs == null || hinmokuDs.Tables[0].Rows.Count <= 0 || _grid.CurrentCell == null)
            {
                return;
            }
            int rowIdx = _grid.CurrentCell.RowIndex;
            // An untouched row becomes a normal line ("1"), so CalcKingaku and saving treat it as
            // one.
            if (_grid.Columns.Contains("ColMeisaiKb") && CommonFuncs.IsNull(_grid["ColMeisaiKb", rowIdx].Value))
            {
                _grid["ColMeisaiKb", rowIdx].Value = ((int)MeisaiKbType.Meisai).ToString();
            }
            // 品目に付随する単価・課税区分は選択した品目の値に置き換える
            foreach (string col in new string[] { "ColTanka", "ColGenkaTanka", "ColKazeiKb" }.Where(x => _grid.Columns.Contains(x)))
            {
                // Clearing these cells lets the new item's prices and tax type fill them through
                // the empty-cell path, even though they are completed with forceComplete false.
                _grid[col, rowIdx].Value = null;
            }
            // forceComplete true overwrites the name, spec, unit and similar fields from the
            // chosen item. The null tokuisaki row skips the haisosaki default.
            SetCodeHokanHinmoku(null, hinmokuDs.Tables[0].Rows[0], rowIdx, true);
            // Every cell in the row is then reset to black, so the red marks from completion are
            // not kept after a search selection.
            foreach (DataGridViewCell c in _grid.Rows[rowIdx].Cells)
            {
                c.Style.ForeColor = Color.Black;
            }
            // The cursor moves to the item column of the next row for the next entry. On the last
            // row it stays where it is.
            if (_grid.Rows.Count > rowIdx + 1)
            {
                _grid.CurrentCell = _grid["ColHinmokuCd", rowIdx + 1];
            }
        }

        /// <summary>
        /// 行の項目を明細セルにセット(列・項目がある場合のみ)
        /// </summary>
        private void SetCellFromRow(int rowIdx, string colName, DataRow dr, string field)
        {
            if (_grid.Columns.Contains(colName) && dr.Table.Columns.Contains(field))
            {
                _grid[colName, rowIdx].Value = CommonFuncs.IsNull(dr[field]) ? null : dr[field];
            }
        }

        /// <summary>
        /// 品目の情報で明細行のコードを補完する
        /// </summary>
        /// <param name="tokDr">得意先情報(nullは指定なし)</param>
        /// <param name="hin">品目情報</param>
        /// <param name="rowIdx">明細行</param>
        /// <param name="forceComplete">強制的に補完する場合true</param>
        public virtual void SetCodeHokanHinmoku(DataRow tokDr, DataRow hin, int rowIdx, bool forceComplete)
        {
            // Descriptive fields follow forceComplete. Tax type, warehouses and prices pass false,
            // so they fill only empty cells and never overwrite a price the user typed.
            SetGridCodeComplete<string>("ColHinmokuCd", rowIdx, "hinmokucd", forceComplete, hin);
            SetGridCodeComplete<string>("ColHinmei", rowIdx, "hinmokumei", forceComplete, hin);
            SetGridCodeComplete<string>("ColKikaku", rowIdx, "kikaku", forceComplete, hin);
            SetGridCodeComplete<string>("ColKataban", rowIdx, "kataban", forceComplete, hin);
            SetGridCodeComplete<string>("ColTani", rowIdx, "tanicd", forceComplete, hin);
            SetGridCodeComplete<string>("ColNisugata", rowIdx, "nisugatacd", forceComplete, hin);
            SetGridCodeComplete<string>("ColKazeiKb", rowIdx, "kazeikb", false, hin);
            SetGridCodeComplete<string>("ColShukkoSoko", rowIdx, "shukkosokocd", false, hin);
            SetGridCodeComplete<string>("ColNyukoSoko", rowIdx, "nyukosokocd", false, hin);
            // TankaField selects the price column for the screen (uriagetanka or shiiretanka). If
            // the item row lacks it, tanka is tried, and if that is absent too, the price is left
            // alone.
            SetGridCodeComplete<decimal>("ColTanka", rowIdx, hin.Table.Columns.Contains(TankaField) ? TankaField : "tanka", false, hin);
            SetGridCodeComplete<decimal>("ColGenkaTanka", rowIdx, "genkatanka", false, hin);
            if (tokDr != null)
            {
                SetGridCodeComplete<string>("ColHaisosakiNo", rowIdx, "haisosakino", false, tokDr);
            }

            // 仕訳(品目の会計分類)から借方・貸方科目を補完
            string kariCol = GetMeisaiColumns().Select(x => x.ColName).FirstOrDefault(x => x.EndsWith("KarikataKamokuCd"));
            string kashiCol = GetMeisaiColumns().Select(x => x.ColName).FirstOrDefault(x => x.EndsWith("KashikataKamokuCd"));
            // Account completion runs only when both account columns exist and the item row
            // carries kaikeibunruicd.
            if (kariCol == null || kashiCol == null || !hin.Table.Columns.Contains("kaikeibunruicd"))
            {
                return;
            }
            // Journal rules load once per model, filtered by GetDenpyoShuruiCd and keyed by
            // hinmokubunruicd. When categories repeat, the first row wins.
            if (!_shiwakeDict.Any())
            {
                Dictionary<string, object> bindParams = new Dictionary<string, object>();
                bindParams.Add("denpyoshuruicd", GetDenpyoShuruiCd());
                foreach (DataRow dr in DbAccess.GetInstance().ExecuteQuery("Shiwake.GetShiwake", bindParams).Rows)
                {
                    if (!_shiwakeDict.ContainsKey(dr["hinmokubunruicd"].ToString()))
                    {
                        _shiwakeDict.Add(dr["hinmokubunruicd"].ToString(), dr);
                    }
                }
            }
            // The item's kaikeibunruicd is looked up among the hinmokubunruicd keys. Without a
            // match, both account cells are left as they are.
            string bunrui = hin["kaikeibunruicd"].ToString();
            if (_shiwakeDict.ContainsKey(bunrui))
            {
                SetGridCodeComplete<string>(kariCol, rowIdx, "karikatakamokucd", forceComplete, _shiwakeDict[bunrui]);
                SetGridCodeComplete<string>(kashiCol, rowIdx, "kashikatakamokucd", forceComplete, _shiwakeDict[bunrui]);
            }
        }

        /// <summary>
        /// 行の単価を特定するキー(品目CD_単位CD)を返す
        /// </summary>
        protected string GetTankaKey(int rowIdx)
        {
            // A missing or empty value becomes a single space. For example, item A01 with no unit
            // gives "A01_ ".
            object hinmokuCd = _grid.Columns.Contains("ColHinmokuCd") ? _grid["ColHinmokuCd", rowIdx].Value : null;
            object taniCd = _grid.Columns.Contains("ColTani") ? _grid["ColTani", rowIdx].Value : null;
            return string.Format("{0}_{1}", CommonFuncs.IsNull(hinmokuCd) ? " " : hinmokuCd.ToString(), CommonFuncs.IsNull(taniCd) ? " " : taniCd.ToString());
        }

        /// <summary>
        /// 明細セルを補完する。未入力か強制補完のときに値をセットし、変わった値は赤字で表示する
        /// </summary>
        protected void SetGridCodeComplete<T>(string colName, int rowIdx, string fieldName, bool forceComplete, DataRow srcDr)
        {
            if (srcDr == null || !_grid.Columns.Contains(colName) || !srcDr.Table.Columns.Contains(fieldName))
            {
                return;
            }
            DataGridViewCell cell = _grid[colName, rowIdx];
            // A cell holding only whitespace counts as empty.
            bool empty = CommonFuncs.IsNull(cell.Value) || string.IsNullOrWhiteSpace(cell.Value.ToString());
            if (!forceComplete && !empty)
            {
                return;
            }
            // The source value is converted to T, so a numeric code becomes its string and a price
            // stays decimal. A DBNull source gives null.
            object val = CommonFuncs.IsNull(srcDr[fieldName]) ? null : (object)(T)Convert.ChangeType(srcDr[fieldName], typeof(T));
            // With an empty cell and no source value there is nothing to set, and the cell's
            // colour is left unchanged.
            if (empty && val == null)
            {
                return;
            }
            // Equals compares boxed values: decimals compare by value, so 100 equals 100.00, but a
            // decimal never equals a string. Changed values are written in red; an unchanged
            // forced value is turned black.
            if (empty || !cell.Value.Equals(val))
            {
                cell.Value = val;
                cell.Style.ForeColor = Color.Red;
            }
            else
            {
                cell.Style.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// 明細行情報を取得する
        /// </summary>
        public virtual DataTable GetMeisaiData()
        {
            // One DataTable row is built per grid row, blank rows included, and gyono is the
            // 1-based grid index. Columns with save=false are left out.
            DataTable dt = new DataTable(MeisaiTableName);
            dt.Columns.Add(DenpyoNoField, typeof(decimal));
            dt.Columns.Add("gyono", typeof(decimal));
            IEnumerable<MeisaiColumn> cols = GetMeisaiColumns().Where(x => x.Save);
            foreach (MeisaiColumn mc in cols)
            {
                dt.Columns.Add(mc.Field, mc.Type);
            }
            dt.Columns.Add("sakuseiuserid", typeof(string));
            dt.Columns.Add("sakuseinichiji", typeof(DateTime));
            dt.Columns.Add("koshinuserid", typeof(string));
            dt.Columns.Add("koshinnichiji", typeof(DateTime));

            decimal denpyoNo = GetDenpyoNo();
            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                DataRow dr = dt.NewRow();
                // A new record (number 0) gets DBNull here; InsertDenpyoData fills in the number
                // later.
                dr[DenpyoNoField] = denpyoNo == 0 ? (object)DBNull.Value : denpyoNo;
                dr["gyono"] = i + 1;
                foreach (MeisaiColumn mc in cols)
                {
                    object val = _grid[mc.ColName, i].Value;
                    if (mc.Field == "oyameisaicd" || mc.Field == "meisaicd")
                    {
                        // Line codes are never sent as null: an empty cell becomes a single space.
                        dr[mc.Field] = CommonFuncs.IsNull(val) ? " " : val;
                    }
                    else if (CommonFuncs.IsNull(val) || (mc.Type != typeof(string) && string.IsNullOrWhiteSpace(val.ToString())))
                    {
                        // Null, or blank text in a non-string column, becomes DBNull. Blank text
                        // in a string column is kept as it is.
                        dr[mc.Field] = DBNull.Value;
                    }
                    else if (mc.Type == typeof(decimal))
                    {
                        decimal tmp;
                        // Values are reparsed from their text. decimal.TryParse's default style
                        // accepts group separators, so "1,234" becomes 1234, and anything
                        // unparsable becomes DBNull.
                        dr[mc.Field] = decimal.TryParse(val.ToString(), out tmp) ? (object)tmp : DBNull.Value;
                    }
                    else if (mc.Type == typeof(DateTime))
                    {
                        DateTime tmp;
                        dr[mc.Field] = DateTime.TryParse(val.ToString(), out tmp) ? (object)tmp : DBNull.Value;
                    }
                    else
                    {
                        dr[mc.Field] = val.ToString();
                    }
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// 明細行へデータを設定する
        /// </summary>
        public virtual void SetMeisaiData(DataTable srcDt)
        {
            // Rows are placed by gyono, not by order: gyono 1 goes to grid row 0. A gyono beyond
            // the grid's row count throws, because rows are not added.
            foreach (DataRow dr in srcDt.Rows)
            {
                //行Noは1始まりのため、index0がNo1に対応
                int gyo = Convert.ToInt32(dr["gyono"]) - 1;
                foreach (MeisaiColumn mc in GetMeisaiColumns())
                {
                    // Only columns present in the source are written; other cells keep their
                    // current values.
                    if (srcDt.Columns.Contains(mc.Field))
                    {
                        _grid[mc.ColName, gyo].Value = CommonFuncs.IsNull(dr[mc.Field]) ? null : dr[mc.Field];
                    }
                }
            }
            NyuryokuModelCommon.SetDefaultStyleColumn(_grid);
        }

        /// <summary>
        /// 明細区分が通常の行か
        /// </summary>
        private bool IsMeisaiGyo(int i)
        {
            // A normal line is one whose kind cell holds "1". The ColMeisaiKb column must exist,
            // or the indexer throws.
            return !CommonFuncs.IsNull(_grid["ColMeisaiKb", i].Value) && _grid["ColMeisaiKb", i].Value.ToString() == ((int)MeisaiKbType.Meisai).ToString();
        }

        /// <summary>
        /// A missing column, a null cell or unparsable text all count as 0.
        /// </summary>
        private decimal GetCellDecimal(string colName, int i)
        {
            if (!_grid.Columns.Contains(colName) || CommonFuncs.IsNull(_grid[colName, i].Value))
            {
                return 0;
            }
            decimal tmp;
            decimal.TryParse(_grid[colName, i].Value.ToString(), out tmp);
            return tmp;
        }

        /// <summary>
        /// 計算値をセルにセットし、値が変わった場合は赤字にする
        /// </summary>
        private void SetCalcValue(string colName, int i, decimal val)
        {
            if (!_grid.Columns.Contains(colName))
            {
                return;
            }
            DataGridViewCell cell = _grid[colName, i];
            // A null cell, or a value that differs by Equals, is replaced and marked red.
            // Recomputing 1500 over a stored 1500.0 stays black, because decimals compare by
            // value.
            if (CommonFuncs.IsNull(cell.Value) || !cell.Value.Equals(val))
            {
                cell.Value = val;
                cell.Style.ForeColor = Color.Red;
            }
            else
            {
                cell.Style.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// 行の消費税額(課税区分 1:外税 2:内税 それ以外は非課税)
        /// </summary>
        private decimal CalcShohizei(int i, decimal kingaku)
        {
            if (!_grid.Columns.Contains("ColKazeiKb") || CommonFuncs.IsNull(_grid["ColKazeiKb", i].Value))
            {
                return 0;
            }
            // The rate cell holds a percent, so 10 becomes 0.10. Type 1 on 1,000 gives Floor(100)
            // = 100. Type 2 treats the amount as tax-inclusive: 1,100 / 1.10 × 0.10 = 100. Floor
            // rounds negatives down, so -105 at 10% gives -11.
            decimal ritsu = GetCellDecimal("ColShohizeiritsu", i) / 100;
            switch (_grid["ColKazeiKb", i].Value.ToString())
            {
                case "1":
                    return Math.Floor(kingaku * ritsu);
                case "2":
                    return Math.Floor(kingaku / (ritsu + 1) * ritsu);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 現在入力された値を元に計算などを行う
        /// 金額=数量×単価、消費税額、小計行の集計
        /// </summary>
        public virtual void CalcKingaku()
        {
            // Running totals build up over normal lines and are written into each subtotal line,
            // then reset, so a subtotal covers only the lines since the previous one. Lines of
            // 1,000 and 2,000 followed by a subtotal give 3,000 there, and the next subtotal
            // starts from zero.
            decimal suryoGokei = 0;
            decimal kingakuGokei = 0;
            decimal shohizeiGokei = 0;
            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                // Rows without a kind are blank and are skipped.
                if (CommonFuncs.IsNull(_grid["ColMeisaiKb", i].Value))
                {
                    continue;
                }
                if (IsMeisaiGyo(i))
                {
                    decimal suryo = GetCellDecimal("ColSuryo", i);
                    // The amount is recomputed only when both the quantity and price cells have
                    // values. The product goes through CommonFuncs.Hasushori before it is stored,
                    // so 3 × 1,250.5 = 3,751.5 is passed to it.
                    if (_grid.Columns.Contains("ColTanka") && _grid.Columns.Contains("ColSuryo")
                        && !CommonFuncs.IsNull(_grid["ColTanka", i].Value) && !CommonFuncs.IsNull(_grid["ColSuryo", i].Value))
                    {
                        SetCalcValue("ColKingaku", i, CommonFuncs.Hasushori(suryo * GetCellDecimal("ColTanka", i)));
                    }
                    // The amount is read back from the cell, so a typed amount counts when no
                    // price is given.
                    decimal kingaku = GetCellDecimal("ColKingaku", i);
                    decimal shohizei = CalcShohizei(i, kingaku);
                    // Tax is written only when a tax type is chosen, but the computed value is
                    // still added to the running total, and it is 0 without a type.
                    if (_grid.Columns.Contains("ColShohizeigaku") && _grid.Columns.Contains("ColKazeiKb") && !CommonFuncs.IsNull(_grid["ColKazeiKb", i].Value))
                    {
                        SetCalcValue("ColShohizeigaku", i, shohizei);
                    }
                    suryoGokei += suryo;
                    kingakuGokei += kingaku;
                    shohizeiGokei += shohizei;
                }
                else if (_grid["ColMeisaiKb", i].Value.ToString() == ((int)MeisaiKbType.Shokei).ToString())
                {
                    SetCalcValue("ColSuryo", i, suryoGokei);
                    SetCalcValue("ColKingaku", i, kingakuGokei);
                    SetCalcValue("ColShohizeigaku", i, shohizeiGokei);
                    suryoGokei = 0;
                    kingakuGokei = 0;
                    shohizeiGokei = 0;
                }
            }

            // 合計欄
            decimal zeinuki, zei;
            // The header totals come from GetKingakuGokei, which reads only normal lines, so
            // subtotal rows are not counted twice.
            GetKingakuGokei(out zeinuki, out zei);
            TextBox[] gokei = GetGokeiTextBoxes();
            if (gokei.Length >= 3)
            {
                gokei[0].Text = zeinuki.ToString("#,0");
                gokei[1].Text = zei.ToString("#,0");
                gokei[2].Text = (zeinuki + zei).ToString("#,0");
            }
        }

        /// <summary>
        /// 税抜合計金額、消費税合計金額取得
        /// </summary>
        public virtual void GetKingakuGokei(out decimal zeinukiKingaku, out decimal shohizeiKingaku)
        {
            zeinukiKingaku = 0;
            shohizeiKingaku = 0;
            // Before InitMeisai there is no grid, and the totals are 0.
            if (_grid == null)
            {
                return;
            }
            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                if (!IsMeisaiGyo(i))
                {
                    continue;
                }
                decimal kingaku = GetCellDecimal("ColKingaku", i);
                decimal shohizei = GetCellDecimal("ColShohizeigaku", i);
                // For tax-inclusive lines (type 2) the stored tax is subtracted to get the taxless
                // part. A type 2 line of 1,100 with tax 100 adds 1,000 and 100. A type 1 line of
                // 1,000 with tax 100 adds 1,000 and 100.
                bool uchizei = _grid.Columns.Contains("ColKazeiKb") && !CommonFuncs.IsNull(_grid["ColKazeiKb", i].Value) && _grid["ColKazeiKb", i].Value.ToString() == "2";
                zeinukiKingaku += uchizei ? kingaku - shohizei : kingaku;
                shohizeiKingaku += shohizei;
            }
        }

        /// <summary>
        /// コードで入力された項目を名称ベースに再取得します
        /// </summary>
        /// <param name="denpyoMapDt">伝票項目マップ</param>
        /// <param name="meisaiMapDt">明細項目マップ</param>
        /// <param name="hinmokuDt">品目検索Dt</param>
        /// <param name="forceComplete">強制的に補完する場合true</param>
        public virtual void SetCodeHokan(DataTable denpyoMapDt, DataTable meisaiMapDt, DataTable hinmokuDt, bool forceComplete)
        {
            // ヘッダ部の名称
            if (denpyoMapDt != null && denpyoMapDt.Rows.Count > 0)
            {
                DataRow mapDr = denpyoMapDt.Rows[0];
                // Header names: each map column ending in mei, with usermei renamed to
                // tantoshamei, plus torihikisakicd is copied into a string TextBox bind with the
                // same field.
                foreach (DataColumn dc in denpyoMapDt.Columns)
                {
                    string field = dc.ColumnName == "usermei" ? "tantoshamei" : dc.ColumnName;
                    if (!field.EndsWith("mei") && field != "torihikisakicd")
                    {
                        continue;
                    }
                    HeaderBind bind = GetHeaderBinds().FirstOrDefault(x => x.Field == field && x.Ctrl is TextBox && x.Type == typeof(string));
                    // Saved binds that already hold text are kept unless completion is forced.
                    // Display-only binds are refreshed each time.
                    if (bind == null || (bind.Save && !forceComplete && !string.IsNullOrWhiteSpace(bind.Ctrl.Text)))
                    {
                        continue;
                    }
                    string val = mapDr[dc].ToString();
                    // The colour is set before the text changes, so the comparison still sees the
                    // old text. A changed value turns red.
                    bind.Ctrl.ForeColor = bind.Ctrl.Text != val ? Color.Red : Color.Black;
                    bind.Ctrl.Text = val;
                }
            }

            // 明細部
            DataRow tokDr = string.IsNullOrWhiteSpace(GetHeaderValue("tokuisakicd")) ? null : GetTokuisakiInfo();
            // The rate comes from the common setting and is wrapped in a one-column row, so
            // SetGridCodeComplete can fill only empty rate cells.
            DataRow drKazei = null;
            if (_grid.Columns.Contains("ColShohizeiritsu"))
            {
                DataTable kazeiDt = new DataTable { Columns = { { "shohizeiritsu", typeof(decimal) } } };
                drKazei = kazeiDt.NewRow();
                drKazei["shohizeiritsu"] = CommonInfo.GetInstance().Shohizeiritsu;
                kazeiDt.Rows.Add(drKazei);
            }
            DataTable jotaiDt = new DataTable();
            foreach (string col in new string[] { "ColJuchuJotai", "ColHatchuJotai", "ColShukkaJotai" }.Where(x => _grid.Columns.Contains(x)))
            {
                Dictionary<string, string> dict = GetKbnDict(GetKbnColumns()[col]);
                jotaiDt.Columns.Add(col, typeof(string));
                if (jotaiDt.Rows.Count == 0)
                {
                    jotaiDt.Rows.Add(jotaiDt.NewRow());
                }
                // Each state column present in the grid defaults to the first entry of its kbn
                // dictionary, or to DBNull if the list is empty. Only empty state cells are
                // filled.
                jotaiDt.Rows[0][col] = dict.Any() ? (object)dict.Keys.First() : DBNull.Value;
            }

            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                if (!IsMeisaiGyo(i))
                {
                    continue;
                }
                // Items are matched by hinmokucd as text. A code not found in hinmokuDt leaves the
                // row's item fields unchanged.
                if (hinmokuDt != null && !CommonFuncs.IsNull(_grid["ColHinmokuCd", i].Value))
                {
                    DataRow hin = hinmokuDt.AsEnumerable().FirstOrDefault(x => x["hinmokucd"].ToString() == _grid["ColHinmokuCd", i].Value.ToString());
                    if (hin != null)
                    {
                        SetCodeHokanHinmoku(tokDr, hin, i, forceComplete);
                    }
                }
                SetGridCodeComplete<decimal>("ColShohizeiritsu", i, "shohizeiritsu", false, drKazei);
                foreach (DataColumn dc in jotaiDt.Columns)
                {
                    SetGridCodeComplete<string>(dc.ColumnName, i, dc.ColumnName, false, jotaiDt.Rows[0]);
                }
                if (meisaiMapDt != null && _grid.Columns.Contains("ColHaisosakiAtena") && meisaiMapDt.Columns.Contains("haisosakiatena1"))
                {
                    // Map rows are matched by gyono against the 1-based grid row.
                    DataRow map = meisaiMapDt.AsEnumerable().FirstOrDefault(x => Convert.ToInt32(x["gyono"]) == i + 1);
                    if (map != null)
                    {
                        _grid["ColHaisosakiAtena", i].Value = CommonFuncs.IsNull(map["haisosakiatena1"]) ? null : map["haisosakiatena1"];
                    }
                }
            }
        }

        /// <summary>
        /// エラーの表示を行う (エラーのある明細セルの背景を着色)
        /// </summary>
        public virtual void DispError(DataTable errDt)
        {
            // All backgrounds are reset first, so earlier marks disappear once their errors are
            // gone.
            foreach (DataGridViewRow row in _grid.Rows)
            {
                foreach (DataGridViewCell c in row.Cells)
                {
                    c.Style.BackColor = Color.Empty;
                }
            }
            foreach (DataRow dr in errDt.Rows)
            {
                decimal gyono;
                // Rows whose gyono is missing, non-numeric, zero or past the last grid row are
                // ignored.
                if (!decimal.TryParse(dr["gyono"].ToString(), out gyono) || gyono <= 0 || gyono > _grid.Rows.Count)
                {
                    continue;
                }
                // The error's col is a DataTable field name, mapped back to its grid column;
                // unknown names are ignored.
                MeisaiColumn mc = GetMeisaiColumns().FirstOrDefault(x => x.Field == dr["col"].ToString());
                if (mc != null)
                {
                    _grid[mc.ColName, (int)gyono - 1].Style.BackColor = Color.MistyRose;
                }
            }
        }

        /// <summary>
        /// 警告の表示を行う
        /// </summary>
        public virtual void DispAlert(DataTable srcHinmokuDt, DataTable altDt)
        {
        }

        #endregion

        #region 伝票の読込み・クリア

        /// <summary>
        /// 伝票を読み込む
        /// </summary>
        /// <param name="srcDs">伝票検索画面から戻された伝票データセット</param>
        protected virtual void LoadDenpyo(DataSet srcDs)
        {
            if (srcDs != null && srcDs.Tables[0].Rows.Count > 0)
            {
                // Only the number is taken from the search result, and the record is then read
                // from the database again.
                LoadDenpyo(Convert.ToDecimal(srcDs.Tables[0].Rows[0][DenpyoNoField]));
            }
        }

        /// <summary>
        /// 伝票を読み込む
        /// </summary>
        protected virtual void LoadDenpyo(decimal denpyoNo)
        {
            // The screen is cleared and the search hidden before the query runs, so a missing
            // number leaves an empty new screen behind the message.
            ClearDenpyo();
            HideDlg(DenpyoKensakuDlg);

            Dictionary<string, object> bindParams = new Dictionary<string, object>();
            bindParams.Add(DenpyoNoField, denpyoNo);
            DbAccess dba = DbAccess.GetInstance();
            DataTable dtHeader = dba.ExecuteQuery(SqlArea + ".GetDenpyo", bindParams);
            if (dtHeader.Rows.Count <= 0)
            {
                MessageBox.Show(string.Format("{0}No.{1}の伝票はありません。", DenpyoMei, denpyoNo), Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            DataTable dtMeisai = dba.ExecuteQuery(SqlArea + ".GetMeisai", bindParams);
            // Copies keep the snapshot separate from the tables handed to SetHeaderData and
            // SetMeisaiData.
            _loadDenpyoDt = dtHeader.Copy();
            _loadMeisaiDt = dtMeisai.Copy();

            SetHeaderData(dtHeader);
            SetMeisaiData(dtMeisai);
            CalcKingaku();

            FormDenpyoNyuryoku dlgNyuryoku = GetDenpyoNyuryokuDlg();
            // The attached-file menus are enabled only after a successful load, because
            // ClearDenpyo has just turned them off.
            dlgNyuryoku.ToolStripMenuItemKanrenHozon.Enabled = true;
            dlgNyuryoku.ToolStripMenuItemKanrenYobidashi.Enabled = true;
        }

        /// <summary>
        /// 指定の伝票を読み込む
        /// </summary>
        public void LoadShiteiDenpyo(decimal denpyoNo)
        {
            LoadDenpyo(denpyoNo);
        }

        /// <summary>
        /// 他の伝票(見積など)の内容を新規伝票として転記する
        /// </summary>
        public void TenkiDenpyo(DataTable srcHeaderDt, DataTable srcMeisaiDt)
        {
            // Copies the source fields except dates, the number, approval data and state, so the
            // result is a new record that ClearHeader has dated today.
            ClearDenpyo();
            DataRow dr = srcHeaderDt.Rows[0];
            foreach (HeaderBind bind in GetHeaderBinds().Where(x => dr.Table.Columns.Contains(x.Field) && !(x.Ctrl is DateTimePicker)
                && x.Field != DenpyoNoField && x.Field != "shoninnichiji" && x.Field != "shoninshamei" && x.Field != "jotai"))
            {
                SetControlValue(bind, dr[bind.Field]);
            }
            SetMeisaiData(srcMeisaiDt);
            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                // Line codes are cleared so that saving creates new lines instead of matching the
                // source record's lines.
                _grid["ColMeisaiCd", i].Value = null;
            }
            CalcKingaku();
        }

        /// <summary>
        /// 伝票画面をクリアする
        /// </summary>
        protected virtual void ClearDenpyo()
        {
            ClearHeader();
            NyuryokuModelCommon.ClearDataSource(_grid);
            InitMeisai(_grid);
            // InitMeisai rebuilds the columns, so RowCount is set afterwards to give the fixed
            // number of empty rows.
            _grid.RowCount = MaxMeisaiGyo;
            // Flags and snapshots are reset, so the next save inserts a new record and printing is
            // refused until a load.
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
        /// 読込み時から画面の内容が変更されているか
        /// </summary>
        /// <param name="headerDt">画面のヘッダ</param>
        /// <param name="meisaiDt">画面の明細</param>
        /// <param name="henkoChk">変更箇所</param>
        protected bool IsHenko(DataTable headerDt, DataTable meisaiDt, out string henkoChk)
        {
            henkoChk = string.Empty;
            List<string> ignore = CommonFuncs.GetCompareDefTargetDenpyo().ToList();
            ignore.AddRange(new string[] { "shoninnichiji", "shoninshaid" });

            // The loaded snapshots must not be null here. Fields from the common compare list and
            // the approval columns are ignored.
            if (!IsSameRows(headerDt.AsEnumerable(), _loadDenpyoDt.AsEnumerable(), ignore))
            {
                henkoChk = "ヘッダ";
                return true;
            }
            // Blank grid rows are dropped before comparing, so only real lines meet the stored
            // lines. Rows are then compared by position.
            var meisaiRows = meisaiDt.AsEnumerable().Where(x => !CommonFuncs.IsNull(x["meisaikb"]) && !string.IsNullOrWhiteSpace(x["meisaikb"].ToString()));
            if (!IsSameRows(meisaiRows, _loadMeisaiDt.AsEnumerable(), ignore))
            {
                henkoChk = "明細";
                return true;
            }
            return false;
        }

        /// <summary>
        /// 行同士を共通の列で比較する(数値・日付は値で比較)
        /// </summary>
        private bool IsSameRows(IEnumerable<DataRow> srcRows, IEnumerable<DataRow> tarRows, IEnumerable<string> ignore)
        {
            List<DataRow> src = srcRows.ToList();
            List<DataRow> tar = tarRows.ToList();
            // Different row counts mean a change.
            if (src.Count != tar.Count)
            {
                return false;
            }
            for (int i = 0; i < src.Count; i++)
            {
                foreach (DataColumn dc in src[i].Table.Columns)
                {
                    // Only columns present in both tables are compared.
                    if (ignore.Contains(dc.ColumnName) || !tar[i].Table.Columns.Contains(dc.ColumnName))
                    {
                        continue;
                    }
                    object a = src[i][dc.ColumnName];
                    object b = tar[i][dc.ColumnName];
                    // Blank text and DBNull count as the same.
                    bool nullA = CommonFuncs.IsNull(a) || string.IsNullOrWhiteSpace(a.ToString());
                    bool nullB = CommonFuncs.IsNull(b) || string.IsNullOrWhiteSpace(b.ToString());
                    if (nullA || nullB)
                    {
                        if (nullA != nullB)
                        {
                            return false;
                        }
                    }
                    else if (dc.DataType == typeof(decimal))
                    {
                        // Decimals compare by value, so "1.0" and 1 are equal. Either side may be
                        // a string.
                        if (Convert.ToDecimal(a) != Convert.ToDecimal(b))
                        {
                            return false;
                        }
                    }
                    else if (dc.DataType == typeof(DateTime))
                    {
                        // Dates compare by day only.
                        if (Convert.ToDateTime(a).Date != Convert.ToDateTime(b).Date)
                        {
                            return false;
                        }
                    }
                    else if (a.ToString() != b.ToString())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion

        #region 前伝票・次伝票

        /// <summary>
        /// 次伝票の検索
        /// </summary>
        protected virtual DataTable GetNextDenpyo()
        {
            return GetIdoDenpyo("Ato");
        }

        /// <summary>
        /// 前伝票の検索
        /// </summary>
        protected virtual DataTable GetPrevDenpyo()
        {
            return GetIdoDenpyo("Mae");
        }

        /// <summary>
        /// 移動基準(利用者ID/取引先)で前後の伝票を検索
        /// </summary>
        private DataTable GetIdoDenpyo(string maeAto)
        {
            FormDenpyoNyuryoku dlgDenpyo = GetDenpyoNyuryokuDlg();
            Dictionary<string, object> bindParams = new Dictionary<string, object>();
            // With the user-ID basis, a query such as Juchu.GetAtoDenpyo gets the current number
            // and the login user. Otherwise a query such as Juchu.GetMaeTokuisakiDenpyo gets the
            // number and the counterparty code from the header.
            bindParams.Add(DenpyoNoField, GetDenpyoNo());
            if (dlgDenpyo.ToolStripMenuItemIdoKijunRiyoshaID.Checked)
            {
                bindParams.Add("koshinuserid", CommonInfo.GetInstance().LoginUserId);
                return DbAccess.GetInstance().ExecuteQuery(string.Format("{0}.Get{1}Denpyo", SqlArea, maeAto), bindParams);
            }
            // Shiiresaki is used only when AiteCdField is shiiresakicd; every other value maps to
            // Tokuisaki.
            string aite = AiteCdField == "shiiresakicd" ? "Shiiresaki" : "Tokuisaki";
            bindParams.Add(AiteCdField, GetHeaderValue(AiteCdField));
            return DbAccess.GetInstance().ExecuteQuery(string.Format("{0}.Get{1}{2}Denpyo", SqlArea, maeAto, aite), bindParams);
        }

        private void IdoDenpyo(DataTable dt, string maeAto)
        {
            // The message names the direction word passed in by the caller.
            if (dt.Rows.Count <= 0)
            {
                MessageBox.Show(string.Format("{0}の伝票はありません。", maeAto), Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            LoadDenpyo(GetDenpyoNoFromDataTable(dt));
        }

        protected void ToolStripMenuItemHyojiMaeDenpyo_Click(object sender, EventArgs e)
        {
            try
            {
                IdoDenpyo(GetPrevDenpyo(), "前");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected void ToolStripMenuItemHyojiAtoDenpyo_Click(object sender, EventArgs e)
        {
            try
            {
                IdoDenpyo(GetNextDenpyo(), "後");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected void ToolStripMenuItemIdoKijunRiyoshaID_Click(object sender, EventArgs e)
        {
            FormDenpyoNyuryoku dlg = GetDenpyoNyuryokuDlg();
            // The two basis items act as a pair: checking one unchecks the other. GetIdoDenpyo
            // reads only the user-ID item.
            dlg.ToolStripMenuItemIdoKijunRiyoshaID.Checked = true;
            dlg.ToolStripMenuItemIdoKijunTorihikisakiCd.Checked = false;
        }

        protected void ToolStripMenuItemIdoKijunTorihikisakiCd_Click(object sender, EventArgs e)
        {
            FormDenpyoNyuryoku dlg = GetDenpyoNyuryokuDlg();
            dlg.ToolStripMenuItemIdoKijunRiyoshaID.Checked = false;
            dlg.ToolStripMenuItemIdoKijunTorihikisakiCd.Checked = true;
        }

        #endregion

        #region メニュー

        /// <summary>
        /// 伝票入力画面のキー操作 (F10:登録 F6:前伝票 F7:後伝票)
        /// </summary>
        protected void NyuryokuDlg_KeyDown(object sender, KeyEventArgs e)
        {
            // F10 goes through the register handler, which does nothing while that menu is
            // disabled in reference mode.
            switch (e.KeyData)
            {
                case Keys.F10:
                    ToolStripMenuItemToroku_Click(sender, e);
                    e.Handled = true;
                    break;
                case Keys.F6:
                    ToolStripMenuItemHyojiMaeDenpyo_Click(sender, e);
                    e.Handled = true;
                    break;
                case Keys.F7:
                    ToolStripMenuItemHyojiAtoDenpyo_Click(sender, e);
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// 伝票入力画面を閉じたときは、この画面が呼んだ検索画面の戻り先を外す
        /// </summary>
        protected void NyuryokuDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (CallemexMainDlg == null)
            {
                return;
            }
            foreach (FormKensaku dlg in new FormKensaku[] { DenpyoKensakuDlg, CallemexMainDlg.DlgTokuisakiKensaku, CallemexMainDlg.DlgShiiresakiKensaku,
                CallemexMainDlg.DlgProjectKensaku, CallemexMainDlg.DlgTantoshaKensaku, CallemexMainDlg.DlgBushoKensaku, CallemexMainDlg.DlgTankaRankKensaku,
                CallemexMainDlg.DlgHinmokuKensaku, CallemexMainDlg.DlgKbnKensaku, CallemexMainDlg.DlgTaniKensaku, CallemexMainDlg.DlgNisugataKensaku,
                CallemexMainDlg.DlgSokoKensaku, CallemexMainDlg.DlgLotKensaku, CallemexMainDlg.DlgHaisosakiKensaku, CallemexMainDlg.DlgKamokuKensaku })
            {
                // Delegate.Target is the object that owns the callback, so only dialogs whose
                // callback points at this model are hidden and detached.
                if (dlg != null && dlg.KetteiFunc != null && dlg.KetteiFunc.Target == this)
                {
                    HideDlg(dlg);
                }
            }
        }

        /// <summary>
        /// エラーチェック画面を表示する (登録はエラーチェック画面から行う)
        /// </summary>
        private void ShowErrorCheck()
        {
            // Commits the pending cell edit before the check model reads the grid. The dialog is
            // modal and is disposed when it closes.
            _grid.EndEdit();
            IErrorCheck checkModel = GetCheckModel();
            using (FormErrorCheck dlg = new FormErrorCheck(checkModel))
            {
                dlg.ShowDialog(GetDenpyoNyuryokuDlg());
            }
        }

        protected void ToolStripMenuItemErrorCheck_Click(object sender, EventArgs e)
        {
            try
            {
                ShowErrorCheck();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected void ToolStripMenuItemToroku_Click(object sender, EventArgs e)
        {
            // F10 follows the menu's enabled state, so it is ignored in reference mode.
            if (!GetDenpyoNyuryokuDlg().ToolStripMenuItemToroku.Enabled)
            {
                return;
            }
            try
            {
                ShowErrorCheck();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected void ToolStripMenuItemShinki_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("入力中の内容をクリアして新規作成します。よろしいですか？", Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            ClearDenpyo();
        }

        /// <summary>
        /// 複写メニュー押下 (伝票Noと明細CDをクリアして新規伝票にする)
        /// </summary>
        private void ToolStripMenuItemFukushaJuchu_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("複写します。よろしいですか？", Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // Clearing the number makes the next save an insert. Approval and state return to the
            // new-entry values.
            SetHeaderValue(DenpyoNoField, null);
            SetHeaderValue("shoninnichiji", null);
            SetHeaderValue("shoninshamei", null);
            SetHeaderValue("jotai", "新規登録中");
            // Null snapshots mean approval is not carried over and printing is refused until the
            // next load.
            _loadDenpyoDt = null;
            _loadMeisaiDt = null;
            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                _grid["ColMeisaiCd", i].Value = null;
            }
        }

        protected void ToolStripMenuItemSakujo_Click(object sender, EventArgs e)
        {
            // Deletion needs a loaded number. Errors show only the message, without the stack
            // trace.
            if (GetDenpyoNo() == 0)
            {
                MessageBox.Show("伝票を呼出し後に再度実行してください。", Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                DeleteDenpyo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 参照のみ
        /// </summary>
        protected void ToolStripMenuItemSansho_Click(object sender, EventArgs e)
        {
            SetHenshuKa(false);
        }

        /// <summary>
        /// 編集開始
        /// </summary>
        protected void ToolStripMenuItemHenshuKaishi_Click(object sender, EventArgs e)
        {
            SetHenshuKa(true);
        }

        private void SetHenshuKa(bool henshuKa)
        {
            FormDenpyoNyuryoku dlg = GetDenpyoNyuryokuDlg();
            // The header, the grid and the register, delete and insert-row menus all follow one
            // flag, and the reference item shows the opposite.
            GetDenpyoHeaderLayout().Enabled = henshuKa;
            _grid.ReadOnly = !henshuKa;
            dlg.ToolStripMenuItemToroku.Enabled = henshuKa;
            dlg.ToolStripMenuItemSakujo.Enabled = henshuKa;
            dlg.ToolStripMenuItemInsertRow.Enabled = henshuKa;
            dlg.ToolStripMenuItemSansho.Checked = !henshuKa;
        }

        /// <summary>
        /// 行挿入 (選択行の位置に空行を入れ、最終行を落とす)
        /// </summary>
        protected void ToolStripMenuItemInsertRow_Click(object sender, EventArgs e)
        {
            // A null current cell or a read-only grid makes the insert a no-op.
            if (_grid.CurrentCell == null || _grid.ReadOnly)
            {
                return;
            }
            int rowIdx = _grid.CurrentCell.RowIndex;
            int lastIdx = _grid.Rows.Count - 1;
            // The insert refuses when the last row has a line kind, so no line is shifted out of
            // the fixed-size grid.
            if (!CommonFuncs.IsNull(_grid["ColMeisaiKb", lastIdx].Value) && !string.IsNullOrWhiteSpace(_grid["ColMeisaiKb", lastIdx].Value.ToString()))
            {
                MessageBox.Show("最終行に明細があるため行を挿入できません。", Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // EndEdit runs first so that a value still being edited moves with its row.
            _grid.EndEdit();
            // Rows shift down from the bottom. With rows 0 to 4 and current row 1, row 3 goes to
            // 4, row 2 to 3 and row 1 to 2, and then row 1 is cleared.
            for (int i = lastIdx; i > rowIdx; i--)
            {
                for (int c = 0; c < _grid.Columns.Count; c++)
                {
                    _grid[c, i].Value = _grid[c, i - 1].Value;
                    _grid[c, i].Style.ForeColor = _grid[c, i - 1].Style.ForeColor;
                }
            }
            for (int c = 0; c < _grid.Columns.Count; c++)
            {
                _grid[c, rowIdx].Value = null;
                _grid[c, rowIdx].Style.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// 承認
        /// </summary>
        protected void ToolStripMenuItemShonin_Click(object sender, EventArgs e)
        {
            Shonin(true);
        }

        /// <summary>
        /// 承認取消
        /// </summary>
        protected void ToolStripMenuItemShoninTorikeshi_Click(object sender, EventArgs e)
        {
            Shonin(false);
        }

        private void Shonin(bool shonin)
        {
            if (GetDenpyoNo() == 0)
            {
                MessageBox.Show("伝票を呼出し後に再度実行してください。", Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                CommonInfo cmnInfo = CommonInfo.GetInstance();
                // Permission is looked up by function code, the record's tantoshaid and the login
                // user. No row means the user has no right.
                DataTable dt = CommonDbFunc.SelectShonin(GetKinoCd(), GetHeaderValue("tantoshaid"), cmnInfo.LoginUserId);
                if (dt.Rows.Count <= 0)
                {
                    MessageBox.Show("承認の権限がありません。", Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                _KinoKyoka = GetKinoCd();
                string msg = shonin ? "承認します。よろしいですか？" : "承認を取り消します。よろしいですか？";
                if (MessageBox.Show(msg, Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                // The flags make UpdateDenpyoData stamp or clear the approval columns during this
                // one save.
                _ShoninFlg = shonin;
                _ShoninCancelFlg = !shonin;
                UpdateDenpyo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // finally resets the flags even on cancel or error, so a later ordinary save does
                // not change approval.
                _ShoninFlg = false;
                _ShoninCancelFlg = false;
            }
        }

        /// <summary>
        /// 列幅を記録します
        /// </summary>
        private void ToolStripMenuItemRetsuhabaJuchu_Click(object sender, EventArgs e)
        {
            try
            {
                CommonInfo cmnInfo = CommonInfo.GetInstance();
                // The widths are read from the current grid and saved for this function code, user
                // and the "nyuryoku" key, the same key InitHeader loads.
                _retsuhaba = CommonFuncs.GetGridRetsuhaba(GetKinoCd(), cmnInfo.LoginUserId, "nyuryoku", _grid);
                CommonFuncs.SaveGridRetsuhaba(_retsuhaba);
                MessageBox.Show("列幅を記録しました。", Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 関連ファイルの保存フォルダ (実行フォルダ\kanren\伝票種類\伝票No)
        /// </summary>
        private string GetKanrenFolder()
        {
            // JUCHU record 123 maps to <startup>\kanren\JUCHU\123. A number of 0 would give folder
            // 0, and LoadDenpyo enabling the menus avoids that.
            return Path.Combine(Application.StartupPath, "kanren", GetDenpyoShuruiCd(), GetDenpyoNo().ToString());
        }

        /// <summary>
        /// 関連ファイル保存
        /// </summary>
        protected void ToolStripMenuItemKanrenHozon_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Multiselect = true;
                    if (ofd.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    string folder = GetKanrenFolder();
                    // CreateDirectory does nothing when the folder exists.
                    Directory.CreateDirectory(folder);
                    foreach (string file in ofd.FileNames)
                    {
                        // Files keep their names, and a file with the same name in the folder is
                        // overwritten.
                        File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
                    }
                    MessageBox.Show("関連ファイルを保存しました。", Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 関連ファイル呼出し
        /// </summary>
        protected void ToolStripMenuItemKanrenYobidashi_Click(object sender, EventArgs e)
        {
            try
            {
                string folder = GetKanrenFolder();
                if (!Directory.Exists(folder))
                {
                    MessageBox.Show("関連ファイルは保存されていません。", Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                CommonFuncs.StartUpShell(folder);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 帳票ナンバーを取得
        /// </summary>
        protected virtual decimal GetChohyoNo()
        {
            // The first cell of the first row is the number. An empty result throws.
            DataTable dt = DbAccess.GetInstance().ExecuteQuery("ChohyoHakkoRireki.GetChohyoNo", new Dictionary<string, object>());
            return Convert.ToDecimal(dt.Rows[0][0]);
        }

        /// <summary>
        /// 伝票1枚の帳票発行履歴とその内訳を登録する (入力画面と発注書の印刷)
        /// </summary>
        internal static void InsertChohyoHakkoRireki(DataRow headerDr, CommonDbFunc.EnumChohyoKb chohyoKb, decimal chohyoNo, DateTime kijunbi, decimal denpyoNo, string denpyoShuruiCd)
        {
            CommonDbFunc.ChohyoHakkoInfo chInfo = new CommonDbFunc.ChohyoHakkoInfo()
            {
                Bushocd = headerDr["bushocd"].ToString(),
                Chohyokb = chohyoKb,
                Chohyono = chohyoNo,
                Hakkonichiji = DateTime.Now,
                Hakkoriyu = string.Empty,
                Hakkosha = CommonInfo.GetInstance().LoginUserId,
                Kijunbi = kijunbi,
                Shoninnichiji = CommonFuncs.IsNull(headerDr["shoninnichiji"]) ? (DateTime?)null : Convert.ToDateTime(headerDr["shoninnichiji"]),
                Shoninshaid = CommonFuncs.IsNull(headerDr["shoninshaid"]) ? null : headerDr["shoninshaid"].ToString(),
                Tantoshaid = headerDr["tantoshaid"].ToString()
            };
            // headerDr must have bushocd, shoninnichiji, shoninshaid and tantoshaid columns.
            // rirekino is optional and defaults to 0.
            decimal rirekiNo = headerDr.Table.Columns.Contains("rirekino") && !CommonFuncs.IsNull(headerDr["rirekino"]) ? Convert.ToDecimal(headerDr["rirekino"]) : 0;
            CommonDbFunc.InsertChohyoHakkoRirekiAndUchiwake(chInfo, denpyoNo, rirekiNo, denpyoShuruiCd);
        }

        /// <summary>
        /// 印刷 (読込み後、変更の無い伝票を帳票に出力する)
        /// </summary>
        protected virtual void ToolStripMenuItemInsatsu_Click(object sender, EventArgs e)
        {
            // Printing needs a loaded record.
            if (_loadDenpyoDt == null || _loadMeisaiDt == null)
            {
                MessageBox.Show("伝票を呼出し後に再度実行してください。", Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            DataTable headerDt = GetHeaderData();
            string henkoChk;
            // The screen is compared with the snapshot, so the printout matches what is stored.
            if (IsHenko(headerDt, GetMeisaiData(), out henkoChk))
            {
                MessageBox.Show("伝票が変更されています。保存後または再度呼出し後に再度実行してください。", Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The printout is built from the snapshot rows, not from the screen tables.
            DataRow headerDr = _loadDenpyoDt.Rows[0];
            string torihikisakiCd = GetTorihikisakiCd();

            FormSelectChohyo selectChohyo = new FormSelectChohyo();
            selectChohyo.KinoCd = GetKinoCd();
            selectChohyo.ChohyoKb = GetChohyoKb();
            // A blank torihikisaki code is passed as a single space.
            selectChohyo.TorihikisakiCd = string.IsNullOrWhiteSpace(torihikisakiCd) ? " " : torihikisakiCd;
            if (selectChohyo.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                CALLEMEX.Print.OutputReportToExcel output = new CALLEMEX.Print.OutputReportToExcel();
                string outputPath;
                // OutputExcel returns the path of the written file, and that path is opened after
                // the log and history are written.
                output.OutputExcel(selectChohyo.SelectedFileName, selectChohyo.ChohyoKb, headerDr, _loadMeisaiDt, out outputPath, "");
                MessageBox.Show("ファイル出力が完了しました。" + outputPath, Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Print, string.Format("{0}No.{1}", DenpyoMei, GetDenpyoNo()), 1);

                //帳票発行情報登録
                string kijunbiField = GetDenpyoKijunbiField();
                // The base date is the snapshot's first non-audit date column, or today when the
                // snapshot lacks it.
                InsertChohyoHakkoRireki(headerDr, selectChohyo.ChohyoKb, GetChohyoNo(),
                    headerDr.Table.Columns.Contains(kijunbiField) ? Convert.ToDateTime(headerDr[kijunbiField]) : DateTime.Today, GetDenpyoNo(), GetDenpyoShuruiCd());

                CommonFuncs.StartUpShell(outputPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 登録・削除

        /// <summary>
        /// 伝票を登録する (トランザクション内でDenpyoUpdateFuncを実行し、登録後の伝票を読み込み直す)
        /// </summary>
        public virtual DataSet UpdateDenpyo()
        {
            try
            {
                // The pending edit is committed, then DenpyoUpdateFunc runs inside one
                // TransactionExecute call.
                _grid.EndEdit();
                DbAccess.GetInstance().TransactionExecute(DenpyoUpdateFunc);
                decimal denpyoNo = GetDenpyoNo();
                if (denpyoNo != 0)
                {
                    // The record is reloaded by its number, which for a new record
                    // InsertDenpyoData has already written into the header.
                    LoadDenpyo(denpyoNo);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Errors are shown and swallowed, and null is returned in every case.
            return null;
        }

        /// <summary>
        /// 排他情報
        /// </summary>
        private CommonDbFunc.HaitaInfo GetHaitaInfo(decimal denpyoNo)
        {
            CommonDbFunc.HaitaInfo haita = new CommonDbFunc.HaitaInfo();
            haita.HaitaKb = CommonDbFunc.EnumHaitaKb.DenpyoNyuryoku;
            haita.DenpyoShuruiCd = GetDenpyoShuruiCd();
            haita.DenpyoNo = new decimal[] { denpyoNo };
            // The exclusion key is the type code plus this one record number, with TokuisakiCd
            // sent as a single space.
            haita.TokuisakiCd = " ";
            haita.KinoCd = GetKinoCd();
            return haita;
        }

        /// <summary>
        /// 伝票登録用関数
        /// 伝票を新規登録もしくは更新を行う。
        /// </summary>
        /// <param name="execQuery">Select文実行用デリゲート</param>
        /// <param name="execNonQuery">Insert、Update、Delete文実行用デリゲート</param>
        protected virtual int DenpyoUpdateFunc(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            DbAccess dba = DbAccess.GetInstance();
            decimal denpyoNo = GetDenpyoNo();
            // Number 0 takes the insert path, which writes no exclusion row.
            if (denpyoNo == 0)
            {
                InsertDenpyoData(execQuery, execNonQuery);
                // GetDenpyoNo here reads the number that InsertDenpyoData has just put in the
                // header.
                CommonDbFunc.InsertSosaLog(execQuery, execNonQuery, GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("{0}No.{1}", DenpyoMei, GetDenpyoNo()), 1);
                MessageBox.Show(string.Format("{0}を新規作成しました。", DenpyoMei), Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 1;
            }

            //排他Insert
            CommonDbFunc.HaitaInfo haita = GetHaitaInfo(denpyoNo);
            // The exclusion row is inserted through its own TransactionExecute call. A count of 0
            // or less is treated as another user holding the record.
            if (dba.TransactionExecute((execq, execnonq) => CommonDbFunc.InsertHaita(execq, execnonq, haita)) <= 0)
            {
                throw new ApplicationException("他のユーザーが更新中です。伝票の内容が変更されているかもしれないため、本伝票を再度読み込みなおしてください。");
            }
            try
            {
                UpdateDenpyoData(execQuery, execNonQuery);
                CommonDbFunc.InsertSosaLog(execQuery, execNonQuery, GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("{0}No.{1}", DenpyoMei, denpyoNo), 1);
            }
            finally
            {
                // finally removes the exclusion row even when the update throws.
                dba.TransactionExecute((execq, execnonq) => CommonDbFunc.DeleteHaita(execq, execnonq, haita));
            }
            MessageBox.Show(string.Format("{0}を更新しました。", DenpyoMei), Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return 1;
        }

        /// <summary>
        /// 明細行の登録パラメータ
        /// </summary>
        private Dictionary<string, object> GetMeisaiParam(DataRow dr)
        {
            // Each column becomes a bind parameter with the same name, then the login-user values
            // are added. Header rows use this too.
            Dictionary<string, object> bindParams = new Dictionary<string, object>();
            foreach (DataColumn dc in dr.Table.Columns)
            {
                bindParams.Add(dc.ColumnName, dr[dc]);
            }
            // NyuryokuModelCommon adds the login-user parameters after the row's own columns.
            NyuryokuModelCommon.SetParameterLoginUser(bindParams);
            return bindParams;
        }

        private bool HasMeisaiKb(DataRow dr)
        {
            // A kind that is null or only whitespace marks a blank grid row.
            return !CommonFuncs.IsNull(dr["meisaikb"]) && !string.IsNullOrWhiteSpace(dr["meisaikb"].ToString());
        }

        /// <summary>
        /// 伝票を新規登録する
        /// </summary>
        private void InsertDenpyoData(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            DataTable dtHead = GetHeaderData();
            DataTable dtMeisai = GetMeisaiData();
            // 採番は登録と同じトランザクションで行う
            decimal denpyoNo = Convert.ToDecimal(execQuery(string.Format("{0}.Get{1}", SqlArea, GetSaibanSqlName(DenpyoNoField)), new Dictionary<string, object>()).Rows[0][0]);

            // Lines are inserted before the header. Blank lines and Sakujo lines are skipped. The
            // number comes from a query such as Juchu.GetJuchuNo built by GetSaibanSqlName.
            foreach (DataRow drm in dtMeisai.Rows)
            {
                drm[DenpyoNoField] = denpyoNo;
                // The number is written to every line row, blank ones included, but only real
                // lines are sent.
                if (HasMeisaiKb(drm) && drm["meisaikb"].ToString() != ((int)MeisaiKbType.Sakujo).ToString())
                {
                    if (execNonQuery(SqlArea + ".InsertMeisai", GetMeisaiParam(drm)) <= 0)
                    {
                        throw new ApplicationException(string.Format("他のユーザーと{0}明細の追加が競合しました。再度登録してください。", DenpyoMei));
                    }
                }
            }

            // The new number is also put into the header parameters.
            dtHead.Rows[0][DenpyoNoField] = denpyoNo;
            Dictionary<string, object> bindParams = GetMeisaiParam(dtHead.Rows[0]);
            if (execNonQuery(SqlArea + ".InsertDenpyo", bindParams) <= 0)
            {
                throw new ApplicationException(string.Format("他のユーザーと{0}伝票の追加が競合しました。再度登録してください。", DenpyoMei));
            }
            // History is written after both inserts, then the number goes to the screen so that
            // UpdateDenpyo can reload the record.
            InsertRireki(execQuery, denpyoNo);
            SetHeaderValue(DenpyoNoField, denpyoNo);
        }

        /// <summary>
        /// 伝票No項目名から採番SQL名を作る (juchuno → JuchuNo)
        /// </summary>
        private static string GetSaibanSqlName(string noField)
        {
            // hatchuno becomes hatchu and then HatchuNo. A field not ending in no keeps its whole
            // name, and an empty field throws.
            string baseName = noField.EndsWith("no") ? noField.Substring(0, noField.Length - 2) : noField;
            return char.ToUpper(baseName[0]) + baseName.Substring(1) + "No";
        }

        /// <summary>
        /// 伝票を更新する
        /// </summary>
        private void UpdateDenpyoData(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // The header and lines are rebuilt from the screen, not from the loaded snapshots.
            CommonInfo cmnInfo = CommonInfo.GetInstance();
            DataTable dtHead = GetHeaderData();
            DataTable dtMeisai = GetMeisaiData();
            //承認
            if (_ShoninFlg)
            {
                // Approval stamps the current time and login user. Cancel writes DBNull. Otherwise
                // the values copied by GetHeaderData are kept.
                dtHead.Rows[0]["shoninnichiji"] = DateTime.Now;
                dtHead.Rows[0]["shoninshaid"] = cmnInfo.LoginUserId;
            }
            else if (_ShoninCancelFlg)
            {
                dtHead.Rows[0]["shoninnichiji"] = DBNull.Value;
                dtHead.Rows[0]["shoninshaid"] = DBNull.Value;
            }

            // Only rows with a kind are sent. Blank grid rows are skipped, so stored lines are
            // removed only through the Sakujo kind.
            foreach (DataRow dr in dtMeisai.Rows.Cast<DataRow>().Where(x => HasMeisaiKb(x)))
            {
                Dictionary<string, object> bindParams = GetMeisaiParam(dr);
                // A Sakujo line is deleted. Any other line is updated, and when no row matches, as
                // with a line added to a loaded record, it is inserted.
                if (dr["meisaikb"].ToString() == ((int)MeisaiKbType.Sakujo).ToString())
                {
                    execNonQuery(SqlArea + ".DeleteMeisai", bindParams);
                }
                else if (execNonQuery(SqlArea + ".UpdateMeisai", bindParams) <= 0)
                {
                    //更新行数０の時、INSERTする。
                    if (execNonQuery(SqlArea + ".InsertMeisai", bindParams) <= 0)
                    {
                        throw new ApplicationException(string.Format("他のユーザーと{0}明細の更新が競合しました。再度登録してください。", DenpyoMei));
                    }
                }
            }

            // A count of 0 from the header update is treated as a conflict and aborts by throwing.
            if (execNonQuery(SqlArea + ".UpdateDenpyo", GetMeisaiParam(dtHead.Rows[0])) <= 0)
            {
                throw new ApplicationException(string.Format("他のユーザーと{0}伝票の更新が競合しました。再度登録してください。", DenpyoMei));
            }
            // History is written last, with the number from the header.
            InsertRireki(execQuery, GetDenpyoNo());
        }

        /// <summary>
        /// 伝票履歴を作成する (DB関数 insert_r_*)
        /// </summary>
        private void InsertRireki(DbAccess.ExecQueryDelegate execQuery, decimal denpyoNo)
        {
            // The history query gets the number and the login user.
            Dictionary<string, object> bindParams = new Dictionary<string, object>();
            bindParams.Add(DenpyoNoField, denpyoNo);
            bindParams.Add("koshinuserid", CommonInfo.GetInstance().LoginUserId);
            execQuery(SqlArea + ".InsertRireki", bindParams);
        }

        /// <summary>
        /// 伝票削除処理
        /// 戻り値がnullならば呼び出し元で画面操作を行わない
        /// </summary>
        public virtual DataSet DeleteDenpyo()
        {
            // The user confirms before anything is locked or deleted.
            if (MessageBox.Show(string.Format("{0}を削除してもよろしいですか？", DenpyoMei), Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return null;
            }
            DbAccess dba = DbAccess.GetInstance();
            decimal denpyoNo = GetDenpyoNo();
            CommonDbFunc.HaitaInfo haita = GetHaitaInfo(denpyoNo);
            // The same exclusion row as an update is used, so a record being saved elsewhere
            // cannot be deleted.
            if (dba.TransactionExecute((execq, execnonq) => CommonDbFunc.InsertHaita(execq, execnonq, haita)) <= 0)
            {
                throw new ApplicationException("他のユーザーが更新中です。伝票の内容が変更されているかもしれないため、本伝票を再度読み込みなおしてください。");
            }
            try
            {
                dba.TransactionExecute((execQuery, execNonQuery) =>
                {
                    Dictionary<string, object> bindParams = new Dictionary<string, object>();
                    bindParams.Add(DenpyoNoField, denpyoNo);
                    bindParams.Add("koshinuserid", CommonInfo.GetInstance().LoginUserId);
                    // 履歴に削除を記録してから伝票を削除する (DB関数 delete_r_*)
                    execQuery(SqlArea + ".DeleteRireki", bindParams);
                    // A header delete count of 0 means the record is already gone. The throw stops
                    // the lambda before the lines are deleted.
                    if (execNonQuery(SqlArea + ".DeleteDenpyo", bindParams) <= 0)
                    {
                        throw new ApplicationException("他のユーザーによりすでに削除済みです。");
                    }
                    // All lines for the number are deleted after the header, and their count is
                    // not checked.
                    execNonQuery(SqlArea + ".DeleteAllMeisai", bindParams);
                    CommonDbFunc.InsertSosaLog(execQuery, execNonQuery, GetKinoCd(), CommonDbFunc.EnumSosaKb.Sakujo, string.Format("{0}No.{1}", DenpyoMei, denpyoNo), 1);
                    return 1;
                });
                // The screen clears only after the transaction returns.
                ClearDenpyo();
                MessageBox.Show(string.Format("{0}を削除しました。", DenpyoMei), Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // finally removes the exclusion row whether the delete succeeds or throws.
                dba.TransactionExecute((execq, execnonq) => CommonDbFunc.DeleteHaita(execq, execnonq, haita));
            }
            // null is returned whether or not the delete ran, as described for this method.
            return null;
        }

        #endregion
    }
}
