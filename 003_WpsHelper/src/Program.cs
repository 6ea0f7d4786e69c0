/*
 * Runs as a command-line helper that performs one action chosen by args[0] and reports the outcome
 * to the file named by args[1]. Main dispatches on the command code and builds a reply of the form
 * code:payload. It passes the reply to Write, which creates the target folder if needed, writes
 * the file and echoes the text to the console. Install checks need only two arguments, while both
 * PDF conversions also read a source path from args[2] and a target path from args[3].
 */
using System;
using System.IO;
using TelleNia.Common;
using WpsHelper.WPS;

namespace WpsHelper
{
    class Program
    {
        /// <summary>
        /// Reply prefixes: 0 means the command ran, 1 means arguments were missing, and 99 means an
        /// exception was thrown. COMMAND_SEPRATOR joins the prefix to the payload.
        /// </summary>
        static string COMMAND_RESULT_SUCCESS = "0";
        static string COMMAND_RESULT_EXCEPTION = "99";
        static string COMMAND_INVALID_PARAMETER = "1";
        static string COMMAND_SEPRATOR = ":";


        static string COMMAND_TYPE_IS_WPS_V9_INSTALLED = "1";
        static string COMMAND_TYPE_IS_WPP_V9_INSTALLED = "2";

        static string COMMAND_TYPE_WPS_TO_PDF = "3";
        static string COMMAND_TYPE_WPP_TO_PDF = "4";

        static void Main(string[] args)
        {
            // With fewer than two arguments there is no output path, so the program exits without
            // writing any reply.
            if (args == null || args.Length < 2)
                return;
            for (int i = 0; i < args.Length; i++)
            {
                Console.WriteLine($"args[{i}] = {args[i]}");
            }

            //api type
            string commandType = args[0];
            //out file name
            string outFileName = args[1];

            // An unrecognised command code leaves this empty, so an empty reply file is still
            // written.
            string outData = string.Empty;

            try
            {
                if (commandType == COMMAND_TYPE_IS_WPS_V9_INSTALLED)
                {
                    //是否安装了WPS V9
                    var ret = WpsUtils.IsWpsV9Installed();
                    outData = COMMAND_RESULT_SUCCESS + COMMAND_SEPRATOR + ret;
                }
                else if (commandType == COMMAND_TYPE_IS_WPP_V9_INSTALLED)
                {
                    //是否安装了WPP WPS presentation V9
                    var ret = WppUtils.IsWppV9Installed();
                    outData = COMMAND_RESULT_SUCCESS + COMMAND_SEPRATOR + ret;
                }
                else if (commandType == COMMAND_TYPE_WPS_TO_PDF)
                {
                    if (args.Length < 4)
                    {
                        outData = COMMAND_INVALID_PARAMETER + COMMAND_SEPRATOR + "invalid parameter";
                    }
                    else
                    {
                        //wps2pdf
                        string srcFileName = args[2];
                        string targetFileName = args[3];
                        var ret = WpsUtils.WpsToPdf(srcFileName, targetFileName);
                        outData = COMMAND_RESULT_SUCCESS + COMMAND_SEPRATOR + ret.Status + "/" + ret.Message;
                    }
                }
                else if (commandType == COMMAND_TYPE_WPP_TO_PDF)
                {
                    if (args.Length < 4)
                    {
                        outData = COMMAND_INVALID_PARAMETER + COMMAND_SEPRATOR + "invalid parameter";
                    }
                    else
                    {
                        //WPP2PDF
                        string srcFileName = args[2];
                        string targetFileName = args[3];
                        var ret = WppUtils.WppToPdf(srcFileName, targetFileName);
                        // Prefix 0 only says the call returned, and the conversion outcome is in
                        // Status. For example, when the application is missing WppToPdf reports
                        // status 1, so the reply is 0:1/ followed by the localized message.
                        outData = COMMAND_RESULT_SUCCESS + COMMAND_SEPRATOR + ret.Status + "/" + ret.Message;
                    }
                }
            }
            catch (Exception err)
            {
                // err.ToString() includes the stack trace, so the payload after 99: can span
                // several lines.
                outData = COMMAND_RESULT_EXCEPTION + COMMAND_SEPRATOR + err.ToString();
            }
            Write(outFileName, outData);
        }

        private static void Write(string fileName, string message)
        {
            var dir1 = string.Empty;
            try
            {
                // GetDirectoryName can throw on a malformed path. A failure leaves dir1 empty, so
                // folder creation is skipped and the write itself deals with the path.
                dir1 = Path.GetDirectoryName(fileName);
            }
            catch (Exception)
            {
            }
            // A bare file name gives an empty directory, which refers to the working directory, so
            // no folder is created.
            if (!string.IsNullOrEmpty(dir1))
            {
                Utils.CreateFolderIfNotExistSafe(dir1);
            }

            Utils.WriteTextSafe(fileName, message, false);
            Console.Write(message);
        }


        public static void Write(string fileName, string format, params object[] args)
        {
            string con;
            try
            {
                // Formatting happens only when arguments are passed, so Write(f, "{0}") writes the
                // literal text {0}. A format error also falls back to the raw text.
                if (args != null && args.Length > 0)
                    con = string.Format(format, args);
                else
                    con = format;
            }
            catch
            {
                con = format;
            }
            Write(fileName, con);
        }

    }
}
