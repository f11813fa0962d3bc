/*
 * Packs file attachments into one zip archive on disk with SharpZipLib and returns its FileInfo.
 * The three-argument Compress passes a null password to the four-argument one, which then writes
 * the zip without encryption.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace SytaNor.Framework.Utility.IO
{
    public static class Compression
    {
        public static FileInfo Compress(FileAttachmentCollection Files, string TargetDirectory, string ZipName)
        {
            return Compress(Files, TargetDirectory, ZipName, null);
        }

        /// <summary>
        /// Writes the files into TargetDirectory\ZipName, each under its own name, replacing a zip of
        /// that name; with a password the entries are encrypted with it.
        /// </summary>
        public static FileInfo Compress(FileAttachmentCollection Files, string TargetDirectory, string ZipName, string Password)
        {
            string zipPath = Path.Combine(TargetDirectory, ZipName);

            // Disposing the zip stream at the end of the using block finishes the archive and
            // closes the file, so the FileInfo returned below sees the complete zip.
            using (ZipOutputStream zos = new ZipOutputStream(File.Create(zipPath)))
            {
                // An empty password counts as none, so the entries are not encrypted.
                if (!string.IsNullOrEmpty(Password))
                    zos.Password = Password;

                foreach (FileAttachment file in Files)
                {
                    ZipEntry entry = new ZipEntry(file.Name);
                    entry.DateTime = File.GetLastWriteTime(file.CompletePath);
                    // PutNextEntry must come before the copy, so that the bytes written next go
                    // into this entry.
                    zos.PutNextEntry(entry);
                    using (FileStream fs = File.OpenRead(file.CompletePath))
                        fs.CopyTo(zos);
                }
            }

            return new FileInfo(zipPath);
        }
    }
}
