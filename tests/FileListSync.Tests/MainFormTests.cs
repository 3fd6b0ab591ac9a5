/*
 * Drives the main window the way a user does. Each test opens a job file written by WriteJob,
 * clicks menu items and buttons, and reads controls by their names. Windows run inside
 * TestFolder.RunOnUiThread. PerformClick doesn't return while a modal dialog is open, so dialogs
 * are answered by a WinForms Timer that polls Application.OpenForms. The status window and the
 * re-enabled button appear only after the click returns, so those tests wait with
 * TestFolder.PumpUntil. The last two tests check the exe's assembly attributes and shipped files,
 * and the registry keys written and removed for a file extension.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FileListSync.Tests
{
    /// <summary>The main window, created on a job file and driven through its own controls.</summary>
    public class MainFormTests
    {
        /// <summary>
        /// Searches child controls at any depth; Single throws unless exactly one control has the
        /// name, so a renamed or duplicated control fails the test.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        private static ToolStripMenuItem FileMenu(MainForm form, string name)
        {
            // Menu items are reached by their designer names through the drop-down of the File
            // menu.
            return (ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items["fileToolStripMenuItem"]).DropDownItems[name];
        }

        /// <summary>A job with one folder pair and a Shift_JIS list file: a (newer in the source) and 見つからない (in no folder).</summary>
        private static string WriteJob(TestFolder folder, string name)
        {
            // The source copy is dated New and the destination Old, so an update should overwrite
            // dst/a.txt and change its text from old to new.
            folder.Write(@"src/a.txt", "new", TestFolder.New);
            folder.Write(@"dst/a.txt", "old", TestFolder.Old);
            // Written through TestFolder.Write, so in Shift_JIS; the second name exists in no
            // folder and should be reported as not found.
            folder.Write("list.txt", "a\r\n見つからない\r\n", TestFolder.New);
            UpdateFile job = folder.Job(new List<string>(), "src", "dst");
            job.UpdateFileListFilePath = folder["list.txt"];
            job.Save(folder[name]);
            return folder[name];
        }

        [Fact]
        public void OpensTheJobGivenAsArgument()
        {
            using (var folder = new TestFolder())
            {
                string job = WriteJob(folder, "job.udset");
                TestFolder.RunOnUiThread(() =>
                {
                    using (var form = new MainForm(job))
                    {
                        form.Show();
                        // The title is the job's file name without its extension, followed by the
                        // product name.
                        Assert.Equal("job - FileListSync", form.Text);
                        Assert.Equal(".txt", Find<TextBox>(form, "textBoxExtension").Text);
                        // The trailing CRLF in list.txt gives Lines a third, empty element, yet
                        // the count label reports only 2 files.
                        Assert.Equal(new[] { "a", "見つからない", "" }, Find<TextBox>(form, "textBoxUpdateFileList").Lines);
                        Assert.Equal("ファイル数: 2", Find<Label>(form, "labelUpdateFileListInfo").Text);
                        // Cell at column 1, row 0: the destination of the first folder pair.
                        Assert.Equal(folder["dst"], Find<DataGridView>(form, "dataGridViewUpdateFolderList")[1, 0].Value);
                    }
                });
            }
        }

        [Fact]
        public void RecentFileOpensThatJobAndMovesToTheTop()
        {
            using (var folder = new TestFolder())
            {
                string first = WriteJob(folder, "first.udset");
                string second = WriteJob(folder, "second.udset");
                // Deleting Settings.xml beside the exe and assigning a fresh Settings stops recent
                // files from earlier runs from reaching the menu.
                File.Delete(Path.Combine(Application.StartupPath, "Settings.xml"));
                Settings.Instance = new Settings();
                Settings.Instance.RecentFiles[0] = first;
                Settings.Instance.RecentFiles[1] = second;
                TestFolder.RunOnUiThread(() =>
                {
                    using (var form = new MainForm(null))
                    {
                        form.Show();
                        Assert.Equal("無題 - FileListSync", form.Text);
                        ToolStripMenuItem recent = FileMenu(form, "recentFilesToolStripMenuItem");

                        // Opens the second recent entry. It should then move to the top and the
                        // former first entry drop to position 2, with the &n access-key prefixes
                        // renumbered.
                        recent.DropDownItems[1].PerformClick();

                        Assert.Equal("second - FileListSync", form.Text);
                        Assert.Equal("&1 " + second, recent.DropDownItems[0].Text);
                        Assert.Equal("&2 " + first, recent.DropDownItems[1].Text);
                    }
                });
            }
        }

        [Fact]
        public void NewJobAsksToSaveTheChangesFirst()
        {
            using (var folder = new TestFolder())
            {
                string job = WriteJob(folder, "job.udset");
                TestFolder.RunOnUiThread(() =>
                {
                    using (var form = new MainForm(job))
                    using (var answer = new Timer { Interval = 100 })
                    {
                        form.Show();
                        // Editing the extension marks the job as changed, and that is why New asks
                        // about saving.
                        Find<TextBox>(form, "textBoxExtension").Text = ".log";
                        Form question = null;
                        answer.Tick += (sender, e) =>
                        {
                            // The Tick handler runs inside the dialog's own message loop, while
                            // PerformClick below is still blocked.
                            question = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                            if (question != null)
                            {
                                answer.Stop();
                                // Setting DialogResult closes the dialog; No declines saving.
                                question.DialogResult = DialogResult.No;
                            }
                        };
                        answer.Start();

                        FileMenu(form, "newToolStripMenuItem").PerformClick();

                        Assert.NotNull(question);
                        Assert.Equal("無題 - FileListSync", form.Text);
                        // After New, the window holds an untitled job with an empty extension.
                        Assert.Equal("", Find<TextBox>(form, "textBoxExtension").Text);
                    }
                });
                // Checked after the UI thread has ended: the job file still holds .txt, so
                // answering No kept the edit from being written.
                Assert.Equal(".txt", UpdateFile.Load(job).Extension);
            }
        }

        [Fact]
        public void SaveWritesTheChangedJob()
        {
            using (var folder = new TestFolder())
            {
                string job = WriteJob(folder, "job.udset");
                TestFolder.RunOnUiThread(() =>
                {
                    using (var form = new MainForm(job))
                    {
                        form.Show();
                        Find<TextBox>(form, "textBoxExtension").Text = ".log";
                        // An unsaved change adds * after the job name in the title; saving removes
                        // it again.
                        Assert.Equal("job* - FileListSync", form.Text);

                        FileMenu(form, "saveToolStripMenuItem").PerformClick();

                        Assert.Equal("job - FileListSync", form.Text);
                    }
                });
                UpdateFile saved = UpdateFile.Load(job);
                Assert.Equal(".log", saved.Extension);
                // The saved job also keeps the list path and the first source folder, not only the
                // edited extension.
                Assert.Equal(folder["list.txt"], saved.UpdateFileListFilePath);
                Assert.Equal(folder["src"], saved.UpdateFolderList[0][0]);
            }
        }

        [Fact]
        public void UpdateButtonCopiesAndShowsTheStatus()
        {
            using (var folder = new TestFolder())
            {
                string job = WriteJob(folder, "job.udset");
                TestFolder.RunOnUiThread(() =>
                {
                    using (var form = new MainForm(job))
                    {
                        form.Show();

                        // The update goes on after the click returns, so the test pumps messages
                        // until the status window opens.
                        Find<Button>(form, "buttonUpdate").PerformClick();

                        Assert.True(TestFolder.PumpUntil(() => Application.OpenForms.OfType<UpdateStatusForm>().Any()), "no status window");
                        using (UpdateStatusForm status = Application.OpenForms.OfType<UpdateStatusForm>().Single())
                        {
                            // Only the name from list.txt that no folder holds, followed by a
                            // newline, is listed as not found.
                            Assert.Equal("見つからない" + Environment.NewLine, Find<TextBox>(status, "textBoxFileListNot").Text);
                        }
                        // The button must be enabled again once the update is over.
                        Assert.True(Find<Button>(form, "buttonUpdate").Enabled);
                    }
                });
                // Read after the UI thread is done: the newer source text has replaced the
                // destination's.
                Assert.Equal("new", folder.Read("dst/a.txt"));
            }
        }

        [Fact]
        public void UpdateThatThrowsIsReportedAsFailed()
        {
            using (var folder = new TestFolder())
            {
                string job = WriteJob(folder, "job.udset");
                UpdateFile updateFile = UpdateFile.Load(job);
                // No file is ever written at this index path, and the test expects the update to
                // fail and report it.
                updateFile.IndexFilePath = folder["moved.searchic"];
                updateFile.Save(job);
                TestFolder.RunOnUiThread(() =>
                {
                    using (var form = new MainForm(job))
                    using (var answer = new Timer { Interval = 100 })
                    {
                        form.Show();
                        string text = null;
                        answer.Tick += (sender, e) =>
                        {
                            Form message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                            if (message != null)
                            {
                                answer.Stop();
                                // Mono's message box keeps its text in this field.
                                text = (string)message.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(message);
                                // OK closes the message box so the click handler can finish.
                                message.DialogResult = DialogResult.OK;
                            }
                        };
                        answer.Start();

                        Find<Button>(form, "buttonUpdate").PerformClick();

                        // The failure path must also re-enable the button, and the message must
                        // begin with the failure text.
                        Assert.True(TestFolder.PumpUntil(() => Find<Button>(form, "buttonUpdate").Enabled), "update stays disabled");
                        Assert.StartsWith("更新に失敗しました。", text);
                    }
                });
                // The destination keeps its old text after the failed update.
                Assert.Equal("old", folder.Read("dst/a.txt"));
            }
        }

        [Fact]
        public void AboutAttributesAndHelpFileShipWithTheExe()
        {
            Assembly exe = typeof(MainForm).Assembly;
            Assert.Equal("FileListSync", exe.GetCustomAttribute<AssemblyTitleAttribute>().Title);
            Assert.NotEmpty(exe.GetCustomAttribute<AssemblyFileVersionAttribute>().Version);
            Assert.NotEmpty(exe.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright);
            // Both files must sit in the folder of the built exe.
            Assert.True(File.Exists(TestFolder.ProgramPath("ReadMe.txt")));
            Assert.True(File.Exists(TestFolder.ProgramPath("Icon.icl")));
        }

        [Fact]
        public void ExtensionAssociationIsWrittenAndRemoved()
        {
            // A test-only extension and file type, so no association in real use is changed.
            const string extension = ".fileListSyncTest";
            const string fileType = "FileListSync.Test";

            // Arguments in order: extension, command with %1 for the opened file, file type, its
            // description, verb, menu label, icon file and icon index. The label isn't checked
            // below.
            FileUtility.ExtensionConect(extension, "\"/opt/FileListSync.exe\" \"%1\"", fileType, "更新設定ファイル", "open", "FileListSyncで開く(&O)", "/opt/Icon.icl", 0);
            try
            {
                Assert.Equal(fileType, Registry.ClassesRoot.OpenSubKey(extension).GetValue(""));
                Assert.Equal("更新設定ファイル", Registry.ClassesRoot.OpenSubKey(fileType).GetValue(""));
                Assert.Equal("\"/opt/FileListSync.exe\" \"%1\"", Registry.ClassesRoot.OpenSubKey(fileType + "\\shell\\open\\command").GetValue(""));
                // The icon value joins the icon file and its index with a comma.
                Assert.Equal("/opt/Icon.icl,0", Registry.ClassesRoot.OpenSubKey(fileType + "\\DefaultIcon").GetValue(""));
            }
            finally
            {
                // Removal runs in finally so that a failed assert doesn't leave the keys behind;
                // afterwards neither key may remain.
                FileUtility.ExtensionDisconnect(extension, fileType);
            }
            Assert.Null(Registry.ClassesRoot.OpenSubKey(extension));
            Assert.Null(Registry.ClassesRoot.OpenSubKey(fileType));
        }
    }
}
