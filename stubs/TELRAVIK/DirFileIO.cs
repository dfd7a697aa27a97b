// Stand-in for the maker's framework (namespace TELRAVIK): the directory and file helpers that
// the library calls.
using System.IO;

namespace TELRAVIK
{
    public static class DirFileIO
    {
        /// <summary>The path with a directory separator at its end.</summary>
        public static string GetValidPath(string path)
        {
            if (path.EndsWith(Path.DirectorySeparatorChar.ToString()) || path.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                return path;
            return path + Path.DirectorySeparatorChar;
        }

        /// <summary>Deletes a file even when it is marked read-only.</summary>
        public static void HardDeleteFile(string file)
        {
            File.SetAttributes(file, FileAttributes.Normal);
            File.Delete(file);
        }
    }
}
