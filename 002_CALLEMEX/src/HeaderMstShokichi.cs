/*
 * User control holding one label and one text box for entering a 機能CD, placed at fixed positions
 * under DPI auto-scaling; the text box is a public field that the hosting screen reads and writes
 * directly.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 初期値マスタヘッダ
    /// </summary>
    public class HeaderMstShokichi : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        public TextBox textBoxKinoCd;

        public HeaderMstShokichi()
        {
            // Creates and places the child controls; the public text box field stays null until
            // this call returns.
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
            this.textBoxKinoCd = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "機能CD";
            // 
            // textBoxKinoCd
            // 
            this.textBoxKinoCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxKinoCd.Location = new System.Drawing.Point(130, 12);
            this.textBoxKinoCd.Name = "textBoxKinoCd";
            this.textBoxKinoCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxKinoCd.TabIndex = 1;
            // 
            // HeaderMstShokichi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxKinoCd);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderMstShokichi";
            this.Size = new System.Drawing.Size(500, 60);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
