/*
 * Supports editable entry grids. SetGridStyle turns a cleared grid into an unbound table of
 * MaxMeisaiGyo rows with fixed headers, double buffering and painted row numbers. ClearDataSource
 * and SetDefaultStyleColumn move a grid out of and into a bound, header-selectable state. PastGrid
 * splits clipboard text into lines and tab-separated fields and writes them from the selected
 * cell, converting each value by the cell's ValueType or by a function registered for the column.
 * The PastGrid...Func helpers decide what a pasted code becomes, SetParameterLoginUser adds the
 * login user to query parameters, and DisplayLastColumn scrolls to a selected last column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class NyuryokuModelCommon
    {
        /// <summary>
        /// 明細のMAX行数,オプションデータの取得数
        /// </summary>
        public const int MaxMeisaiGyo = 200;

        /// <summary>
        /// DataGridView列・行クリア
        /// </summary>
        /// <param name="dv"></param>
        public static void ClearGridRowColumn(DataGridView dv)
        {
            // データグリッドビューのクリア
            dv.Rows.Clear();
            dv.Columns.Clear();
        }

        /// <summary>
        /// DataGridViewのスタイル設定
        /// </summary>
        /// <param name="dv"></param>
        public static void SetGridStyle(DataGridView dv)
        {
            //新規行の追加・削除はさせない。
            dv.AllowUserToAddRows = false;
            dv.AllowUserToDeleteRows = false;
            dv.AllowUserToResizeRows = false;
            dv.AutoGenerateColumns = false;

            //ヘッダの高さ自動調整の無効化
            dv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Header height is fixed at 43 pixels; auto-sizing is switched off just above so this
            // value holds.
            dv.ColumnHeadersHeight = 43;
            dv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            dv.RowsDefaultCellStyle.BackColor = Color.Snow;
            dv.AlternatingRowsDefaultCellStyle.BackColor = Color.Ivory;

            //ダブルバッファリングを有効化
            var type = typeof(DataGridView);
            // DoubleBuffered is a protected property inherited by DataGridView, so it is set
            // through reflection with the Instance and NonPublic flags.
            var prop = type.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            prop.SetValue(dv, true, null);

            // 明細の最大行数を設定。
            dv.RowCount = MaxMeisaiGyo;

            // 描画処理
            dv.CellPainting += Dv_CellPainting;
        }

        public static void ClearDataSource(DataGridView dv)
        {
            // Detaches the data first, then drops the columns, and returns the selection mode to
            // the CellSelect that SetGridStyle uses, undoing SetDefaultStyleColumn's
            // ColumnHeaderSelect.
            dv.DataSource = null;
            dv.Columns.Clear();
            dv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
        }

        public static void SetDefaultStyleColumn(DataGridView dv)
        {
            foreach (DataGridViewColumn c in dv.Columns)
            {
                // WinForms refuses ColumnHeaderSelect while any column is automatically sortable,
                // so every column is made NotSortable before the selection mode is switched.
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            }
            dv.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
        }

        private static void Dv_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Same row-number painting as the search grids; e.g. the row header of row index 4
            // shows '5'.
            if (e.ColumnIndex < 0 && e.RowIndex >= 0)
            {
                //ヘッダに行番号を手動で表示
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);//ヘッダ部分はデフォルトのまま表示
                var rect = e.CellBounds;//今のセルの領域を取得;
                rect.Inflate(-2, -2);//セルの領域を-2;
                TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), e.CellStyle.Font,
                    rect, e.CellStyle.ForeColor, (TextFormatFlags.Right | TextFormatFlags.VerticalCenter)
                    );
                e.Handled = true;
            }
        }

        /// <summary>
        /// ログインユーザー情報をパラメータに設定
        /// </summary>
        /// <param name="dbParam"></param>
        public static void SetParameterLoginUser(Dictionary<string, object> dbParam)
        {
            //プロパティを使用してログインユーザー情報を取得する
            CommonInfo common = CommonInfo.GetInstance();

            // パラメータにログイン認証情報設定
            if (dbParam.ContainsKey("sakuseiuserid"))
            {
                // Both the creator and updater ids become the current login user, overwriting any
                // value already present; the ContainsKey checks avoid the exception Add throws on
                // a duplicate key.
                dbParam["sakuseiuserid"] = common.LoginUserId;
            }
            else
            {
                dbParam.Add("sakuseiuserid", common.LoginUserId);
            }
            if (dbParam.ContainsKey("koshinuserid"))
            {
                dbParam["koshinuserid"] = common.LoginUserId;
            }
            else
            {
                dbParam.Add("koshinuserid", common.LoginUserId);
            }
        }

        /// <summary>
        /// Numeric codes for a detail line's kind; PastGridMeisaiKbFunc compares pasted text
        /// against their decimal text '1', '2', '3' and '9'.
        /// </summary>
        public enum EnumMeisaiKb
        {
            Tsujo = 1,
            Comment = 2,
            Shokei = 3,
            Sakujo = 9
        }

        /// <summary>
        /// Accepts a pasted value only when it exactly equals one of those four codes. Anything
        /// else, e.g. '4' or ' 1', leaves the cell's previous value untouched rather than clearing
        /// it.
        /// </summary>
        public static void PastGridMeisaiKbFunc(DataGridViewCell c, string clpStr)
        {
            if (clpStr == ((int)EnumMeisaiKb.Tsujo).ToString())
            {
                c.Value = clpStr;
                return;
            }
            if (clpStr == ((int)EnumMeisaiKb.Comment).ToString())
            {
                c.Value = clpStr;
                return;
            }
            if (clpStr == ((int)EnumMeisaiKb.Shokei).ToString())
            {
                c.Value = clpStr;
                return;
            }
            if (clpStr == ((int)EnumMeisaiKb.Sakujo).ToString())
            {
                c.Value = clpStr;
                return;
            }
        }

        /// <summary>
        /// Treats the pasted text as a key and stores the mapped value, e.g. with A mapped to 1,
        /// pasting 'A' sets '1'. An unknown key clears the cell to null.
        /// </summary>
        public static void PastGridKbConvFunc(DataGridViewCell c, string clpStr, IDictionary<string, string> dict)
        {
            if (dict.ContainsKey(clpStr))
            {
                c.Value = dict[clpStr];
            }
            else
            {
                c.Value = null;
            }
            return;
        }




        /// <summary>
        /// 区分値にあれば値に、なければnull(空白)を返す
        /// </summary>
        /// <param name="c"></param>
        /// <param name="clpStr"></param>
        /// <param name="dict"></param>
        public static void PastGridKbFunc(DataGridViewCell c, string clpStr, IDictionary<string, string> dict)
        {
            // Unlike PastGridKbConvFunc, this stores the pasted key itself rather than the
            // dictionary value.
            if (dict.ContainsKey(clpStr))
            {
                c.Value = clpStr;
            }
            else
            {
                c.Value = null;
            }
            return;
        }


        /// <summary>
        /// グリッド上にデータを貼り付け
        /// 関数で型変換できるようにパラメータをメソッド化する。
        /// string:列名、Action:変換処理
        /// </summary>
        /// <param name="dv"></param>
        /// <param name="cdConvFunc"></param>
        /// <param name="enableDbNull"></param>
        public static void PastGrid(DataGridView dv, IDictionary<string, Action<DataGridViewCell, string>> cdConvFunc, bool enableDbNull = false)
        {
            //クリップボードからコピー 
            string clpStr = Clipboard.GetText();

            //クリップボードに値がない場合、選択セルがない場合は処理を中断 
            if (string.IsNullOrEmpty(clpStr) || dv.SelectedCells == null || dv.SelectedCells.Count <= 0)
            {
                return;
            }

            //クリップボードの値を文字列配列化
            var normalized = clpStr.Replace("\r\n", "\n").Replace("\r", "\n");
            // 表計算ソフトからコピーした値の末尾の改行は行としない
            if (normalized.EndsWith("\n"))
            {
                // Copied spreadsheet text ends with a newline. Dropping it keeps Split from
                // yielding an extra empty line. Writing the result back into clpStr stops the
                // single-value path from pasting 'abc' plus a newline instead of 'abc'.
                normalized = normalized.Remove(normalized.Length - 1);
                clpStr = normalized;
            }
            // Example: 'a\tb\r\nc\td\r\n' normalizes to the two lines 'a\tb' and 'c\td', which
            // take the block path below.
            var dataList = normalized.Split('\n');

            //クリップボードの値が複数行であるか、複数列であることを考慮
            if (dataList.Count() == 1 && dataList[0].Split('\t').Count() == 1)
            {
                //１行１列のデータの場合は、選択した全てのセルに貼り付け
                foreach (DataGridViewCell c in dv.SelectedCells)
                {
                    //編集不可の場合は何もしない。
                    if (c.ReadOnly == true)
                    {
                        continue;
                    }
                    //文字列の場合
                    if (c.ValueType == typeof(string) ||
                        c.ValueType == typeof(object))
                    {
                        // Conversion functions are looked up by column Name, not header text; a
                        // column without one receives the raw text.
                        if (cdConvFunc.ContainsKey(c.OwningColumn.Name))
                        {
                            cdConvFunc[c.OwningColumn.Name](c, clpStr);
                        }
                        else
                        {
                            c.Value = clpStr;
                        }
                    }
                    //数値の場合
                    else if (c.ValueType == typeof(decimal))
                    {
                        // Text that doesn't parse leaves the cell unchanged. Unlike the block
                        // path, a whitespace-only value is not turned into null here.
                        decimal num = new decimal();
                        if (decimal.TryParse(clpStr, out num))
                        {
                            c.Value = num;

                        }
                    }
                    //日付の場合
                    else if (c.ValueType == typeof(DateTime))
                    {
                        DateTime date;
                        if (DateTime.TryParse(clpStr, out date))
                        {
                            c.Value = date;
                        }
                    }
                    else
                    {
                        //nop
                    }
                }
                return;
            }

            // The first entry of SelectedCells is used as the top-left anchor. r walks clipboard
            // lines and c walks the fields within a line, while idx and cidx walk grid rows and
            // columns from the anchor.
            int r = 0;

            //クリップボードから貼り付ける先頭列を取得
            var top = dv.SelectedCells[0];

            // クリップボードのデータを流し込む。(行分類)
            for (int idx = top.RowIndex; idx < dv.RowCount; idx++)
            {
                // Lines beyond the grid's RowCount are dropped, and the loop stops once every line
                // is used; e.g. 3 lines pasted at row 198 of 200 fill only rows 198 and 199.
                if (r >= dataList.Count())
                {
                    break;
                }
                // クリップボードのデータを流し込む。(列分類)
                string[] cols = dataList[r].Split('\t');
                var c = 0;

                //貼り付けデータの範囲内は置き換え
                for (int cidx = top.ColumnIndex; cidx < dv.ColumnCount; cidx++)
                {
                    // Likewise, fields beyond the last grid column are dropped.
                    if (c >= cols.Count())
                    {
                        break;
                    }

                    //編集不可の場合は何もしない。
                    if (dv[cidx, idx].ReadOnly == true)
                    {
                        // A read-only cell still consumes a field, so later fields stay in their
                        // own columns. For example, 'x\ty' pasted onto a read-only column followed
                        // by an editable one puts 'y' in the editable one.
                        c++;
                        continue;
                    }

                    //貼り付けデータが空白だった場合はnullで置き換え
                    if (string.IsNullOrWhiteSpace(cols[c]))
                    {
                        // Blank or whitespace-only fields clear the cell, using DBNull.Value when
                        // enableDbNull is set and null otherwise.
                        dv[cidx, idx].Value = enableDbNull ? DBNull.Value : null;
                        c++;
                        continue;
                    }


                    //文字列の場合
                    if (dv[cidx, idx].ValueType == typeof(string) || dv[cidx, idx].ValueType == typeof(object))
                    {
                        if (cdConvFunc.ContainsKey(dv[cidx, idx].OwningColumn.Name))
                        {
                            cdConvFunc[dv[cidx, idx].OwningColumn.Name](dv[cidx, idx], cols[c]);
                        }
                        else
                        {
                            dv[cidx, idx].Value = cols[c];
                        }
                    }
                    //数値の場合
                    else if (dv[cidx, idx].ValueType == typeof(decimal))
                    {
                        decimal num = new decimal();
                        // An unparsable number or date leaves the existing cell value in place.
                        if (decimal.TryParse(cols[c], out num))
                        {
                            dv[cidx, idx].Value = num;
                        }
                    }
                    //日付の場合
                    else if (dv[cidx, idx].ValueType == typeof(DateTime))
                    {
                        DateTime date;
                        if (DateTime.TryParse(cols[c], out date))
                        {
                            dv[cidx, idx].Value = date;
                        }
                    }
                    else
                    {
                        //nop
                    }

                    // Every processed field advances c, whether it was written, skipped or
                    // unparsable.
                    c++;
                }

                r++;
            }
        }

        /// <summary>
        /// DataGridViewを最後のカラムにスクロール
        /// </summary>
        /// <param name="dv"></param>
        public static void DisplayLastColumn(DataGridView dv)
        {
            if (dv.SelectedCells.Count > 0)
            {
                // The grid scrolls only when the first selected cell is in the last column, making
                // that column the first one displayed; otherwise the view stays put.
                if (dv.SelectedCells[0].ColumnIndex == dv.ColumnCount - 1)
                {
                    //表示位置を選択項目が含まれる列へ
                    dv.FirstDisplayedScrollingColumnIndex = dv.SelectedCells[0].ColumnIndex;
                }
            }

        }

    }
}
