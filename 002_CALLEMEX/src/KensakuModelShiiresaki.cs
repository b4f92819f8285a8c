/*
 * Runs the 仕入先 search for the IKensaku host. GetParameter turns the header's code, name and
 * telephone boxes into %-wrapped patterns. SearchDisplay passes them to
 * ShiiresakiMaster.GetShiiresaki and binds the returned DataTable to the grid, where InitMeisai's
 * four columns pick their values by DataPropertyName. GetSelectedItem copies the selected row into
 * a new DataSet for the caller.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
	/// <summary>
	/// 仕入先検索用画面
	/// </summary>
	public class KensakuModelShiiresaki : IKensaku
	{
		protected HeaderKensakuShiiresaki _header = new HeaderKensakuShiiresaki();

		#region IdenpyoKensaku メンバ

		/// <summary>
		/// ユーザコントロールの名称
		/// </summary>
		public string Text
		{
			get
			{
				return "仕入先検索";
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

			// 仕入先CD
			dv.Columns.Add("ColShiiresakiCd", "仕入先CD");
			dv.Columns["ColShiiresakiCd"].DataPropertyName = "shiiresakicd";

			// 仕入先名
			dv.Columns.Add("ColShiiresakimei", "仕入先名");
			dv.Columns["ColShiiresakimei"].DataPropertyName = "shiiresakimei";

			//電話番号
			dv.Columns.Add("ColShiiresakiDenwaBango", "電話番号");
			dv.Columns["ColShiiresakiDenwaBango"].DataPropertyName = "shiiresakidenwabango";

			//コメント
			dv.Columns.Add("ColShiiresakiComment", "コメント");
			// The comment column is shown from the result but has no matching search box in
			// GetParameter.
			dv.Columns["ColShiiresakiComment"].DataPropertyName = "comment";

			KensakuModelCommon.SetGridStyle(dv);

			// Removing before adding keeps one KeyPress handler when InitMeisai runs again on the
			// same grid.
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
			DataTable dt = db.ExecuteQuery("ShiiresakiMaster.GetShiiresaki", param);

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
			DataTable selectTable = ((DataTable)dv.DataSource).Clone();
			// Only the first selected row is copied, into an empty clone of the bound table, so
			// the returned DataSet carries one row with the query's columns.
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
			// Trimmed text is wrapped in %, the SQL LIKE wildcard, so code '12' becomes '%12%' and
			// a blank box becomes '%%'.
			param.Add("shiiresakicd", "%" + _header.textBoxShiiresakiCd.Text.Trim() + "%");
			param.Add("shiiresakimei", "%" + _header.textBoxShiiresakimei.Text.Trim() + "%");
			// The phone filter reads textBoxTel but uses the same key as the result's telephone
			// column, shiiresakidenwabango.
			param.Add("shiiresakidenwabango", "%" + _header.textBoxTel.Text.Trim() + "%");

			return param;
		}

		#endregion
	}
}
