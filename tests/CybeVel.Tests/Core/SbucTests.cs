/*
 * Tests SBUC's self-update against a temporary folder reached through a file URI: ReadUpdatefile
 * reads a version line and a package path, NewVersion compares a running version with it, and
 * RunEXE starts msiexec as found on PATH. The static constructor creates the folder and sets
 * AppOption.UpdateURI before any test runs. Dispose deletes the update file after each test. The
 * script in stubs writes its arguments to the file named by MSIEXEC_LOG, which is how the test
 * sees what the installer was given.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using CybeVel.CommonExt.Base;
using CybeVel.CommonExt.Utils;
using Xunit;

namespace CybeVel.Tests.Core
{
    // Self-update from a file:// update folder, installed through the msiexec stand-in (stubs/msiexec).
    public class SbucTests : IDisposable
    {
        // SBUC reads AppOption.UpdateURI once, when the class is first used, so one folder serves every test.
        private static readonly string UpdateDir = Path.Combine(Path.GetTempPath(), "cybevel-update-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Deleted in Dispose, so the missing-file test finds no update file whichever order the
        /// tests run in.
        /// </summary>
        private static readonly string UpdateFile = Path.Combine(UpdateDir, "update.txt");

        static SbucTests()
        {
            Directory.CreateDirectory(UpdateDir);
            // The trailing slash makes the URI denote the folder itself.
            AppOption.UpdateURI = new Uri(UpdateDir + "/").AbsoluteUri;
        }

        public void Dispose()
        {
            File.Delete(UpdateFile);
        }

        [Fact]
        public void ReadsTheUpdateFileAndRunsTheInstaller()
        {
            string package = Path.Combine(UpdateDir, "CybeVel Setup 2.1.msi");
            // The first line is the offered version and the second the package path; the space in
            // the file name checks that the path reaches the installer as one argument.
            File.WriteAllLines(UpdateFile, new[] { "2.1.0.0", package });
            string log = Path.Combine(UpdateDir, "msiexec.log");
            string stubs = FindStubs();
            string path = Environment.GetEnvironmentVariable("PATH");
            // With the stubs folder first on PATH, the msiexec that RunEXE starts resolves to the
            // script there.
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + path);
            Environment.SetEnvironmentVariable("MSIEXEC_LOG", log);
            try
            {
                string message = null;
                Assert.True(SBUC.ReadUpdatefile(ref message));
                Assert.Null(message);
                Assert.True(SBUC.NewVersion(new Version(2, 0)));
                Assert.False(SBUC.NewVersion(new Version(2, 1, 0, 0)));
                Assert.False(SBUC.NewVersion(new Version(3, 0)));
                Assert.True(SBUC.RunEXE());

                // RunEXE does not wait for the installer, so the test polls up to ten seconds (100
                // × 100 ms) for the log, then pauses so the script can finish writing it.
                for (int i = 0; i < 100 && !File.Exists(log); i++) { Thread.Sleep(100); }
                Thread.Sleep(200);
                Assert.Equal(new[] { "/i", package }, File.ReadAllLines(log));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Environment.SetEnvironmentVariable("MSIEXEC_LOG", null);
            }
        }

        [Fact]
        public void MissingUpdateFileThrows()
        {
            string message = null;
            // With no update file, reading the file URI fails with a WebException or a subclass of
            // it, and ReadUpdatefile lets it propagate.
            Assert.ThrowsAny<WebException>(() => SBUC.ReadUpdatefile(ref message));
        }

        // stubs/ of the checkout this file was compiled from (the build output may lie elsewhere).
        private static string FindStubs([CallerFilePath] string sourceFile = null)
        {
            // Walks up from the folder of the source file to the first ancestor holding
            // stubs/msiexec; reaching the root without one throws.
            for (var dir = new DirectoryInfo(Path.GetDirectoryName(sourceFile)); dir != null; dir = dir.Parent)
            {
                if (File.Exists(Path.Combine(dir.FullName, "stubs", "msiexec")))
                {
                    return Path.Combine(dir.FullName, "stubs");
                }
            }
            throw new InvalidOperationException("stubs/msiexec not found above " + sourceFile);
        }
    }
}
