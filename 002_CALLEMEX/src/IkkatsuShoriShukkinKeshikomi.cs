/*
 * Matches one disbursement against outstanding payments. The constructor passes fixed labels,
 * query prefixes and the disbursement slip type to IkkatsuShoriKeshikomi. InitHeader sets a
 * default due-date range and wires the display and run menu items. Hyoji loads the disbursement
 * named in the header into _denpyo, fills the read-only boxes, then lists that supplier's payments
 * with the filter fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 出金消込
    /// </summary>
    public class IkkatsuShoriShukkinKeshikomi : IkkatsuShoriKeshikomi
    {
        public IkkatsuShoriShukkinKeshikomi() : base("出金", "支払", "Shukkin", "Shiharai", NyuryokuModelShukkin.DenpyoShuruiCd) { }

        private HeaderShukkinKeshikomi _header = new HeaderShukkinKeshikomi();

        #region -- バッチ処理共通
        public override string GetKinoCd() { return "H000000003"; }
        public override string Title { get { return "出金消込"; } }

        public override UserControl GetHeaderLayout() { return _header; }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public override void InitHeader()
        {
            // The range starts from the date CommonFuncs.GetDateTruncDay gives for one year ago
            // and ends at the date CommonFuncs.GetLastMonthDate gives for six months ahead.
            _header.dateTimePickerShukkinYoteibiFr.Value = CommonFuncs.GetDateTruncDay(DateTime.Today.AddYears(-1));
            _header.dateTimePickerShukkinYoteibiTo.Value = CommonFuncs.GetLastMonthDate(DateTime.Today.AddMonths(6));
            HeaderIkkatsuShoriJoken.InitMenu(_header, "出金消込を実行", ToolStripMenuItemHyoji_Click, ToolStripMenuItemShori_Click);
        }
        #endregion

        /// <summary>
        /// 出金Noの出金を対象出金情報に、その仕入先の消込対象の支払を明細に表示する
        /// </summary>
        protected override void Hyoji()
        {
            decimal shukkinNo;
            // The number is parsed with the current culture. An empty or non-numeric box throws,
            // and the exception leaves Hyoji uncaught.
            if (!decimal.TryParse(_header.textBoxShukkinNoFr.Text, out shukkinNo))
            {
                throw new ApplicationException("出金Noを入力してください。");
            }
            DbAccess dba = DbAccess.GetInstance();
            DataTable dtNk = dba.ExecuteQuery("ShukkinKeshikomi.GetShukkin", new Dictionary<string, object> { { "shukkinno", shukkinNo } });
            // No matching row throws; otherwise only the first row is used.
            if (dtNk.Rows.Count == 0)
            {
                throw new ApplicationException(string.Format("出金No.{0}の出金がありません。", shukkinNo));
            }
            // Stored before GetMitorokukin is called below, and kept for the later run.
            _denpyo = dtNk.Rows[0];
            // The amounts are formatted with thousands separators and no decimals.
            _header.textBoxLoadSkShukkinbi.Text = string.Format("{0:yyyy/MM/dd}", _denpyo["shukkinbi"]);
            _header.textBoxLoadSkKingaku.Text = string.Format("{0:#,0}", _denpyo["shukkingaku"]);
            _header.textBoxLoadSkKeshikomiZumi.Text = string.Format("{0:#,0}", _denpyo["keshikomigaku"]);
            _header.textBoxLoadSkMitorokukin.Text = string.Format("{0:#,0}", GetMitorokukin());
            _header.textBoxLoadSkShiiresakimei.Text = _denpyo["shiiresakimei"].ToString();
            _header.textBoxLoadSkProject.Text = _denpyo["projectmei"].ToString();
            _header.textBoxLoadSkBusho.Text = _denpyo["bushomei"].ToString();
            _header.textBoxLoadSkTantosha.Text = _denpyo["usermei"].ToString();
            _header.textBoxLoadSkBiko.Text = _denpyo["biko"].ToString();
            _header.textBoxLoadSkShanaiBiko.Text = _denpyo["shanaibiko"].ToString();

            // The supplier comes from the loaded disbursement, not from a header box. The checkbox
            // is sent as "1" or "0", and blank text filters are sent as empty strings.
            DataTable dt = dba.ExecuteQuery("ShukkinKeshikomi.GetShiharai", new Dictionary<string, object> {
                { "shukkinno", shukkinNo },
                { "shiiresakicd", _denpyo["shiiresakicd"].ToString() },
                { "shukkinyoteibifr", _header.dateTimePickerShukkinYoteibiFr.Value.Date },
                { "shukkinyoteibito", _header.dateTimePickerShukkinYoteibiTo.Value.Date },
                { "keshikomizumi", _header.checkBoxKeshikomiZumi.Checked ? "1" : "0" },
                { "projectcd", _header.textBoxProjectCd.Text.Trim() },
                { "shiiresakitantosha", _header.textBoxShiiresakiTantosha.Text.Trim() },
                { "shiiretantosha", _header.textBoxShiireTantosha.Text.Trim() },
                { "shiirebusho", _header.textBoxShiireBusho.Text.Trim() } });
            HeaderIkkatsuShoriJoken.ShowGrid(_dv, dt, "支払No", "支払締日", "支払予定日", "支払額", "消込済額", "未消込額", "この出金の消込額");
        }
    }
}
