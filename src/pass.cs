/*
 * Asks for a member's password in a small dialog and has the server check it before the dialog
 * closes with OK. Pressing Enter reads the server address and the ma6 value from system.ini
 * through tools.ReadValue. It then posts a CheckHyMm request, carrying PublicValue's member
 * number, token and staff fields, through tools.wfPostDataToUrl. Escape cancels.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace pos
{
    /// <summary>
    /// 储值卡会员密码：PublicValue.gg_hyh 的会员，密码对则 OK 关闭
    /// </summary>
    public partial class pass : Form
    {
        public pass()
        {
            InitializeComponent();
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            tools tool = new tools();
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    DialogResult = DialogResult.Cancel;
                    break;
                case Keys.Return:
                    // ReadValue gives an empty string when system.ini or the key is missing, so
                    // url then becomes just "/Pos/PosMain".
                    string ser = tool.ReadValue("server", "host_url", "system.ini");
                    string ma6 = tool.ReadValue("server", "ma6", "system.ini");
                    string url = ser + "/Pos/PosMain";
                    string s = "{\"sixCode\":\"" + ma6 + "\",\"token\":\"" + PublicValue.g_token + "\" ,\"method\":\"CheckHyMm\",\"hyh\":\"" + PublicValue.gg_hyh + "\",\"mm\":\"" + textBox1.Text + "\",\"bmbh\":\"" + PublicValue.g_bmbh + "\",\"ygbh\":\"" + PublicValue.g_ccy_dm + "\"}";
                    JObject info = (JObject)JsonConvert.DeserializeObject(tool.wfPostDataToUrl(s, url));
                    // A reply whose code is anything but Y shows its message and clears the box so
                    // the password can be typed again, and the dialog stays open.
                    if (info["code"].ToString() == "Y")
                    {
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show(info["message"].ToString());
                        textBox1.Text = "";
                        textBox1.Focus();
                    }
                    break;
            }
        }
    }
}
