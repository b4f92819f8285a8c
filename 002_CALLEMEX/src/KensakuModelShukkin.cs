/*
 * Runs the 出金 search screen. The single _header instance returned by GetDenpyoHeaderLayout is
 * shown to the user and read back by GetParameter. InitHeader sets default dates and the check
 * box, and InitMeisai builds grid columns whose DataPropertyName values must match the result of
 * "Shukkin.GetDenpyoKensaku". SearchDisplay binds that result as a DataTable, and GetSelectedItem
 * then copies the first selected row into a new one-table DataSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using System.Data;

namespace CALLEMEX
{
    /// <summary>
    /// 出金検索モデルクラス
    /// </summary>
    public class KensakuModelShukkin : IKensaku
    {
        /// <summary>
        /// The same instance is handed to the screen and read by GetParameter, so the two always
        /// refer to one control.
        /// </summary>
        protected HeaderKensakuShukkin _header = new HeaderKensakuShukkin();

        public string Text
        {
            get { return "出金検索"; }
        }

        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        /// <summary>
        /// ヘッダの初期化
        /// </summary>
        public void InitHeader()
        {
            // The from-date and to-date defaults come from CommonDbFunc.GetShokichiDate under
            // separate keys, with Kaishibi and Shuryobi respectively.
            _header.dateTimePickerShukkinbiFr.Value = CommonDbFunc.GetShokichiDate(" ", "ShukkinDenpyoKensaku_ShukkinbiFr", CommonDbFunc.EnumDateShokichiType.Kaishibi);
            _header.dateTimePickerShukkinbiTo.Value = CommonDbFunc.GetShokichiDate(" ", "ShukkinDenpyoKensaku_ShukkinbiTo", CommonDbFunc.EnumDateShokichiType.Shuryobi);
            // Checked by default, which GetParameter turns into keshikomizumihyoji = 1.
            _header.checkBoxKeshiHyoji.Checked = true;
        }

        /// <summary>
        /// 明細の初期化
        /// </summary>
        public void InitMeisai(DataGridView dv)
        {
            // Runs before the Columns.Add calls. Name lookups return the first column with a given
            // name, so no older column of the same name should remain.
            KensakuModelCommon.ClearGridRowColumn(dv);

            // Grid names are used for lookups, and the DataPropertyName values must equal the
            // query's result column names for cells to fill.
            dv.Columns.Add("ColShiiresakiCd", "仕入先cd");
            dv.Columns["ColShiiresakiCd"].DataPropertyName = "shiiresakicd";

            dv.Columns.Add("ColShiiresakiMei", "仕入先");
            dv.Columns["ColShiiresakiMei"].DataPropertyName = "shiiresakimei";

            dv.Columns.Add("ColShukkinbi", "出金日");
            dv.Columns["ColShukkinbi"].DataPropertyName = "shukkinbi";

            dv.Columns.Add("ColShukkinNo", "出金no");
            dv.Columns["ColShukkinNo"].DataPropertyName = "shukkinno";

            dv.Columns.Add("ColKessaiKb", "決済区分");
            dv.Columns["ColKessaiKb"].DataPropertyName = "kessaikb";

            dv.Columns.Add("ColShukkingaku", "出金額");
            // The data name is "shukkinkingaku", spelled differently from the grid name
            // ColShukkingaku.
            dv.Columns["ColShukkingaku"].DataPropertyName = "shukkinkingaku";
            dv.Columns["ColShukkingaku"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // "#,0" shows group separators without decimals, for example 98765.4 as 98,765. It
            // applies only to numeric values.
            dv.Columns["ColShukkingaku"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColKeshikomiNyuryokuZumi", "消込入力済み");
            dv.Columns["ColKeshikomiNyuryokuZumi"].DataPropertyName = "keshikominyuryokuzumi";

            dv.Columns.Add("ColKozaCd", "口座cd");
            dv.Columns["ColKozaCd"].DataPropertyName = "kozacd";

            dv.Columns.Add("ColKozaMei", "口座");
            dv.Columns["ColKozaMei"].DataPropertyName = "kozamei";

            dv.Columns.Add("ColKozaBango", "口座番号");
            dv.Columns["ColKozaBango"].DataPropertyName = "kozabango";

            dv.Columns.Add("ColTegataBango", "手形番号");
            dv.Columns["ColTegataBango"].DataPropertyName = "tegatabango";

            dv.Columns.Add("ColTegataFuridashibi", "手形振出日");
            dv.Columns["ColTegataFuridashibi"].DataPropertyName = "tegatafuridashibi";

            dv.Columns.Add("ColTegataMankibi", "手形満期日");
            dv.Columns["ColTegataMankibi"].DataPropertyName = "tegatamankibi";

            // The columns ending in 1 and 2 hold the same 支払 number, date and amounts for two
            // slots per result row.
            dv.Columns.Add("ColShiharaiNo1", "支払no1");
            dv.Columns["ColShiharaiNo1"].DataPropertyName = "shiharaino1";

            dv.Columns.Add("ColShiharaibi1", "支払日1");
            dv.Columns["ColShiharaibi1"].DataPropertyName = "shiharaibi1";

            dv.Columns.Add("ColShiharaigaku1", "支払額1");
            dv.Columns["ColShiharaigaku1"].DataPropertyName = "shiharaigaku1";
            dv.Columns["ColShiharaigaku1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColShiharaigaku1"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColKeshikomigaku1", "消込額1");
            dv.Columns["ColKeshikomigaku1"].DataPropertyName = "keshikomigaku1";
            dv.Columns["ColKeshikomigaku1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColKeshikomigaku1"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColMiKeshikomigaku1", "未消込額1");
            dv.Columns["ColMiKeshikomigaku1"].DataPropertyName = "mikeshi1";
            dv.Columns["ColMiKeshikomigaku1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColMiKeshikomigaku1"].DefaultCellStyle.Format = "#,0";

            // The 前払 amounts bind to names prefixed "mae", for example "maekeshikomigaku1". Unlike
            // the 入金 grid, there are no 前払 number, date or billed-amount columns.
            dv.Columns.Add("ColMaeKeshikomigaku1", "前払消込額1");
            dv.Columns["ColMaeKeshikomigaku1"].DataPropertyName = "maekeshikomigaku1";
            dv.Columns["ColMaeKeshikomigaku1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColMaeKeshikomigaku1"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColShiharaiNo2", "支払no2");
            dv.Columns["ColShiharaiNo2"].DataPropertyName = "shiharaino2";

            dv.Columns.Add("ColShiharaibi2", "支払日2");
            dv.Columns["ColShiharaibi2"].DataPropertyName = "shiharaibi2";

            dv.Columns.Add("ColShiharaigaku2", "支払額2");
            dv.Columns["ColShiharaigaku2"].DataPropertyName = "shiharaigaku2";
            dv.Columns["ColShiharaigaku2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColShiharaigaku2"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColKeshikomigaku2", "消込額2");
            dv.Columns["ColKeshikomigaku2"].DataPropertyName = "keshikomigaku2";
            dv.Columns["ColKeshikomigaku2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColKeshikomigaku2"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColMiKeshikomigaku2", "未消込額2");
            dv.Columns["ColMiKeshikomigaku2"].DataPropertyName = "mikeshi2";
            dv.Columns["ColMiKeshikomigaku2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColMiKeshikomigaku2"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColMaeKeshikomigaku2", "前払消込額2");
            dv.Columns["ColMaeKeshikomigaku2"].DataPropertyName = "maekeshikomigaku2";
            dv.Columns["ColMaeKeshikomigaku2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColMaeKeshikomigaku2"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColProjectCd", "プロジェクトcd");
            dv.Columns["ColProjectCd"].DataPropertyName = "projectcd";

            dv.Columns.Add("ColProjectmei", "プロジェクト名");
            dv.Columns["ColProjectmei"].DataPropertyName = "projectmei";

            dv.Columns.Add("ColShanaiBikoHeader", "社内備考ヘッダ");
            dv.Columns["ColShanaiBikoHeader"].DataPropertyName = "denpyoshanaibiko";

            dv.Columns.Add("ColShanaiBikoMeisai", "社内備考明細");
            dv.Columns["ColShanaiBikoMeisai"].DataPropertyName = "meisaishanaibiko";

            KensakuModelCommon.SetGridStyle(dv);

            // The handler is removed before it is added, so repeated InitMeisai calls on one grid
            // leave a single KeyPress subscription from this model.
            dv.KeyPress -= new KeyPressEventHandler(Dv_KeyPress);
            dv.KeyPress += new KeyPressEventHandler(Dv_KeyPress);

            dv.CellFormatting += new DataGridViewCellFormattingEventHandler(Dv_CellFormatting);
        }

        /// <summary>
        /// 明細セルの書式設定処理イベント 色付け等
        /// </summary>
        private void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// 明細特有のイベント紐付け
        /// </summary>
        private void Dv_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// 検索条件を取得するメソッド
        /// </summary>
        /// <returns>検索条件</returns>
        protected Dictionary<string, object> GetParameter()
        {
            // Header validation runs before any value is read, so an unfinished edit is included.
            _header.Focus();
            _header.ValidateChildren();

            Dictionary<string, object> ht = new Dictionary<string, object>();

            // If the box is blank or not a number, the range stays 0..9999999999. If it parses,
            // both bounds take the parsed value, so "42" gives 42..42.
            decimal nt1 = 0;
            decimal nt2 = 9999999999;
            decimal dBuff;
            if (!String.IsNullOrWhiteSpace(_header.textBoxShukkinNo.Text))
            {
                if (decimal.TryParse(_header.textBoxShukkinNo.Text, out dBuff))
                {
                    nt1 = dBuff;
                    nt2 = dBuff;
                }
            }
            // Keys must match the query's parameter names. Each key appears once, because
            // Dictionary.Add throws on duplicates.
            ht.Add("shukkinnofr", nt1);
            ht.Add("shukkinnoto", nt2);
            // Each text box becomes a contains pattern around its trimmed text. For example, "A01"
            // gives "%A01%", and an empty box gives "%%".
            ht.Add("shiiresakicd", "%" + _header.textBoxShiiresakiCd.Text.Trim() + "%");
            ht.Add("shiiresakimei", "%" + _header.textBoxShiiresakimei.Text.Trim() + "%");
            ht.Add("shanaibiko", "%" + _header.textBoxShanaiBikoHeader.Text.Trim() + "%");
            ht.Add("biko", "%" + _header.textBoxBiko.Text.Trim() + "%");
            ht.Add("projectcd", "%" + _header.textBoxProjectCd.Text.Trim() + "%");
            ht.Add("projectmei", "%" + _header.textBoxProjectmei.Text.Trim() + "%");
            // The dates are passed as DateTime, with the time of day each picker holds.
            ht.Add("shukkinbifr", _header.dateTimePickerShukkinbiFr.Value);
            ht.Add("shukkinbito", _header.dateTimePickerShukkinbiTo.Value);
            // This screen filters by the 出金 account box under the key "koza", where the 入金 screen
            // uses 振込名義.
            ht.Add("koza", "%" + _header.textBoxShukkinKoza.Text.Trim() + "%");
            ht.Add("shukkintanto", "%" + _header.textBoxShukkinTanto.Text.Trim() + "%");
            // The flag is 1 when checked and 0 otherwise.
            ht.Add("keshikomizumihyoji", _header.checkBoxKeshiHyoji.Checked ? 1 : 0);

            return ht;
        }

        /// <summary>
        /// 検索を行うメソッド
        /// </summary>
        /// <param name="dv">対象DataGridView</param>
        public void SearchDisplay(DataGridView dv)
        {
            // Parameters are gathered when the search runs, so they match the header at that
            // moment.
            Dictionary<string, object> ht = GetParameter();

            DbAccess cn = DbAccess.GetInstance();
            DataTable dTbl = null;
            dTbl = cn.ExecuteQuery("Shukkin.GetDenpyoKensaku", ht);

            // This replaces any previous result. GetSelectedItem depends on the DataSource being
            // this DataTable.
            dv.DataSource = dTbl;
        }

        /// <summary>
        /// DataGridViewで選択した明細の値を返すメソッド
        /// </summary>
        /// <param name="dv">対象DataGridView</param>
        /// <returns>対象明細のデータセット</returns>
        public DataSet GetSelectedItem(DataGridView dv)
        {
            // Returns null when no row is selected.
            if (dv.SelectedRows.Count <= 0)
            {
                return null;
            }

            DataSet ds = new DataSet();
            // Clone produces an empty table with the search result's columns.
            DataTable dtSelect = ((DataTable)dv.DataSource).Clone();

            // Only the row at SelectedRows[0] is copied. The imported row belongs to the new
            // table, not the grid's table.
            dtSelect.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);

            ds.Tables.Add(dtSelect);
            return ds;
        }
    }
}
