/*
 * Backs a warehouse search dialog: a header with code and name boxes, a two-column grid, and the
 * SokoMaster.GetSoko query. After InitMeisai has built the columns, SearchDisplay fills the grid
 * from the header filters. GetSelectedItem then copies out the chosen row, and it depends on
 * SearchDisplay having bound a DataTable.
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
    public class KensakuModelSoko : IKensaku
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
                return "倉庫検索";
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

            dv.Columns.Add("ColSokoCd", "倉庫CD");
            // The field names sokocd and sokomei must appear in the query result, or these columns
            // stay empty.
            dv.Columns["ColSokoCd"].DataPropertyName = "sokocd";

            dv.Columns.Add("ColSokomei", "倉庫名");
            dv.Columns["ColSokomei"].DataPropertyName = "sokomei";

            KensakuModelCommon.SetGridStyle(dv);

            // Remove-then-add keeps KeyPress attached once, even when InitMeisai runs again.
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
            // Pending edits in the header are validated first, so the text read below is what the
            // controls have accepted.
            _header.Focus();
            _header.ValidateChildren();
            // Both filters are trimmed and wrapped in %; for example, "A1" typed in the code box
            // becomes "%A1%".
            Dictionary<string, object> dicParam = new Dictionary<string, object>()
            {
{
                "sokocd",
                "%" + _header.textBoxSokoCd.Text.Trim() + "%"
            },
{
                    "sokomei",
                    "%" + _header.textBoxSokomei.Text.Trim() + "%"
                }
            };

            return dicParam;
        }

        public void SearchDisplay(DataGridView dv)
        {
            // The result table replaces the grid's data source in one step, with the columns built
            // earlier.
            DataTable dtResult = DbAccess.GetInstance().ExecuteQuery("SokoMaster.GetSoko", GetParameter());
            dv.DataSource = dtResult;
        }

        /// <summary>
        /// 初期化済のDataSetを返す
        /// </summary>
        /// <returns></returns>
        public DataSet GetSelectedItem(DataGridView dv)
        {
            // With nothing selected the caller gets null; it must check for that before using the
            // DataSet.
            if (dv.SelectedRows.Count <= 0) return null;
            DataSet ds = new DataSet();
            DataTable srcTbl = (DataTable)dv.DataSource;
            // The clone carries the columns without the rows, and only the first selected row is
            // imported, as a copy.
            DataTable dtResult = srcTbl.Clone();
            dtResult.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            ds.Tables.Add(dtResult);
            return ds;
        }
        #endregion

        #region プロテクテッドプロパティ
        /// <summary>
        /// The single header instance behind GetDenpyoHeaderLayout and GetParameter.
        /// </summary>
        protected HeaderKensakuSoko _header = new HeaderKensakuSoko();
        #endregion

        #region プライベートメソッド
        #endregion

        #region プライベートプロパティ
        #endregion

        #region コンストラクタ
        #endregion
    }
}
