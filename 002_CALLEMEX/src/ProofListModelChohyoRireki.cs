/*
 * Shows the report issue history together with the documents each issue covered. The header is a
 * plain UserControl, so the screen has no filter fields. GetData passes the ProofList.ChohyoRireki
 * query an empty parameter dictionary, so the query alone decides which rows come back.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 帳票発行履歴
    /// </summary>
    public class ProofListModelChohyoRireki : ProofListModelBase<UserControl>
    {
        public ProofListModelChohyoRireki() : base("Z000000003", "帳票発行履歴")
        {
        }

        /// <summary>
        /// 明細グリッドビュー初期化（発行履歴と内訳の伝票）
        /// </summary>
        public override void InitMeisai(DataGridView dv)
        {
            // Each pair is a result field name followed by its Japanese heading, and the columns
            // appear in this order: the issue fields first, then the document type, document
            // number and version number of each covered document.
            SetMeisaiColumns(dv, new string[,] {
                { "hakkonichiji", "発行日時" },
                { "chohyokbmei", "帳票区分" },
                { "chohyono", "帳票No" },
                { "kijunbi", "基準日" },
                { "hakkosha", "発行者" },
                { "hakkoriyu", "発行理由" },
                { "tantoshaid", "担当者" },
                { "bushocd", "部署" },
                { "shoninshaid", "承認者" },
                { "shoninnichiji", "承認日時" },
                { "denpyoshuruimei", "伝票種類" },
                { "denpyono", "伝票No" },
                { "rirekino", "履歴No" } });
        }

        /// <summary>
        /// データ取得
        /// </summary>
        public override DataTable GetData()
        {
            return DbAccess.GetInstance().ExecuteQuery("ProofList.ChohyoRireki", new Dictionary<string, object>());
        }
    }
}
