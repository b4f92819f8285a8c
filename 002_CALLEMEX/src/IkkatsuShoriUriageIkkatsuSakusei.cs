/*
 * Creates one sales slip for each order row passed in, dated with the header's processing date.
 * For each order it takes a fresh sales number, copies the order lines and then the order header
 * into sales rows, flags the order, and writes sales and order history. GetTaisho supplies the
 * candidate orders for the period.
 */
using System;
using System.Data;

namespace CALLEMEX
{
    /// <summary>
    /// 売上一括作成
    /// 受注日が対象日の範囲の受注のうち、出荷済・納品済で未売上の明細から受注ごとに売上伝票を作り、
    /// その受注明細を売上済にする。
    /// </summary>
    public class IkkatsuShoriUriageIkkatsuSakusei : IkkatsuShoriKikanBase
    {
        #region -- バッチ処理共通
        public override string GetKinoCd() { return "E000000002"; }
        public override string Title { get { return "売上一括作成"; } }
        protected override string ShoriMei => "売上作成";
        #endregion

        protected override string[][] GetColumns()
        {
            return new[]
            {
                new[] { "ColJuchuNo", "受注No", "juchuno" },
                new[] { "ColJuchubi", "受注日", "juchubi", "yyyy/MM/dd" },
                new[] { "ColTokuisakiCd", "得意先CD", "tokuisakicd" },
                new[] { "ColTokuisakimei", "得意先名", "tokuisakimei" },
                new[] { "ColKensu", "明細数", "kensu", "#,0" },
                new[] { "ColKingaku", "金額", "kingaku", "#,0" },
            };
        }

        protected override DataTable GetTaisho()
        {
            return DbAccess.GetInstance().ExecuteQuery("IkkatsuUriage.GetJuchuTaisho", KikanParam());
        }

        protected override int Shori(DataRow[] rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // The time of day is dropped, and every slip in this run gets the same date.
            DateTime uriagebi = _header.dateTimePickerShoribi.Value.Date;
            foreach (DataRow dr in rows)
            {
                // A new number is fetched for each order, so each order becomes its own slip.
                decimal uriageNo = Convert.ToDecimal(execQuery("Uriage.GetUriageNo", Param()).Rows[0][0]);
                var param = Param("uriageno", uriageNo, "juchuno", dr["juchuno"], "uriagebi", uriagebi);
                // The header insert runs only if the line insert affected rows. Zero rows from
                // either insert is reported as another user's sale and throws, which ends the
                // loop.
                if (execNonQuery("IkkatsuUriage.InsertMeisaiJuchu", param) <= 0 || execNonQuery("IkkatsuUriage.InsertDenpyoJuchu", param) <= 0)
                {
                    throw new ApplicationException(string.Format("受注No.{0} は他のユーザーが売上にしました。対象を表示しなおしてください。", dr["juchuno"]));
                }
                // Sales history is written before the order is flagged; order history is written
                // after.
                execQuery("Uriage.InsertRireki", param);
                execNonQuery("IkkatsuUriage.UpdateJuchuUriagezumi", param);
                execQuery("Juchu.InsertRireki", param);
            }
            // Every row counts, since any failure has already thrown.
            return rows.Length;
        }
    }
}
