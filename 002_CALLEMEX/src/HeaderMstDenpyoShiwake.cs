/*
 * Builds a six-row panel of labeled code boxes for slip type, customer class, item class, tax
 * class, account and settlement class, each public so the hosting form can read or fill it.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 伝票仕訳マスタヘッダ
    /// </summary>
    public class HeaderMstDenpyoShiwake : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        /// <summary>
        /// IME is disabled on all six boxes, and tab indexes run from 0 to 11 as label then box, so
        /// Tab moves down the rows in screen order.
        /// </summary>
        public TextBox textBoxDenpyoShuruiCd;
        private Label label2;
        public TextBox textBoxTorihikisakiBunruiCd;
        private Label label3;
        public TextBox textBoxHinmokuBunruiCd;
        private Label label4;
        public TextBox textBoxKazeiKb;
        private Label label5;
        public TextBox textBoxKoza;
        private Label label6;
        /// <summary>
        /// Row tops step by 28 pixels from 12, so this sixth box ends at 152 + 27 = 179, inside the
        /// 192-pixel height.
        /// </summary>
        public TextBox textBoxKessaiKb;

        public HeaderMstDenpyoShiwake()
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
            this.textBoxDenpyoShuruiCd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxTorihikisakiBunruiCd = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxHinmokuBunruiCd = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxKazeiKb = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxKoza = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxKessaiKb = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "伝票種類CD";
            // 
            // textBoxDenpyoShuruiCd
            // 
            this.textBoxDenpyoShuruiCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxDenpyoShuruiCd.Location = new System.Drawing.Point(130, 12);
            this.textBoxDenpyoShuruiCd.Name = "textBoxDenpyoShuruiCd";
            this.textBoxDenpyoShuruiCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxDenpyoShuruiCd.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "取引先分類CD";
            // 
            // textBoxTorihikisakiBunruiCd
            // 
            this.textBoxTorihikisakiBunruiCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxTorihikisakiBunruiCd.Location = new System.Drawing.Point(130, 40);
            this.textBoxTorihikisakiBunruiCd.Name = "textBoxTorihikisakiBunruiCd";
            this.textBoxTorihikisakiBunruiCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxTorihikisakiBunruiCd.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "品目分類CD";
            // 
            // textBoxHinmokuBunruiCd
            // 
            this.textBoxHinmokuBunruiCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxHinmokuBunruiCd.Location = new System.Drawing.Point(130, 68);
            this.textBoxHinmokuBunruiCd.Name = "textBoxHinmokuBunruiCd";
            this.textBoxHinmokuBunruiCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxHinmokuBunruiCd.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 99);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "課税区分";
            // 
            // textBoxKazeiKb
            // 
            this.textBoxKazeiKb.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxKazeiKb.Location = new System.Drawing.Point(130, 96);
            this.textBoxKazeiKb.Name = "textBoxKazeiKb";
            this.textBoxKazeiKb.Size = new System.Drawing.Size(176, 27);
            this.textBoxKazeiKb.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 127);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "口座CD";
            // 
            // textBoxKoza
            // 
            this.textBoxKoza.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxKoza.Location = new System.Drawing.Point(130, 124);
            this.textBoxKoza.Name = "textBoxKoza";
            this.textBoxKoza.Size = new System.Drawing.Size(176, 27);
            this.textBoxKoza.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 155);
            this.label6.Name = "label6";
            this.label6.TabIndex = 10;
            this.label6.Text = "決済区分";
            // 
            // textBoxKessaiKb
            // 
            this.textBoxKessaiKb.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxKessaiKb.Location = new System.Drawing.Point(130, 152);
            this.textBoxKessaiKb.Name = "textBoxKessaiKb";
            this.textBoxKessaiKb.Size = new System.Drawing.Size(176, 27);
            this.textBoxKessaiKb.TabIndex = 11;
            // 
            // HeaderMstDenpyoShiwake
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxDenpyoShuruiCd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxTorihikisakiBunruiCd);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxHinmokuBunruiCd);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxKazeiKb);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxKoza);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBoxKessaiKb);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderMstDenpyoShiwake";
            this.Size = new System.Drawing.Size(500, 192);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
