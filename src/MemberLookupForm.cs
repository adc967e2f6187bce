/*
 * Looks up members by a typed key and hands the chosen one to the sale through PublicValue.
 * Pressing Enter on new text posts a QueryHy request to the server, binds the returned rows to the
 * grid and selects the first row. Up and Down move the selection while focus stays in the text
 * box. Pressing Enter again on the same text confirms the row at rowIndex. A confirmed row is
 * written to PublicValue.g_hy as JSON. Card type "1" closes the form at once, and any other card
 * type must pass the password dialog first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Data.OleDb;
using Newtonsoft.Json.Linq;

namespace pos
{
    public partial class MemberLookupForm : Form
    {
        string ser;
        string ma6;
        string token;
        string g_dw;
        string g_ccy_dm;
        string g_ccy_mc;
        string g_bmbh;
        public MemberLookupForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing at load. The server settings and session values are read in
        /// textBox1_TextChanged instead.
        /// </summary>
        private void hy_Load(object sender, EventArgs e)
        {
            
        }
    
        /// <summary>
        /// Runs on every text change, including the card number written back when a row is
        /// confirmed. Each run reads system.ini again and copies the session values from
        /// PublicValue.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            tools tool = new tools();
            ser = tool.ReadValue("server", "host_url", "system.ini");
            ma6 = tool.ReadValue("server", "ma6", "system.ini");
            token = PublicValue.g_token; 
            g_dw = tool.ReadValue("server", "gdwmc", "system.ini"); 
            g_ccy_dm = PublicValue.g_ccy_dm; 
            g_ccy_mc = PublicValue.g_ccy_mc;
            g_bmbh = PublicValue.g_bmbh;
            
        }
        /// <summary>
        /// rowIndex is the grid row that Enter will confirm. It is set by the arrow keys, by
        /// clicking a cell and by each new query, and is reset to 0 when results arrive.
        /// </summary>
        int rowIndex = 0;
        int i_ms = 0;
        string sel_text = "";
        string g_hyh = "";
        int g_currow = 0;
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            tools tool = new tools();
            switch (e.KeyCode)
            {
                // Setting DialogResult closes the modal form and returns Yes to the caller, which
                // is distinct from the OK of a confirmed member.
                case Keys.Escape:
                    DialogResult = DialogResult.Yes;
                    break;
                case Keys.Up:
                    // Rows are cleared one by one before the neighbour is selected, so only one
                    // row stays highlighted. For example, with three rows and rowIndex 1, Up
                    // selects row 0, and a second Up does nothing.
                    if (rowIndex > 0)
                    {
                        foreach (DataGridViewRow dr in dataGridView1.Rows)
                        {
                            int r = dr.Index;
                            dataGridView1.Rows[r].Selected = false;
                        }
                        dataGridView1.Rows[rowIndex - 1].Selected = true;
                        rowIndex = rowIndex - 1;
                        // Scrolls the grid so the new row is at the top, then returns focus so the
                        // next arrow key reaches this handler again.
                        dataGridView1.FirstDisplayedScrollingRowIndex = rowIndex;
                        textBox1.Focus();
                    }
                   
                    break;
                case Keys.Down:
                    // The upper bound is Rows.Count - 1. With three rows, Down stops at rowIndex
                    // 2.
                    if (rowIndex < dataGridView1.Rows.Count - 1)
                    {
                        foreach (DataGridViewRow dr in dataGridView1.Rows)
                        {
                            int r = dr.Index;
                            dataGridView1.Rows[r].Selected = false;
                        }
                        dataGridView1.Rows[rowIndex + 1].Selected = true;
                        rowIndex = rowIndex + 1;
                        dataGridView1.FirstDisplayedScrollingRowIndex = rowIndex;
                        textBox1.Focus();
                    }
                   
                    break;
                case Keys.Return:
                  
                    if (textBox1.Text != "")
                    {
                        // A differing text means the grid does not yet hold results for it, so
                        // Enter queries instead of confirming.
                        if (sel_text != textBox1.Text)
                        {
                            string ser = tool.ReadValue("server", "host_url", "system.ini");
                            string ma6 = tool.ReadValue("server", "ma6", "system.ini");
                            string token = PublicValue.g_token;
                            string bmbh = PublicValue.g_bmbh;
                            string g_ccy_dm = PublicValue.g_ccy_dm;
                            //查询储值卡
                            string kh = textBox1.Text;
                            string url = ser + "/Pos/PosMain";
                            // The request is built by hand as a JSON string. It carries the
                            // configured code, the session token, the typed key, the department
                            // number and the operator code.
                            string s = "{\"sixCode\":\""+ma6+"\",\"token\":\""+token+"\" ,\"method\":\"QueryHy\",\"kh\":\"" + kh + "\",\"bmbh\":\"" + bmbh + "\",\"ygbh\":\""+g_ccy_dm+"\"}";
                            string result = tool.wfPostDataToUrl(s, url);
                            JObject info = (JObject)JsonConvert.DeserializeObject(result);
                            // Any code other than "Y" leaves the grid and sel_text unchanged, so
                            // the next Enter on the same text queries again.
                            if (info["code"].ToString() == "Y")
                            {
                                // The body is re-serialized and read back as a DataTable. Its
                                // field names must match the DataPropertyName of the designer
                                // columns.
                                DataTable hyTable = JsonConvert.DeserializeObject<DataTable>(JsonConvert.SerializeObject(info["body"]));
                                dataGridView1.DataSource = hyTable;
                                // Suspends the currency manager of the new table before the first
                                // row is selected.
                                CurrencyManager currencyManager1 = (CurrencyManager)BindingContext[dataGridView1.DataSource];
                                currencyManager1.SuspendBinding();
                                dataGridView1.Rows[0].Selected = true;
                                dataGridView1.SelectedRows[0].Visible = true;
                                rowIndex = 0;
                                // sel_text records the query whose results the grid shows, so the
                                // next Enter on the same text confirms a row rather than querying again.
                                sel_text = textBox1.Text;
                            }
                            textBox1.Focus();
                        }
                        else
                        {
                            // Row 0 is handled separately from the other rows, and this is the
                            // only branch that checks for an empty grid.
                            if (rowIndex == 0)
                            {
                                if (dataGridView1.Rows.Count > 0)
                                {
                                    // Card type is compared as text, so a numeric 1 from the
                                    // server also matches "1". Type "1" needs no password.
                                    if (dataGridView1.Rows[0].Cells["klx"].Value.ToString() == "1")
                                    {
                                        PublicValue.g_hy = HyJson(0);
                                        DialogResult = DialogResult.OK;
                                    }
                                    else
                                    {
                                        PublicValue.g_hy = HyJson(0);

                                        // The pass dialog opens only when the member number is not
                                        // empty. The form closes with OK only if that dialog
                                        // returns OK.
                                        PublicValue.gg_hyh = dataGridView1.Rows[0].Cells["hyh"].Value.ToString();
                                        if (PublicValue.gg_hyh != "")
                                        {
                                            pass p1 = new pass();
                                            p1.ShowDialog();
                                            if (p1.DialogResult == DialogResult.OK)
                                            {
                                                DialogResult = DialogResult.OK;
                                            }
                                            p1.Dispose();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Writing the card number back raises TextChanged. Unless it
                                // equals the query text, sel_text now differs, so the next Enter
                                // runs a fresh query on that card number.
                                textBox1.Text = dataGridView1.Rows[rowIndex].Cells["kh"].Value.ToString();
                                if (dataGridView1.Rows[rowIndex].Cells["klx"].Value.ToString() == "1")
                                {
                                    PublicValue.g_hy = HyJson(rowIndex);  DialogResult = DialogResult.OK;
                                }
                                else
                                {
                                    PublicValue.g_hy = HyJson(rowIndex);

                                    PublicValue.gg_hyh = dataGridView1.Rows[rowIndex].Cells["hyh"].Value.ToString();
                                    if (PublicValue.gg_hyh != "")
                                    {
                                        pass p1 = new pass();
                                        p1.ShowDialog();
                                        if (p1.DialogResult == DialogResult.OK)
                                        {
                                            DialogResult = DialogResult.OK;
                                        }
                                        p1.Dispose();
                                    }
                                }
                            }
                        }
                    }
                    break;
                case Keys.Right:
                    break;
            }

        }

        private void dataGridView1_CellEnter_1(object sender, DataGridViewCellEventArgs e)
        {
            // A click in the grid moves rowIndex to that row. Focus returns to the text box so
            // Enter and the arrow keys still reach textBox1_KeyDown.
            rowIndex = e.RowIndex;
            textBox1.Focus();
        }

        /// <summary>
        /// The member on grid row i, as the JSON that the sale reads from PublicValue.g_hy.
        /// </summary>
        string HyJson(int i)
        {
            // Cells are read by column Name. The hidden columns hyzk, zszkl and zkfs still carry
            // values from the bound table.
            DataGridViewCellCollection c = dataGridView1.Rows[i].Cells;
            // Renames fields for the consumer: kh becomes hykh, dqye becomes ye and xm becomes
            // hymc. Formatting.None yields single-line JSON.
            return new JObject { ["hykh"] = c["kh"].Value.ToString(), ["hyh"] = c["hyh"].Value.ToString(), ["ye"] = c["dqye"].Value.ToString(), ["hymc"] = c["xm"].Value.ToString(), ["hyzk"] = c["hyzk"].Value.ToString(), ["zkfs"] = c["zkfs"].Value.ToString(), ["zszkl"] = c["zszkl"].Value.ToString(), ["dqjf"] = c["dqjf"].Value.ToString(), ["xj"] = c["xj"].Value.ToString() }.ToString(Formatting.None);
        }

        private void textBox1_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            // KeyPress fires before the character is inserted, so sel holds the text as it was
            // before this keystroke.
            string sel = textBox1.Text;
            for (int j = 0; j < dataGridView1.Rows.Count; j++)
            {
                string kh = dataGridView1.Rows[j].Cells["kh"].Value.ToString();
                string xm = dataGridView1.Rows[j].Cells["xm"].Value.ToString();
                if (kh.IndexOf(sel) > -1 || xm.IndexOf(sel) > -1)
                {
                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Counts ticks of timer1, whose interval is set to 10 ms in the designer.
            i_ms++;
        }
    }
}
