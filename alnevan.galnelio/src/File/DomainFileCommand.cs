namespace alnevan.galnelio.file
{
    /// <summary>
    /// Defines the DomainFile commands the file, folder and user file controllers send.
    /// </summary>
    public enum DomainFileCommand
    {
        QueryObject,
        GetMarkup,
        DeleteFile,
        MoveFile,
        CopyFile,
        RenameFile,
        RenameFolder,
        GetFiles,
        GetFile,
        GetFileItem,
        ResourceLockFile,
        ResourceUnlockFile,
        GetFolderPartition,
        CreateFolder,
        CopyFolder,
        GetFolder,
        GetFolders,
        DeleteFolder,
        MoveFolder,
        GetUserFile
    }
}
