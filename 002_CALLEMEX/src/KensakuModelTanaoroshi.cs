/*
 * Runs the 棚卸 search. InitHeader sets the date range, InitMeisai builds five bound grid columns,
 * and SearchDisplay reads the header through GetParameter, runs "Tanaoroshi.GetTanaoroshi" and
 * binds the resulting DataTable to the grid. GetSelectedItem then copies the first selected bound
 * row into a new DataSet. The one _header instance returned by GetDenpyoHeaderLayout is both the
 * control on screen and the source GetParameter reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using System.Data;

namespace CALLEMEX
{
    /// <summary>
    /// 棚卸検索モデルクラス
    /// </summary>
    public class KensakuModelTanaoroshi : IKensaku
    {
        protected HeaderKensakuTanaoroshi _header = new HeaderKensakuTanaoroshi();

        public string Text
        {
            get { return "棚卸検索"; }
        }

        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        /// <summary>
        /// ヘッダの初期化
        /// </summary>
        public void InitHeader()
        {
            // Default dates come from CommonDbFunc.GetShokichiDate under their own keys. This
            // header sets only the two dates and has no check box.
            _header.dateTimePickerTanaoroshibiFr.Value = CommonDbFunc.GetShokichiDate(" ", "TanaoroshiDenpyoKensaku_TanaoroshibiFr", CommonDbFunc.EnumDateShokichiType.Kaishibi);
            _header.dateTimePickerTanaoroshibiTo.Value = CommonDbFunc.GetShokichiDate(" ", "TanaoroshiDenpyoKensaku_TanaoroshibiTo", CommonDbFunc.EnumDateShokichiType.Shuryobi);
        }

        /// <summary>
        /// 明細の初期化
        /// </summary>
        public void InitMeisai(DataGridView dv)
        {
            // Runs before any column is added, so the name lookups below find the new columns.
            KensakuModelCommon.ClearGridRowColumn(dv);

            // Each DataPropertyName must equal a column name in the DataTable that SearchDisplay
            // binds, such as "tanaoroshijotaimei".
            dv.Columns.Add("ColTanaoroshiNo", "棚卸No");
            dv.Columns["ColTanaoroshiNo"].DataPropertyName = "tanaoroshino";

            dv.Columns.Add("ColTanaoroshibi", "棚卸日");
            dv.Columns["ColTanaoroshibi"].DataPropertyName = "tanaoroshibi";

            dv.Columns.Add("ColSokoCd", "倉庫CD");
            dv.Columns["ColSokoCd"].DataPropertyName = "sokocd";

            dv.Columns.Add("ColSokomei", "倉庫名");
            dv.Columns["ColSokomei"].DataPropertyName = "sokomei";

            dv.Columns.Add("ColTanaoroshiJotaimei", "棚卸状態");
            dv.Columns["ColTanaoroshiJotaimei"].DataPropertyName = "tanaoroshijotaimei";

            KensakuModelCommon.SetGridStyle(dv);

            // Removing the handler before adding it keeps a single KeyPress subscription from this
            // model when InitMeisai runs again.
            dv.KeyPress -= new KeyPressEventHandler(Dv_KeyPress);
            dv.KeyPress += new KeyPressEventHandler(Dv_KeyPress);

            dv.CellFormatting += new DataGridViewCellFormattingEventHandler(Dv_CellFormatting);
        }

        /// <summary>
        /// 明細セルの書式設定処理イベント 色付け等
        /// </summary>
        private void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// 明細特有のイベント紐付け
        /// </summary>
        private void Dv_KeyPress(object sender, KeyPressEventArgs e)
        {
        }


        /// <summary>
        /// 検索条件を取得するメソッド
        /// </summary>
        /// <returns>検索条件</returns>
        protected Dictionary<string, object> GetParameter()
        {
            // Validation of the header controls runs before their values are read.
            _header.Focus();
            _header.ValidateChildren();

            Dictionary<string, object> ht = new Dictionary<string, object>();

            decimal kanriNo = 0;
            // The number range is taken from textBoxTanaoroshiNo. If its trimmed text parses, both
            // bounds equal that value. For example, "15" gives 15..15.
            if (decimal.TryParse(_header.textBoxTanaoroshiNo.Text.Trim(), out kanriNo))
            {
                ht.Add("tanaoroshinofr", kanriNo);
                ht.Add("tanaoroshinoto", kanriNo);
            }
            else
            {
                // Empty or non-numeric text such as "A1" gives 0..decimal.MaxValue. The lower
                // bound is added here as a boxed int, while the parsed branch adds a decimal.
                ht.Add("tanaoroshinofr", 0);
                ht.Add("tanaoroshinoto", decimal.MaxValue);
            }
            // The warehouse code box becomes a contains pattern. Empty text gives "%%".
            ht.Add("sokocd", "%" + _header.textBoxSokoCd.Text.Trim() + "%");
            // Both dates are passed as DateTime values, time of day included.
            ht.Add("tanaoroshibifr", _header.dateTimePickerTanaoroshibiFr.Value);
            ht.Add("tanaoroshibito", _header.dateTimePickerTanaoroshibiTo.Value);

            return ht;
        }

        /// <summary>
        /// 検索を行うメソッド
        /// </summary>
        /// <param name="dv">対象DataGridView</param>
        public void SearchDisplay(DataGridView dv)
        {
            // GetParameter runs at call time, so each search uses the header's current values.
            DataTable dTbl = DbAccess.GetInstance().ExecuteQuery("Tanaoroshi.GetTanaoroshi", GetParameter());

            dv.DataSource = dTbl;
        }

        /// <summary>
        /// DataGridViewで選択した明細の値を返すメソッド
        /// </summary>
        /// <param name="dv">対象DataGridView</param>
        /// <returns>対象明細のデータセット</returns>
        public DataSet GetSelectedItem(DataGridView dv)
        {
            // Returns null when nothing is selected.
            if (dv.SelectedRows.Count <= 0)
            {
                return null;
            }

            DataSet ds = new DataSet();
            // Clone gives an empty table with the result's schema. The cast needs SearchDisplay to
            // have bound a DataTable first.
            DataTable dtSelect = ((DataTable)dv.DataSource).Clone();

            // Only the row at SelectedRows[0] is copied, as a separate row of the new table.
            dtSelect.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);

            ds.Tables.Add(dtSelect);
            return ds;
        }

    }
}
