/*
 * Runs the 区分 search for the IKensaku host, filtered by a single type value. The caller sets
 * KbnType, and InitHeader copies it into the header text box. GetParameter later reads that box
 * back, so the user may change it in between. SearchDisplay sends it to the
 * KubunMaster.GetKubunTyp query and binds the resulting DataTable, and GetSelectedItem copies the
 * selected row from that table.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
	// 区分検索
	public class KensakuModelKbn : IKensaku
	{
		protected HeaderKensakuKbn _header = new HeaderKensakuKbn();

		#region プロパティ

		/// <summary>
		/// kbtype
		/// </summary>
		public string KbnType 
		{ 
			get; 
			set; 
		}

		#endregion

		#region IdenpyoKensaku メンバ

		/// <summary>
		/// ユーザコントロールの名称
		/// </summary>
		public string Text
		{
			get
			{
				return "区分検索";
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
			// kbtype
			_header.textBoxKbnType.Text = KbnType;
		}

		/// <summary>
		/// 検索結果明細レイアウト初期化
		/// </summary>
		/// <param name="dv"></param>
		public void InitMeisai(DataGridView dv)
		{
			KensakuModelCommon.ClearGridRowColumn(dv);

			//区分CD
			dv.Columns.Add("ColKbnCd", "区分CD");
			dv.Columns["ColKbnCd"].DataPropertyName = "kbcd";

			// 名称
			dv.Columns.Add("ColMeisho", "名称");
			dv.Columns["ColMeisho"].DataPropertyName = "hyojimei";

			KensakuModelCommon.SetGridStyle(dv);

			// Detaching first means repeated InitMeisai calls on one grid still leave a single
			// KeyPress handler.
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
			DataTable dt = db.ExecuteQuery("KubunMaster.GetKubunTyp", param);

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
			// Only SelectedRows[0] is copied. DataBoundItem is a DataRowView because the grid is
			// bound to a DataTable, and ImportRow puts a copy of its row into the cloned, empty
			// table.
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
			// The type is sent as trimmed text with no % wildcards around it, so input ' 01 ' is
			// passed as '01' and is not widened to a partial match.
			param.Add("kbtype", _header.textBoxKbnType.Text.Trim());

			return param;
		}
		#endregion
	}
}
