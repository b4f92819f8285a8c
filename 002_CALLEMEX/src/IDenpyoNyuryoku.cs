/*
 * Declares the contract for an input screen that supplies a header control and grid setup, moves
 * header and detail rows in and out as DataTables, and returns DataSets from its update and delete
 * operations.
 */
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    public interface IDenpyoNyuryoku
    {
        string GetKinoCd();

        string Title { get; }

        UserControl GetDenpyoHeaderLayout();

        void InitHeader();

        void InitMeisai(DataGridView dv);

        DataTable GetHeaderData();

        void SetHeaderData(DataTable srcDt);

        DataTable GetMeisaiData();

        void SetMeisaiData(DataTable srcDt);

        void SetCodeHokan(DataTable denpyoMapDt, DataTable meisaiMapDt, DataTable hinmokuDt, bool forceComplete);

        void CalcKingaku();

        void DispError(DataTable errDt);

        void DispAlert(DataTable srcHinmokuDt, DataTable altDt);

        /// <summary>
        /// Returns both totals through out parameters, so every implementation must assign each one
        /// before returning.
        /// </summary>
        void GetKingakuGokei(out decimal zeinukiKingaku, out decimal shohizeiKingaku);

        decimal GetDenpyoNo();

        string GetTokuisakiCd();

        string GetTorihikisakiCd();

        DataSet UpdateDenpyo();

        DataSet DeleteDenpyo();

        void LoadShiteiDenpyo(decimal denpyoNo);
    }
}
