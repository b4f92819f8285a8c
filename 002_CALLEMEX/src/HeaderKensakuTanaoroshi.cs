/*
 * A search header holding a date range, a warehouse code and an inventory number for looking up
 * inventory counts. Its inputs are public fields, so a search model can read them directly, and
 * tests fill them in the same way.
 */
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 棚卸検索ヘッダ
    /// </summary>
    public class HeaderKensakuTanaoroshi : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        /// <summary>
        /// Lower bound of the date range; the To picker next to it holds the upper bound.
        /// </summary>
        public DateTimePicker dateTimePickerTanaoroshibiFr;
        private Label label2;
        public DateTimePicker dateTimePickerTanaoroshibiTo;
        private Label label3;
        public TextBox textBoxSokoCd;
        private Label label4;
        public TextBox textBoxTanaoroshiNo;

        public HeaderKensakuTanaoroshi()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on a managed dispose and only once it has been created.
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
            this.dateTimePickerTanaoroshibiFr = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerTanaoroshibiTo = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxSokoCd = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxTanaoroshiNo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "棚卸日";
            // 
            // dateTimePickerTanaoroshibiFr
            // 
            this.dateTimePickerTanaoroshibiFr.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerTanaoroshibiFr.Location = new System.Drawing.Point(130, 12);
            this.dateTimePickerTanaoroshibiFr.Name = "dateTimePickerTanaoroshibiFr";
            this.dateTimePickerTanaoroshibiFr.Size = new System.Drawing.Size(130, 27);
            this.dateTimePickerTanaoroshibiFr.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(264, 15);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "～";
            // 
            // dateTimePickerTanaoroshibiTo
            // 
            this.dateTimePickerTanaoroshibiTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerTanaoroshibiTo.Location = new System.Drawing.Point(288, 12);
            this.dateTimePickerTanaoroshibiTo.Name = "dateTimePickerTanaoroshibiTo";
            this.dateTimePickerTanaoroshibiTo.Size = new System.Drawing.Size(130, 27);
            this.dateTimePickerTanaoroshibiTo.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 43);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "倉庫CD";
            // 
            // textBoxSokoCd
            // 
            this.textBoxSokoCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxSokoCd.Location = new System.Drawing.Point(130, 40);
            this.textBoxSokoCd.Name = "textBoxSokoCd";
            this.textBoxSokoCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxSokoCd.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 71);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "棚卸No";
            // 
            // textBoxTanaoroshiNo
            // 
            this.textBoxTanaoroshiNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxTanaoroshiNo.Location = new System.Drawing.Point(130, 68);
            this.textBoxTanaoroshiNo.Name = "textBoxTanaoroshiNo";
            this.textBoxTanaoroshiNo.Size = new System.Drawing.Size(176, 27);
            this.textBoxTanaoroshiNo.TabIndex = 7;
            // 
            // HeaderKensakuTanaoroshi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerTanaoroshibiFr);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerTanaoroshibiTo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxSokoCd);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxTanaoroshiNo);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderKensakuTanaoroshi";
            this.Size = new System.Drawing.Size(430, 108);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
