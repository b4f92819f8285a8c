/*
 * Builds the search screen titled by Text from a header control of criteria and a result grid.
 * InitHeader presets the date range, and InitMeisai adds columns bound by name to the fields that
 * Shiire.GetDenpyoKensaku returns. SearchDisplay gathers the criteria through GetParameter, runs
 * that query through DbAccess and binds the table. GetSelectedItem returns a copy of the first
 * selected row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class KensakuModelShiire : IKensaku
    {
        public string Text
        {
            get
            {
                return "仕入検索";
            }
        }

        /// <summary>
        /// This single instance is what GetDenpyoHeaderLayout hands out and what GetParameter
        /// reads, so the hosted control and the criteria stay the same object.
        /// </summary>
        protected HeaderKensakuShiire _header = new HeaderKensakuShiire();

        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        #region 検索

        /// <summary>
        /// Both pickers are seeded by CommonDbFunc.GetShokichiDate under the enum member's name,
        /// with Kaishibi for the from side and Shuryobi for the to side.
        /// </summary>
        public void InitHeader()
        {
            // 初期日付の設定
            _header.dateTimePickerShiirebiFr.Value = CommonDbFunc.GetShokichiDate(" ", EnumDbVariableName.ShiireDenpyoKensaku_ShiirebiFr.ToString(), CommonDbFunc.EnumDateShokichiType.Kaishibi);
            _header.dateTimePickerShiirebiTo.Value = CommonDbFunc.GetShokichiDate(" ", EnumDbVariableName.ShiireDenpyoKensaku_ShiirebiTo.ToString(), CommonDbFunc.EnumDateShokichiType.Shuryobi);
        }

        /// <summary>
        /// ClearGridRowColumn resets the grid, then each column is added with a DataPropertyName
        /// that must match a result column name, or it stays empty after binding.
        /// </summary>
        public void InitMeisai(DataGridView dv)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);

            dv.Columns.Add("ColShiireNo", "仕入no");
            dv.Columns["ColShiireNo"].DataPropertyName = "shiireno";

            dv.Columns.Add("ColShiirebi", "仕入日");
            dv.Columns["ColShiirebi"].DataPropertyName = "shiirebi";

            dv.Columns.Add("ColShiiresakiCd", "仕入先CD");
            dv.Columns["ColShiiresakiCd"].DataPropertyName = "shiiresakicd";

            dv.Columns.Add("ColShiiresakimei", "仕入先名");
            dv.Columns["ColShiiresakimei"].DataPropertyName = "shiiresakimei";

            dv.Columns.Add("ColProjectCd", "プロジェクトCD");
            dv.Columns["ColProjectCd"].DataPropertyName = "projectcd";

            dv.Columns.Add("ColProjectmei", "プロジェクト名");
            dv.Columns["ColProjectmei"].DataPropertyName = "projectmei";

            dv.Columns.Add("ColShanaiBikoHeader", "社内備考ヘッダ");
            dv.Columns["ColShanaiBikoHeader"].DataPropertyName = "denpyoshanaibiko";

            dv.Columns.Add("ColShanaiBikoMeisai", "社内備考明細");
            dv.Columns["ColShanaiBikoMeisai"].DataPropertyName = "meisaishanaibiko";

            dv.Columns.Add("ColHatchuNo", "発注no");
            dv.Columns["ColHatchuNo"].DataPropertyName = "hatchuno";

            dv.Columns.Add("ColHatchubi", "発注日");
            dv.Columns["ColHatchubi"].DataPropertyName = "hatchubi";

            KensakuModelCommon.SetGridStyle(dv);

            // Removing the handler first keeps a single KeyPress subscription when InitMeisai runs
            // again on the same grid.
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

        protected Dictionary<string, object> GetParameter()
        {
            // Focusing the header and calling ValidateChildren pushes pending edits in its
            // controls through validation before the text is read.
            _header.Focus();
            _header.ValidateChildren();

            Dictionary<string, object> ret = new Dictionary<string, object>();

            // Both ranges default to 0..9999999999, meaning no filter. A parsed entry fixes both
            // ends, so "42" yields 42..42, while text that fails to parse keeps the full range.
            decimal shiireNoFr = 0;
            decimal shiireNoTo = 9999999999;
            decimal hatchuNoFr = 0;
            decimal hatchuNoTo = 9999999999;

            if (!string.IsNullOrWhiteSpace(_header.textBoxShiireNo.Text) && decimal.TryParse(_header.textBoxShiireNo.Text, out var shiireNo))
            {
                shiireNoFr = shiireNo;
                shiireNoTo = shiireNo;
            }

            if (!string.IsNullOrWhiteSpace(_header.textBoxHatchuNo.Text) && decimal.TryParse(_header.textBoxHatchuNo.Text, out var hatchuNo))
            {
                hatchuNoFr = hatchuNo;
                hatchuNoTo = hatchuNo;
            }

            ret.Add("shiirenofr", shiireNoFr);
            ret.Add("shiirenoto", shiireNoTo);

            ret.Add("shiirebifr", _header.dateTimePickerShiirebiFr.Value);
            ret.Add("shiirebito", _header.dateTimePickerShiirebiTo.Value);

            // The text criteria are trimmed and wrapped as %...% patterns, so a blank box becomes
            // "%%".
            ret.Add("shiiresakicd", "%" + _header.textBoxShiiresakiCd.Text.Trim() + "%");

            ret.Add("shiiresakimei", "%" + _header.textBoxShiiresakimei.Text.Trim() + "%");

            ret.Add("shanaibiko", "%" + _header.textBoxShanaiBikoHeader.Text.Trim() + "%");

            ret.Add("biko", "%" + _header.textBoxBiko.Text.Trim() + "%");

            ret.Add("projectcd", "%" + _header.textBoxProjectCd.Text.Trim() + "%");

            ret.Add("projectmei", "%" + _header.textBoxProjectmei.Text.Trim() + "%");

            // This search also filters by the other number range, using the same exact-or-all
            // rule.
            ret.Add("hatchunofr", hatchuNoFr);
            ret.Add("hatchunoto", hatchuNoTo);

            return ret;
        }

        public void SearchDisplay(DataGridView dv)
        {
            var sqlParam = GetParameter();
            var dba = DbAccess.GetInstance();

            // The dictionary keys above go to DbAccess with the query name
            // Shiire.GetDenpyoKensaku, and the returned table replaces the grid's DataSource.
            DataTable dt = dba.ExecuteQuery("Shiire.GetDenpyoKensaku", sqlParam);

            dv.DataSource = dt;
        }

        public DataSet GetSelectedItem(DataGridView dv)
        {
            // Returns null with no selection, so callers must check before use.
            if (dv.SelectedRows.Count <= 0) return null;

            DataSet ret = new DataSet();
            // Clone copies the schema without rows, and ImportRow adds a copy of SelectedRows[0]
            // only. The cast relies on the DataTable binding that SearchDisplay makes.
            DataTable dt = ((DataTable)dv.DataSource).Clone();
            dt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            ret.Tables.Add(dt);

            return ret;
        }

        #endregion

    }
}
