/*
 * A date-range report window: derived classes override Query with their SQL, and the buttons
 * export the result, open it or close the window. Command and Fill are static helpers the reports
 * share; each takes SQL followed by name-value pairs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using pos.Cube.Dao;

namespace pos.Cube
{
    /// <summary>
    /// 按日期区间出报表的界面：下载把 Query 的结果写到 报表文件/curDataName.xlsx，报表打开它，退出关闭
    /// </summary>
    public partial class W_Report_Base : Form
    {
        /// <summary>
        /// Used as the heading, the DataTable name and the file name, so it must be valid in a file
        /// name.
        /// </summary>
        protected string curDataName;

        public W_Report_Base()
        {
            InitializeComponent();
            progressBar1.Visible = false;
        }

        protected W_Report_Base(string dataName, string caption) : this()
        {
            curDataName = dataName;
            label3.Text = dataName;
            // Centers the heading after its text is set, e.g. client width 454 and text width 200
            // give a left edge of 127.
            label3.Left = (ClientSize.Width - label3.PreferredWidth) / 2;
            this.Text = caption;
        }

        /// <summary>
        /// 区间内的报表数据
        /// </summary>
        protected virtual DataTable Query(DateTime rq1, DateTime rq2)
        {
            return new DataTable();
        }

        /// <summary>
        /// 带参数的命令（参数名、值依次给出）
        /// </summary>
        public static SqlCommand Command(string sql, params object[] nameValues)
        {
            SqlCommand cmd = AppServices.GetCommand(sql);
            // Pairs are read two at a time, so an odd count throws IndexOutOfRangeException on the
            // last name.
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
            }
            return cmd;
        }

        /// <summary>
        /// 带参数查询的结果
        /// </summary>
        public static DataTable Fill(string sql, params object[] nameValues)
        {
            SqlCommand cmd = Command(sql, nameValues);
            DataTable dt = new DataTable();
            new SqlDataAdapter(cmd).Fill(dt);
            cmd.Connection.Close();
            return dt;
        }

        private void btn_Xz_Click(object sender, EventArgs e)
        {
            //文件路径
            string UrlPath = AppServices.dic["ReportPath"].ToString() + "\\" + curDataName + ".xlsx";
            // The old file is removed before querying, so a failed query leaves no earlier report
            // behind.
            if (File.Exists(UrlPath))
            {
                File.Delete(UrlPath);
            }

            progressBar1.Visible = true;
            progressBar1.Value = 20;
            // .Date drops the pickers' time of day, so queries get dates at midnight.
            DataTable dt = Query(dateTimePicker1.Value.Date, dateTimePicker2.Value.Date);
            dt.TableName = curDataName;
            progressBar1.Value = 60;
            AppServices.DataTableToExcel(dt, curDataName);
            progressBar1.Visible = false;
            MessageBox.Show(curDataName + "下载成功！~");
        }

        private void btn_Bb_Click(object sender, EventArgs e)
        {
            // Opens the last downloaded file with its associated program; Process.Start throws if
            // the file does not exist yet.
            System.Diagnostics.Process.Start(AppServices.dic["ReportPath"].ToString() + "\\" + curDataName + ".xlsx");
        }

        private void btn_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
