/*
 * Builds report filter headers in code. The base control puts a period range on the first row, and
 * subclasses stack labelled code boxes below it through AddTextBox, which tracks the next free
 * row. Base construction runs before the subclass constructor, so the period row is always in
 * place before any code rows are added.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 帳票のヘッダ共通: 期間 (dateTimePickerKikanFr/To) と、派生クラスが並べるコードの条件 (textBoxXxx は部分一致または一致)
    /// </summary>
    public class HeaderReport : UserControl
    {
        public Label labelKikan = new Label() { Text = "期間", Left = 10, Top = 13, AutoSize = true };
        public DateTimePicker dateTimePickerKikanFr = new DateTimePicker() { Name = "dateTimePickerKikanFr", Left = 110, Top = 10, Width = 130 };
        public Label labelKara = new Label() { Text = "～", Left = 245, Top = 13, AutoSize = true };
        public DateTimePicker dateTimePickerKikanTo = new DateTimePicker() { Name = "dateTimePickerKikanTo", Left = 270, Top = 10, Width = 130 };

        /// <summary>
        /// Top of the next row that AddTextBox fills; it starts below the period row at 10 and
        /// grows by 30 per row.
        /// </summary>
        private int _top = 40;

        public HeaderReport()
        {
            this.Controls.AddRange(new Control[] { labelKikan, dateTimePickerKikanFr, labelKara, dateTimePickerKikanTo });
        }

        /// <summary>見出しとコードの入力欄を1行加える</summary>
        protected TextBox AddTextBox(string name, string midashi)
        {
            // Example: three calls put boxes at 40, 70 and 100, with labels 3 pixels lower to line
            // up the text. Names become "textBox" + name and "label" + name, such as
            // textBoxHinmokuCd.
            TextBox tb = new TextBox() { Name = "textBox" + name, Left = 110, Top = _top, Width = 160 };
            this.Controls.Add(new Label() { Name = "label" + name, Text = midashi, Left = 10, Top = _top + 3, AutoSize = true });
            this.Controls.Add(tb);
            _top += 30;
            return tb;
        }
    }

    /// <summary>
    /// 伝票の帳票のヘッダ (期間・取引先・品目・担当者): ピッキングリスト、発注書、売上明細表、請求明細表、回収予定表、売掛一覧表
    /// </summary>
    public class HeaderReportDenpyo : HeaderReport
    {
        public TextBox textBoxTorihikisakiCd;
        public TextBox textBoxHinmokuCd;
        public TextBox textBoxTantoshaId;

        public HeaderReportDenpyo()
        {
            // Call order sets the row order from top to bottom.
            textBoxTorihikisakiCd = AddTextBox("TorihikisakiCd", "取引先CD");
            textBoxHinmokuCd = AddTextBox("HinmokuCd", "品目CD");
            textBoxTantoshaId = AddTextBox("TantoshaId", "担当者ID");
        }
    }

    /// <summary>
    /// 在庫の帳票のヘッダ (期間・品目・倉庫・ロット): 在庫元帳、在庫一覧表、棚卸表、在庫分析、ロットトレース
    /// </summary>
    public class HeaderReportZaiko : HeaderReport
    {
        public TextBox textBoxHinmokuCd;
        public TextBox textBoxSokoCd;
        public TextBox textBoxLotNo;

        public HeaderReportZaiko()
        {
            // Same item code name as the other header, so a control named textBoxHinmokuCd exists
            // in both.
            textBoxHinmokuCd = AddTextBox("HinmokuCd", "品目CD");
            textBoxSokoCd = AddTextBox("SokoCd", "倉庫CD");
            textBoxLotNo = AddTextBox("LotNo", "ロットNo");
        }
    }
}
