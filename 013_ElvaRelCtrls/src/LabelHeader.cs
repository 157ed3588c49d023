/*
 * Reads the fixed-size header at the start of a label file, or at a given byte offset within a
 * larger file, and exposes its file mark, description and preview image. The constructor calls
 * ReadHeader, which marshals the bytes into the short header struct. If its format field is two,
 * ReadHeader2 reads the longer struct from the same offset, and Parse then loads a preview image
 * from an address stored in that struct. Read or decode errors are printed to the console and
 * swallowed, so a failed read leaves the fields unset and IsLabelEditorFile false.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;

namespace ElvaRel.Ctrls
{
    public class LabelHeader
    {
        #region Ctor
        public LabelHeader(string labelFile)
        {
            // An empty path is rejected with the same ArgumentNullException as null.
            if (string.IsNullOrEmpty(labelFile))
            {
                throw new ArgumentNullException("labelFile");
            }

            this.ReadHeader(labelFile, 0L);
        }

        /// <summary>
        /// offset is the byte position of the header within the file; zero or below reads from the
        /// start.
        /// </summary>
        public LabelHeader(string labelFile, long offset)
        {
            if (string.IsNullOrEmpty(labelFile))
            {
                throw new ArgumentNullException("labelFile");
            }

            this.ReadHeader(labelFile, offset);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The short header is read first because both formats share its leading fields, and only
        /// its format field decides whether the longer header is needed.
        /// </summary>
        private void ReadHeader(string labelFile, long offset)
        {
            bool headerRead = true;

            FileHeader1 header = new FileHeader1();
            try
            {
                int readByteCount = 0;
                // The buffer is sized from the marshaled layout of the struct, not its managed
                // size, so it covers exactly one packed header record.
                byte[] buffer = new byte[Marshal.SizeOf(header.GetType())];
                using (FileStream reader = File.OpenRead(labelFile))
                {
                    // A negative offset is not sought and behaves like zero.
                    if (offset > 0L && reader.CanSeek)
                    {
                        reader.Seek(offset, SeekOrigin.Begin);
                    }

                    readByteCount = reader.Read(buffer, 0, buffer.Length);
                }

                // A file shorter than the header leaves the object unparsed instead of decoding a
                // partial buffer.
                if (readByteCount != buffer.Length)
                {
                    headerRead = false;
                }

                if (headerRead)
                {
                    // Pinning keeps the buffer's address fixed while PtrToStructure copies from
                    // it, and the finally releases the pin even if the conversion throws.
                    GCHandle h = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                    try
                    {
                        header = (FileHeader1)(Marshal.PtrToStructure(h.AddrOfPinnedObject(), header.GetType()));
                    }
                    finally
                    {
                        h.Free();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                headerRead = false;
            }

            if (headerRead)
            {
                // Any format value other than two is parsed as the short header, with no
                // description or preview.
                if (header.Format == FORMAT2)
                {
                    this.ReadHeader2(labelFile, offset);
                }
                else
                {
                    this.Parse(header);
                }
            }
        }

        /// <summary>
        /// Rereads from the same offset with the longer layout; the first three fields overlap the
        /// short header, so they are decoded again rather than carried over.
        /// </summary>
        private void ReadHeader2(string labelFile, long offset)
        {
            bool headerRead = true;

            FileHeader2 header = new FileHeader2();
            try
            {
                int readByteCount = 0;
                byte[] buffer = new byte[Marshal.SizeOf(header.GetType())];
                using (FileStream reader = File.OpenRead(labelFile))
                {
                    if (offset > 0L && reader.CanSeek)
                    {
                        reader.Seek(offset, SeekOrigin.Begin);
                    }

                    readByteCount = reader.Read(buffer, 0, buffer.Length);
                }

                if (readByteCount != buffer.Length)
                {
                    headerRead = false;
                }

                if (headerRead)
                {
                    GCHandle h = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                    try
                    {
                        header = (FileHeader2)(Marshal.PtrToStructure(h.AddrOfPinnedObject(), header.GetType()));
                    }
                    finally
                    {
                        h.Free();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                headerRead = false;
            }

            if (headerRead)
            {
                this.Parse(header, labelFile, offset);
            }
        }

        private void Parse(FileHeader1 header)
        {
            this.m_fileMark = new string(header.FileMark, 0, header.FileMark.Length);
            this.m_format = header.Format;
            this.m_version = header.Version;
            // The short format carries no description or preview, so these are set to empty and
            // null explicitly.
            this.m_description = string.Empty;
            this.m_preview = null;
        }

        private void Parse(FileHeader2 header, string labelPath, long offset)
        {
            this.m_fileMark = new string(header.FileMark, 0, header.FileMark.Length);
            this.m_format = header.Format;
            this.m_version = header.Version;
            // Keeps all 256 characters of the fixed field, with no trimming of padding characters.
            this.m_description = new string(header.Description, 0, header.Description.Length);
            // PreviewDataAddr is relative to the header start, so the header offset is added; for
            // example, offset 100 and address 500 seek to byte 600.
            this.ExtractPreview(labelPath, offset + header.PreviewDataAddr);
        }

        private void ExtractPreview(string labelPath, long previewDataAddr)
        {
            try
            {
                using (FileStream stream = new FileStream(labelPath, FileMode.Open, FileAccess.Read))
                {
                    stream.Seek(previewDataAddr, SeekOrigin.Begin);
                    // The preview is taken to run from its address to the end of the file, so
                    // every remaining byte is read.
                    byte[] data = new byte[stream.Length - stream.Position];
                    stream.Read(data, 0, data.Length);
                    using (MemoryStream memoryStream = new MemoryStream(data))
                    {
                        // Image.FromStream needs its stream kept open for the image's lifetime, so
                        // the image is copied into a new Bitmap before the memory stream is
                        // disposed.
                        this.m_preview = new Bitmap(Image.FromStream(memoryStream));
                    }
                }
            }
            catch (Exception e2)
            {
                // A missing or unreadable preview leaves m_preview null, while the header fields
                // parsed earlier stay set.
                Console.WriteLine(e2.Message);
            }
        }
        #endregion

        #region Public Properties
        public bool IsLabelEditorFile 
        {
            get
            {
                // The comparison ignores case; a null mark, left by a failed read, yields false.
                return (this.m_fileMark != null && string.Compare(this.m_fileMark, POINT_FILEMARK, true) == 0);
            }
        }

        public Image Preview
        {
            get
            {
                return this.m_preview;
            }
        }

        public string Description
        {
            get
            {
                return this.m_description;
            }
        }
        #endregion

        #region Private Member variables
        private string m_fileMark;
        private uint m_version;
        private uint m_format;
        private string m_description;
        private Image m_preview;
        #endregion

        #region Private Structures
        /// <summary>
        /// Pack = 1 removes padding between fields so the struct matches the byte sequence in the
        /// file.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct FileHeader1
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 23)]
            public char[] FileMark;
            public uint Version;
            public uint Format;
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct FileHeader2
        { 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 23)]
            public char[] FileMark;
            public uint Version;
            public uint Format;

            //256 bytes
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] Description;

            //8 bytes
            public Int64 PreviewDataAddr;
        };
        #endregion

        #region Private Const
        private const string POINT_FILEMARK = "PoINT Label Editor File";
        private const int FORMAT1 = 1;
        private const int FORMAT2 = 2;
        private const int CURRENT_FORMAT = FORMAT2;

        #endregion
    }
}
