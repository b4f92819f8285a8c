using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 振替伝票検索ヘッダ
    /// </summary>
    public class HeaderKensakuFurikae : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        public DateTimePicker dateTimePickerHasseibiFr;
        private Label label2;
        public DateTimePicker dateTimePickerHasseibiTo;
        private Label label3;
        public TextBox textBoxFurikaeNo;
        private Label label4;
        public TextBox textBoxMotoDenpyoNo;
        private Label label5;
        public TextBox textBoxDenpyoShuruiCd;
        private Label label6;
        public TextBox textBoxBiko;
        private Label label7;
        public TextBox textBoxDenpyoShanaiBiko;
        private Label label8;
        public TextBox textBoxProjectCd;
        private Label label9;
        public TextBox textBoxProjectmei;

        public HeaderKensakuFurikae()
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
            this.dateTimePickerHasseibiFr = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerHasseibiTo = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxFurikaeNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxMotoDenpyoNo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxDenpyoShuruiCd = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxBiko = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxDenpyoShanaiBiko = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxProjectCd = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxProjectmei = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "発生日";
            // 
            // dateTimePickerHasseibiFr
            // 
            this.dateTimePickerHasseibiFr.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerHasseibiFr.Location = new System.Drawing.Point(130, 12);
            this.dateTimePickerHasseibiFr.Name = "dateTimePickerHasseibiFr";
            this.dateTimePickerHasseibiFr.Size = new System.Drawing.Size(130, 27);
            this.dateTimePickerHasseibiFr.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(264, 15);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "～";
            // 
            // dateTimePickerHasseibiTo
            // 
            this.dateTimePickerHasseibiTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerHasseibiTo.Location = new System.Drawing.Point(288, 12);
            this.dateTimePickerHasseibiTo.Name = "dateTimePickerHasseibiTo";
            this.dateTimePickerHasseibiTo.Size = new System.Drawing.Size(130, 27);
            this.dateTimePickerHasseibiTo.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 43);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "振替No";
            // 
            // textBoxFurikaeNo
            // 
            this.textBoxFurikaeNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxFurikaeNo.Location = new System.Drawing.Point(130, 40);
            this.textBoxFurikaeNo.Name = "textBoxFurikaeNo";
            this.textBoxFurikaeNo.Size = new System.Drawing.Size(176, 27);
            this.textBoxFurikaeNo.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 71);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "元伝票No";
            // 
            // textBoxMotoDenpyoNo
            // 
            this.textBoxMotoDenpyoNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxMotoDenpyoNo.Location = new System.Drawing.Point(130, 68);
            this.textBoxMotoDenpyoNo.Name = "textBoxMotoDenpyoNo";
            this.textBoxMotoDenpyoNo.Size = new System.Drawing.Size(176, 27);
            this.textBoxMotoDenpyoNo.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 99);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "伝票種類CD";
            // 
            // textBoxDenpyoShuruiCd
            // 
            this.textBoxDenpyoShuruiCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxDenpyoShuruiCd.Location = new System.Drawing.Point(130, 96);
            this.textBoxDenpyoShuruiCd.Name = "textBoxDenpyoShuruiCd";
            this.textBoxDenpyoShuruiCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxDenpyoShuruiCd.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(450, 15);
            this.label6.Name = "label6";
            this.label6.TabIndex = 10;
            this.label6.Text = "備考";
            // 
            // textBoxBiko
            // 
            this.textBoxBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxBiko.Location = new System.Drawing.Point(568, 12);
            this.textBoxBiko.Name = "textBoxBiko";
            this.textBoxBiko.Size = new System.Drawing.Size(176, 27);
            this.textBoxBiko.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(450, 43);
            this.label7.Name = "label7";
            this.label7.TabIndex = 12;
            this.label7.Text = "社内備考";
            // 
            // textBoxDenpyoShanaiBiko
            // 
            this.textBoxDenpyoShanaiBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxDenpyoShanaiBiko.Location = new System.Drawing.Point(568, 40);
            this.textBoxDenpyoShanaiBiko.Name = "textBoxDenpyoShanaiBiko";
            this.textBoxDenpyoShanaiBiko.Size = new System.Drawing.Size(176, 27);
            this.textBoxDenpyoShanaiBiko.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(450, 71);
            this.label8.Name = "label8";
            this.label8.TabIndex = 14;
            this.label8.Text = "ﾌﾟﾛｼﾞｪｸﾄCD";
            // 
            // textBoxProjectCd
            // 
            this.textBoxProjectCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxProjectCd.Location = new System.Drawing.Point(568, 68);
            this.textBoxProjectCd.Name = "textBoxProjectCd";
            this.textBoxProjectCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxProjectCd.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(450, 99);
            this.label9.Name = "label9";
            this.label9.TabIndex = 16;
            this.label9.Text = "ﾌﾟﾛｼﾞｪｸﾄ名";
            // 
            // textBoxProjectmei
            // 
            this.textBoxProjectmei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxProjectmei.Location = new System.Drawing.Point(568, 96);
            this.textBoxProjectmei.Name = "textBoxProjectmei";
            this.textBoxProjectmei.Size = new System.Drawing.Size(176, 27);
            this.textBoxProjectmei.TabIndex = 17;
            // 
            // HeaderKensakuFurikae
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerHasseibiFr);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerHasseibiTo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxFurikaeNo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxMotoDenpyoNo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxDenpyoShuruiCd);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBoxBiko);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBoxDenpyoShanaiBiko);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.textBoxProjectCd);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.textBoxProjectmei);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderKensakuFurikae";
            this.Size = new System.Drawing.Size(756, 136);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
