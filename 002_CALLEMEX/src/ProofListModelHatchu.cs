/*
 * Configures the purchase order proof list for ProofListModelBase: hatchuno is the key, and there
 * are column sets for order headers and for order lines. Both sets include the supplier code and
 * name, the amount and the consumption tax.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 発注プルーフリスト
    /// </summary>
    public class ProofListModelHatchu : ProofListModelBase<HeaderProofListHatchu>
    {
        public ProofListModelHatchu() : base("C000000006", "発注プルーフリスト")
        {
        }

        protected override string DenpyoNoField => "hatchuno";

        protected override string[,] DenpyoColumns => new string[,] {
            { "hatchuno", "発注No" }, { "hatchubi", "発注日" }, { "shiiresakicd", "仕入先CD" }, { "aitemei", "仕入先名" }, { "projectcd", "プロジェクトCD" }, { "kingaku", "金額" }, { "shohizeigaku", "消費税額" }, { "tantoshaid", "担当者" }, { "bushocd", "部署" }, { "shoninshaid", "承認者" }, { "shoninnichiji", "承認日時" }, { "biko", "備考" }, { "shanaibiko", "社内備考" } };

        /// <summary>
        /// Order lines add a delivery due date (nokibi) after the amounts. The header column set
        /// has no such field.
        /// </summary>
        protected override string[,] MeisaiColumns => new string[,] {
            { "hatchuno", "発注No" }, { "hatchubi", "発注日" }, { "shiiresakicd", "仕入先CD" }, { "aitemei", "仕入先名" }, { "gyono", "行No" }, { "hinmokucd", "品目CD" }, { "hinmokumei", "品名" }, { "suryo", "数量" }, { "tanicd", "単位" }, { "tanka", "単価" }, { "kingaku", "金額" }, { "shohizeigaku", "消費税額" }, { "nokibi", "納期" }, { "meisaibiko", "明細備考" } };
    }
}
