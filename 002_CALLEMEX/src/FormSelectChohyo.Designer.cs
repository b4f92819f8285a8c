namespace CALLEMEX
{
    partial class FormSelectChohyo
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridViewChohyo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColChohyomei;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTorihikisakiCd;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColHaisosakiNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReportFilemei;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColParam;
        private System.Windows.Forms.Button buttonShutsuryoku;
        private System.Windows.Forms.Button buttonCancel;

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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridViewChohyo = new System.Windows.Forms.DataGridView();
            this.ColChohyomei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTorihikisakiCd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColHaisosakiNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReportFilemei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColParam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonShutsuryoku = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChohyo)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "出力する帳票を選択してください。";
            // 
            // dataGridViewChohyo
            // 
            this.dataGridViewChohyo.AllowUserToAddRows = false;
            this.dataGridViewChohyo.AllowUserToDeleteRows = false;
            this.dataGridViewChohyo.AutoGenerateColumns = false;
            this.dataGridViewChohyo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColChohyomei,
            this.ColTorihikisakiCd,
            this.ColHaisosakiNo,
            this.ColReportFilemei,
            this.ColParam});
            this.dataGridViewChohyo.Location = new System.Drawing.Point(12, 36);
            this.dataGridViewChohyo.MultiSelect = false;
            this.dataGridViewChohyo.Name = "dataGridViewChohyo";
            this.dataGridViewChohyo.ReadOnly = true;
            this.dataGridViewChohyo.RowHeadersVisible = false;
            this.dataGridViewChohyo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewChohyo.Size = new System.Drawing.Size(660, 220);
            this.dataGridViewChohyo.TabIndex = 1;
            this.dataGridViewChohyo.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewChohyo_CellDoubleClick);
            // 
            // ColChohyomei
            // 
            this.ColChohyomei.DataPropertyName = "chohyomei";
            this.ColChohyomei.HeaderText = "帳票区分";
            this.ColChohyomei.Name = "ColChohyomei";
            this.ColChohyomei.Width = 120;
            // 
            // ColTorihikisakiCd
            // 
            this.ColTorihikisakiCd.DataPropertyName = "torihikisakicd";
            this.ColTorihikisakiCd.HeaderText = "取引先cd";
            this.ColTorihikisakiCd.Name = "ColTorihikisakiCd";
            this.ColTorihikisakiCd.Width = 100;
            // 
            // ColHaisosakiNo
            // 
            this.ColHaisosakiNo.DataPropertyName = "haisosakino";
            this.ColHaisosakiNo.HeaderText = "配送先no";
            this.ColHaisosakiNo.Name = "ColHaisosakiNo";
            this.ColHaisosakiNo.Width = 80;
            // 
            // ColReportFilemei
            // 
            this.ColReportFilemei.DataPropertyName = "reportfilemei";
            this.ColReportFilemei.HeaderText = "レポートファイル名";
            this.ColReportFilemei.Name = "ColReportFilemei";
            this.ColReportFilemei.Width = 240;
            // 
            // ColParam
            // 
            this.ColParam.DataPropertyName = "param";
            this.ColParam.HeaderText = "パラメータ";
            this.ColParam.Name = "ColParam";
            this.ColParam.Width = 100;
            // 
            // buttonShutsuryoku
            // 
            this.buttonShutsuryoku.Location = new System.Drawing.Point(436, 266);
            this.buttonShutsuryoku.Name = "buttonShutsuryoku";
            this.buttonShutsuryoku.Size = new System.Drawing.Size(115, 40);
            this.buttonShutsuryoku.TabIndex = 2;
            this.buttonShutsuryoku.Text = "出力";
            this.buttonShutsuryoku.UseVisualStyleBackColor = true;
            this.buttonShutsuryoku.Click += new System.EventHandler(this.buttonShutsuryoku_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(557, 266);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(115, 40);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormSelectChohyo
            // 
            this.AcceptButton = this.buttonShutsuryoku;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(684, 318);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonShutsuryoku);
            this.Controls.Add(this.dataGridViewChohyo);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectChohyo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "帳票選択";
            this.Load += new System.EventHandler(this.FormSelectChohyo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChohyo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
