/*
 * Manages a download folder named "file" under the application's base directory. It removes any
 * plain file of that name, creates or recursively deletes the folder, builds paths inside it, and
 * checks, deletes or copies files; every path is computed once into static fields.
 */
using System;
using System.IO;


namespace OnlineEditor.Utils
{
    class FileUtil
    {
        private static String currDic = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        /// <summary>
        /// The trailing backslash lets getDownloadFilePath append a bare name, while dowloandFile
        /// is the same path without it.
        /// </summary>
        private static String dowloandDic = currDic + @"file\";
        private static String dowloandFile = currDic + @"file";

        public static bool creatDownloadFileDir()
        {

            // A plain file at the folder's path is removed first, since CreateDirectory cannot
            // create a folder where a file already exists.
            if (File.Exists(dowloandFile)) {
                File.Delete(dowloandFile);
            }

            if (!Directory.Exists(dowloandDic))
            {           
                Directory.CreateDirectory(dowloandDic);
              
            }
            return true;
        }

        public static void deleteDownloadFileDir()
        {
            if (Directory.Exists(dowloandDic))
            {
                Directory.Delete(dowloandDic, true);
            }
        }

        public static string getDownloadFilePath(string  name)
        {
           
            return dowloandDic + name;
        }

        public static bool checkFileIsExit(string path)
        {
            if (File.Exists(path))
            {
                System.IO.FileInfo file = new System.IO.FileInfo(path);
                // Returns true only for an existing file of at least one byte, so empty or missing
                // files give false.
                if (int.Parse(file.Length.ToString())>0)
                    return true;
            }
            return false;

        }

        public static void deleteDownloadFile(string path)
        {
            // Any exception is swallowed, so callers get no sign of failure.
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }

            }
            catch (Exception e)
            {

            }
        }

        public static void copyFile(string src, string dst)
        {
            try
            {
                // Passing true overwrites dst if it already exists; errors are swallowed as in
                // deleteDownloadFile.
                File.Copy(src, dst, true);

            }
            catch (Exception e)
            {

            }
        }
    }
}
