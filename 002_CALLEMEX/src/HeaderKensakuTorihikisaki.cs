/*
 * A Windows Forms user control that lays out four labelled search inputs, from top to bottom
 * 得意先CD, 仕入先CD, 取引先CD and 取引先名. The text boxes are public so a hosting form can read their Text
 * directly, while the labels stay private.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class HeaderKensakuTorihikisaki : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label label3;
        private Label label1;
        public TextBox textBoxTorihikisakimei;
        public TextBox textBoxTorihikisakiCd;
        /// <summary>
        /// The three code boxes disable the IME and cap typed input at 40 characters, while
        /// textBoxTorihikisakimei uses Hiragana input and allows 100.
        /// </summary>
        public TextBox textBoxTokuisakiCd;
        private Label label4;
        public TextBox textBoxShiiresakiCd;
        private Label label5;

        public HeaderKensakuTorihikisaki()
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
            this.textBoxTorihikisakimei = new System.Windows.Forms.TextBox();
            this.textBoxTorihikisakiCd = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTokuisakiCd = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxShiiresakiCd = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxTorihikisakimei
            // 
            this.textBoxTorihikisakimei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxTorihikisakimei.Location = new System.Drawing.Point(93, 96);
            this.textBoxTorihikisakimei.MaxLength = 100;
            this.textBoxTorihikisakimei.Name = "textBoxTorihikisakimei";
            this.textBoxTorihikisakimei.Size = new System.Drawing.Size(176, 27);
            this.textBoxTorihikisakimei.TabIndex = 7;
            this.textBoxTorihikisakimei.WordWrap = false;
            // 
            // textBoxTorihikisakiCd
            // 
            this.textBoxTorihikisakiCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxTorihikisakiCd.Location = new System.Drawing.Point(93, 68);
            this.textBoxTorihikisakiCd.MaxLength = 40;
            this.textBoxTorihikisakiCd.Name = "textBoxTorihikisakiCd";
            this.textBoxTorihikisakiCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxTorihikisakiCd.TabIndex = 5;
            this.textBoxTorihikisakiCd.WordWrap = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 19);
            this.label3.TabIndex = 4;
            this.label3.Text = "取引先CD";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 19);
            this.label1.TabIndex = 6;
            this.label1.Text = "取引先名";
            // 
            // textBoxTokuisakiCd
            // 
            this.textBoxTokuisakiCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxTokuisakiCd.Location = new System.Drawing.Point(93, 12);
            this.textBoxTokuisakiCd.MaxLength = 40;
            this.textBoxTokuisakiCd.Name = "textBoxTokuisakiCd";
            this.textBoxTokuisakiCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxTokuisakiCd.TabIndex = 1;
            this.textBoxTokuisakiCd.WordWrap = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 19);
            this.label4.TabIndex = 0;
            this.label4.Text = "得意先CD";
            // 
            // textBoxShiiresakiCd
            // 
            this.textBoxShiiresakiCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxShiiresakiCd.Location = new System.Drawing.Point(93, 40);
            this.textBoxShiiresakiCd.MaxLength = 40;
            this.textBoxShiiresakiCd.Name = "textBoxShiiresakiCd";
            this.textBoxShiiresakiCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxShiiresakiCd.TabIndex = 3;
            this.textBoxShiiresakiCd.WordWrap = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 43);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 19);
            this.label5.TabIndex = 2;
            this.label5.Text = "仕入先CD";
            // 
            // HeaderTorihikisakiKensaku
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.textBoxShiiresakiCd);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxTokuisakiCd);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxTorihikisakimei);
            this.Controls.Add(this.textBoxTorihikisakiCd);
            this.Controls.Add(this.label3);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderTorihikisakiKensaku";
            this.Size = new System.Drawing.Size(311, 158);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
