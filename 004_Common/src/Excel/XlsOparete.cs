/*
 * Reads the first sheet of an .xls or .xlsx file into a DataTable whose columns come from the
 * sheet's first row and whose cells are all text. The workbook, sheet and current row live in
 * instance fields that each call overwrites.
 */
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Common.Excel
{
    public class XlsOparete
    {
        IWorkbook hssfworkbook = null;
        ISheet sheet;
        IRow row;
        public XlsOparete()
        { }

        /// <summary>
        /// 讀取 .xls 或 .xlsx 的第一個工作表，首行為列名
        /// </summary>
        public DataTable XlsToDataTable(string path)
        {
            DataTable dt = new DataTable();
            using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                hssfworkbook = WorkbookFactory.Create(file);
            }
            sheet = hssfworkbook.GetSheetAt(0);
            IRow headerRow = sheet.GetRow(sheet.FirstRowNum);
            if (headerRow == null)
            {
                return dt;
            }
            // LastCellNum is one past the last cell index. An empty header cell adds a column with
            // a default name, and a repeated header text throws DuplicateNameException.
            for (int j = 0; j < headerRow.LastCellNum; j++)
            {
                ICell cell = headerRow.GetCell(j);
                dt.Columns.Add(cell == null ? null : cell.ToString().Trim());
            }
            for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
            {
                row = sheet.GetRow(i);
                if (row == null)
                {
                    continue;
                }
                DataRow dr = dt.NewRow();
                // Missing rows are skipped, missing cells become empty strings, and cells beyond
                // the header width are dropped.
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    ICell cell = row.GetCell(j);
                    dr[j] = cell == null ? "" : cell.ToString();
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
