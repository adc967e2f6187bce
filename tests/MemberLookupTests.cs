/*
 * Drives MemberLookupForm as a cashier at the counter would. Cashier.Run clears PublicValue.g_hy
 * and gg_hyh, opens the form with ShowDialog, and hands each form that Stand.Modal reports to a
 * callback that types into textBox1 and sends keys. The lookup form gets the test's Lookup steps,
 * and the pass dialog gets Password and Enter. Afterwards the test reads the dialog result, the
 * message-box texts and the member handed on in g_hy, which is parsed as JSON. OK means a member
 * was taken; Yes follows an Escape or a wrong password.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using pos;
using Xunit;

/// <summary>
/// MemberLookupForm as the counter uses it: shown modally, keys into its text box, against the
/// POS service stand-in.
/// </summary>
public class MemberLookupTests
{
    /// <summary>What the cashier does, step by step, in the lookup and in the password dialog.</summary>
    class Cashier
    {
        /// <summary>
        /// The default does nothing, so a cashier without steps simply escapes the lookup through
        /// the fallback key below.
        /// </summary>
        public Action<TextBox, DataGridView> Lookup = (box, grid) => { };
        public string Password;
        /// <summary>
        /// Texts of the message boxes shown during the run, as returned by Stand.Modal.
        /// </summary>
        public List<string> Messages;
        public DialogResult Result;

        public DialogResult Run()
        {
            // Clearing both globals first keeps a member from an earlier test from passing for
            // this run's choice.
            PublicValue.g_hy = "";
            PublicValue.gg_hyh = "";
            using (var f = new MemberLookupForm())
            {
                Messages = Stand.Modal(() => Result = f.ShowDialog(), form =>
                {
                    var box = Stand.Find<TextBox>(form, "textBox1");
                    // The password dialog's entry box carries the same textBox1 name, so one
                    // lookup serves both forms.
                    if (form is MemberLookupForm) Lookup(box, Stand.Find<DataGridView>(form, "dataGridView1"));
                    else if (form is pass)
                    {
                        box.Text = Password;
                        Stand.Key(box, Keys.Return);
                        // If Enter leaves the password dialog open, Escape closes it so the modal
                        // loop can finish.
                        if (form.DialogResult == DialogResult.None) Stand.Key(box, Keys.Escape);
                    }
                    // the cashier gives up when the lookup is still open after the steps
                    if (form is MemberLookupForm && form.DialogResult == DialogResult.None) Stand.Key(box, Keys.Escape);
                });
            }
            return Result;
        }
    }

    static void Search(TextBox box, string text)
    {
        box.Text = text;
        Stand.Key(box, Keys.Return);
    }

    static string Hy(string field)
    {
        // g_hy holds the member as a JSON object, so this is only called after a run that ended
        // with OK.
        return (string)Newtonsoft.Json.Linq.JObject.Parse(PublicValue.g_hy)[field];
    }

    [Fact]
    public void A_search_fills_the_grid_by_card_phone_member_number_or_name()
    {
        Stand.Up();
        var found = new Dictionary<string, string[]>();
        new Cashier
        {
            Lookup = (box, grid) =>
            {
                foreach (string key in new[] { "8800003", "13800000001", "H0002", "张" })
                {
                    Search(box, key);
                    // The grid is read after each search, by its kh column, in display order.
                    found[key] = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["kh"].Value.ToString()).ToArray();
                }
            }
        }.Run();
        Assert.Equal(new[] { "8800003" }, found["8800003"]);
        Assert.Equal(new[] { "8800001" }, found["13800000001"]);
        Assert.Equal(new[] { "8800002" }, found["H0002"]);
        // A name fragment returns every matching member, two here, in grid order.
        Assert.Equal(new[] { "8800001", "8800004" }, found["张"]);
    }

    [Fact]
    public void Down_then_Enter_hands_on_an_ordinary_card_member()
    {
        Stand.Up();
        var c = new Cashier
        {
            Lookup = (box, grid) =>
            {
                Search(box, "王");
                // Down moves the grid selection from inside the text box, so Enter hands on the
                // second row rather than the first.
                Stand.Key(box, Keys.Down);
                Stand.Key(box, Keys.Return);
            }
        };
        Assert.Equal(DialogResult.OK, c.Run());
        Assert.Equal("8800003", Hy("hykh"));
        Assert.Equal("王芳", Hy("hymc"));
        Assert.Equal("一星", Hy("xj"));
    }

    [Fact]
    public void A_stored_value_card_needs_its_password()
    {
        Stand.Up();
        // Enter straight after the search takes the first row, and this stored-value card opens
        // the password dialog.
        var right = new Cashier { Password = "123456", Lookup = (box, grid) => { Search(box, "8800002"); Stand.Key(box, Keys.Return); } };
        Assert.Equal(DialogResult.OK, right.Run());
        Assert.Equal("8800002", Hy("hykh"));
        // The balance is handed on with two decimals.
        Assert.Equal("1500.00", Hy("ye"));
        Assert.Empty(right.Messages);

        var wrong = new Cashier { Password = "000000", Lookup = right.Lookup };
        // A wrong password leaves no member and closes the lookup with Yes after a single error
        // message.
        Assert.Equal(DialogResult.Yes, wrong.Run());
        Assert.Equal(new[] { "会员密码错误" }, wrong.Messages);
    }

    [Fact]
    public void A_stored_value_card_below_the_first_row_asks_for_that_members_password()
    {
        Stand.Up();
        var c = new Cashier
        {
            Password = "888888",
            Lookup = (box, grid) =>
            {
                Search(box, "张");
                Stand.Key(box, Keys.Down);
                Stand.Key(box, Keys.Return);
            }
        };
        Assert.Equal(DialogResult.OK, c.Run());
        // The member number is the second row's, so the password is asked for the selected member,
        // not the first row's.
        Assert.Equal("H0004", PublicValue.gg_hyh);
        Assert.Equal("8800004", Hy("hykh"));
    }

    [Fact]
    public void Escape_closes_with_yes_and_hands_on_nobody()
    {
        Stand.Up();
        // No Enter follows the search, so only the fallback Escape closes the form.
        var c = new Cashier { Lookup = (box, grid) => Search(box, "8800001") };
        Assert.Equal(DialogResult.Yes, c.Run());
        Assert.Equal("", PublicValue.g_hy);
    }

    [Fact]
    public void A_search_that_finds_nobody_keeps_the_grid_and_picks_nobody()
    {
        Stand.Up();
        string[] after = null;
        var c = new Cashier
        {
            Lookup = (box, grid) =>
            {
                Search(box, "张");
                Stand.Key(box, Keys.Down);
                Search(box, "nobody");
                // A search that finds nobody leaves the previous results and selection on screen;
                // the Enter that follows still hands on no one.
                after = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["kh"].Value.ToString()).ToArray();
                Stand.Key(box, Keys.Return);
            }
        };
        Assert.Equal(DialogResult.Yes, c.Run());
        Assert.Equal(new[] { "8800001", "8800004" }, after);
        Assert.Equal("", PublicValue.g_hy);
    }

    [Fact]
    public void Enter_on_an_empty_box_does_nothing()
    {
        Stand.Up();
        int rows = -1;
        // Two Enters on an empty box must leave the grid at zero rows.
        var c = new Cashier { Lookup = (box, grid) => { Stand.Key(box, Keys.Return); Stand.Key(box, Keys.Return); rows = grid.Rows.Count; } };
        Assert.Equal(DialogResult.Yes, c.Run());
        Assert.Equal(0, rows);
        Assert.Equal("", PublicValue.g_hy);
    }
}
