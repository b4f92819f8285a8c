/*
 * Backs a search dialog over delivery-destination records whose grid columns come from the query
 * result rather than from fixed definitions. A caller can preset two codes through
 * ShokiTokuisakiCd and ShokiTorihikisakiCd, which InitHeader copies into the header. GetParameter
 * turns five header boxes into %-wrapped patterns, SearchDisplay rebuilds the grid around each new
 * result, and GetSelectedItem copies the chosen row out. All filter state lives in the _header
 * control between these calls.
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
    public class KensakuModelHaisosaki : IKensaku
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
                return "配送先検索";
            }
        }
        /// <summary>
        /// Initial values only: they reach the screen when InitHeader runs, and a null value leaves
        /// the box empty.
        /// </summary>
        public string ShokiTokuisakiCd { get; set; }
        public string ShokiTorihikisakiCd { get; set; }

        public UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }
        public void InitHeader()
        {
            _header.textBoxTokuisakiCd.Text = ShokiTokuisakiCd;
            _header.textBoxTorihikisakiCd.Text = ShokiTorihikisakiCd;
        }
        /// <summary>
        /// グリッド初期化
        /// </summary>
        public void InitMeisai(DataGridView dv)
        {
            // No columns are added in this method. Because AutoGenerateColumns is switched on
            // below, the grid creates one column per field of whatever table is bound later.
            KensakuModelCommon.ClearGridRowColumn(dv);

            KensakuModelCommon.SetGridStyle(dv);

            // カスタムSQLのフィールドを列に自動展開
            dv.AutoGenerateColumns = true;

            // Both handlers are detached before they are attached. SearchDisplay calls InitMeisai
            // on every search, and this keeps each handler subscribed once.
            dv.KeyPress -= Dv_KeyPress;
            dv.KeyPress += Dv_KeyPress;
            dv.CellFormatting -= Dv_CellFormatting;
            dv.CellFormatting += Dv_CellFormatting;
        }

        private void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        private void Dv_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion

        #region プロテクテッドメソッド
        protected Dictionary<string, object> GetParameter()
        {
            _header.Focus();
            _header.ValidateChildren();
            // Five patterns, each built from the trimmed text of one header box between % signs.
            // For example, a phone box holding "03-1234 " yields "%03-1234%" under
            // torihikisakidenwabango.
            Dictionary<string, object> dicParam = new Dictionary<string, object>()
        {
            {
                "tokuisakicd",
                "%" + _header.textBoxTokuisakiCd.Text.Trim() + "%"
            },

            {
                "shiiresakicd",
                "%" + _header.textBoxShiiresakiCd.Text.Trim() + "%"
            },
{
                    "torihikisakicd",
                    "%" + _header.textBoxTorihikisakiCd.Text.Trim() + "%"
                },
                {
                    "torihikisakimei",
                    "%" + _header.textBoxTorihikisakimei.Text.Trim() + "%"
                },
                {
                    "torihikisakidenwabango",
                    "%" + _header.textBoxTel.Text.Trim() + "%"
                }
            };

            return dicParam;
        }

        public void SearchDisplay(DataGridView dv)
        {
            // The query runs before the grid is touched, so if it throws, the previous results
            // stay on screen.
            DataTable dtResult = DbAccess.GetInstance().ExecuteQuery("HaisosakiMaster.GetHaisosaki", GetParameter());
            // The source is cleared and the grid is reinitialised before the new table is bound.
            // That way the columns are generated from the new table's fields.
            dv.DataSource = null;
            InitMeisai(dv);
            dv.DataSource = dtResult;
        }

        /// <summary>
        /// 初期化済のDataSetを返す
        /// </summary>
        /// <returns></returns>
        public DataSet GetSelectedItem(DataGridView dv)
        {
            // Returns null with no selection. Otherwise it returns a new DataSet holding one table
            // with the source schema and a copy of the first selected row.
            if (dv.SelectedRows.Count <= 0) return null;
            DataSet ds = new DataSet();
            DataTable srcTbl = (DataTable)dv.DataSource;
            DataTable dtResult = srcTbl.Clone();
            dtResult.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            ds.Tables.Add(dtResult);
            return ds;
        }
        #endregion

        #region プロテクテッドプロパティ
        /// <summary>
        /// The header whose boxes feed GetParameter and receive the preset codes in InitHeader.
        /// </summary>
        protected HeaderKensakuHaisosaki _header = new HeaderKensakuHaisosaki();
        #endregion

        #region プライベートメソッド
        #endregion

        #region プライベートプロパティ
        #endregion

        #region コンストラクタ
        #endregion
    }
}
