/*
 * Backs the project search dialog. It hands out a header control of filter boxes and sets up grid
 * columns bound by name to the query's result columns. It builds parameters from the trimmed box
 * text, runs ProjectMaster.GetProject and binds the returned table to the grid. GetSelectedItem
 * then copies the chosen row into a one-table DataSet, so InitMeisai should run before a search
 * and a search before a selection.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class KensakuModelProject : IKensaku
    {
        /// <summary>
        /// メニュー名
        /// </summary>
        public string Text
        {
            get
            {
                return "プロジェクト検索";
            }
        }

        /// <summary>
        /// ヘッダーレイアウトを取得
        /// </summary>
        /// <returns></returns>
        protected HeaderKensakuProject _header = new HeaderKensakuProject();
        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        public void InitHeader()
        {
        }

        /// <summary>
        /// Columns are bound by DataPropertyName, so the result table must use the names projectcd,
        /// oyaprojectcd and projectmei.
        /// </summary>
        public void InitMeisai(DataGridView dv)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);

            dv.Columns.Add("ColProjectCd", "プロジェクトCD");
            dv.Columns["ColProjectCd"].DataPropertyName = "projectcd";

            dv.Columns.Add("ColOyaProjectCd", "親プロジェクトCD");
            dv.Columns["ColOyaProjectCd"].DataPropertyName = "oyaprojectcd";

            dv.Columns.Add("ColProjectmei", "プロジェクト名");
            dv.Columns["ColProjectmei"].DataPropertyName = "projectmei";

            KensakuModelCommon.SetGridStyle(dv);

            // Removing the handler first keeps one KeyPress subscription across repeated calls.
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

        /// <summary>
        /// DbAccessクラスに渡す引数リストを生成する
        /// </summary>
        /// <returns>Dictionary</returns>
        protected Dictionary<string, object> GetParameter()
        {
            // Focusing the header and validating its children runs their Validating handlers
            // before the box text is read.
            _header.Focus();

            // Validatingを実行
            _header.ValidateChildren();

            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Each value is trimmed and wrapped in %; for example, " P01 " becomes "%P01%" and an
            // empty box becomes "%%".
            dic.Add("projectcd", "%" + _header.textBoxProjectCd.Text.Trim() + "%");
            dic.Add("oyaprojectcd", "%" + _header.textBoxOyaProjectCd.Text.Trim() + "%");
            dic.Add("projectmei", "%" + _header.textBoxProjectmei.Text.Trim() + "%");

            return dic;
        }

        #region IKensaku メンバー

        /// <summary>
        /// 検索を実施する 未コード入力あるいはコード途中補完の場合の検索
        /// </summary>
        /// <param name="dv"></param>
        public void SearchDisplay(DataGridView dv)
        {
            DbAccess db = DbAccess.GetInstance();

            Dictionary<string, object> dic = GetParameter();
            DataTable dt = db.ExecuteQuery("ProjectMaster.GetProject", dic);

            // Replacing DataSource fills the columns created in InitMeisai.
            dv.DataSource = dt;
        }

        /// <summary>
        /// 一覧で選択された行の情報をDataSetで返す
        /// </summary>
        /// <param name="dv">選択行</param>
        /// <returns>選択行のDataRow</returns>
        public DataSet GetSelectedItem(DataGridView dv)
        {
            // dv.SelectItemがnullは起こり得ないこと。
            if (dv.SelectedRows.Count <= 0)
            {
                // With no selection, the result is null.
                return null;
            }

            DataSet ds = new DataSet();
            // Clone copies only the schema, and ImportRow copies the first selected row;
            // DataSource must be the DataTable set by SearchDisplay, or the cast throws.
            DataTable dt = ((DataTable)dv.DataSource).Clone();
            dt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            ds.Tables.Add(dt);

            return ds;
        }

        #endregion

    }
}
