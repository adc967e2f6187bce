// The counter screen's part, which is not in this project: it sets the session values, shows the
// member lookup and prints the chosen member, then prints one receipt and the day-end slip.
using System;
using System.Windows.Forms;
using pos;

static class Program
{
    [STAThread]
    static void Main()
    {
        PublicValue.g_token = "counter";
        PublicValue.g_bmbh = "001";
        PublicValue.g_ccy_dm = "Y002";
        PublicValue.g_ccy_mc = "李娜";

        if (new MemberLookupForm().ShowDialog() == DialogResult.OK)
            Console.WriteLine("会员: " + PublicValue.g_hy);
        else
            Console.WriteLine("no member chosen");

        tools tls = new tools();
        string ser = tls.ReadValue("server", "host_url", "system.ini");
        string ma6 = tls.ReadValue("server", "ma6", "system.ini");
        esc_print printer = new esc_print();
        printer.printTest_ls_2_s("printer", "80", ser, ma6, "S2026121001", PublicValue.g_token, "1.0", "");
        printer.print_rj("printer", "80", ser, ma6, PublicValue.g_token, "1.0", "001", "01", "2026-12-10");
        Console.WriteLine("printed receipt S2026121001 and the day-end slip of 2026-12-10 to printer");
    }
}
