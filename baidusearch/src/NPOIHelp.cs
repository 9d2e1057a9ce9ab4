using System.Data;
using System.IO;
using NPOI.SS.UserModel;

namespace baidusearch
{
    public class NPOIHelp
    {
        /// <summary>
        /// Reads every row of the first sheet of an .xls or .xlsx file into a table, one column per
        /// cell; column 0 holds the keyword. A file that cannot be read throws.
        /// </summary>
        public static DataTable readfile(string path)
        {
            DataTable table = new DataTable();
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                ISheet sheet = WorkbookFactory.Create(fs).GetSheetAt(0);
                for (int i = sheet.FirstRowNum; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row == null || row.LastCellNum <= 0)
                    {
                        continue;
                    }
                    while (table.Columns.Count < row.LastCellNum)
                    {
                        table.Columns.Add();
                    }
                    DataRow one = table.NewRow();
                    for (int j = 0; j < row.LastCellNum; j++)
                    {
                        one[j] = row.GetCell(j)?.ToString() ?? "";
                    }
                    table.Rows.Add(one);
                }
            }
            return table;
        }
    }
}
