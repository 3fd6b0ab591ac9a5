/*
 * Checks the extended index library from outside. The tests cover indexing a folder and reloading
 * the saved file, merging two indexes, filling an index from a list of paths, the dictionary keyed
 * by file name, re-reading a rewritten file, and JSON output. File-based tests work in a
 * TestFolder that is deleted afterwards; SaveFolderIndex builds the folder layout and index file
 * that two of them share.
 */
using Newtonsoft.Json.Linq;
using SearchFExtendedIndexLibrary;
using System;
using System.IO;
using Xunit;

namespace FileListSync.Tests
{
    public class ExtendedIndexLibraryTests
    {
        /// <summary>Indexes data/ (holding sub/a.txt) into data.searchix and returns the file's path.</summary>
        private static string SaveFolderIndex(TestFolder folder)
        {
            // The file gets the fixed Old time, so the reloaded UpdateTime can be compared for
            // exact equality.
            string file = folder.Write(@"data/sub/a.txt", "a", TestFolder.Old);
            var index = new ExtendedIndexLibrary();
            index.AddFolder(folder["data"]);
            index.Save(folder["data.searchix"]);
            return file;
        }

        [Fact]
        public void IndexedFolderIsSavedAndLoadedBack()
        {
            using (var folder = new TestFolder())
            {
                string file = SaveFolderIndex(folder);

                var loaded = new ExtendedIndexLibrary();
                loaded.Load(folder["data.searchix"]);

                // Three entries are expected from one file inside one nested folder; the asserts
                // below check the file and data/sub, which must be marked as a directory.
                Assert.Equal(3, loaded.Count);
                Assert.True(loaded.TryGetIndex(file, out ExtendedIndex entry));
                Assert.Equal(TestFolder.Old, entry.UpdateTime);
                Assert.False(entry.IsDirectory);
                Assert.True(loaded.TryGetIndex(folder["data/sub"], out entry));
                Assert.True(entry.IsDirectory);
            }
        }

        [Fact]
        public void MergeKeepsTheNewerEntry()
        {
            var index = new ExtendedIndexLibrary();
            // /p is newer in other and /q is newer in index, so the newer-wins rule is tested in
            // both directions; /r exists only in other and must be added.
            index.SetIndex("/p", TestFolder.Old, false);
            index.SetIndex("/q", TestFolder.New, false);
            var other = new ExtendedIndexLibrary();
            other.SetIndex("/p", TestFolder.New, false);
            other.SetIndex("/q", TestFolder.Old, false);
            other.SetIndex("/r", TestFolder.Old, true);

            index.Merge(other);

            Assert.Equal(3, index.Count);
            Assert.True(index.TryGetIndex("/p", out ExtendedIndex p));
            Assert.Equal(TestFolder.New, p.UpdateTime);
            Assert.True(index.TryGetIndex("/q", out ExtendedIndex q));
            Assert.Equal(TestFolder.New, q.UpdateTime);
        }

        [Fact]
        public void PathListFileKeepsExistingPathsThatMatchThePattern()
        {
            using (var folder = new TestFolder())
            {
                string text = folder.Write("a.txt", "a", TestFolder.Old);
                string log = folder.Write("b.log", "b", TestFolder.Old);
                // Each line tests one rule. A path padded with spaces should be trimmed and kept.
                // A .log path fails the pattern. A .txt path that doesn't exist and an empty line
                // should both be dropped. Only the first survives.
                File.WriteAllLines(folder["list.txt"], new[] { " " + text + " ", log, folder["missing.txt"], "" });
                var index = new ExtendedIndexLibrary();

                index.AddPathListFile(folder["list.txt"], @"\.txt$");

                Assert.Equal(1, index.Count);
                Assert.True(index.TryGetIndex(text, out _));
            }
        }

        [Fact]
        public void FileNameDictionaryHoldsFilesWithTheirPaths()
        {
            using (var folder = new TestFolder())
            {
                string file = SaveFolderIndex(folder);

                var loaded = new ExtendedIndexLibrary();
                loaded.LoadOnFileNameExtendedIndexes(folder["data.searchix"]);

                // Single: the dictionary keyed by file name holds a.txt, but neither of the
                // folders that are also in the index.
                Assert.Single(loaded.OnFileNameExtendedIndexes);
                Assert.Equal(file, loaded.OnFileNameExtendedIndexes["a.txt"].Path);
            }
        }

        [Fact]
        public void MergeFromFileReadsARewrittenFileAgain()
        {
            using (var folder = new TestFolder())
            {
                var index = new ExtendedIndexLibrary();
                index.SetIndex("/p", TestFolder.Old, false);
                index.Save(folder["data.searchix"]);
                var first = new ExtendedIndexLibrary();
                first.MergeFromFile(folder["data.searchix"]);
                Assert.Equal(1, first.Count);

                // The second save adds a path, so a count of 2 from a fresh library shows that the
                // rewritten content was read, not the first save's.
                index.SetIndex("/another/path", TestFolder.New, false);
                index.Save(folder["data.searchix"]);
                var second = new ExtendedIndexLibrary();
                second.MergeFromFile(folder["data.searchix"]);

                Assert.Equal(2, second.Count);
            }
        }

        [Fact]
        public void SaveJsonWritesIndentedJson()
        {
            using (var folder = new TestFolder())
            {
                var index = new ExtendedIndexLibrary();
                index.SetIndex("/p", TestFolder.Old, true);

                index.SaveJson(folder["data.json"]);

                string json = File.ReadAllText(folder["data.json"]);
                // The file must begin with a brace, a newline and a two-space indent before the
                // ExtendedIndexes key; entries are keyed by path and carry an IsDirectory flag.
                Assert.StartsWith("{" + Environment.NewLine + "  \"ExtendedIndexes\"", json);
                Assert.True((bool)JObject.Parse(json)["ExtendedIndexes"]["/p"]["IsDirectory"]);
            }
        }
    }
}
