/*
 * Lists, for each store department and product category, stock at the end of rq2's month and sales
 * within the dates, each with its share of that department's total.
 */
using System;
using System.Data;

namespace pos.Cube.AnalysisReport
{
    public class W_20_Main : W_Report_Base
    {
        public W_20_Main() : base("店铺品类库存销售占比分析表", "分析报表")
        {
        }

        //每个店铺每个品类：区间末库存、区间内销售，及其占该店合计的百分比
        protected override DataTable Query(DateTime rq1, DateTime rq2)
        {
            // Stock rows and sales rows are stacked with zeros in the other columns, so one GROUP
            // BY gives each department-category pair both figures. Inner joins drop items without
            // a da_sp_spda record and keep only departments of type 'B'. Each share divides by a
            // window sum over the department, e.g. 50 out of a department's 200 in stock gives
            // 25.00. NULLIF yields NULL when that total is 0. Stock covers whole months up to
            // @ym2; sales use exact dates with both ends included.
            return Fill(@"SELECT  t.bmbh 部门编号,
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
                ORDER BY t.bmbh, t.hplb", "@rq1", rq1, "@rq2", rq2, "@ym2", rq2.Year * 100 + rq2.Month);
        }
    }
}
