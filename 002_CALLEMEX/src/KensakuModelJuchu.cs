/*
 * Provides the 受注 search behind IKensaku. InitHeader fills three status combo boxes from
 * CommonDbFunc.GetKbnTyp, each with a blank first entry, and sets the 受注日 range. InitMeisai builds
 * the result columns. GetParameter turns the header into parameters for "Juchu.GetDenpyoKensaku",
 * which SearchDisplay runs and binds to the grid. GetSelectedItem copies the first selected row of
 * that bound DataTable into a new DataSet. Every method works on the single HeaderKensakuJuchu
 * instance held in _header, which is also the control GetDenpyoHeaderLayout hands out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class KensakuModelJuchu : IKensaku
    {
        public string Text => "受注検索";

        /// <summary>
        /// One header per model. Its controls are written by InitHeader and read by GetParameter.
        /// </summary>
        protected HeaderKensakuJuchu _header = new HeaderKensakuJuchu();

        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        public void InitHeader()
        {

            // At the end of this method both pickers are assigned again from
            // CommonDbFunc.GetShokichiDate, so those results are what they finally hold.
            _header.dateTimePickerJuchubiFr.Value = CommonFuncs.GetDateTruncDay(DateTime.Today);
            _header.dateTimePickerJuchubiTo.Value = DateTime.Today;

            //受注状態
            DataTable dtJuchujtai_cd = CommonDbFunc.GetKbnTyp("JUCHUJOTAI");
            // A new, unfilled row goes in at index 0 so the list opens with a blank choice ahead
            // of the rows GetKbnTyp returned.
            dtJuchujtai_cd.Rows.InsertAt(dtJuchujtai_cd.NewRow(), 0);
            _header.comboBoxJuchuJotai.DataSource = dtJuchujtai_cd;
            // SelectedValue will yield the kbcd column of the chosen row, while the list shows
            // hyojimei.
            _header.comboBoxJuchuJotai.ValueMember = "kbcd";
            _header.comboBoxJuchuJotai.DisplayMember = "hyojimei";
            // Set after DataSource and the members so that the box starts on the blank row
            // inserted above. The 発注 and 出荷 boxes below follow the same steps.
            _header.comboBoxJuchuJotai.SelectedIndex = 0;
            //発注状態
            DataTable dtHatchujtai_cd = CommonDbFunc.GetKbnTyp("HATCHUJOTAI");
            dtHatchujtai_cd.Rows.InsertAt(dtHatchujtai_cd.NewRow(), 0);
            _header.comboBoxHatchuJotai.DataSource = dtHatchujtai_cd;
            _header.comboBoxHatchuJotai.ValueMember = "kbcd";
            _header.comboBoxHatchuJotai.DisplayMember = "hyojimei";
            _header.comboBoxHatchuJotai.SelectedIndex = 0;
            //出荷状態
            DataTable dtShukkajtai_cd = CommonDbFunc.GetKbnTyp("SHUKKAJOTAI");
            dtShukkajtai_cd.Rows.InsertAt(dtShukkajtai_cd.NewRow(), 0);
            _header.comboBoxShukkaJotai.DataSource = dtShukkajtai_cd;
            _header.comboBoxShukkaJotai.ValueMember = "kbcd";
            _header.comboBoxShukkaJotai.DisplayMember = "hyojimei";
            _header.comboBoxShukkaJotai.SelectedIndex = 0;

            _header.dateTimePickerJuchubiFr.Value =  CommonDbFunc.GetShokichiDate(" ", "JuchuDenpyoKensaku_JuchubiFr", CommonDbFunc.EnumDateShokichiType.Kaishibi);

            _header.dateTimePickerJuchubiTo.Value = CommonDbFunc.GetShokichiDate(" ", "JuchuDenpyoKensaku_JuchubiTo", CommonDbFunc.EnumDateShokichiType.Shuryobi);

        }

        public void InitMeisai(DataGridView dv)
        {

            // Clears what an earlier layout left on this grid before the columns below are added.
            KensakuModelCommon.ClearGridRowColumn(dv);


            //受注No
            dv.Columns.Add("ColJuchuNo", "受注no");
            // Each DataPropertyName must match a column in the DataTable bound by SearchDisplay
            // for the cells to fill.
            dv.Columns["ColJuchuNo"].DataPropertyName = "juchuno";

            //受注日
            dv.Columns.Add("ColJuchubi", "受注日");
            dv.Columns["ColJuchubi"].DataPropertyName = "juchubi";

            //得意先cd
            dv.Columns.Add("ColTokuisakiCd", "得意先CD");
            dv.Columns["ColTokuisakiCd"].DataPropertyName = "tokuisakicd";

            //得意先名
            dv.Columns.Add("ColTokuisakimei", "得意先名");
            dv.Columns["ColTokuisakimei"].DataPropertyName = "tokuisakimei";

            //プロジェクトCD
            dv.Columns.Add("ColProjectCd", "プロジェクトCD");
            dv.Columns["ColProjectCd"].DataPropertyName = "projectcd";

            //プロジェクト名
            dv.Columns.Add("ColProjectmei", "プロジェクト名");
            dv.Columns["ColProjectmei"].DataPropertyName = "projectmei";

            //社内備考
            dv.Columns.Add("ColShanaiBikoHeader", "社内備考ヘッダ");
            dv.Columns["ColShanaiBikoHeader"].DataPropertyName = "denpyoshanaibiko";

            //社内備考
            dv.Columns.Add("ColShanaiBikoMeisai", "社内備考明細");
            dv.Columns["ColShanaiBikoMeisai"].DataPropertyName = "meisaishanaibiko";

            //受注状態
            dv.Columns.Add("ColJuchuJotai", "受注状態");
            dv.Columns["ColJuchuJotai"].DataPropertyName = "juchujotai";

            //発注状態
            dv.Columns.Add("ColHatchuJotai", "発注状態");
            dv.Columns["ColHatchuJotai"].DataPropertyName = "hatchujotai";

            //出荷状態
            dv.Columns.Add("ColShukkaJotai", "出荷状態");
            dv.Columns["ColShukkaJotai"].DataPropertyName = "shukkajotai";

            //見積No
            dv.Columns.Add("ColMitsumoriNo", "見積No");
            dv.Columns["ColMitsumoriNo"].DataPropertyName = "mitsumorino";

            //見積日
            dv.Columns.Add("ColMitsumoribi", "見積日");
            dv.Columns["ColMitsumoribi"].DataPropertyName = "mitsumoribi";

            //売上No
            dv.Columns.Add("ColUriageNo", "売上no");
            dv.Columns["ColUriageNo"].DataPropertyName = "uriageno";

            //売上日
            dv.Columns.Add("ColUriagebi", "売上日");
            dv.Columns["ColUriagebi"].DataPropertyName = "uriagebi";


            KensakuModelCommon.SetGridStyle(dv);

            // Removing before adding keeps one KeyPress subscription when InitMeisai is called
            // more than once on the same grid.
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

            // ValidateChildren raises validation on the header's controls, so a pending edit is
            // settled before any value below is read.
            _header.Focus();
            _header.ValidateChildren();

            Dictionary<string, object> paramList = new Dictionary<string, object>();


            //見積No
            decimal mitsumorino_fr = 0;
            // Blank or unparsable text keeps the range from 0 to 9999999999. A parsed number such
            // as 500 sets both ends to 500. The 受注No and 売上No ranges below use the same rule.
            decimal mitsumorino_to = 9999999999;

            if (!string.IsNullOrWhiteSpace(_header.textBoxMitsumoriNo.Text) && decimal.TryParse(_header.textBoxMitsumoriNo.Text, out decimal tmpMitsumorino)) 
            {
                mitsumorino_fr = tmpMitsumorino;
                mitsumorino_to = tmpMitsumorino;
            }


            //受注No
            decimal juchuno_fr = 0;
            decimal juchuno_to = 9999999999;

            if (!string.IsNullOrWhiteSpace(_header.textBoxJuchuNo.Text) && decimal.TryParse(_header.textBoxJuchuNo.Text, out decimal tmpJuchuno)) 
            {
                juchuno_fr = tmpJuchuno;
                juchuno_to = tmpJuchuno;
            }

            //売上No
            decimal uriageno_fr = 0;
            decimal uriageno_to = 9999999999;
            if (!string.IsNullOrWhiteSpace(_header.textBoxUriageNo.Text) && decimal.TryParse(_header.textBoxUriageNo.Text, out decimal uriageno)) 
            {
                uriageno_fr = uriageno;
                uriageno_to = uriageno;
            }

            paramList.Add("juchunofr", juchuno_fr);
            paramList.Add("juchunoto", juchuno_to);

            // The picker values are sent as they are, including any time part the controls hold.
            paramList.Add("juchubifr", _header.dateTimePickerJuchubiFr.Value);
            paramList.Add("juchubito", _header.dateTimePickerJuchubiTo.Value);

            // Trimmed and wrapped in %, so " A01" becomes "%A01%" and an empty box becomes "%%".
            paramList.Add("tokuisakicd", "%" + _header.textBoxTokuisakiCd.Text.Trim() + "%");
            paramList.Add("tokuisakimei", "%" + _header.textBoxTokuisakimei.Text.Trim() + "%");

            paramList.Add("shanaibiko", "%" + _header.textBoxShanaiBikoHeader.Text.Trim() + "%");

            paramList.Add("biko", "%" + _header.textBoxBiko.Text.Trim() + "%");
            paramList.Add("projectcd", "%" + _header.textBoxProjectCd.Text.Trim() + "%");
            paramList.Add("projectmei", "%" + _header.textBoxProjectmei.Text.Trim() + "%");

            // When CommonFuncs.IsNull is true for a combo's SelectedValue, a single space is sent
            // in its place. Otherwise the selected kbcd is passed through unchanged.
            paramList.Add("juchujotai", CommonFuncs.IsNull(_header.comboBoxJuchuJotai.SelectedValue) ? " " : _header.comboBoxJuchuJotai.SelectedValue);
            paramList.Add("hatchujotai", CommonFuncs.IsNull(_header.comboBoxHatchuJotai.SelectedValue) ? " " : _header.comboBoxHatchuJotai.SelectedValue);
            paramList.Add("shukkajotai", CommonFuncs.IsNull(_header.comboBoxShukkaJotai.SelectedValue) ? " " : _header.comboBoxShukkaJotai.SelectedValue);

            paramList.Add("mitsumorinofr", mitsumorino_fr);
            paramList.Add("mitsumorinoto", mitsumorino_to);

            paramList.Add("uriagenofr", uriageno_fr);
            paramList.Add("uriagenoto", uriageno_to);


            return paramList;
        }


        public void SearchDisplay(DataGridView dv)
        {

            Dictionary<string, object> paramList = GetParameter();

            DbAccess dbAccess = DbAccess.GetInstance();

            DataTable dt = null;

            dt = dbAccess.ExecuteQuery("Juchu.GetDenpyoKensaku", paramList);

            // GetSelectedItem casts DataSource back to DataTable, so it needs this binding in
            // place.
            dv.DataSource = dt;
        }

        public DataSet GetSelectedItem(DataGridView dv)
        {

            // Returns null, not an empty DataSet, when no row is selected.
            if (dv.SelectedRows.Count <= 0) return null;

            DataSet dsRet = new DataSet();

            // Clone copies only the schema, and ImportRow adds a copy of the first selected row.
            // The caller gets a one-row table apart from the grid's own table.
            DataTable dt = ((DataTable)dv.DataSource).Clone();
            dt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);

            dsRet.Tables.Add(dt);

            return dsRet;

        }


    }
}
