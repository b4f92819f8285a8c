/*
 * Collection schedule: runs Report.KaishuYoteihyo for the header period, then adds a subtotal per
 * collection date and a grand total of counts and amounts. The protected constructor lets a
 * derived report reuse everything under its own function code and title.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 回収予定表: 売上を得意先の締日で締め、入金予定 (締日から月数・日、または日数) が期間内のものを回収予定日・得意先ごとに合計
    /// </summary>
    public class ReportKaishuYoteihyoModel : ReportModelBase<HeaderReportDenpyo>
    {
        public ReportKaishuYoteihyoModel() : this("J000000004", "回収予定表")
        {
        }

        protected ReportKaishuYoteihyoModel(string kinoCd, string title) : base(kinoCd, title)
        {
            // Relabels the shared period picker so that the period reads as expected collection
            // dates.
            this._header.labelKikan.Text = "回収予定日";
        }

        /// <summary>
        /// The name is fixed here because the default rule would give the derived class a different
        /// query name, Report.KaishuYoteihyoTantobetsu.
        /// </summary>
        protected override string SqlName => "Report.KaishuYoteihyo";

        /// <summary>
        /// Sent through ExecuteQueryVarStatement to replace ★1★, which sets the row order. The
        /// first field matches the first subtotal key: GroupBy collects all rows with the same key
        /// wherever they sit, so sorting by that key keeps the output in query order.
        /// </summary>
        protected override string Replace1 => "kaishuyoteibi, tokuisakicd, shimebi";

        protected override string[] ShokeiKeys => new string[] { "kaishuyoteibi" };

        protected override string[] GokeiFields => new string[] { "uriagekensu", "zeinukikingaku", "shohizeigaku", "kaishuyoteigaku" };

        protected override string[,] Columns => new string[,] {
            { "kubun", "" }, { "kaishuyoteibi", "回収予定日" }, { "tokuisakicd", "得意先CD" }, { "tokuisakimei", "得意先名" },
            { "tantoshaid", "担当者ID" }, { "tantoshamei", "担当者" }, { "shimebi", "締日" }, { "nyukinyoteikbmei", "入金予定区分" },
            { "uriagekensu", "売上件数" }, { "zeinukikingaku", "税抜金額" }, { "shohizeigaku", "消費税額" }, { "kaishuyoteigaku", "回収予定額" } };
    }
}
