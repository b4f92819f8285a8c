namespace CALLEMEX
{
    partial class HeaderIkkatsuKikan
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
            this.labelKikan = new System.Windows.Forms.Label();
            this.dateTimePickerFr = new System.Windows.Forms.DateTimePicker();
            this.labelKara = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.labelShoribi = new System.Windows.Forms.Label();
            this.dateTimePickerShoribi = new System.Windows.Forms.DateTimePicker();
            this.buttonJikko = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // labelKikan
            this.labelKikan.Location = new System.Drawing.Point(15, 11);
            this.labelKikan.Name = "labelKikan";
            this.labelKikan.Size = new System.Drawing.Size(84, 19);
            this.labelKikan.TabIndex = 0;
            this.labelKikan.AutoSize = true;
            this.labelKikan.Text = "期間";
            // dateTimePickerFr
            this.dateTimePickerFr.Location = new System.Drawing.Point(139, 8);
            this.dateTimePickerFr.Name = "dateTimePickerFr";
            this.dateTimePickerFr.Size = new System.Drawing.Size(150, 27);
            this.dateTimePickerFr.TabIndex = 1;
            this.dateTimePickerFr.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // labelKara
            this.labelKara.Location = new System.Drawing.Point(297, 11);
            this.labelKara.Name = "labelKara";
            this.labelKara.Size = new System.Drawing.Size(24, 19);
            this.labelKara.TabIndex = 2;
            this.labelKara.AutoSize = true;
            this.labelKara.Text = "～";
            // dateTimePickerTo
            this.dateTimePickerTo.Location = new System.Drawing.Point(329, 8);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(150, 27);
            this.dateTimePickerTo.TabIndex = 3;
            this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // labelShoribi
            this.labelShoribi.Location = new System.Drawing.Point(15, 44);
            this.labelShoribi.Name = "labelShoribi";
            this.labelShoribi.Size = new System.Drawing.Size(84, 19);
            this.labelShoribi.TabIndex = 4;
            this.labelShoribi.AutoSize = true;
            this.labelShoribi.Text = "処理日";
            // dateTimePickerShoribi
            this.dateTimePickerShoribi.Location = new System.Drawing.Point(139, 41);
            this.dateTimePickerShoribi.Name = "dateTimePickerShoribi";
            this.dateTimePickerShoribi.Size = new System.Drawing.Size(150, 27);
            this.dateTimePickerShoribi.TabIndex = 5;
            this.dateTimePickerShoribi.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // buttonJikko
            this.buttonJikko.Location = new System.Drawing.Point(520, 8);
            this.buttonJikko.Name = "buttonJikko";
            this.buttonJikko.Size = new System.Drawing.Size(120, 60);
            this.buttonJikko.TabIndex = 6;
            this.buttonJikko.Text = "実行";
            this.buttonJikko.UseVisualStyleBackColor = true;
            // HeaderIkkatsuKikan
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.labelKikan);
            this.Controls.Add(this.dateTimePickerFr);
            this.Controls.Add(this.labelKara);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.labelShoribi);
            this.Controls.Add(this.dateTimePickerShoribi);
            this.Controls.Add(this.buttonJikko);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "HeaderIkkatsuKikan";
            this.Size = new System.Drawing.Size(992, 80);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Label labelKikan;
        public System.Windows.Forms.DateTimePicker dateTimePickerFr;
        public System.Windows.Forms.Label labelKara;
        public System.Windows.Forms.DateTimePicker dateTimePickerTo;
        public System.Windows.Forms.Label labelShoribi;
        public System.Windows.Forms.DateTimePicker dateTimePickerShoribi;
        public System.Windows.Forms.Button buttonJikko;
    }
}
