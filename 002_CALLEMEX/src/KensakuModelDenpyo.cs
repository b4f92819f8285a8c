/*
 * Runs the slip search screen. It lays out twelve read-only result columns and gathers the
 * header's inputs into one parameter dictionary. It picks a list query by the chosen slip kind,
 * binds the returned DataTable to the grid, and copies the selected row out as a one-row DataSet.
 * InitMeisai must precede SearchDisplay so the bound table fills the predefined columns, and
 * GetSelectedItem relies on SearchDisplay having bound a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 伝票検索用Mdlクラス
    /// </summary>
    public class KensakuModelDenpyo : CALLEMEX.IKensaku
    {
        public string Text
        {
            get
            {
                return "伝票検索";
            }
        }

        /// <summary>
        /// Created once per model; GetDenpyoHeaderLayout hands out this instance and GetParameter
        /// reads its boxes back.
        /// </summary>
        protected HeaderKensakuDenpyo _header = new HeaderKensakuDenpyo();

        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        public void InitHeader()
        {
            return;
        }

        /// <summary>
        /// 明細初期表示設定
        /// </summary>
        /// <param name="dv"></param>
        public void InitMeisai(DataGridView dv)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);

            // 表示対象の列を登録 
            dv.Columns.Add("ColDenpyoShurui", "伝票種類");
            // Columns are matched to result fields through DataPropertyName, which need not follow
            // the column name; e.g. the 得意先名 column shows tokuisakiatena.
            dv.Columns["ColDenpyoShurui"].DataPropertyName = "denpyoshuruikb";

            dv.Columns.Add("ColDenpyoNo", "伝票No");
            dv.Columns["ColDenpyoNo"].DataPropertyName = "denpyono";

            dv.Columns.Add("ColMitsumoriKenmei", "見積件名");
            dv.Columns["ColMitsumoriKenmei"].DataPropertyName = "mitsumorikenmei";

            dv.Columns.Add("ColTokuisakiCd", "得意先CD");
            dv.Columns["ColTokuisakiCd"].DataPropertyName = "tokuisakicd";

            dv.Columns.Add("ColTokuisakimei", "得意先名");
            dv.Columns["ColTokuisakimei"].DataPropertyName = "tokuisakiatena";

            dv.Columns.Add("ColTokuisakiTel", "得意先電話番号");
            dv.Columns["ColTokuisakiTel"].DataPropertyName = "tokuisakidenwabango";

            dv.Columns.Add("ColShiiresakiCD", "仕入先CD");
            dv.Columns["ColShiiresakiCD"].DataPropertyName = "shiiresakicd";

            dv.Columns.Add("ColShiiresakimei", "仕入先名");
            dv.Columns["ColShiiresakimei"].DataPropertyName = "shiiresakimei";

            dv.Columns.Add("ColShanaiBikoHeader", "社内備考ヘッダ");
            dv.Columns["ColShanaiBikoHeader"].DataPropertyName = "denpyoshanaibiko";

            dv.Columns.Add("ColShanaiBikoMeisai", "社内備考明細");
            dv.Columns["ColShanaiBikoMeisai"].DataPropertyName = "meisaishanaibiko";

            dv.Columns.Add("ColProjectCd", "プロジェクトCD");
            dv.Columns["ColProjectCd"].DataPropertyName = "projectcd";

            dv.Columns.Add("ColProjectmei", "プロジェクト名");
            dv.Columns["ColProjectmei"].DataPropertyName = "projectmei";


            KensakuModelCommon.SetGridStyle(dv);
            // Unsubscribing first keeps one KeyPress handler when the grid is initialised again.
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
            _header.Focus(); // これをしないと入力中にEnter押したときに値が反映されない為。
            _header.ValidateChildren();
            // When CommonFuncs.IsNull reports no selection, the kind is an empty string, which
            // SearchDisplay handles the same as MITSUMORI.
            Dictionary<string, object> param = new Dictionary<string, object>
            {
                { "denpyoshuruikb", CommonFuncs.IsNull(_header.comboBoxDenpyoShurui.SelectedValue) ?
                    string.Empty : _header.comboBoxDenpyoShurui.SelectedValue.ToString()},
            };
            // The slip number range defaults to 0..9999999999 so that it excludes nothing. A
            // parsable entry narrows it to a single value, e.g. '123' gives 123..123. 'A12' fails
            // TryParse and keeps the full range.
            decimal denpyonofr = 0;
            decimal denpyonoto = 9999999999M;
            decimal tmp;
            if (!string.IsNullOrWhiteSpace(_header.textBoxDenpyoNo.Text)
                && decimal.TryParse(_header.textBoxDenpyoNo.Text, out tmp))
            {
                denpyonofr = tmp;
                denpyonoto = tmp;
            }
            param.Add("denpyonofr", denpyonofr);
            param.Add("denpyonoto", denpyonoto);
            // The same number text also feeds the mitsumorino pattern, so a non-numeric entry such
            // as 'A12' still filters as '%A12%'.
            param.Add("mitsumorino", "%" + _header.textBoxDenpyoNo.Text.Trim() + "%");
            // The remaining boxes are trimmed and wrapped in %, an empty box giving '%%'.
            param.Add("mitsumorikenmei", "%" + _header.textBoxMitsumoriKenmei.Text.Trim() + "%");
            param.Add("tokuisakicd", "%" + _header.textBoxTokuisakiCd.Text.Trim() + "%");
            param.Add("tokuisakimei", "%" + _header.textBoxTokuisakimei.Text.Trim() + "%");
            param.Add("tokuisakidenwabango", "%" + _header.textBoxTokuisakiTel.Text.Trim() + "%");
            param.Add("shiiresakidenwabango", "%" + _header.textBoxTokuisakiTel.Text.Trim() + "%");
            param.Add("shiiresakicd", "%" + _header.textBoxShiiresakiCd.Text.Trim() + "%");
            param.Add("shiiresakimei", "%" + _header.textBoxShiiresakimei.Text.Trim() + "%");
            param.Add("headershanaibiko", "%" + _header.textBoxShanaiBikoHeader.Text.Trim() + "%");
            param.Add("meisaishanaibiko", "%" + _header.textBoxShanraiBikoMeisai.Text.Trim() + "%");
            param.Add("projectcd", "%" + _header.textBoxProjectCd.Text.Trim() + "%");
            param.Add("projectmei", "%" + _header.textBoxProjectmei.Text.Trim() + "%");
            return param;
        }

        /// <summary>
        /// 画面情報をもとに情報を表示
        /// </summary>
        /// <param name="dv"></param>
        public void SearchDisplay(DataGridView dv)
        {
            // The same dictionary is passed to whichever list query is chosen below.
            Dictionary<string, object> param = GetParameter();
            DbAccess dba = DbAccess.GetInstance();
            DataTable dt = null;

            string denpyoshuruikb = param["denpyoshuruikb"].ToString();

            if (string.IsNullOrEmpty(denpyoshuruikb))
            {
                // 伝票種類未指定の場合は見積の情報を取得
                dt = dba.ExecuteQuery("Mitsumori.GetDenpyoList", param);
            }
            else if (denpyoshuruikb == "MITSUMORI")
            {
                // 見積の情報のみ取得
                dt = dba.ExecuteQuery("Mitsumori.GetDenpyoList", param);
            }
            else if (denpyoshuruikb == "JUCHU")
            {
                dt = dba.ExecuteQuery("Juchu.GetDenpyoList", param);
            }
            else if (denpyoshuruikb == "URIAGE")
            {
                dt = dba.ExecuteQuery("Uriage.GetDenpyoList", param);
            }
            else if (denpyoshuruikb == "NYUKIN")
            {
                dt = dba.ExecuteQuery("Nyukin.GetDenpyoList", param);
            }
            else if (denpyoshuruikb == "HATCHU")
            {
                dt = dba.ExecuteQuery("Hatchu.GetDenpyoList", param);
            }
            else if (denpyoshuruikb == "SHIIRE")
            {
                dt = dba.ExecuteQuery("Shiire.GetDenpyoList", param);
            }
            else if (denpyoshuruikb == "SHUKKIN")
            {
                dt = dba.ExecuteQuery("Shukkin.GetDenpyoList", param);
            }
            else if (denpyoshuruikb == "UKEHARAI")
            {
                dt = dba.ExecuteQuery("Ukeharai.GetDenpyoList", param);
            }

            // A kind matching none of the branches leaves dt null, so the grid is left without a
            // data source and shows no rows.
            dv.DataSource = dt;
        }

        /// <summary>
        /// 対象データを選定
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet GetSelectedItem(DataGridView dv)
        {
            // With nothing selected the caller gets null rather than an empty DataSet.
            if (dv.SelectedRows.Count <= 0)
            {
                return null;
            }
            DataSet ds = new DataSet();
            // Clone copies only the schema; ImportRow adds a copy of SelectedRows[0], so the
            // DataSet holds one row even if several are selected, and later edits to the grid do
            // not reach it.
            DataTable dt = ((DataTable)dv.DataSource).Clone();
            dt.ImportRow(((DataRowView)(dv.SelectedRows[0].DataBoundItem)).Row);
            ds.Tables.Add(dt);

            return ds;

        }

    }
}
