/*
 * Searches by item code and lot number: the header control supplies two text patterns and
 * LotKensaku.GetLot returns the rows shown in the grid. HinmokuCd is set before InitHeader to
 * prefill the item code box. SearchDisplay clears and rebuilds the grid columns on every search
 * before binding the new table. GetSelectedItem copies the first selected row into a one-table
 * DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class KensakuModelLot : IKensaku
    {
        public string Text
        {
            get
            {
                return "ロット検索";
            }
        }

        /// <summary>
        /// Copied into the item code box by InitHeader, so it must be set before that call to take
        /// effect.
        /// </summary>
        public string HinmokuCd { get; set; }

        protected HeaderKensakuLot _header = new HeaderKensakuLot();

        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        #region 検索

        public void InitHeader()
        {
            _header.textBoxHinmokuCd.Text = HinmokuCd;
        }

        public void InitMeisai(DataGridView dv)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);

            var header = (HeaderKensakuLot)GetDenpyoHeaderLayout();

            // The column layout lives in its own method because SearchDisplay rebuilds it too.
            InitMeisaiCols_Tsujo(dv);

            KensakuModelCommon.SetGridStyle(dv);

            // Unsubscribing before subscribing keeps one KeyPress handler across repeated
            // InitMeisai calls.
            dv.KeyPress -= Dv_KeyPress;
            dv.KeyPress += Dv_KeyPress;
            dv.CellFormatting += Dv_CellFormatting;
        }

        protected void InitMeisaiCols_Tsujo(DataGridView dv)
        {
            dv.Columns.Add("ColHinmokuCd", "品目CD");
            dv.Columns["ColHinmokuCd"].DataPropertyName = "hinmokucd";

            dv.Columns.Add("ColHinmokuMei", "品目名");
            dv.Columns["ColHinmokuMei"].DataPropertyName = "hinmokumei";

            dv.Columns.Add("ColLotNo", "ロットNo");
            dv.Columns["ColLotNo"].DataPropertyName = "lotno";

            dv.Columns.Add("ColSeizobi", "製造日");
            dv.Columns["ColSeizobi"].DataPropertyName = "seizobi";

            dv.Columns.Add("ColShohiKigen", "消費期限");
            dv.Columns["ColShohiKigen"].DataPropertyName = "shohikigen";

            dv.Columns.Add("ColShiireNo", "仕入No");
            dv.Columns["ColShiireNo"].DataPropertyName = "shiireno";
        }

        private void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        private void Dv_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        protected Dictionary<string, object> GetParameter()
        {
            _header.Focus();
            _header.ValidateChildren();

            // Both criteria are trimmed and wrapped as %...% patterns, so an empty box matches
            // through "%%".
            Dictionary<string, object> ret = new Dictionary<string, object>
            {
                { "hinmokucd", "%" + _header.textBoxHinmokuCd.Text.Trim() + "%" },
                {"lotno", "%" + _header.textBoxLot.Text.Trim() + "%" },
            };

            return ret;
        }

        public void SearchDisplay(DataGridView dv)
        {
            var dba = DbAccess.GetInstance();
            var header = (HeaderKensakuLot)GetDenpyoHeaderLayout();

            // The columns are cleared, re-added and restyled on every search before the new table
            // is bound, so the grid layout is reset each time.
            KensakuModelCommon.ClearGridColumn(dv);
            InitMeisaiCols_Tsujo(dv);

            KensakuModelCommon.SetGridStyle(dv);

            var dt = dba.ExecuteQuery("LotKensaku.GetLot", GetParameter());

            dv.DataSource = dt;
        }

        public DataSet GetSelectedItem(DataGridView dv)
        {
            // Returns null when no row is selected. Otherwise SelectedRows[0] is copied after a
            // schema-only Clone, which requires a DataTable-bound grid.
            if (dv.SelectedRows.Count <= 0) return null;

            DataSet ret = new DataSet();
            DataTable dt = ((DataTable)dv.DataSource).Clone();
            dt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            ret.Tables.Add(dt);

            return ret;
        }
        #endregion

    }
}
