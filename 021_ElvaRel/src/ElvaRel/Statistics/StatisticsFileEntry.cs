/*
 * One row of file statistics: action and group as text, numeric id and size, the file name and a
 * text form of the size, which nothing links to _fileSize.
 */
using System;

namespace ElvaRel.Statistics
{
    public class StatisticsFileEntry
    {
        public string _action { get; set; }
        public string _fileGroup { get; set; }
        public UInt64 _fileId { get; set; }
        public UInt64 _fileSize { get; set; }
        public string _fileName { get; set; }
        public string _fileSizeStr { get; set; }
    }
}
