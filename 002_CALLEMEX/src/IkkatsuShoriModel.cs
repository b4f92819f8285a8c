using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 伝票を作る・更新する一括処理の共通部: 「一括処理対象を表示」でヘッダの条件の対象を明細に一覧し、
    /// 選択した行に「一括処理を実行」(ヘッダの実行ボタンも同じ) で処理を一つのトランザクションで行う
    /// </summary>
    public abstract class IkkatsuShoriModel : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        public abstract string GetKinoCd();
        public abstract string Title { get; }

        /// <summary>ヘッダ (条件と実行ボタン)</summary>
        protected UserControl _header;
        /// <summary>明細 (一括処理対象)</summary>
        protected DataGridView _dv;
        /// <summary>表示中の一括処理対象 (列 sentaku が選択)</summary>
        protected DataTable _taishoDt;

        /// <summary>明細の列: 項目名、見出し、書式</summary>
        protected abstract string[][] MeisaiColumns { get; }

        /// <summary>ヘッダの条件で一括処理対象を読む</summary>
        protected abstract DataTable GetTaisho();

        /// <summary>選択行を処理し、作成・更新した伝票の数を返す</summary>
        protected abstract int Shori(List<DataRow> rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery);

        /// <summary>処理後のメッセージ ({0} は伝票の数)</summary>
        protected abstract string KanryoMessage { get; }

        public UserControl GetHeaderLayout() { return _header; }

        protected FormIkkatsuShori GetParentDlg()
        {
            return (FormIkkatsuShori)_header.Parent.Parent.Parent;
        }

        public virtual void InitHeader()
        {
            FormIkkatsuShori parent = GetParentDlg();
            parent.ToolStripMenuItemHyoji.Click += (s, e) => Hyoji();
            parent.ToolStripMenuItemShori.Click += (s, e) => Jikko();
            parent.ToolStripMenuItemAllSelect.Click += (s, e) => Sentaku(true);
            parent.ToolStripMenuItemClearSelected.Click += (s, e) => Sentaku(false);
            _header.Controls.Find("buttonJikko", true).Single().Click += (s, e) => Jikko();
            parent.ToolStripMenuItemTorikeshiHyoji.Visible = false;
            parent.ToolStripMenuItemTorikeshi.Visible = false;
            parent.ToolStripMenuItemShoninHyoji.Visible = false;
            parent.ToolStripMenuItemShonin.Visible = false;
            parent.ToolStripMenuItemShoninTorikeshiHyoji.Visible = false;
            parent.ToolStripMenuItemShoninTorikeshi.Visible = false;
        }

        public virtual void InitMeisai(DataGridView dv)
        {
            _dv = dv;
            dv.AutoGenerateColumns = false;
            dv.AllowUserToAddRows = false;
            dv.Columns.Clear();
            dv.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "ColSentaku", HeaderText = "選択", DataPropertyName = "sentaku", Width = 50 });
            foreach (string[] col in MeisaiColumns)
            {
                var dc = new DataGridViewTextBoxColumn() { Name = "Col" + col[0], HeaderText = col[1], DataPropertyName = col[0], ReadOnly = true };
                dc.DefaultCellStyle.Format = col[2];
                dv.Columns.Add(dc);
            }
        }

        /// <summary>一括処理対象を表示 (全行選択)</summary>
        public void Hyoji()
        {
            try
            {
                _taishoDt = GetTaisho();
                if (!_taishoDt.Columns.Contains("sentaku")) _taishoDt.Columns.Add("sentaku", typeof(bool));
                foreach (DataRow dr in _taishoDt.Rows) dr["sentaku"] = true;
                _dv.DataSource = _taishoDt;
                if (_taishoDt.Rows.Count == 0)
                {
                    MessageBox.Show("処理対象がありません。", Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (ApplicationException ex)
            {
                // 条件・取込データの誤り
                _taishoDt = null;
                _dv.DataSource = null;
                MessageBox.Show(ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Sentaku(bool sentaku)
        {
            if (_taishoDt == null) return;
            _dv.EndEdit();
            foreach (DataRow dr in _taishoDt.Rows) dr["sentaku"] = sentaku;
        }

        /// <summary>選択行の一括処理を実行し、作成・更新した伝票の数を返す</summary>
        public int Jikko()
        {
            try
            {
                _dv.EndEdit();
                List<DataRow> rows = _taishoDt == null ? new List<DataRow>() : _taishoDt.AsEnumerable().Where(x => x["sentaku"] is bool b && b).ToList();
                if (rows.Count == 0)
                {
                    MessageBox.Show("処理対象がありません。「一括処理対象を表示」で対象を表示して選択してください。", Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return 0;
                }
                if (MessageBox.Show(string.Format("選択した{0}行の{1}を実行します。よろしいですか？", rows.Count, Title), Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return 0;
                }
                int count = DbAccess.GetInstance().TransactionExecute((execQuery, execNonQuery) => Shori(rows, execQuery, execNonQuery));
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Etsuran, string.Format(KanryoMessage, count), 1);
                MessageBox.Show(string.Format(KanryoMessage, count), Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // 処理した対象は一覧から外す (表示し直すと残りの対象が出る)
                _taishoDt = null;
                _dv.DataSource = null;
                return count;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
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
            foreach (var grp in rows.GroupBy(x => x["shiiresakicd"].ToString()))
            {
                decimal hatchuNo = Convert.ToDecimal(execQuery("Hatchu.GetHatchuNo", new Dictionary<string, object>()).Rows[0][0]);
                var juchuNos = grp.Select(x => x["juchuno"]).Distinct().ToList();
                var projectCds = grp.Select(x => x["projectcd"]).Distinct().ToList();
                var denpyo = new Dictionary<string, object>
                {
                    { "hatchuno", hatchuNo }, { "hatchubi", hatchubi }, { "shiiresakicd", grp.Key }, { "hatchushubetsukb", hatchushubetsukb },
                    { "juchuno", juchuNos.Count == 1 ? juchuNos[0] : DBNull.Value }, { "projectcd", projectCds.Count == 1 ? projectCds[0] : DBNull.Value },
                    { "userid", UserId }
                };
                if (execNonQuery("IkkatsuShori.InsertHatchuDenpyo", denpyo) <= 0)
                {
                    throw new ApplicationException(string.Format("仕入先CD {0} がマスタにありません。", grp.Key));
                }
                int gyoNo = 0;
                foreach (DataRow dr in grp)
                {
                    var meisai = new Dictionary<string, object>
                    {
                        { "hatchuno", hatchuNo }, { "gyono", ++gyoNo }, { "hinmokucd", dr["hinmokucd"] }, { "suryo", dr["suryo"] }, { "tanka", dr["tanka"] },
                        { "nokibi", dr["nokibi"] }, { "userid", UserId },
                        { "hinmokumei", dr.Table.Columns.Contains("hinmokumei") ? dr["hinmokumei"] : DBNull.Value },
                        { "nisugatacd", dr.Table.Columns.Contains("nisugatacd") ? dr["nisugatacd"] : DBNull.Value },
                        { "tanicd", dr.Table.Columns.Contains("tanicd") ? dr["tanicd"] : DBNull.Value }
                    };
                    execNonQuery("IkkatsuShori.InsertHatchuMeisai", meisai);
                    meisaiDone?.Invoke(dr, hatchuNo);
                }
                execQuery("Hatchu.InsertRireki", new Dictionary<string, object> { { "hatchuno", hatchuNo }, { "koshinuserid", UserId } });
                hatchuNos.Add(hatchuNo);
            }
            return hatchuNos;
        }
    }
}
