/*
 * Reads or overwrites a whole text file in one call; if the directory is missing, either call
 * throws.
 */
using System.IO;

namespace dorladex.Utils
{
    public static class FileUtils
    {
        public static string LoadFile(string path)
        {
            return File.ReadAllText(path);
        }

        public static void SaveToFile(string path, string content)
        {
            File.WriteAllText(path, content);
        }
    }
}
