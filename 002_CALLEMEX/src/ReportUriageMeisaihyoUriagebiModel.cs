/*
 * Defines the sales detail report and serves as the base for the item, staff and customer
 * variants. All four share the query named by SqlName, the columns and the totalled fields. Each
 * variant changes only the code, the title, the Replace1 column list and the subtotal keys.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 売上明細表（売上日別）: 売上日が期間内の売上明細を売上日ごとに小計 (品目別・担当者別・得意先別は並びと小計のキーが違う)
    /// </summary>
    public class ReportUriageMeisaihyoUriagebiModel : ReportModelBase<HeaderReportDenpyo>
    {
        /// <summary>
        /// The public constructor fixes this report's code and title, while subclasses call the
        /// protected constructor with their own. Both paths set the 売上日 label.
        /// </summary>
        public ReportUriageMeisaihyoUriagebiModel() : this("E000000003", "売上明細表（売上日別）")
        {
        }

        protected ReportUriageMeisaihyoUriagebiModel(string kinoCd, string title) : base(kinoCd, title)
        {
            this._header.labelKikan.Text = "売上日";
        }

        protected override string SqlName => "Report.UriageMeisaihyo";

        protected override string Replace1 => "d.uriagebi, d.uriageno, m.gyono";

        protected override string[] ShokeiKeys => new string[] { "uriagebi" };

        protected override string[] GokeiFields => new string[] { "suryo", "kingaku", "shohizeigaku", "genkakingaku", "arari" };

        protected override string[,] Columns => new string[,] {
            { "kubun", "" }, { "uriagebi", "売上日" }, { "uriageno", "売上No" }, { "tokuisakicd", "得意先CD" }, { "tokuisakimei", "得意先名" },
            { "tantoshaid", "担当者ID" }, { "tantoshamei", "担当者" }, { "gyono", "行No" }, { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" },
            { "suryo", "数量" }, { "tanimei", "単位" }, { "tanka", "単価" }, { "kingaku", "金額" }, { "shohizeigaku", "消費税額" },
            { "genkakingaku", "原価金額" }, { "arari", "粗利" } };
    }
}
