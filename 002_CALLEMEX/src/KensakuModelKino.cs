/*
 * Provides the 機能 search behind IKensaku. The HeaderKensakuKino control supplies text for the
 * function code and name. GetParameter adds the KengenGrp held by CommonInfo. SearchDisplay runs
 * "MenuMaster.GetKinoCdList" and binds the result to a three-column grid. GetSelectedItem copies
 * the first selected row of that bound table into a new DataSet. InitHeader sets no defaults, so
 * the header keeps whatever its controls hold.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class KensakuModelKino :IKensaku 
    {
        public string Text => "機能検索";

        protected HeaderKensakuKino _header = new HeaderKensakuKino();




        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        public void InitHeader()
        {

        }

        public void InitMeisai(DataGridView dv)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);


            dv.Columns.Add("ColKinoCd", "機能cd");
            dv.Columns["ColKinoCd"].DataPropertyName = "kinocd";

            dv.Columns.Add("ColMenumei", "機能名");
            dv.Columns["ColMenumei"].DataPropertyName = "menumei";

            dv.Columns.Add("ColGaiyo", "概要");
            dv.Columns["ColGaiyo"].DataPropertyName = "gaiyo";

            KensakuModelCommon.SetGridStyle(dv);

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

            // ValidateChildren raises validation on the header controls, so pending edits are
            // settled before the text is read.
            _header.Focus();
            _header.ValidateChildren();

            return new Dictionary<string, object>()
            {
                {"kengengrp", CommonInfo.GetInstance().KengenGrp },
                {"kinocd", "%" + _header.textBoxKinoCd.Text.Trim() + "%" },
                {"menumei", "%" + _header.textBoxKinomei.Text.Trim() + "%" },



            };
        }


        public void SearchDisplay(DataGridView dv)
        {

            Dictionary<string, object> paramList = GetParameter();

            DbAccess dbAccess = DbAccess.GetInstance();

            DataTable dt = null;

            dt = dbAccess.ExecuteQuery("MenuMaster.GetKinoCdList", paramList);

            dv.DataSource = dt;
        }

        public DataSet GetSelectedItem(DataGridView dv)
        {

            // Returns null when nothing is selected.
            if (dv.SelectedRows.Count <= 0) return null;

            DataSet dsRet = new DataSet();

            // Clone copies only the schema, and ImportRow adds a copy of the first selected row.
            // This relies on SearchDisplay having bound a DataTable.
            DataTable dt = ((DataTable)dv.DataSource).Clone();
            dt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);

            dsRet.Tables.Add(dt);

            return dsRet;

        }


    }
}
