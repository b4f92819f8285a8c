using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 一括処理ヘッダ(対象日の範囲と作成する伝票の計上日)
    /// 仕入作成・売上一括作成・受払一括作成・在庫単価計算で使う
    /// </summary>
    public class HeaderIkkatsuKikan : UserControl
    {
        private System.ComponentModel.IContainer components;
        public Label labelTaishobi;
        public DateTimePicker dateTimePickerTaishobiFr;
        private Label label2;
        public DateTimePicker dateTimePickerTaishobiTo;
        public Label labelKeijobi;
        public DateTimePicker dateTimePickerKeijobi;
        public Button buttonHyoji;
        public Button buttonJikko;

        public HeaderIkkatsuKikan()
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

        private void InitializeComponent()
        {
            this.labelTaishobi = new System.Windows.Forms.Label();
            this.dateTimePickerTaishobiFr = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerTaishobiTo = new System.Windows.Forms.DateTimePicker();
            this.labelKeijobi = new System.Windows.Forms.Label();
            this.dateTimePickerKeijobi = new System.Windows.Forms.DateTimePicker();
            this.buttonHyoji = new System.Windows.Forms.Button();
            this.buttonJikko = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTaishobi
            // 
            this.labelTaishobi.AutoSize = true;
            this.labelTaishobi.Location = new System.Drawing.Point(15, 11);
            this.labelTaishobi.Name = "labelTaishobi";
            this.labelTaishobi.TabIndex = 0;
            this.labelTaishobi.Text = "対象日";
            // 
            // dateTimePickerTaishobiFr
            // 
            this.dateTimePickerTaishobiFr.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerTaishobiFr.Location = new System.Drawing.Point(139, 8);
            this.dateTimePickerTaishobiFr.Name = "dateTimePickerTaishobiFr";
            this.dateTimePickerTaishobiFr.Size = new System.Drawing.Size(130, 27);
            this.dateTimePickerTaishobiFr.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(275, 11);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "～";
            // 
            // dateTimePickerTaishobiTo
            // 
            this.dateTimePickerTaishobiTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerTaishobiTo.Location = new System.Drawing.Point(303, 8);
            this.dateTimePickerTaishobiTo.Name = "dateTimePickerTaishobiTo";
            this.dateTimePickerTaishobiTo.Size = new System.Drawing.Size(130, 27);
            this.dateTimePickerTaishobiTo.TabIndex = 3;
            // 
            // labelKeijobi
            // 
            this.labelKeijobi.AutoSize = true;
            this.labelKeijobi.Location = new System.Drawing.Point(15, 44);
            this.labelKeijobi.Name = "labelKeijobi";
            this.labelKeijobi.TabIndex = 4;
            this.labelKeijobi.Text = "計上日";
            // 
            // dateTimePickerKeijobi
            // 
            this.dateTimePickerKeijobi.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerKeijobi.Location = new System.Drawing.Point(139, 41);
            this.dateTimePickerKeijobi.Name = "dateTimePickerKeijobi";
            this.dateTimePickerKeijobi.Size = new System.Drawing.Size(130, 27);
            this.dateTimePickerKeijobi.TabIndex = 5;
            // 
            // buttonHyoji
            // 
            this.buttonHyoji.Location = new System.Drawing.Point(460, 3);
            this.buttonHyoji.Name = "buttonHyoji";
            this.buttonHyoji.Size = new System.Drawing.Size(150, 34);
            this.buttonHyoji.TabIndex = 6;
            this.buttonHyoji.Text = "対象を表示";
            this.buttonHyoji.UseVisualStyleBackColor = true;
            // 
            // buttonJikko
            // 
            this.buttonJikko.Location = new System.Drawing.Point(460, 39);
            this.buttonJikko.Name = "buttonJikko";
            this.buttonJikko.Size = new System.Drawing.Size(150, 34);
            this.buttonJikko.TabIndex = 7;
            this.buttonJikko.Text = "実行";
            this.buttonJikko.UseVisualStyleBackColor = true;
            // 
            // HeaderIkkatsuKikan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.labelTaishobi);
            this.Controls.Add(this.dateTimePickerTaishobiFr);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerTaishobiTo);
            this.Controls.Add(this.labelKeijobi);
            this.Controls.Add(this.dateTimePickerKeijobi);
            this.Controls.Add(this.buttonHyoji);
            this.Controls.Add(this.buttonJikko);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderIkkatsuKikan";
            this.Size = new System.Drawing.Size(992, 80);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
