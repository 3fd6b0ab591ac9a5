/*
 * Runs the built FileListSync.exe under mono with a job file, then checks the files it writes: the
 * copied destination, the report files named on the command line, and the system log. Each test
 * builds its folders and job with TestFolder, saves the job as job.udset and passes that path
 * first. TestFolder.RunProgram fails the test unless the process exits with 0 within two minutes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Xunit;

namespace FileListSync.Tests
{
    /// <summary>The unattended update, run as users run it: FileListSync.exe under mono with a job file.</summary>
    public class ProgramTests
    {
        [Fact]
        public void UnattendedUpdateWritesTheReports()
        {
            using (var folder = new TestFolder())
            {
                folder.Write(@"src/a.txt", "new", TestFolder.New);
                folder.Write(@"dst/a.txt", "old", TestFolder.Old);
                // The list names a, which is found in src, and missing, which is found nowhere.
                folder.Write("list.txt", "a\r\nmissing\r\n", TestFolder.New);
                UpdateFile job = folder.Job(new List<string>(), "src", "dst");
                job.UpdateFileListFilePath = folder["list.txt"];
                job.LimitUpdate = true;
                // The job limits updates to 2000-01-01 while the command line passes 2099/01/01 as
                // its sixth argument; the copy of the 2021-dated source is still expected.
                job.UpdateLimitDateTime = new DateTime(2000, 1, 1);
                job.Save(folder["job.udset"]);

                // Arguments after the job, in order: reports for unfound and failed destination
                // files, reports for unfound and failed list files, the date, and the report of
                // updated files.
                TestFolder.RunProgram("FileListSync.exe", folder["job.udset"], folder["notExist.txt"], folder["failure.txt"],
                    folder["listNotExist.txt"], folder["listFailure.txt"], "2099/01/01", folder["updated.txt"]);

                Assert.Equal("new", folder.Read("dst/a.txt"));
                // Reports list one name per line, and a report with nothing in it is still written
                // as an empty file.
                Assert.Equal("missing" + Environment.NewLine, folder.Read("listNotExist.txt"));
                Assert.Equal("", folder.Read("listFailure.txt"));
                Assert.Equal("", folder.Read("notExist.txt"));
                Assert.Equal("", folder.Read("failure.txt"));
                // Each copied file is reported as its source path, a tab, and its destination
                // path.
                Assert.Equal(folder["src/a.txt"] + "\t" + folder["dst/a.txt"] + Environment.NewLine, folder.Read("updated.txt"));
            }
        }

        [Fact]
        public void PlainIndexLimitsTheSourceToItsFiles()
        {
            using (var folder = new TestFolder())
            {
                folder.Write(@"src/a.txt", "a", TestFolder.New);
                folder.Write(@"src/b.txt", "b", TestFolder.New);
                folder.Write(@"src/sub/c.txt", "c", TestFolder.New);
                // Records: folder, file count, file names, subfolder count, subfolder names.
                string index = string.Join("\r\n", folder["src"], "1", "a.txt", "1", "sub", folder["src/sub"], "1", "c.txt", "0", "");
                // The index is a zip (.searchic) holding one Shift_JIS entry, files.searchi, in
                // the record layout above; it lists a.txt in src and c.txt in src/sub, but not
                // b.txt.
                using (ZipArchive zip = ZipFile.Open(folder["files.searchic"], ZipArchiveMode.Create))
                using (var writer = new StreamWriter(zip.CreateEntry("files.searchi").Open(), TestFolder.ShiftJis))
                {
                    writer.Write(index);
                }
                UpdateFile job = folder.Job(new List<string> { "a", "b", "c" }, "src", "dst");
                job.IndexFilePath = folder["files.searchic"];
                // With this flag only files listed in the index are taken from the source, so b
                // should be missing even though src/b.txt exists.
                job.UpdateSourceFolderIsOnlyIndexFile = true;
                // Old-file deletion passes over a pair whose destination is blank.
                job.DeleteOldFile = true;
                job.UpdateFolderList.Add(new List<string> { folder["src"], "" });
                job.Save(folder["job.udset"]);

                // The first two report paths are passed as empty strings; only the list report is
                // checked.
                TestFolder.RunProgram("FileListSync.exe", folder["job.udset"], "", "", folder["listNotExist.txt"]);

                Assert.True(File.Exists(folder["dst/a.txt"]));
                // c.txt from src/sub lands directly in dst, not in a subfolder.
                Assert.True(File.Exists(folder["dst/c.txt"]));
                Assert.False(File.Exists(folder["dst/b.txt"]));
                Assert.Equal("b" + Environment.NewLine, folder.Read("listNotExist.txt"));
            }
        }

        [Fact]
        public void SystemLogIsWrittenWhenEnabled()
        {
            // Both files sit beside the exe and are used by every run, so finally deletes them
            // even when an assert fails.
            string settingsFile = TestFolder.ProgramPath("Settings.xml");
            string logFile = TestFolder.ProgramPath("SystemLog.txt");
            using (var folder = new TestFolder())
            {
                try
                {
                    // A minimal settings file that only turns the system log on.
                    File.WriteAllText(settingsFile, "<?xml version=\"1.0\"?>\n<Settings>\n  <SystemLogEnabled>true</SystemLogEnabled>\n</Settings>\n");
                    File.Delete(logFile);
                    // src exists but holds nothing, so there is nothing to copy; the log must
                    // still record the start and the end.
                    Directory.CreateDirectory(folder["src"]);
                    folder.Job(new List<string> { "a" }, "src", "dst").Save(folder["job.udset"]);

                    TestFolder.RunProgram("FileListSync.exe", folder["job.udset"], folder["notExist.txt"]);

                    // The log is read as Shift_JIS, and each marker must follow a tab.
                    string log = File.ReadAllText(logFile, TestFolder.ShiftJis);
                    Assert.Contains("\t更新開始", log);
                    Assert.Contains("\t更新終了", log);
                }
                finally
                {
                    File.Delete(settingsFile);
                    File.Delete(logFile);
                }
            }
        }
    }
}
