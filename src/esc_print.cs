/*
 * Builds receipts and a daily settlement report for a point-of-sale terminal. Each public print
 * method posts a JSON request to a server endpoint and parses the reply with Newtonsoft.Json; only
 * when the reply's code is "200" does it turn the body fields into printer command byte arrays
 * obtained from PrintCode. Which rows and columns appear is decided by integer switches read
 * through chk from print_set.ini. Line widths follow the paper size string: 32, 48 or 64
 * characters for "58", "80" and "110". Alignment relies on gblen, repeat and jqsub, and each
 * method finally joins the byte arrays into one buffer for Esc_print_byts.
 */
using System;
using System.Collections.Generic;

using System.Text;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace pos
{
    /// <summary>
    /// Holds no fields, so calls do not share state; every method creates its own tools and
    /// PrintCode objects. The same paper size strings appear everywhere, and a size other than
    /// "58", "80" or "110" silently drops every divider and width-specific row.
    /// </summary>
    class esc_print
    {
        /// <summary>
        /// Turns one column switch into a number by asking tools.ReadValue for the entry named mc
        /// under col_sel in print_set.ini. Callers test the result with "&gt; 0" to show a row or
        /// column, so a missing entry hides it.
        /// </summary>
        public int chk(string mc)
        {
            tools ss = new tools();
            string s = ss.ReadValue("col_sel", mc, "print_set.ini");
            // An empty answer becomes "0", which makes an absent setting behave like a
            // switched-off one rather than failing in the conversion below.
            if (s == "") s = "0";
            // Convert.ToInt16 throws FormatException for text that is not a whole number and
            // OverflowException outside the Int16 range, so a malformed setting stops the whole
            // printout; the short is then widened to int.
            return Convert.ToInt16(s);
        }

        /// <summary>
        /// Builds a run of len copies of aa, used for padding and for divider lines.
        /// </summary>
        public string repeat(char aa, int len)
        {
            // Padding widths are computed as "width minus text length" and go negative when the
            // text is too long; returning an empty string here lets every caller skip its own
            // bounds check, and a zero length also yields an empty string.
            if (len < 0) return ""; else
            {
                string tn = new string(aa, len);
                return tn;
            }
        }


        /// <summary>
        /// Estimates how many printer columns a string occupies, counting an ASCII character as one
        /// and any other character as two. It is static, so the print methods call it without an
        /// instance.
        /// </summary>
        public static int gblen(string str)
        {


            // An empty string is 0 columns without encoding anything.
            if (str.Length == 0)
                return 0;
            else
            {
                // ASCIIEncoding replaces each character it cannot represent with byte 63, and the
                // loop below relies on that replacement to spot wide characters.
                ASCIIEncoding ascii = new ASCIIEncoding();
                int tempLen = 0;
                byte[] s = ascii.GetBytes(str);
                // Worked example: a two-character CJK label encodes to two bytes of 63, giving 4;
                // the amount text "12.50" gives 5; the yuan sign ￥ gives 2.
                for (int i = 0; i < s.Length; i++)
                {
                    // Byte 63 is counted as two columns, the width a CJK character takes on the
                    // receipt.
                    if (s[i] == 63)
                    {
                        tempLen += 2;
                    }
                    else
                    {
                        tempLen += 1;
                    }
                }
                return tempLen;
            }
        }

        /// <summary>
        /// Cuts str down to len bytes of its Encoding.Default byte form, used by the receipt
        /// methods when an item name is wider than its column. It may keep one byte more than len
        /// so the cut does not end inside a two-byte character.
        /// </summary>
        private string jqsub(string str, int len)
        {
            string t = "";
            int s_len = 0;
            // For a null or empty str the length stays 0, and the short path below returns an
            // empty result.
            if (!string.IsNullOrEmpty(str)) { s_len = len; }
            // A cut of fewer than two bytes is taken by characters instead, because the two-byte
            // test below needs at least two bytes to look at.
            if (s_len >= 2)
            {
                // The cut position is measured in bytes of the default code page, so in a code
                // page that stores CJK characters in two bytes the len passed in works as a column
                // count.
                byte[] StrSource = System.Text.Encoding.Default.GetBytes(str);
                // Takes the byte that would end the cut and decodes it alone.
                byte[] oneByte = new byte[1] { StrSource[s_len - 1] };

                string cha_info = System.Text.Encoding.Default.GetString(oneByte);
                // If that single byte decodes to text found in str, the cut is taken to end on a
                // whole character and is kept as is.
                if (!str.Contains(cha_info))
                {
                    // Otherwise it tries the last two bytes together; when they decode to text
                    // found in str, the cut already ends after a complete two-byte character.
                    byte[] twoByte = new byte[2] { StrSource[s_len - 2], StrSource[s_len - 1] };
                    cha_info = System.Text.Encoding.Default.GetString(twoByte);
                    if (!str.Contains(cha_info))
                    {
                        // If neither test matches, the cut is widened by one byte to take in the
                        // rest of the character. Example in a two-byte code page: str "AB" plus
                        // one CJK character has bytes A, B, hi, lo; for len 3, hi alone and B+hi
                        // both fail, so s_len becomes 4 and the whole character is kept.
                        s_len++;

                    }


                }


                // Copies the first s_len bytes and decodes them back, so the result can be one
                // byte longer than len.
                byte[] cutBytes = new byte[s_len];

                for (int i = 0; i < s_len; i++)
                {
                    cutBytes[i] = StrSource[i];
                }
                t = System.Text.Encoding.Default.GetString(cutBytes);
            }
            else
            {
                // Reached for a len of 0 or 1 or for an empty str, where it takes that many
                // characters by Substring.
                t = str.Substring(0, s_len);
            }
            return t;

        }





        /// <summary>
        /// Prints the daily settlement slip. It posts the shop, machine and date codes to the
        /// posSaleDay endpoint, reads the totals and every non-zero payment amount from the reply
        /// body, and then sends one slip with a header, summary lines, two payments per row and a
        /// footer. If the reply code is not "200", nothing is sent to the printer.
        /// </summary>
        public void print_rj(string printname, string size,string ser,string ma6, string token,
            string ver1,string bmbh,string jqbh, string rq)
        {
            tools ss = new tools();
            PrintCode gb = new PrintCode();

              // The endpoint path is appended to the server base passed in as ser, so ser must not
              // end with a slash for the path to have a single separator.
              string s = ser + "/api/ywMxPrintCommon/posSaleDay";

            // The request body is built by concatenation with the keys sixCode, bmbh, jqbh and rq
            // taken from the parameters.
            string jsonStr = "{\"sixCode\":\"" + ma6 + "\",\"bmbh\":\"" + bmbh + "\",\"jqbh\":\"" + jqbh + "\",\"rq\":\"" + rq + "\"}";

            // The token is handed to tools.jqPostDataToUrl together with the body and URL, and the
            // reply text is parsed just below.
            string res = ss.jqPostDataToUrl(jsonStr, s, token);
            
            JObject jsonObject = (JObject)JsonConvert.DeserializeObject(res);

            string rtime;
            // The print time is taken once, before the layout is built, and formatted with the
            // current culture's default DateTime format for the footer.
            rtime= System.DateTime.Now.ToString();
            var regg = (jsonObject["code"]).ToString();
            // All further work, including the final send, sits inside this test, so any other code
            // produces no printout at all.
            if (regg == "200")
            {
                 // The shop name, transaction count, date, quantity, total, cashier and float are
                 // read as text and printed unchanged; each key must exist in body, since ToString
                 // is called on the lookup directly.
                 string bmmc = ((jsonObject["body"])["bmmc"]).ToString();
                    
                 string pzh = ((jsonObject["body"])["jycs"]).ToString();
                 string rq2 = ((jsonObject["body"])["rq"]).ToString();

                 string sl = ((jsonObject["body"])["sl"]).ToString();
                 string zje = ((jsonObject["body"])["zje"]).ToString();

                 string kdr = ((jsonObject["body"])["kdr"]).ToString();

                 string zl = ((jsonObject["body"])["zl"]).ToString();

                 string byj = ((jsonObject["body"])["byj"]).ToString(); ;
                     //券类			
                 //积分分						
                 //会员卡类		
                 List<string> payAmounts = new List<string>();
                // payAmounts and payNames are filled in step, so index i in one list always
                // belongs to index i in the other; the pairing loops below depend on that.
                List<string> payNames = new List<string>();


                // Each payment type is listed only when its amount text is not exactly "0.00"; the
                // test is a string comparison, so an amount written as "0" or "0.0" would still be
                // listed.
                if (((jsonObject["body"])["xyk"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["xyk"]).ToString()); // 属性1
                    payNames.Add(((jsonObject["body"])["xykmc"]).ToString()); // 属性2
                }

                if (((jsonObject["body"])["ng"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["ng"]).ToString()); // 属性1
                    payNames.Add(((jsonObject["body"])["ngmc"]).ToString()); // 属性2
                }

                    if (((jsonObject["body"])["ngq"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["ngq"]).ToString()); // 属性1
                    payNames.Add(((jsonObject["body"])["ngqmc"]).ToString()); // 属性2
                }

                if (((jsonObject["body"])["xj"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["xj"]).ToString()); // 属性1
                    payNames.Add(((jsonObject["body"])["xjmc"]).ToString()); // 属性2
                }

                if (((jsonObject["body"])["hyk"]).ToString() != "0.00")
                    {
                    payAmounts.Add(((jsonObject["body"])["hyk"]).ToString()); // 属性1
                    payNames.Add(((jsonObject["body"])["hykmc"]).ToString()); // 属性2
                }

                if (((jsonObject["body"])["wx"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["wx"]).ToString()); // 属性1
                    payNames.Add(((jsonObject["body"])["wxmc"]).ToString()); // 属性2
                }

                if (((jsonObject["body"])["ali"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["ali"]).ToString()); // 属性1
                    payNames.Add(((jsonObject["body"])["alimc"]).ToString()); // 属性2
                }

                if (((jsonObject["body"])["yhe"]).ToString() != "0.00")
                    {
                    payAmounts.Add(((jsonObject["body"])["yhe"]).ToString()); // 属性1
                    payNames.Add(((jsonObject["body"])["yhemc"]).ToString()); // 属性2
                }

                    if (((jsonObject["body"])["jdj"]).ToString() != "0.00")
                    {
                        payAmounts.Add((jsonObject["body"])["jdj"].ToString()); // 属性1
                        // For this amount and the three later ones (cz, czssxj, zkje) the label is
                        // fixed text in the code instead of a matching name field from the reply.
                        payNames.Add("结定金"); // 属性2
                    }
                if (((jsonObject["body"])["dj"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["dj"]).ToString()); // 属性1
                    payNames.Add(((jsonObject["body"])["djmc"]).ToString()); // 属性2
                }

                            if (((jsonObject["body"])["gwq"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["gwq"]).ToString()); // 属性1
                    payNames.Add(((jsonObject["body"])["gwqmc"]).ToString()); // 属性2
                }

                     if (((jsonObject["body"])["jfje"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["jfje"]).ToString()); // 属性1
                    payNames.Add(((jsonObject["body"])["jfjemc"]).ToString()); // 属性2
                }

                if (((jsonObject["body"])["cz"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["cz"]).ToString()); // 属性1
                    payNames.Add("会员充值"); // 属性2
                }

                if (((jsonObject["body"])["czssxj"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["czssxj"]).ToString()); // 属性1
                    payNames.Add("会员实充"); // 属性2
                }

                if (((jsonObject["body"])["zkje"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["zkje"]).ToString()); // 属性1
                    payNames.Add("折扣额"); // 属性2
                }


                // The six custom payment slots zdyzf to zdyzf5 each carry their own name field
                // with the suffix mc.
                if (((jsonObject["body"])["zdyzf"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["zdyzf"]).ToString()); // 属性1
                    payNames.Add(((jsonObject["body"])["zdyzfmc"]).ToString()); // 属性2
                }
                if (((jsonObject["body"])["zdyzf1"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["zdyzf1"]).ToString()); // 属性1
                    payNames.Add(((jsonObject["body"])["zdyzf1mc"]).ToString()); // 属性2
                }

                if (((jsonObject["body"])["zdyzf2"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["zdyzf2"]).ToString()); // 属性1
                    payNames.Add(((jsonObject["body"])["zdyzf2mc"]).ToString()); // 属性2
                }

                if (((jsonObject["body"])["zdyzf3"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["zdyzf3"]).ToString()); // 属性1
                    payNames.Add(((jsonObject["body"])["zdyzf3mc"]).ToString()); // 属性2
                }

                if (((jsonObject["body"])["zdyzf4"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["zdyzf4"]).ToString()); // 属性1
                    payNames.Add(((jsonObject["body"])["zdyzf4mc"]).ToString()); // 属性2
                }

                if (((jsonObject["body"])["zdyzf5"]).ToString() != "0.00")
                {
                    payAmounts.Add(((jsonObject["body"])["zdyzf5"]).ToString()); // 属性1
                    payNames.Add(((jsonObject["body"])["zdyzf5mc"]).ToString()); // 属性2
                }


                // The company name comes from the gub section of print_set.ini, not from the
                // server reply.
                string company = ss.ReadValue("gub", "company", "print_set.ini");

    

                             //单据打印

                List<byte[]> str = new List<byte[]>();
            // Each PrintCode call returns a byte array that is appended in order, so the order of
            // these calls is the order the printer receives its commands.
            str.Add(gb.Esc_Rset(printname));

            // Centered text with the font set by Esc_SetFontSize3 is used for the company and
            // report title, followed by a blank line.
            str.Add(gb.Esc_SetCenter(printname));
            str.Add(gb.Esc_SetFontSize3(printname));
            str.Add(gb.Esc_PrintString(printname, company + "\r\n"));
            str.Add(gb.Esc_PrintString(printname, "日结清单\r\n"));
            str.Add(gb.Esc_PrintString(printname, "\r\n"));


            // The printer is reset before the body so the centering from the title block does not
            // carry over into the summary lines.
            str.Add(gb.Esc_Rset(printname));
            str.Add(gb.Esc_SetFontSize(printname));
            str.Add(gb.Esc_Rset(printname));
            str.Add(gb.Esc_SetFontSize4(printname));
            str.Add(gb.Esc_SetBlod(printname));
            // The shop line is printed only when the shop name is not empty, in the font set by
            // Esc_SetFontSize4 and in bold; both are switched back before the cashier line.
            if (bmmc != "") str.Add(gb.Esc_PrintString(printname, "店铺:    " + bmmc + "\r\n"));
            str.Add(gb.Esc_SetunBlod(printname));
            str.Add(gb.Esc_SetFontSize(printname));
            str.Add((gb.Esc_PrintString(printname, "收银员:  " + kdr + "\r\n")));

            str.Add((gb.Esc_PrintString(printname, "交易笔数:" + pzh + "\r\n")));
            str.Add((gb.Esc_PrintString(printname, "销售数量:" + sl + "\r\n")));
            str.Add((gb.Esc_PrintString(printname, "销售金额:" + zje + "\r\n")));
            str.Add((gb.Esc_PrintString(printname, "备用金:" + byj + "\r\n")));
            str.Add((gb.Esc_PrintString(printname, "销售日期:" + rq2 + "\r\n")));

            // Divider widths match the paper: 32 characters for 58 mm, 48 for 80 mm and 64 for 110
            // mm; any other size prints no divider.
            if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
            if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
            if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));

          


            //交易
            string temp = "";
            // On 58 mm paper each payment row holds two entries of 16 columns each; every other
            // size uses 24 columns per entry.
            if (size == "58")
            {
               
                // Stepping by two with a bound of Count - 1 guarantees that i + 1 is a valid
                // index; an odd last entry is left for the check after the loop.
                for (int i = 0; i < payAmounts.Count - 1; i += 2)
                    {
                        // The padding makes the first entry exactly 16 columns wide, the extra 1
                        // being the colon. Example: a two-character CJK name (4 columns) and
                        // "12.50" (5 columns) get 16 - 4 - 5 - 1 = 6 spaces. If the entry is
                        // already wider, repeat returns nothing and the second entry simply
                        // follows.
                        temp = temp + payNames[i] + ":" + payAmounts[i] + repeat(' ', 16 - gblen(payNames[i]) - gblen(payAmounts[i]) - 1) + payNames[i + 1] + ":" + payAmounts[i + 1] + "\r\n";
                        // Each pair row is followed by an empty line, which double-spaces the
                        // payment block.
                        temp += "\r\n";
                         }

                    // With an odd count the last entry is printed alone on its own row; with an
                    // even count or no payments nothing is added here.
                    if (payAmounts.Count % 2 == 1)
                    {
                        temp = temp + payNames[payAmounts.Count - 1] + ":" + payAmounts[payAmounts.Count - 1] + "\r\n"; 

                    }
                }
            else
            {
                // Same pairing as for 58 mm, but with 24 columns per entry for 80 mm, 110 mm and
                // any other size.
                for (int i = 0; i < payAmounts.Count - 1; i += 2)
                {
                    temp = temp + payNames[i] + ":" + payAmounts[i] + repeat(' ', 24 - gblen(payNames[i]) - gblen(payAmounts[i]) - 1) + payNames[i + 1] + ":" + payAmounts[i + 1] + "\r\n";
                    temp += "\r\n";
                }

                if (payAmounts.Count % 2 == 1)
                {
                    temp = temp + payNames[payAmounts.Count - 1] + ":" + payAmounts[payAmounts.Count - 1] + "\r\n";

                }
             }


                // The whole payment block is sent as one string; with no payments this is an empty
                // string between the two dividers.
                str.Add(gb.Esc_PrintString(printname, temp));
            if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
            if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
            if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));

            // The footer shows the version string passed in as ver1 and the time captured at the
            // start of the method.
            str.Add(gb.Esc_PrintString(printname, "POS收银:" + ver1 + repeat(' ', 1) + "九佳易打印:" + rtime + "\r\n"));

            // The trailer is always the same: Esc_End, a reset, four blank lines to feed the paper
            // past the cutter, another reset and the cut command.
            str.Add(gb.Esc_End(printname));
            str.Add(gb.Esc_Rset(printname));
            for (int k = 0; k < 4; k++)
            {
                str.Add(gb.Esc_PrintString(printname, "\r\n"));
            }
            str.Add(gb.Esc_Rset(printname));
            str.Add(gb.Esc_CutPage(printname));
           



            // The first pass adds up all array lengths so the output buffer can be allocated once
            // at its exact size.
            int ofsz = 0;
            for (int k = 0; k < str.Count; k++)
            {
                ofsz += str[k].Length;
            }
            int xh = 0;
            byte[] infobyte = new byte[ofsz];
            // The second pass copies every command array in list order into the buffer, with xh as
            // the running write position.
            for (int j = 0; j < str.Count; j++)
            {
                for (int i = 0; i < str[j].Length; i++)
                {
                    infobyte[xh] = str[j][i];
                    xh += 1;
                }
            }
                    // The printer receives the slip as a single byte buffer in one call.
                    gb.Esc_print_byts(printname, infobyte);


                

            }

          
        }





            /// <summary>
            /// Prints a sales receipt of print type 1 in which each item line is followed by its
            /// detail lines from detailList. The receipt is built once per copy set under copys in
            /// print_set.ini, all copies go into the same command list, and that list is sent in
            /// one call after the copy loop.
            /// </summary>
            public void printTest_ls_2_s(string printname, string size,string ser,string ma6, 
              string pzh, string token, string ver1,string rty)
        {
            tools ss = new tools();
            PrintCode gb = new PrintCode();

            // This list is created once outside the copy loop and never cleared, so the commands
            // of every copy pile up in it.
            List<byte[]> str = new List<byte[]>();


            string s = ser + "/api/ywMxPrintCommon/ywNoJzDetail";


            // ywType, dyType and printType are fixed in the body; this method always asks for
            // printType 1.
            string jsonStr = "{\"sixCode\":\"" + ma6 + "\",\"pzh\":\"" + pzh + "\",\"ywType\":\"POS\",\"dyType\":\"0\",\"printType\":\"1\"}";
            // The gub/ma2 setting is read before the request is posted; when it equals "1", an
            // extra centered line is added near the end of each copy.
            string mac1= ss.ReadValue("gub", "ma2", "print_set.ini");

            string res = ss.jqPostDataToUrl(jsonStr, s, token);

            JObject jsonObject = (JObject)JsonConvert.DeserializeObject(res);

            var regg = (jsonObject["code"]).ToString();
            // When the code is not "200" the copy loop is skipped, but the send after it still
            // runs, with an empty buffer.
            if (regg == "200")
            {
                 // The copy count is read only after a successful reply.
                 string ss2 = ss.ReadValue("gub", "copys", "print_set.ini");
                
                string[] sklx, sklje;
                 sklx = new string[0];
                 sklje = new string[0];

                int i;
                string t1;
                // The count is converted again on every pass; a value of 0 builds no copies, and
                // text that is not a number throws FormatException before the first copy.
                for (i = 0; i < Convert.ToInt16(ss2); i++)
                {
                    Array.Clear(sklx, 0, sklx.Length);
                        Array.Clear(sklje, 0, sklx.Length);
                        t1 = "";
                    // Company and title are reread from print_set.ini for every copy, so each copy
                    // shows the file's values at the moment it is built.
                    string company = ss.ReadValue("gub", "company", "print_set.ini");
                    string title = ss.ReadValue("gub", "title", "print_set.ini");
                     // The pzh parameter is overwritten with the transaction number from the
                     // reply, and that value is the one printed.
                     pzh = ((jsonObject["body"])["pzh"]).ToString();
                    string rq = ((jsonObject["body"])["kdrq"]).ToString();
                        string mc = ((jsonObject["body"])["bmmc"]).ToString();
                        string cgy = ((jsonObject["body"])["cgy"]).ToString();
                        string bzxx = ((jsonObject["body"])["bzxx"]).ToString();
                        string ysje = ((jsonObject["body"])["zje"]).ToString();
                         string zsl = ((jsonObject["body"])["zsl"]).ToString();
                       

                        //回款类			
                        List<string> payNames = new List<string>();
                        List<string> payAmounts = new List<string>();

                        // sklb is turned back into text and parsed again as a JArray, which works
                        // whether the field holds an embedded array or a string containing array
                        // JSON.
                        string sklb = ((jsonObject["body"])["sklb"]).ToString();
                        JArray sklb2 = (JArray)JsonConvert.DeserializeObject(sklb);


                        string zehk = (sklb2[sklb2.Count-1])["val"].ToString();

                        for (int j = 0; j < sklb2.Count; j++)
                        {
                            // As in the settlement slip, only entries whose val text is exactly
                            // "0.00" are left out; mc gives the printed label.
                            if ((sklb2[j])["val"].ToString()!="0.00")
                            {
                                payNames.Add((sklb2[j])["mc"].ToString()); // 属性1
                                payAmounts.Add((sklb2[j])["val"].ToString()); // 属性2
                                
                            }
                        
                        }



                    // The lists are copied into arrays so the payment rows below can index names
                    // and amounts by position.
                    sklx = payNames.ToArray();
                    sklje = payAmounts.ToArray();


                    string yhje = ((jsonObject["body"])["yhje"]).ToString();
                        string dqjf = ((jsonObject["body"])["dqjf"]).ToString();

                        string hymc = ((jsonObject["body"])["hymc"]).ToString();
                          string hyskm = ((jsonObject["body"])["hykh"]).ToString();
                           string hyjf = ((jsonObject["body"])["hyjf"]).ToString();
                           string hyczkye = ((jsonObject["body"])["hyczkye"]).ToString();

                       

                        string kdr = ((jsonObject["body"])["kdr"]).ToString();

                        string orderURL = ((jsonObject["body"])["orderURL"]).ToString();
                        string shopURL = ((jsonObject["body"])["shopURL"]).ToString();


  

                        // The header block is the same as the settlement slip's: reset, center,
                        // title font, company line, then the title read from print_set.ini and a
                        // blank line.
                        str.Add(gb.Esc_Rset(printname));
                        str.Add(gb.Esc_SetCenter(printname));
                        str.Add(gb.Esc_SetFontSize3(printname));
                        str.Add(gb.Esc_PrintString(printname, company + "\r\n"));
                        str.Add(gb.Esc_PrintString(printname, title + "\r\n"));

                        str.Add(gb.Esc_PrintString(printname, "\r\n"));

                        // The reset before the body ends the centering; normal font is set for the
                        // lines that follow.
                        str.Add(gb.Esc_Rset(printname));
                        str.Add(gb.Esc_SetFontSize(printname));
                   

                        // The shop line is shown only when the col_sel/bm switch is positive and
                        // is wrapped in its own reset, bold and size change so the following lines
                        // return to normal text.
                        if (chk("bm") > 0)
                        {
                            str.Add(gb.Esc_Rset(printname));
                            str.Add(gb.Esc_SetFontSize4(printname));
                            str.Add(gb.Esc_SetBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, "店铺:    " + mc + "\r\n"));
                            str.Add(gb.Esc_SetunBlod(printname));
                            str.Add(gb.Esc_SetFontSize(printname));
                        
                        }
                        if (chk("ywy") > 0) str.Add(gb.Esc_PrintString(printname, "导购员:  " + cgy + "\r\n"));
                        if (chk("kdr") > 0) str.Add(gb.Esc_PrintString(printname, "收银员:  " + kdr + "\r\n"));
                        // This test uses ">= 0", so the transaction number is printed even when
                        // its switch is missing or 0 and is hidden only by a negative value.
                        if (chk("pzh") >= 0) str.Add(gb.Esc_PrintString(printname, "交易号:  " + pzh + "\r\n"));
                        // The rty parameter is appended directly after the date with no separator.
                        if (chk("rq") > 0) str.Add(gb.Esc_PrintString(printname, "销售日期:" + rq + rty + "\r\n"));





                        

                        if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));

                    //单据头
                     string temp = "";
                    // mac counts how many of the five numeric columns are switched on; each takes
                    // 8 columns, and the item name column gets whatever width is left.
                    int mac;
                        mac = 0;
                    if (chk("sl") > 0) mac += 1;
                    if (chk("lsj") > 0) mac += 1;
                    if (chk("zk") > 0) mac += 1;
                    if (chk("jsj") > 0) mac += 1;
                    if (chk("je") > 0) mac += 1;

                    // The name heading is padded to the name column width. Example on 80 mm paper
                    // with three numeric columns: 48 - 3 * 8 = 24 columns, and the 4-column
                    // heading gets 20 spaces.
                    if (chk("spmc") > 0)
                    {
                        if (size == "58")
                        {
                            temp += "商品" + repeat(' ', 32 - mac * 8 - gblen("商品"));
                        }

                        if (size == "80") temp += "商品" + repeat(' ', 48 - mac * 8 - gblen("商品"));
                        if (size == "110") temp += "商品" + repeat(' ', 64 - mac * 8 - gblen("商品"));

                    }


                        // The quantity heading is centered in 8 columns: (8 - 4) / 2 = 2 spaces on
                        // each side of the 4-column label.
                        if (chk("sl") > 0) temp += repeat(' ', (8 - gblen("数量")) / 2) + "数量" + repeat(' ', (8 - gblen("数量")) / 2);
                    // The other headings are left-aligned and padded to 8 columns by gblen, so the
                    // order of these tests fixes the column order: quantity, retail price,
                    // discount, unit price, amount.
                    if (chk("lsj") > 0) temp += "零售价" + repeat(' ', 8 - gblen("零售价"));
                    if (chk("zk") > 0) temp += "折扣" + repeat(' ', 8 - gblen("折扣"));
                    if (chk("jsj") > 0) temp += "单价" + repeat(' ', 8 - gblen("单价"));
                    if (chk("je") > 0) temp += "金额" + repeat(' ', 8 - gblen("金额"));

                    str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));

                    if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));
                    //单据头

                    JArray sdkx = (JArray)JsonConvert.DeserializeObject(((jsonObject["body"])["list"]).ToString());
                    //单据身部

                    for (int j = 0; j < sdkx.Count; j++)
                    {
                        // Each entry of list prints a bold summary line, followed by one line per
                        // entry of its detailList.
                        temp = "";
                       
                        string jldw = "";
                        string khsl = "";
                        string khje = "";
                        // The unit suffix, quantity and amount on the summary line are each
                        // optional and become empty strings when their switch is not positive.
                        if (chk("jldw") > 0) jldw = "/" + (sdkx[j])["jldw"].ToString();
                       
                         // The quantity is preceded by two spaces and followed by the unit taken
                         // straight from jldw, whether or not the jldw switch is on.
                         if (chk("khsl") > 0) khsl = "  " + (sdkx[j])["khsl"].ToString() + (sdkx[j])["jldw"].ToString();
                        
                        if (chk("khje") > 0) khje = "￥" + (sdkx[j])["khje"].ToString();
                        // The summary line is not padded or cut to any column width; a long line
                        // is left to the printer to wrap.
                        temp = (sdkx[j])["spkh"].ToString() + "/" + (sdkx[j])["spkm"].ToString() + jldw + khsl + khje;
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));
                        str.Add(gb.Esc_SetunBlod(printname));

                        // detailList is reparsed from its text form in the same way as sklb above.
                        JArray sdkc = (JArray)JsonConvert.DeserializeObject(((sdkx[j])["detailList"]).ToString());

                        for (int k = 0; k < sdkc.Count; k++)
                        {
                            temp = "";
                            // The name column is filled only when the spmc switch is positive;
                            // otherwise the numeric columns start at the left margin.
                            if (chk("spmc") > 0)
                            {
                                if (size == "58")
                                {
                                    string s3 = (sdkc[k])["ysbxcm"].ToString();
                                    // If the name is wider than the column it is cut by jqsub,
                                    // otherwise it is padded to the column. Example on 58 mm paper
                                    // with two numeric columns: the column is 32 - 16 = 16, so a
                                    // name of 20 columns is cut to about 16 bytes.
                                    if (32 - mac * 8 - gblen(s3) < 0)
                                    {
                                        temp += jqsub(s3, 32 - mac * 8);
                                    }
                                    else temp += ((sdkc[k])["ysbxcm"]).ToString() + repeat(' ', 32 - mac * 8 - gblen(((sdkc[k])["ysbxcm"]).ToString()));
                                }




                                if (size == "80")
                                {
                                    string s3 = (sdkc[k])["ysbxcm"].ToString();
                                    if (48 - mac * 8 - gblen(s3) < 0)
                                    {
                                        temp += jqsub(s3, 48 - mac * 8);
                                    }
                                    else temp += ((sdkc[k])["ysbxcm"]).ToString() + repeat(' ', 48 - mac * 8 - gblen(((sdkc[k])["ysbxcm"]).ToString()));
                                }



                                // On 110 mm paper the name is padded by character count rather
                                // than gblen and is never cut; a longer name only gets no padding.
                                if (size == "110") temp += ((sdkc[k])["ysbxcm"]).ToString() + repeat(' ', 64 - mac * 8 - ((sdkc[k])["ysbxcm"]).ToString().Length);
                            }

                            // The quantity is right-aligned in 6 characters and followed by two
                            // spaces, which fills its 8-column slot.
                            if (chk("sl") > 0) temp += repeat(' ', 6 - ((sdkc[k])["sl"]).ToString().Length) + ((sdkc[k])["sl"]).ToString() + "  ";
                            // Price, discount, unit price and amount are left-aligned in 8
                            // characters by character count; a value of 8 or more characters gets
                            // no padding and pushes the columns after it to the right.
                            if (chk("lsj") > 0) temp += ((sdkc[k])["lsj"]).ToString() + repeat(' ', 8 - ((sdkc[k])["lsj"]).ToString().Length);

                            if (chk("zk") > 0) temp += ((sdkc[k])["zkl"]).ToString() + repeat(' ', 8 - ((sdkc[k])["zkl"]).ToString().Length);
                            if (chk("jsj") > 0) temp += ((sdkc[k])["jsj"]).ToString() + repeat(' ', 8 - ((sdkc[k])["jsj"]).ToString().Length);
                            if (chk("je") > 0) temp += ((sdkc[k])["je"]).ToString() + repeat(' ', 8 - ((sdkc[k])["je"]).ToString().Length);


                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));

                        }



                    }

                    //单据身部

                        if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                        if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                        if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));
                    // The totals row uses fixed gaps for each paper size instead of the column
                    // layout above, so its figures are not aligned to the column headings.
                    if (size == "58") str.Add(gb.Esc_PrintString(printname, "合计:" + repeat(' ', 10) + zsl + repeat(' ', 5) + "￥" + ysje + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, "合计:" + repeat(' ', 16) + zsl + repeat(' ', 10) + "￥" + ysje + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, "合计:" + repeat(' ', 24) + zsl + repeat(' ', 18) + "￥" + ysje + "\r\n"));
                    if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));

                    // Payment rows are printed in the font set by Esc_SetFontSize4 and in bold.
                    str.Add(gb.Esc_Rset(printname));
                    str.Add(gb.Esc_SetFontSize4(printname));
                    str.Add(gb.Esc_SetBlod(printname));
                
                    // sxf is the width of half a payment row: 16, 24 or 34 columns for 58, 80 and
                    // 110 mm; any other size leaves it 0, so entries get no padding.
                    int sxf, sxf2;
                    sxf = 0;
                        if (size == "58") sxf = 16;
                        if (size == "80") sxf = 24;
                        if (size == "110") sxf = 34;
                    // The loop takes entries 0 and 1 at most; the else branch stops it at index 2,
                    // and later blocks continue from there.
                    for (sxf2 = 0; sxf2 < sklx.Length; sxf2++)
                    {
                        // Each entry is padded to sxf columns by gblen. Example: a two-character
                        // CJK label (4) plus ":" (1), "￥" (2) and "25.00" (5) is 12 columns, so on
                        // 58 mm paper it gets 16 - 12 = 4 spaces.
                        if (sxf2 < 2) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }

                    // A row is printed only if it holds at least one entry, so unused blocks print
                    // nothing.
                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        // Each payment row is followed by a divider of sxf * 2 characters, which
                        // on 110 mm paper is 68 rather than the 64 used elsewhere.
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf*2) + "\r\n"));

                    }
                    // t1 is emptied before each block so a row never repeats the entries of the
                    // previous one.
                    t1 = "";
                        // This block and the four after it repeat the pattern for entries 2-3,
                        // 4-5, 6-7, 8-9 and 10-11, so at most twelve payment entries reach the
                        // receipt and any further ones are not printed.
                        for (sxf2 = 2; sxf2 < sklx.Length; sxf2++)
                        {
                            if (sxf2 < 4) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                        }

                        if (t1.Length >0)
                        {
                            t1 = t1 + "\r\n";

                            str.Add(gb.Esc_SetFontSize4(printname));
                            str.Add(gb.Esc_SetBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, t1));
                            str.Add(gb.Esc_SetFontSize(printname));
                            str.Add(gb.Esc_SetunBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, repeat('-', sxf*2) + "\r\n"));
                            


                    }
                    t1 = "";
                    for (sxf2 = 4; sxf2 < sklx.Length; sxf2++)
                    {

                        if (sxf2 < 6) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }

                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf*2) + "\r\n"));
                    }
                    t1 = "";
                        for (sxf2 = 6; sxf2 < sklx.Length; sxf2++)
                        {
                            if (sxf2 < 8) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                        }




                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf * 2) + "\r\n"));
                    }
                    t1 = "";
                        for (sxf2 = 8; sxf2 < sklx.Length; sxf2++)
                        {
                            if (sxf2 < 10) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                        }

                        if (t1.Length > 0)
                        {
                            t1 = t1 + "\r\n";

                            str.Add(gb.Esc_SetFontSize4(printname));
                            str.Add(gb.Esc_SetBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, t1));
                            str.Add(gb.Esc_SetFontSize(printname));
                            str.Add(gb.Esc_SetunBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, repeat('-', sxf*2) + "\r\n"));


                        }
                        t1 = "";
                        for (sxf2 = 10; sxf2 < sklx.Length; sxf2++)
                        {
                            if (sxf2 < 12) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                        }

                        if (t1.Length > 0)
                        {
                            t1 = t1 + "\r\n";

                            str.Add(gb.Esc_SetFontSize4(printname));
                            str.Add(gb.Esc_SetBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, t1));
                            str.Add(gb.Esc_SetFontSize(printname));
                            str.Add(gb.Esc_SetunBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, repeat('-', sxf*2) + "\r\n"));
                         }


                // Normal font and non-bold are restored after the payment rows so the member and
                // footer lines print plainly.
                str.Add(gb.Esc_SetFontSize(printname));
            str.Add(gb.Esc_SetunBlod(printname));



            // The member block is written out once per paper size; the three versions differ only
            // in divider width.
            if (size == "58")
            {

                    temp = "";
                // The member block is printed only when the reply's hykh field is non-empty, so a
                // sale without a member card skips it completely.
                if (hyskm != "")
                {
                    temp = "会员:" + hymc;
                    // The card number follows the member name in square brackets only when the
                    // col_sel/hykh switch is positive.
                    if (chk("hykh") > 0) temp = temp + "[" + hyskm + "]";
                    str.Add(gb.Esc_SetBlod(printname));
                    str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));

                    // The points earned and the point balance are each padded to 7 characters by
                    // character count, followed by the balance read from hyczkye.
                    temp = "本单积分:" + hyjf + repeat(' ', 7 - hyjf.ToString().Length);
                    temp = temp + "结余积分:" + dqjf + repeat(' ', 7 - dqjf.ToString().Length);
                    temp = temp + "余额:" + hyczkye;
                    str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));


                    str.Add(gb.Esc_SetunBlod(printname));
                    str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                }
            }

            if (size == "80")
            {
                temp = "";
                if (hyskm != "")
                {
                    temp = "会员:" + hymc;
                    if (chk("hykh") > 0) temp = temp + "[" + hyskm + "]";
                    str.Add(gb.Esc_SetBlod(printname));
                    str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));

                    temp = "本单积分:" + hyjf + repeat(' ', 7 - hyjf.ToString().Length);
                    temp = temp + "结余积分:" + dqjf + repeat(' ', 7 - dqjf.ToString().Length);
                    temp = temp + "余额:" + hyczkye;
                    str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));


                    str.Add(gb.Esc_SetunBlod(printname));
                    str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                }
            }


            if (size == "110")
            {
                temp = "";
                if (hyskm != "")
                {
                    temp = "会员:" + hymc;
                    if (chk("hykh") > 0) temp = temp + "[" + hyskm + "]";
                    str.Add(gb.Esc_SetBlod(printname));
                    str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));

                    temp = "本单积分:" + hyjf + repeat(' ', 7 - hyjf.ToString().Length);
                    temp = temp + "结余积分:" + dqjf + repeat(' ', 7 - dqjf.ToString().Length);
                    temp = temp + "余额:" + hyczkye;
                    str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));


                    str.Add(gb.Esc_SetunBlod(printname));
                    str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));
                }
            }


            // The note line appears only when the col_sel/note switch is positive, even if bzxx is
            // empty.
            if (chk("note") > 0) str.Add(gb.Esc_PrintString(printname, "备注:" + bzxx + "\r\n"));

            // When the col_sel/sale-comm switch is positive, up to ten free-text lines are printed
            // from the entries c0 to c9 under col in print_set.ini, in that order.
            if (chk("sale-comm") > 0)
                {
                    for (int col = 0; col < 10; col++)
                    {
                        // An empty entry is skipped, so gaps between the ten entries leave no
                        // blank lines.
                        if (ss.ReadValue("col", "c" + col.ToString(), "print_set.ini") != "")
                        {
                            str.Add(gb.Esc_PrintString(printname, ss.ReadValue("col", "c" + col.ToString(), "print_set.ini") + "\r\n"));
                        }
                    }


                }


                string rtime;
            // The print time is taken again for each copy, so copies can show different seconds.
            rtime = System.DateTime.Now.ToString();
            str.Add(gb.Esc_PrintString(printname, "POS收银:" + ver1 + repeat(' ', 1) + "九佳易打印:" + rtime + "\r\n"));
            // The extra centered line is added only when gub/ma2 was "1" when the method started.
            if (mac1 == "1") {
                str.Add(gb.Esc_SetCenter(printname));
                str.Add(gb.Esc_PrintString(printname, "电子小票\r\n"));
                    
                    }


            str.Add(gb.Esc_PrintString(printname, "\r\n"));

            // The trailer is added inside the copy loop, so every copy ends with its own feed and
            // cut in the shared list.
            str.Add(gb.Esc_End(printname));
            str.Add(gb.Esc_Rset(printname));
            for (int k = 0; k < 4; k++)
            {
                str.Add(gb.Esc_PrintString(printname, "\r\n"));
            }
            str.Add(gb.Esc_Rset(printname));
            str.Add(gb.Esc_CutPage(printname));

                }
            }



            // This send sits after the copy loop and outside the code check, so all copies go to
            // the printer as one buffer and a failed reply still produces an empty send.
            int ofsz = 0;
            for (int k = 0; k < str.Count; k++)
            {
                ofsz += str[k].Length;
            }
            int xh = 0;
            byte[] infobyte = new byte[ofsz];
            for (int j = 0; j < str.Count; j++)
            {
                for (int i2 = 0; i2 < str[j].Length; i2++)
                {
                    infobyte[xh] = str[j][i2];
                    xh += 1;
                }
            }
                    // One call carries every copy built above.
                    gb.Esc_print_byts(printname, infobyte);


        }





            /// <summary>
            /// Prints a sales receipt of print type 3 with one line per item and no detail lines;
            /// unlike the type 1 receipt, each copy is sent to the printer as soon as it is built,
            /// and the list is then cleared.
            /// </summary>
            public void printTest_ls_3_s(string printname, string size,string ser,string ma6, 
                string pzh,string token,string ver1,string rty)
        {
            tools ss = new tools();

            PrintCode gb = new PrintCode();

            List<byte[]> str = new List<byte[]>();


            string s = ser + "/api/ywMxPrintCommon/ywNoJzDetail";


            // Only printType differs from the type 1 request: this method asks for 3.
            string jsonStr = "{\"sixCode\":\"" + ma6 + "\",\"pzh\":\"" + pzh + "\",\"ywType\":\"POS\",\"dyType\":\"0\",\"printType\":\"3\"}";
            // The copy count and gub/ma2 are read before the request is posted, so both are taken
            // even when the reply fails.
            string ss2 = ss.ReadValue("gub", "copys", "print_set.ini");
            string mac1 = ss.ReadValue("gub", "ma2", "print_set.ini");


            string res = ss.jqPostDataToUrl(jsonStr, s, token);

            JObject jsonObject = (JObject)JsonConvert.DeserializeObject(res);

            var regg = (jsonObject["code"]).ToString();
            // With any code other than "200" the method ends without sending anything.
            if (regg == "200")
            {

             
                string[] sklx, sklje;
                sklx = new string[0];
                sklje = new string[0];

                int i;
                string t1;
                // Each pass builds, sends and clears one copy; a count of 0 prints nothing.
                for (i = 0; i < Convert.ToInt16(ss2); i++)
                {
                    Array.Clear(sklx, 0, sklx.Length);
                    Array.Clear(sklje, 0, sklx.Length);
                    t1 = "";
                    string company = ss.ReadValue("gub", "company", "print_set.ini");
                    string title = ss.ReadValue("gub", "title", "print_set.ini");
                     // The printed transaction number comes from the reply, replacing the value
                     // passed in.
                     pzh = ((jsonObject["body"])["pzh"]).ToString();
                    string rq = ((jsonObject["body"])["kdrq"]).ToString();
                
                    string mc = ((jsonObject["body"])["bmmc"]).ToString();
                    string cgy = ((jsonObject["body"])["cgy"]).ToString();
                    string bzxx = ((jsonObject["body"])["bzxx"]).ToString();
                    string ysje = ((jsonObject["body"])["zje"]).ToString();
                    string zsl = ((jsonObject["body"])["zsl"]).ToString();

                    //回款类			
                    List<string> payNames = new List<string>();
                        List<string> payAmounts = new List<string>();

                        // sklb is read as text and parsed as a JArray in the same way as in the
                        // type 1 receipt.
                        string sklb = ((jsonObject["body"])["sklb"]).ToString();
                       JArray sklb2 = (JArray)JsonConvert.DeserializeObject(sklb);


                        string zehk = (sklb2[sklb2.Count - 1])["val"].ToString();

                        for (int j = 0; j < sklb2.Count; j++)
                        {
                            // Entries whose val text is exactly "0.00" are not printed.
                            if ((sklb2[j])["val"].ToString() != "0.00")
                            {
                                payNames.Add((sklb2[j])["mc"].ToString()); // 属性1
                                payAmounts.Add((sklb2[j])["val"].ToString()); // 属性2

                            }

                        }



                    sklx = payNames.ToArray();
                        sklje = payAmounts.ToArray();


                string yhje = ((jsonObject["body"])["yhje"]).ToString();
                    string dqjf = ((jsonObject["body"])["dqjf"]).ToString();

                    string hymc = ((jsonObject["body"])["hymc"]).ToString();
                   string hyskm = ((jsonObject["body"])["hykh"]).ToString();
                   string hyjf = ((jsonObject["body"])["hyjf"]).ToString();
                    string hyczkye = ((jsonObject["body"])["hyczkye"]).ToString();
              
                

                    string kdr = ((jsonObject["body"])["kdr"]).ToString();

                    string orderURL = ((jsonObject["body"])["orderURL"]).ToString();
                    string shopURL = ((jsonObject["body"])["shopURL"]).ToString();




                    // The header block matches the type 1 receipt: centered company and title,
                    // then a reset to normal text.
                    str.Add(gb.Esc_Rset(printname));
                str.Add(gb.Esc_SetCenter(printname));
                str.Add(gb.Esc_SetFontSize3(printname));
                str.Add(gb.Esc_PrintString(printname, company + "\r\n"));
                str.Add(gb.Esc_PrintString(printname, title + "\r\n"));

                str.Add(gb.Esc_PrintString(printname, "\r\n"));

                str.Add(gb.Esc_Rset(printname));
                    str.Add(gb.Esc_SetFontSize(printname));



                    // The bold shop line appears only when the col_sel/bm switch is positive.
                    if (chk("bm") > 0)
                    {
                        str.Add(gb.Esc_Rset(printname));
                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, "店铺:    " + mc + "\r\n"));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_SetFontSize(printname));

                    }
                    if (chk("ywy") > 0) str.Add(gb.Esc_PrintString(printname, "导购员:  " + cgy + "\r\n"));
                    if (chk("kdr") > 0) str.Add(gb.Esc_PrintString(printname, "收银员:  " + kdr + "\r\n"));
                    // The transaction number line uses ">= 0", so it is printed unless its switch
                    // is negative.
                    if (chk("pzh") >= 0) str.Add(gb.Esc_PrintString(printname, "交易号:  " + pzh + "\r\n"));
                    // The 58 mm divider shares this line with the date test but is its own
                    // statement, so it prints whether or not the date is shown.
                    if (chk("rq") > 0) str.Add(gb.Esc_PrintString(printname, "销售日期:" + rq + rty + "\r\n")); if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));

                    //单据头		
       string temp = "";
                    // mac counts the enabled numeric columns, each 8 wide, and sets the width left
                    // for the item text.
                    int mac;
                    mac = 0;
                    if (chk("sl") > 0) mac += 1;
                    if (chk("lsj") > 0) mac += 1;
                    if (chk("zk") > 0) mac += 1;
                    if (chk("jsj") > 0) mac += 1;
                    if (chk("je") > 0) mac += 1;

                    // The name heading fills the width left after the numeric columns; when that
                    // is zero or negative, repeat adds no padding.
                    if (chk("spmc") > 0)
                    {
                        if (size == "58")
                        {
                            temp += "商品" + repeat(' ', 32 - mac * 8 - gblen("商品"));
                        }

                        if (size == "80") temp += "商品" + repeat(' ', 48 - mac * 8 - gblen("商品"));
                        if (size == "110") temp += "商品" + repeat(' ', 64 - mac * 8 - gblen("商品"));

                    }


                    // The quantity heading is centered in 8 columns and the others are
                    // left-aligned in 8 by gblen.
                    if (chk("sl") > 0) temp += repeat(' ', (8 - gblen("数量")) / 2) + "数量" + repeat(' ', (8 - gblen("数量")) / 2);
                    if (chk("lsj") > 0) temp += "零售价" + repeat(' ', 8 - gblen("零售价"));
                    if (chk("zk") > 0) temp += "折扣" + repeat(' ', 8 - gblen("折扣"));
                    if (chk("jsj") > 0) temp += "单价" + repeat(' ', 8 - gblen("单价"));
                    if (chk("je") > 0) temp += "金额" + repeat(' ', 8 - gblen("金额"));
                 
                    str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));
       
                    if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));
                    //单据头

                    JArray sdkx = (JArray)JsonConvert.DeserializeObject(((jsonObject["body"])["list"]).ToString());
                    //单据身部

                    for (int j = 0; j < sdkx.Count; j++)
                    {
                        // Each list entry is one receipt line: the item text followed by the
                        // enabled numeric columns.
                        temp = "";

                        string jldw = "";
                        // The unit suffix is added only when the col_sel/jldw switch is positive.
                        if (chk("jldw") > 0) jldw = "/" + (sdkx[j])["jldw"].ToString();

                      



                        // Adding the spkh token to a string calls its ToString, which gives the
                        // same text as the explicit calls used for spkm.
                        temp = (sdkx[j])["spkh"] + "/" + (sdkx[j])["spkm"].ToString()+jldw;

                            // Here the whole item text, code and name and unit together, is fitted
                            // to the name column, unlike the type 1 receipt, which fits only the
                            // detail name.
                            if (chk("spmc") > 0)
                        {
                            if (size == "58")
                            {
                                // On 58 mm paper text wider than 32 - mac * 8 columns is cut by
                                // jqsub; shorter text is padded with spaces to that width.
                                if (32 - mac * 8 - gblen(temp) < 0)
                                {
                                    temp= jqsub(temp, 32 - mac * 8);
                                }
                                else temp += repeat(' ', 32 - mac * 8 - gblen(temp));
                               
                            }

                            

                            


                            // On 80 mm paper the same rule applies with 48 columns.
                            if (size == "80")
                            {
                                if (48 - mac * 8 - gblen(temp) < 0)
                                {
                                    temp = jqsub(temp, 48 - mac * 8);
                                }
                                else temp += repeat(' ', 48 - mac * 8 - gblen(temp));
                            }



                          // On 110 mm paper the text is padded by character count and is never
                          // cut.
                          if (size == "110") temp += repeat(' ', 64 - mac * 8 - temp.ToString().Length);
                        }
                        

                        // The numeric columns use item-level fields: khsl for quantity, jj for
                        // unit price and khje for amount, with lsj and zkl as in the type 1
                        // receipt.
                        if (chk("sl") > 0) temp += repeat(' ', 6 - ((sdkx[j])["khsl"]).ToString().Length) + ((sdkx[j])["khsl"]).ToString() + "  ";
                        if (chk("lsj") > 0) temp += ((sdkx[j])["lsj"]).ToString() + repeat(' ', 8 - ((sdkx[j])["lsj"]).ToString().Length);
                        if (chk("zk") > 0) temp += ((sdkx[j])["zkl"]).ToString() + repeat(' ', 8 - ((sdkx[j])["zkl"]).ToString().Length);
                        if (chk("jsj") > 0) temp += ((sdkx[j])["jj"]).ToString() + repeat(' ', 8 - ((sdkx[j])["jj"]).ToString().Length);
                        if (chk("je") > 0) temp += ((sdkx[j])["khje"]).ToString() + repeat(' ', 8 - ((sdkx[j])["khje"]).ToString().Length);
                        // Every item line, even with no column switched on, ends with a line
                        // break.
                        str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));
                    }

                    //单据身部

                    if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));
                    // The totals row uses fixed gaps per paper size, showing the total quantity
                    // and the total amount after the yuan sign.
                    if (size == "58") str.Add(gb.Esc_PrintString(printname, "合计:" + repeat(' ', 10) + zsl + repeat(' ', 5) + "￥" + ysje + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, "合计:" + repeat(' ', 16) + zsl + repeat(' ', 10) + "￥" + ysje + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, "合计:" + repeat(' ', 24) + zsl + repeat(' ', 18) + "￥" + ysje + "\r\n"));
                    if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));

                    str.Add(gb.Esc_Rset(printname));
                    str.Add(gb.Esc_SetFontSize4(printname));
                    str.Add(gb.Esc_SetBlod(printname));
                    // sxf is half the payment row width: 16, 24 or 34 columns for 58, 80 and 110
                    // mm.
                    int sxf, sxf2;
                    sxf = 0;
                    if (size == "58") sxf = 16;
                    if (size == "80") sxf = 24;
                    if (size == "110") sxf = 34;

                    // Payment rows are built two entries at a time, for entries 0-1, 2-3, 4-5,
                    // 6-7, 8-9 and 10-11, so at most twelve entries are printed.
                    for (sxf2 = 0; sxf2 < sklx.Length; sxf2++)
                    {
                        // Each entry is "label:￥amount" padded by gblen to sxf columns; an entry
                        // wider than sxf gets no padding.
                        if (sxf2 < 2) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }

                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        // Each printed payment row is followed by a divider of sxf * 2 characters
                        // in normal font.
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf*2) + "\r\n"));

                    }

                    t1 = "";
                    for (sxf2 = 2; sxf2 < sklx.Length; sxf2++)
                    {
                        if (sxf2 < 4) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }

                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf*2) + "\r\n"));



                    }
                    t1 = "";
                    for (sxf2 = 4; sxf2 < sklx.Length; sxf2++)
                    {

                        if (sxf2 < 6) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }

                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf*2) + "\r\n"));
                    }
                    t1 = "";
                    for (sxf2 = 6; sxf2 < sklx.Length; sxf2++)
                    {
                        if (sxf2 < 8) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }




                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf * 2) + "\r\n"));
                    }
                    t1 = "";
                    for (sxf2 = 8; sxf2 < sklx.Length; sxf2++)
                    {
                        if (sxf2 < 10) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }

                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf*2) + "\r\n"));


                    }
                    t1 = "";
                    for (sxf2 = 10; sxf2 < sklx.Length; sxf2++)
                    {
                        if (sxf2 < 12) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }

                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf*2) + "\r\n"));
                    }


                    // Normal, non-bold text is restored before the member block.
                    str.Add(gb.Esc_SetFontSize(printname));
                    str.Add(gb.Esc_SetunBlod(printname));



                    if (size == "58")
                    {
                        temp = "";
                        // The member block is printed only when the card number from hykh is
                        // non-empty.
                        if (hyskm != "")
                        {
                            temp = "会员:" + hymc;
                            // The card number is shown in brackets after the name only when the
                            // col_sel/hykh switch is positive.
                            if (chk("hykh") > 0) temp = temp + "[" + hyskm + "]";
                            str.Add(gb.Esc_SetBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));

                            // Points earned and the point balance are each padded to 7 characters
                            // before the balance amount.
                            temp = "本单积分:" + hyjf + repeat(' ', 7 - hyjf.ToString().Length);
                            temp = temp + "结余积分:" + dqjf + repeat(' ', 7 - dqjf.ToString().Length);
                            temp = temp + "余额:" + hyczkye;
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));


                            str.Add(gb.Esc_SetunBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                        }
                    }

                    if (size == "80")
                    {
                        temp = "";
                        if (hyskm != "")
                        {
                            temp = "会员:" + hymc;
                            if (chk("hykh") > 0) temp = temp + "[" + hyskm + "]";
                            str.Add(gb.Esc_SetBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));

                            temp = "本单积分:" + hyjf + repeat(' ', 7 - hyjf.ToString().Length);
                            temp = temp + "结余积分:" + dqjf + repeat(' ', 7 - dqjf.ToString().Length);
                            temp = temp + "余额:" + hyczkye;
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));


                            str.Add(gb.Esc_SetunBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                        }
                    }


                    if (size == "110")
                    {
                        temp = "";
                        if (hyskm != "")
                        {
                            temp = "会员:" + hymc;
                            if (chk("hykh") > 0) temp = temp + "[" + hyskm + "]";
                            str.Add(gb.Esc_SetBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));

                            temp = "本单积分:" + hyjf + repeat(' ', 7 - hyjf.ToString().Length);
                            temp = temp + "结余积分:" + dqjf + repeat(' ', 7 - dqjf.ToString().Length);
                            temp = temp + "余额:" + hyczkye;
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));


                            str.Add(gb.Esc_SetunBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));
                        }
                    }

                    // The note line depends only on its switch, not on whether bzxx has text.
                    if (chk("note") > 0) str.Add(gb.Esc_PrintString(printname, "备注:" + bzxx + "\r\n"));

                    // When the col_sel/sale-comm switch is positive, the non-empty entries c0 to
                    // c9 under col in print_set.ini are printed in order.
                    if (chk("sale-comm") > 0)
                    {
                        for (int col = 0; col < 10; col++)
                        {
                            if (ss.ReadValue("col", "c" + col.ToString(), "print_set.ini") != "")
                            {
                                str.Add(gb.Esc_PrintString(printname, ss.ReadValue("col", "c" + col.ToString(), "print_set.ini") + "\r\n"));
                            }
                        }
                    }

                    string rtime;
                // The print time is read again for each copy.
                rtime= System.DateTime.Now.ToString();
                str.Add(gb.Esc_PrintString(printname, "POS收银:" + ver1 + repeat(' ', 1) + "九佳易打印:" + rtime + "\r\n"));
                // The extra centered line depends on the gub/ma2 value read at the start.
                if (mac1 == "1") {
                    str.Add(gb.Esc_SetCenter(printname));
                    str.Add(gb.Esc_PrintString(printname, "电子小票\r\n"));
                        
                        }


                str.Add(gb.Esc_PrintString(printname, "\r\n"));

            // Each copy ends with Esc_End, a reset, four blank lines, another reset and the cut
            // command.
            str.Add(gb.Esc_End(printname));
                str.Add(gb.Esc_Rset(printname));
                for (int k = 0; k < 4; k++)
                {
                    str.Add(gb.Esc_PrintString(printname, "\r\n"));
                }
                str.Add(gb.Esc_Rset(printname));
                str.Add(gb.Esc_CutPage(printname));




                    // The copy's command arrays are measured and then copied in order into a
                    // single buffer.
                    int ofsz = 0;
                    for (int k = 0; k < str.Count; k++)
                    {
                        ofsz += str[k].Length;
                    }
                    int xh = 0;
                    byte[] infobyte = new byte[ofsz];
                    for (int j = 0; j < str.Count; j++)
                    {
                        for (int i2 = 0; i2 < str[j].Length; i2++)
                        {
                            infobyte[xh] = str[j][i2];
                            xh += 1;
                        }
                    }
                    // The send happens inside the copy loop, so each copy reaches the printer as
                    // its own call.
                    gb.Esc_print_byts(printname, infobyte);
                    // Clearing the list makes the next copy start from no commands; without it,
                    // each later send would include every earlier copy again.
                    str.Clear();


                }

            }
        }







        /// <summary>
        /// Prints a sales receipt of print type 5. Its layout matches the type 3 receipt except
        /// that the item text also includes the ysmc field between spkh and spkm; each copy is sent
        /// to the printer separately.
        /// </summary>
        public void printTest_ls_4_s(string printname, string size, string ser, string ma6,
              string pzh, string token, string ver1,string rty)
        {
            tools ss = new tools();
            PrintCode gb = new PrintCode();

            List<byte[]> str = new List<byte[]>();


            string s = ser + "/api/ywMxPrintCommon/ywNoJzDetail";


            // This method asks for printType 5; the other request fields match the other receipts.
            string jsonStr = "{\"sixCode\":\"" + ma6 + "\",\"pzh\":\"" + pzh + "\",\"ywType\":\"POS\",\"dyType\":\"0\",\"printType\":\"5\"}";
            // The copy count and gub/ma2 are read from print_set.ini before the request is made.
            string ss2 = ss.ReadValue("gub", "copys", "print_set.ini");
         
            string mac1 = ss.ReadValue("gub", "ma2", "print_set.ini");
            string res = ss.jqPostDataToUrl(jsonStr, s, token);

            JObject jsonObject = (JObject)JsonConvert.DeserializeObject(res);

            var regg = (jsonObject["code"]).ToString();
            // Nothing is sent unless the reply code is "200".
            if (regg == "200")
            {


                string[] sklx, sklje;
                sklx = new string[0];
                sklje = new string[0];

                int i;
                string t1;
                // One copy is built, sent and cleared on each pass; a count of 0 prints nothing.
                for (i = 0; i < Convert.ToInt16(ss2); i++)
                {
                    Array.Clear(sklx, 0, sklx.Length);
                    Array.Clear(sklje, 0, sklx.Length);
                    t1 = "";

                    
                    string company = ss.ReadValue("gub", "company", "print_set.ini");
                    string title = ss.ReadValue("gub", "title", "print_set.ini");
                    // The transaction number printed is the one in the reply, not the parameter.
                    pzh = ((jsonObject["body"])["pzh"]).ToString();
                    string rq = ((jsonObject["body"])["kdrq"]).ToString();

                    string mc = ((jsonObject["body"])["bmmc"]).ToString();
                    string cgy = ((jsonObject["body"])["cgy"]).ToString();
                    string bzxx = ((jsonObject["body"])["bzxx"]).ToString();
                    string ysje = ((jsonObject["body"])["zje"]).ToString();
                    string zsl = ((jsonObject["body"])["zsl"]).ToString();
                     // zl is read from body and then reassigned just below from the last entry of
                     // sklb.
                     string  zl = ((jsonObject["body"])["zl"]).ToString();

                    //回款类			
                    List<string> payNames = new List<string>();
                    List<string> payAmounts = new List<string>();

                    string sklb = ((jsonObject["body"])["sklb"]).ToString();
                    // sklb is reparsed as a JArray from its text form.
                    JArray sklb2 = (JArray)JsonConvert.DeserializeObject(sklb);


                    // This reads the last entry of the array, so sklb needs at least one entry for
                    // this line to succeed.
                    zl = (sklb2[sklb2.Count - 1])["val"].ToString();

                    for (int j = 0; j < sklb2.Count; j++)
                    {               
                        // Only entries whose val text is not exactly "0.00" reach the payment
                        // rows.
                        if ((sklb2[j])["val"].ToString() != "0.00")
                        {
                            payNames.Add((sklb2[j])["mc"].ToString()); // 属性1
                            payAmounts.Add((sklb2[j])["val"].ToString()); // 属性2

                        }

                    }



                    sklx = payNames.ToArray();
                    sklje = payAmounts.ToArray();


                    string yhje = ((jsonObject["body"])["yhje"]).ToString();
                    string dqjf = ((jsonObject["body"])["dqjf"]).ToString();

                    string hymc = ((jsonObject["body"])["hymc"]).ToString();
                    string hyskm = ((jsonObject["body"])["hykh"]).ToString();
                    string hyjf = ((jsonObject["body"])["hyjf"]).ToString();
                    string hyczkye = ((jsonObject["body"])["hyczkye"]).ToString();



                    string kdr = ((jsonObject["body"])["kdr"]).ToString();

                    string orderURL = ((jsonObject["body"])["orderURL"]).ToString();
                    string shopURL = ((jsonObject["body"])["shopURL"]).ToString();




                    // The header matches the other receipts: centered company and title, then a
                    // reset to normal text.
                    str.Add(gb.Esc_Rset(printname));
                    str.Add(gb.Esc_SetCenter(printname));
                    str.Add(gb.Esc_SetFontSize3(printname));
                    str.Add(gb.Esc_PrintString(printname, company + "\r\n"));
                    str.Add(gb.Esc_PrintString(printname, title + "\r\n"));

                    str.Add(gb.Esc_PrintString(printname, "\r\n"));

                    str.Add(gb.Esc_Rset(printname));
                    str.Add(gb.Esc_SetFontSize(printname));



                    // The shop line is printed only when the col_sel/bm switch is positive.
                    if (chk("bm") > 0)
                    {
                        str.Add(gb.Esc_Rset(printname));
                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, "店铺:    " + mc + "\r\n"));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_SetFontSize(printname));

                    }
                    if (chk("ywy") > 0) str.Add(gb.Esc_PrintString(printname, "导购员:  " + cgy + "\r\n"));
                    if (chk("kdr") > 0) str.Add(gb.Esc_PrintString(printname, "收银员:  " + kdr + "\r\n"));
                    // With ">= 0" the transaction number is printed unless its switch is set
                    // negative.
                    if (chk("pzh") >= 0) str.Add(gb.Esc_PrintString(printname, "交易号:  " + pzh + "\r\n"));
                    if (chk("rq") > 0) str.Add(gb.Esc_PrintString(printname, "销售日期:" + rq + rty + "\r\n"));

                    if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));

                    //单据头		
                    string temp = "";
                    // Each of the five enabled numeric columns takes 8 characters out of the paper
                    // width.
                    int mac;
                    mac = 0;
                    if (chk("sl") > 0) mac += 1;
                    if (chk("lsj") > 0) mac += 1;
                    if (chk("zk") > 0) mac += 1;
                    if (chk("jsj") > 0) mac += 1;
                    if (chk("je") > 0) mac += 1;

                    // The name heading is padded to the width left for the item text.
                    if (chk("spmc") > 0)
                    {
                        if (size == "58")
                        {
                            temp += "商品" + repeat(' ', 32 - mac * 8 - gblen("商品"));
                        }

                        if (size == "80") temp += "商品" + repeat(' ', 48 - mac * 8 - gblen("商品"));
                        if (size == "110") temp += "商品" + repeat(' ', 64 - mac * 8 - gblen("商品"));

                    }


                    // The column headings follow the same fixed order and 8-column slots as the
                    // item lines.
                    if (chk("sl") > 0) temp += repeat(' ', (8 - gblen("数量")) / 2) + "数量" + repeat(' ', (8 - gblen("数量")) / 2);
                    if (chk("lsj") > 0) temp += "零售价" + repeat(' ', 8 - gblen("零售价"));
                    if (chk("zk") > 0) temp += "折扣" + repeat(' ', 8 - gblen("折扣"));
                    if (chk("jsj") > 0) temp += "单价" + repeat(' ', 8 - gblen("单价"));
                    if (chk("je") > 0) temp += "金额" + repeat(' ', 8 - gblen("金额"));

                    str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));

                    if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));
                    //单据头

                    JArray sdkx = (JArray)JsonConvert.DeserializeObject(((jsonObject["body"])["list"]).ToString());
                    //单据身部

                    for (int j = 0; j < sdkx.Count; j++)
                    {
                        // One receipt line is printed per entry of list.
                        temp = "";

                        string jldw = "";
                        if (chk("jldw") > 0) jldw = "/" + (sdkx[j])["jldw"].ToString();





                        // The item text joins spkh, ysmc and spkm with slashes before the optional
                        // unit, so this receipt's name column holds more text than the type 3
                        // receipt's.
                        temp = (sdkx[j])["spkh"].ToString() + "/" + (sdkx[j])["ysmc"].ToString() + "/" + (sdkx[j])["spkm"].ToString() + jldw;
                        if (chk("spmc") > 0)
                        {
                            if (size == "58")
                            {
                                // On 58 mm paper the joined text is cut by jqsub when it is wider
                                // than 32 - mac * 8 columns and padded to that width otherwise.
                                if (32 - mac * 8 - gblen(temp) < 0)
                                {
                                    temp = jqsub(temp, 32 - mac * 8);
                                }
                                else temp += repeat(' ', 32 - mac * 8 - gblen(temp));

                            }







                            // The 80 mm rule is the same with 48 columns.
                            if (size == "80")
                            {
                                if (48 - mac * 8 - gblen(temp) < 0)
                                {
                                    temp = jqsub(temp, 48 - mac * 8);
                                }
                                else temp += repeat(' ', 48 - mac * 8 - gblen(temp));
                            }



                            // The 110 mm text is padded by character count with no cut.
                            if (size == "110") temp += repeat(' ', 64 - mac * 8 - temp.ToString().Length);
                        }


                        // Quantity is right-aligned in 6 plus two spaces; the other values are
                        // left-aligned in 8 characters by character count.
                        if (chk("sl") > 0) temp += repeat(' ', 6 - ((sdkx[j])["khsl"]).ToString().Length) + ((sdkx[j])["khsl"]).ToString() + "  ";
                        if (chk("lsj") > 0) temp += ((sdkx[j])["lsj"]).ToString() + repeat(' ', 8 - ((sdkx[j])["lsj"]).ToString().Length);
                        if (chk("zk") > 0) temp += ((sdkx[j])["zkl"]).ToString() + repeat(' ', 8 - ((sdkx[j])["zkl"]).ToString().Length);
                        if (chk("jsj") > 0) temp += ((sdkx[j])["jj"]).ToString() + repeat(' ', 8 - ((sdkx[j])["jj"]).ToString().Length);
                        if (chk("je") > 0) temp += ((sdkx[j])["khje"]).ToString() + repeat(' ', 8 - ((sdkx[j])["khje"]).ToString().Length);
                        str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));
                    }

                    //单据身部

                    if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));
                    // The totals row uses fixed gaps per paper size.
                    if (size == "58") str.Add(gb.Esc_PrintString(printname, "合计:" + repeat(' ', 10) + zsl + repeat(' ', 5) + "￥" + ysje + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, "合计:" + repeat(' ', 16) + zsl + repeat(' ', 10) + "￥" + ysje + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, "合计:" + repeat(' ', 24) + zsl + repeat(' ', 18) + "￥" + ysje + "\r\n"));
                    if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));

                    str.Add(gb.Esc_Rset(printname));
                    str.Add(gb.Esc_SetFontSize4(printname));
                    str.Add(gb.Esc_SetBlod(printname));
                    int sxf, sxf2;
                    sxf = 0;
                    // sxf sets the half-row width for payment entries: 16, 24 or 34.
                    if (size == "58") sxf = 16;
                    if (size == "80") sxf = 24;
                    if (size == "110") sxf = 34;

                    // Payments are printed two per row for entries 0 to 11; later entries are not
                    // printed.
                    for (sxf2 = 0; sxf2 < sklx.Length; sxf2++)
                    {
                        // Entries are padded by gblen to sxf columns, with the label and amount
                        // joined by ":￥".
                        if (sxf2 < 2) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }

                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        // Each payment row is followed by a divider of sxf * 2 characters.
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf * 2) + "\r\n"));

                    }

                    t1 = "";
                    for (sxf2 = 2; sxf2 < sklx.Length; sxf2++)
                    {
                        if (sxf2 < 4) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }

                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf * 2) + "\r\n"));



                    }
                    t1 = "";
                    for (sxf2 = 4; sxf2 < sklx.Length; sxf2++)
                    {

                        if (sxf2 < 6) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }

                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf * 2) + "\r\n"));
                    }
                    t1 = "";
                    for (sxf2 = 6; sxf2 < sklx.Length; sxf2++)
                    {
                        if (sxf2 < 8) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }




                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf * 2) + "\r\n"));
                    }
                    t1 = "";
                    for (sxf2 = 8; sxf2 < sklx.Length; sxf2++)
                    {
                        if (sxf2 < 10) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }

                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf * 2) + "\r\n"));


                    }
                    t1 = "";
                    for (sxf2 = 10; sxf2 < sklx.Length; sxf2++)
                    {
                        if (sxf2 < 12) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }

                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf * 2) + "\r\n"));
                    }


                    // Normal, non-bold text is set again before the member block.
                    str.Add(gb.Esc_SetFontSize(printname));
                    str.Add(gb.Esc_SetunBlod(printname));



                    if (size == "58")
                    {
                        temp = "";
                        // The member block appears only when the card number is non-empty.
                        if (hyskm != "")
                        {
                            temp = "会员:" + hymc;
                            // The bracketed card number depends on the col_sel/hykh switch.
                            if (chk("hykh") > 0) temp = temp + "[" + hyskm + "]";
                            str.Add(gb.Esc_SetBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));

                            // Points earned and the point balance are each padded to 7 characters
                            // before the balance amount.
                            temp = "本单积分:" + hyjf + repeat(' ', 7 - hyjf.ToString().Length);
                            temp = temp + "结余积分:" + dqjf + repeat(' ', 7 - dqjf.ToString().Length);
                            temp = temp + "余额:" + hyczkye;
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));


                            str.Add(gb.Esc_SetunBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                        }
                    }

                    if (size == "80")
                    {
                        temp = "";
                        if (hyskm != "")
                        {
                            temp = "会员:" + hymc;
                            if (chk("hykh") > 0) temp = temp + "[" + hyskm + "]";
                            str.Add(gb.Esc_SetBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));

                            temp = "本单积分:" + hyjf + repeat(' ', 7 - hyjf.ToString().Length);
                            temp = temp + "结余积分:" + dqjf + repeat(' ', 7 - dqjf.ToString().Length);
                            temp = temp + "余额:" + hyczkye;
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));


                            str.Add(gb.Esc_SetunBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                        }
                    }


                    if (size == "110")
                    {
                        temp = "";
                        if (hyskm != "")
                        {
                            temp = "会员:" + hymc;
                            if (chk("hykh") > 0) temp = temp + "[" + hyskm + "]";
                            str.Add(gb.Esc_SetBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));

                            temp = "本单积分:" + hyjf + repeat(' ', 7 - hyjf.ToString().Length);
                            temp = temp + "结余积分:" + dqjf + repeat(' ', 7 - dqjf.ToString().Length);
                            temp = temp + "余额:" + hyczkye;
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));


                            str.Add(gb.Esc_SetunBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));
                        }

                    }






                    // The note line is controlled only by its switch.
                    if (chk("note") > 0) str.Add(gb.Esc_PrintString(printname, "备注:" + bzxx + "\r\n"));

                    // When the col_sel/sale-comm switch is positive, the non-empty entries c0 to
                    // c9 under col in print_set.ini are printed.
                    if (chk("sale-comm") > 0)
                    {
                      
                        for (int col = 0; col < 10; col++)
                        {
                            if (ss.ReadValue("col", "c" + col.ToString(), "print_set.ini") != "")
                            {
                                str.Add(gb.Esc_PrintString(printname, ss.ReadValue("col", "c" + col.ToString(), "print_set.ini") + "\r\n"));
                            }
                        }
                    }

                    string rtime;
                    // Each copy stamps its own print time.
                    rtime= System.DateTime.Now.ToString();
                    str.Add(gb.Esc_PrintString(printname, "POS收银:" + ver1 + repeat(' ', 1) + "九佳易打印:" + rtime + "\r\n"));
                    // The extra centered line appears only when gub/ma2 was "1".
                    if (mac1 == "1") {
                        str.Add(gb.Esc_SetCenter(printname));
                        str.Add(gb.Esc_PrintString(printname, "电子小票\r\n"));

                    }

                    str.Add(gb.Esc_PrintString(printname, "\r\n"));
                    // Each copy ends with Esc_End, a reset, a four-line feed, another reset and
                    // the cut command.
                    str.Add(gb.Esc_End(printname));
                    str.Add(gb.Esc_Rset(printname));
                    for (int k = 0; k < 4; k++)
                    {
                        str.Add(gb.Esc_PrintString(printname, "\r\n"));
                    }
                    str.Add(gb.Esc_Rset(printname));
                    str.Add(gb.Esc_CutPage(printname));




                    // The copy's arrays are joined into one buffer sized by a first pass over
                    // their lengths.
                    int ofsz = 0;
                    for (int k = 0; k < str.Count; k++)
                    {
                        ofsz += str[k].Length;
                    }
                    int xh = 0;
                    byte[] infobyte = new byte[ofsz];
                    for (int j = 0; j < str.Count; j++)
                    {
                        for (int i2 = 0; i2 < str[j].Length; i2++)
                        {
                            infobyte[xh] = str[j][i2];
                            xh += 1;
                        }
                    }
                    // Each copy is sent as its own call.
                    gb.Esc_print_byts(printname, infobyte);
                    // The list is emptied so the next copy's buffer holds only that copy.
                    str.Clear();


                }

            }
        }





        /// <summary>
        /// Prints a sales receipt of print type 6. The body is built exactly like the type 3
        /// receipt, one line per item with the code, name and optional unit fitted to the name
        /// column, and each copy is sent separately.
        /// </summary>
        public void printTest_ls_5_s(string printname, string size, string ser, string ma6,
              string pzh, string token, string ver1,string rty)
        {
            tools ss = new tools();
            PrintCode gb = new PrintCode();

            List<byte[]> str = new List<byte[]>();


            string s = ser + "/api/ywMxPrintCommon/ywNoJzDetail";


            // This method asks for printType 6; everything else in the request is the same as in
            // the other receipts.
            string jsonStr = "{\"sixCode\":\"" + ma6 + "\",\"pzh\":\"" + pzh + "\",\"ywType\":\"POS\",\"dyType\":\"0\",\"printType\":\"6\"}";
            // The copy count and gub/ma2 are read before posting, as in the type 3 and type 5
            // receipts.
            string ss2 = ss.ReadValue("gub", "copys", "print_set.ini");
            string mac1 = ss.ReadValue("gub", "ma2", "print_set.ini");
            string res = ss.jqPostDataToUrl(jsonStr, s, token);

            JObject jsonObject = (JObject)JsonConvert.DeserializeObject(res);

            var regg = (jsonObject["code"]).ToString();
            // With any reply code other than "200", nothing is printed.
            if (regg == "200")
            {


                string[] sklx, sklje;
                sklx = new string[0];
                sklje = new string[0];

                int i;
                string t1;
                // Each pass builds one copy, sends it and clears the list; a count of 0 prints
                // nothing.
                for (i = 0; i < Convert.ToInt16(ss2); i++)
                {
                     Array.Clear(sklx, 0, sklx.Length);
                    Array.Clear(sklje, 0, sklx.Length);
                    t1 = "";


                    string company = ss.ReadValue("gub", "company", "print_set.ini");
                    string title = ss.ReadValue("gub", "title", "print_set.ini");
                    // The printed transaction number is taken from the reply.
                    pzh = ((jsonObject["body"])["pzh"]).ToString();
                    string rq = ((jsonObject["body"])["kdrq"]).ToString();

                    string mc = ((jsonObject["body"])["bmmc"]).ToString();
                    string cgy = ((jsonObject["body"])["cgy"]).ToString();
                    string bzxx = ((jsonObject["body"])["bzxx"]).ToString();
                    string ysje = ((jsonObject["body"])["zje"]).ToString();
                    string zsl = ((jsonObject["body"])["zsl"]).ToString();

                    //回款类			
                    List<string> payNames = new List<string>();
                    List<string> payAmounts = new List<string>();

                    string sklb = ((jsonObject["body"])["sklb"]).ToString();
                    // sklb is parsed again from its text form into a JArray of mc/val entries.
                    JArray sklb2 = (JArray)JsonConvert.DeserializeObject(sklb);


                    string zehk = (sklb2[sklb2.Count - 1])["val"].ToString();

                    for (int j = 0; j < sklb2.Count; j++)
                    {
                        // Entries whose val text is exactly "0.00" are left out of the payment
                        // rows.
                        if ((sklb2[j])["val"].ToString() != "0.00")
                        {
                            payNames.Add((sklb2[j])["mc"].ToString()); // 属性1
                            payAmounts.Add((sklb2[j])["val"].ToString()); // 属性2

                        }

                    }



                    sklx = payNames.ToArray();
                    sklje = payAmounts.ToArray();


                    string yhje = ((jsonObject["body"])["yhje"]).ToString();
                    string dqjf = ((jsonObject["body"])["dqjf"]).ToString();

                    string hymc = ((jsonObject["body"])["hymc"]).ToString();
                    string hyskm = ((jsonObject["body"])["hykh"]).ToString();
                    string hyjf = ((jsonObject["body"])["hyjf"]).ToString();
                    string hyczkye = ((jsonObject["body"])["hyczkye"]).ToString();



                    string kdr = ((jsonObject["body"])["kdr"]).ToString();

                    string orderURL = ((jsonObject["body"])["orderURL"]).ToString();
                    string shopURL = ((jsonObject["body"])["shopURL"]).ToString();




                    // The header is the centered company and title block, followed by a reset to
                    // normal text.
                    str.Add(gb.Esc_Rset(printname));
                    str.Add(gb.Esc_SetCenter(printname));
                    str.Add(gb.Esc_SetFontSize3(printname));
                    str.Add(gb.Esc_PrintString(printname, company + "\r\n"));
                    str.Add(gb.Esc_PrintString(printname, title + "\r\n"));

                    str.Add(gb.Esc_PrintString(printname, "\r\n"));

                    str.Add(gb.Esc_Rset(printname));
                    str.Add(gb.Esc_SetFontSize(printname));



                    // The bold shop line depends on the col_sel/bm switch.
                    if (chk("bm") > 0)
                    {
                        str.Add(gb.Esc_Rset(printname));
                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, "店铺:    " + mc + "\r\n"));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_SetFontSize(printname));

                    }
                    if (chk("ywy") > 0) str.Add(gb.Esc_PrintString(printname, "导购员:  " + cgy + "\r\n"));
                    if (chk("kdr") > 0) str.Add(gb.Esc_PrintString(printname, "收银员:  " + kdr + "\r\n"));
                    // The transaction number line prints unless its switch is negative.
                    if (chk("pzh") >= 0) str.Add(gb.Esc_PrintString(printname, "交易号:  " + pzh + "\r\n"));
                    if (chk("rq") > 0) str.Add(gb.Esc_PrintString(printname, "销售日期:" + rq + rty + "\r\n"));

                    if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));

                    //单据头		
                    string temp = "";
                    // mac sets how much of the paper width goes to the numeric columns, 8
                    // characters each.
                    int mac;
                    mac = 0;
                    if (chk("sl") > 0) mac += 1;
                    if (chk("lsj") > 0) mac += 1;
                    if (chk("zk") > 0) mac += 1;
                    if (chk("jsj") > 0) mac += 1;
                    if (chk("je") > 0) mac += 1;

                    // The name heading is padded to the remaining width; repeat returns nothing
                    // when that width is not positive.
                    if (chk("spmc") > 0)
                    {
                        if (size == "58")
                        {
                            temp += "商品" + repeat(' ', 32 - mac * 8 - gblen("商品"));
                        }

                        if (size == "80") temp += "商品" + repeat(' ', 48 - mac * 8 - gblen("商品"));
                        if (size == "110") temp += "商品" + repeat(' ', 64 - mac * 8 - gblen("商品"));

                    }


                    // Headings are laid out in the same order and 8-column slots as the values on
                    // the item lines.
                    if (chk("sl") > 0) temp += repeat(' ', (8 - gblen("数量")) / 2) + "数量" + repeat(' ', (8 - gblen("数量")) / 2);
                    if (chk("lsj") > 0) temp += "零售价" + repeat(' ', 8 - gblen("零售价"));
                    if (chk("zk") > 0) temp += "折扣" + repeat(' ', 8 - gblen("折扣"));
                    if (chk("jsj") > 0) temp += "单价" + repeat(' ', 8 - gblen("单价"));
                    if (chk("je") > 0) temp += "金额" + repeat(' ', 8 - gblen("金额"));

                    str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));

                    if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));
                    //单据头

                    JArray sdkx = (JArray)JsonConvert.DeserializeObject(((jsonObject["body"])["list"]).ToString());
                    //单据身部

                    for (int j = 0; j < sdkx.Count; j++)
                    {
                        // Each entry of list becomes one receipt line.
                        temp = "";

                        string jldw = "";
                        if (chk("jldw") > 0) jldw = "/" + (sdkx[j])["jldw"].ToString();





                        // The item text is the code and name joined by a slash, plus the optional
                        // unit; the spkh token is turned into text by the concatenation.
                        temp = (sdkx[j])["spkh"] + "/" + (sdkx[j])["spkm"].ToString() + jldw;
                        if (chk("spmc") > 0)
                        {
                            if (size == "58")
                            {
                                // On 58 mm paper, text wider than 32 - mac * 8 columns is cut by
                                // jqsub and shorter text is padded to that width.
                                if (32 - mac * 8 - gblen(temp) < 0)
                                {
                                    temp = jqsub(temp, 32 - mac * 8);
                                }
                                else temp += repeat(' ', 32 - mac * 8 - gblen(temp));

                            }







                            // The 80 mm rule is the same with 48 columns.
                            if (size == "80")
                            {
                                if (48 - mac * 8 - gblen(temp) < 0)
                                {
                                    temp = jqsub(temp, 48 - mac * 8);
                                }
                                else temp += repeat(' ', 48 - mac * 8 - gblen(temp));
                            }



                            // The 110 mm text is padded by character count and not cut.
                            if (size == "110") temp += repeat(' ', 64 - mac * 8 - temp.ToString().Length);
                        }


                        // The columns use the item-level fields khsl, lsj, zkl, jj and khje, each
                        // in its 8-character slot.
                        if (chk("sl") > 0) temp += repeat(' ', 6 - ((sdkx[j])["khsl"]).ToString().Length) + ((sdkx[j])["khsl"]).ToString() + "  ";
                        if (chk("lsj") > 0) temp += ((sdkx[j])["lsj"]).ToString() + repeat(' ', 8 - ((sdkx[j])["lsj"]).ToString().Length);
                        if (chk("zk") > 0) temp += ((sdkx[j])["zkl"]).ToString() + repeat(' ', 8 - ((sdkx[j])["zkl"]).ToString().Length);
                        if (chk("jsj") > 0) temp += ((sdkx[j])["jj"]).ToString() + repeat(' ', 8 - ((sdkx[j])["jj"]).ToString().Length);
                        if (chk("je") > 0) temp += ((sdkx[j])["khje"]).ToString() + repeat(' ', 8 - ((sdkx[j])["khje"]).ToString().Length);
                        str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));
                    }

                    //单据身部

                    if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));
                    // The totals row uses fixed gaps per paper size.
                    if (size == "58") str.Add(gb.Esc_PrintString(printname, "合计:" + repeat(' ', 10) + zsl + repeat(' ', 5) + "￥" + ysje + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, "合计:" + repeat(' ', 16) + zsl + repeat(' ', 10) + "￥" + ysje + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, "合计:" + repeat(' ', 24) + zsl + repeat(' ', 18) + "￥" + ysje + "\r\n"));
                    if (size == "58") str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                    if (size == "80") str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                    if (size == "110") str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));

                    str.Add(gb.Esc_Rset(printname));
                    str.Add(gb.Esc_SetFontSize4(printname));
                    str.Add(gb.Esc_SetBlod(printname));
                    int sxf, sxf2;
                    sxf = 0;
                    // sxf is 16, 24 or 34 columns per payment entry for the three paper sizes.
                    if (size == "58") sxf = 16;
                    if (size == "80") sxf = 24;
                    if (size == "110") sxf = 34;

                    // Payment entries are printed two per row for entries 0 to 11 only.
                    for (sxf2 = 0; sxf2 < sklx.Length; sxf2++)
                    {
                        // Each entry is padded by gblen to sxf columns; a wider entry gets no
                        // padding.
                        if (sxf2 < 2) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }

                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        // Each payment row is followed by a divider of sxf * 2 characters.
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf * 2) + "\r\n"));

                    }

                    t1 = "";
                    for (sxf2 = 2; sxf2 < sklx.Length; sxf2++)
                    {
                        if (sxf2 < 4) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }

                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf * 2) + "\r\n"));



                    }
                    t1 = "";
                    for (sxf2 = 4; sxf2 < sklx.Length; sxf2++)
                    {

                        if (sxf2 < 6) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }

                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf * 2) + "\r\n"));
                    }
                    t1 = "";
                    for (sxf2 = 6; sxf2 < sklx.Length; sxf2++)
                    {
                        if (sxf2 < 8) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }




                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf * 2) + "\r\n"));
                    }
                    t1 = "";
                    for (sxf2 = 8; sxf2 < sklx.Length; sxf2++)
                    {
                        if (sxf2 < 10) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }

                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf * 2) + "\r\n"));


                    }
                    t1 = "";
                    for (sxf2 = 10; sxf2 < sklx.Length; sxf2++)
                    {
                        if (sxf2 < 12) t1 = t1 + sklx[sxf2] + ":￥" + sklje[sxf2] + repeat(' ', sxf - gblen(sklx[sxf2] + ":￥" + sklje[sxf2])); else break;
                    }

                    if (t1.Length > 0)
                    {
                        t1 = t1 + "\r\n";

                        str.Add(gb.Esc_SetFontSize4(printname));
                        str.Add(gb.Esc_SetBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, t1));
                        str.Add(gb.Esc_SetFontSize(printname));
                        str.Add(gb.Esc_SetunBlod(printname));
                        str.Add(gb.Esc_PrintString(printname, repeat('-', sxf * 2) + "\r\n"));
                    }


                    // Normal, non-bold text is restored before the member block.
                    str.Add(gb.Esc_SetFontSize(printname));
                    str.Add(gb.Esc_SetunBlod(printname));



                    if (size == "58")
                    {
                        temp = "";
                        // The member block is printed only when hykh is non-empty.
                        if (hyskm != "")
                        {
                            temp = "会员:" + hymc;
                            // The card number in brackets depends on the col_sel/hykh switch.
                            if (chk("hykh") > 0) temp = temp + "[" + hyskm + "]";
                            str.Add(gb.Esc_SetBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));

                            // Points earned and the point balance are each padded to 7 characters
                            // before the balance.
                            temp = "本单积分:" + hyjf + repeat(' ', 7 - hyjf.ToString().Length);
                            temp = temp + "结余积分:" + dqjf + repeat(' ', 7 - dqjf.ToString().Length);
                            temp = temp + "余额:" + hyczkye;
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));


                            str.Add(gb.Esc_SetunBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, repeat('-', 32) + "\r\n"));
                        }
                    }

                    if (size == "80")
                    {
                        temp = "";
                        if (hyskm != "")
                        {
                            temp = "会员:" + hymc;
                            if (chk("hykh") > 0) temp = temp + "[" + hyskm + "]";
                            str.Add(gb.Esc_SetBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));

                            temp = "本单积分:" + hyjf + repeat(' ', 7 - hyjf.ToString().Length);
                            temp = temp + "结余积分:" + dqjf + repeat(' ', 7 - dqjf.ToString().Length);
                            temp = temp + "余额:" + hyczkye;
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));


                            str.Add(gb.Esc_SetunBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, repeat('-', 48) + "\r\n"));
                        }
                    }


                    if (size == "110")
                    {
                        temp = "";
                        if (hyskm != "")
                        {
                            temp = "会员:" + hymc;
                            if (chk("hykh") > 0) temp = temp + "[" + hyskm + "]";
                            str.Add(gb.Esc_SetBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));

                            temp = "本单积分:" + hyjf + repeat(' ', 7 - hyjf.ToString().Length);
                            temp = temp + "结余积分:" + dqjf + repeat(' ', 7 - dqjf.ToString().Length);
                            temp = temp + "余额:" + hyczkye;
                            str.Add(gb.Esc_PrintString(printname, temp + "\r\n"));


                            str.Add(gb.Esc_SetunBlod(printname));
                            str.Add(gb.Esc_PrintString(printname, repeat('-', 64) + "\r\n"));
                        }

                    }






                    // The note line is printed whenever its switch is positive.
                    if (chk("note") > 0) str.Add(gb.Esc_PrintString(printname, "备注:" + bzxx + "\r\n"));

                    // When the col_sel/sale-comm switch is positive, the non-empty entries c0 to
                    // c9 under col in print_set.ini are printed in order.
                    if (chk("sale-comm") > 0)
                    {

                        for (int col = 0; col < 10; col++)
                        {
                            if (ss.ReadValue("col", "c" + col.ToString(), "print_set.ini") != "")
                            {
                                str.Add(gb.Esc_PrintString(printname, ss.ReadValue("col", "c" + col.ToString(), "print_set.ini") + "\r\n"));
                            }
                        }
                    }


                        string rtime;
                        // The print time is taken per copy.
                        rtime = System.DateTime.Now.ToString();
                        str.Add(gb.Esc_PrintString(printname, "POS收银:" + ver1 + repeat(' ', 1) + "九佳易打印:" + rtime + "\r\n"));
                        // The extra centered line depends on the gub/ma2 value read before the
                        // request.
                        if (mac1 == "1") {
                            str.Add(gb.Esc_SetCenter(printname));
                            str.Add(gb.Esc_PrintString(printname, "电子小票\r\n"));

                        }

                        str.Add(gb.Esc_PrintString(printname, "\r\n"));
                    // The trailer of Esc_End, reset, four blank lines, reset and cut closes each
                    // copy.
                    str.Add(gb.Esc_End(printname));
                    str.Add(gb.Esc_Rset(printname));
                    for (int k = 0; k < 4; k++)
                    {
                        str.Add(gb.Esc_PrintString(printname, "\r\n"));
                    }
                    str.Add(gb.Esc_Rset(printname));
                    str.Add(gb.Esc_CutPage(printname));




                    // The copy's arrays are measured, then copied into one buffer in list order.
                    int ofsz = 0;
                    for (int k = 0; k < str.Count; k++)
                    {
                        ofsz += str[k].Length;
                    }
                    int xh = 0;
                    byte[] infobyte = new byte[ofsz];
                    for (int j = 0; j < str.Count; j++)
                    {
                        for (int i2 = 0; i2 < str[j].Length; i2++)
                        {
                            infobyte[xh] = str[j][i2];
                            xh += 1;
                        }
                    }
                    // Each copy reaches the printer in its own call.
                    gb.Esc_print_byts(printname, infobyte);
                    // Clearing the list keeps earlier copies out of the next copy's buffer.
                    str.Clear();


                }

            }
        }





    }
}
