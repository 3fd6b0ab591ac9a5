/*
 * Starts the application either as a window or as an unattended batch run, chosen by the number of
 * command-line arguments. With zero or one argument it opens MainForm, passing the optional update
 * settings file path or null. With two or more it loads Settings, loads the UpdateFile named by
 * the first argument, applies an optional date limit, prunes the file list, creates the
 * destination folder, runs the update and then writes each requested result list to the file named
 * at its argument position.
 */
using System;
using System.Threading;
using System.Windows.Forms;


namespace FileListSync
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Batch argument positions are 0 update file, 1 and 2 destination missing and failed
            // lists, 3 and 4 update-list missing and failed lists, 5 date limit, 6 updated file
            // info list; for example "job.xml miss.txt fail.txt" writes only the first two lists.
            if (args.Length == 0)
            {
                Application.Run(new MainForm(null));
            }
            else if (args.Length == 1)
            {
                //1つだけならそれは更新設定ファイルパス
                Application.Run(new MainForm(args[0]));
            }
            else
            {
                //1つ目は更新設定ファイルパス

                string updateFilePath = args[0];

                // Loaded here because this path creates no form; if Settings.xml is absent the
                // lazily created default instance stays in place.
                Settings.Load();

                UpdateFile updateFile = UpdateFile.Load(updateFilePath);

                // An empty path means the list is not wanted, since each write below is skipped
                // for an empty string, so passing an empty argument also suppresses that list.
                string destNotExistFileListFile = "";
                string destFailureFileListFile = "";
                string updateNotExistFileListFile = "";
                string updateFailureFileListFile = "";
                string updatedFileInfoListFile = "";


                if (args.Length > 1)
                {
                    destNotExistFileListFile = args[1];
                }
                if (args.Length > 2)
                {
                    destFailureFileListFile = args[2];
                }
                if (args.Length > 3)
                {
                    updateNotExistFileListFile = args[3];                    
                }
                if (args.Length > 4)
                {
                    updateFailureFileListFile = args[4];
                }
                if (args.Length > 5)
                {
                    DateTime updateLimitDateTime;

                    // A date that does not parse is ignored, leaving UpdateLimitDateTime as
                    // UpdateFile.Load set it.
                    if (DateTime.TryParse(args[5], out updateLimitDateTime))
                    {
                        updateFile.UpdateLimitDateTime = updateLimitDateTime;
                    }
                }
                if (args.Length > 6)
                {
                    updatedFileInfoListFile = args[6];
                }


                //更新先フォルダから更新元ファイルリストに更新するべきでないファイルを削除
                updateFile.SetUpdateFileListFromFileListFile();

                // When the folder cannot be created the run stops here and none of the result
                // lists are written, not even empty ones.
                if (!updateFile.CreateUpdateDestFolder())        //更新先フォルダが無ければ作成
                {
                    return;
                }
                // A default token can never be cancelled, so the update runs to completion in this
                // batch path.
                updateFile.Update(default(CancellationToken), null);        //このアップデートファイルに従って更新を実行

                // The result strings are read only after Update returns, so they describe this
                // run.
                string destNotExistFileStr = updateFile.GetUnifiedFileListFromUpdateDestFolderNot();
                string destFailureFileStr = updateFile.GetUnifiedFileListFromUpdateDestFolderFailure();
                string updateNotExistFileListFileStr = updateFile.GetUnifiedFileListFromUpdateFileListNot();
                string updateFailureFileListFileStr = updateFile.GetUnifiedFileListFromUpdateFileListFailure();
                string updatedFileInfoListStr = updateFile.GetUpdatedFileInfoList();

                //存在しないファイルリスト
                if (destNotExistFileListFile != "")
                {
                    FileUtility.WriteFile(destNotExistFileListFile, destNotExistFileStr);
                }
                //存在するが名前が違う等でコピー失敗したファイルリスト
                if (destFailureFileListFile != "")
                {
                    FileUtility.WriteFile(destFailureFileListFile, destFailureFileStr);
                }

                //これから更新するべきファイルのうち存在しないファイルリスト
                if (updateNotExistFileListFile != "")
                {
                    FileUtility.WriteFile(updateNotExistFileListFile, updateNotExistFileListFileStr);
                }
                //これから更新するべきファイルのうち存在するが名前が違う等でコピー失敗したファイルリスト
                if (updateFailureFileListFile != "")
                {
                    FileUtility.WriteFile(updateFailureFileListFile, updateFailureFileListFileStr);
                }

                //UpdateSyncで更新したファイルのリストを作成する
                if (updatedFileInfoListFile != "")
                {
                    FileUtility.WriteFile(updatedFileInfoListFile, updatedFileInfoListStr);
                }
            }
        }
    }
}
