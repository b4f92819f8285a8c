using System;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 帳票モデル共通（機能コード・画面名・ヘッダ）
    /// </summary>
    /// <typeparam name="THeader">ヘッダコントロール</typeparam>
    public abstract class ReportModelBase<THeader> : IReport where THeader : UserControl, new()
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        protected THeader _header = new THeader();

        private readonly string _kinoCd;

        private readonly string _title;

        protected ReportModelBase(string kinoCd, string title)
        {
            this._kinoCd = kinoCd;
            this._title = title;
        }

        //------------------------------
        // 機能コード
        //------------------------------
        public string GetKinoCd()
        {
            return this._kinoCd;
        }

        //------------------------------
        // 画面名
        //------------------------------
        public string Title
        {
            get
            {
                return this._title;
            }
        }

        //------------------------------
        // ヘッダレイアウト
        //------------------------------
        public UserControl GetHeaderLayout()
        {
            return this._header;
        }

        /// <summary>
        /// ヘッダ情報の初期化
        /// </summary>
        public virtual void InitHeader()
        {
        }

        /// <summary>
        /// 明細グリッドビュー初期化
        /// </summary>
        public virtual void InitMeisai(DataGridView dv)
        {
            throw new NotImplementedException(this.Title + ": 帳票は未実装");
        }

        /// <summary>
        /// データ取得
        /// </summary>
        public virtual DataTable GetData()
        {
            throw new NotImplementedException(this.Title + ": 帳票は未実装");
        }
    }
}
