namespace CALLEMEX
{
    partial class HeaderZaikoHatchu
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.labelShiiresakiCd = new System.Windows.Forms.Label();
            this.textBoxShiiresakiCd = new System.Windows.Forms.TextBox();
            this.labelShoribi = new System.Windows.Forms.Label();
            this.dateTimePickerShoribi = new System.Windows.Forms.DateTimePicker();
            this.buttonJikko = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // labelShiiresakiCd
            this.labelShiiresakiCd.Location = new System.Drawing.Point(15, 11);
            this.labelShiiresakiCd.Name = "labelShiiresakiCd";
            this.labelShiiresakiCd.Size = new System.Drawing.Size(84, 19);
            this.labelShiiresakiCd.TabIndex = 0;
            this.labelShiiresakiCd.AutoSize = true;
            this.labelShiiresakiCd.Text = "仕入先CD";
            // textBoxShiiresakiCd
            this.textBoxShiiresakiCd.Location = new System.Drawing.Point(139, 8);
            this.textBoxShiiresakiCd.Name = "textBoxShiiresakiCd";
            this.textBoxShiiresakiCd.Size = new System.Drawing.Size(150, 27);
            this.textBoxShiiresakiCd.TabIndex = 1;
            // labelShoribi
            this.labelShoribi.Location = new System.Drawing.Point(15, 44);
            this.labelShoribi.Name = "labelShoribi";
            this.labelShoribi.Size = new System.Drawing.Size(84, 19);
            this.labelShoribi.TabIndex = 2;
            this.labelShoribi.AutoSize = true;
            this.labelShoribi.Text = "発注日";
            // dateTimePickerShoribi
            this.dateTimePickerShoribi.Location = new System.Drawing.Point(139, 41);
            this.dateTimePickerShoribi.Name = "dateTimePickerShoribi";
            this.dateTimePickerShoribi.Size = new System.Drawing.Size(150, 27);
            this.dateTimePickerShoribi.TabIndex = 3;
            this.dateTimePickerShoribi.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // buttonJikko
            this.buttonJikko.Location = new System.Drawing.Point(520, 8);
            this.buttonJikko.Name = "buttonJikko";
            this.buttonJikko.Size = new System.Drawing.Size(120, 60);
            this.buttonJikko.TabIndex = 4;
            this.buttonJikko.Text = "実行";
            this.buttonJikko.UseVisualStyleBackColor = true;
            // HeaderZaikoHatchu
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.labelShiiresakiCd);
            this.Controls.Add(this.textBoxShiiresakiCd);
            this.Controls.Add(this.labelShoribi);
            this.Controls.Add(this.dateTimePickerShoribi);
            this.Controls.Add(this.buttonJikko);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "HeaderZaikoHatchu";
            this.Size = new System.Drawing.Size(992, 80);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Label labelShiiresakiCd;
        public System.Windows.Forms.TextBox textBoxShiiresakiCd;
        public System.Windows.Forms.Label labelShoribi;
        public System.Windows.Forms.DateTimePicker dateTimePickerShoribi;
        public System.Windows.Forms.Button buttonJikko;
    }
}
