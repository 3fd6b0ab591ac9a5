/*
 * Static helpers for the file and system side of the app. They resolve a mapped drive path to its
 * network form through the Windows networking API, list a folder's files with their last-write
 * times, and write text and timestamped log lines as Shift_JIS. They also create or remove a
 * file-extension association under HKEY_CLASSES_ROOT. The methods share no state: the log goes to
 * a fixed file beside the executable, and registry failures are shown in a message box rather than
 * thrown.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace FileListSync
{
    ///<summary>ファイルユーティリティクラスです</summary>
    internal class FileUtility
    {
        private const string SYSTEM_LOG_FILE_NAME = "SystemLog.txt";

        [DllImport("mpr.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private extern static int WNetGetConnection([MarshalAs(UnmanagedType.LPTStr)] string localPath, [MarshalAs(UnmanagedType.LPTStr)] string remotePath, ref int length);
        ///<summary>ネットワークドライブのUNCPathを取得する</summary>
        public static string GetUNCPath(string path)
        {
            if (path == "")
            {
                return "";
            }

            try
            {
                int length = 1024;
                // The root with its backslash removed gives the bare drive name, e.g.
                // "Z:\data\a.txt" has root "Z:\", which becomes "Z:".
                string driveletter = Path.GetPathRoot(path).Replace("\\", "");
                // The buffer starts as 1024 null characters, so whatever the call leaves in it
                // ends at the first null.
                string netpath = new string('\0', length);
                WNetGetConnection(driveletter, netpath, ref length);
                netpath = netpath.Substring(0, netpath.IndexOf('\0'));
                // An empty result means the drive is not mapped and the path is returned as given.
                // Otherwise "Z:" is replaced by the remote name, e.g. "\\server\share\data\a.txt".
                return netpath != "" ? path.Replace(driveletter, netpath) : path;
            }
            catch (ArgumentException)
            {
                // A path whose root cannot be parsed is returned unchanged instead of failing.
                return path;
            }
        }

        /// <summary>ファイル名と最終更新日時のリストを取得する</summary>
        public static Dictionary<string, DateTime> GetFileLastWriteList(string folder)
        {
            var dirInfo = new DirectoryInfo(folder);
            // Keys ignore case, so "A.txt" and "a.txt" are treated as one file name, matching how
            // Windows treats file names.
            var dic = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);
            // Subfolders are not searched, and the times are local last-write times.
            foreach (var fileInfo in dirInfo.EnumerateFiles("*", SearchOption.TopDirectoryOnly))
            {
                dic[fileInfo.Name] = fileInfo.LastWriteTime;
            }
            return dic;
        }

        /// <summary>ファイルを保存する</summary>
        public static void WriteFile(string path, string s)
        {
            // Passing false overwrites any existing file instead of appending to it.
            using (var writer = new StreamWriter(path, false, Encoding.GetEncoding("Shift_JIS")))
            {
                writer.Write(s);
            }
        }
        /// <summary>システムログファイルに記録する</summary>
        public static void WriteSystemLog(string s)
        {
            // Passing true appends, so each call adds one line to the log in the startup folder.
            using (var writer = new StreamWriter(Path.Combine(Application.StartupPath, SYSTEM_LOG_FILE_NAME), true, Encoding.GetEncoding("Shift_JIS")))
            {
                // Each line is a millisecond timestamp, a tab, then the message.
                writer.WriteLine(string.Format("{0:yyyy/MM/dd HH:mm:ss.fff}\t{1}", DateTime.Now, s));
            }
        }

        ///<summary>拡張子の関連付け</summary>
        public static void ExtensionConect(string extension, string commandline, string fileType, string description, string verb, string verbDescription, string iconFileFullName, int iconIndex)
        {
            try
            {
                //拡張子と関連付ける
                var extensionKey = Registry.ClassesRoot.CreateSubKey(extension);
                // The extension key's default value names the file type key, which is how the
                // shell links the two.
                extensionKey.SetValue("", fileType);
                extensionKey.Close();

                //拡張子の種類
                var fileTypeKey = Registry.ClassesRoot.CreateSubKey(fileType);
                fileTypeKey.SetValue("", description);

                //shell\open\command
                var shellKey = fileTypeKey.CreateSubKey("shell\\" + verb);
                shellKey.SetValue("", verbDescription);
                // Under the file type key this builds shell\<verb>\command, whose default value is
                // the command line the verb runs.
                var commandKey = shellKey.CreateSubKey("command");
                commandKey.SetValue("", commandline);
                commandKey.Close();
                shellKey.Close();
                fileTypeKey.Close();

                //ICONファインル
                var iconKey = Registry.ClassesRoot.CreateSubKey(fileType + "\\DefaultIcon");
                // The icon is stored as "file,index", e.g. "C:\app.exe,0".
                iconKey.SetValue("", iconFileFullName + "," + iconIndex.ToString());
                iconKey.Close();
            }
            catch (Exception ex)
            {
                // Keys written before the failure stay in place.
                MessageBox.Show("関連付けに失敗しました。\n" + ex.Message, Application.ProductName);
            }
        }

        ///<summary>拡張子の関連付け解除</summary>
        public static void ExtensionDisconnect(string extension, string fileType)
        {
            // If deleting the extension key throws, the file type key is not deleted.
            try
            {
                //関連付けの削除
                Registry.ClassesRoot.DeleteSubKeyTree(extension);

                //項目の削除
                Registry.ClassesRoot.DeleteSubKeyTree(fileType);
            }
            catch (Exception ex)
            {
                MessageBox.Show("関連付けの解除に失敗しました。\n" + ex.Message, Application.ProductName);
            }
        }
    }
}
