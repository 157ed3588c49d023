/*
 * Writes rows of CsvCell values as semicolon-separated lines to a UTF-8 file, replacing any
 * existing file.
 */
namespace MgtGUI
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    public class CsvFileWriter : StreamWriter
    {
        public CsvFileWriter(string filename) : base(filename, false, Encoding.UTF8)
        {
        }

        public void WriteRow(List<CsvCell> row)
        {
            var sb = new StringBuilder();
            var isFirst = true;
            foreach (var field in row)
            {
                // The separator goes before every cell except the first, so three cells give a;b;c
                // with no trailing semicolon.
                if (!isFirst) sb.Append(';');
                // Text cells are wrapped in double quotes; numeric cells are written bare.
                if (!field.IsDigit)
                {
                    sb.Append("\"");
                    sb.Append(field.Value);
                    sb.Append("\"");
                }
                else
                {
                    sb.Append(field.Value);
                }

                isFirst = false;
            }
            WriteLine(sb.ToString());
        }
    }
}
