/*
 * Manages a PhotoFiles folder under the startup path: it moves temp.bmp into it under a timestamp
 * name, saves an image under a given name, and lists the stored files. Each method creates the
 * folder when it is missing.
 */
using System.Windows.Forms;
using System.IO;
using System;

namespace TELRAVIK.Hardware.CardIdentify
{
    public class PhotoFile
    {
        /// <summary>
        /// Ends with a separator, so file names can be appended directly and GetPhotosFileName can
        /// strip the prefix by its length.
        /// </summary>
        public static readonly string Path = System.IO.Path.Combine(Application.StartupPath, "PhotoFiles") + System.IO.Path.DirectorySeparatorChar;

        public static bool Save()
        {
            if (!Directory.Exists(Path)) Directory.CreateDirectory(Path);

            string fromFilePath = Application.StartupPath+"\\temp.bmp";
            // The name is the time down to milliseconds (17 digits); File.Copy without overwrite
            // throws if that name already exists.
            string destFilePath = Path + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".bmp";
            if (File.Exists(fromFilePath))
            {
                // Copy followed by Delete acts as a move. The method returns false when there is
                // no temp file.
                File.Copy(fromFilePath, destFilePath);
                File.Delete(fromFilePath);
                return true;
            }

            else return false;
            
        }

        public static void Save(System.Drawing.Image image, string fileName)
        {
            if (!Directory.Exists(Path)) Directory.CreateDirectory(Path);

            string destFilePath = Path + fileName;
            image.Save(destFilePath);
        }

        public static string[] GetPhotos()
        {
            if (!Directory.Exists(Path)) Directory.CreateDirectory(Path);
            return Directory.GetFiles(Path);
        }

        public static string[] GetPhotosFileName()
        {
            if (!Directory.Exists(Path)) Directory.CreateDirectory(Path);
            string[] files = Directory.GetFiles(Path);
            string[] fileNames = new string[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                // Cuts the folder prefix off each full path, so ".../PhotoFiles/a.bmp" becomes
                // "a.bmp".
                fileNames[i] = files[i].Substring(Path.Length,files[i].Length - Path.Length);
            }

            return fileNames;
        }
    }
}
