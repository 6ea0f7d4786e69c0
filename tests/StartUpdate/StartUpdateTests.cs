using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.CSharp;
using Xunit;

namespace Tests.StartUpdate
{
    /// <summary>
    /// A copy of StartUpdate.exe in a temp app folder, started as a user starts it; the WeiKe.exe it launches
    /// there is a script that records its arguments.
    /// </summary>
    public class StartUpdateRun : IDisposable
    {
        public readonly string AppDir = Path.Combine(Path.GetTempPath(), "startupdate-" + Guid.NewGuid().ToString("N"));

        public StartUpdateRun()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(AppDir);
            foreach (string pattern in new[] { "*.dll", "*.so", "StartUpdate.exe", "Config.ini" })
                foreach (string f in Directory.GetFiles(bin, pattern))
                    File.Copy(f, Path.Combine(AppDir, Path.GetFileName(f)));
            WriteScript("WeiKe.exe", "printf '%s\\n' \"$@\" > \"$(dirname \"$0\")/weike-args.txt\"");
        }

        public void WriteScript(string name, string body)
        {
            string path = Path.Combine(AppDir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
        }

        public Process Launch(string arguments)
        {
            return Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDir, "StartUpdate.exe") + "\" " + arguments) { UseShellExecute = false });
        }

        public string[] Start(string arguments)
        {
            Assert.True(Launch(arguments).WaitForExit(60000), "StartUpdate.exe did not exit");
            return WaitFor("weike-args.txt") ? File.ReadAllLines(Path.Combine(AppDir, "weike-args.txt")) : null;
        }

        public bool WaitFor(string relative)
        {
            for (int i = 0; i < 50 && !File.Exists(Path.Combine(AppDir, relative)); i++)
                System.Threading.Thread.Sleep(100);
            return File.Exists(Path.Combine(AppDir, relative));
        }

        public string Read(string relative)
        {
            return File.ReadAllText(Path.Combine(AppDir, relative));
        }

        public void Dispose()
        {
            Directory.Delete(AppDir, true);
        }
    }

    public class StartUpdateTests : IClassFixture<StartUpdateTests.Upgraded>
    {
        /// <summary>
        /// One run with pending X.upgrade files and a data/upgrade.zip with subfolders, and two arguments.
        /// </summary>
        public class Upgraded : StartUpdateRun
        {
            public readonly string[] WeiKeArgs;

            public Upgraded()
            {
                File.WriteAllText(Path.Combine(AppDir, "a.txt"), "old");
                File.WriteAllText(Path.Combine(AppDir, "a.txt.upgrade"), "new");
                Directory.CreateDirectory(Path.Combine(AppDir, "lang"));
                File.WriteAllText(Path.Combine(AppDir, "lang", "b.ini.upgrade"), "b");
                File.WriteAllText(Path.Combine(AppDir, "empty.txt.upgrade"), "");

                string package = Path.Combine(AppDir, "package");
                Directory.CreateDirectory(Path.Combine(package, "sub", "deeper"));
                File.WriteAllText(Path.Combine(package, "z.txt"), "top");
                File.WriteAllText(Path.Combine(package, "sub", "deeper", "c.txt"), "deep");
                Directory.CreateDirectory(Path.Combine(AppDir, "data"));
                new FastZip().CreateZip(Path.Combine(AppDir, "data", "upgrade.zip"), package, true, null);
                Directory.Delete(package, true);

                WeiKeArgs = Start("one \"two words\"");
            }
        }

        private readonly Upgraded run;

        public StartUpdateTests(Upgraded run)
        {
            this.run = run;
        }

        [Fact]
        public void UpgradeFilesReplaceTheirTargetsInEveryFolder()
        {
            Assert.Equal("new", run.Read("a.txt"));
            Assert.Equal("b", run.Read(Path.Combine("lang", "b.ini")));
            Assert.False(File.Exists(Path.Combine(run.AppDir, "a.txt.upgrade")));
            // an empty .upgrade file is left alone
            Assert.True(File.Exists(Path.Combine(run.AppDir, "empty.txt.upgrade")));
            Assert.False(File.Exists(Path.Combine(run.AppDir, "empty.txt")));
        }

        [Fact]
        public void UpgradeZipIsCopiedIntoTheAppFolderWithSubfolders()
        {
            Assert.Equal("top", run.Read("z.txt"));
            Assert.Equal("deep", run.Read(Path.Combine("sub", "deeper", "c.txt")));
            Assert.False(File.Exists(Path.Combine(run.AppDir, "data", "upgrade.zip")));
            Assert.False(Directory.Exists(Path.Combine(run.AppDir, "data", "upgrade")));
        }

        [Fact]
        public void WeiKeIsStartedWithTheArgumentsGiven()
        {
            Assert.Equal(new[] { "one", "two words" }, run.WeiKeArgs);
        }
    }

    public class UpgradeSetupTests
    {
        [Fact]
        public void UpgradeZipWithSetupExeRunsTheSetupInsteadOfCopying()
        {
            using (var run = new StartUpdateRun())
            {
                string package = Path.Combine(run.AppDir, "package");
                Directory.CreateDirectory(package);
                File.WriteAllText(Path.Combine(package, "z.txt"), "top");
                var options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(package, "setup.exe") };
                CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(options,
                    "class Setup { static void Main() { System.IO.File.WriteAllText(\"setup-ran.txt\", \"\"); } }");
                Assert.Empty(compiled.Errors);
                Directory.CreateDirectory(Path.Combine(run.AppDir, "data"));
                new FastZip().CreateZip(Path.Combine(run.AppDir, "data", "upgrade.zip"), package, true, null);
                Directory.Delete(package, true);

                Assert.Null(run.Start("one"));
                Assert.True(run.WaitFor("setup-ran.txt"));
                Assert.False(File.Exists(Path.Combine(run.AppDir, "z.txt")));
                Assert.False(File.Exists(Path.Combine(run.AppDir, "data", "upgrade.zip")));
            }
        }
    }

    public class SingleInstanceTests
    {
        [Fact]
        public void ASecondStartUpdateStartsNothingWhileTheFirstRuns()
        {
            using (var run = new StartUpdateRun())
            {
                Process first = run.Launch("first");
                // the first has started WeiKe and waits some seconds before it exits
                Assert.True(run.WaitFor("weike-args.txt"));
                File.Delete(Path.Combine(run.AppDir, "weike-args.txt"));
                Process second = run.Launch("second");
                Assert.True(first.WaitForExit(60000));
                // the second one shows its warning and waits there
                Assert.False(second.WaitForExit(3000));
                second.Kill();
                Assert.False(File.Exists(Path.Combine(run.AppDir, "weike-args.txt")));
            }
        }
    }

    public class InstallWacomDriverTests
    {
        [Fact]
        public void InstallWacomDriverRunsTheDriverInstaller()
        {
            using (var run = new StartUpdateRun())
            {
                string installer = Path.Combine("driver", "CP210x_VCP_Windows", Environment.Is64BitOperatingSystem ? "CP210xVCPInstaller_x64.exe" : "CP210xVCPInstaller_x86.exe");
                run.WriteScript(installer, "echo \"$*\" > \"$(dirname \"$0\")/installer-args.txt\"");

                Assert.Equal(new[] { "installWacomDriver" }, run.Start("installWacomDriver"));
                Assert.Equal("/q /se /c\n", run.Read(Path.Combine("driver", "CP210x_VCP_Windows", "installer-args.txt")));
            }
        }
    }
}
