/*
 * Builds a stock-in, stock and sales analysis by style and color for a date range in two SQL
 * steps. BuildMx writes per-department detail into working tables under a new timestamp key and
 * returns that key. Query then rolls that detail up per style and color into I_CUBE_JXC_BMJC_HZ
 * under the same key and reads it back. Stock figures come from the monthly ledger yw_kcz, so they
 * follow whole months. Sales come from VIEW_YW_POS_TZ by exact date.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using pos.Cube.Dao;

namespace pos.Cube.AnalysisReport.JCX
{
    public class W_21_Main : W_Report_Base
    {
        /// <summary>
        /// The first argument becomes both the heading and the Excel file name, so renaming it
        /// changes which file is written and opened.
        /// </summary>
        public W_21_Main() : base("商品进销存分析", "分析报表")
        {
        }

        /// <summary>
        /// 按部门、款号颜色号生成进销存明细：I_CUBE_JXC_BMJC_MX_CG(累计入库)、_CG_TIME(区间入库)、_KC(区间末库存)、
        /// _XS(累计销售)、_XS_TIME(区间销售)，再汇总到 I_CUBE_JXC_BMJC_MX，都记在本次的时间戳 sjc 下，返回 sjc
        /// </summary>
        public static string BuildMx(DateTime rq1, DateTime rq2)
        {
            // This key, 17 digits from year down to milliseconds, separates this run's rows in the
            // shared I_CUBE tables; every insert and subquery below filters on it.
            string sjc = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            // @ym1 and @ym2 pack year and month into one number, e.g. year 2026 month 3 gives
            // 202603, to match CAST(year)*100 + CAST(month) on yw_kcz. Stock-in and stock filters
            // therefore take whole months and ignore the day parts of rq1 and rq2. Sales compare
            // CONVERT(DATE, rq), so both end days count in full. The cumulative tables take
            // everything up to rq2; the _TIME tables take only the range.
            SqlCommand cmd = Command(@"INSERT INTO I_CUBE_JXC_BMJC_MX_CG ( sjc, 部门号, 款号, 颜色号, 颜色名, 入库数量, 款号颜色号 )
                SELECT  @sjc, c.bmbh, c.spkh, c.ysbh, y.ysmc, CAST(SUM(c.bqrk) AS INT), CONCAT(c.spkh, c.ysbh)
                FROM    yw_kcz c LEFT JOIN da_sp_ysda y ON y.ysbh = c.ysbh
                WHERE   CAST(c.year AS INT) * 100 + CAST(c.month AS INT) <= @ym2
                GROUP BY c.bmbh, c.spkh, c.ysbh, y.ysmc;

                INSERT INTO I_CUBE_JXC_BMJC_MX_CG_TIME ( sjc, 部门号, 款号, 颜色号, 颜色名, 入库数量, 款号颜色号 )
                SELECT  @sjc, c.bmbh, c.spkh, c.ysbh, y.ysmc, CAST(SUM(c.bqrk) AS INT), CONCAT(c.spkh, c.ysbh)
                FROM    yw_kcz c LEFT JOIN da_sp_ysda y ON y.ysbh = c.ysbh
                WHERE   CAST(c.year AS INT) * 100 + CAST(c.month AS INT) BETWEEN @ym1 AND @ym2
                GROUP BY c.bmbh, c.spkh, c.ysbh, y.ysmc;

                INSERT INTO I_CUBE_JXC_BMJC_MX_KC ( sjc, 部门类型, 部门号, 款号, 颜色号, 颜色名, 库存数量, 款号颜色号 )
                SELECT  @sjc, b.bmlx, c.bmbh, c.spkh, c.ysbh, y.ysmc, CAST(SUM(c.bqrk - c.bqck) AS INT), CONCAT(c.spkh, c.ysbh)
                FROM    yw_kcz c JOIN da_bmda b ON b.bmbh = c.bmbh LEFT JOIN da_sp_ysda y ON y.ysbh = c.ysbh
                WHERE   CAST(c.year AS INT) * 100 + CAST(c.month AS INT) <= @ym2
                GROUP BY b.bmlx, c.bmbh, c.spkh, c.ysbh, y.ysmc;

                INSERT INTO I_CUBE_JXC_BMJC_MX_XS ( sjc, 部门号, 款号, 颜色号, 颜色名, 销售数量, 款号颜色号 )
                SELECT  @sjc, a.bmbh, a.spkh, a.ysbh, y.ysmc, SUM(a.sl), CONCAT(a.spkh, a.ysbh)
                FROM    VIEW_YW_POS_TZ a LEFT JOIN da_sp_ysda y ON y.ysbh = a.ysbh
                WHERE   CONVERT(DATE, a.rq) <= @rq2
                GROUP BY a.bmbh, a.spkh, a.ysbh, y.ysmc;

                INSERT INTO I_CUBE_JXC_BMJC_MX_XS_TIME ( sjc, 部门号, 款号, 颜色号, 颜色名, 销售数量, 款号颜色号 )
                SELECT  @sjc, a.bmbh, a.spkh, a.ysbh, y.ysmc, SUM(a.sl), CONCAT(a.spkh, a.ysbh)
                FROM    VIEW_YW_POS_TZ a LEFT JOIN da_sp_ysda y ON y.ysbh = a.ysbh
                WHERE   CONVERT(DATE, a.rq) BETWEEN @rq1 AND @rq2
                GROUP BY a.bmbh, a.spkh, a.ysbh, y.ysmc;

                INSERT INTO I_CUBE_JXC_BMJC_MX ( sjc, 款号, 颜色号, 颜色名, 部门编号, 部门名称, 款号颜色号, 入库数量, 时间段入库数量,
                                                累计销售, 时间段销售, 库存, B库存, K库存 )
                SELECT  @sjc, k.款号, k.颜色号, k.颜色名, k.部门号, b.bmmc, k.款号颜色号,
                        ISNULL(( SELECT SUM(CAST(x.入库数量 AS INT)) FROM I_CUBE_JXC_BMJC_MX_CG x
                                 WHERE x.sjc = @sjc AND x.部门号 = k.部门号 AND x.款号颜色号 = k.款号颜色号 ), 0),
                        ISNULL(( SELECT SUM(CAST(x.入库数量 AS INT)) FROM I_CUBE_JXC_BMJC_MX_CG_TIME x
                                 WHERE x.sjc = @sjc AND x.部门号 = k.部门号 AND x.款号颜色号 = k.款号颜色号 ), 0),
                        ISNULL(( SELECT SUM(CAST(x.销售数量 AS INT)) FROM I_CUBE_JXC_BMJC_MX_XS x
                                 WHERE x.sjc = @sjc AND x.部门号 = k.部门号 AND x.款号颜色号 = k.款号颜色号 ), 0),
                        ISNULL(( SELECT SUM(CAST(x.销售数量 AS INT)) FROM I_CUBE_JXC_BMJC_MX_XS_TIME x
                                 WHERE x.sjc = @sjc AND x.部门号 = k.部门号 AND x.款号颜色号 = k.款号颜色号 ), 0),
                        ISNULL(( SELECT SUM(x.库存数量) FROM I_CUBE_JXC_BMJC_MX_KC x
                                 WHERE x.sjc = @sjc AND x.部门号 = k.部门号 AND x.款号颜色号 = k.款号颜色号 ), 0),
                        ISNULL(( SELECT SUM(x.库存数量) FROM I_CUBE_JXC_BMJC_MX_KC x
                                 WHERE x.sjc = @sjc AND x.部门号 = k.部门号 AND x.款号颜色号 = k.款号颜色号 AND x.部门类型 = 'B' ), 0),
                        ISNULL(( SELECT SUM(x.库存数量) FROM I_CUBE_JXC_BMJC_MX_KC x
                                 WHERE x.sjc = @sjc AND x.部门号 = k.部门号 AND x.款号颜色号 = k.款号颜色号 AND x.部门类型 = 'K' ), 0)
                FROM    ( SELECT 部门号, 款号, 颜色号, 颜色名, 款号颜色号 FROM I_CUBE_JXC_BMJC_MX_CG WHERE sjc = @sjc
                          UNION
                          SELECT 部门号, 款号, 颜色号, 颜色名, 款号颜色号 FROM I_CUBE_JXC_BMJC_MX_KC WHERE sjc = @sjc
                          UNION
                          SELECT 部门号, 款号, 颜色号, 颜色名, 款号颜色号 FROM I_CUBE_JXC_BMJC_MX_XS WHERE sjc = @sjc
                        ) k
                        LEFT JOIN da_bmda b ON b.bmbh = k.部门号;", "@sjc", sjc, "@rq1", rq1, "@rq2", rq2, "@ym1", rq1.Year * 100 + rq1.Month, "@ym2", rq2.Year * 100 + rq2.Month);
            // Runs all six inserts as one batch; the last reads the first five back by sjc, so
            // they must stay ahead of it. Its rows are the distinct keys in the cumulative
            // stock-in, stock or cumulative sales tables. Each figure is a subquery matched on
            // department and 款号颜色号 (style code then color code, e.g. "A100" and "01" give
            // "A10001"), and ISNULL turns no match into 0. B库存 and K库存 are the parts of 库存 held in
            // type 'B' and type 'K' departments.
            cmd.ExecuteNonQuery();
            cmd.Connection.Close();
            // Callers pass this key back as @sjc to read only this run's rows.
            return sjc;
        }

        //按款号颜色号汇总：实际到货、区间到货按仓库入库计，售罄率 = 累计销售 / 实际到货
        protected override DataTable Query(DateTime rq1, DateTime rq2)
        {
            // BuildMx runs first, as an argument, so its detail exists when this batch starts.
            // Detail is summed per style and color across departments, and arrivals count only
            // stock-in at type 'K' departments. 售罄率 is cumulative sales over arrivals in percent,
            // e.g. 45 of 150 gives 30.00; it is NULL when nothing arrived. 可流转天数 is 合计库存 × @days /
            // interval sales, e.g. 120, 30 and 60 give 60; it is NULL without interval sales. RANK
            // gives ties one rank and skips the next, e.g. 50, 50, 40 rank 1, 1, 3.
            return Fill(@"INSERT INTO I_CUBE_JXC_BMJC_HZ ( sjc, 款号, 款名, 颜色号, 颜色名, 类别号, 类别名, 品牌号, 品牌名, 单价, 季节, 波段, 备注,
                                                 实际到货, 上市日期, 上市天数, 到货量, 可流转天数, 店铺库存, 分仓库存, 合计库存,
                                                 累计销售数量, 时间段内销售数量, 数量排行, 售罄率, 售罄率排行 )
                SELECT  @sjc, t.款号, d.ksmc, t.颜色号, t.颜色名, d.hplb, l.lbmc, d.jypp,
                        dbo.F_GET_NAME_BY_BH(d.jypp, 'da_sp_ppda'), d.lsjg,
                        dbo.F_GET_NAME_BY_BH(d.spjj, 'da_sp_jjda'), d.bd, d.bz,
                        t.实际到货, d.ssrq, DATEDIFF(DAY, d.ssrq, @rq2), t.到货量,
                        CASE WHEN t.时间段销售 > 0 THEN t.合计库存 * @days / t.时间段销售 END,
                        t.店铺库存, t.分仓库存, t.合计库存, t.累计销售, t.时间段销售,
                        RANK() OVER ( ORDER BY t.时间段销售 DESC ),
                        t.售罄率,
                        RANK() OVER ( ORDER BY t.售罄率 DESC )
                FROM    ( SELECT    m.款号, m.颜色号, m.颜色名,
                                    SUM(CASE WHEN b.bmlx = 'K' THEN m.入库数量 ELSE 0 END) 实际到货,
                                    SUM(CASE WHEN b.bmlx = 'K' THEN m.时间段入库数量 ELSE 0 END) 到货量,
                                    SUM(m.B库存) 店铺库存, SUM(m.K库存) 分仓库存, SUM(m.库存) 合计库存,
                                    SUM(m.累计销售) 累计销售, SUM(m.时间段销售) 时间段销售,
                                    CAST(SUM(m.累计销售) * 100.0 / NULLIF(SUM(CASE WHEN b.bmlx = 'K' THEN m.入库数量 ELSE 0 END), 0) AS DECIMAL(18, 2)) 售罄率
                          FROM      I_CUBE_JXC_BMJC_MX m
                                    LEFT JOIN da_bmda b ON b.bmbh = m.部门编号
                          WHERE     m.sjc = @sjc
                          GROUP BY  m.款号, m.颜色号, m.颜色名
                        ) t
                        LEFT JOIN da_sp_spda d ON d.spkh = t.款号
                        LEFT JOIN da_sp_lbda l ON l.lbbh = d.hplb;

                SELECT  款号, 款名, 颜色号, 颜色名, 类别号, 类别名, 品牌号, 品牌名, 单价, 季节, 波段, 备注, 实际到货, 上市日期, 上市天数,
                        到货量, 可流转天数, 店铺库存, 分仓库存, 合计库存, 累计销售数量, 时间段内销售数量, 数量排行, 售罄率, 售罄率排行
                FROM    I_CUBE_JXC_BMJC_HZ
                WHERE   sjc = @sjc
                ORDER BY 数量排行, 款号, 颜色号", "@sjc", BuildMx(rq1, rq2), "@rq2", rq2,
                "@days", AppServices.DateDiff(rq1.ToShortDateString(), rq2.ToShortDateString()) + 1);
        }
    }
}
