using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using pos.Cube.Dao;

namespace pos.Cube.AnalysisReport
{
    public partial class W_20_Main : Form
    {
        string curDataName = "店铺品类库存销售占比分析表";

        public W_20_Main()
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

            //每个店铺每个品类：区间末库存、区间内销售，及其占该店合计的百分比
            string Sql = @"SELECT  t.bmbh 部门编号,
                        b.bmmc 部门名称,
                        t.hplb 类别编号,
                        l.lbmc 类别名称,
                        t.kcsl 库存数量,
                        CAST(t.kcsl * 100.0 / NULLIF(SUM(t.kcsl) OVER ( PARTITION BY t.bmbh ), 0) AS DECIMAL(18, 2)) 库存占比,
                        t.xssl 销售数量,
                        CAST(t.xssl * 100.0 / NULLIF(SUM(t.xssl) OVER ( PARTITION BY t.bmbh ), 0) AS DECIMAL(18, 2)) 销量占比,
                        t.xsje 销售金额,
                        CAST(t.xsje * 100.0 / NULLIF(SUM(t.xsje) OVER ( PARTITION BY t.bmbh ), 0) AS DECIMAL(18, 2)) 金额占比
                FROM    ( SELECT    u.bmbh, u.hplb,
                                    CAST(SUM(u.kcsl) AS INT) kcsl,
                                    CAST(SUM(u.xssl) AS INT) xssl,
                                    CAST(SUM(u.xsje) AS DECIMAL(18, 2)) xsje
                          FROM      ( SELECT    c.bmbh, d.hplb, c.bqrk - c.bqck kcsl, 0 xssl, 0 xsje
                                      FROM      yw_kcz c
                                                JOIN da_sp_spda d ON d.spkh = c.spkh
                                      WHERE     CAST(c.year AS INT) * 100 + CAST(c.month AS INT) <= @ym2
                                      UNION ALL
                                      SELECT    a.bmbh, d.hplb, 0, a.sl, a.xsje
                                      FROM      VIEW_YW_POS_TZ a
                                                JOIN da_sp_spda d ON d.spkh = a.spkh
                                      WHERE     CONVERT(DATE, a.rq) BETWEEN @rq1 AND @rq2
                                    ) u
                          GROUP BY  u.bmbh, u.hplb
                        ) t
                        JOIN da_bmda b ON b.bmbh = t.bmbh AND b.bmlx = 'B'
                        LEFT JOIN da_sp_lbda l ON l.lbbh = t.hplb
                ORDER BY t.bmbh, t.hplb";

            progressBar1.Visible = true;
            progressBar1.Value = 20;
            SqlCommand cmd = AppServices.GetCommand(Sql);
            cmd.Parameters.AddWithValue("@rq1", dateTimePicker1.Value.Date);
            cmd.Parameters.AddWithValue("@rq2", dateTimePicker2.Value.Date);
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
