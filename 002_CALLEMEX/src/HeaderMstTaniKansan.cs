/*
 * User control taking three codes, 品目CD plus 換算前単位CD and 換算後単位CD, in rows 28 pixels apart, with a
 * 廃止も表示 check box below them; all inputs are public fields, so the host reads the codes and the
 * check state directly.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 単位換算マスタヘッダ
    /// </summary>
    public class HeaderMstTaniKansan : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        public TextBox textBoxHinmokuCd;
        private Label label2;
        public TextBox textBoxKansanMaeTaniCd;
        private Label label3;
        public TextBox textBoxKansanGoTaniCd;
        /// <summary>
        /// Public check box whose Checked state the host reads; it starts unchecked because
        /// InitializeComponent never sets Checked.
        /// </summary>
        public CheckBox checkBoxHaishiFg;

        public HeaderMstTaniKansan()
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
            this.textBoxKansanMaeTaniCd = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxKansanGoTaniCd = new System.Windows.Forms.TextBox();
            this.checkBoxHaishiFg = new System.Windows.Forms.CheckBox();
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
            this.label2.Text = "換算前単位CD";
            // 
            // textBoxKansanMaeTaniCd
            // 
            this.textBoxKansanMaeTaniCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxKansanMaeTaniCd.Location = new System.Drawing.Point(130, 40);
            this.textBoxKansanMaeTaniCd.Name = "textBoxKansanMaeTaniCd";
            this.textBoxKansanMaeTaniCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxKansanMaeTaniCd.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "換算後単位CD";
            // 
            // textBoxKansanGoTaniCd
            // 
            this.textBoxKansanGoTaniCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxKansanGoTaniCd.Location = new System.Drawing.Point(130, 68);
            this.textBoxKansanGoTaniCd.Name = "textBoxKansanGoTaniCd";
            this.textBoxKansanGoTaniCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxKansanGoTaniCd.TabIndex = 5;
            // 
            // checkBoxHaishiFg
            // 
            this.checkBoxHaishiFg.AutoSize = true;
            this.checkBoxHaishiFg.Location = new System.Drawing.Point(130, 98);
            this.checkBoxHaishiFg.Name = "checkBoxHaishiFg";
            this.checkBoxHaishiFg.TabIndex = 6;
            this.checkBoxHaishiFg.Text = "廃止も表示";
            // 
            // HeaderMstTaniKansan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxHinmokuCd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxKansanMaeTaniCd);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxKansanGoTaniCd);
            this.Controls.Add(this.checkBoxHaishiFg);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderMstTaniKansan";
            this.Size = new System.Drawing.Size(500, 136);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
