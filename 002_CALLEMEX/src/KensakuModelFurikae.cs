/*
 * Runs a search for the screen titled by Text, using a header control for the criteria and a grid
 * for the results. InitHeader presets the date range, and InitMeisai builds fixed grid columns
 * bound to result fields. SearchDisplay turns the header inputs into parameters through
 * GetParameter, runs Furikae.GetDenpyoKensaku through DbAccess and binds the returned table.
 * GetSelectedItem then copies the chosen row out of that bound table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class KensakuModelFurikae : IKensaku
    {
        public string Text
        {
            get
            {
                return "振替伝票検索";
            }
        }

        /// <summary>
        /// This one header instance is handed out by GetDenpyoHeaderLayout for hosting, and
        /// GetParameter reads its controls, so searches use what the user typed into that same
        /// control.
        /// </summary>
        protected HeaderKensakuFurikae _header = new HeaderKensakuFurikae();

        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        #region 検索

        /// <summary>
        /// Both pickers are seeded through CommonDbFunc.GetShokichiDate, keyed by the enum member's
        /// name, with Kaishibi for the lower bound and Shuryobi for the upper.
        /// </summary>
        public void InitHeader()
        {
            // 初期日付の設定
            _header.dateTimePickerHasseibiFr.Value = CommonDbFunc.GetShokichiDate(" ", EnumDbVariableName.FurikaeDenpyoKensaku_HasseibiFr.ToString(), CommonDbFunc.EnumDateShokichiType.Kaishibi);
            _header.dateTimePickerHasseibiTo.Value = CommonDbFunc.GetShokichiDate(" ", EnumDbVariableName.FurikaeDenpyoKensaku_HasseibiTo.ToString(), CommonDbFunc.EnumDateShokichiType.Shuryobi);
        }

        public void InitMeisai(DataGridView dv)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);

            dv.Columns.Add("ColFurikaeNo", "振替No");
            dv.Columns["ColFurikaeNo"].DataPropertyName = "furikaeno";

            dv.Columns.Add("ColDenpyoShuruiCd", "伝票種類cd");
            dv.Columns["ColDenpyoShuruiCd"].DataPropertyName = "denpyoshuruicd";

            dv.Columns.Add("ColMotoDenpyoNo", "元伝票No");
            dv.Columns["ColMotoDenpyoNo"].DataPropertyName = "motodenpyono";

            dv.Columns.Add("ColHasseibi", "発生日");
            dv.Columns["ColHasseibi"].DataPropertyName = "hasseibi";

            dv.Columns.Add("ColProjectCd", "プロジェクトCD");
            dv.Columns["ColProjectCd"].DataPropertyName = "projectcd";

            dv.Columns.Add("ColProjectmei", "プロジェクト名");
            dv.Columns["ColProjectmei"].DataPropertyName = "projectmei";

            dv.Columns.Add("ColBiko", "伝票備考");
            dv.Columns["ColBiko"].DataPropertyName = "denpyobiko";

            dv.Columns.Add("ColShanaiBiko", "伝票社内備考");
            dv.Columns["ColShanaiBiko"].DataPropertyName = "denpyoshanaibiko";

            KensakuModelCommon.SetGridStyle(dv);

            // Removing before adding keeps exactly one KeyPress subscription even if InitMeisai
            // runs again on the same grid.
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
            // Focusing the header and validating its children pushes pending edits in its controls
            // through validation before their values are read below.
            _header.Focus();
            _header.ValidateChildren();

            Dictionary<string, object> ret = new Dictionary<string, object>();

            // With an empty or unparsable box the range is 0..9999999999, which filters nothing. A
            // parsed entry narrows both ends, so "123" gives 123..123. Text such as "12a" silently
            // falls back to the full range.
            decimal furikaeNoFr = 0;
            decimal furikaeNoTo = 9999999999;
            if (!string.IsNullOrWhiteSpace(_header.textBoxFurikaeNo.Text) && decimal.TryParse(_header.textBoxFurikaeNo.Text, out var furikaeNo))
            {
                furikaeNoFr = furikaeNo;
                furikaeNoTo = furikaeNo;
            }

            decimal motoDenpyoNoFr = 0;
            decimal motoDenpyoNoTo = 9999999999;

            if (!string.IsNullOrWhiteSpace(_header.textBoxMotoDenpyoNo.Text) && decimal.TryParse(_header.textBoxMotoDenpyoNo.Text, out var motoDenpyoNo))
            {
                motoDenpyoNoFr = motoDenpyoNo;
                motoDenpyoNoTo = motoDenpyoNo;
            }

            ret.Add("furikaenofr", furikaeNoFr);
            ret.Add("furikaenoto", furikaeNoTo);

            ret.Add("hasseibifr", _header.dateTimePickerHasseibiFr.Value);
            ret.Add("hasseibito", _header.dateTimePickerHasseibiTo.Value);

            // Each text criterion becomes a %...% pattern, so an empty box yields "%%". Unlike the
            // fields below, this one is not trimmed, so surrounding spaces stay in the pattern.
            ret.Add("denpyoshuruicd", "%" + _header.textBoxDenpyoShuruiCd.Text + "%");

            ret.Add("motodenpyonofr", motoDenpyoNoFr);
            ret.Add("motodenpyonoto", motoDenpyoNoTo);

            ret.Add("shanaibiko", "%" + _header.textBoxDenpyoShanaiBiko.Text.Trim() + "%");

            ret.Add("biko", "%" + _header.textBoxBiko.Text.Trim() + "%");

            ret.Add("projectcd", "%" + _header.textBoxProjectCd.Text.Trim() + "%");

            ret.Add("projectmei", "%" + _header.textBoxProjectmei.Text.Trim() + "%");

            return ret;
        }

        public void SearchDisplay(DataGridView dv)
        {
            var sqlParam = GetParameter();
            var dba = DbAccess.GetInstance();
            DataTable dt = null;

            dt = dba.ExecuteQuery("Furikae.GetDenpyoKensaku", sqlParam);
            dv.DataSource = dt;
        }

        /// <summary>
        /// Returns null when nothing is selected. The cast needs the grid to be bound to a
        /// DataTable, as SearchDisplay leaves it.
        /// </summary>
        public DataSet GetSelectedItem(DataGridView dv)
        {
            if (dv.SelectedRows.Count <= 0) return null;

            DataSet ret = new DataSet();
            // Clone copies only the schema, and ImportRow adds a copy of SelectedRows[0]. The
            // result is one table with one row, detached from the grid's table.
            DataTable dt = ((DataTable)dv.DataSource).Clone();
            dt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            ret.Tables.Add(dt);

            return ret;
        }
        #endregion

    }
}
