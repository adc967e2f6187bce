/*
 * Lists each supplier found in the product records with stock-in, sales and closing stock for a
 * date range.
 */
using System;
using System.Data;

namespace pos.Cube.AnalysisReport
{
    public class W_GYSJXC_Main : W_Report_Base
    {
        public W_GYSJXC_Main() : base("供应商进销存报表", "分析报表")
        {
        }

        //每个供应商：区间内到仓数量，区间内销售，区间末库存（库存账按月）
        protected override DataTable Query(DateTime rq1, DateTime rq2)
        {
            // Suppliers come from distinct code-name pairs in da_sp_spda, so a code stored with
            // two names shows twice with the same figures. Stock-in counts only type 'K'
            // departments in months @ym1 to @ym2 (year*100+month, e.g. 202603), so the days of rq1
            // and rq2 are ignored. Closing stock spans every department up to rq2's month. Sales
            // use exact dates with both ends included. ISNULL shows 0 for a supplier with no rows.
            return Fill(@"SELECT  g.gysbh 供应商编号,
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
                ORDER BY g.gysbh", "@rq1", rq1, "@rq2", rq2, "@ym1", rq1.Year * 100 + rq1.Month, "@ym2", rq2.Year * 100 + rq2.Month);
        }
    }
}
