/*
 * Drives the search screen titled by Text over a header control and a result grid. InitHeader
 * fills the type combo with a blank first entry and presets the date range. InitMeisai lays out
 * columns that bind by name to the result of Hatchu.GetDenpyoKensaku. SearchDisplay builds
 * parameters from the header through GetParameter, runs that query through DbAccess and binds the
 * table. GetSelectedItem copies the first selected row into a new DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class KensakuModelHatchu : IKensaku
    {
        public string Text
        {
            get
            {
                return "発注検索";
            }
        }

        /// <summary>
        /// GetDenpyoHeaderLayout returns this instance for hosting, and GetParameter reads it, so
        /// both work on the same controls.
        /// </summary>
        protected HeaderKensakuHatchu _header = new HeaderKensakuHatchu();

        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        #region 検索

        public void InitHeader()
        {
            _header.dateTimePickerHatchubiFr.Value = CommonFuncs.GetDateTruncDay(DateTime.Today);
            _header.dateTimePickerHatchubiTo.Value = DateTime.Today;

            DataTable dtHatchuShubetsu = CommonDbFunc.GetKbnTyp("HATCHUSHUBETSUKB");
            // NewRow leaves every column unset, and inserting it at position 0 gives the combo an
            // empty first choice. Selecting index 0 below starts the search with no type chosen.
            dtHatchuShubetsu.Rows.InsertAt(dtHatchuShubetsu.NewRow(), 0);
            _header.comboBoxHatchuShubetsu.DataSource = dtHatchuShubetsu;
            // The kbcd column supplies SelectedValue, which GetParameter sends as
            // hatchushubetsukb, while hyojimei is only the text shown.
            _header.comboBoxHatchuShubetsu.ValueMember = "kbcd";
            _header.comboBoxHatchuShubetsu.DisplayMember = "hyojimei";
            _header.comboBoxHatchuShubetsu.SelectedIndex = 0;

            // 初期日付の設定
            _header.dateTimePickerHatchubiFr.Value = CommonDbFunc.GetShokichiDate(" ", EnumDbVariableName.HatchuDenpyoKensaku_HatchubiFr.ToString(), CommonDbFunc.EnumDateShokichiType.Kaishibi);
            _header.dateTimePickerHatchubiTo.Value = CommonDbFunc.GetShokichiDate(" ", EnumDbVariableName.HatchuDenpyoKensaku_HatchubiTo.ToString(), CommonDbFunc.EnumDateShokichiType.Shuryobi);
        }

        /// <summary>
        /// Each column's DataPropertyName must equal a column name in the query result. A mismatch
        /// leaves that column blank once the table is bound.
        /// </summary>
        public void InitMeisai(DataGridView dv)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);

            dv.Columns.Add("ColHatchuNo", "発注no");
            dv.Columns["ColHatchuNo"].DataPropertyName = "hatchuno";

            dv.Columns.Add("ColHatchubi", "発注日");
            dv.Columns["ColHatchubi"].DataPropertyName = "hatchubi";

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

            dv.Columns.Add("ColNoki", "納期");
            dv.Columns["ColNoki"].DataPropertyName = "noki";

            dv.Columns.Add("ColKakuteiHaisobi", "確定配送日");
            dv.Columns["ColKakuteiHaisobi"].DataPropertyName = "kakuteihaisobi";

            dv.Columns.Add("ColKakuteiChakubi", "確定着日");
            dv.Columns["ColKakuteiChakubi"].DataPropertyName = "kakuteichakubi";

            dv.Columns.Add("ColHatchuShubetsu", "発注種別");
            dv.Columns["ColHatchuShubetsu"].DataPropertyName = "hatchushubetsukb";

            dv.Columns.Add("ColJuchuNo", "受注no");
            dv.Columns["ColJuchuNo"].DataPropertyName = "juchuno";

            dv.Columns.Add("ColShiireNo", "仕入no");
            dv.Columns["ColShiireNo"].DataPropertyName = "shiireno";

            dv.Columns.Add("ColShiirebi", "仕入日");
            dv.Columns["ColShiirebi"].DataPropertyName = "shiirebi";

            dv.Columns.Add("ColHatchuZan", "発注残");
            dv.Columns["ColHatchuZan"].DataPropertyName = "hatchuzan";

            KensakuModelCommon.SetGridStyle(dv);

            // Unsubscribing first means repeated InitMeisai calls on one grid still leave a single
            // KeyPress handler.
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
            // controls pass validation before the values below are read.
            _header.Focus();
            _header.ValidateChildren();

            Dictionary<string, object> ret = new Dictionary<string, object>();
            // Each number range defaults to 0..9999999999, which filters nothing. A parsed entry
            // sets both ends to it, so "500" gives 500..500, while unparsable text keeps the full
            // range.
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

            ret.Add("hatchunofr", hatchuNoFr);
            ret.Add("hatchunoto", hatchuNoTo);

            ret.Add("hatchubifr", _header.dateTimePickerHatchubiFr.Value);
            ret.Add("hatchubito", _header.dateTimePickerHatchubiTo.Value);

            // The text criteria are trimmed and wrapped as %...% patterns, so an empty box becomes
            // "%%".
            ret.Add("shiiresakicd", "%" + _header.textBoxShiiresakiCd.Text.Trim() + "%");

            ret.Add("shiiresakimei", "%" + _header.textBoxShiiresakimei.Text.Trim() + "%");

            ret.Add("shanaibiko", "%" + _header.textBoxShanaiBikoHeader.Text.Trim() + "%");

            ret.Add("biko", "%" + _header.textBoxBiko.Text.Trim() + "%");

            ret.Add("projectcd", "%" + _header.textBoxProjectCd.Text.Trim() + "%");

            ret.Add("projectmei", "%" + _header.textBoxProjectmei.Text.Trim() + "%");

            // When the selected value counts as null under CommonFuncs.IsNull, as with the blank
            // first row, a single space is sent instead. Otherwise the selected kbcd value is
            // passed unchanged.
            ret.Add("hatchushubetsukb", CommonFuncs.IsNull(_header.comboBoxHatchuShubetsu.SelectedValue) ? " " : _header.comboBoxHatchuShubetsu.SelectedValue);

            ret.Add("shiirenofr", shiireNoFr);
            ret.Add("shiirenoto", shiireNoTo);

            return ret;
        }

        public void SearchDisplay(DataGridView dv)
        {
            // The parameter keys built above are passed with the query name
            // Hatchu.GetDenpyoKensaku, and the returned table replaces the grid's DataSource.
            var sqlParam = GetParameter();
            var dba = DbAccess.GetInstance();

            DataTable dt = dba.ExecuteQuery("Hatchu.GetDenpyoKensaku", sqlParam);

            dv.DataSource = dt;
        }

        public DataSet GetSelectedItem(DataGridView dv)
        {
            // With no selection the caller gets null rather than an empty DataSet.
            if (dv.SelectedRows.Count <= 0) return null;

            DataSet ret = new DataSet();
            // Clone copies the schema without rows, and ImportRow copies only SelectedRows[0]. The
            // cast requires the DataTable binding that SearchDisplay sets up.
            DataTable dt = ((DataTable)dv.DataSource).Clone();
            dt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            ret.Tables.Add(dt);

            return ret;
        }

        #endregion
    }
}
