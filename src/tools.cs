/*
 * Reads key=value settings from INI files in the program's directory, posts JSON to an HTTP
 * endpoint and returns the reply body, and appends timestamped lines to log.txt. The password
 * dialog uses ReadValue for the server address and wfPostDataToUrl for the check. wfPostDataToUrl
 * is jqPostDataToUrl with no token header. The class keeps no state, so each call stands alone.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace pos
{
    /// <summary>
    /// 设置文件、接口调用与日志
    /// </summary>
    public class tools
    {
        /// <summary>
        /// 读取程序目录下INI文件的值，没有时返回空串
        /// </summary>
        public string ReadValue(string section, string key, string file)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
            if (!File.Exists(path)) return "";
            string cur = "";
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    cur = line.Substring(1, line.Length - 2).Trim();
                }
                else if (line.IndexOf('=') > 0 && string.Equals(cur, section, StringComparison.OrdinalIgnoreCase)
                         && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    // Only the first '=' splits the line, so a value may itself contain '='. A
                    // line that starts with '=' is skipped, because its index is 0 and fails the
                    // check above.
                    return line.Substring(line.IndexOf('=') + 1).Trim();
                }
            }
            return "";
        }

        /// <summary>
        /// POST JSON，token放在请求头，返回应答内容
        /// </summary>
        public string jqPostDataToUrl(string json, string url, string token)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json;charset=UTF-8";
            // A null token leaves the header out, which is how wfPostDataToUrl calls this method.
            if (token != null) request.Headers.Add("token", token);
            byte[] data = Encoding.UTF8.GetBytes(json);
            using (Stream s = request.GetRequestStream())
            {
                s.Write(data, 0, data.Length);
            }
            // GetResponse throws a WebException for error status codes, so callers get an
            // exception rather than a body in that case.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public string wfPostDataToUrl(string json, string url)
        {
            return jqPostDataToUrl(json, url, null);
        }

        /// <summary>
        /// 程序目录下log.txt追加一行
        /// </summary>
        public static void WriteLog(string text)
        {
            // AppendAllText creates log.txt when it is absent and opens and closes it on each
            // call.
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine, Encoding.UTF8);
        }
    }
}
