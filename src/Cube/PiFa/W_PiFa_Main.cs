using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using pos.Cube.Dao;

namespace pos.Cube.PiFa
{
    public partial class W_PiFa_Main : Form
    {
        string curDataName = "批发数据";

        public W_PiFa_Main()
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

            //区间内的批发单明细
            string Sql = @"SELECT  CONVERT(VARCHAR(10), z.rq, 23) AS 日期 ,
                        z.djh 单据号,
                        z.bmbh 部门编号,
                        b.bmmc 部门名称,
                        z.khbh 客户编号,
                        k.khmc 客户名称,
                        m.spkh 商品款号,
                        d.ksmc 款式名称,
                        m.ysbh 颜色编号,
                        y.ysmc 颜色名称,
                        m.cm 尺码,
                        m.sl 数量,
                        m.dj 单价,
                        m.je 金额
                FROM    yw_pf_zb z
                        JOIN yw_pf_mx m ON m.djh = z.djh
                        LEFT JOIN da_bmda b ON b.bmbh = z.bmbh
                        LEFT JOIN da_khda k ON k.khbh = z.khbh
                        LEFT JOIN da_sp_spda d ON d.spkh = m.spkh
                        LEFT JOIN da_sp_ysda y ON y.ysbh = m.ysbh
                WHERE   CONVERT(DATE, z.rq) BETWEEN @rq1 AND @rq2
                ORDER BY z.rq, z.djh, m.spkh, m.ysbh, m.cm";

            progressBar1.Visible = true;
            progressBar1.Value = 20;
            SqlCommand cmd = AppServices.GetCommand(Sql);
            cmd.Parameters.AddWithValue("@rq1", dateTimePicker1.Value.Date);
            cmd.Parameters.AddWithValue("@rq2", dateTimePicker2.Value.Date);
            DataTable dt = new DataTable(curDataName);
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
