namespace OnLineLive.LocalMedia
{
    /// <summary>
    /// FileList tabble to access to field names..
    /// </summary>
    public enum tableFilesList
    {
        /// <summary>
        /// The first member is the table name and the rest are column names.
        /// </summary>
        FILESLIST,
        fullPath,
        name,
        FileLenght,
        Modified,
        Extension,
    }
}
