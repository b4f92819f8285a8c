/*
 * Lists operation log entries filtered by an operation time range and by partial text for user and
 * function. InitHeader replaces the base picker setup so that the range covers whole days down to
 * the minute. GetData then builds its own parameters from the header controls and runs
 * ProofList.SosaLog.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 操作ログ
    /// </summary>
    public class ProofListModelSosaLog : ProofListModelBase<HeaderProofListSosaLog>
    {
        public ProofListModelSosaLog() : base("Z000000001", "操作ログ")
        {
        }

        /// <summary>
        /// ヘッダ情報の初期化（操作日時は初期値マスタの開始日 0:00 ～ 終了日 23:59）
        /// </summary>
        public override void InitHeader()
        {
            // The From picker starts at midnight of the configured start date, because .Date drops
            // any time part from the stored value.
            this._header.dateTimePickerSosaNichijiFr.Value = CommonDbFunc.GetShokichiDate(GetKinoCd(), "SosaNichijiFr", CommonDbFunc.EnumDateShokichiType.Kaishibi).Date;
            // The To picker is set to the last minute of the configured end date: day D at 00:00,
            // plus one day, minus one minute, gives D 23:59.
            this._header.dateTimePickerSosaNichijiTo.Value = CommonDbFunc.GetShokichiDate(GetKinoCd(), "SosaNichijiTo", CommonDbFunc.EnumDateShokichiType.Shuryobi).Date.AddDays(1).AddMinutes(-1);
        }

        /// <summary>
        /// 明細グリッドビュー初期化
        /// </summary>
        public override void InitMeisai(DataGridView dv)
        {
            SetMeisaiColumns(dv, new string[,] {
                { "sosanichiji", "操作日時" },
                { "riyosha", "利用者" },
                { "usermei", "利用者名" },
                { "tanmatsumei", "端末名" },
                { "kinocd", "機能cd" },
                { "menumei", "機能名" },
                { "sosakbmei", "操作区分" },
                { "parameter", "内容" },
                { "kensu", "件数" } });
        }

        /// <summary>
        /// データ取得（操作日時は分単位で、To の分の終わりまでを含む）
        /// </summary>
        public override DataTable GetData()
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            // The picker values are passed with their time part intact. This is why a range ending
            // at 23:59 still includes entries from that last day.
            param.Add("sosanichijifr", this._header.dateTimePickerSosaNichijiFr.Value);
            param.Add("sosanichijito", this._header.dateTimePickerSosaNichijiTo.Value);
            // The trimmed text is wrapped in % on both sides so the pattern matches anywhere in
            // the value. An empty box gives "%%". The key is riyosha even though the control is
            // named textBoxDenpyoRiyosha.
            param.Add("riyosha", "%" + this._header.textBoxDenpyoRiyosha.Text.Trim() + "%");
            param.Add("kino", "%" + this._header.textBoxKino.Text.Trim() + "%");
            return DbAccess.GetInstance().ExecuteQuery("ProofList.SosaLog", param);
        }
    }
}
