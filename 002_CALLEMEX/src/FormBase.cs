/*
 * Base form that shows the terminal name, the login user and the current time in a status bar,
 * using CommonInfo. Derived forms must assign the status bar labels before calling
 * UpdateStatusBar. The first call starts a one-second timer that keeps the time label current
 * until the form is disposed.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// メイン画面の基底フォーム（ステータスバー：端末名・ログインユーザー・日時）
    /// </summary>
    public class FormBase : Form
    {
        #region プロパティ

        /// <summary> ステータスバー </summary>
        protected StatusStrip StatusBar { get; set; }

        /// <summary> 端末名 </summary>
        protected ToolStripStatusLabel StatusBarTanmatsumei { get; set; }

        /// <summary> ログインユーザー </summary>
        protected ToolStripStatusLabel StatusBarLoginUser { get; set; }

        /// <summary> 日時 </summary>
        protected ToolStripStatusLabel StatusBarJikoku { get; set; }

        #endregion

        /// <summary> 日時更新用タイマー </summary>
        private Timer _timerJikoku;

        #region メソッド

        /// <summary>
        /// ステータスバー表示更新（以後、日時はタイマーで更新する）
        /// </summary>
        protected void UpdateStatusBar()
        {
            CommonInfo c = CommonInfo.GetInstance();
            this.StatusBarTanmatsumei.Text = c.Tanmatsumei;
            // The user name is shown only when a login row exists; before login the label is
            // blank.
            this.StatusBarLoginUser.Text = c.LoginUserDr == null ? string.Empty : c.LoginUserMei;
            this.UpdateJikoku();

            // The timer is created only once, so later calls refresh the text without stacking
            // extra Tick handlers.
            if (this._timerJikoku == null)
            {
                this._timerJikoku = new Timer { Interval = 1000 };
                this._timerJikoku.Tick += (sender, e) => this.UpdateJikoku();
                this._timerJikoku.Start();
            }
        }

        /// <summary>
        /// 日時表示
        /// </summary>
        private void UpdateJikoku()
        {
            // Japanese culture makes ddd print the Japanese weekday abbreviation, for example (月)
            // on a Monday. The format shows only minutes, so the one-second tick updates the label
            // within a second of each minute change.
            this.StatusBarJikoku.Text = DateTime.Now.ToString("yyyy/MM/dd(ddd) HH:mm", CultureInfo.GetCultureInfo("ja-JP"));
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is disposed so it no longer fires after the form is gone.
            if (disposing && this._timerJikoku != null)
            {
                this._timerJikoku.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
