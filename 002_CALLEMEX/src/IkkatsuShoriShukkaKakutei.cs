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
        public IkkatsuShoriShukkaKakutei() { _header = new HeaderIkkatsuKikan(); }

        private HeaderIkkatsuKikan Header { get { return (HeaderIkkatsuKikan)_header; } }

        #region -- バッチ処理共通
        public override string GetKinoCd() { return "B000000005"; }
        public override string Title { get { return "出荷確定"; } }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public override void InitHeader()
        {
            base.InitHeader();
            Header.labelKikan.Text = "受注日";
            Header.labelShoribi.Text = "出荷日";
            GetParentDlg().ToolStripMenuItemShori.Text = "出荷確定を実行";
        }
        #endregion

        protected override string[][] MeisaiColumns
        {
            get
            {
                return new[] { new[] { "juchuno", "受注No", "" }, new[] { "juchubi", "受注日", "yyyy/MM/dd" }, new[] { "tokuisakimei", "得意先", "" },
                    new[] { "gyono", "行", "" }, new[] { "hinmokucd", "品目CD", "" }, new[] { "hinmokumei", "品名", "" }, new[] { "suryo", "数量", "#,0.###" },
                    new[] { "tanimei", "単位", "" }, new[] { "nokibi", "納期", "yyyy/MM/dd" }, new[] { "shukkosokocd", "出庫倉庫", "" }, new[] { "shukkajotai", "出荷状態", "" } };
            }
        }

        protected override string KanryoMessage { get { return "{0}件の受注を出荷確定しました。"; } }

        protected override DataTable GetTaisho()
        {
            return DbAccess.GetInstance().ExecuteQuery("IkkatsuShori.GetShukkaTaisho", Header.KikanParam());
        }

        protected override int Shori(List<DataRow> rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            int count = 0;
            foreach (var grp in rows.GroupBy(x => Convert.ToDecimal(x["juchuno"])))
            {
                var bindParams = new Dictionary<string, object>
                {
                    { "juchuno", grp.Key }, { "meisaicds", grp.Select(x => x["meisaicd"].ToString()).ToArray() },
                    { "shoribi", Header.dateTimePickerShoribi.Value.Date }, { "userid", UserId }
                };
                // 出荷した行が無い (他で出荷済) 受注は null
                if (!execQuery("IkkatsuShori.ShukkaKakutei", bindParams).Rows[0][0].IsNull()) count++;
            }
            return count;
        }
    }
}
