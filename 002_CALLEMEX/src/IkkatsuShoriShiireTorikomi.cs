/*
 * Imports a CSV file into purchase slips in two steps. GetTaisho reads every line into a DataTable
 * and has Yomikomi parse each one and look up master data, storing either an error text or an
 * empty string per row. Shori refuses the whole set if any row has an error. Otherwise it groups
 * rows by date and supplier and writes one slip per group with numbered detail lines. The file
 * path is read from the header in both steps, so the slip memo uses the name in the box at run
 * time.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 仕入取込
    /// CSVファイル(UTF-8、見出し行なし、1行1明細: 仕入日,仕入先CD,品目CD,数量,単価[,入庫倉庫CD[,ロットNo]])を読み、
    /// 仕入日と仕入先が同じ行をまとめて1枚の仕入伝票にする。入庫倉庫を省くと品目の入庫倉庫。
    /// 誤りのある行があれば1件も取り込まない。
    /// </summary>
    public class IkkatsuShoriShiireTorikomi : IkkatsuShoriModel
    {
        protected override bool HyojiAfterJikko => false;

        private HeaderIkkatsuTorikomi _header = new HeaderIkkatsuTorikomi();

        #region -- バッチ処理共通
        public override string GetKinoCd() { return "D000000004"; }
        public override string Title { get { return "仕入取込"; } }
        protected override UserControl Header => _header;
        protected override bool UseSentaku => false;
        #endregion

        protected override string[][] GetColumns()
        {
            return new[]
            {
                new[] { "ColGyo", "行", "gyo" },
                new[] { "ColShiirebi", "仕入日", "shiirebi", "yyyy/MM/dd" },
                new[] { "ColShiiresakiCd", "仕入先CD", "shiiresakicd" },
                new[] { "ColHinmokuCd", "品目CD", "hinmokucd" },
                new[] { "ColHinmokumei", "品目名", "hinmokumei" },
                new[] { "ColSuryo", "数量", "suryo", "#,0.##" },
                new[] { "ColTanka", "単価", "tanka", "#,0.##" },
                new[] { "ColKingaku", "金額", "kingaku", "#,0" },
                new[] { "ColNyukoSoko", "入庫倉庫", "nyukosokocd" },
                new[] { "ColLotNo", "ロットNo", "lotno" },
                new[] { "ColError", "エラー", "error" },
            };
        }

        /// <summary>ファイルを読み、行ごとにマスタを確かめて明細の値を作る</summary>
        protected override DataTable GetTaisho()
        {
            string path = _header.textBoxFile.Text.Trim();
            if (!File.Exists(path))
            {
                throw new ApplicationException("取込ファイルが見つかりません。");
            }
            var dt = new DataTable();
            // Each spec is "name" or "name:type": no suffix gives string, "int" int, "date"
            // DateTime and any other suffix decimal, so "suryo:dec" becomes a decimal column.
            foreach (string col in new[] { "gyo:int", "shiirebi:date", "shiiresakicd", "torihikisakicd", "hinmokucd", "hinmokumei", "kikaku", "kataban",
                "suryo:dec", "nisugatacd", "tanicd", "tanka:dec", "kingaku:dec", "kazeikb", "shohizeiritsu:dec", "shohizeigaku:dec",
                "nyukosokocd", "lotno", "shiirekarikatakamokucd", "shiirekashikatakamokucd", "error" })
            {
                string[] c = col.Split(':');
                dt.Columns.Add(c[0], c.Length == 1 ? typeof(string) : c[1] == "int" ? typeof(int) : c[1] == "date" ? typeof(DateTime) : typeof(decimal));
            }
            // The whole file is read into memory before any row is parsed.
            string[] lines = File.ReadAllLines(path, Encoding.UTF8);
            for (int i = 0; i < lines.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(lines[i]))
                {
                    continue;
                }
                // Fields are split on every comma, then trimmed of spaces and of surrounding
                // double quotes.
                string[] f = lines[i].Split(',').Select(x => x.Trim().Trim('"')).ToArray();
                DataRow dr = dt.NewRow();
                dr["gyo"] = i + 1;
                // Rows with errors are still added so the grid can show the message next to the
                // data.
                dr["error"] = Yomikomi(dr, f);
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// Returns at the first failed check, leaving the later columns of the row as DBNull.
        /// </summary>
        private static string Yomikomi(DataRow dr, string[] f)
        {
            // Accepts 5 to 7 fields; the sixth and seventh are optional.
            if (f.Length < 5 || f.Length > 7)
            {
                return "項目の数が違います(仕入日,仕入先CD,品目CD,数量,単価[,入庫倉庫CD[,ロットNo]])。";
            }
            DateTime shiirebi;
            decimal suryo, tanka;
            if (!DateTime.TryParse(f[0], CultureInfo.GetCultureInfo("ja-JP"), DateTimeStyles.None, out shiirebi))
            {
                return "仕入日が日付ではありません。";
            }
            dr["shiirebi"] = shiirebi;
            dr["shiiresakicd"] = f[1];
            dr["hinmokucd"] = f[2];
            // A quantity of zero is rejected with the same text as a non-number. A sign is
            // allowed, so negative quantities pass.
            if (!decimal.TryParse(f[3], NumberStyles.Number, CultureInfo.InvariantCulture, out suryo) || suryo == 0)
            {
                return "数量が数値ではありません。";
            }
            if (!decimal.TryParse(f[4], NumberStyles.Number, CultureInfo.InvariantCulture, out tanka))
            {
                return "単価が数値ではありません。";
            }
            dr["suryo"] = suryo;
            dr["tanka"] = tanka;
            // A missing or empty seventh field stores null for the lot.
            dr["lotno"] = f.Length > 6 && f[6] != "" ? f[6] : null;

            // With no sixth field an empty warehouse code is sent. The first row of the result
            // must exist, and a null in any of its code columns means that master lookup failed.
            DataTable mst = DbAccess.GetInstance().ExecuteQuery("IkkatsuShiire.GetTorikomiMaster",
                Param("shiiresakicd", f[1], "hinmokucd", f[2], "nyukosokocd", f.Length > 5 ? f[5] : ""));
            DataRow m = mst.Rows[0];
            if (CommonFuncs.IsNull(m["shiiresakicd"]))
            {
                return "仕入先CDが仕入先マスタにありません。";
            }
            if (CommonFuncs.IsNull(m["hinmokucd"]))
            {
                return "品目CDが品目マスタにありません。";
            }
            if (CommonFuncs.IsNull(m["nyukosokocd"]))
            {
                return "入庫倉庫CDが倉庫マスタにありません。";
            }
            // The warehouse written to the row comes from the master result, not from the file.
            foreach (string col in new[] { "torihikisakicd", "hinmokumei", "kikaku", "kataban", "nisugatacd", "tanicd", "kazeikb", "shohizeiritsu",
                "nyukosokocd", "shiirekarikatakamokucd", "shiirekashikatakamokucd" })
            {
                dr[col] = m[col];
            }
            // 金額=数量×単価(在庫金額端数処理)、消費税額(課税区分 1:外税 2:内税)は入力画面と同じ計算
            decimal kingaku = CommonFuncs.Hasushori(suryo * tanka);
            // The rate is stored as a percentage and becomes a fraction here; a null rate gives 0.
            decimal ritsu = CommonFuncs.IsNull(m["shohizeiritsu"]) ? 0 : Convert.ToDecimal(m["shohizeiritsu"]) / 100;
            dr["kingaku"] = kingaku;
            // With kingaku 1000 and rate 10: kazeikb "1" gives floor(100) = 100, "2" gives
            // floor(1000 / 1.1 × 0.1) = 90, any other value 0.
            dr["shohizeigaku"] = m["kazeikb"].ToString() == "1" ? Math.Floor(kingaku * ritsu) : m["kazeikb"].ToString() == "2" ? Math.Floor(kingaku / (ritsu + 1) * ritsu) : 0;
            return string.Empty;
        }

        /// <summary>仕入日・仕入先ごとに入力画面と同じSQLで仕入伝票を登録する</summary>
        protected override int Shori(DataRow[] rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // Checked before any insert, so one bad line stops the whole file; the first error in
            // row order is reported.
            DataRow err = rows.FirstOrDefault(x => x["error"].ToString() != string.Empty);
            if (err != null)
            {
                throw new ApplicationException(string.Format("{0}行目: {1}\r\n取込ファイルを直してから取り込んでください。", err["gyo"], err["error"]));
            }
            // Grouping keeps the rows' order inside each group. The key's date comes from a cast,
            // which holds because error rows were rejected above.
            var denpyos = rows.GroupBy(x => new { shiirebi = (DateTime)x["shiirebi"], shiiresakicd = x["shiiresakicd"].ToString() }).ToList();
            CommonInfo common = CommonInfo.GetInstance();
            foreach (var denpyo in denpyos)
            {
                // One new slip number per date and supplier group.
                decimal shiireNo = Convert.ToDecimal(execQuery("Shiire.GetShiireNo", Param()).Rows[0][0]);
                int gyono = 0;
                foreach (DataRow dr in denpyo)
                {
                    // gyono restarts at 1 for each slip. meisaicd and oyameisaicd are the fixed
                    // single-space values, and meisaikb is "1".
                    var meisai = Param("shiireno", shiireNo, "meisaicd", " ", "gyono", ++gyono, "oyameisaicd", " ", "meisaikb", "1", "biko", null, "shanaibiko", null);
                    foreach (string col in new[] { "hinmokucd", "hinmokumei", "kikaku", "kataban", "lotno", "suryo", "nisugatacd", "tanicd", "tanka", "kingaku",
                        "kazeikb", "shohizeiritsu", "shohizeigaku", "nyukosokocd", "shiirekarikatakamokucd", "shiirekashikatakamokucd" })
                    {
                        meisai[col] = dr[col];
                    }
                    // Detail rows are inserted before the slip header, and the affected-row count
                    // is not checked here.
                    execNonQuery("Shiire.InsertMeisai", meisai);
                }
                // torihikisakicd is taken from the group's first row only.
                DataRow top = denpyo.First();
                // The internal memo records only the file name without its folder, taken from the
                // header box at this moment.
                execNonQuery("Shiire.InsertDenpyo", Param("shiireno", shiireNo, "shiirebi", denpyo.Key.shiirebi, "shiiresakicd", denpyo.Key.shiiresakicd,
                    "torihikisakicd", top["torihikisakicd"], "projectcd", null, "kessaikb", null, "shiharaiyoteibi", null, "shiharaishimeyoteibi", null,
                    "biko", null, "shanaibiko", string.Format("取込 {0}", Path.GetFileName(_header.textBoxFile.Text.Trim())),
                    "tantoshaid", common.LoginUserId, "bushocd", common.LoginUserBushoCd, "shoninnichiji", null, "shoninshaid", null));
                execQuery("Shiire.InsertRireki", Param("shiireno", shiireNo));
            }
            // Counts slips, not lines: five lines for one supplier over two dates return 2.
            return denpyos.Count;
        }
    }
}
