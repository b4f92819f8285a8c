using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 口座検索ヘッダ
    /// </summary>
    public class HeaderKensakuKoza : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        public TextBox textBoxKozaCd;
        private Label label2;
        public TextBox textBoxKozamei;
        private Label label3;
        public TextBox textBoxKozaBango;
        private Label label4;
        public TextBox textBoxMeiginin;

        public HeaderKensakuKoza()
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
            this.textBoxKozaCd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxKozamei = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxKozaBango = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxMeiginin = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "口座CD";
            // 
            // textBoxKozaCd
            // 
            this.textBoxKozaCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxKozaCd.Location = new System.Drawing.Point(130, 12);
            this.textBoxKozaCd.Name = "textBoxKozaCd";
            this.textBoxKozaCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxKozaCd.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "口座名";
            // 
            // textBoxKozamei
            // 
            this.textBoxKozamei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxKozamei.Location = new System.Drawing.Point(130, 40);
            this.textBoxKozamei.Name = "textBoxKozamei";
            this.textBoxKozamei.Size = new System.Drawing.Size(176, 27);
            this.textBoxKozamei.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "口座番号";
            // 
            // textBoxKozaBango
            // 
            this.textBoxKozaBango.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxKozaBango.Location = new System.Drawing.Point(130, 68);
            this.textBoxKozaBango.Name = "textBoxKozaBango";
            this.textBoxKozaBango.Size = new System.Drawing.Size(176, 27);
            this.textBoxKozaBango.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 99);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "名義人";
            // 
            // textBoxMeiginin
            // 
            this.textBoxMeiginin.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxMeiginin.Location = new System.Drawing.Point(130, 96);
            this.textBoxMeiginin.Name = "textBoxMeiginin";
            this.textBoxMeiginin.Size = new System.Drawing.Size(176, 27);
            this.textBoxMeiginin.TabIndex = 7;
            // 
            // HeaderKensakuKoza
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxKozaCd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxKozamei);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxKozaBango);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxMeiginin);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderKensakuKoza";
            this.Size = new System.Drawing.Size(318, 136);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
