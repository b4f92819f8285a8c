/*
 * Backs the search screen titled by Text, reading criteria from a header control and showing
 * results in a grid. InitHeader presets the date range, and InitMeisai adds columns bound by name
 * to the fields of Ukeharai.GetDenpyoKensaku. SearchDisplay builds parameters through
 * GetParameter, runs that query through DbAccess and binds the result. GetSelectedItem hands back
 * a detached copy of the first selected row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class KensakuModelUkeharai : IKensaku
    {
        public string Text
        {
            get
            {
                return "受払検索";
            }
        }

        /// <summary>
        /// GetDenpyoHeaderLayout exposes this instance for hosting, and GetParameter reads the same
        /// instance, so the criteria come from the control on screen.
        /// </summary>
        protected HeaderKensakuUkeharai _header = new HeaderKensakuUkeharai();

        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        #region 検索

        /// <summary>
        /// CommonDbFunc.GetShokichiDate supplies both bounds, keyed by the enum member's name, with
        /// Kaishibi for the lower and Shuryobi for the upper picker.
        /// </summary>
        public void InitHeader()
        {
            // 初期日付の設定
            _header.dateTimePickerUkeharaibiFr.Value = CommonDbFunc.GetShokichiDate(" ", EnumDbVariableName.UkeharaiDenpyoKensaku_UkeharaibiFr.ToString(), CommonDbFunc.EnumDateShokichiType.Kaishibi);
            _header.dateTimePickerUkeharaibiTo.Value = CommonDbFunc.GetShokichiDate(" ", EnumDbVariableName.UkeharaiDenpyoKensaku_UkeharaibiTo.ToString(), CommonDbFunc.EnumDateShokichiType.Shuryobi);
        }

        /// <summary>
        /// After ClearGridRowColumn, each column is added with a DataPropertyName that must equal a
        /// result column name. Otherwise that column shows nothing once the table is bound.
        /// </summary>
        public void InitMeisai(DataGridView dv)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);

            dv.Columns.Add("ColUkeharaiNo", "受払no");
            dv.Columns["ColUkeharaiNo"].DataPropertyName = "ukeharaino";

            dv.Columns.Add("ColUkeharaibi", "受払日");
            dv.Columns["ColUkeharaibi"].DataPropertyName = "ukeharaibi";

            dv.Columns.Add("ColNyukoSokoCd", "入庫倉庫CD");
            dv.Columns["ColNyukoSokoCd"].DataPropertyName = "nyukosokocd";

            dv.Columns.Add("ColNyukoSokomei", "入庫倉庫名");
            dv.Columns["ColNyukoSokomei"].DataPropertyName = "nyukosokomei";

            dv.Columns.Add("ColShukkoSokoCd", "出庫倉庫CD");
            dv.Columns["ColShukkoSokoCd"].DataPropertyName = "shukkosokocd";

            dv.Columns.Add("ColShukkoSokomei", "出庫倉庫名");
            dv.Columns["ColShukkoSokomei"].DataPropertyName = "shukkosokomei";

            dv.Columns.Add("ColProjectCd", "プロジェクトCD");
            dv.Columns["ColProjectCd"].DataPropertyName = "projectcd";

            dv.Columns.Add("ColProjectmei", "プロジェクト名");
            dv.Columns["ColProjectmei"].DataPropertyName = "projectmei";

            dv.Columns.Add("ColShanaiBikoHeader", "社内備考ヘッダ");
            dv.Columns["ColShanaiBikoHeader"].DataPropertyName = "denpyoshanaibiko";

            dv.Columns.Add("ColShanaiBikoMeisai", "社内備考明細");
            dv.Columns["ColShanaiBikoMeisai"].DataPropertyName = "meisaishanaibiko";

            dv.Columns.Add("ColHinmokuCd", "品目CD");
            dv.Columns["ColHinmokuCd"].DataPropertyName = "hinmokucd";

            dv.Columns.Add("ColHinmokumei", "品目名");
            dv.Columns["ColHinmokumei"].DataPropertyName = "hinmokumei";

            KensakuModelCommon.SetGridStyle(dv);

            // Unsubscribing first keeps one KeyPress handler even if the grid is initialised more
            // than once.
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
            // Moving focus to the header and validating its children makes pending edits in its
            // controls go through validation before the values below are read.
            _header.Focus();
            _header.ValidateChildren();

            Dictionary<string, object> ret = new Dictionary<string, object>();

            // An empty or unparsable number leaves the range at 0..9999999999, so all numbers
            // match. A parsed entry such as "7" narrows it to 7..7.
            decimal ukeharaiNoFr = 0;
            decimal ukeharaiNoTo = 9999999999;
            if (!string.IsNullOrWhiteSpace(_header.textBoxUkeharaiNo.Text) && decimal.TryParse(_header.textBoxUkeharaiNo.Text, out var ukeharaiNo))
            {
                ukeharaiNoFr = ukeharaiNo;
                ukeharaiNoTo = ukeharaiNo;
            }

            ret.Add("ukeharainofr", ukeharaiNoFr);
            ret.Add("ukeharainoto", ukeharaiNoTo);

            ret.Add("ukeharaibifr", _header.dateTimePickerUkeharaibiFr.Value);
            ret.Add("ukeharaibito", _header.dateTimePickerUkeharaibiTo.Value);

            // Each text criterion is trimmed and wrapped as a %...% pattern, so an empty box
            // yields "%%" and matches any value.
            ret.Add("nyukosokocd", "%" + _header.textBoxNyukoSokoCd.Text.Trim() + "%");

            ret.Add("nyukosokomei", "%" + _header.textBoxNyukoSokomei.Text.Trim() + "%");

            ret.Add("shukkosokocd", "%" + _header.textBoxShukkoSokoCd.Text.Trim() + "%");

            ret.Add("shukkosokomei", "%" + _header.textBoxShukkoSokomei.Text.Trim() + "%");

            ret.Add("shanaibiko", "%" + _header.textBoxShanaiBikoHeader.Text.Trim() + "%");

            ret.Add("biko", "%" + _header.textBoxBiko.Text.Trim() + "%");

            ret.Add("projectcd", "%" + _header.textBoxProjectCd.Text.Trim() + "%");

            ret.Add("projectmei", "%" + _header.textBoxProjectmei.Text.Trim() + "%");

            // The item code is a criterion here, but the item name has no parameter, even though
            // the grid shows hinmokumei.
            ret.Add("hinmokucd", "%" + _header.textBoxHinmokuCd.Text.Trim() + "%");

            return ret;
        }

        public void SearchDisplay(DataGridView dv)
        {
            var sqlParam = GetParameter();
            var dba = DbAccess.GetInstance();

            // The keys built in GetParameter go with the query name Ukeharai.GetDenpyoKensaku, and
            // the returned table becomes the grid's DataSource.
            DataTable dt = dba.ExecuteQuery("Ukeharai.GetDenpyoKensaku", sqlParam);

            dv.DataSource = dt;
        }

        public DataSet GetSelectedItem(DataGridView dv)
        {
            // Returns null when no row is selected. Otherwise the cast below needs the DataTable
            // binding from SearchDisplay.
            if (dv.SelectedRows.Count <= 0) return null;

            DataSet ret = new DataSet();
            // Clone copies only the schema, and ImportRow adds a copy of SelectedRows[0]. The
            // DataSet therefore holds one table with one row, detached from the grid.
            DataTable dt = ((DataTable)dv.DataSource).Clone();
            dt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            ret.Tables.Add(dt);

            return ret;
        }
        #endregion

    }
}
