/*
 * Runs the department search screen. It supplies the header input control and lays out a read-only
 * three-column grid. It turns the header text into wildcard parameters for the
 * BushoMaster.GetBusho query, binds the returned DataTable to the grid, and copies the chosen row
 * out as a one-row DataSet. InitMeisai must run before SearchDisplay, and SearchDisplay before
 * GetSelectedItem, which casts the grid's DataSource back to DataTable.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 部署検索Mdlクラス
    /// </summary>
    public class KensakuModelBusho : CALLEMEX.IKensaku
    {
        public string Text
        {
            get
            {
                return "部署検索";
            }
        }

        /// <summary>
        /// One header instance per model: the control handed out by GetDenpyoHeaderLayout is the
        /// same one GetParameter reads, so what the user types there is what gets searched.
        /// </summary>
        protected HeaderKensakuBusho _header = new HeaderKensakuBusho();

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
            dv.Columns.Add("ColBushoCd", "部署CD");
            // DataPropertyName ties each column to the result field of that name; because
            // SetGridStyle turns AutoGenerateColumns off, only these three columns appear.
            dv.Columns["ColBushoCd"].DataPropertyName = "bushocd";

            dv.Columns.Add("ColOyaBushoCd", "親部署CD");
            dv.Columns["ColOyaBushoCd"].DataPropertyName = "oyabushocd";

            dv.Columns.Add("ColBushomei", "部署名");
            dv.Columns["ColBushomei"].DataPropertyName = "bushomei";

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
            _header.Focus(); // これをしないと入力中にEnter押したときに値が反映されない為。
            _header.ValidateChildren();
            // Each box is trimmed and wrapped in %, e.g. ' 01 ' becomes '%01%' and an empty box
            // becomes '%%'.
            Dictionary<string, object> param = new Dictionary<string, object>
            {
                { "bushocd", "%" + _header.textBoxBushoCd.Text.Trim() + "%" },
                { "oyabushocd", "%" + _header.textBoxOyaBushoCd.Text.Trim() + "%" },
                { "bushomei", "%" + _header.textBoxBushomei.Text.Trim() + "%" },
            };
            return param;
        }

        /// <summary>
        /// 画面情報をもとに情報を表示
        /// </summary>
        /// <param name="dv"></param>
        public void SearchDisplay(DataGridView dv)
        {
            Dictionary<string, object> param = GetParameter();

            DbAccess dba = DbAccess.GetInstance();
            DataTable dt = dba.ExecuteQuery("BushoMaster.GetBusho", param);

            dv.DataSource = dt;
        }

        /// <summary>
        /// 対象データを選定
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet GetSelectedItem(DataGridView dv)
        {
            if (dv.SelectedRows.Count <= 0)
            {
                return null;
            }
            DataSet ds = new DataSet();
            // Clone copies only the schema; ImportRow then adds a copy of SelectedRows[0], so the
            // result holds exactly one row even when several rows are selected.
            DataTable dt = ((DataTable)dv.DataSource).Clone();
            dt.ImportRow(((DataRowView)(dv.SelectedRows[0].DataBoundItem)).Row);
            ds.Tables.Add(dt);

            return ds;

        }

    }
}
