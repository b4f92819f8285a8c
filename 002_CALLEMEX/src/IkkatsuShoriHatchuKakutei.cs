/*
 * Confirms purchase order lines listed for an order-date range, using the header's processing date
 * as the confirmation date. Each selected line is updated on its own. Only orders with at least
 * one line actually updated get a history record, and the returned count is of distinct orders,
 * not lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CALLEMEX
{
    /// <summary>
    /// 発注確定: 発注日の期間の未確定の発注明細に、確定配送日 (処理日) と確定着日 (納期、無ければ処理日) を入れる
    /// </summary>
    public class IkkatsuShoriHatchuKakutei : IkkatsuShoriModel
    {
        private HeaderIkkatsuKikan _header = new HeaderIkkatsuKikan();

        #region -- バッチ処理共通
        public override string GetKinoCd() { return "C000000004"; }
        protected override System.Windows.Forms.UserControl Header => _header;
        public override string Title { get { return "発注確定"; } }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public override void InitHeader()
        {
            base.InitHeader();
            _header.labelKikan.Text = "発注日";
            _header.labelShoribi.Text = "確定配送日";
            GetParentDlg().ToolStripMenuItemShori.Text = "発注確定を実行";
        }
        #endregion

        protected override string[][] GetColumns()
        {
            return new[] { new[] { "Colhatchuno", "発注No", "hatchuno" }, new[] { "Colhatchubi", "発注日", "hatchubi", "yyyy/MM/dd" },
                new[] { "Colshiiresakimei", "仕入先", "shiiresakimei" }, new[] { "Colgyono", "行", "gyono" }, new[] { "Colhinmokucd", "品目CD", "hinmokucd" },
                new[] { "Colhinmokumei", "品名", "hinmokumei" }, new[] { "Colsuryo", "数量", "suryo", "#,0.###" }, new[] { "Coltanimei", "単位", "tanimei" },
                new[] { "Colnokibi", "納期", "nokibi", "yyyy/MM/dd" } };
        }

        protected override string KanryoMessage { get { return "{0}件の発注を確定しました。"; } }

        protected override DataTable GetTaisho()
        {
            return DbAccess.GetInstance().ExecuteQuery("IkkatsuShori.GetHatchuKakuteiTaisho", _header.KikanParam());
        }

        protected override int Shori(DataRow[] rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // A set is used so an order with several lines is counted and logged once.
            var hatchuNos = new HashSet<decimal>();
            foreach (DataRow dr in rows)
            {
                var bindParams = new Dictionary<string, object>
                {
                    { "hatchuno", dr["hatchuno"] }, { "meisaicd", dr["meisaicd"] }, { "shoribi", _header.dateTimePickerShoribi.Value.Date }, { "userid", UserId }
                };
                // A line whose update affects no rows adds nothing. For example, three updated
                // lines of order 5 and one of order 6 give a count of 2.
                if (execNonQuery("IkkatsuShori.HatchuKakutei", bindParams) > 0) hatchuNos.Add(Convert.ToDecimal(dr["hatchuno"]));
            }
            // History is written after all updates, once per order.
            foreach (decimal hatchuNo in hatchuNos)
            {
                execQuery("Hatchu.InsertRireki", new Dictionary<string, object> { { "hatchuno", hatchuNo }, { "koshinuserid", UserId } });
            }
            return hatchuNos.Count;
        }
    }
}
