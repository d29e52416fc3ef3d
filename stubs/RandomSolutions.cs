// Stand-in for the ToExcel extension of the ArrayToExcel package (namespace RandomSolutions); MiniExcel writes the file.
using System.Collections.Generic;
using System.IO;
using MiniExcelLibs;

namespace RandomSolutions
{
    public static class ArrayToExcelExtensions
    {
        // The bytes of an .xlsx: a first row naming the properties, then one row for each item.
        public static byte[] ToExcel<T>(this IEnumerable<T> items)
        {
            using (var Stream = new MemoryStream())
            {
                Stream.SaveAs(items);
                return Stream.ToArray();
            }
        }
    }
}
