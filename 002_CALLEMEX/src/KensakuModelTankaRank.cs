/*
 * Backs the price rank search dialog. Its header control holds a code box and a name box, whose
 * trimmed text is wrapped in % and passed to TankaRankMaster.GetTankaRank. The resulting table is
 * bound to grid columns prepared by InitMeisai, and GetSelectedItem returns the selected row as a
 * single-table DataSet, or null when nothing is selected.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class KensakuModelTankaRank : IKensaku
    {
        /// <summary>
        /// メニュー名
        /// </summary>
        public string Text
        {
            get
            {
                return "単価ランク検索";
            }
        }

        /// <summary>
        /// ヘッダーレイアウトを取得
        /// </summary>
        /// <returns></returns>
        protected HeaderKensakuTankaRank _header = new HeaderKensakuTankaRank();
        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        public void InitHeader()
        {
        }

        public void InitMeisai(DataGridView dv)
        {
            // Existing columns are cleared first, and the new ones are bound by DataPropertyName
            // to tankarankcd and tankarankmei, which the query result must contain.
            KensakuModelCommon.ClearGridRowColumn(dv);

            dv.Columns.Add("ColTankaRankCd", "単価ランクCD");
            dv.Columns["ColTankaRankCd"].DataPropertyName = "tankarankcd";

            dv.Columns.Add("ColTankaRankmei", "単価ランク名");
            dv.Columns["ColTankaRankmei"].DataPropertyName = "tankarankmei";

            KensakuModelCommon.SetGridStyle(dv);

            // Unsubscribing before subscribing stops the KeyPress handler from stacking when the
            // grid is reinitialised.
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
            // Validating handlers of the header controls run before their text is read.
            _header.Focus();

            // Validatingを実行
            _header.ValidateChildren();

            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Trimmed and wrapped in %; for example, "A" becomes "%A%" and a blank box becomes
            // "%%".
            dic.Add("tankarankcd", "%" + _header.textBoxTankaRankCd.Text.Trim() + "%");
            dic.Add("tankarankmei", "%" + _header.textBoxTankaRankmei.Text.Trim() + "%");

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
            DataTable dt = db.ExecuteQuery("TankaRankMaster.GetTankaRank", dic);

            // The new table replaces any earlier result in the grid.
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
            // Only the first selected row is copied, into a schema-only clone; the casts need the
            // DataTable source set by SearchDisplay.
            DataTable dt = ((DataTable)dv.DataSource).Clone();
            dt.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            ds.Tables.Add(dt);

            return ds;
        }

        #endregion

    }
}
