/*
 * Base for batch screens that list target rows from header conditions and run one operation on the
 * checked rows. Derived classes supply the header, the grid columns, GetTaisho to fetch rows and
 * Shori to write them. InitHeader wires the parent form's menus and the header buttons to Hyoji
 * and Jikko, and InitMeisai builds the grid kept in _grid. Both actions go through Run, which
 * turns exceptions into message boxes. Static helpers build parameter sets and order documents for
 * Shori, and IkkatsuShoriKikanBase adds a date-range header.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 一括処理の共通部分
    /// ヘッダの条件で対象を明細に表示し(操作 → 一括処理対象を表示 / ヘッダの表示ボタン)、
    /// 選択した対象に処理を一つのトランザクションで実行する(操作 → 実行 / ヘッダの実行ボタン)。
    /// </summary>
    public abstract class IkkatsuShoriModel : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        /// <summary>明細の選択列(表示した対象のうちチェックしたものを処理する)</summary>
        protected const string SentakuField = "sentaku";

        /// <summary>
        /// InitMeisai sets this field, and the display, execute and select methods all read it, so
        /// InitMeisai must run before any of them.
        /// </summary>
        protected DataGridView _grid;

        public abstract string GetKinoCd();

        public abstract string Title { get; }

        /// <summary>ヘッダ部(条件と buttonHyoji・buttonJikko を持つ)</summary>
        protected abstract UserControl Header { get; }

        /// <summary>実行メニュー・ボタンの名前</summary>
        protected virtual string ShoriMei => Title;

        /// <summary>処理後のメッセージ ({0} は件数)</summary>
        protected virtual string KanryoMessage => ShoriMei + "が完了しました。{0}件";

        /// <summary>明細の列 (列名, 見出し, 項目名, 書式)</summary>
        protected abstract string[][] GetColumns();

        /// <summary>処理対象を取得する</summary>
        protected abstract DataTable GetTaisho();

        /// <summary>対象に処理を実行し(一つのトランザクション)、作成・更新した件数を返す</summary>
        protected abstract int Shori(DataRow[] rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery);

        /// <summary>明細の行ごとに選択するか(false ならすべての行が対象)</summary>
        protected virtual bool UseSentaku => true;

        /// <summary>実行後に対象を表示し直すか(取込はファイルを読み直すと同じ行が再び対象になるので空にする)</summary>
        protected virtual bool HyojiAfterJikko => true;

        /// <summary>明細で入力できる列</summary>
        protected virtual string[] EditColumns => new string[0];

        public UserControl GetHeaderLayout()
        {
            return Header;
        }

        /// <summary>親の一括処理画面を取得</summary>
        protected FormIkkatsuShori GetParentDlg()
        {
            // The header is expected to sit three container levels below a FormIkkatsuShori; with
            // another layout the cast throws.
            return (FormIkkatsuShori)Header.Parent.Parent.Parent;
        }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public virtual void InitHeader()
        {
            FormIkkatsuShori parent = GetParentDlg();

            parent.ToolStripMenuItemHyoji.Visible = true;
            // Each handler is removed before it is added, so repeated InitHeader calls leave one
            // subscription and one run per click.
            parent.ToolStripMenuItemHyoji.Click -= Hyoji_Click;
            parent.ToolStripMenuItemHyoji.Click += Hyoji_Click;
            parent.ToolStripMenuItemShori.Text = ShoriMei;
            parent.ToolStripMenuItemShori.Click -= Jikko_Click;
            parent.ToolStripMenuItemShori.Click += Jikko_Click;
            parent.ToolStripMenuItemTorikeshiHyoji.Visible = false;
            parent.ToolStripMenuItemTorikeshi.Visible = false;
            // The select-all and clear menus act on the check column, so they are shown only when
            // UseSentaku adds it.
            parent.ToolStripMenuItemAllSelect.Visible = UseSentaku;
            parent.ToolStripMenuItemAllSelect.Click -= AllSelect_Click;
            parent.ToolStripMenuItemAllSelect.Click += AllSelect_Click;
            parent.ToolStripMenuItemClearSelected.Visible = UseSentaku;
            parent.ToolStripMenuItemClearSelected.Click -= ClearSelected_Click;
            parent.ToolStripMenuItemClearSelected.Click += ClearSelected_Click;
            parent.ToolStripMenuItemShoninHyoji.Visible = false;
            parent.ToolStripMenuItemShonin.Visible = false;
            parent.ToolStripMenuItemShoninTorikeshiHyoji.Visible = false;
            parent.ToolStripMenuItemShoninTorikeshi.Visible = false;

            // ヘッダのボタン
            foreach (Button b in Header.Controls.Find("buttonHyoji", true).OfType<Button>())
            {
                b.Click -= Hyoji_Click;
                b.Click += Hyoji_Click;
            }
            foreach (Button b in Header.Controls.Find("buttonJikko", true).OfType<Button>())
            {
                b.Text = ShoriMei;
                b.Click -= Jikko_Click;
                b.Click += Jikko_Click;
            }
        }

        /// <summary>明細部DGV初期表示時処理</summary>
        public virtual void InitMeisai(DataGridView dv)
        {
            _grid = dv;
            // Columns come only from GetColumns plus the check column, not from the DataTable, so
            // extra query columns stay hidden.
            dv.AutoGenerateColumns = false;
            dv.AllowUserToAddRows = false;
            dv.AllowUserToDeleteRows = false;
            dv.Columns.Clear();
            if (UseSentaku)
            {
                dv.Columns.Add(new DataGridViewCheckBoxColumn { Name = "ColSentaku", HeaderText = "選択", DataPropertyName = SentakuField, Width = 50 });
            }
            foreach (string[] col in GetColumns())
            {
                // Each entry is {name, header text, data property, optional format}. A column is
                // editable only if its name is in EditColumns, and a format entry also
                // right-aligns it.
                int idx = dv.Columns.Add(col[0], col[1]);
                dv.Columns[idx].DataPropertyName = col[2];
                dv.Columns[idx].ReadOnly = !EditColumns.Contains(col[0]);
                if (col.Length > 3)
                {
                    dv.Columns[idx].DefaultCellStyle.Format = col[3];
                    dv.Columns[idx].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
        }

        protected void Hyoji_Click(object sender, EventArgs e) => Hyoji();

        protected void Jikko_Click(object sender, EventArgs e) => Jikko();

        /// <summary>対象を明細に表示する。対象が無ければその旨を伝える</summary>
        public void Hyoji()
        {
            Run(() =>
            {
                if (HyojiTaisho().Rows.Count <= 0)
                {
                    MessageBox.Show("処理対象がありません。", Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            });
        }

        /// <summary>表示中の明細(無ければ条件の対象)のうち選択した行に処理を実行し、作成・更新した件数を返す</summary>
        public int Jikko()
        {
            int kensu = 0;
            Run(() =>
            {
                // EndEdit commits a checkbox still being edited, so its value is in the DataRow
                // before filtering.
                _grid.EndEdit();
                // If nothing has been displayed, the targets are fetched and shown now, all
                // checked by default.
                DataTable dt = _grid.DataSource as DataTable ?? HyojiTaisho();
                // The as bool? test treats DBNull as unchecked; when UseSentaku is false, every
                // row passes.
                DataRow[] rows = dt.AsEnumerable().Where(x => !UseSentaku || x[SentakuField] as bool? == true).ToArray();
                if (rows.Length <= 0)
                {
                    MessageBox.Show("処理対象がありません。", Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (MessageBox.Show(string.Format("{0}を実行します。よろしいですか？", ShoriMei), Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                // Shori gets the filtered rows and the transaction's delegates, and its return
                // value is the count that is logged and shown.
                kensu = DbAccess.GetInstance().TransactionExecute((execQuery, execNonQuery) => Shori(rows, execQuery, execNonQuery));
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format(KanryoMessage, kensu), kensu);
                MessageBox.Show(string.Format(KanryoMessage, kensu), Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (HyojiAfterJikko)
                {
                    HyojiTaisho();
                }
                else
                {
                    // With DataSource cleared, the next Jikko fetches afresh through HyojiTaisho.
                    _grid.DataSource = null;
                }
            });
            return kensu;
        }

        private DataTable HyojiTaisho()
        {
            // 条件・取込データの誤りで読めなければ明細を空にする
            _grid.DataSource = null;
            DataTable dt = GetTaisho();
            // The check column is added only when GetTaisho has none. DefaultValue covers rows
            // added later, and the loop sets rows already in the table, which DefaultValue does
            // not touch.
            if (UseSentaku && !dt.Columns.Contains(SentakuField))
            {
                dt.Columns.Add(SentakuField, typeof(bool)).DefaultValue = true;
                foreach (DataRow dr in dt.Rows)
                {
                    dr[SentakuField] = true;
                }
            }
            _grid.DataSource = dt;
            return dt;
        }

        private void AllSelect_Click(object sender, EventArgs e) => SetSentaku(true);

        private void ClearSelected_Click(object sender, EventArgs e) => SetSentaku(false);

        private void SetSentaku(bool value)
        {
            // This does nothing before a display or when the check column is absent.
            if (_grid.DataSource is DataTable dt && dt.Columns.Contains(SentakuField))
            {
                _grid.EndEdit();
                foreach (DataRow dr in dt.Rows)
                {
                    dr[SentakuField] = value;
                }
            }
        }

        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>ログインユーザーを作成・更新者にしたパラメータ</summary>
        protected static Dictionary<string, object> Param(params object[] keyValues)
        {
            var param = new Dictionary<string, object>();
            // Arguments are read as key/value pairs, and a trailing unpaired key is ignored.
            // Param("a", 1, "b", null, "c") gives a=1 and b=DBNull.Value. Each key must be a
            // string, or the cast throws.
            for (int i = 0; i + 1 < keyValues.Length; i += 2)
            {
                param[(string)keyValues[i]] = keyValues[i + 1] ?? DBNull.Value;
            }
            NyuryokuModelCommon.SetParameterLoginUser(param);
            return param;
        }

        /// <summary>ログインユーザー</summary>
        protected static string UserId { get { return CommonInfo.GetInstance().LoginUserId; } }

        /// <summary>
        /// 発注伝票を作る: 行を仕入先 (列 shiiresakicd) ごとにまとめ、発注明細 (hinmokucd, suryo, tanka, nokibi, 任意で hinmokumei, nisugatacd, tanicd) にする。
        /// 伝票の受注No・プロジェクトは行がすべて同じときだけ入れる。作った明細ごとに meisaiDone(行, 発注No) を呼び、発注Noの一覧を返す
        /// </summary>
        protected static List<decimal> InsertHatchu(IEnumerable<DataRow> rows, DateTime hatchubi, string hatchushubetsukb,
            DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery, Action<DataRow, decimal> meisaiDone)
        {
            var hatchuNos = new List<decimal>();
            // One order document is created per distinct shiiresakicd string, and row order within
            // the group gives line numbers 1, 2, 3 and so on.
            foreach (var grp in rows.GroupBy(x => x["shiiresakicd"].ToString()))
            {
                // The new order No is the first column of the first row from Hatchu.GetHatchuNo.
                decimal hatchuNo = Convert.ToDecimal(execQuery("Hatchu.GetHatchuNo", new Dictionary<string, object>()).Rows[0][0]);
                var juchuNos = grp.Select(x => x["juchuno"]).Distinct().ToList();
                var projectCds = grp.Select(x => x["projectcd"]).Distinct().ToList();
                // juchuno and projectcd are filled only when the group shares one value: juchuno
                // 10,10 gives 10, while 10,11 gives DBNull.
                var denpyo = new Dictionary<string, object>
                {
                    { "hatchuno", hatchuNo }, { "hatchubi", hatchubi }, { "shiiresakicd", grp.Key }, { "hatchushubetsukb", hatchushubetsukb },
                    { "juchuno", juchuNos.Count == 1 ? juchuNos[0] : DBNull.Value }, { "projectcd", projectCds.Count == 1 ? projectCds[0] : DBNull.Value },
                    { "userid", UserId }
                };
                // Zero affected rows is reported as a supplier missing from the master, and the
                // exception propagates out of Shori.
                if (execNonQuery("IkkatsuShori.InsertHatchuDenpyo", denpyo) <= 0)
                {
                    throw new ApplicationException(string.Format("仕入先CD {0} がマスタにありません。", grp.Key));
                }
                int gyoNo = 0;
                foreach (DataRow dr in grp)
                {
                    // The optional columns hinmokumei, nisugatacd and tanicd are read only if the
                    // source table has them; otherwise DBNull is used.
                    var meisai = new Dictionary<string, object>
                    {
                        { "hatchuno", hatchuNo }, { "gyono", ++gyoNo }, { "hinmokucd", dr["hinmokucd"] }, { "suryo", dr["suryo"] }, { "tanka", dr["tanka"] },
                        { "nokibi", dr["nokibi"] }, { "userid", UserId },
                        { "hinmokumei", dr.Table.Columns.Contains("hinmokumei") ? dr["hinmokumei"] : DBNull.Value },
                        { "nisugatacd", dr.Table.Columns.Contains("nisugatacd") ? dr["nisugatacd"] : DBNull.Value },
                        { "tanicd", dr.Table.Columns.Contains("tanicd") ? dr["tanicd"] : DBNull.Value }
                    };
                    execNonQuery("IkkatsuShori.InsertHatchuMeisai", meisai);
                    // meisaiDone lets the caller record the new order No against its source row;
                    // null skips the callback.
                    meisaiDone?.Invoke(dr, hatchuNo);
                }
                // The history row is written once per document, after all of its lines.
                execQuery("Hatchu.InsertRireki", new Dictionary<string, object> { { "hatchuno", hatchuNo }, { "koshinuserid", UserId } });
                hatchuNos.Add(hatchuNo);
            }
            return hatchuNos;
        }

    }
}

namespace CALLEMEX
{
    /// <summary>
    /// 対象日の範囲で対象を選ぶ一括処理の共通部分(ヘッダ HeaderIkkatsuKikan)
    /// </summary>
    public abstract class IkkatsuShoriKikanBase : IkkatsuShoriModel
    {
        protected HeaderIkkatsuKikan _header = new HeaderIkkatsuKikan();

        protected override System.Windows.Forms.UserControl Header => _header;

        /// <summary>作成する伝票の計上日を使うか</summary>
        protected virtual bool UseKeijobi => true;

        /// <summary>
        /// Labels and dates are set before base.InitHeader wires the menus and buttons.
        /// </summary>
        public override void InitHeader()
        {
            _header.labelKikan.Text = "対象日";
            _header.labelShoribi.Text = "計上日";
            // Both range defaults come from stored initial-value settings keyed by this screen's
            // function code and picker name.
            _header.dateTimePickerFr.Value = CommonDbFunc.GetShokichiDate(GetKinoCd(), "dateTimePickerTaishobiFr", CommonDbFunc.EnumDateShokichiType.Kaishibi);
            _header.dateTimePickerTo.Value = CommonDbFunc.GetShokichiDate(GetKinoCd(), "dateTimePickerTaishobiTo", CommonDbFunc.EnumDateShokichiType.Shuryobi);
            _header.dateTimePickerShoribi.Value = System.DateTime.Today;
            // The posting-date label and picker are hidden together when UseKeijobi is false.
            _header.labelShoribi.Visible = UseKeijobi;
            _header.dateTimePickerShoribi.Visible = UseKeijobi;
            base.InitHeader();
        }

        /// <summary>対象日の範囲のパラメータ</summary>
        protected System.Collections.Generic.Dictionary<string, object> KikanParam()
        {
            // Time of day is dropped from both ends, and going through Param also adds the
            // login-user fields.
            return Param("taishobifr", _header.dateTimePickerFr.Value.Date, "taishobito", _header.dateTimePickerTo.Value.Date);
        }
    }
}
