/*
 * Writes uploaded bytes to a path, creating any missing parent folders first.
 */
using System.IO;

namespace TCS.WS.Helpers
{
    public class FileUploadClass
    {
        public void FileUpload(byte[] data, bool overwrite, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Without overwrite, CreateNew throws IOException if the file already exists.
            using (FileStream fs = new FileStream(path, overwrite ? FileMode.Create : FileMode.CreateNew))
                fs.Write(data, 0, data.Length);
        }
    }
}
