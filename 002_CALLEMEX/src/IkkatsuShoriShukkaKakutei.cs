/*
 * Marks selected order lines as shipped on the header's shipping date. The base class drives the
 * screen. InitHeader relabels the period and date fields, GetTaisho lists candidates for the
 * period, and Shori sends the chosen lines to the database one order at a time, counting the
 * orders that actually shipped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CALLEMEX
{
    /// <summary>
    /// 出荷確定: 受注日の期間の出荷前の受注明細を、選択した行だけ処理日に出荷済にし、在庫を出庫する (insertshukka)
    /// </summary>
    public class IkkatsuShoriShukkaKakutei : IkkatsuShoriModel
    {
        private HeaderIkkatsuKikan _header = new HeaderIkkatsuKikan();

        #region -- バッチ処理共通
        public override string GetKinoCd() { return "B000000005"; }
        protected override System.Windows.Forms.UserControl Header => _header;
        public override string Title { get { return "出荷確定"; } }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public override void InitHeader()
        {
            // The base setup runs first, and the labels and menu text are then set for this
            // screen.
            base.InitHeader();
            _header.labelKikan.Text = "受注日";
            _header.labelShoribi.Text = "出荷日";
            GetParentDlg().ToolStripMenuItemShori.Text = "出荷確定を実行";
        }
        #endregion

        protected override string[][] GetColumns()
        {
            return new[] { new[] { "Coljuchuno", "受注No", "juchuno" }, new[] { "Coljuchubi", "受注日", "juchubi", "yyyy/MM/dd" },
                new[] { "Coltokuisakimei", "得意先", "tokuisakimei" }, new[] { "Colgyono", "行", "gyono" }, new[] { "Colhinmokucd", "品目CD", "hinmokucd" },
                new[] { "Colhinmokumei", "品名", "hinmokumei" }, new[] { "Colsuryo", "数量", "suryo", "#,0.###" }, new[] { "Coltanimei", "単位", "tanimei" },
                new[] { "Colnokibi", "納期", "nokibi", "yyyy/MM/dd" }, new[] { "Colshukkosokocd", "出庫倉庫", "shukkosokocd" }, new[] { "Colshukkajotai", "出荷状態", "shukkajotai" } };
        }

        /// <summary>
        /// {0} is filled with the count Shori returns.
        /// </summary>
        protected override string KanryoMessage { get { return "{0}件の受注を出荷確定しました。"; } }

        protected override DataTable GetTaisho()
        {
            return DbAccess.GetInstance().ExecuteQuery("IkkatsuShori.GetShukkaTaisho", _header.KikanParam());
        }

        protected override int Shori(DataRow[] rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            int count = 0;
            // Rows are grouped by order number so each order needs one call, given the array of
            // its chosen line codes.
            foreach (var grp in rows.GroupBy(x => Convert.ToDecimal(x["juchuno"])))
            {
                var bindParams = new Dictionary<string, object>
                {
                    { "juchuno", grp.Key }, { "meisaicds", grp.Select(x => x["meisaicd"].ToString()).ToArray() },
                    { "shoribi", _header.dateTimePickerShoribi.Value.Date }, { "userid", UserId }
                };
                // 出荷した行が無い (他で出荷済) 受注は null
                if (!execQuery("IkkatsuShori.ShukkaKakutei", bindParams).Rows[0][0].IsNull()) count++;
            }
            // Counts orders, not lines: three lines from two orders give at most 2.
            return count;
        }
    }
}
