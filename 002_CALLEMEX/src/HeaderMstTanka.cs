/*
 * User control taking five codes, 品目CD, 取引先CD, 荷姿CD, 単価ランクCD and 単位CD, each in a public text box
 * with the IME off; four are stacked in a left column and 単位CD sits alone in a right column.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 単価マスタヘッダ
    /// </summary>
    public class HeaderMstTanka : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        public TextBox textBoxHinmokuCd;
        private Label label2;
        public TextBox textBoxTorihikisakiCd;
        private Label label3;
        public TextBox textBoxNisugataCd;
        private Label label4;
        public TextBox textBoxTankaRankCd;
        private Label label5;
        /// <summary>
        /// Placed at x 430 in the second column; its right edge at 430 + 176 = 606 is why the
        /// control is 620 wide rather than 500 like the others.
        /// </summary>
        public TextBox textBoxTaniCd;

        public HeaderMstTanka()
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
            this.textBoxHinmokuCd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxTorihikisakiCd = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxNisugataCd = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxTankaRankCd = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxTaniCd = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "品目CD";
            // 
            // textBoxHinmokuCd
            // 
            this.textBoxHinmokuCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxHinmokuCd.Location = new System.Drawing.Point(130, 12);
            this.textBoxHinmokuCd.Name = "textBoxHinmokuCd";
            this.textBoxHinmokuCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxHinmokuCd.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "取引先CD";
            // 
            // textBoxTorihikisakiCd
            // 
            this.textBoxTorihikisakiCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxTorihikisakiCd.Location = new System.Drawing.Point(130, 40);
            this.textBoxTorihikisakiCd.Name = "textBoxTorihikisakiCd";
            this.textBoxTorihikisakiCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxTorihikisakiCd.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "荷姿CD";
            // 
            // textBoxNisugataCd
            // 
            this.textBoxNisugataCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxNisugataCd.Location = new System.Drawing.Point(130, 68);
            this.textBoxNisugataCd.Name = "textBoxNisugataCd";
            this.textBoxNisugataCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxNisugataCd.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 99);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "単価ランクCD";
            // 
            // textBoxTankaRankCd
            // 
            this.textBoxTankaRankCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxTankaRankCd.Location = new System.Drawing.Point(130, 96);
            this.textBoxTankaRankCd.Name = "textBoxTankaRankCd";
            this.textBoxTankaRankCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxTankaRankCd.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(330, 15);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "単位CD";
            // 
            // textBoxTaniCd
            // 
            this.textBoxTaniCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxTaniCd.Location = new System.Drawing.Point(430, 12);
            this.textBoxTaniCd.Name = "textBoxTaniCd";
            this.textBoxTaniCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxTaniCd.TabIndex = 9;
            // 
            // HeaderMstTanka
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxHinmokuCd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxTorihikisakiCd);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxNisugataCd);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxTankaRankCd);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxTaniCd);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderMstTanka";
            this.Size = new System.Drawing.Size(620, 136);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
