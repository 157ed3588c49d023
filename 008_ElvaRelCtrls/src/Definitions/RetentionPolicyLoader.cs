/*
 * Reads and writes a RetentionPolicyList as XML with XmlSerializer, through static methods on a
 * class that cannot be instantiated. Loading opens an existing file read-only, and saving creates
 * the target directory when needed.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace ElvaRel.Ctrls.Definitions
{
    public class RetentionPolicyLoader
    {
        /// <summary>
        /// The private constructor leaves the static methods as the only entry points.
        /// </summary>
        private RetentionPolicyLoader()
        {
        }

        public static RetentionPolicyList LoadFromFile(String path)
        {
            RetentionPolicyList ret = null;

            // A null or empty path skips reading and returns null; a missing file still throws
            // from FileStream.
            if (!String.IsNullOrEmpty(path))
            {
                using (Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // With DTDs prohibited and no resolver, a document carrying a DTD makes the
                    // read throw, and no external resources are fetched.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;

                    using (XmlReader reader = XmlReader.Create(stream, settings))
                    {
                        XmlSerializer xs = new XmlSerializer(typeof(RetentionPolicyList));
                        ret = (RetentionPolicyList)xs.Deserialize(reader);
                    }
                }
            }

            return ret;
        }

        public static void SaveToFile(String path, RetentionPolicyList policyList)
        {
            if (String.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            if (policyList == null)
            {
                throw new ArgumentNullException("policyList");
            }

            if (!Directory.Exists(Path.GetDirectoryName(path)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }

            // FileMode.Create truncates an existing file first, so a serialization that fails
            // midway leaves it partly written.
            using (Stream stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite))
            {
                XmlSerializer xs = new XmlSerializer(typeof(RetentionPolicyList));
                xs.Serialize(stream, policyList);
            }
        }
    }
}
