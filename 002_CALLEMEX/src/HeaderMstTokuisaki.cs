/*
 * User control with text boxes for 得意先CD, 得意先名 and 電話番号 plus a 廃止も表示 check box, all public fields
 * the host reads and writes; only the name box opens the IME in hiragana, while the code and phone
 * boxes disable it.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 得意先マスタヘッダ
    /// </summary>
    public class HeaderMstTokuisaki : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        public TextBox textBoxTokuisakiCd;
        private Label label2;
        public TextBox textBoxTokuisakimei;
        private Label label3;
        public TextBox textBoxTel;
        /// <summary>
        /// Sits at y 98 below the third row and starts unchecked, as InitializeComponent leaves
        /// Checked at its default.
        /// </summary>
        public CheckBox checkBoxHaishiHyoji;

        public HeaderMstTokuisaki()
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
            this.textBoxTokuisakiCd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxTokuisakimei = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxTel = new System.Windows.Forms.TextBox();
            this.checkBoxHaishiHyoji = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "得意先CD";
            // 
            // textBoxTokuisakiCd
            // 
            this.textBoxTokuisakiCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxTokuisakiCd.Location = new System.Drawing.Point(130, 12);
            this.textBoxTokuisakiCd.Name = "textBoxTokuisakiCd";
            this.textBoxTokuisakiCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxTokuisakiCd.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "得意先名";
            // 
            // textBoxTokuisakimei
            // 
            this.textBoxTokuisakimei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxTokuisakimei.Location = new System.Drawing.Point(130, 40);
            this.textBoxTokuisakimei.Name = "textBoxTokuisakimei";
            this.textBoxTokuisakimei.Size = new System.Drawing.Size(341, 27);
            this.textBoxTokuisakimei.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "電話番号";
            // 
            // textBoxTel
            // 
            this.textBoxTel.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxTel.Location = new System.Drawing.Point(130, 68);
            this.textBoxTel.Name = "textBoxTel";
            this.textBoxTel.Size = new System.Drawing.Size(176, 27);
            this.textBoxTel.TabIndex = 5;
            // 
            // checkBoxHaishiHyoji
            // 
            this.checkBoxHaishiHyoji.AutoSize = true;
            this.checkBoxHaishiHyoji.Location = new System.Drawing.Point(130, 98);
            this.checkBoxHaishiHyoji.Name = "checkBoxHaishiHyoji";
            this.checkBoxHaishiHyoji.TabIndex = 6;
            this.checkBoxHaishiHyoji.Text = "廃止も表示";
            // 
            // HeaderMstTokuisaki
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxTokuisakiCd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxTokuisakimei);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxTel);
            this.Controls.Add(this.checkBoxHaishiHyoji);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderMstTokuisaki";
            this.Size = new System.Drawing.Size(500, 136);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
