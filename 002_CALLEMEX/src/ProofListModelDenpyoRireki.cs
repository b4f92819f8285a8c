/*
 * Lists the change history of document headers, one row per saved version: update time, document
 * type, number, version number, deletion flag and updater. Like the report issue history, it has a
 * plain UserControl header and runs ProofList.DenpyoRireki with no parameters.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 伝票履歴
    /// </summary>
    public class ProofListModelDenpyoRireki : ProofListModelBase<UserControl>
    {
        public ProofListModelDenpyoRireki() : base("Z000000002", "伝票履歴")
        {
        }

        /// <summary>
        /// 明細グリッドビュー初期化（伝票ヘッダ履歴の1版1行）
        /// </summary>
        public override void InitMeisai(DataGridView dv)
        {
            // The version number sits right after the document number, so the rows for one
            // document can be read in order of their versions.
            SetMeisaiColumns(dv, new string[,] {
                { "koshinnichiji", "更新日時" },
                { "denpyoshuruimei", "伝票種類" },
                { "denpyono", "伝票No" },
                { "rirekino", "履歴No" },
                { "sakujo", "削除" },
                { "koshinuserid", "更新者" } });
        }

        /// <summary>
        /// データ取得
        /// </summary>
        public override DataTable GetData()
        {
            return DbAccess.GetInstance().ExecuteQuery("ProofList.DenpyoRireki", new Dictionary<string, object>());
        }
    }
}
