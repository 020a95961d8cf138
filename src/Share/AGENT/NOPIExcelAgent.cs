/*
 * Reads binary .xls workbooks through NPOI's HSSF model into DataTables, and writes DataSets back
 * out as .xls files or streams. Each reader opens the file and picks a sheet by zero-based index
 * or by name. It then builds the columns, either generated F1..Fn names or the first row's header
 * text, and copies every non-null cell as its ToString() text, skipping rows the sheet does not
 * contain. The F-header readers treat the first row as a header and reject rows wider than the
 * expected column count. The writers create one sheet per DataTable with a header row, and store
 * every value as a string.
 */
using System;
using System.Collections.Generic;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.UserModel;

using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using System.Data;
using System.IO;

namespace SHARE.AGENT
{
    public class NOPIExcelAgent
    {
        public NOPIExcelAgent()
        {

        }
        /// <summary>
        /// 使用NPOI 讀Excel
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="SheetIndex"></param>
        /// <param name="SheetName"></param>
        /// <param name="DS"></param>
        /// <param name="IsSheetIndex"></param>
        /// <param name="ErrDsc"></param>
        /// <returns></returns>
        public static bool ReadExcelAsTableNOPI(string fileName, int SheetIndex, string SheetName, ref DataSet DS, bool IsSheetIndex, ref string ErrDsc)
        {
            // Failures are reported through the false return and ErrDsc instead of being thrown,
            // and ErrDsc is cleared first so a true return leaves it empty.
            ErrDsc = string.Empty;

            try
            {
                // The two-argument FileStream constructor opens with read and write access, so a
                // read-only file fails here, and the failure is reported through ErrDsc.
                using (FileStream stream = new FileStream(fileName, FileMode.Open))
                {
                    HSSFWorkbook hssfworkbook = new HSSFWorkbook(stream);
                    NPOI.SS.UserModel.ISheet sheet;
                    // IsSheetIndex selects between a zero-based GetSheetAt and a lookup by name;
                    // if no sheet is found, the first use of sheet throws and the catch below
                    // reports it.
                    if (IsSheetIndex)
                    {
                        sheet = hssfworkbook.GetSheetAt(SheetIndex);
                    }
                    else
                    {
                        sheet = hssfworkbook.GetSheet(SheetName);
                    }

                    DataTable table = new DataTable();
                    // The table joins the caller's DS before any validation, so DS must already be
                    // non-null. When the method later returns false, DS still holds this table,
                    // possibly empty or partly filled.
                    DS.Tables.Add(table);

                    // Maxcount ends as the largest LastCellNum, which is one past a row's last
                    // cell index and so equals the column count needed; for example, rows with
                    // LastCellNum 3 and 5 give columns F1 to F5.
                    int Maxcount = -1;
                    // 取Max
                    for (int i = sheet.FirstRowNum; i <= sheet.LastRowNum; i++)
                    {
                        IRow row = sheet.GetRow(i);
                        if (row == null)
                            continue;
                        int k = row.LastCellNum;
                        if (k > Maxcount)
                            Maxcount = k;
                    }

                    // Exceptionh Max 不為 0 
                    if (Maxcount <= 0)
                        throw new Exception("Excel no Data for maxcount");

                    // 加入table
                    for (int i = 0; i < Maxcount; i++)
                        table.Columns.Add(new DataColumn("F" + (i + 1)));

                    // Second pass over the same row range, so every row fits the column count
                    // found in the first pass.
                    for (int i = sheet.FirstRowNum; i <= sheet.LastRowNum; i++)
                    {
                        IRow row = sheet.GetRow(i);

                        if (row == null)
                        {
                            continue; //如果不是有意義的資料列 就下一列 不 break
                        }
                        DataRow datarow = table.NewRow();
                        // Cell j goes into column j, so leading blank cells stay DBNull and values
                        // keep their sheet positions; j stays below Maxcount because Maxcount is
                        // the largest LastCellNum.
                        for (int j = row.FirstCellNum; j < row.LastCellNum; j++)
                        {
                            if (row.GetCell(j) != null)
                            {
                                datarow[j] = row.GetCell(j).ToString();
                            }
                        }
                        table.Rows.Add(datarow);
                    }
                    // exceptionh Table.Row.Count > 0

                    if (table.Rows.Count <= 0)
                        throw new Exception("Excel has No Data");

                    return true;
                }
            }
            catch (Exception ex)
            {
                // The exception text, including the two "no data" checks above, becomes ErrDsc.
                ErrDsc = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 使用NPOI讀Excel
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="SheetIndex"></param>
        /// <param name="SheetName"></param>
        /// <param name="cellCount"></param>
        /// <param name="table"></param>
        /// <param name="IsSheetIndex"></param>
        /// <param name="ErrDsc"></param>
        /// <returns></returns>
        public static bool ReadExcelAsTableNOPIForFHeader(string fileName, int SheetIndex, string SheetName, int cellCount, ref DataTable table, bool IsSheetIndex, ref string ErrDsc)
        {
            // Unlike the DataSet reader, the caller fixes the column count and the first sheet row
            // is skipped as a header. The ref table is replaced by a new DataTable, so any table
            // passed in is discarded.
            ErrDsc = string.Empty;

            try
            {
                using (FileStream stream = new FileStream(fileName, FileMode.Open))
                {
                    HSSFWorkbook hssfworkbook = new HSSFWorkbook(stream);
                    NPOI.SS.UserModel.ISheet sheet;
                    if (IsSheetIndex)
                    {
                        sheet = hssfworkbook.GetSheetAt(SheetIndex);
                    }
                    else
                    {
                        sheet = hssfworkbook.GetSheet(SheetName);
                    }

                    table = new DataTable();



                    // 加入table
                    for (int i = 0; i < cellCount; i++)
                        table.Columns.Add(new DataColumn("F" + (i + 1)));

                    // Starting one past FirstRowNum skips the header row.
                    for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                    {
                        IRow row = sheet.GetRow(i);
                        if (row == null)
                        {
                            continue; //如果不是有意義的資料列 就下一列 不 break 
                        }
                        // A row wider than cellCount aborts the whole read, and its message goes
                        // to ErrDsc. For example, with cellCount 4, a row whose LastCellNum is 5
                        // fails; rows that pass keep every index j inside F1..F{cellCount}.
                        DataRow datarow = table.NewRow();

                        //檢核欄位數不要大於Title，避免因搜銀的別意
                        if (row.LastCellNum > cellCount)
                            throw new Exception("LastCellNum < cellCount  LastCellNum=" + row.LastCellNum);
                        for (int j = row.FirstCellNum; j < row.LastCellNum; j++)
                            if (row.GetCell(j) != null)
                            {
                                datarow[j] = row.GetCell(j).ToString();
                            }

                        table.Rows.Add(datarow);
                    }
                    // exceptionh Table.Row.Count > 0

                    if (table.Rows.Count <= 0)
                        throw new Exception("Excel has No Data");

                    return true;
                }
            }
            catch (Exception ex)
            {
                // On failure the ref table keeps whatever rows were added before the exception.
                ErrDsc = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads the same way as the ref overload, but any failure propagates as an exception, and
        /// a sheet with no data rows returns an empty table rather than failing.
        /// </summary>
        public static DataTable ReadExcelAsTableNOPIForFHeader(string fileName, int SheetIndex, string SheetName, int cellCount, bool IsSheetIndex)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open))
            {
                HSSFWorkbook hssfworkbook = new HSSFWorkbook(stream);
                NPOI.SS.UserModel.ISheet sheet;
                if (IsSheetIndex)
                {
                    sheet = hssfworkbook.GetSheetAt(SheetIndex);
                }
                else
                {
                    sheet = hssfworkbook.GetSheet(SheetName);
                }

                DataTable table = new DataTable();

                // 加入table
                for (int i = 0; i < cellCount; i++)
                    table.Columns.Add(new DataColumn("F" + (i + 1)));

                for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row == null)
                    {
                        continue; //如果不是有意義的資料列 就下一列 不 break 
                    }
                    DataRow datarow = table.NewRow();

                    //檢核欄位數不要大於Title，避免因搜銀的別意
                    if (row.LastCellNum > cellCount)
                        throw new Exception("LastCellNum < cellCount  LastCellNum=" + row.LastCellNum);
                    for (int j = row.FirstCellNum; j < row.LastCellNum; j++)
                        if (row.GetCell(j) != null)
                        {
                            datarow[j] = row.GetCell(j).ToString();
                        }

                    table.Rows.Add(datarow);
                }
                return table;
            }
        }



