/*
 * Shows the four lists left over after an update, each in its own read-only text box, under a
 * title built from the product name. InitializeComponent has to run first, because the boxes
 * filled below are created there.
 */
using System.Windows.Forms;

namespace FileListSync
{
    /// <summary>更新後に、更新されなかったファイルと失敗したファイルを表示するフォーム</summary>
    public partial class UpdateStatusForm : Form
    {
        #region コンストラクタ・デストラクタ

        /// <param name="destFolderNot">更新先フォルダの未更新ファイル</param>
        /// <param name="destFolderFailure">更新先フォルダの更新失敗ファイル</param>
        /// <param name="fileListNot">ファイルリストの見つからなかったファイル</param>
        /// <param name="fileListFailure">ファイルリストの更新失敗ファイル</param>
        public UpdateStatusForm(string destFolderNot, string destFolderFailure, string fileListNot, string fileListFailure)
        {
            InitializeComponent();

            // Replaces the designer's placeholder title with a fixed prefix followed by
            // Application.ProductName.
            this.Text = "更新状況 - " + Application.ProductName;

            // Each string is shown exactly as passed, so the caller supplies the line breaks
            // between file names.
            textBoxDestFolderNot.Text = destFolderNot;
            textBoxDestFolderFailure.Text = destFolderFailure;
            textBoxFileListNot.Text = fileListNot;
            textBoxFileListFailure.Text = fileListFailure;
        }

        #endregion
    }
}
