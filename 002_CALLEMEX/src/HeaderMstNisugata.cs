/*
 * Lays out a two-row header panel with a code box above a name box. Both are public fields that a
 * hosting form reads and sets.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 荷姿マスタヘッダ
    /// </summary>
    public class HeaderMstNisugata : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        public TextBox textBoxNisugataCd;
        private Label label2;
        public TextBox textBoxNisugataMei;

        public HeaderMstNisugata()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Only components is released here, and only when disposing is true. The labels and
            // text boxes are children in Controls, and base.Dispose disposes them.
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
            this.textBoxNisugataCd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxNisugataMei = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "荷姿CD";
            // 
            // textBoxNisugataCd
            // 
            this.textBoxNisugataCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxNisugataCd.Location = new System.Drawing.Point(130, 12);
            this.textBoxNisugataCd.Name = "textBoxNisugataCd";
            this.textBoxNisugataCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxNisugataCd.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "荷姿名";
            // 
            // textBoxNisugataMei
            // 
            this.textBoxNisugataMei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxNisugataMei.Location = new System.Drawing.Point(130, 40);
            this.textBoxNisugataMei.Name = "textBoxNisugataMei";
            this.textBoxNisugataMei.Size = new System.Drawing.Size(341, 27);
            this.textBoxNisugataMei.TabIndex = 3;
            // 
            // HeaderMstNisugata
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxNisugataCd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxNisugataMei);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderMstNisugata";
            this.Size = new System.Drawing.Size(500, 80);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
