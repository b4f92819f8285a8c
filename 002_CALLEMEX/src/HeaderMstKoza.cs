/*
 * Builds a fixed two-row header in which each row is a label at x=12 and a public text box at
 * x=130. The rows sit 28 pixels apart, and IME input is turned off in both boxes.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 口座マスタヘッダ
    /// </summary>
    public class HeaderMstKoza : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        public TextBox textBoxGinkoCd;
        private Label label2;
        public TextBox textBoxShitenCd;

        public HeaderMstKoza()
        {
            // Creates every child control. Until this runs, the public text box fields are null,
            // so a host must not touch them earlier.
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
            this.textBoxGinkoCd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxShitenCd = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "銀行CD";
            // 
            // textBoxGinkoCd
            // 
            this.textBoxGinkoCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxGinkoCd.Location = new System.Drawing.Point(130, 12);
            this.textBoxGinkoCd.Name = "textBoxGinkoCd";
            this.textBoxGinkoCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxGinkoCd.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "支店CD";
            // 
            // textBoxShitenCd
            // 
            this.textBoxShitenCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxShitenCd.Location = new System.Drawing.Point(130, 40);
            this.textBoxShitenCd.Name = "textBoxShitenCd";
            this.textBoxShitenCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxShitenCd.TabIndex = 3;
            // 
            // HeaderMstKoza
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxGinkoCd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxShitenCd);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderMstKoza";
            this.Size = new System.Drawing.Size(500, 80);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
