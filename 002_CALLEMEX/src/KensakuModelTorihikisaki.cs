/*
 * Backs a business-partner search dialog. Its grid shows the partner code and name together with
 * the matching customer and supplier codes and names, and four header boxes filter the
 * TorihikisakiMaster.GetTorihikisaki query. InitMeisai must run first to build the bound columns.
 * SearchDisplay then fills them, and GetSelectedItem copies out the chosen row from the DataTable
 * that SearchDisplay bound.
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
    public class KensakuModelTorihikisaki : IKensaku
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
                return "取引先検索";
            }
        }
        public UserControl GetDenpyoHeaderLayout()
        {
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
            // The grid is cleared and refilled with its six fixed columns on each call.
            KensakuModelCommon.ClearGridRowColumn(dv);

            dv.Columns.Add("ColTorihikisakiCd", "取引先CD");
            // Each DataPropertyName must equal a field name in the query result; a name that isn't
            // found leaves its column blank rather than raising an error.
            dv.Columns["ColTorihikisakiCd"].DataPropertyName = "torihikisakicd";

            dv.Columns.Add("ColTorihikisakimei", "取引先名");
            dv.Columns["ColTorihikisakimei"].DataPropertyName = "torihikisakimei";

            // The customer columns follow the partner columns and are bound to tokuisakicd and
            // tokuisakimei.
            dv.Columns.Add("ColTokuisakiCd", "得意先CD");
            dv.Columns["ColTokuisakiCd"].DataPropertyName = "tokuisakicd";

            dv.Columns.Add("ColTokuisakimei", "得意先名");
            dv.Columns["ColTokuisakimei"].DataPropertyName = "tokuisakimei";

            // The supplier pair comes last, bound to shiiresakicd and shiiresakimei.
            dv.Columns.Add("ColShiiresakiCd", "仕入先CD");
            dv.Columns["ColShiiresakiCd"].DataPropertyName = "shiiresakicd";

            dv.Columns.Add("ColShiiresakimei", "仕入先名");
            dv.Columns["ColShiiresakimei"].DataPropertyName = "shiiresakimei";

            KensakuModelCommon.SetGridStyle(dv);

            // KeyPress is removed and re-added so that repeated InitMeisai calls still leave one
            // subscription.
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
        #endregion

        #region プロテクテッドメソッド
        protected Dictionary<string, object> GetParameter()
        {
            // Focus and validation come before the reads, so each box's accepted text is used.
            _header.Focus();
            _header.ValidateChildren();
            // Four filters are each trimmed and wrapped in %. For example, a customer code box
            // holding " C10" gives "%C10%" under tokuisakicd, and empty boxes give "%%".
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
                }
            };

            return dicParam;
        }

        public void SearchDisplay(DataGridView dv)
        {
            // The query receives all four patterns at once, and its table becomes the grid's data
            // source, shown through the columns added in InitMeisai.
            DataTable dtResult = DbAccess.GetInstance().ExecuteQuery("TorihikisakiMaster.GetTorihikisaki", GetParameter());
            dv.DataSource = dtResult;
        }

        /// <summary>
        /// 初期化済のDataSetを返す
        /// </summary>
        /// <returns></returns>
        public DataSet GetSelectedItem(DataGridView dv)
        {
            // Returns null when nothing is selected, so callers must handle a missing result.
            if (dv.SelectedRows.Count <= 0) return null;
            DataSet ds = new DataSet();
            DataTable srcTbl = (DataTable)dv.DataSource;
            // Clone keeps the source table's columns and types without rows. ImportRow copies the
            // first selected row in, so the returned table holds exactly one row.
            DataTable dtResult = srcTbl.Clone();
            dtResult.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);
            ds.Tables.Add(dtResult);
            return ds;
        }
        #endregion

        #region プロテクテッドプロパティ
        /// <summary>
        /// The header that GetDenpyoHeaderLayout returns and GetParameter reads from.
        /// </summary>
        protected HeaderKensakuTorihikisaki _header = new HeaderKensakuTorihikisaki();
        #endregion

        #region プライベートメソッド
        #endregion

        #region プライベートプロパティ
        #endregion

        #region コンストラクタ
        #endregion
    }
}
