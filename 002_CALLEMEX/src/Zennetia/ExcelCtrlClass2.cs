/*
 * Wraps one Excel Application instance, created with the object, and at most one open workbook
 * held in m_oWBook. Open hides Excel and replaces any book already open. SaveAsPdf and the
 * PrintOut overloads act on that book, so Open must come first. Close drops the book; Quit ends
 * Excel for good, after which no other call can be made on the object. The finalizer closes an
 * open book without saving.
 */
using Microsoft.Office.Interop.Excel;
using System;

namespace Zennetia
{
    public class ExcelCtrlClass2
    {
        // Excel文書
        Microsoft.Office.Interop.Excel.Workbook m_oWBook = null;
        /// <summary>
        /// Created in the field initializer, so constructing the class starts an Excel instance
        /// through COM even if nothing is ever opened.
        /// </summary>
        Microsoft.Office.Interop.Excel.Application m_oXls = new Microsoft.Office.Interop.Excel.Application();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExcelCtrlClass2()
        {
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~ExcelCtrlClass2()
        {
            // Runs on the finalizer thread; an open book is closed without saving, but Excel
            // itself is not quit here.
            if (isOpened() == true)
            {
                Close(false);
            }
        }

        /// <summary>
        /// 指定したパスでPDFに保存
        /// </summary>
        /// <param name="path">保存路パス</param>
        public void SaveAsPdf(string path)
        {
            // Throws NullReferenceException if no book is open; otherwise publishes the whole
            // workbook to path.
            m_oWBook.ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, // 出力フォーマットタイプ
                                         path,                        // ファイルパス
                                         XlFixedFormatQuality.xlQualityStandard, // 出力品質
                                         false,             // ドキュメントプロパティを含めるかどうか
                                         false,
                                         Type.Missing,      // 印刷範囲開始ページ（未指定）
                                         Type.Missing,      // 印刷範囲終了ページ（未指定）
                                         true,              // 出力後にファイルを開く
                                         Type.Missing);
        }

        /// <summary>
        /// 印刷（インデックス指定）
        /// </summary>
        /// <param name="seetIdx">インデックス</param>
        public void PrintOut(int seetIdx)
        {
            ((Worksheet)m_oWBook.Sheets[seetIdx]).PrintOut(1, Type.Missing, 1, false, m_oXls.ActivePrinter, Type.Missing, Type.Missing, Type.Missing);
        }

        /// <summary>
        /// 印刷（シート名指定）
        /// </summary>
        /// <param name="sheetName">シート名</param>
        public void PrintOut(string sheetName)
        {
            ((Worksheet)m_oWBook.Sheets[sheetName]).PrintOut(1, 1, 1, false, m_oXls.ActivePrinter, Type.Missing, Type.Missing, Type.Missing);
        }

        /// <summary>
        /// 印刷（シートのインデックス、印刷ページ数指定）
        /// </summary>
        /// <param name="seetIdx">インデックス</param>
        /// <param name="lastPage">印刷ページ数</param>
        public void PrintOut(int seetIdx, int lastPage)
        {
            ((Worksheet)m_oWBook.Sheets[seetIdx]).PrintOut(1, lastPage, 1, false, m_oXls.ActivePrinter, Type.Missing, Type.Missing, Type.Missing);
        }

        /// <summary>
        /// ExcelブックをOpenする
        /// </summary>
        /// <param name="filepath">Excelファイルパス</param>
        public void Open(string filepath)
        {
            // Excelを表示しない
            m_oXls.Visible = false;

            // ユーザー操作を無効にする
            m_oXls.UserControl = false;

            // Open前にBookが開かれている場合は閉じる
            if (isOpened() == true)
            {
                // Any previous book is discarded without saving.
                Close(false);
            }

            // Openする
            m_oWBook = m_oXls.Workbooks.Open(filepath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
        }

        /// <summary>
        /// Bookを閉じる
        /// </summary>
        /// <param name="enaSave">保存有無(true:new, false:存在しないとき保存しない)</param>
        public void Close(bool enaSave)
        {
            // Bookがopenしていない時は処理しない
            if (isOpened() == false)
            {
                return;
            }

            // Any exception from closing or releasing is swallowed, and m_oWBook is cleared
            // anyway, so isOpened returns false afterwards.
            try
            {
                // With true, SaveChanges is passed as true, so changes are written without a
                // prompt.
                if (enaSave == true)
                {
                    // 保存する
                    m_oWBook.Close(true, Type.Missing, Type.Missing);
                }
                else
                {
                    // 保存しない
                    m_oWBook.Close(false, false, Type.Missing);
                    // Releasing the COM reference here lets Excel free the closed book.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_oWBook);
                }
            }
            catch
            {
            }

            m_oWBook = null;
        }

        /// <summary>
        /// Excelを閉じます
        /// </summary>
        public void Quit()
        {
            // After Quit, m_oXls is null, so Open, PrintOut and a second Quit on this object
            // throw.
            m_oXls.Quit();
            if (System.Runtime.InteropServices.Marshal.IsComObject(m_oXls))
                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_oXls);
            m_oXls = null;
            // Forcing a collection lets the runtime reclaim COM wrappers that are no longer
            // referenced.
            GC.Collect();
        }

        /// <summary>
        /// ExcelファイルがオープンしていればTrue
        /// </summary>
        /// <returns></returns>
        public bool isOpened()
        {
            // Open state is tracked only by this field, not by asking Excel.
            return m_oWBook != null;
        }
    }
}
