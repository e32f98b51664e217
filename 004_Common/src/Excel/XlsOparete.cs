using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Common.Excel
{
    /// <summary>
    /// Holds NPOI workbook, sheet and row fields for spreadsheet work.
    /// </summary>
    public class XlsOparete
    {
        IWorkbook hssfworkbook = null;
        ISheet sheet;
        IRow row;
        public XlsOparete()
        { }
    }
}
