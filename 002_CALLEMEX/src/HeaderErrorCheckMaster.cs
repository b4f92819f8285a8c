/*
 * A one-row header with a read-only check-result box. The box is public and never written here, so
 * the containing screen supplies its text.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// マスタエラーチェック画面のヘッダ（チェック結果）
    /// </summary>
    public class HeaderErrorCheckMaster : UserControl
    {
        private Label labelCheckKekka;
        public TextBox textBoxCheckKekka;

        public HeaderErrorCheckMaster()
        {
            InitializeComponent();
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.labelCheckKekka = new System.Windows.Forms.Label();
            this.textBoxCheckKekka = new System.Windows.Forms.TextBox();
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
            // 
            // HeaderErrorCheckMaster
            // 
            this.Controls.Add(this.labelCheckKekka);
            this.Controls.Add(this.textBoxCheckKekka);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderErrorCheckMaster";
            this.Size = new System.Drawing.Size(740, 50);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
