using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using pos.Cube.AnalysisReport.JCX;
using pos.Cube.Dao;

namespace pos.Cube.AnalysisReport.JCX_BM
{
    public partial class W_JCX_BM : Form
    {
        string curDataName = "商品进销存分析(交叉部门)";

        public W_JCX_BM()
        {
            InitializeComponent();
            progressBar1.Visible = false;
        }

        private void btn_Xz_Click(object sender, EventArgs e)
        {
            //文件路径
            string UrlPath = AppServices.dic["ReportPath"].ToString() + "\\" + curDataName + ".xlsx";
            if (File.Exists(UrlPath))
            {
                File.Delete(UrlPath);
            }

            progressBar1.Visible = true;
            progressBar1.Value = 20;
            string sjc = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            W_21_Main.BuildMx(sjc, dateTimePicker1.Value, dateTimePicker2.Value);
            progressBar1.Value = 40;

            string Sql = @"SELECT  款号, 颜色号, 颜色名, 部门编号, 部门名称, 款号颜色号, 入库数量, 时间段入库数量, 累计销售, 时间段销售, 库存, B库存, K库存
                FROM    I_CUBE_JXC_BMJC_MX
                WHERE   sjc = @sjc
                ORDER BY 款号, 颜色号, 部门编号";

            SqlCommand cmd = AppServices.GetCommand(Sql);
            cmd.Parameters.AddWithValue("@sjc", sjc);
            DataTable dt = new DataTable("商品进销存分析交叉部门");
            new SqlDataAdapter(cmd).Fill(dt);
            cmd.Connection.Close();
            progressBar1.Value = 60;
            AppServices.DataTableToExcel(dt, curDataName);
            progressBar1.Visible = false;
            MessageBox.Show(curDataName + "下载成功！~");
        }

        private void btn_Bb_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(AppServices.dic["ReportPath"].ToString() + "\\" + curDataName + ".xlsx");
        }

        private void btn_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
