using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 出金消込
    /// </summary>
    public class IkkatsuShoriShukkinKeshikomi : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        private HeaderShukkinKeshikomi _header = new HeaderShukkinKeshikomi();

        private DataGridView _dv;

        /// <summary>表示中の出金 (対象出金情報)</summary>
        private DataRow _shukkin;

        #region -- バッチ処理共通
        public string GetKinoCd() { return "H000000003"; }
        public string Title { get { return "出金消込"; } }

        public UserControl GetHeaderLayout() { return _header; }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader()
        {
            _header.dateTimePickerShukkinYoteibiFr.Value = CommonFuncs.GetDateTruncDay(DateTime.Today.AddYears(-1));
            _header.dateTimePickerShukkinYoteibiTo.Value = CommonFuncs.GetLastMonthDate(DateTime.Today.AddMonths(6));
            HeaderIkkatsuShoriJoken.InitMenu(_header, "出金消込を実行", ToolStripMenuItemHyoji_Click, ToolStripMenuItemShori_Click);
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
        /// 出金Noの出金を対象出金情報に、その仕入先の消込対象の支払を明細に表示する
        /// </summary>
        private void Hyoji()
        {
            decimal shukkinNo;
            if (!decimal.TryParse(_header.textBoxShukkinNoFr.Text, out shukkinNo))
            {
                throw new ApplicationException("出金Noを入力してください。");
            }
            DbAccess dba = DbAccess.GetInstance();
            DataTable dtNk = dba.ExecuteQuery("ShukkinKeshikomi.GetShukkin", new Dictionary<string, object> { { "shukkinno", shukkinNo } });
            if (dtNk.Rows.Count == 0)
            {
                throw new ApplicationException(string.Format("出金No.{0}の出金がありません。", shukkinNo));
            }
            _shukkin = dtNk.Rows[0];
            _header.textBoxLoadSkShukkinbi.Text = string.Format("{0:yyyy/MM/dd}", _shukkin["shukkinbi"]);
            _header.textBoxLoadSkKingaku.Text = string.Format("{0:#,0}", _shukkin["shukkingaku"]);
            _header.textBoxLoadSkKeshikomiZumi.Text = string.Format("{0:#,0}", _shukkin["keshikomigaku"]);
            _header.textBoxLoadSkMitorokukin.Text = string.Format("{0:#,0}", GetMitorokukin());
            _header.textBoxLoadSkShiiresakimei.Text = _shukkin["shiiresakimei"].ToString();
            _header.textBoxLoadSkProject.Text = _shukkin["projectmei"].ToString();
            _header.textBoxLoadSkBusho.Text = _shukkin["bushomei"].ToString();
            _header.textBoxLoadSkTantosha.Text = _shukkin["usermei"].ToString();
            _header.textBoxLoadSkBiko.Text = _shukkin["biko"].ToString();
            _header.textBoxLoadSkShanaiBiko.Text = _shukkin["shanaibiko"].ToString();

            DataTable dt = dba.ExecuteQuery("ShukkinKeshikomi.GetShiharai", new Dictionary<string, object> {
                { "shukkinno", shukkinNo },
                { "shiiresakicd", _shukkin["shiiresakicd"].ToString() },
                { "shukkinyoteibifr", _header.dateTimePickerShukkinYoteibiFr.Value.Date },
                { "shukkinyoteibito", _header.dateTimePickerShukkinYoteibiTo.Value.Date },
                { "keshikomizumi", _header.checkBoxKeshikomiZumi.Checked ? "1" : "0" },
                { "projectcd", _header.textBoxProjectCd.Text.Trim() },
                { "shiiresakitantosha", _header.textBoxShiiresakiTantosha.Text.Trim() },
                { "shiiretantosha", _header.textBoxShiireTantosha.Text.Trim() },
                { "shiirebusho", _header.textBoxShiireBusho.Text.Trim() } });
            HeaderIkkatsuShoriJoken.ShowGrid(_dv, dt, "支払No", "支払締日", "支払予定日", "支払額", "消込済額", "未消込額", "この出金の消込額");
        }

        /// <summary>出金のうちまだ消し込んでいない額</summary>
        private decimal GetMitorokukin()
        {
            return (decimal)_shukkin["shukkingaku"] - (decimal)_shukkin["keshikomigaku"];
        }

        /// <summary>
        /// 表示中の出金の未消込額を、明細の支払に上から順に消し込む
        /// </summary>
        private void ToolStripMenuItemShori_Click(object sender, EventArgs e)
        {
            try
            {
                if (_shukkin == null)
                {
                    throw new ApplicationException("消し込む出金を表示してください。");
                }
                decimal zan = GetMitorokukin();
                if (zan <= 0)
                {
                    throw new ApplicationException("未消込の出金額がありません。");
                }
                if (MessageBox.Show(string.Format("出金No.{0}の{1:#,0}円を支払に消し込みます。よろしいですか？", _shukkin["shukkinno"], zan), Title,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                decimal shukkinNo = (decimal)_shukkin["shukkinno"];
                var rows = ((DataTable)_dv.DataSource).Rows;
                DbAccess dba = DbAccess.GetInstance();
                CommonDbFunc.HaitaInfo haita = new CommonDbFunc.HaitaInfo();
                haita.HaitaKb = CommonDbFunc.EnumHaitaKb.DenpyoNyuryoku;
                haita.DenpyoShuruiCd = NyuryokuModelShukkin.DenpyoShuruiCd;
                haita.DenpyoNo = new decimal[] { shukkinNo };
                haita.TokuisakiCd = " ";
                haita.KinoCd = GetKinoCd();
                if (dba.TransactionExecute((execq, execnonq) => CommonDbFunc.InsertHaita(execq, execnonq, haita)) <= 0)
                {
                    throw new ApplicationException("他のユーザーがこの出金を更新中です。しばらくしてから再度実行してください。");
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
                            var param = new Dictionary<string, object> { { "shukkinno", shukkinNo }, { "shiharaino", row["shiharaino"] },
                                { "keshikomigaku", gaku }, { "userid", CommonInfo.GetInstance().LoginUserId } };
                            execNonQuery("ShukkinKeshikomi.Insert", param);
                            execNonQuery("ShukkinKeshikomi.UpdateShiharai", param);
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
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("出金消込 出金No.{0}", shukkinNo), count);
                Hyoji();
                MessageBox.Show(count == 0 ? "消し込む支払がありません。" : string.Format("{0}件の支払に消し込みました。未消込額は{1:#,0}円です。", count, zan),
                    Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
