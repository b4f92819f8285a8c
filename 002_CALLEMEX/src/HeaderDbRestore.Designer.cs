namespace CALLEMEX
{
    partial class HeaderDbRestore
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox textBoxRestorePg;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox textBoxParam;
        public System.Windows.Forms.OpenFileDialog openFileDialogRestore;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.textBoxRestorePg = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxParam = new System.Windows.Forms.TextBox();
            this.openFileDialogRestore = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "プログラム";
            // 
            // textBoxRestorePg
            // 
            this.textBoxRestorePg.Location = new System.Drawing.Point(139, 8);
            this.textBoxRestorePg.Name = "textBoxRestorePg";
            this.textBoxRestorePg.Size = new System.Drawing.Size(700, 27);
            this.textBoxRestorePg.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 19);
            this.label2.TabIndex = 2;
            this.label2.Text = "パラメータ";
            // 
            // textBoxParam
            // 
            this.textBoxParam.Location = new System.Drawing.Point(139, 41);
            this.textBoxParam.Name = "textBoxParam";
            this.textBoxParam.Size = new System.Drawing.Size(700, 27);
            this.textBoxParam.TabIndex = 3;
            // 
            // openFileDialogRestore
            // 
            this.openFileDialogRestore.Filter = "バックアップファイル|*.backup|すべてのファイル|*.*";
            this.openFileDialogRestore.Title = "リストアするバックアップファイル";
            // 
            // HeaderDbRestore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.textBoxParam);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxRestorePg);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderDbRestore";
            this.Size = new System.Drawing.Size(992, 100);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
