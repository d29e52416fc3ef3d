using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ExcelDataReader;

namespace ObreLia.ProcesoExcelDJCP.Lib.Excel
{
    // A .xls or .xlsx workbook read whole: the names of its sheets and the text of their cells.
    public class ExcelFile
    {
        private readonly List<List<string[]>> Sheets = new List<List<string[]>>();
        private int SelectedSheet;

        public ExcelFile(string fileName)
        {
            using (var Stream = File.OpenRead(fileName))
            using (var Reader = ExcelReaderFactory.CreateReader(Stream))
            {
                do
                {
                    var Rows = new List<string[]>();
                    while (Reader.Read())
                    {
                        Rows.Add(Enumerable.Range(0, Reader.FieldCount).Select(i => Reader.GetValue(i)?.ToString() ?? "").ToArray());
                    }
                    SheetNames.Add(Reader.Name);
                    Sheets.Add(Rows);
                } while (Reader.NextResult());
            }
        }

        public List<string> SheetNames { get; } = new List<string>();

        public bool HasMoreThanOneSheet()
        {
            return Sheets.Count > 1;
        }

        // An unknown name selects the first sheet.
        public void SelectSheet(string name)
        {
            SelectedSheet = Math.Max(0, SheetNames.IndexOf(name));
        }

        // One text for each row of the selected sheet, blank cells as "", so every column has the same length.
        public List<string> GetFullColumn(int index)
        {
            return Sheets[SelectedSheet].Select(x => index < x.Length ? x[index] : "").ToList();
        }
    }
}
