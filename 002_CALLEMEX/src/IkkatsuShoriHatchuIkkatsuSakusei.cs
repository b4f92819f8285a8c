/*
 * Creates purchase orders from the selected sales-order lines listed for an order-date range,
 * using the header's processing date as the order date. Shori passes the rows to the base
 * InsertHatchu, whose callback marks each sales-order line as ordered. It then writes one history
 * record per distinct sales order. The returned count is the number of entries in the list
 * InsertHatchu returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CALLEMEX
{
    /// <summary>
    /// 発注一括作成: 受注日の期間の発注依頼の受注明細から、品目の仕入先ごとに発注伝票を作り、受注明細を発注済にする
    /// </summary>
    public class IkkatsuShoriHatchuIkkatsuSakusei : IkkatsuShoriModel
    {
        private HeaderIkkatsuKikan _header = new HeaderIkkatsuKikan();

        #region -- バッチ処理共通
        public override string GetKinoCd() { return "C000000002"; }
        protected override System.Windows.Forms.UserControl Header => _header;
        public override string Title { get { return "発注一括作成"; } }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public override void InitHeader()
        {
            base.InitHeader();
            _header.labelKikan.Text = "受注日";
            _header.labelShoribi.Text = "発注日";
            GetParentDlg().ToolStripMenuItemShori.Text = "発注一括作成を実行";
        }
        #endregion

        protected override string[][] GetColumns()
        {
            return new[] { new[] { "Colshiiresakicd", "仕入先CD", "shiiresakicd" }, new[] { "Colshiiresakimei", "仕入先", "shiiresakimei" },
                new[] { "Coljuchuno", "受注No", "juchuno" }, new[] { "Coljuchubi", "受注日", "juchubi", "yyyy/MM/dd" }, new[] { "Coltokuisakimei", "得意先", "tokuisakimei" },
                new[] { "Colgyono", "行", "gyono" }, new[] { "Colhinmokucd", "品目CD", "hinmokucd" }, new[] { "Colhinmokumei", "品名", "hinmokumei" },
                new[] { "Colsuryo", "数量", "suryo", "#,0.###" }, new[] { "Coltanimei", "単位", "tanimei" }, new[] { "Coltanka", "仕入単価", "tanka", "#,0.##" },
                new[] { "Colnokibi", "納期", "nokibi", "yyyy/MM/dd" } };
        }

        protected override string KanryoMessage { get { return "{0}件の発注伝票を作成しました。"; } }

        protected override DataTable GetTaisho()
        {
            return DbAccess.GetInstance().ExecuteQuery("IkkatsuShori.GetHatchuIraiTaisho", _header.KikanParam());
        }

        protected override int Shori(DataRow[] rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // The callback receives each source row with its new order number and marks that
            // sales-order line by order number and line code.
            List<decimal> hatchuNos = InsertHatchu(rows, _header.dateTimePickerShoribi.Value.Date, "1", execQuery, execNonQuery, (dr, hatchuNo) =>
                execNonQuery("IkkatsuShori.UpdateJuchuHatchuZumi", new Dictionary<string, object> { { "juchuno", dr["juchuno"] }, { "meisaicd", dr["meisaicd"] }, { "userid", UserId } }));
            // Distinct prevents duplicate history, so rows from sales orders 10, 10 and 11 give
            // two history records.
            foreach (decimal juchuNo in rows.Select(x => Convert.ToDecimal(x["juchuno"])).Distinct())
            {
                execQuery("Juchu.InsertRireki", new Dictionary<string, object> { { "juchuno", juchuNo }, { "koshinuserid", UserId } });
            }
            return hatchuNos.Count;
        }
    }
}
