namespace CALLEMEX
{
    partial class HeaderDispQrCode
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.Label label_QRType;
        public System.Windows.Forms.TextBox textBoxQRCode;
        public System.Windows.Forms.PictureBox pictureBoxQrCode;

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
            this.label_QRType = new System.Windows.Forms.Label();
            this.textBoxQRCode = new System.Windows.Forms.TextBox();
            this.pictureBoxQrCode = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQrCode)).BeginInit();
            this.SuspendLayout();
            // 
            // label_QRType
            // 
            this.label_QRType.AutoSize = true;
            this.label_QRType.Location = new System.Drawing.Point(15, 11);
            this.label_QRType.Name = "label_QRType";
            this.label_QRType.Size = new System.Drawing.Size(84, 19);
            this.label_QRType.TabIndex = 0;
            // 
            // textBoxQRCode
            // 
            this.textBoxQRCode.Location = new System.Drawing.Point(139, 8);
            this.textBoxQRCode.Name = "textBoxQRCode";
            this.textBoxQRCode.ReadOnly = true;
            this.textBoxQRCode.Size = new System.Drawing.Size(400, 27);
            this.textBoxQRCode.TabIndex = 1;
            // 
            // pictureBoxQrCode
            // 
            this.pictureBoxQrCode.Location = new System.Drawing.Point(139, 44);
            this.pictureBoxQrCode.Name = "pictureBoxQrCode";
            this.pictureBoxQrCode.Size = new System.Drawing.Size(130, 130);
            this.pictureBoxQrCode.TabIndex = 2;
            this.pictureBoxQrCode.TabStop = false;
            // 
            // HeaderDispQrCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pictureBoxQrCode);
            this.Controls.Add(this.textBoxQRCode);
            this.Controls.Add(this.label_QRType);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderDispQrCode";
            this.Size = new System.Drawing.Size(992, 190);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQrCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
