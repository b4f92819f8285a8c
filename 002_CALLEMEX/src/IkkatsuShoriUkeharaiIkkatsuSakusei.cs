/*
 * Builds receipt/issue records from purchase and sales slips in the selected period. GetTaisho
 * lists the candidate slips. For each slip row passed in, Shori reads its detail lines through the
 * purchase or sales detail query and inserts them one at a time with
 * IkkatsuUkeharai.InsertUkeharai. It returns how many slips produced a record.
 */
using System;
using System.Data;

namespace CALLEMEX
{
    /// <summary>
    /// 受払一括作成
    /// 伝票日付が対象日の範囲の仕入・売上のうち、まだ受払になっていない伝票の在庫管理品目の明細から、
    /// 伝票ごとに受払伝票を作る(仕入は入庫倉庫へ入庫、売上は出庫倉庫から出庫。DB関数 insertukeharai)。
    /// </summary>
    public class IkkatsuShoriUkeharaiIkkatsuSakusei : IkkatsuShoriKikanBase
    {
        #region -- バッチ処理共通
        public override string GetKinoCd() { return "F000000004"; }
        public override string Title { get { return "受払一括作成"; } }
        protected override string ShoriMei => "受払作成";
        protected override bool UseKeijobi => false;
        #endregion

        /// <summary>
        /// Each entry gives the grid column name, header text, source field and, where present, a
        /// display format.
        /// </summary>
        protected override string[][] GetColumns()
        {
            return new[]
            {
                new[] { "ColDenpyoKbMei", "伝票", "denpyokbmei" },
                new[] { "ColDenpyoNo", "伝票No", "denpyono" },
                new[] { "ColDenpyobi", "伝票日付", "denpyobi", "yyyy/MM/dd" },
                new[] { "ColAiteCd", "取引先CD", "aitecd" },
                new[] { "ColAitemei", "取引先名", "aitemei" },
                new[] { "ColKensu", "明細数", "kensu", "#,0" },
            };
        }

        protected override DataTable GetTaisho()
        {
            return DbAccess.GetInstance().ExecuteQuery("IkkatsuUkeharai.GetDenpyoTaisho", KikanParam());
        }

        protected override int Shori(DataRow[] rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            int kensu = 0;
            foreach (DataRow dr in rows)
            {
                // A slip whose kind code equals the purchase slip kind is handled as a purchase;
                // every other kind is handled as a sale.
                bool shiire = dr["denpyokb"].ToString() == NyuryokuModelShiire.DenpyoShuruiCd;
                DataTable meisai = execQuery(shiire ? "IkkatsuUkeharai.GetShiireMeisai" : "IkkatsuUkeharai.GetUriageMeisai", Param("denpyono", dr["denpyono"]));
                // Starts at 0 for each slip. The number returned by each insert is passed to the
                // next insert of the same slip: with lines L1 and L2, L1 is sent with 0 and L2
                // with the number L1 returned.
                decimal ukeharaiNo = 0;
                foreach (DataRow m in meisai.Rows)
                {
                    // Purchases fill shiireno and the receiving warehouse, sales fill uriageno and
                    // the issuing warehouse, and the other side gets 0 or an empty string. The
                    // note joins kind name and number, e.g. 売上 and 15 give 売上No.15.
                    var param = Param("ukeharaino", ukeharaiNo, "ukeharaibi", dr["denpyobi"],
                        "uriageno", shiire ? 0m : dr["denpyono"], "shiireno", shiire ? dr["denpyono"] : 0m,
                        "hinmokucd", m["hinmokucd"], "lotno", m["lotno"], "suryo", m["suryo"], "tanicd", m["tanicd"],
                        "shukkosokocd", shiire ? "" : m["sokocd"], "nyukosokocd", shiire ? m["sokocd"] : "",
                        "zaikotanka", m["zaikotanka"], "biko", string.Format("{0}No.{1}", dr["denpyokbmei"], dr["denpyono"]));
                    ukeharaiNo = Convert.ToDecimal(execQuery("IkkatsuUkeharai.InsertUkeharai", param).Rows[0][0]);
                }
                // A slip counts only when its last insert returned a non-zero number, so a slip
                // with no detail lines keeps 0 and is not counted.
                if (ukeharaiNo != 0)
                {
                    kensu++;
                }
            }
            return kensu;
        }
    }
}
