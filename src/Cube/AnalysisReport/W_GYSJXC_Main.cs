using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using pos.Cube.Dao;

namespace pos.Cube.AnalysisReport
{
    public partial class W_GYSJXC_Main : Form
    {
        string curDataName = "供应商进销存报表";

        public W_GYSJXC_Main()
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

            //每个供应商：区间内到仓数量，区间内销售，区间末库存（库存账按月）
            string Sql = @"SELECT  g.gysbh 供应商编号,
                        g.gysmc 供应商名称,
                        ISNULL(r.rksl, 0) 入库数量,
                        ISNULL(x.xssl, 0) 销售数量,
                        ISNULL(x.xsje, 0) 销售金额,
                        ISNULL(k.kcsl, 0) 期末库存
                FROM    ( SELECT DISTINCT gysbh, gysmc FROM da_sp_spda ) g
                        LEFT JOIN ( SELECT  d.gysbh, CAST(SUM(c.bqrk) AS INT) rksl
                                    FROM    yw_kcz c
                                            JOIN da_sp_spda d ON d.spkh = c.spkh
                                            JOIN da_bmda b ON b.bmbh = c.bmbh
                                    WHERE   b.bmlx = 'K'
                                            AND CAST(c.year AS INT) * 100 + CAST(c.month AS INT) BETWEEN @ym1 AND @ym2
                                    GROUP BY d.gysbh
                                  ) r ON r.gysbh = g.gysbh
                        LEFT JOIN ( SELECT  d.gysbh, SUM(a.sl) xssl, SUM(a.xsje) xsje
                                    FROM    VIEW_YW_POS_TZ a
                                            JOIN da_sp_spda d ON d.spkh = a.spkh
                                    WHERE   CONVERT(DATE, a.rq) BETWEEN @rq1 AND @rq2
                                    GROUP BY d.gysbh
                                  ) x ON x.gysbh = g.gysbh
                        LEFT JOIN ( SELECT  d.gysbh, CAST(SUM(c.bqrk - c.bqck) AS INT) kcsl
                                    FROM    yw_kcz c
                                            JOIN da_sp_spda d ON d.spkh = c.spkh
                                    WHERE   CAST(c.year AS INT) * 100 + CAST(c.month AS INT) <= @ym2
                                    GROUP BY d.gysbh
                                  ) k ON k.gysbh = g.gysbh
                ORDER BY g.gysbh";

            progressBar1.Visible = true;
            progressBar1.Value = 20;
            SqlCommand cmd = AppServices.GetCommand(Sql);
            cmd.Parameters.AddWithValue("@rq1", dateTimePicker1.Value.Date);
            cmd.Parameters.AddWithValue("@rq2", dateTimePicker2.Value.Date);
            cmd.Parameters.AddWithValue("@ym1", dateTimePicker1.Value.Year * 100 + dateTimePicker1.Value.Month);
            cmd.Parameters.AddWithValue("@ym2", dateTimePicker2.Value.Year * 100 + dateTimePicker2.Value.Month);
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
