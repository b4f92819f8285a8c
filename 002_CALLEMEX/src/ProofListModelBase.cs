/*
 * Shared base for proof-list models, parameterized by the header control type, holding the
 * function code and title given to the constructor. InitHeader fills Fr/To date pickers from the
 * initial-value master, and GetHeaderParam turns header controls into query parameters by their
 * names. GetData runs "ProofList." plus the class name without its "ProofListModel" prefix, then
 * either returns the detail rows or groups them by slip number and sums the total fields. GetData
 * writes its columns into the grid stored by InitMeisai, so InitMeisai must be called first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// プルーフリストモデル共通（機能コード・画面名・ヘッダ）
    /// </summary>
    /// <typeparam name="THeader">ヘッダコントロール</typeparam>
    public abstract class ProofListModelBase<THeader> : IProofList where THeader : UserControl, new()
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        /// <summary>
        /// Created once per model, returned by GetHeaderLayout and read by GetHeaderParam.
        /// </summary>
        protected THeader _header = new THeader();

        private readonly string _kinoCd;

        private readonly string _title;

        protected ProofListModelBase(string kinoCd, string title)
        {
            this._kinoCd = kinoCd;
            this._title = title;
        }

        //------------------------------
        // 機能コード
        //------------------------------
        public string GetKinoCd()
        {
            return this._kinoCd;
        }

        //------------------------------
        // 画面名
        //------------------------------
        public string Title
        {
            get
            {
                return this._title;
            }
        }

        //------------------------------
        // ヘッダレイアウト
        //------------------------------
        public UserControl GetHeaderLayout()
        {
            return this._header;
        }

        //------------------------------
        // 伝票のプルーフリスト: "ProofList.<領域>" が条件に合う明細行を伝票の列とともに返し、
        // 伝票単位では伝票Noごとに1行にまとめて合計項目を合算する
        //------------------------------

        /// <summary>伝票単位の列（{列名, 見出し}）</summary>
        protected virtual string[,] DenpyoColumns => null;

        /// <summary>明細単位の列（出力単位の選択が無いプルーフリストはnull）</summary>
        protected virtual string[,] MeisaiColumns => null;

        /// <summary>伝票Noの項目名</summary>
        protected virtual string DenpyoNoField => null;

        /// <summary>伝票単位で合算する項目</summary>
        protected virtual string[] GokeiFields => new string[] { "kingaku", "shohizeigaku" };

        /// <summary>
        /// Grid stored by InitMeisai; GetData switches its columns between slip and detail layouts.
        /// </summary>
        private DataGridView _dv;

        private bool IsMeisaiTani
        {
            // True only when detail columns exist and a checked radio button named
            // radioButtonMeisai or radioButtonMeisaiUchiwake is found anywhere in the header,
            // nested controls included.
            get
            {
                // 明細内訳単位 (発注書プルーフリスト) も明細単位と同じく明細の行を出す
                return this.MeisaiColumns != null && new[] { "radioButtonMeisai", "radioButtonMeisaiUchiwake" }
                    .SelectMany(x => this._header.Controls.Find(x, true)).OfType<RadioButton>().Any(x => x.Checked);
            }
        }

        /// <summary>
        /// ヘッダ情報の初期化（日付の範囲は初期値マスタの開始日～終了日）
        /// </summary>
        public virtual void InitHeader()
        {
            foreach (DateTimePicker dtp in AllControls(this._header).OfType<DateTimePicker>().Where(x => x.Name.EndsWith("Fr") || x.Name.EndsWith("To")))
            {
                // The part of the name after "dateTimePicker" is the item key, e.g.
                // dateTimePickerUriagebiFr uses "UriagebiFr"; Fr pickers get the start date and To
                // pickers the end date.
                dtp.Value = CommonDbFunc.GetShokichiDate(GetKinoCd(), dtp.Name.Substring("dateTimePicker".Length),
                    dtp.Name.EndsWith("Fr") ? CommonDbFunc.EnumDateShokichiType.Kaishibi : CommonDbFunc.EnumDateShokichiType.Shuryobi);
            }
        }

        /// <summary>
        /// 明細グリッドビュー初期化
        /// </summary>
        public virtual void InitMeisai(DataGridView dv)
        {
            this._dv = dv;
            // The grid starts in the slip-level layout.
            SetMeisaiColumns(dv, this.DenpyoColumns);
        }

        /// <summary>
        /// データ取得
        /// </summary>
        public virtual DataTable GetData()
        {
            // ★1★ は伝票のプルーフリストに共通の条件
            DataTable dt = DbAccess.GetInstance().ExecuteQueryVarStatement("ProofList." + this.GetType().Name.Substring("ProofListModel".Length), GetHeaderParam(),
                new Dictionary<int, string> { { 1, DefineSql.GetInstance().GetSql("ProofList.DenpyoJoken") } });
            // In detail mode the rows are returned as queried, with the detail columns.
            if (this.IsMeisaiTani)
            {
                SetMeisaiColumns(this._dv, this.MeisaiColumns);
                return dt;
            }
            SetMeisaiColumns(this._dv, this.DenpyoColumns);
            // A list without detail columns has no unit choice, so its rows are returned
            // ungrouped.
            if (this.MeisaiColumns == null)
            {
                return dt;
            }
            // Clone copies only the schema, giving one output row per slip number in the order
            // each number first appears.
            DataTable ret = dt.Clone();
            foreach (var denpyo in dt.AsEnumerable().GroupBy(x => x[this.DenpyoNoField]))
            {
                // Each slip takes its first row's values, then every GokeiFields column present in
                // the result is replaced by the sum over the slip, with nulls counted as 0:
                // amounts 1000, null and 500 give 1500.
                DataRow dr = ret.Rows.Add(denpyo.First().ItemArray);
                foreach (string field in this.GokeiFields.Where(x => ret.Columns.Contains(x)))
                {
                    dr[field] = denpyo.Sum(x => CommonFuncs.IsNull(x[field]) ? 0 : Convert.ToDecimal(x[field]));
                }
            }
            return ret;
        }

        /// <summary>
        /// ヘッダの条件（textBoxXxx は部分一致、textBoxXxxFr/To は数値の範囲、dateTimePickerXxxFr/To は日付の範囲）を
        /// コントロール名を小文字にしたパラメータにする
        /// </summary>
        protected Dictionary<string, object> GetHeaderParam()
        {
            // Header validation runs before any value is read.
            this._header.ValidateChildren();
            Dictionary<string, object> param = new Dictionary<string, object>();
            foreach (Control c in AllControls(this._header))
            {
                if (c is TextBox && c.Name.StartsWith("textBox"))
                {
                    // The name after "textBox" is lower-cased, e.g. textBoxTokuisakiCd becomes
                    // "tokuisakicd"; two controls mapping to the same name make Add throw.
                    string name = c.Name.Substring("textBox".Length).ToLower();
                    decimal val;
                    if (name.EndsWith("fr") || name.EndsWith("to"))
                    {
                        // Commas are removed before parsing, so "1,000" gives 1000; blank or
                        // unparsable Fr values become -9999999999999 and To values 9999999999999,
                        // leaving that side of the range open.
                        param.Add(name, decimal.TryParse(c.Text.Replace(",", string.Empty), out val) ? val : name.EndsWith("fr") ? -9999999999999m : 9999999999999m);
                    }
                    else
                    {
                        // Other text boxes become a contains pattern, and empty text gives "%%".
                        param.Add(name, "%" + c.Text.Trim() + "%");
                    }
                }
                else if (c is DateTimePicker && c.Name.StartsWith("dateTimePicker"))
                {
                    // Only the date part is passed, so the time of day is ignored.
                    param.Add(c.Name.Substring("dateTimePicker".Length).ToLower(), ((DateTimePicker)c).Value.Date);
                }
            }
            return param;
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            // Depth-first: each control comes before its own children.
            return parent.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(AllControls(x)));
        }

        /// <summary>
        /// 明細列設定（{列名, 見出し} の並び）
        /// </summary>
        protected static void SetMeisaiColumns(DataGridView dv, string[,] cols)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);
            for (int i = 0; i < cols.GetLength(0); i++)
            {
                // Each pair adds a column named "Col" plus the first element, headed by the
                // second, and bound through DataPropertyName to the data column of the first
                // element's name.
                dv.Columns.Add("Col" + cols[i, 0], cols[i, 1]);
                dv.Columns["Col" + cols[i, 0]].DataPropertyName = cols[i, 0];
            }
            KensakuModelCommon.SetGridStyle(dv);
        }
    }
}
