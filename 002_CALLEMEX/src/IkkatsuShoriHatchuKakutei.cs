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
        public IkkatsuShoriHatchuKakutei() { _header = new HeaderIkkatsuKikan(); }

        private HeaderIkkatsuKikan Header { get { return (HeaderIkkatsuKikan)_header; } }

        #region -- バッチ処理共通
        public override string GetKinoCd() { return "C000000004"; }
        public override string Title { get { return "発注確定"; } }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public override void InitHeader()
        {
            base.InitHeader();
            Header.labelKikan.Text = "発注日";
            Header.labelShoribi.Text = "確定配送日";
            GetParentDlg().ToolStripMenuItemShori.Text = "発注確定を実行";
        }
        #endregion

        protected override string[][] MeisaiColumns
        {
            get
            {
                return new[] { new[] { "hatchuno", "発注No", "" }, new[] { "hatchubi", "発注日", "yyyy/MM/dd" }, new[] { "shiiresakimei", "仕入先", "" },
                    new[] { "gyono", "行", "" }, new[] { "hinmokucd", "品目CD", "" }, new[] { "hinmokumei", "品名", "" }, new[] { "suryo", "数量", "#,0.###" },
                    new[] { "tanimei", "単位", "" }, new[] { "nokibi", "納期", "yyyy/MM/dd" } };
            }
        }

        protected override string KanryoMessage { get { return "{0}件の発注を確定しました。"; } }

        protected override DataTable GetTaisho()
        {
            return DbAccess.GetInstance().ExecuteQuery("IkkatsuShori.GetHatchuKakuteiTaisho", Header.KikanParam());
        }

        protected override int Shori(List<DataRow> rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            var hatchuNos = new HashSet<decimal>();
            foreach (DataRow dr in rows)
            {
                var bindParams = new Dictionary<string, object>
                {
                    { "hatchuno", dr["hatchuno"] }, { "meisaicd", dr["meisaicd"] }, { "shoribi", Header.dateTimePickerShoribi.Value.Date }, { "userid", UserId }
                };
                if (execNonQuery("IkkatsuShori.HatchuKakutei", bindParams) > 0) hatchuNos.Add(Convert.ToDecimal(dr["hatchuno"]));
            }
            foreach (decimal hatchuNo in hatchuNos)
            {
                execQuery("Hatchu.InsertRireki", new Dictionary<string, object> { { "hatchuno", hatchuNo }, { "koshinuserid", UserId } });
            }
            return hatchuNos.Count;
        }
    }
}
