using System.Collections.Generic;

namespace pos.Cube.Dao
{
    /// <summary>
    /// A batch of CreateExcel entries
    /// </summary>
    public class CreateExcelBatch    {

        private List<pos.Cube.Dao.CreateExcel> _li;

        public List<pos.Cube.Dao.CreateExcel> li { get { return _li; } set { _li = value; } }
    }
}
