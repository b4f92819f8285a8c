/*
 * Base for report screens. It owns a header control created with new(), reads its controls as
 * query parameters, fills the grid from the named SQL and can add subtotal and total rows. The
 * host calls InitHeader, then InitMeisai with the grid, then GetData. Insatsu needs the grid that
 * InitMeisai stored and a non-null ChohyoKb. Derived classes change behaviour by overriding the
 * column, SQL, sort, subtotal, print-data and issue-history members.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 帳票モデル共通（機能コード・画面名・ヘッダ）
    /// </summary>
    /// <typeparam name="THeader">ヘッダコントロール</typeparam>
    public abstract class ReportModelBase<THeader> : IReport where THeader : UserControl, new()
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        /// <summary>
        /// Created when the object is built, before any constructor body runs, so derived
        /// constructors can already change header controls.
        /// </summary>
        protected THeader _header = new THeader();

        private readonly string _kinoCd;

        private readonly string _title;

        protected ReportModelBase(string kinoCd, string title)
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
        // 帳票: "Report.<名前>" (既定はクラス名から Report と Model を除いたもの) がヘッダの条件で返す行を明細に表示する。
        // 小計キーがあればキーごとに小計行、最後に合計行を加え、帳票区分があれば印刷 (帳票マスタのテンプレートへ出力) できる
        //------------------------------

        /// <summary>明細の列（{列名, 見出し}）</summary>
        protected abstract string[,] Columns { get; }

        /// <summary>SQL名</summary>
        protected virtual string SqlName => "Report." + this.GetType().Name.Replace("Report", string.Empty).Replace("Model", string.Empty);

        /// <summary>SQLの★1★を置き換える文字列（並び順など。nullは置き換えなし）</summary>
        protected virtual string Replace1 => null;

        /// <summary>小計のキー（先頭の列の値ごとに小計。空は合計のみ、nullは小計・合計なし）</summary>
        protected virtual string[] ShokeiKeys => null;

        /// <summary>小計・合計で合算する列</summary>
        protected virtual string[] GokeiFields => new string[] { "suryo", "kingaku", "shohizeigaku" };

        /// <summary>印刷する帳票の区分（nullは印刷なし）</summary>
        protected virtual CommonDbFunc.EnumChohyoKb? ChohyoKb => null;

        /// <summary>
        /// Stored by InitMeisai and read by Insatsu to get the displayed table, so Insatsu before
        /// InitMeisai finds it null.
        /// </summary>
        private DataGridView _dv;

        /// <summary>
        /// ヘッダ情報の初期化（期間は初期値マスタの開始日～終了日）
        /// </summary>
        public virtual void InitHeader()
        {
            // Searches the whole control tree, not only direct children. Pickers that end neither
            // in Fr nor To keep their value.
            foreach (DateTimePicker dtp in AllControls(this._header).OfType<DateTimePicker>().Where(x => x.Name.EndsWith("Fr") || x.Name.EndsWith("To")))
            {
                // Names must start with "dateTimePicker". The rest becomes the lookup key, for
                // example dateTimePickerKikanFr gives KikanFr with the start-date type, and
                // dateTimePickerKikanTo gives KikanTo with the end-date type.
                dtp.Value = CommonDbFunc.GetShokichiDate(GetKinoCd(), dtp.Name.Substring("dateTimePicker".Length),
                    dtp.Name.EndsWith("Fr") ? CommonDbFunc.EnumDateShokichiType.Kaishibi : CommonDbFunc.EnumDateShokichiType.Shuryobi);
            }
        }

        /// <summary>
        /// 明細グリッドビュー初期化（印刷できる帳票は操作メニューに印刷を加える）
        /// </summary>
        public virtual void InitMeisai(DataGridView dv)
        {
            this._dv = dv;
            KensakuModelCommon.ClearGridRowColumn(dv);
            for (int i = 0; i < this.Columns.GetLength(0); i++)
            {
                dv.Columns.Add("Col" + this.Columns[i, 0], this.Columns[i, 1]);
                // Grid columns are named "Col" plus the field, and each binds by DataPropertyName
                // to the result column of the same name.
                dv.Columns["Col" + this.Columns[i, 0]].DataPropertyName = this.Columns[i, 0];
            }
            KensakuModelCommon.SetGridStyle(dv);
            FormReport frm = dv.FindForm() as FormReport;
            // The print item is added only when the report has a report type and the grid sits on
            // a FormReport. It goes into the drop-down that owns the Hyoji menu item.
            if (this.ChohyoKb != null && frm != null)
            {
                ((ToolStripDropDownItem)frm.ToolStripMenuItemHyoji.OwnerItem).DropDownItems.Add(new ToolStripMenuItem("印刷(&P)", null, (s, e) => Insatsu()) { Name = "ToolStripMenuItemInsatsu" });
            }
        }

        /// <summary>
        /// データ取得
        /// </summary>
        public virtual DataTable GetData()
        {
            // GetHeaderParam is called in only one branch, so the header is read once per fetch.
            DataTable dt = this.Replace1 == null ? DbAccess.GetInstance().ExecuteQuery(this.SqlName, GetHeaderParam())
                : DbAccess.GetInstance().ExecuteQueryVarStatement(this.SqlName, GetHeaderParam(), new Dictionary<int, string> { { 1, this.Replace1 } });
            // A null key list returns the query result as is, while an empty list still goes
            // through AddShokei to get the 合計 row.
            return this.ShokeiKeys == null ? dt : AddShokei(dt);
        }

        /// <summary>
        /// 小計キーごとの小計行（キーの列と kubun="小計"）と合計行（kubun="合計"）を加える
        /// </summary>
        private DataTable AddShokei(DataTable dt)
        {
            // Clone copies only the schema, so ret starts empty with the same columns, including
            // the kubun column the total rows need.
            DataTable ret = dt.Clone();
            // Total fields missing from the result are dropped here; for example, the default
            // suryo is skipped when a report has no quantity column.
            string[] fields = this.GokeiFields.Where(x => dt.Columns.Contains(x)).ToArray();
            Action<IEnumerable<DataRow>, string> addGokei = (rows, kubun) =>
            {
                DataRow dr = ret.NewRow();
                if (kubun == "小計")
                {
                    foreach (string key in this.ShokeiKeys)
                    {
                        // All key columns are copied from the group's first row, but only the
                        // first key groups. Any further key, such as tantoshamei, is assumed to be
                        // the same throughout the group.
                        dr[key] = rows.First()[key];
                    }
                }
                dr["kubun"] = kubun;
                foreach (string field in fields)
                {
                    // Sums as decimals, counting values that CommonFuncs.IsNull accepts as 0. With
                    // lines of 100, 50 and an empty value, the result is 150.
                    dr[field] = rows.Sum(x => CommonFuncs.IsNull(x[field]) ? 0 : Convert.ToDecimal(x[field]));
                }
                ret.Rows.Add(dr);
            };
            // Example with key kaishuyoteibi and rows A(d1,100), B(d1,50), C(d2,30): the output is
            // A, B, 小計 d1 150, C, 小計 d2 30, 合計 180. With no keys, every row falls into one
            // null-keyed group and gets no subtotal.
            foreach (var grp in dt.AsEnumerable().GroupBy(x => this.ShokeiKeys.Length == 0 ? null : x[this.ShokeiKeys[0]]))
            {
                foreach (DataRow dr in grp)
                {
                    ret.ImportRow(dr);
                }
                if (this.ShokeiKeys.Length > 0)
                {
                    addGokei(grp, "小計");
                }
            }
            // An empty result gets no total row, so an empty query still shows an empty grid.
            if (dt.Rows.Count > 0)
            {
                addGokei(dt.AsEnumerable(), "合計");
            }
            return ret;
        }

        /// <summary>
        /// 印刷する帳票ごとの伝票行と明細（既定は表示中の明細すべてを1枚、伝票行は期間）
        /// </summary>
        protected virtual IEnumerable<Tuple<DataRow, DataTable>> GetInsatsuData(DataTable dt)
        {
            // The default sheet's header row holds only the period, so templates for these reports
            // can refer only to kikanfr and kikanto. The detail table passed on is the displayed
            // one, including any subtotal and total rows.
            DataTable header = new DataTable();
            header.Columns.Add("kikanfr", typeof(DateTime));
            header.Columns.Add("kikanto", typeof(DateTime));
            Dictionary<string, object> param = GetHeaderParam();
            header.Rows.Add(param["kikanfr"], param["kikanto"]);
            yield return Tuple.Create(header.Rows[0], dt);
        }

        /// <summary>
        /// 出力した帳票1枚の帳票発行履歴を登録する（既定は登録なし）
        /// </summary>
        protected virtual void InsertHakkoRireki(DataRow denpyoDr)
        {
        }

        /// <summary>
        /// 印刷：表示中の明細を帳票マスタで選んだテンプレートに出力する
        /// </summary>
        public void Insatsu()
        {
            DataTable dt = this._dv.DataSource as DataTable;
            // Printing works from what is on screen, not from a new query, so the user must fetch
            // data first.
            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show("表示後に再度実行してください。", Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            FormSelectChohyo selectChohyo = new FormSelectChohyo();
            selectChohyo.KinoCd = GetKinoCd();
            // .Value throws if ChohyoKb is null. The menu item exists only when it is set, but a
            // direct call also needs it.
            selectChohyo.ChohyoKb = this.ChohyoKb.Value;
            selectChohyo.TorihikisakiCd = " ";
            if (selectChohyo.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                // 同じ秒に出力する複数の帳票が上書きし合わないよう、ファイル名に連番を付ける
                List<string> paths = new List<string>();
                // The time is taken once, so every file from this run shares one timestamp and
                // differs only in the trailing counter: Title_yyyyMMdd_HHmmss_1.xlsx, then _2, and
                // so on.
                DateTime now = DateTime.Now;
                foreach (var insatsu in GetInsatsuData(dt))
                {
                    string outputPath;
                    new CALLEMEX.Print.OutputReportToExcel().OutputExcel(selectChohyo.SelectedFileName, this.ChohyoKb.Value, insatsu.Item1, insatsu.Item2, out outputPath,
                        string.Format("{0}_{1:yyyyMMdd_HHmmss}_{2}.xlsx", Title, now, paths.Count + 1));
                    paths.Add(outputPath);
                    // The history row is written right after its own file. If a later sheet fails,
                    // the earlier files and history rows are not undone here.
                    InsertHakkoRireki(insatsu.Item1);
                }
                // One operation-log entry per print run, recording how many files were written.
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Print, Title, paths.Count);
                MessageBox.Show("ファイル出力が完了しました。" + string.Join("\r\n", paths), Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Only the last file is opened; the message above lists every path.
                CommonFuncs.StartUpShell(paths.Last());
            }
            catch (Exception ex)
            {
                // Any failure during output, history insert or logging ends up here and is shown
                // with its stack trace; the loop does not continue.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// ヘッダの条件（textBoxXxx は前後の空白を除いた文字列、dateTimePickerXxx は日付）をコントロール名を小文字にしたパラメータにする
        /// </summary>
        protected virtual Dictionary<string, object> GetHeaderParam()
        {
            // Validation runs first so that values still being edited are committed before the
            // controls are read.
            this._header.ValidateChildren();
            Dictionary<string, object> param = new Dictionary<string, object>();
            foreach (Control c in AllControls(this._header))
            {
                if (c is TextBox && c.Name.StartsWith("textBox"))
                {
                    // Keys are the name without its prefix, lower-cased: textBoxKamokuCd gives
                    // kamokucd. Two controls that lower-case to the same key make Add throw.
                    param.Add(c.Name.Substring("textBox".Length).ToLower(), c.Text.Trim());
                }
                else if (c is DateTimePicker && c.Name.StartsWith("dateTimePicker"))
                {
                    // Dates lose their time part here. ProofListModelSosaLog builds its own
                    // parameters because it needs the minutes.
                    param.Add(c.Name.Substring("dateTimePicker".Length).ToLower(), ((DateTimePicker)c).Value.Date);
                }
            }
            return param;
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            // Walks the tree depth-first, yielding each child before its descendants, and recurses
            // once for every nested container.
            return parent.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(AllControls(x)));
        }
    }
}
