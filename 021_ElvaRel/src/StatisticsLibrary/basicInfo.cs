/*
 * Paths for the input CSV and the report output.
 */
namespace StatisticsLibrary
{
    public class basicInfo
    {
        public string csvFileFullName;
        public string reportGeneratePath;
        public string reportGenerateFilePath;
    }
}
