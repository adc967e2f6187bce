/*
 * Checks esc_print's receipts and day-end slips by the bytes that reach a printer file. Print
 * points WINSPOOL_DIR at a temp folder, deletes pos.prn, calls the print method with printer name
 * "pos", and returns the file's bytes, or an empty array when nothing was written. Text decodes
 * them as GB2312 so assertions can look for labels and amounts. Receipt runs any printTest_ls_*_s
 * variant by name against a single document.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using pos;
using Xunit;

/// <summary>esc_print's slips, printed through PrintCode into the spooler stand-in's folder.</summary>
public class PrintTests
{
    /// <summary>
    /// Passed to every print call as the server URL argument.
    /// </summary>
    static readonly string Ser = new tools().ReadValue("server", "host_url", "system.ini");
    static readonly string Folder = Path.Combine(Path.GetTempPath(), "pos-printer-tests");

    /// <summary>Prints into a fresh printer file and returns its bytes.</summary>
    static byte[] Print(Action<esc_print, string> print)
    {
        Stand.Up();
        Directory.CreateDirectory(Folder);
        Environment.SetEnvironmentVariable("WINSPOOL_DIR", Folder);
        string file = Path.Combine(Folder, "pos.prn");
        // Deleting first means any bytes read back come from this call alone.
        File.Delete(file);
        print(new esc_print(), "pos");
        // No file means nothing was printed, and that is reported as an empty array, which the
        // unknown-document test relies on.
        return File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
    }

    static string Text(byte[] bytes)
    {
        return Encoding.GetEncoding("GB2312").GetString(bytes);
    }

    /// <summary>Receipt S2026121001 on 80 mm paper, printed by the named esc_print method.</summary>
    static string Receipt(string variant)
    {
        var method = typeof(esc_print).GetMethod(variant);
        // The eight arguments follow printTest_ls_2_s's parameter order, with an 80 mm paper
        // width.
        return Text(Print((p, name) => method.Invoke(p, new object[] { name, "80", Ser, "demo01", "S2026121001", "token", "1.0", "" })));
    }

    [Fact]
    public void Day_end_slip_sums_the_tills_sales_and_payments()
    {
        byte[] bytes = Print((p, name) => p.print_rj(name, "80", Ser, "demo01", "token", "1.0", "001", "01", "2026-12-10"));
        // Each slip starts with ESC @, which initialises the printer.
        Assert.Equal(new byte[] { 0x1B, 0x40 }, bytes.Take(2));
        // The slip ends with GS V 66 0, which feeds the paper and cuts it.
        Assert.Equal(new byte[] { 0x1D, 0x56, 0x42, 0x00 }, bytes.Skip(bytes.Length - 4));
        string text = Text(bytes);
        foreach (string s in new[] { "衣佳服饰\r\n", "日结清单", "店铺:    旗舰店", "收银员:  李娜", "交易笔数:1\r\n", "销售数量:3\r\n",
                                     "销售金额:720.55", "备用金:500.00", "会员卡:500.00", "微信:220.55" })
            Assert.Contains(s, text);
        // A payment kind with no amount gets no line, so no cash line appears.
        Assert.DoesNotContain("现金", text);
    }

    [Theory]
    [InlineData("printTest_ls_2_s")]
    [InlineData("printTest_ls_3_s")]
    [InlineData("printTest_ls_4_s")]
    [InlineData("printTest_ls_5_s")]
    public void Receipt_shows_the_documents_products_totals_and_payments(string variant)
    {
        string text = Receipt(variant);
        foreach (string s in new[] { "衣佳服饰\r\n", "销售小票", "交易号:  S2026121001", "店铺:    旗舰店", "TX002/", "条纹", "NZ001/",
                                     "直筒", "720.55", "会员卡:￥500.00", "微信:￥220.55", "会员:李娜[8800002]", "谢谢惠顾，欢迎再次光临！" })
            Assert.Contains(s, text);
    }

    [Fact]
    public void Product_column_is_as_wide_as_its_header()
    {
        string text = Receipt("printTest_ls_2_s");
        // The product text is padded to the header's width: ten spaces, then quantity and price.
        Assert.Contains("白色/标准/M" + new string(' ', 10) + "1  129.00", text);
        foreach (string variant in new[] { "printTest_ls_3_s", "printTest_ls_5_s" })
        {
            text = Receipt(variant);
            // In these variants the product name is cut to the header's width, so the full name
            // never appears.
            Assert.Contains("TX002/条纹短", text);
            Assert.DoesNotContain("条纹短袖T恤/件", text);
        }
    }

    [Fact]
    public void Receipt_prints_as_many_copies_as_copys_says()
    {
        // For the duration of the using block, copys in the gub section of print_set.ini is set to
        // 2.
        using (Stand.Ini("print_set.ini", "gub", "copys", "2"))
        {
            string text = Text(Print((p, name) => p.printTest_ls_2_s(name, "58", Ser, "demo01", "S2026110201", "token", "1.0", "")));
            // Splitting on the document line and subtracting one counts how many times it occurs.
            Assert.Equal(2, text.Split(new[] { "交易号:  S2026110201" }, StringSplitOptions.None).Length - 1);
        }
    }

    [Fact]
    public void Paper_size_sets_the_rule_width()
    {
        string narrow = Text(Print((p, name) => p.printTest_ls_3_s(name, "58", Ser, "demo01", "S2026111501", "token", "1.0", "")));
        string wide = Text(Print((p, name) => p.printTest_ls_3_s(name, "80", Ser, "demo01", "S2026111501", "token", "1.0", "")));
        // The rule is 32 dashes on 58 mm paper and 48 on 80 mm paper.
        Assert.Contains("\n" + new string('-', 32) + "\r\n", narrow);
        Assert.DoesNotContain(new string('-', 33), narrow);
        Assert.Contains("\n" + new string('-', 48) + "\r\n", wide);
    }

    [Fact]
    public void An_unknown_document_prints_nothing()
    {
        // An unknown document number and an unknown till both leave no printer file.
        Assert.Empty(Print((p, name) => p.printTest_ls_2_s(name, "80", Ser, "demo01", "NOSUCH", "token", "1.0", "")));
        Assert.Empty(Print((p, name) => p.print_rj(name, "80", Ser, "demo01", "token", "1.0", "999", "01", "2026-12-10")));
    }
}
