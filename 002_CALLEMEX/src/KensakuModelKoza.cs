/*
 * Runs the 口座 search for the IKensaku host. SearchDisplay reads four text boxes from the header
 * through GetParameter, sends them to the KozaMaster.GetKoza query and binds the returned
 * DataTable to the grid. The grid's four columns, laid out by InitMeisai, map by DataPropertyName
 * to the result's kozacd, kozamei, kozameiginin and kozabango fields. GetSelectedItem then copies
 * the selected row into a new DataSet.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
	/// <summary>
	/// 口座検索用画面
	/// </summary>
	public class KensakuModelKoza : IKensaku
	{
		protected HeaderKensakuKoza _header = new HeaderKensakuKoza();

		#region IdenpyoKensaku メンバ

		/// <summary>
		/// ユーザコントロールの名称
		/// </summary>
		public string Text
		{
			get
			{
				return "口座検索";
			}
		}

		/// <summary>
		/// ヘッダレイアウト取得
		/// </summary>
		/// <returns></returns>
		public UserControl GetDenpyoHeaderLayout()
		{
			return _header;
		}

		/// <summary>
		/// ヘッダレイアウト初期化
		/// </summary>
		public void InitHeader()
		{
		}

		/// <summary>
		/// 検索結果明細レイアウト初期化
		/// </summary>
		/// <param name="dv"></param>
		public void InitMeisai(DataGridView dv)
		{
			KensakuModelCommon.ClearGridRowColumn(dv);

			// 口座CD
			dv.Columns.Add("ColKozaCd", "口座CD");
			dv.Columns["ColKozaCd"].DataPropertyName = "kozacd";

			// 口座名
			dv.Columns.Add("ColKozamei", "口座名");
			dv.Columns["ColKozamei"].DataPropertyName = "kozamei";

			// 名義人
			dv.Columns.Add("ColMeiginin", "名義人");
			dv.Columns["ColMeiginin"].DataPropertyName = "kozameiginin";
		
			// 口座番号
			dv.Columns.Add("ColKozaBango", "口座番号");
			dv.Columns["ColKozaBango"].DataPropertyName = "kozabango";

			KensakuModelCommon.SetGridStyle(dv);

			// Unsubscribing before subscribing prevents a second KeyPress handler when the grid is
			// initialised again.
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

		/// <summary>
		/// 検索実行
		/// </summary>
		/// <param name="dv"></param>
		public void SearchDisplay(DataGridView dv)
		{
			// SQLパラメータを作る
			Dictionary<string, object> param = GetParameter();

			DbAccess db = DbAccess.GetInstance();
			DataTable dt = db.ExecuteQuery("KozaMaster.GetKoza", param);

			dv.DataSource = dt;
		}

		/// <summary>
		/// 選択された明細行を返す。
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		public DataSet GetSelectedItem(DataGridView dv)
		{
			// 選択されていない場合は処理しない
			if (dv.SelectedRows.Count <= 0) {
				return null;
			}

			DataSet ds = new DataSet();
			// Clone copies the schema without rows, so the result contains just the one imported
			// row.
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
			// Focus and ValidateChildren let the header's validation events run before the text
			// boxes are read.
			_header.ValidateChildren();

			Dictionary<string, object> param = new Dictionary<string, object>();

			// Each filter is trimmed and wrapped in %, the SQL LIKE wildcard. For example, input
			// '12' becomes '%12%' and a blank box becomes '%%'. All four filters are sent
			// together.
			param.Add("kozacd", "%" + _header.textBoxKozaCd.Text.Trim() + "%");
			param.Add("kozamei", "%" + _header.textBoxKozamei.Text.Trim() + "%");
			param.Add("kozameiginin", "%" + _header.textBoxMeiginin.Text.Trim() + "%");
			param.Add("kozabango", "%" + _header.textBoxKozaBango.Text.Trim() + "%");

			return param;
		}

		#endregion
	}
}
