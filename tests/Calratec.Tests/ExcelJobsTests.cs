/*
 * Exercises the Excel export and import endpoints of many tables. Each case writes rows, calls the
 * endpoint with the staff token, then either opens the written workbook under Site.Folder/Excel
 * with NPOI or counts rows in SQL. The export cases use a generic column export, a shipped
 * template and an order sheet with an embedded image. The import cases use wrapped and bare row
 * lists and a rollback case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Calratec.Tests
{
    public class ExcelJobsTests
    {
        /// <summary>
        /// Picks HSSF for .xls and XSSF otherwise, and returns the first sheet once the stream is
        /// loaded and closed.
        /// </summary>
        private static ISheet Sheet(string path)
        {
            using (var fs = File.OpenRead(path))
                return (path.EndsWith(".xls") ? (IWorkbook)new HSSFWorkbook(fs) : new XSSFWorkbook(fs)).GetSheetAt(0);
        }

        /// <summary>
        /// Cell text of one column from row `from` to the last row. A missing row or cell yields
        /// null rather than throwing.
        /// </summary>
        private static List<string> Column(ISheet sheet, int col, int from) =>
            Enumerable.Range(from, sheet.LastRowNum - from + 1).Select(r => sheet.GetRow(r)?.GetCell(col)?.ToString()).ToList();

        /// <summary>ExportCommon: the workbook holds the titled columns and the filtered rows.</summary>
        [Theory]
        [InlineData("Users", false, "")]
        [InlineData("Account", false, "selectids")]
        [InlineData("Role", true, "selectids")]
        [InlineData("Menu", true, "selectids")]
        [InlineData("LoginLog", true, "selectids")]
        [InlineData("ProductSpu", false, "")]
        [InlineData("Orders", false, "")]
        [InlineData("Comment", false, "")]
        [InlineData("Coupon", false, "")]
        [InlineData("UserCoupon", false, "")]
        [InlineData("UserAddress", false, "")]
        [InlineData("UserInvoice", false, "")]
        [InlineData("UserLike", true, "")]
        [InlineData("Recharge", false, "")]
        [InlineData("Balance", false, "")]
        public void ExportWritesTheRowsToAnXlsx(string table, bool intId, string filter)
        {
            var id = Guid.NewGuid().ToString();
            // Tables with an int key take an identity value, so only CreateTime is inserted and
            // the new key is read back.
            if (intId) id = Site.Scalar<int>($"insert into [{table}] (CreateTime) values (getdate()); select SCOPE_IDENTITY()").ToString();
            else Site.Execute($"insert into [{table}] (Id, CreateTime) values (@id, getdate())", new { id });

            // columnSource lists the properties and columnName the headers in the same order; the
            // optional filter narrows the export to the new row.
            var query = "columnSource=Id,CreateTime&columnName=" + Uri.EscapeDataString("编号,创建时间") + (filter == "" ? "" : "&" + filter + "=" + id);
            var answer = Site.Get($"/api/{table}/Get{table}Excel?{query}", Site.StaffToken);
            Assert.Equal(200, (int)answer["code"]);
            var name = (string)answer["data"];
            // The answer is the file's stem. The workbook is found by adding .xlsx under
            // Site.Folder/Excel.
            Assert.StartsWith($"Calratec.Framework.WebApi_{table}_", name);

            var sheet = Sheet(Path.Combine(Site.Folder, "Excel", name + ".xlsx"));
            Assert.Equal(new[] { "编号", "创建时间" }, new[] { sheet.GetRow(0).GetCell(0).ToString(), sheet.GetRow(0).GetCell(1).ToString() });
            var ids = Column(sheet, 0, 1);
            // Unfiltered, the new row must be among all exported rows; with selectids it must be
            // the only row.
            if (filter == "") Assert.Contains(id, ids);
            else Assert.Equal(new[] { id }, ids);
        }

        /// <summary>Export&lt;T&gt;: every row is written into the shipped template, one property per template column.</summary>
        [Theory]
        [InlineData("Columns")]
        [InlineData("Template")]
        public void TemplateExportFillsTheShippedTemplate(string table)
        {
            var id = Guid.NewGuid().ToString();
            Site.Execute($"insert into [{table}] (Id, Name, TableName, MenuName, CreateTime) values (@id, @name, 'Users', 'users', getdate())", new { id, name = "n" + id.Substring(0, 8) });

            var answer = Site.Get($"/api/{table}/Get{table}Excel", Site.StaffToken);
            Assert.Equal(200, (int)answer["code"]);
            // Template exports answer with a site-relative .xls path. Its header row carries
            // property names, not the display names used above.
            Assert.Equal($"/Excel/{table}.xls", (string)answer["data"]);

            var sheet = Sheet(Site.Folder + $"/Excel/{table}.xls");
            Assert.Equal("Id", sheet.GetRow(0).GetCell(0).ToString());
            Assert.Equal("Name", sheet.GetRow(0).GetCell(1).ToString());
            // Finds the inserted row by scanning column 0 from the header down.
            var row = sheet.GetRow(Column(sheet, 0, 0).IndexOf(id));
            Assert.Equal("n" + id.Substring(0, 8), row.GetCell(1).ToString());
        }

        /// <summary>ExportImg: the order's lines under its recipient lines, with the item image embedded.</summary>
        [Fact]
        public void OrderSheetHasTheOrderLinesAndEmbedsTheImage()
        {
            var id = Guid.NewGuid().ToString();
            var code = "E" + DateTime.Now.Ticks;
            var img = "/File/excel-" + id + ".png";
            Directory.CreateDirectory(Site.Folder + "/File");
            using (var bmp = new System.Drawing.Bitmap(4, 4)) bmp.Save(Site.Folder + img, System.Drawing.Imaging.ImageFormat.Png);
            Site.Execute("insert into Orders (Id, Code, RecName, RecAddress, RecAddressx, RecTel, CreateTime) values (@id, @code, '张三', '北京', '1号', '13900000000', '2024-05-06 07:08:09')", new { id, code });
            Site.Execute("insert into OrderItem (OrderId, Title, Ext, Quantity, Price, Imgurl) values (@id, '灯', '白', 2, 3.5, @img), (@id, '锁', '黑', 1, 10, null)", new { id, img });

            var answer = Site.Post("/api/Orders/PostOrdersExcel", id, Site.StaffToken);
            Assert.Equal(200, (int)answer["code"]);
            var sheet = Sheet(Path.Combine(Site.Folder, "Excel", (string)answer["data"] + ".xlsx"));

            // Rows 0–4 of column 0 hold the recipient name, RecAddress joined to RecAddressx,
            // phone, formatted time and order code.
            Assert.Equal(new[] { "张三", "北京1号", "13900000000", "2024-05-06 07:08:09", code }, Column(sheet, 0, 0).Take(5));
            // Row 5 is the line header; order lines start at row 6.
            Assert.Equal("图片", sheet.GetRow(5).GetCell(2).ToString());
            // Sorting puts 锁 last, so the check ignores which line was written first.
            Assert.Equal(new[] { "灯", "锁" }, Column(sheet, 4, 6).OrderBy(x => x == "锁"));
            // Column 10 is the line total: 2 × 3.5 gives 7 and 1 × 10 gives 10.
            Assert.Equal(new[] { "7", "10" }, Column(sheet, 10, 6).OrderBy(x => x == "10"));
            // Only the first line has an Imgurl, so exactly one picture is drawn.
            Assert.Single(((XSSFDrawing)sheet.CreateDrawingPatriarch()).GetShapes());
        }

        /// <summary>Post…ExcelList: the posted rows are written in one transaction.</summary>
        [Theory]
        [InlineData("Users", false)]
        [InlineData("Account", false)]
        [InlineData("Role", true)]
        [InlineData("Menu", true)]
        [InlineData("LoginLog", true)]
        [InlineData("ProductSpu", false)]
        [InlineData("Orders", false)]
        [InlineData("Comment", false)]
        [InlineData("Coupon", false)]
        [InlineData("UserCoupon", false)]
        [InlineData("UserAddress", false)]
        [InlineData("UserInvoice", false)]
        [InlineData("UserLike", true)]
        [InlineData("Recharge", false)]
        [InlineData("Balance", false)]
        public void ImportWritesThePostedRows(string table, bool intId)
        {
            var ids = new[] { Guid.NewGuid().ToString(), Guid.NewGuid().ToString() };
            // Int-keyed rows carry only CreateId, both set to the first id, so the later count for
            // that id is 2.
            var rows = ids.Select(x => intId ? (object)new { CreateId = ids[0] } : new { Id = x, CreateTime = "2024-01-02 03:04:05" }).ToList();
            // Menu and LoginLog take a bare list; other tables wrap it with ColumnSource and
            // ColumnName.
            object body = table == "Menu" || table == "LoginLog" ? (object)rows
                : new { List = rows, ColumnSource = intId ? "CreateId" : "Id,CreateTime", ColumnName = intId ? "创建人" : "编号,创建时间" };

            var answer = Site.Post($"/api/{table}/Post{table}ExcelList", body, Site.StaffToken);
            Assert.Equal(200, (int)answer["code"]);
            Assert.Equal("", (string)answer["data"]);
            Assert.Equal(2, intId
                ? Site.Scalar<int>($"select count(1) from [{table}] where CreateId=@id", new { id = ids[0] })
                : Site.Scalar<int>($"select count(1) from [{table}] where Id in @ids and CreateTime='2024-01-02 03:04:05'", new { ids }));
        }

        /// <summary>PostColumnsExcelList / PostTemplateExcelList: a bare list of rows, written by the service's BatchAdd.</summary>
        [Theory]
        [InlineData("Columns")]
        [InlineData("Template")]
        public void ListImportWritesThePostedRows(string table)
        {
            var ids = new[] { Guid.NewGuid().ToString(), Guid.NewGuid().ToString() };
            // Each imported row is then fetched by id and its Name checked. An empty list answers
            // 500.
            var answer = Site.Post($"/api/{table}/Post{table}ExcelList", ids.Select(x => new { Id = x, Name = "n" + x.Substring(0, 8), TableName = "Users" }), Site.StaffToken);
            Assert.Equal(200, (int)answer["code"]);
            foreach (var id in ids)
                Assert.Equal("n" + id.Substring(0, 8), (string)Site.Get($"/api/{table}/Get{table}?id={id}", Site.StaffToken)["data"]["Name"]);
            Assert.Equal(500, (int)Site.Post($"/api/{table}/Post{table}ExcelList", new object[0], Site.StaffToken)["code"]);
        }

        [Fact]
        public void AFailingImportRowRollsBackTheWholeSheet()
        {
            var id = Guid.NewGuid().ToString();
            // Both rows share one Id, so the second insert fails. The 500 answer and a count of 0
            // show the first row was rolled back too.
            var answer = Site.Post("/api/Account/PostAccountExcelList",
                new { List = new[] { new { Id = id, Tel = Site.Tel() }, new { Id = id, Tel = Site.Tel() } }, ColumnSource = "Id,Tel", ColumnName = "编号,电话" }, Site.StaffToken);
            Assert.Equal(500, (int)answer["code"]);
            Assert.Equal(0, Site.Scalar<int>("select count(1) from Account where Id=@id", new { id }));
        }
    }
}
