namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// Download structure that stored file and URL
    /// </summary>
    public struct DownloadStruct
    {
        /// <summary>
        /// This is a value type, so assignments copy it, and changes to a copy don't reach the
        /// original.
        /// </summary>
        public string sourceURL;
        public string destinationFilePath;
        public SharePointServerSettings accessSettings;
        public string originalName;
        public string relativePathWithoutRepositoryAndFileName;
        public string relativePathWithoutRepository;
    }
}
