using System;
using System.IO;

namespace CybeVel.CommonExt.Utils
{
    public sealed class FileExt
    {
        public enum Addfilesuffix
        {
            Date, Digit
        }

        public static string EncodedFileName(string fileName, string fileExtention= "stbx")
        {
            string sRet = "";
            CryptographyHelper csHelper = new CryptographyHelper(CryptographyHelper.EncryptionType.HASH);
            sRet = csHelper.GetHash(fileName, CryptographyHelper.HashType.MD5);
            return string.Format("{0}.{1}", sRet, fileExtention);
        }
        /// <summary>
        /// Encrypts the content of a text file in place
        /// </summary>
        /// <param name="fileName">It can be the full path to the file or
        /// just the filename where path is in Path property.</param>
        /// <param name="path">if the fileName was specified as just the filename
        /// the path property is used instead to complete the file path</param>
        public static bool EncryptTextFileContent(string fileName, string path="" )
        {
            bool bRet = false;
            CryptographyHelper csHelper = new CryptographyHelper(CryptographyHelper.EncryptionType.Symmetric);
            string fullPath = Path.Combine(path, fileName);

            bRet = false;
            try
            {
                if (File.Exists(fullPath))
                {
                    string encrptedContent = csHelper.Encrypt(File.ReadAllText(fullPath),"<FILE_ENCRYPTION_PASSPHRASE>");
                    File.WriteAllText(fullPath, encrptedContent);
                }
                else
                {
                    throw new FileNotFoundException("File Not found in EncryptTextFileContent", fileName);
                }
                bRet = true;

            }
            catch (Exception excp)
            { throw excp; }

            return bRet;
        }
        /// <summary>
        /// returns the decrypted file content 
        /// </summary>
        /// <param name="fileName">It can be the full path to the file or
        /// just the filename where path is in Path property.</param>
        /// <param name="path">if the fileName was specified as just the filename
        /// the path property is used instead to complete the file path</param>
        public static string DecryptTextFileContent(string fileName, string path ="")
        {
            string sRet = "";
            CryptographyHelper csHelper = new CryptographyHelper(CryptographyHelper.EncryptionType.Symmetric);
            string fullPath = System.IO.Path.Combine(path, fileName);


            sRet = null;
            try
            {
                if (System.IO.File.Exists(fullPath))
                {
                    sRet = csHelper.Decrypt(System.IO.File.ReadAllText(fullPath), "<FILE_ENCRYPTION_PASSPHRASE>");
                }
                else
                {
                    throw new FileNotFoundException("File Not found in DecryptTextFileContent", fileName);
                }

            }
            catch (Exception excp)
            { throw excp; }

            return sRet;

        }
        public static bool moveFile(string sourceFullPath, string targetPath)
        {
            string fileName = System.IO.Path.GetFileName(sourceFullPath);
            string destFile = System.IO.Path.Combine(targetPath, fileName);

            //create it if it doesn't exists
            if (!System.IO.Directory.Exists(targetPath))
                System.IO.Directory.CreateDirectory(targetPath);

            //if file already exist then delete it
            if (System.IO.File.Exists(destFile))
                System.IO.File.Delete(destFile);

            System.IO.File.Move(sourceFullPath, destFile);
            return true;
        }
        public static bool copyFile(string sourceFullPath, string DestFullPath, bool overwrite=false )
        {

            if (!System.IO.Directory.Exists(sourceFullPath))
            {
                System.IO.File.Copy(sourceFullPath, DestFullPath, overwrite);
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Copies single file to another 
        /// </summary>
        /// <param name="fileName">The filename with local/remote path</param>
        public static bool copyFile(string fileName, string sourcePath, string targetPath, bool overwrite=true)
        {

            string sourceFileName = System.IO.Path.Combine(sourcePath, fileName);
            string destFileName = System.IO.Path.Combine(targetPath, fileName);

            //create it if it doesn't exists
            if (!System.IO.Directory.Exists(targetPath))
                System.IO.Directory.CreateDirectory(targetPath);



            System.IO.File.Copy(sourceFileName, destFileName, overwrite);
            return true;
        }
        public static bool copyFolder(string sourcePath, string targetPath, bool overwrite=true)
        {
            if (System.IO.Directory.Exists(sourcePath))
            {
                String destFileName;
                String destpath;
                string[] files = System.IO.Directory.GetFiles(sourcePath);

                foreach (string s in files)
                {
                    destFileName = System.IO.Path.GetFileName(s);
                    destpath = System.IO.Path.Combine(targetPath, destFileName);

                    System.IO.File.Copy(s, destpath,overwrite);
                }
            }
            else
            {
                Console.WriteLine("Source path does not exist!");
            }
            return true;
        }

        /// <summary>
        /// Determines whether a file is locked
        /// </summary>
        /// <param name="file">The file to process</param>
        /// <returns>null if the file could be opened exclusively, otherwise the exception raised</returns>
        public static Exception IsFileLocked(string file)
        {
            FileStream stream = null;

            FileInfo fileInfo = new FileInfo(file);

            try
            {
                stream = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.None);
                return null;
            }
            catch (FileNotFoundException ex)
            {
                return ex;
            }
            catch (IOException ex)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return ex;
            }
            finally
            {
                if (stream != null)
                {
                    fileInfo.Refresh();
                    stream.Close();
                    stream.Dispose();
                    GC.Collect();
                }
            }
        }

        public static bool MoveRename(string fullPath, string targetpath, Addfilesuffix suffix)
        {
            string filewithoutext = Path.GetFileNameWithoutExtension(fullPath);
            string fileExt = Path.GetExtension(fullPath);
            string sourcePath = Path.GetDirectoryName(fullPath);
            string destFile = Path.Combine(targetpath, filewithoutext + fileExt);
            string destFileName;


            switch (suffix)
            {
                case Addfilesuffix.Date:
                    destFileName = string.Format("{0}-{1}", filewithoutext, System.DateTime.Now.ToString("yyyyMMdd_HHmmss"));

                    destFile = Path.Combine(targetpath, destFileName + fileExt);
                    if (copyFile(fullPath, destFile, false))
                    {
                        File.Delete(fullPath);
                    }
                    return true;
                case Addfilesuffix.Digit:
                    int i = 1;
                    while (File.Exists(destFile))
                    {
                        // rename the file and increase the filecounter 
                        destFileName = string.Format("{0}({1})", filewithoutext, i++);
                        destFile = Path.Combine(targetpath, destFileName + fileExt);
                    }
                    if (copyFile(fullPath, destFile, false))
                    {
                        File.Delete(fullPath);
                    }
                    return true;
            }

            return false;

        }
    }
}
