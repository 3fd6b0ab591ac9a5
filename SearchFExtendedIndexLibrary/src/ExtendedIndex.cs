/*
 * Keeps a dictionary of file and folder paths, each with a last-write time and a directory flag,
 * filled from the file system, from path-list files or from other libraries, and saves it as
 * gzip-compressed JSON. Saving writes a ".tmp" file beside the target and then swaps it in.
 * Loading goes through IndexCache, which copies a possibly remote index file into a per-user local
 * folder and refreshes that copy only when its size or UTC write time differs. Both load methods
 * hold IndexCache.SyncObject while reading, the same lock taken during a refresh, so the copy
 * cannot be swapped mid-read.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SearchFExtendedIndexLibrary
{
    /// <summary>
    /// One index entry. Path is filled only when an entry is loaded into the file-name dictionary;
    /// the other methods leave it null because the dictionary key already holds the path.
    /// </summary>
    public class ExtendedIndex
    {
        /// <summary>
        /// ファイルのパス
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 更新日時
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// ディレクトリかどうか
        /// </summary>
        public bool IsDirectory { get; set; }
    }

    /// <summary>
    /// Holds two dictionaries that are filled separately: the path-keyed one is changed by every
    /// method except the file-name loaders, which only touch the file-name dictionary.
    /// </summary>
    public class ExtendedIndexLibrary
    {
        // パスをキーにしたインデックス辞書
        public Dictionary<string, ExtendedIndex> ExtendedIndexes { get; set; } = new Dictionary<string, ExtendedIndex>();

        // ファイル名（ディレクトリ名）をキーにしたインデックス辞書
        public Dictionary<string, ExtendedIndex> OnFileNameExtendedIndexes { get; set; } = new Dictionary<string, ExtendedIndex>();

        /// <summary>
        /// ファイルの種類
        /// </summary>
        public static readonly string FILE_TYPE = "拡張インデックスファイル";

        /// <summary>
        /// [static]拡張インデックスファイルの拡張子
        /// </summary>
        public static readonly string INDEX_FILE_EXTENSION = ".searchix";


        /// <summary>
        /// 拡張インデックスファイルへ保存
        /// </summary>
        /// <param name="indexFile"></param>
        public void Save(string indexFile)
        {
            // The whole index is written to a side file first, so an exception during compression
            // or writing leaves any existing index file unchanged.
            string tmpIndexFile = indexFile + ".tmp";
            // The entire object is serialised, so both dictionaries end up in the file, not only
            // the path-keyed one.
            string jsonObject = JsonConvert.SerializeObject(this);
            using (var fileStream = new FileStream(tmpIndexFile, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                using (var gzip = new GZipStream(fileStream, CompressionLevel.Optimal))
                {
                    // UTF8Encoding(false) writes no byte order mark. The nested usings close the
                    // writer first, which flushes the gzip stream and its trailer before the file
                    // stream closes.
                    using (var streamWriter = new StreamWriter(gzip, new UTF8Encoding(false)))
                    {
                        streamWriter.Write(jsonObject);
                    }
                }
            }
            // File.Replace needs the destination to exist, so a first save falls back to a move;
            // passing null keeps no backup of the old file.
            if (File.Exists(indexFile))
            {
                File.Replace(tmpIndexFile, indexFile, null);
            }
            else
            {
                File.Move(tmpIndexFile, indexFile);
            }
        }

        /// <summary>
        /// 拡張インデックスファイルから読み込み
        /// </summary>
        /// <param name="indexFile"></param>
        public void Load(string indexFile)
        {
            // Only the path-keyed dictionary is cleared. If the file does not exist, the index
            // stays empty after this call.
            ExtendedIndexes.Clear();
            MergeFromFile(indexFile);
        }

        /// <summary>
        /// 追加マージ
        /// </summary>
        /// <param name="networkFile"></param>
        public void MergeFromFile(string networkFile)
        {
            if (!File.Exists(networkFile))
            {
                return;
            }

            // The data is read from the local cached copy returned here, not from networkFile
            // itself; this call may copy the file first.
            string indexFile = IndexCache.GetLocalCache(networkFile);

            // The cache file is read under the same lock as its update, so another thread cannot
            // replace it while it is open.
            lock (IndexCache.SyncObject)
            {
                using (var fileStream = new FileStream(indexFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (var gzip = new GZipStream(fileStream, CompressionMode.Decompress))
                using (var streamReader = new StreamReader(gzip, Encoding.UTF8))
                using (var jsonReader = new JsonTextReader(streamReader))
                {
                    var serializer = new JsonSerializer();

                    // JSONをExtendedIndexLibraryオブジェクトに読み込む
                    ExtendedIndexLibrary extendedIndexLibrary = serializer.Deserialize<ExtendedIndexLibrary>(jsonReader);

                    // ExtendedIndexesプロパティにアクセスして辞書を取得する
                    if (extendedIndexLibrary != null && extendedIndexLibrary.ExtendedIndexes != null)
                    {
                        // 取得した辞書を現在の辞書にマージする
                        foreach (var kvp in extendedIndexLibrary.ExtendedIndexes)
                        {
                            // Loaded entries overwrite existing keys whatever their UpdateTime,
                            // unlike Merge, which keeps the newer entry.
                            ExtendedIndexes[kvp.Key] = kvp.Value;
                        }
                    }
                }
            }
        }

        // --------------------
        //   ファイル名キー
        // --------------------

        /// <summary>
        /// ファイル名辞書の読み込み
        /// </summary>
        /// <param name="indexFile"></param>
        public void LoadOnFileNameExtendedIndexes(string indexFile)
        {
            // Only the file-name dictionary is cleared; ExtendedIndexes is left as it is.
            OnFileNameExtendedIndexes.Clear();
            MergeFromFileOnFileNameExtendedIndexes(indexFile);
        }

        /// <summary>
        /// ファイル名辞書の追加マージ
        /// </summary>
        /// <param name="networkFile"></param>
        public void MergeFromFileOnFileNameExtendedIndexes(string networkFile)
        {
            if (!File.Exists(networkFile))
            {
                return;
            }

            string indexFile = IndexCache.GetLocalCache(networkFile);

            // The cache file is read under the same lock as its update, so another thread cannot
            // replace it while it is open.
            lock (IndexCache.SyncObject)
            {
                using (var fileStream = new FileStream(indexFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (var gzip = new GZipStream(fileStream, CompressionMode.Decompress))
                using (var streamReader = new StreamReader(gzip, Encoding.UTF8))
                using (var jsonReader = new JsonTextReader(streamReader))
                {
                    var serializer = new JsonSerializer();

                    // JSONをExtendedIndexLibraryオブジェクトに読み込む
                    ExtendedIndexLibrary extendedIndexLibrary = serializer.Deserialize<ExtendedIndexLibrary>(jsonReader);

                    // ExtendedIndexesプロパティにアクセスして辞書を取得する
                    if (extendedIndexLibrary != null && extendedIndexLibrary.ExtendedIndexes != null)
                    {
                        // ファイルのみをファイル名キーの辞書に登録する
                        foreach (var kvp in extendedIndexLibrary.ExtendedIndexes)
                        {
                            // Folders are left out, so this dictionary only ever holds files.
                            if (kvp.Value.IsDirectory)
                            {
                                continue;
                            }
                            // The key is cut down to the bare name, so files with the same name in
                            // different folders collide and the later one wins, e.g. "C:\a\x.txt"
                            // and "D:\b\x.txt" both land under "x.txt".
                            string fileName = System.IO.Path.GetFileName (kvp.Key);
                            // The full path is copied into the entry because the shortened key no
                            // longer carries it.
                            kvp.Value.Path = kvp.Key;
                            OnFileNameExtendedIndexes[fileName] = kvp.Value;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// インデックスの指定
        /// </summary>
        /// <param name="path"></param>
        /// <param name="updateTime"></param>
        /// <param name="isDirectory"></param>
        public void SetIndex(string path, DateTime updateTime, bool isDirectory)
        {
            // Replaces any existing entry completely; Path is not set.
            ExtendedIndexes[path] = new ExtendedIndex { UpdateTime = updateTime, IsDirectory = isDirectory };
        }

        /// <summary>
        /// インデックス取得
        /// </summary>
        /// <param name="path"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool TryGetIndex(string path, out ExtendedIndex index)
        {
            return ExtendedIndexes.TryGetValue(path, out index);
        }

        /// <summary>
        /// インデックス削除
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool Remove(string path)
        {
            return ExtendedIndexes.Remove(path);
        }

        /// <summary>
        /// 全インデックスのクリア
        /// </summary>
        public void Clear ()
        {
            // Only the path-keyed dictionary is emptied; OnFileNameExtendedIndexes keeps its
            // entries.
            ExtendedIndexes.Clear ();
        }

        /// <summary>
        /// [プロパティ]インデックスの数。
        /// </summary>
        public int Count
        {
            get
            {
                // Counts path-keyed entries only, not the file-name dictionary.
                return ExtendedIndexes.Count;
            }
        }

        /// <summary>
        /// フォルダとその中身をインデックスに追加
        /// </summary>
        /// <param name="folderPath"></param>
        public void AddFolder(string folderPath)
        {
            // A missing folder is ignored without an error.
            if (!Directory.Exists(folderPath))
            {
                return;
            }

            AddFolderRecursive(folderPath);
        }

        /// <summary>
        /// [private]ファイル一覧をインデックスに追加
        /// </summary>
        /// <param name="folderPath"></param>
        private void AddFolderRecursive(string folderPath)
        {
            // An exception while listing a folder, such as denied access, stops work on that
            // folder and its remaining subfolders only. The folder's own entry and any files
            // already added stay in the index.
            try
            {
                // フォルダ自体の情報をExtendedIndexに追加
                ExtendedIndexes[folderPath] = new ExtendedIndex
                {
                    UpdateTime = Directory.GetLastWriteTime(folderPath),
                    IsDirectory = true
                };

                // ファイル一覧を追加
                foreach (string file in Directory.GetFiles(folderPath))
                {
                    try
                    {
                        // Entries are stored with local times (GetLastWriteTime), not UTC.
                        ExtendedIndexes[file] = new ExtendedIndex
                        {
                            UpdateTime = File.GetLastWriteTime(file),
                            IsDirectory = false
                        };
                    }
                    catch
                    {
                        // A file whose time cannot be read is skipped alone, and the rest of the
                        // folder is still indexed.
                        continue;
                    }
                }

                // サブフォルダの一覧を取得
                string[] subFolders = Directory.GetDirectories(folderPath);

                // サブフォルダの数が0なら終了
                if (subFolders.Length == 0)
                {
                    return;
                }

                // サブフォルダの中身を再帰的に探索してインデックスに追加
                foreach (string subFolder in subFolders)
                {
                    // Each subfolder is handled with its own try block, so a failure deep in the
                    // tree does not stop its sibling folders.
                    AddFolderRecursive(subFolder);
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// インデックスを別のインデックスとマージする
        /// </summary>
        /// <param name="other"></param>
        public void Merge(ExtendedIndexLibrary other)
        {
            // 他のインデックスをループして現在のインデックスにマージする
            foreach (KeyValuePair<string, ExtendedIndex> pair in other.ExtendedIndexes)
            {
                // 現在のインデックスに引数のインデックスのファイルが存在するかを確認
                if (ExtendedIndexes.TryGetValue(pair.Key, out ExtendedIndex currentIndex))
                {
                    // 存在する場合
                    if (pair.Value.UpdateTime > currentIndex.UpdateTime)
                    {
                        // pairの方が新しい場合は現在のインデックスに上書き
                        ExtendedIndexes[pair.Key] = pair.Value;
                    }
                    // currentIndexの方が新しい場合は何もしない
                }
                else
                {
                    // 存在しない場合はインデックスに追加
                    ExtendedIndexes[pair.Key] = pair.Value;
                }
            }
        }

        /// <summary>
        /// ファイルまたはフォルダを拡張インデックスリストに追加
        /// </summary>
        /// <param name="path"></param>
        /// <param name="pattern"></param>
        public void AddPath(string path, string pattern)
        {
            Regex regex = null;

            // An empty or whitespace-only pattern means no filter; a pattern that is not a valid
            // regular expression makes the Regex constructor throw.
            if (!string.IsNullOrWhiteSpace(pattern))
            {
                regex = new Regex(pattern);
            }

            AddPath(path, regex);
        }

        /// <summary>
        /// ファイルまたはフォルダを拡張インデックスリストに追加
        /// </summary>
        /// <param name="path"></param>
        /// <param name="regex"></param>
        public void AddPath(string path, Regex regex = null)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return;
            }

            // Trimming happens after the blank check, so list-file lines with surrounding spaces
            // still resolve to real paths and are stored under the trimmed key.
            path = path.Trim();

            // The filter is tested against the trimmed path, and a path that does not match is not
            // added at all.
            if (regex != null && !regex.IsMatch(path))
            {
                return;
            }

            // A file is checked first; FileInfo.Exists is false for a directory, so folders fall
            // through to the directory check.
            FileInfo fileInfo = new FileInfo(path);
            if (fileInfo.Exists)
            {
                ExtendedIndexes[path] = new ExtendedIndex { UpdateTime = fileInfo.LastWriteTime, IsDirectory = false };
                return;
            }

            DirectoryInfo directoryInfo = new DirectoryInfo(path);
            // A path that is neither an existing file nor a folder is skipped without error.
            // Folder contents are not added here, unlike AddFolder.
            if (directoryInfo.Exists)
            {
                ExtendedIndexes[path] = new ExtendedIndex { UpdateTime = directoryInfo.LastWriteTime, IsDirectory = true };
                return;
            }
        }

        /// <summary>
        /// パスのリストを含んだファイルから拡張インデックスリストに追加
        /// </summary>
        /// <param name="listFile"></param>
        /// <param name="pattern"></param>
        public void AddPathListFile(string listFile, string pattern)
        {
            Regex regex = null;

            if (!string.IsNullOrWhiteSpace(pattern))
            {
                regex = new Regex(pattern);
            }

            AddPathListFile(listFile, regex);
        }

        /// <summary>
        /// パスのリストを含んだファイルから拡張インデックスリストに追加
        /// </summary>
        /// <param name="listFile"></param>
        /// <param name="regex"></param>
        public void AddPathListFile(string listFile, Regex regex = null)
        {
            // A missing list file adds nothing.
            if (!File.Exists(listFile))
            {
                return;
            }

            // The whole list is read into memory before any path is added.
            string[] lines = File.ReadLines(listFile).ToArray();

            foreach (var line in lines)
            {
                // Each line is one path; blank lines are dropped by AddPath's own check.
                AddPath(line, regex);
            }
        }

        /// <summary>
        /// JSONとしてインデックスを保存する
        /// </summary>
        /// <param name="jsonFile"></param>
        public void SaveJson(string jsonFile)
        {
            // Writes indented, uncompressed JSON straight to the target without a temp file, so
            // this output is a different format from the one Save and Load use.
            string jsonObject = JsonConvert.SerializeObject(this, Formatting.Indented);
            File.WriteAllText(jsonFile, jsonObject, new UTF8Encoding(false));
        }
    }


    /// <summary>
    /// 操作対象は、ローカル端末のアプリケーション利用者別のパスです。
    /// ローカルのディレクトリにネットワークのファイルのキャッシュを
    /// 置くことで、読み込みを速くすることができます。
    /// </summary>
    internal static class IndexCache
    {
        /// <summary>
        /// Shared by the cache refresh and the two load methods in ExtendedIndexLibrary, so reads
        /// and replacements of a cache file never overlap.
        /// </summary>
        internal static readonly object SyncObject = new object();

        /// <summary>
        /// [static]
        /// ネットワーク上のファイルをローカル端末にキャッシュし、そのローカル端末のキャッシュパスを返します。
        /// </summary>
        /// <param name="networkFile"></param>
        /// <returns></returns>
        public static string GetLocalCache(string networkFile)
        {
            // Callers check for the file beforehand, but it can still vanish between that check
            // and this one, and then this throws.
            if (!File.Exists(networkFile))
            {
                throw new FileNotFoundException(networkFile);
            }

            // キャッシュの格納場所・アプリケーション利用者別
            // アクセス権に問題がなければ、自動的に作成されます。
            string cacheDir = Path.Combine(
              Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
              "SearchF", "IndexCache"
            );
            // CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(cacheDir);

            // The cache name is the base name, "_", the absolute hash of the lower-cased full
            // path, and the original extension. For example "\\srv\share\idx.searchix" becomes
            // "idx_<hash>.searchix", so same-named files from different folders get separate
            // copies, while paths differing only in case share one.
            string fileName = Path.GetFileNameWithoutExtension(networkFile) + "_" + Math.Abs(networkFile.ToLowerInvariant().GetHashCode()) + Path.GetExtension(networkFile);
            string localCachePath = Path.Combine(cacheDir, fileName);


            // (スレッドセーフ体制)
            lock (SyncObject)
            {
                // The lock covers only the refresh; the caller takes the lock again for reading,
                // so another thread could refresh the copy between the two.
                UpdateCache(networkFile, localCachePath);
            }

            // ※整合性の取れた、ローカルキャッシュパスを返却
            // ローカルアクセスが速いです。
            return localCachePath;
        }

        /// <summary>
        /// [private]LocalCacheの更新
        /// </summary>
        /// <param name="networkFile"></param>
        /// <param name="cacheFile"></param>
        private static void UpdateCache(string networkFile, string cacheFile)
        {
            FileInfo networkInfo = new FileInfo(networkFile);
            bool isNeedUpdate = true;

            // 同一ファイル判定
            if (File.Exists(cacheFile))
            {
                // (従来キャッシュファイル情報の取得)
                FileInfo cacheInfo = new FileInfo(cacheFile);
                // The copy counts as current only when both length and UTC write time match the
                // source; if either differs, it is copied again.
                isNeedUpdate = networkInfo.Length != cacheInfo.Length || networkInfo.LastWriteTimeUtc != cacheInfo.LastWriteTimeUtc;
            }

            // 必要なければ、更新は不要です。
            if (!isNeedUpdate)
            {
                return;
            }

            // 一時ファイルを作成
            string tempFile = cacheFile + ".tmp";
            if (File.Exists(tempFile))
            {
                // A leftover temp file from an earlier interrupted copy is removed first.
                File.Delete(tempFile);
            }
            File.Copy(networkFile, tempFile, true);
            // The source's write time is stamped onto the copy so the next comparison in this
            // method finds them equal.
            File.SetLastWriteTimeUtc(tempFile, networkInfo.LastWriteTimeUtc);

            // (従来ファイルの置き換え)
            if (File.Exists(cacheFile))
            {
                // Replace swaps the fresh copy in over the existing one; when no cache file exists
                // yet, it is moved into place instead.
                File.Replace(tempFile, cacheFile, null);
            }
            else
            {
                File.Move(tempFile, cacheFile);
            }
        }

    }
}
