// Stands in for Microsoft Office's Excel COM interop (Microsoft.Office.Interop.Excel), which does
// not exist on this platform. It holds only the members Zennetia.ExcelCtrlClass2 calls.
// PDF export is handed to LibreOffice (soffice --headless --convert-to pdf) where it is installed;
// printing reaches no device.
using System;
using System.Diagnostics;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFixedFormatType
    {
        xlTypePDF = 0,
        xlTypeXPS = 1,
    }

    public enum XlFixedFormatQuality
    {
        xlQualityStandard = 0,
        xlQualityMinimum = 1,
    }

    public class Application
    {
        public bool Visible { get; set; }

        public bool UserControl { get; set; }

        public string ActivePrinter { get { return string.Empty; } }

        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>
        /// Every argument but Filename is ignored here, unlike Excel, which applies ReadOnly,
        /// Password and the other open options.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            if (!File.Exists(Filename))
            {
                throw new FileNotFoundException(Filename);
            }
            return new Workbook(Path.GetFullPath(Filename));
        }
    }

    public class Workbook
    {
        public string FullName { get; }

        public Sheets Sheets { get; } = new Sheets();

        public Workbook(string fullName)
        {
            FullName = fullName;
        }

        /// <summary>
        /// ブックをPDFに変換する (LibreOffice で変換し、指定のファイル名へ移動)
        /// </summary>
        public void ExportAsFixedFormat(XlFixedFormatType Type, object Filename, object Quality, object IncludeDocProperties,
            object IgnorePrintAreas, object From, object To, object OpenAfterPublish, object FixedFormatExtClassPtr)
        {
            // Type, Quality, From, To and the other options are ignored and the result is always a
            // PDF, unlike Excel, which writes XPS for xlTypeXPS.
            string outPath = Path.GetFullPath((string)Filename);
            string workDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(workDir);
            try
            {
                var psi = new ProcessStartInfo("soffice",
                    string.Format("--headless --convert-to pdf --outdir \"{0}\" \"{1}\"", workDir, FullName))
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                };
                Process process;
                try
                {
                    process = Process.Start(psi);
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    throw new InvalidOperationException("PDF出力には LibreOffice (soffice) が必要です。", ex);
                }
                process.WaitForExit();

                string pdf = Path.Combine(workDir, Path.GetFileNameWithoutExtension(FullName) + ".pdf");
                if (process.ExitCode != 0 || !File.Exists(pdf))
                {
                    throw new IOException(string.Format("PDFに変換できませんでした。({0})", FullName));
                }
                if (File.Exists(outPath))
                {
                    File.Delete(outPath);
                }
                File.Move(pdf, outPath);
            }
            finally
            {
                Directory.Delete(workDir, true);
            }

            if (OpenAfterPublish is bool open && open)
            {
                Process.Start(new ProcessStartInfo(outPath) { UseShellExecute = true });
            }
        }

        /// <summary>
        /// Nothing happens here, unlike Excel, which closes the workbook and saves it when
        /// SaveChanges is true.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }
    }

    public class Sheets
    {
        /// <summary>インデックス(1から)またはシート名で指定したシート</summary>
        public object this[object Index]
        {
            // Any index or name gives a new Worksheet here, unlike Excel, which raises an error
            // for a sheet that does not exist.
            get { return new Worksheet(); }
        }
    }

    public class Worksheet
    {
        /// <summary>印刷 (出力先のプリンタはない)</summary>
        public void PrintOut(object From, object To, object Copies, object Preview, object ActivePrinter,
            object PrintToFile, object Collate, object PrToFileName)
        {
        }
    }
}
