using System.Collections.Generic;
using System.Data;

namespace CALLEMEX
{
    /// <summary>
    /// 在庫発注一括作成: 在庫数が適正在庫数を下回る在庫管理品目を、自動発注数量 (無ければ適正在庫数との差) で仕入先ごとに在庫発注する
    /// </summary>
    public class IkkatsuShoriZaikoHatchuIkkatsuSakusei : IkkatsuShoriModel
    {
        public IkkatsuShoriZaikoHatchuIkkatsuSakusei() { _header = new HeaderZaikoHatchu(); }

        private HeaderZaikoHatchu Header { get { return (HeaderZaikoHatchu)_header; } }

        #region -- バッチ処理共通
        public override string GetKinoCd() { return "C000000003"; }
        public override string Title { get { return "在庫発注一括作成"; } }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public override void InitHeader()
        {
            base.InitHeader();
            GetParentDlg().ToolStripMenuItemShori.Text = "在庫発注一括作成を実行";
        }
        #endregion

        protected override string[][] MeisaiColumns
        {
            get
            {
                return new[] { new[] { "shiiresakicd", "仕入先CD", "" }, new[] { "shiiresakimei", "仕入先", "" }, new[] { "hinmokucd", "品目CD", "" },
                    new[] { "hinmokumei", "品名", "" }, new[] { "zaikosu", "在庫数", "#,0.###" }, new[] { "tekiseizaikosu", "適正在庫数", "#,0.###" },
                    new[] { "jidohatchusuryo", "自動発注数量", "#,0.###" }, new[] { "suryo", "発注数量", "#,0.###" }, new[] { "tanimei", "単位", "" },
                    new[] { "tanka", "仕入単価", "#,0.##" } };
            }
        }

        protected override string KanryoMessage { get { return "{0}件の発注伝票を作成しました。"; } }

        protected override DataTable GetTaisho()
        {
            string shiiresakiCd = Header.textBoxShiiresakiCd.Text.Trim();
            return DbAccess.GetInstance().ExecuteQuery("IkkatsuShori.GetZaikoHatchuTaisho",
                new Dictionary<string, object> { { "shiiresakicd", shiiresakiCd == string.Empty ? "%" : shiiresakiCd } });
        }

        protected override int Shori(List<DataRow> rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            return InsertHatchu(rows, Header.dateTimePickerShoribi.Value.Date, "2", execQuery, execNonQuery, null).Count;
        }
    }
}
