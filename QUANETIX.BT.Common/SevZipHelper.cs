using System;
using System.Collections.Generic;
using System.IO;
using SharpCompress.Archives;
using SharpCompress.Archives.Zip;
using SharpCompress.Common;
using SharpCompress.Readers;

namespace QUANETIX.BT.Common
{
    public static class SevZipHelper
    {
        /// <summary>
        /// Unpacks a zip or 7z archive into destDir, keeping its folders; false on any failure.
        /// </summary>
        public static bool Un7Z(string archive, string destDir, string password = "")
        {
            try
            {
                Directory.CreateDirectory(destDir);
                var options = new ReaderOptions { Password = string.IsNullOrEmpty(password) ? null : password };
                using (var opened = ArchiveFactory.Open(archive, options))
                {
                    foreach (var entry in opened.Entries)
                    {
                        if (entry.IsDirectory) continue;
                        entry.WriteToDirectory(destDir, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Instance.Error("Un7Z", archive, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes a zip holding the files by their names; false on any failure.
        /// </summary>
        public static bool Zip7zFiles(List<string> files, string archive)
        {
            try
            {
                using (var zip = ZipArchive.Create())
                {
                    foreach (var file in files)
                    {
                        zip.AddEntry(Path.GetFileName(file), new FileInfo(file));
                    }
                    zip.SaveTo(archive, CompressionType.Deflate);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Instance.Error("Zip7zFiles", archive, ex.Message);
                return false;
            }
        }
    }
}
