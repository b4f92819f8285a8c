/*
 * Turns selected purchase orders into purchase slips, one slip per order. The base class supplies
 * the period parameters, the header and the grid. GetColumns defines the grid layout, GetTaisho
 * lists candidate orders, and Shori writes each chosen order with the delegates it is given.
 */
using System;
using System.Data;
using System.Linq;

namespace CALLEMEX
{
    /// <summary>
    /// 仕入作成
    /// 発注日が対象日の範囲の発注のうち、まだ仕入になっていない明細から発注ごとに仕入伝票を作る
    /// (仕入明細の発注No・発注明細CDに元の発注明細を記録する)。
    /// </summary>
    public class IkkatsuShoriShiireSakusei : IkkatsuShoriKikanBase
    {
        #region -- バッチ処理共通
        public override string GetKinoCd() { return "D000000002"; }
        public override string Title { get { return "仕入作成"; } }
        #endregion

        /// <summary>
        /// Each entry gives a column name, header text, data field and, for some, a display format.
        /// </summary>
        protected override string[][] GetColumns()
        {
            return new[]
            {
                new[] { "ColHatchuNo", "発注No", "hatchuno" },
                new[] { "ColHatchubi", "発注日", "hatchubi", "yyyy/MM/dd" },
                new[] { "ColShiiresakiCd", "仕入先CD", "shiiresakicd" },
                new[] { "ColShiiresakimei", "仕入先名", "shiiresakimei" },
                new[] { "ColKensu", "明細数", "kensu", "#,0" },
                new[] { "ColKingaku", "金額", "kingaku", "#,0" },
            };
        }

        protected override DataTable GetTaisho()
        {
            return DbAccess.GetInstance().ExecuteQuery("IkkatsuShiire.GetHatchuTaisho", KikanParam());
        }

        /// <summary>
        /// All orders share the processing date read once here. For each row a new slip number is
        /// fetched, the detail insert runs before the header insert, and history is written last.
        /// Because of the || a zero-row detail insert skips the header insert and throws.
        /// </summary>
        protected override int Shori(DataRow[] rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            DateTime shiirebi = _header.dateTimePickerShoribi.Value.Date;
            foreach (DataRow dr in rows)
            {
                decimal shiireNo = Convert.ToDecimal(execQuery("Shiire.GetShiireNo", Param()).Rows[0][0]);
                var param = Param("shiireno", shiireNo, "hatchuno", dr["hatchuno"], "shiirebi", shiirebi);
                if (execNonQuery("IkkatsuShiire.InsertMeisaiHatchu", param) <= 0 || execNonQuery("IkkatsuShiire.InsertDenpyoHatchu", param) <= 0)
                {
                    throw new ApplicationException(string.Format("発注No.{0} は他のユーザーが仕入にしました。対象を表示しなおしてください。", dr["hatchuno"]));
                }
                execQuery("Shiire.InsertRireki", param);
            }
            // The result is the number of rows passed in, since any order that cannot be written
            // throws instead.
            return rows.Length;
        }
    }
}
