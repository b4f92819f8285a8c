/*
 * Backs the customer search dialog. Code, name and phone boxes on the header control are trimmed,
 * wrapped in % and passed to TokuisakiMaster.GetTokuisaki. The result is bound to grid columns for
 * code, name, phone and comment, and GetSelectedItem returns the selected row as a single-table
 * DataSet.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class KensakuModelTokuisaki : IKensaku
    {
        /// <summary>
        /// メニュー名
        /// </summary>
        public string Text
        {
            get
            {
                return "得意先検索";
            }
        }

        /// <summary>
        /// ヘッダーレイアウトを取得
        /// </summary>
        /// <returns></returns>
        protected HeaderKensakuTokuisaki _header = new HeaderKensakuTokuisaki();
        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        public void InitHeader()
        {
        }

        public void InitMeisai(DataGridView dv)
        {
            // Columns are bound by DataPropertyName, so the result table must supply tokuisakicd,
            // tokuisakimei, tokuisakidenwabango and tokuisakicomment; the comment is shown but is
            // not a filter.
            KensakuModelCommon.ClearGridRowColumn(dv);

            dv.Columns.Add("ColTokuisakiCd", "得意先CD");
            dv.Columns["ColTokuisakiCd"].DataPropertyName = "tokuisakicd";

            dv.Columns.Add("ColHinmokuMei", "得意先名");
            dv.Columns["ColHinmokuMei"].DataPropertyName = "tokuisakimei";

            dv.Columns.Add("ColTokuisakiDenwaBango", "電話番号");
            dv.Columns["ColTokuisakiDenwaBango"].DataPropertyName = "tokuisakidenwabango";

            dv.Columns.Add("ColTokuisakiComment", "コメント");
            dv.Columns["ColTokuisakiComment"].DataPropertyName = "tokuisakicomment";

            KensakuModelCommon.SetGridStyle(dv);

            // Removing before adding keeps one KeyPress subscription across repeated
            // initialisation.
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
            // Validating handlers on the header controls run before the box text is read.
            _header.Focus();

            // Validatingを実行
            _header.ValidateChildren();

            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Trimmed and wrapped in %; for example, " 03 " becomes "%03%" and an empty box
            // becomes "%%". The phone box feeds the tokuisakidenwabango key.
            dic.Add("tokuisakicd", "%" + _header.textBoxTokuisakiCd.Text.Trim() + "%");
            dic.Add("tokuisakimei", "%" + _header.textBoxTokuisakimei.Text.Trim() + "%");
            dic.Add("tokuisakidenwabango", "%" + _header.textBoxTel.Text.Trim() + "%");

            return dic;
        }

        #region IKensaku メンバー

        /// <summary>
        /// 検索を実施する 未コード入力あるいはコード途中補完の場合の検索
        /// </summary>
        /// <param name="dv"></param>
        public void SearchDisplay(DataGridView dv)
        {
            // 得意先検索
            DbAccess db = DbAccess.GetInstance();

            Dictionary<string, object> dic = GetParameter();
            // 条件はコード、名称、TEL
            DataTable dt = db.ExecuteQuery("TokuisakiMaster.GetTokuisaki", dic);

            // The new table replaces the previous result in the grid.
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
                // Returns null when no row is selected.
                return null;
            }

            DataSet ds = new DataSet();
            // Only the first selected row is copied, into a schema-only clone; the casts require
            // the DataTable source set by SearchDisplay.
            DataTable dt = ((DataTable)dv.DataSource).Clone();
            dt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            ds.Tables.Add(dt);

            return ds;
        }

        #endregion

    }
}
