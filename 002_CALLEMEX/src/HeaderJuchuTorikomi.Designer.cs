namespace CALLEMEX
{
    partial class HeaderJuchuTorikomi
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
            this.labelFile = new System.Windows.Forms.Label();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.buttonSansho = new System.Windows.Forms.Button();
            this.buttonJikko = new System.Windows.Forms.Button();
            this.openFileDialogTorikomi = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // labelFile
            this.labelFile.Location = new System.Drawing.Point(15, 11);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new System.Drawing.Size(84, 19);
            this.labelFile.TabIndex = 0;
            this.labelFile.AutoSize = true;
            this.labelFile.Text = "取込ファイル";
            // textBoxFile
            this.textBoxFile.Location = new System.Drawing.Point(139, 8);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.Size = new System.Drawing.Size(560, 27);
            this.textBoxFile.TabIndex = 1;
            // buttonSansho
            this.buttonSansho.Location = new System.Drawing.Point(707, 7);
            this.buttonSansho.Name = "buttonSansho";
            this.buttonSansho.Size = new System.Drawing.Size(80, 29);
            this.buttonSansho.TabIndex = 2;
            this.buttonSansho.Text = "参照";
            this.buttonSansho.UseVisualStyleBackColor = true;
            // buttonJikko
            this.buttonJikko.Location = new System.Drawing.Point(800, 8);
            this.buttonJikko.Name = "buttonJikko";
            this.buttonJikko.Size = new System.Drawing.Size(120, 60);
            this.buttonJikko.TabIndex = 3;
            this.buttonJikko.Text = "実行";
            this.buttonJikko.UseVisualStyleBackColor = true;
            // openFileDialogTorikomi
            this.openFileDialogTorikomi.Filter = "CSVファイル (*.csv)|*.csv|すべてのファイル (*.*)|*.*";
            // HeaderJuchuTorikomi
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.textBoxFile);
            this.Controls.Add(this.buttonSansho);
            this.Controls.Add(this.buttonJikko);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "HeaderJuchuTorikomi";
            this.Size = new System.Drawing.Size(992, 80);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Label labelFile;
        public System.Windows.Forms.TextBox textBoxFile;
        public System.Windows.Forms.Button buttonSansho;
        public System.Windows.Forms.Button buttonJikko;
        public System.Windows.Forms.OpenFileDialog openFileDialogTorikomi;
    }
}
