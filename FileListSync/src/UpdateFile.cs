/*
 * Holds a folder-sync setting that is saved to and loaded from XML, and runs the sync it
 * describes: files named in a plain-text list are found under source folders and copied into
 * destination folders when the source is newer. Update chooses one of three paths: a walk over the
 * list using an extended index, a single pass over an index file, or UpdateNormal, which handles
 * each source and destination pair in turn through the index file, a recursive folder walk, or
 * both. Every path fills private dictionaries that map target names to list names or destination
 * paths and give each a Not, Success or Failure status. UpdateFileAndSetStatus, or the loop body
 * in the extended-index path, does the copy and sets the status. InitializeList resets the
 * per-pair dictionaries, and MargeList folds them into run-wide unified ones, which later pairs
 * consult so that an entry already handled is not copied again unless LaterOverwrite is set.
 */
using SearchFExtendedIndexLibrary;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace FileListSync
{
    /// <summary>
    /// フォルダを比較して更新させるファイル
    /// 設定をファイルに保存できるようにXMLSerializeを
    /// 指定したクラス
    /// </summary>
    [Serializable]
    public class UpdateFile
    {
        /// <summary>更新ファイルの拡張子。</summary>
        public static readonly string FILE_EXTENSION = ".udset";

        /// <summary>更新ファイルのSHELLに登録する名前。</summary>
        public static readonly string FILE_TYPE = "FileListSync.Settings";

        /// <summary>更新ファイルのSHELLの説明欄。</summary>
        public static readonly string FILE_DESCRIPTION = "更新設定ファイル";

        // タイムスタンプ比較時の許容誤差（10,000,000 ticks = 1秒）
        private const long DefaultToleranceTicks = TimeSpan.TicksPerSecond;

        /// <summary>ファイルリストから作った更新対象のファイル名のリスト</summary>
        // キー:拡張子付きのファイル名。値:ファイルリストのファイル名
        [NonSerialized]
        private Dictionary<string, string> _updateFileNameList = new Dictionary<string, string>();
        /// <summary>更新先のファイルのフルパスのリスト</summary>
        // キー:更新先のファイル名(拡張子付き)。値:更新先のファイルのフルパス
        [NonSerialized]
        private Dictionary<string, string> _updateFileFullNameList = new Dictionary<string, string>();
        /// <summary>更新ステータスのリスト</summary>
        /// <remarks>
        /// <para>キー:ファイルリストのファイル名。値:更新状況。</para>
        /// </remarks>
        [NonSerialized]
        private Dictionary<string, UpdateStatus> _updateFileNameStatus = new Dictionary<string, UpdateStatus>();
        /// <summary>更新ステータスのリスト</summary>
        /// <remarks>
        /// <para>キー:更新先のファイルのフルパス。値:更新状況。</para>
        /// </remarks>
        [NonSerialized]
        private Dictionary<string, UpdateStatus> _updateFileFullNameStatus = new Dictionary<string, UpdateStatus>();
        /// <summary>更新ステータスを統合したリスト</summary>
        /// <remarks>
        /// キー:ファイルリストのファイル名。値:更新状況。
        /// </remarks>
        [NonSerialized]
        private Dictionary<string, UpdateStatus> _updateUnifiedFileNameStatus = new Dictionary<string, UpdateStatus>();
        /// <summary>更新ステータスを統合したリスト</summary>
        /// <remarks>
        /// キー:更新先のファイルのフルパス。値:更新状況。
        /// </remarks>
        [NonSerialized]
        private Dictionary<string, UpdateStatus> _updateUnifiedFileFullNameStatus = new Dictionary<string, UpdateStatus>();
        /// <summary>更新対象のファイル名のリスト(拡張子を除く)</summary>
        private List<string> _updateFileList = new List<string>();
        /// <summary>
        /// List-file names with Extension appended, minus excluded names. It is rebuilt by
        /// SetUpdateFileWithExtensionList and decides which destination files are kept as targets
        /// in exact-match mode when UpdateAll is off.
        /// </summary>
        private List<string> _updateFileWithExtensionList = new List<string>();
        /// <summary>
        /// Bare file names, without folders, taken from the top level of ExclusionFileFolder. A
        /// name here is never added to the name-based target list or the with-extension list.
        /// </summary>
        private List<string> _exclusionFileList = new List<string>();
        /// <summary>更新先フォルダのリスト</summary>
        ///<remarks>内側のString型Listは更新元フォルダと更新先フォルダのペア</remarks>
        private List<List<string>> _updateFolderList = new List<List<string>>();
        /// <summary>
        /// Each entry is "source full path&lt;TAB&gt;destination full path" for a copy made in the
        /// current run. As a set, it holds the same pair once even if the file is copied again into
        /// the same destination.
        /// </summary>
        private HashSet<string> _updatedFileInfoList = new HashSet<string>();

        /// <summary>
        /// The default is exact file-name matching; when this is false, UpdatePartMatch does
        /// substring matching instead.
        /// </summary>
        private bool _exactMatch = true;
        /// <summary>
        /// When true in exact-match mode, every file already in a destination folder becomes an
        /// update target, whether or not it is in the file list.
        /// </summary>
        private bool _updateAll = false;
        /// <summary>
        /// When true, an entry that already has a Success or Failure status is compared again, and
        /// it is overwritten if the source is newer.
        /// </summary>
        private bool _laterOverwrite = false;
        /// <summary>
        /// Controls recursion into destination subfolders while targets are collected, and it turns
        /// off the fast paths in Update. Source folders are walked recursively either way.
        /// </summary>
        private bool _updateSubFolder = false;
        private bool _changeReadOnly = false;
        /// <summary>
        /// When true, UpdateNormal skips the folder walk and relies on the index file alone, and
        /// Update may take the index-only fast path.
        /// </summary>
        private bool _updateSourceFolderIsOnlyIndexFile = false;
        private bool _updateAccessTime = false;
        /// <summary>
        /// The age test behind the two delete flags uses last access time, not last write time, so
        /// WriteUpdateAccessTime holds back deletion of files it touches.
        /// </summary>
        private bool _deleteOldFile = false;
        private bool _deleteOldFileFromSubFolder = false;
        // Defaultを30に
        private int _storageDate = 30;
        /// <summary>
        /// In exact-match mode with UpdateAll off, this deletes top-level destination files that
        /// are not in the list, whatever their age; DeleteFileWithoutFileListFromSubFolder does the
        /// same inside subfolders.
        /// </summary>
        private bool _deleteFileWithoutFileList = false;
        private bool _deleteFileWithoutFileListFromSubFolder = false;
        /// <summary>
        /// 除外ファイルフォルダ
        /// </summary>
        /// <remarks>
        /// XMLのシリアライズが可能
        /// </remarks>
        public string ExclusionFileFolder { get; set; }
        /// <summary>
        /// When true, only source versions written before UpdateLimitDateTime may be copied, and an
        /// entry counts as Success only if its destination ends up dated before that limit.
        /// </summary>
        private bool _limitUpdate = false;
        /// <summary>
        /// 更新限界日時。
        /// </summary>
        private DateTime _updateLimitDateTime = DateTime.Now;

        /// <summary>設定ファイルを保存したアプリケーションのバージョン</summary>
        public string ProductVersion { get; set; }

        /// <summary>更新元フォルダと更新先フォルダのペアのリスト</summary>
        public List<List<string>> UpdateFolderList
        {
            get { return _updateFolderList; }
            // Each inner list must have at least two strings: index 0 is the source folder and
            // index 1 is the destination. Both may hold environment variables, which are expanded
            // when used.
            set { _updateFolderList = value; }
        }

        /// <summary>ファイルリストファイルのパス</summary>
        public string UpdateFileListFilePath { get; set; }

        /// <summary>更新対象のファイル名のリスト</summary>
        public List<string> UpdateFileList
        {
            get { return _updateFileList; }
            // Holds list names without Extension. SetUpdateFileListFromFileListFile replaces the
            // list, and callers skip empty strings in it.
            set { _updateFileList = value; }
        }

        /// <summary>ファイルリストのファイル名に付ける拡張子</summary>
        public string Extension { get; set; }

        /// <summary>すべてのファイルを更新するかどうか</summary>
        public bool UpdateAll
        {
            get { return _updateAll; }
            set { _updateAll = value; }
        }

        /// <summary>完全一致で検索するかどうか</summary>
        public bool ExactMatch
        {
            get { return _exactMatch; }
            set { _exactMatch = value; }
        }

        /// <summary>更新済みのファイルも新しいもので上書きするかどうか</summary>
        public bool LaterOverwrite
        {
            get { return _laterOverwrite; }
            set { _laterOverwrite = value; }
        }

        /// <summary>更新先のサブフォルダも対象にするかどうか</summary>
        public bool UpdateSubFolder
        {
            get { return _updateSubFolder; }
            set { _updateSubFolder = value; }
        }

        /// <summary>更新したファイルを読み取り専用にするかどうか</summary>
        public bool ChangeReadOnly
        {
            get { return _changeReadOnly; }
            set { _changeReadOnly = value; }
        }

        /// <summary>インデックスファイルのパス</summary>
        public string IndexFilePath { get; set; }

        /// <summary>拡張インデックスファイルのパス</summary>
        public string ExtendedIndexFilePath { get; set; }

        /// <summary>更新元をインデックスファイルのみで探すかどうか</summary>
        public bool UpdateSourceFolderIsOnlyIndexFile
        {
            get { return _updateSourceFolderIsOnlyIndexFile; }
            set { _updateSourceFolderIsOnlyIndexFile = value; }
        }

        /// <summary>更新したファイルのアクセス日時を更新するかどうか</summary>
        public bool UpdateAccessTime
        {
            get { return _updateAccessTime; }
            set { _updateAccessTime = value; }
        }

        /// <summary>保存日数を過ぎたファイルを削除するかどうか</summary>
        public bool DeleteOldFile
        {
            get { return _deleteOldFile; }
            set { _deleteOldFile = value; }
        }

        /// <summary>サブフォルダの保存日数を過ぎたファイルを削除するかどうか</summary>
        public bool DeleteOldFileFromSubFolder
        {
            get { return _deleteOldFileFromSubFolder; }
            set { _deleteOldFileFromSubFolder = value; }
        }

        /// <summary>保存日数</summary>
        public int StorageDate
        {
            get { return _storageDate; }
            set { _storageDate = value; }
        }

        /// <summary>ファイルリストにないファイルを削除するかどうか</summary>
        public bool DeleteFileWithoutFileList
        {
            get { return _deleteFileWithoutFileList; }
            set { _deleteFileWithoutFileList = value; }
        }

        /// <summary>サブフォルダのファイルリストにないファイルを削除するかどうか</summary>
        public bool DeleteFileWithoutFileListFromSubFolder
        {
            get { return _deleteFileWithoutFileListFromSubFolder; }
            set { _deleteFileWithoutFileListFromSubFolder = value; }
        }

        /// <summary>更新限界日時で更新を制限するかどうか</summary>
        public bool LimitUpdate
        {
            get { return _limitUpdate; }
            set { _limitUpdate = value; }
        }

        /// <summary>更新限界日時</summary>
        public DateTime UpdateLimitDateTime
        {
            get { return _updateLimitDateTime; }
            set { _updateLimitDateTime = value; }
        }

        // XmlSerializerでobjectをシリアル化ファイルに変換するには、
        // そのクラスにデフォルトコンストラクタがないといけない。
        // 逆に言うと、他にコンストラクタがあってもシリアル化は可能。

        /// <summary>
        /// 更新設定ファイルからのオブジェクトの復元を行う
        /// </summary>
        /// <param name="path">設定ファイルのパス</param>
        /// <returns>復元されたオブジェクト</returns>
        public static UpdateFile Load(string path)
        {
            //ファイルが存在しないときは、新しいインスタンスを作成
            if (!File.Exists(path))
            {
                // A missing file yields a fresh object with the field defaults (exact match on,
                // 30-day storage, all other flags off) instead of an error.
                return new UpdateFile();
            }

            //XmlSerializerオブジェクトを作成
            XmlSerializer serializer = new XmlSerializer(typeof(UpdateFile));
            UpdateFile us;

            // Errors from opening the file or from malformed XML are not caught here and reach the
            // caller.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                // The object is built through the public properties, so private state such as the
                // status dictionaries starts from its initializers, never from the file.
                us = (UpdateFile)serializer.Deserialize(fs);
            }

            return us;
        }

        /// <summary>
        /// UpdateFileオブジェクトをファイルに保存する
        /// </summary>
        /// <param name="path">保存先のファイルのパス</param>
        public void Save(string path)
        {
            // 保存でバージョンも更新しておく
            ProductVersion = Application.ProductVersion;

            //XmlSerializerオブジェクトを作成
            XmlSerializer serializer = new XmlSerializer(typeof(UpdateFile));

            //書き込むファイルを開く
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                //シリアル化して書き込む
                serializer.Serialize(fs, this);
            }
        }

        /// <summary>ファイルのリストを初期化する</summary>
        public void InitializeList()
        {
            // Only the per-pair maps are reset; the unified maps are kept, so UpdateNormal calls
            // this once per folder pair while the unified results build up across pairs.
            _updateFileNameList = new Dictionary<string, string>();
            _updateFileFullNameList = new Dictionary<string, string>();
            _updateFileNameStatus = new Dictionary<string, UpdateStatus>();
            _updateFileFullNameStatus = new Dictionary<string, UpdateStatus>();
        }

        /// <summary>統合したファイルのリストを初期化する</summary>
        public void InitializeUnifiedList()
        {
            // Called once at the start of each run, so unified statuses from an earlier run do not
            // stop copies in this one.
            _updateUnifiedFileNameStatus = new Dictionary<string, UpdateStatus>();
            _updateUnifiedFileFullNameStatus = new Dictionary<string, UpdateStatus>();
        }

        /// <summary>更新したファイル情報のリストを初期化する</summary>
        public void InitializeUpdatedFileInfoList()
        {
            // Reset with the unified maps so that GetUpdatedFileInfoList reports only the current
            // run.
            _updatedFileInfoList = new HashSet<string>();
        }

        /// <summary>
        /// 統合したファイルのリストをマージする
        /// </summary>
        public void MargeList()
        {
            // Must run after each pair's statuses are final. In UpdateNormal that means after
            // CopySuccessStatusList, so success copied onto full-path keys is merged too.
            MargeStatusList(ref _updateUnifiedFileNameStatus, _updateFileNameStatus);
            MargeStatusList(ref _updateUnifiedFileFullNameStatus, _updateFileFullNameStatus);
        }

        /// <summary>
        /// 統合したリストと指定したリストのファイルのステータスをマージする
        /// 統合したリストのファイルのステータスの優先度は、次のとおり。
        /// Failure > Success > Not
        /// </summary>
        /// <param name="unifiedList">統合したステータスのリスト</param>
        /// <param name="list">マージしたいステータスのリスト</param>
        public void MargeStatusList(ref Dictionary<string, UpdateStatus> unifiedList, Dictionary<string, UpdateStatus> list)
        {
            // A key seen for the first time is added as it is; for known keys the existing unified
            // status decides whether the new one replaces it.
            foreach (KeyValuePair<string, UpdateStatus> pair in list)
            {
                if (unifiedList.ContainsKey(pair.Key))
                {
                    switch (unifiedList[pair.Key])
                    {
                        // Failure is sticky: a later Success or Not for the same key leaves the
                        // unified entry at Failure.
                        case UpdateStatus.Failure:
                            break;
                        case UpdateStatus.Not:
                            // A unified Not takes any new value. For example, Not followed by
                            // Success gives Success, and Not followed by Not stays Not.
                            unifiedList[pair.Key] = pair.Value;
                            break;
                        case UpdateStatus.Success:
                            // A unified Success is only downgraded by a Failure; a later Not keeps
                            // Success. So Success then Not then Failure ends as Failure.
                            if (pair.Value == UpdateStatus.Failure)
                            {
                                unifiedList[pair.Key] = pair.Value;
                            }
                            break;

                    }
                }
                else
                {
                    unifiedList.Add(pair.Key, pair.Value);
                }
            }
        }

        /// <summary>
        /// ファイルリストのファイル名のステータスと更新先のフルパスのステータスの
        /// どちらかで更新が成功している場合に、
        /// 両方のディクショナリ(_updateFileNameStatus _updateFileFullNameStatus)で
        /// ファイルの更新の成功状態にしておく。
        /// </summary>
        /// <param name="destFolder">更新先のフォルダ</param>
        public void CopySuccessStatusList(string destFolder)
        {
            // Keeps the two per-pair views in step. A list entry is made Success when the
            // destination file found for it by name succeeded, and then every Success list entry
            // marks destFolder plus its name as Success in the full-path map.
            foreach (string fileName in UpdateFileList)
            {
                if (fileName != "")
                {
                    string fileNameWithExtension = fileName + Extension;

                    // The full-name map only holds names found while scanning the destination, so
                    // a list name found only through the name-based map skips this step.
                    if (_updateFileFullNameList.ContainsKey(fileNameWithExtension))
                    {
                        string updateFileFullName = _updateFileFullNameList[fileNameWithExtension];
                        // An entry in the full-path map is created here if missing. The path is
                        // built from destFolder directly, so for a file found in a subfolder it
                        // may differ from the path stored in _updateFileFullNameList.
                        if (_updateFileFullNameStatus.ContainsKey(updateFileFullName)
                            && _updateFileFullNameStatus[updateFileFullName] == UpdateStatus.Success)
                        {
                            _updateFileNameStatus[fileName] = UpdateStatus.Success;
                        }
                    }

                    if (_updateFileNameStatus.ContainsKey(fileName) &&
                        _updateFileNameStatus[fileName] == UpdateStatus.Success)
                    {
                        string destFile = Path.Combine(destFolder, fileNameWithExtension);
                        if (_updateFileFullNameStatus.ContainsKey(destFile))
                        {
                            _updateFileFullNameStatus[destFile] = UpdateStatus.Success;
                        }
                        else
                        {
                            _updateFileFullNameStatus.Add(destFile, UpdateStatus.Success);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ファイルリストファイルから更新対象リストを作る
        /// </summary>
        public void SetUpdateFileListFromFileListFile()
        {
            // Only the empty string returns early, and the existing UpdateFileList is then kept.
            if (UpdateFileListFilePath == "")
            {
                return;
            }

            // The old list is dropped before reading. Lines are added as read, so duplicates stay
            // and only fully empty lines are skipped; a line holding just spaces is kept.
            UpdateFileList = new List<string>();
            // The list file is decoded as Shift_JIS, so it must be written in that encoding for
            // non-ASCII names to match.
            using (StreamReader sr =
                new StreamReader(UpdateFileListFilePath, Encoding.GetEncoding("Shift_JIS")))
            {
                string line = "";
                while ((line = sr.ReadLine()) != null)
                {
                    if (line != "")
                    {
                        UpdateFileList.Add(line);
                    }
                }
            }
        }

        /// <summary>更新先フォルダから指定した保存日数を過ぎたファイルを削除する</summary>
        /// <param name="path">削除するフォルダ</param>
        public void DeleteOldFileFromFolder(string path)
        {
            // Only the top level of the folder is checked, with no recursion, and every old file
            // is deleted whether or not it is a sync target.
            foreach (string file in Directory.GetFiles(path))
            {
                // 保存日数以上たっている場合の削除
                if ((DateTime.Now - File.GetLastAccessTime(file)).TotalDays > StorageDate)
                {
                    // 読み取り専用ファイルでも消せるようにする
                    new FileInfo(file).IsReadOnly = false;
                    // The read-only flag is cleared first because deleting a read-only file
                    // throws. Any error here is not caught and stops the calling run.
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// 更新先フォルダから次の条件に合うファイルのリストを作る
        /// </summary>
        /// <remarks>
        /// <para>指定した保存日数を過ぎたファイルは削除するかどうかで設定で選べる</para>
        /// <para>拡張子を含むファイル名をキー、更新先のファイルのフルパスを値にしたリストと
        /// フルパスをキー、ファイルのステータスを値にしたリストを作る</para>
        /// </remarks>
        /// <param name="path">更新先フォルダ</param>
        /// <param name="deleteOldFile">保存日数を過ぎたファイルを削除するかどうか</param>
        public void SetUpdateFileListFromUpdateDestFolderAndDeleteOldFile(string path, bool deleteOldFile)
        {
            // UpdateAll mode: each destination file, under its name with extension, becomes a
            // target whose replacement is the path where it was found. The first path seen for a
            // name is kept, and the top level is scanned before subfolders.
            foreach (string file in Directory.GetFiles(path))
            {
                string fileName = Path.GetFileName(file);
                // Keys are bare names, so two files with the same name in different subfolders
                // cannot both be targets; the later one falls to the else branch.
                if (!_updateFileFullNameList.ContainsKey(fileName))
                {
                    _updateFileFullNameList.Add(fileName, file);
                    _updateFileFullNameStatus.Add(file, UpdateStatus.Not);
                }
                else
                {
                    // The age check runs only for names already recorded, so the first file found
                    // under each name stays a target whatever its age.
                    if (deleteOldFile)
                    {
                        // 保存日数以上たっている場合の削除
                        if ((DateTime.Now - File.GetLastAccessTime(file)).TotalDays > StorageDate)
                        {
                            // 読み取り専用ファイルでも消せるようにする
                            new FileInfo(file).IsReadOnly = false;
                            File.Delete(file);
                        }
                    }
                }
            }

            // Recursion passes the subfolder flag rather than deleteOldFile, so the top level
            // follows DeleteOldFile and every deeper level follows DeleteOldFileFromSubFolder.
            if (UpdateSubFolder)
            {
                foreach (string directory in Directory.GetDirectories(path))
                {
                    // サブフォルダにDeleteOldFileFromSubFolderを適用しないといけないので
                    SetUpdateFileListFromUpdateDestFolderAndDeleteOldFile(directory, DeleteOldFileFromSubFolder);
                }
            }
        }

        /// <summary>
        /// 更新先フォルダからファイルリストにあるファイルのリストを作る (完全検索一致ケース用)
        /// </summary>
        /// <remarks>
        /// <para>指定した保存日数を過ぎたファイルやファイルリストにないファイルは削除するかどうかで設定で選べる</para>
        /// </remarks>
        /// <param name="path">更新先フォルダ</param>
        /// <param name="deleteOldFile">古いファイルを削除するかどうか</param>
        /// <param name="deleteFileWithoutFileList">ファイル指定の一覧にないファイルを削除するかどうか</param>
        private void SetUpdateFileListFromUpdateDestFolderWithFileListAndDeleteFile(
            string path, bool deleteOldFile, bool deleteFileWithoutFileList)
        {
            // Exact-match mode without UpdateAll: only destination files whose names are in the
            // with-extension list become targets, and each keeps the path where it was first
            // found.
            foreach (string file in Directory.GetFiles(path))
            {
                string fileName = Path.GetFileName(file);
                // List.Contains compares ordinally, so a name that differs only in letter case
                // counts as not in the list and may be deleted below.
                if (_updateFileWithExtensionList.Contains(fileName))
                {
                    if (!_updateFileFullNameList.ContainsKey(fileName))
                    {
                        _updateFileFullNameList.Add(fileName, file);
                        _updateFileFullNameStatus.Add(file, UpdateStatus.Not);
                    }
                }
                else
                {
                    // The non-short-circuit | evaluates both flags. The combined test below means
                    // that deleteFileWithoutFileList alone deletes every non-listed file, and
                    // deleteOldFile alone deletes only non-listed files older than StorageDate
                    // days.
                    if (deleteOldFile | deleteFileWithoutFileList)
                    {
                        // 保存日数以上たっている場合の削除か
                        // ファイル指定の一覧にない場合は削除する設定にしている場合
                        if ((DateTime.Now - File.GetLastAccessTime(file)).TotalDays > StorageDate | deleteFileWithoutFileList)
                        {
                            // 読み取り専用ファイルでも消せるようにする
                            new FileInfo(file).IsReadOnly = false;
                            File.Delete(file);
                        }
                    }
                }
            }

            // Subfolders take both subfolder flags, so the top level may keep unlisted files while
            // deeper levels delete them, or the other way round.
            if (UpdateSubFolder)
            {
                foreach (string directory in Directory.GetDirectories(path))
                {
                    // サブフォルダにDeleteOldFileFromSubFolderとDeleteFileWithoutFileListFromSubFolderを適用しないといけないので
                    SetUpdateFileListFromUpdateDestFolderWithFileListAndDeleteFile(
                        directory, DeleteOldFileFromSubFolder, DeleteFileWithoutFileListFromSubFolder);
                }
            }
        }

        /// <summary>ファイルリストのファイルを指定した条件で更新先フォルダから探すためのリストを作る</summary>
        /// <remarks>ファイル名に拡張子を付けたものをキー、ファイルリストのファイル名を値にして作成</remarks>
        public void SetUpdateFileListFromUpdateFileList()
        {
            // Builds the name-based targets. With Extension ".txt", the list name "report" gives
            // the key "report.txt" mapped to "report", and its status is keyed by "report".
            foreach (string fileName in UpdateFileList)
            {
                if (fileName != "")
                {
                    string fileNameWithExtension = fileName + Extension;
                    // A name is skipped if excluded, if already found in a destination scan (it is
                    // then updated through the full-path map), or if it is already a key. A list
                    // holding the same name twice therefore gets one entry.
                    if (!_exclusionFileList.Contains(fileNameWithExtension)
                        && !_updateFileFullNameList.ContainsKey(fileNameWithExtension)
                        && !_updateFileNameList.ContainsKey(fileNameWithExtension))
                    {
                        _updateFileNameList.Add(fileNameWithExtension, fileName);
                        _updateFileNameStatus.Add(fileName, UpdateStatus.Not);
                    }
                }
            }
        }

        /// <summary>ファイルリストのファイルを指定した条件で更新先フォルダから探すために拡張子付のファイルリストを作る</summary>
        public void SetUpdateFileWithExtensionList()
        {
            // Rebuilt from scratch each time, so changes to UpdateFileList or the exclusions since
            // the last call take effect.
            _updateFileWithExtensionList = new List<string>();
            foreach (string fileName in UpdateFileList)
            {
                if (fileName != "")
                {
                    string fileNameWithExtension = fileName + Extension;
                    if (!_exclusionFileList.Contains(fileNameWithExtension))
                    {
                        _updateFileWithExtensionList.Add(fileNameWithExtension);
                    }
                }
            }
        }

        /// <summary>
        /// 除外ファイルリストを指定した除外ファイルのフォルダのファイル一覧から作る
        /// </summary>
        /// <param name="path">除外ファイルフォルダ</param>
        public void SetExclusionFileList(string path)
        {
            // The list is reset on every call, so an empty path or a folder that does not exist
            // leaves no exclusions. Only files at the top level of the folder count.
            _exclusionFileList = new List<string>();
            if (path != "")
            {
                if (Directory.Exists(path))
                {
                    foreach (string file in Directory.GetFiles(path))
                    {
                        _exclusionFileList.Add(Path.GetFileName(file));
                    }
                }
            }
        }

        /// <summary>
        /// 更新先フォルダを作る
        /// </summary>
        /// <returns>更新先フォルダが作れない場合False</returns>
        public bool CreateUpdateDestFolder()
        {
            // Every pair's destination is expanded and created if missing. The loop stops at the
            // first failure, leaving folders made for earlier pairs in place.
            foreach (List<string> updateFolder in UpdateFolderList)
            {
                string updateDestFolderName = Environment.ExpandEnvironmentVariables(updateFolder[1]);
                if (updateDestFolderName != "")
                {
                    try
                    {
                        if (!Directory.Exists(updateDestFolderName))
                        {
                            Directory.CreateDirectory(updateDestFolderName);
                        }
                    }
                    catch (Exception)
                    {
                        // The failure is reported with a message box and the exception detail is
                        // dropped, so this must run where a UI thread can show dialogs.
                        MessageBox.Show(updateDestFolderName + "を作成できません。",
                            Application.ProductName);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 更新先のファイル一覧で未更新(NOT)のリスト。
        /// </summary>
        public string GetFileListFromUpdateDestFolderNot()
        {
            // These getters join the keys whose status equals the one asked for, one per line. An
            // empty string means no entry has that status, which UpdateNormal uses to decide on
            // the folder walk.
            return GetUpdateStatusList(_updateFileFullNameStatus, UpdateStatus.Not);
        }

        /// <summary>
        /// 更新先のファイル一覧で失敗(FAILURE)のリスト。
        /// </summary>
        public string GetFileListFromUpdateDestFolderFailure()
        {
            return GetUpdateStatusList(_updateFileFullNameStatus, UpdateStatus.Failure);
        }

        /// <summary>
        /// ファイルリストのファイル一覧で未更新(NOT)のリスト。
        /// </summary>
        public string GetFileListFromUpdateFileListNot()
        {
            return GetUpdateStatusList(_updateFileNameStatus, UpdateStatus.Not);
        }

        /// <summary>
        /// ファイルリストのファイル一覧で失敗(FAILURE)のリスト。
        /// </summary>
        public string GetFileListFromUpdateFileListFailure()
        {
            return GetUpdateStatusList(_updateFileNameStatus, UpdateStatus.Failure);
        }

        /// <summary>
        /// 更新先フォルダのファイル一覧で未更新(NOT)のリストを統合した結果。
        /// </summary>
        public string GetUnifiedFileListFromUpdateDestFolderNot()
        {
            return GetUpdateStatusList(_updateUnifiedFileFullNameStatus, UpdateStatus.Not);
        }

        /// <summary>
        /// 更新先のファイルリストの失敗(FAILURE)のリストを統合した結果。
        /// </summary>
        public string GetUnifiedFileListFromUpdateDestFolderFailure()
        {
            return GetUpdateStatusList(_updateUnifiedFileFullNameStatus, UpdateStatus.Failure);
        }

        /// <summary>
        /// ファイルリストの未更新(NOT)のリストを統合した結果
        /// </summary>
        public string GetUnifiedFileListFromUpdateFileListNot()
        {
            return GetUpdateStatusList(_updateUnifiedFileNameStatus, UpdateStatus.Not);
        }

        /// <summary>
        /// ファイルリストの失敗(FAILURE)のリストを統合した結果
        /// </summary>
        public string GetUnifiedFileListFromUpdateFileListFailure()
        {
            return GetUpdateStatusList(_updateUnifiedFileNameStatus, UpdateStatus.Failure);
        }

        /// <summary>
        /// 更新したファイルの情報(どこから更新したか知るためにフルパス)。
        /// </summary>
        public string GetUpdatedFileInfoList()
        {
            // Each record ends with a newline. HashSet gives no promised order, so lines may not
            // follow the copy order.
            StringBuilder sb = new StringBuilder();
            foreach (string data in _updatedFileInfoList)
            {
                sb.AppendLine(data);
            }
            return sb.ToString();
        }

        /// <summary>指定された更新ステータスのリストに対応した文字列を作成する</summary>
        /// <param name="dictionary">更新ステータスのリストのDictionary</param>
        /// <param name="updateStatus">検索対象の更新ステータス</param>
        private string GetUpdateStatusList(Dictionary<string, UpdateStatus> dictionary,
            UpdateStatus updateStatus)
        {
            // Dictionary order is not part of its contract, so the order of lines should not be
            // relied upon.
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, UpdateStatus> pair in dictionary)
            {
                if (pair.Value == updateStatus)
                {
                    sb.AppendLine(pair.Key);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 未更新ファイルを更新して、更新先のステータスを更新する
        /// </summary>
        /// <param name="fileNameWithExtension">更新先のファイル名。拡張子付き</param>
        /// <param name="sourceFile">更新元のファイルのフルパス</param>
        /// <param name="destFile">更新先のファイルのフルパス</param>
        /// <param name="updateFileList">ファイル名とステータスのキーのリスト</param>
        /// <param name="updateFileStatus">ファイル名と更新先のステータスのリスト</param>
        /// <param name="updateUnifiedFileStatus">ファイル名と更新先の統合したステータスのリスト</param>
        private void UpdateFileAndSetStatus(
            string fileNameWithExtension,
            string sourceFile,
            string destFile,
            ref Dictionary<string, string> updateFileList,
            ref Dictionary<string, UpdateStatus> updateFileStatus,
            ref Dictionary<string, UpdateStatus> updateUnifiedFileStatus)
        {
            // Shared by the name-based and full-path maps. fileName is the list name for the first
            // and the destination full path for the second, and it keys the status maps. A key
            // that is missing throws before the try and reaches the caller.
            string fileName = updateFileList[fileNameWithExtension];

            try
            {
                // Callers check that the source exists before calling, so its write time is a real
                // file time.
                DateTime sourceUpdateTime = File.GetLastWriteTime(sourceFile);
                // 更新先に同じ名前のファイルがある場合は、
                // 更新日がソースの方が新しかったら、コピー
                if (File.Exists(destFile))
                {
                    DateTime destUpdateTime = File.GetLastWriteTime(destFile);
                    bool update = false;

                    // Limit mode never needs the unified status. It copies only a source dated
                    // before the limit, either when the destination is also before the limit and
                    // older than the source, or when the destination is at or after the limit.
                    if (LimitUpdate)
                    {
                        if (sourceUpdateTime < UpdateLimitDateTime)
                        {
                            if (destUpdateTime < UpdateLimitDateTime)
                            {
                                if (sourceUpdateTime > destUpdateTime)
                                {
                                    update = true;
                                }
                            }
                            else
                            {
                                // This branch replaces a destination dated at or after the limit
                                // with the pre-limit source even if the source is older, which
                                // rolls the destination back to a version before the limit.
                                update = true;
                            }
                        }
                    }
                    else
                    {
                        // 上書き設定されていない場合->未更新の場合
                        // 上書き設定されている場合->更新元の更新時間が新しくなっている場合
                        bool unifiedUpdateStatus = false;
                        // Success or Failure in the unified map means an earlier folder pair
                        // already handled this entry in this run.
                        if (updateUnifiedFileStatus.ContainsKey(fileName))
                        {
                            unifiedUpdateStatus = updateUnifiedFileStatus[fileName] == UpdateStatus.Success ||
                                updateUnifiedFileStatus[fileName] == UpdateStatus.Failure;
                        }

                        // 統合結果でも未更新のものが対象
                        if ((updateFileStatus[fileName] == UpdateStatus.Not && !unifiedUpdateStatus)
                            || LaterOverwrite)
                        {
                            if (sourceUpdateTime > destUpdateTime)
                            {
                                update = true;
                            }
                        }
                    }

                    // Keeps the destination's write time unless a copy happens, so the limit check
                    // below judges the version left in place.
                    DateTime destUpdateTimeAfterUpdate = destUpdateTime;

                    // 更新可能な場合
                    if (update)
                    {
                        // The read-only flag is cleared before deleting, because both the delete
                        // and the overwrite fail on read-only files.
                        FileInfo fi = new FileInfo(destFile);
                        if (fi.IsReadOnly)
                        {
                            fi.IsReadOnly = false;
                        }

                        File.Delete(destFile);
                        // The delete before the copy makes the destination a new file, and the
                        // copy keeps the source's last write time, which is why the next line can
                        // assume it.
                        File.Copy(sourceFile, destFile, true);
                        destUpdateTimeAfterUpdate = sourceUpdateTime;

                        // Logged by source and destination together, so the same file copied into
                        // two destinations gives two records.
                        string imformationData = sourceFile + "\t" + destFile;
                        if (!_updatedFileInfoList.Contains(imformationData))
                        {
                            _updatedFileInfoList.Add(imformationData);
                        }

                        // The read-only flag is added to the existing attributes, leaving the
                        // others as they are.
                        if (ChangeReadOnly)
                        {
                            File.SetAttributes(destFile, File.GetAttributes(destFile) | FileAttributes.ReadOnly);
                        }
                    }

                    // 更新先の更新日時が制限日時より前なら、アクセス時間を更新して成功とする
                    if (!LimitUpdate || destUpdateTimeAfterUpdate < UpdateLimitDateTime)
                    {
                        WriteUpdateAccessTime(destFile);
                        updateFileStatus[fileName] = UpdateStatus.Success;
                    }
                }
                else
                {
                    // 更新先にはなかった新しいファイルの場合
                    if (!LimitUpdate || sourceUpdateTime < UpdateLimitDateTime)
                    {
                        // The destination does not exist, so nothing has to be cleared before
                        // copying. The overwrite flag still covers a file created in between.
                        File.Copy(sourceFile, destFile, true);

                        string imformationData = sourceFile + "\t" + destFile;
                        if (!_updatedFileInfoList.Contains(imformationData))
                        {
                            _updatedFileInfoList.Add(imformationData);
                        }

                        if (ChangeReadOnly)
                        {
                            File.SetAttributes(destFile, File.GetAttributes(destFile) | FileAttributes.ReadOnly);
                        }

                        // 更新先を更新した場合は、更新先のアクセス時間を更新する
                        WriteUpdateAccessTime(destFile);
                        // A new file is marked Success right after the copy. With a limit and a
                        // source dated at or after it, nothing is copied and the status stays as
                        // it was.
                        updateFileStatus[fileName] = UpdateStatus.Success;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception in the steps above, from reading times, deleting, copying, setting
                // attributes or touching access time, marks this entry Failure and lets the caller
                // go on with the next file.
                updateFileStatus[fileName] = UpdateStatus.Failure;
            }
        }

        /// <summary>
        /// 読み取り専用ファイルでも更新時間の記録をできるようにアクセス時間更新
        /// </summary>
        /// <param name="path">ファイルパス</param>
        private void WriteUpdateAccessTime(string path)
        {
            // With UpdateAccessTime off this does nothing, and the file's access time is whatever
            // the copy left.
            if (!UpdateAccessTime)
            {
                return;
            }

            FileInfo fileInformation = new FileInfo(path);

            // Writing the access time of a read-only file fails, so the flag is cleared just for
            // the write and then put back as it was.
            bool isReadOnly = fileInformation.IsReadOnly;
            fileInformation.IsReadOnly = false;
            // The new access time resets the age used by the old-file deletion, so a file updated
            // here is not deleted until StorageDate days have passed again.
            fileInformation.LastAccessTime = DateTime.Now;

            fileInformation.IsReadOnly = isReadOnly;
        }

        /// <summary>完全一致で指定された拡張子でファイル名が一致した場合に更新先フォルダのファイルを更新する</summary>
        /// <param name="sourceFile">更新元のファイルパス</param>
        /// <param name="updateDestFolderName">更新先のフォルダのファイルパス</param>
        private void UpdateExactMatch(string sourceFile, string updateDestFolderName)
        {
            // Only the bare name with extension is compared, so a source in any subfolder matches
            // a target of the same name.
            string fileNameWithExtension = Path.GetFileName(sourceFile);

            // Name-based targets go straight into the destination folder root under the source's
            // name.
            if (_updateFileNameList.ContainsKey(fileNameWithExtension))
            {
                if (!File.Exists(sourceFile))
                {
                    // A missing source ends the whole method, so the full-path check below is
                    // skipped too; an index entry for a deleted file ends here.
                    return;
                }

                string destFile = Path.Combine(
                    updateDestFolderName, fileNameWithExtension);

                UpdateFileAndSetStatus(fileNameWithExtension, sourceFile, destFile,
                    ref _updateFileNameList, ref _updateFileNameStatus, ref _updateUnifiedFileNameStatus);
            }

            // The same name may also be a destination-scan target. Its copy goes to the path where
            // the destination file was found, which may be in a subfolder.
            if (_updateFileFullNameList.ContainsKey(fileNameWithExtension))
            {
                if (!File.Exists(sourceFile))
                {
                    return;
                }

                string destFile = _updateFileFullNameList[fileNameWithExtension];

                UpdateFileAndSetStatus(fileNameWithExtension, sourceFile, destFile,
                    ref _updateFileFullNameList, ref _updateFileFullNameStatus, ref _updateUnifiedFileFullNameStatus);
            }

        }

        /// <summary>部分一致で、ファイル名が含まれている場合に更新先フォルダのファイルを更新する</summary>
        /// <param name="sourceFile">更新元のファイルパス</param>
        /// <param name="updateDestFolderName">更新先のフォルダのファイルパス</param>
        private void UpdatePartMatch(string sourceFile, string updateDestFolderName)
        {
            // Partial matching only looks at the name-based map. Destination-scan targets are not
            // used here, because the destination is not scanned when ExactMatch is off.
            string fileNameWithExtension = Path.GetFileName(sourceFile);
            string extension = Path.GetExtension(sourceFile);
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(sourceFile);

            // Every list entry is checked, so one source can satisfy several entries; each match
            // copies to the same destination file and updates that entry's own status.
            foreach (KeyValuePair<string, string> pair in _updateFileNameList)
            {
                // ファイル名に拡張子が付いている場合
                string updateExtension = Path.GetExtension(pair.Key);
                // For a key with an extension, only sources with exactly that extension are
                // checked. If Extension is empty and the list name has no dot, any extension is
                // accepted.
                if (updateExtension != "")
                {
                    // ファイル名のドットから後のを拡張子と見なすので、
                    // 拡張子が一致した場合のみ対象とする
                    if (extension != updateExtension)
                    {
                        continue;
                    }
                }

                // For example, with key "report.txt", the source "monthly_report_v2.txt" has the
                // stem "monthly_report_v2", which contains "report", so it is copied to the
                // destination as "monthly_report_v2.txt" and list entry "report" is updated. The
                // test is ordinal and case-sensitive.
                string updateFileNameWithoutExtension = Path.GetFileNameWithoutExtension(pair.Key);
                // 更新元のファイル名の拡張子を抜いた部分に、ファイルリストのファイル名の
                // 拡張子を抜いた部分が含まれているかどうか
                if (fileNameWithoutExtension.Contains(updateFileNameWithoutExtension))
                {
                    if (!File.Exists(sourceFile))
                    {
                        // A missing source stops the check for all remaining entries, since every
                        // later match would name the same file.
                        break;
                    }

                    // The destination keeps the source's full name, not the list entry's, so
                    // several sources matching one entry each create their own destination file.
                    string destFile = Path.Combine(
                        updateDestFolderName, fileNameWithExtension);
                    UpdateFileAndSetStatus(pair.Key, sourceFile, destFile,
                        ref _updateFileNameList, ref _updateFileNameStatus,
                        ref _updateUnifiedFileNameStatus);
                }
            }
        }

        /// <summary>インデックスファイルから更新先フォルダを更新する</summary>
        /// <param name="updateSourceFolderName">更新元フォルダ名</param>
        /// <param name="updateDestFolderName">更新先フォルダ名</param>
        /// <param name="token">キャンセルを扱うクラスのパラメータ</param>
        /// <exception cref="System.OperationCanceledException" />
        /// <exception cref="System.ObjectDisposedException">使用されず無視</exception>
        private void UpdateFromIndex(
            string updateSourceFolderName, string updateDestFolderName, CancellationToken token)
        {
            // Reads a temporary copy of the index given by IndexFile.GetTempImdexFile, decoded as
            // Shift_JIS. Each record is a folder line, a file-count line with that many file
            // names, then a subfolder-count line with that many subfolder names.
            using (StreamReader sr =
                new StreamReader(
                    IndexFile.GetTempImdexFile(IndexFilePath), Encoding.GetEncoding("Shift_JIS")))
            {
                string folderName = "";
                while ((folderName = sr.ReadLine()) != null)
                {
                    // OperationCanceledExceptionをthrowする
                    token.ThrowIfCancellationRequested();

                    // If the count line does not parse, no file names are consumed and the next
                    // line is read as the subfolder count.
                    int fileCount = -1;
                    if (int.TryParse(sr.ReadLine(), out fileCount))
                    {
                        // This is a case-insensitive prefix test, so records for folders below the
                        // source folder also pass and their files are matched as well. Everything
                        // found is copied flat into updateDestFolderName.
                        if (!folderName.StartsWith(updateSourceFolderName, StringComparison.OrdinalIgnoreCase))
                        {
                            //　フォルダ名が更新元フォルダ名と一致しない場合
                            for (int i = 0; i < fileCount; i++)
                            {
                                // File names of other folders must still be read so that the
                                // reader stays in step with the next record.
                                sr.ReadLine(); // ファイル名を捨てる
                            }
                        }
                        else
                        {
                            // フォルダ名が更新元フォルダ名と一致する場合
                            for (int i = 0; i < fileCount; i++)
                            {
                                // OperationCanceledExceptionをthrowする
                                token.ThrowIfCancellationRequested();

                                // Index entries are used even if the file has gone; the match
                                // helpers then check existence before copying.
                                string updateFile = Path.Combine(folderName, sr.ReadLine());

                                // インデックスファイルの名称からサブフォルダの指定は
                                // ここでは無視している
                                if (ExactMatch)
                                {
                                    UpdateExactMatch(updateFile, updateDestFolderName);
                                }
                                else
                                {
                                    UpdatePartMatch(updateFile, updateDestFolderName);
                                }
                            }
                        }
                    }

                    // サブフォルダ名を捨てる
                    if (int.TryParse(sr.ReadLine(), out fileCount))
                    {
                        for (int i = 0; i < fileCount; i++)
                        {
                            sr.ReadLine();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// フォルダの名称とファイルの名称から更新先フォルダを更新する
        /// </summary>
        /// <param name="path">更新元のフォルダ</param>
        /// <param name="updateDestFolderName">更新先のフォルダ</param>
        /// <param name="token">キャンセルを扱うクラスのパラメータ</param>
        /// <exception cref="System.OperationCanceledException" />
        /// <exception cref="System.ObjectDisposedException">使用されず無視</exception>
        private void UpdateFromFolder(string path, string updateDestFolderName, CancellationToken token)
        {
            // Matches every file under path recursively, whatever UpdateSubFolder says, so a
            // source tree collapses into the destination root (or into the found path for
            // destination-scan targets).
            foreach (string sourceFile in Directory.GetFiles(path))
            {
                // OperationCanceledExceptionをthrowする
                token.ThrowIfCancellationRequested();

                if (ExactMatch)
                {
                    UpdateExactMatch(sourceFile, updateDestFolderName);
                }
                else
                {
                    UpdatePartMatch(sourceFile, updateDestFolderName);
                }
            }

            // サブフォルダの指定は無視する
            foreach (string directory in Directory.GetDirectories(path))
            {
                // Errors from listing folders, such as denied access, are not caught and end the
                // run.
                UpdateFromFolder(directory, updateDestFolderName, token);
            }
        }

        /// <summary>
        /// ファイルリストを見ながら更新対象ファイルを更新する
        /// </summary>
        /// <param name="token">キャンセルを扱うクラスのパラメータ</param>
        /// <param name="mainForm">更新した内容を表示するメインフォーム</param>
        /// <exception cref="System.OperationCanceledException" />
        /// <exception cref="System.ObjectDisposedException">使用されず無視</exception>
        public void Update(CancellationToken token, MainForm mainForm)
        {
            // The fast paths need exact matching, UpdateAll off and UpdateSubFolder off. For
            // example, with both index paths set the extended index wins; with only IndexFilePath
            // set, UpdateSourceFolderIsOnlyIndexFile must also be true, otherwise UpdateNormal
            // runs.
            if (!UpdateAll && ExactMatch && !UpdateSubFolder)
            {
                if (!string.IsNullOrEmpty(ExtendedIndexFilePath))
                {
                    UpdateInFileListFromExtendedIndexFileExactMatch(token, mainForm);
                }
                else if (!string.IsNullOrEmpty(IndexFilePath) && UpdateSourceFolderIsOnlyIndexFile)
                {
                    UpdateInFileListFromIndexFileExactMatch(token, mainForm);
                }
                else
                {
                    UpdateNormal(token, mainForm);
                }
            }
            else
            {
                UpdateNormal(token, mainForm);
            }
        }

        /// <summary>
        /// 更新条件にあわせて、通常更新
        /// </summary>
        /// <param name="token">キャンセルを扱うクラスのパラメータ</param>
        /// <param name="mainForm">更新した内容を表示するメインフォーム</param>
        /// <exception cref="System.OperationCanceledException" />
        /// <exception cref="System.ObjectDisposedException">使用されず無視</exception>
        public void UpdateNormal(CancellationToken token, MainForm mainForm)
        {
            // システムログの書き出し設定が有効になっている場合は
            // システムログ書き出し
            if (Settings.Instance.SystemLogEnabled)
            {
                FileUtility.WriteSystemLog("更新開始");
            }

            if (!string.IsNullOrEmpty(IndexFilePath))
            {
                if (mainForm != null)
                {
                    mainForm.InvokeSetMessage("インデックスファイルの同期中");
                }
                // The index is synchronized before any pair is processed, so each pair reads the
                // same current index.
                IndexFile.Synchronize(IndexFilePath);
            }

            // Exclusions, unified statuses and copy records are set up once per run; the per-pair
            // maps are reset inside the loop.
            SetExclusionFileList(ExclusionFileFolder);
            InitializeUnifiedList();
            InitializeUpdatedFileInfoList();

            // 更新対象のフォルダ(更新元と更新先)について
            foreach (List<string> updateFolder in UpdateFolderList)
            {
                // 更新元
                string updateSourceFolderName = Environment.ExpandEnvironmentVariables(updateFolder[0]);
                // 更新先
                string updateDestFolderName =
                    Environment.ExpandEnvironmentVariables(updateFolder[1]);
                // Pairs whose source or destination is blank or missing after expansion are
                // skipped silently, so their list entries get no status from this pair.
                if (updateSourceFolderName == "" || updateDestFolderName == "")
                {
                    continue;
                }

                if (!Directory.Exists(updateSourceFolderName) ||
                    !Directory.Exists(updateDestFolderName))
                {
                    continue;
                }

                // The per-pair maps are cleared before the destination is scanned, so one pair's
                // targets and statuses never carry over to the next pair.
                InitializeList();
                // The order matters: the destination scan fills _updateFileFullNameList first, and
                // SetUpdateFileListFromUpdateFileList then leaves out names already found there.
                // When ExactMatch is off, no scan runs and every list name becomes a name-based
                // target.
                if (ExactMatch)
                {
                    if (UpdateAll)
                    {
                        SetUpdateFileListFromUpdateDestFolderAndDeleteOldFile(
                            updateDestFolderName, DeleteOldFile);
                    }
                    else
                    {
                        // Must come before the scan below, which decides what to keep or delete
                        // from this list.
                        SetUpdateFileWithExtensionList();
                        SetUpdateFileListFromUpdateDestFolderWithFileListAndDeleteFile(
                            updateDestFolderName, DeleteOldFile, DeleteFileWithoutFileList);
                    }
                }

                SetUpdateFileListFromUpdateFileList();

                // Becomes true only when the index pass leaves nothing at Not or Failure in either
                // per-pair map, and the folder walk is then skipped.
                bool fileUpdated = false;
                // インデックスファイルを使う場合
                if (!string.IsNullOrEmpty(IndexFilePath))
                {
                    if (mainForm != null)
                    {
                        mainForm.InvokeSetMessage("インデックスファイルから更新中: " + updateSourceFolderName);
                    }
                    // インデックスファイルからファイルリストのファイルの更新を行う
                    UpdateFromIndex(updateSourceFolderName, updateDestFolderName, token);

                    // 未更新も失敗もなければ、フォルダからの更新は行わない
                    string fileListFromUpdateDestFolderNot = GetFileListFromUpdateDestFolderNot();
                    string fileListFromUpdateDestFolderFailure = GetFileListFromUpdateDestFolderFailure();
                    string fileListFromUpdateFileListNot = GetFileListFromUpdateFileListNot();
                    string fileListFromUpdateFileListFailure = GetFileListFromUpdateFileListFailure();
                    // An empty map passes the check too, so a pair with no targets at all also
                    // skips the folder walk.
                    if (fileListFromUpdateDestFolderNot == "" &&
                        fileListFromUpdateDestFolderFailure == "" &&
                        fileListFromUpdateFileListNot == "" &&
                        fileListFromUpdateFileListFailure == "")
                    {
                        fileUpdated = true;
                    }
                }

                if (!fileUpdated)
                {
                    // インデックスファイルを使わない場合もしくは、
                    // インデックスファイルを使っても、更新できなかったファイルがある場合
                    if (!UpdateSourceFolderIsOnlyIndexFile)
                    {
                        // 更新元フォルダのファイルの名称からファイルリストのファイルの更新を行う
                        if (mainForm != null)
                        {
                            mainForm.InvokeSetMessage("フォルダーから更新中: " + updateSourceFolderName);
                        }
                        UpdateFromFolder(updateSourceFolderName, updateDestFolderName, token);
                    }
                }

                // Runs even if nothing was updated, so success found through either map is shown
                // in both before merging.
                CopySuccessStatusList(updateDestFolderName);

                MargeList();
            }

            if (Settings.Instance.SystemLogEnabled)
            {
                FileUtility.WriteSystemLog("更新終了");
            }
        }

        /// <summary>インデックスファイルを使って、ファイルリストのファイル名でファイル名が一致したら、
        /// サブフォルダを含めずに更新を行う</summary>
        ///<remarks>ファイルなければ、更新なし。</remarks>
        /// <param name="token">キャンセルを扱うクラスのパラメータ</param>
        /// <param name="mainForm">更新した内容を表示するメインフォーム</param>
        /// <exception cref="System.OperationCanceledException" />
        /// <exception cref="System.ObjectDisposedException">使用されず無視</exception>
        public void UpdateInFileListFromIndexFileExactMatch(CancellationToken token, MainForm mainForm)
        {
            // One pass over the index file serves every folder pair. It is reached only with exact
            // matching, UpdateAll off and UpdateSubFolder off.
            if (Settings.Instance.SystemLogEnabled)
            {
                FileUtility.WriteSystemLog("ファイルリストのファイルを完全一致でインデックスファイルでサブフォルダを含めずに更新開始");
            }

            // ログ用
            Stopwatch stopwatch = new Stopwatch();
            Stopwatch stopwatchForSearchFile = new Stopwatch();

            // Update reaches this method only when IndexFilePath is set, so the sync below always
            // runs in that case.
            if (!string.IsNullOrEmpty(IndexFilePath))
            {
                if (mainForm != null)
                {
                    mainForm.InvokeSetMessage("インデックスファイルの同期中");
                }
                // The index is brought up to date before it is read below through its temporary
                // copy.
                IndexFile.Synchronize(IndexFilePath);
            }

            SetExclusionFileList(ExclusionFileFolder);
            if (Settings.Instance.SystemLogEnabled)
            {
                FileUtility.WriteSystemLog("除外ファイルリストの設定終了");
            }

            InitializeUnifiedList();
            InitializeUpdatedFileInfoList();
            // The per-pair maps are cleared once and shared by all pairs, so each list entry has
            // one status for the whole run.
            InitializeList();

            // Old files are deleted only at each destination's top level;
            // DeleteOldFileFromSubFolder and DeleteFileWithoutFileList are not applied on this
            // path.
            if (DeleteOldFile)
            {
                foreach (List<string> updateFolder in UpdateFolderList)
                {
                    // Only index 1, the destination, is used here. Each entry of UpdateFolderList
                    // must hold at least two strings. As in UpdateNormal, a blank or missing
                    // destination is skipped.
                    string updateDestFolderName = Environment.ExpandEnvironmentVariables(updateFolder[1]);
                    if (Directory.Exists(updateDestFolderName))
                    {
                        DeleteOldFileFromFolder(updateDestFolderName);
                    }
                }
            }

            if (Settings.Instance.SystemLogEnabled)
            {
                FileUtility.WriteSystemLog("更新先フォルダーの古いファイルの削除終了");
            }

            // No destination scan runs here, so the full-path map stays empty and every
            // non-excluded list name becomes a name-based target.
            SetUpdateFileListFromUpdateFileList();

            // 計算時間計測開始
            stopwatchForSearchFile.Start();
            // ファイルのリストを含んだインデックスファイルを開く
            using (StreamReader sr =
                new StreamReader(
                    IndexFile.GetTempImdexFile(IndexFilePath), Encoding.GetEncoding("Shift_JIS")))
            {
                if (mainForm != null)
                {
                    mainForm.InvokeSetMessage("インデックスファイルから更新中");
                }
                string folderName = "";
                while ((folderName = sr.ReadLine()) != null)
                {
                    // OperationCanceledExceptionをthrowする
                    token.ThrowIfCancellationRequested();

                    // A count line that does not parse consumes no file names, as in
                    // UpdateFromIndex.
                    int fileCount = -1;
                    if (int.TryParse(sr.ReadLine(), out fileCount))
                    {
                        bool exist = false;
                        // Pairs are checked in order and the first pair whose source is a prefix
                        // of the folder takes all of that folder's files; the break below keeps
                        // later pairs from seeing it.
                        foreach (List<string> updateFolder in UpdateFolderList)
                        {
                            string updateSourceFolderName = Environment.ExpandEnvironmentVariables(updateFolder[0]);
                            string updateDestFolderName = Environment.ExpandEnvironmentVariables(updateFolder[1]);

                            // The test is a case-insensitive prefix, so records for subfolders of
                            // a source also match, and their files go flat into the pair's
                            // destination.
                            if (folderName.StartsWith(updateSourceFolderName, StringComparison.OrdinalIgnoreCase))
                            {
                                exist = true;

                                // 対象フォルダのファイル数だけファイル名を読む
                                for (int i = 0; i < fileCount; i++)
                                {
                                    string fileName = sr.ReadLine();
                                    string updateFile = Path.Combine(folderName, fileName);

                                    // Index lines hold bare names with extensions and are compared
                                    // with the target keys by exact, case-sensitive match.
                                    if (_updateFileNameList.ContainsKey(fileName))
                                    {
                                        if (!File.Exists(updateFile))
                                        {
                                            // A missing source is skipped, but the loop goes on so
                                            // the remaining file-name lines are still consumed.
                                            continue;
                                        }

                                        string destFile = Path.Combine(
                                            updateDestFolderName, fileName);

                                        // 計測時間調整
                                        stopwatchForSearchFile.Stop();
                                        stopwatch.Start();
                                        UpdateFileAndSetStatus(fileName, updateFile, destFile,
                                            ref _updateFileNameList, ref _updateFileNameStatus,
                                            ref _updateUnifiedFileNameStatus);
                                        stopwatch.Stop();
                                        stopwatchForSearchFile.Start();
                                    }
                                }
                            }

                            if (exist)
                            {
                                break;
                            }
                        }

                        // When no pair claims the folder, its file names are read and dropped to
                        // reach the subfolder count.
                        if (!exist)
                        {
                            // 対象フォルダのファイル数だけファイル名を読み飛ばす
                            for (int i = 0; i < fileCount; i++)
                            {
                                sr.ReadLine(); // ファイル名を捨てる
                            }
                        }
                    }

                    // サブフォルダ名を捨てる
                    if (int.TryParse(sr.ReadLine(), out fileCount))
                    {
                        for (int i = 0; i < fileCount; i++)
                        {
                            sr.ReadLine();
                        }
                    }
                }
            }
            stopwatchForSearchFile.Stop();
            // One merge at the end copies the run's per-entry statuses into the unified maps for
            // the status getters.
            MargeList();
            if (Settings.Instance.SystemLogEnabled)
            {
                FileUtility.WriteSystemLog("ファイルリストのファイルを完全一致でインデックスファイルでサブフォルダを含めずに更新終了");
            }

            if (Settings.Instance.SystemLogEnabled)
            {
                // Both timers are logged only when system logging is on; they are otherwise
                // unused.
                FileUtility.WriteSystemLog(
                    string.Format("ファイルを更新して更新状況を設定する総時間(s): {0:0.000}", stopwatch.Elapsed.TotalSeconds));
            }

            if (Settings.Instance.SystemLogEnabled)
            {
                FileUtility.WriteSystemLog(
                    string.Format("更新対象ファイルを探す総時間(s): {0:0.000}",
                        stopwatchForSearchFile.Elapsed.TotalSeconds));
            }
        }

        /// <summary>拡張インデックスファイルを使用して、ファイルリストのファイル名でファイル名が一致したら、
        /// サブフォルダを含めずに更新を行う
        /// </summary>
        ///<remarks>ファイルなければ更新なし</remarks>
        /// <param name="token">キャンセルを扱うクラスのパラメータ</param>
        /// <param name="mainForm">更新した内容を表示するメインフォーム</param>
        /// <exception cref="System.OperationCanceledException" />
        /// <exception cref="System.ObjectDisposedException">使用されず無視</exception>
        public void UpdateInFileListFromExtendedIndexFileExactMatch(
            CancellationToken token, MainForm mainForm)
        {
            // Walks the file list against a per-name extended index instead of reading the whole
            // index, and handles every folder pair for each name. Only name-based targets are
            // used.
            if (Settings.Instance.SystemLogEnabled)
            {
                FileUtility.WriteSystemLog("ファイルリストのファイルを完全一致で拡張インデックスファイルでサブフォルダを含めずに更新開始");
            }

            // ログ用
            Stopwatch stopwatch = new Stopwatch();
            Stopwatch stopwatchForSearchFile = new Stopwatch();
            Stopwatch stopwatchForAccess = new Stopwatch();

            SetExclusionFileList(ExclusionFileFolder);
            if (Settings.Instance.SystemLogEnabled)
            {
                FileUtility.WriteSystemLog("除外ファイルリストの設定終了");
            }

            InitializeUnifiedList();
            InitializeUpdatedFileInfoList();

            InitializeList();
            // 環境変数を展開した更新元フォルダと更新先フォルダのリストを先に作る
            // As in UpdateNormal, pairs with a blank or missing destination are left out.
            List<List<string>> expandedUpdateFolderList =
                UpdateFolderList.Select(
                    list => list.Select(Environment.ExpandEnvironmentVariables).ToList())
                .Where(list => Directory.Exists(list[1])).ToList();

            if (DeleteOldFile)
            {
                foreach (List<string> updateFolder in expandedUpdateFolderList)
                {
                    string updateDestFolderName = updateFolder[1];
                    // Deletes old files at the top level of each existing destination before any
                    // copying.
                    DeleteOldFileFromFolder(updateDestFolderName);
                }
            }

            if (Settings.Instance.SystemLogEnabled)
            {
                FileUtility.WriteSystemLog("更新先フォルダーの古いファイルの削除終了");
            }

            // As in the index fast path, the full-path map is empty here, so all non-excluded list
            // names become targets.
            SetUpdateFileListFromUpdateFileList();

            // 計算時間計測開始
            stopwatchForSearchFile.Start();
            // The loaded index maps a file name to one ExtendedIndex, so each target has at most
            // one source path and its recorded update time.
            ExtendedIndexLibrary libExtendedIndex = new ExtendedIndexLibrary();
            if (Settings.Instance.SystemLogEnabled)
            {
                FileUtility.WriteSystemLog("拡張インデックスファイルの読み込み開始");
            }

            // 更新元のインデックスファイル（拡張インデックス）の読み込み
            libExtendedIndex.LoadOnFileNameExtendedIndexes(ExtendedIndexFilePath);
            if (Settings.Instance.SystemLogEnabled)
            {
                FileUtility.WriteSystemLog("拡張インデックスファイルの読み込み終了");
            }

            // 更新先フォルダごとの ファイル名―LastWriteTime のDictionary
            Dictionary<string, Dictionary<string, DateTime>> destFilesByFolder
                = new Dictionary<string, Dictionary<string, DateTime>>();

            // Key is the name with extension, used for the index lookup and the destination path;
            // Value is the list name that keys _updateFileNameStatus.
            foreach (KeyValuePair<string, string> keyValuePair in _updateFileNameList)
            {
                string fileName = keyValuePair.Key;
                // ステータスのキーになるファイルリストのファイル名
                string listFileName = keyValuePair.Value;

                // A name absent from the extended index gets no copy and keeps its status Not.
                if (libExtendedIndex.OnFileNameExtendedIndexes.TryGetValue(fileName,
                        out ExtendedIndex extendedIndex))
                {
                    foreach (List<string> updateFolder in expandedUpdateFolderList)
                    {
                        string updateSourceFolderName = updateFolder[0];
                        string destPath = updateFolder[1];

                        // Unlike the index fast path, there is no break here, so a source under
                        // several pairs' source folders is copied into each of their destinations.
                        if (extendedIndex.Path.StartsWith(updateSourceFolderName, StringComparison.OrdinalIgnoreCase))
                        {
                            // Each destination folder is listed once and reused for later names,
                            // which saves a filesystem query per file.
                            if (!destFilesByFolder.TryGetValue(destPath, out Dictionary<string, DateTime> destFileList))
                            {
                                destFileList = FileUtility.GetFileLastWriteList(destPath);
                                destFilesByFolder.Add(destPath, destFileList);
                            }

                            // 更新先フォルダ下のフルパス
                            string destFilePath = Path.Combine(destPath, fileName);

                            // 計測処理調整
                            stopwatchForSearchFile.Stop();
                            stopwatch.Start();
                            // The source time comes from the index rather than from the file, so
                            // it reflects the moment the index was built.
                            DateTime updateTime = extendedIndex.UpdateTime;
                            if (destFileList.TryGetValue(fileName, out DateTime destUpdateTime))
                            {
                                bool update = false;
                                if (LimitUpdate)
                                {
                                    // 比較誤差は1秒 (10,000,000 ticks)
                                    if (IsEarlierWithTolerance(updateTime, UpdateLimitDateTime, DefaultToleranceTicks))
                                    {
                                        if (IsEarlierWithTolerance(destUpdateTime, UpdateLimitDateTime, DefaultToleranceTicks))
                                        {
                                            // Newer by at least one second is required. For
                                            // example, a source 0.8 s newer than the destination
                                            // gives 8,000,000 ticks, under the tolerance, so it is
                                            // not copied, which avoids recopying files whose times
                                            // differ only through rounding.
                                            if (IsLaterWithTolerance(updateTime, destUpdateTime, DefaultToleranceTicks))
                                            {
                                                update = true;
                                            }
                                        }
                                        else
                                        {
                                            update = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // 上書き設定されていない場合->未更新の場合
                                    // 上書き設定されている場合->更新元の更新時間が新しくなっている場合
                                    bool unifiedUpdateStatus;
                                    // The unified map was reset at the start of this run and is
                                    // filled only by MargeList at the end, so during this loop the
                                    // lookup finds nothing and the decision rests on the per-entry
                                    // status and LaterOverwrite.
                                    if (_updateUnifiedFileNameStatus.TryGetValue(fileName, out UpdateStatus status))
                                    {
                                        unifiedUpdateStatus = status == UpdateStatus.Success ||
                                            status == UpdateStatus.Failure;
                                    }
                                    else
                                    {
                                        unifiedUpdateStatus = false;
                                    }

                                    // 統合結果でも未更新のものが対象
                                    if ((_updateFileNameStatus[listFileName] == UpdateStatus.Not && !unifiedUpdateStatus)
                                        || LaterOverwrite)
                                    {
                                        if (IsLaterWithTolerance(updateTime, destUpdateTime, DefaultToleranceTicks))
                                        {
                                            update = true;
                                        }
                                    }
                                }

                                // Holds the destination's time unless a copy happens, so the limit
                                // test below judges the version left in place.
                                DateTime destUpdateTimeAfterUpdate = destUpdateTime;

                                // 更新可能な場合
                                if (update)
                                {
                                    // Jumping to the next pair here leaves the status as it was.
                                    // When the index lists a path that no longer exists, no file
                                    // is copied and the status is not marked Success. The timers
                                    // are switched back as at the end of the pair.
                                    if (!File.Exists(extendedIndex.Path))
                                    {
                                        stopwatch.Stop();
                                        stopwatchForSearchFile.Start();
                                        continue;
                                    }
                                    // The read-only flag is cleared first so that the delete and
                                    // copy can replace the file.
                                    FileInfo fi = new FileInfo(destFilePath);
                                    if (fi.IsReadOnly)
                                    {
                                        fi.IsReadOnly = false;
                                    }

                                    // Errors from this copy block are not caught here and end the
                                    // whole method, unlike UpdateFileAndSetStatus, which marks the
                                    // entry Failure.
                                    File.Delete(destFilePath);
                                    File.Copy(extendedIndex.Path, destFilePath, true);

                                    // The index time stands in for the new file's time without
                                    // reading it back from disk.
                                    destUpdateTimeAfterUpdate = updateTime;

                                    string imformationData = extendedIndex.Path + "\t" + destFilePath;
                                    if (!_updatedFileInfoList.Contains(imformationData))
                                    {
                                        _updatedFileInfoList.Add(imformationData);
                                    }

                                    if (ChangeReadOnly)
                                    {
                                        // 属性を追加したいときの方法。
                                        // 消したいときは、~FileAttributes.ReadOnlyでAND の論理演算でいける。
                                        File.SetAttributes(
                                            destFilePath,
                                                File.GetAttributes(destFilePath)
                                                | FileAttributes.ReadOnly);
                                    }
                                }

                                // 最終更新時間が制限日時より古い場合は更新できたとみなして、
                                // アクセス時間の更新(記録)と成功の設定を行う。
                                if (!LimitUpdate || IsEarlierWithTolerance(destUpdateTimeAfterUpdate, UpdateLimitDateTime, DefaultToleranceTicks))
                                {
                                    // 計測時間調整
                                    stopwatch.Stop();
                                    // Access-time writes are timed on their own, so the log shows
                                    // them apart from the copy time.
                                    stopwatchForAccess.Start();
                                    WriteUpdateAccessTime(destFilePath);
                                    // Success is stored under the list name, so a list entry
                                    // handled under one pair keeps Success when later pairs
                                    // compare it.
                                    _updateFileNameStatus[keyValuePair.Value] = UpdateStatus.Success;
                                    stopwatchForAccess.Stop();
                                    stopwatch.Start();
                                }
                            }
                            else
                            {
                                // 更新先にはなかった新しいファイルの場合
                                if (!LimitUpdate || IsEarlierWithTolerance(updateTime, UpdateLimitDateTime, DefaultToleranceTicks))
                                {
                                    // ファイルがない場合は、処理しない。
                                    if (!File.Exists(extendedIndex.Path))
                                    {
                                        stopwatch.Stop();
                                        stopwatchForSearchFile.Start();
                                        continue;
                                    }
                                    // The destination is known to be missing from the cached
                                    // listing, so no read-only flag needs clearing first.
                                    File.Copy(extendedIndex.Path, destFilePath, true);
                                    string imformationData = extendedIndex.Path + "\t" + destFilePath;
                                    if (!_updatedFileInfoList.Contains(imformationData))
                                    {
                                        _updatedFileInfoList.Add(imformationData);
                                    }

                                    if (ChangeReadOnly)
                                    {
                                        // 属性を追加したいときの方法。
                                        // 消したいときは、~FileAttributes.ReadOnlyでAND の論理演算でいける。
                                        File.SetAttributes(
                                            destFilePath,
                                            File.GetAttributes(destFilePath) | FileAttributes.ReadOnly);
                                    }

                                    // 更新先を更新した場合は、更新先のアクセス時間を更新する
                                    // 計測時間調整
                                    stopwatch.Stop();
                                    stopwatchForAccess.Start();
                                    WriteUpdateAccessTime(destFilePath);
                                    _updateFileNameStatus[keyValuePair.Value] = UpdateStatus.Success;
                                    stopwatchForAccess.Stop();
                                    stopwatch.Start();
                                }

                            }

                            // Closes the update timing for this pair and resumes the search timer,
                            // matching the early continues above.
                            stopwatch.Stop();
                            stopwatchForSearchFile.Start();
                        }
                    }
                }
            }

            stopwatchForSearchFile.Stop();
            // Statuses are merged once at the end of the run so the unified getters report this
            // run's results.
            MargeList();
            if (Settings.Instance.SystemLogEnabled)
            {
                FileUtility.WriteSystemLog("ファイルリストのファイルを完全一致で拡張インデックスファイルでサブフォルダを含めずに更新終了");
            }

            if (Settings.Instance.SystemLogEnabled)
            {
                FileUtility.WriteSystemLog(
                    string.Format("ファイルを更新して更新状況を設定する総時間(s): {0:0.000}", stopwatch.Elapsed.TotalSeconds));
            }

            if (Settings.Instance.SystemLogEnabled)
            {
                FileUtility.WriteSystemLog(
                    string.Format("更新対象ファイルを探す総時間(s): {0:0.000}", stopwatchForSearchFile.Elapsed.TotalSeconds));
            }

            if (Settings.Instance.SystemLogEnabled)
            {
                // The three totals split the run into searching, copying and status setting, and
                // access-time writes; the last total stays zero when UpdateAccessTime is off.
                FileUtility.WriteSystemLog(
                    string.Format("アクセス日時を更新する総時間(s): {0:0.000}", stopwatchForAccess.Elapsed.TotalSeconds));
            }
        }

        /// <summary>日時が基準日時より許容誤差以上あとかどうか確認する</summary>
        /// <param name="dateTime">比較する日時</param>
        /// <param name="baseDateTime">基準となる日時</param>
        public static bool IsLaterWithTolerance(DateTime dateTime, DateTime baseDateTime, long toleranceTicks = DefaultToleranceTicks)
        {
            // 変更日時 - 基準日時 の差が誤差以上か
            return (dateTime.Ticks - baseDateTime.Ticks) >= toleranceTicks;
        }
        /// <summary>日時が基準日時より許容誤差以上まえかどうか確認する</summary>
        /// <param name="dateTime">比較する日時</param>
        /// <param name="baseDateTime">基準となる日時</param>
        public static bool IsEarlierWithTolerance(DateTime dateTime, DateTime baseDateTime, long toleranceTicks = DefaultToleranceTicks)
        {
            // 基準日時 - 最終更新日時 の差が誤差以上か
            return (baseDateTime.Ticks - dateTime.Ticks) >= toleranceTicks;
        }
    }
}
