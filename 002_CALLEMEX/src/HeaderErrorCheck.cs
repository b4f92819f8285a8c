/*
 * A header that displays a check result, a slip number and two amount totals in read-only text
 * boxes. The boxes are public and nothing here sets their text, so the containing screen writes
 * the values.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 伝票エラーチェック画面のヘッダ（チェック結果・伝票No・金額合計）
    /// </summary>
    public class HeaderErrorCheck : UserControl
    {
        private Label labelCheckKekka;
        public TextBox textBoxCheckKekka;
        public Label labelDenpyoNo;
        public TextBox textBoxDenpyoNo;
        public Label labelZeikomiKingakuGokei;
        public Label labelZeinukiKingaku;
        public TextBox textBoxZeinukiKingaku;
        public Label labelChoseiShohizeigaku;
        public TextBox textBoxChoseiShohizeiKingaku;

        public HeaderErrorCheck()
        {
            InitializeComponent();
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// Labels sit at x=10 and values at x=120, and the two totals share the third row further
        /// right.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCheckKekka = new System.Windows.Forms.Label();
            this.textBoxCheckKekka = new System.Windows.Forms.TextBox();
            this.labelDenpyoNo = new System.Windows.Forms.Label();
            this.textBoxDenpyoNo = new System.Windows.Forms.TextBox();
            this.labelZeikomiKingakuGokei = new System.Windows.Forms.Label();
            this.labelZeinukiKingaku = new System.Windows.Forms.Label();
            this.textBoxZeinukiKingaku = new System.Windows.Forms.TextBox();
            this.labelChoseiShohizeigaku = new System.Windows.Forms.Label();
            this.textBoxChoseiShohizeiKingaku = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelCheckKekka
            // 
            this.labelCheckKekka.AutoSize = true;
            this.labelCheckKekka.Location = new System.Drawing.Point(10, 13);
            this.labelCheckKekka.Name = "labelCheckKekka";
            this.labelCheckKekka.Text = "チェック結果";
            // 
            // textBoxCheckKekka
            // 
            this.textBoxCheckKekka.Location = new System.Drawing.Point(120, 10);
            this.textBoxCheckKekka.Name = "textBoxCheckKekka";
            this.textBoxCheckKekka.ReadOnly = true;
            this.textBoxCheckKekka.Size = new System.Drawing.Size(600, 27);
            this.textBoxCheckKekka.TabIndex = 0;
            this.textBoxCheckKekka.TabStop = false;
            // 
            // labelDenpyoNo
            // 
            this.labelDenpyoNo.AutoSize = true;
            this.labelDenpyoNo.Location = new System.Drawing.Point(10, 46);
            this.labelDenpyoNo.Name = "labelDenpyoNo";
            this.labelDenpyoNo.Text = "伝票No";
            // 
            // textBoxDenpyoNo
            // 
            this.textBoxDenpyoNo.Location = new System.Drawing.Point(120, 43);
            this.textBoxDenpyoNo.Name = "textBoxDenpyoNo";
            this.textBoxDenpyoNo.ReadOnly = true;
            this.textBoxDenpyoNo.Size = new System.Drawing.Size(120, 27);
            this.textBoxDenpyoNo.TabIndex = 1;
            // 
            // labelZeikomiKingakuGokei
            // 
            this.labelZeikomiKingakuGokei.AutoSize = true;
            this.labelZeikomiKingakuGokei.Location = new System.Drawing.Point(10, 79);
            this.labelZeikomiKingakuGokei.Name = "labelZeikomiKingakuGokei";
            this.labelZeikomiKingakuGokei.Text = "金額合計";
            // 
            // labelZeinukiKingaku
            // 
            this.labelZeinukiKingaku.AutoSize = true;
            this.labelZeinukiKingaku.Location = new System.Drawing.Point(120, 79);
            this.labelZeinukiKingaku.Name = "labelZeinukiKingaku";
            this.labelZeinukiKingaku.Text = "税抜金額合計";
            // 
            // textBoxZeinukiKingaku
            // 
            this.textBoxZeinukiKingaku.Location = new System.Drawing.Point(240, 76);
            this.textBoxZeinukiKingaku.Name = "textBoxZeinukiKingaku";
            this.textBoxZeinukiKingaku.ReadOnly = true;
            this.textBoxZeinukiKingaku.Size = new System.Drawing.Size(130, 27);
            this.textBoxZeinukiKingaku.TabIndex = 2;
            this.textBoxZeinukiKingaku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelChoseiShohizeigaku
            // 
            this.labelChoseiShohizeigaku.AutoSize = true;
            this.labelChoseiShohizeigaku.Location = new System.Drawing.Point(390, 79);
            this.labelChoseiShohizeigaku.Name = "labelChoseiShohizeigaku";
            this.labelChoseiShohizeigaku.Text = "調整消費税額";
            // 
            // textBoxChoseiShohizeiKingaku
            // 
            this.textBoxChoseiShohizeiKingaku.Location = new System.Drawing.Point(510, 76);
            this.textBoxChoseiShohizeiKingaku.Name = "textBoxChoseiShohizeiKingaku";
            this.textBoxChoseiShohizeiKingaku.ReadOnly = true;
            this.textBoxChoseiShohizeiKingaku.Size = new System.Drawing.Size(130, 27);
            this.textBoxChoseiShohizeiKingaku.TabIndex = 3;
            this.textBoxChoseiShohizeiKingaku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // HeaderErrorCheck
            // 
            this.Controls.Add(this.labelCheckKekka);
            this.Controls.Add(this.textBoxCheckKekka);
            this.Controls.Add(this.labelDenpyoNo);
            this.Controls.Add(this.textBoxDenpyoNo);
            this.Controls.Add(this.labelZeikomiKingakuGokei);
            this.Controls.Add(this.labelZeinukiKingaku);
            this.Controls.Add(this.textBoxZeinukiKingaku);
            this.Controls.Add(this.labelChoseiShohizeigaku);
            this.Controls.Add(this.textBoxChoseiShohizeiKingaku);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderErrorCheck";
            this.Size = new System.Drawing.Size(740, 115);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
