/*
 * Pairs a DataTable with a name; the constructor stores both as given in settable properties, with
 * no conversion or checks.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.Data;

namespace pos.Cube.Dao
{
    public class CreateExcel
	{
        public CreateExcel(DataTable dt, string dtName)
        {
            this.dt = dt;
            this.dtName = dtName;
        }

        public DataTable dt { get; set; }

        public string dtName { get; set; }


    }
}
