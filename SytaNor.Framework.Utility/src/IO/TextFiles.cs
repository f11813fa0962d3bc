/*
 * Static helpers that read, write, clear and search whole text files. Each one requires the file
 * to exist already and throws a plain Exception otherwise, so none of them creates a file.
 */
using System;
using System.IO;

namespace SytaNor.Framework.Utility.IO
{
    public class TextFiles
    {
        public static string Read(string path)
        {
            if (File.Exists(path))
            {
                using (StreamReader reader = new StreamReader(path))
                {
                    return reader.ReadToEnd();
                }
            }
            else
                throw new Exception("The file don't exists");
        }

        public static void Write(string data, string path, bool append)
        {
            // Write never creates the file. When append is false it replaces the existing
            // contents, and when it is true it adds after them.
            if (File.Exists(path))
            {
                StreamWriter writer = new StreamWriter(path, append);
                writer.Write(data);
                writer.Close();
            }
            else
                throw new Exception("The file don't exists");
        }

        public static void Clear(string path)
        {
            if (File.Exists(path))
            {
                StreamWriter writer = new StreamWriter(path, false);
                writer.Write(string.Empty);
                writer.Close();
            }
            else
                throw new Exception("The file don't exists");
        }

        /// <summary>
        /// Loads the whole file through Read, so a missing file throws here too. The match is
        /// case-sensitive.
        /// </summary>
        public static bool Contain(string textToSearch, string path)
        {
            string text = TextFiles.Read(path);
            return text.Contains(textToSearch);

        }
    }
}
