using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using pos.Cube.Dao;

namespace pos.Cube.Dangan
{
    public partial class W_Spda_Main : Form
    {
        string curDataName = "商品档案";

        public W_Spda_Main()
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

            //按上市日期取商品
            string Sql = @"SELECT  d.spkh 商品款号,
                        d.ksmc 款式名称,
                        d.hplb 类别编号,
                        h.lbmc 类别名称,
                        d.jypp 品牌编号,
                        dbo.F_GET_NAME_BY_BH(d.jypp, 'da_sp_ppda') AS 品牌名称 ,
                        d.spjj 季节编号,
                        dbo.F_GET_NAME_BY_BH(d.spjj, 'da_sp_jjda') AS 季节名称 ,
                        d.spnf 商品年份,
                        d.bd 波段,
                        d.gysbh 供应商编号,
                        d.gysmc 供应商名称,
                        d.jldw 单位,
                        d.lsjg 零售价格,
                        d.jhjg 进价,
                        d.dpjg 吊牌价格,
                        d.pfjg1 批发价格1,
                        d.lshyj 零售会员价,
                        d.ssrq 上市日期
                FROM    da_sp_spda d
                        LEFT JOIN da_sp_lbda h ON d.hplb = h.lbbh
                WHERE   d.ssrq BETWEEN @rq1 AND @rq2
                ORDER BY d.ssrq, d.spkh";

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
