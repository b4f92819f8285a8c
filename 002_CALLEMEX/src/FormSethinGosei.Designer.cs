namespace CALLEMEX
{
    partial class FormSethinGosei
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxSethin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownGoseiSuryo;
        private System.Windows.Forms.DataGridView dataGridViewKosei;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSethinno;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSethinmokuCd;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSethinmokumei;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuryo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTaniCd;
        private System.Windows.Forms.Button buttonGosei;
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
            this.comboBoxSethin = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownGoseiSuryo = new System.Windows.Forms.NumericUpDown();
            this.dataGridViewKosei = new System.Windows.Forms.DataGridView();
            this.ColSethinno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSethinmokuCd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSethinmokumei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuryo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTaniCd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonGosei = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGoseiSuryo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewKosei)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "セット品";
            // 
            // comboBoxSethin
            // 
            this.comboBoxSethin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSethin.Location = new System.Drawing.Point(100, 12);
            this.comboBoxSethin.Name = "comboBoxSethin";
            this.comboBoxSethin.Size = new System.Drawing.Size(420, 27);
            this.comboBoxSethin.TabIndex = 1;
            this.comboBoxSethin.SelectedIndexChanged += new System.EventHandler(this.comboBoxSethin_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 19);
            this.label2.TabIndex = 2;
            this.label2.Text = "合成数量";
            // 
            // numericUpDownGoseiSuryo
            // 
            this.numericUpDownGoseiSuryo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.numericUpDownGoseiSuryo.Location = new System.Drawing.Point(100, 45);
            this.numericUpDownGoseiSuryo.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numericUpDownGoseiSuryo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownGoseiSuryo.Name = "numericUpDownGoseiSuryo";
            this.numericUpDownGoseiSuryo.Size = new System.Drawing.Size(120, 27);
            this.numericUpDownGoseiSuryo.TabIndex = 3;
            this.numericUpDownGoseiSuryo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownGoseiSuryo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // dataGridViewKosei
            // 
            this.dataGridViewKosei.AllowUserToAddRows = false;
            this.dataGridViewKosei.AllowUserToDeleteRows = false;
            this.dataGridViewKosei.AutoGenerateColumns = false;
            this.dataGridViewKosei.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSethinno,
            this.ColSethinmokuCd,
            this.ColSethinmokumei,
            this.ColSuryo,
            this.ColTaniCd});
            this.dataGridViewKosei.Location = new System.Drawing.Point(12, 80);
            this.dataGridViewKosei.Name = "dataGridViewKosei";
            this.dataGridViewKosei.ReadOnly = true;
            this.dataGridViewKosei.RowHeadersVisible = false;
            this.dataGridViewKosei.Size = new System.Drawing.Size(560, 200);
            this.dataGridViewKosei.TabIndex = 4;
            this.dataGridViewKosei.TabStop = false;
            // 
            // ColSethinno
            // 
            this.ColSethinno.DataPropertyName = "sethinno";
            this.ColSethinno.HeaderText = "no";
            this.ColSethinno.Name = "ColSethinno";
            this.ColSethinno.Width = 50;
            // 
            // ColSethinmokuCd
            // 
            this.ColSethinmokuCd.DataPropertyName = "sethinmokucd";
            this.ColSethinmokuCd.HeaderText = "部品cd";
            this.ColSethinmokuCd.Name = "ColSethinmokuCd";
            this.ColSethinmokuCd.Width = 110;
            // 
            // ColSethinmokumei
            // 
            this.ColSethinmokumei.DataPropertyName = "sethinmokumei";
            this.ColSethinmokumei.HeaderText = "部品名";
            this.ColSethinmokumei.Name = "ColSethinmokumei";
            this.ColSethinmokumei.Width = 220;
            // 
            // ColSuryo
            // 
            this.ColSuryo.DataPropertyName = "suryo";
            this.ColSuryo.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColSuryo.HeaderText = "数量";
            this.ColSuryo.Name = "ColSuryo";
            this.ColSuryo.Width = 90;
            // 
            // ColTaniCd
            // 
            this.ColTaniCd.DataPropertyName = "tanicdzaiko";
            this.ColTaniCd.HeaderText = "単位";
            this.ColTaniCd.Name = "ColTaniCd";
            this.ColTaniCd.Width = 70;
            // 
            // buttonGosei
            // 
            this.buttonGosei.Location = new System.Drawing.Point(336, 290);
            this.buttonGosei.Name = "buttonGosei";
            this.buttonGosei.Size = new System.Drawing.Size(115, 40);
            this.buttonGosei.TabIndex = 5;
            this.buttonGosei.Text = "合成";
            this.buttonGosei.UseVisualStyleBackColor = true;
            this.buttonGosei.Click += new System.EventHandler(this.buttonGosei_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(457, 290);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(115, 40);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormSethinGosei
            // 
            this.AcceptButton = this.buttonGosei;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(584, 342);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonGosei);
            this.Controls.Add(this.dataGridViewKosei);
            this.Controls.Add(this.numericUpDownGoseiSuryo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxSethin);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSethinGosei";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "セット品合成";
            this.Load += new System.EventHandler(this.FormSethinGosei_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGoseiSuryo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewKosei)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
