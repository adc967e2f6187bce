/*
 * Lists wholesale document lines dated within the chosen range, with department, customer, style
 * and color names.
 */
using System;
using System.Data;

namespace pos.Cube.PiFa
{
    public class W_PiFa_Main : W_Report_Base
    {
        public W_PiFa_Main() : base("批发数据", "批发业务")
        {
        }

        //区间内的批发单明细
        protected override DataTable Query(DateTime rq1, DateTime rq2)
        {
            // Headers join their lines with an inner join, which gives one row per line and drops
            // headers that have none. Name lookups are LEFT joins, so missing records leave names
            // null. CONVERT style 23 shows the date as yyyy-mm-dd, and CONVERT(DATE) keeps all of
            // rq2's day in range.
            return Fill(@"SELECT  CONVERT(VARCHAR(10), z.rq, 23) AS 日期 ,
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
                ORDER BY z.rq, z.djh, m.spkh, m.ysbh, m.cm", "@rq1", rq1, "@rq2", rq2);
        }
    }
}
