namespace FileListSync
{
    /// <summary>ファイルの更新状況</summary>
    /// <remarks>統合するときの優先度は Failure > Success > Not (UpdateFile.MargeStatusList)</remarks>
    public enum UpdateStatus
    {
        /// <summary>未更新</summary>
        Not,
        /// <summary>更新成功</summary>
        Success,
        /// <summary>更新失敗</summary>
        Failure
    }
}
