/*
 * Static helpers for a Windows Forms app: they turn DataTable query results into .xlsx reports
 * with NPOI, read the first sheet of an Excel file back into a DataTable, run SQL Server queries,
 * and produce verification codes and day differences. Configuration flows through the shared
 * static dictionary: the export methods build their output path from its "ReportPath" entry, and
 * the database helpers read their connection string from "DbConnection". Both keys must be filled
 * in before any of these methods is called. The export methods show errors in a MessageBox and
 * return false rather than throw, while the query and reading helpers let exceptions reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient ;
using System.IO;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using System.Windows.Forms;
using System.Management;
using System.Net;
using NPOI.SS.UserModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;

using NPOI;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using Decimal = System.Decimal;


namespace pos.Cube.Dao
{
  public  class AppServices
    {
      //定义全局变量
      public static Dictionary<string, Object> dic = new Dictionary<string, Object>(); 

        /// <summary>
        /// 查询结果转换为excel报表输出
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="reportName"></param>
        /// <returns></returns>
      public static bool DataTableToExcel(DataTable dt,string reportName)
        {

            // Stays false when the table is null or has no rows, so an empty query produces no
            // file at all rather than a sheet with only a header.
            bool result = false;
            IWorkbook workbook = null;

            FileStream fs = null;
            IRow row = null;
            ISheet sheet = null;
            ICell cell = null;


            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    workbook = new XSSFWorkbook();
                    // The sheet takes the DataTable's TableName, so callers that filled the table
                    // through QueryRDataTable get that name here (for example "01" when no name
                    // was passed).
                    sheet = workbook.CreateSheet(dt.TableName);


                    int rowCount = dt.Rows.Count;
                    int cellCount = dt.Columns.Count;

                    // Row 0 holds the column names, so data row l is written to sheet row l + 1.
                    row = sheet.CreateRow(0);
                    //创建表头
                    for (int i = 0; i < cellCount; i++)
                    {
                        cell = row.CreateCell(i);
                        cell.SetCellValue(dt.Columns[i].ColumnName);
                    }


                    //创建内容体
                    double value = 0;
                    for (int l = 0; l < rowCount; l++)
                    {
                        row = sheet.CreateRow(l + 1);
                        for (int j = 0; j < cellCount; j++)
                        {
                            cell = row.CreateCell(j);
                            //判断数据类型


                            if ("Decimal".Equals(dt.Columns[j].DataType.Name))
                            {
                                cell.SetCellType(CellType.Numeric);
                                // DBNull.ToString() yields "", so a null decimal is written as 0.
                                // A non-empty value is parsed with the current culture, and text
                                // that does not parse throws and is reported by the catch below.
                                value = double.Parse(dt.Rows[l][j].ToString()==""?"0.00":dt.Rows[l][j].ToString());
                                cell.SetCellValue(value);
                            }
                            else if ("Int32".Equals(dt.Columns[j].DataType.Name))
                            {
                                cell.SetCellType(CellType.Numeric);
                                value = double.Parse(dt.Rows[l][j].ToString()==""?"0":dt.Rows[l][j].ToString());
                                cell.SetCellValue(value);
                            }
                            else
                            {
                                cell.SetCellValue(dt.Rows[l][j].ToString());
                            }


                        }
                    }

                    // File.Create overwrites any existing report of the same name in the
                    // ReportPath folder. The result is set only after Write finishes, so a failed
                    // write returns false.
                    using (fs = File.Create(dic["ReportPath"].ToString()+"/" + reportName + ".xlsx"))
                    {
                        workbook.Write(fs);
                        result = true;
                    }
                }

                return result;


            }
            catch (Exception ex)
            {

                // Any failure, including a missing dictionary key, an unparsable number or a
                // locked output file, is shown to the user, and the caller only sees false.
                MessageBox.Show(ex.Message);
                return false;

            }
            finally
            {
                // The using block has already disposed the stream on success, and closing a
                // FileStream a second time has no effect, so this only matters if an exception is
                // thrown between opening and disposing.
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

      
      /// <summary>
        /// 查询结果转换为excel报表输出并嵌入图片
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="reportName"></param>
        /// <returns></returns>
      public static bool DataTableToExcelAndImage(DataTable dt, string reportName,int imgSetExcelColumnNo)
      {

          bool result = false;
          IWorkbook workbook = null;

          FileStream fs = null;
          IRow row = null;
          ISheet sheet = null;
          ICell cell = null;


          try
          {
              if (dt != null && dt.Rows.Count > 0)
              {
                  workbook = new XSSFWorkbook();
                  sheet = workbook.CreateSheet(dt.TableName);


                  int rowCount = dt.Rows.Count;
                  int cellCount = dt.Columns.Count;

                  // Width is in 1/256 of a character, so 2400 is about 9.4 characters. It is
                  // applied to index cellCount, the column just past the last data column.
                  sheet.SetColumnWidth(cellCount, 2400); //设置自定义列宽度
                  // Row height in twentieths of a point, so 800 gives 40-point rows that leave
                  // room for the embedded pictures.
                  sheet.DefaultRowHeight=800;

                  row = sheet.CreateRow(0);
                  //创建表头
                  for (int i = 0; i < cellCount; i++)
                  {
                      cell = row.CreateCell(i);
                      cell.SetCellValue(dt.Columns[i].ColumnName);
                  }


                  //创建内容体
                  double value = 0;
                  for (int l = 0; l < rowCount; l++)
                  {
                      row = sheet.CreateRow(l + 1);
                      for (int j = 0; j < cellCount; j++)
                      {
                          cell = row.CreateCell(j);
                          //判断数据类型


                          if ("Decimal".Equals(dt.Columns[j].DataType.Name))
                          {
                              cell.SetCellType(CellType.Numeric);
                              value = double.Parse(dt.Rows[l][j].ToString() == "" ? "0.00" : dt.Rows[l][j].ToString());
                              cell.SetCellValue(value);
                          }
                          else if ("Int32".Equals(dt.Columns[j].DataType.Name))
                          {
                              cell.SetCellType(CellType.Numeric);
                              value = double.Parse(dt.Rows[l][j].ToString() == "" ? "0" : dt.Rows[l][j].ToString());
                              cell.SetCellValue(value);
                          }
                          else
                          {
                              // For the last column, non-numeric values are not written, so its
                              // cell stays empty. The picture anchored to that row is shown
                              // instead of the raw text.
                              if (j == cellCount-1)
                              {
                              }
                              else
                              {

                                  cell.SetCellValue(dt.Rows[l][j].ToString());
                              }
                          }


                      }
                      // The table must contain a column named "图片". Without it, this indexer
                      // throws and the outer catch ends the whole export with false.
                      if (!"".Equals(dt.Rows[l]["图片"].ToString()))
                      {
                          try
                          {
                              //1、基本数据载入
                              Image pic = Image.FromStream(new MemoryStream(new WebClient().DownloadData(dt.Rows[l]["图片"].ToString())));
                              byte[] bytes = ImageToBytes(pic);
                              int pictureIdx = workbook.AddPicture(bytes, PictureType.JPEG);


                              XSSFDrawing patriarch = (XSSFDrawing)sheet.CreateDrawingPatriarch();



                              // The anchor spans from column imgSetExcelColumnNo - 1 to
                              // imgSetExcelColumnNo and from sheet row l + 1 to l + 2, so the
                              // picture fills exactly one cell of the current data row. For
                              // example, imgSetExcelColumnNo = 3 and l = 0 place it in column
                              // index 2 of sheet row 1.
                              XSSFClientAnchor anchor = new XSSFClientAnchor(0, 0, 0, 0, imgSetExcelColumnNo - 1, l + 1, imgSetExcelColumnNo, l + 2);


                              patriarch.CreatePicture(anchor, pictureIdx);
                          }
                          catch (Exception)
                          {

                          }
                      }
                  }

                  // Written only after every row and picture is in place. A failure earlier on
                  // leaves no new file behind.
                  using (fs = File.Create(dic["ReportPath"].ToString()+"/" + reportName + ".xlsx"))
                  {
                      workbook.Write(fs);
                      result = true;
                  }
              }

              return result;


          }
          catch (Exception ex)
          {

              MessageBox.Show(ex.Message);
              return false;

          }
          finally
          {
              if (fs != null)
              {
                  fs.Close();
              }
          }
      }
      
      
      /// <summary>
        /// 批量生成Excel
        /// </summary>
        /// <param name="ceb"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
      public static bool DataTableToExcelBatch(CreateExcelBatch ceb, string fileName)
      {
          bool result = false;
          IWorkbook workbook = null;

          FileStream fs = null;
          IRow row = null;
          ISheet sheet = null;
          ICell cell = null;
          DataTable dt = null;

          string dtName = "";

          try
          {

              // A single workbook is shared by all entries. Unlike the single-table export, the
              // file is written even if every table is empty and no sheet was created.
              workbook = new XSSFWorkbook();

              foreach (CreateExcel ce in ceb.li)
              {
                  dt = ce.dt;
                  dtName = ce.dtName;
                  // Null or empty tables are skipped, so the workbook can have fewer sheets than
                  // the list has entries.
                  if (dt != null && dt.Rows.Count > 0)
                  {

                      // Sheet names come from dtName, so two entries with the same name would make
                      // NPOI reject the second CreateSheet, and the whole batch would end in the
                      // catch with false.
                      sheet = workbook.CreateSheet(dtName);
                      
                      

                      int rowCount = dt.Rows.Count;
                      int cellCount = dt.Columns.Count;

                      row = sheet.CreateRow(0);
                      //创建表头
                      for (int i = 0; i < cellCount; i++)
                      {
                          cell = row.CreateCell(i);
                          cell.SetCellValue(dt.Columns[i].ColumnName);
                      }


                      //创建内容体
                      double value = 0;
                      for (int l = 0; l < rowCount; l++)
                      {
                          row = sheet.CreateRow(l + 1);
                          for (int j = 0; j < cellCount; j++)
                          {
                              cell = row.CreateCell(j);
                              //判断数据类型


                              if ("Decimal".Equals(dt.Columns[j].DataType.Name))
                              {
                                  cell.SetCellType(CellType.Numeric);
                                  value = double.Parse(dt.Rows[l][j].ToString() == "" ? "0.00" : dt.Rows[l][j].ToString());
                                  cell.SetCellValue(value);
                              }
                              else if ("Int32".Equals(dt.Columns[j].DataType.Name))
                              {
                                  cell.SetCellType(CellType.Numeric);
                                  value = double.Parse(dt.Rows[l][j].ToString() == "" ? "0" : dt.Rows[l][j].ToString());
                                  cell.SetCellValue(value);
                              }
                              else
                              {
                                  cell.SetCellValue(dt.Rows[l][j].ToString());
                              }


                          }
                      }
                  }
              }

              // Saved once after the loop, so a failure in any table means no file is produced for
              // the batch.
              using (fs = File.Create(dic["ReportPath"].ToString()+"/" + fileName + ".xlsx"))
              {
                  workbook.Write(fs);
                  result = true;
              }


              return result;


          }
          catch (Exception ex)
          {

              MessageBox.Show(ex.Message);
              return false;

          }
          finally
          {
              if (fs != null)
              {
                  fs.Close();
              }
          }
      }










        /// <summary>
        /// 读取Excel文档
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static DataTable getexcel( string fileName)
        {

            DataTable dt = new DataTable();//创建一个表
            IWorkbook workbook = null;
            // Opened before the try, so a missing or locked file throws straight to the caller,
            // and the finally closes it once the workbook has been read.
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            try
            {

                // ".xlsx" is tested first because ".xls" is also a substring of ".xlsx". IndexOf >
                // 0 requires the extension to appear after at least one character of the name.
                if (fileName.IndexOf(".xlsx") > 0)
                    workbook = new XSSFWorkbook(fs);
                else if (fileName.IndexOf(".xls") > 0)
                    workbook = new HSSFWorkbook(fs);


                ISheet sheet = workbook.GetSheetAt(0);//选择第一个sheet


                IRow rowname = sheet.GetRow(0);//第0行
                if (rowname != null)
                {
                    for (int j = 0; j < rowname.LastCellNum; j++)
                    {//循环列，从0到最后列
                        string str = Convert.ToString(rowname.GetCell(j));//获取单元格里的内容，并把它转换成字符串

                        Console.WriteLine(str);
                        // Duplicate header texts make DataColumnCollection.Add throw. An empty
                        // header cell is given a default column name by the DataTable.
                        dt.Columns.Add(str);//把单元格里的内容添加给表的列
                    }
                }
                // Starts at 1 to skip the header row and runs up to and including LastRowNum,
                // which NPOI reports zero-based.
                for (int i = 1; i <= sheet.LastRowNum; i++)//循环行，从第2行（从0开始计算）到最后一行
                {
                    DataRow dr = dt.NewRow();//创建一行


                    IRow row = sheet.GetRow(i);//获取第i行为row
                    // A physically missing sheet row still adds an empty DataRow, so the DataTable
                    // row positions stay in step with the sheet rows.
                    if (row != null)
                    {
                        // Cells to the right of the header width are dropped, because the
                        // DataTable has no column to put them in.
                        for (int j = 0; j < row.LastCellNum && j < dt.Columns.Count; j++)
                        {//从第0格到最后一格，不超过表头的列数
                            string str = Convert.ToString(row.GetCell(j));//获取单元格里的内容，并把它转换成字符串
                            Console.WriteLine(str);
                            dr[j] = str;//循环时将j赋给单元格，单元格类型为字符串
                        }
                    }
                    dt.Rows.Add(dr);//将赋好值的sheet表单添加给以创建的表
                }
                Console.ReadLine();
                return dt;
            }
            finally
            {
                fs.Close();
            }

        }



 
        /// <summary>
        /// 将查询结果转换为excel文档   --替换掉之前的数据
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="reportName"></param>
        /// <returns></returns>
        public static bool DataTableToExcelForExists(DataTable dt, string reportName)
        {
            bool result = false;
            IWorkbook workbook = null;
            FileStream fs = null;
            IRow row = null;
            ISheet sheet = null;
            ICell cell = null;
            bool fileExists = false;

            try
            {

                if (dt != null && dt.Rows.Count > 0)
                {
                    if (File.Exists(dic["ReportPath"].ToString() + "/" + reportName + ".xlsx"))
                    {
                        fs = new FileStream(dic["ReportPath"].ToString() + "/" + reportName + ".xlsx", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        workbook = new XSSFWorkbook(fs);
                        fileExists = true;
                    }
                    else
                    {
                        workbook = new XSSFWorkbook();
                    }

                    // Removing the old "TTTT" sheet first is needed because CreateSheet rejects a
                    // name that is already in use.
                    if (workbook.GetSheetIndex("TTTT") > -1)
                    {
                        workbook.RemoveSheetAt(workbook.GetSheetIndex("TTTT"));
                    }



                    sheet = workbook.CreateSheet("TTTT");

                    int rowCount = dt.Rows.Count;
                    int cellCount = dt.Columns.Count;

                    row = sheet.CreateRow(0);
                    //创建表头
                    for (int i = 0; i < cellCount; i++)
                    {
                        cell = row.CreateCell(i);
                        cell.SetCellValue(dt.Columns[i].ColumnName);
                    }


                    //创建内容体
                    double value = 0;
                    for (int l = 0; l < rowCount; l++)
                    {
                        row = sheet.CreateRow(l + 1);
                        for (int j = 0; j < cellCount; j++)
                        {
                            cell = row.CreateCell(j);



                            if ("Decimal".Equals(dt.Columns[j].DataType.Name))
                            {
                                cell.SetCellType(CellType.Numeric);
                                value = double.Parse(dt.Rows[l][j].ToString() == "" ? "0.00" : dt.Rows[l][j].ToString());
                                cell.SetCellValue(value);
                            }
                            else if ("Int32".Equals(dt.Columns[j].DataType.Name))
                            {
                                cell.SetCellType(CellType.Numeric);
                                value = double.Parse(dt.Rows[l][j].ToString() == "" ? "0" : dt.Rows[l][j].ToString());
                                cell.SetCellValue(value);
                            }
                            else
                            {
                                cell.SetCellValue(dt.Rows[l][j].ToString());
                            }


                        }
                    }
                    // Rewrites the whole file from the in-memory workbook, which now holds the
                    // earlier sheets plus the fresh "TTTT" sheet.
                    using (fs = File.Create(dic["ReportPath"].ToString()+"/" + reportName + ".xlsx"))
                    {
                        workbook.Write(fs);
                        result = true;
                    }
                }

                return result;
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
                return false;

            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
        /// <summary>
        /// 查询对应SQL的datatable
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static DataTable QueryRDataTable(string sql, string tableName)
        {
            string s_server = dic["DbConnection"].ToString();
            SqlDataAdapter sda = new SqlDataAdapter(sql, s_server);
            // Allows queries to run for up to 300 seconds before they time out.
            sda.SelectCommand.CommandTimeout = 300;
            DataSet ds = new DataSet();
            // An empty tableName falls back to "01". That name becomes the sheet name when the
            // table is later passed to DataTableToExcel.
            sda.Fill(ds, tableName == "" ? "01" : tableName);
            ds.CaseSensitive = false;
            sda.Dispose();

            // If the SQL returns several result sets, only the first is returned.
            return ds.Tables[0];

        }

        /// <summary>
        /// 获取命令对象
        /// </summary>
        /// <returns></returns>
        public static SqlCommand GetCommand(string sql)
        {
            SqlCommand cmd = null;
            SqlConnection conn = null;
            try
            {
                string s_server = dic["DbConnection"].ToString();
                conn = new SqlConnection(s_server);
                conn.Open();

                cmd = new SqlCommand(sql, conn);
                // An 800-second timeout, longer than the 300 seconds used by QueryRDataTable.
                cmd.CommandTimeout = 800;

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {

            }
            return cmd;
        }

        /// <summary>
        /// 加载Excel 中的图片。
        /// </summary>
        /// <returns></returns>
        public static string GetExcelImg()
        {
            //创建工作簿和sheet  
            XSSFWorkbook workbook = new XSSFWorkbook();
            ICellStyle style = workbook.CreateCellStyle();
            IFont font4 = workbook.CreateFont();
            font4.FontName = "宋体";
            font4.FontHeightInPoints = 11;
            font4.Boldweight = 700;
            style.SetFont(font4);

            ISheet sheet1 = workbook.CreateSheet("图形");
            //1、基本数据载入
            Image pic = Image.FromStream(WebRequest.Create("http://aliyun_id_photo_bucket.oss.aliyuncs.com/account-console-aliyun-com/sample_user_example0000000000000.jpeg").GetResponse().GetResponseStream());
            byte[] bytes = ImageToBytes(pic);
            int width = pic.Width;
            int height = pic.Height;
            int pictureIdx = workbook.AddPicture(bytes, PictureType.JPEG);
            //2、创建基层容器  
            XSSFDrawing patriarch = (XSSFDrawing)sheet1.CreateDrawingPatriarch();
            // Anchors the picture from column 0, row 3 to column 1, row 4, which is the single
            // cell A4 that rowTest (row 3) resizes below.
            XSSFClientAnchor anchor = new XSSFClientAnchor(0, 0, 0, 0, 0, 3, 1, 4);
            patriarch.CreatePicture(anchor, pictureIdx);

            // Column width is derived from the pixel height. For a height of 400: a = 50.00, b =
            // 45.00, and 45 × 256 = 11520, which is capped at 6000 units.
            Decimal a = Math.Round((Decimal)height / 8, 2);
            Decimal b = Math.Round((a * 9 / 10), 2);

            sheet1.SetColumnWidth(0, (Decimal.ToInt32(b * 256)) >= 6000 ? 6000 : Decimal.ToInt32(b * 256));
            IRow rowTest = sheet1.CreateRow(3);

            // Row height is derived from the pixel width. For a width of 1000: sheetWidth = 2.00,
            // endSheetWidth = 1.80, and 1.8 × 72 × 20 = 2592 twips, or 129.6 points.
            Decimal sheetWidth = Math.Round(((Decimal)width / 500), 2);
            Decimal endSheetWidth = Math.Round((sheetWidth * 9 / 10), 2);
            // Row.Height is a short in twips, so a result above 32767 would not fit after the
            // cast.
            rowTest.Height = (short)Decimal.ToInt32(endSheetWidth * 72 * 20);

            //3、保存  
            try
            {
                using (FileStream fs = new FileStream(Path.Combine("C:\\", "imgdemo1.xlsx"), FileMode.Create))
                {
                    workbook.Write(fs);
                    fs.Close();
                }
            }
            catch (Exception e)
            {
                Console.Write(e);
                // Only the save step is guarded. Download or image-decoding errors above propagate
                // to the caller instead of returning "N".
                return "N";
            }
            return "Y";
        }
        /// <summary>  
        /// 根据给定的图像返回一个byte数组  
        /// </summary>  
        /// <param name="image"></param>  
        /// <returns></returns>  
        /// 
        public static byte[] ImageToBytes(Image image)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Jpeg);
                byte[] buffer = new byte[ms.Length];
                //Image.Save()会改变MemoryStream的Position，需要重新Seek到Begin  
                ms.Seek(0, SeekOrigin.Begin);
                // A single Read is enough here, because a MemoryStream returns all the remaining
                // bytes in one call.
                ms.Read(buffer, 0, buffer.Length);

                return buffer;
            }
        }


        /// <summary>
        /// 获取6位验证码
        /// </summary>
        /// <returns></returns>
        public static string VerifyCode()
        {
            using (RandomNumberGenerator rad = RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                rad.GetBytes(bytes);
                uint number = BitConverter.ToUInt32(bytes, 0);
                // number % 899999 lies in 0..899998, so the code is always between 100000 and
                // 999998. For example, 1000000 % 899999 = 100001, which gives "200001".
                string code = (100000 + number % 899999).ToString();
                return code;
            }

        }
        /// <summary>
        /// 两日期相隔天数
        /// </summary>
        /// <param name="beginShortDateString"></param>
        /// <param name="endShortDateString"></param>
        /// <returns></returns>
        public static int DateDiff(string beginShortDateString, string endShortDateString)
        {
            DateTime beginDate = Convert.ToDateTime(beginShortDateString);
            DateTime endDate = Convert.ToDateTime(endShortDateString);
            TimeSpan span = endDate.Subtract(beginDate);
            // span.Days counts whole days only and drops any time of day. The result is negative
            // when the end date is earlier than the begin date.
            return span.Days;

        }

       



    }
}
