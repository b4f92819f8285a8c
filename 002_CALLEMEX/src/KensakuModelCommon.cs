/*
 * Shared helpers for search-result grids: one empties a grid's rows and columns, another makes it
 * read-only, unsortable, full-row-select and striped, and a paint handler draws 1-based row
 * numbers into the row headers.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    public class KensakuModelCommon
    {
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
        /// DataGridView列クリア
        /// </summary>
        /// <param name="dv"></param>
        public static void ClearGridColumn(DataGridView dv)
        {
            // データグリッドビューのクリア
            dv.Columns.Clear();
        }

        /// <summary>
        /// DataGridViewのスタイル設定
        /// </summary>
        /// <param name="dv"></param>
        public static void SetGridStyle(DataGridView dv)
        {
            dv.AllowUserToAddRows = false;
            dv.AllowUserToDeleteRows = false;
            dv.AllowUserToResizeRows = false;
            dv.AutoGenerateColumns = false;
            dv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dv.RowsDefaultCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            dv.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.FloralWhite;

            //検索画面では列を編集不可、ソート不可にしておく。
            foreach (DataGridViewColumn c in dv.Columns)
            {
                // The loop only reaches columns that already exist, so callers add their columns
                // first and call SetGridStyle afterwards, as InitMeisai does.
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                c.ReadOnly = true;
            }

            // 描画処理
            dv.CellPainting += Dv_CellPainting;
        }

        private static void Dv_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // A negative ColumnIndex is the row header column; requiring RowIndex >= 0 skips the
            // top-left corner header, whose row index is -1.
            if (e.ColumnIndex < 0 && e.RowIndex >= 0)
            {
                //ヘッダに行番号を手動で表示
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);//ヘッダ部分はデフォルトのまま表示
                var rect = e.CellBounds;//今のセルの領域を取得;
                rect.Inflate(-2, -2);//セルの領域を-2;
                // Draws RowIndex + 1, right-aligned in the cell shrunk by 2 pixels on each side;
                // e.g. the first data row (index 0) shows '1'.
                TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), e.CellStyle.Font,
                    rect, e.CellStyle.ForeColor, (TextFormatFlags.Right | TextFormatFlags.VerticalCenter)
                    );
                // Handled stops the default painting from drawing over the number.
                e.Handled = true;
            }
        }

    }
}
