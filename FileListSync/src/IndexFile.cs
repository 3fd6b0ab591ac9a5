/*
 * Keeps a local, extracted copy of a compressed index file under a Temp folder next to the
 * executable. Synchronize copies the source in only when no local copy exists or the source is
 * newer. ExtractFile then unpacks the zip into a randomly named scratch folder and copies its
 * first file to the same .searchi path that GetTempImdexFile computes, so callers read the index
 * from there. Random folder and file names come from four cryptographic random bytes rendered as
 * eight hex characters.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;

namespace FileListSync
{
    ///<summary>インデックスファイルクラス</summary>
    internal class IndexFile
    {
        ///<summary>テンポラリフォルダ</summary>
        public static readonly string TEMP_FOLDER_NAME = "Temp";

        ///<summary>ロングファイル名テンポラリ生成用のファイル名サイズ</summary>
        private const int TEMP_FILE_NAME_SIZE = 32;
        ///<summary>ロングファイル名テンポラリ生成用のフォルダ名サイズ</summary>
        private const int TEMP_FOLDER_NAME_SIZE = 32;
        ///<summary>インデックスファイルタイプ名</summary>
        public static readonly string FILE_TYPE = "インデックスファイル";
        ///<summary>インデックスファイル拡張子</summary>
        public static readonly string INDEX_FILE_EXTENSION = ".searchi";
        ///<summary>圧縮インデックスファイル拡張子</summary>
        public static readonly string INDEX_FILE_EXTENSION_COMPRESSION = ".searchic";

        ///<summary>テンポラリフォルダを取得する.ない場合は生成をする</summary>
        public static string GetParentTempDirectory()
        {
            // Every temp path in this class is built on this folder, so it is created on first
            // use.
            string tempDirectory = Path.Combine(System.Windows.Forms.Application.StartupPath, TEMP_FOLDER_NAME);

            if (!Directory.Exists(tempDirectory))
            {
                Directory.CreateDirectory(tempDirectory);
            }
            return tempDirectory;
        }

        ///<summary>テンポラリフォルダ内にランダムなフォルダを生成する</summary>
        public static string GetTempDirectory()
        {
            // 32 / 8 gives 4 bytes, which BitConverter and the dash removal turn into an
            // eight-character hex name.
            var bytes = new byte[TEMP_FOLDER_NAME_SIZE / 8];
            new RNGCryptoServiceProvider().GetBytes(bytes);
            string tempFolder = Path.Combine(GetParentTempDirectory(), BitConverter.ToString(bytes).Replace("-", ""));
            Directory.CreateDirectory(tempFolder);
            return tempFolder;
        }

        ///<summary>テンポラリファイル名を取得する</summary>
        public static string GetTempFile()
        {
            var bytes = new byte[TEMP_FILE_NAME_SIZE / 8];
            new RNGCryptoServiceProvider().GetBytes(bytes);
            // Only the name is produced here; no file is created.
            string tmpFile = Path.Combine(GetParentTempDirectory(), BitConverter.ToString(bytes).Replace("-", ""));
            return tmpFile;
        }

        ///<summary>指定したファイルに対応するインデックスファイルを取得する</summary>
        public static string GetTempImdexFile(string path)
        {
            // The source's file name with its extension swapped, e.g. "a.searchic" becomes
            // "Temp\a.searchi".
            return Path.ChangeExtension(Path.Combine(GetParentTempDirectory(), Path.GetFileName(path)), INDEX_FILE_EXTENSION);
        }

        ///<summary>指定したファイルをローカルに保存し．更に展開する</summary>
        public static void Synchronize(string path)
        {
            if (path == "")
            {
                return;
            }
            string tempFile = Path.Combine(GetParentTempDirectory(), Path.GetFileName(path));
            string tempIndexFile = Path.ChangeExtension(tempFile, INDEX_FILE_EXTENSION);
            // The copy is refreshed when it is missing or when the source's last-write time is
            // later than the local copy's.
            if (!File.Exists(tempFile) || File.GetLastWriteTime(path) > File.GetLastWriteTime(tempFile))
            {
                // Passing true overwrites the older local copy.
                File.Copy(path, tempFile, true);
                bool success;
                // A failed extraction drops the local copy, so the next call copies and extracts
                // again instead of keeping the stale index.
                ExtractFile(tempFile, tempIndexFile, out success);
                if (!success)
                {
                    File.Delete(tempFile);
                }
            }
        }

        ///<summary>圧縮ファイルを展開する</summary>
        public static void ExtractFile(string sourceFile, string destFile, out bool success)
        {
            string tempFolder = GetTempDirectory();
            try
            {
                ZipFile.ExtractToDirectory(sourceFile, tempFolder);
                // Only the first file found in the top level of the archive becomes the index.
                File.Copy(Directory.GetFiles(tempFolder)[0], destFile, true);
                success = true;
            }
            catch (IOException)
            {
                // Only an IOException is reported through success; any other exception propagates
                // after the scratch folder is deleted.
                success = false;
            }
            finally
            {
                // The extraction folder is always removed, even when extraction or the copy fails.
                Directory.Delete(tempFolder, true);
            }
        }
    }
}
