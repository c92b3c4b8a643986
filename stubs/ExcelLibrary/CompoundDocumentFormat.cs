// Stand-in for the ExcelLibrary library (not served by any reachable registry):
// reads the streams of a compound document (.xls container) with NPOI's POIFS.
using System.IO;
using NPOI.POIFS.FileSystem;

namespace ExcelLibrary.CompoundDocumentFormat
{
    public class CompoundDocument
    {
        private FileStream file;
        private POIFSFileSystem fs;

        public static CompoundDocument Open(string path)
        {
            var doc = new CompoundDocument();
            doc.file = new FileStream(path, FileMode.Open, FileAccess.Read);
            doc.fs = new POIFSFileSystem(doc.file);
            return doc;
        }

        /// <summary>The bytes of the named stream, or null when the document has none.</summary>
        public byte[] GetStreamData(string name)
        {
            if (!fs.Root.HasEntry(name))
                return null;
            using (var stream = fs.CreateDocumentInputStream(name))
            using (var ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        public void Close()
        {
            fs.Close();
            file.Close();
        }
    }
}
