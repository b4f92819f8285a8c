/*
 * Provides the 固定資産 search behind IKensaku. InitHeader sets the 取得日 range on one
 * HeaderKensakuKoteiShisan control, which GetDenpyoHeaderLayout hands out. InitMeisai builds the
 * result grid, with number formats on its numeric columns. GetParameter turns the header into
 * parameters for "KoteiShisan.GetDenpyoKensaku", and SearchDisplay runs that query and binds the
 * result. GetSelectedItem then copies the first selected row of that bound table into a new
 * DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class KensakuModelKoteiShisan:IKensaku 
    {
        public string Text => "固定資産検索";

        /// <summary>
        /// The single header shared by InitHeader, GetParameter and the layout handed to the
        /// screen.
        /// </summary>
        protected HeaderKensakuKoteiShisan _header = new HeaderKensakuKoteiShisan();

        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        public void InitHeader()
        {
            // Both ends of the range come from CommonDbFunc.GetShokichiDate, each under its own
            // key, one with Kaishibi and one with Shuryobi.
            _header.dateTimePickerShutokubiFr.Value = CommonDbFunc.GetShokichiDate(" ", "KoteiShisanDenpyoKensaku_ShutokubiFr", CommonDbFunc.EnumDateShokichiType.Kaishibi);
            _header.dateTimePickerShutokubiTo.Value = CommonDbFunc.GetShokichiDate(" ", "KoteiShisanDenpyoKensaku_ShutokubiTo", CommonDbFunc.EnumDateShokichiType.Shuryobi);


        }


        public void InitMeisai(DataGridView dv)
        {
            // Clears columns and rows left from an earlier layout before the columns below are
            // added.
            KensakuModelCommon.ClearGridRowColumn(dv);

            dv.Columns.Add("ColKoteiShisanNo", "固定資産No");
            // Each DataPropertyName must match a column in the DataTable bound by SearchDisplay
            // for its cells to fill.
            dv.Columns["ColKoteiShisanNo"].DataPropertyName = "koteishisanno";

            dv.Columns.Add("ColShisanmei", "資産名");
            dv.Columns["ColShisanmei"].DataPropertyName = "koteishisanmei";

            dv.Columns.Add("ColShutokubi", "取得日");
            dv.Columns["ColShutokubi"].DataPropertyName = "shutokubi";

            dv.Columns.Add("ColKyoyobi", "供用日");
            dv.Columns["ColKyoyobi"].DataPropertyName = "kyoyobi";

            dv.Columns.Add("ColSetchibasho", "設置場所");
            dv.Columns["ColSetchibasho"].DataPropertyName = "setchibasho";

            dv.Columns.Add("ColSuryo", "数量");
            dv.Columns["ColSuryo"].DataPropertyName = "suryo";
            // Numeric columns are right-aligned and formatted with the current culture's
            // separators. With "#,0.00", a value of 1234.5 shows as 1,234.50 where the culture
            // uses comma and period.
            dv.Columns["ColSuryo"].ValueType = typeof(decimal);
            dv.Columns["ColSuryo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColSuryo"].DefaultCellStyle.Format = "#,0.00";

            dv.Columns.Add("ColTani", "単位");
            dv.Columns["ColTani"].DataPropertyName = "tanimei";

            dv.Columns.Add("ColTaiyoNensu", "耐用年数");
            dv.Columns["ColTaiyoNensu"].DataPropertyName = "taiyonensu";
            dv.Columns["ColTaiyoNensu"].ValueType = typeof(decimal);
            dv.Columns["ColTaiyoNensu"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // "#,0" shows no decimal places, so 1234567 appears as 1,234,567.
            dv.Columns["ColTaiyoNensu"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColShisanShurui", "資産種類");
            // This column and 償却方法 are bound directly to shisanshuruicd and shokyakuhohokb, with
            // no lookup or formatting here.
            dv.Columns["ColShisanShurui"].DataPropertyName = "shisanshuruicd";

            dv.Columns.Add("ColShokyakuHoho", "償却方法");
            dv.Columns["ColShokyakuHoho"].DataPropertyName = "shokyakuhohokb";

            dv.Columns.Add("ColShokyakuritsu", "償却率");
            dv.Columns["ColShokyakuritsu"].DataPropertyName = "shokyakuritsu";
            dv.Columns["ColShokyakuritsu"].ValueType = typeof(decimal);
            dv.Columns["ColShokyakuritsu"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColShokyakuritsu"].DefaultCellStyle.Format = "#,0.00";

            dv.Columns.Add("ColZanzonKagaku", "残存価額");
            dv.Columns["ColZanzonKagaku"].DataPropertyName = "zanzonkagaku";
            dv.Columns["ColZanzonKagaku"].ValueType = typeof(decimal);
            dv.Columns["ColZanzonKagaku"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColZanzonKagaku"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColProjectCd", "プロジェクトCD");
            dv.Columns["ColProjectCd"].DataPropertyName = "projectcd";
            dv.Columns.Add("ColProjectmei", "プロジェクト名");
            dv.Columns["ColProjectmei"].DataPropertyName = "projectmei";

            dv.Columns.Add("ColBikoHeader", "備考ヘッダ");
            dv.Columns["ColBikoHeader"].DataPropertyName = "denpyobiko";

            dv.Columns.Add("ColShanaiBikoHeader", "社内備考ヘッダ");
            dv.Columns["ColShanaiBikoHeader"].DataPropertyName = "denpyoshanaibiko";

            KensakuModelCommon.SetGridStyle(dv);

            // Removing before adding keeps one KeyPress subscription when InitMeisai runs more
            // than once on the same grid.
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
            // settled before values are read.
            _header.Focus();
            _header.ValidateChildren();

            Dictionary<string, object> paramList = new Dictionary<string, object>();

         
            //固定資産Noがセットされていた場合はKey検索とし、それ以外であればWhereにANDで条件を追加する。
            decimal koteishisanno_fr = 0;
            // Blank or non-numeric text keeps 0 to 9999999999. Input of "42" sets both ends to 42,
            // so only that number matches.
            decimal koteishisanno_to = 9999999999;

            if (!String.IsNullOrWhiteSpace(_header.textBoxKoteiShisanNo.Text) && decimal.TryParse(_header.textBoxKoteiShisanNo.Text,out decimal tmp)) 
            {
                koteishisanno_fr = tmp;
                koteishisanno_to = tmp;
            }

            paramList.Add("koteishisannofr", koteishisanno_fr);
            paramList.Add("koteishisannoto", koteishisanno_to);

            // Each text field is trimmed and wrapped in %, so "PC " becomes "%PC%" and an empty
            // box becomes "%%".
            paramList.Add("shisanmei", "%" + _header.textBoxShisanmei.Text.Trim() + "%");
            paramList.Add("shanaibiko", "%" + _header.textBoxShanaiBikoHeader.Text.Trim() + "%");
            paramList.Add("biko", "%" + _header.textBoxBiko.Text.Trim() + "%");
            paramList.Add("projectcd", "%" + _header.textBoxProjectCd.Text.Trim() + "%");
            paramList.Add("projectmei", "%" + _header.textBoxProjectmei.Text.Trim() + "%");

            // The picker values are sent without truncating any time part.
            paramList.Add("shutokubifr", _header.dateTimePickerShutokubiFr.Value);
            paramList.Add("shutokubito", _header.dateTimePickerShutokubiTo.Value);

            return paramList;
        }


        public void SearchDisplay(DataGridView dv)
        {

            Dictionary<string, object> paramList = GetParameter();

            DbAccess dbAccess = DbAccess.GetInstance();

            DataTable dt = null; 

            dt = dbAccess.ExecuteQuery("KoteiShisan.GetDenpyoKensaku", paramList);
            // GetSelectedItem casts DataSource back to DataTable, so it needs this binding first.
            dv.DataSource = dt;
        }

        public DataSet GetSelectedItem(DataGridView dv)
        {

            // Returns null, not an empty DataSet, when no row is selected.
            if (dv.SelectedRows.Count <= 0) return null;

            DataSet dsRet = new DataSet();

            // Clone copies only the schema, and ImportRow adds a copy of the first selected row.
            // The result is one row apart from the grid's table.
            DataTable dt = ((DataTable)dv.DataSource).Clone();
            dt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);

            dsRet.Tables.Add(dt);

            return dsRet;

        }


    }
}
