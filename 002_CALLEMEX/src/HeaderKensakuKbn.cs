using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 区分検索ヘッダ
    /// </summary>
    public class HeaderKensakuKbn : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        public TextBox textBoxKbnType;

        public HeaderKensakuKbn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxKbnType = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "区分タイプ";
            // 
            // textBoxKbnType
            // 
            this.textBoxKbnType.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxKbnType.Location = new System.Drawing.Point(130, 12);
            this.textBoxKbnType.Name = "textBoxKbnType";
            this.textBoxKbnType.Size = new System.Drawing.Size(176, 27);
            this.textBoxKbnType.TabIndex = 1;
            // 
            // HeaderKensakuKbn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxKbnType);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderKensakuKbn";
            this.Size = new System.Drawing.Size(318, 52);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
