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
        public IkkatsuShoriHatchuIkkatsuSakusei() { _header = new HeaderIkkatsuKikan(); }

        private HeaderIkkatsuKikan Header { get { return (HeaderIkkatsuKikan)_header; } }

        #region -- バッチ処理共通
        public override string GetKinoCd() { return "C000000002"; }
        public override string Title { get { return "発注一括作成"; } }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public override void InitHeader()
        {
            base.InitHeader();
            Header.labelKikan.Text = "受注日";
            Header.labelShoribi.Text = "発注日";
            GetParentDlg().ToolStripMenuItemShori.Text = "発注一括作成を実行";
        }
        #endregion

        protected override string[][] MeisaiColumns
        {
            get
            {
                return new[] { new[] { "shiiresakicd", "仕入先CD", "" }, new[] { "shiiresakimei", "仕入先", "" }, new[] { "juchuno", "受注No", "" },
                    new[] { "juchubi", "受注日", "yyyy/MM/dd" }, new[] { "tokuisakimei", "得意先", "" }, new[] { "gyono", "行", "" },
                    new[] { "hinmokucd", "品目CD", "" }, new[] { "hinmokumei", "品名", "" }, new[] { "suryo", "数量", "#,0.###" },
                    new[] { "tanimei", "単位", "" }, new[] { "tanka", "仕入単価", "#,0.##" }, new[] { "nokibi", "納期", "yyyy/MM/dd" } };
            }
        }

        protected override string KanryoMessage { get { return "{0}件の発注伝票を作成しました。"; } }

        protected override DataTable GetTaisho()
        {
            return DbAccess.GetInstance().ExecuteQuery("IkkatsuShori.GetHatchuIraiTaisho", Header.KikanParam());
        }

        protected override int Shori(List<DataRow> rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            List<decimal> hatchuNos = InsertHatchu(rows, Header.dateTimePickerShoribi.Value.Date, "1", execQuery, execNonQuery, (dr, hatchuNo) =>
                execNonQuery("IkkatsuShori.UpdateJuchuHatchuZumi", new Dictionary<string, object> { { "juchuno", dr["juchuno"] }, { "meisaicd", dr["meisaicd"] }, { "userid", UserId } }));
            foreach (decimal juchuNo in rows.Select(x => Convert.ToDecimal(x["juchuno"])).Distinct())
            {
                execQuery("Juchu.InsertRireki", new Dictionary<string, object> { { "juchuno", juchuNo }, { "koshinuserid", UserId } });
            }
            return hatchuNos.Count;
        }
    }
}
