/*
 * Lets the user pick a set item and returns that item's component rows together with a set count.
 * Load fills the combo box with the registered items. Each change of selection queries the
 * components of the selected hinmokucd into SetHinDt and shows them in the grid. The 合成 button
 * accepts only when SetHinDt has rows, copies the spinner value to GoseiSuryo and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// セット品合成 条件入力画面 (合成するセット品と数量を指定し、セット品の構成を返す)
    /// </summary>
    public partial class FormSethinGosei : Form
    {
        #region プロパティ

        /// <summary>選択したセット品の構成 (1行が1部品)</summary>
        public DataTable SetHinDt { get; private set; }

        /// <summary>合成数量 (セット数)</summary>
        public decimal GoseiSuryo { get; private set; }

        #endregion

        public FormSethinGosei()
        {
            InitializeComponent();
        }

        private void FormSethinGosei_Load(object sender, EventArgs e)
        {
            try
            {
                // セット品マスタに登録されている品目の一覧
                DataTable dt = DbAccess.GetInstance().ExecuteQuery("SethinGosei.GetSethinHinmoku", new Dictionary<string, object>());
                // This is a computed column, so hinmokucd "A001" and hinmokumei "Bolt" display as
                // "A001  Bolt". It must exist before DisplayMember names it.
                dt.Columns.Add("hyojimei", typeof(string), "hinmokucd + '  ' + hinmokumei");
                // Both members are set before DataSource, so that once binding is done
                // SelectedValue is the hinmokucd text.
                comboBoxSethin.DisplayMember = "hyojimei";
                comboBoxSethin.ValueMember = "hinmokucd";
                comboBoxSethin.DataSource = dt;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// セット品の選択時に構成部品を表示する
        /// </summary>
        private void comboBoxSethin_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While binding is in progress, SelectedValue can be the whole DataRowView; such calls
            // and an empty selection are skipped.
            if (comboBoxSethin.SelectedValue == null || comboBoxSethin.SelectedValue is DataRowView)
            {
                return;
            }
            try
            {
                var param = new Dictionary<string, object> { { "hinmokucd", comboBoxSethin.SelectedValue.ToString() } };
                // The same table feeds the grid and is returned to the caller, so the rows on
                // screen are the rows that are returned.
                SetHinDt = DbAccess.GetInstance().ExecuteQuery("SethinGosei.GetSethinKosei", param);
                dataGridViewKosei.DataSource = SetHinDt;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 合成ボタン
        /// </summary>
        private void buttonGosei_Click(object sender, EventArgs e)
        {
            // The table is null until a selection has loaded. An item with no component rows also
            // blocks acceptance.
            if (SetHinDt == null || SetHinDt.Rows.Count <= 0)
            {
                MessageBox.Show("構成部品のあるセット品を選択してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The control's Minimum and Maximum keep this value between 1 and 99999999.
            GoseiSuryo = numericUpDownGoseiSuryo.Value;
            this.DialogResult = DialogResult.OK;
        }
    }
}
