/*
 * Holds one CSV field's text and whether it is written unquoted.
 */
namespace MgtGUI
{
    public class CsvCell
    {
        public string Value { get; set; }
        public bool IsDigit { get; set; }

        public CsvCell(string value, bool isDigit)
        {
            Value = value;
            IsDigit = isDigit;
        }
    }
}
