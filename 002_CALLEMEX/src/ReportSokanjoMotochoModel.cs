/*
 * Sets only a report code and title; everything else is inherited from ReportMotochoModelBase
 * unchanged.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 総勘定元帳: 勘定科目ごとの繰越と期間の仕訳、残高
    /// </summary>
    public class ReportSokanjoMotochoModel : ReportMotochoModelBase
    {
        public ReportSokanjoMotochoModel() : base("L000000003", "総勘定元帳")
        {
        }
    }
}
