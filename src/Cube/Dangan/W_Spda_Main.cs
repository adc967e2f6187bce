/*
 * Lists product records whose 上市日期 falls in the chosen range, with category, brand and season
 * names added.
 */
using System;
using System.Data;

namespace pos.Cube.Dangan
{
    public class W_Spda_Main : W_Report_Base
    {
        public W_Spda_Main() : base("商品档案", "商品信息")
        {
        }

        //按上市日期取商品
        protected override DataTable Query(DateTime rq1, DateTime rq2)
        {
            // The category join is LEFT, so products without a matching category still appear,
            // with a null category name. Brand and season names come from dbo.F_GET_NAME_BY_BH,
            // with the lookup table given by name. Rows are ordered by date, then style.
            return Fill(@"SELECT  d.spkh 商品款号,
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
                ORDER BY d.ssrq, d.spkh", "@rq1", rq1, "@rq2", rq2);
        }
    }
}
