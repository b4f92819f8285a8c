/*
 * Recalculates unit cost and amount on receipt/issue detail lines, one item at a time. Shori
 * fetches each item's lines with the period parameters and lets Keisan walk them in order. It
 * updates every line Keisan yields, then updates each touched receipt/issue slip once. Keisan is a
 * lazy iterator, so its running quantity and amount advance while Shori writes each result. The
 * pricing method is chosen per item from its calculation code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CALLEMEX
{
    /// <summary>
    /// 在庫単価計算
    /// 品目の在庫単価計算区分(1:総平均法 2:移動平均法 3:最終仕入原価法)で、対象日の範囲の受払明細のうち
    /// 仕入からの入庫以外(出庫・倉庫間移動・その他の入庫)の在庫単価と在庫金額を計算しなおす。
    /// 仕入からの入庫はその仕入単価、期首の在庫は対象日より前の受払の数量と金額から求める。
    /// 在庫金額はシステムマスタの在庫金額端数処理区分で丸める。
    /// </summary>
    public class IkkatsuShoriZaikoTankaKeisan : IkkatsuShoriKikanBase
    {
        #region -- バッチ処理共通
        public override string GetKinoCd() { return "F000000005"; }
        public override string Title { get { return "在庫単価計算"; } }
        protected override bool UseKeijobi => false;
        #endregion

        protected override string[][] GetColumns()
        {
            return new[]
            {
                new[] { "ColHinmokuCd", "品目CD", "hinmokucd" },
                new[] { "ColHinmokumei", "品目名", "hinmokumei" },
                new[] { "ColZaikoTankaKeisanKb", "在庫単価計算区分", "zaikotankakeisankbmei" },
                new[] { "ColKensu", "受払明細数", "kensu", "#,0" },
                new[] { "ColZaikoTanka", "在庫単価(平均)", "zaikotanka", "#,0.00" },
                new[] { "ColZaikoKingaku", "在庫金額(出庫)", "zaikokingaku", "#,0" },
            };
        }

        protected override DataTable GetTaisho()
        {
            return DbAccess.GetInstance().ExecuteQuery("IkkatsuZaikoTanka.GetHinmokuTaisho", KikanParam());
        }

        protected override int Shori(DataRow[] rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            DateTime fr = _header.dateTimePickerFr.Value.Date;
            DateTime to = _header.dateTimePickerTo.Value.Date;
            // A set, so a slip holding lines of several items is updated only once, after all
            // items are done.
            var ukeharaiNos = new HashSet<decimal>();
            foreach (DataRow dr in rows)
            {
                var param = KikanParam();
                param["hinmokucd"] = dr["hinmokucd"];
                DataTable meisai = execQuery("IkkatsuZaikoTanka.GetUkeharaiMeisai", param);
                // The item's standard cost is the last fallback price when no other price can be
                // derived.
                foreach (var kekka in Keisan(meisai.AsEnumerable(), fr, dr["zaikotankakeisankb"].ToString(), Convert.ToDecimal(dr["hyojungenkatanka"])))
                {
                    // The stored amount is quantity times the already rounded price, passed
                    // through Hasushori.
                    execNonQuery("IkkatsuZaikoTanka.UpdateMeisai", Param("ukeharaino", kekka.Item1["ukeharaino"], "meisaicd", kekka.Item1["meisaicd"],
                        "zaikotanka", kekka.Item2, "zaikokingaku", CommonFuncs.Hasushori(Convert.ToDecimal(kekka.Item1["suryo"]) * kekka.Item2)));
                    ukeharaiNos.Add(Convert.ToDecimal(kekka.Item1["ukeharaino"]));
                }
            }
            // 受払伝票を更新して履歴を作る(トリガー insert_r_ukeharai)
            foreach (decimal no in ukeharaiNos)
            {
                execNonQuery("IkkatsuZaikoTanka.UpdateDenpyo", Param("ukeharaino", no));
            }
            // Counts items, not updated lines.
            return rows.Length;
        }

        /// <summary>
        /// 受払明細(日付順、対象日より前を含む)から、対象日以降の仕入入庫以外の明細とその在庫単価を返す。
        /// 明細の zogen は 1:入庫 -1:出庫 0:倉庫間移動、shiirefg は仕入からの入庫
        /// </summary>
        public static IEnumerable<Tuple<DataRow, decimal>> Keisan(IEnumerable<DataRow> meisai, DateTime fr, string keisanKb, decimal hyojunTanka)
        {
            // Materialised because the lines are scanned several times below.
            var list = meisai.ToList();
            decimal suryo = 0, kingaku = 0;
            decimal? saishuTanka = null;
            // A line without a stored amount is valued at quantity times the standard cost.
            Func<DataRow, decimal> kin = x => CommonFuncs.IsNull(x["zaikokingaku"]) ? Convert.ToDecimal(x["suryo"]) * hyojunTanka : Convert.ToDecimal(x["zaikokingaku"]);
            Func<DataRow, bool> isShiire = x => Convert.ToInt32(x["shiirefg"]) == 1;
            // 期首在庫
            foreach (DataRow x in list.Where(x => (DateTime)x["ukeharaibi"] < fr))
            {
                // zogen gives each line its sign, so issues subtract and moves add nothing; e.g.
                // +10 in and -4 out before fr leave an opening quantity of 6.
                suryo += Convert.ToDecimal(x["zogen"]) * Convert.ToDecimal(x["suryo"]);
                kingaku += Convert.ToDecimal(x["zogen"]) * kin(x);
            }
            // Only lines dated on or after fr get prices; earlier lines only build the opening
            // stock.
            var kikan = list.Where(x => (DateTime)x["ukeharaibi"] >= fr).ToList();
            // Purchases from the whole list, including those before fr; only method 3 uses this.
            var shiire = list.Where(isShiire).ToList();
            decimal? kotei = null;
            // Method 1 uses one price for the whole period: (opening amount + period purchase
            // amounts) / (opening quantity + period purchase quantities). E.g. opening 10 worth
            // 1000 plus purchases of 30 worth 3200 give 4200 / 40 = 105.
            if (keisanKb == "1")
            {
                decimal s = suryo + kikan.Where(isShiire).Sum(x => Convert.ToDecimal(x["suryo"]));
                decimal k = kingaku + kikan.Where(isShiire).Sum(kin);
                // Falls back to standard cost when that combined quantity is zero or negative.
                kotei = s > 0 ? k / s : hyojunTanka;
            }
            else if (keisanKb == "3")
            {
                // Method 3 takes the zaikotanka of the last purchase in list order. Any other code
                // leaves kotei null and uses the moving average below.
                kotei = shiire.Any() ? Convert.ToDecimal(shiire.Last()["zaikotanka"]) : hyojunTanka;
            }
            foreach (DataRow x in kikan)
            {
                decimal zogen = Convert.ToDecimal(x["zogen"]);
                decimal s = Convert.ToDecimal(x["suryo"]);
                // Purchases add their quantity and amount without zogen and are not yielded; their
                // price becomes the fallback for later lines.
                if (isShiire(x))
                {
                    suryo += s;
                    kingaku += kin(x);
                    saishuTanka = Convert.ToDecimal(x["zaikotanka"]);
                    continue;
                }
                // Moving average is running amount / running quantity, e.g. 4200 / 40 = 105.00.
                // With no stock on hand it uses the last in-period purchase price, then the
                // standard cost. The result is rounded to 2 places, halves away from zero.
                decimal tanka = Math.Round(kotei ?? (suryo > 0 ? kingaku / suryo : saishuTanka ?? hyojunTanka), 2, MidpointRounding.AwayFromZero);
                suryo += zogen * s;
                // The running amount moves by the rounded line amount, so later averages follow
                // the amounts written to the lines.
                kingaku += zogen * CommonFuncs.Hasushori(s * tanka);
                yield return Tuple.Create(x, tanka);
            }
        }
    }
}
