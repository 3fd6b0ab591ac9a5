/*
 * Holds application settings as one shared instance that XmlSerializer reads from and writes to
 * Settings.xml in the application startup folder. Instance creates a default object lazily on
 * first use; Load replaces it only when the file exists, and Save overwrites the file after
 * stamping the current product version.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace FileListSync
{
    [Serializable]
    public class Settings
    {
        [NonSerialized]
        private static Settings instance;
        [XmlIgnore]
        public static Settings Instance
        {
            get
            {
                // Lazy creation gives callers defaults without a prior Load; Load later assigns a
                // new object, so references taken before that keep the old values.
                if (instance == null)
                {
                    instance = new Settings();
                }

                return instance;
            }

            set { instance = value; }
        }

        const string SETTING_FILE_NAME = "Settings.xml";

        public static void Load()
        {
            string settingFileFullPath = Path.Combine(Application.StartupPath, Settings.SETTING_FILE_NAME);
            if (File.Exists(settingFileFullPath))
            {
                using (FileStream stream = new FileStream(settingFileFullPath, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                    Settings.Instance = (Settings)serializer.Deserialize(stream);
                }
            }
        }

        public static void Save()
        {
            // The version is stamped at save time, so ProductVersion in the file records the build
            // that last wrote it.
            Instance._productVersion = Application.ProductVersion;

            //XMLシリアライザを使ったメソッドで値を書き出す

            using (FileStream stream = new FileStream(Path.Combine(Application.StartupPath, Settings.SETTING_FILE_NAME), FileMode.Create, FileAccess.Write))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                serializer.Serialize(stream, Instance);
            }
        }


        //--【製品バージョン定義】-- START
        protected string _productVersion = "";
        public string ProductVersion { 
            get { return _productVersion; } 
            set { _productVersion = value; } }


        //--【製品バージョン定義】-- END



        //--【最近使ったファイル定義】-- START
        public static readonly int MAX_RECENT_FILE = 9;            //最大の数を９つにする

        /// <summary>
        /// Starts as nine null entries; a loaded file replaces the array with whatever it holds, so
        /// its length is not guaranteed to equal MAX_RECENT_FILE.
        /// </summary>
        private string[] _recentFiles = new string[Settings.MAX_RECENT_FILE];

        public string[] RecentFiles
        {
            get { return _recentFiles; }
            set { _recentFiles = value; }
        }
        //--【最近使ったファイル定義】-- END


        //--【システムログ定義】--START
        public bool SystemLogEnabled { get; set; }
        //--【システムログ定義】--END
    }
}
