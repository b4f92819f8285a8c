/*
 * Receipt application screen. It gives the base class the receipt/billing names, the Nyukin/Seikyu
 * key stems and the receipt document type code, and implements Hyoji. Hyoji loads the receipt by
 * the entered No into _denpyo, shows its figures in the header and lists that customer's billings
 * within the header filters. The base execute handler then works through that list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 入金消込
    /// </summary>
    public class IkkatsuShoriNyukinKeshikomi : IkkatsuShoriKeshikomi
    {
        /// <summary>
        /// "Nyukin" makes the base read nyukingaku and nyukinno and run NyukinKeshikomi.*
        /// statements, while "Seikyu" makes it read seikyuno from each grid row.
        /// </summary>
        public IkkatsuShoriNyukinKeshikomi() : base("入金", "請求", "Nyukin", "Seikyu", NyuryokuModelNyukin.DenpyoShuruiCd) { }

        private HeaderNyukinKeshikomi _header = new HeaderNyukinKeshikomi();

        #region -- バッチ処理共通
        public override string GetKinoCd() { return "G000000002"; }
        public override string Title { get { return "入金消込"; } }

        public override UserControl GetHeaderLayout() { return _header; }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public override void InitHeader()
        {
            // The due-date filter defaults are derived from today minus one year and today plus
            // six months.
            _header.dateTimePickerNyukinYoteibiFr.Value = CommonFuncs.GetDateTruncDay(DateTime.Today.AddYears(-1));
            _header.dateTimePickerNyukinYoteibiTo.Value = CommonFuncs.GetLastMonthDate(DateTime.Today.AddMonths(6));
            HeaderIkkatsuShoriJoken.InitMenu(_header, "入金消込を実行", ToolStripMenuItemHyoji_Click, ToolStripMenuItemShori_Click);
        }
        #endregion

        /// <summary>
        /// 入金Noの入金を対象入金情報に、その得意先の消込対象の請求を明細に表示する
        /// </summary>
        protected override void Hyoji()
        {
            decimal nyukinNo;
            // Only the From No box is read; empty or non-numeric input stops here before any query
            // runs.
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
            // _denpyo is replaced only after a row is found, so a failed lookup leaves the
            // previous receipt in place.
            _denpyo = dtNk.Rows[0];
            _header.textBoxLoadNkNyukinbi.Text = string.Format("{0:yyyy/MM/dd}", _denpyo["nyukinbi"]);
            _header.textBoxLoadNkKingaku.Text = string.Format("{0:#,0}", _denpyo["nyukingaku"]);
            _header.textBoxLoadNkKeshikomiZumi.Text = string.Format("{0:#,0}", _denpyo["keshikomigaku"]);
            // The unapplied figure shown is the same amount the execute handler starts applying
            // from.
            _header.textBoxLoadNkMitorokukin.Text = string.Format("{0:#,0}", GetMitorokukin());
            _header.textBoxLoadNkTokuisakimei.Text = _denpyo["tokuisakimei"].ToString();
            _header.textBoxLoadNkProject.Text = _denpyo["projectmei"].ToString();
            _header.textBoxLoadNkBusho.Text = _denpyo["bushomei"].ToString();
            _header.textBoxLoadNkTantosha.Text = _denpyo["usermei"].ToString();
            _header.textBoxLoadNkBiko.Text = _denpyo["biko"].ToString();
            _header.textBoxLoadNkShanaiBiko.Text = _denpyo["shanaibiko"].ToString();

            // The receipt's own customer code fixes the billing list, and the checkbox passes "1"
            // or "0". Text filters are trimmed, and empty strings are passed as they are.
            DataTable dt = dba.ExecuteQuery("NyukinKeshikomi.GetSeikyu", new Dictionary<string, object> {
                { "nyukinno", nyukinNo },
                { "tokuisakicd", _denpyo["tokuisakicd"].ToString() },
                { "nyukinyoteibifr", _header.dateTimePickerNyukinYoteibiFr.Value.Date },
                { "nyukinyoteibito", _header.dateTimePickerNyukinYoteibiTo.Value.Date },
                { "keshikomizumi", _header.checkBoxKeshikomiZumi.Checked ? "1" : "0" },
                { "projectcd", _header.textBoxProjectCd.Text.Trim() },
                { "tokuisakitantosha", _header.textBoxTokuisakiTantosha.Text.Trim() },
                { "uriagetantosha", _header.textBoxUriageTantosha.Text.Trim() },
                { "uriagebusho", _header.textBoxUriageBusho.Text.Trim() } });
            HeaderIkkatsuShoriJoken.ShowGrid(_dv, dt, "請求No", "請求区分", "請求締日", "入金予定日", "請求額", "消込済額", "未消込額", "この入金の消込額");
        }
    }
}
