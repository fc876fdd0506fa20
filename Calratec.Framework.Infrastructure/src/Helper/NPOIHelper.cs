/*
 * Exports data to Excel with NPOI. ExportCommon and ExportImg build a new .xlsx workbook from a
 * DataTable, with optional title and header lines above the column names and optional pictures
 * embedded from an image column, and save it under physicalPath's Excel folder; Export<T> fills an
 * .xls template row by row from object properties. Each method logs any exception and returns
 * false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Calratec.Framework.Infrastructure.Helper
{
    /// <summary>
    /// Excel 导出（写在站点目录 Excel/ 下，Excel 2007 格式）
    /// </summary>
    public static class NPOIHelper
    {
        public const string Folder = "Excel";

        /// <summary>
        /// DataTable 导出为 {physicalPath}/Excel/{fileName}.xlsx，列名作表头
        /// </summary>
        public static bool ExportCommon(string fileName, string title, DataTable table, string physicalPath)
        {
            return ExportImg(fileName, title, table, physicalPath, null, false);
        }

        /// <summary>
        /// 同 ExportCommon，表格前写入 header 各行；withImages 时把“图片”列的站内图片嵌入单元格
        /// </summary>
        public static bool ExportImg(string fileName, string title, DataTable table, string physicalPath, List<string> header, bool withImages)
        {
            try
            {
                IWorkbook book = new XSSFWorkbook();
                var sheet = book.CreateSheet(string.IsNullOrEmpty(title) ? "Sheet1" : title);
                // r is the next free row: title, header lines and the column-name row each take
                // one. With a title and two header lines, column names land on row 3 and data
                // starts on row 4.
                var r = 0;
                if (!string.IsNullOrEmpty(title)) sheet.CreateRow(r++).CreateCell(0).SetCellValue(title);
                foreach (var line in header ?? new List<string>()) sheet.CreateRow(r++).CreateCell(0).SetCellValue(line);
                var head = sheet.CreateRow(r++);
                for (var c = 0; c < table.Columns.Count; c++) head.CreateCell(c).SetCellValue(table.Columns[c].ColumnName);
                var drawing = withImages ? sheet.CreateDrawingPatriarch() : null;
                foreach (DataRow dr in table.Rows)
                {
                    var row = sheet.CreateRow(r);
                    for (var c = 0; c < table.Columns.Count; c++)
                    {
                        var value = dr[c];
                        var cell = row.CreateCell(c);
                        // DBNull leaves an empty cell, and since continue also skips the picture
                        // step, a null picture path embeds nothing.
                        if (value is DBNull) continue;
                        // Strings, bools, dates and non-IConvertible objects are written as text,
                        // dates as yyyy-MM-dd HH:mm:ss; other IConvertible values become numeric
                        // cells, so 12.5m is stored as the double 12.5.
                        if (value is bool || value is DateTime || !(value is IConvertible) || value is string) cell.SetCellValue(value is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss") : value.ToString());
                        else cell.SetCellValue(Convert.ToDouble(value));
                        // Only when withImages is set and the column is named exactly 图片; leading
                        // slashes are stripped so a site-relative value like /upload/a.png
                        // resolves under physicalPath.
                        var img = withImages && table.Columns[c].ColumnName == "图片" ? Path.Combine(physicalPath, value.ToString().TrimStart('/', '\\')) : null;
                        if (img != null && File.Exists(img))
                        {
                            // A name ending in .png, in any case, is embedded as PNG; every other
                            // file as JPEG.
                            var pic = book.AddPicture(File.ReadAllBytes(img), img.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ? PictureType.PNG : PictureType.JPEG);
                            // The anchor runs from column c, row r to column c+1, row r+1,
                            // stretching the picture over exactly this cell while its path text
                            // stays beneath.
                            drawing.CreatePicture(new XSSFClientAnchor(0, 0, 0, 0, c, r, c + 1, r + 1), pic);
                        }
                    }
                    r++;
                }
                var dir = Path.Combine(physicalPath, Folder);
                Directory.CreateDirectory(dir);
                using (var fs = File.Create(Path.Combine(dir, fileName + ".xlsx"))) book.Write(fs);
                return true;
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteError(typeof(NPOIHelper), ex);
                return false;
            }
        }

        /// <summary>
        /// 按模板导出：模板（.xls）第一行写属性名，每个对象写一行到 outPath
        /// </summary>
        public static bool Export<T>(string outPath, string templatePath, List<T> rows)
        {
            try
            {
                IWorkbook book;
                // HSSFWorkbook reads only the older binary .xls format; the template stream is
                // closed as soon as it is loaded.
                using (var fs = File.OpenRead(templatePath)) book = new HSSFWorkbook(fs);
                var sheet = book.GetSheetAt(0);
                // A template without a first row leaves head null, so writing any row throws in
                // the loop and the method returns false.
                var head = sheet.GetRow(0);
                var r = 1;
                foreach (var item in rows)
                {
                    var row = sheet.CreateRow(r++);
                    // LastCellNum is one past the last cell index, so every header cell is
                    // visited; a blank or unmatched header name leaves that column empty in each
                    // row.
                    for (var c = 0; c < head.LastCellNum; c++)
                    {
                        var prop = typeof(T).GetProperty(head.GetCell(c)?.StringCellValue ?? "");
                        // Values are written as text through ToString, so numbers and dates lose
                        // their cell types, and null becomes an empty string.
                        row.CreateCell(c).SetCellValue(prop?.GetValue(item)?.ToString() ?? "");
                    }
                }
                using (var fs = File.Create(outPath)) book.Write(fs);
                return true;
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteError(typeof(NPOIHelper), ex);
                return false;
            }
        }
    }
}
