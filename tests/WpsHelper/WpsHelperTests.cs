using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests.WpsHelper
{
    public class WpsHelperTests
    {
        // Runs WpsHelper.exe from the output folder and returns what it wrote to its result file.
        static string Run(string resultFile, params string[] args)
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(WpsHelperTests).Assembly.Location), "WpsHelper.exe");
            string line = "\"" + exe + "\"";
            foreach (string arg in args)
                line += " \"" + arg + "\"";
            using (Process process = Process.Start(new ProcessStartInfo("mono", line) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
            return File.Exists(resultFile) ? File.ReadAllText(resultFile) : null;
        }

        [Fact]
        public void WithoutWpsTheChecksAnswerFalseAndConversionsReportNotInstalled()
        {
            // No COM here, so WPS is not installed; the result folder, with spaces, is created.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "result dir");
            string result = Path.Combine(dir, "out.txt");
            Assert.Equal("0:False", Run(result, "1", result));
            Assert.Equal("0:False", Run(result, "2", result));
            Assert.Matches("^0:1/.+", Run(result, "3", result, "in file.doc", Path.Combine(dir, "out.pdf")));
            Assert.Matches("^0:1/.+", Run(result, "4", result, "in file.ppt", Path.Combine(dir, "out.pdf")));
            Assert.False(File.Exists(Path.Combine(dir, "out.pdf")));
            Directory.Delete(Path.GetDirectoryName(dir), true);
        }

        [Fact]
        public void TooFewArgumentsGiveInvalidParameterOrNoFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string result = Path.Combine(dir, "out.txt");
            Assert.Equal("1:invalid parameter", Run(result, "3", result));
            Assert.Equal("1:invalid parameter", Run(result, "4", result, "in.ppt"));
            Directory.Delete(dir, true);
            Assert.Null(Run(result, "1"));
        }
    }
}
