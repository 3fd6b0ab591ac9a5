/*
 * Tests UpdateFile end to end against real files on disk. Most tests make a TestFolder and write
 * source and destination files stamped with TestFolder.New or TestFolder.Old. They then build a
 * job with folder.Job from a name list and source/destination folder pairs, set options and run
 * Update. Last, they check destination contents and the report lists.
 * GetUnifiedFileListFromUpdateFileListNot returns the listed names that were not updated, each
 * followed by a newline. Status merging is tested on in-memory dictionaries, and the settings file
 * on a save-then-load round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xunit;

namespace FileListSync.Tests
{
    public class UpdateFileTests
    {
        /// <summary>
        /// Passes a token that is never cancelled and a null second argument, so every test that
        /// ignores cancellation shares one call.
        /// </summary>
        private static void Run(UpdateFile updateFile)
        {
            updateFile.Update(default(CancellationToken), null);
        }

        [Fact]
        public void ExactMatchTakesTheWholeNameAndPartialMatchAPart()
        {
            using (var folder = new TestFolder())
            {
                folder.Write(@"src/a.txt", "a", TestFolder.New);
                folder.Write(@"src/report_2024.txt", "report", TestFolder.New);

                // With exact matching, "a" takes a.txt but "report" does not take report_2024.txt,
                // so report is the only name in the not-updated list.
                UpdateFile exact = folder.Job(new List<string> { "a", "report" }, "src", "exact");
                Run(exact);
                Assert.True(File.Exists(folder["exact/a.txt"]));
                Assert.False(File.Exists(folder["exact/report_2024.txt"]));
                Assert.Equal("report" + Environment.NewLine, exact.GetUnifiedFileListFromUpdateFileListNot());

                // Turning ExactMatch off lets "report" match part of report_2024.txt, so no name
                // is left unupdated and the list is the empty string.
                UpdateFile partial = folder.Job(new List<string> { "a", "report" }, "src", "partial");
                partial.ExactMatch = false;
                Run(partial);
                Assert.Equal("report", folder.Read("partial/report_2024.txt"));
                Assert.Equal("", partial.GetUnifiedFileListFromUpdateFileListNot());
            }
        }

        [Fact]
        public void DestinationSubfoldersAreUpdatedWhereTheFileIs()
        {
            using (var folder = new TestFolder())
            {
                folder.Write(@"src/a.txt", "new", TestFolder.New);
                // The only destination copy is older and sits in a subfolder, not at the dst root.
                folder.Write(@"dst/sub/a.txt", "old", TestFolder.Old);

                UpdateFile updateFile = folder.Job(new List<string> { "a" }, "src", "dst");
                updateFile.UpdateSubFolder = true;
                // With UpdateSubFolder set, the newer source replaces the file where it was found,
                // and no second copy appears at the root.
                Run(updateFile);

                Assert.Equal("new", folder.Read("dst/sub/a.txt"));
                Assert.False(File.Exists(folder["dst/a.txt"]));
            }
        }

        [Fact]
        public void FirstFolderPairDecidesUnlessLaterOverwrite()
        {
            using (var folder = new TestFolder())
            {
                folder.Write(@"src1/a.txt", "one", TestFolder.Old);
                folder.Write(@"src2/a.txt", "two", TestFolder.New);
                // Both pairs write to the same dst, and src1 holds the older of the two files.
                UpdateFile updateFile = folder.Job(new List<string> { "a" }, "src1", "dst", "src2", "dst");

                // With LaterOverwrite off, the first pair decides, even though src2's copy is
                // newer.
                Run(updateFile);
                Assert.Equal("one", folder.Read("dst/a.txt"));

                updateFile.LaterOverwrite = true;
                Run(updateFile);
                Assert.Equal("two", folder.Read("dst/a.txt"));
                // The second run records the copy as the source path and the destination path
                // joined by a tab.
                Assert.Contains(folder["src2/a.txt"] + "\t" + folder["dst/a.txt"], updateFile.GetUpdatedFileInfoList());
            }
        }

        [Fact]
        public void DateLimitLeavesLaterSourcesOut()
        {
            using (var folder = new TestFolder())
            {
                folder.Write(@"src/a.txt", "a", TestFolder.Old);
                folder.Write(@"src/b.txt", "b", TestFolder.New);
                UpdateFile updateFile = folder.Job(new List<string> { "a", "b" }, "src", "dst");
                updateFile.LimitUpdate = true;
                // As asserted below, a file stamped TestFolder.Old falls before this limit and one
                // stamped TestFolder.New after it. So only a is copied, and b is reported as not
                // updated.
                updateFile.UpdateLimitDateTime = new DateTime(2020, 6, 1);

                Run(updateFile);

                Assert.True(File.Exists(folder["dst/a.txt"]));
                Assert.False(File.Exists(folder["dst/b.txt"]));
                Assert.Equal("b" + Environment.NewLine, updateFile.GetUnifiedFileListFromUpdateFileListNot());
            }
        }

        [Fact]
        public void DeletesOldFilesThenUnlistedFiles()
        {
            using (var folder = new TestFolder())
            {
                Directory.CreateDirectory(folder["src"]);
                folder.Write(@"dst/a.txt", "a", TestFolder.Old);
                folder.Write(@"dst/unlisted.txt", "x", TestFolder.Old);
                // old.txt is given a last-access time 60 days back, past the 30-day StorageDate
                // set below.
                File.SetLastAccessTime(folder.Write(@"dst/old.txt", "x", TestFolder.Old), DateTime.Now.AddDays(-60));
                UpdateFile updateFile = folder.Job(new List<string> { "a" }, "src", "dst");
                updateFile.DeleteOldFile = true;
                updateFile.StorageDate = 30;

                // The first pass deletes only the aged file, because DeleteFileWithoutFileList is
                // still off and unlisted.txt is younger.
                Run(updateFile);
                Assert.False(File.Exists(folder["dst/old.txt"]));
                Assert.True(File.Exists(folder["dst/unlisted.txt"]));

                // The same job is run again with the unlisted-file option on. It removes names
                // outside the list but keeps the listed a.txt.
                updateFile.DeleteFileWithoutFileList = true;
                Run(updateFile);
                Assert.False(File.Exists(folder["dst/unlisted.txt"]));
                Assert.True(File.Exists(folder["dst/a.txt"]));
            }
        }

        [Fact]
        public void ExclusionFolderNamesAreNotUpdated()
        {
            using (var folder = new TestFolder())
            {
                folder.Write(@"src/a.txt", "a", TestFolder.New);
                folder.Write(@"src/b.txt", "b", TestFolder.New);
                // The mere presence of a.txt in the exclusion folder keeps a from being updated;
                // its empty content plays no part.
                folder.Write(@"exclusion/a.txt", "", TestFolder.Old);
                UpdateFile updateFile = folder.Job(new List<string> { "a", "b" }, "src", "dst");
                updateFile.ExclusionFileFolder = folder["exclusion"];

                Run(updateFile);

                Assert.False(File.Exists(folder["dst/a.txt"]));
                Assert.True(File.Exists(folder["dst/b.txt"]));
            }
        }

        [Fact]
        public void CancelledUpdateStopsBeforeCopying()
        {
            using (var folder = new TestFolder())
            {
                folder.Write(@"src/a.txt", "a", TestFolder.New);
                UpdateFile updateFile = folder.Job(new List<string> { "a" }, "src", "dst");

                // A token created already cancelled must make Update throw
                // OperationCanceledException or a subtype before any file reaches dst.
                Assert.ThrowsAny<OperationCanceledException>(() => updateFile.Update(new CancellationToken(true), null));
                Assert.False(File.Exists(folder["dst/a.txt"]));
            }
        }

        [Fact]
        public void StatusMergeRanksFailureOverSuccessOverNot()
        {
            // Each key pairs one existing status with one incoming status, so each rank comparison
            // is checked once.
            var unified = new Dictionary<string, UpdateStatus>
            {
                { "not", UpdateStatus.Not }, { "success", UpdateStatus.Success }, { "failure", UpdateStatus.Failure }
            };
            var list = new Dictionary<string, UpdateStatus>
            {
                { "not", UpdateStatus.Success }, { "success", UpdateStatus.Not }, { "failure", UpdateStatus.Success }, { "added", UpdateStatus.Not }
            };

            // Each key ends with the higher-ranked status of the two, Failure over Success over
            // Not. Keys found only in the incoming list, such as "added", are inserted as they
            // are.
            new UpdateFile().MargeStatusList(ref unified, list);

            Assert.Equal(UpdateStatus.Success, unified["not"]);
            Assert.Equal(UpdateStatus.Success, unified["success"]);
            Assert.Equal(UpdateStatus.Failure, unified["failure"]);
            Assert.Equal(UpdateStatus.Not, unified["added"]);

            // Resets one entry to Success, then merges Failure into it, to show that Failure also
            // outranks an existing Success.
            unified["success"] = UpdateStatus.Success;
            new UpdateFile().MargeStatusList(ref unified, new Dictionary<string, UpdateStatus> { { "success", UpdateStatus.Failure } });
            Assert.Equal(UpdateStatus.Failure, unified["success"]);
        }

        [Fact]
        public void JobFileSavesAndLoadsTheSettings()
        {
            using (var folder = new TestFolder())
            {
                UpdateFile updateFile = folder.Job(new List<string> { "a" }, "src", "dst");
                updateFile.ExactMatch = false;
                updateFile.StorageDate = 7;
                updateFile.LimitUpdate = true;
                updateFile.UpdateLimitDateTime = TestFolder.New;
                updateFile.ExtendedIndexFilePath = folder["index.searchix"];

                // Saves the settings to a job file and reads them back, so every property changed
                // above must survive the round trip.
                updateFile.Save(folder["job.udset"]);
                UpdateFile loaded = UpdateFile.Load(folder["job.udset"]);

                Assert.Equal(updateFile.UpdateFolderList, loaded.UpdateFolderList);
                Assert.Equal(new List<string> { "a" }, loaded.UpdateFileList);
                Assert.False(loaded.ExactMatch);
                Assert.Equal(7, loaded.StorageDate);
                Assert.True(loaded.LimitUpdate);
                Assert.Equal(TestFolder.New, loaded.UpdateLimitDateTime);
                Assert.Equal(updateFile.ExtendedIndexFilePath, loaded.ExtendedIndexFilePath);
                // Loading a path that does not exist still returns a job, with StorageDate 30.
                Assert.Equal(30, UpdateFile.Load(folder["missing.udset"]).StorageDate);
            }
        }

        [Fact]
        public void ExtendedIndexUpdateCopiesFromTheIndexedPath()
        {
            using (var folder = new TestFolder())
            {
                string file = folder.Write(@"src/deep/a.txt", "a", TestFolder.New);
                folder.Write(@"src/b.txt", "new b", TestFolder.New);
                // The destination b is half a second older than the source b, so a plain time
                // comparison would favour the source.
                folder.Write(@"dst/b.txt", "old b", TestFolder.New.AddMilliseconds(-500));

                // The library's example program makes the index, as a user does.
                string output = TestFolder.RunProgram("IndexFolder.exe", folder["src"], folder["index.searchix"]);
                // The program's output must hold its summary count and a line for the deep file:
                // its path, a tab and the write time in yyyy/MM/dd HH:mm:ss.
                Assert.Contains("件数: 4", output);
                Assert.Contains(file + "\t" + TestFolder.New.ToString("yyyy/MM/dd HH:mm:ss"), output);

                UpdateFile updateFile = folder.Job(new List<string> { "a", "b", "missing" }, "src", "dst");
                // Pointing the job at the index lets names be found at indexed paths below src,
                // not just at its top level.
                updateFile.ExtendedIndexFilePath = folder["index.searchix"];
                // Old-file deletion and the copy pass over a pair whose destination is blank.
                updateFile.DeleteOldFile = true;
                updateFile.UpdateFolderList.Add(new List<string> { folder["src"], "" });
                Run(updateFile);

                // a lives only in src/deep, yet it reaches dst through the index.
                Assert.Equal("a", folder.Read("dst/a.txt"));
                // As asserted, b keeps its old content in this run even though the source copy is
                // newer.
                Assert.Equal("old b", folder.Read("dst/b.txt"));
                // Only "missing" has no file anywhere, so it alone is reported as not updated.
                Assert.Equal("missing" + Environment.NewLine, updateFile.GetUnifiedFileListFromUpdateFileListNot());
            }
        }
    }
}
