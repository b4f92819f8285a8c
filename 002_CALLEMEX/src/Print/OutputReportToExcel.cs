/*
 * Fills an Excel template workbook with one slip row and its detail rows, then saves the result as
 * a new .xlsx file. The template carries its own layout: numeric paging settings, field-to-cell
 * maps and group break keys are read from its 'detail', 'header' and 'group' sheets. The numbers
 * are kept in instance fields that every paging and counting method reads, so GetDetailParam must
 * run on the loaded workbook before any of them. OutputExcel first dry-runs the rows through
 * GetGroupRowCount to get a page count, then fills either the single 'firstonly' sheet or a
 * stacked multi-page sheet built from the 'first', 'second' and 'last' sheets. WriteMeisai drives
 * both the dry run and the real output by calling header, detail and footer callbacks in
 * group-break order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using System.Windows.Forms;

namespace CALLEMEX.Print
{
    /// <summary>
    /// Excelによる帳票出力クラス（Excelテンプレートから出力）
    /// </summary>
    /// <remarks>
    /// Excelテンプレートから帳票を出力するクラスです。
    /// </remarks>
    public class OutputReportToExcel
    {
        /// <summary>
        /// 帳票テンプレートファイルの格納フォルダ名
        /// </summary>
        public const string ChohyoTemplateDir = @"template";

        /// <summary>
        /// 帳票1行単位数
        /// </summary>
        protected int _gyounit;
        /// <summary>
        /// 明細1行目位置
        /// </summary>
        protected int _firstgyooffset;
        /// <summary>
        /// 1ページのみの出力可能な明細行数
        /// </summary>
        protected int _firstonlygyonum;
        /// <summary>
        /// 1ページ目の1行数
        /// </summary>
        protected int _firstgyonum;
        /// <summary>
        /// 2ページ目以降の明細1行目位置
        /// </summary>
        protected int _secondgyooffset;
        /// <summary>
        /// 2ページ目以降の1行数
        /// </summary>
        protected int _secondgyonum;
        /// <summary>
        /// 最終ページの明細1行目位置
        /// </summary>
        protected int _lastgyooffset;
        /// <summary>
        /// 最終ページの行数
        /// </summary>
        protected int _lastgyonum;

        /// <summary>
        /// Excelテンプレートから帳票出力します
        /// </summary>
        /// <param name="templateFileName">Excelテンプレート名</param>
        /// <param name="chohyoKb">帳票を判別する区分</param>
        /// <param name="denpyoDr">伝票情報１行分のDatarow</param>
        /// <param name="meisaiDt">明細情報複数行分のDataTable</param>
        /// <param name="outFilePath">出力したExcelファイルのパス配列</param>
        /// <param name="forceFileName">出力Excelファイル名を固定する場合に指定（外部呼び出し用）</param>
        public void OutputExcel(string templateFileName, CommonDbFunc.EnumChohyoKb chohyoKb, DataRow denpyoDr, DataTable meisaiDt, out string outFilePath,string forceFileName = "")
        {
            CommonInfo cmnInfo = CommonInfo.GetInstance();

            //帳票KBより帳票名を取得
            DataTable dt = CommonDbFunc.GetKbnTypeCd("CHOHYOKB", Convert.ToInt32(chohyoKb).ToString());

            //テンプレートファイルパスを取得(実行モジュールパス + "\Template" + テンプレートファイル名)
            String moduleDir = Path.GetDirectoryName(Application.ExecutablePath);
            // The template is looked up in the "template" folder next to the running executable,
            // not in the current directory, so it resolves the same way whatever folder the
            // process was started from.
            String templateFilePath = Path.Combine(Path.Combine(moduleDir, ChohyoTemplateDir), templateFileName);

            // The report name is the kbmei of the first code row found for this report kind; when
            // the lookup returns no rows the generic name "帳票" is used. This name becomes the
            // sheet name and the prefix of the output file name.
            String chohyoName = dt.Rows.Count > 0 ? dt.Rows[0]["kbmei"].ToString() : "帳票";

            // The template is only opened for reading and loaded into memory; the workbook is
            // saved to a different path, so the template file itself is never changed.
            using (FileStream baseTemplateStrage = File.OpenRead(templateFilePath))
            {
                using (XLWorkbook basePkg = new XLWorkbook(baseTemplateStrage)) 
                {
                    // Loads the eight layout numbers into the instance fields. This must come
                    // before GetGroupRowCount and the page writers, which all compute row
                    // positions from these fields.
                    GetDetailParam(basePkg);

                    for (int i = meisaiDt.Rows.Count -1; i >= 0;i--)
                    {
                        if (!meisaiDt.Columns.Contains("meisaikb"))
                        {
                            break;
                        }
                        if (!CommonFuncs.IsNull(meisaiDt.Rows[i]["meisaikb"]))
                        {
                                break;
                        }
                    }

                    // One map per group level 0 to 4; level 0 holds the footer fields written
                    // after the last detail row, and levels 1 to 4 pair with the break keys read
                    // next.
                    List<Dictionary<string, GroupMapInfo>> groupMapDict = GetGroupPageMap(basePkg);
                    // Always five entries: index 0 is blank because level 0 never breaks, and
                    // indexes 1 to 4 name the detail column whose change starts a new group at
                    // that level.
                    List<string> breakKey = GetGroupBreakKey(basePkg);
                    // Dry-runs every detail row through the same header, detail and footer
                    // sequence the writers use, returning 1 when everything fits the single-page
                    // layout and otherwise the number of pages to produce.
                    int gyocnt = GetGroupRowCount(meisaiDt, breakKey, groupMapDict);

                    // A result of 1 selects the 'firstonly' layout. Any larger count, even 2 for
                    // output that barely misses the single-page limit, goes through the first page
                    // plus last page path.
                    if (gyocnt == 1)
                    {
                        OutFirstPgOnly(basePkg, denpyoDr, meisaiDt, chohyoName, breakKey, groupMapDict);
                    }
                    else
                    {
                        // The page count is passed on so the multi-page writer knows which page
                        // must use the 'last' template sheet and its fixed items.
                        OutMultPg(basePkg, denpyoDr, meisaiDt, chohyoName, breakKey, groupMapDict, gyocnt);
                    }

                    //パスを結合してファイル名を作る
                    var outputDir = cmnInfo.ChohyoOutDir;
                    // A blank configured output folder falls back to a "帳票出力" folder beside the
                    // executable, which is created when missing. A configured folder is used as
                    // given and is not created here.
                    if (string.IsNullOrWhiteSpace(outputDir))
                    {
                        outputDir = Path.Combine(moduleDir, "帳票出力");
                        if (!Directory.Exists(outputDir))
                        {
                            Directory.CreateDirectory(outputDir);
                        }
                    }
                    // The timestamp goes down to the second, so two runs of the same report within
                    // one second produce the same name, and the second save replaces the first
                    // because the stream uses FileMode.Create.
                    string fileName = $"{chohyoName}_{DateTime.Now:yyyyMMdd_HHmmss}.xlsx";
                    // A non-blank forced file name replaces the generated name completely,
                    // including the .xlsx extension, so callers must supply the extension
                    // themselves.
                    if (!string.IsNullOrWhiteSpace(forceFileName))
                    {
                        fileName = forceFileName;
                    }
                    var filePath = Path.Combine(outputDir, fileName);

                    // FileMode.Create overwrites an existing file of the same name instead of
                    // failing.
                    using (FileStream strage = new FileStream(filePath, FileMode.Create))
                    {
                        //ストリームにファイルを保存する
                        basePkg.SaveAs(strage);
                    }

                    basePkg.Dispose();

                    // The out parameter is only assigned after a successful save; any exception
                    // before this point leaves the caller with no path.
                    outFilePath = filePath;
                }
            }
        }

        /// <summary>
        /// Excelテンプレートから帳票出力します（一括出力用）
        /// </summary>
        /// <param name="templateFileName">Excelテンプレート名</param>
        /// <param name="chohyoKb">帳票を判別する区分</param>
        /// <param name="denpyoDr">伝票情報１行分のDatarow</param>
        /// <param name="meisaiDt">明細情報複数行分のDataTable</param>
        /// <param name="outFilePath">出力したExcelファイルのパス配列</param>
        /// <param name="forceFileName">出力Excelファイル名を固定する場合に指定（外部呼び出し用）</param>
        public void OutputExcelLump(string templateFileName, CommonDbFunc.EnumChohyoKb chohyoKb, DataRow denpyoDr, DataTable meisaiDt, out string outFilePath, string forceFileName = "")
        {
            // Batch variant: it fills the 'firstonly' sheet only, with no paging, group headers or
            // footers, and writes each mapped detail column as one contiguous block.
            CommonInfo cmnInfo = CommonInfo.GetInstance();

            //帳票KBより帳票名を取得
            DataTable chodt = CommonDbFunc.GetKbnTypeCd("CHOHYOKB", Convert.ToInt32(chohyoKb).ToString());

            //テンプレートファイルパスを取得(実行モジュールパス + "\Template" + テンプレートファイル名)
            string moduleDir = Path.GetDirectoryName(Application.ExecutablePath);
            string templateFilePath = Path.Combine(Path.Combine(moduleDir, ChohyoTemplateDir), templateFileName);

            string chohyoName = chodt.Rows.Count > 0 ? chodt.Rows[0]["kbmei"].ToString() : "帳票";

            using (FileStream baseTemplateStrage = File.OpenRead(templateFilePath))
            {
                using (XLWorkbook basePkg = new XLWorkbook(baseTemplateStrage))
                {
                    GetDetailParam(basePkg);
                    // All data in this variant goes onto the 'firstonly' sheet, whatever the
                    // number of detail rows.
                    IXLWorksheet dstWksheet = basePkg.Worksheet("firstonly");

                    //固定項目
                    Dictionary<string, HeaderMapInfo> fixedMapDict = GetFirstOnlyPageMap(basePkg);
                    // Each header field may map to two cells (Addr0 and Addr1); each non-blank
                    // address receives the same slip value.
                    foreach (string key in fixedMapDict.Keys)
                    {
                        string addr = fixedMapDict[key].Addr0;

                        if (!string.IsNullOrEmpty(addr))
                        {
                            // For string values a cell that has no number format of its own is
                            // switched to text format "@"; a format already set in the template is
                            // kept, so styled cells are not overwritten.
                            if (denpyoDr[key].GetType() == typeof(string))
                            {
                                if (string.IsNullOrEmpty(dstWksheet.Cell(addr).Style.NumberFormat.Format))
                                {
                                    dstWksheet.Cell(addr).Style.NumberFormat.Format = "@";
                                }
                            }
                            // Indexing denpyoDr by the map key requires the slip row to contain a
                            // column for every field listed in the header sheet; a missing column
                            // makes the indexer throw.
                            dstWksheet.Cell(addr).Value = XLCellValue.FromObject(denpyoDr[key]);
                        }

                        // Same handling for the optional second address of the field.
                        addr = fixedMapDict[key].Addr1;

                        if (!string.IsNullOrEmpty(addr))
                        {
                            if (denpyoDr[key].GetType() == typeof(string))
                            {
                                if (string.IsNullOrEmpty(dstWksheet.Cell(addr).Style.NumberFormat.Format))
                                {
                                    dstWksheet.Cell(addr).Style.NumberFormat.Format = "@";
                                }
                            }
                            dstWksheet.Cell(addr).Value = XLCellValue.FromObject(denpyoDr[key]);
                        }
                    }

                    //明細
                    Dictionary<string, MeisaiMapInfo> detailMapDict = GetDetailMap(basePkg);
                    // Only detail table columns that also appear in the detail map are written;
                    // other columns are skipped.
                    foreach (DataColumn col in meisaiDt.Columns)
                    {
                        if (!detailMapDict.ContainsKey(col.ColumnName))
                        {
                            continue;
                        }
                        MeisaiMapInfo meisaiMapData = detailMapDict[col.ColumnName];
                        // InsertData writes the column's values downward, one per sheet row,
                        // starting at the first detail row. The map's RowIdx and the row unit are
                        // not applied here, so the detail rows land on consecutive sheet rows.
                        dstWksheet.Cell(_firstgyooffset,meisaiMapData.ColIdx).InsertData(meisaiDt.AsEnumerable().Select(x => x[col.ColumnName]));
                    }

                    //パスを結合してファイル名を作る
                    string outputDir = cmnInfo.ChohyoOutDir;
                    // Output folder and file naming follow the same rules as OutputExcel. Unlike
                    // OutputExcel, no template sheets are deleted before saving, so the saved
                    // workbook keeps them.
                    if (string.IsNullOrWhiteSpace(outputDir))
                    {
                        outputDir = Path.Combine(moduleDir, "帳票出力");
                        if (!Directory.Exists(outputDir))
                        {
                            Directory.CreateDirectory(outputDir);
                        }
                    }
                    string fileName = $"{chohyoName}_{DateTime.Now:yyyyMMdd_HHmmss}.xlsx";
                    if (!string.IsNullOrWhiteSpace(forceFileName))
                    {
                        fileName = forceFileName;
                    }
                    var filePath = Path.Combine(outputDir, fileName);

                    using (FileStream strage = new FileStream(filePath, FileMode.Create))
                    {
                        //ストリームにファイルを保存する
                        basePkg.SaveAs(strage);
                    }

                    basePkg.Dispose();

                    outFilePath = filePath;
                }
            }
        }

        /// <summary>
        /// １ページのみの帳票を出力します
        /// </summary>
        /// <param name="basePkg">テンプレートファイル情報</param>
        /// <param name="denpyoDr">伝票データ</param>
        /// <param name="meisaiDt">明細データ</param>
        /// <param name="chohyomei">帳票名</param>
        /// <param name="groupBreakKey">ブレークするグループのキー</param>
        /// <param name="groupMapDict">グループの情報一覧</param>
        protected void OutFirstPgOnly(XLWorkbook basePkg, DataRow denpyoDr, DataTable meisaiDt, string chohyomei, List<string> groupBreakKey, List<Dictionary<string, GroupMapInfo>> groupMapDict)
        {
            // Single-page output. Slip values and detail rows are written straight into the
            // 'firstonly' template sheet. All other template sheets are then deleted, and this
            // sheet is renamed to the report name.
            IXLWorksheet wksheet = basePkg.Worksheet("firstonly");

            // The first-only map comes from columns B and C of the header sheet.
            Dictionary<string, HeaderMapInfo> firstMapDict = GetFirstOnlyPageMap(basePkg);
            foreach (string key in firstMapDict.Keys)
            {
                string addr = firstMapDict[key].Addr0;

                if (!string.IsNullOrEmpty(addr))
                {
                    // For string values a cell with no number format is switched to text format
                    // "@"; a format already set in the template is kept.
                    if (denpyoDr[key].GetType() == typeof(string))
                    {
                        if (string.IsNullOrEmpty(wksheet.Cell(addr).Style.NumberFormat.Format))
                        {
                            wksheet.Cell(addr).Style.NumberFormat.Format = "@";
                        }
                    }
                    wksheet.Cell(addr).Value = XLCellValue.FromObject(denpyoDr[key]);
                }

                addr = firstMapDict[key].Addr1;

                if (!string.IsNullOrEmpty(addr))
                {
                    if (denpyoDr[key].GetType() == typeof(string))
                    {
                        if (string.IsNullOrEmpty(wksheet.Cell(addr).Style.NumberFormat.Format))
                        {
                            wksheet.Cell(addr).Style.NumberFormat.Format = "@";
                        }
                    }
                    wksheet.Cell(addr).Value = XLCellValue.FromObject(denpyoDr[key]);
                }
            }

            // Field name to cell position within one row unit, read from the detail sheet.
            Dictionary<string, MeisaiMapInfo> detailMapDict = GetDetailMap(basePkg);

            // headerCol is built alongside footerCol, but only footerCol is passed on. WriteMeisai
            // uses it to skip group levels that have no footer fields.
            List<IEnumerable<string>> headerCol = new List<IEnumerable<string>>();
            List<IEnumerable<string>> footerCol = new List<IEnumerable<string>>();
            for (int i = 0; i < groupMapDict.Count(); i++)
            {
                IEnumerable<string> tmpCols = groupMapDict[i].Values.Where(x => !string.IsNullOrWhiteSpace(x.HeaderColumn)).Select(x => x.FieldName);
                headerCol.Add(tmpCols);
                tmpCols = groupMapDict[i].Values.Where(x => !string.IsNullOrWhiteSpace(x.FooterColumn)).Select(x => x.FieldName);
                footerCol.Add(tmpCols);
            }

            // Row cursor on the sheet. Each callback writes relative to it and then moves it down
            // by one row unit, so headers, details and footers share one running position.
            int curRowIdx = _firstgyooffset;
            DataRow backDr = null;
            foreach (DataRow curDr in meisaiDt.Rows)
            {
                // isLastRow compares the row reference with the table's last row, so it is true
                // only for the final detail row; that is what makes WriteMeisai close every open
                // group after it.
                WriteMeisai(curDr ,backDr,groupBreakKey, footerCol, curDr == meisaiDt.AsEnumerable().Last(),
                    (grpNo, cDr, bDr ,isLastRow) =>
                    {
                        foreach (var headerMapData in groupMapDict[grpNo].Values)
                        {
                            if (!string.IsNullOrWhiteSpace(headerMapData.HeaderColumn))
                            {
                                // Header cells are placed at the cursor plus the configured row
                                // offset minus one, in the configured column letter. Example:
                                // cursor 10 and HeaderRowIdx 2 write to row 11.
                                wksheet.Cell(curRowIdx + headerMapData.HeaderRowIdx - 1, headerMapData.HeaderColumn).Value = XLCellValue.FromObject(cDr[headerMapData.FieldName]);
                            }
                        }
                        // A group header takes a whole row unit even when it fills only part of
                        // it.
                        curRowIdx += _gyounit;
                    },
                    (grpNo, cDr, bdr, isLastRow) =>
                    {
                        foreach (string key in detailMapDict.Keys)
                        {
                            MeisaiMapInfo meisaiMapData = detailMapDict[key];
                            // The detail cell row is the cursor plus RowIdx minus one, so with a
                            // unit of 2, RowIdx 1 and 2 put fields on the first and second lines
                            // of the unit.
                            wksheet.Cell(curRowIdx + meisaiMapData.RowIdx - 1, meisaiMapData.ColIdx).Value = XLCellValue.FromObject(cDr[key]);
                        }
                        curRowIdx += _gyounit;
                    },
                    (grpNo, cDr, bDr, isLastRow) =>
                    {
                        foreach (var footerMapData in groupMapDict[grpNo].Values)
                        {
                            if (!string.IsNullOrWhiteSpace(footerMapData.FooterColumn))
                            {
                                // When a footer closes a group, WriteMeisai passes the previous
                                // row as cDr, so the footer shows the values of the group's last
                                // row, not the row that started the next group.
                                wksheet.Cell(curRowIdx + footerMapData.FooterRowIdx - 1, footerMapData.FooterColumn).Value = XLCellValue.FromObject(cDr[footerMapData.FieldName]);
                            }
                        }
                        curRowIdx += _gyounit;
                    }
                );
                backDr = curDr;
            }

            // Only 'firstonly' is kept. The remaining template sheets are removed so the saved
            // file holds just the filled report, which is then renamed to the report name.
            basePkg.Worksheets.Delete("first");
            basePkg.Worksheets.Delete("second");
            basePkg.Worksheets.Delete("last");
            basePkg.Worksheets.Delete("header");
            basePkg.Worksheets.Delete("detail");
            basePkg.Worksheets.Delete("group");

            //シート名を帳票名にする
            wksheet.Name = chohyomei;
        }

        /// <summary>
        /// 複数ページ（前頁、中間頁、最終頁がある場合）の帳票を出力します
        /// </summary>
        /// <param name="basePkg">テンプレートファイル情報</param>
        /// <param name="denpyoDr">伝票データ</param>
        /// <param name="meisaiDt">明細データ</param>
        /// <param name="chohyomei">帳票名</param>
        /// <param name="groupBreakKey">ブレークするグループのキー</param>
        /// <param name="groupMapDict">グループの情報一覧</param>
        /// <param name="pageCnt">出力先のページ数</param>
        protected void OutMultPg(XLWorkbook basePkg, DataRow denpyoDr, DataTable meisaiDt, string chohyomei, List<string> groupBreakKey, List<Dictionary<string, GroupMapInfo>> groupMapDict,int pageCnt)
        {
            // The output sheet starts as a copy of the 'first' template, so its sheet settings
            // come from that template. Its cells are then overwritten as each finished page is
            // pasted in, beginning at row 1.
            IXLWorksheet wksheet = basePkg.Worksheet("first").CopyTo(chohyomei);
            // meisaist is the template sheet currently being filled: 'first' here, later 'second'
            // for middle pages and 'last' for the final one. Each page is completed on the
            // template and only then copied to the output sheet.
            IXLWorksheet meisaist = basePkg.Worksheet("first");

            var detailMapDict = GetDetailMap(basePkg);

            // Row on the output sheet where the next page will be pasted; KaiPage returns the
            // updated value after each paste.
            int lastRowIdx = 1;
            // Row cursor on the current template sheet; it restarts at a page's first detail row
            // after every page break.
            int curRowIdx = _firstgyooffset;
            int curPage = 1;
            DataRow backDr = null;

            //グループキーの見出しと改行の情報
            List<IEnumerable<string>> headerCol = new List<IEnumerable<string>>();
            List<IEnumerable<string>> footerCol = new List<IEnumerable<string>>();
            for (int i = 0; i < groupMapDict.Count(); i++)
            {
                IEnumerable<string> tmpCols = groupMapDict[i].Values.Where(x => !string.IsNullOrWhiteSpace(x.HeaderColumn)).Select(x => x.FieldName);
                headerCol.Add(tmpCols);
                tmpCols = groupMapDict[i].Values.Where(x => !string.IsNullOrWhiteSpace(x.FooterColumn)).Select(x => x.FieldName);
                footerCol.Add(tmpCols);
            }

            foreach (DataRow driDr in meisaiDt.Rows)
            {
                // The three callbacks share curRowIdx, curPage, meisaist and lastRowIdx, so a page
                // break triggered inside any one of them changes where the others write next.
                WriteMeisai(driDr, backDr, groupBreakKey, footerCol, driDr == meisaiDt.AsEnumerable().Last(),
                    (grpNo, cDr,bDr,isLastRow) =>
                    {
                        // A page break happens when the next row unit would end past the page's
                        // detail area. Example: offset 10, unit 2, 3 rows per page. Units are
                        // written at rows 10, 12 and 14, and at cursor 16 the test 18 > 16
                        // triggers the break. Every page after the first is measured with the
                        // 'second' layout values.
                        if (
                            (curPage == 1 && curRowIdx + _gyounit > _firstgyooffset + _gyounit * (_firstgyonum ))
                            || (curPage > 1 && curRowIdx + _gyounit > _secondgyooffset + _gyounit * (_secondgyonum))
                            )
                        {
                            bool isLastPage = curPage == pageCnt;
                            // Before switching sheets, the finished page gets its fixed items, is
                            // pasted onto the output sheet, and the 'second' or 'last' template
                            // area is cleared for reuse.
                            lastRowIdx = KaiPage(isFirstPage: curPage == 1, isLastPage: isLastPage, lastRowIdx: lastRowIdx, denpyoDr: denpyoDr, basePkg: basePkg, meisaist: meisaist, wksheet: wksheet, detailMapDict: detailMapDict, groupMapDict: groupMapDict);
                            // The cursor moves to the first detail row of the next page. This
                            // header variant picks the 'last' offset when the page just finished
                            // was the last one; the detail and footer variants always use the
                            // 'second' offset.
                            curRowIdx = isLastPage ? _lastgyooffset : _secondgyooffset;
                            curPage++;

                            isLastPage = curPage == pageCnt;
                            // The next page is filled on 'last' when it is the final page counted
                            // by GetGroupRowCount, otherwise on 'second', which is reused for
                            // every middle page.
                            meisaist = basePkg.Worksheet(isLastPage ? "last" : "second");
                        }

                        //見出し罫線部分は後でまとめて行うので、ここでは罫線は行わないようにする
                        foreach (var headerMapData in groupMapDict[grpNo].Values)
                        {
                            if (!string.IsNullOrWhiteSpace(headerMapData.HeaderColumn))
                            {
                                // Same placement as in single-page output, but written to the
                                // current template sheet instead of the output sheet.
                                meisaist.Cell(curRowIdx + headerMapData.HeaderRowIdx - 1, headerMapData.HeaderColumn).Value = XLCellValue.FromObject(cDr[headerMapData.FieldName]);
                            }
                        }
                        curRowIdx += _gyounit;
                    },
                    (grpNo, cDr,bdr, isLastRow) =>
                    {
                        if (
                            (curPage == 1 && curRowIdx + _gyounit > _firstgyooffset + _gyounit * (_firstgyonum ))
                            || (curPage > 1 && curRowIdx + _gyounit > _secondgyooffset + _gyounit * (_secondgyonum))
                            )
                        {
                            bool isLastPage = curPage == pageCnt;
                            lastRowIdx = KaiPage(isFirstPage: curPage == 1, isLastPage: isLastPage, lastRowIdx: lastRowIdx, denpyoDr: denpyoDr, basePkg: basePkg, meisaist: meisaist, wksheet: wksheet, detailMapDict: detailMapDict, groupMapDict: groupMapDict);
                            // After a break inside the detail callback, the cursor restarts at the
                            // 'second' layout's first detail row.
                            curRowIdx = _secondgyooffset;
                            curPage++;

                            isLastPage = curPage == pageCnt;
                            meisaist = basePkg.Worksheet(isLastPage ? "last" : "second");
                        }
                        foreach (string key in detailMapDict.Keys)
                        {
                            MeisaiMapInfo meisaiMapData = detailMapDict[key];
                            meisaist.Cell(curRowIdx + meisaiMapData.RowIdx - 1, meisaiMapData.ColIdx).Value = XLCellValue.FromObject(cDr[key]);
                        }
                        curRowIdx += _gyounit;
                    },
                    (grpNo, cDr,bDr, isLastRow) =>
                    {
                        if (
                            (curPage == 1 && curRowIdx + _gyounit > _firstgyooffset + _gyounit * (_firstgyonum ))
                            || (curPage > 1 && curRowIdx + _gyounit > _secondgyooffset + _gyounit * (_secondgyonum))
                            )
                        {
                            bool isLastPage = curPage == pageCnt;
                            lastRowIdx = KaiPage(isFirstPage: curPage == 1, isLastPage: isLastPage, lastRowIdx: lastRowIdx, denpyoDr: denpyoDr, basePkg: basePkg, meisaist: meisaist, wksheet: wksheet, detailMapDict: detailMapDict, groupMapDict: groupMapDict);
                            curRowIdx = _secondgyooffset;
                            curPage++;

                            isLastPage = curPage == pageCnt;
                            meisaist = basePkg.Worksheet(isLastPage ? "last" : "second");
                        }

                        //見出し罫線部分は後でまとめて行うので、ここでは罫線は行わないようにする
                        foreach (var footerMapData in groupMapDict[grpNo].Values)
                        {
                            if (!string.IsNullOrWhiteSpace(footerMapData.FooterColumn))
                            {
                                meisaist.Cell(curRowIdx + footerMapData.FooterRowIdx - 1, footerMapData.FooterColumn).Value = XLCellValue.FromObject(cDr[footerMapData.FieldName]);
                            }
                        }
                        curRowIdx += _gyounit;
                    }
                );
                backDr = driDr;
            }

            // When the rows ended on the last counted page, only that page is left to paste, and
            // it uses the 'last' sheet's fixed items.
            if (curPage == pageCnt)
            {
                KaiPage(false, true, lastRowIdx, denpyoDr, basePkg, meisaist, wksheet, detailMapDict, groupMapDict);
            }
            else
            {
                // Otherwise the page in progress is pasted first. The 'last' page is then pasted
                // with its fixed items and no detail rows. Example: with a count of 2 but all rows
                // fitting page 1, page 1 is followed by a last page that carries only the fixed
                // items.
                lastRowIdx = KaiPage(curPage == 1,curPage == pageCnt, lastRowIdx, denpyoDr, basePkg, meisaist, wksheet, detailMapDict, groupMapDict);
                meisaist = basePkg.Worksheet("last");
                KaiPage(false, true, lastRowIdx, denpyoDr, basePkg, meisaist, wksheet, detailMapDict, groupMapDict);
            }

            // All seven template sheets are removed, leaving only the output sheet built from the
            // pasted pages.
            basePkg.Worksheets.Delete("firstonly");
            basePkg.Worksheets.Delete("first");
            basePkg.Worksheets.Delete("second");
            basePkg.Worksheets.Delete("last");
            basePkg.Worksheets.Delete("header");
            basePkg.Worksheets.Delete("detail");
            basePkg.Worksheets.Delete("group");
        }

        /// <summary>
        /// 改ページを行い帳票を出力します
        /// </summary>
        /// <param name="isFirstPage">先頭ページ</param>
        /// <param name="isLastPage">最終ぺージ</param>
        /// <param name="lastRowIdx">最後までに出力済の行位置</param>
        /// <param name="denpyoDr">伝票ヘッダデータ</param>
        /// <param name="basePkg">テンプレートファイルの情報</param>
        /// <param name="meisaist">帳票出力に使用しているテンプレートシートに関数オブジェクト</param>
        /// <param name="wksheet">書き込む先の帳票シート</param>
        /// <param name="detailMapDict">明細行のマップ</param>
        /// <param name="groupMapDict">グループのマップ</param>
        /// <returns>ページ開いた時の行位置</returns>
        protected int KaiPage(bool isFirstPage, bool isLastPage, int lastRowIdx, DataRow denpyoDr, XLWorkbook basePkg, IXLWorksheet meisaist, IXLWorksheet wksheet,Dictionary<string, MeisaiMapInfo> detailMapDict, List<Dictionary<string, GroupMapInfo>> groupMapDict)
        {
            // Fixed slip values go into the current template sheet first, so they are part of the
            // print area pasted onto the output sheet.
            lastRowIdx = WriteHeader(isFirstPage: isFirstPage, isLastPage: isLastPage, lastRowIdx: lastRowIdx, denpyoDr: denpyoDr, basePkg: basePkg, meisaist: meisaist, dstWkSt: wksheet);

            // Clearing targets 'last' when the page just pasted was the last one, otherwise
            // 'second'. Because 'second' is reused for every middle page, leftover values from the
            // previous page would otherwise be pasted again.
            meisaist = basePkg.Worksheet(isLastPage ? "last" : "second");

            // The number of detail rows to clear follows the chosen sheet's row count, while the
            // row positions below use the 'second' offset.
            int loopBorder = isLastPage ? _lastgyonum : _secondgyonum;

            for (int curRowIdx = 0; curRowIdx < loopBorder; curRowIdx++)
            {
                foreach (string key in detailMapDict.Keys)
                {
                    MeisaiMapInfo meisaiMapData = detailMapDict[key];
                    // Clears each mapped detail cell unit by unit. Example: unit 2, offset 8,
                    // RowIdx 1 clears rows 8, 10, 12 and so on.
                    meisaist.Cell(curRowIdx * _gyounit + meisaiMapData.RowIdx - 1 + _secondgyooffset, meisaiMapData.ColIdx).Value = Blank.Value;
                }
            }

            //ヘッダー部分をクリアしておく
            foreach (var curDict in groupMapDict)
            {
                foreach (var headerInfo in curDict.Values)
                {
                    // Group header and footer cells are cleared on every sheet row across the
                    // 'second' detail area, not only at unit boundaries, because a group line can
                    // start on any unit.
                    for (int rowIdx = 0; rowIdx < _secondgyonum *_gyounit; rowIdx++)
                    {
                        //ヘッダ部分をクリア
                        if (!string.IsNullOrWhiteSpace(headerInfo.HeaderColumn))
                        {
                            meisaist.Cell(rowIdx + _secondgyooffset + headerInfo.HeaderRowIdx - 1, headerInfo.HeaderColumn).Value = Blank.Value;
                        }
                        //フッタ部分をクリア
                        if (!string.IsNullOrWhiteSpace(headerInfo.FooterColumn))
                        {
                            meisaist.Cell(rowIdx + _secondgyooffset + headerInfo.FooterRowIdx - 1, headerInfo.FooterColumn).Value = Blank.Value;
                        }
                    }
                }
            }

            // Returns the paste position for the next page, as computed by WriteHeader.
            return lastRowIdx;
        }

        /// <summary>
        /// ヘッダー情報の出力
        /// </summary>
        /// <param name="isFirstPage">先頭ページ</param>
        /// <param name="isLastPage">最終ぺージ</param>
        /// <param name="lastRowIdx">最後までに出力済の行位置</param>
        /// <param name="denpyoDr">伝票ヘッダデータ</param>
        /// <param name="basePkg">テンプレートファイルの情報</param>
        /// <param name="meisaist">帳票出力に使用しているテンプレートシートに関数オブジェクト</param>
        /// <param name="dstWkSt">書き込む先の帳票シート</param>
        /// <returns>ページ開いた時の行位置</returns>
        protected int WriteHeader(bool isFirstPage,bool isLastPage, int lastRowIdx, DataRow denpyoDr, XLWorkbook basePkg, IXLWorksheet meisaist, IXLWorksheet dstWkSt)
        {
            //帳票出力
            Dictionary<string, HeaderMapInfo> fixedMapDict;
            // The first-page check comes before the last-page check, so a page that is both uses
            // the first-page map. Map columns are D/E for first, H/I for last and F/G for middle
            // pages.
            if (isFirstPage)
            {
                fixedMapDict = GetFirstPageMap(basePkg);
            }
            else if (isLastPage)
            {
                fixedMapDict = GetLastPageMap(basePkg);
            }
            else
            {
                fixedMapDict = GetSecondPageMap(basePkg);
            }

            //固定項目
            foreach (string key in fixedMapDict.Keys)
            {
                string addr = fixedMapDict[key].Addr0;

                if (!string.IsNullOrEmpty(addr))
                {
                    if (denpyoDr[key].GetType() == typeof(string))
                    {
                        // Unlike the first-only path, every string value forces text format "@",
                        // replacing any number format the template cell had.
                        meisaist.Cell(addr).Style.NumberFormat.Format = "@";
                    }
                    meisaist.Cell(addr).Value = XLCellValue.FromObject(denpyoDr[key]);
                }

                addr = fixedMapDict[key].Addr1;

                if (!string.IsNullOrEmpty(addr))
                {
                    if (denpyoDr[key].GetType() == typeof(string))
                    {
                        meisaist.Cell(addr).Style.NumberFormat.Format = "@";
                    }
                    meisaist.Cell(addr).Value = XLCellValue.FromObject(denpyoDr[key]);
                }
            }

            //ヘッダー部分をコピー
            IXLRange diRange = meisaist.PageSetup.PrintAreas.First().AsRange();
            // Pastes the template's first print area, values and formatting, onto the output sheet
            // at the current paste row in column A.
            diRange.CopyTo(dstWkSt.Cell(lastRowIdx, 1));
            // Range copies do not carry row heights, so each pasted row takes the height of the
            // matching template row. The index counts rows, and the template rows are read from
            // row 1 down.
            for (int insCol = 0; insCol < diRange.RowCount(); insCol++)
            {
                dstWkSt.Row(insCol + lastRowIdx).Height = meisaist.Row(insCol + 1).Height;
            }

            // Start row of this page on the output sheet, kept for the print area added below.
            int startLineIdx = lastRowIdx;

            //編集の行数を保存する
            lastRowIdx = lastRowIdx + meisaist.PageSetup.PrintAreas.Last().LastRow().RowNumber() - meisaist.PageSetup.PrintAreas.Last().FirstRow().RowNumber();

            //印刷範囲の設定
            int firstCol = meisaist.PageSetup.PrintAreas.Last().LastColumn().ColumnNumber();
            // Each pasted page gets its own print area on the output sheet, spanning from column A
            // to the template print area's last column, so pages print separately.
            dstWkSt.PageSetup.PrintAreas.Add(startLineIdx, 1, lastRowIdx, firstCol);

            //印刷範囲外と１行空の行を作成する
            lastRowIdx = lastRowIdx + 2;

            // Skips one blank row below the page before the next paste. Example: a 40-row page
            // pasted at row 1 ends at row 40, and the next page starts at row 42.
            return lastRowIdx;
        }

        /// <summary>
        /// 明細行の表示数（グループの見出し、フッタを含める）を出力し１ページか複数ページかの判定に使用する
        /// </summary>
        /// <param name="meisaiDt">明細データ</param>
        /// <param name="breakKey">ブレークするグループのキー</param>
        /// <param name="groupMapDict">グループの情報一覧</param>
        /// <returns>1:１ページのみ,2ページ以上</returns>
        protected int GetGroupRowCount(DataTable meisaiDt, List<string> breakKey, List<Dictionary<string, GroupMapInfo>> groupMapDict)
        {
            // Counts sheet rows, not data rows: every header, detail or footer adds one row unit,
            // so the total can be compared with capacities multiplied by _gyounit.
            int cnt = 0;

            // Footer fields per level, so the dry run skips levels without footers exactly as the
            // real output does.
            List<IEnumerable<string>> footerCol = new List<IEnumerable<string>>();
            for (int i = 0; i < groupMapDict.Count(); i++)
            {
                IEnumerable<string> tmpCols = groupMapDict[i].Values.Where(x => !string.IsNullOrWhiteSpace(x.FooterColumn)).Select(x => x.FieldName);
                footerCol.Add(tmpCols);
            }

            DataRow backDr = null;
            foreach (DataRow curDr in meisaiDt.Rows)
            {
                // Runs the same WriteMeisai sequence as the writers, so group headers and footers
                // are counted at the same points where they are written.
                WriteMeisai(curDr, backDr, breakKey, footerCol, curDr == meisaiDt.AsEnumerable().Last(),
                    (grpNo,cDr,bDr,isLastRow) =>
                    {
                        // Every group header costs one row unit.
                        cnt = cnt + _gyounit;
                    },
                    (grpNo, cDr,bDr,isLastRow) =>
                    {
                        //ページ末尾に空が出来るパターンの場合には空行部分まで進める
                        //1ページ目の場合
                        if (cnt < _firstgyonum * _gyounit && (_firstgyonum * _gyounit) - cnt < _gyounit)
                        {
                            cnt = _firstgyonum * _gyounit;
                        }
                        else if (cnt > _firstgyonum * _gyounit && _secondgyonum * _gyounit - ((cnt - _firstgyonum * _gyounit) % (_secondgyonum * _gyounit)) < _gyounit)
                        {
                            //2ページ以降の場合
                            cnt = cnt + _secondgyonum * _gyounit - (cnt - _firstgyonum * _gyounit) % (_secondgyonum * _gyounit);
                        }
                        //１行足す
                        cnt = cnt + _gyounit;
                    },
                    (grpNo, cDr,bDr,isLastRow) =>
                    {
                        // The final footer of level 0 adds a unit only when that level has footer
                        // fields; every other footer adds one unit.
                        if (isLastRow && grpNo == 0)
                        {
                            //最終行であり明細情報であれば、フッタがある印>付けであれば１行
                            cnt = cnt + (groupMapDict[grpNo].Values.Where(x => !string.IsNullOrWhiteSpace(x.FooterColumn)).Any() ? _gyounit : 0);
                        }
                        else
                    {
                            cnt = cnt + _gyounit;
                        }
                    }
                );
                backDr = curDr;
            }
            //1ページで収まるか
            if (cnt <= _firstonlygyonum * _gyounit)
            {
                // Everything, including group lines, fits the single-page 'firstonly' layout.
                return 1;
            }
            else
            {
                // Output that does not fit one page needs at least a first and a last page.
                int pagecnt = 2;

                // Remaining rows after the first page. Each pass then checks whether the rest fits
                // the last page and, if not, spends one middle page. Example with unit 1: 80 rows
                // with first 25, middle 30 and last 20 leave 55, then 25, then -5, which gives 4
                // pages.
                cnt = cnt - _firstgyonum * _gyounit;
                while (cnt > 0)
                {
                    // When the remainder fits the last page's capacity, no more middle pages are
                    // needed. A remainder of zero or less ends the loop before this check, so the
                    // last page then carries no detail rows.
                    if ((cnt - _lastgyonum * _gyounit) <= 0)
                    {
                        break;
                    }
                    pagecnt++;
                    cnt = cnt - _secondgyonum * _gyounit;
                }
                return pagecnt;
            }
        }

        /// <summary>
        /// 明細情報を出力します。
        /// </summary>
        /// <param name="curDr">出力対象の行情報</param>
        /// <param name="backDr">前回出力した行情報</param>
        /// <param name="breakKey">ブレークするキー項目</param>
        /// <param name="footerCol">グループのフッターで出力する項目</param>
        /// <param name="isLastRow">最終行かどうか</param>
        /// <param name="groupHeaderCallback">グループのヘッダーを出力するコールバック</param>
        /// <param name="meisaiCallback">明細を出力するコールバック</param>
        /// <param name="groupFooterCallback">グループのフッターを出力するコールバック</param>
        protected void WriteMeisai(DataRow curDr, DataRow backDr, List<string> breakKey, List<IEnumerable<string>> footerCol, bool isLastRow,
            Action<int,DataRow,DataRow, bool> groupHeaderCallback, Action<int, DataRow,DataRow, bool> meisaiCallback, Action<int, DataRow,DataRow, bool> groupFooterCallback)
        {
            // Levels 1 to 4 are checked from the outermost group inwards; level 0 is the detail
            // level and never breaks.
            for (int grpNo = 1; grpNo < breakKey.Count(); grpNo++)
            {
                // For the first row there is no previous row to compare with, so only the headers
                // of every level that has a break key are emitted, and the break comparison is
                // skipped.
                if (backDr == null)
                {
                    //最初の場合にはヘッダー部分だけを編集する
                    for (int headerGrpno = 1; headerGrpno < breakKey.Count(); headerGrpno++)
                    {
                        if (string.IsNullOrWhiteSpace(breakKey[headerGrpno]))
                        {
                            continue;
                        }
                        groupHeaderCallback?.Invoke(headerGrpno, curDr, backDr, isLastRow);
                    }
                    break;
                }
                string curBreakKeyInfo = breakKey[grpNo];
                if (!string.IsNullOrWhiteSpace(curBreakKeyInfo))
                {
                    // Break values are compared as strings, so DBNull and an empty string count as
                    // the same value and do not start a new group.
                    if (backDr != null && curDr[curBreakKeyInfo].ToString() != backDr[curBreakKeyInfo].ToString())
                    {
                        //グループのフッターを出力して改行する
                        for (int groupFooterNo = footerCol.Count() - 1; groupFooterNo >= grpNo; groupFooterNo--)
                        {
                            if (!footerCol[groupFooterNo].Any())
                            {
                                continue;
                            }

                            // Closing levels run from the innermost level out to the level that
                            // changed, skipping levels with no footer fields. The previous row is
                            // passed so the footers show the closed group's values.
                            groupFooterCallback?.Invoke(groupFooterNo, backDr, null, false);
                        }

                        //グループのヘッダーを出力し改行する
                        for (; grpNo < breakKey.Count(); grpNo++)
                        {
                            if (string.IsNullOrWhiteSpace(breakKey[grpNo]))
                            {
                                continue;
                            }
                            // Headers are reopened from the changed level inwards. This loop also
                            // advances grpNo to the end, so the outer loop stops after the first
                            // changed level. Example: with keys at levels 1 and 2, a change at
                            // level 1 closes and reopens both levels.
                            groupHeaderCallback?.Invoke(grpNo, curDr, backDr, isLastRow);
                        }
                    }
                }
            }
            //常に明細の列を出力する
            meisaiCallback?.Invoke(0, curDr, backDr, isLastRow);

            // After the final detail row every footer level is emitted, from the innermost level
            // to level 0, so open groups and the level 0 footer always appear at the end.
            if (isLastRow)
            {
                //最後に書き出した後で、フッターを必ず最終行に出力する
                for (int groupFooterNo = footerCol.Count() - 1; groupFooterNo >= 0; groupFooterNo--)
                {
                    if (!footerCol[groupFooterNo].Any())
                    {
                        continue;
                    }

                    // Here the current row is passed, since it is the last row of every open
                    // group.
                    groupFooterCallback?.Invoke(groupFooterNo, curDr, backDr, isLastRow);
                }
            }
        }

        /// <summary>
        /// 位置情報をシートから読み込んで位置情報を初期化します
        /// </summary>
        /// <param name="templateExcel">テンプレートのファイルのストリーム</param>
        protected void GetDetailParam(XLWorkbook templateExcel)
        {
            // The layout numbers sit in column N, rows 2 to 9, of the same 'detail' sheet that
            // also holds the field map in columns A to C.
            IXLWorksheet wksheet = templateExcel.Worksheet("detail");

            // Each value is read as text and converted with Convert.ToInt32, so a cell that does
            // not hold an integer makes this throw. The fields are overwritten on every call, so
            // the instance keeps the layout of the last template loaded.
            _gyounit = Convert.ToInt32(wksheet.Cell("N2").Value.ToString());           //帳票1行単位数
            _firstgyooffset = Convert.ToInt32(wksheet.Cell("N3").Value.ToString());    //明細1行目位置
            _firstonlygyonum = Convert.ToInt32(wksheet.Cell("N4").Value.ToString());   //1ページのみの出力可能な明細行数
            _firstgyonum = Convert.ToInt32(wksheet.Cell("N5").Value.ToString());       //1ページ目の明細出力可能行数
            _secondgyooffset = Convert.ToInt32(wksheet.Cell("N6").Value.ToString());   //2ページ目以降の明細1行目位置
            _secondgyonum =Convert.ToInt32(wksheet.Cell("N7").Value.ToString());       //2ページ目以降の明細出力可能行数
            _lastgyooffset = Convert.ToInt32(wksheet.Cell("N8").Value.ToString());     //最終ページの明細1行目位置
            _lastgyonum = Convert.ToInt32(wksheet.Cell("N9").Value.ToString());        //最終ページの明細出力可能行数
        }

        /// <summary>
        /// １ページ目だけの位置情報を初期化して取得します
        /// </summary>
        /// <param name="templateExcel">テンプレートのファイルのストリーム</param>
        /// <returns>情報</returns>
        protected Dictionary<string, HeaderMapInfo> GetFirstOnlyPageMap(XLWorkbook templateExcel)
        {
            // First-only page positions are in columns B and C of the header sheet.
            return GetHeaderPageMap(templateExcel, 2);
        }

        /// <summary>
        /// 1ページ目の位置情報を初期化して取得します
        /// </summary>
        /// <param name="templateExcel">テンプレートのファイルのストリーム</param>
        /// <returns>情報</returns>
        protected Dictionary<string, HeaderMapInfo> GetFirstPageMap(XLWorkbook templateExcel)
        {
            // First-page positions are in columns D and E.
            return GetHeaderPageMap(templateExcel, 4);
        }
        /// <summary>
        /// 2ページ目の以降の位置情報を初期化して取得します
        /// </summary>
        /// <param name="templateExcel">テンプレートのファイルのストリーム</param>
        /// <returns>情報</returns>
        protected Dictionary<string, HeaderMapInfo> GetSecondPageMap(XLWorkbook templateExcel)
        {
            // Middle-page positions are in columns F and G.
            return GetHeaderPageMap(templateExcel, 6);
        }
        /// <summary>
        /// 最終ページの位置情報を初期化して取得します
        /// </summary>
        /// <param name="templateExcel">テンプレートのファイルのストリーム</param>
        /// <returns>情報</returns>
        protected Dictionary<string, HeaderMapInfo> GetLastPageMap(XLWorkbook templateExcel)
        {
            // Last-page positions are in columns H and I.
            return GetHeaderPageMap(templateExcel, 8);
        }

        /// <summary>
        /// ヘッダー部位置情報をシートから読み込んで位置情報を初期化します
        /// </summary>
        /// <param name="templateExcel">テンプレートのファイルのストリーム</param>
        /// <returns>情報</returns>
        protected Dictionary<string, HeaderMapInfo> GetHeaderPageMap(XLWorkbook templateExcel,int colOffset)
        {
            // Each row of the 'header' sheet maps a slip field in column A to up to two cell
            // addresses in the column pair chosen by colOffset.
            IXLWorksheet wksheet = templateExcel.Worksheet("header");

            Dictionary<string, HeaderMapInfo> dic = new Dictionary<string, HeaderMapInfo>();

            // Reading starts below the title row and stops at the first blank field name or after
            // row 999.
            for (int rowIdx = 2; rowIdx < 1000; rowIdx++)
            {
                if (string.IsNullOrWhiteSpace(wksheet.Cell(rowIdx, 1).Value.ToString()))
                {
                    break;
                }
                HeaderMapInfo inf = new HeaderMapInfo();
                inf.FieldName = wksheet.Cell(rowIdx, 1).Value.ToString();
                // The addresses are cell references as text; they are later passed to Cell(string)
                // unchanged.
                inf.Addr0 = wksheet.Cell(rowIdx, colOffset).Value.ToString();
                inf.Addr1 = wksheet.Cell(rowIdx, colOffset + 1).Value.ToString();

                // A field with no address for this page kind is left out, so it is simply not
                // written on that page.
                if (!string.IsNullOrWhiteSpace(inf.Addr0) || !string.IsNullOrWhiteSpace(inf.Addr1))
                {
                    // Dictionary.Add throws when the same field name appears twice among the kept
                    // rows.
                    dic.Add(inf.FieldName, inf);
                }
            }
            return dic;
        }

        /// <summary>
        /// グループ位置情報を初期化して取得します
        /// </summary>
        /// <param name="templateExcel">テンプレートのファイルのストリーム</param>
        /// <returns>情報</returns>
        protected List<Dictionary<string, GroupMapInfo>>  GetGroupPageMap(XLWorkbook templateExcel)
        {
            // Builds five maps, one for each group level 0 to 4, from the same field list in
            // column A of the 'group' sheet.
            List<Dictionary<string, GroupMapInfo>> lst = new List<Dictionary<string, GroupMapInfo>>();
            IXLWorksheet wksheet = templateExcel.Worksheet("group");
            //グループキー
            for (int grpNo = 0; grpNo <= 4; grpNo++)
            {
                // Each level uses a block of four columns starting at column 2 + level × 4: header
                // column letter, header row offset, footer column letter, footer row offset.
                // Example: level 1 uses columns F to I.
                Dictionary<string, GroupMapInfo>  dic = new Dictionary<string, GroupMapInfo>();
                for (int rowIdx = 2; rowIdx < 1000; rowIdx++)
                {
                    if (string.IsNullOrWhiteSpace(wksheet.Cell(rowIdx, 1).Value.ToString()))
                    {
                        break;
                    }
                    GroupMapInfo inf = new GroupMapInfo();
                    inf.FieldName = wksheet.Cell(rowIdx, 1).Value.ToString();
                    // The column is stored as a letter, since the writers pass it to Cell(row,
                    // string).
                    inf.HeaderColumn = wksheet.Cell(rowIdx, 2 + (grpNo * 4)).Value.ToString();
                    if (string.IsNullOrWhiteSpace(wksheet.Cell(rowIdx, 2 + (grpNo * 4 + 1)).Value.ToString()))
                    {
                        // A blank row offset is stored as 0. A non-blank offset that is not an
                        // integer makes int.Parse throw.
                        inf.HeaderRowIdx = 0;
                    }
                    else
                    {
                        inf.HeaderRowIdx = int.Parse(wksheet.Cell(rowIdx, 2 + (grpNo * 4 + 1)).Value.ToString());
                    }
                    inf.FooterColumn = wksheet.Cell(rowIdx, 2 + (grpNo * 4 + 2)).Value.ToString();
                    if (string.IsNullOrWhiteSpace(wksheet.Cell(rowIdx, 2 + (grpNo * 4 + 3)).Value.ToString()))
                    {
                        inf.FooterRowIdx = 0;
                    }
                    else
                    {
                        inf.FooterRowIdx = int.Parse(wksheet.Cell(rowIdx, 2 + (grpNo * 4 + 3)).Value.ToString());
                    }

                    // A field is kept for this level only when it has a header or footer column
                    // there, so empty levels produce empty maps that WriteMeisai skips.
                    if (!string.IsNullOrWhiteSpace(inf.HeaderColumn) || !string.IsNullOrWhiteSpace(inf.FooterColumn))
                    {
                        dic.Add(inf.FieldName, inf);
                    }
                }
                // The list always has five entries, indexed by level, matching the five entries of
                // the break key list.
                lst.Add(dic);
            }
            return lst;
        }

        /// <summary>
        /// グループのブレークキーを取得します
        /// </summary>
        /// <param name="templateExcel">テンプレートのファイルのストリーム</param>
        /// <returns>情報</returns>
        protected List<string> GetGroupBreakKey(XLWorkbook templateExcel)
        {
            List<string> breakKey = new List<string>();
            // Index 0 stays blank because the detail level never breaks; indexes 1 to 4 line up
            // with group levels 1 to 4.
            breakKey.Add(string.Empty);
            IXLWorksheet wksheet = templateExcel.Worksheet("group");
            for (int grpNo = 1; grpNo <= 4; grpNo++)
            {
                // Break key column names are read from column Z, rows 2 to 5. A blank cell there
                // disables breaking at that level.
                if (string.IsNullOrWhiteSpace(wksheet.Cell(grpNo + 1, "Z").Value.ToString()))
                {
                    breakKey.Add(string.Empty);
                }
                else
                {
                    breakKey.Add(wksheet.Cell(grpNo + 1, "Z").Value.ToString());
                }
            }
            return breakKey;
        }

        /// <summary>
        /// 明細情報を初期化して取得します
        /// </summary>
        /// <param name="templateExcel">テンプレートのファイルのストリーム</param>
        /// <returns>情報</returns>
        protected Dictionary<string, MeisaiMapInfo> GetDetailMap(XLWorkbook templateExcel)
        {
            // Rows of the 'detail' sheet map a detail field in column A to a column letter in B
            // and a row offset within the unit in C.
            IXLWorksheet wksheet = templateExcel.Worksheet("detail");

            Dictionary<string, MeisaiMapInfo> dic = new Dictionary<string, MeisaiMapInfo>();

            // Reading stops at the first blank field name or after row 999.
            for (int rowIdx = 2; rowIdx < 1000; rowIdx++)
            {
                if (string.IsNullOrWhiteSpace(wksheet.Cell(rowIdx, 1).Value.ToString()))
                {
                    break;
                }
                //Column項目がブランクの場合はブランク
                if (!string.IsNullOrWhiteSpace(wksheet.Cell(rowIdx, 2).Value.ToString()) && !string.IsNullOrWhiteSpace(wksheet.Cell(rowIdx, 3).Value.ToString()))
                {
                    // Only fields with both a column letter and a row offset are mapped. Others
                    // are left out, so they are never written.
                    MeisaiMapInfo inf = new MeisaiMapInfo();
                    inf.FieldName = wksheet.Cell(rowIdx, 1).Value.ToString();
                    inf.Col = wksheet.Cell(rowIdx, 2).Value.ToString();
                    // RowIdx is 1-based within a row unit: 1 is the unit's first sheet row. A
                    // non-integer value makes Convert.ToInt32 throw.
                    inf.RowIdx = Convert.ToInt32(wksheet.Cell(rowIdx, 3).Value.ToString());

                    // Dictionary.Add throws on a duplicate field name.
                    dic.Add(inf.FieldName, inf);
                }
            }
            return dic;
        }

        /// <summary>
        /// ヘッダーの位置情報の格納クラス
        /// </summary>
        protected class HeaderMapInfo
        {
            public string FieldName { get; set; }
            /// <summary>
            /// Addr0 and Addr1 are cell references; either may be blank, and the field is kept only
            /// if at least one is set.
            /// </summary>
            public string Addr0 { get; set; }
            public string Addr1 { get; set; }
        }

        /// <summary>
        /// グループキーの位置情報の格納クラス
        /// </summary>
        protected class GroupMapInfo
        {
            public string FieldName { get; set; }
            public string HeaderColumn{ get; set; }
            /// <summary>
            /// Row offsets are 1-based within a row unit, as for detail fields; the columns are
            /// letters.
            /// </summary>
            public int HeaderRowIdx { get; set; }
            public string FooterColumn { get; set; }
            public int FooterRowIdx { get; set; }
        }

        /// <summary>
        /// 明細行の位置情報の格納クラス
        /// </summary>
        protected class MeisaiMapInfo
        {
            public string FieldName { get; set; }
            /// <summary>
            /// 1-based row within one detail row unit, added to the unit's start row minus one.
            /// </summary>
            public int RowIdx { get; set; }
            public string Col { get; set; }
            /// <summary>
            /// Turns the stored column letters into a 1-based column number, so cells can be
            /// addressed by row and column numbers.
            /// </summary>
            public int ColIdx
            {
                get
                {
                    int retCol = 0;
                    if (Col.Length > 1)
                    {
                        // Two letters are read as base 26 with A as 1. Example: "AB" gives 1 × 26
                        // + 2 = 28. Lower-case letters are upper-cased first.
                        retCol = ((Col.ToUpper()[0] - 65 + 1) * 26);
                        retCol += Col.ToUpper()[1] - 65 + 1;
                    }
                    else
                    {
                        // A single letter maps A to 1 through Z to 26.
                        retCol = Col.ToUpper()[0] - 65 + 1;
                    }
                    return retCol;
                }
            }
        }
    }
}
