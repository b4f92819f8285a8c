/*
 * A stocktake header with inputs for a stocktake number, date and warehouse code, a read-only
 * status box and three buttons. No Click handlers are attached here, so the containing screen
 * wires display, item add and run.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 棚卸ヘッダ(棚卸No・棚卸日・倉庫、品目追加)
    /// </summary>
    public class HeaderIkkatsuTanaoroshi : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        public TextBox textBoxTanaoroshiNo;
        private Label label2;
        public DateTimePicker dateTimePickerTanaoroshibi;
        private Label label3;
        public TextBox textBoxSokoCd;
        public TextBox textBoxJotai;
        public Button buttonHyoji;
        public Button buttonHinmokuTsuika;
        public Button buttonJikko;

        public HeaderIkkatsuTanaoroshi()
        {
            InitializeComponent();
        }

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
        /// Both code boxes disable the IME so codes are typed as direct characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTanaoroshiNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerTanaoroshibi = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxSokoCd = new System.Windows.Forms.TextBox();
            this.textBoxJotai = new System.Windows.Forms.TextBox();
            this.buttonHyoji = new System.Windows.Forms.Button();
            this.buttonHinmokuTsuika = new System.Windows.Forms.Button();
            this.buttonJikko = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 11);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "棚卸No";
            // 
            // textBoxTanaoroshiNo
            // 
            this.textBoxTanaoroshiNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxTanaoroshiNo.Location = new System.Drawing.Point(139, 8);
            this.textBoxTanaoroshiNo.Name = "textBoxTanaoroshiNo";
            this.textBoxTanaoroshiNo.Size = new System.Drawing.Size(130, 27);
            this.textBoxTanaoroshiNo.TabIndex = 1;
            // 
            // textBoxJotai
            // 
            this.textBoxJotai.Location = new System.Drawing.Point(275, 8);
            this.textBoxJotai.Name = "textBoxJotai";
            this.textBoxJotai.ReadOnly = true;
            this.textBoxJotai.Size = new System.Drawing.Size(100, 27);
            this.textBoxJotai.TabIndex = 2;
            this.textBoxJotai.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 44);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "棚卸日";
            // 
            // dateTimePickerTanaoroshibi
            // 
            this.dateTimePickerTanaoroshibi.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerTanaoroshibi.Location = new System.Drawing.Point(139, 41);
            this.dateTimePickerTanaoroshibi.Name = "dateTimePickerTanaoroshibi";
            this.dateTimePickerTanaoroshibi.Size = new System.Drawing.Size(130, 27);
            this.dateTimePickerTanaoroshibi.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(290, 44);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "倉庫CD";
            // 
            // textBoxSokoCd
            // 
            this.textBoxSokoCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxSokoCd.Location = new System.Drawing.Point(370, 41);
            this.textBoxSokoCd.Name = "textBoxSokoCd";
            this.textBoxSokoCd.Size = new System.Drawing.Size(130, 27);
            this.textBoxSokoCd.TabIndex = 6;
            // 
            // buttonHyoji
            // 
            this.buttonHyoji.Location = new System.Drawing.Point(520, 3);
            this.buttonHyoji.Name = "buttonHyoji";
            this.buttonHyoji.Size = new System.Drawing.Size(150, 34);
            this.buttonHyoji.TabIndex = 7;
            this.buttonHyoji.Text = "棚卸表を表示";
            this.buttonHyoji.UseVisualStyleBackColor = true;
            // 
            // buttonHinmokuTsuika
            // 
            this.buttonHinmokuTsuika.Location = new System.Drawing.Point(520, 39);
            this.buttonHinmokuTsuika.Name = "buttonHinmokuTsuika";
            this.buttonHinmokuTsuika.Size = new System.Drawing.Size(150, 34);
            this.buttonHinmokuTsuika.TabIndex = 8;
            this.buttonHinmokuTsuika.Text = "品目追加";
            this.buttonHinmokuTsuika.UseVisualStyleBackColor = true;
            // 
            // buttonJikko
            // 
            this.buttonJikko.Location = new System.Drawing.Point(680, 39);
            this.buttonJikko.Name = "buttonJikko";
            this.buttonJikko.Size = new System.Drawing.Size(150, 34);
            this.buttonJikko.TabIndex = 9;
            this.buttonJikko.Text = "実行";
            this.buttonJikko.UseVisualStyleBackColor = true;
            // 
            // HeaderIkkatsuTanaoroshi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxTanaoroshiNo);
            this.Controls.Add(this.textBoxJotai);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerTanaoroshibi);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxSokoCd);
            this.Controls.Add(this.buttonHyoji);
            this.Controls.Add(this.buttonHinmokuTsuika);
            this.Controls.Add(this.buttonJikko);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderIkkatsuTanaoroshi";
            this.Size = new System.Drawing.Size(992, 80);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
