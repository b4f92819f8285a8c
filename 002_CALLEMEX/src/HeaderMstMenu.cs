/*
 * Builds a header panel of three label and text box rows at y=12, 40 and 68. Each text box is
 * public so that a hosting form can read or fill it directly.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// メニューマスタヘッダ
    /// </summary>
    public class HeaderMstMenu : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        public TextBox textBoxKengenGrp;
        private Label label2;
        public TextBox textBoxKinoCd;
        private Label label3;
        /// <summary>
        /// Unlike the two code boxes, this one switches the IME to Hiragana and is 341 pixels wide,
        /// for Japanese name text rather than codes.
        /// </summary>
        public TextBox textBoxMenuMei;

        public HeaderMstMenu()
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
            this.textBoxKengenGrp = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxKinoCd = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxMenuMei = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "権限グループ";
            // 
            // textBoxKengenGrp
            // 
            this.textBoxKengenGrp.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxKengenGrp.Location = new System.Drawing.Point(130, 12);
            this.textBoxKengenGrp.Name = "textBoxKengenGrp";
            this.textBoxKengenGrp.Size = new System.Drawing.Size(176, 27);
            this.textBoxKengenGrp.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "機能CD";
            // 
            // textBoxKinoCd
            // 
            this.textBoxKinoCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxKinoCd.Location = new System.Drawing.Point(130, 40);
            this.textBoxKinoCd.Name = "textBoxKinoCd";
            this.textBoxKinoCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxKinoCd.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "メニュー名";
            // 
            // textBoxMenuMei
            // 
            this.textBoxMenuMei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxMenuMei.Location = new System.Drawing.Point(130, 68);
            this.textBoxMenuMei.Name = "textBoxMenuMei";
            this.textBoxMenuMei.Size = new System.Drawing.Size(341, 27);
            this.textBoxMenuMei.TabIndex = 5;
            // 
            // HeaderMstMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxKengenGrp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxKinoCd);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxMenuMei);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderMstMenu";
            this.Size = new System.Drawing.Size(500, 108);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
