/*
 * A reusable condition header for batch screens, with static helpers for the host form and its
 * result grid. The constructor takes caption texts and a file flag and shows only the inputs that
 * were asked for. InitMenu finds the FormIkkatsuShori that holds the header. It wires that form's
 * display and process menu items and hides the rest. InitGrid makes the grid a read-only list, and
 * ShowGrid binds a DataTable to it and formats each column by its type and name. InitMenu works
 * only after the header has been placed on that form.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 一括処理の条件ヘッダ (基準日・コード・出力ファイル)。使わない項目は各一括処理が隠す。
    /// 一括処理の明細グリッド表示と処理メニューの設定もここにまとめる
    /// </summary>
    public class HeaderIkkatsuShoriJoken : UserControl
    {
        /// <summary>
        /// Positions are fixed here, so a hidden row leaves a gap and the rows below it do not move
        /// up.
        /// </summary>
        public Label labelKijunbi = new Label { Left = 8, Top = 11, AutoSize = true };
        public DateTimePicker dateTimePickerKijunbi = new DateTimePicker { Left = 140, Top = 8, Width = 175, Format = DateTimePickerFormat.Short };
        public Label labelCd = new Label { Left = 8, Top = 42, AutoSize = true };
        public TextBox textBoxCd = new TextBox { Left = 140, Top = 39, Width = 175, MaxLength = 20 };
        public Label labelFile = new Label { Left = 8, Top = 73, AutoSize = true, Text = "出力ファイル" };
        public TextBox textBoxFile = new TextBox { Left = 140, Top = 70, Width = 500 };

        /// <summary>
        /// A null kijunbi or cd hides that row's label and input, and a non-null value becomes the
        /// label caption. The file flag alone controls whether the output-file row is shown.
        /// </summary>
        public HeaderIkkatsuShoriJoken(string kijunbi, string cd, bool file)
        {
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            labelKijunbi.Text = kijunbi;
            labelCd.Text = cd;
            Controls.AddRange(new Control[] { labelKijunbi, dateTimePickerKijunbi, labelCd, textBoxCd, labelFile, textBoxFile });
            labelKijunbi.Visible = dateTimePickerKijunbi.Visible = kijunbi != null;
            labelCd.Visible = textBoxCd.Visible = cd != null;
            labelFile.Visible = textBoxFile.Visible = file;
        }

        /// <summary>
        /// 表示・処理メニューだけを見せ、それぞれに処理をつなぐ (shori が null なら処理メニューも隠す)
        /// </summary>
        public static FormIkkatsuShori InitMenu(Control header, string shoriText, EventHandler hyoji, EventHandler shori)
        {
            // FindForm returns null until the control is inside a form, and the cast throws if the
            // form is not a FormIkkatsuShori.
            var parent = (FormIkkatsuShori)header.FindForm();
            // += adds another handler on each call, so calling InitMenu twice on the same form
            // runs hyoji twice per click.
            parent.ToolStripMenuItemHyoji.Click += hyoji;
            parent.ToolStripMenuItemShori.Visible = shori != null;
            if (shori != null)
            {
                parent.ToolStripMenuItemShori.Text = shoriText;
                parent.ToolStripMenuItemShori.Click += shori;
            }
            // Every other batch menu item is hidden, whatever the arguments are.
            parent.ToolStripMenuItemTorikeshiHyoji.Visible = false;
            parent.ToolStripMenuItemTorikeshi.Visible = false;
            parent.ToolStripMenuItemShoninHyoji.Visible = false;
            parent.ToolStripMenuItemShonin.Visible = false;
            parent.ToolStripMenuItemShoninTorikeshiHyoji.Visible = false;
            parent.ToolStripMenuItemShoninTorikeshi.Visible = false;
            parent.ToolStripMenuItemAllSelect.Visible = false;
            parent.ToolStripMenuItemClearSelected.Visible = false;
            parent.ToolStripMenuItemIkkatsuInsatsu.Visible = false;
            return parent;
        }

        /// <summary>
        /// 明細グリッドを行選択・読取専用にする
        /// </summary>
        public static void InitGrid(DataGridView dv)
        {
            // With no new-row line and no editing, the grid only displays results, and a click
            // selects the whole row.
            dv.ReadOnly = true;
            dv.AllowUserToAddRows = false;
            dv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// 結果を明細グリッドに出す。列見出しは列の順に headers、数値列は右寄せ・桁区切り
        /// </summary>
        public static void ShowGrid(DataGridView dv, DataTable dt, params string[] headers)
        {
            dv.DataSource = dt;
            // The loop stops at the shorter of the two lengths, so extra columns keep their table
            // names and extra headers are ignored.
            for (int i = 0; i < dv.Columns.Count && i < headers.Length; i++)
            {
                dv.Columns[i].HeaderText = headers[i];
                // Grid column i is matched to table column i. A decimal of 1234567 shows as
                // 1,234,567, but a decimal column whose name ends in "no" is left unformatted.
                if (dt.Columns[i].DataType == typeof(decimal) && !dt.Columns[i].ColumnName.EndsWith("no"))
                {
                    dv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dv.Columns[i].DefaultCellStyle.Format = "#,0";
                }
                else if (dt.Columns[i].DataType == typeof(DateTime) && !dt.Columns[i].ColumnName.EndsWith("nichiji"))
                {
                    dv.Columns[i].DefaultCellStyle.Format = "yyyy/MM/dd";
                }
            }
        }
    }
}
