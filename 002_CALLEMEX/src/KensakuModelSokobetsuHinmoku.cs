/*
 * Backs a search dialog that lists per-warehouse item figures as of a reference date. InitHeader
 * fills the date picker from a stored initial-value setting. InitMeisai builds a fixed set of
 * formatted columns and writes DefaultHinmokuCd and DefaultHinmokumei into the header.
 * GetParameter reads seven text boxes as %-wrapped patterns plus the picker's date, and
 * SearchDisplay binds the HinmokuMaster.GetSokobetsuHinmoku result to those columns.
 * GetSelectedItem returns a one-row copy of the selection, and all filter state stays in the
 * _header control.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// View用モデルクラス
    /// </summary>
    public class KensakuModelSokobetsuHinmoku : IKensaku
    {
        #region イベント
        #endregion

        #region プロパティ
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// 機能名
        /// </summary>
        public string Text
        {
            get
            {
                return "倉庫別品目検索";
            }
        }

        /// <summary>
        /// Prefill values for the item code and name boxes. They must be set before InitMeisai,
        /// which copies them in, and a null value empties the box.
        /// </summary>
        public string DefaultHinmokuCd { get; set; }
        public string DefaultHinmokumei { get; set; }

        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }
        public void InitHeader()
        {
            // The picker's starting value comes from CommonDbFunc.GetShokichiDate for the setting
            // SokobetsuHinmokuKensaku_KijunbiFr with the Kaishibi type. GetParameter later sends
            // this date unchanged as kijunbi.
            _header.dateTimePickerKijunbi.Value = CommonDbFunc.GetShokichiDate(" ", "SokobetsuHinmokuKensaku_KijunbiFr", CommonDbFunc.EnumDateShokichiType.Kaishibi);
        }
        /// <summary>
        /// グリッド初期化
        /// </summary>
        public void InitMeisai(DataGridView dv)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);

            // GetDenpyoHeaderLayout returns _header typed as UserControl, so casting it back works
            // as long as _header holds this header type.
            HeaderKensakuSokobetsuHinmoku header = (HeaderKensakuSokobetsuHinmoku)GetDenpyoHeaderLayout();
            // Columns are built in a separate protected method so that code elsewhere in the class
            // hierarchy can reuse them; it adds columns only and binds no data.
            InitMeisaiCols_Tsujo(dv);

            KensakuModelCommon.SetGridStyle(dv);

            // The detach-then-attach order leaves one KeyPress subscription after repeated
            // initialisation.
            dv.KeyPress -= Dv_KeyPress;
            dv.KeyPress += Dv_KeyPress;
            dv.CellFormatting += Dv_CellFormatting;

            // 初期値設定
            header.textBoxHinmokuCd.Text = DefaultHinmokuCd;
            // Like the code box above, the name box is overwritten on every InitMeisai call, so
            // any text the user typed is replaced by the default.
            header.textBoxHinmokumei.Text = DefaultHinmokumei;

        }


        /// <summary>
        /// Adds the columns in display order, each bound by DataPropertyName to a field the query
        /// result must supply. A field missing from the result leaves its column blank.
        /// </summary>
        protected void InitMeisaiCols_Tsujo(DataGridView dv)
        {
            // Code and descriptive text columns come first and keep the grid's default alignment
            // and formatting.
            dv.Columns.Add("ColHinmokuCd", "品目CD");
            dv.Columns["ColHinmokuCd"].DataPropertyName = "hinmokucd";

            dv.Columns.Add("ColHinmokuMei", "品目名");
            dv.Columns["ColHinmokuMei"].DataPropertyName = "hinmokumei";

            dv.Columns.Add("ColKikaku", "規格");
            dv.Columns["ColKikaku"].DataPropertyName = "kikaku";

            dv.Columns.Add("ColKataban", "型番");
            dv.Columns["ColKataban"].DataPropertyName = "kataban";

            dv.Columns.Add("ColLot", "ロット");
            dv.Columns["ColLot"].DataPropertyName = "lotno";

            dv.Columns.Add("ColBiko", "備考");
            dv.Columns["ColBiko"].DataPropertyName = "biko";

            // The warehouse code and name sit next to the item fields, so one item can appear on
            // several rows, one per warehouse.
            dv.Columns.Add("ColSokoCd", "倉庫CD");
            dv.Columns["ColSokoCd"].DataPropertyName = "sokocd";

            dv.Columns.Add("ColSokomei", "倉庫名");
            dv.Columns["ColSokomei"].DataPropertyName = "sokomei";

            // Dates are right-aligned with a four-digit year, two-digit month and two-digit day
            // separated by slashes. The format takes effect only when the field holds a DateTime
            // rather than a string.
            dv.Columns.Add("ColTanaoroshibi", "棚卸日");
            dv.Columns["ColTanaoroshibi"].DataPropertyName = "tanaoroshibi";
            dv.Columns["ColTanaoroshibi"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColTanaoroshibi"].DefaultCellStyle.Format = "yyyy/MM/dd";
 
            // From here on, quantity columns are right-aligned with the format #,0.00: 1234.5
            // shows as 1,234.50, 0 as 0.00, and 2.345 is rounded to two places for display only.
            dv.Columns.Add("ColTanaoroshiSuryo", "直近棚卸数");
            dv.Columns["ColTanaoroshiSuryo"].DataPropertyName = "tanaoroshisuryo";
            dv.Columns["ColTanaoroshiSuryo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColTanaoroshiSuryo"].DefaultCellStyle.Format = "#,0.00";

            // Each column sets its own DefaultCellStyle, so changing one column's format or
            // alignment leaves the others unchanged.
            dv.Columns.Add("ColNyukoSuryo", "入庫数");
            dv.Columns["ColNyukoSuryo"].DataPropertyName = "nyukosuryo";
            dv.Columns["ColNyukoSuryo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColNyukoSuryo"].DefaultCellStyle.Format = "#,0.00";

            dv.Columns.Add("ColShukkoSuryo", "出庫数");
            dv.Columns["ColShukkoSuryo"].DataPropertyName = "shukkosuryo";
            dv.Columns["ColShukkoSuryo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColShukkoSuryo"].DefaultCellStyle.Format = "#,0.00";

            // zaikosuryo is shown exactly as the query returns it; the grid does no arithmetic
            // between the incoming, outgoing and stocktake quantity columns.
            dv.Columns.Add("ColZaikoSuryo", "在庫数");
            dv.Columns["ColZaikoSuryo"].DataPropertyName = "zaikosuryo";
            dv.Columns["ColZaikoSuryo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColZaikoSuryo"].DefaultCellStyle.Format = "#,0.00";

            // The order and sales figures that follow use the same numeric format and come
            // straight from their own result fields.
            dv.Columns.Add("ColJuchusu", "受注数");
            dv.Columns["ColJuchusu"].DataPropertyName = "juchusu";
            dv.Columns["ColJuchusu"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColJuchusu"].DefaultCellStyle.Format = "#,0.00";

            dv.Columns.Add("ColMiuriage", "未売上");
            dv.Columns["ColMiuriage"].DataPropertyName = "miuriage";
            dv.Columns["ColMiuriage"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColMiuriage"].DefaultCellStyle.Format = "#,0.00";

            dv.Columns.Add("ColUriagezumi", "売上済");
            dv.Columns["ColUriagezumi"].DataPropertyName = "uriagezumi";
            dv.Columns["ColUriagezumi"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColUriagezumi"].DefaultCellStyle.Format = "#,0.00";

            // The allocation columns, hikiatemae and hikiatezumi, are likewise read directly from
            // the result.
            dv.Columns.Add("ColHikiatemae", "引当前");
            dv.Columns["ColHikiatemae"].DataPropertyName = "hikiatemae";
            dv.Columns["ColHikiatemae"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColHikiatemae"].DefaultCellStyle.Format = "#,0.00";

            dv.Columns.Add("ColHikiatezumi", "引当済");
            dv.Columns["ColHikiatezumi"].DataPropertyName = "hikiatezumi";
            dv.Columns["ColHikiatezumi"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColHikiatezumi"].DefaultCellStyle.Format = "#,0.00";

            dv.Columns.Add("ColShukkazumi", "出荷済");
            dv.Columns["ColShukkazumi"].DataPropertyName = "shukkazumi";
            dv.Columns["ColShukkazumi"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColShukkazumi"].DefaultCellStyle.Format = "#,0.00";

            dv.Columns.Add("ColNohinzumi", "納品済");
            dv.Columns["ColNohinzumi"].DataPropertyName = "nohinzumi";
            dv.Columns["ColNohinzumi"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColNohinzumi"].DefaultCellStyle.Format = "#,0.00";

            // The purchase-order columns also need numeric values in the result for #,0.00 to
            // apply.
            dv.Columns.Add("ColHatchunashi", "発注無し");
            dv.Columns["ColHatchunashi"].DataPropertyName = "hatchunashi";
            dv.Columns["ColHatchunashi"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColHatchunashi"].DefaultCellStyle.Format = "#,0.00";

            dv.Columns.Add("ColHatchuirai", "発注依頼");
            dv.Columns["ColHatchuirai"].DataPropertyName = "hatchuirai";
            dv.Columns["ColHatchuirai"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColHatchuirai"].DefaultCellStyle.Format = "#,0.00";

            dv.Columns.Add("ColShiirezumi", "仕入済み");
            dv.Columns["ColShiirezumi"].DataPropertyName = "shiirezumi";
            dv.Columns["ColShiirezumi"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColShiirezumi"].DefaultCellStyle.Format = "#,0.00";

            // The last column binds the field named kijunbi, the same key that GetParameter uses
            // for the picker's date, and uses the slash date format of the stocktake column.
            dv.Columns.Add("ColKijunbi", "基準日");
            dv.Columns["ColKijunbi"].DataPropertyName = "kijunbi";
            dv.Columns["ColKijunbi"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColKijunbi"].DefaultCellStyle.Format = "yyyy/MM/dd";

        }

        private void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        private void Dv_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion

        #region プロテクテッドメソッド
        /// <summary>
        /// Reads the header after forcing validation, so the values taken are the ones the controls
        /// have accepted.
        /// </summary>
        protected Dictionary<string, object> GetParameter()
        {
            _header.Focus();
            _header.ValidateChildren();
            // Seven text filters are trimmed and wrapped in %; for example, a lot box holding
            // "L-01 " gives "%L-01%". kijunbi is passed as the picker's DateTime, not as a
            // pattern, and biko gets no filter even though it is displayed.
            Dictionary<string, object> dicParam = new Dictionary<string, object>()
{
    {
                "hinmokucd",
                "%" + _header.textBoxHinmokuCd.Text.Trim() + "%"
            },
            {
                "hinmokumei",
                "%" + _header.textBoxHinmokumei.Text.Trim() + "%"
            },
            {
                "kikaku",
                "%" + _header.textBoxKikaku.Text.Trim() + "%"
            },
            {
                "kataban",
                "%" + _header.textBoxKataban.Text.Trim() + "%"
            },
{
                "lotno",
                "%" + _header.textBoxLot.Text.Trim() + "%"
            },
            {
                "sokocd",
                "%" + _header.textBoxSokoCd.Text.Trim() + "%"
            },
            {
                "sokomei",
                "%" + _header.textBoxSokomei.Text.Trim() + "%"
            },
            {
                "kijunbi",
                _header.dateTimePickerKijunbi.Value
            }
};

            return dicParam;
        }

        public void SearchDisplay(DataGridView dv)
        {
            // Binds the result to the columns built by InitMeisai, which match it by field name.
            DataTable dtResult = DbAccess.GetInstance().ExecuteQuery("HinmokuMaster.GetSokobetsuHinmoku", GetParameter());
            dv.DataSource = dtResult;
        }

        /// <summary>
        /// 初期化済のDataSetを返す
        /// </summary>
        /// <returns></returns>
        public DataSet GetSelectedItem(DataGridView dv)
        {
            // Returns null with no selection; otherwise the grid's DataSource must be the
            // DataTable set by SearchDisplay.
            if (dv.SelectedRows.Count <= 0) return null;
            DataSet ds = new DataSet();
            DataTable srcTbl = (DataTable)dv.DataSource;
            // Schema clone plus ImportRow gives the caller a one-row copy, so changes to it don't
            // reach the grid.
            DataTable dtResult = srcTbl.Clone();
            dtResult.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            ds.Tables.Add(dtResult);
            return ds;
        }
        #endregion

        #region プロテクテッドプロパティ
        /// <summary>
        /// The header holding the filter boxes, the date picker and the prefilled item values.
        /// </summary>
        protected HeaderKensakuSokobetsuHinmoku _header = new HeaderKensakuSokobetsuHinmoku();
        #endregion

        #region プライベートメソッド
        #endregion

        #region プライベートプロパティ
        #endregion

        #region コンストラクタ
        #endregion
    }
}
