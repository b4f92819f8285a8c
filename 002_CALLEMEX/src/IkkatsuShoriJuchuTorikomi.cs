/*
 * Imports sales orders from a comma-separated file. GetTaisho reads and validates every line,
 * looks up customer and item names, and returns a table only when no line has an error. Shori
 * starts a new sales order whenever the order date, customer code or customer order number differs
 * from the previous row, and numbers that order's lines from 1. It writes a history record for
 * each order once its lines are done and returns the number of orders created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 受注取込: CSV ファイル (UTF-8、1行目は見出し) の1行を受注明細1行として読み、受注伝票を登録する。
    /// 列は 受注日,得意先CD,客先注文No,品目CD,数量,単価,納期 (納期・客先注文Noは空でよい)。
    /// 続く行で受注日・得意先CD・客先注文Noが同じものは1枚の伝票になる。品名・単位・課税区分などは品目マスタから入る
    /// </summary>
    public class IkkatsuShoriJuchuTorikomi : IkkatsuShoriModel
    {
        protected override bool HyojiAfterJikko => false;

        private HeaderIkkatsuTorikomi _header = new HeaderIkkatsuTorikomi();

        #region -- バッチ処理共通
        public override string GetKinoCd() { return "B000000007"; }
        protected override UserControl Header => _header;
        public override string Title { get { return "受注取込"; } }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public override void InitHeader()
        {
            base.InitHeader();
            FormIkkatsuShori parent = GetParentDlg();
            parent.ToolStripMenuItemHyoji.Text = "取込内容を表示";
            parent.ToolStripMenuItemShori.Text = "受注取込を実行";
        }
        #endregion

        protected override string[][] GetColumns()
        {
            return new[] { new[] { "Colgyo", "ファイル行", "gyo" }, new[] { "Coljuchubi", "受注日", "juchubi", "yyyy/MM/dd" }, new[] { "Coltokuisakicd", "得意先CD", "tokuisakicd" },
                new[] { "Coltokuisakimei", "得意先", "tokuisakimei" }, new[] { "Colkyakusakichumonno", "客先注文No", "kyakusakichumonno" },
                new[] { "Colhinmokucd", "品目CD", "hinmokucd" }, new[] { "Colhinmokumei", "品名", "hinmokumei" }, new[] { "Colsuryo", "数量", "suryo", "#,0.###" },
                new[] { "Coltanka", "単価", "tanka", "#,0.##" }, new[] { "Colnokibi", "納期", "nokibi", "yyyy/MM/dd" } };
        }

        protected override string KanryoMessage { get { return "{0}件の受注伝票を登録しました。"; } }

        /// <summary>ファイルを読み、行ごとに確かめる (誤りのある行があれば行番号と内容を示して止める)</summary>
        protected override DataTable GetTaisho()
        {
            // The file box must name an existing file, or nothing is read.
            if (!File.Exists(_header.textBoxFile.Text))
            {
                throw new ApplicationException("取込ファイルを指定してください。");
            }
            var dt = new DataTable();
            dt.Columns.Add("gyo", typeof(int));
            dt.Columns.Add("juchubi", typeof(DateTime));
            foreach (string col in new[] { "tokuisakicd", "tokuisakimei", "kyakusakichumonno", "hinmokucd", "hinmokumei" }) dt.Columns.Add(col, typeof(string));
            dt.Columns.Add("suryo", typeof(decimal));
            dt.Columns.Add("tanka", typeof(decimal));
            dt.Columns.Add("nokibi", typeof(DateTime));

            // ReadAllLines honours a byte order mark and otherwise reads UTF-8.
            string[] lines = File.ReadAllLines(_header.textBoxFile.Text);
            var errors = new List<string>();
            // Starts at index 1 to skip the heading line. Blank lines are skipped without error.
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim() == string.Empty) continue;
                // Fields are split on every comma and trimmed, with no quoting, so a comma inside
                // a value changes the column count and fails the check below.
                string[] f = lines[i].Split(',').Select(x => x.Trim()).ToArray();
                string err = null;
                DateTime juchubi, nokibi = DateTime.MinValue;
                decimal suryo, tanka;
                // Checks stop at the first failure for the line. A quantity of 0 is rejected with
                // the not-a-number message. Dates parse in the current culture, and a blank
                // delivery date is allowed and stored as null.
                if (f.Length != 7) err = "列の数が7ではありません。";
                else if (!DateTime.TryParse(f[0], CultureInfo.CurrentCulture, DateTimeStyles.None, out juchubi)) err = "受注日が日付ではありません。";
                else if (!decimal.TryParse(f[4], out suryo) || suryo == 0) err = "数量が数値ではありません。";
                else if (!decimal.TryParse(f[5], out tanka)) err = "単価が数値ではありません。";
                else if (f[6] != string.Empty && !DateTime.TryParse(f[6], CultureInfo.CurrentCulture, DateTimeStyles.None, out nokibi)) err = "納期が日付ではありません。";
                else
                {
                    // One query runs per line that passed the format checks. Only row 0 is read,
                    // and a null name there marks the customer or item code as missing from the
                    // master.
                    DataRow mst = DbAccess.GetInstance().ExecuteQuery("IkkatsuShori.CheckJuchuTorikomi",
                        new Dictionary<string, object> { { "tokuisakicd", f[1] }, { "hinmokucd", f[3] } }).Rows[0];
                    if (mst["tokuisakimei"].IsNull()) err = string.Format("得意先CD {0} がマスタにありません。", f[1]);
                    else if (mst["hinmokumei"].IsNull()) err = string.Format("品目CD {0} がマスタにありません。", f[3]);
                    else dt.Rows.Add(i + 1, juchubi, f[1], mst["tokuisakimei"], f[2], f[3], mst["hinmokumei"], suryo, tanka,
                        f[6] == string.Empty ? (object)DBNull.Value : nokibi);
                }
                if (err != null) errors.Add(string.Format("{0}行目: {1} ({2})", i + 1, err, lines[i]));
            }
            if (errors.Any())
            {
                // All errors are reported together and no table is returned, so a file with any
                // bad line imports nothing.
                throw new ApplicationException("取込ファイルに誤りがあります。\r\n" + string.Join("\r\n", errors));
            }
            return dt;
        }

        protected override int Shori(DataRow[] rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            int count = 0;
            string prevKey = null;
            decimal juchuNo = 0;
            int gyoNo = 0;
            foreach (DataRow dr in rows)
            {
                // Only consecutive rows with the same key share an order. A matching row that
                // follows a different key starts a new order.
                string key = string.Join("\t", dr["juchubi"], dr["tokuisakicd"], dr["kyakusakichumonno"]);
                if (key != prevKey)
                {
                    // History for the previous order is written once all its lines are inserted.
                    if (prevKey != null) execQuery("Juchu.InsertRireki", new Dictionary<string, object> { { "juchuno", juchuNo }, { "koshinuserid", UserId } });
                    // A new order number is fetched for each order.
                    juchuNo = Convert.ToDecimal(execQuery("Juchu.GetJuchuNo", new Dictionary<string, object>()).Rows[0][0]);
                    // An empty customer order number is stored as null.
                    execNonQuery("IkkatsuShori.InsertJuchuDenpyo", new Dictionary<string, object>
                    {
                        { "juchuno", juchuNo }, { "juchubi", dr["juchubi"] }, { "tokuisakicd", dr["tokuisakicd"] },
                        { "kyakusakichumonno", dr["kyakusakichumonno"].ToString() == string.Empty ? DBNull.Value : dr["kyakusakichumonno"] }, { "userid", UserId }
                    });
                    prevKey = key;
                    gyoNo = 0;
                    count++;
                }
                execNonQuery("IkkatsuShori.InsertJuchuMeisai", new Dictionary<string, object>
                {
                    { "juchuno", juchuNo }, { "gyono", ++gyoNo }, { "hinmokucd", dr["hinmokucd"] }, { "suryo", dr["suryo"] }, { "tanka", dr["tanka"] },
                    { "nokibi", dr["nokibi"] }, { "userid", UserId }
                });
            }
            // Writes history for the last order, which the loop does not reach.
            execQuery("Juchu.InsertRireki", new Dictionary<string, object> { { "juchuno", juchuNo }, { "koshinuserid", UserId } });
            return count;
        }
    }
}
