/*
 * Runs AppServices' static helpers and the yw_kcz table adapter end to end, calling Stand.Up at
 * the start of each test. Each test writes through the code under test, then reads the result back
 * from the database with QueryRDataTable, or with NPOI from the workbook in the ReportPath folder.
 * PathOf, Table and Open are shared by every Excel test. Table builds a three-column sheet source
 * of style code, quantity and amount, and Open loads a saved xlsx. The writers are judged only by
 * what a reader finds afterwards: sheet names and order, cell values and types, picture anchors,
 * and whether rows from an earlier, larger file survive an overwrite.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using pos.Cube.Dao;
using pos.TALRERO_CSDataSetTableAdapters;
using Xunit;

/// <summary>AppServices' public calls and the typed table adapter, on input made for them.</summary>
public class AppServicesTests
{
    /// <summary>
    /// Read once from the server section of system.ini; the image tests build their picture URLs
    /// from it, and they expect real JPEG bytes back from those URLs.
    /// </summary>
    static readonly string Host = new pos.tools().ReadValue("server", "host_url", "system.ini");

    static string PathOf(string name)
    {
        // Resolves names against the same ReportPath entry the writers are expected to save under,
        // so each assertion reads the file the call under test produced.
        return Path.Combine((string)AppServices.dic["ReportPath"], name);
    }

    /// <summary>
    /// Each element of rows must hold three values in column order (string, int, decimal). With no
    /// rows the result is an empty table with only its headers, which the batch test uses for the
    /// sheet it expects to be skipped.
    /// </summary>
    static DataTable Table(string name, params object[][] rows)
    {
        var dt = new DataTable(name);
        dt.Columns.Add("款号", typeof(string));
        dt.Columns.Add("数量", typeof(int));
        dt.Columns.Add("金额", typeof(decimal));
        foreach (object[] r in rows) dt.Rows.Add(r);
        return dt;
    }

    static XSSFWorkbook Open(string file)
    {
        // The stream is closed once XSSFWorkbook has read it, so the workbook lives in memory and
        // the file can be rewritten afterwards, as the ForExists test does.
        using (var fs = File.OpenRead(PathOf(file))) return new XSSFWorkbook(fs);
    }

    [Fact]
    public void Insert_adds_a_stock_row_and_refuses_a_null_key()
    {
        Stand.Up();
        var adapter = new yw_kczTableAdapter();
        // Insert is called through reflection with one object per parameter: 17 leading fields,
        // these 35 nullable size quantities, then 2 trailing values, 54 arguments in all.
        decimal?[] sizes = new decimal?[35];
        // Index 1 of the size block is expected to come back in column cm2, as the assertion
        // further down checks.
        sizes[1] = 4m;
        var a = new object[] { "2099", "01", "T99", "ZZ9990100", "ZZ999", "01", null, "00", "M", null, 0m, 12.5m, 12.5m, 0m, 40m, 500m, "货位A" }
            .Concat(sizes.Cast<object>()).Concat(new object[] { 12.5m, null }).ToArray();
        // Invoke boxes the affected-row count, and exactly one inserted row is expected.
        int n = (int)typeof(yw_kczTableAdapter).GetMethod("Insert").Invoke(adapter, a);
        Assert.Equal(1, n);
        DataRow row = AppServices.QueryRDataTable("SELECT * FROM yw_kcz WHERE year = '2099' AND spbh = 'ZZ9990100'", "kc").Rows[0];
        Assert.Equal("T99", row["bmbh"]);
        Assert.Equal("货位A", row["spkw"]);
        Assert.Equal(12.5m, row["bqkc"]);
        Assert.Equal(4m, row["cm2"]);
        // The null arguments are stored as DBNull, not as zero or an empty string.
        Assert.Equal(DBNull.Value, row["yslsh"]);
        Assert.Equal(DBNull.Value, row["yphsl"]);

        a[0] = null;
        // Reflection wraps the adapter's ArgumentNullException in TargetInvocationException, so
        // the check unwraps InnerException to read which parameter was refused.
        var e = Assert.Throws<System.Reflection.TargetInvocationException>(() => typeof(yw_kczTableAdapter).GetMethod("Insert").Invoke(adapter, a));
        Assert.Equal("year", ((ArgumentNullException)e.InnerException).ParamName);
    }

    [Fact]
    public void Batch_writes_one_sheet_per_table_and_skips_empty_ones()
    {
        Stand.Up();
        var ceb = new CreateExcelBatch
        {
            li = new List<CreateExcel>
            {
                new CreateExcel(Table("a", new object[] { "TX001", 2, 198.5m }), "销售"),
                new CreateExcel(Table("b"), "空表"),
                new CreateExcel(Table("c", new object[] { "NZ001", 1, 299m }, new object[] { "TX002", 3, 387m }), "库存"),
            }
        };
        // The middle, empty table should yield no sheet, leaving two sheets in input order named
        // by the captions.
        Assert.True(AppServices.DataTableToExcelBatch(ceb, "批量"));
        var wb = Open("批量.xlsx");
        Assert.Equal(new[] { "销售", "库存" }, Enumerable.Range(0, wb.NumberOfSheets).Select(wb.GetSheetName));
        // Row 0 holds the headers, so row 1 is the first data row; the decimal 198.5 is read back
        // as a double because amounts must be written as numeric cells.
        Assert.Equal(198.5, wb.GetSheet("销售").GetRow(1).GetCell(2).NumericCellValue);
        Assert.Equal("TX002", wb.GetSheet("库存").GetRow(2).GetCell(0).StringCellValue);
    }

    [Fact]
    public void A_workbook_written_over_a_larger_one_keeps_none_of_its_bytes()
    {
        Stand.Up();
        // Three hundred rows plus an image column make the first write far larger than the second
        // one to the same file name.
        var big = Table("t", Enumerable.Range(0, 300).Select(i => new object[] { "OLD" + i, i, 1m }).ToArray());
        big.Columns.Add("图片", typeof(string));
        var small = Table("t", new object[] { "NEW", 1, 1m });
        small.Columns.Add("图片", typeof(string));
        // All three writers target the same file name, and each is run with the big table and then
        // the small one.
        var writers = new Func<DataTable, bool>[]
        {
            dt => AppServices.DataTableToExcel(dt, "覆盖"),
            dt => AppServices.DataTableToExcelAndImage(dt, "覆盖", 5),
            dt => AppServices.DataTableToExcelBatch(new CreateExcelBatch { li = new List<CreateExcel> { new CreateExcel(dt, "t") } }, "覆盖"),
        };
        foreach (var write in writers)
        {
            Assert.True(write(big));
            Assert.True(write(small));
            // read as Excel reads it, from the zip's central directory at the file's end
            using (var zip = new System.IO.Compression.ZipArchive(File.OpenRead(PathOf("覆盖.xlsx"))))
            using (var sheet = new StreamReader(zip.GetEntry("xl/worksheets/sheet1.xml").Open()))
                Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(sheet.ReadToEnd(), "<row ").Count);
        }
    }

    [Fact]
    public void ForExists_replaces_only_the_TTTT_sheet()
    {
        Stand.Up();
        // Deleting first makes the first call create the workbook rather than update an earlier
        // one.
        File.Delete(PathOf("替换.xlsx"));
        Assert.True(AppServices.DataTableToExcelForExists(Table("t", new object[] { "TX001", 1, 1m }, new object[] { "TX002", 2, 2m }, new object[] { "NZ001", 3, 3m }), "替换"));
        var wb = Open("替换.xlsx");
        // A hand-made second sheet is saved into the file so the next call can be checked for
        // keeping it.
        wb.CreateSheet("说明").CreateRow(0).CreateCell(0).SetCellValue("保留");
        using (var fs = File.Create(PathOf("替换.xlsx"))) wb.Write(fs);

        Assert.True(AppServices.DataTableToExcelForExists(Table("t", new object[] { "ZZ001", 9, 9.5m }), "替换"));
        // read as Excel reads it, from the zip's central directory at the file's end
        using (var zip = new System.IO.Compression.ZipArchive(File.OpenRead(PathOf("替换.xlsx"))))
            Assert.Contains(zip.Entries, e => e.FullName == "xl/workbook.xml");
        wb = Open("替换.xlsx");
        ISheet t = wb.GetSheet("TTTT");
        // LastRowNum of 1 means header plus one row, so the three earlier data rows were removed,
        // not just overwritten in place.
        Assert.Equal(1, t.LastRowNum);
        Assert.Equal("ZZ001", t.GetRow(1).GetCell(0).StringCellValue);
        Assert.Equal(9.5, t.GetRow(1).GetCell(2).NumericCellValue);
        Assert.Equal("保留", wb.GetSheet("说明").GetRow(0).GetCell(0).StringCellValue);
    }

    [Fact]
    public void Getexcel_reads_the_first_sheet_of_xlsx_and_xls()
    {
        Stand.Up();
        foreach (IWorkbook wb in new IWorkbook[] { new XSSFWorkbook(), new HSSFWorkbook() })
        {
            // The same layout is written in both formats, and the extension follows the workbook
            // type.
            string file = PathOf("读取." + (wb is HSSFWorkbook ? "xls" : "xlsx"));
            ISheet s = wb.CreateSheet("first");
            s.CreateRow(0).CreateCell(0).SetCellValue("款号");
            s.GetRow(0).CreateCell(1).SetCellValue("数量");
            s.CreateRow(1).CreateCell(0).SetCellValue("TX001");
            s.GetRow(1).CreateCell(1).SetCellValue(5);
            // Row 2 has no first cell, and its third cell sits under a column with no header.
            s.CreateRow(2).CreateCell(1).SetCellValue(7);
            s.GetRow(2).CreateCell(2).SetCellValue("no header");
            wb.CreateSheet("second").CreateRow(0).CreateCell(0).SetCellValue("other");
            using (var fs = File.Create(file)) wb.Write(fs);

            DataTable dt = AppServices.getexcel(file);
            // Columns come from the header row alone, so the headerless cell is dropped.
            Assert.Equal(new[] { "款号", "数量" }, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // Every value comes back as a string, numbers included, and the missing first cell
            // becomes an empty string.
            Assert.Equal(new[] { new object[] { "TX001", "5" }, new object[] { "", "7" } }, dt.Rows.Cast<DataRow>().Select(r => r.ItemArray));
        }
    }

    [Fact]
    public void Excel_with_images_anchors_each_rows_picture_in_the_given_column()
    {
        Stand.Up();
        var dt = Table("图");
        dt.Columns.Add("图片", typeof(string));
        dt.Rows.Add("TX001", 1, 99m, Host + "/img/TX001.jpg");
        // This row's empty URL should produce no picture while the row itself is still written.
        dt.Rows.Add("TX002", 2, 129m, "");
        dt.Rows.Add("NZ001", 3, 299m, Host + "/img/NZ001.jpeg");
        dt.Rows.Add("NZ002", 4, 319m, Host + "/img/NZ002.jpg");
        // The picture column argument is 4, and the anchors below land in columns 3 to 4.
        Assert.True(AppServices.DataTableToExcelAndImage(dt, "图片", 4));
        var wb = Open("图片.xlsx");
        var anchors = ((XSSFDrawing)wb.GetSheetAt(0).CreateDrawingPatriarch()).GetShapes().Cast<XSSFPicture>()
            .Select(p => (XSSFClientAnchor)p.GetAnchor()).Select(a => new[] { a.Col1, a.Row1, a.Col2, a.Row2 }).ToList();
        // Each picture spans one cell; sheet rows are data index plus one for the header, so data
        // rows 0, 2 and 3 give rows 1, 3 and 4, and data row 1 has none.
        Assert.Equal(new[] { new[] { 3, 1, 4, 2 }, new[] { 3, 3, 4, 4 }, new[] { 3, 4, 4, 5 } }, anchors);
        Assert.Equal(3, wb.GetAllPictures().Count);
        // Every stored picture starts with the JPEG start marker FF D8, whether its URL ended in
        // .jpg or .jpeg.
        Assert.All(wb.GetAllPictures().Cast<IPictureData>(), p => Assert.Equal(new byte[] { 0xFF, 0xD8 }, p.Data.Take(2)));
        Assert.Equal("TX002", wb.GetSheetAt(0).GetRow(2).GetCell(0).StringCellValue);
    }

    [Fact]
    public void GetExcelImg_saves_its_picture_to_drive_C()
    {
        Stand.Up();
        // Deleting first means the file found afterwards must have been written by this call.
        File.Delete("C:\\imgdemo1.xlsx");
        Assert.Equal("Y", AppServices.GetExcelImg());
        using (var fs = File.OpenRead("C:\\imgdemo1.xlsx"))
        {
            var wb = new XSSFWorkbook(fs);
            Assert.Equal("图形", wb.GetSheetAt(0).SheetName);
            // Single requires exactly one picture in the workbook.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, ((IPictureData)wb.GetAllPictures().Cast<object>().Single()).Data.Take(2));
        }
    }

    [Fact]
    public void VerifyCode_gives_six_digits_and_DateDiff_counts_days()
    {
        // Two hundred draws check that the code is always six digits and never starts with zero.
        Assert.All(Enumerable.Range(0, 200).Select(i => AppServices.VerifyCode()), c => Assert.Matches("^[1-9][0-9]{5}$", c));
        Assert.Equal(9, AppServices.DateDiff("2026-12-01", "2026-12-10"));
        // The count runs from the first date to the second, so an earlier second date gives a
        // negative number of calendar days across month ends.
        Assert.Equal(-31, AppServices.DateDiff("2026-12-01", "2026-10-31"));
    }
}
