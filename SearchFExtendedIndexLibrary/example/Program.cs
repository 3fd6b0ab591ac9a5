/*
 * Command-line example that indexes one folder into an extended index file, then loads that file
 * into a second library and prints its entries. Main needs exactly a folder and an output path.
 * With any other argument count it prints a usage line and returns 1; otherwise it returns 0 after
 * printing.
 */
using SearchFExtendedIndexLibrary;
using System;
using System.Collections.Generic;

namespace IndexFolder
{
    /// <summary>
    /// フォルダを拡張インデックスファイル (.searchix) にして、読み戻して表示する例
    /// </summary>
    /// <remarks>使い方: mono IndexFolder.exe フォルダ 出力.searchix</remarks>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("使い方: IndexFolder.exe <フォルダ> <出力" + ExtendedIndexLibrary.INDEX_FILE_EXTENSION + ">");
                return 1;
            }

            ExtendedIndexLibrary index = new ExtendedIndexLibrary();
            index.AddFolder(args[0]);
            index.Save(args[1]);

            // A separate instance reads the saved file, so the listing shows what reached the disk
            // rather than the in-memory index.
            ExtendedIndexLibrary loaded = new ExtendedIndexLibrary();
            loaded.Load(args[1]);

            Console.WriteLine("件数: " + loaded.Count);
            foreach (KeyValuePair<string, ExtendedIndex> pair in loaded.ExtendedIndexes)
            {
                // One line per entry: the path, a tab, the update time as yyyy/MM/dd HH:mm:ss, and
                // for directories a further tab and <DIR>.
                Console.WriteLine(string.Format("{0}\t{1:yyyy/MM/dd HH:mm:ss}{2}", pair.Key, pair.Value.UpdateTime, pair.Value.IsDirectory ? "\t<DIR>" : ""));
            }
            return 0;
        }
    }
}
