namespace initCALLEMEX
{
    partial class FormMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true。false の場合はアンマネージド リソースを破棄する必要があります。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxUserId = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.buttonDbInit = new System.Windows.Forms.Button();
            this.textBoxPgPath = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonPgPath = new System.Windows.Forms.Button();
            this.folderBrowserDialogPgDir = new System.Windows.Forms.FolderBrowserDialog();
            this.buttonInitDmp = new System.Windows.Forms.Button();
            this.textBoxInitDmp = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.openFileDialogInitDmp = new System.Windows.Forms.OpenFileDialog();
            this.buttonCallemexDir = new System.Windows.Forms.Button();
            this.textBoxCallemex = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonDbTeigiKoshin = new System.Windows.Forms.Button();
            this.buttonSeverConnect = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(164, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "データベースの初期化を行います。";
            // 
            // textBoxLog
            // 
            this.textBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.textBoxLog.Location = new System.Drawing.Point(23, 192);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxLog.Size = new System.Drawing.Size(780, 189);
            this.textBoxLog.TabIndex = 17;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "ユーザーID";
            // 
            // textBoxUserId
            // 
            this.textBoxUserId.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxUserId.Location = new System.Drawing.Point(80, 51);
            this.textBoxUserId.Name = "textBoxUserId";
            this.textBoxUserId.Size = new System.Drawing.Size(152, 23);
            this.textBoxUserId.TabIndex = 2;
            this.textBoxUserId.Text = "postgres";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxPassword.Location = new System.Drawing.Point(310, 51);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(152, 23);
            this.textBoxPassword.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(255, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 15);
            this.label3.TabIndex = 3;
            this.label3.Text = "パスワード";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(485, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 15);
            this.label4.TabIndex = 5;
            this.label4.Text = "ポート";
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Location = new System.Drawing.Point(525, 52);
            this.numericUpDownPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(64, 23);
            this.numericUpDownPort.TabIndex = 6;
            this.numericUpDownPort.Value = new decimal(new int[] {
            5432,
            0,
            0,
            0});
            // 
            // buttonDbInit
            // 
            this.buttonDbInit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDbInit.Location = new System.Drawing.Point(622, 19);
            this.buttonDbInit.Name = "buttonDbInit";
            this.buttonDbInit.Size = new System.Drawing.Size(181, 63);
            this.buttonDbInit.TabIndex = 7;
            this.buttonDbInit.Text = "データベース初期化";
            this.buttonDbInit.UseVisualStyleBackColor = true;
            this.buttonDbInit.Click += new System.EventHandler(this.buttonDbInit_Click);
            // 
            // textBoxPgPath
            // 
            this.textBoxPgPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPgPath.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxPgPath.Location = new System.Drawing.Point(112, 94);
            this.textBoxPgPath.Name = "textBoxPgPath";
            this.textBoxPgPath.Size = new System.Drawing.Size(630, 23);
            this.textBoxPgPath.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 97);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 15);
            this.label5.TabIndex = 8;
            this.label5.Text = "PostgreSQLパス";
            // 
            // buttonPgPath
            // 
            this.buttonPgPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPgPath.Location = new System.Drawing.Point(751, 94);
            this.buttonPgPath.Name = "buttonPgPath";
            this.buttonPgPath.Size = new System.Drawing.Size(48, 23);
            this.buttonPgPath.TabIndex = 10;
            this.buttonPgPath.Text = "...";
            this.buttonPgPath.UseVisualStyleBackColor = true;
            this.buttonPgPath.Click += new System.EventHandler(this.buttonPgPath_Click);
            // 
            // buttonInitDmp
            // 
            this.buttonInitDmp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInitDmp.Location = new System.Drawing.Point(751, 129);
            this.buttonInitDmp.Name = "buttonInitDmp";
            this.buttonInitDmp.Size = new System.Drawing.Size(48, 23);
            this.buttonInitDmp.TabIndex = 13;
            this.buttonInitDmp.Text = "...";
            this.buttonInitDmp.UseVisualStyleBackColor = true;
            this.buttonInitDmp.Click += new System.EventHandler(this.buttonInitDmp_Click);
            // 
            // textBoxInitDmp
            // 
            this.textBoxInitDmp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxInitDmp.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxInitDmp.Location = new System.Drawing.Point(112, 129);
            this.textBoxInitDmp.Name = "textBoxInitDmp";
            this.textBoxInitDmp.Size = new System.Drawing.Size(630, 23);
            this.textBoxInitDmp.TabIndex = 12;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 132);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 15);
            this.label6.TabIndex = 11;
            this.label6.Text = "初期ダンプ";
            // 
            // openFileDialogInitDmp
            // 
            this.openFileDialogInitDmp.FileName = "init.backup";
            // 
            // buttonCallemexDir
            // 
            this.buttonCallemexDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCallemexDir.Location = new System.Drawing.Point(751, 163);
            this.buttonCallemexDir.Name = "buttonCallemexDir";
            this.buttonCallemexDir.Size = new System.Drawing.Size(48, 23);
            this.buttonCallemexDir.TabIndex = 16;
            this.buttonCallemexDir.Text = "...";
            this.buttonCallemexDir.UseVisualStyleBackColor = true;
            this.buttonCallemexDir.Click += new System.EventHandler(this.buttonCallemexDir_Click);
            // 
            // textBoxCallemex
            // 
            this.textBoxCallemex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCallemex.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxCallemex.Location = new System.Drawing.Point(112, 163);
            this.textBoxCallemex.Name = "textBoxCallemex";
            this.textBoxCallemex.Size = new System.Drawing.Size(630, 23);
            this.textBoxCallemex.TabIndex = 15;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 166);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 15);
            this.label7.TabIndex = 14;
            this.label7.Text = "SMTフォルダ";
            // 
            // buttonDbTeigiKoshin
            // 
            this.buttonDbTeigiKoshin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDbTeigiKoshin.Location = new System.Drawing.Point(622, 391);
            this.buttonDbTeigiKoshin.Name = "buttonDbTeigiKoshin";
            this.buttonDbTeigiKoshin.Size = new System.Drawing.Size(181, 42);
            this.buttonDbTeigiKoshin.TabIndex = 18;
            this.buttonDbTeigiKoshin.Text = "既存データベース定義更新";
            this.buttonDbTeigiKoshin.UseVisualStyleBackColor = true;
            this.buttonDbTeigiKoshin.Click += new System.EventHandler(this.buttonDbTeigiKoshin_Click);
            // 
            // buttonSeverConnect
            // 
            this.buttonSeverConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSeverConnect.Location = new System.Drawing.Point(23, 391);
            this.buttonSeverConnect.Name = "buttonSeverConnect";
            this.buttonSeverConnect.Size = new System.Drawing.Size(181, 42);
            this.buttonSeverConnect.TabIndex = 19;
            this.buttonSeverConnect.Text = "サーバへの接続先設定";
            this.buttonSeverConnect.UseVisualStyleBackColor = true;
            this.buttonSeverConnect.Click += new System.EventHandler(this.buttonSeverConnect_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(831, 441);
            this.Controls.Add(this.buttonSeverConnect);
            this.Controls.Add(this.buttonDbTeigiKoshin);
            this.Controls.Add(this.buttonCallemexDir);
            this.Controls.Add(this.textBoxCallemex);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.buttonInitDmp);
            this.Controls.Add(this.textBoxInitDmp);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buttonPgPath);
            this.Controls.Add(this.textBoxPgPath);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonDbInit);
            this.Controls.Add(this.numericUpDownPort);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxUserId);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.label1);
            this.Name = "FormMain";
            this.Text = "SMT初期化";
            this.Load += new System.EventHandler(this.FormMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxLog;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxUserId;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownPort;
        private System.Windows.Forms.Button buttonDbInit;
        private System.Windows.Forms.TextBox textBoxPgPath;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonPgPath;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogPgDir;
        private System.Windows.Forms.Button buttonInitDmp;
        private System.Windows.Forms.TextBox textBoxInitDmp;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.OpenFileDialog openFileDialogInitDmp;
        private System.Windows.Forms.Button buttonCallemexDir;
        private System.Windows.Forms.TextBox textBoxCallemex;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonDbTeigiKoshin;
        private System.Windows.Forms.Button buttonSeverConnect;
    }
}
