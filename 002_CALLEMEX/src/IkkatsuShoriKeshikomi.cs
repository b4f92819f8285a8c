/*
 * Applies the unapplied balance of one displayed receipt or payment document to the billing or
 * payment rows in the grid. A derived class passes in the names, the SQL key stems and the
 * document type code, and implements Hyoji, which fills _denpyo and _dv for the execute handler to
 * read. Executing takes a lock row for this document and writes one Keshikomi insert and one
 * counterpart update per grid row within one TransactionExecute call. It then releases the lock in
 * every case, logs the count and redisplays.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 入金消込・出金消込の共通部分: 表示した入金・出金の未消込額を明細の請求・支払に消し込む
    /// </summary>
    public abstract class IkkatsuShoriKeshikomi : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        protected DataGridView _dv;

        /// <summary>表示中の入金・出金 (対象入金・出金情報)</summary>
        protected DataRow _denpyo;

        /// <summary>入金・出金と消込先 (請求・支払) の名前、SQL・列名の元 (Nyukin・Seikyu など)、伝票種類CD</summary>
        private readonly string _mei, _aiteMei, _key, _aiteKey, _denpyoShuruiCd;

        /// <summary>
        /// _key and _aiteKey serve both as SQL statement prefixes (_key + "Keshikomi.Insert") and,
        /// lowercased, as column-name stems, e.g. "Nyukin" gives "nyukingaku" and "nyukinno", so
        /// their spelling must match both the statements and the query columns.
        /// </summary>
        protected IkkatsuShoriKeshikomi(string mei, string aiteMei, string key, string aiteKey, string denpyoShuruiCd)
        {
            _mei = mei;
            _aiteMei = aiteMei;
            _key = key;
            _aiteKey = aiteKey;
            _denpyoShuruiCd = denpyoShuruiCd;
        }

        #region -- バッチ処理共通
        public abstract string GetKinoCd();
        public abstract string Title { get; }
        public abstract UserControl GetHeaderLayout();
        public abstract void InitHeader();

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { _dv = dv; HeaderIkkatsuShoriJoken.InitGrid(dv); }
        #endregion

        protected void ToolStripMenuItemHyoji_Click(object sender, EventArgs e)
        {
            try
            {
                Hyoji();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>入金・出金Noの伝票を対象情報に、その消込対象を明細に表示する</summary>
        protected abstract void Hyoji();

        /// <summary>入金・出金のうちまだ消し込んでいない額</summary>
        protected decimal GetMitorokukin()
        {
            // The unapplied amount is <key>gaku minus keshikomigaku of the displayed row, e.g.
            // 100,000 received with 30,000 applied gives 70,000. Both columns must hold decimals,
            // or the cast throws.
            return (decimal)_denpyo[_key.ToLower() + "gaku"] - (decimal)_denpyo["keshikomigaku"];
        }

        /// <summary>
        /// 表示中の入金・出金の未消込額を、明細の請求・支払に上から順に消し込む
        /// </summary>
        protected void ToolStripMenuItemShori_Click(object sender, EventArgs e)
        {
            try
            {
                if (_denpyo == null)
                {
                    throw new ApplicationException(string.Format("消し込む{0}を表示してください。", _mei));
                }
                decimal denpyoNo = (decimal)_denpyo[_key.ToLower() + "no"];
                decimal zan = GetMitorokukin();
                if (zan <= 0)
                {
                    throw new ApplicationException(string.Format("未消込の{0}額がありません。", _mei));
                }
                if (MessageBox.Show(string.Format("{0}No.{1}の{2:#,0}円を{3}に消し込みます。よろしいですか？", _mei, denpyoNo, zan, _aiteMei), Title,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                var rows = ((DataTable)_dv.DataSource).Rows;
                DbAccess dba = DbAccess.GetInstance();
                // The lock is keyed by document type and this document's No, with TokuisakiCd a
                // single space. If InsertHaita affects no rows, another session holds this
                // document and nothing is written.
                CommonDbFunc.HaitaInfo haita = new CommonDbFunc.HaitaInfo();
                haita.HaitaKb = CommonDbFunc.EnumHaitaKb.DenpyoNyuryoku;
                haita.DenpyoShuruiCd = _denpyoShuruiCd;
                haita.DenpyoNo = new decimal[] { denpyoNo };
                haita.TokuisakiCd = " ";
                haita.KinoCd = GetKinoCd();
                if (dba.TransactionExecute((execq, execnonq) => CommonDbFunc.InsertHaita(execq, execnonq, haita)) <= 0)
                {
                    throw new ApplicationException(string.Format("他のユーザーがこの{0}を更新中です。しばらくしてから再度実行してください。", _mei));
                }
                int count;
                try
                {
                    count = dba.TransactionExecute((execQuery, execNonQuery) =>
                    {
                        int n = 0;
                        foreach (DataRow row in rows)
                        {
                            // Each row takes the smaller of the remaining balance and its own
                            // mikeshikomigaku, in grid order. For example, 70,000 over rows of
                            // 50,000 and 40,000 applies 50,000 and then 20,000. Zan is then 0, so
                            // later rows get 0, are skipped and are not counted.
                            decimal gaku = Math.Min(zan, (decimal)row["mikeshikomigaku"]);
                            if (gaku <= 0) continue;
                            var param = new Dictionary<string, object> { { _key.ToLower() + "no", denpyoNo }, { _aiteKey.ToLower() + "no", row[_aiteKey.ToLower() + "no"] },
                                { "keshikomigaku", gaku }, { "userid", CommonInfo.GetInstance().LoginUserId } };
                            execNonQuery(_key + "Keshikomi.Insert", param);
                            execNonQuery(_key + "Keshikomi.Update" + _aiteKey, param);
                            // zan is the captured local, so after the transaction it holds the
                            // remainder shown in the closing message.
                            zan -= gaku;
                            n++;
                        }
                        return n;
                    });
                }
                finally
                {
                    // This runs in finally so that a failure while applying still releases the
                    // document lock.
                    dba.TransactionExecute((execq, execnonq) => CommonDbFunc.DeleteHaita(execq, execnonq, haita));
                }
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("{0} {1}No.{2}", Title, _mei, denpyoNo), count);
                Hyoji();
                MessageBox.Show(count == 0 ? string.Format("消し込む{0}がありません。", _aiteMei) : string.Format("{0}件の{1}に消し込みました。未消込額は{2:#,0}円です。", count, _aiteMei, zan),
                    Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
