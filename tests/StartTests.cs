/*
 * Tests the program's start by building W_Cube_Main after Stand.Up, then checking what it puts in
 * AppServices.dic, its status bar and title, and which top-level menus are available. Tests that
 * change the ma6 key in system.ini build the form inside the Stand.Ini block so the change is read
 * and then undone. Message boxes raised during construction or menu clicks are caught and answered
 * through Stand.Modal.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using pos.Cube;
using pos.Cube.Dao;
using Xunit;

/// <summary>The program's start: W_Cube_Main against the organisation and SQL Server stand-ins.</summary>
public class StartTests
{
    static ToolStripItem Menu(Form f, string name)
    {
        // Searches top-level items and their direct drop-down items only; the cast fails on a
        // top-level item that isn't a menu item, and Single fails on a missing or repeated name.
        return f.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(i.DropDownItems.Cast<ToolStripItem>()))
            .Single(i => i.Name == name);
    }

    [Fact]
    public void Start_connects_through_the_organisation_service_and_shows_the_company()
    {
        Stand.Up();
        using (var f = new W_Cube_Main())
        {
            Assert.Equal("Server=127.0.0.1,1433;DataBase=pos; User ID=sa;Pwd=stub;max pool size=512", AppServices.dic["DbConnection"]);
            Assert.True(Directory.Exists((string)AppServices.dic["ReportPath"]));
            f.Show();
            // Processes pending messages so work queued by showing the form has run before the
            // status bar and title are read.
            Application.DoEvents();
            Assert.Contains("衣佳服饰有限公司", Stand.Find<StatusStrip>(f, "statusStrip1").Items[0].Text);
            Assert.EndsWith("http://127.0.0.1:8111", f.Text);
            // Available reflects each item's own setting, so hidden menus drop out of the list.
            Assert.Equal(new[] { "基础信息", "商品信息", "销售业务", "批发业务", "库存业务", "采购业务", "分析报表", "退出" },
                f.MainMenuStrip.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text));
            Assert.Equal("商品进销存分析(交叉部门)", Menu(f, "商品进销存分析交叉部门ToolStripMenuItem").Text);
        }
    }

    [Fact]
    public void Start_for_r8hvu_shows_only_the_product_menu()
    {
        Stand.Up();
        using (Stand.Ini("system.ini", "server", "ma6", "r8hvu"))
        using (var f = new W_Cube_Main())
        {
            f.Show();
            Application.DoEvents();
            Assert.Equal(new[] { "商品信息", "退出" }, f.MainMenuStrip.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text));
        }
    }

    [Fact]
    public void Start_with_an_unknown_company_code_shows_the_service_message()
    {
        Stand.Up();
        using (Stand.Ini("system.ini", "server", "ma6", "nosuch"))
        {
            // Construction itself raises the message box, so it runs inside Modal, which closes
            // the box and returns its text.
            var texts = Stand.Modal(() => new W_Cube_Main().Dispose());
            Assert.Equal(new[] { "接口返回错误：企业编码不存在：nosuch" }, texts);
        }
        // Outside the block the INI is restored, so this start returns AppServices to the file's
        // own company code for later tests.
        new W_Cube_Main().Dispose();
    }

    [Fact]
    public void Start_creates_the_work_tables_once_and_logs_the_upgrade()
    {
        Stand.Up();
        // Inserted before starting so the check below shows that start leaves existing I_CUBE_SPKH
        // rows in place.
        AppServices.GetCommand("INSERT INTO I_CUBE_SPKH (sjc, spkh) VALUES ('start-test', 'TX001')").ExecuteNonQuery();
        new W_Cube_Main().Dispose();
        string last = File.ReadAllLines(Path.Combine(Stand.Dir, "log.txt")).Last(l => l.Contains("企业："));
        Assert.Contains("=============升级SQL=========", last);
        foreach (string table in new[] { "I_CUBE_JXC_BMJC_HZ", "I_CUBE_JXC_BMJC_MX_XS_TIME", "I_CUBE_JXC_BMJC_KSM_MX_XS_TIME" })
            Assert.Equal(0, AppServices.QueryRDataTable("SELECT * FROM " + table + " WHERE 1 = 0", "").Rows.Count);
        Assert.Equal(1, AppServices.QueryRDataTable("SELECT spkh FROM I_CUBE_SPKH WHERE sjc = 'start-test'", "").Rows.Count);
    }

    [Fact]
    public void Exit_asks_and_closes_only_on_yes()
    {
        Stand.Up();
        using (var f = new W_Cube_Main())
        {
            f.Show();
            var item = (ToolStripMenuItem)Menu(f, "退出ToolStripMenuItem");
            // Answering No leaves the form shown; only Yes closes it.
            Assert.Equal(new[] { "确定退出系统吗？" }, Stand.Modal(item.PerformClick, reply: DialogResult.No));
            Assert.True(f.Visible);
            Stand.Modal(item.PerformClick, reply: DialogResult.Yes);
            Assert.False(f.Visible);
        }
    }
}
