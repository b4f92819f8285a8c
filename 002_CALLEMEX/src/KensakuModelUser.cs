/*
 * Runs the ユーザ search for the IKensaku host. GetParameter turns the header's ID, name and 部署 boxes
 * into %-wrapped patterns. SearchDisplay sends them to UserMaster.GetUserKensaku and binds the
 * returned DataTable, from which InitMeisai's four columns read userid, usermei, bushocd and
 * bushomei. GetSelectedItem copies the selected row into a new DataSet.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
	/// <summary>
	/// User検索用画面
	/// </summary>
	public class KensakuModelUser : IKensaku
	{
		protected HeaderKensakuUser _header = new HeaderKensakuUser();

		#region IdenpyoKensaku メンバ

		/// <summary>
		/// ユーザコントロールの名称
		/// </summary>
		public string Text
		{
			get
			{
				return "ユーザ検索";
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

			// UserId
			dv.Columns.Add("ColUserId", "ユーザID");
			dv.Columns["ColUserId"].DataPropertyName = "userid";

			// ユーザ名
			dv.Columns.Add("ColUsermei", "ユーザ名");
			dv.Columns["ColUsermei"].DataPropertyName = "usermei";

			// 部署CD
			dv.Columns.Add("ColBushoCd", "部署CD");
			dv.Columns["ColBushoCd"].DataPropertyName = "bushocd";

			// 部署名
			dv.Columns.Add("ColBushomei", "部署名");
			dv.Columns["ColBushomei"].DataPropertyName = "bushomei";

			KensakuModelCommon.SetGridStyle(dv);

			// Detaching first keeps one KeyPress subscription even if InitMeisai runs again on the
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
			DataTable dt = db.ExecuteQuery("UserMaster.GetUserKensaku", param);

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
			// Clone gives an empty table with the same columns, and ImportRow copies the first
			// selected row into it, so the caller receives a single row.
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
			// The text is trimmed and wrapped in %, the SQL LIKE wildcard, so ID '12' becomes
			// '%12%' and an empty box becomes '%%'.
			param.Add("userid", "%" + _header.textBoxUserId.Text.Trim() + "%");
			param.Add("usermei", "%" + _header.textBoxUsermei.Text.Trim() + "%");
			// The 部署 filter is read from textBoxBusho and sent under the bushocd key. 部署名 has no
			// search box.
			param.Add("bushocd", "%" + _header.textBoxBusho.Text.Trim() + "%");

			return param;
		}

		#endregion
	}
}
