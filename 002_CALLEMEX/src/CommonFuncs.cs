/*
 * Static helpers used across the application: a SHA-256 hex digest, null and DBNull checks,
 * rounding and fiscal-year date arithmetic, position-by-position DataTable comparison, shell
 * launching, and storage of DataGridView column widths. The width helpers form a round trip.
 * GetGridRetsuhaba captures a grid's widths, and SaveGridRetsuhaba merges them into an XML file
 * next to the executable, keyed by function code, user and display id. LoadGridRetsuhaba reads
 * them back, and ApplyGridRetsuhaba writes them onto a grid by column index. Hasushori, GetNendo
 * and GetKishuDate read their settings from the CommonInfo singleton, so those settings must be
 * assigned before these helpers are called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Linq;

namespace CALLEMEX
{
    /// <summary>
    /// 汎用的な関数群
    /// </summary>
    public static class CommonFuncs
    {
        // 列幅情報ファイル名
        private const string _retsuhabaFileName = "Retsuhaba.xml";

        /// <summary>
        /// 文字列に対してSHA256ハッシュ値を取得する
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        /// <remarks>要求事項は、「大文字小文字を区別するかしないか」「プレフィックスやサフィックスはつけなのか」を確認してください</remarks>
        /// <remarks>個人的には、大文字小文字区別する、プレフィックスサフィックスなしを採用</remarks>
        public static string EncSHA256(string src)
        {
            // Hashes the UTF-8 bytes of the input exactly as given, with no case folding, prefix
            // or suffix. Each of the 32 digest bytes becomes two lowercase hex digits, giving a
            // 64-character string.
            var sha256 = new SHA256CryptoServiceProvider();
            // テキストをバイト型配列にする
            byte[] sourceBytes = Encoding.UTF8.GetBytes(src);
            // ハッシュ値を計算する
            byte[] hashBytes = sha256.ComputeHash(sourceBytes);

            // バイト型配列を造変換
            return string.Join(string.Empty, hashBytes.Select(x => string.Format("{0:x2}", x)));
        }

        /// <summary>
        /// 指定したオブジェクトがnullかDbNullならtrue
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool IsNull(this object val)
        {
            // Covers both a plain null and the DBNull.Value that DataRow cells hold for SQL NULL;
            // as an extension method it can be called as value.IsNull().
            return (val == null) || (val == System.DBNull.Value);
        }

        /// <summary>
        /// 金額の端数処理(システムマスタの在庫金額端数処理区分)
        /// </summary>
        public static decimal Hasushori(decimal val)
        {
            // Rounds to a whole number using the inventory rounding mode in CommonInfo. For 12.5,
            // Kiriage gives 13, ShishaGonyu gives 13 and any other mode gives 12. For -12.5 they
            // give -12, -13 and -13, because Ceiling and Floor move toward plus and minus infinity
            // while AwayFromZero sends halves away from zero.
            switch (CommonInfo.GetInstance().ZaikoKingakuHasuShoriKb)
            {
                case CommonInfo.EnumHasuShoriKb.Kiriage:
                    return Math.Ceiling(val);
                case CommonInfo.EnumHasuShoriKb.ShishaGonyu:
                    return Math.Round(val, 0, MidpointRounding.AwayFromZero);
                // Kirisute and any unlisted value, including the enum default 0 when the setting
                // was never assigned, round down with Floor.
                default:
                    return Math.Floor(val);
            }
        }

        /// <summary>
        /// 指定した期首月系で期首年を取得する
        /// </summary>
        /// <param name="kijunbi"></param>
        /// <returns></returns>
        /// <remarks>アプリケーション起動時に取得した期首月を使用する</remarks>
        /// <remarks>アプリケーション起動時に取得した期首月より大きければ指定した年を返す、そうでなければ指定した年−１を返す</remarks>
        public static int GetNendo(DateTime kijunbi)
        {
            CommonInfo comIns = CommonInfo.GetInstance();

            // The comparison is "on or after" the start month. With KishuTsuki 4, a day in month 3
            // of year Y gives Y-1, and a day in month 4 of year Y gives Y.
            if (kijunbi.Month >= comIns.KishuTsuki)
            {
                return kijunbi.Year;
            }
            else
            {
                return kijunbi.Year - 1;
            }
        }

        /// <summary>
        /// 伝票履歴において、比較対象としないコンタミ項目取得
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<string> GetCompareDefTargetDenpyo()
        {
            // These column names are meant to be passed as ignoreList to CompareDataTable or
            // IncludeDataTable, so those columns are skipped when history rows are compared.
            return new string[] { "sakuseiuserid", "sakuseinichiji", "koshinuserid", "koshinnichiji" };
        }

        /// <summary>
        /// 2つのデータテーブルの内容を比較する
        /// </summary>
        /// <param name="dt1"></param>
        /// <param name="dt2"></param>
        /// <param name="ignoreList"></param>
        /// <returns></returns>
        public static bool CompareDataTable(DataTable dt1, DataTable dt2, IEnumerable<string> ignoreList)
        {
            // 行数が違っていれば比較不可
            if (dt1.Rows.Count != dt2.Rows.Count)
            {
                return false;
            }

            // データを順に比較して、ひとつでも不一致があれば、異なるとみなす
            int idx = 0;
            // Rows are paired by position, so the same data in a different row order compares
            // unequal. Two tables with zero rows return true whatever their columns. Only dt1's
            // columns drive the check: extra columns in dt2 are ignored, and a dt1 column missing
            // from dt2 gives false unless it is in ignoreList.
            foreach (DataRow item in dt1.Rows)
            {
                // Values are compared by their ToString text, so DBNull and an empty string
                // compare equal, while decimals such as 1.0 and 1.00 compare unequal.
                foreach (DataColumn col in dt1.Columns)
                {
                    // 比較科目で除外指定されている場合はスキップ
                    if (ignoreList != null && ignoreList.Contains(col.ColumnName))
                    {
                        continue;
                    }

                    // dt2が比較対象となるので、dt2に同名の列がなければ比較不可
                    if (!dt2.Columns.Contains(col.ColumnName))
                    {
                        return false;
                    }

                    // 文字列比較
                    if (item[col.ColumnName].ToString() != dt2.Rows[idx][col.ColumnName].ToString())
                    {
                        return false;
                    }
                }

                idx++;
            }

            // ここまで来ればtrue
            return true;
        }

        /// <summary>
        /// Works like CompareDataTable, except that columns typed decimal in srcDt are compared
        /// numerically. So 1.0 equals 1.00, two nulls are equal, and a null against a value is
        /// unequal. Other columns still compare by ToString text, and tarDt columns absent from
        /// srcDt are not checked.
        /// </summary>
        public static bool IncludeDataTable(DataTable srcDt, DataTable tarDt, IEnumerable<string> ignoreList)
        {
            // 行数が違っていれば比較不可
            if (srcDt.Rows.Count != tarDt.Rows.Count)
            {
                return false;
            }

            // データを順に比較して、ひとつでも不一致があれば、異なるとみなす
            int idx = 0;
            foreach (DataRow item in srcDt.Rows)
            {
                foreach (DataColumn col in srcDt.Columns)
                {
                    // 比較科目で除外指定されている場合はスキップ
                    if (ignoreList != null && ignoreList.Contains(col.ColumnName))
                    {
                        continue;
                    }

                    // dt2が比較対象となるので、dt2に同名の列がなければ比較不可
                    if (!tarDt.Columns.Contains(col.ColumnName))
                    {
                        return false;
                    }

                    // 文字列比較
                    if (col.DataType == typeof(decimal))
                    {
                        if (IsNull(item[col.ColumnName]) && IsNull(tarDt.Rows[idx][col.ColumnName]))
                        {
                            continue;
                        }
                        // Convert.ToDecimal runs only once both cells are known to be non-null,
                        // since converting DBNull would throw.
                        if (!IsNull(item[col.ColumnName]) && !IsNull(tarDt.Rows[idx][col.ColumnName]) && Convert.ToDecimal(item[col.ColumnName]) == Convert.ToDecimal(tarDt.Rows[idx][col.ColumnName]))
                        {
                            continue;
                        }
                        // Reached when exactly one side is null or the amounts differ; the text
                        // comparison below is never used for decimal columns.
                        return false;
                    }

                    if (item[col.ColumnName].ToString() != tarDt.Rows[idx][col.ColumnName].ToString())
                    {
                        return false;
                    }
                }

                idx++;
            }

            return true;
        }

        /// <summary>
        /// ソースのデータテーブルにある列で、コンペア対象のデータテーブルにない列名リスト取得
        /// </summary>
        /// <param name="srcDt"></param>
        /// <param name="compDt"></param>
        /// <returns></returns>
        public static IEnumerable<string> DiffDataTableColumns(DataTable srcDt, DataTable compDt)
        {
            // Names come back in srcDt column order; an empty list, not null, means every srcDt
            // column exists in compDt.
            List<string> retLst = new List<string>();

            foreach (DataColumn src in srcDt.Columns)
            {
                if (!compDt.Columns.Contains(src.ColumnName))
                {
                    retLst.Add(src.ColumnName);
                }
            }

            return retLst;
        }

        /// <summary>
        /// ファイルもしくはフォルダをシェルのルールで起動します
        /// </summary>
        /// <param name="openFilePath"></param>
        public static void StartUpShell(string openFilePath)
        {
            // UseShellExecute has Windows open the path with its associated program, so a document
            // opens in its viewer and a folder opens as a folder window instead of being run.
            ProcessStartInfo pi = new ProcessStartInfo()
            {
                FileName = openFilePath,
                UseShellExecute = true
            };
            Process.Start(pi);
        }

        /// <summary>
        /// 指定の値が持つ時間部分を0にしたDateTimeを返却する
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime GetDateTruncTime(DateTime dt)
        {
            return new DateTime(dt.Year, dt.Month, dt.Day);            
        }

        /// <summary>
        /// 指定した日付の月1日を返却する
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime GetDateTruncDay(DateTime dt)
        {
            return new DateTime(dt.Year, dt.Month, 1);
        }

        /// <summary>
        /// 指定の日付の月の末日の日付を返却する
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime GetLastMonthDate(DateTime dt)
        {
            // Moves one month ahead, snaps to that month's first day, then steps back one day. For
            // day 31 of month 1, AddMonths clamps to the last day of month 2, truncation gives day
            // 1 of month 2, and minus one day gives day 31 of month 1.
            return GetDateTruncDay(dt.AddMonths(1)).AddDays(-1);
        }

        /// <summary>
        /// 期首年月日時刻を取得する
        /// </summary>
        /// <param name="kijun"></param>
        /// <returns></returns>
        public static DateTime GetKishuDate(DateTime kijun)
        {
            var cminfo = CommonInfo.GetInstance();
            // Combines GetNendo and KishuTsuki into the first day of the fiscal year that contains
            // kijun. With KishuTsuki 4, any day in month 2 of year Y gives day 1 of month 4 of
            // year Y-1. KishuTsuki must be 1 to 12 or the DateTime constructor throws.
            return new DateTime(CommonFuncs.GetNendo(kijun), cminfo.KishuTsuki, 1);
        }

        /// <summary>
        /// 期間から月数を取得する（丸30日などではうまく取れない）
        /// </summary>
        /// <param name="frDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public static int GetKitsuki(DateTime frDate, DateTime toDate)
        {
            int frMonth = frDate.Month;
            // Counts calendar months inclusively and ignores the days. From month 11 of year Y to
            // month 2 of year Y+1 gives 12 + 2 - 11 + 1 = 4. Two dates in the same month give 1,
            // and a toDate in an earlier month gives 0 or less.
            return (toDate.Year - frDate.Year) * 12 + toDate.Month - frMonth + 1;
        }

        /// <summary>
        /// データグリッド用列幅情報を取得する
        /// </summary>
        /// <param name="kinoCd">機能cd</param>
        /// <param name="userId">ログインユーザid</param>
        /// <param name="dispId">機能内の区別id。同じ機能で別グリッドを使うときに列幅を区別する。</param>
        /// <param name="dv">表示しているデータグリッド</param>
        /// <returns></returns>
        public static CommonFuncs.RetsuhabaInfo GetGridRetsuhaba(string kinoCd, string userId, string dispId, DataGridView dv)
        {
            List<int> retsuhabaLst = new List<int>();

            // Widths are recorded by column index, not by column name, so they only line up with a
            // grid whose column order is the same when they are applied later.
            for (int i = 0; i < dv.Columns.Count; i++)
            {
                retsuhabaLst.Add(dv.Columns[i].Width);
            }

            RetsuhabaInfo info = new RetsuhabaInfo()
            {
                KinoCd = kinoCd,
                UserId = userId,
                DispId = dispId,
                Retsuhaba = retsuhabaLst
            };


            return info;

        }

        /// <summary>
        /// データグリッドに列幅を適用させる
        /// </summary>
        /// <param name="dv"></param>
        /// <param name="retsuInfo"></param>
        public static void ApplyGridRetsuhaba(DataGridView dv, RetsuhabaInfo retsuInfo)
        {
            // データグリッドに列幅情報を適用
            if (retsuInfo == null)
            {
                // 適用する列情報がないときはもどる
                return;
            }
            IList<int> lstRetsuhaba = retsuInfo.Retsuhaba;

            // Copies widths position by position up to the shorter of the two lists: surplus
            // stored widths are ignored, and surplus grid columns keep their current width.
            for (int i = 0; i < dv.Columns.Count; i++)
            {
                if (i >= lstRetsuhaba.Count)
                {
                    break;
                }

                dv.Columns[i].Width = lstRetsuhaba[i];
            }

        }

        /// <summary>
        /// 列情報をファイルに保存する。
        /// 機能cd,ユーザ,画面id,列幅を保存する
        /// </summary>
        /// <param name="retsuInfo"></param>
        public static void SaveGridRetsuhaba(RetsuhabaInfo retsuInfo)
        {
            // 保存場所の確認をしてXML作成
            // 実行ファイルと同じ場所に列幅情報を保存する
            string retsuhabaInfo = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), _retsuhabaFileName);

            // ファイルなかったら作る＋上書き保存する
            if (!File.Exists(retsuhabaInfo))
            {
                // 列幅情報をnewする
                XElement doc = new XElement("列幅情報",
                        new XElement("列幅",
                                    new XElement("機能cd", retsuInfo.KinoCd),
                                    new XElement("ユーザ", retsuInfo.UserId),
                                    new XElement("表示id", retsuInfo.DispId),
                                    new XElement("幅", String.Join(",", retsuInfo.Retsuhaba.Select(x => x.ToString())))));
                // On the first save the root 列幅情報 element is written with just this entry and the
                // method ends; later calls take the load-and-merge path below.
                doc.Save(retsuhabaInfo);

                return;
            }

            // ファイル読み込む
            XElement column = XElement.Load(retsuhabaInfo);

            //Linq使用 既にある機能cd

            var dispItems = from item in column.Elements("列幅")
                            where
                            item.Element("機能cd").Value == retsuInfo.KinoCd
                            && item.Element("ユーザ").Value == retsuInfo.UserId
                            && item.Element("表示id").Value == retsuInfo.DispId
                            select item;

            // An entry is matched by the triple of function code, user and display id. A new
            // triple appends an entry, while an existing one has only its 幅 text replaced. Widths
            // are stored comma-joined, so [80, 120, 100] becomes "80,120,100". Single throws if
            // the file holds the same triple more than once.
            if (!dispItems.Any())
            {
                // 新規登録
                XElement insElm = new XElement("列幅",
                                new XElement("機能cd", retsuInfo.KinoCd),
                                new XElement("ユーザ", retsuInfo.UserId),
                                new XElement("表示id", retsuInfo.DispId),
                                new XElement("幅", String.Join(",", retsuInfo.Retsuhaba.Select(x => x.ToString()))));
                column.Add(insElm);
            }
            else
            {
                // 更新
                dispItems.Single().Element("幅").Value
                    = string.Join(",", retsuInfo.Retsuhaba.Select(x => x.ToString()));
            }

            // 上書き保存
            column.Save(retsuhabaInfo);

        }

        /// <summary>
        /// 列情報ファイル情報を読み込み、機能cd、ユーザ、画面ID、列幅情報を取得する
        /// </summary>
        /// <param name="kinoCd"></param>
        /// <param name="userId"></param>
        /// <param name="dispId"></param>
        /// <returns></returns>
        public static RetsuhabaInfo LoadGridRetsuhaba(string kinoCd, string userId, string dispId)
        {
            // Reads the file that SaveGridRetsuhaba writes. Each null return means nothing is
            // stored, which ApplyGridRetsuhaba treats as leaving the grid's widths unchanged.
            string retsuhabaInfo = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), _retsuhabaFileName);

            // ファイルがなかったらパス
            if (!File.Exists(retsuhabaInfo))
            {
                return null;
            }

            // ファイル読み込む
            XElement column = XElement.Load(retsuhabaInfo);

            // ファイルになにもなかったらパス
            if (column.IsEmpty)
            {
                // A missing file already returned null above, so this null return only covers an
                // existing root element that is empty.
                return null;
            }

            //Linq使用 既にある機能cd
            var dispItems = from item in column.Elements("列幅")
                            where
                            item.Element("機能cd").Value == kinoCd
                            && item.Element("ユーザ").Value == userId
                            && item.Element("表示id").Value == dispId
                            select item;

            // No entry for this function code, user and display id also gives null.
            if (!dispItems.Any())
            {
                return null;
            }

            XElement single = dispItems.Single();

            return new RetsuhabaInfo()
            {
                KinoCd = kinoCd,
                UserId = userId,
                DispId = dispId,
                Retsuhaba = single.Element("幅").Value.Split(",".ToArray()).Select(x =>
                {
                    int retsuhaba;
                    // Any comma-separated piece that is not an integer becomes width 100, so
                    // "80,abc,120" loads as [80, 100, 120]. An empty 幅 value splits into one empty
                    // piece and loads as [100].
                    if (int.TryParse(x, out retsuhaba))
                    {
                        return retsuhaba;
                    }
                    else
                    {
                        return 100;
                    }
                }).ToList()
            };

        }

        /// <summary>
        /// Carries the key triple and the width list between the grid helpers and the XML file;
        /// Retsuhaba is in grid column order.
        /// </summary>
        public class RetsuhabaInfo
        {
            public String KinoCd { get; set; }

            public String UserId { get; set; }

            public String DispId { get; set; }

            public IList<int> Retsuhaba { get; set; }
        }
    }
}
