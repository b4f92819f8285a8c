using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 入金消込
    /// </summary>
    public class IkkatsuShoriNyukinKeshikomi : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        private HeaderNyukinKeshikomi _header = new HeaderNyukinKeshikomi();

        private DataGridView _dv;

        /// <summary>表示中の入金 (対象入金情報)</summary>
        private DataRow _nyukin;

        #region -- バッチ処理共通
        public string GetKinoCd() { return "G000000002"; }
        public string Title { get { return "入金消込"; } }

        public UserControl GetHeaderLayout() { return _header; }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader()
        {
            _header.dateTimePickerNyukinYoteibiFr.Value = CommonFuncs.GetDateTruncDay(DateTime.Today.AddYears(-1));
            _header.dateTimePickerNyukinYoteibiTo.Value = CommonFuncs.GetLastMonthDate(DateTime.Today.AddMonths(6));
            HeaderIkkatsuShoriJoken.InitMenu(_header, "入金消込を実行", ToolStripMenuItemHyoji_Click, ToolStripMenuItemShori_Click);
        }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { _dv = dv; HeaderIkkatsuShoriJoken.InitGrid(dv); }
        #endregion

        private void ToolStripMenuItemHyoji_Click(object sender, EventArgs e)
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

        /// <summary>
        /// 入金Noの入金を対象入金情報に、その得意先の消込対象の請求を明細に表示する
        /// </summary>
        private void Hyoji()
        {
            decimal nyukinNo;
            if (!decimal.TryParse(_header.textBoxNyukinNoFr.Text, out nyukinNo))
            {
                throw new ApplicationException("入金Noを入力してください。");
            }
            DbAccess dba = DbAccess.GetInstance();
            DataTable dtNk = dba.ExecuteQuery("NyukinKeshikomi.GetNyukin", new Dictionary<string, object> { { "nyukinno", nyukinNo } });
            if (dtNk.Rows.Count == 0)
            {
                throw new ApplicationException(string.Format("入金No.{0}の入金がありません。", nyukinNo));
            }
            _nyukin = dtNk.Rows[0];
            _header.textBoxLoadNkNyukinbi.Text = string.Format("{0:yyyy/MM/dd}", _nyukin["nyukinbi"]);
            _header.textBoxLoadNkKingaku.Text = string.Format("{0:#,0}", _nyukin["nyukingaku"]);
            _header.textBoxLoadNkKeshikomiZumi.Text = string.Format("{0:#,0}", _nyukin["keshikomigaku"]);
            _header.textBoxLoadNkMitorokukin.Text = string.Format("{0:#,0}", GetMitorokukin());
            _header.textBoxLoadNkTokuisakimei.Text = _nyukin["tokuisakimei"].ToString();
            _header.textBoxLoadNkProject.Text = _nyukin["projectmei"].ToString();
            _header.textBoxLoadNkBusho.Text = _nyukin["bushomei"].ToString();
            _header.textBoxLoadNkTantosha.Text = _nyukin["usermei"].ToString();
            _header.textBoxLoadNkBiko.Text = _nyukin["biko"].ToString();
            _header.textBoxLoadNkShanaiBiko.Text = _nyukin["shanaibiko"].ToString();

            DataTable dt = dba.ExecuteQuery("NyukinKeshikomi.GetSeikyu", new Dictionary<string, object> {
                { "nyukinno", nyukinNo },
                { "tokuisakicd", _nyukin["tokuisakicd"].ToString() },
                { "nyukinyoteibifr", _header.dateTimePickerNyukinYoteibiFr.Value.Date },
                { "nyukinyoteibito", _header.dateTimePickerNyukinYoteibiTo.Value.Date },
                { "keshikomizumi", _header.checkBoxKeshikomiZumi.Checked ? "1" : "0" },
                { "projectcd", _header.textBoxProjectCd.Text.Trim() },
                { "tokuisakitantosha", _header.textBoxTokuisakiTantosha.Text.Trim() },
                { "uriagetantosha", _header.textBoxUriageTantosha.Text.Trim() },
                { "uriagebusho", _header.textBoxUriageBusho.Text.Trim() } });
            HeaderIkkatsuShoriJoken.ShowGrid(_dv, dt, "請求No", "請求区分", "請求締日", "入金予定日", "請求額", "消込済額", "未消込額", "この入金の消込額");
        }

        /// <summary>入金のうちまだ消し込んでいない額</summary>
        private decimal GetMitorokukin()
        {
            return (decimal)_nyukin["nyukingaku"] - (decimal)_nyukin["keshikomigaku"];
        }

        /// <summary>
        /// 表示中の入金の未消込額を、明細の請求に上から順に消し込む
        /// </summary>
        private void ToolStripMenuItemShori_Click(object sender, EventArgs e)
        {
            try
            {
                if (_nyukin == null)
                {
                    throw new ApplicationException("消し込む入金を表示してください。");
                }
                decimal zan = GetMitorokukin();
                if (zan <= 0)
                {
                    throw new ApplicationException("未消込の入金額がありません。");
                }
                if (MessageBox.Show(string.Format("入金No.{0}の{1:#,0}円を請求に消し込みます。よろしいですか？", _nyukin["nyukinno"], zan), Title,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                decimal nyukinNo = (decimal)_nyukin["nyukinno"];
                var rows = ((DataTable)_dv.DataSource).Rows;
                DbAccess dba = DbAccess.GetInstance();
                CommonDbFunc.HaitaInfo haita = new CommonDbFunc.HaitaInfo();
                haita.HaitaKb = CommonDbFunc.EnumHaitaKb.DenpyoNyuryoku;
                haita.DenpyoShuruiCd = NyuryokuModelNyukin.DenpyoShuruiCd;
                haita.DenpyoNo = new decimal[] { nyukinNo };
                haita.TokuisakiCd = " ";
                haita.KinoCd = GetKinoCd();
                if (dba.TransactionExecute((execq, execnonq) => CommonDbFunc.InsertHaita(execq, execnonq, haita)) <= 0)
                {
                    throw new ApplicationException("他のユーザーがこの入金を更新中です。しばらくしてから再度実行してください。");
                }
                int count;
                try
                {
                    count = dba.TransactionExecute((execQuery, execNonQuery) =>
                    {
                        int n = 0;
                        foreach (DataRow row in rows)
                        {
                            decimal gaku = Math.Min(zan, (decimal)row["mikeshikomigaku"]);
                            if (gaku <= 0) continue;
                            var param = new Dictionary<string, object> { { "nyukinno", nyukinNo }, { "seikyuno", row["seikyuno"] },
                                { "keshikomigaku", gaku }, { "userid", CommonInfo.GetInstance().LoginUserId } };
                            execNonQuery("NyukinKeshikomi.Insert", param);
                            execNonQuery("NyukinKeshikomi.UpdateSeikyu", param);
                            zan -= gaku;
                            n++;
                        }
                        return n;
                    });
                }
                finally
                {
                    dba.TransactionExecute((execq, execnonq) => CommonDbFunc.DeleteHaita(execq, execnonq, haita));
                }
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("入金消込 入金No.{0}", nyukinNo), count);
                Hyoji();
                MessageBox.Show(count == 0 ? "消し込む請求がありません。" : string.Format("{0}件の請求に消し込みました。未消込額は{1:#,0}円です。", count, zan),
                    Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
