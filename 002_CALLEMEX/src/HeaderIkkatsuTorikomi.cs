/*
 * An import header where the user types a file path or browses for one. Only the browse button is
 * wired here. The display and run buttons are public and get their handlers from the containing
 * screen.
 */
using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 取込一括処理ヘッダ(取込ファイル)
    /// </summary>
    public class HeaderIkkatsuTorikomi : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        public TextBox textBoxFile;
        public Button buttonSansho;
        public OpenFileDialog openFileDialogTorikomi;
        public Button buttonHyoji;
        public Button buttonJikko;

        public HeaderIkkatsuTorikomi()
        {
            InitializeComponent();
        }

        private void buttonSansho_Click(object sender, EventArgs e)
        {
            // The path changes only on OK; cancelling the dialog keeps whatever was already typed.
            if (openFileDialogTorikomi.ShowDialog() == DialogResult.OK)
            {
                textBoxFile.Text = openFileDialogTorikomi.FileName;
            }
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
        /// The dialog filter lists CSV first, so it opens showing *.csv, while the second entry
        /// lets any file be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.buttonSansho = new System.Windows.Forms.Button();
            this.openFileDialogTorikomi = new System.Windows.Forms.OpenFileDialog();
            this.buttonHyoji = new System.Windows.Forms.Button();
            this.buttonJikko = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 11);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "取込ファイル";
            // 
            // textBoxFile
            // 
            this.textBoxFile.Location = new System.Drawing.Point(139, 8);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.Size = new System.Drawing.Size(600, 27);
            this.textBoxFile.TabIndex = 1;
            // 
            // buttonSansho
            // 
            this.buttonSansho.Location = new System.Drawing.Point(745, 3);
            this.buttonSansho.Name = "buttonSansho";
            this.buttonSansho.Size = new System.Drawing.Size(80, 34);
            this.buttonSansho.TabIndex = 2;
            this.buttonSansho.Text = "参照";
            this.buttonSansho.UseVisualStyleBackColor = true;
            this.buttonSansho.Click += new System.EventHandler(this.buttonSansho_Click);
            // 
            // openFileDialogTorikomi
            // 
            this.openFileDialogTorikomi.Filter = "CSVファイル|*.csv|すべてのファイル|*.*";
            this.openFileDialogTorikomi.Title = "取込ファイル";
            // 
            // buttonHyoji
            // 
            this.buttonHyoji.Location = new System.Drawing.Point(139, 41);
            this.buttonHyoji.Name = "buttonHyoji";
            this.buttonHyoji.Size = new System.Drawing.Size(150, 34);
            this.buttonHyoji.TabIndex = 3;
            this.buttonHyoji.Text = "内容を表示";
            this.buttonHyoji.UseVisualStyleBackColor = true;
            // 
            // buttonJikko
            // 
            this.buttonJikko.Location = new System.Drawing.Point(295, 41);
            this.buttonJikko.Name = "buttonJikko";
            this.buttonJikko.Size = new System.Drawing.Size(150, 34);
            this.buttonJikko.TabIndex = 4;
            this.buttonJikko.Text = "実行";
            this.buttonJikko.UseVisualStyleBackColor = true;
            // 
            // HeaderIkkatsuTorikomi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxFile);
            this.Controls.Add(this.buttonSansho);
            this.Controls.Add(this.buttonHyoji);
            this.Controls.Add(this.buttonJikko);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderIkkatsuTorikomi";
            this.Size = new System.Drawing.Size(992, 80);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
