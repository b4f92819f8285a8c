/*
 * Builds a bank transfer file for the payments due on the chosen transfer date. The header's date
 * picker drives both the output file name and the payment query. The display command only fills
 * the grid. The execute command looks up the paying account from the code box and re-runs the same
 * payment query. It then writes a header record, one data record per payment, a trailer with count
 * and total, and an end record, each 120 characters, using N for zero-filled numbers and C for
 * space-padded text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 振込FB作成
    /// </summary>
    public class IkkatsuShoriFurikomiFbSakusei : IIkkatsuShori
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        private HeaderIkkatsuShoriJoken _header = new HeaderIkkatsuShoriJoken("振込日", "振込元口座cd", true);

        private DataGridView _dv;

        #region -- バッチ処理共通
        public string GetKinoCd() { return "H000000004"; }
        public string Title { get { return "振込FB作成"; } }

        public UserControl GetHeaderLayout() { return _header; }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader()
        {
            _header.dateTimePickerKijunbi.Value = DateTime.Today;
            _header.dateTimePickerKijunbi.ValueChanged += (s, e) => SetFileName();
            // The date is set before the handler is attached, so this explicit call gives the file
            // box its first value.
            SetFileName();
            HeaderIkkatsuShoriJoken.InitMenu(_header, "振込FBファイルを作成", (s, e) => Hyoji(), ToolStripMenuItemShori_Click);
        }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv) { _dv = dv; HeaderIkkatsuShoriJoken.InitGrid(dv); }
        #endregion

        private void SetFileName()
        {
            // The name holds the date as eight digits, year then month then day, in an FB folder
            // beside the executable. It is rebuilt whenever the date changes, replacing whatever
            // the box held.
            _header.textBoxFile.Text = Path.Combine(Application.StartupPath, "FB", string.Format("FB_{0:yyyyMMdd}.txt", _header.dateTimePickerKijunbi.Value));
        }

        private DataTable GetShiharai()
        {
            // Only the date part is bound, so the picker's time of day does not affect which
            // payments match. Display and execute both call this, so the file reflects the data at
            // execution time, not what the grid last showed.
            return DbAccess.GetInstance().ExecuteQuery("FurikomiFb.GetShiharai", new Dictionary<string, object> { { "shiharaiyoteibi", _header.dateTimePickerKijunbi.Value.Date } });
        }

        /// <summary>
        /// 振込日を支払予定日とする支払 (未消込額のあるもの) と振込先口座を表示する
        /// </summary>
        private void Hyoji()
        {
            HeaderIkkatsuShoriJoken.ShowGrid(_dv, GetShiharai(), "支払No", "仕入先cd", "仕入先", "振込先口座cd", "銀行cd", "支店cd", "預金種目", "口座番号", "受取人名", "振込額");
        }

        /// <summary>
        /// 全銀協形式 (総合振込、1行120桁) の振込ファイルを書く: ヘッダ・支払ごとのデータ・トレーラ・エンド
        /// </summary>
        private void ToolStripMenuItemShori_Click(object sender, EventArgs e)
        {
            try
            {
                DbAccess dba = DbAccess.GetInstance();
                // The code box is trimmed, and only the first returned row is used as the paying
                // account.
                DataTable dtKoza = dba.ExecuteQuery("FurikomiFb.GetIrainin", new Dictionary<string, object> { { "kozacd", _header.textBoxCd.Text.Trim() } });
                if (dtKoza.Rows.Count == 0)
                {
                    throw new ApplicationException("振込元口座cdに口座マスタの口座を入力してください。");
                }
                DataRow koza = dtKoza.Rows[0];
                DataTable dt = GetShiharai();
                if (dt.Rows.Count == 0)
                {
                    throw new ApplicationException(string.Format("支払予定日が{0:yyyy/MM/dd}の支払がありません。", _header.dateTimePickerKijunbi.Value));
                }
                // Each record is built to exactly 120 characters, e.g. header
                // 1+2+1+10+40+4+4+15+3+15+1+7+17 and trailer 1+6+12+101. Bank and branch names are
                // left blank.
                var lines = new List<string>();
                // ヘッダ: 区分1 種別21(総合振込) コード区分0 依頼人cd 依頼人名 振込日MMDD 銀行cd 銀行名 支店cd 支店名 預金種目 口座番号
                lines.Add("1" + "21" + "0" + N(koza["irainincd"], 10) + C(koza["iraininmei"], 40) + _header.dateTimePickerKijunbi.Value.ToString("MMdd")
                    + N(koza["ginkocd"], 4) + C("", 15) + N(koza["shitencd"], 3) + C("", 15) + N(Shumoku(koza["kozakb"]), 1) + N(koza["kozabango"], 7) + C("", 17));
                // The total collects transfer amounts for the trailer and the closing message.
                decimal total = 0;
                foreach (DataRow row in dt.Rows)
                {
                    // A payment without a destination account stops the whole run before any file
                    // is written, because writing happens only after the loop.
                    if (row["kozacd"] == DBNull.Value)
                    {
                        throw new ApplicationException(string.Format("仕入先{0}の振込口座が口座マスタにありません。", row["shiiresakicd"]));
                    }
                    // データ: 区分2 銀行cd 銀行名 支店cd 支店名 手形交換所 預金種目 口座番号 受取人名 金額 新規cd 顧客cd(支払No) 振込区分7 識別表示
                    lines.Add("2" + N(row["ginkocd"], 4) + C("", 15) + N(row["shitencd"], 3) + C("", 15) + C("", 4) + N(Shumoku(row["kozakb"]), 1) + N(row["kozabango"], 7)
                        + C(row["uketorininmei"], 30) + N(row["furikomigaku"], 10) + "0" + C(row["shiharaino"], 20) + "7" + " " + C("", 7));
                    total += (decimal)row["furikomigaku"];
                }
                // The trailer holds the record count in 6 digits and the total in 12. N keeps only
                // the rightmost digits if a value is longer.
                lines.Add("8" + N(dt.Rows.Count, 6) + N(total, 12) + C("", 101));
                lines.Add("9" + C("", 119));

                // Creates the FB folder if it is absent. A file of the same name is overwritten.
                Directory.CreateDirectory(Path.GetDirectoryName(_header.textBoxFile.Text));
                // Lines are joined with CRLF, a final CRLF follows the end record, and the text is
                // encoded in code page 932 (Shift_JIS).
                File.WriteAllText(_header.textBoxFile.Text, string.Join("\r\n", lines) + "\r\n", Encoding.GetEncoding(932));
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Toroku, string.Format("振込FB {0}", Path.GetFileName(_header.textBoxFile.Text)), dt.Rows.Count);
                // The grid is refreshed with the same table that was just written to the file.
                HeaderIkkatsuShoriJoken.ShowGrid(_dv, dt, "支払No", "仕入先cd", "仕入先", "振込先口座cd", "銀行cd", "支店cd", "預金種目", "口座番号", "受取人名", "振込額");
                MessageBox.Show(string.Format("{0}件 {1:#,0}円の振込ファイルを作成しました。\r\n{2}", dt.Rows.Count, total, _header.textBoxFile.Text),
                    Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>預金種目 (口座区分の先頭の数字、無ければ 1:普通)</summary>
        private static string Shumoku(object kozakb)
        {
            // DBNull and blanks give an empty string, which falls to the default. For example, a
            // value starting with 4 yields "4" and an empty value yields "1".
            string s = kozakb.ToString().Trim();
            return s.Length > 0 && char.IsDigit(s[0]) ? s.Substring(0, 1) : "1";
        }

        /// <summary>数字項目: 右詰め・前ゼロ</summary>
        private static string N(object val, int len)
        {
            // The {0:0} format renders the value with no decimals. With len 10, 1234 becomes
            // 0000001234, and the 11-digit 12345678901 keeps its last 10 digits, 2345678901.
            string s = string.Format("{0:0}", val).Trim();
            return s.Length > len ? s.Substring(s.Length - len) : s.PadLeft(len, '0');
        }

        /// <summary>文字項目: 左詰め・後ろ空白</summary>
        private static string C(object val, int len)
        {
            string s = (val ?? "").ToString();
            // Longer text is cut at len characters and shorter text is padded with spaces, so "AB"
            // with len 4 becomes "AB" plus two spaces. Null becomes all spaces.
            return s.Length > len ? s.Substring(0, len) : s.PadRight(len, ' ');
        }
    }
}
