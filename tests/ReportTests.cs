/*
 * Opens each report window with Shown, sets its two date pickers, clicks btn_Xz through Download,
 * then reads the workbook saved under ReportPath. Sheet loads every row of the first sheet as a
 * cell array. Rows keys each data row by header text, so assertions name columns as the report
 * writes them. The tests check which rows a date range selects, per-group sums, shares and ranks,
 * and that a second download replaces the first file's content rather than adding to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using pos.Cube.AnalysisReport;
using pos.Cube.AnalysisReport.JCX;
using pos.Cube.AnalysisReport.JCX_BM;
using pos.Cube.Dangan;
using pos.Cube.Dao;
using pos.Cube.PiFa;
using pos.Cube.XiaoShou;
using Xunit;

/// <summary>Each report screen's 下载 against the stand-in's sample data.</summary>
public class ReportTests
{
    static string PathOf(string name)
    {
        return Path.Combine((string)AppServices.dic["ReportPath"], name + ".xlsx");
    }

    /// <summary>Sets the range on a shown screen, clicks 下载 and returns the message boxes' texts.</summary>
    static List<string> Download(Form f, DateTime from, DateTime to)
    {
        Stand.Find<DateTimePicker>(f, "dateTimePicker1").Value = from;
        Stand.Find<DateTimePicker>(f, "dateTimePicker2").Value = to;
        // Click returns the texts of the message boxes the click raised.
        return Stand.Click(f, "btn_Xz");
    }

    /// <summary>The first sheet: header, then rows of cells.</summary>
    static List<ICell[]> Sheet(string name)
    {
        using (var fs = File.OpenRead(PathOf(name)))
        {
            ISheet sheet = new XSSFWorkbook(fs).GetSheetAt(0);
            var rows = new List<ICell[]>();
            // Every row up to LastRowNum must exist, since GetRow would return null for a missing
            // one.
            for (int i = 0; i <= sheet.LastRowNum; i++) rows.Add(sheet.GetRow(i).Cells.ToArray());
            return rows;
        }
    }

    /// <summary>Rows as dictionaries by header text.</summary>
    static List<Dictionary<string, ICell>> Rows(string name)
    {
        var all = Sheet(name);
        string[] head = all[0].Select(c => c.StringCellValue).ToArray();
        // Cells holds only cells that exist, so r[i] relies on each data row having a cell under
        // every header.
        return all.Skip(1).Select(r => head.Select((h, i) => new { h, c = r[i] }).ToDictionary(x => x.h, x => x.c)).ToList();
    }

    static T Shown<T>() where T : Form, new()
    {
        Stand.Up();
        var f = new T();
        // Shown without a modal loop, so the test can click buttons while the window stays open;
        // the using block disposes it.
        f.Show();
        return f;
    }

    [Fact]
    public void XiaoShou_download_writes_the_sale_lines_of_the_range_only()
    {
        using (var f = Shown<W_XiaoShou_Main>())
        {
            Assert.Equal(new[] { "R销售数据报表下载成功！~" }, Download(f, new DateTime(2026, 12, 1), new DateTime(2026, 12, 10)));
            var rows = Rows("销售数据");
            // One transaction number appears twice because that sale has two lines.
            Assert.Equal(new[] { "S2026120101", "S2026121001", "S2026121001", "S2026121002" }, rows.Select(r => r["交易号"].StringCellValue));
            var line = rows.Single(r => r["商品款号"].StringCellValue == "TX002");
            // Amounts must be numeric cells, compared to two decimals.
            Assert.Equal(CellType.Numeric, line["销售金额"].CellType);
            Assert.Equal(122.55, line["销售金额"].NumericCellValue, 2);
            Assert.Equal(1, line["数量"].NumericCellValue);
            Assert.Equal("李娜", line["会员名"].StringCellValue);
            Assert.Equal("衣佳", line["品牌名称"].StringCellValue);

            Download(f, new DateTime(2026, 12, 10), new DateTime(2026, 12, 10));
            // Narrowing the range to one day leaves three lines, showing the range filters rather
            // than appends.
            Assert.Equal(3, Rows("销售数据").Count);
        }
    }

    [Fact]
    public void XiaoShou_download_for_a_range_without_sales_writes_no_file()
    {
        using (var f = Shown<W_XiaoShou_Main>())
        {
            Download(f, new DateTime(2026, 12, 1), new DateTime(2026, 12, 10));
            Assert.True(File.Exists(PathOf("销售数据")));
            Download(f, new DateTime(2025, 1, 1), new DateTime(2025, 12, 31));
            // After a range with no sales nothing is left at the path, not even the file the first
            // download wrote.
            Assert.False(File.Exists(PathOf("销售数据")));
        }
    }

    [Fact]
    public void XiaoShou_report_opens_the_file_that_download_wrote()
    {
        using (var f = Shown<W_XiaoShou_Main>())
        {
            Download(f, new DateTime(2026, 11, 1), new DateTime(2026, 11, 30));
            // Mono's shell cannot hand a workbook to a viewer here; what matters is that the file it is given exists
            var e = Record.Exception(() => Stand.Click(f, "btn_Bb"));
            // Native error 2 is the Win32 file-not-found code, the only failure that counts here.
            Assert.False(e is Win32Exception && ((Win32Exception)e).NativeErrorCode == 2, "报表 asked for a file that does not exist");
        }
    }

    [Fact]
    public void Spda_download_selects_products_by_their_market_date()
    {
        using (var f = Shown<W_Spda_Main>())
        {
            Assert.Equal(new[] { "商品档案下载成功！~" }, Download(f, new DateTime(2026, 4, 1), new DateTime(2026, 8, 31)));
            var rows = Rows("商品档案");
            Assert.Equal(new[] { "TX002", "NZ001" }, rows.Select(r => r["商品款号"].StringCellValue));
            // Category, brand, season and supplier names come back by name, not by code.
            Assert.Equal(new[] { "T恤", "衣佳", "春季", "衣源服饰" }, new[] { "类别名称", "品牌名称", "季节名称", "供应商名称" }.Select(c => rows[0][c].StringCellValue));
            Assert.Equal(129, rows[0]["零售价格"].NumericCellValue);
            Download(f, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31));
            Assert.Equal(3, Rows("商品档案").Count);
        }
    }

    [Fact]
    public void Download_with_the_database_down_fails_with_the_connection_error()
    {
        using (var f = Shown<W_Spda_Main>())
        {
            object good = AppServices.dic["DbConnection"];
            // Port 1 with a two-second timeout makes the connection fail quickly, and the
            // SqlException reaches the caller of the click.
            AppServices.dic["DbConnection"] = "Server=127.0.0.1,1;DataBase=pos; User ID=sa;Pwd=stub;Connect Timeout=2";
            try
            {
                Assert.Throws<System.Data.SqlClient.SqlException>(() => Download(f, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31)));
            }
            finally
            {
                // dic is shared across tests, so the working connection string is put back even
                // when the assertion fails.
                AppServices.dic["DbConnection"] = good;
            }
        }
    }

    [Fact]
    public void PiFa_download_writes_the_wholesale_lines_of_the_range()
    {
        using (var f = Shown<W_PiFa_Main>())
        {
            Download(f, new DateTime(2026, 11, 1), new DateTime(2026, 11, 30));
            var rows = Rows("批发数据");
            Assert.Equal(new[] { "TX001", "TX002" }, rows.Select(r => r["商品款号"].StringCellValue));
            Assert.All(rows, r => Assert.Equal("PF2026110501", r["单据号"].StringCellValue));
            Assert.Equal("苏州恒达商贸", rows[0]["客户名称"].StringCellValue);
            Assert.Equal(new[] { 10.0, 5.0 }, rows.Select(r => r["数量"].NumericCellValue));
            // Each wholesale line carries its own quantity and amount.
            Assert.Equal(new[] { 600.0, 390.0 }, rows.Select(r => r["金额"].NumericCellValue));
            Download(f, new DateTime(2026, 12, 1), new DateTime(2026, 12, 31));
            Assert.Equal("NZ001", Rows("批发数据").Single()["商品款号"].StringCellValue);
        }
    }

    [Fact]
    public void GYSJXC_download_sums_receipts_sales_and_stock_per_supplier()
    {
        using (var f = Shown<W_GYSJXC_Main>())
        {
            Download(f, new DateTime(2026, 10, 1), new DateTime(2026, 10, 31));
            var oct = Rows("供应商进销存报表").ToDictionary(r => r["供应商编号"].StringCellValue);
            Assert.Equal(280, oct["G01"]["入库数量"].NumericCellValue);
            Assert.Equal(60, oct["G02"]["入库数量"].NumericCellValue);
            // In October this supplier has receipts but no sales, and the sales count shows 0
            // rather than being left out.
            Assert.Equal(0, oct["G01"]["销售数量"].NumericCellValue);

            Download(f, new DateTime(2026, 12, 1), new DateTime(2026, 12, 10));
            var dec = Rows("供应商进销存报表").ToDictionary(r => r["供应商编号"].StringCellValue);
            Assert.Equal(0, dec["G01"]["入库数量"].NumericCellValue);
            Assert.Equal(4, dec["G01"]["销售数量"].NumericCellValue);
            Assert.Equal(419.55, dec["G01"]["销售金额"].NumericCellValue, 2);
            Assert.Equal(897, dec["G02"]["销售金额"].NumericCellValue, 2);
            // Closing stock is reported per supplier at the end of the range.
            Assert.Equal(273, dec["G01"]["期末库存"].NumericCellValue);
            Assert.Equal(56, dec["G02"]["期末库存"].NumericCellValue);
        }
    }

    [Fact]
    public void W20_download_gives_each_category_its_share_of_the_store()
    {
        using (var f = Shown<W_20_Main>())
        {
            Download(f, new DateTime(2026, 12, 1), new DateTime(2026, 12, 10));
            var rows = Rows("店铺品类库存销售占比分析表");
            // Department 900 is left out of the store shares.
            Assert.DoesNotContain(rows, r => r["部门编号"].StringCellValue == "900");
            var tshirts = rows.Single(r => r["部门编号"].StringCellValue == "001" && r["类别编号"].StringCellValue == "L01");
            Assert.Equal(44, tshirts["库存数量"].NumericCellValue);
            // 44 pieces as a share of the store's stock gives 78.57, which means store 001 holds
            // 56 pieces in all.
            Assert.Equal(78.57, tshirts["库存占比"].NumericCellValue, 2);
            Assert.Equal(66.67, tshirts["销量占比"].NumericCellValue, 2);
            Assert.Equal(41.23, tshirts["金额占比"].NumericCellValue, 2);
            // The category shares within one store add up to 100, within rounding.
            Assert.Equal(100, rows.Where(r => r["部门编号"].StringCellValue == "002").Sum(r => r["库存占比"].NumericCellValue), 1);
        }
    }

    [Fact]
    public void W21_download_ranks_styles_by_sales_and_sell_through_without_mixing_runs()
    {
        using (var f = Shown<W_21_Main>())
        {
            Download(f, new DateTime(2026, 12, 1), new DateTime(2026, 12, 10));
            // A second identical download must still give five rows, so runs don't mix.
            Download(f, new DateTime(2026, 12, 1), new DateTime(2026, 12, 10));
            var rows = Rows("商品进销存分析");
            Assert.Equal(5, rows.Count);
            var jeans = rows.Single(r => r["款号"].StringCellValue == "NZ001");
            Assert.Equal(60, jeans["实际到货"].NumericCellValue);
            Assert.Equal(4, jeans["累计销售数量"].NumericCellValue);
            // 4 sold of 60 received gives 6.67 percent, which ranks first.
            Assert.Equal(6.67, jeans["售罄率"].NumericCellValue, 2);
            Assert.Equal(1, jeans["售罄率排行"].NumericCellValue);
            Assert.Equal(21, jeans["店铺库存"].NumericCellValue);
            Assert.Equal(35, jeans["分仓库存"].NumericCellValue);
            Assert.Equal(186, jeans["可流转天数"].NumericCellValue);
            var black = rows.Single(r => r["款号"].StringCellValue == "TX001" && r["颜色号"].StringCellValue == "02");
            Assert.Equal(3, black["时间段内销售数量"].NumericCellValue);
            Assert.Equal(1, black["数量排行"].NumericCellValue);
            Assert.Equal(2, black["售罄率排行"].NumericCellValue);
            // Rows are ranked by the quantity sold in the range, and this style and colour ranks
            // fourth.
            Assert.Equal(4, rows.Single(r => r["款号"].StringCellValue == "TX002" && r["颜色号"].StringCellValue == "02")["数量排行"].NumericCellValue);
        }
    }

    [Fact]
    public void JCX_BM_download_gives_each_department_its_receipts_sales_and_stock()
    {
        using (var f = Shown<W_JCX_BM>())
        {
            Download(f, new DateTime(2026, 12, 1), new DateTime(2026, 12, 10));
            // Filtered to one style-colour code and keyed by department.
            var rows = Rows("商品进销存分析(交叉部门)").Where(r => r["款号颜色号"].StringCellValue == "NZ00103").ToDictionary(r => r["部门编号"].StringCellValue);
            Assert.Equal(new[] { "001", "002", "900" }, rows.Keys.OrderBy(k => k));
            var store = rows["001"];
            Assert.Equal(new[] { 15.0, 0, 3, 2, 12, 12, 0 }, new[] { "入库数量", "时间段入库数量", "累计销售", "时间段销售", "库存", "B库存", "K库存" }.Select(c => store[c].NumericCellValue));
            Assert.Equal("旗舰店", store["部门名称"].StringCellValue);
            // Department 900 holds K stock and no B stock.
            Assert.Equal(35, rows["900"]["K库存"].NumericCellValue);
            Assert.Equal(0, rows["900"]["B库存"].NumericCellValue);
        }
    }
}
