/*
 * Backs the staff search dialog. Its header control has boxes for staff ID, department code and
 * staff name, whose trimmed text is wrapped in % and passed to UserMaster.GetTantosha. The
 * returned table is bound to four grid columns set up by InitMeisai, and GetSelectedItem copies
 * the selected row into a single-table DataSet.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class KensakuModelTantosha : IKensaku
    {
        /// <summary>
        /// メニュー名
        /// </summary>
        public string Text
        {
            get
            {
                return "担当者検索";
            }
        }

        /// <summary>
        /// ヘッダーレイアウトを取得
        /// </summary>
        /// <returns></returns>
        protected HeaderKensakuTantosha _header = new HeaderKensakuTantosha();
        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        public void InitHeader()
        {
        }

        public void InitMeisai(DataGridView dv)
        {
            // The grid reads userid, usermei, bushocd and bushomei from the result, while the
            // parameters are keyed tantoshaid, bushocd and tantoshamei, so the query must map
            // between the two sets of names.
            KensakuModelCommon.ClearGridRowColumn(dv);

            dv.Columns.Add("Coltantoshaid", "担当者CD");
            dv.Columns["Coltantoshaid"].DataPropertyName = "userid";

            dv.Columns.Add("ColTantoshamei", "担当者名");
            dv.Columns["ColTantoshamei"].DataPropertyName = "usermei";

            dv.Columns.Add("ColBushoCd", "部署CD");
            dv.Columns["ColBushoCd"].DataPropertyName = "bushocd";

            dv.Columns.Add("ColBushomei", "部署名");
            dv.Columns["ColBushomei"].DataPropertyName = "bushomei";

            KensakuModelCommon.SetGridStyle(dv);

            // Removing first keeps a single KeyPress subscription when InitMeisai runs again.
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
            // Runs the header controls' Validating handlers before their text is read.
            _header.Focus();

            // Validatingを実行
            _header.ValidateChildren();

            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Each box is trimmed and wrapped in %; for example, " 10 " becomes "%10%" and an
            // empty box becomes "%%".
            dic.Add("tantoshaid", "%" + _header.textBoxtantoshaid.Text.Trim() + "%");
            dic.Add("bushocd", "%" + _header.textBoxBushoCd.Text.Trim() + "%");
            dic.Add("tantoshamei", "%" + _header.textBoxTantoshamei.Text.Trim() + "%");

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
            DataTable dt = db.ExecuteQuery("UserMaster.GetTantosha", dic);

            // Binding replaces any earlier result and fills the columns from InitMeisai.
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
                // No selected row gives null.
                return null;
            }

            DataSet ds = new DataSet();
            // Clone takes the schema only, and ImportRow adds the first selected row; DataSource
            // must be the DataTable from SearchDisplay.
            DataTable dt = ((DataTable)dv.DataSource).Clone();
            dt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            ds.Tables.Add(dt);

            return ds;
        }

        #endregion

    }
}
