using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using Microsoft.VisualBasic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Drawing;

using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Net;
using System.Management;

using TelleNia.CommonTypes;
using ICSharpCode.SharpZipLib.Zip;
using System.Drawing.Imaging;

using TelleNia.Support;
using TelleNia.Properties;

namespace TelleNia.Common
{
    /// <summary>
    /// Static helpers, apart from transHtml. Methods named ...Safe swallow every exception and
    /// report failure only through a bool result, or not at all. Every member is marked NoInlining,
    /// so each keeps its own frame in stack traces.
    /// </summary>
    public class Utils
    {
        // Dll Methods
        [DllImport("dbgHelp", SetLastError = true)]
        private static extern bool MakeSureDirectoryPathExists(string name);

        // Private Variables
        private static readonly Regex _digitRegex = new Regex(@"(\d+)");

        // Predominant Functions
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetStringLength(string str)
        {
            // Counts bytes in the system ANSI code page, so on a double-byte code page each CJK
            // character counts 2: "ab가" counts 4 under the Korean code page. A null argument
            // throws.
            int ret = Encoding.Default.GetByteCount(str);

            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsCompriseStr(string str, string stringarray, string strsplit)
        {
            if (str == null)
                return false;

            var array = SplitString(stringarray, strsplit);

            return InArray(str, array);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetInArrayID(string strSearch, string[] stringArray, bool caseInsensetive)
        {
            // Both sides are trimmed and, with caseInsensetive, lowercased in the current culture;
            // the first matching index wins. A null entry, or a null strSearch with a non-empty
            // array, throws NullReferenceException.
            for (int i = 0; i < stringArray.Length; i++)
            {
                if (caseInsensetive
                    ? strSearch.ToLower().Trim() == stringArray[i].ToLower().Trim()
                    : strSearch.Trim() == stringArray[i].Trim())
                    return i;
            }

            // Also -1 for an empty array.
            return -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetInArrayID(string strSearch, string[] stringArray)
        {
            return GetInArrayID(strSearch, stringArray, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InArray(string strSearch, string[] stringArray, bool caseInsensetive)
        {
            return GetInArrayID(strSearch, stringArray, caseInsensetive) >= 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InArray(string str, string[] stringarray)
        {
            // Exact match after lowercasing in the current culture, with no trimming, unlike
            // GetInArrayID. A null or empty str is never found. Appending "," to both sides does
            // not change the outcome.
            if (string.IsNullOrEmpty(str))
                return false;
            if (stringarray == null || stringarray.Length == 0)
                return false;

            str = str.ToLower() + ",";

            for (int i = 0; i < stringarray.Length; i++)
                if (stringarray[i].ToLower() + "," == str)
                    return true;

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InArray(string str, string stringarray)
        {
            // This overload is case-sensitive; the three-argument overload below is
            // case-insensitive.
            return InArray(str, stringarray, ",", false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InArray(string str, string stringarray, string strsplit)
        {
            return InArray(str, stringarray, strsplit, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InArray(string str, string stringarray, string strsplit, bool caseInsensetive)
        {
            if (str == null)
                return false;

            var array = SplitString(stringarray, strsplit);

            return InArray(str, array, caseInsensetive);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Convert some other typed data to a Int32 type data
        /// </summary>
        /// <param name="strValue">The object to convert</param>
        /// <param name="defValue">The default value</param>
        public static Int32 StrToInt(object strValue, Int32 defValue)
        {
            int result;

            // Parses strValue.ToString() in the current culture. Surrounding whitespace is allowed
            // but a fraction is not: " 42 " gives 42, while "4.2" or a value outside the Int32
            // range gives defValue.
            return strValue == null || strValue == DBNull.Value || !int.TryParse(strValue.ToString(), out result) ? defValue : result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Convert some other typed data to a Int64 type data
        /// </summary>
        /// <param name="strValue">The object to convert</param>
        /// <param name="defValue">The default value</param>
        public static Int64 StrToLong(object strValue, Int64 defValue)
        {
            long result;

            // Same rules, over the Int64 range.
            return strValue == null || strValue == DBNull.Value || !long.TryParse(strValue.ToString(), out result) ? defValue : result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Convert some other typed data to a Float type data
        /// </summary>
        /// <param name="strValue">The object to convert</param>
        /// <param name="defValue">The default value</param>
        public static float StrToFloat(object strValue, float defValue)
        {
            float result;

            // Uses the current culture's decimal and group separators, so "1,5" and "1.5" can
            // parse differently on different machines.
            return strValue == null || strValue == DBNull.Value || !float.TryParse(strValue.ToString(), out result) ? defValue : result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNumber(string strNumber)
        {
            // Optional sign, digits and optional fraction; no exponent, group separator or bare
            // leading point. "-3.14" passes; ".5" and "1e3" do not. \d also matches non-ASCII
            // Unicode decimal digits. A null argument throws ArgumentNullException.
            return new Regex("^(\\-|\\+)?\\d+(\\.\\d+)?$").IsMatch(strNumber);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNumberArray(string[] strNumber)
        {
            // null gives false, but an empty array gives true.
            if (strNumber == null)
                return false;

            for (int i = 0; i < strNumber.Length; i++)
                if (!IsNumber(strNumber[i]))
                    return false;

            return true;
        }

        // 주어진 문자열에서 처음 나오는 숫자를 추출하여 반환
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetTrailerNumber(string text)
        {
            // "v12b34" gives 12. A digit run beyond the Int32 range throws OverflowException, and
            // a null text throws ArgumentNullException.
            var match = _digitRegex.Match(text);
            if (match.Success)
                return int.Parse(match.Value);

            return -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RTrim(string str)
        {
            return str.TrimEnd();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Remove the br tags from string
        /// </summary>
        /// <param name="str">String that parse</param>
        /// <returns>String without br tags</returns>
        public static string ClearBR(string str)
        {
            return str.Replace("<br>", "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CutString(string str, int startIndex, int length)
        {
            if (str != null)
            {
                // startIndex equal to the length yields "" through Substring; a larger one returns
                // "" directly. length is clamped to what remains, so "abcdef", 4, 10 gives "ef".
                // Negative arguments throw.
                if (str.Length < startIndex)
                {
                    str = "";
                    return str;
                }

                if (str.Length < startIndex + length)
                    length = str.Length - startIndex;

                str = str.Substring(startIndex, length);
            }

            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CutString(string str, int startIndex)
        {
            if (str != null)
            {
                if (str.Length < startIndex)
                {
                    str = "";
                    return str;
                }

                str = str.Substring(startIndex);
            }

            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMapPath(string strPath)
        {
            return strPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool FileExists(string filename)
        {
            return File.Exists(filename);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsFileLocked(string filename)
        {
            // A missing file is reported as not locked.
            if (!FileExists(filename))
                return false;

            return IsFileLocked(new FileInfo(filename));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            // Any failure to open with FileShare.None counts as locked, including missing
            // permission.
            var returnval = true;

            try
            {
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);

                if (stream != null)
                    stream.Close();

                returnval = false;
            }
            catch
            {
            }

            return returnval;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Delete some file that no-return
        /// </summary>
        /// <param name="filename">File name</param>
        public static void DeleteFile(string filename)
        {
            // File.Delete does not throw for a missing file, only for a missing directory, a
            // read-only or in-use file, or denied access.
            File.Delete(filename);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeleteFileSafe(string filename)
        {
            try
            {
                // true is therefore also returned when there was nothing to delete.
                File.Delete(filename);
                return true;
            }
            catch
            {
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveFile(string sourceFileName, string destFileName)
        {
            // File.Move refuses an existing destination, hence the delete. If the move then fails,
            // the old destination is already gone and the source stays where it was.
            if (File.Exists(destFileName))
                File.Delete(destFileName);

            File.Move(sourceFileName, destFileName);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool MoveFileSafe(string sourceFileName, string destFileName)
        {
            try
            {
                MoveFile(sourceFileName, destFileName);
                return true;
            }
            catch
            {
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool FolderExists(string foldername)
        {
            return Directory.Exists(foldername);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Clean up directory files
        /// </summary>
        /// <param name="dir">The directory</param>
        public static void CleanUpFolder(string dir)
        {
            // Empties dir but keeps dir itself; a missing dir does nothing. Subfolders are emptied
            // first so that the non-recursive Directory.Delete below can succeed.
            if (Directory.Exists(dir))
            {
                var dirs = Directory.GetDirectories(dir);

                foreach (var folder in dirs)
                {
                    CleanUpFolder(folder);

                    Directory.Delete(folder); //Delete child directory
                }

                var files = Directory.GetFiles(dir);

                foreach (var file in files)
                {
                    var fi = new FileInfo(file);

                    // File.Delete throws UnauthorizedAccessException for a read-only file, so the
                    // attributes are reset first.
                    fi.Attributes = FileAttributes.Normal;

                    File.Delete(file); //Delete child file
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CleanUpFolderSafe(string dir)
        {
            // A failure stops the cleanup part-way and leaves whatever had not yet been deleted.
            try { CleanUpFolder(dir); } catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Create a new directory in system
        /// </summary>
        /// <param name="foldername">Directory name</param>
        public static void CreateFolder(string foldername)
        {
            // Creates any missing parent directories, and does nothing when the folder already
            // exists.
            Directory.CreateDirectory(foldername);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CreateFolderSafe(string foldername)
        {
            try
            {
                CreateFolder(foldername);

                return true;
            }
            catch { }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Check a directory exists, if not, create it
        /// </summary>
        /// <param name="foldername">Directory name</param>
        public static void CreateFolderIfNotExist(string foldername)
        {
            if (!FolderExists(foldername))
                CreateFolder(foldername);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CreateFolderIfNotExistSafe(string foldername)
        {
            try
            {
                CreateFolderIfNotExist(foldername);

                return true;
            }
            catch { }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteFolder(string foldername, bool recursive)
        {
            // A missing folder does nothing. Without recursive, a non-empty folder throws
            // IOException.
            if (FolderExists(foldername))
                Directory.Delete(foldername, recursive);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeleteFolderSafe(string foldername, bool recursive)
        {
            try
            {
                DeleteFolder(foldername, recursive);
                return true;
            }
            catch { }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteHistoryDownLoadFile(string destFullFileName)
        {
            // Removes both the target and its ".download" sibling, for example "a.zip" and
            // "a.zip.download".
            if (FileExists(destFullFileName))
                DeleteFile(destFullFileName);
            if (FileExists(destFullFileName + ".download"))
                DeleteFile(destFullFileName + ".download");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Copy a directory to other diretcory with some as source
        /// </summary>
        /// <param name="sourceDirName">Original directory</param>
        /// <param name="destDirName">Target directory</param>
        /// <param name="copySubDirs">copySubDirs</param>
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // A missing source throws DirectoryNotFoundException. Destination files with the same
            // names are replaced, and other destination files are left alone. With copySubDirs,
            // subfolders are copied to every depth.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);

            if (!dir.Exists)
                throw new DirectoryNotFoundException("Directory does not exist or could not be found: " + sourceDirName);

            if (!FolderExists(destDirName))
                CreateFolder(destDirName);

            var files = dir.GetFiles();

            for (int i = 0; i < files.Length; i++)
            {
                var file = files[i];

                var destFileName = Path.Combine(destDirName, file.Name);

                if (File.Exists(destFileName))
                    File.Delete(destFileName);

                file.CopyTo(destFileName, true);
            }

            if (!copySubDirs)
                return;

            var subdirectoies = dir.GetDirectories();

            for (int i = 0; i < subdirectoies.Length; i++)
            {
                var subdir = subdirectoies[i];

                var tempPath = Path.Combine(destDirName, subdir.Name);

                DirectoryCopy(subdir.FullName, tempPath, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DirectoryCopySafe(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // A failure stops the copy part-way, with no report.
            try { DirectoryCopy(sourceDirName, destDirName, copySubDirs); } catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FileCopy(string sourceFileName, string destFileName, bool overrite)
        {
            // With overrite false, an existing destination throws IOException.
            File.Copy(sourceFileName, destFileName, overrite);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool FileCopySafe(string sourceFileName, string destFileName, bool overrite)
        {
            try
            {
                File.Copy(sourceFileName, destFileName, overrite);

                return true;
            }
            catch { }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResponseFile(string filepath, string filename, string filetype)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsImgFilename(string filename)
        {
            // The extension is the text from the last "." lowercased. "photo.JPG" passes and
            // ".tiff" does not. A name without "." gives "", which InArray never matches. A null
            // name throws.
            filename = filename.Trim();

            var i = filename.LastIndexOf(".");

            var fileE = "";

            if (i != -1)
                fileE = CutString(filename, i).ToLower();

            return InArray(fileE, new[] { ".gif", ".jpg", ".bmp", ".jpeg", ".png", ".tif" });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Convert int to string
        /// </summary>
        /// <param name="intValue">Int value</param>
        /// <returns>String</returns>
        public static string IntToStr(int intValue)
        {
            return intValue.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// The specify string to sha256 encrypt
        /// </summary>
        /// <param name="str">The string that will to encrypt</param>
        /// <returns>Returns the encrypted string</returns>
        public static string SHA256(string str)
        {
            var SHA256Data = Encoding.UTF8.GetBytes(str);
            var Sha256 = new SHA256Managed();
            var Result = Sha256.ComputeHash(SHA256Data);

            // The result is Base64, not hex: 32 hash bytes give 44 characters ending in one "=".
            return Convert.ToBase64String(Result);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Returns after the string interception Length long characters
        /// </summary>
        /// <param name="p_SrcString">Original string</param>
        /// <param name="p_Length">Interception length</param>
        /// <param name="p_TailString">Suffix</param>
        /// <returns>Returns the suffix in the original truncated string</returns>
        public static string GetSubString(string p_SrcString, int p_Length, string p_TailString)
        {
            // This resolves to the three-argument CutString(string, int, string), the width-aware
            // truncation, not the substring overload.
            return CutString(p_SrcString, p_Length, p_TailString);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Replace string
        /// </summary>
        /// <param name="SourceString">Original string</param>
        /// <param name="SearchString">The string to replace</param>
        /// <param name="ReplaceString">To replace the string</param>
        /// <param name="IsCaseInsensetive">To ignore the case or not</param>
        /// <returns>Replaced string</returns>
        public static string ReplaceString(string SourceString, string SearchString, string ReplaceString, bool IsCaseInsensetive)
        {
            //If you are ignore the case to replace, then use regular expressions to replace string
            if (IsCaseInsensetive)
            {
                //Create the regular expressions
                var r = new Regex(SearchString, RegexOptions.IgnoreCase);
                // SearchString is a regular expression here, so characters such as ".", "(" or "+"
                // have regex meaning. Matches come from the original input, and each matched text
                // is then replaced everywhere in the current string by an exact, case-sensitive
                // Replace. Example: "Abc abc" with "abc" replaces "Abc" on the first match and
                // "abc" on the second.
                var m = r.Match(SourceString);

                //When matching successful, it circulates to replace all matched substrings
                while (m.Success)
                {
                    SourceString = SourceString.Replace(m.ToString(), ReplaceString);

                    m = m.NextMatch();
                }

                return SourceString;
            }
            else
            {
                // Case-sensitive, ordinal replacement of every occurrence.
                return SourceString.Replace(SearchString, ReplaceString);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Fetch the number of null characters
        /// </summary>
        /// <param name="nSpaces">The number of null characters</param>
        /// <returns>Returned her as a character</returns>
        public static string Spaces(int nSpaces)
        {
            // Returns entities, not spaces: 3 gives "&nbsp;&nbsp;&nbsp;" (18 characters). Zero or
            // negative gives "".
            var strRet = "";

            for (int i = 0; i < nSpaces; i++)
                strRet += "&nbsp;";

            return strRet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidEmail(string strEmail)
        {
            return new Regex(@"[\w!#$%&'*+/=?^_`{|}~-]+(?:\.[\w!#$%&'*+/=?^_`{|}~-]+)*@(?:[\w](?:[\w-]*[\w])?\.)+[a-zA-Z0-9](?:[\w-]*[\w])?").IsMatch(strEmail);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Get the host name of an email address
        /// </summary>
        /// <param name="strEmail">Email address</param>
        /// <returns>Host name</returns>
        public static string GetEmailHostName(string strEmail)
        {
            if (strEmail != null)
            {
                // Exactly one "@" is required; "a@b@c" and "ab" both give null.
                string[] strTemp = Regex.Split(strEmail, "@");

                if (strTemp.GetUpperBound(0) == 1)
                    return strTemp[1];
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Contact information is BASE64 encoding
        /// </summary>
        public static bool IsBase64String(string str)
        {
            return new Regex(@"^[A-Za-z0-9\+\/\=]+$").IsMatch(str);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsSafeSqlString(string str)
        {
            return !new Regex(@"[-|;|,|\/|\(|\)|\[|\]|\}|\{|%|\@|\*|\!|\']").IsMatch(str);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Determines whether the user's contact information is safe
        /// </summary>
        public static bool IsSafeUserInfoString(string str)
        {
            return !new Regex(@"^\s*$|^c:\\con\\con$|[%,\*" + "\"" + @"\s\t\<\>\&]|游客|^Guest").IsMatch(str);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CleanInput(string strIn)
        {
            // Replace invalid characters with empty strings.
            return Regex.Replace(strIn, @"[^\w\.@-]", "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the file name from URL address
        /// </summary>
        /// <param name="url">url address</param>
        /// <returns>file name</returns>
        public static string GetFilename(string url)
        {
            if (url != null)
            {
                // Returns everything after the last "/", including any query: ".../a.zip?x=1"
                // gives "a.zip?x=1". A URL ending in "/" gives "", and one with no "/" comes back
                // whole.
                if (url.Length > 0)
                    return url.Substring(url.LastIndexOf("/") + 1, url.Length - url.LastIndexOf("/") - 1);
            }

            return "noname";
        }

        public static string[] Monthes
        {
            // A new array is built on each access, so a caller may change it without affecting
            // others.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new[] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" }; }
        }

        /// <summary>
        /// Text style
        /// </summary>
        /// <param name="str">String</param>
        /// <returns>Return formatted string</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string StrFormat(string str)
        {
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the current system date string in the format yyyy-mm-dd
        /// </summary>
        /// <returns>Current system date string</returns>
        public static string GetDate()
        {
            // Formats with the current culture's calendar, so on a machine whose default calendar
            // is not Gregorian the year digits differ.
            return DateTime.Now.ToString("yyyy-MM-dd");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the current system date string in the format yyyy-mm-dd of data exists in the database, do the substitution
        /// </summary>
        /// <param name="datetimestr">currentsystem date</param>
        /// <param name="replacestr">replace string</param>
        /// <returns>Update the date of the string: yyyy-mm-dd</returns>
        public static string GetDate(string datetimestr, string replacestr)
        {
            // Blank input returns replacestr. Text that does not parse throws FormatException.
            if (datetimestr == null || datetimestr.Trim().Length <= 0)
                return replacestr;

            return Convert.ToDateTime(datetimestr).ToString("yyyy-MM-dd");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the current time string
        /// </summary>
        /// <returns>Current time string</returns>
        public static string GetTime()
        {
            return DateTime.Now.ToString("HH:mm:ss");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the current date and time string
        /// </summary>
        /// <returns>Get the current string date and time format is: yyyy-mm-dd hh: mm: ss</returns>
        public static string GetDateTime()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDateTime(int relativeday)
        {
            return DateTime.Now.AddDays(relativeday).ToString("yyyy-MM-dd HH:mm:ss");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the current date and time string
        /// </summary>
        /// <returns>Current string date and time (yyyy년 M월 d일 ddd요일 HH:mm:ss)</returns>
        public static string GetDateTimeF()
        {
            // ddd is the current culture's abbreviated day name.
            return DateTime.Now.ToString("yyyy년 M월 d일 ddd요일 HH:mm:ss");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the current date and time string format: yyyy-mm-dd hh: mm: ss ms
        /// </summary>
        /// <returns>The current date/time string</returns>
        public static string GetDateTimeMs()
        {
            // ffff gives four fractional digits, in tenths of a millisecond.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the current system date/time string only Number
        /// </summary>
        /// <returns>The current system date/time string only Number</returns>
        public static string GetDateTimePureNumber()
        {
            // 14 digits on the 24-hour clock, so these strings sort in time order.
            return DateTime.Now.ToString("yyyyMMddHHmmss");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// The display format date
        /// </summary>
        /// <param name="fDateTime">date</param>
        /// <param name="formatStr">format date type</param>
        public static string GetStandardDateTime(string fDateTime, string formatStr)
        {
            // An unparseable fDateTime is logged and the current time is formatted instead. A null
            // formatStr throws.
            var bTime = DateTime.Now;

            try { bTime = DateTime.Parse(fDateTime); }
            catch (Exception ex) { AppLogger.LogException(ex, "Support.GetStandardDateTime"); }

            return bTime.ToString(formatStr.Trim());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Display the time relative to now
        /// </summary>
        /// <param name="fDateTime">time</param>
        /// <returns>The relative time, or the current time in the format: yyyy-MM-dd HH:mm:ss</returns>
        public static string GetStandardDateTime(string fDateTime)
        {
            // An unparseable fDateTime is logged and replaced by now. That normally passes through
            // every branch below to the current timestamp string.
            var bTime = DateTime.Now;

            try { bTime = DateTime.Parse(fDateTime); }
            catch (Exception ex) { AppLogger.LogException(ex, "Support.GetStandardDateTime"); }

            var diff = 0;

            if (DateTime.Now.Year != bTime.Year)
            {
                diff = 365;
            }
            else if (DateTime.Now.DayOfYear != bTime.DayOfYear)
            {
                diff = 1;
            }

            // Across years the days are counted between the two dates, whatever the year gap.
            if (diff == 365)
                return ((DateTime.Now.Date - bTime.Date).Days + "天前");

            if (diff == 1)
                return ((DateTime.Now.DayOfYear - bTime.DayOfYear) + "天前");

            diff = DateTime.Now.Hour - bTime.Hour;

            if (diff != 0)
                return (diff + "小时前");

            diff = DateTime.Now.Minute - bTime.Minute;

            if (diff > 1 && diff <= 5)
                return "几分钟前";

            if (diff > 5 && diff <= 10)
                return "5分钟前";

            if (diff >= 10)
                return ("约" + diff + "分钟前");

            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsTime(string timeval)
        {
            try
            {
                // True for any string DateTime.Parse accepts in the current culture, including
                // date-only strings. null or unparseable input gives false.
                DateTime.Parse(timeval);

                return true;
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Get the real IP address
        /// </summary>
        /// <returns>IP address</returns>
        public static string GetRealIP()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Special characters combination of escape processing SQL
        /// </summary>
        /// <param name="str">The text is desired to handle</param>
        /// <returns>Article after specially processed</returns>
        public static string mashSQL(string str)
        {
            str = str.Replace("'", "''");
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ChkSQL(string str)
        {
            // null or whitespace-only input gives "". Single quotes are doubled, and each double
            // quote becomes two single quotes.
            if (str == null || (str.Trim()).Length <= 0)
                return string.Empty;

            return str.Replace("'", "''").Replace("\"", "''");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Replace some characters to html mode
        /// </summary>
        /// <param name="path">The original document path</param>
        /// <param name="outpath">The converted html file path (HTTP)</param>
        public void transHtml(string path, string outpath)
        {
            // An instance member, unlike the rest of the class. A missing path writes nothing. The
            // text is HTML-encoded first, so each "[...]" survives while "<" and ">" inside it are
            // escaped. The lazy pattern stops at the first "]" and does not cross line breaks.
            if (FileExists(path))
            {
                var str = ReadText(path, Encoding.Default);

                if (str != null)
                {
                    str = HtmlEncode(str);

                    var list = new List<string>();

                    var rex = new Regex(@"\[.*?]");

                    if (rex.IsMatch(str))
                    {
                        foreach (Match ma in rex.Matches(str))
                            list.Add(ma.Value);
                    }

                    foreach (var s in list)
                    {
                        str = str.Replace(s, "<span class=\"color_jsjsy\">" + s + "</span>");
                    }

                    WriteText(outpath, str, false, Encoding.Default);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Simplified Chinese and Traditional Chinese conversion method (the parameter is "no distinction between traditional and Simplified Chinese" word hide converted)
        /// </summary>
        /// <param name="str">Processed string</param>
        /// <returns>Conversion after the string</returns>
        public static string ToSChinese(string str)
        {
            return Strings.StrConv(str, VbStrConv.SimplifiedChinese, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToTChinese(string str)
        {
            return Strings.StrConv(str, VbStrConv.TraditionalChinese, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Using a string split string split method (if you find empty strings splitting string array returns)
        /// </summary>
        /// <param name="strContent">A string split processing</param>
        /// <param name="strSplit">Split the string of strings (separated by commas multin string)</param>
        /// <returns>After the split string Returns</returns>
        public static string[] SplitString(string strContent, string strSplit)
        {
            // Blank or null content yields one empty entry, not an empty array, so InArray and
            // other callers see a single "".
            if ((strContent == null) || (strContent.Trim() == ""))
                return new string[] { (string.Empty) };

            // strSplit may list several separators joined by ",". Every separator after the first
            // gets a leading space. Example: "|,;" splits on "|" and " ;", so "a|b ;c;d" gives
            // "a", "b" and "c;d". Empty pieces are dropped, and pieces are not trimmed.
            var strSpilts = strSplit.Split(',');

            if (strSpilts.Length > 1)
            {
                for (int i = 1; i < strSpilts.Length; i++)
                    strSpilts[i] = " " + strSpilts[i];
            }

            return strContent.Trim().Split(strSpilts, StringSplitOptions.RemoveEmptyEntries);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Processing before encoding and Save to a database
        /// </summary>
        /// <param name="strHtml">Where encoding characters</param>
        /// <returns>String after encoding</returns>
        public static string EncodeHtml(string strHtml)
        {
            if (string.IsNullOrEmpty(strHtml))
            {
                return string.Empty;
            }
            else
            {
                // "&" is left alone, so existing entities pass through unchanged; "a <b>" becomes
                // "a&nbsp;&lt;b&gt;".
                strHtml = strHtml.Replace(" ", "&nbsp;");
                strHtml = strHtml.Replace("<", "&lt;");
                strHtml = strHtml.Replace(">", "&gt;");
                return strHtml;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ClearHtml(string strHtml)
        {
            // Removes only ASCII spaces; tags stay.
            return string.IsNullOrEmpty(strHtml) ? string.Empty : strHtml.Replace(" ", "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string StrFilter(string str, string bantext)
        {
            // The ban list is split on "|". A blank bantext becomes a single empty entry, which
            // the loop below ignores.
            var contents = SplitString(bantext, "|");
            var P_min = 0.15; //Minimum frequency of occurrence
            var P_max = 0.55; //Maximum frequency of
            var length = 16; //Divided by the length of the string
            var c = length;
            // n is the length in Encoding.Default bytes. Strings shorter than the 16-unit window
            // come back unchanged.
            var n = GetStringLength(str);

            if (n < length)
                return str;

            // Slides a 16-character window along the string. Each banned word found in the window
            // counts once, however often it appears there, and the count is divided by c. Example:
            // three distinct banned words in a fresh window give 3 / 16 = 0.1875, which is at
            // least P_min, so a "*" goes in after the window.
            for (var i = 0; i < n - length;)
            {
                var segment = CutString(str, i, length);

                // The window moves one position when it holds any ASCII letter, digit or one of
                // the listed symbols, and two positions otherwise.
                var j = new Regex(@"[-.\#,%@a-zA-Z0-9_]").IsMatch(segment) ? 1 : 2; //If it contains English then 1, otherwise 2

                //Calculation string containing the prohibited frequency
                var banCount = 0;

                foreach (var banWord in contents)
                    if (!string.IsNullOrEmpty(banWord) && segment.Contains(banWord))
                        banCount++;

                var f_avg = (double)banCount / c;

                //Calculating strings containing the prohibited word
                if (f_avg >= P_min)
                {
                    // The insertion shifts everything after it right by one, which is why n is
                    // recomputed just below.
                    str = str.Insert(Math.Min(i + length, str.Length), "*"); //Replacing
                    i += j;

                    // c starts at length, so c + 1 never equals length and c grows by one for
                    // every consecutive hit. Three words still pass at c = 20 (3 / 20 = 0.15) but
                    // fail at c = 21 (about 0.143). A miss resets c to 16.
                    c = c + 1 == length ? c : c + 1; //If the length of the string is not equal to the total divided by the length of the length of the string 1
                    n = GetStringLength(str); //The total length of string plus one in the post
                }
                else
                {
                    i += j; //Strings without added
                    c = length;
                }
            }

            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Get the number of pages anchor
        /// </summary>
        /// <param name="curPage">Current page</param>
        /// <param name="countPage">Total page</param>
        /// <param name="url">Call the url address</param>
        /// <param name="expname">Extension name</param>
        /// <param name="extendPage">Number of lists</param>
        public static string GetStaticPageNumbers(int curPage, int countPage, string url, string expname, int extendPage)
        {
            // Pages other than 1 link to url_N.expname, and the current page is shown as "[N]"
            // without a link. With more pages than extendPage, the window holds extendPage + 1
            // numbers. Example: curPage 10, countPage 20, extendPage 6 gives 1, 7–13 with [10],
            // then 20. curPage 19 gives 1, then 14–20 with [19].
            var s = new StringBuilder(""); //Create a StringBulider object
            int startIndex, endIndex;

            // curPage above countPage is clamped. A curPage of 0 or below lists every page as a
            // link.
            if (curPage > countPage)
                curPage = countPage;

            if (countPage > extendPage && curPage > 0)
            {
                //Calculated to begin listing the page number
                startIndex = curPage - extendPage / 2;

                if (startIndex < 1)
                    startIndex = 1; //If you are on the first few pages of the page list number minimum is 1

                endIndex = startIndex + extendPage;

                if (endIndex >= countPage)
                {
                    endIndex = countPage; //A maximum number of pages the last few pages

                    startIndex = countPage - extendPage; //The reverse calculation starts the page list number, too
                }
            }
            else
            {
                //If the number of pages when the total number of pages to be listed is less than
                //Start and end of all page numbers were calculated
                startIndex = 1;
                endIndex = countPage;
            }

            // When the window starts after page 1, page 1 is linked separately in front of it.
            if (startIndex >= 2)
            {
                //Run this code, indicating that all output paging in front of a page when the anchor where the first page
                s.Append("<a href=\"" + url + "_" + 1 + "." + expname + "\">1</a>\n");
            }

            for (int j = startIndex; j <= endIndex; j++)
            {
                //Run it when you output anchor page number
                if (j == 1)
                {
                    //Output home page page number
                    s.Append(curPage == 1 ? "[1]\n" : "<a href=\"" + url + "." + expname + "\">1</a>\n");
                }
                else
                {
                    s.Append(j == curPage ? "[" + j + "]\n" : "<a href=\"" + url + "_" + j + "." + expname + "\">" + j + "</a>\n");
                }
            }

            if (countPage > extendPage && endIndex != countPage)
                s.Append("<a href=\"" + url + "_" + countPage + "." + expname + "\">" + countPage + "</a>\n");

            return s.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPostPageNumbers(int countPage, string url, string expname, int extendPage)
        {
            // There is no current page here. It always lists 1 to extendPage + 1, then a link to
            // the last page. Example: countPage 20, extendPage 5 gives 1–6 and 20.
            var s = new StringBuilder(""); //Create a StringBulider object
            int startIndex, endIndex;

            if (countPage > extendPage)
            {
                startIndex = 1;
                endIndex = startIndex + extendPage;
            }
            else
            {
                startIndex = 1;
                endIndex = countPage;
            }

            for (int j = startIndex; j <= endIndex; j++)
            {

                if (j == 1)
                {

                    s.Append("<a href=\"" + url + "." + expname + "\">1</a>\n");
                }
                else
                {

                    s.Append("<a href=\"" + url + "_" + j + "." + expname + "\">" + j + "</a>\n");
                }
            }

            if (countPage > extendPage && endIndex != countPage)
                s.Append("<a href=\"" + url + "_" + countPage + "." + expname + "\">" + countPage + "</a>\n");

            return s.ToString();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPageNumbers(int curPage, int countPage, string url, int extendPage)
        {
            // The page number is appended directly to url, so url must end where the number
            // belongs: url "list?p=" gives "list?p=3". The window is chosen as in
            // GetStaticPageNumbers.
            var s = new StringBuilder(""); //Create a StringBulider object
            int startIndex, endIndex;

            if (curPage > countPage)
                curPage = countPage;

            if (countPage > extendPage && curPage > 0)
            {
                //First calculate the start page number lists
                startIndex = curPage - extendPage / 2;

                if (startIndex < 1)
                    startIndex = 1; //The contrary few pages start page listing the number the smallest is 1

                endIndex = startIndex + extendPage;

                if (endIndex >= countPage)
                {
                    endIndex = countPage; //Back to the last few pages get the largest number

                    startIndex = countPage - extendPage; //The counter calculation list starting page number
                }
            }
            else
            {
                //If the number of pages when the total number of pages to be listed is less than
                //Start and end of all page numbers were calculated
                startIndex = 1;
                endIndex = countPage;
            }

            if (startIndex > 1)
                s.Append("<a href=\"" + url + "1\">1</a>\n");

            string strTmp;

            for (int j = startIndex; j <= endIndex; j++)
            {
                //Run it when you output anchor page number
                if (j == 1)
                {
                    //Output home page page number
                    strTmp = curPage == 1 ? "[1]\n" : "<a href=\"" + url + "1\">1</a>\n";
                    s.Append(strTmp);
                    continue;
                }

                strTmp = j == curPage ? "[" + j + "]\n" : "<a href=\"" + url + j + "\">" + j + "</a>\n";
                s.Append(strTmp);
            }

            // When every page is listed, endIndex equals countPage, so the trailing link appears
            // only when the window stops before the last page.
            if (endIndex != countPage)
            {
                strTmp = "<a href=\"" + url + countPage + "\">" + countPage + "</a>\n";
                s.Append(strTmp);
            }

            return s.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Encoding special characters
        /// </summary>
        /// <param name="str">String</param>
        /// <returns>After encoding string</returns>
        public static string HtmlEncode(string str)
        {
            if (str != null)
            {
                // "&" must be escaped first. Done later, it would turn the "&" of "&lt;" into
                // "&amp;lt;".
                str = str.Replace("&", "&amp;");
                str = str.Replace("<", "&lt;");
                str = str.Replace(">", "&gt;");
                // Tabs and spaces both become "&nbsp;", so they can no longer be told apart.
                // Double quotes are removed, not encoded.
                str = str.Replace(((char)9).ToString(), "&nbsp;");
                str = str.Replace(((char)32).ToString(), "&nbsp;");
                str = str.Replace(((char)34).ToString(), "");
            }
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string HtmlEncode(Object str)
        {
            return HtmlEncode(str.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string HtmlDecode(string str)
        {
            if (str != null)
            {
                str = str.Replace("&amp;", "&");
                str = str.Replace("&lt;", "<");
                str = str.Replace("&gt;", ">");
                // HtmlEncode writes both tabs and spaces as &nbsp;, which decodes to a space.
                str = str.Replace("&nbsp;", ((char)32).ToString());
            }

            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UrlEncode(string str)
        {
            // HttpUtility.UrlEncode writes a space as "+", not "%20".
            return str != null ? HttpUtility.UrlEncode(str, Encoding.UTF8) : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UrlEncode(string str, Encoding encoding)
        {
            return str != null ? HttpUtility.UrlEncode(str, encoding) : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UrlDecode(string str)
        {
            return str != null ? HttpUtility.UrlDecode(str, Encoding.UTF8) : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] FindNoUTF8File(string Path)
        {
            var fileName = Directory.GetFiles(Path, "*.*", SearchOption.AllDirectories);

            var NoUTF8File = new List<string>();

            for (int i = 0; i < fileName.Length; i++)
            {
                var fs = File.OpenRead(fileName[i]);

                // Zero-length files are skipped and never reported. Files holding only ASCII bytes
                // are reported, because IsUTF8 needs at least one complete multi-byte sequence.
                if (fs.Length > 0)
                    if (!IsUTF8(fs))
                        NoUTF8File.Add(fileName[i]);

                fs.Close();
            }

            return NoUTF8File.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Determine if the file stream is utf8
        /// </summary>
        private static bool IsUTF8(FileStream sbInputStream)
        {
            // Reads from the stream's current position. j counts the continuation bytes still
            // expected after a lead byte, and ReZero records the position just after the last
            // completed multi-byte sequence.
            var i = 0;
            var j = 0;
            long ReZero = 0;

            while (sbInputStream.Position < sbInputStream.Length)
            {
                i = sbInputStream.ReadByte();

                if (j > 0)
                {
                    // A continuation byte must have the bit pattern 10xxxxxx. Setting its low six
                    // bits gives exactly 0xBF only in that case: 0x85 | 0x3F = 0xBF, but 0xC5 |
                    // 0x3F = 0xFF.
                    if ((i | 0x3F) != 0xBF)
                        return false;

                    if (((i >> 6) & 0x02) != 0x02)
                        return false;

                    j--;

                    if (j == 0)
                        ReZero = sbInputStream.Position;

                    continue;
                }

                if ((i & 0x80) != 0x80)
                    continue;

                // Lead bytes are tested from the longest form down, because a byte such as 0xF0
                // also satisfies the 0xE0 and 0xC0 masks. Lead bytes 0xF8 and 0xFC are accepted as
                // 5- and 6-byte forms.
                if ((i & 0xFC) == 0xFC)
                {
                    j = 5;
                }
                else if ((i & 0xF8) == 0xF8)
                {
                    j = 4;
                }
                else if ((i & 0xF0) == 0xF0)
                {
                    j = 3;
                }
                else if ((i & 0xE0) == 0xE0)
                {
                    j = 2;
                }
                else if ((i & 0xc0) == 0xc0)
                {
                    j = 1;
                }

                // A byte of 0x80–0xBF where a lead byte is expected matches none of the masks, so
                // the stream fails here.
                if (j == 0)
                    return false;
            }

            // A stream with no completed multi-byte sequence, such as pure ASCII, is reported as
            // not UTF-8. So is one that ends in the middle of a sequence. A UTF-8 byte order mark,
            // EF BB BF, is itself a complete 3-byte sequence and sets ReZero.
            if (ReZero == 0 | j != 0)
                return false;

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatBytesStr(int bytes)
        {
            var str = "";

            // Uses binary units: 1536 gives "1.5 KB". Math.Round rounds halves to even. "KB" and
            // "Bytes" get a leading space; "MB" and "GB" do not.
            if (bytes >= 0x40000000)
            {
                str = Math.Round((double)bytes / 0x40000000, 2) + "GB";
            }
            else if (bytes >= 0x100000)
            {
                str = Math.Round((double)bytes / 0x100000, 2) + "MB";
            }
            else if (bytes >= 0x400)
            {
                str = Math.Round((double)bytes / 0x400, 2) + " KB";
            }
            else
            {
                str = bytes + " Bytes";
            }

            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// The converted int type data
        /// </summary>
        /// <param name="objNum">The object to be transformed</param>
        /// <returns>int result</returns>
        public static Int32 SafeInt32(object objNum)
        {
            if (objNum == null)
                return 0;

            // A fraction, or a value beyond the Int32 range, cannot be converted and gives 0 as well.
            if (IsNumber(objNum.ToString()))
                return StrToInt(objNum, 0);

            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int StrDateDiffSeconds(string Time, int Sec)
        {
            int iSec;

            try
            {
                // Counts from now until Time, so only a future time gives a positive number. Past
                // times, unparseable text and other failures give 0.
                iSec = (int)DateAndTime.DateDiff(DateInterval.Second, DateTime.Now, DateTime.Parse(Time));

                return iSec >= 0 ? iSec : 0;
            }
            catch
            {
                return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Minutes elapsed from the given time until now
        /// </summary>
        public static int StrDateDiffMinutes(string time, int minutes)
        {
            int iMin;

            try
            {
                // 19 is the length of the "yyyy-MM-dd HH:mm:ss" form produced by GetDateTime;
                // shorter text returns 0 without parsing. The count runs from time until now, so a
                // future time gives 0.
                if (time.Length < 19)
                    return 0;

                iMin = (int)DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(time), DateTime.Now);

                return iMin >= 0 ? iMin : 0;
            }
            catch
            {
                return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Hours elapsed from the given time until now
        /// </summary>
        public static int StrDateDiffHours(string time, int hours)
        {
            int iHours;

            try
            {
                if (time.Length < 19)
                    return 0;

                iHours = (int)DateAndTime.DateDiff(DateInterval.Hour, DateTime.Parse(time), DateTime.Now);

                return iHours >= 0 ? iHours : 0;
            }
            catch
            {
                return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Establish a directory, saved back to true, saved back to false if the failure
        /// </summary>
        /// <param name="name">Path</param>
        /// <returns>Boolean</returns>
        public static bool CreateDir(string name)
        {
            // MakeSureDirectoryPathExists creates every missing directory up to the last
            // backslash. The final folder is created only when the path ends with a backslash:
            // "C:\a\b\" creates b, while "C:\a\b" stops at a. Returns false on failure; because of
            // SetLastError, the error code is available from Marshal.GetLastWin32Error.
            return (MakeSureDirectoryPathExists(name));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Replace characters {} {file}
        /// </summary>
        /// <param name="str">Processed string</param>
        /// <returns>Processed once string</returns>
        public static string ReplaceStrToScript(string str)
        {
            // Whitespace-only input comes back unchanged; null throws.
            if (str.Trim() != string.Empty)
            {
                str = str.Replace("{}", "'");
                str = str.Replace("{hidden1}", "</div>");
                str = str.Replace("{hidden-s1}", "</span>");
                str = str.Replace("{/hidden}", "</div>");
                str = str.Replace("{/hidden-s}", "</span>");
                str = str.Replace("{file}", "</iframe>");
                str = str.Replace("{file1}", "</iframe>");
                str = str.Replace("{file2}", "</iframe>");
                str = str.Replace("{/file1}", "</iframe>");
                str = str.Replace("{/file2}", "</iframe>");
                str = str.Replace("{br}", "<br>");
                str = str.Replace("{ br}", "<br>");
                str = str.Replace("{ br}", "<br>");
                str = str.Replace("{ fonte }", "</span>");
                str = str.Replace("{f2 }", "</a>");
                str = str.Replace("{ fonte  }", "</span>");
                str = str.Replace("{ fonte}", "</span>");
                str = str.Replace("{/size}", "</font>");
                str = str.Replace("{/list}", "</ul>");
                str = str.Replace("{/fly}", "</marquee>");
                str = str.Replace("{ / fly }", "</marquee>");
                str = str.Replace("{/p}", "</p>");
                str = str.Replace("{/table}", "</table>");
                str = str.Replace("{/table1}", "</table>");
                str = str.Replace("{/tr}", "</tr>");
                str = str.Replace("{/td}", "</td>");
                str = str.Replace("{/td1}", "</td>");
                str = str.Replace("{/td2}", "</td>");
                str = str.Replace("{/flash}", "</EMBED>");
                str = str.Replace("{ / flash}", "</EMBED>");
                str = str.Replace("{/color}", "</font>");
                str = str.Replace("{/backcolor}", "</font>");
                str = str.Replace("{/align}", "</div>");
                str = str.Replace("{/center}", "</center>");
                str = str.Replace("{/b}", "</b>");
                str = str.Replace("{/u}", "</u>");
                str = str.Replace("{/i}", "</i>");
                str = str.Replace("{/color}", "</font>");
                str = str.Replace("{/map}", "</a>");
                str = str.Replace("{/pic}", "\">");
                str = str.Replace("{/flash1}", " </OBJECT> ");
                str = str.Replace("{/fly1}", "</MARQUEE>");
                str = str.Replace("{/table1}", "</TABLE>");
                str = str.Replace("{/tr1}", "</TR>");
                str = str.Replace("{/td1}", "</TD>");
                str = str.Replace("{/color1}", "</font>");
                str = str.Replace("{/backcolor1}", "</font>");
                str = str.Replace("{/size1}", "</span>");
                str = str.Replace("{/align1}", "</DIV>");
                str = str.Replace("{hidden}", "<div class=\"hiddenview\" forum=\"yes\"></div>");
                str = str.Replace("{file}", "file=\"");
                str = str.Replace("{file2}", "file2=\"");
                str = str.Replace("{/file}", "\">");
                str = str.Replace("{br}", "<br>");
                str = str.Replace("{chk0}", "<input type=\"checkbox\" value=\"0\">");
                str = str.Replace("{chk1}", "<input type=\"checkbox\" value=\"1\">");
                str = str.Replace("{chk2}", "<input type=\"checkbox\" value=\"2\">");
                str = str.Replace("{chk3}", "<input type=\"checkbox\" value=\"3\">");
                str = str.Replace("{chk4}", "<input type=\"checkbox\" value=\"4\">");
                str = str.Replace("{chk5}", "<input type=\"checkbox\" value=\"5\">");
                str = str.Replace("{chk6}", "<input type=\"checkbox\" value=\"6\">");
                str = str.Replace("{chk7}", "<input type=\"checkbox\" value=\"7\">");
                str = str.Replace("{chk8}", "<input type=\"checkbox\" value=\"8\">");
                str = str.Replace("{chk9}", "<input type=\"checkbox\" value=\"9\">");
                str = str.Replace("{chk10}", "<input type=\"checkbox\" value=\"10\">");
                str = str.Replace("{vote11}", "<input type=\"radio\" vaule=\"9\">");
                str = str.Replace("{vote12}", "<input type=\"radio\" vaule=\"10\">");
                str = str.Replace("{vote13}", "<input type=\"radio\" vaule=\"11\">");
                str = str.Replace("{vote14}", "<input type=\"radio\" vaule=\"12\">");
                str = str.Replace("{vote15}", "<input type=\"radio\" vaule=\"13\">");
                str = str.Replace("{vote16}", "<input type=\"radio\" vaule=\"14\">");
                str = str.Replace("{vote17}", "<input type=\"radio\" vaule=\"15\">");
                str = str.Replace("{lxrs}", "<input onclick=ShowRs(this.value) type=\"button\" class=\"bnt\" value=\"Register\" forum=\"yes\">");
                str = str.Replace("{big}", "<span forum=\"yes\" style=\"font-size:11px\">");
                str = str.Replace("{/big}", "</span>");
                str = str.Replace("{align}", "<div forum=\"yes\" align=");
                // Expands to Settings.Default.ManagementPath followed by "/".
                str = str.Replace("{$forumpath}", Settings.Default.ManagementPath + "/");
            }
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Check into the IP input is correct?
        /// </summary>
        /// <param name="ip">IP</param>
        public static bool IsIP(string ip)
        {
            // Four dot-separated values from 0 to 255. One- or two-digit parts may have a leading
            // zero ("01"); three-digit parts may not ("001" fails).
            return new Regex(@"^(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])$").IsMatch(ip);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InIPArray(string ip, string[] iparray)
        {
            // iparray holds one pattern part per octet, and "*" matches anything. A shorter array
            // matches by prefix: { "10", "*" } accepts any 10.x.x.x. More parts than the IP has
            // throws IndexOutOfRangeException.
            string[] userip = SplitString(ip, ".");

            for (int ipa = 0; ipa < iparray.Length; ipa++)
            {
                if (iparray[ipa] != "*")
                {
                    if (userip[ipa] != iparray[ipa])
                        return false;
                }
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// To get the current assembly version
        /// </summary>
        /// <returns>Assembly version</returns>
        public static string GetAssemblyVersion()
        {
            return "Version " + Application.ProductVersion;
        }

        /// <summary>
        /// To get the current assembly product name
        /// </summary>
        /// <returns>Assembly product name</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAssemblyProductName()
        {
            var objAttrs = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);

            // null when the attribute is absent.
            if (objAttrs.Length == 0)
                return (null);

            var objAttr = (AssemblyProductAttribute)objAttrs[0];

            return (objAttr.Product);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// To get the current assembly copyright
        /// </summary>
        /// <returns>Assembly copyright</returns>
        public static string GetAssemblyCopyright()
        {
            var objAttrs = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

            if (objAttrs.Length == 0)
                return (null);

            var objAttr = (AssemblyCopyrightAttribute)objAttrs[0];

            return (objAttr.Copyright);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Cookie function
        /// </summary>
        public static void WriteCookie(string strName, string strValue)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCookie(string strName, string strValue, int expires)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCookie(string strName)
        {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTrueForumPath()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsDateString(string str)
        {
            if (str == string.Empty)
                return false;

            str = str.Trim();

            // Requires a date, one space and a time, with years 1600–9999, "-" between the date
            // parts, and day limits that follow each month's length. Months and days may drop a
            // leading zero. A null argument throws here, because only the empty string is handled
            // above.
            return new Regex(@"^((((1[6-9]|[2-9]\d)\d{2})-(0?[13578]|1[02])-(0?[1-9]|[12]\d|3[01]))|(((1[6-9]|[2-9]\d)\d{2})-(0?[13456789]|1[012])-(0?[1-9]|[12]\d|30))|(((1[6-9]|[2-9]\d)\d{2})-0?2-(0?[1-9]|1\d|2[0-8]))|(((1[6-9]|[2-9]\d)(0(48|[2468][048])|[13579][26]|(([2468][048])|([3579][26]))00))-0?2-29)) ((([0-1]?\d|2[0-3]):[0-5]?\d:[0-5]?\d)|24:00:00)$").IsMatch(str);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveHtml(string content)
        {
            // Removes every "<...>" run, including ones in plain text: "a <b and c> d" becomes "a
            // d".
            return Regex.Replace(content, "<[^>]+>", "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime StrToDateTime(object strValue)
        {
            return DateTime.Parse(strValue.ToString());
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool StrToBoolean(string strValue)
        {
            // Accepts only "True" or "False", ignoring case and surrounding whitespace. null gives
            // false; "1" or "yes" throws FormatException.
            return Convert.ToBoolean(strValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// MD5 Encryption
        /// </summary>
        public static string Md5(string Value)
        {
            var md5 = new MD5CryptoServiceProvider();
            var valueBytes = Encoding.UTF8.GetBytes(Value);
            var hashBytes = md5.ComputeHash(valueBytes);
            // Removing the dashes from BitConverter's output leaves 32 uppercase hex digits, the
            // same format HashFile produces. Md5 of a text and MD5File of a file holding the same
            // UTF-8 bytes therefore compare equal.
            var returnvalue = BitConverter.ToString(hashBytes).Replace("-", "");

            return returnvalue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNullOrEmpty(object text)
        {
            // Whitespace counts as content.
            return text == null || text == DBNull.Value || String.IsNullOrEmpty(text.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string IIfNullOrEmpty(object text, string replace_text)
        {
            if (IsNullOrEmpty(text))
                return replace_text;

            // The value is trimmed after the check, so "  " returns "" rather than replace_text.
            return text.ToString().Trim();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HttpPostDownload(string url, NameValueCollection data, Stream outStream)
        {
            var cancelFlag = false;

            var httpStatusCode = HttpPostDownloadStatusCode(url, data, outStream, ref cancelFlag);

            // True only for a complete transfer that answered 200. Cancellation cannot happen on
            // this path, because the local flag is never set.
            return httpStatusCode == HttpStatusCode.OK;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <param name="downloadProgressCallback">
        /// 2 param.
        /// 1 = read bytes, 2 = total bytes
        /// </param>
        public static HttpStatusCode? HttpPostDownloadStatusCode(string url,
            NameValueCollection data, Stream outStream, ref bool cancelFlag,
            CommonTypes.Action<long, long> downloadProgressCallback = null)
        {
            HttpWebRequest request = null;

            HttpWebResponse response = null;

            Stream input = null;

            try
            {
                request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.AllowAutoRedirect = true;
                // ReadWriteTimeout limits each read or write on the streams. Timeout limits
                // GetRequestStream and GetResponse. Both are in milliseconds.
                request.ReadWriteTimeout = 60000; // 60 secondes
                request.Timeout = 60000; // 60 secondes

                var sb = new StringBuilder();
                // data must not be null here, unlike in HttpPost. Keys and values are appended as
                // given; { a=1, b=2 } produces the body "&a=1&b=2".
                for (int i = 0; i < data.Count; ++i)
                    sb.Append("&" + data.Keys[i] + "=" + data[i]);
                var byteData = Encoding.UTF8.GetBytes(sb.ToString());

                request.ContentLength = byteData.Length;

                using (var newStream = request.GetRequestStream())
                    newStream.Write(byteData, 0, byteData.Length);

                response = (HttpWebResponse)request.GetResponse();

                // remainingBytes starts at Content-Length. Each read asks for 100 KB or whatever
                // remains, whichever is smaller.
                var streamSize = response.ContentLength;

                input = response.GetResponseStream();

                var buffer = new byte[1024 * 100];
                // 100 KB

                long remainingBytes = streamSize;
                int readBytes;

                do
                {
                    // cancelFlag is a ref parameter, so this reads the caller's own variable
                    // before each block. Bytes already written stay in outStream.
                    if (cancelFlag)
                    {
                        break;
                    }

                    readBytes = input.Read(buffer, 0, streamSize < 0 ? buffer.Length : (int)Math.Min((long)buffer.Length, remainingBytes));

                    outStream.Write(buffer, 0, readBytes);

                    remainingBytes -= readBytes;

                    if (downloadProgressCallback != null)
                        downloadProgressCallback(streamSize - remainingBytes, streamSize);

                    // The stream ends early when the server closes the connection, and a length of
                    // -1 (not announced) reads on until the stream ends.
                } while (readBytes > 0 && (remainingBytes > 0 || streamSize < 0));

                // A cancelled or short transfer returns null instead of a status code. OK is
                // returned only when every announced byte was copied.
                if (remainingBytes > 0)
                {
                    // 다운로드가 완료되지 않음
                    return null;
                }

                return response.StatusCode;
            }
            catch (WebException ex)
            {
                // A WebException that carries a server response gives that status, for example
                // 404. A failure with no response, such as failed name resolution, gives null.
                // Other exception types propagate.
                return (ex.Response as HttpWebResponse)?.StatusCode;
            }
            finally
            {
                // Cleanup runs on every exit path, including the early null return.
                if (input != null)
                    input.Close();
                if (response != null)
                    response.Close();
                if (request != null)
                    request.Abort();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Simulation through web browser submission
        /// </summary>
        /// <param name="url">Dest url</param>
        /// <param name="data">Commit data</param>
        public static string HttpPost(string url, NameValueCollection data, out HttpStatusCode? httpStatusCode)
        {
            string resultStr = null;

            HttpWebRequest request = null;

            HttpWebResponse myResponse = null;

            StreamReader reader = null;

            httpStatusCode = null;

            try
            {
                request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.AllowAutoRedirect = true;
                // 20 seconds per read or write, and 45 seconds for the request stream and the
                // response headers.
                request.ReadWriteTimeout = 20000; // 20 secondes
                request.Timeout = 45000; // 45 secondes

                var sb = new StringBuilder();

                // data is optional; null sends an empty body with Content-Length 0.
                if (data != null)
                    for (int i = 0; i < data.Count; ++i)
                        sb.Append("&" + data.Keys[i] + "=" + data[i]);

                var byteData = Encoding.UTF8.GetBytes(sb.ToString());

                request.ContentLength = byteData.Length;

                using (var newStream = request.GetRequestStream())
                    newStream.Write(byteData, 0, byteData.Length);

                myResponse = (HttpWebResponse)request.GetResponse();

                httpStatusCode = myResponse.StatusCode;

                // StreamReader decodes as UTF-8 unless a byte order mark says otherwise. The
                // response's charset header is not consulted.
                reader = new StreamReader(myResponse.GetResponseStream());

                resultStr = reader.ReadToEnd();
            }
            catch (WebException ex)
            {
                // On a WebException, the server's status (for example 500) is kept but the body is
                // not read, so the result is null. A failure with no response leaves the status
                // null.
                var errorResponse = ex.Response as HttpWebResponse;

                if (errorResponse != null)
                    httpStatusCode = errorResponse.StatusCode;

                resultStr = null;
            }
            finally
            {
                if (reader != null)
                    reader.Close();

                if (myResponse != null)
                    myResponse.Close();
            }

            return resultStr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Simulation through web browser submission
        /// </summary>
        /// <param name="url">Dest url</param>
        /// <param name="data">Commit data</param>
        public static string HttpPost(string url, NameValueCollection data)
        {
            HttpStatusCode? httpStatusCode;

            return HttpPost(url, data, out httpStatusCode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Simulation through web browser submission
        /// </summary>
        /// <param name="url">Dest url</param>
        public static string HttpPost(string url)
        {
            return HttpPost(url, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Simulation through web browser submission
        /// </summary>
        /// <param name="url">Dest url</param>
        /// <param name="maxRetryCount">Maximum retry count</param>
        public static string HttpPost(string url, int maxRetryCount)
        {
            return HttpPost(url, null, maxRetryCount);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Simulation through web browser submission
        /// </summary>
        /// <param name="url">Dest url</param>
        /// <param name="data">Commit data</param>
        /// <param name="maxRetryCount">Maximum retry count</param>
        public static string HttpPost(string url, NameValueCollection data, int maxRetryCount)
        {
            HttpStatusCode? httpStatusCode;

            var result = HttpPost(url, data, out httpStatusCode);
            // A failed request (null result) is sent again, up to maxRetryCount more times.
            for (var retry = 0; result == null && retry < maxRetryCount; retry++)
                result = HttpPost(url, data, out httpStatusCode);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HttpDownload(string url, Stream outStream)
        {
            HttpStatusCode? httpStatusCode;

            return HttpDownload(url, outStream, out httpStatusCode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HttpDownload(string url, Stream outStream, out HttpStatusCode? httpStatusCode)
        {
            var cancelFlag = false;

            return HttpDownload(url, outStream, out httpStatusCode, ref cancelFlag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <param name="downloadProgressCallback">
        /// 2 param.
        /// 1 = read bytes, 2 = total bytes
        /// </param>
        public static bool HttpDownload(string url, Stream outStream, out HttpStatusCode? httpStatusCode, ref bool cancelFlag, CommonTypes.Action<long, long> downloadProgressCallback = null)
        {
            string downloadedExceptionMessage;

            return HttpDownload(url, outStream, out httpStatusCode, ref cancelFlag, null, out downloadedExceptionMessage, downloadProgressCallback);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HttpDownload(string url, Stream outStream, out HttpStatusCode? httpStatusCode, IDownloadItem downloadItem, out string downloadedExceptionMessage, CommonTypes.Action<long, long> downloadProgressCallback = null)
        {
            var cancelFlag = false;

            return HttpDownload(url, outStream, out httpStatusCode, ref cancelFlag, downloadItem, out downloadedExceptionMessage, downloadProgressCallback);
        }

        /// <summary>
        /// cancelFlag is the caller's own variable, read before each block; a download item's
        /// state sets it too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HttpDownload(string url, Stream outStream, out HttpStatusCode? httpStatusCode, ref bool cancelFlag, IDownloadItem downloadItem, out string downloadedExceptionMessage, CommonTypes.Action<long, long> downloadProgressCallback)
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            Stream input = null;
            var keepDownload = true;

            downloadedExceptionMessage = string.Empty;
            httpStatusCode = null;

            try
            {
                request = (HttpWebRequest)WebRequest.Create(url);
                request.AllowAutoRedirect = true;
                // 600000 ms is ten minutes, both for getting the response and for each read.
                request.ReadWriteTimeout = 600000; // 600 secondes
                request.Timeout = 600000; // 600 secondes

                response = (HttpWebResponse)request.GetResponse();

                var streamSize = response.ContentLength;

                input = response.GetResponseStream();

                var buffer = new byte[1024 * 100];
                // 100 KB

                long remainingBytes = streamSize;
                int readBytes;

                do
                {
                    if (downloadItem != null)
                    {
                        // A Suspended item blocks this thread here, polling once a second until
                        // the state changes.
                        if (downloadItem.State == DownloadState.Suspended)
                        {
                            while (downloadItem.State == DownloadState.Suspended)
                            {
                                Thread.Sleep(1000);
                            }
                        }

                        // Once the wait is over, any state other than Downloading ends the loop
                        // early.
                        cancelFlag = downloadItem.State != DownloadState.Downloading || keepDownload == false;
                    }

                    if (cancelFlag)
                    {
                        break;
                    }

                    readBytes = input.Read(buffer, 0, streamSize < 0 ? buffer.Length : (int)Math.Min((long)buffer.Length, remainingBytes));

                    // A stream that ends before every announced byte came fails like a broken
                    // connection; a length of -1 (not announced) reads on until the stream ends.
                    if (readBytes == 0 && remainingBytes > 0)
                        throw new WebException("The connection closed before the whole file came.", WebExceptionStatus.ConnectionClosed);

                    outStream.Write(buffer, 0, readBytes);

                    remainingBytes -= readBytes;

                    if (downloadProgressCallback != null)
                        downloadProgressCallback(streamSize - remainingBytes, streamSize);

                } while (remainingBytes > 0 || (streamSize < 0 && readBytes > 0));
            }
            catch (WebException ex)
            {
                AppLogger.LogException(ex, "Support.HttpDownload");

                var response2 = (HttpWebResponse)ex.Response;

                // Without a server response, a timeout is reported as RequestTimeout (408). Any
                // other failure without a response leaves the status null.
                if (response2 != null)
                    httpStatusCode = response2.StatusCode;

                else if (ex.Status == WebExceptionStatus.Timeout)
                    httpStatusCode = HttpStatusCode.RequestTimeout;

                // HttpStatus Code
                // https://msdn.microsoft.com/ko-kr/library/system.net.httpstatuscode(v=vs.90).aspx
                // 1xx Information
                // 2xx Success
                // 3xx Redirection
                // 4xx Client Error
                // 5xx Server Error

                switch (httpStatusCode)
                {
                    // Only the timeout case sets a message; every other failure leaves
                    // downloadedExceptionMessage empty.
                    case HttpStatusCode.RequestTimeout:
                        downloadedExceptionMessage = "다운로드 중 네트워크 연결이 끊어졌습니다.";
                        break;
                }

                // A partial download into a file is removed; the file is closed first.
                var outFile = outStream as FileStream;
                if (outFile != null && FileExists(outFile.Name))
                {
                    outFile.Close();
                    DeleteFile(outFile.Name);
                }

                return false;
            }
            finally
            {
                if (input != null)
                    input.Close();
                if (response != null)
                    response.Close();
                if (request != null)
                    request.Abort();
            }

            // true means only that no WebException occurred. It is also returned when the item's
            // state ended the loop with part of the data written.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the page HTML code from the specified URL
        /// </summary>
        /// <param name="url">URL</param>
        /// <returns>Gets the HTML page</returns>
        public static string HttpGet(string url)
        {
            HttpWebRequest webRequest = null;

            HttpWebResponse webResponse = null;

            StreamReader streamReader = null;

            string responseData;

            try
            {
                webRequest = (HttpWebRequest)WebRequest.Create(url);

                // Sends the current Windows user's credentials to a server that asks for Windows
                // authentication.
                webRequest.Credentials = CredentialCache.DefaultCredentials;

                webResponse = (HttpWebResponse)webRequest.GetResponse();

                var datastream = webResponse.GetResponseStream();

                // Decoded as UTF-8 whatever charset the server announces, although a BOM still
                // takes precedence. Every failure gives null.
                streamReader = new StreamReader(datastream, Encoding.GetEncoding("UTF-8"));

                responseData = streamReader.ReadToEnd();

                webRequest.Abort();
            }
            catch (Exception)
            {
                responseData = null;
            }
            finally
            {
                if (streamReader != null)
                    streamReader.Close();

                if (webResponse != null)
                    webResponse.Close();
            }

            return responseData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Execute alert
        /// </summary>
        /// <param name="js">The js string</param>
        /// <returns>Executed Info</returns>
        public static string CreateJavascript(string js)
        {
            // js is inserted unchanged, so a "</script>" inside it ends the block early.
            return "<script Language=\"JavaScript\">" + js + "</script>";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Replace some of the string from
        /// </summary>
        /// <param name="SourceString">Original string</param>
        /// <param name="SearchString">The string to replace</param>
        /// <param name="ReplaceString">To replace the string</param>
        /// <param name="Start">Start Index</param>
        /// <param name="Count">Replace indexs</param>
        /// <param name="IsCaseInsensetive">Whether it is case-insensitive</param>
        /// <returns>Replace after string</returns>
        public static string Replace(string SourceString, string SearchString, string ReplaceString, int Start, int Count, bool IsCaseInsensetive)
        {
            //Replace only the first string at the specified location
            if (Count <= 1)
            {
                // Start is 1-based. This branch replaces every occurrence at or after Start.
                SourceString = SourceString.Substring(0, Start - 1) + SourceString.Substring(Start - 1).Replace(SearchString, ReplaceString);
                return SourceString;
            }

            // Otherwise the first occurrence at or after Start is replaced, and the call recurses
            // with Count one lower, resuming at the replacement; the recursion deepens by one per
            // replaced occurrence. Example: "a-b-c", "-", "+", Start 1, Count 2 gives "a+b-c", and
            // the Count 1 branch then finishes with "a+b+c".
            var _start = SourceString.IndexOf(SearchString, Start - 1, SourceString.Length - Start + 1);
            if (_start == -1) { return SourceString; }

            var _tmpstr = SourceString.Substring(0, _start);

            _tmpstr += ReplaceString;

            _tmpstr += SourceString.Substring(_start + SearchString.Length);

            return Replace(_tmpstr, SearchString, ReplaceString, _start + 1, Count - 1, IsCaseInsensetive);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Replace(string SourceString, string SearchString, string ReplaceString, bool IsCaseInsensetive)
        {
            // Count is the string length, so the recursion ends when no occurrence is left.
            return Replace(SourceString, SearchString, ReplaceString, 1, SourceString.Length, IsCaseInsensetive);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// To intercept the string length that specified
        /// </summary>
        /// <param name="SourceString">Original string</param>
        /// <param name="Length">The length to be intercepted character length</param>
        /// <param name="end">The back of the cropped characters (can be ignored)</param>
        /// <returns>Cropped strings</returns>
        public static string CutString(string SourceString, int Length, string end)
        {
            // Strings no longer than Length come back unchanged, without the tail. Each character
            // above 0xFF among the first Length shortens the cut by one, as if it were double
            // width: "ab가나다" with Length 4 gives "ab" plus end. If every counted character is
            // wide, SL reaches 0 and Length characters are kept.
            if (SourceString.Length > Length)
            {
                var returnStr = "";
                var chr = SourceString.ToCharArray();
                var SL = Length;

                for (int i = 0; i < Length; i++)
                    if ((int)chr[i] > 0xFF)
                        SL--;

                returnStr = (SL > 0) ? SourceString.Substring(0, SL) : SourceString.Substring(0, Length);
                returnStr = returnStr + end;

                return returnStr;
            }

            return SourceString;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Extended name obtain the specified file
        /// </summary>
        /// <returns>FileExt</returns>
        public static string GetFileExt(string FileName)
        {
            // Includes the dot: "a.tar.gz" gives ".gz". A name without "." throws
            // ArgumentOutOfRangeException, and a dot in a folder name counts too.
            return FileName.Substring(FileName.LastIndexOf("."));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the Year,Month,day,hhmmss format date
        /// </summary>
        /// <returns>datetime Format string</returns>
        public static string GetDateTimeRandomize()
        {
            // hh is the 12-hour clock, so two times twelve hours apart give the same digits,
            // unlike GetDateTimePureNumber.
            return DateTime.Now.ToString("yyyyMMddhhmmss");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the hhmmss format time
        /// </summary>
        /// <returns>datetime format string</returns>
        public static string GetTimeRandomize()
        {
            return DateTime.Now.ToString("hhmmss");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Remove HTML code
        /// </summary>
        /// <param name="Html">String of HTML tags</param>
        /// <returns>PlainTextContents</returns>
        public static string StripTag(string Html)
        {
            if (Html == null)
                return null;

            return Regex.Replace(Html.Replace("\"", "'\"'").Replace("'", "'|'")
                .Replace("**", "*'*'"), "<.+?>", "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Access to HTML code data in a label
        /// </summary>
        /// <param name="sHtml">HTML code data</param>
        /// <param name="sTag1">Open tag</param>
        /// <param name="sTag2">Close tag</param>
        /// <returns>Data collection between HTML tag 1</returns>
        public static string GetHtmlTagNoneOne(string sHtml, string sTag1, string sTag2)
        {
            var tc1 = sTag1.Split('|');

            var tc2 = sTag2.Split('|');
            var tmp = (sTag1.IndexOf("\\") > 0) ? "" : "/";

            if (sTag1 == "script")
                sHtml = sHtml.Replace("«", "|");

            var html = sHtml.ToLower();

            for (int i1 = 0; i1 < tc1.Length; i1++)
            {
                if (html.IndexOf(tc1[i1] + tmp) >= 0)
                {
                    if (sTag2 != "")
                    {
                        html = html.Replace(tc1[i1] + tmp, tc1[i1] + "");
                    }
                    else
                    {
                        sHtml = sHtml.Replace(sTag1 + tmp, sTag1);
                    }
                }
            }

            var sDoc = "";

            if (tc1.Length == 1 || tc2.Length == 1)
            {
                if (tc1[0].Length == 1 || tc2[0].Length == 1)
                {
                    sTag1 = tc1[0] + tmp;
                    sTag2 = tc2[0];

                    for (int i2 = 0; i2 < sHtml.ToLower().Split(new[] { sTag1 }, StringSplitOptions.None).GetUpperBound(0); i2++)
                    {
                        var pos1 = sHtml.ToLower().IndexOf(sTag1);
                        var pos2 = sHtml.ToLower().IndexOf(sTag2, pos1 + sTag2.Length);

                        if (pos2 >= pos1)
                        {
                            sDoc = sDoc + sHtml.Substring(pos1 + sTag1.Length, pos2 - pos1 - sTag1.Length) + "||";
                        }
                        else
                        {
                            sDoc = sDoc + sHtml.Substring(pos1 + sTag1.Length, sHtml.Length - pos1 - sTag1.Length) + "||";
                        }

                        sHtml = sHtml.Substring(pos1 + sTag1.Length);
                    }

                    return sDoc;
                }
                else
                {
                    for (int i5 = 0; i5 < tc1.Length; i5++)
                    {
                        sTag1 = tc1[i5] + tmp;
                        sTag2 = tc2[0] + tc2[1];

                        for (int i6 = 0; i6 < html.Split(new[] { sTag1 }, StringSplitOptions.None).GetUpperBound(0); i6++)
                        {
                            var pos1 = html.IndexOf(sTag1);
                            var pos2 = html.IndexOf(sTag2, pos1 + sTag2.Length);

                            var pos3 = html.IndexOf(" ", pos1, 1);

                            if (pos3 >= 0)
                            {
                                if (html.IndexOf("\r", pos1) >= 0) pos1 = html.IndexOf("\r", pos1);
                                if (html.IndexOf(" ", pos1) >= 0) pos1 = html.IndexOf(" ", pos1);
                                if (html.IndexOf("\n", pos1) >= 0) pos1 = html.IndexOf("\n", pos1);
                                if (html.IndexOf(">", pos1) >= 0) pos1 = html.IndexOf(">", pos1);
                                if (html.IndexOf("/", pos1) >= 0) pos1 = html.IndexOf("/", pos1);
                                if (html.IndexOf("\">", pos1) >= 0) pos1 = html.IndexOf("\">", pos1);
                                if (html.IndexOf("'>", pos1) >= 0) pos1 = html.IndexOf("'>", pos1);
                                if (pos1 > html.Length) { pos1 = html.Length; }
                            }

                            if (pos2 >= pos1)
                            {
                                sDoc = sDoc + sHtml.Substring(pos1 + 1, pos2 - pos1 - 1) + "||";
                            }
                            else
                            {
                                sDoc = sDoc + sHtml.Substring(pos1 + 1, sHtml.Length - pos1 - 1) + "||";
                            }

                            html = html.Substring(pos1 + sTag1.Length);
                            sHtml = sHtml.Substring(pos1 + sTag1.Length);
                        }
                    }

                    return sDoc;
                }
            }
            else
            {
                for (int i7 = 0; i7 < tc1.Length; i7++)
                {
                    for (int j = 0; j < tc2.Length; j++)
                    {
                        sTag1 = tc1[i7] + tmp;
                        sTag2 = tc2[j];

                        for (int i8 = 0; i8 < html.Split(new[] { sTag1 }, StringSplitOptions.None).GetUpperBound(0); i8++)
                        {
                            int pos1, pos2;

                            if (sTag2 == string.Empty)
                            {
                                pos1 = html.IndexOf(sTag1);
                                pos2 = -1;
                            }
                            else
                            {
                                pos1 = html.IndexOf(sTag1);
                                pos2 = html.IndexOf(sTag2, pos1 + sTag2.Length);
                            }

                            var pos3 = html.IndexOf(" ", pos1, 1);

                            if (pos3 >= 0)
                            {
                                if (html.IndexOf("\r", pos1) >= 0) pos1 = html.IndexOf("\r", pos1);
                                if (html.IndexOf(" ", pos1) >= 0) pos1 = html.IndexOf(" ", pos1);
                                if (html.IndexOf("\n", pos1) >= 0) pos1 = html.IndexOf("\n", pos1);
                                if (html.IndexOf(">", pos1) >= 0) pos1 = html.IndexOf(">", pos1);
                                if (html.IndexOf("/", pos1) >= 0) pos1 = html.IndexOf("/", pos1);
                                if (html.IndexOf("'>", pos1) >= 0) pos1 = html.IndexOf("'>", pos1);
                                if (html.Length < pos1) { pos1 = html.Length; }
                            }

                            if (pos2 >= pos1) { sDoc = sDoc + sHtml.Substring(pos1 + 1, pos2 - pos1 - 1) + "||"; }
                            else { sDoc = sDoc + sHtml.Substring(pos1 + 1, sHtml.Length - pos1 - 1) + "||"; }

                            html = html.Substring(pos1 + sTag1.Length);
                            sHtml = sHtml.Substring(pos1 + sTag1.Length);
                        }
                    }
                }

                return sDoc;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Note the HTML code format
        /// </summary>
        /// <param name="sHtml">HTML code string</param>
        /// <param name="sTag1">Open tag</param>
        /// <param name="sTag2">Close tag</param>
        /// <returns>String type format</returns>
        public static string GetHtmlTagNone(string sHtml, string sTag1, string sTag2)
        {
            // Each "|" becomes a line break, so the "||" after each piece turns into two.
            return GetHtmlTagNoneOne(sHtml, sTag1, sTag2).Replace("|", "\r\n");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Note the HTML code format
        /// </summary>
        /// <param name="sHtml">HTML code string</param>
        /// <param name="sTag1">Open tag</param>
        /// <param name="sTag2">Close tag</param>
        /// <returns>String type format</returns>
        public static List<string> GetHtmlTagsNone(string sHtml, string sTag1, string sTag2)
        {
            var result = new List<string>();

            var strResult = GetHtmlTagNoneOne(sHtml, sTag1, sTag2);

            // GetHtmlTagNoneOne ends every captured piece with "||". Stray "|" characters are
            // stripped and empty pieces dropped.
            if (strResult.Contains("||"))
            {
                var strResults = Strings.Split(strResult, "||");

                foreach (var textItem in strResults)
                {
                    var strTextItem = textItem.Replace("|", "");

                    if (!string.IsNullOrEmpty(strTextItem))
                        result.Add(strTextItem);
                }
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Get items between the specified html tag
        /// </summary>
        /// <param name="sHtml">HTML code string</param>
        /// <param name="sTag1">Open tag</param>
        /// <param name="sTag2">Close tag</param>
        /// <returns>List type format</returns>
        public static List<string> GetHtmlTags(string sHtml, string sTag1, string sTag2)
        {
            var result = new List<string>();

            // sTag11 is sTag1 cut at its first "]", so anything after that point in sTag1 is
            // optional: "[url]http" also splits on "[url]". Text before the first opener is
            // skipped. Each piece ends at the first sTag2, or at the next opener if there is none.
            // Example: "x[b]one[/b]y[b]two[/b]" with "[b]" and "[/b]" gives "one" and "two".
            var sTag11 = sTag1.Split(']')[0].Trim() + "]";

            var html = sHtml.Split(new[] { sTag1, sTag11 }, StringSplitOptions.None);

            for (int i = 1; i <= html.GetUpperBound(0); i++)
            {
                var newHtml = html[i].Split(new[] { sTag2 }, StringSplitOptions.None);

                result.Add(newHtml[0]);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// To convert from one base of the specified number of a hexadecimal Number
        /// </summary>
        /// <param name="value">Converted number</param>
        /// <param name="fromBase">Need to convert the number of binary (legitimate value should be between 2 and 36)</param>
        /// <param name="toBase">Converted into a number of binary (legitimate values 2-36)</param>
        /// <returns>Value in another binary after conversion</returns>
        public static string ConvertString(string value, int fromBase, int toBase)
        {
            // value must fit in Int32 in fromBase. Both conversions accept only bases 2, 8, 10 and
            // 16 and throw ArgumentException for any other. Example: "ff" from 16 to 2 gives
            // "11111111". Negative numbers come out as 32-bit two's complement in bases other than
            // 10.
            return Convert.ToString(Convert.ToInt32(value, fromBase), toBase);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Character string repeated a few times
        /// </summary>
        /// <param name="value">The character string</param>
        /// <param name="count">Repeat times</param>
        public static string RepeatString(string value, int count)
        {
            // "ab", 3 gives "ababab" and 0 gives "". A negative count makes the StringBuilder
            // capacity throw ArgumentOutOfRangeException.
            var builder = new StringBuilder(value.Length * count);

            for (int i = 0; i < count; i++)
            {
                builder.Append(value);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Text file write file
        /// </summary>
        /// <param name="path">Documents path</param>
        /// <param name="text">Text content</param>
        /// <param name="append">Whether appended or overwritten</param>
        /// <param name="encoding">Text encoding</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteText(string path, string text, bool append, Encoding encoding)
        {
            // Create truncates an existing file; Append opens at the end and creates the file if
            // it is missing. FileShare.Read lets other handles read while this one writes.
            using (var filestream = new FileStream(path, (append ? FileMode.Append : FileMode.Create), FileAccess.Write, FileShare.Read))
            {
                // StreamWriter writes the encoding's preamble only at position 0. With
                // Encoding.UTF8, a new or truncated file therefore starts with a BOM, and
                // appending to a non-empty file adds none mid-file.
                using (var streamwriter = new StreamWriter(filestream, encoding))
                {
                    streamwriter.Write(text);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteText(string path, string text, bool append)
        {
            WriteText(path, text, append, Encoding.UTF8);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteTextSafe(string path, string text, bool append)
        {
            try { WriteText(path, text, append); } catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteBytes(string path, byte[] data)
        {
            using (var filestream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                BinaryWriter binaryWriter = null;

                try
                {
                    // BinaryWriter writes a byte array verbatim; the encoding only affects
                    // strings. Create replaces any existing file, and null data throws.
                    binaryWriter = new BinaryWriter(filestream, Encoding.Default);

                    binaryWriter.Write(data);
                }
                finally
                {
                    if (binaryWriter != null)
                        binaryWriter.Close();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteBytesSafe(string path, byte[] data)
        {
            try { WriteBytes(path, data); } catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadText(string path, Encoding encoding)
        {
            string sReturns;

            // FileShare.Write allows another writer to keep the file open. The open fails with a
            // sharing violation while another handle holds the file with read access.
            using (var filestream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Write))
            {
                StreamReader streamReader = null;

                try
                {
                    // StreamReader still honours a byte order mark in the file, which overrides
                    // the encoding passed in.
                    streamReader = new StreamReader(filestream, encoding);

                    sReturns = streamReader.ReadToEnd();
                }
                finally
                {
                    if (streamReader != null)
                        streamReader.Close();
                }
            }

            return sReturns;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadText(string path)
        {
            return ReadText(path, Encoding.UTF8);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Forced memory cleanup GC
        /// </summary>
        public static void GCCollect()
        {
            // Forces a blocking collection of all generations.
            GC.Collect();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Converts the ID number to 8 bits (parent directory)
        /// </summary>
        /// <param name="Id">The specified id number</param>
        /// <param name="FileSep">Katalogtrennzeichen</param>
        /// <returns>Converted into directory string</returns>
        public static string IdPath(int Id, string FileSep)
        {
            // Zero-pads to eight digits and drops the last two, so one folder covers 100
            // consecutive IDs. Example: 1234 gives "00001234", then "000012" followed by FileSep.
            return Id.ToString("d8").Substring(0, 8 - 2) + FileSep;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the Directory name
        /// </summary>
        /// <param name="Path">Directory path</param>
        /// <param name="FileSep">Katalogtrennzeichen</param>
        /// <returns>Parent directory of the string</returns>
        public static string GetParentPath(string Path, string FileSep)
        {
            if (Path != null)
            {
                // A path equal to FileSep has no parent and yields null, while "" yields FileSep.
                // A separator only at position 0 also yields null: "\a" gives null, and "C:\a\b"
                // gives "C:\a".
                if (Path == FileSep)
                    return null;

                if (Path == "")
                    return FileSep;

                var Pos = Path.Trim().LastIndexOf(FileSep);

                if (Pos > 0)
                    return Path.Trim().Substring(0, Pos);
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetParentPath(string path)
        {
            return GetParentPath(path, "\\");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Splicing two paths of physical or virtual path
        /// </summary>
        /// <param name="prefix">(Network) prefix path</param>
        /// <param name="path">Path in the prefix</param>
        /// <returns>The string that spliced</returns>
        public static string CombinePath(string prefix, string path)
        {
            if (string.IsNullOrEmpty(prefix))
                return path;

            if (string.IsNullOrEmpty(path))
                return prefix;

            path = path.Trim();

            if (path == "")
                return prefix;

            prefix = prefix.Trim();

            // Only a doubled backslash at the join is collapsed, and no separator is added: "C:\a"
            // and "b" give "C:\ab". path is trimmed before its emptiness check; prefix is trimmed
            // only when both are present.
            return (prefix.EndsWith("\\") && path.StartsWith("\\") ? prefix + path.Substring(1) : prefix + path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Right to add a delimiter
        /// </summary>
        /// <param name="path">Directory</param>
        /// <param name="sep">Katalogtrennzeichen</param>
        /// <returns>String</returns>
        public static string GetPathOrUrl(string path, string sep)
        {
            // Only the last character is compared, so a separator longer than one character is
            // always appended.
            if (Strings.Right(path, 1) != sep)
                path += sep;

            return path;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the position of byte array
        /// </summary>
        /// <param name="beginIndex">Begin index</param>
        /// <param name="searchIn">Source file</param>
        /// <param name="searchFor">File type</param>
        public static int IndexOf(int beginIndex, byte[] searchIn, byte[] searchFor)
        {
            // A straightforward scan from beginIndex, with negatives treated as 0. Returns -1 when
            // searchFor is longer than what remains. An empty searchFor matches at the starting
            // position.
            for (int i = Math.Max(beginIndex, 0); i <= searchIn.Length - searchFor.Length; i++)
            {
                var j = 0;

                while (j < searchFor.Length && searchIn[i + j] == searchFor[j])
                    j++;

                if (j == searchFor.Length)
                    return i;
            }

            return -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the process ID according to the process name
        /// </summary>
        /// <param name="processName">Process name</param>
        /// <returns>Process ID</returns>
        public static Dictionary<int, object> GetProcessIds(string processName)
        {
            var returnValues = new Dictionary<int, object>();

            // The name is escaped for two layers. Backslash and single quote are escaped for the
            // WQL string literal, and [, % and _ are wrapped in brackets so LIKE treats them
            // literally. "[" must be handled first, or the brackets added for % and _ would be
            // escaped again. Example: "my_app" becomes my[_]app.
            var escapedName = (processName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'")
                .Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");

            // This is a substring match, so "note" also matches notepad.exe and any other name
            // containing it. A null or empty name gives LIKE '%%', which matches every process.
            var query = $"SELECT * FROM Win32_Process WHERE Name LIKE '%{escapedName}%'";

            // WMI answers only on Windows (Mono's System.Management throws), so elsewhere the same
            // match, ignoring case as LIKE does, runs over the process list.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                foreach (var p in Process.GetProcesses())
                {
                    try
                    {
                        // A program that Mono runs is named by its .exe, as Windows names it.
                        var cmdline = $"/proc/{p.Id}/cmdline";
                        var exe = File.Exists(cmdline) ? File.ReadAllText(cmdline).Split('\0').FirstOrDefault(a => a.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)) : null;
                        var name = exe != null ? Path.GetFileName(exe) : p.ProcessName;
                        if (name.IndexOf(processName ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0)
                            returnValues[p.Id] = null;
                    }
                    catch (Exception e) when (e is InvalidOperationException || e is IOException)
                    {
                        // The process ended after the list was taken.
                    }
                }
                return returnValues;
            }

            using (var searcher = new ManagementObjectSearcher(query))
            using (var results = searcher.Get())
            {
                foreach (ManagementObject obj in results)
                {
                    // The dictionary is used as a set of process IDs; its values are always null.
                    var procId = Convert.ToInt32(obj["ProcessId"]);

                    if (!returnValues.ContainsKey(procId))
                        returnValues.Add(procId, null);
                }
            }

            return returnValues;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Terminate a process
        /// </summary>
        /// <param name="processId">Process ID</param>
        public static void KillProcess(int processId)
        {
            // GetProcessById throws ArgumentException when no process has this ID, for example if
            // it has already exited. Kill returns without waiting for the process to end.
            using (var p = Process.GetProcessById(processId))
            {
                p.Kill();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Terminate a process
        /// </summary>
        /// <param name="processName">Process name</param>
        public static void KillProcess(string processName)
        {
            // Inherits the substring match of GetProcessIds, including the match-everything case
            // for a null or empty name. The first Kill that throws ends the loop, and the
            // remaining processes keep running.
            foreach (var targetProcId in GetProcessIds(processName).Keys)
            {
                KillProcess(targetProcId);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void KillProcess(Process process)
        {
            process.Kill();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the content of the specified file MD5 value
        /// </summary>
        /// <param name="fileName">Specify file name</param>
        /// <returns>Returns the hash value of the file obtained independent</returns>
        public static string MD5File(string fileName)
        {
            return HashFile(fileName, "md5");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the content of the specified file SHA1 value
        /// </summary>
        /// <param name="fileName">Specify file name</param>
        /// <returns>Returns the hash value of the file obtained independent</returns>
        public static string SHA1File(string fileName)
        {
            return HashFile(fileName, "sha1");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Computing hash / eigenvalue
        /// </summary>
        /// <param name="fileName">Specify file name</param>
        /// <param name="algName">An algorithm that returns a hash</param>
        private static string HashFile(string fileName, string algName)
        {
            // A missing file gives an empty string, not an exception.
            if (!File.Exists(fileName))
                return string.Empty;

            // Opened for reading alone, so a read-only file is hashed too.
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                var arrayBytHashValue = HashData(fs, algName);

                return ByteArrayToHexString(arrayBytHashValue);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Return specified file hash value (hash value) byte array
        /// </summary>
        /// <param name="stream">Byte stream</param>
        /// <param name="algName">An algorithm for calculating hash value / hash value</param>
        private static byte[] HashData(Stream stream, string algName)
        {
            byte[] arrayBytHashValue;

            // HashAlgorithm.Create resolves the name through CryptoConfig. "md5" and "sha1" give
            // 16- and 20-byte hashes, written as 32 and 40 uppercase hex digits.
            using (var hashAlgorithm = HashAlgorithm.Create(algName))
                arrayBytHashValue = hashAlgorithm.ComputeHash(stream);

            return arrayBytHashValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Convert a byte array into a hexadecimal string
        /// </summary>
        /// <param name="buf">An array of bytes</param>
        /// <returns>Hexadecimal string</returns>
        private static string ByteArrayToHexString(byte[] buf)
        {
            string returnStr = null;

            if (buf != null)
            {
                var sb = new StringBuilder();

                for (int i = 0; i < buf.Length; i++)
                    sb.Append(buf[i].ToString("X2"));

                returnStr = sb.ToString();
            }

            return returnStr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// To obtain file size
        /// </summary>
        /// <param name="FileName">File name</param>
        /// <returns>File size</returns>
        public static long GetFileSize(string FileName)
        {
            long FileSizes = 0;

            var fileinfo = new FileInfo(FileName);

            // A missing file gives 0, the same as an empty file.
            if (fileinfo.Exists)
                FileSizes = fileinfo.Length;

            return FileSizes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// The diagnostic output
        /// </summary>
        /// <param name="message">String</param>
        public static void Trace(string message)
        {
            // Debug.WriteLine is conditional on DEBUG, so nothing is written when this assembly is
            // built without it.
            Debug.WriteLine(message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDictionalValue(Dictionary<string, string> dict, string key)
        {
            string value;

            // A missing key gives the default value: null for strings, zero for numbers. A null
            // key throws ArgumentNullException.
            dict.TryGetValue(key, out value);

            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static V GetDictionalValue<V>(Dictionary<string, V> dict, string key)
        {
            V value;

            dict.TryGetValue(key, out value);

            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the current Mac address
        /// </summary>
        /// <returns>Mac address</returns>
        public static string GetLocalConnectionMacAddress()
        {
            return UtilPing.GetTargetConnectionMacAddress(null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Get all indivisual local network addresses
        /// </summary>
        /// <returns>이 시스템 모든 IP Addresses</returns>
        public static HashSet<string> GetLocalIpAddressList()
        {
            // Unicast addresses of every interface whose ID is a GUID, including loopback and IPv6
            // addresses, with duplicates merged.
            return new HashSet<string>(GetLocalNetworkInterfaceIpAddressList().Values.SelectMany(x => x.Item2).ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<Guid, Tuple<NetworkInterface, HashSet<string>>> GetLocalNetworkInterfaceIpAddressList()
        {
            var returnValues = new Dictionary<Guid, Tuple<NetworkInterface, HashSet<string>>>();

            var nisAll = NetworkInterface.GetAllNetworkInterfaces();

            foreach (var ni in nisAll)
            {
                var IPaddresList = new HashSet<string>();

                foreach (var item in ni.GetIPProperties().UnicastAddresses)
                {
                    IPaddresList.Add(item.Address.ToString());
                }

                Guid networkId;

                // Interfaces whose Id does not parse as a GUID are left out. A duplicate GUID
                // would make Add throw.
                if (Guid.TryParse(ni.Id, out networkId))
                    returnValues.Add(networkId, Tuple.Create(ni, IPaddresList));
            }

            return returnValues;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<Guid, Network> GetLocalNetworkList()
        {
            // ToDictionary throws ArgumentException if two networks share an ID.
            return NetworkListManager.GetNetworks(NetworkConnectivityLevels.All).ToDictionary(network => network.NetworkId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the current local ip address
        /// </summary>
        /// <returns>Current ip address</returns>
        public static string GetLocalIpAddress()
        {
            // HashSet order is unspecified, so which address comes first is not defined. Returns
            // null when there is none.
            return GetLocalIpAddressList().FirstOrDefault();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Give Os version
        /// </summary>
        /// <returns>Os version</returns>
        public static string GetOSVersion()
        {
            // Reports only the platform family, not the Windows version.
            switch (Environment.OSVersion.Platform)
            {
                case PlatformID.Win32S:
                    return "Win32S";

                case PlatformID.Win32Windows:
                    return "Win32Windows";

                case PlatformID.Win32NT:
                    return "Win32NT";

                case PlatformID.WinCE:
                    return "WinCE";

                default:
                    return "未知OS";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetAnotoAuToPixelX(int auX, int screenWidth)
        {
            // screenWidth * auX is evaluated in int before the conversion to double, so a product
            // beyond Int32.MaxValue wraps when overflow checking is off. The mapping is linear:
            // auX at half the grid width lands at half the screen width.
            return (int)Math.Round(screenWidth * auX / (double)AnotoConstants.AnotoAu_Global_GridWidth);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetAnotoAuToPixelY(int auY, int screenHeight)
        {
            return (int)Math.Round(screenHeight * auY / (double)AnotoConstants.AnotoAu_Global_GridHeight);
        }

        /// <summary>
        /// 지정한 구분자를 이용 문자열을 분할 처리하며 Empyt의 경우는 제외한다.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SplitString(string content, string[] separator, SplitStringCallback callback)
        {
            if (string.IsNullOrEmpty(content))
                return;

            var stringSplitOptions = StringSplitOptions.RemoveEmptyEntries;

            // Empty pieces are dropped. A null callback or empty content does nothing.
            if (callback != null)
            {
                var sourceStringList = content.Split(separator, stringSplitOptions);

                if (sourceStringList.Length > 0)
                {
                    foreach (var stringContent in sourceStringList)
                        callback(stringContent);
                }
            }
        }

        /// <summary>
        /// 지정한 구분자를 이용 문자열을 분할 처리한다.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SplitString(string content, string separator, int minCount, SplitStringCallback callback)
        {
            if (string.IsNullOrEmpty(content))
                return;

            var stringSplitOptions = StringSplitOptions.RemoveEmptyEntries;

            if (callback != null)
            {
                var sourceStringList = content.Split(new string[] { separator }, stringSplitOptions);

                // The callback runs only when at least minCount pieces remain; otherwise it does
                // not run at all. Example: "a,,b" with "," and minCount 3 yields two pieces and no
                // calls.
                if (sourceStringList.Length >= minCount)
                {
                    foreach (var stringContent in sourceStringList)
                        callback(stringContent);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 파일 이름 원본이 정상 또는 낡은 파일이면 반환 신규 작성
        /// </summary>
        public static string GetSafeFilename(string filename)
        {
            var dt = DateTime.Now.ToString("MMddHHmmssfff");
            var dot = 0;
            // Anything from "?" onward is cut first. Then "_" and a 13-digit MMddHHmmssfff stamp
            // go in before the last ".": "report.pdf?x=1" becomes "report_<stamp>.pdf". Without a
            // "." the stamp goes in front of the name. Two calls in the same millisecond produce
            // the same name.
            filename = filename.IndexOf("?") >= 0 ? filename.Substring(0, filename.IndexOf("?")) : filename;

            if (filename.LastIndexOf('.') != -1)
                dot = filename.LastIndexOf('.');

            return filename.Insert(dot, "_" + dt);
        }

        #region WMF to PNG

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool WmfToPng(Image srcWmfImage, string targetPngFile)
        {
            // The intermediate metafile path is the target path with its extension text swapped
            // for ".WMF". Any earlier file there is removed, so the existence check below shows
            // that this save wrote it.
            var strDraftWmfFile = targetPngFile.Replace(Path.GetExtension(targetPngFile), ".WMF");

            if (FileExists(strDraftWmfFile))
                DeleteFile(strDraftWmfFile);

            // Only an image whose RawFormat is WMF or EMF produces the intermediate file. Any
            // other image leaves nothing on disk, and the method returns false.
            if (srcWmfImage.RawFormat.Equals(ImageFormat.Wmf))
            {
                // GDI+ has no metafile encoder, and Image.Save falls back to the PNG encoder in
                // that case. This .WMF-named file therefore holds PNG data, which Image.FromFile
                // below recognises from its bytes rather than its name.
                srcWmfImage.Save(strDraftWmfFile, ImageFormat.Wmf);
            }
            else if (srcWmfImage.RawFormat.Equals(ImageFormat.Emf))
            {
                srcWmfImage.Save(strDraftWmfFile, ImageFormat.Emf);
            }

            if (FileExists(strDraftWmfFile))
            {
                try
                {
                    var imageSrc = Image.FromFile(strDraftWmfFile, true);

                    if (FileExists(targetPngFile))
                        DeleteFile(targetPngFile);

                    // For the same reason, saving with ImageFormat.Emf writes PNG data to
                    // targetPngFile.
                    imageSrc.Save(targetPngFile, ImageFormat.Emf);

                    // Image.FromFile keeps the file locked until the image is disposed, so Dispose
                    // has to come before the intermediate file is deleted.
                    imageSrc.Dispose();

                    if (FileExists(strDraftWmfFile))
                        DeleteFile(strDraftWmfFile);

                    return true;
                }
                catch { }
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool WmfToPng(string srcWmfFile, string targetPngFile)
        {
            if (FileExists(srcWmfFile))
            {
                try
                {
                    // srcWmfFile stays locked by Image.FromFile until the Dispose below.
                    var imageSrc = Image.FromFile(srcWmfFile, true);

                    if (FileExists(targetPngFile))
                        DeleteFile(targetPngFile);

                    // No EMF encoder exists, so Save falls back to PNG and the output is
                    // PNG-encoded.
                    imageSrc.Save(targetPngFile, ImageFormat.Emf);

                    imageSrc.Dispose();

                    return true;
                }
                catch { }
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool WmzToWmf(string srcWmzFile, string targetWmfFile)
        {
            // The extension check ignores case. The extracted file is expected at the same path
            // with ".WMF" in place of the extension; the rest of the path keeps its case, so it
            // is found on case-sensitive file systems too. true reflects only the extraction, so
            // a missing WMF or a failed copy still returns true.
            if (!srcWmzFile.ToUpper().EndsWith(".WMZ"))
                return false;

            var strWmfFile = Path.ChangeExtension(srcWmzFile, ".WMF");

            if (UtilZip.ExtractFile(srcWmzFile))
            {
                if (FileExists(strWmfFile))
                    FileCopySafe(strWmfFile, targetWmfFile, true);

                DeleteFile(strWmfFile);

                return true;
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool WmzToPng(string srcWmzFile, string targetPngFile)
        {
            if (!srcWmzFile.ToUpper().EndsWith(".WMZ"))
                return false;

            var strWmfFile = Path.ChangeExtension(srcWmzFile, ".WMF");

            if (UtilZip.ExtractFile(srcWmzFile))
            {
                // WmfToPng's result is not checked, so true reflects only the extraction.
                WmfToPng(strWmfFile, targetPngFile);

                DeleteFile(strWmfFile);

                return true;
            }

            return false;
        }

        #endregion WMF to PNG

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ConvertToDateTime(int timestamp)
        {
            // Seconds since the Unix epoch, with Kind Unspecified and no time-zone conversion.
            // Int32 spans about ±68 years (2^31 seconds) around the epoch.
            var start = new DateTime(1970, 1, 1);

            return start.AddSeconds(timestamp);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ConvertToTimestamp(DateTime value)
        {
            var diff = (value - ConvertToDateTime(0)).Ticks;

            // Floor rounds toward earlier times, so half a second before the epoch gives -1. The
            // Kind of value is ignored.
            return (int)Math.Floor((double)new TimeSpan(diff).TotalSeconds);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWindowsErrorReporting(bool isShowError)
        {
            // Writing under HKEY_LOCAL_MACHINE needs administrator rights; without them
            // CreateSubKey throws UnauthorizedAccessException.
            var systemConfigurationWindowsError = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\Windows Error Reporting");

            if (systemConfigurationWindowsError != null)
            {
                if (isShowError)
                {
                    systemConfigurationWindowsError.SetValue("DontShowUI", 0);
                    systemConfigurationWindowsError.SetValue("LoggingDisabled", 0);
                    systemConfigurationWindowsError.SetValue("ShowUI", 0);
                    systemConfigurationWindowsError.SetValue("Disabled", 0);
                }
                else
                {
                    systemConfigurationWindowsError.SetValue("DontShowUI", 1);
                    systemConfigurationWindowsError.SetValue("LoggingDisabled", 1);
                    systemConfigurationWindowsError.SetValue("ShowUI", 1);
                    systemConfigurationWindowsError.SetValue("Disabled", 1);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetOfficeViewerKey()
        {
            // SOFTWARE\Microsoft\Office\13.0\PowerPoint\Options\
            //  DesignTab :	dword		0 (OffScreen Rendering)
            UacHelpers.ProcessHelper.CreateUserRegistrySubKey(@"SOFTWARE", @"Microsoft");
            // Each level is created parent first, so every key exists by the time the value is
            // written under Options.
            UacHelpers.ProcessHelper.CreateUserRegistrySubKey(@"SOFTWARE\Microsoft", @"Office");
            UacHelpers.ProcessHelper.CreateUserRegistrySubKey(@"SOFTWARE\Microsoft\Office", "13.0");
            UacHelpers.ProcessHelper.CreateUserRegistrySubKey(@"SOFTWARE\Microsoft\Office\13.0", @"PowerPoint");
            UacHelpers.ProcessHelper.CreateUserRegistrySubKey(@"SOFTWARE\Microsoft\Office\13.0\PowerPoint", @"Options");
            UacHelpers.ProcessHelper.SetUserRegistryKeyValue(
                @"SOFTWARE\Microsoft\Office\13.0\PowerPoint\Options\",
                @"DesignTab", 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StreamCloseSafe(Stream stream)
        {
            // A null stream throws NullReferenceException, and that is swallowed too.
            try { stream.Close(); } catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Base64Encode(string plainText)
        {
            return Base64Encode(plainText, Encoding.UTF8);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Base64Encode(string plainText, Encoding encoding)
        {
            var plainTextBytes = encoding.GetBytes(plainText);

            return Convert.ToBase64String(plainTextBytes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Base64Decode(string base64Text)
        {
            return Base64Decode(base64Text, Encoding.UTF8);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Base64Decode(string base64Text, Encoding encoding)
        {
            // Malformed input throws FormatException. The bytes are decoded with the given
            // encoding, UTF-8 by default.
            var base64TextBytes = Convert.FromBase64String(base64Text);

            return encoding.GetString(base64TextBytes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Base64ToImage(string base64String, string destFileName)
        {
            using (var image = Base64ToImage(base64String))
            {
                if (image == null)
                    return false;

                // Save without a format uses the encoder for the image's own format, falling back
                // to PNG; the extension of destFileName does not choose the format. An existing
                // destination is removed first, and errors there are ignored.
                DeleteFileSafe(destFileName);

                // 파일 형식으로 저장
                image.Save(destFileName);

                return true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image Base64ToImage(string base64String)
        {
            // null or empty input returns null. Malformed Base64 throws FormatException, and bytes
            // that are not an image make Image.FromStream throw ArgumentException.
            if (string.IsNullOrEmpty(base64String))
                return null;

            var imageBytes = Convert.FromBase64String(base64String);

            // GDI+ reads from this stream for as long as the image exists, so the stream is not
            // disposed here.
            var ms = new MemoryStream(imageBytes, 0, imageBytes.Length);

            ms.Write(imageBytes, 0, imageBytes.Length);

            // image형식으로 반환
            var image = Image.FromStream(ms, true);

            return image;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ImageToBase64(Image image)
        {
            if (image == null)
                return null;

            return ImageToBase64(image, image.RawFormat);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ImageToBase64(Image image, ImageFormat format)
        {
            if (image == null)
                return null;

            using (MemoryStream ms = new MemoryStream())
            {
                // Convert Image to byte[]
                image.Save(ms, format);

                var imageBytes = ms.ToArray();

                // Convert byte[] to Base64 String
                return Convert.ToBase64String(imageBytes);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 원본 파일로 부터 이미지를 추출합니다.
        /// </summary>
        public static string ImageToBase64(string imageFileName)
        {
            if (string.IsNullOrEmpty(imageFileName))
                return null;

            return ImageToBase64(Image.FromFile(imageFileName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 원본 파일로 부터 이미지를 추출합니다.
        /// </summary>
        public static string ImageToBase64(string imageFileName, ImageFormat format)
        {
            if (string.IsNullOrEmpty(imageFileName))
                return null;

            return ImageToBase64(Image.FromFile(imageFileName), format);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets the folder of temporary Windows.
        /// </summary>
        public static string GetTempPath()
        {
            return Path.GetTempPath();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Returns the name of a uniquely created temporary file including the path of the folder on Windows.
        /// </summary>
        public static string GetTempFileName()
        {
            // Creates a zero-byte file on disk, which stays until it is deleted. Throws
            // IOException once the temp folder already holds 65535 such names.
            return Path.GetTempFileName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 지정한 포트가 현재 사용 중인지 확인합니다.
        /// </summary>
        public static bool IsSocketPortInUse(int port)
        {
            // Only TCP listeners count. UDP ports, and ports used only by established connections,
            // are not reported.
            return IPGlobalProperties.GetIPGlobalProperties()
                                     .GetActiveTcpListeners()
                                     .Any(listener => listener.Port == port);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 현재 Windows 운영체제가 Xp 버전인지 확인합니다.
        /// </summary>
        public static bool IsWindowsXp()
        {
            // Matches version 5.1 only; 64-bit XP reports 5.2 and is not matched.
            return Environment.OSVersion.Platform == PlatformID.Win32NT &&
                   Environment.OSVersion.Version.Major == 5 &&
                   Environment.OSVersion.Version.Minor == 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 현재 Windows 운영체제가 Xp 또는 그 이상의 버전인지 확인합니다.
        /// </summary>
        public static bool IsWindowsXpOrHigher()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT &&
                   Environment.OSVersion.Version.Major >= 5;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 현재 Windows 운영체제가 Vista 또는 그 이상의 버전인지 확인합니다.
        /// </summary>
        public static bool IsWindowsVistaOrHigher()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT &&
                   Environment.OSVersion.Version.Major >= 6;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 지정한 디렉터리에 쓰기 작업이 가능한지 확인합니다.
        /// </summary>
        /// <param name="directory">확인할 디렉터리</param>
        public static bool IsWriteable(string directory)
        {
            //현재 Windows 계정이 쓰기(Write) 가능한 계정인지 확인하기
            var testFile = Path.Combine(directory, "__test.log");

            // A file named __test.log already in the directory is deleted. Only
            // UnauthorizedAccessException and IOException mean "not writeable"; other exceptions,
            // such as those for an invalid path, propagate.
            try
            {
                if (FileExists(testFile))
                    DeleteFile(testFile);

                WriteText(testFile, "현재 디렉터리에 데이터를 쓰기 가능한지 테스트", false);

                if (FileExists(testFile))
                    DeleteFile(testFile);
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
            finally
            {
                if (FileExists(testFile))
                    DeleteFile(testFile);
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Color 값을 16진수 색상으로 변환합니다.
        /// </summary>
        public static string ConvertColor2Hex(System.Drawing.Color argcolor)
        {
            // Alpha is dropped: Color.FromArgb(255, 128, 0) gives "#FF8000".
            return $"#{argcolor.R.ToString("X2")}{argcolor.G.ToString("X2")}{argcolor.B.ToString("X2")}";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 16진수 색상을 Color 값으로 변환합니다.
        /// </summary>
        public static System.Drawing.Color ConvertHex2Color(string hexColor)
        {
            // Expects "#RRGGBB". The first character is skipped whatever it is, shorter strings
            // throw ArgumentOutOfRangeException, and alpha is always 255. "#FF8000" gives (255,
            // 128, 0).
            var r = int.Parse(hexColor.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
            var g = int.Parse(hexColor.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
            var b = int.Parse(hexColor.Substring(5, 2), System.Globalization.NumberStyles.HexNumber);
            return System.Drawing.Color.FromArgb(r, g, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenFileByDefault(string fullFileName)
        {
            using (var p = new Process())
            {
                // With UseShellExecute, the shell opens the file with its associated program and
                // resolves the bare name against WorkingDirectory. Disposing the Process only
                // releases its handle; the opened program keeps running.
                p.StartInfo.FileName = Path.GetFileName(fullFileName);

                p.StartInfo.WorkingDirectory = Path.GetDirectoryName(fullFileName);

                p.StartInfo.UseShellExecute = true;

                p.Start();
            }
        }
    }
}
