/*
 * A sales-data export form. The download button turns the two date pickers into a date range and
 * fills it into a fixed SQL template. It runs the query through AppServices.QueryRDataTable and
 * hands the resulting table to AppServices.DataTableToExcel, stepping a progress bar in between.
 * The report button opens the workbook path that download clears beforehand; both handlers build
 * that path the same way from AppServices.dic["ReportPath"] and curDataName, so a change to the
 * name or extension must be made in both.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using pos.Cube.Dao;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.Formula.Eval;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HPSF;
using System.Threading;

namespace pos.Cube.XiaoShou
{
    public partial class W_XiaoShou_Main : Form
    {
        /// <summary>
        /// curDataName is both the workbook file name (plus ".xlsx") under the report folder and
        /// the name given to DataTableToExcel; curReportName is passed to QueryRDataTable and shown
        /// in the success message.
        /// </summary>
        string curDataName = "销售数据";
        string curReportName = "R销售数据报表";

        public W_XiaoShou_Main()
        {
            InitializeComponent();
            // The bar stays hidden until a download starts; the download handler shows it and
            // hides it again after the export.
            progressBar1.Visible = false;
        }

        /// <summary>
        /// Runs entirely on the UI thread, in this order: delete the old workbook, run the query,
        /// export, then finish the progress animation and report success.
        /// </summary>
        private void btn_Xz_Click(object sender, EventArgs e)
        {
            //文件路径
            string UrlPath = AppServices.dic["ReportPath"].ToString() + "\\" + curDataName + ".xlsx";

            //1.首先判断文件路径下是否含有同名数据表
            if (File.Exists(UrlPath))
            {
                //2.如果有，则删除原同名数据表
                File.Delete(UrlPath);
            }

            // The template has placeholders {0} and {1} for the start and end date, each used
            // twice: once in the inner filter and once in the outer WHERE. string.Format fills all
            // four. The inner query keeps only departments that da_qx_bmqxsz lists for yhbh
            // 'SYSTEM' with lingshoucx '1'. Alias z is cross-joined with no join condition, so if
            // da_qj_csb has no row with csfl 'QJFS' and qybz '1', the result is empty. GROUP BY
            // lists every selected non-aggregate expression, so rows equal in all of them merge
            // into one with SUM(sl) as the quantity. qy.id and qy.qy also split groups without
            // being selected.
            string Sql = @"SELECT  CONVERT(VARCHAR(10), a.rq, 23) AS 日期 ,
                        SUBSTRING(CONVERT(VARCHAR(20), rq, 120), 12, 10) AS 时间 ,
                        a.bmbh 部门编号,
                        c.bmmc 部门名称, 
                        jyh 交易号,
                        a.spkh 商品款号,
                        d.ksmc 款式名称,
                        a.ysbh 颜色编号,
                        e.ysmc 颜色名称,
                        a.bxbh 版型编号,
                        i.bxmc 版型名称,
                        a.cm 尺码,
                        d.jldw 单位,
                        d.gysbh 供应商编号,
                        d.gysmc 供应商名称,
                        d.jypp 品牌编号,
                        dbo.F_GET_NAME_BY_BH(d.jypp, 'da_sp_ppda') AS 品牌名称 ,
                        j.tmbh 条码,
                        d.spjj 季节编号,
                        dbo.F_GET_NAME_BY_BH(d.spjj, 'da_sp_jjda') AS 季节名称 ,
                        d.spnf 商品年份, 
                        dbo.F_GET_NAME_BY_BH(d.spml, 'da_sp_mlda') AS 面料名称 ,
                        d.ssrq 上市日期,
                        a.jqbh 机器编号,
                        a.diejiacxfa 叠加促销方案,
                        a.ybcxfa 一般促销方案,
                        a.yszkl 一般促销折扣,
                        a.skyh 收款员编号,
                        dbo.F_GET_DA_YGDA_NAME(a.skyh) AS 收款员 ,
                        a.yyyh 营业员编号,
                        dbo.F_GET_DA_YGDA_NAME(a.yyyh) AS 营业员 ,
                        f.csmc 零售方式,
                        a.hyh 会员号,
                        dbo.F_GET_HY_HYDA_NAME_BY_HYBH(a.hyh) AS 会员名 ,
                        a.hykh 会员卡号,
                        hyxj 会员级别,
                        d.lsjg 零售价格,
                        d.jhjg 进价,
                        xsje 销售金额,
                        d.dpjg 吊牌价格,
                        dbjg 调拨价,
                        d.pfjg1 批发价格1,
                        d.pfjg2 批发价格2,
                        d.pfjg3 批发价格3,
                        d.pfjg4 批发价格4,
                        d.lshyj 零售会员价,
                        a.zkl 折扣率,   
                        SUM(sl) 数量,
                        spsxmc 商品属性,
                        d.fztm 辅助条码,
                        a.bzxx 备注
        
      	
                FROM    ( SELECT    *
                          FROM      dbo.VIEW_YW_POS_TZ
                          WHERE     ( CONVERT(DATE, rq) BETWEEN '{0}'
                                                        AND     '{1}' )
                                    AND EXISTS ( SELECT bmbh
                                                 FROM   da_qx_bmqxsz
                                                 WHERE  yhbh = 'SYSTEM'
                                                        AND lingshoucx = '1'
                                                        AND da_qx_bmqxsz.bmbh = VIEW_YW_POS_TZ.bmbh )
                        ) a
                        LEFT JOIN da_bmda AS c ON a.bmbh = c.bmbh
                        LEFT JOIN da_sp_spda d ON a.spkh = d.spkh
                        LEFT JOIN da_sp_ysda AS e ON a.yslsh = e.yslsh
                        LEFT JOIN ( SELECT  csbh ,
                                            csmc
                                    FROM    da_qj_csb
                                    WHERE   csfl = 'LSFSB'
                                  ) f ON f.csbh = a.lsfs
                        LEFT JOIN da_sp_lbda h ON d.hplb = h.lbbh
                        LEFT JOIN da_sp_bxda i ON i.bxbh = a.bxbh
                        LEFT JOIN da_qyda qy ON qy.id = c.qy
                        LEFT JOIN dbo.da_sp_spda_mx j ON a.spbh = j.spbh
                        LEFT JOIN ( SELECT  bh ,
                                            mc AS spsx1mc
                                    FROM    dbo.da_sp_spfjsx
                                    WHERE   lbdm = '01'
                                  ) spsx1 ON d.spsx1 = spsx1.bh
                        LEFT JOIN ( SELECT  bh ,
                                            mc AS spsx2mc
                                    FROM    dbo.da_sp_spfjsx
                                    WHERE   lbdm = '02'
                                  ) spsx2 ON d.spsx2 = spsx2.bh
                        LEFT JOIN ( SELECT  bh ,
                                            mc AS spsx3mc
                                    FROM    dbo.da_sp_spfjsx
                                    WHERE   lbdm = '03'
                                  ) spsx3 ON d.spsx3 = spsx3.bh
                        LEFT JOIN ( SELECT  bh ,
                                            mc AS spsx4mc
                                    FROM    dbo.da_sp_spfjsx
                                    WHERE   lbdm = '04'
                                  ) spsx4 ON d.spsx4 = spsx4.bh
                        LEFT JOIN ( SELECT  csbh bh ,
                                            csmc spsxmc
                                    FROM    dbo.da_qj_csb
                                    WHERE   csfl = 'DA_SPDA_SPSX'
                                  ) spsx ON d.spsx = spsx.bh
                        LEFT JOIN ( SELECT  kh ,
                                            xj hyxj
                                    FROM    da_hy_hyda_kmx kmx
                                            LEFT JOIN da_hy_hyjb jb ON kmx.hyjb = jb.bh
                                  ) hykxx ON a.hykh = hykxx.kh ,
                        ( SELECT    csbh
                          FROM      dbo.da_qj_csb
                          WHERE     csfl = 'QJFS'
                                    AND qybz = '1'
                        ) z
                WHERE   1 = 1
                        AND ( CONVERT(DATE, rq) BETWEEN '{0}' AND     '{1}' ) 
                GROUP BY CONVERT(VARCHAR(10), a.rq, 23) ,
                        SUBSTRING(CONVERT(VARCHAR(20), rq, 120), 12, 10) ,
                        a.bmbh ,
                        c.bmmc ,
                        qy.id ,
                        qy.qy ,
                        jyh ,
                        a.spkh ,
                        d.ksmc ,
                        a.ysbh ,
                        e.ysmc ,
                        a.bxbh ,
                        i.bxmc ,
                        a.cm ,
                        d.jldw ,
                        d.gysbh ,
                        d.gysmc ,
                        d.jypp ,
                        dbo.F_GET_NAME_BY_BH(d.jypp, 'da_sp_ppda') ,
                        j.tmbh ,
                        d.spjj ,
                        dbo.F_GET_NAME_BY_BH(d.spjj, 'da_sp_jjda') ,
                        d.spnf ,
                        d.spml ,
                        dbo.F_GET_NAME_BY_BH(d.spml, 'da_sp_mlda') ,
                        d.ssrq ,
                        a.jqbh ,
                        a.diejiacxfa ,
                        a.ybcxfa ,
                        a.yszkl ,
                        a.skyh ,
                        dbo.F_GET_DA_YGDA_NAME(a.skyh) ,
                        a.yyyh ,
                        dbo.F_GET_DA_YGDA_NAME(a.yyyh) ,
                        f.csmc ,
                        a.hyh ,
                        dbo.F_GET_HY_HYDA_NAME_BY_HYBH(a.hyh) ,
                        a.hykh ,
                        hyxj ,
                        d.lsjg ,
                        d.jhjg ,
                        xsje ,
                        d.dpjg ,
                        dbjg ,
                        d.pfjg1 ,
                        d.pfjg2 ,
                        d.pfjg3 ,
                        d.pfjg4 ,
                        d.lshyj ,
                        a.zkl ,
                        spsxmc ,
                        d.fztm ,
                        a.bzxx
                ORDER BY CONVERT(VARCHAR(10), a.rq, 23) ,
                        SUBSTRING(CONVERT(VARCHAR(20), rq, 120), 12, 10) ,
                        a.bmbh ,
                        c.bmmc ,
                        qy.id ,
                        qy.qy ,
                        jyh ,
                        a.spkh ,
                        d.ksmc ,
                        a.ysbh ,
                        e.ysmc ,
                        a.bxbh ,
                        i.bxmc ,
                        a.cm ,
                        d.jldw ,
                        d.gysbh ,
                        d.gysmc ,
                        d.jypp ,
                        dbo.F_GET_NAME_BY_BH(d.jypp, 'da_sp_ppda') ,
                        j.tmbh ,
                        d.spjj ,
                        dbo.F_GET_NAME_BY_BH(d.spjj, 'da_sp_jjda') ,
                        d.spnf ,
                        d.spml ,
                        dbo.F_GET_NAME_BY_BH(d.spml, 'da_sp_mlda') ,
                        d.ssrq ,
                        a.jqbh ,
                        a.diejiacxfa ,
                        a.ybcxfa ,
                        a.yszkl ,
                        a.skyh ,
                        dbo.F_GET_DA_YGDA_NAME(a.skyh) ,
                        a.yyyh ,
                        dbo.F_GET_DA_YGDA_NAME(a.yyyh) ,
                        f.csmc ,
                        a.hyh ,
                        dbo.F_GET_HY_HYDA_NAME_BY_HYBH(a.hyh) ,
                        a.hykh ,
                        hyxj ,
                        d.lsjg ,
                        d.jhjg ,
                        xsje ,
                        d.dpjg ,
                        dbjg ,
                        d.pfjg1 ,
                        d.pfjg2 ,
                        d.pfjg3 ,
                        d.pfjg4 ,
                        d.lshyj ,
                        a.zkl ,
                        spsxmc ,
                        d.fztm ,
                        a.bzxx;";

            // Each date is formatted with the current culture's short date pattern and its time of
            // day is dropped, so SQL Server must be able to parse that pattern as a date. BETWEEN
            // on DATE includes both end days, and a start date later than the end date yields no
            // rows.
            string rq1 = dateTimePicker1.Value.ToShortDateString();
            string rq2 = dateTimePicker2.Value.ToShortDateString();
            Console.WriteLine(rq1);
            Console.WriteLine(rq2);
            // Value is reset to 20 on every run because the previous run left it at 100.
            // Incrementing from 100 would exceed the bar's default Maximum of 100, which the
            // designer code does not change, and the bar would throw.
            progressBar1.Visible = true;
            progressBar1.Value = 20;
            Sql = string.Format(Sql, rq1, rq2);
            Console.WriteLine("SQL:" + Sql.ToString());
            // The query blocks the form until it returns. If it or the export throws, the handler
            // exits with the bar still visible and no message.
            DataTable dt = AppServices.QueryRDataTable(Sql, curReportName);
            // This loop does no work; it moves the bar from 20 to 60 in 40 steps of 30 ms, about
            // 1.2 seconds after the query has already finished.
            for (int i = 20; i < 60; i++)
            {
                progressBar1.Value = progressBar1.Value + 1;
                System.Threading.Thread.Sleep(30);
            }
            // Because the old file was deleted first, a failed export leaves no workbook at the
            // report path rather than stale data from an earlier range.
            AppServices.DataTableToExcel(dt, curDataName);
            // Another 40 steps take the bar from 60 to 100. The i == 99 check runs after the last
            // increment, so the bar is hidden and the message shown exactly once, when Value has
            // reached 100.
            for (int i = 60; i < 100; i++)
            {
                progressBar1.Value = progressBar1.Value + 1;
                System.Threading.Thread.Sleep(30);
                if (i == 99)
                {
                    progressBar1.Visible = false;
                    System.Windows.Forms.MessageBox.Show(curReportName + "下载成功！~");
                }
            }
        }

        private void btn_Bb_Click(object sender, EventArgs e)
        {
            // Opens the workbook with whatever program the shell associates with .xlsx; if no
            // download has succeeded yet, the file may not exist and the start fails.
            System.Diagnostics.Process.Start(AppServices.dic["ReportPath"].ToString() + "\\" + curDataName + ".xlsx");
        }

        private void W_XiaoShou_Main_Load(object sender, EventArgs e)
        {

        }

        private void btn_Exit_Click(object sender, EventArgs e)
        {
            // Closing the form runs the designer's Dispose, which releases the components
            // container when it is not null.
            this.Close();
        }
    }
}
