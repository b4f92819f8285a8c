/*
 * A batch header with a period and a processing date. The constructor presets the period start,
 * and KikanParam passes the period to callers as a parameter dictionary keyed datefr and dateto.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 一括処理のヘッダ: 期間 (受注日・発注日・見積日など、見出しはモデルが付ける) と処理日、実行ボタン
    /// </summary>
    public partial class HeaderIkkatsuKikan : UserControl
    {
        public HeaderIkkatsuKikan()
        {
            InitializeComponent();
            // The start defaults to the first day of the previous month, so any day in January
            // gives December 1 of the prior year.
            dateTimePickerFr.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);
        }

        /// <summary>期間のパラメータ datefr, dateto</summary>
        public Dictionary<string, object> KikanParam()
        {
            // .Date drops the time of day, so both bounds reach callers at midnight.
            return new Dictionary<string, object> { { "datefr", dateTimePickerFr.Value.Date }, { "dateto", dateTimePickerTo.Value.Date } };
        }
    }
}
