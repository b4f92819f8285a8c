/*
 * A user control holding a code box, a name box and a checkbox. Its only logic is building that
 * layout and disposing it. The public fields let a hosting form read and set the inputs directly.
 * The code box has IME disabled and the name box opens in Hiragana mode.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 取引先マスタヘッダ
    /// </summary>
    public class HeaderMstTorihikisaki : UserControl
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        public TextBox textBoxTorihikisakiCd;
        private Label label2;
        public TextBox textBoxTorihikisakimei;
        /// <summary>
        /// Nothing in this class reacts to a toggle; the host must read Checked.
        /// </summary>
        public CheckBox checkBoxHaishiHyoji;

        public HeaderMstTorihikisaki()
        {
            // Every field is null until this runs.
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
            this.textBoxTorihikisakimei = new System.Windows.Forms.TextBox();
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
            this.label2.Text = "取引先名";
            // 
            // textBoxTorihikisakimei
            // 
            this.textBoxTorihikisakimei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxTorihikisakimei.Location = new System.Drawing.Point(130, 40);
            this.textBoxTorihikisakimei.Name = "textBoxTorihikisakimei";
            this.textBoxTorihikisakimei.Size = new System.Drawing.Size(341, 27);
            this.textBoxTorihikisakimei.TabIndex = 3;
            // 
            // checkBoxHaishiHyoji
            // 
            this.checkBoxHaishiHyoji.AutoSize = true;
            this.checkBoxHaishiHyoji.Location = new System.Drawing.Point(130, 70);
            this.checkBoxHaishiHyoji.Name = "checkBoxHaishiHyoji";
            this.checkBoxHaishiHyoji.TabIndex = 4;
            this.checkBoxHaishiHyoji.Text = "廃止も表示";
            // 
            // HeaderMstTorihikisaki
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxTorihikisakiCd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxTorihikisakimei);
            this.Controls.Add(this.checkBoxHaishiHyoji);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderMstTorihikisaki";
            this.Size = new System.Drawing.Size(500, 108);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
