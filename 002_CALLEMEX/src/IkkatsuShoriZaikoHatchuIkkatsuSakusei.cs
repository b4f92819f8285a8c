/*
 * Batch screen for stock orders. GetTaisho lists candidates from
 * IkkatsuShori.GetZaikoHatchuTaisho, optionally filtered by supplier. Shori turns the rows passed
 * to it into order slips through the base class's InsertHatchu. Its own header control supplies
 * both the supplier filter and the processing date.
 */
using System.Collections.Generic;
using System.Data;

namespace CALLEMEX
{
    /// <summary>
    /// 在庫発注一括作成: 在庫数が適正在庫数を下回る在庫管理品目を、自動発注数量 (無ければ適正在庫数との差) で仕入先ごとに在庫発注する
    /// </summary>
    public class IkkatsuShoriZaikoHatchuIkkatsuSakusei : IkkatsuShoriModel
    {
        /// <summary>
        /// Created with the model and returned by Header, so the same instance holds the user's
        /// filter and date across searches and runs.
        /// </summary>
        private HeaderZaikoHatchu _header = new HeaderZaikoHatchu();

        #region -- バッチ処理共通
        public override string GetKinoCd() { return "C000000003"; }
        protected override System.Windows.Forms.UserControl Header => _header;
        public override string Title { get { return "在庫発注一括作成"; } }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public override void InitHeader()
        {
            base.InitHeader();
            // Renames the run menu item after the base initialisation; GetParentDlg has to return
            // the hosting dialog by then.
            GetParentDlg().ToolStripMenuItemShori.Text = "在庫発注一括作成を実行";
        }
        #endregion

        protected override string[][] GetColumns()
        {
            return new[] { new[] { "Colshiiresakicd", "仕入先CD", "shiiresakicd" }, new[] { "Colshiiresakimei", "仕入先", "shiiresakimei" },
                new[] { "Colhinmokucd", "品目CD", "hinmokucd" }, new[] { "Colhinmokumei", "品名", "hinmokumei" }, new[] { "Colzaikosu", "在庫数", "zaikosu", "#,0.###" },
                new[] { "Coltekiseizaikosu", "適正在庫数", "tekiseizaikosu", "#,0.###" }, new[] { "Coljidohatchusuryo", "自動発注数量", "jidohatchusuryo", "#,0.###" },
                new[] { "Colsuryo", "発注数量", "suryo", "#,0.###" }, new[] { "Coltanimei", "単位", "tanimei" }, new[] { "Coltanka", "仕入単価", "tanka", "#,0.##" } };
        }

        /// <summary>
        /// The {0} placeholder receives a slip count.
        /// </summary>
        protected override string KanryoMessage { get { return "{0}件の発注伝票を作成しました。"; } }

        protected override DataTable GetTaisho()
        {
            // An empty supplier box becomes the wildcard %. Otherwise the trimmed code is sent as
            // is, with no wildcards added.
            string shiiresakiCd = _header.textBoxShiiresakiCd.Text.Trim();
            return DbAccess.GetInstance().ExecuteQuery("IkkatsuShori.GetZaikoHatchuTaisho",
                new Dictionary<string, object> { { "shiiresakicd", shiiresakiCd == string.Empty ? "%" : shiiresakiCd } });
        }

        protected override int Shori(DataRow[] rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            // The date is passed without its time part, and the result is the count of the
            // collection InsertHatchu returns.
            return InsertHatchu(rows, _header.dateTimePickerShoribi.Value.Date, "2", execQuery, execNonQuery, null).Count;
        }
    }
}
