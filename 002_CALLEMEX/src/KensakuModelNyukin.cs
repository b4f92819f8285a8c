/*
 * Runs the 入金 search screen. The caller places the header control from GetDenpyoHeaderLayout,
 * fills its defaults with InitHeader and builds the result grid with InitMeisai. SearchDisplay
 * reads the header through GetParameter into a parameter dictionary, runs the named query
 * "Nyukin.GetDenpyoKensaku" and binds the returned DataTable to the grid, whose columns pick up
 * data through DataPropertyName. GetSelectedItem copies the first selected bound row into a new
 * one-table DataSet, so SearchDisplay must have bound a DataTable before it is called.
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
    /// 入金検索モデルクラス
    /// </summary>
    public class KensakuModelNyukin : IKensaku
    {
        /// <summary>
        /// Created once per model. GetDenpyoHeaderLayout hands out this same instance, so whatever
        /// the user types into the displayed header is what GetParameter reads.
        /// </summary>
        protected HeaderKensakuNyukin _header = new HeaderKensakuNyukin();

        public string Text
        {
            get { return "入金検索"; }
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
            // Both date bounds come from CommonDbFunc.GetShokichiDate, each under its own key:
            // Kaishibi for the from-picker and Shuryobi for the to-picker. GetParameter passes
            // these picker values to the query unchanged.
            _header.dateTimePickerNyukinbiFr.Value = CommonDbFunc.GetShokichiDate(" ", "NyukinDenpyoKensaku_NyukinbiFr", CommonDbFunc.EnumDateShokichiType.Kaishibi);
            _header.dateTimePickerNyukinbiTo.Value = CommonDbFunc.GetShokichiDate(" ", "NyukinDenpyoKensaku_NyukinbiTo", CommonDbFunc.EnumDateShokichiType.Shuryobi);
            // Starts checked, which GetParameter sends as keshikomizumihyoji = 1.
            _header.checkBoxKeshiHyoji.Checked = true;
        }

        /// <summary>
        /// 明細の初期化
        /// </summary>
        public void InitMeisai(DataGridView dv)
        {
            // Runs before any column is added. The name lookups below, such as
            // dv.Columns["ColTokuisakiCd"], return the first column with that name, so the grid
            // should hold no older column of the same name.
            KensakuModelCommon.ClearGridRowColumn(dv);

            // Each column pairs a grid name used for lookups with a DataPropertyName that must
            // equal a column name in the DataTable that SearchDisplay binds.
            dv.Columns.Add("ColTokuisakiCd", "得意先cd");
            dv.Columns["ColTokuisakiCd"].DataPropertyName = "tokuisakicd";

            dv.Columns.Add("ColTokuisakiMei", "得意先");
            dv.Columns["ColTokuisakiMei"].DataPropertyName = "tokuisakimei";

            dv.Columns.Add("ColFurikomiMeigi", "振込名義");
            dv.Columns["ColFurikomiMeigi"].DataPropertyName = "furikomimeigi";

            dv.Columns.Add("ColNyukinbi", "入金日");
            dv.Columns["ColNyukinbi"].DataPropertyName = "nyukinbi";

            dv.Columns.Add("ColNyukinNo", "入金no");
            dv.Columns["ColNyukinNo"].DataPropertyName = "nyukinno";

            dv.Columns.Add("ColKessaiKb", "決済区分");
            dv.Columns["ColKessaiKb"].DataPropertyName = "kessaikb";

            dv.Columns.Add("ColNyukingaku", "入金額");
            // The data name is "nyukinkingaku", which is spelled differently from the grid name. A
            // rename must follow the query result, not the grid name.
            dv.Columns["ColNyukingaku"].DataPropertyName = "nyukinkingaku";
            dv.Columns["ColNyukingaku"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Right-aligned with "#,0", which adds group separators and drops decimals, so
            // 1234567.6 shows as 1,234,568. The format only takes effect when the bound value is
            // numeric, not a string.
            dv.Columns["ColNyukingaku"].DefaultCellStyle.Format = "#,0";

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

            dv.Columns.Add("ColSeikyuNo1", "請求no1");
            dv.Columns["ColSeikyuNo1"].DataPropertyName = "seikyuno1";

            dv.Columns.Add("ColSeikyubi1", "請求日1");
            dv.Columns["ColSeikyubi1"].DataPropertyName = "seikyubi1";

            dv.Columns.Add("ColSeikyugaku1", "請求額1");
            dv.Columns["ColSeikyugaku1"].DataPropertyName = "seikyugaku1";
            dv.Columns["ColSeikyugaku1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColSeikyugaku1"].DefaultCellStyle.Format = "#,0";

            // The columns ending in 1 and 2 repeat the same 請求 number, date and three amounts for
            // two slots of each result row. Every amount uses the same alignment and format as
            // 入金額.
            dv.Columns.Add("ColKeshikomigaku1", "消込額1");
            dv.Columns["ColKeshikomigaku1"].DataPropertyName = "keshikomigaku1";
            dv.Columns["ColKeshikomigaku1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColKeshikomigaku1"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColMiKeshikomigaku1", "未消込額1");
            // The unapplied amount binds to the short name "mikeshi1", not a name derived from the
            // grid name.
            dv.Columns["ColMiKeshikomigaku1"].DataPropertyName = "mikeshi1";
            dv.Columns["ColMiKeshikomigaku1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColMiKeshikomigaku1"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColSeikyuNo2", "請求no2");
            dv.Columns["ColSeikyuNo2"].DataPropertyName = "seikyuno2";

            dv.Columns.Add("ColSeikyubi2", "請求日2");
            dv.Columns["ColSeikyubi2"].DataPropertyName = "seikyubi2";

            dv.Columns.Add("ColSeikyugaku2", "請求額2");
            dv.Columns["ColSeikyugaku2"].DataPropertyName = "seikyugaku2";
            dv.Columns["ColSeikyugaku2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColSeikyugaku2"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColKeshikomigaku2", "消込額2");
            dv.Columns["ColKeshikomigaku2"].DataPropertyName = "keshikomigaku2";
            dv.Columns["ColKeshikomigaku2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColKeshikomigaku2"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColMiKeshikomigaku2", "未消込額2");
            dv.Columns["ColMiKeshikomigaku2"].DataPropertyName = "mikeshi2";
            dv.Columns["ColMiKeshikomigaku2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColMiKeshikomigaku2"].DefaultCellStyle.Format = "#,0";

            // The 前受 block binds to names prefixed "maeuke", for example ColMaeSeikyuNo1 to
            // "maeukeseikyuno1", while the grid names use only "Mae".
            dv.Columns.Add("ColMaeSeikyuNo1", "前受請求no1");
            dv.Columns["ColMaeSeikyuNo1"].DataPropertyName = "maeukeseikyuno1";

            dv.Columns.Add("ColMaeSeikyubi1", "前受請求日1");
            dv.Columns["ColMaeSeikyubi1"].DataPropertyName = "maeukeseikyubi1";

            dv.Columns.Add("ColMaeSeikyugaku1", "前受請求額1");
            dv.Columns["ColMaeSeikyugaku1"].DataPropertyName = "maeukeseikyugaku1";
            dv.Columns["ColMaeSeikyugaku1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColMaeSeikyugaku1"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColMaeKeshikomigaku1", "前受消込額1");
            dv.Columns["ColMaeKeshikomigaku1"].DataPropertyName = "maeukekeshikomigaku1";
            dv.Columns["ColMaeKeshikomigaku1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColMaeKeshikomigaku1"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColMaeMiKeshikomigaku1", "前受未消込額1");
            dv.Columns["ColMaeMiKeshikomigaku1"].DataPropertyName = "maeukemikeshi1";
            dv.Columns["ColMaeMiKeshikomigaku1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColMaeMiKeshikomigaku1"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColMaeSeikyuNo2", "前受請求no2");
            dv.Columns["ColMaeSeikyuNo2"].DataPropertyName = "maeukeseikyuno2";

            dv.Columns.Add("ColMaeSeikyubi2", "前受請求日2");
            dv.Columns["ColMaeSeikyubi2"].DataPropertyName = "maeukeseikyubi2";

            dv.Columns.Add("ColMaeSeikyugaku2", "前受請求額2");
            dv.Columns["ColMaeSeikyugaku2"].DataPropertyName = "maeukeseikyugaku2";
            dv.Columns["ColMaeSeikyugaku2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColMaeSeikyugaku2"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColMaeKeshikomigaku2", "前受消込額2");
            dv.Columns["ColMaeKeshikomigaku2"].DataPropertyName = "maeukekeshikomigaku2";
            dv.Columns["ColMaeKeshikomigaku2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColMaeKeshikomigaku2"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColMaeMiKeshikomigaku2", "前受未消込額2");
            dv.Columns["ColMaeMiKeshikomigaku2"].DataPropertyName = "maeukemikeshi2";
            dv.Columns["ColMaeMiKeshikomigaku2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColMaeMiKeshikomigaku2"].DefaultCellStyle.Format = "#,0";

            dv.Columns.Add("ColProjectCd", "プロジェクトCD");
            dv.Columns["ColProjectCd"].DataPropertyName = "projectcd";

            dv.Columns.Add("ColProjectmei", "プロジェクト名");
            dv.Columns["ColProjectmei"].DataPropertyName = "projectmei";

            dv.Columns.Add("ColShanaiBikoHeader", "社内備考ヘッダ");
            dv.Columns["ColShanaiBikoHeader"].DataPropertyName = "denpyoshanaibiko";

            dv.Columns.Add("ColShanaiBikoMeisai", "社内備考明細");
            dv.Columns["ColShanaiBikoMeisai"].DataPropertyName = "meisaishanaibiko";

            KensakuModelCommon.SetGridStyle(dv);

            // Removing the handler before adding it keeps a single KeyPress subscription from this
            // model when InitMeisai runs again on the same grid. Removing a handler that is not
            // attached does nothing.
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
            // Focus and ValidateChildren run the header controls' validation before any value is
            // read, so an edit still in progress is taken into account.
            _header.Focus();
            _header.ValidateChildren();

            // The keys must match the query's parameter names. Each key is added once, since
            // Dictionary.Add throws on a duplicate key.
            Dictionary<string, object> ht = new Dictionary<string, object>();

            // The default number range 0..9999999999 stays in place when the box is empty,
            // whitespace or not a number. For example, "abc" keeps 0..9999999999.
            decimal nt1 = 0;
            decimal nt2 = 9999999999;
            decimal dBuff;
            if (!String.IsNullOrWhiteSpace(_header.textBoxNyukinNo.Text))
            {
                // A parsed value narrows both bounds to itself, so "123" gives 123..123, an exact
                // match.
                if (decimal.TryParse(_header.textBoxNyukinNo.Text, out dBuff))
                {
                    nt1 = dBuff;
                    nt2 = dBuff;
                }
            }
            ht.Add("nyukinnofr", nt1);
            ht.Add("nyukinnoto", nt2);
            // Text filters become contains patterns around the trimmed input. For example, " ABC "
            // gives "%ABC%", and an empty box gives "%%".
            ht.Add("tokuisakicd", "%" + _header.textBoxTokuisakiCd.Text.Trim() + "%");
            ht.Add("tokuisakimei", "%" + _header.textBoxTokuisakimei.Text.Trim() + "%");
            ht.Add("shanaibiko", "%" + _header.textBoxShanaiBikoHeader.Text.Trim() + "%");
            ht.Add("biko", "%" + _header.textBoxBiko.Text.Trim() + "%");
            ht.Add("projectcd", "%" + _header.textBoxProjectCd.Text.Trim() + "%");
            ht.Add("projectmei", "%" + _header.textBoxProjectmei.Text.Trim() + "%");
            // The picker values go in as DateTime, including whatever time of day each picker
            // holds.
            ht.Add("nyukinbifr", _header.dateTimePickerNyukinbiFr.Value);
            ht.Add("nyukinbito", _header.dateTimePickerNyukinbiTo.Value);
            ht.Add("furikomimeigi", "%" + _header.textBoxFurikomiMeigi.Text.Trim() + "%");
            ht.Add("nyukintanto", "%" + _header.textBoxNyukinTanto.Text.Trim() + "%");
            // The check box becomes an int flag: 1 when checked, 0 when not.
            ht.Add("keshikomizumihyoji", _header.checkBoxKeshiHyoji.Checked ? 1 : 0);

            return ht;
        }

        /// <summary>
        /// 検索を行うメソッド
        /// </summary>
        /// <param name="dv">対象DataGridView</param>
        public void SearchDisplay(DataGridView dv)
        {
            // Parameters are read at call time, so each search reflects the header as it is when
            // SearchDisplay runs.
            Dictionary<string, object> ht = GetParameter();

            DbAccess cn = DbAccess.GetInstance();
            DataTable dTbl = null;
            // The column names of the returned table are what the DataPropertyName settings in
            // InitMeisai bind to.
            dTbl = cn.ExecuteQuery("Nyukin.GetDenpyoKensaku", ht);

            // Setting DataSource replaces any earlier result. GetSelectedItem relies on this being
            // a DataTable.
            dv.DataSource = dTbl;
        }

        /// <summary>
        /// DataGridViewで選択した明細の値を返すメソッド
        /// </summary>
        /// <param name="dv">対象DataGridView</param>
        /// <returns>対象明細のデータセット</returns>
        public DataSet GetSelectedItem(DataGridView dv)
        {
            // No selection gives null, so callers must check the result before using it.
            if (dv.SelectedRows.Count <= 0)
            {
                return null;
            }

            DataSet ds = new DataSet();
            // Clone copies only the schema, which leaves an empty table with the same columns as
            // the search result.
            DataTable dtSelect = ((DataTable)dv.DataSource).Clone();

            // Only SelectedRows[0] is copied, even when several rows are selected. ImportRow puts
            // its values into the new table as a separate row, apart from the grid's bound table.
            dtSelect.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);

            // The returned DataSet holds one table containing that single row.
            ds.Tables.Add(dtSelect);
            return ds;
        }
    }
}
