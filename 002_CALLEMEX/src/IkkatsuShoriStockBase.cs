using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 仕入・売上・在庫の一括処理の共通部分
    /// ヘッダの条件で対象を明細に表示し(操作 → 一括処理対象を表示 / ヘッダの表示ボタン)、
    /// 選択した対象に処理を実行する(操作 → 実行 / ヘッダの実行ボタン)。
    /// </summary>
    public abstract class IkkatsuShoriStockBase : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        /// <summary>明細の選択列(表示した対象のうちチェックしたものを処理する)</summary>
        protected const string SentakuField = "sentaku";

        protected DataGridView _grid;

        public abstract string GetKinoCd();

        public abstract string Title { get; }

        /// <summary>ヘッダ部(条件と buttonHyoji・buttonJikko を持つ)</summary>
        protected abstract UserControl Header { get; }

        /// <summary>実行メニュー・ボタンの名前</summary>
        protected abstract string ShoriMei { get; }

        /// <summary>明細の列 (列名, 見出し, 項目名, 書式)</summary>
        protected abstract string[][] GetColumns();

        /// <summary>処理対象を取得する</summary>
        protected abstract DataTable GetTaisho();

        /// <summary>対象に処理を実行し、作成・更新した件数を返す</summary>
        protected abstract int Shori(DataRow[] rows);

        /// <summary>明細の行ごとに選択するか(false ならすべての行が対象)</summary>
        protected virtual bool UseSentaku => true;

        /// <summary>明細で入力できる列</summary>
        protected virtual string[] EditColumns => new string[0];

        public UserControl GetHeaderLayout()
        {
            return Header;
        }

        /// <summary>親の一括処理画面を取得</summary>
        protected FormIkkatsuShori GetParentDlg()
        {
            return (FormIkkatsuShori)Header.Parent.Parent.Parent;
        }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public virtual void InitHeader()
        {
            FormIkkatsuShori parent = GetParentDlg();

            parent.ToolStripMenuItemHyoji.Visible = true;
            parent.ToolStripMenuItemHyoji.Click -= Hyoji_Click;
            parent.ToolStripMenuItemHyoji.Click += Hyoji_Click;
            parent.ToolStripMenuItemShori.Text = ShoriMei;
            parent.ToolStripMenuItemShori.Click -= Jikko_Click;
            parent.ToolStripMenuItemShori.Click += Jikko_Click;
            parent.ToolStripMenuItemTorikeshiHyoji.Visible = false;
            parent.ToolStripMenuItemTorikeshi.Visible = false;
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

        /// <summary>対象を明細に表示する。対象が無ければその旨を伝える</summary>
        protected void Hyoji_Click(object sender, EventArgs e)
        {
            Run(() =>
            {
                if (Hyoji().Rows.Count <= 0)
                {
                    MessageBox.Show("処理対象がありません。", Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            });
        }

        /// <summary>表示中の明細(無ければ条件の対象)のうち選択した行に処理を実行する</summary>
        protected void Jikko_Click(object sender, EventArgs e)
        {
            Run(() =>
            {
                _grid.EndEdit();
                DataTable dt = _grid.DataSource as DataTable ?? Hyoji();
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
                int kensu = Shori(rows);
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("{0} {1}件", ShoriMei, kensu), kensu);
                MessageBox.Show(string.Format("{0}が完了しました。{1}件", ShoriMei, kensu), Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Hyoji();
            });
        }

        private DataTable Hyoji()
        {
            DataTable dt = GetTaisho();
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
            for (int i = 0; i + 1 < keyValues.Length; i += 2)
            {
                param[(string)keyValues[i]] = keyValues[i + 1] ?? DBNull.Value;
            }
            NyuryokuModelCommon.SetParameterLoginUser(param);
            return param;
        }

        /// <summary>在庫金額の端数処理(システムマスタの在庫金額端数処理区分)</summary>
        public static decimal Hasushori(decimal val)
        {
            switch (CommonInfo.GetInstance().ZaikoKingakuHasuShoriKb)
            {
                case CommonInfo.EnumHasuShoriKb.Kiriage:
                    return Math.Ceiling(val);
                case CommonInfo.EnumHasuShoriKb.ShishaGonyu:
                    return Math.Round(val, 0, MidpointRounding.AwayFromZero);
                default:
                    return Math.Floor(val);
            }
        }
    }
}

namespace CALLEMEX
{
    /// <summary>
    /// 対象日の範囲で対象を選ぶ一括処理の共通部分(ヘッダ HeaderIkkatsuKikan)
    /// </summary>
    public abstract class IkkatsuShoriKikanBase : IkkatsuShoriStockBase
    {
        protected HeaderIkkatsuKikan _header = new HeaderIkkatsuKikan();

        protected override System.Windows.Forms.UserControl Header => _header;

        /// <summary>作成する伝票の計上日を使うか</summary>
        protected virtual bool UseKeijobi => true;

        public override void InitHeader()
        {
            _header.labelKikan.Text = "対象日";
            _header.labelShoribi.Text = "計上日";
            _header.dateTimePickerFr.Value = CommonDbFunc.GetShokichiDate(GetKinoCd(), "dateTimePickerTaishobiFr", CommonDbFunc.EnumDateShokichiType.Kaishibi);
            _header.dateTimePickerTo.Value = CommonDbFunc.GetShokichiDate(GetKinoCd(), "dateTimePickerTaishobiTo", CommonDbFunc.EnumDateShokichiType.Shuryobi);
            _header.dateTimePickerShoribi.Value = System.DateTime.Today;
            _header.labelShoribi.Visible = UseKeijobi;
            _header.dateTimePickerShoribi.Visible = UseKeijobi;
            base.InitHeader();
        }

        /// <summary>対象日の範囲のパラメータ</summary>
        protected System.Collections.Generic.Dictionary<string, object> KikanParam()
        {
            return Param("taishobifr", _header.dateTimePickerFr.Value.Date, "taishobito", _header.dateTimePickerTo.Value.Date);
        }
    }
}
