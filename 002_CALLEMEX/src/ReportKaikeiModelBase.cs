/*
 * Shared pieces for the accounting reports. One is a header that adds account-code and
 * partner-code text boxes. ReportKaikeiModelBase extends the header parameters with the
 * fiscal-year start date kishubi, worked out from the period start. ReportMotochoModelBase builds
 * on it for ledger reports: it sends every one to Report.Motocho, tells the query the account-name
 * pattern and whether to split by partner, and switches its column layout to match.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 会計の帳票のヘッダ (期間・勘定科目・取引先): 仕訳帳、総勘定元帳、売掛帳・買掛帳、現金・預金出納帳、売掛・買掛元帳
    /// </summary>
    public class HeaderReportKaikei : HeaderReport
    {
        /// <summary>
        /// These public fields hold the two text boxes that AddTextBox created, so derived code can
        /// reach the added filter inputs directly.
        /// </summary>
        public TextBox textBoxKamokuCd;
        public TextBox textBoxTorihikisakiCd;

        public HeaderReportKaikei()
        {
            textBoxKamokuCd = AddTextBox("KamokuCd", "勘定科目CD");
            textBoxTorihikisakiCd = AddTextBox("TorihikisakiCd", "取引先CD");
        }
    }

    /// <summary>
    /// 会計の帳票共通: 伝票の仕訳 (view_shiwake、科目ごとは view_kanjo) を読む。
    /// 期間の開始日を含む会計年度の期首 (CommonInfo.KishuTsuki の月の1日) を kishubi として渡す:
    /// 資産・負債・純資産の科目は期首より前からの累計、収益・費用の科目は期首からの累計で残高を出す
    /// </summary>
    public abstract class ReportKaikeiModelBase<THeader> : ReportModelBase<THeader> where THeader : UserControl, new()
    {
        protected ReportKaikeiModelBase(string kinoCd, string title) : base(kinoCd, title)
        {
        }

        protected override Dictionary<string, object> GetHeaderParam()
        {
            Dictionary<string, object> param = base.GetHeaderParam();
            // This requires the header to supply "kikanfr" as a DateTime; a missing key throws.
            // Assigning through the indexer means a header that already produced kishubi gets
            // overwritten instead of throwing.
            param["kishubi"] = CommonFuncs.GetKishuDate((System.DateTime)param["kikanfr"]);
            return param;
        }
    }

    /// <summary>
    /// 元帳の帳票共通 ("Report.Motocho"): 科目名が KamokuMei に合う科目 (取引先別なら科目・取引先) ごとに、
    /// 期間の前の残高を繰越の行、期間の仕訳を相手科目と借方・貸方の行にして残高 (資産・費用は借方-貸方、負債・純資産・収益は貸方-借方) を積む
    /// </summary>
    public abstract class ReportMotochoModelBase : ReportKaikeiModelBase<HeaderReportKaikei>
    {
        protected ReportMotochoModelBase(string kinoCd, string title) : base(kinoCd, title)
        {
        }

        /// <summary>対象の勘定科目名 (like のパターン)</summary>
        protected virtual string KamokuMei => "%";

        /// <summary>取引先別に残高を出すか</summary>
        protected virtual bool TorihikisakiBetsu => false;

        protected override string SqlName => "Report.Motocho";

        /// <summary>
        /// The partner layout starts with the partner code and name (hojocd, hojomei) before the
        /// account. The other layout puts the partner (torihikisakicd, torihikisakimei) after the
        /// contra account. The flag and the columns must agree, because the query gets the same
        /// flag.
        /// </summary>
        protected override string[,] Columns => this.TorihikisakiBetsu
            ? new string[,] {
                { "hojocd", "取引先CD" }, { "hojomei", "取引先名" }, { "kamokucd", "科目CD" }, { "kamokumei", "勘定科目" }, { "denpyobi", "日付" },
                { "denpyokb", "伝票" }, { "denpyono", "伝票No" }, { "gyono", "行No" }, { "aitekamokumei", "相手科目" }, { "tekiyo", "摘要" },
                { "karikatagaku", "借方" }, { "kashikatagaku", "貸方" }, { "zandaka", "残高" } }
            : new string[,] {
                { "kamokucd", "科目CD" }, { "kamokumei", "勘定科目" }, { "denpyobi", "日付" }, { "denpyokb", "伝票" }, { "denpyono", "伝票No" },
                { "gyono", "行No" }, { "aitekamokumei", "相手科目" }, { "torihikisakicd", "取引先CD" }, { "torihikisakimei", "取引先名" }, { "tekiyo", "摘要" },
                { "karikatagaku", "借方" }, { "kashikatagaku", "貸方" }, { "zandaka", "残高" } };

        protected override Dictionary<string, object> GetHeaderParam()
        {
            Dictionary<string, object> param = base.GetHeaderParam();
            param["kamokumei"] = this.KamokuMei;
            // The flag is passed as the string "1" or "0", not as a bool.
            param["torihikisakibetsu"] = this.TorihikisakiBetsu ? "1" : "0";
            return param;
        }
    }
}