        /// <summary>
        /// 使用NPOI讀Excel
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static DataTable ReadExcelAsTableNOPIUsingFirstRow(string fileName)
        {
            // This reader always uses the first sheet, and the first row's cell text becomes the
            // column names, so duplicate header text makes Columns.Add throw.
            using (FileStream stream = new FileStream(fileName, FileMode.Open))
            {
                HSSFWorkbook hssfworkbook = new HSSFWorkbook(stream);
                NPOI.SS.UserModel.ISheet sheet = hssfworkbook.GetSheetAt(0);


                DataTable table = new DataTable();

                // 加入table  using First Row
                IRow firstrow = sheet.GetRow(sheet.FirstRowNum);
                int firstlastcell = firstrow.LastCellNum;
                int firstfirstcell = firstrow.FirstCellNum;

                // Columns cover only the header's cell span; for example, header cells 1 to 3 give
                // three columns, and data cell j lands in column j - 1.
                for (int i = firstfirstcell; i < firstlastcell; i++)
                    table.Columns.Add(new DataColumn(Convert.ToString(firstrow.GetCell(i))));

                for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row == null)
                    {
                        continue; //如果不是有意義的資料列 就下一列 不 break 
                    }
                    DataRow datarow = table.NewRow();


                    //Use the first row
                    for (int j = firstfirstcell; j < firstlastcell; j++)
                        if (row.GetCell(j) != null)
                        {
                            // Data cells outside the header's span are ignored, and subtracting
                            // firstfirstcell maps the sheet index to the column index.
                            datarow[j - firstfirstcell] = row.GetCell(j).ToString();
                        }

                    table.Rows.Add(datarow);
                }
                return table;
            }
        }

        public static void SaveDataSetToExcel(DataSet dsSource, string filePath)
        {
            // The whole workbook is built in memory and written to disk only after every table has
            // been processed.
            IWorkbook workbook = new HSSFWorkbook();

            for (int i = 0; i < dsSource.Tables.Count; i++)
            {
                DataTable dataSource = dsSource.Tables[i];//得到当前的数据源

                ISheet sheet = workbook.CreateSheet(dataSource.TableName);//依据DataTable 中的名称 来创建Excel Sheet
                //新建类型 并且设定文本类型 以免数字变形
                ICellStyle style = workbook.CreateCellStyle();
                // Header and data cells share the text format "@", and every value is written as a
                // string, so numbers keep their exact text.
                style.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("@");
                //设置标题
                List<string> columns = new List<string>();
                // The header takes row 0, so data row rowIndex is written to sheet row rowIndex +
                // 1.
                IRow headerRow = sheet.CreateRow(0);//创建Excel中的首行 第0行
                for (int j = 0; j < dataSource.Columns.Count; j++)
                {
                    string columnname = dataSource.Columns[j].ColumnName;//得到 datatable 中的columnname
                    ICell cell = headerRow.CreateCell(j);
                    cell.SetCellValue(columnname);
                    cell.CellStyle = style;
                    columns.Add(columnname);//存储列名
                }
                //写入内容
                for (int rowIndex = 0; rowIndex < dataSource.Rows.Count; rowIndex++)
                {
                    DataRow dataRow = dataSource.Rows[rowIndex];
                    IRow excelRow = sheet.CreateRow(rowIndex + 1);
                    for (int colIndex = 0; colIndex < columns.Count; colIndex++)
                    {
                        // Values are looked up by the stored column names, and a DBNull value
                        // becomes an empty string through ToString.
                        string value = dataRow[columns[colIndex]].ToString();
                        ICell cell = excelRow.CreateCell(colIndex);
                        cell.SetCellValue(value);
                        cell.CellStyle = style;
                    }
                }
            }
            //保存文件
            FileStream file = new FileStream(filePath, System.IO.FileMode.Create);
            // FileMode.Create replaces any existing file at filePath.
            workbook.Write(file);
            file.Close();
        }
        /// <summary>
        /// 根据dataset导出Excel
        /// </summary>
        /// <param name="ds">需要导出到Excel的数据集</param>
        /// <returns>Excel工作表</returns>
        public static System.IO.MemoryStream RenderToExcel(DataSet ds)
        {
            // The caller receives the workbook as a MemoryStream rewound to position 0, ready to
            // read, and owns it from then on.
            MemoryStream ms = new MemoryStream();
            IWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                DataTable dt = ds.Tables[i];
                ISheet sheet = workbook.CreateSheet(dt.TableName);

                IRow headerRow = sheet.CreateRow(0);
                // handling header.
                foreach (DataColumn column in dt.Columns)
                {
                    // The header uses Caption, which falls back to ColumnName when unset, and each
                    // cell is placed by the column's Ordinal.
                    headerRow.CreateCell(column.Ordinal).SetCellValue(column.Caption);
                }

                // handling value.
                int rowIndex = 1;

                foreach (DataRow row in dt.Rows)
                {
                    IRow dataRow = sheet.CreateRow(rowIndex);

                    foreach (DataColumn column in dt.Columns)
                    {
                        dataRow.CreateCell(column.Ordinal).SetCellValue(row[column].ToString());
                    }

                    rowIndex++;
                }
            }
            workbook.Write(ms);
            ms.Flush();
            // Without rewinding, a reader would start at the end of the written bytes and see
            // nothing.
            ms.Position = 0;
            return ms;
        }

        /// <summary>  
        /// 将MemoryStream写入磁盘文件  
        /// </summary>  
        public static void SaveMemoryStream(System.IO.MemoryStream ms, string FileName)
        {
            // MemoryStream.WriteTo copies the whole contents no matter where Position stands;
            // FileMode.Create replaces any existing file.
            FileStream file = new FileStream(FileName, FileMode.Create);
            ms.WriteTo(file);
            file.Flush();
            file.Close();
        }

        /// <summary>  
        /// 复制文件  
        /// </summary>  
        public static void SaveMemoryStreamToFile(string filePath)
        {
            // Loads the file into a MemoryStream and writes those bytes back to the same path
            // through SaveMemoryStream; OpenOrCreate creates an empty file if none exists.
            FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate);
            MemoryStream mems = new MemoryStream();
            // SetLength sizes the internal buffer to the file length so GetBuffer can be filled
            // directly; the length is cast to int for Read.
            mems.SetLength(fs.Length);
            fs.Read(mems.GetBuffer(), 0, (int)fs.Length);
            mems.Flush();
            fs.Close();

            // fs is closed first so that the same path can be reopened with FileMode.Create.
            SaveMemoryStream(mems, filePath);
            mems.Close();

        }
    }
}
