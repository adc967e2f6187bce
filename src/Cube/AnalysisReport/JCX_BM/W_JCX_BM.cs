/*
 * Shows the per-department detail that W_21_Main.BuildMx writes, one row per department and
 * style-color, without summing across departments.
 */
using System;
using System.Data;
using pos.Cube.AnalysisReport.JCX;

namespace pos.Cube.AnalysisReport.JCX_BM
{
    public class W_JCX_BM : W_Report_Base
    {
        public W_JCX_BM() : base("商品进销存分析(交叉部门)", "分析报表")
        {
        }

        //本次生成的部门明细
        protected override DataTable Query(DateTime rq1, DateTime rq2)
        {
            // BuildMx runs first as the argument, so the select reads only the rows it just wrote.
            return Fill(@"SELECT  款号, 颜色号, 颜色名, 部门编号, 部门名称, 款号颜色号, 入库数量, 时间段入库数量, 累计销售, 时间段销售, 库存, B库存, K库存
                FROM    I_CUBE_JXC_BMJC_MX
                WHERE   sjc = @sjc
                ORDER BY 款号, 颜色号, 部门编号", "@sjc", W_21_Main.BuildMx(rq1, rq2));
        }
    }
}
