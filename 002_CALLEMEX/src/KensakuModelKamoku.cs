/*
 * Runs the 科目 search for the IKensaku host. The header control holds the code and name inputs, and
 * InitMeisai lays out three grid columns. SearchDisplay builds parameters from the header, runs
 * the named query and binds the resulting DataTable. GetSelectedItem then returns the chosen row,
 * reading the grid's DataSource as a DataTable, so a search must have been bound first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
	/// <summary>
	/// 科目検索
	/// </summary>
	public class KensakuModelKamoku : IKensaku
	{
		protected HeaderKensakuKamoku _header = new HeaderKensakuKamoku();

		#region IdenpyoKensaku メンバ

		public string Text
		{
			get
			{
				return "科目検索";
			}
		}

		public UserControl GetDenpyoHeaderLayout()
		{
			return _header;
		}

		public void InitHeader()
		{
		}

		public void InitMeisai(DataGridView dv)
		{
			KensakuModelCommon.ClearGridRowColumn(dv);

			dv.Columns.Add("ColKamokuCd", "科目CD");
			dv.Columns["ColKamokuCd"].DataPropertyName = "kamokucd";

			dv.Columns.Add("ColKamokumei", "科目名");
			dv.Columns["ColKamokumei"].DataPropertyName = "kamokumei";

			dv.Columns.Add("ColMemo", "メモ");
			dv.Columns["ColMemo"].DataPropertyName = "memo";

			KensakuModelCommon.SetGridStyle(dv);

			// Removing the handler before adding it keeps one KeyPress subscription even if
			// InitMeisai runs again on the same grid.
			dv.KeyPress -= Dv_KeyPress;
			dv.KeyPress += Dv_KeyPress;

			dv.CellFormatting += Dv_CellFormatting;
		}

		# region イベント

		private void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
		}

		private void Dv_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		#endregion

		public void SearchDisplay(DataGridView dv)
		{
			// SQLパラメータを作る
			Dictionary<string, object> para = GetParameter();

			// SQL実行
			DbAccess db = DbAccess.GetInstance();
			DataTable dt = db.ExecuteQuery("Shiwake.GetKamokuKensaku", para);

			dv.DataSource = dt;
		}

		public DataSet GetSelectedItem(DataGridView dv)
		{
			// 選択されていない場合は処理しない
			if (dv.SelectedRows.Count <= 0) {
				return null;
			}

			DataSet ds = new DataSet();
			// Clone copies only the table's columns, so ImportRow adds one copy of the selected
			// row and the returned DataSet holds a single-row table with the query's schema.
			DataTable selectTable = ((DataTable)dv.DataSource).Clone();
			selectTable.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);

			ds.Tables.Add(selectTable);

			return ds;
		}

		#endregion

		#region privateメソッド
		/// <summary>
		/// 自画面用の検索SQLパラメータ作成
		/// </summary>
		/// <returns></returns>
		protected Dictionary<string, object> GetParameter()
		{
			// エラーですべて終了させる。
			_header.Focus();
			_header.ValidateChildren();

			Dictionary<string, object> param = new Dictionary<string, object>();

			// % is the SQL LIKE wildcard: code text 'AB' becomes '%AB%', and an empty box gives
			// '%%'.
			param.Add("kamokucd", "%" + _header.textBoxKamokuCd.Text.Trim() + "%");
			param.Add("kamokumei", "%" + _header.textBoxKamokumei.Text.Trim() + "%");

			return param;
		}

		#endregion
	}
}
