using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 倉庫別品目検索ヘッダ
    /// </summary>
    public class HeaderKensakuSokobetsuHinmoku : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        public TextBox textBoxHinmokuCd;
        private Label label2;
        public TextBox textBoxHinmokumei;
        private Label label3;
        public TextBox textBoxKikaku;
        private Label label4;
        public TextBox textBoxKataban;
        private Label label5;
        public TextBox textBoxLot;
        private Label label6;
        public TextBox textBoxSokoCd;
        private Label label7;
        public TextBox textBoxSokomei;
        private Label label8;
        public DateTimePicker dateTimePickerKijunbi;

        public HeaderKensakuSokobetsuHinmoku()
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
            this.textBoxHinmokumei = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxKikaku = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxKataban = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxLot = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxSokoCd = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxSokomei = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.dateTimePickerKijunbi = new System.Windows.Forms.DateTimePicker();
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
            this.label2.Text = "品目名";
            // 
            // textBoxHinmokumei
            // 
            this.textBoxHinmokumei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxHinmokumei.Location = new System.Drawing.Point(130, 40);
            this.textBoxHinmokumei.Name = "textBoxHinmokumei";
            this.textBoxHinmokumei.Size = new System.Drawing.Size(176, 27);
            this.textBoxHinmokumei.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "規格";
            // 
            // textBoxKikaku
            // 
            this.textBoxKikaku.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxKikaku.Location = new System.Drawing.Point(130, 68);
            this.textBoxKikaku.Name = "textBoxKikaku";
            this.textBoxKikaku.Size = new System.Drawing.Size(176, 27);
            this.textBoxKikaku.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 99);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "型番";
            // 
            // textBoxKataban
            // 
            this.textBoxKataban.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxKataban.Location = new System.Drawing.Point(130, 96);
            this.textBoxKataban.Name = "textBoxKataban";
            this.textBoxKataban.Size = new System.Drawing.Size(176, 27);
            this.textBoxKataban.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(450, 15);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "ロットNo";
            // 
            // textBoxLot
            // 
            this.textBoxLot.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLot.Location = new System.Drawing.Point(568, 12);
            this.textBoxLot.Name = "textBoxLot";
            this.textBoxLot.Size = new System.Drawing.Size(176, 27);
            this.textBoxLot.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(450, 43);
            this.label6.Name = "label6";
            this.label6.TabIndex = 10;
            this.label6.Text = "倉庫CD";
            // 
            // textBoxSokoCd
            // 
            this.textBoxSokoCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxSokoCd.Location = new System.Drawing.Point(568, 40);
            this.textBoxSokoCd.Name = "textBoxSokoCd";
            this.textBoxSokoCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxSokoCd.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(450, 71);
            this.label7.Name = "label7";
            this.label7.TabIndex = 12;
            this.label7.Text = "倉庫名";
            // 
            // textBoxSokomei
            // 
            this.textBoxSokomei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxSokomei.Location = new System.Drawing.Point(568, 68);
            this.textBoxSokomei.Name = "textBoxSokomei";
            this.textBoxSokomei.Size = new System.Drawing.Size(176, 27);
            this.textBoxSokomei.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(450, 99);
            this.label8.Name = "label8";
            this.label8.TabIndex = 14;
            this.label8.Text = "基準日";
            // 
            // dateTimePickerKijunbi
            // 
            this.dateTimePickerKijunbi.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerKijunbi.Location = new System.Drawing.Point(568, 96);
            this.dateTimePickerKijunbi.Name = "dateTimePickerKijunbi";
            this.dateTimePickerKijunbi.Size = new System.Drawing.Size(130, 27);
            this.dateTimePickerKijunbi.TabIndex = 15;
            // 
            // HeaderKensakuSokobetsuHinmoku
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxHinmokuCd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxHinmokumei);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxKikaku);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxKataban);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxLot);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBoxSokoCd);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBoxSokomei);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.dateTimePickerKijunbi);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderKensakuSokobetsuHinmoku";
            this.Size = new System.Drawing.Size(756, 136);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
