/*
 * Backs a search dialog over carrier records: it hands out a header control with two filter boxes,
 * lays out a two-column grid, runs a named query and returns the row the user picked. InitMeisai
 * builds the columns, SearchDisplay fills them from the header's boxes, and GetSelectedItem can
 * only work after SearchDisplay has bound a DataTable. The _header field is the state all of these
 * share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// View用モデルクラス
    /// </summary>
    public class KensakuModelHaisogyosha : IKensaku
    {
        #region イベント
        #endregion

        #region プロパティ
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// 機能名
        /// </summary>
        public string Text
        {
            get
            {
                return "配送業者検索";
            }
        }
        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }
        public void InitHeader()
        {
        }
        /// <summary>
        /// グリッド初期化
        /// </summary>
        public void InitMeisai(DataGridView dv)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);

            dv.Columns.Add("ColHaisogyoshaCd", "配送業者CD");
            // DataPropertyName binds the column to the haisogyoshacd field of the table that
            // SearchDisplay assigns, so the query's field names must match these strings.
            dv.Columns["ColHaisogyoshaCd"].DataPropertyName = "haisogyoshacd";

            dv.Columns.Add("ColHaisogyoshamei", "配送業者名");
            dv.Columns["ColHaisogyoshamei"].DataPropertyName = "haisogyoshamei";

            KensakuModelCommon.SetGridStyle(dv);

            // Detaching before attaching keeps a single KeyPress subscription however often
            // InitMeisai runs; removing a handler that was never added does nothing.
            dv.KeyPress -= Dv_KeyPress;
            dv.KeyPress += Dv_KeyPress;
            dv.CellFormatting += Dv_CellFormatting;

        }

        private void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        private void Dv_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion

        #region プロテクテッドメソッド
        protected Dictionary<string, object> GetParameter()
        {
            // Focusing the header and calling ValidateChildren makes its controls finish
            // validation before their text is read.
            _header.Focus();
            _header.ValidateChildren();
            // Each value is the trimmed box text between % signs, so " 12 " becomes "%12%" and an
            // empty box becomes "%%".
            Dictionary<string, object> dicParam = new Dictionary<string, object>()
            {
{
                "haisogyoshacd",
                "%" + _header.textBoxHaisogyoshaCd.Text.Trim() + "%"
            },
{
                    "haisogyoshamei",
                    "%" + _header.textBoxHaisogyoshamei.Text.Trim() + "%"
                }
            };

            return dicParam;
        }

        public void SearchDisplay(DataGridView dv)
        {
            // The query runs with both pattern parameters, and its result table is bound to the
            // grid as it is.
            DataTable dtResult = DbAccess.GetInstance().ExecuteQuery("HaisogyoshaMaster.GetHaisogyosha", GetParameter());
            dv.DataSource = dtResult;
        }

        /// <summary>
        /// 初期化済のDataSetを返す
        /// </summary>
        /// <returns></returns>
        public DataSet GetSelectedItem(DataGridView dv)
        {
            // Returns null when no row is selected. Otherwise DataSource must be the DataTable
            // from SearchDisplay, or the cast throws.
            if (dv.SelectedRows.Count <= 0) return null;
            DataSet ds = new DataSet();
            DataTable srcTbl = (DataTable)dv.DataSource;
            // Clone copies only the schema, and ImportRow then adds a copy of the first selected
            // row, so the caller gets a one-row table that is separate from the grid's data.
            DataTable dtResult = srcTbl.Clone();
            dtResult.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            ds.Tables.Add(dtResult);
            return ds;
        }
        #endregion

        #region プロテクテッドプロパティ
        /// <summary>
        /// Created together with the model, so the same header control and its typed filters last
        /// as long as this instance.
        /// </summary>
        protected HeaderKensakuHaisogyosha _header = new HeaderKensakuHaisogyosha();
        #endregion

        #region プライベートメソッド
        #endregion

        #region プライベートプロパティ
        #endregion

        #region コンストラクタ
        #endregion
    }
}
