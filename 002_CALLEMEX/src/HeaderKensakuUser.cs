/*
 * Builds a search panel of three labeled text boxes for user ID, user name and department, in rows
 * 28 pixels apart; the boxes are public so the hosting form reads and fills their Text directly.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// ユーザー検索ヘッダ
    /// </summary>
    public class HeaderKensakuUser : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        /// <summary>
        /// IME is disabled on this box, while the name and department boxes start in Hiragana input
        /// mode.
        /// </summary>
        public TextBox textBoxUserId;
        private Label label2;
        public TextBox textBoxUsermei;
        private Label label3;
        public TextBox textBoxBusho;

        public HeaderKensakuUser()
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
            // The base Dispose also disposes the labels and boxes held in Controls, so they need
            // no separate release here.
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
            this.textBoxUserId = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxUsermei = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxBusho = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "ユーザーID";
            // 
            // textBoxUserId
            // 
            this.textBoxUserId.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxUserId.Location = new System.Drawing.Point(130, 12);
            this.textBoxUserId.Name = "textBoxUserId";
            this.textBoxUserId.Size = new System.Drawing.Size(176, 27);
            this.textBoxUserId.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "ユーザー名";
            // 
            // textBoxUsermei
            // 
            this.textBoxUsermei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxUsermei.Location = new System.Drawing.Point(130, 40);
            this.textBoxUsermei.Name = "textBoxUsermei";
            this.textBoxUsermei.Size = new System.Drawing.Size(176, 27);
            this.textBoxUsermei.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "部署";
            // 
            // textBoxBusho
            // 
            this.textBoxBusho.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxBusho.Location = new System.Drawing.Point(130, 68);
            this.textBoxBusho.Name = "textBoxBusho";
            this.textBoxBusho.Size = new System.Drawing.Size(176, 27);
            this.textBoxBusho.TabIndex = 5;
            // 
            // HeaderKensakuUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxUserId);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxUsermei);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxBusho);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderKensakuUser";
            this.Size = new System.Drawing.Size(318, 108);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
