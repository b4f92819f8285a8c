/*
 * Provides a three-row header panel with two public text boxes and a public check box at y=12, 40
 * and 70. A hosting form reads the code inputs and the check state straight from these fields.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// ロットマスタヘッダ
    /// </summary>
    public class HeaderMstLot : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        public TextBox textBoxHinmokuCd;
        private Label label2;
        public TextBox textBoxLotNo;
        /// <summary>
        /// The box starts unchecked because no Checked value is set. AutoSize lets its caption set
        /// its width.
        /// </summary>
        public CheckBox checkBoxHaishiHinmoku;

        public HeaderMstLot()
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
            this.textBoxLotNo = new System.Windows.Forms.TextBox();
            this.checkBoxHaishiHinmoku = new System.Windows.Forms.CheckBox();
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
            this.label2.Text = "ロットNo";
            // 
            // textBoxLotNo
            // 
            this.textBoxLotNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLotNo.Location = new System.Drawing.Point(130, 40);
            this.textBoxLotNo.Name = "textBoxLotNo";
            this.textBoxLotNo.Size = new System.Drawing.Size(176, 27);
            this.textBoxLotNo.TabIndex = 3;
            // 
            // checkBoxHaishiHinmoku
            // 
            this.checkBoxHaishiHinmoku.AutoSize = true;
            this.checkBoxHaishiHinmoku.Location = new System.Drawing.Point(130, 70);
            this.checkBoxHaishiHinmoku.Name = "checkBoxHaishiHinmoku";
            this.checkBoxHaishiHinmoku.TabIndex = 4;
            this.checkBoxHaishiHinmoku.Text = "廃止品目も表示";
            // 
            // HeaderMstLot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxHinmokuCd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxLotNo);
            this.Controls.Add(this.checkBoxHaishiHinmoku);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderMstLot";
            this.Size = new System.Drawing.Size(500, 108);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
