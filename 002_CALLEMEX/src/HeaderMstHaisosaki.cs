/*
 * Builds a delivery-destination search panel with customer code, destination number and
 * destination name boxes plus a checkbox labeled 廃止も表示; all of them are public so the hosting form
 * reads their Text and Checked values directly.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 配送先マスタヘッダ
    /// </summary>
    public class HeaderMstHaisosaki : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        public TextBox textBoxTorihikisakiCd;
        private Label label2;
        public TextBox textBoxHaisosakiNo;
        private Label label3;
        public TextBox textBoxHaisosakimei;
        /// <summary>
        /// Sits under the name box at y 98 with no label of its own, and starts unchecked because
        /// the designer never sets Checked.
        /// </summary>
        public CheckBox checkBoxHaishiHyoji;

        public HeaderMstHaisosaki()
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
            this.textBoxTorihikisakiCd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxHaisosakiNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxHaisosakimei = new System.Windows.Forms.TextBox();
            this.checkBoxHaishiHyoji = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "取引先CD";
            // 
            // textBoxTorihikisakiCd
            // 
            this.textBoxTorihikisakiCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxTorihikisakiCd.Location = new System.Drawing.Point(130, 12);
            this.textBoxTorihikisakiCd.Name = "textBoxTorihikisakiCd";
            this.textBoxTorihikisakiCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxTorihikisakiCd.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "配送先No";
            // 
            // textBoxHaisosakiNo
            // 
            this.textBoxHaisosakiNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxHaisosakiNo.Location = new System.Drawing.Point(130, 40);
            this.textBoxHaisosakiNo.Name = "textBoxHaisosakiNo";
            this.textBoxHaisosakiNo.Size = new System.Drawing.Size(176, 27);
            this.textBoxHaisosakiNo.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "配送先名";
            // 
            // textBoxHaisosakimei
            // 
            this.textBoxHaisosakimei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxHaisosakimei.Location = new System.Drawing.Point(130, 68);
            this.textBoxHaisosakimei.Name = "textBoxHaisosakimei";
            this.textBoxHaisosakimei.Size = new System.Drawing.Size(341, 27);
            this.textBoxHaisosakimei.TabIndex = 5;
            // 
            // checkBoxHaishiHyoji
            // 
            this.checkBoxHaishiHyoji.AutoSize = true;
            this.checkBoxHaishiHyoji.Location = new System.Drawing.Point(130, 98);
            this.checkBoxHaishiHyoji.Name = "checkBoxHaishiHyoji";
            this.checkBoxHaishiHyoji.TabIndex = 6;
            this.checkBoxHaishiHyoji.Text = "廃止も表示";
            // 
            // HeaderMstHaisosaki
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxTorihikisakiCd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxHaisosakiNo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxHaisosakimei);
            this.Controls.Add(this.checkBoxHaishiHyoji);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderMstHaisosaki";
            this.Size = new System.Drawing.Size(500, 136);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
