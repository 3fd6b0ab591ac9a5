/*
 * Main window for editing, saving and running a file-update job. The job holds source/destination
 * folder pairs, a file list (typed in or read from a list file) and options for matching, time
 * limits and deleting. SetUpdateSettings copies the controls into the shared UpdateFile object,
 * and GetUpdateSettings copies them back; UpdateFile itself loads, saves and performs the update
 * on a thread-pool task. Most edit handlers set the _changed flag and redraw the title, and
 * SaveConfirmed checks that flag before New, Open, a recent file or closing replaces the job. A
 * CancellationTokenSource lives from Update until UpdateFinish runs back on the UI thread, and the
 * recent-file list in Settings is rebuilt into the File menu after each change.
 */
using SearchFExtendedIndexLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FileListSync
{      
    public partial class MainForm : Form
    {
        #region 定数

        /// <summary>
        /// Looked up in Application.StartupPath by the Help menu item, not in the working
        /// directory.
        /// </summary>
        const string HELP_FILE_NAME = "ReadMe.txt";
        /// <summary>
        /// Icon file in the program folder, registered with icon index 0 when the job extension is
        /// associated.
        /// </summary>
        const string ICON_FILE_NAME = "Icon.icl";
        /// <summary>
        /// Title shown for a job that has never been saved; _fileFullName stays "" in that state.
        /// </summary>
        const string INITIAL_FILE_NAME = "無題";

        #endregion

        #region メンバ変数

        /// <summary>
        /// Display name without extension, used in the title and in the save prompt.
        /// </summary>
        private string _fileName = "";
        /// <summary>
        /// Full path of the job file, or "" for an untitled job; Save decides between saving in
        /// place and Save As on this value.
        /// </summary>
        private string _fileFullName = "";
        /// <summary>
        /// Dirty flag. Most control change handlers set it, while OpenFile, New and SaveUpdateFile
        /// reset it after they have filled the controls.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// Mirrors the file's ReadOnly attribute, so Save falls through to Save As instead of
        /// writing the file.
        /// </summary>
        private bool _readOnly;
        /// <summary>
        /// Path passed in at startup; null means open a new untitled job in MainForm_Load.
        /// </summary>
        private string _initialUpdateFilePath;
        /// <summary>
        /// Non-null only while an update run is in progress.
        /// </summary>
        private CancellationTokenSource _tokenSource;
        /// <summary>
        /// The job currently being edited, replaced on New and Open and filled from the controls
        /// before each run or save.
        /// </summary>
        private UpdateFile _updateFile;
        /// <summary>
        /// Designer width of labelUpdateFileListInfo, captured before its text changes, so
        /// SetNumFile can measure how much the label has grown.
        /// </summary>
        private int _labelUpdateFileListInfoWidth;
        /// <summary>
        /// Designer X of labelFileListFileUpdateTime, the base that SetNumFile offsets from.
        /// </summary>
        private int _labelFileListFileUpdateTimeX;

        #endregion

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// The two layout values are read right after InitializeComponent, while both labels still
        /// have their designer text, size and position; reading them after SetNumFile had run would
        /// shift the base. The red exact-match note is shown only while exact matching is off.
        /// </summary>
        public MainForm(string initialUpdateFilePath)
        {
            InitializeComponent();

            this.Text = Application.ProductName;
            this.Icon = Properties.Resources.FileListSync;

            SetMessage("");
            labelExactMatchInfo.Visible = !checkBoxExactMatch.Checked;

            _initialUpdateFilePath = initialUpdateFilePath;

            _labelUpdateFileListInfoWidth = labelUpdateFileListInfo.Size.Width;
            _labelFileListFileUpdateTimeX = labelFileListFileUpdateTime.Location.X;

            buttonUpdate.Enabled = true;
            buttonStop.Enabled = false;
        }

        #endregion

        #region イベントハンドラー

        /// <summary>
        /// Settings must be loaded before SetRecentFileMenu, which reads
        /// Settings.Instance.RecentFiles. _changed is cleared before New is clicked, so
        /// SaveConfirmed does not prompt at startup.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            Settings.Load();
            SetRecentFileMenu();

            if (_initialUpdateFilePath != null)
            {
                OpenFile(_initialUpdateFilePath);
            }
            else
            {
                _changed = false;
                newToolStripMenuItem.PerformClick();
            }
        }

        /// <summary>
        /// Only a user-initiated close asks to save. Closes with other reasons, such as Windows
        /// shutting down, skip the prompt, and choosing Cancel in the prompt keeps the window open.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((e.CloseReason == CloseReason.UserClosing) && (SaveConfirmed() == false))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Persists the recent-file list and any other settings once the window has actually
        /// closed.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Settings.Save();
        }
        
        /// <summary>
        /// GetUpdateSettings fires the controls' change handlers, which set _changed, so _changed
        /// is reset only after the controls are filled. SetUpdateFileList then replaces the typed
        /// list with the list file's content when that file exists.
        /// </summary>
        private void OpenFile(string path)
        {
            _fileFullName = path;

            SetRecentFile(_fileFullName);

            _updateFile = UpdateFile.Load(_fileFullName);

            GetUpdateSettings(_updateFile);
            SetUpdateFileList();

            _changed = false;
            _fileName = Path.GetFileNameWithoutExtension(_fileFullName);

            SetReadOnly(_fileFullName);
            SetTitle();
        }

        private void SetReadOnly(string path)
        {
            // An empty path means an untitled job, which has no file attributes to read and is
            // never read-only.
            _readOnly = false;
            if (path != "")
            {
                _readOnly = ((File.GetAttributes(path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
            }
        }

        /// <summary>
        /// For example, an unsaved edit to an untitled job gives "無題* - " plus the product name,
        /// and a read-only file inserts the read-only tag before the dash.
        /// </summary>
        private void SetTitle()
        {
            string changed = "";

            if (_changed == true)
            {
                changed = "*";
            }

            if (_readOnly == true)
            {                
                this.Text = _fileName + changed + " [読み取り専用] - " + Application.ProductName;
            }
            else
            {
                this.Text = _fileName + changed + " - " + Application.ProductName;
            }
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Counts every entry of Lines, blank ones included.
        /// </summary>
        private void textBoxFileList_TextChanged(object sender, EventArgs e)
        {
            SetNumFile(textBoxUpdateFileList.Lines.Length);
        }

        private delegate void SetMessageDelegate(string s);

        /// <summary>
        /// Must run on the UI thread; callers on other threads go through InvokeSetMessage.
        /// </summary>
        private void SetMessage(string s)
        {
            toolStripStatusLabelMessage.Text = s;
        }

        /// <summary>
        /// Control.Invoke blocks the calling thread until SetMessage has run on the UI thread.
        /// </summary>
        public void InvokeSetMessage(string s)
        {
            this.Invoke(new SetMessageDelegate(SetMessage), s);
        }

        /// <summary>
        /// Swaps the buttons so a second run cannot start while one is in progress, and Stop
        /// becomes clickable.
        /// </summary>
        private void UpdateBegin()
        {
            buttonUpdate.Enabled = false;
            buttonStop.Enabled = true;
        }

        private delegate void InsertFinishDelegate();

        private delegate void UpdateFinishDelegate(Exception exception);

        /// <summary>
        /// Runs through Invoke from the task continuation. The four strings come from UpdateFile
        /// after the run; if any is non-empty, they are shown in a non-modal UpdateStatusForm,
        /// otherwise a plain completion box appears.
        /// </summary>
        private void UpdateFinish(Exception exception)
        {
            // The source is released here on the UI thread, so a Stop click never meets it
            // disposed or half-cleared.
            _tokenSource.Dispose();
            _tokenSource = null;

            buttonUpdate.Enabled = true;
            buttonStop.Enabled = false;

            // A run that threw is reported as failed, not as completed.
            if (exception != null)
            {
                MessageBox.Show("更新に失敗しました。\n" + exception.Message, Application.ProductName);
                return;
            }

            string destFolderNot = _updateFile.GetUnifiedFileListFromUpdateDestFolderNot();
            string destFolderFailure = _updateFile.GetUnifiedFileListFromUpdateDestFolderFailure();
            string fileListNot = _updateFile.GetUnifiedFileListFromUpdateFileListNot();
            string fileListFailure = _updateFile.GetUnifiedFileListFromUpdateFileListFailure();

            if ((destFolderNot != "") || (destFolderFailure != "") || (fileListNot != "") || (fileListFailure != ""))
            {
                UpdateStatusForm updateStatusForm = new UpdateStatusForm(destFolderNot, destFolderFailure, fileListNot, fileListFailure);
                updateStatusForm.Show();
            }
            else
            {
                MessageBox.Show("完了しました。", Application.ProductName);
            }
        }

        /// <summary>
        /// Rows.Count includes the grid's blank new-row placeholder, so the last row is skipped.
        /// For example, two filled pairs show three rows: n is 3, and the loop adds pairs 0 and 1.
        /// Empty cells give null entries.
        /// </summary>
        private List<List<string>> GetUpdateFolderList()
        {
            List<List<string>> updateFolderList = new List<List<string>>();
            int n = dataGridViewUpdateFolderList.Rows.Count;

            for (int i = 0; i < n - 1; i++)
            {
                updateFolderList.Add(new List<string>());
                updateFolderList[i].Add((string)dataGridViewUpdateFolderList[0, i].Value);
                updateFolderList[i].Add((string)dataGridViewUpdateFolderList[1, i].Value);
            }

            return updateFolderList;
        }

        /// <summary>
        /// Each inner list is read as source at index 0 and destination at index 1, the same order
        /// GetUpdateFolderList writes. A null list leaves the grid empty.
        /// </summary>
        private void SetUpdateFolderList(List<List<string>> updateFolderList)
        {            
            dataGridViewUpdateFolderList.Rows.Clear();

            if (updateFolderList != null)
            {
                foreach (List<string> updateFolder in updateFolderList)
                {
                    dataGridViewUpdateFolderList.Rows.Add(updateFolder[0], updateFolder[1]);
                }
            }
        }

        /// <summary>
        /// Keeps the update-time label just right of the auto-sized count label. If the count label
        /// grows from 63 to 69 pixels wide, the time label moves from X 176 to 176 + 69 - 63 = 182.
        /// </summary>
        private void SetNumFile(int numFile)
        {
            labelUpdateFileListInfo.Text = string.Format("ファイル数: {0}", numFile);
            labelFileListFileUpdateTime.Location = new Point(_labelFileListFileUpdateTimeX + labelUpdateFileListInfo.Width - _labelUpdateFileListInfoWidth, labelFileListFileUpdateTime.Location.Y);
        }

        /// <summary>
        /// Counts non-empty lines only, so a trailing newline or a blank line between entries does
        /// not raise the count. This handler does not mark the job changed.
        /// </summary>
        private void textBoxUpdateFileList_TextChanged(object sender, EventArgs e)
        {
            int numFile = 0;

            foreach (string line in textBoxUpdateFileList.Lines)
            {
                if (line != "")
                {
                    numFile += 1;
                }
            }

            SetNumFile(numFile);
        }

        /// <summary>
        /// The filter lists only files with the compressed index extension from IndexFile.
        /// </summary>
        private void buttonSelectIndexFile_Click(object sender, EventArgs e)
        {
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = IndexFile.FILE_TYPE + "|*" + IndexFile.INDEX_FILE_EXTENSION_COMPRESSION;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxIndexFile.Text = openFileDialog1.FileName;
            }
        }        

        /// <summary>
        /// Validation and CreateUpdateDestFolder both run before UpdateBegin, so a failure in
        /// either leaves the buttons unchanged. SetUpdateFileList is called first so a list file's
        /// current content reaches SetUpdateSettings.
        /// </summary>
        private void Update()
        {
            if (IsEffectiveUpdateSettings() == false)
            {
                return;
            }

            SetUpdateFileList();
            SetUpdateSettings(ref _updateFile);

            if (_updateFile.CreateUpdateDestFolder() == false)
            {
                return;
            }

            UpdateBegin();

            // The source is created per run and disposed in UpdateFinish, so a leftover one is
            // reused only if UpdateFinish has not yet run.
            if (_tokenSource == null)
            {
                _tokenSource = new CancellationTokenSource();
            }
            CancellationToken cancelToken = _tokenSource.Token;

            // The continuation runs on a thread-pool thread, hence the Invoke calls. A fault is
            // passed on as the AggregateException's inner exception. A token cancelled before the
            // task starts leaves it Canceled rather than Faulted, so UpdateFinish receives null.
            Task.Run(() =>
            {                
                // Cancellation during the run depends on UpdateFile.Update observing cancelToken;
                // the form is passed along with it.
                _updateFile.Update(cancelToken, this);
                return;
            }, cancelToken).ContinueWith(t =>
            {                
                this.Invoke(new SetMessageDelegate(SetMessage), "");
                this.Invoke(new UpdateFinishDelegate(UpdateFinish), t.IsFaulted ? t.Exception.InnerException : null);
            });            
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            Update();
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            // Stop is only enabled during a run; the null check covers a click after UpdateFinish
            // has cleared the source.
            if (_tokenSource != null)
            {
                _tokenSource.Cancel();
            }
        }

        /// <summary>
        /// Process.Start on a file path opens it with the application Windows associates with its
        /// type.
        /// </summary>
        private void helpTopicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = Path.Combine(Application.StartupPath, HELP_FILE_NAME);

            if (File.Exists(path) == true)
            {
                Process.Start(path);
            }
            else
            {
                MessageBox.Show("ヘルプファイルがありません。", Application.ProductName);
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute));
            AssemblyFileVersionAttribute version = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyFileVersionAttribute));
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));
            MessageBox.Show(string.Concat(title.Title, " ", version.Version, " ", copyright.Copyright), "バージョン情報");
        }

        /// <summary>
        /// The red note is visible exactly when exact matching is off.
        /// </summary>
        private void checkBoxExactMatch_CheckedChanged(object sender, EventArgs e)
        {
            labelExactMatchInfo.Visible = !checkBoxExactMatch.Checked;

            _changed = true;
            SetTitle();
        }

        /// <summary>
        /// Fields are overwritten in place on the shared object. StorageDate changes only when the
        /// text parses as an int, so a save with bad text keeps the earlier value. The limit is the
        /// date part of one picker plus the time of day of the other: 14:30 in the time picker is
        /// added to midnight of the chosen day. Each non-empty line passes through
        /// FileUtility.GetUNCPath before it is stored.
        /// </summary>
        private void SetUpdateSettings(ref UpdateFile updateFile)
        {
            updateFile.UpdateFolderList = GetUpdateFolderList();

            updateFile.UpdateFileList = new List<string>();
            foreach (string line in textBoxUpdateFileList.Lines)
            {
                if (line != "")
                {
                    updateFile.UpdateFileList.Add(FileUtility.GetUNCPath(line));
                }
            }
            updateFile.UpdateFileListFilePath = textBoxUpdateFileListFile.Text;

            updateFile.Extension = textBoxExtension.Text;
            updateFile.UpdateAll = checkBoxUpdateAll.Checked;
            updateFile.ExactMatch = checkBoxExactMatch.Checked;
            updateFile.LaterOverwrite = checkBoxLaterOverwrite.Checked;
            updateFile.UpdateSubFolder = checkBoxUpdateSubFolder.Checked;
            updateFile.ChangeReadOnly = checkBoxChangeReadOnly.Checked;
            updateFile.IndexFilePath = textBoxIndexFile.Text; 

            updateFile.UpdateSourceFolderIsOnlyIndexFile = checkBoxUpdateSourceFolderIsOnlyIndexFile.Checked;

            updateFile.ExtendedIndexFilePath = textBoxExtendedIndexFile.Text;

            updateFile.UpdateAccessTime = checkBoxUpdateAccessTime.Checked;
            updateFile.DeleteOldFile = checkBoxDeleteOldFile.Checked;
            updateFile.DeleteOldFileFromSubFolder = checkBoxDeleteOldFileFromSubFolder.Checked;

            int storageDate;
            if (int.TryParse(textBoxStorageDate.Text, out storageDate))
            {
                updateFile.StorageDate = storageDate;
            }

            updateFile.DeleteFileWithoutFileList = checkBoxDeleteFileWithoutFileList.Checked;
            updateFile.DeleteFileWithoutFileListFromSubFolder = checkBoxDeleteFileWithoutFileListFromSubFolder.Checked;
            updateFile.ExclusionFileFolder = textBoxExclusionFileFolder.Text;

            updateFile.LimitUpdate = checkBoxLimitUpdate.Checked;            
            updateFile.UpdateLimitDateTime = dateTimePickerUpdateLimitDate.Value.Date + dateTimePickerUpdateLimitTime.Value.TimeOfDay;
        }

        /// <summary>
        /// Setting a control's Checked to its current value raises no CheckedChanged, so both
        /// panels' Enabled states are recomputed explicitly at the end instead of relying on the
        /// handlers. Both date pickers receive the full date-time; one shows only the date and the
        /// other only the time. Setting textBoxUpdateFileListFile.Text also triggers
        /// SetUpdateFileList through its handler.
        /// </summary>
        private void GetUpdateSettings(UpdateFile updateFile)
        {
            SetUpdateFolderList(updateFile.UpdateFolderList);

            StringBuilder updateFileList = new StringBuilder();
            foreach (string line in updateFile.UpdateFileList)
            {
                if (line != "")
                {
                    updateFileList.AppendLine(line);
                }
            }
            textBoxUpdateFileList.Text = updateFileList.ToString();
            textBoxUpdateFileListFile.Text = updateFile.UpdateFileListFilePath;

            textBoxExtension.Text = updateFile.Extension;
            checkBoxUpdateAll.Checked = updateFile.UpdateAll;
            checkBoxExactMatch.Checked = updateFile.ExactMatch;
            checkBoxLaterOverwrite.Checked = updateFile.LaterOverwrite;
            checkBoxUpdateSubFolder.Checked = updateFile.UpdateSubFolder;
            checkBoxChangeReadOnly.Checked = updateFile.ChangeReadOnly;
            textBoxIndexFile.Text = updateFile.IndexFilePath;

            checkBoxUpdateSourceFolderIsOnlyIndexFile.Checked = updateFile.UpdateSourceFolderIsOnlyIndexFile;

            textBoxExtendedIndexFile.Text = updateFile.ExtendedIndexFilePath;

            checkBoxUpdateAccessTime.Checked = updateFile.UpdateAccessTime;
            checkBoxDeleteOldFile.Checked = updateFile.DeleteOldFile;
            checkBoxDeleteOldFileFromSubFolder.Checked = updateFile.DeleteOldFileFromSubFolder;
            textBoxStorageDate.Text = updateFile.StorageDate.ToString();
            checkBoxDeleteFileWithoutFileList.Checked = updateFile.DeleteFileWithoutFileList;
            checkBoxDeleteFileWithoutFileListFromSubFolder.Checked = updateFile.DeleteFileWithoutFileListFromSubFolder;
            textBoxExclusionFileFolder.Text = updateFile.ExclusionFileFolder;

            checkBoxLimitUpdate.Checked = updateFile.LimitUpdate;
            dateTimePickerUpdateLimitDate.Value = updateFile.UpdateLimitDateTime;
            dateTimePickerUpdateLimitTime.Value = updateFile.UpdateLimitDateTime;

            panelUpdateLimitDateTime.Enabled = checkBoxLimitUpdate.Checked;
            panelStorageDate.Enabled = checkBoxDeleteOldFile.Checked || checkBoxDeleteOldFileFromSubFolder.Checked;
        }

        /// <summary>
        /// With a list-file path set, the file is read as Shift_JIS with blank lines dropped, and
        /// the text box becomes read-only. If the path is set but the file does not exist, nothing
        /// changes. An empty path makes the box editable again and hides the timestamp.
        /// </summary>
        private void SetUpdateFileList()
        {
            if (textBoxUpdateFileListFile.Text != "")
            {
                if (File.Exists(textBoxUpdateFileListFile.Text) == true)
                {
                    StringBuilder updateFileList = new StringBuilder();

                    using (StreamReader r = new StreamReader(textBoxUpdateFileListFile.Text, Encoding.GetEncoding("Shift_JIS")))
                    {
                        string line;

                        while ((line = r.ReadLine()) != null)
                        {
                            if (line != "")
                            {
                                updateFileList.AppendLine(line);
                            }
                        }
                    }

                    textBoxUpdateFileList.Text = updateFileList.ToString();
                    textBoxUpdateFileList.ReadOnly = true;

                    labelFileListFileUpdateTime.Text = string.Format("更新日時: {0}", File.GetLastWriteTime(textBoxUpdateFileListFile.Text));
                    labelFileListFileUpdateTime.Visible = true;
                }
            }
            else
            {
                textBoxUpdateFileList.ReadOnly = false;
                labelFileListFileUpdateTime.Visible = false;
            }
        }

        /// <summary>
        /// Accepts only text that parses as an int of 0 or more. "", "abc" and "-1" all get the
        /// same message and stop the run.
        /// </summary>
        private bool IsEffectiveUpdateSettings()
        {
            int storageDate;
            if (int.TryParse(textBoxStorageDate.Text, out storageDate))
            {
                if (storageDate < 0)
                {
                    MessageBox.Show("保存期間を0以上の整数にしてください。", Application.ProductName);
                    return false;
                }
            }
            else
            {
                MessageBox.Show("保存期間を0以上の整数にしてください。", Application.ProductName);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when the caller may discard the current job. After Yes, the result is read
        /// from _changed, so a cancelled Save As dialog leaves it true and the caller aborts.
        /// </summary>
        private bool SaveConfirmed()
        {
            if (_changed == true)
            {
                DialogResult result = MessageBox.Show(_fileName + "への変更を保存しますか？", Application.ProductName, MessageBoxButtons.YesNoCancel);
                switch (result)
                {
                    case DialogResult.Yes:
                        saveToolStripMenuItem.PerformClick();
                        return !_changed;
                    case DialogResult.No:
                        return true;
                    case DialogResult.Cancel:
                        return false;
                    default:
                        return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The file list is emptied on the object before Save, so Save sees an empty
        /// UpdateFileList. The entries stay in the text box and are rebuilt from it by
        /// SetUpdateSettings at the next run or save. _fileFullName must already hold the target
        /// path.
        /// </summary>
        private void SaveUpdateFile()
        {
            SetUpdateSettings(ref _updateFile);
            _updateFile.UpdateFileList = new List<string>();
            _updateFile.Save(_fileFullName);

            _changed = false;
            _fileName = Path.GetFileNameWithoutExtension(_fileFullName);

            SetReadOnly(_fileFullName);

            SetTitle();
        }

        /// <summary>
        /// A fresh UpdateFile supplies the defaults. The path is cleared only after the controls
        /// are filled, and _changed is reset last because filling the controls sets it.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SaveConfirmed() == false)
            {
                return;
            }

            _updateFile = new UpdateFile();

            GetUpdateSettings(_updateFile);
            SetUpdateFileList();

            _fileFullName = "";
            _fileName = INITIAL_FILE_NAME;

            _changed = false;
            SetReadOnly(_fileFullName);
            SetTitle();
        }

        /// <summary>
        /// The prompt comes before the dialog, so cancelling the prompt never opens the dialog.
        /// Cancelling the dialog after answering No leaves the current job loaded.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SaveConfirmed() == false)
            {
                return;
            }

            openFileDialog1.FileName = "";
            openFileDialog1.Filter = UpdateFile.FILE_DESCRIPTION + "|*" + UpdateFile.FILE_EXTENSION;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                OpenFile(openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// A read-only or untitled job goes through Save As, so its file is never written in place.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((_readOnly == false) && (_fileFullName != ""))
            {
                SaveUpdateFile();
            }
            else
            {
                saveAsToolStripMenuItem.PerformClick();
            }
        }

        /// <summary>
        /// The chosen path is put at the top of the recent list before the save itself runs.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = "";
            saveFileDialog1.Filter = UpdateFile.FILE_DESCRIPTION + "|*" + UpdateFile.FILE_EXTENSION;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                _fileFullName = saveFileDialog1.FileName;

                SetRecentFile(_fileFullName);

                SaveUpdateFile();
            }            
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Marks the job changed and redraws the title.
        /// </summary>
        private void textBoxUpdateSourceFolderList_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();
        }

        /// <summary>
        /// Marks the job changed and redraws the title.
        /// </summary>
        private void textBoxUpdateDestFolder_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();
        }

        private void textBoxExtension_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();
        }

        private void checkBoxLaterOverwrite_CheckedChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();
        }
       
        private void checkBoxUpdateSubFolder_CheckedChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();
        }

        private void checkBoxChangeReadOnly_CheckedChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();
        }

        private void textBoxIndexFile_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();
        }

        /// <summary>
        /// Menu items are added in RecentFiles order by SetRecentFileMenu, so the clicked item's
        /// index is the array index of its path.
        /// </summary>
        private void RecentFileMenuClick(object sender, EventArgs e)
        {
            int i = recentFilesToolStripMenuItem.DropDownItems.IndexOf((ToolStripMenuItem)sender);
            string path = Settings.Instance.RecentFiles[i];
            OpenRecentFile(path);
        }
        
        /// <summary>
        /// Moves path to slot 0 and shifts earlier entries down one slot until the slot that held
        /// path or the first null slot. With [A, B, C] and path C, the result is [C, A, B]. A new
        /// path with a full list shifts every entry, and the last one falls off because i equals
        /// MAX_RECENT_FILE. Paths are compared with ordinal ==, so a difference in letter case
        /// alone counts as a new entry.
        /// </summary>
        private void SetRecentFile(string path)
        {
            string path1 = path;
            string path2;

            int i = 0;
            for (int j = 0; j <= Settings.MAX_RECENT_FILE - 1; j += 1)
            {
                if (Settings.Instance.RecentFiles[j] == null)
                {
                    break;
                }

                if (Settings.Instance.RecentFiles[j] == path)
                {
                    Settings.Instance.RecentFiles[j] = path1;
                    SetRecentFileMenu();
                    return;
                }

                path2 = path1;
                path1 = Settings.Instance.RecentFiles[j];
                Settings.Instance.RecentFiles[j] = path2;

                i += 1;
            }

            if (i < Settings.MAX_RECENT_FILE)
            {
                Settings.Instance.RecentFiles[i] = path1;
            }

            SetRecentFileMenu();
        }

        /// <summary>
        /// Rebuilt from scratch each time, stopping at the first null slot. The leading &amp; plus
        /// the position number gives each item an access key, and each item gets the shared click
        /// handler.
        /// </summary>
        private void SetRecentFileMenu()
        {
            recentFilesToolStripMenuItem.DropDownItems.Clear();

            for (int i = 0; i <= Settings.MAX_RECENT_FILE - 1; i += 1)
            {
                if (Settings.Instance.RecentFiles[i] == null)
                {
                    break;
                }

                recentFilesToolStripMenuItem.DropDownItems.Add('&' + (i + 1).ToString() + ' ' + Settings.Instance.RecentFiles[i]);
                recentFilesToolStripMenuItem.DropDownItems[i].Click += new EventHandler(RecentFileMenuClick);
            }
        }

        /// <summary>
        /// The save prompt comes first. A missing file only shows a message and stays in the recent
        /// list.
        /// </summary>
        private void OpenRecentFile(string path)
        {
            if (SaveConfirmed() == false)
            {
                return;
            }

            if (File.Exists(path))
            {
                OpenFile(path);
            }
            else
            {
                MessageBox.Show('"' + path + '"' + "が見つかりません。", Application.ProductName);
            }
        }

        /// <summary>
        /// Writing the association needs administrator rights, checked through the current Windows
        /// identity. The command line quotes the executable and the "%1" placeholder so paths with
        /// spaces reach the constructor as a single argument.
        /// </summary>
        private void extensionConectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WindowsPrincipal windowsPrincipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            if (windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator) == true)
            {
                FileUtility.ExtensionConect(UpdateFile.FILE_EXTENSION,
                    '"' + Application.ExecutablePath + '"' + " " + '"' + "%1" + '"',
                    UpdateFile.FILE_TYPE,
                    UpdateFile.FILE_DESCRIPTION,
                    "open",
                    Application.ProductName + "で開く(&O)",
                    Path.Combine(Application.StartupPath, ICON_FILE_NAME),
                    0);
                MessageBox.Show("プログラムを拡張子に関連付けました。", Application.ProductName);
            }
            else
            {
                MessageBox.Show("管理者として実行してください。", Application.ProductName);
            }
        }

        /// <summary>
        /// Needs the same administrator check as creating the association.
        /// </summary>
        private void extensionDisconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WindowsPrincipal windowsPrincipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            if (windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator) == true)
            {
                FileUtility.ExtensionDisconnect(UpdateFile.FILE_EXTENSION, UpdateFile.FILE_TYPE);
                MessageBox.Show("プログラムの拡張子の関連付けを解除しました。", Application.ProductName);
            }
            else
            {
                MessageBox.Show("管理者として実行してください。", Application.ProductName);
            }
        }
                
        private void buttonClearIndexFile_Click(object sender, EventArgs e)
        {
            textBoxIndexFile.Text = "";
        }        

        /// <summary>
        /// Setting Text already re-reads the list through TextChanged, but choosing the same path
        /// again raises no TextChanged, so the explicit call re-reads the file anyway.
        /// </summary>
        private void buttonSelectFileListFile_Click(object sender, EventArgs e)
        {
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "テキストファイル (*.txt)|*.txt|すべてのファイル (*.*)|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxUpdateFileListFile.Text = openFileDialog1.FileName;
                SetUpdateFileList();
            }
        }

        /// <summary>
        /// The TextChanged handler then makes the file list editable again.
        /// </summary>
        private void buttonClearFileListFile_Click(object sender, EventArgs e)
        {
            textBoxUpdateFileListFile.Text = "";
        }

        /// <summary>
        /// Every keystroke in the path box re-reads the list, so a partly typed path simply leaves
        /// the list unchanged until it names an existing file.
        /// </summary>
        private void textBoxUpdateFileListFile_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();

            SetUpdateFileList();
        }

        private void checkBoxUpdateAccessTime_CheckedChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();
        }

        /// <summary>
        /// The retention-days panel stays enabled while either delete-old option is checked.
        /// </summary>
        private void checkBoxDeleteOldFile_CheckedChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();

            panelStorageDate.Enabled = checkBoxDeleteOldFile.Checked || checkBoxDeleteOldFileFromSubFolder.Checked;
        }

        /// <summary>
        /// Same rule as the other delete-old option; both handlers compute the full OR.
        /// </summary>
        private void checkBoxDeleteOldFileFromSubFolder_CheckedChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();

            panelStorageDate.Enabled = checkBoxDeleteOldFile.Checked || checkBoxDeleteOldFileFromSubFolder.Checked;
        }

        private void textBoxStorageDate_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();
        }

        private void textBoxExclusionFileFolder_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();
        }        

        private void buttonSelectExclusionFileFolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxExclusionFileFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void buttonClearExclusionFileFolder_Click(object sender, EventArgs e)
        {
            textBoxExclusionFileFolder.Text = "";
        }

        private void checkBoxDeleteFileWithoutFileList_CheckedChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();
        }

        private void checkBoxDeleteFileWithoutFileListFromSubFolder_CheckedChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();
        }

        private void dataGridViewUpdateFolderList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            _changed = true;
            SetTitle();
        }

        /// <summary>
        /// With no current cell, the first cell is selected; the new-row placeholder means row 0
        /// always exists. The BeginEdit/EndEdit pair and the dirty notification run the value
        /// through the grid's edit cycle, as if it had been typed.
        /// </summary>
        private void buttonSelectUpdateFolder_Click(object sender, EventArgs e)
        {
            if (dataGridViewUpdateFolderList.CurrentCell == null)
            {
                dataGridViewUpdateFolderList.CurrentCell = dataGridViewUpdateFolderList[0, 0];
            }

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                dataGridViewUpdateFolderList.CurrentCell.Value = folderBrowserDialog1.SelectedPath;

                dataGridViewUpdateFolderList.BeginEdit(false);
                dataGridViewUpdateFolderList.EndEdit();
                dataGridViewUpdateFolderList.NotifyCurrentCellDirty(true);
            }
        }

        /// <summary>
        /// Re-reads the list file, picking up changes made to it on disk since it was last loaded.
        /// </summary>
        private void buttonUpdateUpdateFileList_Click(object sender, EventArgs e)
        {
            SetUpdateFileList();
        }

        private void checkBoxUpdateSourceFolderIsOnlyIndexFile_CheckedChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();
        }

        private void dateTimePickerUpdateLimitDate_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();
        }

        private void dateTimePickerUpdateLimitTime_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();
        }

        /// <summary>
        /// The date and time pickers are usable only while the limit is on.
        /// </summary>
        private void checkBoxLimitUpdate_CheckedChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();

            panelUpdateLimitDateTime.Enabled = checkBoxLimitUpdate.Checked;
        }

        private void checkBoxUpdateAll_CheckedChanged(object sender, EventArgs e)
        {
            _changed = true;
            SetTitle();
        }

        /// <summary>
        /// The filter is built from ExtendedIndexLibrary's file type and index extension.
        /// </summary>
        private void buttonSelectExtendedIndexFile_Click(object sender, EventArgs e)
        {
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = ExtendedIndexLibrary.FILE_TYPE + "|*" + ExtendedIndexLibrary.INDEX_FILE_EXTENSION;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxExtendedIndexFile.Text = openFileDialog1.FileName;
            }
        }

        private void buttonClearExtendedIndexFile_Click(object sender, EventArgs e)
        {
            textBoxExtendedIndexFile.Text = "";
        }

        #endregion        
    }
}
