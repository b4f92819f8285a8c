/*
 * Provides the 原価 search behind IKensaku. GetDenpyoHeaderLayout hands out one HeaderKensakuGenka
 * control, and InitHeader sets its 計上日 range. InitMeisai lays out the result grid. GetParameter
 * turns the header fields into parameters for "Genka.GetDenpyoKensaku", and SearchDisplay runs
 * that query and binds the DataTable to the grid. GetSelectedItem depends on that binding: it
 * copies the first selected row into a new DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class KensakuModelGenka :IKensaku 
    {
        public string Text => "原価検索";

        /// <summary>
        /// Created once per model. GetDenpyoHeaderLayout returns this same instance, so InitHeader
        /// and GetParameter act on the control the user actually sees.
        /// </summary>
        protected HeaderKensakuGenka _header = new HeaderKensakuGenka();




        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        public void InitHeader()
        {
            _header.dateTimePickerKeijobiFr.Value = CommonDbFunc.GetShokichiDate(" ", "GenkaDenpyoKensaku_KeijobiFr", CommonDbFunc.EnumDateShokichiType.Kaishibi);
            _header.dateTimePickerKeijobiTo.Value = CommonDbFunc.GetShokichiDate(" ", "GenkaDenpyoKensaku_KeijobiTo", CommonDbFunc.EnumDateShokichiType.Shuryobi);

        }

        public void InitMeisai(DataGridView dv)
        {
            // Runs first so that columns or rows left from an earlier layout on this grid don't
            // sit beside the ones added below.
            KensakuModelCommon.ClearGridRowColumn(dv);


            dv.Columns.Add("ColGenkaNo", "原価No");
            // Each DataPropertyName must match a column name in the DataTable bound by
            // SearchDisplay, or that column stays empty.
            dv.Columns["ColGenkaNo"].DataPropertyName = "genkano";

            dv.Columns.Add("ColUriageNo", "売上No");
            dv.Columns["ColUriageNo"].DataPropertyName = "uriageno";

            dv.Columns.Add("ColKeijobi", "計上日");
            dv.Columns["ColKeijobi"].DataPropertyName = "keijobi";

            dv.Columns.Add("ColProjectCd", "プロジェクトCD");
            dv.Columns["ColProjectCd"].DataPropertyName = "projectcd";

            dv.Columns.Add("ColProjectmei", "プロジェクト名");
            dv.Columns["ColProjectmei"].DataPropertyName = "projectmei";

            dv.Columns.Add("ColShanaiBikoHeader", "社内備考ヘッダ");
            dv.Columns["ColShanaiBikoHeader"].DataPropertyName = "denpyoshanaibiko";

            dv.Columns.Add("ColShanaiBikoMeisai", "社内備考明細");
            dv.Columns["ColShanaiBikoMeisai"].DataPropertyName = "meisaishanaibiko";

            KensakuModelCommon.SetGridStyle(dv);

            // Removing before adding keeps a single KeyPress subscription when InitMeisai runs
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

            // Focusing the header and calling ValidateChildren raises validation on its controls,
            // so an edit still in progress is handled before the values are read.
            _header.Focus();
            _header.ValidateChildren();

            Dictionary<string, object> paramList = new Dictionary<string, object>();


            //原価Noがセットされていた場合はKey検索とし、それ以外であればWhereにANDで条件を追加する。
            decimal genkano_fr = 0;
            // Blank or non-numeric text keeps the full range from 0 to 9999999999. Text of "123"
            // sets both ends to 123, so only that number falls inside.
            decimal genkano_to = 9999999999;

            if (!String.IsNullOrWhiteSpace(_header.textBoxGenkaNo.Text) && decimal.TryParse(_header.textBoxGenkaNo.Text, out decimal tmp))
            {
                genkano_fr = tmp;
                genkano_to = tmp;
            }

          
            decimal uriageno_fr = 0;
            decimal uriageno_to = 9999999999;

            if (!String.IsNullOrWhiteSpace(_header.textBoxUriageNo.Text) && decimal.TryParse(_header.textBoxUriageNo.Text, out decimal uriage_tmp))
            {
                uriageno_fr = uriage_tmp;
                uriageno_to = uriage_tmp;
            }


            paramList.Add("genkanofr", genkano_fr);
            paramList.Add("genkanoto", genkano_to);


            // Both 計上日 values pass through CommonFuncs.GetDateTruncTime before they are added.
            paramList.Add("keijobifr", CommonFuncs.GetDateTruncTime(_header.dateTimePickerKeijobiFr.Value));
            paramList.Add("keijobito", CommonFuncs.GetDateTruncTime(_header.dateTimePickerKeijobiTo.Value));


            paramList.Add("uriagenofr", uriageno_fr);
            paramList.Add("uriagenoto", uriageno_to);


            // Each text field is trimmed and wrapped in %, so "AB " becomes "%AB%" and an empty
            // box becomes "%%".
            paramList.Add("shanaibiko", "%" + _header.textBoxShanaiBikoHeader.Text.Trim() + "%");
            paramList.Add("biko", "%" + _header.textBoxBiko.Text.Trim() + "%");
            paramList.Add("projectcd", "%" + _header.textBoxProjectCd.Text.Trim() + "%");
            paramList.Add("projectmei", "%" + _header.textBoxProjectmei.Text.Trim() + "%");

            return paramList;
        }


        public void SearchDisplay(DataGridView dv)
        {

            Dictionary<string, object> paramList = GetParameter();

            DbAccess dbAccess = DbAccess.GetInstance();

            DataTable dt = null;


            dt = dbAccess.ExecuteQuery("Genka.GetDenpyoKensaku", paramList);

            // GetSelectedItem later casts DataSource back to DataTable, so it relies on this
            // binding having happened.
            dv.DataSource = dt;
        }

        public DataSet GetSelectedItem(DataGridView dv)
        {

            // With nothing selected the caller gets null, not an empty DataSet.
            if (dv.SelectedRows.Count <= 0) return null;

            DataSet dsRet = new DataSet();

            // Clone copies only the schema, and ImportRow then adds a copy of the first selected
            // row. The result is a one-row table apart from the grid's own table.
            DataTable dt = ((DataTable)dv.DataSource).Clone();
            dt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);

            dsRet.Tables.Add(dt);

            return dsRet;

        }


    }
}
