/*
 * Item search model behind a search dialog. The header control holds the text filters and a search
 * mode. InitMeisai builds the result grid, SearchDisplay queries HinmokuMaster.GetHinmokuKensaku,
 * and GetSelectedItem hands back the chosen row together with the mode. The mode decides which
 * price field the price column shows, so it is applied both when the columns are built and before
 * every search. The partner code and price rank code go into the query exactly as the caller set
 * them.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 品目検索用モデルクラス
    /// </summary>
    public class KensakuModelHinmoku : IKensaku
    {
        #region プロパティ
        /// <summary>
        /// 単価を引く取引先CD・単価ランクCD（呼出し元が表示前に設定する）
        /// </summary>
        public string TorihikisakiCd { get; set; }
        public string TankaRankCd { get; set; }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// 機能名
        /// </summary>
        public string Text
        {
            get
            {
                return "品目検索";
            }
        }

        public UserControl GetDenpyoHeaderLayout()
        {
            // Always the single header created with the model, so filters persist between
            // showings.
            return _header;
        }

        public void InitHeader()
        {
        }

        /// <summary>
        /// グリッド初期化
        /// </summary>
        public void InitMeisai(DataGridView dv)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);

            InitMeisaiCols(dv);

            KensakuModelCommon.SetGridStyle(dv);
        }

        /// <summary>
        /// 検索を実施する
        /// </summary>
        public void SearchDisplay(DataGridView dv)
        {
            // Rebinds the price column before the new data arrives, since the mode may have
            // changed since the last search.
            SetTankaCol(dv);

            DataTable dtResult = DbAccess.GetInstance().ExecuteQuery("HinmokuMaster.GetHinmokuKensaku", GetParameter());
            // Replaces any previous results.
            dv.DataSource = dtResult;
        }

        /// <summary>
        /// 選択行と検索モード（paramテーブル）をDataSetで返す
        /// </summary>
        public DataSet GetSelectedItem(DataGridView dv)
        {
            // Null when nothing is selected; otherwise only the first selected row is used.
            if (dv.SelectedRows.Count <= 0) return null;
            DataSet ds = new DataSet();
            // Clone copies only the schema and ImportRow copies the row, so the returned table
            // does not follow later grid edits. The cast needs a search to have set a DataTable as
            // the source.
            DataTable dtResult = ((DataTable)dv.DataSource).Clone();
            dtResult.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            ds.Tables.Add(dtResult);

            DataTable dtParam = new DataTable("param");
            // A one-row table named param carries the mode in effect at selection time.
            dtParam.Columns.Add("SelectedKensakuMode", typeof(HeaderKensakuHinmoku.EnumKensakuMode));
            dtParam.Rows.Add(_header.SelectedKensakuMode);
            ds.Tables.Add(dtParam);
            return ds;
        }
        #endregion

        #region プロテクテッドメソッド
        /// <summary>
        /// 明細列の定義
        /// </summary>
        protected void InitMeisaiCols(DataGridView dv)
        {
            dv.Columns.Add("ColHinmokuCd", "品目CD");
            dv.Columns["ColHinmokuCd"].DataPropertyName = "hinmokucd";

            dv.Columns.Add("ColHinmokuMei", "品目名");
            dv.Columns["ColHinmokuMei"].DataPropertyName = "hinmokumei";

            dv.Columns.Add("ColKikaku", "規格");
            dv.Columns["ColKikaku"].DataPropertyName = "kikaku";

            dv.Columns.Add("ColKataban", "型番");
            dv.Columns["ColKataban"].DataPropertyName = "kataban";

            dv.Columns.Add("ColNisugataCd", "荷姿CD");
            dv.Columns["ColNisugataCd"].DataPropertyName = "nisugatacd";

            dv.Columns.Add("ColTaniCd", "単位CD");
            dv.Columns["ColTaniCd"].DataPropertyName = "tanicd";

            // Added with an empty header; SetTankaCol fills in header and binding, which is why
            // the column must exist first.
            dv.Columns.Add("ColTanka", "");
            SetTankaCol(dv);
            dv.Columns["ColTanka"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dv.Columns["ColTanka"].DefaultCellStyle.Format = "#,0.##";

            dv.Columns.Add("ColBiko", "備考");
            dv.Columns["ColBiko"].DataPropertyName = "biko";
        }

        /// <summary>
        /// DbAccessクラスに渡す引数リストを生成する
        /// </summary>
        protected Dictionary<string, object> GetParameter()
        {
            // Focus and validation push pending header input into the text boxes before they are
            // read.
            _header.Focus();
            _header.ValidateChildren();

            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Each filter is trimmed and wrapped in %, e.g. AB becomes %AB% and an empty box gives
            // %%.
            dic.Add("hinmokucd", "%" + _header.textBoxHinmokuCd.Text.Trim() + "%");
            dic.Add("hinmokumei", "%" + _header.textBoxHinmokumei.Text.Trim() + "%");
            dic.Add("kikaku", "%" + _header.textBoxKikaku.Text.Trim() + "%");
            dic.Add("kataban", "%" + _header.textBoxKataban.Text.Trim() + "%");
            // Sent as set, which is null if the caller never set them.
            dic.Add("torihikisakicd", TorihikisakiCd);
            dic.Add("tankarankcd", TankaRankCd);
            return dic;
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 単価列を検索モードの単価（売上単価／標準単価）に合わせる
        /// </summary>
        private void SetTankaCol(DataGridView dv)
        {
            // Sales mode binds uriagetanka; any other mode binds tanka.
            bool uriage = _header.SelectedKensakuMode == HeaderKensakuHinmoku.EnumKensakuMode.Uriage;
            dv.Columns["ColTanka"].HeaderText = uriage ? "売上単価" : "標準単価";
            dv.Columns["ColTanka"].DataPropertyName = uriage ? "uriagetanka" : "tanka";
        }
        #endregion

        #region プロテクテッドプロパティ
        /// <summary>
        /// Created with the model; every filter and the mode are read from this one instance.
        /// </summary>
        protected HeaderKensakuHinmoku _header = new HeaderKensakuHinmoku();
        #endregion
    }
}
