/*
 * Helpers for the tests. TestFolder creates a uniquely named folder under the temp path and
 * resolves paths inside it. It writes and reads Shift_JIS files with set timestamps, builds
 * UpdateFile jobs from folder pairs, and deletes the whole tree on Dispose. Its static helpers run
 * built programs under mono, locate files beside FileListSync.exe, run WinForms code on an STA
 * thread, and pump messages until a condition holds. The assembly attribute runs the tests one at
 * a time, so tests that touch the shared Settings.xml, the log file or registry keys never
 * overlap.
 */
using FileListSync;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FileListSync.Tests
{
    /// <summary>A folder under the temp path that the test fills and that is removed afterwards.</summary>
    internal sealed class TestFolder : IDisposable
    {
        /// <summary>
        /// Fixed times a year apart, so New is later than Old in every comparison, and exact
        /// equality can be asserted after a round trip.
        /// </summary>
        public static readonly DateTime Old = new DateTime(2020, 1, 1, 12, 0, 0);
        public static readonly DateTime New = new DateTime(2021, 1, 1, 12, 0, 0);
        public static readonly Encoding ShiftJis = Encoding.GetEncoding("Shift_JIS");

        /// <summary>
        /// A GUID in N format (32 hex digits, no hyphens) keeps the roots of separate instances
        /// apart.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "FileListSyncTest_" + Guid.NewGuid().ToString("N"));

        public TestFolder()
        {
            Directory.CreateDirectory(Root);
        }

        /// <summary>
        /// Joins a relative path to Root; tests pass forward slashes, as in data/sub/a.txt.
        /// </summary>
        public string this[string relativePath] => Path.Combine(Root, relativePath);

        /// <summary>Writes a file (Shift_JIS) and sets its last write time.</summary>
        public string Write(string relativePath, string text, DateTime lastWriteTime)
        {
            string path = this[relativePath];
            // Missing parent folders are created first, so a nested path can be written in one
            // call.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text, ShiftJis);
            // The time is set after writing, because the write itself would otherwise leave the
            // current time.
            File.SetLastWriteTime(path, lastWriteTime);
            return path;
        }

        public string Read(string relativePath)
        {
            return File.ReadAllText(this[relativePath], ShiftJis);
        }

        /// <summary>A job with the given folder pairs (source, destination relative to Root).</summary>
        public UpdateFile Job(List<string> fileList, params string[] pairs)
        {
            // The job gets .txt as its extension, a blank list path and a blank exclusion setting;
            // the file list is the caller's own list object.
            UpdateFile updateFile = new UpdateFile { UpdateFileList = fileList, Extension = ".txt", UpdateFileListFilePath = "", ExclusionFileFolder = "" };
            // pairs alternates source and destination, so i steps by 2; an odd count throws at
            // pairs[i + 1].
            for (int i = 0; i < pairs.Length; i += 2)
            {
                // Only the destination is created; a test that needs the source folder must create
                // it, as SystemLogIsWrittenWhenEnabled does.
                Directory.CreateDirectory(this[pairs[i + 1]]);
                updateFile.UpdateFolderList.Add(new List<string> { this[pairs[i]], this[pairs[i + 1]] });
            }
            return updateFile;
        }

        public void Dispose()
        {
            foreach (string file in Directory.GetFiles(Root, "*", SearchOption.AllDirectories))
            {
                // Attributes are reset to Normal first, because Directory.Delete can refuse to
                // remove read-only files.
                File.SetAttributes(file, FileAttributes.Normal);
            }
            Directory.Delete(Root, true);
        }

        /// <summary>Starts a built program (FileListSync.exe, IndexFolder.exe) under mono, as a user does, and returns what it printed.</summary>
        public static string RunProgram(string exeName, params string[] args)
        {
            // Each argument is wrapped in double quotes, so a path with spaces, or an empty
            // string, reaches the program as a single argument.
            var arguments = new StringBuilder('"' + ProgramPath(exeName) + '"');
            foreach (string arg in args)
            {
                arguments.Append(" \"" + arg + '"');
            }
            var startInfo = new ProcessStartInfo("mono", arguments.ToString()) { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
            using (Process process = Process.Start(startInfo))
            {
                // Output is read to the end before waiting, which avoids a hang if the child fills
                // the redirected pipe.
                string output = process.StandardOutput.ReadToEnd();
                // Waits at most 120000 ms (two minutes); a timeout or a non-zero exit code fails
                // the test.
                Assert.True(process.WaitForExit(120000), exeName + " did not end");
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        /// <summary>A file beside the built FileListSync.exe.</summary>
        public static string ProgramPath(string fileName)
        {
            // The folder of the assembly that holds MainForm, which is where FileListSync.exe is
            // loaded from.
            return Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), fileName);
        }

        /// <summary>Runs the action on a thread of its own, as the window's UI thread, and rethrows what it throws.</summary>
        public static void RunOnUiThread(Action action)
        {
            Exception error = null;
            // Exceptions are caught on the new thread and stored, because xUnit only sees what the
            // test's own thread throws.
            var thread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            // WinForms windows and dialogs need a single-threaded apartment, and it must be set
            // before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Join blocks the test until the action, including any window it shows, has finished.
            thread.Join();
            if (error != null)
            {
                // The thrown exception keeps the original one as its InnerException.
                throw new Exception("UI thread failed", error);
            }
        }

        /// <summary>Pumps window messages until the condition holds (at most 60 s).</summary>
        public static bool PumpUntil(Func<bool> condition)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            // The condition is checked first, so a condition that already holds returns at once
            // without pumping.
            while (!condition())
            {
                if (stopwatch.Elapsed.TotalSeconds > 60)
                {
                    return false;
                }
                // DoEvents runs queued window messages and timer ticks on this thread, so work
                // posted back to the UI can finish; the 20 ms sleep keeps the loop from spinning.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
